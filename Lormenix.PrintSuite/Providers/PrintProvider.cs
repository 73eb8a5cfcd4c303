using System.ComponentModel;
using System.Drawing;

namespace Lormenix.PrintSuite
{
    public delegate void PrintNotificationEventHandler(object sender, PrintNotificationEventArgs e);
    public delegate void PrintContentEventHandler(object sender, PrintContentEventArgs e);
    public delegate void QueryContentPageSettingsEventHandler(object sender, QueryContentPageSettingsEventArgs e);
}

namespace Lormenix.PrintSuite.Providers
{
    /// <summary>
    /// Base of all providers. The document designer calls the Call methods; each raises its event
    /// when it is handled, else calls the virtual On method.
    /// </summary>
    [ToolboxBitmap(typeof(PrintProvider))]
    [LicenseProvider(typeof(PrintSuiteLP))]
    public class PrintProvider : Component
    {
        public PrintProvider()
        {
            LicenseManager.Validate(GetType());
        }

        [Category("Print Suite")]
        public event PrintNotificationEventHandler BeginPrintProvider;
        [Category("Print Suite")]
        public event PrintNotificationEventHandler EndPrintProvider;
        [Category("Print Suite")]
        public event PrintNotificationEventHandler BeginPrintContent;
        [Category("Print Suite")]
        public event PrintNotificationEventHandler EndPrintContent;
        [Category("Print Suite")]
        public event PrintNotificationEventHandler BeginPrintPage;
        [Category("Print Suite")]
        public event PrintNotificationEventHandler EndPrintPage;
        [Category("Print Suite")]
        public event PrintContentEventHandler PrintContent;
        [Category("Print Suite")]
        public event QueryContentPageSettingsEventHandler QueryPageSettings;

        public void CallBeginPrintProvider(PrintNotificationEventArgs args)
        {
            if (BeginPrintProvider != null)
                BeginPrintProvider(this, args);
            else
                OnBeginPrintProvider(args);
        }
        public void CallEndPrintProvider(PrintNotificationEventArgs args)
        {
            if (EndPrintProvider != null)
                EndPrintProvider(this, args);
            else
                OnEndPrintProvider(args);
        }
        public void CallBeginPrintContent(PrintNotificationEventArgs args)
        {
            if (BeginPrintContent != null)
                BeginPrintContent(this, args);
            else
                OnBeginPrintContent(args);
        }
        public void CallEndPrintContent(PrintNotificationEventArgs args)
        {
            if (EndPrintContent != null)
                EndPrintContent(this, args);
            else
                OnEndPrintContent(args);
        }
        public void CallBeginPrintPage(PrintNotificationEventArgs args)
        {
            if (BeginPrintPage != null)
                BeginPrintPage(this, args);
            else
                OnBeginPrintPage(args);
        }
        public void CallEndPrintPage(PrintNotificationEventArgs args)
        {
            if (EndPrintPage != null)
                EndPrintPage(this, args);
            else
                OnEndPrintPage(args);
        }
        public void CallPrintContent(PrintContentEventArgs args)
        {
            if (PrintContent != null)
                PrintContent(this, args);
            else
                OnPrintContent(args);
        }
        public void CallQueryPageSettings(QueryContentPageSettingsEventArgs args)
        {
            if (QueryPageSettings != null)
                QueryPageSettings(this, args);
            else
                OnQueryPageSettings(args);
        }

        public virtual void OnBeginPrintProvider(PrintNotificationEventArgs args)
        { }
        public virtual void OnEndPrintProvider(PrintNotificationEventArgs args)
        { }
        public virtual void OnBeginPrintContent(PrintNotificationEventArgs args)
        { }
        public virtual void OnEndPrintContent(PrintNotificationEventArgs args)
        { }
        public virtual void OnBeginPrintPage(PrintNotificationEventArgs args)
        { }
        public virtual void OnEndPrintPage(PrintNotificationEventArgs args)
        { }
        public virtual void OnPrintContent(PrintContentEventArgs args)
        { }
        public virtual void OnQueryPageSettings(QueryContentPageSettingsEventArgs args)
        { }
    }
}
