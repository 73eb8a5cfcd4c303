using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lormenix.PrintSuite.Providers;

namespace Lormenix.PrintSuite.Designer
{
    /// <summary>
    /// Prints and previews a Document: the sections in order, each from a new page. On every page
    /// the section's page providers run first and may shrink the content bounds; the content
    /// providers then flow one after another through the bounds left, as ContinuePrint asks.
    /// </summary>
    [LicenseProvider(typeof(PrintSuiteLP))]
    public class DocumentDesigner : Component
    {
        private PrintDocument printDocument = new PrintDocument();

        public DocumentDesigner()
        {
            LicenseManager.Validate(GetType());
            printDocument.BeginPrint += new PrintEventHandler(BeginPrint);
            printDocument.QueryPageSettings += new QueryPageSettingsEventHandler(QueryPageSettings);
            printDocument.PrintPage += new PrintPageEventHandler(PrintPage);
            printDocument.EndPrint += new PrintEventHandler(EndPrint);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                printDocument.Dispose();
            base.Dispose(disposing);
        }

        private Document document = new Document();
        [Category("Print Suite")]
        [Editor(typeof(DocumentEditor), typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Document Document
        {
            get { return document; }
            set { document = value; }
        }

        private PrintPreviewControl preview;
        /// <summary>
        /// The preview control that shows this document.
        /// </summary>
        [Category("Print Suite")]
        public PrintPreviewControl Preview
        {
            get { return preview; }
            set
            {
                preview = value;
                if (preview != null)
                    preview.Document = printDocument;
            }
        }

        private DraftPrint draftPrint = DraftPrint.None;
        /// <summary>
        /// Puts n by n document pages on one sheet; the joined preview is redone.
        /// </summary>
        [Category("Print Suite")]
        [DefaultValue(DraftPrint.None)]
        public DraftPrint DraftPrint
        {
            get { return draftPrint; }
            set
            {
                draftPrint = value;
                if (preview != null)
                    preview.InvalidatePreview();
            }
        }

        private int pageCount;
        /// <summary>
        /// Sheets made by the last run.
        /// </summary>
        [Browsable(false)]
        public int PageCount
        {
            get { return pageCount; }
        }

        /// <summary>
        /// Raised when a run has ended.
        /// </summary>
        [Category("Print Suite")]
        public event EventHandler DocumentUpdated;

        /// <summary>
        /// Prints to the printer.
        /// </summary>
        public void Print()
        {
            Run(new PrintControllerWithStatusDialog(new StandardPrintController()), printDocument.Print);
        }

        /// <summary>
        /// Runs with the given controller on the document, then gives the document back the one it
        /// had. Mono's preview controls keep a status dialog controller found on the document, so
        /// the joined preview's controller must not be seen by a print or another preview, and
        /// must be there again after them.
        /// </summary>
        private void Run(PrintController controller, Action run)
        {
            PrintController found = printDocument.PrintController;
            printDocument.PrintController = controller;
            try
            {
                run();
            }
            finally
            {
                printDocument.PrintController = found;
            }
        }

        public DialogResult PrintDialog()
        {
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = printDocument;
                dialog.UseEXDialog = true;
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                    Print();
                return result;
            }
        }

        public DialogResult PageSetupDialog()
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = printDocument;
                return dialog.ShowDialog();
            }
        }

