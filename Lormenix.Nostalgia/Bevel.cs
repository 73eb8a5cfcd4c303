/*
 * Control that draws itself as two-tone lines in system button colours over whatever lies behind
 * it. Shape picks which edges are drawn, and Raised swaps the highlight and shadow colours; both
 * setters repaint the control and its parent. Inherited appearance properties are hidden from the
 * property grid because painting uses only Shape, Raised and the control size. About shows version
 * text and opens the about box at design time.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Drawing.Design;
using System.Drawing;

namespace Lormenix.Nostalgia
{
	/// <summary>
	/// Decorative 3d border controls
	/// </summary>
	[ToolboxBitmap("Bevel.bmp")]
	public class Bevel : UserControl
	{
		[Category("Nostalgia"), Description("Version information."), Editor(typeof(AboutEditor), typeof(UITypeEditor))]
		public string About {
			get { return AboutService.GetVersion(this); }
		}

		BevelShape shape;

		[Category("Nostalgia"), Description("Determines the shape of the bevel."), DefaultValue(BevelShape.Box)]
		public BevelShape Shape {
			get { return shape; }
			set {
				shape = value;
				Invalidate();
				// The parent is repainted too, because it shows through wherever the bevel draws
				// nothing.
				if(Parent!=null)Parent.Invalidate();
			}
		}

		bool raised;

		[Description("Determines whether the bevel appears raised or lowered."), Category("Nostalgia"), DefaultValue(false)]
		public bool Raised {
			get { return raised; }
			set {
				raised = value;
				Invalidate();
				if(Parent!=null)Parent.Invalidate();
			}
		}

		[Browsable(false)]
		public new Color BackColor {
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}
		[Browsable(false)]
		public new Image BackgroundImage {
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}
		[Browsable(false)]
		public new ImageLayout BackgroundImageLayout {
			get { return base.BackgroundImageLayout; }
			set { base.BackgroundImageLayout = value; }
		}
		[Browsable(false)]
		public new BorderStyle BorderStyle {
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}
		[Browsable(false)]
		public new Font Font {
			get { return base.Font; }
			set { base.Font = value; }
		}
		[Browsable(false)]
		public new Color ForeColor {
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}
		[Browsable(false)]
		public new RightToLeft RightToLeft {
			get { return base.RightToLeft; }
			set { base.RightToLeft = value; }
		}

		public Bevel()
		{
			// Opaque stops the control from painting its background, so only the lines drawn in
			// OnPaint cover what lies beneath. Mono has no transparent windows, so there the
			// control is not Opaque and paints its parent's background behind the lines instead.
			// Supporting a transparent back colour is what allows BackColor to be set to
			// Color.Transparent.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.Opaque, Type.GetType("Mono.Runtime") == null);
			BackColor = Color.Transparent;
		}
		
		protected override CreateParams CreateParams {
			get {
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x20;
				return cp;
			}
		}

		/// <summary>
		/// Returns the highlight colour when exactly one of RightBottom and Raised is true, and the
		/// shadow colour otherwise. Example: when Raised is false, the top-left edges get shadow
		/// and the bottom-right edges get highlight; setting Raised swaps them.
		/// </summary>
		private Color GetColor(bool RightBottom)
		{
			if (RightBottom ^ Raised) return SystemColors.ButtonHighlight;
			else return SystemColors.ButtonShadow;
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			switch (Shape) {
				case BevelShape.Box:
					using (Pen p = new Pen(GetColor(false))) {
						// The top-left lines stop one pixel short, so the corner pixels belong to
						// the bottom-right pair drawn next.
						e.Graphics.DrawLine(p, 0, 0, Width - 2, 0);
						e.Graphics.DrawLine(p, 0, 0, 0, Height - 2);
					}
					using (Pen p = new Pen(GetColor(true))) {
						e.Graphics.DrawLine(p, Width - 1, Height - 1, Width - 1, 0);
						e.Graphics.DrawLine(p, Width - 1, Height - 1, 0, Height - 1);
					}
					break;
				case BevelShape.Frame:
					// Example with Width 10: the first rectangle covers x 1 to 9 and the shifted
					// one covers x 0 to 8. The second is drawn last, so it wins where they
					// overlap, and the result is a double outline.
					Rectangle rect = new Rectangle(1, 1, Width - 2, Height - 2);
					using (Pen p = new Pen(GetColor(true))) {
						e.Graphics.DrawRectangle(p, rect);
					}
					rect.Offset(-1, -1);
					using (Pen p = new Pen(GetColor(false))) {
						e.Graphics.DrawRectangle(p, rect);
					}
					break;
				case BevelShape.TopLine:
					using (Pen p = new Pen(GetColor(false))) {
						// Each line shape draws two adjacent one-pixel lines, top-left colour
						// first. A control thinner than two pixels clips the second line.
						e.Graphics.DrawLine(p, 0, 0, Width - 1, 0);
					}
					using (Pen p = new Pen(GetColor(true))) {
						e.Graphics.DrawLine(p, 0, 1, Width - 1, 1);
					}
					break;
				case BevelShape.BottomLine:
					using (Pen p = new Pen(GetColor(false))) {
						// Uses the last two rows, so the line stays on the bottom edge whatever
						// the height.
						e.Graphics.DrawLine(p, 0, Height - 2, Width - 1, Height - 2);
					}
					using (Pen p = new Pen(GetColor(true))) {
						e.Graphics.DrawLine(p, 0, Height - 1, Width - 1, Height - 1);
					}
					break;
				case BevelShape.LeftLine:
					using (Pen p = new Pen(GetColor(false))) {
  						e.Graphics.DrawLine(p, 0, 0, 0, Height - 1);
					}
					using (Pen p = new Pen(GetColor(true))) {
						e.Graphics.DrawLine(p, 1, 0, 1, Height - 1);
					}
					break;
				case BevelShape.RightLine:
					using (Pen p = new Pen(GetColor(false))) {
						e.Graphics.DrawLine(p, Width - 2, 0, Width - 2, Height - 1);
					}
					using (Pen p = new Pen(GetColor(true))) {
						e.Graphics.DrawLine(p, Width - 1, 0, Width - 1, Height - 1);
					}
					break;
			}
		}
	}
}
