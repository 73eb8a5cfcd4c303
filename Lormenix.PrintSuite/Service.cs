/*
 * Static helpers for print layout and component metadata, with no shared state. FitRect sizes an
 * image to fill an area at a percentage, then AlignRect places that size at one of nine anchor
 * points with a percentage offset. CreateRoundRectPath outlines a rounded frame, and ConvertSize
 * turns lengths into hundredths of an inch. The rest find embedded images and build the version
 * text that ShowAbout displays.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Reflection;
using System.IO;

namespace Lormenix.PrintSuite
{
    /// <summary>
    /// Print Suite .Net Service Utilities
    /// </summary>
    public static class Service
    {
        /// <summary>
        /// Looks up the toolbox bitmap for the type, then walks up BaseType one level at a time
        /// until an image is found or the chain ends.
        /// </summary>
        public static Image GetTypeImage(Type t)
        {
            Image image = ToolboxBitmapAttribute.GetImageFromResource(t, null, false);

            if (image == null)
            {
                do
                {
                    t = t.BaseType;
                    image = t == null ? null : ToolboxBitmapAttribute.GetImageFromResource(t, null, false);
                }
                while (image == null && t != null);
            }

            return image;
        }

        /// <summary>
        /// Get Image from resource
        /// </summary>
        /// <param name="ImageKey">Image Key</param>
        /// <returns>Image Resource</returns>
        public static Image GetResourceImage(string ImageKey)
        {
            // Resources are searched in the entry assembly, the running executable, not in this
            // library, so ImageKey must be a full manifest resource name there.
            Assembly myAssembly = Assembly.GetEntryAssembly();
            Stream myStream = myAssembly.GetManifestResourceStream(ImageKey);
            return Image.FromStream(myStream);
        }

        /// <summary>
        /// Fit rectangle with image in area at scale
        /// </summary>
        /// <param name="args">Print arguments</param>
        /// <param name="image">Source picture</param>
        /// <param name="area">Destination area</param>
        /// <param name="scale">Target resize scale</param>
        /// <returns>Result image size</returns>
        public static Rectangle FitRect(PrintContentEventArgs args, Image image, Rectangle area, int scale)
        {
            Size s = new Size(0, 0);
            // Compares the two ratios in double to find which side limits the fit; the other side
            // is then derived with integer math to keep the aspect ratio. Example: a 400x200 image
            // in a 100x100 area gives 4.0 against 2.0, so the size becomes 100 by 200*100/400 =
            // 50.
            if (Convert.ToDouble(image.Width) / area.Width > Convert.ToDouble(image.Height) / area.Height)
            {
                s.Width = area.Width;
                s.Height = image.Height * area.Width / image.Width;

            }
            else
            {
                s.Height = area.Height;
                s.Width = image.Width * area.Height / image.Height;
            }
            // Scale is a percentage applied after fitting: at 50 the 100x50 size becomes 50x25,
            // with integer division truncating.
            s.Width = scale * s.Width / 100;
            s.Height = scale * s.Height / 100;
            return new Rectangle(0, 0, s.Width, s.Height);
        }


        /// <summary>
        /// Align rectangle to area
        /// </summary>
        /// <param name="args">Print arguments</param>
        /// <param name="area">Destination area</param>
        /// <param name="content">Source rectangle</param>
        /// <param name="offset">Additional offset in percents of rectangle area</param>
        /// <param name="align">Alignment</param>
        /// <returns>Result rectangle location</returns>
        public static Rectangle AlignRect(PrintContentEventArgs args, Rectangle area, Rectangle content, Point offset, ContentAlignment align)
        {
            Rectangle rr = new Rectangle(0, 0, 0, 0);
            // Every case keeps content's size and only picks a location. Centred axes take half
            // the leftover space, truncated, and right or bottom edges subtract the size from
            // Right or Bottom. Any other value leaves rr empty at the origin.
            switch (align)
            {
                case ContentAlignment.TopLeft:
                    rr = new Rectangle(area.Left, area.Top, content.Width, content.Height);
                    break;
                case ContentAlignment.TopCenter:
                    rr = new Rectangle(area.Left + (area.Width - content.Width) / 2, area.Top, content.Width, content.Height);
                    break;
                case ContentAlignment.TopRight:
                    rr = new Rectangle(area.Right - content.Width, area.Top, content.Width, content.Height);
                    break;
                case ContentAlignment.MiddleLeft:
                    rr = new Rectangle(area.Left, area.Top + (area.Height - content.Height) / 2, content.Width, content.Height);
                    break;
                case ContentAlignment.MiddleCenter:
                    rr = new Rectangle(area.Left + (area.Width - content.Width) / 2, area.Top + (area.Height - content.Height) / 2, content.Width, content.Height);
                    break;
                case ContentAlignment.MiddleRight:
                    rr = new Rectangle(area.Right - content.Width, area.Top + (area.Height - content.Height) / 2, content.Width, content.Height);
                    break;
                case ContentAlignment.BottomLeft:
                    rr = new Rectangle(area.Left, area.Bottom - content.Height, content.Width, content.Height);
                    break;
                case ContentAlignment.BottomCenter:
                    rr = new Rectangle(area.Left + (area.Width - content.Width) / 2, area.Bottom - content.Height, content.Width, content.Height);
                    break;
                case ContentAlignment.BottomRight:
                    rr = new Rectangle(area.Right - content.Width, area.Bottom - content.Height, content.Width, content.Height);
                    break;
            }
            // The offset is a percentage of the content's own size, not of the area: offset (10,
            // -5) on a 200x80 result moves it 20 right and 4 up.
            rr.Offset(offset.X * rr.Width / 100, offset.Y * rr.Height / 100);
            return rr;
        }

        /// <summary>
        /// Convert units to Percents
        /// </summary>
        /// <param name="args">Print arguments</param>
        /// <param name="Size">Source typed value</param>
        /// <param name="SizeUnit">Source type</param>
        /// <returns>Value in Percents</returns>
        public static int ConvertSize(PrintContentEventArgs args, float Size, GraphicsUnit SizeUnit)
        {
            float s = 0;
            // Results are hundredths of an inch: 300 Document units, 25.4 mm and 72 points each
            // become 100, and 48 pixels at 96 dpi become 50. Unlisted units pass through
            // unchanged.
            switch (SizeUnit)
            {
                case GraphicsUnit.Document:
                    s = Size / (300f / 100f);
                    break;
                case GraphicsUnit.Inch:
                    s = Size * 100f;
                    break;
                case GraphicsUnit.Millimeter:
                    s = Size * 100f / 25.4f;
                    break;
                case GraphicsUnit.Pixel:
                    // Uses the target Graphics' vertical resolution when event data is given, and
                    // 96 per inch otherwise.
                    if (args != null) s = Size * 100f / args.Graphics.DpiY;
                    else s = Size * 100f / 96f;
                    break;
                case GraphicsUnit.Point:
                    s = Size * 100f / 72f;
                    break;
                default:
                    s = Size;
                    break;
            }
            // Convert.ToInt32 rounds to the nearest integer, sending halves to the even neighbour,
            // rather than truncating.
            return Convert.ToInt32(s);
        }

        /// <summary>
        /// Places one square of side Round in each corner in turn, clockwise from top-left, and
        /// adds a quarter arc inside it; CloseFigure then joins the arcs with straight edges.
        /// Example: Rect (0,0,100,60) with Round 20 puts the squares at (0,0), (80,0), (80,40) and
        /// (0,40).
        /// </summary>
        public static GraphicsPath CreateRoundRectPath(Rectangle Rect, int Round)
        {
            GraphicsPath path = new GraphicsPath();
            Rectangle r = new Rectangle(Rect.Location, new Size(Round, Round));
            path.AddArc(r, 180, 90);
            r.Offset(Rect.Width - Round, 0);
            path.AddArc(r, 270, 90);
            r.Offset(0, Rect.Height - Round);
            path.AddArc(r, 0, 90);
            r.Offset(-(Rect.Width - Round), 0);
            path.AddArc(r, 90, 90);
            path.CloseFigure();
            return path;
        }
        public static void ShowAbout(string version)
        {
            About about = new About();
            about.Version = version;
            about.ShowDialog();
            about.Dispose();
        }
        /// <summary>
        /// Get Product Version Info string
        /// </summary>
        /// <param name="obj">Component object</param>
        /// <returns>Version info string</returns>
        public static string GetVersion(object obj)
        {
            // Returns two lines: the object's full type name, then its assembly's simple name with
            // .dll appended, a comma and the assembly version.
            AssemblyName name = obj.GetType().Assembly.GetName();
            return obj.GetType().FullName + "\n" + name.Name + ".dll, " + name.Version.ToString();
        }
    }
}
