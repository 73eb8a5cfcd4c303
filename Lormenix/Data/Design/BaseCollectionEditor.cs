/*
 * Base of the DataSet collection editors: the form title comes from GetFormTitle. The constraint
 * and relation editors show a ConstraintForm, kept in the form field, whose list shows the
 * collection and whose add and edit buttons open a dialog.
 */
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Lormenix.Data.Design
{
    abstract class BaseCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// The form of the constraint and relation editors, refreshed after each change.
        /// </summary>
        protected ConstraintForm form;

        public BaseCollectionEditor(Type type)
            : base(type)
        {
        }

        protected abstract string GetFormTitle();

        /// <summary>
        /// The DataSet collections are not lists: the editors add items as they create them, and
        /// the items the form no longer holds are destroyed here.
        /// </summary>
        protected override object SetItems(object editValue, object[] value)
        {
            foreach (object item in GetItems(editValue))
                if (Array.IndexOf(value, item) < 0)
                    DestroyInstance(item);
            return editValue;
        }

        protected override CollectionForm CreateCollectionForm()
        {
            CollectionForm collectionForm = base.CreateCollectionForm();
            collectionForm.Text = GetFormTitle();
            return collectionForm;
        }

        /// <summary>
        /// A collection form whose list holds ListItems.
        /// </summary>
        protected abstract class EditorForm : CollectionForm
        {
            public EditorForm(CollectionEditor editor)
                : base(editor)
            {
            }

            /// <summary>
            /// An entry of the list: the item and the text the editor gives it.
            /// </summary>
            public class ListItem
            {
                private string text;
                public object Value;

                public ListItem(object value, string text)
                {
                    Value = value;
                    this.text = text;
                }

                public override string ToString()
                {
                    return text;
                }
            }
        }

        /// <summary>
        /// Lists the constraints of a DataTable; add and edit open ForeignConstraintForm, remove
        /// takes the selected one away.
        /// </summary>
        protected class ConstraintForm : EditorForm
        {
            protected BaseCollectionEditor editor;
            protected ListBox members = new ListBox();
            protected Button add = new Button();
            protected Button edit = new Button();
            protected Button remove = new Button();
            protected Button close = new Button();

            public ConstraintForm(BaseCollectionEditor editor)
                : base(editor)
            {
                this.editor = editor;
                ResourceManager res = new ResourceManager("Lormenix.Data.Design", typeof(Initializer).Assembly);
                members.SetBounds(12, 12, 260, 240);
                Button[] buttons = { add, edit, remove, close };
                string[] texts = { "Add", "Edit", "Remove", "Close" };
                for (int i = 0; i < buttons.Length; i++)
                {
                    buttons[i].SetBounds(284, 12 + 30 * i, 88, 24);
                    buttons[i].Text = res.GetString(texts[i]);
                    Controls.Add(buttons[i]);
                }
                close.DialogResult = DialogResult.OK;
                add.Click += new EventHandler(add_Click);
                edit.Click += new EventHandler(edit_Click);
                remove.Click += new EventHandler(remove_Click);
                members.DoubleClick += new EventHandler(edit_Click);
                Controls.Add(members);
                AcceptButton = CancelButton = close;
                ClientSize = new System.Drawing.Size(384, 264);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                ShowInTaskbar = false;
            }

            public void RefreshContent()
            {
                members.Items.Clear();
                foreach (object item in Items)
                    members.Items.Add(new ListItem(item, editor.GetDisplayText(item)));
            }

            protected override void OnEditValueChanged()
            {
                RefreshContent();
            }

            /// <summary>
            /// Shows a dialog through the designer's editor service when one is offered.
            /// </summary>
            protected DialogResult ShowDialog(Form dialog)
            {
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)this.Context.GetService(typeof(IWindowsFormsEditorService));
                return editorService != null ? editorService.ShowDialog(dialog) : dialog.ShowDialog();
            }

            protected virtual void add_Click(object sender, EventArgs e)
            {
                ConstraintCollectionEditor constraints = (ConstraintCollectionEditor)editor;
                ForeignConstraintForm dialog = new ForeignConstraintForm();
                dialog.SetConstraint(constraints.table, null);
                Constraint created;
                if (ShowDialog(dialog) == DialogResult.OK && (created = ForeignConstraintForm.Create(dialog.CreateConstraint)) != null)
                    constraints.AddConstraint(created);
            }

            protected virtual void edit_Click(object sender, EventArgs e)
            {
                ListItem item = members.SelectedItem as ListItem;
                ForeignKeyConstraint constraint = item == null ? null : item.Value as ForeignKeyConstraint;
                if (constraint == null)
                    return;
                ConstraintCollectionEditor constraints = (ConstraintCollectionEditor)editor;
                ForeignConstraintForm dialog = new ForeignConstraintForm();
                dialog.SetConstraint(constraints.table, constraint);
                Constraint created;
                if (ShowDialog(dialog) == DialogResult.OK && (created = ForeignConstraintForm.Create(dialog.CreateConstraint)) != null)
                {
                    constraints.DestroyInstance(constraint);
                    constraints.AddConstraint(created);
                    // A foreign key refused with a message gives the old one back.
                    if (constraints.table.Constraints.IndexOf(created) < 0)
                        constraints.AddConstraint(constraint);
                }
            }

            private void remove_Click(object sender, EventArgs e)
            {
                ListItem item = members.SelectedItem as ListItem;
                if (item != null && CanRemoveInstance(item.Value))
                {
                    DestroyInstance(item.Value);
                    RefreshContent();
                }
            }
        }
    }
}
