/*
 * Shows the zoom and visible page range of the print preview owned by an attached
 * DocumentDesigner, and lets the user change either one by clicking its label and confirming a
 * dialog. Setting DocumentDesigner unhooks events from the previous designer and its preview. It
 * then hooks the new ones and refreshes both labels, unless BeginInit has been called, in which
 * case EndInit does the hooking. A linked PreviewToolbar is kept pointing back at this bar and is
 * refreshed after a zoom change.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;
using Lormenix.PrintSuite;

namespace Lormenix.PrintSuite.Designer
{
	[ToolboxBitmap(typeof(Lormenix.PrintSuite.Designer.PreviewStatusBar))]
	public class PreviewStatusBar : StatusStrip, ISupportInitialize
	{
		/// <summary>
		/// True between BeginInit and EndInit, so the DocumentDesigner setter defers event wiring
		/// while properties are still being assigned.
		/// </summary>
		bool initializing;
		DocumentDesigner documentDesigner = null;
		PreviewToolbar toolbar = null;
		
		/// <summary>
		/// Exposed through Labels with Content serialization, so the designer persists the two
		/// labels' settings.
		/// </summary>
		PreviewStatusBarLabels labels = new PreviewStatusBarLabels();
		
		[ToolboxItem(false), DesignTimeVisible(false)]
		public class PreviewStatusBarLabels : Component
		{
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripStatusLabel ZoomInfo
			{
				get {return zoomInfo;}
			}

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ToolStripStatusLabel PageInfo
			{
				get {return pageInfo;}
			}
			ToolStripStatusLabel pageInfo = new ToolStripStatusLabel();
			ToolStripStatusLabel zoomInfo = new ToolStripStatusLabel();
		}
		
		public PreviewStatusBar()
		{
			// Both labels are added once here, and the click handler tells them apart by
			// reference.
			Items.Add(Labels.ZoomInfo);
			Items.Add(Labels.PageInfo);
			ItemClicked += new ToolStripItemClickedEventHandler(itemClicked);
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			AssignEvents();
			initializing = false;
		}

		void itemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem == Labels.ZoomInfo)
			{
				if (Preview != null)
				{
					ZoomBox zoomBox = new ZoomBox();
					try
					{
						zoomBox.Zoom = Preview.Zoom;
						zoomBox.ShowDialog();
						if (zoomBox.DialogResult == DialogResult.OK)
						{
							Preview.Zoom = zoomBox.Zoom;
							UpdateZoomInfo();
							if (Toolbar != null) Toolbar.UpdateInfo();
						}
					}
					finally
					{
						zoomBox.Dispose();
					}
				}
			} 
			else if (e.ClickedItem == Labels.PageInfo)
			{
				if (Preview != null)
				{
					PageBox pageBox = new PageBox();
					try
					{
						pageBox.Page = Preview.StartPage;
						// When PageCount is not positive, Int32.MaxValue leaves the page dialog
						// without a real upper limit.
						if (DocumentDesigner.PageCount > 0)
							pageBox.PageCount = DocumentDesigner.PageCount;
						else
							pageBox.PageCount = Int32.MaxValue;
						pageBox.ShowDialog();
						if (pageBox.DialogResult == DialogResult.OK)
						{
							Preview.StartPage = pageBox.Page;
							UpdatePageInfo();
						}
					}
					finally
					{
						pageBox.Dispose();
					}
				} 
			} 
		}

		void UpdatePageInfo()
		{
			if (Preview != null)
			{					
				string text = "Page ";
				// StartPage is zero-based but shown one-based. For example, with StartPage 0, a 2
				// by 2 grid and PageCount 3, end is 0 + 4 = 4, capped to 3, giving "Page 1-3 from
				// 3".
				text += (Preview.StartPage + 1).ToString();
				if (Preview.Columns > 1 || Preview.Rows > 1)
				{
					int end = Preview.StartPage + Preview.Rows * Preview.Columns;
					if (end > DocumentDesigner.PageCount)
						end = DocumentDesigner.PageCount;
					text += "-" + end.ToString();
				}
				
				text += " from " + DocumentDesigner.PageCount;
				Labels.PageInfo.Text = text;
			}
			else 
				Labels.PageInfo.Text = "";
		}

		void UpdateZoomInfo()
		{
			if (Preview != null)
			{
				// Zoom is a scale factor, so 1.5 is shown as "Zoom 150%".
				Labels.ZoomInfo.Text = "Zoom " + (Preview.Zoom * 100.0).ToString("0") + "%";
			}
			else 
				Labels.ZoomInfo.Text = "";
		}

		void startPageChanged(object sender, EventArgs e)
		{
			// Lets pending window messages run before the preview's new state is read.
			Application.DoEvents();
			UpdateZoomInfo();
			UpdatePageInfo();
		}
		
		void sizeChanged(object sender, EventArgs e)
		{
			Application.DoEvents();
			UpdateZoomInfo();
		}

		void DocUpdated(object sender, EventArgs e)
		{
			UpdateInfo();
		}
		
		public void UpdateInfo()
		{
			Application.DoEvents();
			UpdatePageInfo();
			UpdateZoomInfo();
		}

		/// <summary>
		/// Null whenever no designer is attached; every updater and click path checks it before
		/// use.
		/// </summary>
		PrintPreviewControl Preview
		{
			get
			{
				if (DocumentDesigner != null)
					return DocumentDesigner.Preview;
				else
					return null;
			}
		}

		void AssignEvents()
		{
			if (DocumentDesigner != null)
				DocumentDesigner.DocumentUpdated += new EventHandler(DocUpdated);

			// The bar is disabled while there is no preview to act on.
			Enabled = Preview != null;
			UpdateInfo();
			
			if (Preview != null)
			{
				Preview.StartPageChanged += new EventHandler(startPageChanged);
				Preview.SizeChanged += new EventHandler(sizeChanged);
			}
		}

		[Category("Print Suite")]
		public DocumentDesigner DocumentDesigner
		{
			get	
			{
				return documentDesigner;
			}
			set
			{
				// Unhooking must happen before documentDesigner is replaced, because Preview is
				// reached through the current designer; a fresh delegate for the same method and
				// target removes the earlier subscription.
				if (Preview != null)
				{
					Preview.StartPageChanged -= new EventHandler(startPageChanged);
					Preview.SizeChanged -= new EventHandler(sizeChanged);
				}
				if (DocumentDesigner != null)
					DocumentDesigner.DocumentUpdated -= new EventHandler(DocUpdated);
				documentDesigner = value;
				if (!initializing)
					AssignEvents();
			}
		}

		[Category("Print Suite")]
		public PreviewToolbar Toolbar
		{
			get	{return toolbar;}
			set
			{
				PreviewToolbar oldToolbar = toolbar;
				toolbar = value;
				if (toolbar != null)
				{
					// The StatusBar check stops the two setters from calling each other endlessly;
					// clearing the toolbar also clears the old toolbar's link back here.
					if (toolbar.StatusBar != this) 
						toolbar.StatusBar = this;
				} else if (oldToolbar != null)
					oldToolbar.StatusBar = null;
			}
		}
		
		[Category("Print Suite"), Editor(typeof(AboutEditor), typeof(UITypeEditor))]
		public string About
		{
			get
			{
				// Read-only text shown through AboutEditor in the property grid.
				return Service.GetVersion(this);
			}
		}

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		 DefaultValue(null), Category("Print Suite")]
		public PreviewStatusBarLabels Labels
		{
			get {return labels;}
		}
	}
}
