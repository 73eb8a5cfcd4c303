/*
 * Bundles one grid cell's column, row and span portions with the print position, graphics and page
 * geometry that PrintContentEventArgs already carries. Every constructor sets the same four cell
 * values. They differ only in how the base part is filled: from separate values, from an existing
 * PrintContentEventArgs, or, when copying another CellEventArgs, from a PrintContentEventArgs
 * rebuilt out of that object's inherited properties. The cell values have getters only, so they
 * cannot change once the object is built.
 */
using System.Drawing;

namespace Lormenix.PrintSuite.Providers
{
    public class CellEventArgs : PrintContentEventArgs
    {

        private int column;
        public int Column
        {
            get { return column; }
        }

        private int row;
        public int Row
        {
            get { return row; }
        }

        /// <summary>
        /// Span portions are stored exactly as passed in; no constructor checks their range or
        /// relates them to Column and Row.
        /// </summary>
        private int spanColumnPortion;
        public int SpanColumnPortion
        {
            get { return spanColumnPortion; }
        }

        private int spanRowPortion;
        public int SpanRowPortion
        {
            get { return spanRowPortion; }
        }

        

        public CellEventArgs(int documentsection, int documentpage, int documentprovider, int documentcontent, int sectionpage, int sectionprovider, int sectioncontent, int pageprovider, int pagecontent, int providerpage, int providercontent,
            System.Drawing.Graphics gr, System.Drawing.Region contentregion, System.Drawing.Rectangle contentbounds, System.Drawing.Rectangle marginbounds, System.Drawing.Rectangle pagebounds, System.Drawing.Printing.PageSettings pagesettings,
            int c, int r, int sc, int sr)
            : base(documentsection, documentpage, documentprovider, documentcontent, sectionpage, sectionprovider, sectioncontent, pageprovider, pagecontent, providerpage, providercontent,
            gr, contentregion, contentbounds, marginbounds, pagebounds, pagesettings)
        {
            this.column = c;
            this.row = r;
            this.spanColumnPortion = sc;
            this.spanRowPortion = sr;
        }

        public CellEventArgs(PrintContentEventArgs args, int c, int r, int sc, int sr)
            : base(args)
        {
            this.column = c;
            this.row = r;
            this.spanColumnPortion = sc;
            this.spanRowPortion = sr;
        }

        /// <summary>
        /// Rebuilds the inherited values property by property into a new PrintContentEventArgs and
        /// passes that to the base constructor that takes one, then reads the four cell values from
        /// the source.
        /// </summary>
        public CellEventArgs(CellEventArgs args)
            : base(new PrintContentEventArgs(args.DocumentSection, args.DocumentPage, args.DocumentProvider, args.DocumentContent, args.SectionPage, args.SectionProvider, args.SectionContent, args.PageProvider, args.PageContent, args.ProviderPage, args.ProviderContent, args.Graphics, args.ContentRegion, args.ContentBounds, args.MarginBounds, args.PageBounds, args.PageSettings))
        {
            this.column = args.Column;
            this.row = args.Row;
            this.spanColumnPortion = args.SpanColumnPortion;
            this.spanRowPortion = args.SpanRowPortion;
        }
    }
}
