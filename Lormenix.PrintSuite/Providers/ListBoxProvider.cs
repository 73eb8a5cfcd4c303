/*
 * Supplies the items of an assigned ListBox to the shared text-printing logic, one item's ToString
 * result per line. With no ListBox assigned, GetText returns null and the page is skipped.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Lormenix.PrintSuite.Providers
{
    [ToolboxBitmap(typeof(ListBoxProvider))]
    public class ListBoxProvider : AbstractTextProvider
    {
        ListBox listBox;
        [Category("Print Suite")]
        public ListBox ListBox
        {
            get { return listBox; }
            set { listBox = value; }
        }

        protected override string GetText()
        {
            if (ListBox != null)
            {
                string text = string.Empty;
                foreach (object o in ListBox.Items)
                    text += o.ToString() + "\n";
                return text;
            }
            else
                return null;
        }
    }
}
