using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lormenix.PrintSuite.Providers;

namespace Lormenix.PrintSuite.Designer
{
    /// <summary>
    /// Lists the providers of the designer's container, to add the selected ones to a section.
    /// </summary>
    internal partial class ProvidersForm : Form
    {
        public ProvidersForm(DocumentEditor editor)
        {
            InitializeComponent();
            IContainer container = (IContainer)editor.Context.GetService(typeof(IContainer));
            foreach (IComponent component in container.Components)
                if (component is PrintProvider)
                {
                    ListViewItem item = Providers.Items.Add(component.Site.Name);
                    item.Tag = component;
                }
        }
    }
}
