/*
 * Defines the data passed between a grid print provider and its event handlers, along with the
 * appearance objects those handlers read and change. Every event-args class derives from
 * CellEventArgs. Each is built either from a full list of page, section, provider and bounds
 * values, or from an existing PrintContentEventArgs or CellEventArgs, with c, r, sc and sr passed
 * through to the base. The measure, span, layout and text args expose settable properties for a
 * handler to fill in, while the print and span-change args carry values fixed at construction.
 * CellLayout groups colours, font, alignment, wrapping, CellPadding and CellBorders, and its copy
 * constructor clones every reference-type part so the copy can be changed on its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.ComponentModel;
namespace Lormenix.PrintSuite.Providers
{
    /// <summary>
    /// Holds a handler's answer when a measure event is raised. Neither constructor sets Width,
    /// BeginFromNewPage, HasMoreColumns or Unit, so they start at 0, false, false and
    /// GraphicsUnit.World (the enum's zero value) and keep those values unless a handler assigns
    /// them.
    /// </summary>
    public class MeasureColumnEventArgs : CellEventArgs
    {
        private int width;
        private bool beginFromNewPage;
        private bool hasMoreColumns;
        private GraphicsUnit unit;
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
        public bool BeginFromNewPage
        {
            get
            {
                return beginFromNewPage;
            }
            set
            {
                beginFromNewPage = value;
            }
        }
        public bool HasMoreColumns
        {
            get
            {
                return hasMoreColumns;
            }
            set
            {
                hasMoreColumns = value;
            }
        }
        public GraphicsUnit Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        /// <summary>
        /// Full-form constructor: forwards every page, section, provider and bounds value unchanged
        /// to CellEventArgs and adds no state of its own.
        /// </summary>
        public MeasureColumnEventArgs(int documentsection,
                                      int documentpage,
                                      int documentprovider,
                                      int documentcontent,
                                      int sectionpage,
                                      int sectionprovider,
                                      int sectioncontent,
                                      int pageprovider,
                                      int pagecontent,
                                      int providerpage,
                                      int providercontent,
                                      Graphics gr, Region contentregion,
                                      Rectangle contentbounds, Rectangle marginbounds,
                                      Rectangle pagebounds, PageSettings pagesettings,int c, int r, int sc, int sr)
            : base(documentsection, documentpage, documentprovider, documentcontent,
                   sectionpage, sectionprovider, sectioncontent,
                   pageprovider, pagecontent,
                   providerpage, providercontent,
                   gr, contentregion,
                   contentbounds, marginbounds, pagebounds, pagesettings, c, r, sc, sr)
        {
        }
        /// <summary>
        /// Short form that takes the shared context from an existing PrintContentEventArgs and adds
        /// only the four indices.
        /// </summary>
        public MeasureColumnEventArgs(PrintContentEventArgs args, int c, int r, int sc, int sr)
            : base(args, c, r,sc, sr)
        {
        }
    }
    /// <summary>
    /// Width and CellLayout are inputs fixed by the constructor and have no setters. Height,
    /// BeginFromNewPage and Unit are left for a handler to set, starting at 0, false and
    /// GraphicsUnit.World.
    /// </summary>
    public class MeasureRowEventArgs : CellEventArgs
    {
        private int width;
        private CellLayout layout;
        private int height;
        private bool beginFromNewPage;
        private GraphicsUnit unit;
        public int Width
        {
            get
            {
                return width;
            }
        }
        public int Height
        {
            get { return height; }
            set { height = value; }
        }
        public CellLayout CellLayout
        {
            get { return layout; }
        }
        public bool BeginFromNewPage
        {
            get
            {
                return beginFromNewPage;
            }
            set
            {
                beginFromNewPage = value;
            }
        }
        public GraphicsUnit Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        public MeasureRowEventArgs(int documentsection,
                                   int documentpage,
                                   int documentprovider,
                                   int documentcontent,
                                   int sectionpage,
                                   int sectionprovider,
                                   int sectioncontent,
                                   int pageprovider,
                                   int pagecontent,
                                   int providerpage,
                                   int providercontent,
                                   Graphics gr, Region contentregion,
                                   Rectangle contentbounds, Rectangle marginbounds,
                                   Rectangle pagebounds, PageSettings pagesettings, int c, int r, int sc, int sr, CellLayout cellLayout, int w)
            : base(documentsection, documentpage, documentprovider, documentcontent,
                   sectionpage, sectionprovider, sectioncontent,
                   pageprovider, pagecontent,
                   providerpage, providercontent,
                   gr, contentregion,
                   contentbounds, marginbounds, pagebounds, pagesettings, c, r, sc, sr)
        {
            width = w;
            // The layout reference is stored as given, not copied, so a handler that changes its
            // members changes the caller's CellLayout object.
            layout = cellLayout;
        }
        public MeasureRowEventArgs(PrintContentEventArgs args, int c, int r, int sc, int sr, CellLayout cellLayout, int w)
            : base(args, c, r, sc, sr)
        {
            width  = w;
            layout = cellLayout;
        }
    }
    /// <summary>
    /// Lets a handler declare how far a cell spans; the two counts are the only state this class
    /// adds to CellEventArgs.
    /// </summary>
    public class CellSpanEventArgs : CellEventArgs
    {
        private int columnSpan;
        private int rowSpan;

        public int ColumnSpan {
            get { return columnSpan; }
            set { columnSpan = value; }
        }

        public int RowSpan {
            get { return rowSpan; }
            set { rowSpan = value; }
        }
        public CellSpanEventArgs(PrintContentEventArgs args, int c, int r, int sc, int sr)
            : base(args, c, r, sc, sr)
        {
            // Spans start at 1, so a handler that leaves them alone produces a plain single cell.
            // A value of 0 or less arises only if a handler assigns it.
            this.ColumnSpan = 1;
            this.RowSpan = 1;
        }
    }
    /// <summary>
    /// Read-only report of a span change: the new spans and the SpanChangeAction are fixed by the
    /// constructor and have no setters.
    /// </summary>
    public class CellSpanChangedEventArgs : CellEventArgs
    {
        private int newColumnSpan;
        private int newRowSpan;
        private SpanChangeAction action;
        
        public int NewColumnSpan {
            get { return newColumnSpan; }
        }

        public int NewRowSpan {
            get { return newRowSpan; }
        }
        public SpanChangeAction Action {
            get { return action; }
        }
        /// <summary>
        /// In both parameter lists the new column span comes before the new row span, while the
        /// assignments below run in the other order; the assignment order has no effect.
        /// </summary>
        public CellSpanChangedEventArgs(PrintContentEventArgs args, int c, int r, int sc, int sr, int newcolspan, int newrowspan, SpanChangeAction action)
            : base(args, c, r, sc, sr)
        {
            this.newRowSpan = newrowspan;
            this.newColumnSpan = newcolspan;
            this.action = action;
        }
        /// <summary>
        /// Builds the change report from a PrintCellEventArgs through the CellEventArgs copy path.
        /// The print-specific bounds and layout of the source are not carried over.
        /// </summary>
        public CellSpanChangedEventArgs(PrintCellEventArgs args, int newcolspan, int newrowspan, SpanChangeAction action)
            : base(args)
        {
            this.newRowSpan = newrowspan;
            this.newColumnSpan = newcolspan;
            this.action = action;
        }
    }
    /// <summary>
    /// Describes where and how a cell is drawn. CellBounds and CellPaddingBounds are Rectangle
    /// values and CellLayout is a reference, all fixed at construction. Only HasMoreRows is
    /// writable, and every constructor leaves it false.
    /// </summary>
    public class PrintCellEventArgs : CellEventArgs
    {
        private Rectangle cellBounds;
        private Rectangle cellPaddingBounds;
        private CellLayout layout;
        private bool hasMoreRows;

        public Rectangle CellBounds
        {
            get { return cellBounds; }
        }
        public Rectangle CellPaddingBounds
        {
            get { return cellPaddingBounds; }
        }
        public CellLayout CellLayout
        {
            get { return layout; }
        }
        public bool HasMoreRows
        {
            get { return hasMoreRows; }
            set { hasMoreRows = value; }
        }
        public PrintCellEventArgs(int documentsection,
                                       int documentpage,
                                       int documentprovider,
                                       int documentcontent,
                                       int sectionpage,
                                       int sectionprovider,
                                       int sectioncontent,
                                       int pageprovider,
                                       int pagecontent,
                                       int providerpage,
                                       int providercontent,
                                       Graphics gr, Region contentregion,
                                       Rectangle contentbounds, Rectangle marginbounds,
                                       Rectangle pagebounds, PageSettings pagesettings,
                                       int c, int r, int sc, int sr,
                                       Rectangle cellbounds, Rectangle cellpaddingbounds,
                                       CellLayout cellLayout)
            : base(documentsection, documentpage, documentprovider, documentcontent,
                   sectionpage, sectionprovider, sectioncontent,
                   pageprovider, pagecontent,
                   providerpage, providercontent,
                   gr, contentregion,
                   contentbounds, marginbounds, pagebounds, pagesettings, c, r, sc, sr)
        {
            this.cellBounds = cellbounds;
            this.cellPaddingBounds = cellpaddingbounds;
            this.layout = cellLayout;
        }
        public PrintCellEventArgs(PrintContentEventArgs args,int c,int r, int sc, int sr,
                                       Rectangle cellbounds, Rectangle cellpaddingbounds,
                                       CellLayout celllayout)
            : base(args, c, r, sc, sr)
        {
            this.cellBounds = cellbounds;
            this.cellPaddingBounds = cellpaddingbounds;
            this.layout = celllayout;
        }
        public PrintCellEventArgs(CellEventArgs args,
                                       Rectangle cellbounds, Rectangle cellpaddingbounds,
                                       CellLayout celllayout)
            : base(args)
        {
            this.cellBounds = cellbounds;
            this.cellPaddingBounds = cellpaddingbounds;
            this.layout = celllayout;

        }
        /// <summary>
        /// Copy constructor: the Rectangles are structs and so are copied by value, but the
        /// CellLayout reference is shared with the source. HasMoreRows is not copied, so the new
        /// instance starts with it false even if the source had it set.
        /// </summary>
        public PrintCellEventArgs(PrintCellEventArgs args)
            : base(args)
        {
            this.cellBounds = args.cellBounds;
            this.cellPaddingBounds = args.cellPaddingBounds;
            this.layout = args.layout;
        }
    }
    public class CellLayoutEventArgs : CellEventArgs
    {
        /// <summary>
        /// Each instance starts with its own default CellLayout (white back, black fore, Arial 12,
        /// top-left). A handler can either change its members or replace it through the setter.
        /// </summary>
        private CellLayout  layout = new CellLayout();
        public CellLayout Layout
        {
            get { return layout; }
            set { layout = value; }
        }
        public CellLayoutEventArgs(PrintContentEventArgs args,int c, int r, int sc, int sr)
            : base(args, c, r, sc, sr)
        {
        }
        public CellLayoutEventArgs(CellEventArgs args)
            : base(args)
        {
        }
    }
    /// <summary>
    /// Text stays null and HasMoreRows false until a handler sets them; neither constructor assigns
    /// them.
    /// </summary>
    public class CellTextEventArgs : CellEventArgs
    {
        private string text;
        private bool hasMoreRows;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public bool HasMoreRows
        {
            get { return hasMoreRows; }
            set { hasMoreRows = value; }
        }
        public CellTextEventArgs(PrintContentEventArgs args, int c,int r, int sc, int sr)
            : base(args, c, r, sc, sr)
        {
        }
        public CellTextEventArgs(CellEventArgs args)
            : base(args)
        {
        }
    }
    /// <summary>
    /// Cell padding definition structure.
    /// </summary>
    public class CellPadding
    {
        /// <summary>
        /// The four side widths are floats expressed in the single Unit; Diff converts them to a
        /// size for a given print context.
        /// </summary>
        private float left;
        private float top;
        private float right;
        private float bottom;
        private GraphicsUnit unit;
        /// <summary>
        /// DefaultValue attributes here are designer metadata only: they decide when a value counts
        /// as changed or is serialized, not what the field holds. The floats start at 0 from the
        /// language default.
        /// </summary>
        [DefaultValue(0f)]
        public float Left
        {
            get
            {
                return left;
            }
            set
            {
                left = value;
            }
        }
        [DefaultValue(0f)]
        public float Top
        {
            get
            {
                return top;
            }
            set
            {
                top = value;
            }
        }
        [DefaultValue(0f)]
        public float Right
        {
            get
            {
                return right;
            }
            set
            {
                right = value;
            }
        }
        [DefaultValue(0f)]
        public float Bottom
        {
            get
            {
                return bottom;
            }
            set
            {
                bottom = value;
            }
        }
        /// <summary>
        /// The attribute matches the real starting value only because the parameterless constructor
        /// assigns Inch; the bare field would start at World.
        /// </summary>
        [DefaultValue(GraphicsUnit.Inch)]
        public GraphicsUnit Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        /// <summary>
        /// For internal usage.
        /// </summary>
        [Browsable(false)]
        public Padding Relative
        {
            get { return padding; }
            set { padding = value; }
        }
        /// <summary>
        /// This initializer runs before each constructor body despite being declared below the
        /// property, so Relative starts as an all-zero Padding. Padding is a struct, so assigning
        /// it copies the four values.
        /// </summary>
        private Padding padding = new Padding();
        /// <summary>
        /// Paddings with all-zero values. Units set to inches.
        /// </summary>
        public CellPadding()
        {
            this.Unit = GraphicsUnit.Inch;
        }
        /// <summary>
        /// Custom paddings.
        /// </summary>
        public CellPadding(float left, float top, float right, float bottom, GraphicsUnit unit)
        {
            // Relative is not set here, so it keeps the all-zero Padding from its initializer.
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
            this.Unit = unit;
        }
        /// <summary>
        /// Copies all five values and rebuilds Relative side by side, so later changes to either
        /// object leave the other untouched.
        /// </summary>
        public CellPadding(CellPadding padding)
        {
            this.Left = padding.Left;
            this.Top = padding.Top;
            this.Right = padding.Right;
            this.Bottom = padding.Bottom;
            this.Unit = padding.Unit;
            this.Relative = new Padding(padding.Relative.Left, padding.Relative.Top, padding.Relative.Right, padding.Relative.Bottom);
        }
        /// <summary>
        /// Fixed label that a property grid shows as the collapsed text when it expands this object
        /// through ExpandableObjectConverter, as CellLayout.Padding is marked to do.
        /// </summary>
        public override string ToString()
        {
            return "(CellPadding)";
        }
        /// <summary>
        /// Sums opposite sides first and converts each sum once through Service.ConvertSize with
        /// the given args. For example, Left 0.1, Right 0.2, Top 0.05 and Bottom 0.05 in inches
        /// send about 0.3 for Width and 0.1 for Height. Size takes ints, so the converted values
        /// arrive as whole numbers.
        /// </summary>
        public Size Diff(PrintContentEventArgs args)
        {
            return new Size(Service.ConvertSize(args, Left + Right, Unit),
                            Service.ConvertSize(args, Top + Bottom, Unit));
        }
    }
    /// <summary>
    /// Cell borders definition structure.
    /// </summary>
    public class CellBorders
    {
        /// <summary>
        /// The parameterless and four-flag constructors set black and width 1 but never touch
        /// style, so it stays DashStyle.Solid, the enum's zero value. That matches its
        /// DefaultValue.
        /// </summary>
        private bool left;
        private bool top;
        private bool right;
        private bool bottom;
        private int width;
        private System.Drawing.Drawing2D.DashStyle style;
        private Color color;

        [DefaultValue(true)]
        public bool Left
        {
            get
            {
                return left;
            }
            set
            {
                left = value;
            }
        }
        [DefaultValue(true)]
        public bool Top
        {
            get
            {
                return top;
            }
            set
            {
                top = value;
            }
        }
        [DefaultValue(true)]
        public bool Right
        {
            get
            {
                return right;
            }
            set
            {
                right = value;
            }
        }
        [DefaultValue(true)]
        public bool Bottom
        {
            get
            {
                return bottom;
            }
            set
            {
                bottom = value;
            }
        }
        /// <summary>
        /// DefaultValue(1) matches what both non-copy constructors assign; without those
        /// assignments the field would start at 0.
        /// </summary>
        [DefaultValue(1)]
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
        [DefaultValue(System.Drawing.Drawing2D.DashStyle.Solid)]
        public System.Drawing.Drawing2D.DashStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }
        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }
        /// <summary>
        /// All four sides on, black, width 1 and Solid style, in line with each DefaultValue
        /// attribute.
        /// </summary>
        public CellBorders()
        {
            this.color = Color.Black;
            this.width = 1;
            this.Left = true;
            this.Top = true;
            this.Right = true;
            this.Bottom = true;
        }
        public CellBorders(bool left, bool top, bool right, bool bottom)
        {
            this.color = Color.Black;
            this.width = 1;
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }
        /// <summary>
        /// Goes through the property setters and copies Style as well. Color is a struct, so the
        /// copy shares no state with the source.
        /// </summary>
        public CellBorders(CellBorders borders)
        {
            this.Color = borders.Color;
            this.Width = borders.Width;
            this.Left = borders.Left;
            this.Top = borders.Top;
            this.Right = borders.Right;
            this.Bottom = borders.Bottom;
            this.Style = borders.Style;
        }
        public override string ToString()
        {
            return "(CellBorders)";
        }
        /// <summary>
        /// True when all border flags are set to true
        /// </summary>
        [Browsable(false)]
        public bool IsRectangle
        {
            get
            {
                // Only the four side flags count; Width, Style and Color play no part, so a border
                // of width 0 still reports true.
                return (this.Left && this.Top && this.Right && this.Bottom);
            }
        }
    }
    /// <summary>
    /// Cell appearance structure.
    /// </summary>
    public class CellLayout
    {
        /// <summary>
        /// The initializers give every new CellLayout its own Font, CellPadding and CellBorders, so
        /// two default layouts start without sharing those objects.
        /// </summary>
        private Color backColor = Color.White;
        private Color foreColor = Color.Black;
        private ContentAlignment alignment = ContentAlignment.TopLeft;
        /// <summary>
        /// Font wraps an unmanaged GDI+ object; the copy constructor disposes this default before
        /// replacing it.
        /// </summary>
        private Font font = new System.Drawing.Font("Arial", 12.0f);
        private bool wordWrap = true;
        private CellPadding padding = new CellPadding();
        private CellBorders borders = new CellBorders();
        public Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
            }
        }
        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                foreColor = value;
            }
        }
        /// <summary>
        /// The property name is spelled Alignmemt; renaming it changes the public member that
        /// callers and designer-serialized values refer to.
        /// </summary>
        [DefaultValue(ContentAlignment.TopLeft)]
        public ContentAlignment Alignmemt
        {
            get
            {
                return alignment;
            }
            set
            {
                alignment = value;
            }
        }
        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }
        [DefaultValue(true)]
        public bool WordWrap
        {
            get
            {
                return wordWrap;
            }
            set
            {
                wordWrap = value;
            }
        }
        /// <summary>
        /// Content serialization makes the designer write out Padding's members instead of
        /// assigning a new object. ExpandableObjectConverter lets a property grid open it as a
        /// subtree.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CellPadding Padding
        {
            get
            {
                return padding;
            }
            set
            {
                padding = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public CellBorders Borders
        {
            get
            {
                return borders;
            }
            set
            {
                borders = value;
            }
        }
        public CellLayout()
        {
        }
        /// <summary>
        /// Deep copy: colours and alignment are values, the font is cloned, and padding and borders
        /// go through their own copy constructors. The new layout can therefore be changed or
        /// disposed without touching the source.
        /// </summary>
        public CellLayout(CellLayout layout)
        {
            this.BackColor = layout.BackColor;
            this.ForeColor = layout.ForeColor;
            this.Alignmemt = layout.Alignmemt;
            // The field initializer has already created an Arial font for this instance, and
            // disposing it before the clone replaces it releases that handle. A null source Font
            // makes the Clone call below throw NullReferenceException.
            if (this.Font!= null) this.Font.Dispose();
            // Clone returns object, hence the as-cast. The result is a separate Font, so disposing
            // either layout's font leaves the other usable.
            this.Font = layout.Font.Clone() as Font;
            this.WordWrap = layout.WordWrap;
            this.Padding = new CellPadding(layout.Padding);
            this.Borders = new CellBorders(layout.Borders);
        }

        public override string ToString()
        {
            return "(CellLayout)";
        }

    }
    /// <summary>
    /// Six independent switches, each false until set, as their DefaultValue attributes state. The
    /// class only stores them and has no other behaviour.
    /// </summary>
    public class ImportDataGridViewLayout
    {
        private bool backColor;
        private bool foreColor;
        private bool font;
        private bool alignment;
        private bool padding;
        private bool wrapMode;
        [DefaultValue(false)]
        public bool BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }
        [DefaultValue(false)]
        public bool ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }
        [DefaultValue(false)]
        public bool Font
        {
            get { return font; }
            set { font = value; }
        }
        [DefaultValue(false)]
        public bool Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }
        [DefaultValue(false)]
        public bool Padding
        {
            get { return padding; }
            set { padding = value; }
        }
        [DefaultValue(false)]
        public bool WrapMode
        {
            get { return wrapMode; }
            set { wrapMode = value; }
        }
        public override string ToString()
        {
            return "(ImportDataGridViewLayout)";
        }

    }
    /// <summary>
    /// Same pattern as ImportDataGridViewLayout, with four switches and no padding or wrap-mode
    /// flag.
    /// </summary>
    public class ImportListViewLayout
    {
        private bool backColor;
        private bool foreColor;
        private bool font;
        private bool alignment;
        [DefaultValue(false)]
        public bool BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }
        [DefaultValue(false)]
        public bool ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }
        [DefaultValue(false)]
        public bool Font
        {
            get { return font; }
            set { font = value; }
        }
        [DefaultValue(false)]
        public bool Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }
        public override string ToString()
        {
            return "(ImportListViewLayout)";
        }

    }
    /// <summary>
    /// Each delegate fixes the args type a handler receives; SerializableAttribute is applied to
    /// the delegate types themselves.
    /// </summary>
    [Serializable]
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    [Serializable]
    public delegate void CellLayoutEventHandler(object sender, CellLayoutEventArgs e);
    [Serializable]
    public delegate void CellSpanChangedEventHandler(object sender, CellSpanChangedEventArgs e);
    [Serializable]
    public delegate void CellSpanEventHandler(object sender, CellSpanEventArgs e);
    [Serializable]
    public delegate void CellTextEventHandler(object sender, CellTextEventArgs e);
    [Serializable]
    public delegate void MeasureColumnEventHandler(object sender, MeasureColumnEventArgs e);
    [Serializable]
    public delegate void MeasureRowEventHandler(object sender, MeasureRowEventArgs e);
    [Serializable]
    public delegate void PrintCellEventHandler(object sender, PrintCellEventArgs e);
    /// <summary>
    /// Members are numbered explicitly from 0, so an unassigned field of this type holds None.
    /// </summary>
    public enum CellClipMode
    {
        None = 0,
        Cell = 1,
        Padding = 2
    }
    /// <summary>
    /// None is 0 and so is the value a default HeaderMode holds.
    /// </summary>
    public enum HeaderMode
    {
        None = 0,
        Grid = 1,
        Page = 2
    }
    /// <summary>
    /// Modified is 0, so a default SpanChangeAction means Modified, not Created.
    /// </summary>
    public enum SpanChangeAction
    {
        Modified = 0,
        Created = 1,
        Deleted = 2
    }
    /// <summary>
    /// Split is 0 and therefore the value of an unassigned SpanMode.
    /// </summary>
    public enum SpanMode
    {
        Split = 0,
        Clip = 1
    }
}
