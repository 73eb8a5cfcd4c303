using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
namespace Lormenix.PrintSuite.Providers
{
	/// <summary>
	/// The WatermarkProvider can draw watermark on document pages. Also
	/// it can fit watermark to document area, and has good interpolation options.
	/// </summary>
	[ToolboxBitmap( typeof( WatermarkProvider ) )]
	public class WatermarkProvider : PrintProvider
	{
		/// <summary>
		/// Watermark behaviors.
		/// </summary>
		public enum WatermarkMode
		{
			Clamp,
			Tile,
			Checker,
		}
		
		[Category( "Print Suite" )]
		public Image Image
		{
			get { return image; }
			set
			{
				image=value;
				UpdateWatermark();
			}
		}
		
		[DefaultValue( 10 )]
		[Category( "Print Suite" )]
		public int Opacity
		{
			get { return opacity; }
			set
			{
				if( value<0 ) value=0;
				if( value>100 ) value=100;
				opacity=value;
				UpdateWatermark();
			}
		}
		
		[DefaultValue( 100 )]
		[Category( "Print Suite" )]
        public int Scale
        {
            get { return scale; }
            set
            {
                if (value < 1) value = 1;
                scale = value;
            }
        }

		[Category( "Print Suite" )]
		public Point Offset
		{
			get { return offset; }
			set
			{
				if( value.X<-100 ) value.X=-100;
				if( value.X>100 ) value.X=100;
				if( value.Y<-100 ) value.Y=-100;
				if( value.Y>100 ) value.Y=100;
				offset=value;
			}
		}

		[DefaultValue( WatermarkMode.Clamp )]
		[Category( "Print Suite" )]
		public WatermarkMode Mode
		{
			get { return mode; }
			set { mode=value; }
		}
		
		/// <summary>
		/// Watermark fit area types.
		/// </summary>
		public enum WatermarkArea
		{
			Page,
			Margin,
			Content,
		}
		
		[DefaultValue( WatermarkArea.Page )]
		[Category("Print Suite")]
        public WatermarkArea Area
        {
            get { return area; }
            set { area = value; }
        }
		
		[DefaultValue( ContentAlignment.MiddleCenter )]
		[Category("Print Suite")]
        public ContentAlignment Align
        {
            get { return align; }
            set { align = value; }
        }
		
		[DefaultValue( InterpolationMode.Default )]
		[Category("Print Suite")]
        public InterpolationMode InterpolationMode
        {
            get { return interpolationMode; }
            set { interpolationMode = value; }
        }

		[DefaultValue( SmoothingMode.Default )]
		[Category("Print Suite")]
        public SmoothingMode SmoothingMode
        {
            get { return smoothingMode; }
            set { smoothingMode = value; }
        }
        
        private Image image;
		private Image watermark;
		private int opacity;
        private int scale = 100;
        private Point offset;
		private WatermarkMode mode;
		private WatermarkArea area;
		private ContentAlignment align;
		private InterpolationMode interpolationMode;
        private SmoothingMode smoothingMode;
        
		public WatermarkProvider()
		{
			Opacity=10;
			Scale=100;
			Align=ContentAlignment.MiddleCenter;
			Area=WatermarkArea.Page;
		}
        
		private void UpdateWatermark()
		{
			if( image!=null )
			{
				watermark=new Bitmap( image.Width, image.Height );
				using( Graphics gfx=Graphics.FromImage( watermark ) )
				{
					gfx.InterpolationMode=InterpolationMode;
					gfx.SmoothingMode=SmoothingMode;
					ColorMatrix matrix=new ColorMatrix();
					matrix.Matrix33=opacity/100f;
					ImageAttributes attributes=new ImageAttributes();
					attributes.SetColorMatrix( matrix );
					gfx.DrawImage(
						image,
						new Rectangle( 0, 0, image.Width, image.Height ),
						0, 0, image.Width, image.Height,
						GraphicsUnit.Pixel,
						attributes
					);
				}
			}
			else
			{
				watermark=null;
			}
		}
		
		private Rectangle AreaRect( PrintContentEventArgs args )
		{
			switch( Area )
			{
				case WatermarkArea.Page: return args.PageBounds;
				case WatermarkArea.Margin: return args.MarginBounds;
				default: return args.ContentBounds;
			}
		}
		
		public override void OnPrintContent( PrintContentEventArgs args )
		{
			if( watermark!=null )
			{
				args.Graphics.InterpolationMode=InterpolationMode;
				args.Graphics.SmoothingMode=SmoothingMode;
				Rectangle area=AreaRect( args );
				
				switch( Mode )
				{
					case WatermarkMode.Clamp:
					{
						Rectangle rect=Service.AlignRect( args,
							area,
							Service.FitRect( args, watermark, area, Scale ),
							Offset,
							Align
						);
						args.Graphics.DrawImage( watermark, rect );
						break;
					}
				
					case WatermarkMode.Tile:
					{
						Rectangle rect=Service.FitRect( args, watermark, area, Scale );
						using( Bitmap bitmap=new Bitmap( rect.Width, rect.Height ) )
						{
							using( Graphics gfx=Graphics.FromImage( bitmap ) )
							{
								gfx.InterpolationMode=InterpolationMode;
								gfx.SmoothingMode=SmoothingMode;
								gfx.DrawImage( watermark, rect );
							}
							using( TextureBrush brush=new TextureBrush( bitmap ) )
							{
								args.Graphics.FillRectangle( brush, area );
							}
						}
						break;
					}
				
					case WatermarkMode.Checker:
					{
						Rectangle rect=Service.FitRect( args, watermark, area, Scale );
						using( Bitmap bitmap=new Bitmap( rect.Width*2, rect.Height*2 ) )
						{
							using( Graphics gfx=Graphics.FromImage( bitmap ) )
							{
								gfx.InterpolationMode=InterpolationMode;
								gfx.SmoothingMode=SmoothingMode;
								gfx.DrawImage( watermark, rect );
								rect.Offset( rect.Width, rect.Height );
								gfx.DrawImage( watermark, rect );
							}
							using( TextureBrush brush=new TextureBrush( bitmap ) )
							{
								args.Graphics.FillRectangle( brush, area );
							}
						}
						break;
					}
				}
			}
		}
	}
}
