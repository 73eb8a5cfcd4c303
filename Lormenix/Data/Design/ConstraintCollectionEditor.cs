/*
 * Lets a designer user list, add, edit and remove the constraints of a DataTable. Foreign keys are
 * made and edited in ForeignConstraintForm. Every change is wrapped in component-changing and
 * component-changed notifications on the table's Constraints property.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Resources;
using System.Windows.Forms;

namespace Lormenix.Data.Design
{
    class ConstraintCollectionEditor : BaseCollectionEditor
    {
        /// <summary>
        /// Set by EditValue from the context instance.
        /// </summary>
        internal DataTable table;

        public ConstraintCollectionEditor(Type type)
            : base(type)
        {
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            table = context.Instance as DataTable;
            return base.EditValue(context, provider, value);
        }

        protected override CollectionForm CreateCollectionForm()
        {
            form = new ConstraintForm(this);
            form.Text = GetFormTitle();
            return form;
        }

        /// <summary>
        /// Runs a change of the Constraints between the designer's change notifications; an
        /// exception is shown as a message and skips the changed notification.
        /// </summary>
        void Change(Action change)
        {
            IComponentChangeService changeService = (IComponentChangeService)table.Site.GetService(typeof(IComponentChangeService));
            MemberDescriptor prop = TypeDescriptor.GetProperties(table)["Constraints"];
            try
            {
                changeService.OnComponentChanging(table, prop);
                change();
                changeService.OnComponentChanged(table, prop, null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        internal void AddConstraint(Constraint constraint)
        {
            Change(() => table.Constraints.Add(constraint));
            form.RefreshContent();
        }

        protected override bool CanRemoveInstance(object value)
        {
            return table.Constraints.CanRemove(value as Constraint);
        }

        protected override void DestroyInstance(object instance)
        {
            Change(() => table.Constraints.Remove(instance as Constraint));
        }

        protected override string GetDisplayText(object value)
        {
            return (value as Constraint).ConstraintName;
        }

        protected override string GetFormTitle()
        {
            ResourceManager res = new ResourceManager("Lormenix.Data.Design", typeof(Initializer).Assembly);
            return res.GetString("ConstraintFormTitle");
        }
    }
}
