#region Using directives
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

#endregion
namespace Lormenix.Nostalgia
{
  /// <summary>
  /// Represents a flexible shape.
  /// </summary>
  [ToolboxBitmap("Shape.bmp")]
  public class Shape: UserControl
  {
    #region Constructors
    /// <summary>
    /// Initializes a new instance of the Shape class.
    /// </summary>
    public Shape()
    {
      // The settings objects keep this control as their owner so that their setters can repaint
      // it.
      brush = new BrushSettings(this);
      pen   = new PenSettings(this);
    }
    #endregion

    #region Implementation
    /// <summary>
    /// Builds a closed rounded-rectangle path clockwise from the top-left corner. Round is the
    /// diameter of each corner arc, not its radius.
    /// </summary>
    GraphicsPath CreateRoundRectPath(Rectangle Rect, int Round)
    {
       GraphicsPath path = new GraphicsPath();
       // Shrinking by one pixel keeps the right and bottom arcs inside the bounds. For example,
       // with a 100x50 rect and Round 10, the corner boxes sit at (0,0), (89,0), (89,39) and
       // (0,39).
       Rect.Width  -= 1;
       Rect.Height -= 1;
       // A thick pen or a tiny control can leave no corner at all; an arc needs at least a pixel.
       Round = Math.Max(Round, 1);
       Rectangle corner = new Rectangle(Rect.Location, new Size(Round, Round));

       path.AddArc(corner, 180, 90);
       // Each offset moves the same corner box to the next corner in order. The arcs' start angles
       // (180, 270, 0, 90) must follow this order for the figure to join up.
       corner.Offset(Rect.Width - Round , 0);
       path.AddArc(corner, 270, 90);
       corner.Offset(0, Rect.Height - Round);
       path.AddArc(corner, 0, 90);
       corner.Offset( - (Rect.Width - Round), 0);
       path.AddArc(corner, 90, 90);
       path.CloseFigure();

       return path;
    }

    /// <summary>
    /// Returns the largest square that fits, centred along the longer side. For example, 100x60
    /// gives (20, 0, 60, 60).
    /// </summary>
    Rectangle GetSquare()
    {
      if(Width > Height)
        return new Rectangle((Width - Height)/2, 0,
          Height, Height);
      else return new Rectangle(0, (Height - Width)/2,
          Width, Width);
    }

    /// <summary>
    /// This is 0 only for a positive even pen width. Zero and odd widths give 1, because a width-0
    /// pen still draws one pixel. For example, width 0 gives 1, width 3 gives 1 and width 4 gives
    /// 0.
    /// </summary>
    int PenOdd()
    {
      if(Pen.Width > 0 && Pen.Width % 2 == 0) return 0;
      return 1;
    }

