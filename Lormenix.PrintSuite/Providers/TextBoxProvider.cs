/*
 * Supplies the Text of an assigned TextBox to the shared text-printing logic. With no TextBox
 * assigned, GetText returns null, and the base class marks the content skipped.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Lormenix.PrintSuite.Providers
{
    [ToolboxBitmap(typeof(TextBoxProvider))]
    public class TextBoxProvider : AbstractTextProvider
    {
        TextBox textBox;
        [Category("Print Suite")]
        public TextBox TextBox
        {
            get { return textBox; }
            set { textBox = value; }
        }

        protected override string GetText()
        {
            if (TextBox != null)
                return TextBox.Text;
            else
                return null;
        }
    }
}
