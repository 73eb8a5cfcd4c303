/*
 * The relation dialog: ForeignConstraintForm with the child table chosen by the user too. It makes
 * the relation from the chosen columns and gives the relation's foreign key the chosen rules.
 */
using System;
using System.Data;
using System.Resources;

namespace Lormenix.Data.Design
{
    class DataRelationForm : ForeignConstraintForm
    {
        public DataRelationForm()
        {
            ResourceManager res = new ResourceManager("Lormenix.Data.Design", typeof(Initializer).Assembly);
            this.Text = res.GetString("RelationTitle");
            this.childTable.Enabled = true;
            this.childTable.SelectedIndexChanged += new EventHandler(this.SetChildColumns);
        }

        void SetChildColumns(object sender, EventArgs e)
        {
            this.AddTableColumns(this.dataSet.Tables[(string)this.childTable.SelectedItem], fkColumns.Items);
        }

        public void SetRelation(DataSet dataSet, DataRelation relation)
        {
            this.dataSet = dataSet;
            this.AddDataTables(this.parentTable, relation == null ? null : relation.ParentTable);
            this.AddDataTables(this.childTable, relation == null ? null : relation.ChildTable);
            if (relation == null)
            {
                return;
            }
            this.ConstraintName = relation.RelationName;
            if (relation.ChildKeyConstraint != null)
            {
                this.SetRules(relation.ChildKeyConstraint);
            }
            for (int i = 0; i < relation.ParentColumns.Length; i++)
            {
                columns.Rows.Add(new string[] { relation.ParentColumns[i].ColumnName, relation.ChildColumns[i].ColumnName });
            }
            ok.Enabled = IsDataValid();
        }

        internal void CreateRelation(RelationCollectionEditor editor)
        {
            ReplaceRelation(editor, null);
        }

        /// <summary>
        /// Makes the relation from the chosen columns and puts it in place of the given one, if
        /// any. A relation that cannot be made or added is shown as a message and changes nothing.
        /// </summary>
        internal void ReplaceRelation(RelationCollectionEditor editor, DataRelation relation)
        {
            DataColumn[] parentColumns, childColumns;
            CreateDataColumns(out parentColumns, out childColumns);
            DataRelation created = Create(() => new DataRelation(ConstraintName, parentColumns, childColumns));
            if (created == null)
            {
                return;
            }
            if (relation != null)
            {
                editor.RemoveRelation(relation);
            }
            editor.AddRelation(created);
            if (created.DataSet == null && relation != null)
            {
                // The new one was refused with a message; the old one goes back.
                editor.AddRelation(relation);
            }
            ForeignKeyConstraint constraint = created.ChildKeyConstraint;
            if (constraint != null)
            {
                constraint.AcceptRejectRule = accept.SelectedIndex == 1 ? AcceptRejectRule.Cascade : AcceptRejectRule.None;
                constraint.DeleteRule = GetRule(delete);
                constraint.UpdateRule = GetRule(update);
            }
        }
    }
}
