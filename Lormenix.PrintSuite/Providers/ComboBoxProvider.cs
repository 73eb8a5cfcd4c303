/*
 * Supplies the items of an assigned ComboBox to the shared text-printing logic, one item's
 * ToString result per line. With no ComboBox assigned, GetText returns null and the page is
 * skipped.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Lormenix.PrintSuite.Providers
{
    [ToolboxBitmap(typeof(ComboBoxProvider))]
    public class ComboBoxProvider : AbstractTextProvider
    {
        ComboBox comboBox;
        [Category("Print Suite")]
        public ComboBox ComboBox
        {
            get { return comboBox; }
            set { comboBox = value; }
        }

        protected override string GetText()
        {
            if (ComboBox != null)
            {
                string text = string.Empty;
                foreach (object o in ComboBox.Items)
                    text += o.ToString() + "\n";
                return text;
            }
            else
                return null;
        }
    }
}