    /// <summary>
    /// The brush and pen getters build new GDI objects on every call, so this method owns both and
    /// disposes them in the finally blocks. The fill is drawn first so the outline paints over its
    /// edge.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      Brush brush = Brush.Brush;
      try
      {
        Pen pen = Pen.Pen;
        try
        {
          switch (ShapeType)
          {
              #region Rectangle
            case ShapeType.Rectangle:
              e.Graphics.FillRectangle(brush, ClientRectangle);
              Rectangle rectangle = ClientRectangle;
              // A stroke is centred on its path, so the shape is pulled in by half the pen width
              // to keep the stroke inside the control. For example, width 4 insets by 2 on every
              // side.
              rectangle.Inflate(-Pen.Width / 2, -Pen.Width / 2);
              // The outline rectangle loses PenOdd() pixels more in width and height, because
              // DrawRectangle covers Width + 1 pixels. For example, a 100x50 client area with pen
              // width 0 gives a 99x49 outline.
              e.Graphics.DrawRectangle(
                pen, new Rectangle(rectangle.Left, rectangle.Top,
                          rectangle.Width - PenOdd(), rectangle.Height - PenOdd()));
              break;
              #endregion
              #region Ellipse
            case ShapeType.Ellipse:
              e.Graphics.FillEllipse(brush, ClientRectangle);
              rectangle = ClientRectangle;
              rectangle.Inflate(-Pen.Width / 2, -Pen.Width / 2);
              e.Graphics.DrawEllipse(
                pen, new Rectangle(rectangle.Left, rectangle.Top,
                          rectangle.Width - PenOdd(), rectangle.Height - PenOdd()));
              break;
              #endregion
              #region Circle
            case ShapeType.Circle:
              rectangle = GetSquare();
              e.Graphics.FillEllipse(brush, rectangle);
              rectangle.Inflate(-Pen.Width / 2, -Pen.Width / 2);
              e.Graphics.DrawEllipse(
                pen, new Rectangle(rectangle.Left, rectangle.Top,
                rectangle.Width - PenOdd(), rectangle.Height - PenOdd()));
              break;
              #endregion
              #region Square
            case ShapeType.Square:
              rectangle = GetSquare();
              e.Graphics.FillRectangle(brush, rectangle);
              rectangle.Inflate(-Pen.Width / 2, -Pen.Width / 2);
              e.Graphics.DrawRectangle(
                pen, new Rectangle(rectangle.Left, rectangle.Top,
                rectangle.Width -PenOdd(), rectangle.Height - PenOdd()));
              break;
              #endregion
              #region RoundRectangle
            case ShapeType.RoundRectangle:
              // The corner diameter is one fifth of the shorter side. For example, 100x50 gives
              // 10.
              int round;
              if(Width <= Height) round = Width / 5;
              else round = Height / 5;
              GraphicsPath path = CreateRoundRectPath(ClientRectangle,round);
              e.Graphics.FillPath(brush, path);
              path.Dispose();
              rectangle = ClientRectangle;
              rectangle.Inflate(-Pen.Width / 2, -Pen.Width / 2);
              // The outline corner shrinks by four pen widths so it stays inside the filled curve.
              // For example, 100x50 with pen 5 is inset to 96x46, so round = (46 - 20) / 5 = 5.
              if(rectangle.Width <= rectangle.Height)
                round = (rectangle.Width - 4 * Pen.Width)/5;
              else round = (rectangle.Height - 4 * Pen.Width)/5;
              path = CreateRoundRectPath(new Rectangle(rectangle.Left, rectangle.Top,
                rectangle.Width - PenOdd(), rectangle.Height - PenOdd()),round);
              e.Graphics.DrawPath(pen, path);
              path.Dispose();
              break;
              #endregion
              #region RoundSquare
            case ShapeType.RoundSquare:
              rectangle = GetSquare();
              // GetSquare returns equal sides, so either side gives the same one-fifth diameter.
              round = rectangle.Height / 5;
              path = CreateRoundRectPath(rectangle, round);
              e.Graphics.FillPath(brush, path);
              path.Dispose();
              rectangle.Inflate(-Pen.Width / 2, -Pen.Width / 2);
              if(rectangle.Width <= rectangle.Height)
                round = (rectangle.Width - 4 * Pen.Width)/5;
              else round = (rectangle.Height - 4 * Pen.Width)/5;
              path = CreateRoundRectPath(new Rectangle(rectangle.Left, rectangle.Top,
                rectangle.Width - PenOdd(), rectangle.Height - PenOdd()),round);
              e.Graphics.DrawPath(pen, path);
              path.Dispose();
              break;
              #endregion
              #region Oval
            case ShapeType.Oval:
              // Using the shorter side as the corner diameter turns the short ends into full
              // semicircles.
              if(Width <= Height) round = Width;
              else round = Height;
              path = CreateRoundRectPath(ClientRectangle,round);
              e.Graphics.FillPath(brush, path);
              path.Dispose();
              rectangle = ClientRectangle;
              rectangle.Inflate(-Pen.Width / 2, -Pen.Width / 2);
              if(rectangle.Width <= rectangle.Height)
                round = rectangle.Width - Pen.Width/2 - PenOdd();
              else round = rectangle.Height - Pen.Width/2  - PenOdd();
              path = CreateRoundRectPath(new Rectangle(rectangle.Left, rectangle.Top,
                rectangle.Width - PenOdd(), rectangle.Height - PenOdd()),round);
              e.Graphics.DrawPath(pen, path);
              path.Dispose();
              break;
              #endregion
          }
        }
        finally
        {
          if(pen != null) pen.Dispose();
        }
      }
      finally
      {
        if(brush != null) brush.Dispose();
      }
    }
    #endregion

