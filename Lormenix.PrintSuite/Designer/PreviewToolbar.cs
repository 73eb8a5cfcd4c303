/*
 * Provides a ToolStrip that drives the PrintPreviewControl reached through an assigned
 * DocumentDesigner, with buttons for printing, dialogs, zoom, multi-page layout, draft mode and
 * page navigation. The constructor builds every item and wires its click handler. Assigning
 * DocumentDesigner, or calling EndInit when inside BeginInit/EndInit, subscribes to the designer's
 * DocumentUpdated and the preview's StartPageChanged events. Each handler changes the preview or
 * designer, then UpdateCheckmarks ticks the chosen menu entry, UpdateStatusBar refreshes a linked
 * status bar and UpdateButtons recomputes which buttons are enabled. The "Custom" entries of the
 * zoom and mode menus keep their first caption in originalZoomText/originalModeText and append the
 * current value, for example "Custom (120%)".
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Lormenix.PrintSuite.Designer
{
#region PreviewToolbar

	/// <summary>
	/// Panel with standard print buttons for PrintPreviewControl.
	/// </summary>
	[ToolboxBitmap(typeof(PreviewToolbar))]
	public class PreviewToolbar : ToolStrip, ISupportInitialize
	{
		/// <summary>
		/// Set by BeginInit and cleared at the end of EndInit; while true, the DocumentDesigner
		/// setter defers AssignEvents to EndInit.
		/// </summary>
		private bool initializing;
		/// <summary>
		/// Created in InitializeComponent; the ImageIndex values set in the constructor index into
		/// its images.
		/// </summary>
		private ImageList PreviewToolbarImageList;

		/// <summary>
		/// Preset zoom percentages. Enum.GetValues returns them in ascending order, and the
		/// zoom-in/zoom-out stepping and the bounds in UpdateButtons (first 10, last 500) depend on
		/// that order.
		/// </summary>
		private enum Scales:int
		{
			P10 = 10, P25 = 25, P33 = 33, P50 = 50, P75 = 75, P100 = 100,
			P150 = 150, P200 = 200, P300 = 300, P500 = 500
		}

		/// <summary>
		/// Creates a new instance of PreviewToolbar object.
		/// </summary>
		public PreviewToolbar()
		{
			// Must run first, because it creates the image list assigned on the next line.
			InitializeComponent();
			this.ImageList = this.PreviewToolbarImageList;

			this.Buttons.Print.Text = "Print";
			this.Buttons.Print.ImageIndex = 0;
			this.Buttons.Print.Click += new EventHandler(this.PrintClick);
			this.Items.Add(this.Buttons.Print);

			this.Buttons.PrintDialog.Text = "Print...";
			this.Buttons.PrintDialog.ImageIndex = 1;
			this.Buttons.PrintDialog.Click += new EventHandler(this.PrintDialogClick);
			this.Items.Add(this.Buttons.PrintDialog);

			this.Buttons.PageSetupDialog.Text = "Page";
			this.Buttons.PageSetupDialog.ImageIndex = 2;
			this.Buttons.PageSetupDialog.Click += new EventHandler(this.PageSetupDialogClick);
			this.Items.Add(this.Buttons.PageSetupDialog);

			this.Buttons.PreviewDialog.Text = "Preview";
			this.Buttons.PreviewDialog.ImageIndex = 3;
			this.Buttons.PreviewDialog.Click += new EventHandler(this.PreviewDialogClick);
			this.Items.Add(this.Buttons.PreviewDialog);

			this.Buttons.ZoomOut.Text = "Zoom out";
			this.Buttons.ZoomOut.ImageIndex = 15;
			this.Buttons.ZoomOut.Click += new EventHandler(this.ZoomOutClick);
			this.Items.Add(this.Buttons.ZoomOut);

			this.Buttons.Zoom.Text = "Zoom";
			this.Buttons.Zoom.ImageIndex = 4;
			ToolStripMenuItem item;
			// Auto zoom is entry 0 of the zoom menu, and GetZoom ticks it by that index.
			item = this.Buttons.Zoom.DropDownItems.Add("Auto zoom") as ToolStripMenuItem;
			if (item != null)
			{
				item.Click += new EventHandler(this.AutoClick);
				item.Checked = true;
			}

			// Each preset shows "N%" and stores N as a string Tag; ZoomClick parses it and GetZoom
			// compares it with the current zoom.
			foreach (Scales scale in Enum.GetValues(typeof(Scales)))
			{
				item = this.Buttons.Zoom.DropDownItems.Add(
					((int)scale).ToString() + '%') as ToolStripMenuItem;
				if (item != null)
				{
					item.Tag = ((int)scale).ToString();
					item.Click += new EventHandler(this.ZoomClick);
				}
			}

			// Added last, so GetZoom's fallback at index Count - 1 lands on this entry.
			this.customZoom = this.Buttons.Zoom.DropDownItems.Add(
				"Custom") as ToolStripMenuItem;
			this.customZoom.Click += new EventHandler(this.CustomZoomClick);

			this.Items.Add(this.Buttons.Zoom);

			this.Buttons.ZoomIn.Text = "Zoom in";
			this.Buttons.ZoomIn.ImageIndex = 16;
			this.Buttons.ZoomIn.Click += new EventHandler(this.ZoomInClick);
			this.Items.Add(this.Buttons.ZoomIn);

			this.Buttons.Mode.Text = "Mode";
			this.Buttons.Mode.ImageIndex = 5;
			// Mode menu layout: index 0 is 1 page, indices 1 to 7 are 2, 3, 4, 6, 8, 9 and 10
			// pages, and index 8 is Custom. EndInit's switch and ModeClick's tags depend on this
			// order.
			item = this.Buttons.Mode.DropDownItems.Add("1 page") as ToolStripMenuItem;
			if (item != null)
			{
				item.ImageIndex = 5;
				item.Tag = "1";
				item.Click += new EventHandler(this.ModeClick);
				item.Checked = true;
			}

			int i;
			// Counts 5 and 7 are skipped; ModeClick maps only the remaining counts to a
			// columns-by-rows grid.
			for (i = 2; i <= 10; i++)
				if (i != 5 && i != 7)
				{
					item = this.Buttons.Mode.DropDownItems.Add(
						i.ToString() + " pages") as ToolStripMenuItem;
					if (item != null)
					{
						item.ImageIndex = i + 4;
						item.Tag = i.ToString();
						item.Click += new EventHandler(this.ModeClick);
					}
				}

			this.customMode = this.Buttons.Mode.DropDownItems.Add(
				"Custom") as ToolStripMenuItem;
			this.customMode.Click += new EventHandler(this.CustomModeClick);

			this.Items.Add(this.Buttons.Mode);
			this.Buttons.Draft.Text = "Draft";
			this.Buttons.Draft.ImageIndex = 14;

			// "Off" carries DraftPrint.None's integer as its Tag so that EndInit can match it in
			// the same way as the other draft entries.
			item = this.Buttons.Draft.DropDownItems.Add("Off") as ToolStripMenuItem;
			if (item != null)
			{
				item.Click += new EventHandler(this.DraftNoneClick);
				item.Tag = ((int)DraftPrint.None).ToString();
				item.Checked = true;
			}
			// The remaining draft values are listed in enum order, each with its integer as a
			// string Tag that DraftClick converts back.
			foreach(DraftPrint draft in Enum.GetValues(typeof(DraftPrint)))
			{
				if (draft != DraftPrint.None)
				{
					item = this.Buttons.Draft.DropDownItems.Add(draft.ToString()) as ToolStripMenuItem;
					if(item != null)
					{
						item.Tag = ((int)draft).ToString();
						item.Click += new EventHandler(this.DraftClick);
					}
				}
			}
			this.Items.Add(this.Buttons.Draft);

			this.Buttons.First.Text = "First";
			this.Buttons.First.ImageIndex = 10;
			this.Buttons.First.Click += new EventHandler(this.FirstClick);
			this.Items.Add(this.Buttons.First);

			this.Buttons.Prev.Text = "Prev";
			this.Buttons.Prev.ImageIndex = 11;
			this.Buttons.Prev.Click += new EventHandler(this.PrevClick);
			this.Items.Add(this.Buttons.Prev);

			this.Buttons.Next.Text = "Next";
			this.Buttons.Next.ImageIndex = 12;
			this.Buttons.Next.Click += new EventHandler(this.NextClick);
			this.Items.Add(this.Buttons.Next);

			this.Buttons.Last.Text = "Last";
			this.Buttons.Last.ImageIndex = 13;
			this.Buttons.Last.Click += new EventHandler(this.LastClick);
			this.Items.Add(this.Buttons.Last);
		}

		#region ISupportInitialize Members

		/// <summary>
		/// Activates initialization of the object, but document designer is not assigned right now.
		/// </summary>
		public void BeginInit()
		{
			this.initializing = true;
		}

		/// <summary>
		/// Initializes the object.
		/// </summary>
		public void EndInit()
		{
			// Performs the subscriptions deferred during initialization, then syncs menu
			// checkmarks with the preview's current zoom, page grid and draft setting.
			this.AssignEvents();

			if (this.Preview != null)
			{
				this.GetZoom();

				// Defaults to the Custom entry, the last item; any grid without a preset stays
				// here. For example, 4 columns by 1 row falls through every case and the caption
				// becomes "Custom (4x1)".
				int selected = this.Buttons.Mode.DropDownItems.Count - 1;
				switch (this.Preview.Columns)
				{
					case 1:
						if (this.Preview.Rows == 1)
							selected = 0;
						break;
					case 2:
						switch (this.Preview.Rows)
						{
							case 1:
								selected = 1;
								break;
							case 2:
								selected = 3;
								break;
						}
						break;
					case 3:
						switch (this.Preview.Rows)
						{
							case 1:
								selected = 2;
								break;
							case 2:
								selected = 4;
								break;
							case 3:
								selected = 6;
								break;
						}
						break;
					case 4:
						if (this.Preview.Rows == 2)
							selected = 5;
						break;
					case 5:
						if (this.Preview.Rows == 2)
							selected = 7;
						break;
				}

				ToolStripMenuItem item =
					this.Buttons.Mode.DropDownItems[selected] as ToolStripMenuItem;

				this.UpdateCheckmarks(item);
				if (selected == this.Buttons.Mode.DropDownItems.Count - 1)
				{
					// The plain caption is captured only once, so later updates replace the suffix
					// rather than stacking it.
					if (this.originalModeText == "")
						this.originalModeText = item.Text;
					item.Text = this.originalModeText + " (" +
						this.Preview.Columns.ToString() + "x" +
						this.Preview.Rows.ToString() + ")";
				}
			}

			if (this.DocumentDesigner != null)
				foreach (ToolStripMenuItem draft in this.Buttons.Draft.DropDownItems)
				{
					// Tags are strings, so the designer's DraftPrint value is compared as its
					// integer text.
					if ((string)(draft.Tag) == ((int)this.DocumentDesigner.DraftPrint).ToString())
						UpdateCheckmarks(draft);
				}

			this.initializing = false;
		}
		#endregion

		private DocumentDesigner documentDesigner = null;
		private PreviewStatusBar statusBar = null;
		/// <summary>
		/// Ticks Auto when AutoZoom is on. Otherwise it looks for a preset whose Tag equals the
		/// truncated percentage; 0.75 gives 75, which matches "75%". With no match, for example a
		/// zoom of 1.2, the Custom entry is ticked and reads "Custom (120%)".
		/// </summary>
		private void GetZoom()
		{
			if (Preview.AutoZoom)
				UpdateCheckmarks(this.Buttons.Zoom.DropDownItems[0] as ToolStripMenuItem);
			else
			{
				bool found = false;
				ToolStripMenuItem item;
				foreach (object menu in this.Buttons.Zoom.DropDownItems)
				{
					item = (ToolStripMenuItem)menu;
					if (Convert.ToInt32(item.Tag) == (int)(100 * Preview.Zoom))
					{
						this.UpdateCheckmarks(item);
						// A preset matched, so the Custom caption is reset to drop any stale
						// percentage.
						if (this.originalZoomText != "")
							this.customZoom.Text = this.originalZoomText;

						found = true;
					}
				}
				if(!found)
				{
					item = this.Buttons.Zoom.DropDownItems[this.Buttons.Zoom.DropDownItems.Count - 1] as ToolStripMenuItem;
					if (item != null)
					{
						if (this.originalZoomText == "")
							this.originalZoomText = item.Text;
						item.Text = this.originalZoomText + " (" + Convert.ToInt32(100 * Preview.Zoom).ToString() + "%)";
					}
					this.UpdateCheckmarks(item);
				}
			}
		}

		private void UpdateStatusBar()
		{
			if (this.StatusBar != null)
				this.StatusBar.UpdateInfo();
		}

		/// <summary>
		/// Radio-style checking: clears every item in the owning menu and then ticks the given one.
		/// A sender that is not a ToolStripMenuItem is ignored.
		/// </summary>
		private void UpdateCheckmarks(object item)
		{
			ToolStripMenuItem menu = item as ToolStripMenuItem;
			if (menu != null)
			{
				ToolStripItemCollection collection = menu.Owner.Items;
				if (collection != null)
					foreach (ToolStripMenuItem mitem in collection)
						mitem.Checked = false;

				menu.Checked = true;
			}
		}

		/// <summary>
		/// The whole toolbar is disabled without a preview. StartPage is the first visible page,
		/// and Next/Last stay enabled while pages remain beyond the visible grid. For example,
		/// StartPage 8 with a 2x2 grid and PageCount 10 gives 12 &lt; 10, which is false, so both
		/// are disabled. Zoom out is enabled above 10% and zoom in below 500%.
		/// </summary>
		private void UpdateButtons()
		{
			this.Enabled = (this.Preview != null);
			if (this.Preview != null)
			{
				this.Buttons.First.Enabled =
					(this.Preview.StartPage > 0);
				this.Buttons.Prev.Enabled =
					(this.Preview.StartPage > 0);
				// DocumentDesigner is non-null here because Preview is obtained through it.
				this.Buttons.Next.Enabled =
					(this.Preview.StartPage + this.Preview.Columns * this.Preview.Rows
					< this.DocumentDesigner.PageCount);
				this.Buttons.Last.Enabled =
					(this.Preview.StartPage + this.Preview.Columns * this.Preview.Rows
					< this.DocumentDesigner.PageCount);
				Array arr = Enum.GetValues(typeof(Scales));
				this.Buttons.ZoomOut.Enabled =
					(this.Preview.Zoom * 100 > (int)arr.GetValue(0));
				this.Buttons.ZoomIn.Enabled =
					(this.Preview.Zoom * 100 < (int)arr.GetValue(arr.Length - 1));
			}
		}

		private void PrintClick(object sender, EventArgs e)
		{
			if (this.DocumentDesigner != null)
				this.DocumentDesigner.Print();
		}

		private void PrintDialogClick(object sender, EventArgs e)
		{
			if (this.DocumentDesigner != null)
				this.DocumentDesigner.PrintDialog();
		}

		private void PageSetupDialogClick(object sender, EventArgs e)
		{
			// The preview is redrawn only when page setup is confirmed with OK, so that the new
			// page settings appear.
			if(this.DocumentDesigner != null)
				if(this.Preview != null && this.DocumentDesigner.PageSetupDialog()
					== DialogResult.OK)
					this.Preview.InvalidatePreview();
		}

		private void PreviewDialogClick(object sender, EventArgs e)
		{
			if (this.DocumentDesigner != null)
				this.DocumentDesigner.PreviewDialog();
		}

		/// <summary>
		/// Handler on set auto zoom.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">arguments</param>
		private void AutoClick(object sender, EventArgs e)
		{
			// Turns on auto zoom, ticks its entry and restores the Custom caption, since no custom
			// percentage applies any more.
			this.UpdateCheckmarks(sender);
			if (this.Preview != null)
				this.Preview.AutoZoom = true;

			if (this.originalZoomText != "")
				this.customZoom.Text = this.originalZoomText;
			this.UpdateStatusBar();
			this.UpdateButtons();
		}

		private void ZoomOutClick(object sender, EventArgs e)
		{
			if (this.Preview != null)
			{
				// Steps down to the largest preset strictly below the current percentage. At 80%
				// the loop passes 10, 25, 33, 50 and 75, stops at 100, and sets 0.75. At 10% or
				// below nothing changes.
				if (this.Preview.Zoom > 0.1)
				{
					int lower = 10;
					foreach (Scales scale in Enum.GetValues(typeof(Scales)))
					{
						if ((int)scale >= 100 * this.Preview.Zoom)
							break;
						lower = (int)scale;
					}
					this.Preview.Zoom = Convert.ToDouble(lower) / 100.0;
					this.UpdateStatusBar();
				}

				// Runs even when the zoom did not change, so the checkmarks and the Custom caption
				// follow the new zoom.
				this.GetZoom();
				this.UpdateButtons();
			}
		}

		/// <summary>
		/// Handler on change zoom.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">arguments</param>
		private void ZoomClick(object sender, EventArgs e)
		{
			this.UpdateCheckmarks(sender);
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if (item != null)
				if (this.Preview != null)
					this.Preview.Zoom = Convert.ToDouble(item.Tag) / 100.0;

			if (this.originalZoomText != "")
				this.customZoom.Text = this.originalZoomText;
			this.UpdateStatusBar();
			this.UpdateButtons();
		}

		private void ZoomInClick(object sender, EventArgs e)
		{
			if (this.Preview != null)
			{
				// Steps up to the first preset strictly above the current percentage; 120% becomes
				// 150% and 450% becomes 500%. At 500% or above the zoom is left unchanged.
				if (this.Preview.Zoom < 5)
				{
					foreach (Scales scale in Enum.GetValues(typeof(Scales)))
					{
						if (100 * this.Preview.Zoom < (int)scale)
						{
							this.Preview.Zoom = Convert.ToDouble((int)scale) / 100.0;
							break;
						}
					}
					this.UpdateStatusBar();
				}

				this.GetZoom();
				this.UpdateButtons();
			}
		}

		/// <summary>
		/// Handler on change mode.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">arguments</param>
		private void ModeClick(object sender, EventArgs e)
		{
			this.UpdateCheckmarks(sender);
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if (item != null)
				if (this.Preview != null)
					switch(item.Tag.ToString())
					{
						case "1":
							this.Preview.Columns=1;
							this.Preview.Rows=1;
							break;
						case "2":
							this.Preview.Columns=2;
							this.Preview.Rows=1;
							break;
						case "3":
							this.Preview.Columns=3;
							this.Preview.Rows=1;
							break;
						case "4":
							this.Preview.Columns=2;
							this.Preview.Rows=2;
							break;
						case "6":
							this.Preview.Columns=3;
							this.Preview.Rows=2;
							break;
						case "8":
							this.Preview.Columns=4;
							this.Preview.Rows=2;
							break;
						case "9":
							this.Preview.Columns=3;
							this.Preview.Rows=3;
							break;
						case "10":
							this.Preview.Columns=5;
							this.Preview.Rows=2;
							break;
					}

			// A preset was chosen, so the Custom caption drops its "(CxR)" suffix.
			if(this.originalModeText != "")
				this.customMode.Text = this.originalModeText;
			this.UpdateButtons();
			this.UpdateStatusBar();
		}

		/// <summary>
		/// Handler on set individual mode.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">arguments</param>
		private void CustomModeClick(object sender, EventArgs e)
		{
			if (this.Preview != null)
			{
				// The dialog is seeded with the current grid. Only on OK is the Custom entry
				// ticked, relabelled and applied; Cancel leaves the checkmarks and the layout
				// untouched. The finally block disposes the dialog on every path.
				ModeBox box = new ModeBox();
				try
				{
					box.Columns = this.Preview.Columns;
					box.Rows = this.Preview.Rows;
					box.ShowDialog();
					if (box.DialogResult == DialogResult.OK)
					{
						this.UpdateCheckmarks(sender);
						ToolStripMenuItem item = sender as ToolStripMenuItem;
						if (item != null)
						{
							if (this.originalModeText == "")
								this.originalModeText = item.Text;
							item.Text = this.originalModeText + " (" +
								box.Columns.ToString() + "x" +
								box.Rows.ToString() + ")";
							this.Preview.Columns = box.Columns;
							this.Preview.Rows = box.Rows;
						}
					}
				}
				finally
				{
					box.Dispose();
				}
			}

			this.UpdateButtons();
			this.UpdateStatusBar();
		}

		/// <summary>
		/// Handler on set individual zoom.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">arguments</param>
		private void CustomZoomClick(object sender, EventArgs e)
		{
			if (this.Preview != null)
			{
				// Works like CustomModeClick. On OK a zoom of 1.234 is applied as is, and the
				// entry reads "Custom (123%)".
				ZoomBox box = new ZoomBox();
				try
				{
					box.Zoom = this.Preview.Zoom;
					box.ShowDialog();
					if (box.DialogResult == DialogResult.OK)
					{
						this.UpdateCheckmarks(sender);
						ToolStripMenuItem item = sender as ToolStripMenuItem;
						if (item != null)
						{
							if (this.originalZoomText == "")
								this.originalZoomText = item.Text;
							item.Text = this.originalZoomText + " (" + Convert.ToInt32(100 * box.Zoom).ToString() + "%)";
						}
						this.Preview.Zoom = box.Zoom;
					}
				}
				finally
				{
					box.Dispose();
				}
			}
			this.UpdateStatusBar();
			this.UpdateButtons();
		}

		/// <summary>
		/// Sets draft printing to None directly instead of reading it from the Tag.
		/// </summary>
		private void DraftNoneClick(object sender, EventArgs e)
		{
			UpdateCheckmarks(sender);
			if (this.DocumentDesigner != null)
				this.DocumentDesigner.DraftPrint = DraftPrint.None;
			this.UpdateStatusBar();
		}
		private void DraftClick(object sender, EventArgs e)
		{
			UpdateCheckmarks(sender);
			if (this.DocumentDesigner != null)
				this.DocumentDesigner.DraftPrint = (DraftPrint)(Convert.ToInt32((sender as ToolStripMenuItem).Tag));
			this.UpdateStatusBar();
		}

		private void FirstClick(object sender, EventArgs e)
		{
			if (this.Preview != null)
			{
				// Jumps to page 0, the first page.
				this.Preview.StartPage = 0;
				this.UpdateButtons();
			}
		}

		private void PrevClick(object sender, EventArgs e)
		{
			if (this.Preview != null)
			{
				// Steps back one screenful, clamped at zero; StartPage 3 with a 2x2 grid gives -1,
				// which becomes 0.
				int page = this.Preview.StartPage - this.Preview.Columns * this.Preview.Rows;
				if (page < 0)
					page = 0;

				this.Preview.StartPage = page;
				this.UpdateButtons();
			}
		}

		private void NextClick(object sender, EventArgs e)
		{
			if (this.Preview != null)
			{
				// Advances by one screenful with no upper clamp here; UpdateButtons disables Next
				// once no pages remain beyond the grid.
				this.Preview.StartPage =
					this.Preview.StartPage + this.Preview.Columns * this.Preview.Rows;
				this.UpdateButtons();
			}
		}

		private void LastClick(object sender, EventArgs e)
		{
			if (this.Preview != null)
			{
				// int.MaxValue requests the farthest start page, leaving it to PrintPreviewControl
				// to settle on the last page it can show.
				this.Preview.StartPage = int.MaxValue;
				this.UpdateButtons();
			}
		}

		/// <summary>
		/// Subscribed to DocumentUpdated; the page count may have changed, so the navigation
		/// buttons are re-evaluated.
		/// </summary>
		private void DocUpdated(object sender, EventArgs e)
		{
			this.UpdateButtons();
		}

		/// <summary>
		/// Subscribed to StartPageChanged, so the button states also follow page changes that come
		/// from outside this toolbar.
		/// </summary>
		private void startPageChanged(object sender, EventArgs e)
		{
			Application.DoEvents();
			this.UpdateButtons();
		}

		/// <summary>
		/// Updates info for upper buttons.
		/// </summary>
		public void UpdateInfo()
		{
			// Ticks the Custom zoom entry and shows the current percentage, even when that value
			// equals a preset.
			if (this.originalZoomText == "")
				this.originalZoomText = this.customZoom.Text;
			if (this.Preview != null)
				this.customZoom.Text = this.originalZoomText + " (" +
					Convert.ToInt32(100 * this.Preview.Zoom).ToString() + "%)";
			this.UpdateCheckmarks(this.customZoom);
		}

#region Members
		/// <summary>
		/// Obtained from DocumentDesigner on every read and null without one, so a non-null Preview
		/// implies a non-null DocumentDesigner.
		/// </summary>
		private PrintPreviewControl Preview
		{
			get
			{
				if (this.DocumentDesigner != null)
					return this.DocumentDesigner.Preview;
				else
					return null;
			}
		}

		/// <summary>
		/// Subscribes to the designer's and preview's events and then refreshes the enabled states.
		/// It is called from the DocumentDesigner setter, or from EndInit when initialization
		/// deferred it.
		/// </summary>
		private void AssignEvents()
		{
			if (this.DocumentDesigner != null)
				this.DocumentDesigner.DocumentUpdated += new EventHandler(this.DocUpdated);
			this.Enabled = (this.Preview != null);
			this.UpdateButtons();
			if (this.Preview != null)
			{
				Preview.StartPageChanged += new EventHandler(this.startPageChanged);
			}
		}

		/// <summary>
		/// Document printing object.
		/// </summary>
		[Category("Print Suite")]
		public DocumentDesigner DocumentDesigner
		{
			get
			{
				return this.documentDesigner;
			}
			set
			{
				// Unsubscribes from the old designer and preview before switching. Removing with a
				// new delegate works because delegates compare equal by target and method.
				if (this.Preview != null)
				{
					Preview.StartPageChanged -= new EventHandler(this.startPageChanged);
				}
				if (this.DocumentDesigner != null)
					this.DocumentDesigner.DocumentUpdated -= new EventHandler(this.DocUpdated);
				this.documentDesigner = value;
				if (!this.initializing)
					this.AssignEvents();
			}
		}

		/// <summary>
		/// Status bar for this tool strip.
		/// </summary>
		[Category("Print Suite")]
		public PreviewStatusBar StatusBar
		{
			get
			{
				return this.statusBar;
			}
			set
			{
				// Keeps a two-way link. A new bar gets its Toolbar pointed here unless it already
				// is, and clearing the property clears the old bar's back reference.
				PreviewStatusBar prevStatusBar = this.statusBar;
				this.statusBar = value;
				if (this.statusBar != null)
				{
					if (this.statusBar.Toolbar != this)
						this.statusBar.Toolbar = this;
				}
				else
					if (prevStatusBar != null)
						prevStatusBar.Toolbar = null;
			}
		}

		/// <summary>
		/// Returns version.
		/// </summary>
		[Category("Print Suite")]
		[Editor(typeof(AboutEditor), typeof(UITypeEditor))]
		public string About
		{
			get
			{
				// Supplies the value for the designer's About editor.
				return Service.GetVersion(this);
			}
		}

		#region PreviewToolbarButtons
		/// <summary>
		/// Buttons of print preview toolbar.
		/// </summary>
		[DesignTimeVisible(false)]
		[ToolboxItem(false)]
		public class PreviewToolbarButtons:Component
		{
			/// <summary>
			/// Each button is created once with its holder and exposed only through a getter. The
			/// toolbar constructor configures and adds them, and Content serialization makes the
			/// designer persist their inner properties.
			/// </summary>
			private ToolStripButton print = new ToolStripButton();
			private ToolStripButton printDialog = new ToolStripButton();
			private ToolStripButton pageSetupDialog = new ToolStripButton();
			private ToolStripButton previewDialog = new ToolStripButton();
			private ToolStripButton zoomOut = new ToolStripButton();
			private ToolStripDropDownButton zoom = new ToolStripDropDownButton();
			private ToolStripButton zoomIn = new ToolStripButton();
			private ToolStripDropDownButton mode = new ToolStripDropDownButton();
			private ToolStripDropDownButton draft = new ToolStripDropDownButton();
			private ToolStripButton first = new ToolStripButton();
			private ToolStripButton prev = new ToolStripButton();
			private ToolStripButton next = new ToolStripButton();
			private ToolStripButton last = new ToolStripButton();

			/// <summary>
			/// Creates new instance of buttons.
			/// </summary>
			public PreviewToolbarButtons() {}

			/// <summary>
			/// Print button.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripButton Print
			{
				get
				{
					return this.print;
				}
			}

			/// <summary>
			/// Print dialog button.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripButton PrintDialog
			{
				get
				{
					return this.printDialog;
				}
			}

			/// <summary>
			/// PageSetup dialog button.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripButton PageSetupDialog
			{
				get
				{
					return this.pageSetupDialog;
				}
			}

			/// <summary>
			/// Preview dialog button.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripButton PreviewDialog
			{
				get
				{
					return this.previewDialog;
				}
			}

			/// <summary>
			/// Zoom out button.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripButton ZoomOut
			{
				get
				{
					return this.zoomOut;
				}
			}

			/// <summary>
			/// Zoom button.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripDropDownButton Zoom
			{
				get
				{
					return this.zoom;
				}
			}

			/// <summary>
			/// Zoom in button.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripButton ZoomIn
			{
				get
				{
					return this.zoomIn;
				}
			}

			/// <summary>
			/// Mode button.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripDropDownButton Mode
			{
				get
				{
					return this.mode;
				}
			}

			/// <summary>
			/// Draft button.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripDropDownButton Draft
			{
				get
				{
					return this.draft;
				}
			}

			/// <summary>
			/// First button.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripButton First
			{
				get
				{
					return this.first;
				}
			}

			/// <summary>
			/// Prev button.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripButton Prev
			{
				get
				{
					return this.prev;
				}
			}

			/// <summary>
			/// Next button.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripButton Next
			{
				get
				{
					return this.next;
				}
			}

			/// <summary>
			/// Last button.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripButton Last
			{
				get
				{
					return this.last;
				}
			}
		}
		#endregion

		/// <summary>
		/// Print preview toolbar buttons.
		/// </summary>
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Print Suite")]
		public PreviewToolbarButtons Buttons
		{
			get
			{
				return this.buttons;
			}
		}

#endregion
#region Code
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the image list created in InitializeComponent, so disposing it also
			// disposes the image list.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// An empty string means no caption has been captured yet; the zoom and mode handlers test
		/// for this before appending a suffix.
		/// </summary>
		private string originalZoomText = "";
		private string originalModeText = "";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Set in the constructor to the last entries of the zoom and mode menus.
		/// </summary>
		private ToolStripMenuItem customZoom = null;
		private ToolStripMenuItem customMode = null;
		/// <summary>
		/// Initialized with the field declaration, so the buttons exist before the constructor body
		/// configures them.
		/// </summary>
		private PreviewToolbarButtons buttons = new PreviewToolbarButtons();

		/// <summary>
		/// Loads the image strip from resources with Fuchsia as the transparent colour. The order
		/// of the key names matches the ImageIndex values used in the constructor, for example 15
		/// for zoom out and 16 for zoom in.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewToolbar));
			this.PreviewToolbarImageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// PreviewToolbarImageList
			// 
			this.PreviewToolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PreviewToolbarImageList.ImageStream")));
			this.PreviewToolbarImageList.TransparentColor = System.Drawing.Color.Fuchsia;
			this.PreviewToolbarImageList.Images.SetKeyName(0, "print.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(1, "printdialog.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(2, "pagesetupdialog.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(3, "previewdialog.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(4, "preview.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(5, "modes.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(6, "mode2.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(7, "mode3.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(8, "mode4.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(9, "mode6.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(10, "first.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(11, "prev.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(12, "next.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(13, "last.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(14, "draft.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(15, "zoomout.bmp");
			this.PreviewToolbarImageList.Images.SetKeyName(16, "zoomin.bmp");
			this.ResumeLayout(false);

		}
		#endregion

#endregion
	}
#endregion
}
