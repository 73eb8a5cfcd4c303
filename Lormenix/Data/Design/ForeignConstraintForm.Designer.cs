using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace Lormenix.Data.Design
{
    partial class ForeignConstraintForm : Form
    {
        protected DataSet dataSet;
        protected DataTable dataTable;

        private System.ComponentModel.IContainer components;
        protected TextBox name;
        protected Label nameLabel;
        protected Label describeLabel;
        protected Label ptLabel;
        protected ComboBox parentTable;
        protected ComboBox childTable;
        protected Label ctLabel;
        protected DataGridView columns;
        protected Label columnsLabel;
        protected DataGridViewComboBoxColumn keyColumns;
        protected DataGridViewComboBoxColumn fkColumns;
        protected ComboBox update;
        protected Label updateLabel;
        protected ComboBox delete;
        protected Label deleteLabel;
        protected ComboBox accept;
        protected Label acceptLabel;
        protected Button cancel;
        protected Button ok;

        public ForeignConstraintForm()
        {
            InitializeComponent();
            this.childTable.Enabled = false;
            this.KeyPreview = true;

            this.KeyDown += new KeyEventHandler(KeyDownHandler);
            this.parentTable.SelectedIndexChanged += new EventHandler(this.SetParentColumns);
            this.columns.CurrentCellDirtyStateChanged += new EventHandler(this.OnCurrentCellDirtyStateChanged);
            this.columns.CellValueChanged += new DataGridViewCellEventHandler(this.OnCellValueChanged);
            // Under Mono a value picked in the new row reads as empty until the edit ends and the
            // current cell moves on to the next new row, so OK follows the picked values from there.
            this.columns.CurrentCellChanged += delegate { this.ok.Enabled = this.IsDataValid(); };
        }

        public bool IsDataValid()
        {
            bool pair = false;
            foreach (DataGridViewRow row in this.columns.Rows)
            {
                string key = (string)row.Cells[0].Value;
                string value = (string)row.Cells[1].Value;

                if ((string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value)) || (string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(key)))
                {
                    return false;
                }
                pair |= !string.IsNullOrEmpty(key);
            }
            // A constraint needs at least one pair of columns.
            return pair;
        }

        void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.ok.Enabled = this.IsDataValid();
        }

        void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            this.columns.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        public void AddTableColumns(DataTable table, DataGridViewComboBoxCell.ObjectCollection items)
        {
            this.columns.Rows.Clear();
            this.ok.Enabled = false;
            items.Clear();
            items.Add("");
            foreach (DataColumn col in table.Columns)
            {
                items.Add(col.ColumnName);
            }
        }

        void SetParentColumns(object sender, EventArgs e)
        {
            DataTable table = this.dataSet.Tables[(string)this.parentTable.SelectedItem];
            this.AddTableColumns(table, keyColumns.Items);
        }

        void KeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else if (e.KeyCode == Keys.Return)
            {
                if (ok.Enabled) this.DialogResult = DialogResult.OK;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public string ConstraintName
        {
            get
            {
                return this.name.Text.Trim();
            }
            set
            {
                this.name.Text = value.Trim();
            }
        }

        protected void AddDataTables(System.Windows.Forms.ComboBox comboBox, DataTable selectedTable)
        {
            int index = -1;
            comboBox.Items.Clear();
            foreach (DataTable table in this.dataSet.Tables)
            {
                int num = comboBox.Items.Add(table.TableName);
                if (object.ReferenceEquals(table, selectedTable))
                {
                    index = num;
                }
            }
            if (index < 0)
            {
                index = 0;
            }
            comboBox.SelectedIndex = index;
        }

        public void SetDataTable(DataTable dataTable)
        {
            this.dataTable = dataTable;
            this.dataSet = dataTable.DataSet;

            this.childTable.Items.Clear();
            this.childTable.Items.Add(dataTable.TableName);
            this.childTable.SelectedIndex = 0;

            this.AddDataTables(this.parentTable, dataTable);
            this.AddTableColumns(dataTable, fkColumns.Items);

        }

        public void SetRules(ForeignKeyConstraint constraint)
        {
            if (constraint.AcceptRejectRule == AcceptRejectRule.Cascade)
            {
                this.accept.SelectedIndex = 1;
            }
            else
            {
                this.accept.SelectedIndex = 0;
            }

            this.SetRule(constraint.DeleteRule, this.delete);
            this.SetRule(constraint.UpdateRule, this.update);
        }

        public void SetConstraint(DataTable dataTable, ForeignKeyConstraint constraint)
        {
            this.SetDataTable(dataTable);
            if (constraint == null)
            {
                return;
            }
            this.ConstraintName = constraint.ConstraintName;
            this.parentTable.SelectedItem = constraint.RelatedTable.TableName;

            this.SetRules(constraint);

            int i = 0;
            foreach (DataColumn key in constraint.RelatedColumns)
            {
                string[] value = new string[]
                {
                    key.ColumnName,
                    constraint.Columns[i++].ColumnName
                };

                columns.Rows.Add(value);
            }
            ok.Enabled = IsDataValid();
        }

        private void SetRule(Rule rule, ComboBox comboBox)
        {
            switch (rule)
            {
                case Rule.None:
                    {
                        comboBox.SelectedIndex = 0;
                        return;
                    }
                case Rule.Cascade:
                    {
                        comboBox.SelectedIndex = 1;
                        return;
                    }
                case Rule.SetNull:
                    {
                        comboBox.SelectedIndex = 2;
                        return;
                    }
                default:
                    {
                        comboBox.SelectedIndex = 3;
                        return;
                    }
            }
        }

        internal Rule GetRule(ComboBox comboBox)
        {
            switch (comboBox.SelectedIndex)
            {
                case 0:
                    {
                        return Rule.None;
                    }
                case 1:
                    {
                        return Rule.Cascade;
                    }
                case 2:
                    {
                        return Rule.SetNull;
                    }
                default:
                    {
                        return Rule.SetDefault;
                    }
            }
        }

        internal void CreateDataColumns(out DataColumn[] parentColumns, out DataColumn[] childColumns)
        {
            DataTable parentTable = dataSet.Tables[this.parentTable.SelectedItem as string];
            DataTable childTable = dataSet.Tables[this.childTable.SelectedItem as string];

            List<DataColumn> pColumns = new List<DataColumn>();
            List<DataColumn> cColumns = new List<DataColumn>();

            foreach (DataGridViewRow row in columns.Rows)
            {
                string key = (string)row.Cells[0].Value;
                string value = (string)row.Cells[1].Value;

                if (key != null && key != "" && value != null && value != "")
                {
                    pColumns.Add(parentTable.Columns[key]);
                    cColumns.Add(childTable.Columns[value]);
                }
            }

            parentColumns = new DataColumn[pColumns.Count];
            childColumns = new DataColumn[cColumns.Count];

            pColumns.CopyTo(parentColumns);
            cColumns.CopyTo(childColumns);
        }

        internal Constraint CreateConstraint()
        {
            DataColumn[] parentColumns, childColumns;

            CreateDataColumns(out parentColumns, out childColumns);

            ForeignKeyConstraint constraint = new ForeignKeyConstraint(ConstraintName, parentColumns, childColumns);
            constraint.AcceptRejectRule = accept.SelectedIndex == 1 ? AcceptRejectRule.Cascade : AcceptRejectRule.None;
            constraint.DeleteRule = GetRule(delete);
            constraint.UpdateRule = GetRule(update);

            return constraint;
        }

        /// <summary>
        /// What create makes from the dialog, or null once a message has told why it cannot be made.
        /// </summary>
        internal static T Create<T>(Func<T> create) where T : class
        {
            try
            {
                return create();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager res = new ResourceManager("Lormenix.Data.Design", typeof(Initializer).Assembly);

            this.name = new TextBox();
            this.nameLabel = new Label();
            this.describeLabel = new Label();
            this.ptLabel = new Label();
            this.parentTable = new ComboBox();
            this.childTable = new ComboBox();
            this.ctLabel = new Label();
            this.columns = new DataGridView();
            this.keyColumns = new DataGridViewComboBoxColumn();
            this.fkColumns = new DataGridViewComboBoxColumn();
            this.columnsLabel = new Label();
            this.update = new ComboBox();
            this.updateLabel = new Label();
            this.delete = new ComboBox();
            this.deleteLabel = new Label();
            this.accept = new ComboBox();
            this.acceptLabel = new Label();
            this.cancel = new Button();
            this.ok = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.columns)).BeginInit();
            this.SuspendLayout();
            // 
            // name
            // 
            this.name.Location = new System.Drawing.Point(12, 33);
            this.name.Name = "name";
            this.name.Size = new System.Drawing.Size(244, 20);
            this.name.TabIndex = 0;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 16);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(38, 12);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = res.GetString("NameLabel");
            // 
            // describeLabel
            // 
            this.describeLabel.AutoSize = true;
            this.describeLabel.Location = new System.Drawing.Point(12, 55);
            this.describeLabel.Name = "describeLabel";
            this.describeLabel.Size = new System.Drawing.Size(246, 12);
            this.describeLabel.TabIndex = 2;
            this.describeLabel.Text = res.GetString("DescribeLabel");
            // 
            // ptLabel
            // 
            this.ptLabel.AutoSize = true;
            this.ptLabel.Location = new System.Drawing.Point(12, 83);
            this.ptLabel.Name = "label1";
            this.ptLabel.Size = new System.Drawing.Size(67, 12);
            this.ptLabel.TabIndex = 3;
            this.ptLabel.Text = res.GetString("ParentTableLabel");
            // 
            // parentTable
            // 
            this.parentTable.FormattingEnabled = true;
            this.parentTable.Location = new System.Drawing.Point(12, 99);
            this.parentTable.Name = "parentTable";
            this.parentTable.Size = new System.Drawing.Size(244, 21);
            this.parentTable.TabIndex = 4;
            // 
            // childTable
            // 
            this.childTable.FormattingEnabled = true;
            this.childTable.Location = new System.Drawing.Point(266, 99);
            this.childTable.Name = "childTable";
            this.childTable.Size = new System.Drawing.Size(244, 21);
            this.childTable.TabIndex = 6;
            // 
            // ctLabel
            // 
            this.ctLabel.AutoSize = true;
            this.ctLabel.Location = new System.Drawing.Point(266, 83);
            this.ctLabel.Name = "label2";
            this.ctLabel.Size = new System.Drawing.Size(59, 12);
            this.ctLabel.TabIndex = 5;
            this.ctLabel.Text = res.GetString("ChildTableLabel");
            // 
            // dataGridView1
            // 
            this.columns.AllowUserToResizeRows = false;
            // Editing starts on a keystroke: under Mono an editing control made on enter breaks
            // filling the column lists (its empty selection cannot be looked up).
            this.columns.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.columns.Columns.AddRange(new DataGridViewColumn[]
			{
				this.keyColumns,
				this.fkColumns
			});
            this.columns.Location = new System.Drawing.Point(12, 146);
            this.columns.MultiSelect = false;
            this.columns.Name = "dataGridView1";
            this.columns.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.columns.RowHeadersVisible = false;
            this.columns.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.columns.ShowCellErrors = false;
            this.columns.ShowCellToolTips = false;
            this.columns.ShowEditingIcon = false;
            this.columns.ShowRowErrors = false;
            this.columns.Size = new System.Drawing.Size(498, 176);
            this.columns.TabIndex = 7;
            // 
            // keyColumns
            // 
            this.keyColumns.FillWeight = 244f;
            this.keyColumns.FlatStyle = FlatStyle.Flat;
            this.keyColumns.HeaderText = res.GetString("KeyColumnHeader");
            this.keyColumns.Name = "keyColumns";
            this.keyColumns.Width = 244;
            // 
            // fkColumns
            // 
            this.fkColumns.FillWeight = 251f;
            this.fkColumns.FlatStyle = FlatStyle.Flat;
            this.fkColumns.HeaderText = res.GetString("FKColumnHeader");
            this.fkColumns.Name = "fkColumns";
            this.fkColumns.Width = 251;
            // 
            // columnsLabel
            // 
            this.columnsLabel.AutoSize = true;
            this.columnsLabel.Location = new System.Drawing.Point(12, 129);
            this.columnsLabel.Name = "label3";
            this.columnsLabel.Size = new System.Drawing.Size(50, 12);
            this.columnsLabel.TabIndex = 8;
            this.columnsLabel.Text = res.GetString("ColumnsLabel");
            // 
            // update
            // 
            this.update.FormattingEnabled = true;
            this.update.Items.AddRange(new object[]
			{
				res.GetString("ActionNone"),
				res.GetString("ActionCascade"),
				res.GetString("ActionSetNull"),
				res.GetString("ActionSetDefault")
			});
            this.update.Location = new System.Drawing.Point(130, 327);
            this.update.Name = "update";
            this.update.SelectedIndex = 1;
            this.update.Size = new System.Drawing.Size(380, 21);
            this.update.Sorted = false;
            this.update.TabIndex = 9;
            // 
            // updateLabel
            // 
            this.updateLabel.AutoSize = true;
            this.updateLabel.Location = new System.Drawing.Point(12, 330);
            this.updateLabel.Name = "updateLabel";
            this.updateLabel.Size = new System.Drawing.Size(65, 13);
            this.updateLabel.TabIndex = 10;
            this.updateLabel.Text = res.GetString("UpdateLabel");
            // 
            // delete
            // 
            this.delete.FormattingEnabled = true;
            this.delete.Items.AddRange(new object[]
			{
				res.GetString("ActionNone"),
				res.GetString("ActionCascade"),
				res.GetString("ActionSetNull"),
				res.GetString("ActionSetDefault")
			});
            this.delete.Location = new System.Drawing.Point(130, 354);
            this.delete.Name = "delete";
            this.delete.SelectedIndex = 1;
            this.delete.Size = new System.Drawing.Size(380, 21);
            this.delete.Sorted = false;
            this.delete.TabIndex = 11;
            // 
            // deleteLabel
            // 
            this.deleteLabel.AutoSize = true;
            this.deleteLabel.Location = new System.Drawing.Point(12, 357);
            this.deleteLabel.Name = "deleteLabel";
            this.deleteLabel.Size = new System.Drawing.Size(61, 13);
            this.deleteLabel.TabIndex = 12;
            this.deleteLabel.Text = res.GetString("DeleteLabel");
            // 
            // accept
            // 
            this.accept.FormattingEnabled = true;
            this.accept.Items.AddRange(new object[]
			{
				res.GetString("ActionNone"),
				res.GetString("ActionCascade")
			});
            this.accept.Location = new System.Drawing.Point(130, 382);
            this.accept.Name = "accept";
            this.accept.SelectedIndex = 0;
            this.accept.Size = new System.Drawing.Size(379, 21);
            this.accept.Sorted = false;
            this.accept.TabIndex = 13;
            // 
            // acceptLabel
            // 
            this.acceptLabel.AutoSize = true;
            this.acceptLabel.Location = new System.Drawing.Point(12, 385);
            this.acceptLabel.Name = "acceptLabel";
            this.acceptLabel.Size = new System.Drawing.Size(100, 13);
            this.acceptLabel.TabIndex = 14;
            this.acceptLabel.Text = res.GetString("AcceptLabel");
            // 
            // cancel
            // 
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(434, 412);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 15;
            this.cancel.Text = res.GetString("Cancel");
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // ok
            // 
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Enabled = false;
            this.ok.Location = new System.Drawing.Point(353, 412);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 16;
            this.ok.Text = res.GetString("OK");
            this.ok.UseVisualStyleBackColor = true;
            // 
            // ForeignConstraint
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 447);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.acceptLabel);
            this.Controls.Add(this.accept);
            this.Controls.Add(this.deleteLabel);
            this.Controls.Add(this.delete);
            this.Controls.Add(this.updateLabel);
            this.Controls.Add(this.update);
            this.Controls.Add(this.columnsLabel);
            this.Controls.Add(this.columns);
            this.Controls.Add(this.childTable);
            this.Controls.Add(this.ctLabel);
            this.Controls.Add(this.parentTable);
            this.Controls.Add(this.ptLabel);
            this.Controls.Add(this.describeLabel);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.name);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ForeignConstraint";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = res.GetString("FKTitle");
            ((System.ComponentModel.ISupportInitialize)(this.columns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