    #region Properties
    private BrushSettings brush;
    private PenSettings pen;
    private ShapeType shapeType;

    #region About
    /// <summary>
    /// Gets version information.
    /// </summary>
    [Category("Nostalgia"),
    Description("Version information."),
    Editor(typeof(AboutEditor), typeof(UITypeEditor))]
    public string About
    {
      get
      {
        return AboutService.GetVersion(this);
      }
    }
		#endregion

    #region Brush
    /// <summary>
    /// Setting of the brush.
    /// </summary>
    [Category("Nostalgia"),
    Description("Represents brush settings."),
    TypeConverterAttribute(typeof(ExpandableObjectConverter)),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public BrushSettings Brush
    {
      get
      {
        return brush;
      }
      set
      {
        brush = value;
        // Replacing the whole settings object also repaints. The new object's own setters will
        // invalidate whatever control it was created with.
        Invalidate();
      }
    }
		#endregion

    #region Pen
    /// <summary>
    /// Gets or sets settings of the pen.
    /// </summary>
    [Category("Nostalgia"),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    Description("Represents pen settings."),
    TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public PenSettings Pen
    {
      get
      {
        return pen;
      }
      set
      {
        pen = value;
        Invalidate();
      }
    }
		#endregion

    #region ShapeType
    /// <summary>
    /// Gets or sets shape type.
    /// </summary>
    [Category("Nostalgia"),
    DefaultValue(ShapeType.Rectangle),
    Description("Represents shape type.")]
    public ShapeType ShapeType
    {
      get
      {
        return shapeType;
      }
      set
      {
        shapeType = value;
        Invalidate();
      }
    }
		#endregion
    #endregion
  }

  #region BrushStyleConverter class
  internal class BrushStyleConverter: EnumConverter
  {

    public BrushStyleConverter(Type type): base(type) {}

    public override StandardValuesCollection
      GetStandardValues(ITypeDescriptorContext context)
    {
      // Lists the hatch styles in alphabetical order of their names in the designer drop-down, not
      // in numeric order.
      ArrayList values = new
        ArrayList(base.GetStandardValues(context));
      values.Sort(new CompareEnum());
      return new StandardValuesCollection(values);
    }

    /// <summary>
    /// IComparer interface impllementation.
    /// </summary>
    private class CompareEnum: IComparer
    {
      /// <summary>
      /// Compares two objects.
      /// </summary>
      public int Compare(object a, object b)
      {
        // Compares by ToString, so enum members are ordered by name.
        return a.ToString().CompareTo(b.ToString());
      }
    }
  }
  #endregion

  /// <summary>
  /// Represents brush settings.
  /// </summary>
  public class BrushSettings
  {
    private System.Windows.Forms.Control Owner;
    #region Constructors
    /// <summary>
    /// Initializes a new instance of the BrushSettings class.
    /// </summary>
    public BrushSettings(Control owner)
    {
      Owner = owner;
    }
    #endregion

    #region Properties
    private Color backColor = Color.White,
      foreColor = Color.White;
    #region BackColor
    /// <summary>
    /// Color of background.
    /// </summary>
    [Category("Nostalgia"),
    DefaultValue(typeof(Color), "White"),
    Description("Color of background.")]
    public Color BackColor
    {
      get
      {
        return backColor;
      }
      set
      {
        backColor = value;
        // Owner must be non-null here, because every setter repaints the owning control.
        Owner.Invalidate();
      }
    }
		#endregion

    #region Brush
    /// <summary>
    /// Gets a brush setting.
    /// </summary>
    [Browsable(false)]
    public Brush Brush
    {
      get
      {
        // Equal colours give a plain solid fill and the hatch style is ignored. Otherwise Style is
        // hatched in ForeColor over BackColor. Each call returns a new brush that the caller must
        // dispose.
        if(BackColor == ForeColor)
          return new SolidBrush(BackColor);
        return new HatchBrush(Style, ForeColor, BackColor);
      }
    }
		#endregion

    #region ForeColor
    /// <summary>
    /// Color of foreground.
    /// </summary>
    [Category("Nostalgia"),
    DefaultValue(typeof(Color), "White"),
    Description("Color of foreground.")]
    public Color ForeColor
    {
      get
      {
        return foreColor;
      }
      set
      {
        foreColor = value;
        Owner.Invalidate();
      }
    }
		#endregion

    private HatchStyle style;
    #region Style
    /// <summary>
    /// Hatch style.
    /// </summary>
    [Category("Nostalgia"),
    DefaultValue(HatchStyle.Horizontal),
    TypeConverterAttribute(typeof(BrushStyleConverter)),
    Description("Brush hatch style.")]
    public HatchStyle Style
    {
      get
      {
        return style;
      }
      set
      {
        style = value;
        Owner.Invalidate();
      }
    }
		#endregion
    #endregion

    #region Overrides
    /// <summary>
    /// Gets name of the object.
    /// </summary>
    public override string ToString()
    {
      return "Brush";
    }
    #endregion
  }

  #region PenStyleConverter class
  internal class PenStyleConverter: EnumConverter
  {

    public PenStyleConverter(Type type): base(type) {}

    public override StandardValuesCollection
      GetStandardValues(ITypeDescriptorContext context)
    {
      ArrayList values = new
        ArrayList(base.GetStandardValues(context));
      // Drops the last standard value. For DashStyle that is Custom, which needs a dash pattern
      // that these settings do not expose.
      values.Remove(values[values.Count-1]);
      return new StandardValuesCollection(values);
    }
  }
  #endregion

  /// <summary>
  /// Represents settings of the pen.
  /// </summary>
  public class PenSettings
  {
    private Control Owner;
    #region Constructors
    /// <summary>
    /// Initializes a new instance of the PenSettings class.
    /// </summary>
    public PenSettings(Control owner)
    {
      Owner = owner;
    }
    #endregion

    #region Properties
    private Color color = Color.Black;
    #region Color
    /// <summary>
    /// Gets or sets the color of the pen.
    /// </summary>
    [Category("Nostalgia"),
    DefaultValue(typeof(Color), "Black"),
    Description("Represents color of the pen.")]
    public Color Color
    {
      get
      {
        return color;
      }
      set
      {
        color = value;
        Owner.Invalidate();
      }
    }
		#endregion

    #region Pen
    /// <summary>
    /// Gets a pen setting.
    /// </summary>
    [Browsable(false)]
    public Pen Pen
    {
      get
      {
        // Each call returns a new pen that the caller must dispose. Width 0 still draws a
        // one-pixel line.
        Pen sample = new Pen(Color, Width);
        sample.DashStyle = DashStyle;
        return sample;
      }
    }
		#endregion

    #region DashStyle
    private DashStyle dashStyle = DashStyle.Solid;

    /// <summary>
    /// Gets or sets the dash style of the pen.
    /// </summary>
    [Category("Nostalgia"),
    TypeConverterAttribute(typeof(PenStyleConverter)),
    DefaultValue(DashStyle.Solid),
    Description("Represents dash style of the pen.")]
    public DashStyle DashStyle
    {
      get
      {
        return dashStyle;
      }
      set
      {
        dashStyle = value;
        Owner.Invalidate();
      }
    }
		#endregion

    #region Width
    private int width = 0;

    /// <summary>
    /// Gets or sets the width of the pen.
    /// </summary>
    [Category("Nostalgia"),
    DefaultValue(0),
    Description("Represents width of the pen.")]
    public int Width
    {
      get
      {
        return width;
      }
      set
      {
        // No range check is made here, and OnPaint insets shapes by half this value.
        width = value;
        Owner.Invalidate();
      }
    }
		#endregion
    #endregion

    #region Overrides
    /// <summary>
    /// Gets name of the object.
    /// </summary>
    public override string ToString()
    {
      return "Pen";
    }
    #endregion
  }

  #region TimeEventArgs
  /// <summary>
  /// Event argument that are input for all events.
  /// </summary>
  public class TimeEventArgs:EventArgs
  {
    private uint _EventTime;
    #region EventTime
    /// <summary>
    /// Gets time of event raising.
    /// </summary>
    public uint EventTime{get{return _EventTime;}}
		#endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the TimeEventArgs class.
    /// </summary>
    public TimeEventArgs(uint eventTime)
    {
      // The time is stored exactly as received, as an unsigned 32-bit value.
      _EventTime = eventTime;
    }
    #endregion
  }
  #endregion
  #region WinEventHookEventArgs
  /// <summary>
  /// Event arguments passed in an
  /// <see cref="SystemHook.WinEventHook"/>.
  /// </summary>
  public class WinEventHookEventArgs: TimeEventArgs
  {
    #region Properties
    private IntPtr _WinEventHook;
    #region WinEventHook
    /// <summary>
    /// Gets the handle to the hook type instance.
    /// </summary>
    public IntPtr WinEventHook{get{return _WinEventHook;}}
		#endregion

    private uint _EventType;
    #region EventType
    /// <summary>
    /// Gets the event that occurred. 
    /// </summary>
    public uint EventType{get{return _EventType;}}
		#endregion

    private IntPtr _WindowHandle;
    #region WindowHandle
    /// <summary>
    /// Gets handle to the window that generates the event.
    /// </summary>
    /// <remarks>
    /// This value can be IntPtr.Zero if no associated window handle.
    /// </remarks>
    public IntPtr WindowHandle{get{return _WindowHandle;}}
		#endregion

    private int _ObjectID;
    #region ObjectID
    /// <summary>
    /// Gets ID of object who generated the event.
    /// </summary>
    public int ObjectID{get{return _ObjectID;}}
		#endregion

    private int _ChildID;
    #region ChildID
    /// <summary>
    /// Gets ID of child object.
    /// </summary>
    public int ChildID{get{return _ChildID;}}
		#endregion

    private uint _EventThread;
    #region EventThread
    /// <summary>
    /// Gets win32 thread id that generated this event.
    /// </summary>
    public uint EventThread{get{return _EventThread;}}
		#endregion

    #region Enabled
    private bool _Enabled;
    /// <summary>
    /// Get or sets value used to cancel hook.
    /// </summary>
    public bool Enabled
    {
      get{return _Enabled;}
      set{_Enabled = value;}
    }
		#endregion
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the WinEventHookEventArgs class.
    /// </summary>
    public WinEventHookEventArgs(IntPtr winEventHook,
      uint eventType,
      IntPtr windowHandle, 
      int objectID,
      int childID,
      uint eventThread,
      uint eventTime)
      : base(eventTime)
    {
      _WinEventHook = winEventHook;
      _EventType = eventType;
      _WindowHandle = windowHandle;
      _ObjectID = objectID;
      _ChildID = childID;
      _EventThread = eventThread;

      // Starts as true, and a handler sets it to false to cancel the hook.
      Enabled = true;
    }
    #endregion
  }
  #endregion
  #region SystemAlertEventArgs
  /// <summary>
  /// Event argument that are input for the
  /// <see cref="SystemHook.SystemAlert">SystemHook.SystemAlert</see>.
  /// </summary>
  public class SystemAlertEventArgs:TimeEventArgs
  {
    #region Properties
    private Alert _Alert;
    #region Alert
    /// <summary>
    /// Gets event that occurred;
    /// </summary>
    public Alert Alert{get{return _Alert;}}
		#endregion

    private IntPtr _BoxHandle;
    #region BoxHandle
    /// <summary>
    /// Gets handle of the opened messagebox.
    /// </summary>
    /// <remarks>
    /// May be IntPtr.Zero if handle to the messagebox window is not yet obtained.<br/>
    /// You can get it later from the <see cref="SystemHook.MessageBoxFound"/>.
    /// </remarks>
    public IntPtr BoxHandle{get{return _BoxHandle;}}
		#endregion

    private string _BoxCaption;
    #region BoxCaption
    /// <summary>
    /// Gets messagebox caption.
    /// </summary>
    /// <remarks>
    /// May be <see langword="null"/> if messagebox window is not yet found
    /// and you are catching the <see cref="SystemHook.MessageBoxFound"/> event.
    /// </remarks>
    public string BoxCaption{get{return _BoxCaption;}}
		#endregion

    private string _MessageText;
    #region MessageText
    /// <summary>
    /// Gets text in the messagebox for reading.
    /// </summary>
    /// <remarks>
    /// May be <see langword="null"/> if messagebox window is not yet found
    /// and you are catching the <see cref="SystemHook.MessageBoxFound"/> event.
    /// </remarks>
    public string MessageText{get{return _MessageText;}}
		#endregion

    private MessageButtons _Buttons;
    #region Buttons
    /// <summary>
    /// Gets messagebox button configuration.
    /// </summary>
    /// <seealso cref="SystemHook.SetMessageBoxButton"/>
    public MessageButtons Buttons{get{return _Buttons;}}
		#endregion
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the SystemAlertEventArgs class.
    /// </summary>
    public SystemAlertEventArgs(Alert alert, 
      IntPtr boxHandle,
      string boxCaption,
      string messageText,
      MessageButtons buttons,
      uint eventTime)
      : base(eventTime)
    {
      _Alert = alert;
      _BoxHandle = boxHandle;
      _BoxCaption = boxCaption;
      _MessageText = messageText;
      _Buttons = buttons;
    }
    #endregion
  }
  #endregion
  #region WindowEventArgs
  /// <summary>
  /// Event arguments passed in any window-sepecific system hook.
  /// </summary>
  public class WindowEventArgs:TimeEventArgs
  {
    private IntPtr _WindowHandle;
    #region WindowHandle
    /// <summary>
    /// Gets the handle to the window on which the <see cref="Alert"/> occurred.
    /// </summary>
    public IntPtr WindowHandle{get{return _WindowHandle;}}
		#endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the WindowEventArgs class.
    /// </summary>
    public WindowEventArgs(IntPtr windowHandle, uint eventTime)
      :base(eventTime)
    {
      _WindowHandle = windowHandle;
    }
    #endregion
  }
  #endregion
  #region MenuEventArgs
  /// <summary>
  /// Event arguments passed in a
  /// <see cref="SystemHook.WindowMenu"/>.
  /// </summary>
  public class MenuEventArgs:WindowEventArgs
  {
    private MenuType _MenuType;
    #region MenuType
    /// <summary>
    /// Gets the type of menu that generated the event.
    /// </summary>
    public MenuType MenuType{get{return _MenuType;}}
		#endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the MenuEventArgs class.
    /// </summary>
    public MenuEventArgs(IntPtr windowHandle,
      MenuType menuType,
      uint eventTime):base(windowHandle, eventTime)
    {
      _MenuType = menuType;
    }
    #endregion
  }
  #endregion
  #region ScrollingEventArgs
  /// <summary>
  /// Event arguments passed in a
  /// <see cref="SystemHook.WindowScrolling"/>.
  /// </summary>
  public class ScrollingEventArgs:WindowEventArgs
  {
    private ScrollingType _ScrollingType;
    #region ScrollingType
    /// <summary>
    /// Gets type of scrollbar.
    /// </summary>
    public ScrollingType ScrollingType{get{return _ScrollingType;}}
		#endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the ScrollingEventArgs class.
    /// </summary>
    public ScrollingEventArgs(IntPtr windowHandle,
      ScrollingType scrollingType,
      uint eventTime):base(windowHandle, eventTime)
    {
      _ScrollingType = scrollingType;
    }
    #endregion
  }
  #endregion
  #region ObjectEventArgs
  /// <summary>
  /// Event arguments passed by action involving controls.
  /// </summary>
  public class ObjectEventArgs:WindowEventArgs
  {
    #region ObjectID
    private ObjectType _ObjectID;
    /// <summary>
    /// Gets identifier of control of the event occurred.
    /// </summary>
    /// <see cref="ObjectType"/>
    public ObjectType ObjectID{get{return _ObjectID;}}
		#endregion

    private int _ChildID;
    #region ChildID
    /// <summary>
    /// Gets identifier of the sub-control.
    /// </summary>
    public int ChildID{get{return _ChildID;}}
		#endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the ObjectEventArgs class.
    /// </summary>
    public ObjectEventArgs(IntPtr windowHandle,
      ObjectType objectID,
      int childID,
      uint eventTime):base(windowHandle, eventTime)
    {
      _ObjectID = objectID;
      _ChildID = childID;
    }
    #endregion
  }
  #endregion
}
