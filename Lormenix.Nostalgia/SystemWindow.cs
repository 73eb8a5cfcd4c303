/*
 * Wraps a raw window handle, from any process, and exposes its text, styles, state, position and
 * class data through properties that query or change the window with Win32 calls on every access;
 * only the handle itself is stored. Each accessor first calls Valid, so a zero or destroyed handle
 * makes getters return null, zero, false, Rectangle.Empty or Normal, and makes setters do nothing.
 * The position properties are layered: Left, Top, Width, Height, Location and Size go through
 * BoundsRectangle, which works in parent coordinates and in turn goes through ScreenRectangle, the
 * only part that calls GetWindowRect and SetWindowPos. Most setters compare against the current
 * value first, so an unchanged value issues no call.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace Lormenix.Nostalgia
{
    /// <summary>
    /// System window.
    /// </summary>
    public class SystemWindow: NostalgiaClass
    {
        /// <summary>
        /// Index passed to GetClassLongPtr by ClassSmallIcon.
        /// </summary>
        const int GCLP_HICONSM = -34;

        /// <summary>
        /// Settable, so one instance can be pointed at another window; nothing else is cached, and
        /// every property reads through this value.
        /// </summary>
        IntPtr handle;

        /// <summary>
        /// Window handle.
        /// </summary>
        public IntPtr Handle
        {
            get { return handle; }
            set { handle = value; }
        }

        /// <summary>
        /// Checked on every access, because the window may be destroyed at any time by its owner;
        /// IsWindow is false for a handle that no longer names a window.
        /// </summary>
        bool Valid()
        {
            return Handle != IntPtr.Zero && Win32.IsWindow(Handle);
        }

        /// <summary>
        /// Constructs instance.
        /// </summary>
        public SystemWindow(IntPtr handle)
        {
            Handle = handle;
        }

        /// <summary>
        /// Reads and writes window text (caption).
        /// </summary>
        public string Text
        {
            get
            {
                if (Valid())
                {
                    // WM_GETTEXTLENGTH returns the length without the terminating null, hence the
                    // extra character: a five-character caption gives a capacity of 6, the buffer
                    // size WM_GETTEXT is told to fill.
                    StringBuilder content = new StringBuilder(
                        Win32.SendMessage(Handle, Win32.WM_GETTEXTLENGTH, IntPtr.Zero, IntPtr.Zero) + 1
                    );
                    Win32.SendMessage(Handle, Win32.WM_GETTEXT, content.Capacity, content);
                    return content.ToString();
                }
                else
                    return null;
            }
            set
            {
                if (Valid())
                    Win32.SendMessage(Handle, Win32.WM_SETTEXT, 0, value);
            }
        }

        /// <summary>
        /// Reads window style.
        /// </summary>
        public uint Style
        {
            get 
            {
                if (Valid())
                    return Win32.GetWindowLong(Handle, Win32.GWL_STYLE);
                else
                    return 0;
            }
        }

        /// <summary>
        /// Reads window extended style. 
        /// </summary>
        public uint ExStyle
        {
            get
            {
                if (Valid())
                    return Win32.GetWindowLong(Handle, Win32.GWL_EXSTYLE);
                else
                    return 0;
            }
        }

        /// <summary>
        /// Gets window kind (pop-up window or control).
        /// </summary>
        public WindowKind WindowKind
        {
            get
            {
                // A window without WS_CHILD counts as a top-level Window, one with it as a
                // Control; an invalid handle gives Undefined.
                if (Valid())
                    if ((Style & Win32.WS_CHILD) == 0)
                        return WindowKind.Window;
                    else
                        return WindowKind.Control;
                return WindowKind.Undefined;
            }
        }

        /// <summary>
        /// Reads resource identifier.
        /// </summary>
        public uint ResourceID
        {
            get
            {
                // Only text starting with the character 0xFF and at least two characters long is
                // treated as carrying a resource identifier, the second character; anything else
                // gives 0.
                if (Valid() && Text.Length > 1 && Text[0] == 0xFF)
                    return (uint)Text[1];
                return 0;
            }
        }
        
        /// <summary>
        /// Reads and writes window state.
        /// </summary>
        public FormWindowState WindowState
        {
            get
            {
                // Maximized is tested before minimized; an invalid handle reports Normal,
                // indistinguishable from a normal window.
                if (Valid())
                    if (Win32.IsZoomed(Handle))
                        return FormWindowState.Maximized;
                    else if (Win32.IsIconic(Handle))
                        return FormWindowState.Minimized;
                    else
                        return FormWindowState.Normal;
                else
                    return FormWindowState.Normal;
            }
            set
            {
                if (Valid() && WindowState != value)
                    switch (value)
                    {
                        case FormWindowState.Normal:
                            // Coming from the minimized state the window is shown without being
                            // activated; from maximized it is restored, and SW_RESTORE may
                            // activate it.
                            if (WindowState == FormWindowState.Minimized)
                                Win32.ShowWindow(Handle, Win32.SW_SHOWNOACTIVATE);
                            else
                                Win32.ShowWindow(Handle, Win32.SW_RESTORE);
                            break;
                        case FormWindowState.Minimized:
                            Win32.ShowWindow(Handle, Win32.SW_MINIMIZE);
                            break;
                        case FormWindowState.Maximized:
                            Win32.ShowWindow(Handle, Win32.SW_SHOWMAXIMIZED);
                            break;
                    }
            }
        }

        /// <summary>
        /// Reads and writes window visibility.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (Valid())
                    return Win32.IsWindowVisible(Handle);
                else
                    return false;
            }
            set
            {
                // SW_SHOWNA shows the window without activating it, so making another process's
                // window visible does not steal focus.
                if (Valid() && Visible != value)
                    if (value)
                        Win32.ShowWindow(Handle, Win32.SW_SHOWNA);
                    else
                        Win32.ShowWindow(Handle, Win32.SW_HIDE);
            }
        }

        /// <summary>
        /// Reads and writes window availibility.
        /// </summary>
        public bool Enabled
        {
            get
            {
                if (Valid())
                    return Win32.IsWindowEnabled(Handle);
                else
                    return false;
            }
            set
            {
                if (Valid() && Enabled != value)
                    Win32.EnableWindow(Handle, value);
            }
        }

        /// <summary>
        /// Reads and writes window z-order.
        /// </summary>
        public bool StayOnTop
        {
            get
            {
                // Topmost state is read from the WS_EX_TOPMOST bit of the extended style.
                if (Valid())
                    return (ExStyle & Win32.WS_EX_TOPMOST) != 0;
                else
                    return false;        
            }
            set
            {
                if (Valid() && StayOnTop != value)
                {
                    int order;
                    if (value)
                        order = Win32.HWND_TOPMOST;
                    else
                        order = Win32.HWND_NOTOPMOST;
                    // SWP_NOSIZE and SWP_NOMOVE make SetWindowPos ignore the zero position and
                    // size, so only the z-order changes.
                    Win32.SetWindowPos(Handle, (IntPtr)order, 0, 0, 0, 0, Win32.SWP_NOSIZE | Win32.SWP_NOMOVE);
                }
            }
        }

        /// <summary>
        /// Gets process identifier.
        /// </summary>
        public uint ProcessID
        {
            get 
            {
                if (Valid())
                {
                    uint processId;
                    // GetWindowThreadProcessId returns the thread identifier and writes the
                    // process identifier to the out argument; ProcessID keeps the latter, ThreadID
                    // below the former.
                    Win32.GetWindowThreadProcessId(Handle, out processId);
                    return processId;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Gets thread identifier.
        /// </summary>
        public uint ThreadID
        {
            get
            {
                if (Valid())
                {
                    uint processId;
                    return Win32.GetWindowThreadProcessId(Handle, out processId);
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Gets application instance.
        /// </summary>
        public IntPtr AppInstance
        {
            get
            {
                if (Valid())
                    return Win32.GetWindowLongPtr(Handle, Win32.GWL_HINSTANCE);
                else
                    return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Reads and writes parent window.
        /// </summary>
        public IntPtr Parent
        {
            get
            {
                if (Valid())
                    return Win32.GetParent(Handle);
                else
                    return IntPtr.Zero;
            }
            set
            {
                if (Valid() && Parent != value)
                    Win32.SetParent(Handle, value);
            }
        }

        /// <summary>
        /// Gets control identifier.
        /// </summary>
        public uint ControlID
        {
            get
            {
                // GWL_ID holds the control identifier only for child windows; for a top-level
                // window the same slot is used for its menu.
                if (Valid())
                    return Win32.GetWindowLong(Handle, Win32.GWL_ID);
                else
                    return 0;
            }
        }

        /// <summary>
        /// Gets dialog procedure or window procedure.
        /// </summary>
        public IntPtr Function
        {
            get
            {
                // This is the window's own procedure, which differs from ClassFunction when the
                // window has been subclassed.
                if (Valid())
                    return Win32.GetWindowLongPtr(Handle, Win32.GWL_WNDPROC);
                else
                    return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Gets window menu.
        /// </summary>
        public IntPtr Menu
        {
            get
            {
                // GetMenu is only called when GetParent returns zero; any window that has a parent
                // or owner reports zero.
                if (Valid() && Parent == IntPtr.Zero)
                    return Win32.GetMenu(Handle);
                else
                    return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Reads and writes window rectangle in screen coordinates.
        /// </summary>
        public Rectangle ScreenRectangle
        {
            get
            {
                if (Valid())
                {
                    Rectangle screenRect;
                    // GetWindowRect fills the Rectangle as a RECT, so its X, Y, Width and Height
                    // fields actually hold left, top, right and bottom.
                    Win32.GetWindowRect(Handle, out screenRect);
                    // Right and bottom are turned back into a size: a RECT of (100, 50, 400, 250)
                    // arrives as X=100, Y=50, Width=400, Height=250 and becomes (100, 50, 300,
                    // 200).
                    return new Rectangle(
                        screenRect.Left, screenRect.Top,
                        screenRect.Width - screenRect.Left, screenRect.Height - screenRect.Top
                    );
                }
                else
                    return Rectangle.Empty;
            }
            set
            {
                // SWP_NOZORDER and SWP_NOACTIVATE move and resize the window without changing
                // stacking order or activating it. SetWindowPos takes a child's position in its
                // parent's client coordinates.
                if (Valid() && ScreenRectangle != value)
                {
                    // Only the corner is mapped; width and height pass through unchanged, since
                    // SetWindowPos takes a size, not a right and bottom edge.
                    Point location = value.Location;
                    Win32.MapWindowPoints(Win32.GetDesktopWindow(), Win32.GetAncestor(Handle, Win32.GA_PARENT), ref location, 1);
                    Win32.SetWindowPos(Handle, IntPtr.Zero,
                        location.X, location.Y, value.Width, value.Height, Win32.SWP_NOZORDER | Win32.SWP_NOACTIVATE
                    );
                }
            }
        }

        /// <summary>
        /// Reads and writes window rectangle in client coordinates.
        /// </summary>
        public Rectangle BoundsRectangle
        {
            get
            {
                
                if (Valid())
                {
                    // Each reference to ScreenRectangle is a fresh GetWindowRect call, so the size
                    // and location here come from two separate reads.
                    Rectangle screenRect = this.ScreenRectangle;
                    Point location = this.ScreenRectangle.Location;
                    // The top-left corner is mapped from desktop to parent coordinates; a top-level
                    // window, owned or not, keeps screen coordinates, since its parent is then the
                    // desktop (Parent would name the owner).
                    Win32.MapWindowPoints(Win32.GetDesktopWindow(), Win32.GetAncestor(Handle, Win32.GA_PARENT), ref location, 1);
                    return new Rectangle(location.X, location.Y, screenRect.Width, screenRect.Height);
                }
                else
                    return Rectangle.Empty;
            }
            set
            {
                if (Valid() && BoundsRectangle != value)
                {
                    Point location = value.Location;
                    // The location is mapped back from parent to desktop coordinates for
                    // ScreenRectangle.
                    Win32.MapWindowPoints(Win32.GetAncestor(Handle, Win32.GA_PARENT), Win32.GetDesktopWindow(), ref location, 1);
                    // A round trip: with the parent's client origin at screen (200, 100), Bounds
                    // (50, 30) maps to screen (250, 130), and ScreenRectangle maps it back to (50,
                    // 30) for SetWindowPos.
                    ScreenRectangle = new Rectangle(location.X, location.Y, value.Width, value.Height);
                }
            }
        }

        /// <summary>
        /// Reads and writes horizontal position.
        /// </summary>
        public int Left
        {
            get
            {
                if (Valid())
                    return BoundsRectangle.Left;
                else
                    return 0;
            }
            set
            {
                if (Valid() && Left != value)
                {                
                    Rectangle bound = BoundsRectangle;
                    // Offsetting by the difference keeps the size: Left 10 set to 25 moves the
                    // rectangle by 15 pixels, with width and height untouched.
                    bound.Offset(value - Left, 0);
                    BoundsRectangle = bound;
                }
            }
        }

        /// <summary>
        /// Reads and writes vertical position.
        /// </summary>
        public int Top
        {
            get
            {
                if (Valid())
                    return BoundsRectangle.Top;
                else
                    return 0;
            }
            set
            {
                if (Valid() && Top != value)
                {
                    Rectangle bound = BoundsRectangle;
                    bound.Offset(0, value - Top);
                    BoundsRectangle = bound;
                }
            }
        }

        /// <summary>
        /// Reads and writes width.
        /// </summary>
        public int Width
        {
            get
            {
                if (Valid())
                    return BoundsRectangle.Width;
                else
                    return 0;
            }
            set
            {
                if (Valid() && Width != value)
                {
                    Rectangle bound = BoundsRectangle;
                    // The location is kept, so a new width moves only the right edge; Height below
                    // likewise moves only the bottom edge.
                    bound.Width = value;
                    BoundsRectangle = bound;
                }
            }
        }

        /// <summary>
        /// Reads and writes height.
        /// </summary>
        public int Height
        {
            get
            {
                if (Valid())
                    return BoundsRectangle.Height;
                else
                    return 0;
            }
            set
            {
                if (Valid() && Height != value)
                {                
                    Rectangle bound = BoundsRectangle;
                    bound.Height = value;
                    BoundsRectangle = bound;
                }
            }
        }

        /// <summary>
        /// Reads and writes window position.
        /// </summary>
        public Point Location
        {
            get
            {
                if (Valid())
                    return BoundsRectangle.Location;
                else
                    return new Point(0, 0);
            }
            set
            {
                // No comparison here; BoundsRectangle's setter skips the move when the rectangle
                // is unchanged, and the same holds for Size.
                if (Valid())
                {
                    Rectangle bound = BoundsRectangle;
                    bound.Location = value;
                    BoundsRectangle = bound;
                }
            }
        }

        /// <summary>
        /// Reads and writes window size.
        /// </summary>
        public Size Size
        {
            get
            {
                if (Valid())
                    return BoundsRectangle.Size;
                else
                    return new Size(0, 0);
            }
            set
            {
                if (Valid())
                {
                    Rectangle bound = BoundsRectangle;
                    bound.Size = value;
                    BoundsRectangle = bound;
                }
            }
        }

        /// <summary>
        /// Reads window class name.
        /// </summary>
        public string ClassName
        {
            get
            {
                if (Valid())
                {
                    // GetClassName writes at most the given capacity including the terminator, so
                    // a longer name is cut to 255 characters.
                    StringBuilder content = new StringBuilder(256);
                    Win32.GetClassName(Handle, content, content.Capacity);
                    return content.ToString();
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Reads window dialog procedure or window procedure address.
        /// </summary>
        public IntPtr ClassFunction
        {
            get
            {
                // The class-level values below are shared by all windows of the class, unlike the
                // per-window values read with GetWindowLong.
                if (Valid())
                    return Win32.GetClassLongPtr(Handle, Win32.GCLP_WNDPROC);
                else
                    return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Reads window icon.
        /// </summary>
        public IntPtr ClassIcon
        {
            get
            {
                if (Valid())
                    return Win32.GetClassLongPtr(Handle, Win32.GCLP_HICON);
                else
                    return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Reads window minimized icon.
        /// </summary>
        public IntPtr ClassSmallIcon
        {
            get
            {
                // Reads the class's small icon through the local index; zero when the class
                // registered none.
                if (Valid())
                    return Win32.GetClassLongPtr(Handle, GCLP_HICONSM);
                else
                    return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Reads window cursor.
        /// </summary>
        public IntPtr ClassCursor
        {
            get
            {
                if (Valid())
                    return Win32.GetClassLongPtr(Handle, Win32.GCLP_HCURSOR);
                else
                    return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Reads window background pattern..
        /// </summary>
        public IntPtr ClassBrush
        {
            get
            {
                if (Valid())
                    return Win32.GetClassLongPtr(Handle, Win32.GCLP_HBRBACKGROUND);
                else
                    return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Reads class styles.
        /// </summary>
        public IntPtr ClassStyle
        {
            get
            {
                // The class style bits are returned in an IntPtr rather than decoded, unlike Style
                // and ExStyle, which return uint.
                if (Valid())
                    return Win32.GetClassLongPtr(Handle, Win32.GCL_STYLE);
                else
                    return IntPtr.Zero;
            }
        }

    }
}
