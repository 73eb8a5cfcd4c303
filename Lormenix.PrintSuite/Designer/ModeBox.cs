using System;
using System.Windows.Forms;

namespace Lormenix.PrintSuite.Designer
{
    /// <summary>
    /// Asks for the columns and rows of pages that the preview shows.
    /// </summary>
    internal partial class ModeBox : Form
    {
        public ModeBox()
        {
            InitializeComponent();
        }

        public int Columns
        {
            get { return int.Parse(textBoxColumns.Text); }
            set { textBoxColumns.Text = value.ToString(); }
        }

        public int Rows
        {
            get { return int.Parse(textBoxRows.Text); }
            set { textBoxRows.Text = value.ToString(); }
        }

        private void ModeBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            int columns, rows;
            if (DialogResult == DialogResult.OK && !(int.TryParse(textBoxColumns.Text, out columns) && columns >= 1 && int.TryParse(textBoxRows.Text, out rows) && rows >= 1))
            {
                e.Cancel = true;
                textBoxColumns.SelectAll();
            }
        }
    }
}
