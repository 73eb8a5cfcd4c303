/*
 * Prints a ListView as a text grid: column header texts and images, each item's text and subitem
 * texts, and the item's image drawn to the left of the first column's text. It uses the same
 * header scheme as DataGridViewProvider. AddedRows maps print rows to item indexes, Grid mode adds
 * one header at row 0, and Page mode makes the first row of each page a header inside
 * OnCellLayout. Colours, font and alignment are imported from items, subitems and columns as
 * selected by ImportLayout.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Lormenix.PrintSuite.Providers
{
    [ToolboxBitmap(typeof(ListViewProvider))]
    public class ListViewProvider : TextGridProvider
    {
        /// <summary>
        /// Header cells receive the HeaderLayout instance itself, so the alignment imported in
        /// OnCellLayout is written into it.
        /// </summary>
        private HeaderMode headerMode = HeaderMode.Grid;
        private CellLayout headerLayout = new CellLayout();
        [Category("Print Suite")]
        [DefaultValue(HeaderMode.Grid)]
        public HeaderMode HeaderMode
        {
            get { return headerMode; }
            set { this.headerMode = value; }
        }

        
        [Category("Print Suite")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CellLayout HeaderLayout
        {
            get { return headerLayout; }
            set { this.headerLayout = value; }
        }


        private ImportListViewLayout importLayout = new ImportListViewLayout();
        [Category("Print Suite")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImportListViewLayout ImportLayout
        {
            get { return importLayout; }
            set { this.importLayout = value; }
        }


        private ListView listView;
        [Category("Print Suite")]
        public ListView ListView
        {
            get { return listView; }
            set { this.listView = value; }
        }
        /// <summary>
        /// AddedRows counts the header rows printed so far and is subtracted from the print row to
        /// get the item index.
        /// </summary>
        private int AddedRows = 0;
        private int PageTopRow;
        private bool PageTop;

        /// <summary>
        /// Multiplies the column width by 1.25 and by the layout font's GetHeight over the control
        /// font's GetHeight divided by DpiX times 100, as in DataGridViewProvider.
        /// </summary>
        private int CalculateSize(int x)
        {
            using (System.Drawing.Graphics gr = ListView.CreateGraphics())
            {
                float controlFontHeight = ListView.Font.GetHeight() / gr.DpiX * 100f;
                float layoutFontHeight = DefaultLayout.Font.GetHeight();
                return (int)(1.25 * x * layoutFontHeight / controlFontHeight);
            }
        }

        /// <summary>
        /// When the cell has an image, the image is drawn at the padding box's height with its
        /// aspect ratio kept, and the text is printed in the space to its right. Otherwise the base
        /// method prints the text across the whole cell. Without a ListView nothing is printed and
        /// no flags are set.
        /// </summary>
        public override void OnPrintCellContent(PrintCellEventArgs args)
        {
            if (ListView != null)
            {
                Image image = null;
                if (HeaderMode != HeaderMode.None && args.Row == PageTopRow)
                {
                    if (ListView.Columns[args.Column].ImageList != null)
                    {
                        // ImageIndex -1 sends the lookup to ImageKey instead.
                        if (ListView.Columns[args.Column].ImageIndex != -1)
                            image = ListView.Columns[args.Column].ImageList.Images[ListView.Columns[args.Column].ImageIndex];
                        else
                            image = ListView.Columns[args.Column].ImageList.Images[ListView.Columns[args.Column].ImageKey];
                    }
                }
                else 
                {
                    // Only the first column shows the item's image; subitem cells get none.
                    if (args.Column == 0)
                    {
                        ListViewItem item = ListView.Items[args.Row - AddedRows];
                        if (item != null)
                        {
                            if (item.ImageList != null)
                            {
                                if (item.ImageIndex != -1)
                                    image = item.ImageList.Images[item.ImageIndex];
                                else
                                    image = item.ImageList.Images[item.ImageKey];
                            }
                        }
                    }
                }
                if (image != null)
                {
                    System.Drawing.Drawing2D.GraphicsState state = args.Graphics.Save();                    
                    args.Graphics.InterpolationMode = ImagesInterpolationMode;
                    args.Graphics.SmoothingMode = ImagesSmoothingMode;

                    // Example: a 32x16 image in a padding box 20 high is drawn 40 wide.
                    args.Graphics.DrawImage(image, new Rectangle(args.CellPaddingBounds.Left, args.CellPaddingBounds.Top, args.CellPaddingBounds.Height*image.Width/image.Height, args.CellPaddingBounds.Height));

                    args.Graphics.Restore(state);

                    // The text box starts 1.25 times the drawn image width further right, which
                    // leaves a gap, and narrows by the same amount: 50 for the image above.
                    PrintCellEventArgs args2 = new PrintCellEventArgs(args, args.CellBounds, new Rectangle(args.CellPaddingBounds.Left + (int)(1.25 * args.CellPaddingBounds.Height * image.Width / image.Height), args.CellPaddingBounds.Top, args.CellPaddingBounds.Width - (int)(1.25 * args.CellPaddingBounds.Height * image.Width / image.Height), args.CellPaddingBounds.Height), args.CellLayout);
                    base.OnPrintCellContent(args2);
                    // Set on args because the base method wrote HasMoreRows into args2, not into
                    // the caller's object.
                    args.HasMoreRows = args.Row < ListView.Items.Count - 1 + AddedRows;
                }
                else
                    base.OnPrintCellContent(args);
                
            }
        }

        
        public override void OnBeginPrintPage(PrintNotificationEventArgs args)
        {
            this.PageTop = true;
        }

        /// <summary>
        /// Page mode starts PageTopRow at -1 so that row 0 of the first page can become a header in
        /// OnCellLayout.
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

        public override void OnMeasureColumn(MeasureColumnEventArgs args)
        {
            if (ListView != null)
            {                
                args.Width = CalculateSize(ListView.Columns[args.Column].Width);
                args.HasMoreColumns = args.Column < ListView.Columns.Count - 1;
            }
        }

        public override void OnCellText(CellTextEventArgs args)
        {
            if (ListView != null)
            {
                if (HeaderMode != HeaderMode.None && args.Row == PageTopRow)
                    args.Text = ListView.Columns[args.Column].Text;
                else
                {
                    ListViewItem item = ListView.Items[args.Row - AddedRows];
                    if (item != null)
                    {
                        // Column 0 shows the item text, and column n shows SubItems[n], since
                        // SubItems[0] is the item itself. The test keeps n below SubItems.Count,
                        // so a column past the last subitem leaves Text as it was.
                        if (args.Column == 0)
                            args.Text = item.Text;
                        else
                            if (args.Column - 1 < item.SubItems.Count - 1)
                                args.Text = item.SubItems[args.Column].Text;
                    }
                }
                // Example: with 4 items in Grid mode (AddedRows 1), print rows 0 to 4 are printed.
                args.HasMoreRows = args.Row < ListView.Items.Count - 1 + AddedRows;
            }
        }

        /// <summary>
        /// HorizontalAlignment.Center and any other value map to MiddleCenter; every result is
        /// vertically centred.
        /// </summary>
        private ContentAlignment ConvertAlign(HorizontalAlignment a)
        {
            switch (a)
            {
                case HorizontalAlignment.Left:
                    return ContentAlignment.MiddleLeft;
                case HorizontalAlignment.Right:
                    return ContentAlignment.MiddleRight;
                default:
                    return ContentAlignment.MiddleCenter;
            }
        }

        public override void OnCellLayout(CellLayoutEventArgs args)
        {
            if (ListView != null)
            {
                // The first cell laid out after OnBeginPrintPage makes its row the page's header
                // if that row lies past the previous header. Every later print row then maps one
                // item further back.
                if (this.HeaderMode == HeaderMode.Page)
                {
                    if (this.PageTop && this.PageTopRow < args.Row)
                    {
                        this.PageTopRow = args.Row;
                        this.AddedRows++;
                    }
                    this.PageTop = false;
                }
                if (HeaderMode != HeaderMode.None && args.Row == PageTopRow)
                    args.Layout = HeaderLayout;
                else
                {
                    base.OnCellLayout(args);
                    ListViewItem item = ListView.Items[args.Row - AddedRows];

                    // The column index is clamped to the last subitem, so a column past the item's
                    // subitems takes that subitem's style; col is negative only when SubItems is
                    // empty.
                    int col = args.Column;
                    if (col > item.SubItems.Count - 1) col = item.SubItems.Count - 1;
                    ListViewItem.ListViewSubItem subitem;
                    if (col < 0)
                        subitem = null;
                    else
                        subitem = item.SubItems[col];

                    if (ImportLayout.BackColor)
                    {
                        // Column 0, and every column of an item with UseItemStyleForSubItems,
                        // takes the item's own style; other columns take the subitem's style.
                        if ((args.Column == 0) || item.UseItemStyleForSubItems)
                            args.Layout.BackColor = item.BackColor;
                        else if (subitem != null)
                            args.Layout.BackColor = subitem.BackColor;
                    }

                    if (ImportLayout.ForeColor)
                    {
                        if ((args.Column == 0) || item.UseItemStyleForSubItems)
                            args.Layout.ForeColor = item.ForeColor;
                        else if (subitem != null)
                            args.Layout.ForeColor = subitem.ForeColor;
                    }

                    if (ImportLayout.Font)
                    {
                        if ((args.Column == 0) || item.UseItemStyleForSubItems)
                            args.Layout.Font = item.Font;
                        else if (subitem != null)
                            args.Layout.Font = subitem.Font;
                    }


                }
                // Runs for header and data cells alike, taking the alignment from the column's
                // TextAlign; for header cells it writes into the HeaderLayout instance.
                if (ImportLayout.Alignment)
                    args.Layout.Alignmemt = ConvertAlign(ListView.Columns[args.Column].TextAlign);

            }
        }
        
    }
}
