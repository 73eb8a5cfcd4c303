/*
 * Lets a designer user list, add, edit and remove the relations of a DataSet through a collection
 * dialog. EditValue captures the DataSet and its Relations collection, then opens the form built
 * by CreateCollectionForm. The nested RelationForm handles the add and edit buttons by showing a
 * DataRelationForm dialog and handing this editor back to it. Every change goes through
 * AddRelation or DestroyInstance, which wrap the mutation in component-changing and
 * component-changed notifications on the DataSet's Relations property so the designer registers
 * it. EditValue must run first, because all other members read the dataSet and relations fields it
 * sets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections;

namespace Lormenix.Data.Design
{
    class RelationCollectionEditor : ConstraintCollectionEditor
    {
        /// <summary>
        /// Set by EditValue from the context instance. Its Site supplies the change service that
        /// AddRelation and DestroyInstance use.
        /// </summary>
        protected DataSet dataSet;
        /// <summary>
        /// The DataSet's Relations collection, cached by EditValue. GetUniqueName,
        /// CanRemoveInstance and the add and remove paths all read it.
        /// </summary>
        protected DataRelationCollection relations;

        public RelationCollectionEditor(Type type)
            : base(type)
        {

        }

        protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
        {
            // Kept in the inherited form field so AddRelation can refresh the list after a
            // relation is added.
            form = new RelationForm(this);
            form.Text = GetFormTitle();
            return form;
        }


        /// <summary>
        /// Returns the first name of the form RelationN, counting from 1, that is not already in
        /// the collection. With Relation1 and Relation3 present it returns Relation2. The loop
        /// always ends because the collection holds only finitely many names.
        /// </summary>
        string GetUniqueName()
        {
            Hashtable names = new Hashtable();

            foreach (DataRelation obj in relations)
            {
                names.Add(obj.RelationName, null);
            }

            int i = 1;
            while (true)
            {
                string name = "Relation" + i;
                if (!names.ContainsKey(name)) return name;
                i++;
            }
        }

        /// <summary>
        /// Only a DataSet context instance is handled. Any other instance, or a DataSet with no
        /// tables, gets the incoming value back without the dialog opening.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            dataSet = context.Instance as DataSet;
            if (dataSet == null)
            {
                return value;
            }
            // Cached before base.EditValue opens the form, since the form's handlers call back
            // into members that read it.
            this.relations = dataSet.Relations;
            // With zero tables the user sees a warning instead of the editor.
            if (dataSet.Tables.Count < 1)
            {
                ResourceManager res = new ResourceManager("Lormenix.Data.Design", typeof(Initializer).Assembly);
                MessageBox.Show(res.GetString("CantAddRelation"), res.GetString("CantAddRelationTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return value;
            }
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// Public entry point for removal. It goes through DestroyInstance so it gets the same
        /// change notifications.
        /// </summary>
        public void RemoveRelation(DataRelation relation)
        {
            DestroyInstance(relation);
        }

        protected override bool CanRemoveInstance(object value)
        {
            return relations.CanRemove(value as DataRelation);
        }

        protected override void DestroyInstance(object instance)
        {
            // Requires dataSet to be sited. The changing and changed calls bracket the removal so
            // the designer sees the Relations property change. If Remove throws, the changed call
            // is skipped and the exception message is shown instead.
            IComponentChangeService changeService = (IComponentChangeService)dataSet.Site.GetService(typeof(IComponentChangeService));
            MemberDescriptor prop = TypeDescriptor.GetProperties(dataSet)["Relations"];

            try
            {
                changeService.OnComponentChanging(Context.Instance, prop);
                relations.Remove(instance as DataRelation);
                changeService.OnComponentChanged(Context.Instance, prop, null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override string GetDisplayText(object value)
        {
            return (value as DataRelation).RelationName;
        }

        protected override string GetFormTitle()
        {
            ResourceManager res = new ResourceManager("Lormenix.Data.Design", typeof(Initializer).Assembly);
            return res.GetString("DataRelationFormTitle");
        }

        /// <summary>
        /// Adds a relation with the same notification bracket as DestroyInstance. An exception from
        /// Add is shown as a message, and the list is refreshed either way.
        /// </summary>
        internal void AddRelation(DataRelation relation)
        {
            IComponentChangeService changeService = (IComponentChangeService)dataSet.Site.GetService(typeof(IComponentChangeService));
            MemberDescriptor prop = TypeDescriptor.GetProperties(dataSet)["Relations"];

            try
            {
                changeService.OnComponentChanging(Context.Instance, prop);
                relations.Add(relation);
                changeService.OnComponentChanged(Context.Instance, prop, null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            form.RefreshContent();
        }


        /// <summary>
        /// Collection form whose add and edit buttons open a relation dialog instead of creating
        /// items directly.
        /// </summary>
        protected class RelationForm : ConstraintForm
        {
            public RelationForm(BaseCollectionEditor editor)
                : base(editor)
            {
                this.add.Image = null;
            }

            protected override void add_Click(object sender, EventArgs e)
            {
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)this.Context.GetService(typeof(IWindowsFormsEditorService));
                DataRelationForm dataRelationForm = new DataRelationForm();
                dataRelationForm.ConstraintName = ((RelationCollectionEditor)editor).GetUniqueName();

                dataRelationForm.SetRelation(((RelationCollectionEditor)editor).dataSet, null);

                // Uses the designer's editor service when one is offered, otherwise a plain modal
                // dialog.
                DialogResult dr = editorService != null ? editorService.ShowDialog(dataRelationForm) : dataRelationForm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // Only an OK result leads anywhere. The dialog's CreateRelation receives this
                    // editor.
                    dataRelationForm.CreateRelation(((RelationCollectionEditor)base.editor));
                }
            }


            protected override void edit_Click(object sender, System.EventArgs e)
            {
                // Nothing happens unless the selected entry is a list item.
                EditorForm.ListItem item = members.SelectedItem as EditorForm.ListItem;
                if (item == null)
                {
                    return;
                }
                DataRelation relation = item.Value as DataRelation;

                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)this.Context.GetService(typeof(IWindowsFormsEditorService));
                DataRelationForm dataRelationForm = new DataRelationForm();
                dataRelationForm.ConstraintName = ((RelationCollectionEditor)base.editor).GetUniqueName();
                // Unlike add_Click, this passes the selected relation instead of null.
                dataRelationForm.SetRelation(((RelationCollectionEditor)editor).dataSet, relation);

                DialogResult dr = editorService != null ? editorService.ShowDialog(dataRelationForm) : dataRelationForm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // On OK the dialog gets both the editor and the original relation. Cancelling
                    // leaves the relation untouched.
                    dataRelationForm.ReplaceRelation(((RelationCollectionEditor)base.editor), relation);
                }
            }
        }
    }
}
