/*
 * Prints a string supplied by a subclass through GetText, spreading it across as many pages as
 * needed. Each OnPrintContent call grows a chunk from lastPos in 64-character steps until its
 * measured height reaches the content height or the text ends. It then trims the chunk one
 * character at a time until it fits, optionally cuts it at a form feed, and backs up to a word
 * boundary. It draws the chunk, moves the top of ContentBounds down by its height and sets
 * ContinuePrint. currentPos and lastPos persist between calls, and OnBeginPrintProvider must reset
 * them before the first page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Lormenix.PrintSuite.Providers
{
    public abstract class AbstractTextProvider : ContentProvider
    {
        /// <summary>
        /// lastPos is the index of the first unprinted character; currentPos is the candidate end
        /// of the chunk being fitted on this page.
        /// </summary>
        private int currentPos = 0;
        private int lastPos = 0;
        /// <summary>
        /// Step by which the chunk grows. A smaller value needs more MeasureString calls but fewer
        /// single-character trims afterwards.
        /// </summary>
        const int blockSize = 64;

        #region Properties
        Color foreColor;
        [Category("Print Suite")]
        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }
        Font font;
        Font defaultFont;
        [Category("Print Suite")]
        public Font Font
        {
            get { return font; }
            set { font = value; }
        }
        bool wordWrap;
        [Category("Print Suite")]
        [DefaultValue(false)]
        public bool WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; }
        }
        bool pageBreak;
        [Category("Print Suite")]
        [DefaultValue(false)]
        public bool PageBreak
        {
            get { return pageBreak; }
            set { pageBreak = value; }
        }
        HorizontalAlignment align;
        [Category("Print Suite")]
        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment Align
        {
            get { return align; }
            set { align = value; }
        } 
        #endregion

        public AbstractTextProvider()
        {
            ForeColor = Color.Black;
            // defaultFont keeps this constructor-made font so the finalizer disposes it, even if
            // Font is later replaced.
            Font = defaultFont = new Font("Arial", 12);
        }

        ~AbstractTextProvider()
        {
            defaultFont.Dispose();
        }

        public override void OnBeginPrintProvider(PrintNotificationEventArgs args)
        {
            lastPos = 0;
            currentPos = 0;
        }

        protected abstract string GetText();

        private bool IsSeparator(char c)
        {
            switch (c)
            {
                case ' ':
                case '\n':
                case '\r':
                case '\f':
                case '\t':
                    return true;
                default:
                    return false;
            }
        }

        public override void OnPrintContent(PrintContentEventArgs args)
        {
            string text = GetText();
            SizeF sz;
            StringFormat sf = new StringFormat();

            switch (Align)
            {
                case HorizontalAlignment.Center:
                    sf.Alignment = StringAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    sf.Alignment = StringAlignment.Far;
                    break;
                default:
                    break;
            }

            // Without NoWrap, MeasureString wraps at the content width, so the measured height
            // grows with the number of wrapped lines.
            if (!WordWrap)
                sf.FormatFlags = StringFormatFlags.NoWrap;
            // Local flag, separate from the PageBreak property, that is set when this page's chunk
            // ends at a form feed.
            bool pageBreak = false;

            if (text != null && text != string.Empty)
            {
                // With 150 characters and lastPos 0, currentPos becomes 64, then 128, then 150,
                // unless the height fills the bounds first.
                do
                {                    
                    currentPos += blockSize;
                    if (currentPos > text.Length)
                        currentPos = text.Length;

                    sz = args.Graphics.MeasureString(text.Substring(lastPos, currentPos - lastPos),
                        Font, args.ContentBounds.Width, sf);
                } while (sz.Height < args.ContentBounds.Height && currentPos < text.Length);

                // The grown end is kept as a fallback for when no word boundary is found.
                int blockEnd = currentPos;
                
                // Trims one character at a time until the chunk fits or becomes empty.
                if (sz.Height > args.ContentBounds.Height)
                do
                {
                    currentPos--;
                    sz = args.Graphics.MeasureString(text.Substring(lastPos, currentPos - lastPos),
                        Font, args.ContentBounds.Width, sf);
                } while (sz.Height > args.ContentBounds.Height && currentPos > lastPos);

                if (PageBreak)
                {
                    // pos is relative to the chunk. With lastPos 100 and a form feed at chunk
                    // index 5, currentPos becomes 106, so the next page starts after the form
                    // feed.
                    int pos = text.Substring(lastPos, currentPos - lastPos).IndexOf('\f');
                    if (pos > -1)
                    {
                        currentPos = pos + lastPos + 1;
                        pageBreak = true;
                    }
                }

                // currentPos stays at or above lastPos, so it is zero only when nothing fits on
                // the very first page; a new page is then requested without drawing.
                if (currentPos > 0)
                {
                    // If the cut falls inside a word, back up to just after the previous separator
                    // so that the word moves to the next page whole.
                    if (currentPos < text.Length && !IsSeparator(text[currentPos]))
                    {
                        while (currentPos > lastPos && !IsSeparator(text[currentPos - 1]))
                            currentPos--;
                    }
                    // If the chunk has no separator, the untrimmed grown end is used so that
                    // printing still advances.
                    if (currentPos <= lastPos)
                        currentPos = blockEnd;

                    int end = currentPos;
                    // Excludes the form feed itself from the drawn text.
                    if (pageBreak)
                        end--;

                    using (Brush b = new SolidBrush(ForeColor))
                        args.Graphics.DrawString(text.Substring(lastPos, end - lastPos), Font, b, args.ContentBounds, sf);
                    lastPos = currentPos;

                    // Later content on the same page starts below the drawn text.
                    Rectangle r = args.ContentBounds;
                    args.ContentBounds = new Rectangle(r.Left, r.Top + Convert.ToInt32(sz.Height),
                        r.Right - r.Left, r.Bottom - r.Top - Convert.ToInt32(sz.Height));

                    if (currentPos >= text.Length)
                        args.ContinuePrint = ContinuePrint.NoMoreContent;
                    else
                        args.ContinuePrint = ContinuePrint.NewPage;
                }
                else
                    args.ContinuePrint = ContinuePrint.NewPage;
            }
            else
            {
                args.ContinuePrint = ContinuePrint.NoMoreContent;
                args.Skipped = true;
            }
            sf.Dispose();
        }
    }
}
