using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Delegate of methods, that process WindowAdded event.
    /// </summary>
    public delegate void SystemWindowEventHandler(object sender, SystemWindowEventArgs e);

    /// <summary>
    /// Event arguments of WindowAdded event.
    /// </summary>
    public class SystemWindowEventArgs : EventArgs
    {
        /// <summary>
        /// Window, that was added to list.
        /// </summary>
        public SystemWindow Window
        {
            get { return window; }
        }
        SystemWindow window;

        /// <summary>
        /// Constructs event agrument.
        /// </summary>
        public SystemWindowEventArgs(SystemWindow wnd)
        {
            window = wnd;
        }
    }

    /// <summary>
    /// System window searching component.
    /// </summary>
    [ToolboxBitmap("WindowInformation.bmp")]
    public class WindowInformation : NostalgiaComponent
    {
        /// <summary>
        /// Search window kind.
        /// </summary>
        WindowKind SearchKind;
        /// <summary>
        /// Search window class name.
        /// </summary>
        string SearchClass;
        /// <summary>
        /// Search window text.
        /// </summary>
        string SearchText;
        /// <summary>
        /// True if window class name should be compared exactly.
        /// </summary>
        bool SearchExact;

        /// <summary>
        /// List of found windows.
        /// </summary>
        [Browsable(false)]
        public Collection<SystemWindow> Windows
        {
            get { return windows; }
        }
        /// <summary>
        /// List of found windows.
        /// </summary>
        Collection<SystemWindow> windows = new Collection<SystemWindow>();

        /// <summary>
        /// Determines wheter window can be added to list.
        /// </summary>
        [Category("Nostalgia"),
        Description("Occurs before adding found window to window list.")]
        public event WindowAllowEventHandler WindowAdding;

        /// <summary>
        /// Occurs after window was added to window list.
        /// </summary>
        [Category("Nostalgia"),
        Description("Occurs after adding found window to window list.")]
        public event SystemWindowEventHandler WindowAdded;

        /// <summary>
        /// A null search string matches everything. Comparison ignores case by upper-casing both
        /// sides; exact mode needs equal strings, otherwise the search must be a substring, and a
        /// null value never matches a substring search.
        /// </summary>
        bool CompareText(string search, string value)
        {
            if (search == null)
                return true;
            search = search.ToUpper();
            if (value != null)
                value = value.ToUpper();
            if (SearchExact)
                return search == value;
            return value != null && value.IndexOf(search) > -1;
        }

        /// <summary>
        /// Every enumerated window raises WindowAdding; Allow starts as the result of the kind,
        /// class and caption filters, and a handler may override it either way before the window is
        /// added.
        /// </summary>
        void AddWindow(IntPtr handle)
        {
            SystemWindow w = new SystemWindow(handle);
            WindowAllowEventArgs args = new WindowAllowEventArgs(w,
                (SearchKind == WindowKind.Undefined || SearchKind == w.WindowKind) &&
                (SearchClass == null || CompareText(SearchClass, w.ClassName)) &&
                (SearchText == null || CompareText(SearchText, w.Text))
            );
            OnAdding(args);
            if (args.Allow)
            {
                Windows.Add(w);
                OnAdded(args);
            }
        }

        /// <summary>
        /// Callback for top-level windows: the window itself is offered, then all its descendants;
        /// returning true keeps enumeration going.
        /// </summary>
        bool EnumPopups(IntPtr handle, int lParam)
        {
            AddWindow(handle);
            Win32.EnumChildWindows(handle, EnumChildren, null);
            return true;
        }

        /// <summary>
        /// EnumChildWindows already walks the whole descendant tree, so this callback does not
        /// recurse.
        /// </summary>
        bool EnumChildren(IntPtr handle, int lParam)
        {
            AddWindow(handle);
            return true;
        }

        /// <summary>
        /// Raises WindowAdding event.
        /// </summary>
        protected virtual void OnAdding(WindowAllowEventArgs args)
        {
            if (WindowAdding != null)
                WindowAdding(this, args);
        }
        /// <summary>
        /// Raises WindowAdded event.
        /// </summary>
        protected virtual void OnAdded(SystemWindowEventArgs args)
        {
            if (WindowAdded != null)
                WindowAdded(this, args);
        }

        /// <summary>
        /// Searches windows, containing search criteria.
        /// </summary>
        public void SearchWindows(WindowKind searchKind, string searchClass, string searchText, bool searchExact)
        {
            // Results from the previous search are discarded; the criteria are kept in fields
            // because the enumeration callbacks read them.
            Windows.Clear();
            SearchKind = searchKind;
            SearchClass = searchClass;
            SearchText = searchText;
            SearchExact = searchExact;
            Win32.EnumWindows(EnumPopups, null);
        }


        /// <summary>
        /// Version information.
        /// </summary>
        [Category("Nostalgia"), Description("Version information.")]
        [Editor(typeof(AboutEditor), typeof(UITypeEditor))]
        public string About
        {
            get
            {
                return AboutService.GetVersion(this);
            }
        }
    }
}
