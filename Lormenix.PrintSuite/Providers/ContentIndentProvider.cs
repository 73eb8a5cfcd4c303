using System.Drawing;
namespace Lormenix.PrintSuite.Providers
{
	/// <summary>
	/// The ContentIndentProvider increases the upper content boundary to indent page content.
	/// </summary>
	[ToolboxBitmap( typeof( ContentIndentProvider ) )]
	public class ContentIndentProvider : AbstractIndentProvider
	{
		public override bool GetBeginFromNewPage()
		{
			return false;
		}

		public override void OnPrintContent( PrintContentEventArgs args )
		{
			int size=GetSize( args );
			args.ContentBounds=new Rectangle(
				args.ContentBounds.Left,
				args.ContentBounds.Top+size,
				args.ContentBounds.Width,
				args.ContentBounds.Height-size
			);
			args.ContinuePrint=ContinuePrint.IsLastPage;
		}
	}
}