        public void PreviewDialog()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = printDocument;
                Run(new StandardPrintController(), () => dialog.ShowDialog());
            }
        }

        #region Engine
        private int section, content, documentPage, sectionPage, documentContent, sectionContent, documentProvider, sheets;
        private bool contentBegun;
        private int[] providerPage, providerContent;

        private DocumentSection Section
        {
            get { return Document.Sections[section]; }
        }

        private PrintProvider Provider(int index)
        {
            return index < Section.Page.Count ? Section.Page[index] : Section.Content[index - Section.Page.Count];
        }

        private PrintNotificationEventArgs Notification(int index, int pageProvider, int pageContent)
        {
            return new PrintNotificationEventArgs(section, documentPage, documentProvider + index, documentContent,
                sectionPage, index, sectionContent, pageProvider, pageContent, providerPage[index], providerContent[index]);
        }

        private void BeginSection()
        {
            if (section >= Document.Sections.Count)
                return;
            int count = Section.Page.Count + Section.Content.Count;
            providerPage = new int[count];
            providerContent = new int[count];
            sectionPage = sectionContent = content = 0;
            contentBegun = false;
            for (int i = 0; i < count; i++)
                Provider(i).CallBeginPrintProvider(Notification(i, 0, 0));
        }

        private void EndSection()
        {
            for (int i = 0; i < providerPage.Length; i++)
                Provider(i).CallEndPrintProvider(Notification(i, 0, 0));
            documentProvider += providerPage.Length;
            section++;
            BeginSection();
        }

        /// <summary>
        /// Calls the provider's PrintContent, again while it asks to Repeat, and counts the calls.
        /// </summary>
        private PrintContentEventArgs PrintContent(int index, int pageProvider, ref int pageContent, Graphics graphics, Rectangle bounds, Rectangle margin, Rectangle page, PageSettings settings)
        {
            PrintContentEventArgs args;
            do
            {
                args = new PrintContentEventArgs(section, documentPage, documentProvider + index, documentContent,
                    sectionPage, index, sectionContent, pageProvider, pageContent, providerPage[index], providerContent[index],
                    graphics, new Region(bounds), bounds, margin, page, settings);
                Provider(index).CallPrintContent(args);
                documentContent++;
                sectionContent++;
                providerContent[index]++;
                if (!args.Skipped && index >= Section.Page.Count)
                    pageContent++;
                bounds = args.ContentBounds;
            }
            while (args.ContinuePrint == ContinuePrint.Repeat && !args.Cancel);
            return args;
        }

        /// <summary>
        /// Prints one document page; returns whether more pages follow.
        /// </summary>
        private bool PrintDocumentPage(Graphics graphics, Rectangle margin, Rectangle page, PageSettings settings, ref bool cancel)
        {
            if (section >= Document.Sections.Count)
                return false;
            Rectangle bounds = margin;
            int pageProviders = Section.Page.Count, printedProviders = 0, pageContent = 0;
            for (int i = 0; i < pageProviders && !cancel; i++)
            {
                Provider(i).CallBeginPrintPage(Notification(i, 0, 0));
                PrintContentEventArgs args = PrintContent(i, 0, ref pageContent, graphics, bounds, margin, page, settings);
                bounds = args.ContentBounds;
                cancel = args.Cancel;
                Provider(i).CallEndPrintPage(Notification(i, 0, 0));
                providerPage[i]++;
            }
            bool nextPage = false;
            while (content < Section.Content.Count && !nextPage && !cancel)
            {
                int i = pageProviders + content, before = pageContent;
                if (!contentBegun)
                    Provider(i).CallBeginPrintContent(Notification(i, printedProviders, pageContent));
                contentBegun = true;
                Provider(i).CallBeginPrintPage(Notification(i, printedProviders, pageContent));
                PrintContentEventArgs args = PrintContent(i, printedProviders, ref pageContent, graphics, bounds, margin, page, settings);
                cancel = args.Cancel;
                nextPage = args.ContinuePrint == ContinuePrint.NextPage;
                Provider(i).CallEndPrintPage(Notification(i, printedProviders, pageContent));
                providerPage[i]++;
                if (pageContent > before)
                    printedProviders++;
                if (!nextPage)
                {
                    bounds = args.ContentBounds;
                    Provider(i).CallEndPrintContent(Notification(i, printedProviders, pageContent));
                    contentBegun = false;
                    content++;
                }
            }
            sectionPage++;
            documentPage++;
            if (!nextPage && !cancel)
                EndSection();
            return !cancel && section < Document.Sections.Count;
        }

        private void BeginPrint(object sender, PrintEventArgs e)
        {
            section = documentPage = documentContent = documentProvider = sheets = 0;
            BeginSection();
        }

        private void QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            if (section >= Document.Sections.Count)
                return;
            for (int i = 0; i < providerPage.Length; i++)
            {
                QueryContentPageSettingsEventArgs args = new QueryContentPageSettingsEventArgs(section, documentPage,
                    documentProvider + i, documentContent, sectionPage, i, sectionContent, 0, 0, providerPage[i], providerContent[i], e.PageSettings);
                Provider(i).CallQueryPageSettings(args);
                e.PageSettings = args.PageSettings;
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            int n = (int)DraftPrint;
            bool cancel = false, more = true;
            for (int k = 0; k < n * n && more && !cancel; k++)
            {
                GraphicsState state = e.Graphics.Save();
                e.Graphics.TranslateTransform(e.PageBounds.Width * (k % n) / (float)n, e.PageBounds.Height * (k / n) / (float)n);
                e.Graphics.ScaleTransform(1f / n, 1f / n);
                e.Graphics.SetClip(e.PageBounds);
                more = PrintDocumentPage(e.Graphics, e.MarginBounds, e.PageBounds, e.PageSettings, ref cancel);
                e.Graphics.Restore(state);
            }
            sheets++;
            e.Cancel = cancel;
            e.HasMorePages = more && !cancel;
        }

        private void EndPrint(object sender, PrintEventArgs e)
        {
            pageCount = sheets;
            // Handlers may pump messages, as the status bar does. While a preview is joined they
            // run after the run, so that a pending paint cannot start a preview again inside it.
            if (preview != null && preview.IsHandleCreated)
                preview.BeginInvoke(new MethodInvoker(RaiseDocumentUpdated));
            else
                RaiseDocumentUpdated();
        }

        private void RaiseDocumentUpdated()
        {
            if (DocumentUpdated != null)
                DocumentUpdated(this, EventArgs.Empty);
        }
        #endregion
    }
}
