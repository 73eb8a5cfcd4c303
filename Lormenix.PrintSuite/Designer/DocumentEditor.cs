/*
 * Opens DocumentEditForm modally for a Document property. On OK, inside one designer transaction,
 * it reports the change, removes the old sections from the container, rebuilds the document from
 * the edited tree, adds the unsited new sections and commits. On Cancel the document is left as it
 * was. The same instance is always returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Lormenix.PrintSuite.Designer
{
    internal class DocumentEditor : UITypeEditor
    {
        /// <summary>
        /// Stored by EditValue so that DocumentEditForm and ProvidersForm can reach them.
        /// </summary>
        public IServiceProvider Provider;
        public ITypeDescriptorContext Context;
        public Document Document;
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Context = context;
            Provider = provider;
            Document = value as Document;
            DocumentEditForm form = new DocumentEditForm(this);
            form.Font = SystemFonts.MessageBoxFont;

            if (form.ShowDialog() == DialogResult.OK)
            {
                IContainer container = (IContainer)Context.GetService(typeof(IContainer));
                IDesignerHost host = (IDesignerHost)Context.GetService(typeof(IDesignerHost));
                IComponentChangeService svc = (IComponentChangeService)(host.GetService(typeof(IComponentChangeService)));
                // The descriptor of the edited property is passed to the change notifications.
                MemberDescriptor member = TypeDescriptor.GetProperties(Context.Instance)[Context.PropertyDescriptor.Name];
                using (DesignerTransaction transaction = host.CreateTransaction())
                {
                    // The old sections must leave the container before FromTree clears and
                    // replaces the Sections list.
                    svc.OnComponentChanging(Context.Instance, member);
                    // clear previous components from the container
                    foreach (DocumentSection section in (value as Document).Sections)
                        container.Remove(section);
                    // create new objects
                    (value as Document).FromTree(form.DocumentTree);
                    // add new components to the container
                    foreach (DocumentSection section in (value as Document).Sections)
                        if (section.Site == null)
                            container.Add(section);
                    svc.OnComponentChanged(Context.Instance, member, null, null);
                    transaction.Commit();
                }
            }
            form.Dispose();

            // Because the same object comes back, the designer learns of the edit only through the
            // change service.
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
    }
}
