/*
 * Prints a grid with a fixed number of rows and columns whose sizes come from the page. Each
 * column gets an equal share of the content width. Each row gets an equal share of the content
 * height, minus the height returned by DefaultLayout.Padding.Diff. ColumnCount and RowCount end
 * the grid through HasMoreColumns and HasMoreRows.
 */
using System.ComponentModel;
using System.Drawing;

namespace Lormenix.PrintSuite.Providers
{
    [ToolboxBitmap(typeof(FixedGridProvider))]
    public class FixedGridProvider : GridProvider
    {
        private int columnCount = 2;
        [Category("Print Suite")]
        [DefaultValue(2)]
        public int ColumnCount
        {
            get { return columnCount; }
            // Values below 1 are raised to 1, here and in the other three setters, so the measure
            // methods never divide by zero.
            set
            {
                if (value < 1) value = 1;
                this.columnCount = value;
            }
        }

        private int columnsPerPage = 2;
        [Category("Print Suite")]
        [DefaultValue(2)]
        public int ColumnsPerPage
        {
            get { return columnsPerPage; }
            set
            {
                if (value < 1) value = 1;
                this.columnsPerPage = value;
            }
        }

        private int rowCount = 2;
        [Category("Print Suite")]
        [DefaultValue(2)]
        public int RowCount
        {
            get { return rowCount; }
            set
            {
                if (value < 1) value = 1;
                this.rowCount = value;
            }
        }

        private int rowsPerPage = 2;
        [Category("Print Suite")]
        [DefaultValue(2)]
        public int RowsPerPage
        {
            get { return rowsPerPage; }
            set
            {
                if (value < 1) value = 1;                
                this.rowsPerPage = value;
            }
        }

        /// <summary>
        /// Example: content width 600 and ColumnsPerPage 3 give columns 200 wide; with ColumnCount
        /// 5, HasMoreColumns is true for columns 0 to 3.
        /// </summary>
        public override void OnMeasureColumn(MeasureColumnEventArgs args)
        {
            args.Width = args.ContentBounds.Width / ColumnsPerPage;
            args.HasMoreColumns = args.Column < ColumnCount - 1;
        }

        public override void OnMeasureRow(MeasureRowEventArgs args)
        {
            args.Height = args.ContentBounds.Height / RowsPerPage - DefaultLayout.Padding.Diff(args).Height;
        }

        public override void OnPrintCell(PrintCellEventArgs args)
        {
            base.OnPrintCell(args);
            // Set after the base print, so RowCount decides where the grid ends whatever value the
            // base method left.
            args.HasMoreRows = args.Row < RowCount - 1;
        }
        
    }
}
