/*
 * Draws each grid cell as text. The text comes from the CellText event or, when no handler is
 * attached, from the virtual OnCellText, which the ListView and DataGridView providers override.
 * OnPrintCellContent draws that text inside the cell's padding bounds using the layout's font,
 * colour, alignment and wrap setting, then copies HasMoreRows from the text args back to the print
 * args. OnMeasureRow measures the same text at the column width to set the row height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Lormenix.PrintSuite.Providers
{
    [ToolboxBitmap(typeof(TextGridProvider))]
    public class TextGridProvider : GridProvider
    {
        [Category("Print Suite")]
        public event CellTextEventHandler CellText;
        /// <summary>
        /// An attached handler replaces OnCellText entirely, so a derived class's override is not
        /// called while any handler is subscribed.
        /// </summary>
        public void CallCellText(CellTextEventArgs args)
        {
            if (CellText != null)
                CellText(this, args);
            else
                OnCellText(args);
        }
        public virtual void OnCellText(CellTextEventArgs args) { }

        public override void OnPrintCellContent(PrintCellEventArgs args)
        {
            CellTextEventArgs ta = new CellTextEventArgs(args);
            CallCellText(ta);

            // Null or empty text draws nothing, but HasMoreRows is still passed on below.
            if (ta.Text != null && ta.Text != String.Empty)
            {
                StringFormat format = new StringFormat();



                if (!args.CellLayout.WordWrap)
                    format.FormatFlags = StringFormatFlags.NoWrap;

                // The horizontal part of the layout alignment sets Alignment and the vertical part
                // sets LineAlignment; an alignment outside the nine named values leaves
                // StringFormat at Near.
                switch (args.CellLayout.Alignmemt)
                {
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.TopLeft:
                        format.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.TopCenter:
                        format.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.BottomRight:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.TopRight:
                        format.Alignment = StringAlignment.Far;
                        break;
                }

                switch (args.CellLayout.Alignmemt)
                {
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.BottomRight:
                        format.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.MiddleRight:
                        format.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.TopRight:
                        format.LineAlignment = StringAlignment.Near;
                        break;
                }

                using (format)
                using (Brush brush = new SolidBrush(args.CellLayout.ForeColor))
                    args.Graphics.DrawString(ta.Text, args.CellLayout.Font, brush, (RectangleF)args.CellPaddingBounds, format);
            }
            // Whoever filled the text args, this class or a derived OnCellText, decides whether
            // more rows follow.
            args.HasMoreRows = ta.HasMoreRows;
        }

        /// <summary>
        /// The row height is the measured text height at the column's width, truncated to an
        /// integer; without wrapping, the text is measured on a single line.
        /// </summary>
        public override void OnMeasureRow(MeasureRowEventArgs args)
        {
            CellTextEventArgs ta = new CellTextEventArgs(args);
            CallCellText(ta);

            StringFormat format = new StringFormat();
            if (!args.CellLayout.WordWrap)
                format.FormatFlags = StringFormatFlags.NoWrap;

            using (format)
                args.Height = (int)args.Graphics.MeasureString(ta.Text, args.CellLayout.Font, args.Width, format).Height;
        }
        
    }
}
