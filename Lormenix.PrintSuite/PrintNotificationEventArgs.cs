/*
 * Carries position data for print notifications, plus two derived kinds for drawing content and
 * for choosing the next page's settings. The base class records eleven indexes that locate the
 * current item by document, section, print page and provider. PrintContentEventArgs adds the
 * Graphics, region, bounds and page settings for drawing, along with flags a handler sets to skip
 * content, cancel, or say how printing continues. QueryContentPageSettingsEventArgs adds only a
 * settable PageSettings. Copy constructors build a fresh object with the same position and drawing
 * data.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Lormenix.PrintSuite
{
    /// <summary>
    /// Print notification event arguments
    /// </summary>
    public class PrintNotificationEventArgs : EventArgs
    {
        /// <summary>
        /// All eleven index fields are set once in a constructor and exposed only through getters,
        /// so a notification's position cannot change after creation.
        /// </summary>
        private int documentSection;
        /// <summary>
        /// Gets Positive relative document section index
        /// </summary>
        public int DocumentSection { get { return documentSection; } }

        private int documentPage;
        /// <summary>
        /// Gets Positive relative document page index, starts with 0
        /// </summary>
        public int DocumentPage { get { return documentPage; } }

        private int documentProvider;
        /// <summary>
        /// Gets Negative relative document provider index
        /// </summary>
        public int DocumentProvider { get { return documentProvider; } }
        private int documentContent;
        /// <summary>
        /// Gets Negative relative document content index
        /// </summary>
        public int DocumentContent { get { return documentContent; } }

        private int sectionPage;
        /// <summary>
        /// Gets Positive relative section page index
        /// </summary>
        public int SectionPage { get { return sectionPage; } }

        private int sectionProvider;
        /// <summary>
        /// Gets Negative relative section provider index
        /// </summary>
        public int SectionProvider { get { return sectionProvider; } }
        private int sectionContent;
        /// <summary>
        /// Gets Negative relative section content index
        /// </summary>
        public int SectionContent { get { return sectionContent; } }

        private int pageProvider;
        /// <summary>
        /// Gets Negative relative print page provider index
        /// </summary>
        public int PageProvider { get { return pageProvider; } }
        private int pageContent;
        /// <summary>
        /// Gets Negative relative print page content index
        /// </summary>
        public int PageContent { get { return pageContent; } }

        private int providerPage;
        /// <summary>
        /// Gets Positive relative provider page index
        /// </summary>
        public int ProviderPage { get { return providerPage; } }

        private int providerContent;
        /// <summary>
        /// Gets Negative provider page content index
        /// </summary>
        public int ProviderContent { get { return providerContent; } }

        /// <summary>
        /// Parameters follow the property order: document section, page, provider and content;
        /// section page, provider and content; page provider and content; provider page and
        /// content. All are int, so a swapped argument still compiles.
        /// </summary>
        public PrintNotificationEventArgs(int documentsection,int documentpage, int documentprovider, int documentcontent, int sectionpage, int sectionprovider, int sectioncontent, int pageprovider, int pagecontent, int providerpage, int providercontent)
        {
            documentSection = documentsection;
            documentPage = documentpage;
            documentProvider = documentprovider;
            documentContent = documentcontent;
            sectionPage = sectionpage;
            sectionProvider = sectionprovider;
            sectionContent = sectioncontent;
            pageProvider = pageprovider;
            pageContent = pagecontent;
            providerPage = providerpage;
            providerContent = providercontent;
        }

        /// <summary>
        /// Copies every index from args field by field; a null args throws when its first property
        /// is read.
        /// </summary>
        public PrintNotificationEventArgs(PrintNotificationEventArgs args)
        {
            documentSection = args.DocumentSection;
            documentPage = args.DocumentPage;
            documentProvider = args.DocumentProvider;
            documentContent = args.DocumentContent;
            sectionPage = args.SectionPage;
            sectionProvider = args.SectionProvider;
            sectionContent = args.SectionContent;
            pageProvider = args.PageProvider;
            pageContent = args.PageContent;
            providerPage = args.ProviderPage;
            providerContent = args.ProviderContent;
        }
    }

    /// <summary>
    /// Print Content event arguments
    /// </summary>
    public class PrintContentEventArgs : PrintNotificationEventArgs
    {
        /// <summary>
        /// The Graphics is held by reference: these args never create or dispose it, and a copy
        /// made with the copy constructor shares the same instance.
        /// </summary>
        private Graphics graphics;
        /// <summary>
        /// Gets print target graphics
        /// </summary>
        public Graphics Graphics { get { return graphics; } }

        /// <summary>
        /// Region is a reference type, so a handler that modifies the object changes it for every
        /// holder, including copies.
        /// </summary>
        private Region contentRegion;
        /// <summary>
        /// Gets or sets Content page clipping region in Print Document units
        /// </summary>
        public Region ContentRegion { get { return contentRegion; } set { contentRegion = value; } }

        private Rectangle contentBounds;
        /// <summary>
        /// Gets or sets Content page clipping area in Print Document units
        /// </summary>
        public Rectangle ContentBounds { get { return contentBounds; } set { contentBounds = value; } }

        private Rectangle marginBounds;
        /// <summary>
        /// Gets Print Document Margins rectangle in Print Document points
        /// </summary>
        public Rectangle MarginBounds { get { return marginBounds; } }

        private Rectangle pageBounds;
        /// <summary>
        /// Gets Print Document full page rectangle in Points
        /// </summary>
        public Rectangle PageBounds { get { return pageBounds; } }

        private PageSettings pageSettings;
        /// <summary>
        /// Gets or sets page settings for current printing page
        /// </summary>
        public PageSettings PageSettings { get { return pageSettings; } set { pageSettings = value; } }

        /// <summary>
        /// Starts as PrintToFile and no member here changes it, so every instance reports
        /// PrintToFile.
        /// </summary>
        private PrintAction printAction = PrintAction.PrintToFile;

        /// <summary>
        /// Gets print action
        /// </summary>
        public PrintAction PrintAction { get { return printAction; } }
        /// <summary>
        /// Defaults to Finish; a handler sets another value to report how printing should continue.
        /// </summary>
        private ContinuePrint continuePrint = ContinuePrint.Finish;
        /// <summary>
        /// Gets or sets Continue print status
        /// </summary>
        public ContinuePrint ContinuePrint { get { return continuePrint; } set { continuePrint = value; } }

        /// <summary>
        /// Starts false; a handler sets it to mark only the current content as skipped.
        /// </summary>
        private bool skipped;
        /// <summary>
        /// Gets or sets the value indicated current content should be skipped
        /// </summary>
        public bool Skipped { get { return skipped; } set { skipped = value; } }
        /// <summary>
        /// Starts false; a handler sets it to ask for the whole print to stop.
        /// </summary>
        private bool cancel;
        /// <summary>
        /// Gets or sets the value indicating whether printing should be canceled
        /// </summary>
        public bool Cancel { get { return cancel; } set { cancel = value; } }

        public PrintContentEventArgs(int documentsection, int documentpage, int documentprovider, int documentcontent, int sectionpage, int sectionprovider, int sectioncontent, int pageprovider, int pagecontent, int providerpage, int providercontent, Graphics gr, Region contentregion, Rectangle contentbounds, Rectangle marginbounds, Rectangle pagebounds, PageSettings pagesettings)
            : base(documentsection, documentpage, documentprovider, documentcontent, sectionpage, sectionprovider, sectioncontent, pageprovider, pagecontent, providerpage, providercontent)
        {
            graphics = gr;
            contentRegion = contentregion;
            contentBounds = contentbounds ;
            marginBounds = marginbounds;
            pageBounds = pagebounds;
            pageSettings = pagesettings;
        }

        /// <summary>
        /// Copies the position, Graphics, region, bounds and page settings, but not PrintAction,
        /// ContinuePrint, Skipped or Cancel. The copy therefore starts with their defaults:
        /// PrintToFile, Finish, false and false.
        /// </summary>
        public PrintContentEventArgs(PrintContentEventArgs args)
            : base(args.DocumentSection, args.DocumentPage, args.DocumentProvider, args.DocumentContent, args.SectionPage, args.SectionProvider, args.SectionContent, args.PageProvider, args.PageContent, args.ProviderPage, args.ProviderContent)
         {
             graphics = args.Graphics;
             contentRegion = args.ContentRegion;
             contentBounds = args.ContentBounds;
             marginBounds = args.MarginBounds;
             pageBounds = args.PageBounds;
             pageSettings = args.PageSettings;
         }
    }
    /// <summary>
    /// Query Page Settings event arguments
    /// </summary>

    public class QueryContentPageSettingsEventArgs : PrintNotificationEventArgs
    {
        private PageSettings pageSettings;
        /// <summary>
        /// Gets or sets page settings for next printing page, not recommended to use unless printer supports it
        /// </summary>
        public PageSettings PageSettings { get { return pageSettings; } set { pageSettings = value; } }

        /// <summary>
        /// Takes the same eleven indexes in the same order as the base constructor, followed by the
        /// page settings proposed for the next page.
        /// </summary>
        public QueryContentPageSettingsEventArgs(int documentsection, int documentpage, int documentprovider, int documentcontent, int sectionpage, int sectionprovider, int sectioncontent, int pageprovider, int pagecontent, int providerpage, int providercontent, PageSettings pagesettings)
            : base(documentsection, documentpage, documentprovider, documentcontent, sectionpage, sectionprovider, sectioncontent, pageprovider, pagecontent, providerpage, providercontent)
        {
            // Assigned through the property setter, which only stores the value, so the result
            // matches a direct field write.
            PageSettings = pagesettings;
        }
    }
}
