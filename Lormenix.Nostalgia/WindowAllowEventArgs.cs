using System;

namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Delegate of methods, that process WindowAdding event.
    /// </summary>
    public delegate void WindowAllowEventHandler(object sender, WindowAllowEventArgs e);

    /// <summary>
    /// Event arguments of WindowAdding event.
    /// </summary>
    public class WindowAllowEventArgs: SystemWindowEventArgs
    {
        /// <summary>
        /// Handlers of WindowAdding may set this to veto or force adding; the filter result only
        /// supplies the starting value.
        /// </summary>
        bool allow;
        /// <summary>
        /// Determines whether window should be added to list.
        /// </summary>
        public bool Allow
        {
            get { return allow; }
            set { allow = value; }
        }

        /// <summary>
        /// Constructs event agrument.
        /// </summary>
        public WindowAllowEventArgs(SystemWindow wnd, bool allow)
            : base(wnd)
        {
            Allow = allow;
        }
    }
}
