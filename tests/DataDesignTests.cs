using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Lormenix.Data.Design;
using Xunit;

namespace Tests
{
	public class DataDesignTests
	{
		static readonly IDesignerHost host;

		static DataDesignTests()
		{
			Initializer.Register();
			DesignSurface surface = new DesignSurface();
			surface.BeginLoad(typeof(Form));
			host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
			// the host lives as long as the tests; Mono's unload of it at exit fails on the data components
			GC.SuppressFinalize(host);
		}

		static void WhenShown(string title, Action<Form> act)
		{
			Ui.WhenShown<Form>(f => f.Text == title, act);
		}

		static DataSet SitedDataSet()
		{
			return (DataSet)host.CreateComponent(typeof(DataSet));
		}

		[Fact]
		public void TablesAndColumnsTakeTheFirstFreeNameAndCanBeRemoved()
		{
			DataSet dataSet = SitedDataSet();
			dataSet.Tables.Add("Table2");
			WhenShown("Tables Collection Editor", form =>
			{
				Ui.Click(form, "Add");
				Ui.Click(form, "Add");
				Ui.Click(form, "OK");
			});
			Ui.Edit(dataSet, "Tables");
			Assert.Equal(new[] { "Table2", "Table1", "Table3" }, dataSet.Tables.Cast<DataTable>().Select(t => t.TableName));

			DataTable table = dataSet.Tables["Table1"];
			table.Columns.Add("Column2");
			WhenShown("Columns Collection Editor", form =>
			{
				Ui.Click(form, "Add");
				Ui.Click(form, "OK");
			});
			Ui.Edit(table, "Columns");
			Assert.Equal(new[] { "Column2", "Column1" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
			DataColumn column = table.Columns["Column1"];
			Assert.NotNull(column.Site);
			Remove(table, "Columns", 1);
			Assert.Equal(new[] { "Column2" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
			Assert.Null(column.Site);

			DataTable third = dataSet.Tables["Table3"];
			Remove(dataSet, "Tables", 2);
			Assert.Equal(new[] { "Table2", "Table1" }, dataSet.Tables.Cast<DataTable>().Select(t => t.TableName));
			// a removed table leaves the designer's container
			Assert.Null(third.Site);
		}

		/// <summary>Removes the item at index in the property's collection editor, then OK.</summary>
		static void Remove(IComponent component, string property, int index)
		{
			WhenShown(property + " Collection Editor", form =>
			{
				ListBox list = Ui.Find<ListBox>(form, l => true);
				list.ClearSelected();
				list.SelectedIndex = index;
				Ui.Click(form, "Remove");
				Ui.Click(form, "OK");
			});
			Ui.Edit(component, property);
		}

		static DataSet CustomersAndOrders()
		{
			DataSet dataSet = SitedDataSet();
			DataTable customers = dataSet.Tables.Add("Customers");
			customers.Columns.Add("Id", typeof(int));
			customers.Columns.Add("Name", typeof(string));
			DataTable orders = dataSet.Tables.Add("Orders");
			orders.Columns.Add("OrderId", typeof(int));
			orders.Columns.Add("CustomerId", typeof(int));
			host.Container.Add(orders);
			return dataSet;
		}

		/// <summary>
		/// Picks a column's name in the first row of the dialog's grid as a user does: edit the
		/// cell, choose, leave it.
		/// </summary>
		static void Pick(Form dialog, int column, string name)
		{
			DataGridView columns = (DataGridView)dialog.Controls["dataGridView1"];
			columns.CurrentCell = columns.Rows[0].Cells[column];
			columns.BeginEdit(true);
			((ComboBox)columns.EditingControl).SelectedItem = name;
			columns.EndEdit();
		}

		/// <summary>
		/// Fills ForeignConstraintForm as a user does: the parent table, one pair of columns (OK
		/// is off until the pair is complete), and the rules.
		/// </summary>
		static void FillForeignKey(Form dialog, string key, int delete, int update, int accept)
		{
			Assert.False(dialog.Controls["ok"].Enabled);
			((ComboBox)dialog.Controls["parentTable"]).SelectedItem = "Customers";
			((ComboBox)dialog.Controls["childTable"]).SelectedItem = "Orders";
			Pick(dialog, 0, key);
			Assert.False(dialog.Controls["ok"].Enabled);
			Pick(dialog, 1, "CustomerId");
			Assert.True(dialog.Controls["ok"].Enabled);
			// a pair cleared again leaves nothing to make
			Pick(dialog, 0, "");
			Pick(dialog, 1, "");
			Assert.False(dialog.Controls["ok"].Enabled);
			Pick(dialog, 0, key);
			Pick(dialog, 1, "CustomerId");
			((ComboBox)dialog.Controls["delete"]).SelectedIndex = delete;
			((ComboBox)dialog.Controls["update"]).SelectedIndex = update;
			((ComboBox)dialog.Controls["accept"]).SelectedIndex = accept;
			Ui.Click(dialog, "OK");
		}

		/// <summary>Adds a relation from Customers' key column to Orders.CustomerId in the relations editor.</summary>
		static void AddRelation(DataSet dataSet, string key, int delete)
		{
			WhenShown("Relations Collection Editor", form =>
			{
				WhenShown("Relation", dialog =>
				{
					FillForeignKey(dialog, key, delete, 0, 0);
					Ui.Click(form, "Close");
				});
				Ui.Click(form, "Add...");
			});
			Ui.Edit(dataSet, "Relations");
		}

		[Fact]
		public void RelationLinksTheChosenColumnsWithItsRulesAndEditingReplacesIt()
		{
			DataSet dataSet = CustomersAndOrders();
			AddRelation(dataSet, "Id", 2);
			DataRelation relation = Assert.Single(dataSet.Relations.Cast<DataRelation>());
			Assert.Equal("Relation1", relation.RelationName);
			Assert.Equal("Id", Assert.Single(relation.ParentColumns).ColumnName);
			Assert.Equal("CustomerId", Assert.Single(relation.ChildColumns).ColumnName);
			Assert.Equal(Rule.SetNull, relation.ChildKeyConstraint.DeleteRule);
			Assert.Equal(Rule.None, relation.ChildKeyConstraint.UpdateRule);

			WhenShown("Relations Collection Editor", form =>
			{
				WhenShown("Relation", dialog =>
				{
					Assert.Equal("Relation1", dialog.Controls["name"].Text);
					Assert.Equal(2, ((ComboBox)dialog.Controls["delete"]).SelectedIndex);
					Assert.Equal("Orders", ((ComboBox)dialog.Controls["childTable"]).SelectedItem);
					dialog.Controls["name"].Text = "CustomerOrders";
					Ui.Click(dialog, "OK");
					Ui.Click(form, "Close");
				});
				Ui.Find<ListBox>(form, l => true).SelectedIndex = 0;
				Ui.Click(form, "Edit...");
			});
			Ui.Edit(dataSet, "Relations");
			relation = Assert.Single(dataSet.Relations.Cast<DataRelation>());
			Assert.Equal("CustomerOrders", relation.RelationName);
			Assert.Equal("CustomerId", Assert.Single(relation.ChildColumns).ColumnName);
			Assert.Equal(Rule.SetNull, relation.ChildKeyConstraint.DeleteRule);
		}

		[Fact]
		public void RelationBetweenColumnsOfDifferentTypesIsRefused()
		{
			DataSet dataSet = CustomersAndOrders();
			Func<bool> message = Ui.AnswerMessageBox("OK");
			AddRelation(dataSet, "Name", 0);
			Assert.True(message());
			Assert.Empty(dataSet.Relations);
		}

		[Fact]
		public void ForeignKeyThatCannotBeMadeLeavesTheEditedOne()
		{
			DataSet dataSet = CustomersAndOrders();
			DataTable orders = dataSet.Tables["Orders"];
			ForeignKeyConstraint key = new ForeignKeyConstraint("CustomerKey", dataSet.Tables["Customers"].Columns["Id"], orders.Columns["CustomerId"]);
			orders.Constraints.Add(key);
			Func<bool> message = Ui.AnswerMessageBox("OK");
			WhenShown("Constraints Collection Editor", form =>
			{
				WhenShown("Foreign Key Constraint", dialog =>
				{
					Pick(dialog, 0, "Name");
					Ui.Click(dialog, "OK");
					Ui.Click(form, "Close");
				});
				Ui.Find<ListBox>(form, l => true).SelectedIndex = 0;
				Ui.Click(form, "Edit...");
			});
			Ui.Edit(orders, "Constraints");
			Assert.True(message());
			Assert.Same(key, Assert.Single(orders.Constraints.OfType<ForeignKeyConstraint>()));
			Assert.Equal("Id", Assert.Single(key.RelatedColumns).ColumnName);
		}

		[Fact]
		public void RelationsEditorWarnsWhenThereAreNoTables()
		{
			DataSet dataSet = SitedDataSet();
			bool opened = false;
			WhenShown("Relations Collection Editor", form => { opened = true; form.Close(); });
			Ui.AnswerMessageBox("OK");
			Ui.Edit(dataSet, "Relations");
			Ui.Pump();
			Assert.False(opened);
			Assert.Empty(dataSet.Relations);
		}

		[Fact]
		public void ForeignKeyLandsInTheTableConstraintsWithItsRules()
		{
			DataSet dataSet = CustomersAndOrders();
			DataTable orders = dataSet.Tables["Orders"];
			WhenShown("Constraints Collection Editor", form =>
			{
				WhenShown("Foreign Key Constraint", dialog =>
				{
					FillForeignKey(dialog, "Id", 1, 2, 1);
					Ui.Click(form, "Close");
				});
				Ui.Click(form, "Add...");
			});
			Ui.Edit(orders, "Constraints");
			ForeignKeyConstraint key = Assert.Single(orders.Constraints.OfType<ForeignKeyConstraint>());
			Assert.Equal("Customers", key.RelatedTable.TableName);
			Assert.Equal("CustomerId", Assert.Single(key.Columns).ColumnName);
			Assert.Equal(Rule.Cascade, key.DeleteRule);
			Assert.Equal(Rule.SetNull, key.UpdateRule);
			Assert.Equal(AcceptRejectRule.Cascade, key.AcceptRejectRule);
		}
	}
}
