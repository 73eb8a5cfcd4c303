/*
 * Prints the cells of a DataGridView as a text grid, drawing image values scaled into their cells
 * and importing colours, font, alignment, padding and wrapping from the grid's cell styles. A
 * print row maps to a grid row by subtracting AddedRows, the number of header rows printed so far:
 * none in None mode, one fixed header at print row 0 in Grid mode, and in Page mode a header on
 * the first row laid out on each page. OnBeginPrintProvider resets this state, OnBeginPrintPage
 * arms it, and OnCellLayout advances PageTopRow and AddedRows. The text, measure and print
 * handlers therefore see a page's header only after layout has run for that row.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Lormenix.PrintSuite.Providers
{
    [ToolboxBitmap(typeof(DataGridViewProvider))]
    public class DataGridViewProvider : TextGridProvider
    {
        /// <summary>
        /// Layout given to header cells; OnCellLayout hands out this same instance and imports
        /// header styles into it.
        /// </summary>
        private CellLayout headerLayout = new CellLayout();
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("Print Suite")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CellLayout HeaderLayout
        {
            get { return headerLayout; }
            set { this.headerLayout = value; }
        }

        private HeaderMode headerMode = HeaderMode.Grid;
        [Category("Print Suite")]
        [DefaultValue(HeaderMode.Grid)]
        public HeaderMode HeaderMode
        {
            get { return headerMode; }
            set { this.headerMode = value; }
        }

        private DataGridView dataGridView;
        [Category("Print Suite")]
        public DataGridView DataGridView
        {
            get { return dataGridView; }
            set { this.dataGridView = value; }
        }

        /// <summary>
        /// Selects which style properties CopyLayout imports for data cells; ImportHeaderLayout
        /// does the same for header cells.
        /// </summary>
        private ImportDataGridViewLayout importDefaultLayout = new ImportDataGridViewLayout();
        [Category("Print Suite")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImportDataGridViewLayout ImportDefaultLayout
        {
            get { return importDefaultLayout; }
            set { this.importDefaultLayout = value; }
        }

        private ImportDataGridViewLayout importHeaderLayout = new ImportDataGridViewLayout();
        [Category("Print Suite")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImportDataGridViewLayout ImportHeaderLayout
        {
            get { return importHeaderLayout; }
            set { this.importHeaderLayout = value; }
        }

        /// <summary>
        /// AddedRows is the offset from print row to grid row, PageTopRow the print row currently
        /// shown as a header, and PageTop whether no cell has yet been laid out on the current
        /// page.
        /// </summary>
        private int AddedRows;
        private int PageTopRow;
        private bool PageTop;

        /// <summary>
        /// Page mode starts PageTopRow at -1 so that row 0 of the first page still lies past it and
        /// becomes a header in OnCellLayout. None mode leaves PageTopRow untouched, and every
        /// reader tests for None before comparing against it.
        /// </summary>
        public override void OnBeginPrintProvider(PrintNotificationEventArgs args)
        {
            base.OnBeginPrintProvider(args);

            switch (HeaderMode)
            {
                case HeaderMode.None:
                    AddedRows = 0;
                    break;
                case HeaderMode.Grid:
                    AddedRows = 1;
                    PageTopRow = 0;
                    break;
                case HeaderMode.Page:
                    AddedRows = 0;
                    PageTopRow = -1;
                    break;
            }
        }

        public override void OnBeginPrintPage(PrintNotificationEventArgs args)
        {
            this.PageTop = true;
        }

        /// <summary>
        /// An image cell gets the height that keeps the image's aspect ratio at the given width,
        /// using integer arithmetic. For example, width 200 and a 64x32 image give height 100.
        /// Header rows and text cells fall back to the base text measurement.
        /// </summary>
        public override void OnMeasureRow(MeasureRowEventArgs args)
        {
            if (DataGridView != null &&
                (HeaderMode == HeaderMode.None || args.Row != PageTopRow))
            {
                Image image = DataGridView[args.Column, args.Row - AddedRows].FormattedValue as Image;
                if (image != null)
                    args.Height = args.Width * image.Height / image.Width;
                else
                    base.OnMeasureRow(args);
            }
            else
                base.OnMeasureRow(args);
        }

        /// <summary>
        /// Without a grid, the cell is marked skipped and HasMoreRows is left unset.
        /// </summary>
        public override void OnPrintCellContent(PrintCellEventArgs args)
        {
            if (DataGridView == null)
            {
                args.Skipped = true;
                return;
            }
            if (HeaderMode == HeaderMode.None || args.Row != PageTopRow)
            {
                Image image = DataGridView[args.Column, args.Row - AddedRows].FormattedValue as Image;
                if (image != null)
                {
                    // Saving and restoring the graphics state keeps the image interpolation and
                    // smoothing modes from carrying over into later drawing.
                    System.Drawing.Drawing2D.GraphicsState state = args.Graphics.Save();
                    args.Graphics.InterpolationMode = ImagesInterpolationMode;
                    args.Graphics.SmoothingMode = ImagesSmoothingMode;

                    args.Graphics.DrawImage(image, args.CellBounds);

                    args.Graphics.Restore(state);
                }
                else
                    base.OnPrintCellContent(args);
            }
            else
                base.OnPrintCellContent(args);

            // Set here as well because the image branch never reaches the base method, which would
            // otherwise supply HasMoreRows. Example: in Grid mode with 3 grid rows, AddedRows is
            // 1, so print rows 0 to 3 are printed and the test turns false at row 3.
            args.HasMoreRows = args.Row < (DataGridView.RowCount - 1 + AddedRows);
        }

        /// <summary>
        /// Scales a grid column width by 1.25 and by the ratio of the layout font's GetHeight to
        /// the control font's GetHeight divided by DpiX and multiplied by 100. Example: width 100,
        /// control font height 24 at 96 dpi (giving 25) and layout font height 20 give 1.25 × 100 ×
        /// 20 / 25 = 100.
        /// </summary>
        private int CalculateSize(int x)
        {
            using (System.Drawing.Graphics gr = DataGridView.CreateGraphics())
            {
                float controlFontHeight = DataGridView.Font.GetHeight() / gr.DpiX * 100f;
                float layoutFontHeight = DefaultLayout.Font.GetHeight();
                return (int)(1.25 * x * layoutFontHeight / controlFontHeight);
            }
        }

        /// <summary>
        /// HasMoreColumns turns false at the grid's last column; without a grid, neither value is
        /// set.
        /// </summary>
        public override void OnMeasureColumn(MeasureColumnEventArgs args)
        {
            if (DataGridView != null)
            {
                args.Width = CalculateSize(DataGridView.Columns[args.Column].Width);
                args.HasMoreColumns = args.Column < DataGridView.ColumnCount - 1;
            }
        }

        /// <summary>
        /// Header rows take the column's HeaderText; other rows take the mapped grid cell's
        /// FormattedValue converted with ToString.
        /// </summary>
        public override void OnCellText(CellTextEventArgs args)
        {
            if (DataGridView != null)
            {
                if (HeaderMode != HeaderMode.None && args.Row == PageTopRow)
                    args.Text = DataGridView.Columns[args.Column].HeaderText;
                else
                    args.Text = DataGridView[args.Column, args.Row - AddedRows].FormattedValue.ToString();
                args.HasMoreRows = args.Row < (DataGridView.RowCount - 1 + AddedRows);
            }
        }

        private bool EmptyPadding(Padding p)
        {
            return (p.Left == 0) && (p.Top == 0) && (p.Right == 0) && (p.Bottom == 0);
        }

        /// <summary>
        /// Turns pixel padding into percentages of the cell's width and height using integer
        /// division. Example: Left 5 in a 120 px column gives 4. A zero width or height throws
        /// DivideByZeroException.
        /// </summary>
        private Padding AddPadding(Padding p, int cw, int rh)
        {
            return new Padding(100 * p.Left / cw, 100 * p.Top / rh, 100 * p.Right / cw, 100 * p.Bottom / rh);
        }

        /// <summary>
        /// For each property switched on in Control, copies the first value that is set, looking in
        /// First, then Second, then Third. If all three are unset, Target keeps its current value.
        /// Second is SecondEven for even rows and SecondOdd for odd rows, counting from zero.
        /// </summary>
        private void CopyLayout(int Column, int Row, ImportDataGridViewLayout Control, DataGridViewCellStyle First, DataGridViewCellStyle SecondOdd, DataGridViewCellStyle SecondEven, DataGridViewCellStyle Third, CellLayout Target)
        {
            DataGridViewCellStyle Second;
            if ((Row % 2) == 0)
                Second = SecondEven;
            else
                Second = SecondOdd;

            if (Control.Alignment)
            {
                DataGridViewContentAlignment temp;
                // The cast relies on DataGridViewContentAlignment and ContentAlignment sharing the
                // same numeric values.
                if ((temp = First.Alignment) != DataGridViewContentAlignment.NotSet)
                    Target.Alignmemt = (ContentAlignment)temp;
                else if ((temp = Second.Alignment) != DataGridViewContentAlignment.NotSet)
                    Target.Alignmemt = (ContentAlignment)temp;
                else if ((temp = Third.Alignment) != DataGridViewContentAlignment.NotSet)
                    Target.Alignmemt = (ContentAlignment)temp;
            }

            if (Control.BackColor)
            {
                Color temp;
                if ((temp = First.BackColor) != Color.Empty)
                    Target.BackColor = temp;
                else if ((temp = Second.BackColor) != Color.Empty)
                    Target.BackColor = temp;
                else if ((temp = Third.BackColor) != Color.Empty)
                    Target.BackColor = temp;
            }

            if (Control.ForeColor)
            {
                Color temp;
                if ((temp = First.ForeColor) != Color.Empty)
                    Target.ForeColor = temp;
                else if ((temp = Second.ForeColor) != Color.Empty)
                    Target.ForeColor = temp;
                else if ((temp = Third.ForeColor) != Color.Empty)
                    Target.ForeColor = temp;
            }

            if (Control.Font)
            {
                Font temp;
                if ((temp = First.Font) != null)
                    Target.Font = temp;
                else if ((temp = Second.Font) != null)
                    Target.Font = temp;
                else if ((temp = Third.Font) != null)
                    Target.Font = temp;
            }

            if (Control.Padding)
            {
                Padding temp;
                int cw, rh;
                // Padding is made relative to this grid column's width and this grid row's height.
                cw = DataGridView.Columns[Column].Width;
                rh = DataGridView.Rows[Row].Height;
                if (!EmptyPadding(temp = First.Padding))
                    Target.Padding.Relative = AddPadding(temp, cw, rh);
                else if (!EmptyPadding(temp = Second.Padding))
                    Target.Padding.Relative = AddPadding(temp, cw, rh);
                else if (!EmptyPadding(temp = Third.Padding))
                    Target.Padding.Relative = AddPadding(temp, cw, rh);
            }

            if (Control.WrapMode)
            {
                DataGridViewTriState temp;
                // True turns wrapping on and False turns it off; NotSet falls through to the next
                // source.
                if ((temp = First.WrapMode) != DataGridViewTriState.NotSet)
                    Target.WordWrap = (temp == DataGridViewTriState.True);
                else if ((temp = Second.WrapMode) != DataGridViewTriState.NotSet)
                    Target.WordWrap = (temp == DataGridViewTriState.True);
                else if ((temp = Third.WrapMode) != DataGridViewTriState.NotSet)
                    Target.WordWrap = (temp == DataGridViewTriState.True);
            }
        }

        /// <summary>
        /// Picks the header or the data layout for each cell and, in Page mode, turns the first row
        /// laid out on a new page into a header.
        /// </summary>
        public override void OnCellLayout(CellLayoutEventArgs args)
        {
            if (DataGridView != null)
            {
                if (HeaderMode == HeaderMode.Page)
                {
                    // The row must lie past the previous header, so each page break is counted
                    // only once. Example: on page 1, print row 29 showed grid row 28. Page 2
                    // starts at print row 30, so row 30 becomes the header, AddedRows goes from 1
                    // to 2, and print row 31 maps to grid row 29.
                    if (PageTop && PageTopRow < args.Row)
                    {
                        PageTopRow = args.Row;
                        AddedRows++;
                    }
                    PageTop = false;
                }
                if (HeaderMode != HeaderMode.None && args.Row == PageTopRow)
                {
                    args.Layout = HeaderLayout;
                    if (DataGridView != null)
                    {
                        // Header cells import from the column's header cell style, with the grid's
                        // column header default as both second and third source. Row 0 is passed,
                        // so padding uses the first grid row's height. Here args.Layout is the
                        // HeaderLayout instance, so the import writes into that shared object.
                        CopyLayout(args.Column, 0, ImportHeaderLayout, DataGridView.Columns[args.Column].HeaderCell.Style, DataGridView.ColumnHeadersDefaultCellStyle, DataGridView.ColumnHeadersDefaultCellStyle, DataGridView.ColumnHeadersDefaultCellStyle, args.Layout);
                    }
                }
                else
                {
                    base.OnCellLayout(args);
                    if (DataGridView != null)
                    {
                        // After base.OnCellLayout has filled args.Layout, a data cell looks in its
                        // own style first, then in the rows or alternating-rows default chosen by
                        // grid row parity, then in the column default.
                        CopyLayout(args.Column, args.Row - AddedRows, ImportDefaultLayout, DataGridView[args.Column, args.Row - AddedRows].Style, DataGridView.AlternatingRowsDefaultCellStyle, DataGridView.RowsDefaultCellStyle, DataGridView.Columns[args.Column].DefaultCellStyle, args.Layout);
                    }
                }
            }
        }



    }
}
