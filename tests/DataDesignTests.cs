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
		/// <summary>
		/// What a designer hands an editor: the sited instance, the property, and the services of
		/// the site, with dialogs shown modally.
		/// </summary>
		class EditorContext : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			readonly IComponent instance;
			readonly PropertyDescriptor property;
			public EditorContext(IComponent instance, PropertyDescriptor property)
			{
				this.instance = instance;
				this.property = property;
			}
			public IContainer Container => instance.Site.Container;
			public object Instance => instance;
			public PropertyDescriptor PropertyDescriptor => property;
			public object GetService(Type type) => type == typeof(IWindowsFormsEditorService) ? this : instance.Site.GetService(type);
			public bool OnComponentChanging() => true;
			public void OnComponentChanged() { }
			public DialogResult ShowDialog(Form dialog) => dialog.ShowDialog();
			public void DropDownControl(Control control) { }
			public void CloseDropDown() { }
		}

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

		static void Edit(IComponent component, string property)
		{
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties(component)[property];
			UITypeEditor editor = (UITypeEditor)descriptor.GetEditor(typeof(UITypeEditor));
			EditorContext context = new EditorContext(component, descriptor);
			editor.EditValue(context, context, descriptor.GetValue(component));
		}

		static T Find<T>(Control parent, Func<T, bool> which) where T : Control
		{
			foreach (Control control in parent.Controls)
			{
				T found = control as T;
				if (found != null && which(found))
					return found;
				found = Find(control, which);
				if (found != null)
					return found;
			}
			return null;
		}

		static void Click(Form form, string text)
		{
			Find<Button>(form, b => b.Text.Replace("&", "") == text).PerformClick();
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
				Click(form, "Add");
				Click(form, "Add");
				Click(form, "OK");
			});
			Edit(dataSet, "Tables");
			Assert.Equal(new[] { "Table2", "Table1", "Table3" }, dataSet.Tables.Cast<DataTable>().Select(t => t.TableName));

			DataTable table = dataSet.Tables["Table1"];
			table.Columns.Add("Column2");
			WhenShown("Columns Collection Editor", form =>
			{
				Click(form, "Add");
				Click(form, "OK");
			});
			Edit(table, "Columns");
			Assert.Equal(new[] { "Column2", "Column1" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));

			WhenShown("Tables Collection Editor", form =>
			{
				ListBox list = Find<ListBox>(form, l => true);
				list.ClearSelected();
				list.SelectedIndex = 2;
				Click(form, "Remove");
				Click(form, "OK");
			});
			Edit(dataSet, "Tables");
			Assert.Equal(new[] { "Table2", "Table1" }, dataSet.Tables.Cast<DataTable>().Select(t => t.TableName));
		}

		static DataSet CustomersAndOrders()
		{
			DataSet dataSet = SitedDataSet();
			dataSet.Tables.Add("Customers").Columns.Add("Id", typeof(int));
			DataTable orders = dataSet.Tables.Add("Orders");
			orders.Columns.Add("OrderId", typeof(int));
			orders.Columns.Add("CustomerId", typeof(int));
			host.Container.Add(orders);
			return dataSet;
		}

		/// <summary>
		/// Fills ForeignConstraintForm as a user does: the parent table, one pair of columns (OK
		/// stays off while only the key side is chosen), and the rules.
		/// </summary>
		static void FillForeignKey(Form dialog, int delete, int update, int accept)
		{
			((ComboBox)dialog.Controls["parentTable"]).SelectedItem = "Customers";
			((ComboBox)dialog.Controls["childTable"]).SelectedItem = "Orders";
			DataGridView columns = (DataGridView)dialog.Controls["dataGridView1"];
			columns.Rows.Add();
			columns.Rows[0].Cells[0].Value = "Id";
			Assert.False(dialog.Controls["ok"].Enabled);
			columns.Rows[0].Cells[1].Value = "CustomerId";
			Assert.True(dialog.Controls["ok"].Enabled);
			((ComboBox)dialog.Controls["delete"]).SelectedIndex = delete;
			((ComboBox)dialog.Controls["update"]).SelectedIndex = update;
			((ComboBox)dialog.Controls["accept"]).SelectedIndex = accept;
			Click(dialog, "OK");
		}

		[Fact]
		public void RelationLinksTheChosenColumnsWithItsRulesAndEditingReplacesIt()
		{
			DataSet dataSet = CustomersAndOrders();
			WhenShown("Relations Collection Editor", form =>
			{
				WhenShown("Relation", dialog =>
				{
					FillForeignKey(dialog, 2, 0, 0);
					Click(form, "Close");
				});
				Click(form, "Add...");
			});
			Edit(dataSet, "Relations");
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
					Click(dialog, "OK");
					Click(form, "Close");
				});
				Find<ListBox>(form, l => true).SelectedIndex = 0;
				Click(form, "Edit...");
			});
			Edit(dataSet, "Relations");
			relation = Assert.Single(dataSet.Relations.Cast<DataRelation>());
			Assert.Equal("CustomerOrders", relation.RelationName);
			Assert.Equal("CustomerId", Assert.Single(relation.ChildColumns).ColumnName);
			Assert.Equal(Rule.SetNull, relation.ChildKeyConstraint.DeleteRule);
		}

		[Fact]
		public void RelationsEditorWarnsWhenThereAreNoTables()
		{
			DataSet dataSet = SitedDataSet();
			bool opened = false;
			WhenShown("Relations Collection Editor", form => { opened = true; form.Close(); });
			Ui.AnswerMessageBox("OK");
			Edit(dataSet, "Relations");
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
					FillForeignKey(dialog, 1, 2, 1);
					Click(form, "Close");
				});
				Click(form, "Add...");
			});
			Edit(orders, "Constraints");
			ForeignKeyConstraint key = Assert.Single(orders.Constraints.OfType<ForeignKeyConstraint>());
			Assert.Equal("Customers", key.RelatedTable.TableName);
			Assert.Equal("CustomerId", Assert.Single(key.Columns).ColumnName);
			Assert.Equal(Rule.Cascade, key.DeleteRule);
			Assert.Equal(Rule.SetNull, key.UpdateRule);
			Assert.Equal(AcceptRejectRule.Cascade, key.AcceptRejectRule);
		}
	}
}
