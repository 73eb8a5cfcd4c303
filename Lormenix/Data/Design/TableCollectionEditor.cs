/*
 * Lets a designer user add, remove and list the tables in a Tables collection. EditValue caches
 * the collection. CreateInstance and DestroyInstance change it between component-changing and
 * component-changed notifications on the context instance's Tables property. New tables are named
 * TableN with the lowest free N and are registered with the design container.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Collections;

namespace Lormenix.Data.Design
{
    class TableCollectionEditor : BaseCollectionEditor
    {
        /// <summary>
        /// Cached by EditValue. Every other member reads it.
        /// </summary>
        private DataTableCollection tables;

        public TableCollectionEditor(Type type)
            : base(type)
        {
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            tables = value as DataTableCollection;
            return base.EditValue(context, provider, value);
        }

        protected override bool CanRemoveInstance(object value)
        {
            return tables.CanRemove(value as DataTable);
        }

        protected override void DestroyInstance(object instance)
        {
            // Needs the context instance to be a sited component. If Remove throws, the changed
            // notification is skipped and the message is shown; else the table leaves the design
            // container too.
            IComponentChangeService changeService = (IComponentChangeService)(Context.Instance as IComponent).Site.GetService(typeof(IComponentChangeService));
            MemberDescriptor prop = TypeDescriptor.GetProperties(Context.Instance)["Tables"];

            try
            {
                changeService.OnComponentChanging(Context.Instance, prop);
                tables.Remove(instance as DataTable);
                changeService.OnComponentChanged(Context.Instance, prop, null, null);
                base.DestroyInstance(instance);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        protected override string GetDisplayText(object value)
        {
            return (value as DataTable).TableName;
        }

        protected override object CreateInstance(Type itemType)
        {
            IComponentChangeService changeService = (IComponentChangeService)(Context.Instance as IComponent).Site.GetService(typeof(IComponentChangeService));
            MemberDescriptor prop = TypeDescriptor.GetProperties(Context.Instance)["Tables"];

            DataTable table = base.CreateInstance(itemType) as DataTable;
            // The name is set before Add, so it is picked against the tables already present.
            table.TableName = GetUniqueName();
            try
            {
                changeService.OnComponentChanging(Context.Instance, prop);
                tables.Add(table);
                // The table joins the design container only after a successful Add; it is
                // returned either way.
                Context.Container.Add(table);
                changeService.OnComponentChanged(Context.Instance, prop, null, null);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Picks the first TableN, counting from 1, that is absent from the collection. With only
        /// Table2 present it returns Table1.
        /// </summary>
        string GetUniqueName()
        {
            Hashtable names = new Hashtable();

            foreach (DataTable obj in tables)
            {
                names.Add(obj.TableName, null);
            }

            int i = 1;
            while (true)
            {
                string name = "Table" + i;
                if (!names.ContainsKey(name)) return name;
                i++;
            }
        }

        protected override string GetFormTitle()
        {
            ResourceManager res = new ResourceManager("Lormenix.Data.Design", typeof(Initializer).Assembly);
            return res.GetString("TableFormTitle");
        }
    }
}
