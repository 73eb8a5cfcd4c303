/*
 * Prints a RichTextBox's formatted contents by having the control render directly into the
 * printer's device context with EM_FORMATRANGE. OnPrintContent asks Print to render from startChar
 * to the end of the text. The returned index of the first character that did not fit becomes
 * startChar for the next page, and OnBeginPrintProvider resets it to zero. Print converts the
 * bounds to twips and sets an anisotropic mapping on the HDC from the Graphics transform. It then
 * copies a FORMATRANGE into unmanaged memory for SendMessage.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Lormenix.PrintSuite.Providers
{
    [ToolboxBitmap(typeof(RichTextBoxProvider))]
    public class RichTextBoxProvider : ContentProvider
    {
        /// <summary>
        /// Sequential layout so that the fields marshal in the order of the Win32 RECT.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct CHARRANGE
        {
            public int cpMin;
            public int cpMax;
        }

        /// <summary>
        /// Field order matches the Win32 FORMATRANGE that EM_FORMATRANGE reads. hdc is rendered
        /// into, and hdcTarget is used for formatting.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct FORMATRANGE
        {
            public IntPtr hdc;
            public IntPtr hdcTarget;
            public RECT rc;
            public RECT rcPage;
            public CHARRANGE chrg;
        }

        [DllImport("USER32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        /// <summary>
        /// 1440 twips per inch gives 14.4 per hundredth of an inch, so a bound of 100 becomes 1440
        /// twips.
        /// </summary>
        private const double twipsPerHundredthInch = 14.4;
        private const int WM_USER = 0x0400;
        private const int EM_FORMATRANGE = WM_USER + 57;

        [DllImport("GDI32.dll")]
        private static extern int SetMapMode(IntPtr hDC, int nMapMode);

        [DllImport("GDI32.dll")]
        private static extern int SetViewportOrgEx(IntPtr hDC, int nX, int nY, ref Point lpPoint);

        [DllImport("GDI32.dll")]
        private static extern int SetWindowExtEx(IntPtr hDC, int nX, int nY, ref Size lpSize);

        [DllImport("GDI32.dll")]
        private static extern int SetViewportExtEx(IntPtr hDC, int nX, int nY, ref Size lpSize);

        [DllImport("GDI32.dll")]
        private static extern int ScaleViewportExtEx(IntPtr hDC, int nXnum, int nXdenom,
          int nYnum, int nYdenom, ref Size lpSize);

        /// <summary>
        /// Lets the window and viewport extents be set independently, so the viewport can be scaled
        /// on its own.
        /// </summary>
        private const int MM_ANISOTROPIC = 8;

        /// <summary>
        /// Index of the first character not yet printed, carried from page to page.
        /// </summary>
        int startChar = 0;

        RichTextBox richTextBox;
        [Category("Print Suite")]
        public RichTextBox RichTextBox
        {
            get { return richTextBox; }
            set { richTextBox = value; }
        }

        public override void OnBeginPrintProvider(PrintNotificationEventArgs args)
        {
            startChar = 0;
        }

        public override void OnPrintContent(PrintContentEventArgs args)
        {
            if (RichTextBox != null)
            {
                startChar = Print(startChar, RichTextBox.TextLength, args);

                if (startChar >= RichTextBox.TextLength)
                    args.ContinuePrint = ContinuePrint.NoMoreContent;
                else
                    args.ContinuePrint = ContinuePrint.NewPage;
                // Leaves zero height at the old bottom, so the page has no room left after the
                // rich text.
                args.ContentBounds = new Rectangle(args.ContentBounds.Left, args.ContentBounds.Bottom,
                    args.ContentBounds.Width, 0);
            }
            else
            {
                args.Skipped = true;
                args.ContinuePrint = ContinuePrint.NoMoreContent;
            }
        }

        private int Print(int charFrom, int charTo, PrintContentEventArgs e)
        {
            if (RichTextBox != null)
            {
                RECT rect;
                // EM_FORMATRANGE takes its rectangles in twips, while the bounds are multiplied
                // from hundredths of an inch.
                rect.Top = (int)(e.ContentBounds.Top * twipsPerHundredthInch);
                rect.Bottom = (int)(e.ContentBounds.Bottom * twipsPerHundredthInch);
                rect.Left = (int)(e.ContentBounds.Left * twipsPerHundredthInch);
                rect.Right = (int)(e.ContentBounds.Right * twipsPerHundredthInch);

                RECT rectPage;
                rectPage.Top = (int)(e.PageBounds.Top * twipsPerHundredthInch);
                rectPage.Bottom = (int)(e.PageBounds.Bottom * twipsPerHundredthInch);
                rectPage.Left = (int)(e.PageBounds.Left * twipsPerHundredthInch);
                rectPage.Right = (int)(e.PageBounds.Right * twipsPerHundredthInch);

                // Elements[0] is the transform's horizontal scale. A scale of 0.5 gives a
                // multiplier of 2, which divides the viewport extent below.
                int multiplier = (int)Math.Round(1.0f / e.Graphics.Transform.Elements[0]);

                Point setViewPort = new Point(
                  (int)(e.Graphics.Transform.Elements[4] * 6),
                  (int)(e.Graphics.Transform.Elements[5] * 6));

                // The HDC locks the Graphics until ReleaseHdc, so no Graphics drawing may happen
                // in between.
                IntPtr hdc = e.Graphics.GetHdc();

                Size sz = new Size();
                Point pt = new Point();
                SetMapMode(hdc, MM_ANISOTROPIC);
                SetViewportOrgEx(hdc, setViewPort.X, setViewPort.Y, ref pt);
                SetWindowExtEx(hdc, e.PageBounds.Width, e.PageBounds.Height, ref sz);
                SetViewportExtEx(hdc, e.PageBounds.Width, e.PageBounds.Height, ref sz);
                // Window and viewport extents start equal to the page size, then the viewport is
                // divided by the multiplier in both directions.
                ScaleViewportExtEx(hdc, 1, multiplier, 1, multiplier, ref sz);

                FORMATRANGE fmtRange = new FORMATRANGE();
                fmtRange.chrg.cpMax = charTo;
                fmtRange.chrg.cpMin = charFrom;
                fmtRange.hdc = hdc;
                fmtRange.hdcTarget = hdc;
                fmtRange.rc = rect;
                fmtRange.rcPage = rectPage;

                // A nonzero wParam makes the control render, not only measure.
                IntPtr wpar = new IntPtr(1);

                // SendMessage takes a pointer, so the struct is copied to unmanaged memory, which
                // is freed right after the call.
                IntPtr lpar = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRange)); 
                Marshal.StructureToPtr(fmtRange, lpar, false);
                IntPtr res = SendMessage(RichTextBox.Handle, EM_FORMATRANGE, wpar, lpar);
                Marshal.FreeCoTaskMem(lpar); 

                e.Graphics.ReleaseHdc(hdc);

                // EM_FORMATRANGE returns the index of the last character that fit plus one, which
                // is where the next page starts.
                return res.ToInt32();
            }
            else
                return 0;
        }
    }
}
