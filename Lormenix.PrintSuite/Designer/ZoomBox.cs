using System;
using System.Windows.Forms;

namespace Lormenix.PrintSuite.Designer
{
    /// <summary>
    /// Asks for a zoom in percent; Zoom is the scale as PrintPreviewControl.Zoom takes it.
    /// </summary>
    internal partial class ZoomBox : Form
    {
        public ZoomBox()
        {
            InitializeComponent();
        }

        public double Zoom
        {
            get { return double.Parse(textBoxZoom.Text) / 100.0; }
            set { textBoxZoom.Text = (value * 100.0).ToString("0"); }
        }

        private void ZoomBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            double zoom;
            if (DialogResult == DialogResult.OK && !(double.TryParse(textBoxZoom.Text, out zoom) && zoom > 0))
            {
                e.Cancel = true;
                textBoxZoom.SelectAll();
            }
        }
    }
}
