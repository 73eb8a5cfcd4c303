using System;
using System.Windows.Forms;

namespace Lormenix.PrintSuite.Designer
{
    /// <summary>
    /// Asks for a page from 1 to PageCount; Page is the index as PrintPreviewControl.StartPage takes it.
    /// </summary>
    internal partial class PageBox : Form
    {
        public PageBox()
        {
            InitializeComponent();
        }

        public int Page
        {
            get { return int.Parse(textBoxPage.Text) - 1; }
            set { textBoxPage.Text = (value + 1).ToString(); }
        }

        private int pageCount;
        public int PageCount
        {
            get { return pageCount; }
            set
            {
                pageCount = value;
                labelPage.Text = "Page (1 - " + value + "):";
            }
        }

        private void PageBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            int page;
            if (DialogResult == DialogResult.OK && !(int.TryParse(textBoxPage.Text, out page) && page >= 1 && page <= PageCount))
            {
                e.Cancel = true;
                textBoxPage.SelectAll();
            }
        }
    }
}
