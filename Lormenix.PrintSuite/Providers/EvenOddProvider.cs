using System.ComponentModel;
using System.Drawing;
namespace Lormenix.PrintSuite.Providers
{
	/// <summary>
	/// The EvenOddProvider can use different providers for even and odd pages.
	/// </summary>
	[ToolboxBitmap( typeof( EvenOddProvider ) )]
	public class EvenOddProvider : PrintProvider
	{
		[Category( "Print Suite" )]
		public PrintProvider ProviderEven
		{
			get { return providerEven; }
			set { providerEven=value; }
		}
		
		[Category( "Print Suite" )]
		public PrintProvider ProviderOdd
		{
			get { return providerOdd; }
			set { providerOdd=value; }
		}
		
		[DefaultValue( NumberSource.Section )]
		[Category( "Print Suite" )]
        public NumberSource NumberSource
        {
            get { return numberSource; }
            set { numberSource = value; }
		}
		
		[Category( "Print Suite" )]
		[DefaultValue( 1 )]
        public int NumberCorrection
        {
            get { return numberCorrection; }
            set { numberCorrection = value; }
        }

		private PrintProvider providerEven;
		private PrintProvider providerOdd;
		private NumberSource numberSource;
		private int numberCorrection;

		public EvenOddProvider()
		{
			this.NumberSource=NumberSource.Section;
			NumberCorrection=1;
		}
		
		private PrintNotificationEventArgs CreateArgs( PrintNotificationEventArgs args )
		{
			return new PrintNotificationEventArgs(
				args.DocumentSection,
				args.DocumentPage,
				args.DocumentProvider,
				args.DocumentContent,
				args.SectionPage,
				args.SectionProvider,
				args.SectionContent,
				args.PageProvider,
				args.PageContent,
				args.ProviderPage/2,
				args.ProviderContent/2
			);
		}

		protected virtual int GetPageNumber( PrintNotificationEventArgs args )
		{
			int pageNumber;
			switch( NumberSource )
			{
			case NumberSource.Document:
				pageNumber=args.DocumentPage;
				break;
			default:
				pageNumber=args.SectionPage;
				break;
			}
			pageNumber+=NumberCorrection;
			return pageNumber;
		}

		protected virtual PrintProvider GetProvider( PrintNotificationEventArgs args )
		{
			int pageNumber=GetPageNumber( args );
			if( pageNumber%2==0 ) return ProviderEven;
			else return ProviderOdd;
		}
		
		public override void OnQueryPageSettings( QueryContentPageSettingsEventArgs args )
		{
			base.OnQueryPageSettings( args );
			QueryContentPageSettingsEventArgs a=new QueryContentPageSettingsEventArgs(
				args.DocumentSection,
				args.DocumentPage,
				args.DocumentProvider,
				args.DocumentContent,
				args.SectionPage,
				args.SectionProvider,
				args.SectionContent,
				args.PageProvider,
				args.PageContent,
				args.ProviderPage/2,
				args.ProviderContent/2,
				args.PageSettings
			);
			PrintProvider provider=GetProvider( args );
			if( provider!=null )
			{
				provider.CallQueryPageSettings( a );
			}
		}
		
		public override void OnBeginPrintProvider( PrintNotificationEventArgs args )
		{
			base.OnBeginPrintProvider( args );
			PrintNotificationEventArgs a=CreateArgs( args );

			if( ProviderEven!=null ) ProviderEven.CallBeginPrintProvider( a );
			if( ProviderOdd!=null ) ProviderOdd.CallBeginPrintProvider( a );
		}

		public override void OnBeginPrintContent( PrintNotificationEventArgs args )
		{
			base.OnBeginPrintContent( args );
			PrintNotificationEventArgs a=CreateArgs( args );

			if( ProviderEven!=null ) ProviderEven.CallBeginPrintContent( a );
			if( ProviderOdd!=null ) ProviderOdd.CallBeginPrintContent( a );
		}

		public override void OnPrintContent( PrintContentEventArgs args )
		{
			if( args.PageProvider>0 ) args.ContinuePrint=ContinuePrint.NextPage;
			else
			{
				PrintProvider provider=GetProvider( args );
				PrintContentEventArgs a=new PrintContentEventArgs(
					args.DocumentSection,
					args.DocumentPage,
					args.DocumentProvider,
					args.DocumentContent,
					args.SectionPage,
					args.SectionProvider,
					args.SectionContent,
					args.PageProvider,
					args.PageContent,
					args.ProviderPage/2,
					args.ProviderContent/2,
					args.Graphics,
					args.ContentRegion,
					args.ContentBounds,
					args.MarginBounds,
					args.PageBounds,
					args.PageSettings
				);
				
				provider.CallBeginPrintPage( a );
				ContinuePrint pr;
				do
				{
					provider.CallPrintContent( a );
					pr=a.ContinuePrint;
				}
				while( pr==ContinuePrint.Repeat );
				args.Skipped=a.Skipped;
				args.Cancel=a.Cancel;
				provider.CallEndPrintPage( a );
				
				if( pr==ContinuePrint.IsLastPage ) args.ContinuePrint=ContinuePrint.IsLastPage;
				else args.ContinuePrint=ContinuePrint.NextPage;
			}
		}

		public override void OnEndPrintContent( PrintNotificationEventArgs args )
		{
			base.OnEndPrintContent( args );
			PrintNotificationEventArgs a=CreateArgs( args );

			if( ProviderEven!=null ) ProviderEven.CallEndPrintContent( a );
			if( ProviderOdd!=null ) ProviderOdd.CallEndPrintContent( a );
		}
		
		public override void OnEndPrintProvider( PrintNotificationEventArgs args )
		{
			base.OnEndPrintProvider( args );
			PrintNotificationEventArgs a=CreateArgs( args );

			if( ProviderEven!=null ) ProviderEven.CallEndPrintProvider( a );
			if( ProviderOdd!=null ) ProviderOdd.CallEndPrintProvider( a );
		}
	}
}
