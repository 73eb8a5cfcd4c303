using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Lormenix.PrintSuite.Designer;
using Lormenix.PrintSuite.Providers;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
	public class DesignerTests : IDisposable
	{
		readonly Form form = new Form { ClientSize = new Size(800, 600) };
		readonly PrintPreviewControl preview = new PrintPreviewControl { Dock = DockStyle.Fill };
		readonly PreviewToolbar toolbar = new PreviewToolbar { Dock = DockStyle.Top };
		readonly PreviewStatusBar statusBar = new PreviewStatusBar { Dock = DockStyle.Bottom };
		readonly DocumentDesigner designer = new DocumentDesigner();

		/// <summary>
		/// A form as the examples join it: a preview of five pages with its toolbar and status bar.
		/// </summary>
		public DesignerTests()
		{
			DocumentSection section = new DocumentSection("Text");
			section.Content.Add(new TextProvider { Text = string.Join("\n", Enumerable.Range(1, 250)) });
			designer.Document.Sections.Add(section);
			form.Controls.Add(preview);
			form.Controls.Add(toolbar);
			form.Controls.Add(statusBar);
			designer.Preview = preview;
			toolbar.DocumentDesigner = designer;
			statusBar.DocumentDesigner = designer;
			toolbar.StatusBar = statusBar;
			form.Show();
			Ui.Until(() => designer.PageCount > 0);
		}

		public void Dispose()
		{
			form.Dispose();
		}

		ToolStripMenuItem Item(ToolStripDropDownButton button, string text)
		{
			return button.DropDownItems.Cast<ToolStripMenuItem>().First(i => i.Text.StartsWith(text));
		}

		/// <summary>Clicks a status bar label: its owner raises ItemClicked, as for a mouse click.</summary>
		void Click(ToolStripItem label)
		{
			typeof(ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(statusBar, new object[] { new ToolStripItemClickedEventArgs(label) });
		}

		/// <summary>
		/// Types one try a tick into the dialog's boxes and presses OK. The dialog closes on the
		/// first try it takes, so the count of tries made tells how many it refused before.
		/// </summary>
		static int[] Answer(string title, params string[][] tries)
		{
			int[] made = { 0 };
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible);
				if (dialog == null || made[0] == tries.Length)
				{
					if (dialog == null && made[0] > 0)
						timer.Dispose();
					return;
				}
				TextBox[] boxes = dialog.Controls.OfType<TextBox>().OrderBy(b => b.TabIndex).ToArray();
				string[] values = tries[made[0]++];
				for (int i = 0; i < values.Length; i++)
					boxes[i].Text = values[i];
				Ui.Click(dialog, "OK");
			};
			timer.Start();
			return made;
		}

		[Fact]
		public void ZoomButtonsAndMenuChangeThePreviewZoom()
		{
			Assert.Equal(5, designer.PageCount);
			Item(toolbar.Buttons.Zoom, "50%").PerformClick();
			Assert.Equal(0.5, preview.Zoom);
			Assert.Equal("Zoom 50%", statusBar.Labels.ZoomInfo.Text);
			toolbar.Buttons.ZoomIn.PerformClick();
			Assert.Equal(0.75, preview.Zoom);
			toolbar.Buttons.ZoomOut.PerformClick();
			toolbar.Buttons.ZoomOut.PerformClick();
			Assert.Equal(0.33, preview.Zoom);
			Item(toolbar.Buttons.Zoom, "Auto zoom").PerformClick();
			Assert.True(preview.AutoZoom);
			int[] made = Answer("Zoom", new[] { "abc" }, new[] { "150" });
			Item(toolbar.Buttons.Zoom, "Custom").PerformClick();
			Assert.Equal(2, made[0]);
			Assert.Equal(1.5, preview.Zoom);
			Assert.Equal("Custom (150%)", Item(toolbar.Buttons.Zoom, "Custom").Text);
			Assert.Equal("Zoom 150%", statusBar.Labels.ZoomInfo.Text);
			made = Answer("Zoom", new[] { "-5" }, new[] { "25" });
			Click(statusBar.Labels.ZoomInfo);
			Assert.Equal(2, made[0]);
			Assert.Equal(0.25, preview.Zoom);
		}

		[Fact]
		public void ModeMenuSetsColumnsAndRows()
		{
			Item(toolbar.Buttons.Mode, "6 pages").PerformClick();
			Assert.Equal(new[] { 3, 2 }, new[] { preview.Columns, preview.Rows });
			Assert.Equal("Page 1-5 from 5", statusBar.Labels.PageInfo.Text);
			Item(toolbar.Buttons.Mode, "10 pages").PerformClick();
			Assert.Equal(new[] { 5, 2 }, new[] { preview.Columns, preview.Rows });
			int[] made = Answer("Pages", new[] { "0", "2" }, new[] { "x", "2" }, new[] { "2", "3" });
			Item(toolbar.Buttons.Mode, "Custom").PerformClick();
			Assert.Equal(3, made[0]);
			Assert.Equal(new[] { 2, 3 }, new[] { preview.Columns, preview.Rows });
			Assert.Equal("Custom (2x3)", Item(toolbar.Buttons.Mode, "Custom").Text);
		}

		[Fact]
		public void NavigationButtonsAndPageBoxMoveThroughThePages()
		{
			Assert.Equal("Page 1 from 5", statusBar.Labels.PageInfo.Text);
			Assert.False(toolbar.Buttons.Prev.Enabled);
			toolbar.Buttons.Next.PerformClick();
			Ui.Pump();
			Assert.Equal(1, preview.StartPage);
			Assert.Equal("Page 2 from 5", statusBar.Labels.PageInfo.Text);
			toolbar.Buttons.Last.PerformClick();
			Ui.Pump();
			Assert.Equal(4, preview.StartPage);
			Assert.False(toolbar.Buttons.Next.Enabled);
			toolbar.Buttons.Prev.PerformClick();
			Ui.Pump();
			Assert.Equal(3, preview.StartPage);
			toolbar.Buttons.First.PerformClick();
			Ui.Pump();
			Assert.Equal(0, preview.StartPage);
			int[] made = Answer("Go to page", new[] { "9" }, new[] { "3" });
			Click(statusBar.Labels.PageInfo);
			Assert.Equal(2, made[0]);
			Assert.Equal(2, preview.StartPage);
			Assert.Equal("Page 3 from 5", statusBar.Labels.PageInfo.Text);
		}

		[Fact]
		public void DraftMenuRedoesThePreview()
		{
			Item(toolbar.Buttons.Draft, "x9").PerformClick();
			Assert.Equal(DraftPrint.x9, designer.DraftPrint);
			Ui.Until(() => designer.PageCount == 1);
			Assert.Equal(1, designer.PageCount);
			Item(toolbar.Buttons.Draft, "Off").PerformClick();
			Assert.Equal(DraftPrint.None, designer.DraftPrint);
			Ui.Until(() => designer.PageCount == 5);
			Assert.Equal(5, designer.PageCount);
		}

		/// <summary>The controllers that the document's runs go through from now on.</summary>
		List<PrintController> Runs()
		{
			List<PrintController> runs = new List<PrintController>();
			preview.Document.BeginPrint += (s, e) => runs.Add(preview.Document.PrintController);
			return runs;
		}

		[Fact]
		public void PrintLeavesTheJoinedPreviewItsController()
		{
			PrintController joined = preview.Document.PrintController;
			List<PrintController> runs = Runs();
			toolbar.Buttons.Print.PerformClick();
			Item(toolbar.Buttons.Draft, "x4").PerformClick();
			Ui.Until(() => runs.Count == 2);
			Assert.False(runs[0].IsPreview);
			// the redo is a preview again, not a second print job
			Assert.Same(joined, runs[1]);
			Assert.Equal(2, designer.PageCount);
		}

		[Fact]
		public void PreviewDialogShowsThePagesBesideTheJoinedPreview()
		{
			PrintController joined = preview.Document.PrintController;
			List<PrintController> runs = Runs();
			bool page = false;
			Ui.WhenShown<PrintPreviewDialog>(f => true, dialog =>
			{
				Ui.Until(() => runs.Count == 1);
				Control control = dialog.PrintPreviewControl;
				using (Bitmap shown = new Bitmap(control.Width, control.Height))
				{
					control.DrawToBitmap(shown, new Rectangle(Point.Empty, control.Size));
					// white pages lie across the middle of the grey control; an error leaves it grey
					page = Enumerable.Range(0, control.Height).Any(y => shown.GetPixel(control.Width / 2, y).ToArgb() == Color.White.ToArgb());
				}
				dialog.Close();
			});
			toolbar.Buttons.PreviewDialog.PerformClick();
			Assert.True(page);
			Assert.Same(joined, preview.Document.PrintController);
		}

		[Fact]
		public void AboutEditorShowsTheVersion()
		{
			string shown = null;
			Ui.WhenShown<Form>(f => f.GetType().Name == "About", about =>
			{
				shown = about.Controls.Find("labelVersion", true)[0].Text;
				about.Close();
			});
			Ui.Edit(toolbar, "About");
			Assert.Equal("Lormenix.PrintSuite.Designer.PreviewToolbar\nLormenix.PrintSuite.dll, 1.0.0.0", shown);
		}

		[Fact]
		public void LicenseNoticeShowsAtDesignTimeUntilItsBoxIsTicked()
		{
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\Lormenix\Print Suite .Net", false);
			Type providerType = typeof(DocumentDesigner).Assembly.GetType("Lormenix.PrintSuite.PrintSuiteLP");
			LicenseContext designTime = new DesigntimeLicenseContext();
			int shown = 0;
			Ui.WhenShown<Form>(f => f.Text == "Lormenix Print Suite .Net License Agreements", notice =>
			{
				shown++;
				((CheckBox)notice.Controls["checkBoxDoNotShow"]).Checked = true;
				Ui.Click(notice, "Close");
			});
			((LicenseProvider)Activator.CreateInstance(providerType, true)).GetLicense(new LicenseContext(), typeof(DocumentDesigner), null, true);
			Assert.Equal(0, shown);
			((LicenseProvider)Activator.CreateInstance(providerType, true)).GetLicense(designTime, typeof(DocumentDesigner), null, true);
			Assert.Equal(1, shown);
			Assert.NotNull(Registry.CurrentUser.OpenSubKey(@"Software\Lormenix\Print Suite .Net").GetValue("Hide License"));
			Ui.WhenShown<Form>(f => f.Text == "Lormenix Print Suite .Net License Agreements", notice => { shown++; notice.Close(); });
			((LicenseProvider)Activator.CreateInstance(providerType, true)).GetLicense(designTime, typeof(DocumentDesigner), null, true);
			Ui.Pump();
			Assert.Equal(1, shown);
		}
	}
}
