/*
 * Lets a designer user add, remove and list the columns in a Columns collection. EditValue caches
 * the collection being edited. CreateInstance and DestroyInstance then change it between
 * component-changing and component-changed notifications on the context instance's Columns
 * property, so the designer registers each change. New columns get a ColumnN name that is free in
 * the collection and are also added to the design container.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using System.Collections;

namespace Lormenix.Data.Design
{
    class ColumnCollectionEditor : BaseCollectionEditor
    {
        /// <summary>
        /// Set by EditValue. It is null if the edited value is not a DataColumnCollection.
        /// </summary>
        DataColumnCollection columns;

        public ColumnCollectionEditor(Type type)
            : base(type)
        {
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            columns = value as DataColumnCollection;
            return base.EditValue(context, provider, value);
        }

        protected override object CreateInstance(Type itemType)
        {
            // The context instance must be a sited component for the change-service lookup to
            // work.
            IComponentChangeService changeService = (IComponentChangeService)(Context.Instance as IComponent).Site.GetService(typeof(IComponentChangeService));
            MemberDescriptor prop = TypeDescriptor.GetProperties(Context.Instance)["Columns"];

            DataColumn column = base.CreateInstance(itemType) as DataColumn;
            // The name is set before the column is added, so it is picked against the columns
            // already present.
            column.ColumnName = GetUniqueName();

            try
            {
                changeService.OnComponentChanging(Context.Instance, prop);
                columns.Add(column);
                // The column joins the design container only after a successful Add. If either
                // step throws, the message is shown, the changed notification is skipped, and the
                // column is still returned.
                Context.Container.Add(column);
                changeService.OnComponentChanged(Context.Instance, prop, null, null);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return column;
        }

        protected override bool CanRemoveInstance(object value)
        {
            return columns.CanRemove(value as DataColumn);
        }

        protected override void DestroyInstance(object instance)
        {
            IComponentChangeService changeService = (IComponentChangeService)(Context.Instance as IComponent).Site.GetService(typeof(IComponentChangeService));
            MemberDescriptor prop = TypeDescriptor.GetProperties(Context.Instance)["Columns"];

            try
            {
                changeService.OnComponentChanging(Context.Instance, prop);
                // An exception from Remove skips the changed notification and is shown as a
                // message. A removed column leaves the design container too.
                columns.Remove(instance as DataColumn);
                changeService.OnComponentChanged(Context.Instance, prop, null, null);
                base.DestroyInstance(instance);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override string GetDisplayText(object value)
        {
            return (value as DataColumn).ColumnName;
        }

        /// <summary>
        /// Returns the first unused ColumnN, counting from 1. With Column1 and Column2 present it
        /// returns Column3.
        /// </summary>
        string GetUniqueName()
        {
            Hashtable names = new Hashtable();

            foreach (DataColumn obj in columns)
            {
                names.Add(obj.ColumnName, null);
            }

            int i = 1;
            while (true)
            {
                string name = "Column" + i;
                if (!names.ContainsKey(name)) return name;
                i++;
            }
        }
        protected override string GetFormTitle()
        {
            ResourceManager res = new ResourceManager("Lormenix.Data.Design", typeof(Initializer).Assembly);
            return res.GetString("ColumnFormTitle");
        }
    }
}
