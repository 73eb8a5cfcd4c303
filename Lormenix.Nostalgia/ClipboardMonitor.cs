/*
 * Raises a ClipboardChanged event each time the system clipboard's contents change, by placing a
 * hidden window into the clipboard viewer chain. ClipboardMonitor owns a ClipboardHost control
 * created in its constructor. Setting Active to true calls Run, which registers the host's window;
 * setting it to false, or disposing the component, calls Stop, which removes it. The host forwards
 * each clipboard notification to the next viewer and posts itself a private message. On receiving
 * that message it calls FireClipboard on its owner, which raises the event.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Component, that monitors clipboard activity.
    /// </summary>
    [ToolboxBitmap("ClipboardMonitor.bmp")]
    public class ClipboardMonitor : NostalgiaComponent
    {
        /// <summary>
        /// Hidden window that sits in the clipboard viewer chain; it is disposed together with this
        /// component so that it leaves the chain.
        /// </summary>
        ClipboardHost host;
        /// <summary>
        /// Constructs component and creates clipboard host.
        /// </summary>
        public ClipboardMonitor()
        {
            host = new ClipboardHost(this);
        }

        /// <summary>
        /// Releases clipboard.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                host.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fires the clipboard change event.
        /// </summary>
        internal void FireClipboard()
        {
            OnClipboardChanged();
        }

        /// <summary>
        /// Fires when clipboard was changed.
        /// </summary>
        [Category("Nostalgia"),
        Description("Fires when clipboard content was changed.")]
        public event EventHandler ClipboardChanged;

        /// <summary>
        /// Raises clipboard change event.
        /// </summary>
        public virtual void OnClipboardChanged()
        {
            if (ClipboardChanged != null)
                ClipboardChanged(this, new EventArgs());
        }

        bool active;
        /// <summary>
        /// Activates and deactivates clipboard monitor.
        /// </summary>
        [Browsable(false)]
        public bool Active
        {
            get { return active; }
            set
            {
                // Only a real change reaches the host, so setting the same value twice neither
                // registers nor unregisters the window a second time.
                if (active != value)
                {
                    if (value)
                        host.Run();
                    else
                        host.Stop();
                    active = value;
                }
            }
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

    /// <summary>
    /// Control used only for its window handle and message handling; it keeps the handle of the
    /// next viewer so the chain stays unbroken.
    /// </summary>
    class ClipboardHost : Control
    {
        const int WM_DRAWCLIPBOARD = 0x0308;
        const int WM_DRAWCLIPBOARDINTERNAL = 0x0708;
        const int WM_CHANGECBCHAIN = 0x030D;
        internal IntPtr nextViewer;
        ClipboardMonitor Owner;

        public ClipboardHost(ClipboardMonitor owner)
        {
            Owner = owner;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Stop();
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                // The notification is passed down the chain at once, and the event is raised later
                // from the posted message, so handlers run after this window has finished its part
                // in the chain.
                case WM_DRAWCLIPBOARD:
                    Win32.SendMessage(nextViewer, msg.Msg, msg.WParam, msg.LParam);
                    Win32.PostMessage(this.Handle, WM_DRAWCLIPBOARDINTERNAL, msg.WParam, msg.LParam);
                    break;
                case WM_DRAWCLIPBOARDINTERNAL:
                    if (Owner != null)
                        Owner.FireClipboard();
                    break;
                case WM_CHANGECBCHAIN:
                    // A zero next viewer means this window is last in the chain, so there is
                    // nowhere to forward to.
                    if (nextViewer != IntPtr.Zero)
                    {
                        // WParam names the window leaving the chain and LParam the window after
                        // it; when the leaving window is our next viewer, its successor takes its
                        // place.
                        if (msg.WParam == nextViewer)
                            nextViewer = msg.LParam;
                        else
                            Win32.SendMessage(nextViewer, msg.Msg, msg.WParam, msg.LParam);
                    }
                    break;
            }

            base.WndProc(ref msg);
        }

        internal void Run()
        {
            // Leaving the chain first keeps a second Run from inserting the same window twice.
            Stop();
            nextViewer = Win32.SetClipboardViewer(Handle);
        }

        internal void Stop()
        {
            // Asks the system to unlink this window, joining its predecessor to nextViewer;
            // reading Handle creates the control's window if it does not exist yet.
            Win32.ChangeClipboardChain(Handle, nextViewer);
        }
    }
}
