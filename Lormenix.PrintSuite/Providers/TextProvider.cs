/*
 * Prints a string that is set directly through Text or read whole from a stream or file. The
 * LoadText overloads replace Text, and a null or empty Text makes the base class skip printing.
 */
using System.Drawing;
using System.ComponentModel;

namespace Lormenix.PrintSuite.Providers
{
    [ToolboxBitmap(typeof(TextProvider))]
    public class TextProvider : AbstractTextProvider
    {
        string text;
        [Category("Print Suite")]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        protected override string GetText()
        {
            return Text;
        }

        public void LoadText(System.IO.Stream s)
        {
            // Disposing the reader also closes the stream that was passed in.
            using (System.IO.StreamReader r = new System.IO.StreamReader(s))
                Text = r.ReadToEnd();
        }

        public void LoadText(string FileName)
        {
            // Reads the whole file with the StreamReader's default encoding detection.
            using (System.IO.StreamReader r = new System.IO.StreamReader(FileName))
                Text = r.ReadToEnd();
        }
    }
}
