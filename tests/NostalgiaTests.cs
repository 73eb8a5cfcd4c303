using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Lormenix.Nostalgia;
using Lormenix.Stubs.Win32;
using Xunit;

namespace Tests
{
	public class NostalgiaTests
	{
		const uint WS_VISIBLE = 0x10000000, WS_CHILD = 0x40000000, WS_POPUP = 0x80000000;

		static NostalgiaTests()
		{
			Win32Host.Start();
			// the trial notice of the first component is answered as a user would
			Ui.AnswerMessageBox("No");
			new WindowInformation().Dispose();
		}

		static Bitmap Paint(Control control)
		{
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.Clear(Color.Magenta);
			control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
			return bitmap;
		}

		[Fact]
		public void ShapePaintsEachShapeInsideItsOutline()
		{
			var cases = new (ShapeType type, Point inside, Point outside)[] {
				(ShapeType.Rectangle, new Point(5, 5), new Point(-1, -1)),
				(ShapeType.Square, new Point(50, 25), new Point(5, 25)),
				(ShapeType.RoundRectangle, new Point(50, 25), new Point(0, 0)),
				(ShapeType.RoundSquare, new Point(50, 25), new Point(25, 0)),
				(ShapeType.Circle, new Point(50, 25), new Point(27, 2)),
				(ShapeType.Ellipse, new Point(50, 25), new Point(2, 2)),
				(ShapeType.Oval, new Point(50, 25), new Point(2, 2)),
			};
			foreach (var c in cases)
				using (Shape shape = new Shape { Size = new Size(100, 50), BackColor = Color.Blue, ShapeType = c.type })
				{
					shape.Brush.BackColor = shape.Brush.ForeColor = Color.Red;
					shape.Pen.Color = Color.Black;
					using (Bitmap bitmap = Paint(shape))
					{
						Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(c.inside.X, c.inside.Y).ToArgb());
						if (c.outside.X >= 0)
							Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(c.outside.X, c.outside.Y).ToArgb());
					}
				}
			// a tall oval is the wide one turned; a thick pen on a tiny rounded shape still paints
			using (Shape wide = new Shape { Size = new Size(100, 50), ShapeType = ShapeType.Oval })
			using (Shape tall = new Shape { Size = new Size(50, 100), ShapeType = ShapeType.Oval })
			using (Shape tiny = new Shape { Size = new Size(4, 4), ShapeType = ShapeType.RoundRectangle })
			using (Bitmap w = Paint(wide), t = Paint(tall))
			{
				int differ = 0;
				for (int x = 0; x < 100; x++)
					for (int y = 0; y < 50; y++)
						differ += w.GetPixel(x, y) == t.GetPixel(y, x) ? 0 : 1;
				Assert.True(differ < 10, differ + " pixels differ");
				tiny.Pen.Width = 3;
				Paint(tiny).Dispose();
			}
		}

		[Fact]
		public void BevelDrawsShadowAndHighlightOnItsEdges()
		{
			int shadow = SystemColors.ButtonShadow.ToArgb(), light = SystemColors.ButtonHighlight.ToArgb();
			var cases = new (BevelShape shape, bool raised, Point point, int color)[] {
				(BevelShape.Box, false, new Point(10, 0), shadow),
				(BevelShape.Box, false, new Point(10, 19), light),
				(BevelShape.Box, true, new Point(10, 0), light),
				(BevelShape.Frame, false, new Point(10, 0), shadow),
				(BevelShape.Frame, false, new Point(10, 19), light),
				(BevelShape.TopLine, false, new Point(10, 1), light),
				(BevelShape.BottomLine, false, new Point(10, 18), shadow),
				(BevelShape.LeftLine, false, new Point(1, 10), light),
				(BevelShape.RightLine, false, new Point(39, 10), light),
			};
			foreach (var c in cases)
				using (Panel parent = new Panel { BackColor = Color.Green })
				using (Bevel bevel = new Bevel { Size = new Size(40, 20), Shape = c.shape, Raised = c.raised })
				{
					parent.Controls.Add(bevel);
					using (Bitmap bitmap = Paint(bevel))
					{
						Assert.Equal(c.color, bitmap.GetPixel(c.point.X, c.point.Y).ToArgb());
						// the middle shows the parent behind the bevel
						Assert.Equal(Color.Green.ToArgb(), bitmap.GetPixel(20, 10).ToArgb());
					}
				}
		}

		[Fact]
		public void AboutEditorShowsTheVersion()
		{
			using (WindowInformation component = new WindowInformation())
			{
				PropertyDescriptor about = TypeDescriptor.GetProperties(component)["About"];
				UITypeEditor editor = (UITypeEditor)about.GetEditor(typeof(UITypeEditor));
				string shown = null;
				Ui.WhenShown<Form>(f => f.GetType().Name == "AboutForm", form =>
				{
					shown = form.Controls["labelVersion"].Text;
					form.Close();
				});
				Assert.Equal(string.Empty, editor.EditValue(null, null, component.About));
				Assert.Equal("Lormenix.Nostalgia.WindowInformation\nLormenix.Nostalgia.dll, 1.0.0.0", shown);
			}
		}

		[Fact]
		public void ClipboardMonitorRaisesOncePerChangeWhileActive()
		{
			int changes = 0;
			using (ClipboardMonitor monitor = new ClipboardMonitor())
			{
				monitor.ClipboardChanged += (s, e) => changes++;
				monitor.Active = true;
				Ui.Pump();
				changes = 0;
				Win32Host.StubSetClipboardText("one");
				Ui.Pump();
				Assert.Equal(1, changes);
				monitor.Active = false;
				Win32Host.StubSetClipboardText("two");
				Ui.Pump();
				Assert.Equal(1, changes);
			}
		}

		[Fact]
		public void SystemCursorHidesAndShows()
		{
			Assert.True(SystemCursor.IsVisible());
			SystemCursor.Hide();
			Assert.False(SystemCursor.IsVisible());
			SystemCursor.Show();
			Assert.True(SystemCursor.IsVisible());
		}

		[Fact]
		public void SystemWindowReadsAndChangesAWindow()
		{
			IntPtr owner = Win32Host.StubCreateWindow(IntPtr.Zero, "OwnerClass", "Owner", WS_VISIBLE, 0, 100, 100, 400, 300);
			IntPtr handle = Win32Host.StubCreateWindow(IntPtr.Zero, "Notepad", "Untitled", WS_VISIBLE, 0, 10, 20, 200, 100);
			SystemWindow window = new SystemWindow(handle);
			Assert.Equal("Untitled", window.Text);
			window.Text = "Notes";
			Assert.Equal("Notes", window.Text);
			Assert.Equal("Notepad", window.ClassName);
			Assert.Equal(WindowKind.Window, window.WindowKind);
			Assert.Equal(new Rectangle(10, 20, 200, 100), window.ScreenRectangle);
			window.Location = new Point(30, 40);
			Assert.Equal(new Rectangle(30, 40, 200, 100), window.ScreenRectangle);
			window.WindowState = FormWindowState.Minimized;
			Assert.Equal(FormWindowState.Minimized, window.WindowState);
			window.WindowState = FormWindowState.Maximized;
			Assert.Equal(FormWindowState.Maximized, window.WindowState);
			window.WindowState = FormWindowState.Normal;
			Assert.Equal(FormWindowState.Normal, window.WindowState);
			window.Visible = false;
			Assert.False(window.Visible);
			window.StayOnTop = true;
			Assert.True(window.StayOnTop);
			window.Parent = owner;
			Assert.Equal(owner, window.Parent);
			Assert.Equal(new Point(-70, -60), window.BoundsRectangle.Location);
			Assert.Null(new SystemWindow(IntPtr.Zero).Text);
			Assert.NotEqual(IntPtr.Zero, window.Function);
			Assert.NotEqual(IntPtr.Zero, window.AppInstance);
			Assert.Equal(42u, new SystemWindow(Win32Host.StubCreateWindow(IntPtr.Zero, "Static", "\u00FF*", WS_VISIBLE, 0, 0, 0, 10, 10)).ResourceID);
		}

		[Fact]
		public void SystemWindowPlacesAChildInItsParent()
		{
			IntPtr parent = Win32Host.StubCreateWindow(IntPtr.Zero, "ParentClass", "Parent", WS_VISIBLE, 0, 100, 100, 400, 300);
			IntPtr child = Win32Host.StubCreateWindow(parent, "ChildClass", "Child", WS_VISIBLE | WS_CHILD, 1, 170, 200, 50, 20);
			SystemWindow window = new SystemWindow(child);
			Assert.Equal(new Point(70, 100), window.Location);
			window.Width = 400;
			Assert.Equal(new Rectangle(70, 100, 400, 20), window.BoundsRectangle);
			window.Left = 25;
			Assert.Equal(25, window.Left);
			window.Location = new Point(4, 8);
			Assert.Equal(new Point(4, 8), window.Location);
			new SystemWindow(parent).Location = new Point(300, 200);
			Assert.Equal(new Point(4, 8), window.Location);
			Assert.Equal(new Point(304, 208), window.ScreenRectangle.Location);
			window.ScreenRectangle = new Rectangle(350, 260, 50, 20);
			Assert.Equal(new Rectangle(350, 260, 50, 20), window.ScreenRectangle);
			Assert.Equal(new Point(50, 60), window.Location);
			// an owned dialog is a top-level window: it moves in screen coordinates
			IntPtr dialog = Win32Host.StubCreateWindow(parent, "#32770", "Dialog", WS_VISIBLE | WS_POPUP, 0, 500, 400, 200, 100);
			SystemWindow owned = new SystemWindow(dialog);
			Assert.Equal(parent, owned.Parent);
			owned.Left = 510;
			Assert.Equal(new Rectangle(510, 400, 200, 100), owned.ScreenRectangle);
		}

		[Fact]
		public void WindowInformationFindsByKindClassAndText()
		{
			IntPtr main = Win32Host.StubCreateWindow(IntPtr.Zero, "SearchMain", "Search main window", WS_VISIBLE, 0, 0, 0, 300, 200);
			IntPtr edit = Win32Host.StubCreateWindow(main, "SearchEdit", "needle", WS_VISIBLE | WS_CHILD, 5, 10, 10, 100, 20);
			Win32Host.StubCreateWindow(main, "SearchEditBox", "other", WS_VISIBLE | WS_CHILD, 6, 10, 40, 100, 20);
			using (WindowInformation info = new WindowInformation())
			{
				info.SearchWindows(WindowKind.Control, "searchedit", null, false);
				Assert.Equal(2, info.Windows.Count);
				info.SearchWindows(WindowKind.Control, "searchedit", null, true);
				Assert.Equal(edit, Assert.Single(info.Windows).Handle);
				info.SearchWindows(WindowKind.Window, null, "search MAIN", false);
				Assert.Equal(main, Assert.Single(info.Windows).Handle);
				info.WindowAdding += (s, e) => e.Allow = false;
				info.SearchWindows(WindowKind.Undefined, "SearchEdit", null, true);
				Assert.Empty(info.Windows);
			}
		}

		[Fact]
		public void WinEventRaisesTypedEventsAndReadsAnAlert()
		{
			using (WinEvent events = new WinEvent())
			{
				IntPtr shown = IntPtr.Zero, renamed = IntPtr.Zero, front = IntPtr.Zero;
				SystemAlertEventArgs alert = null;
				events.ObjectShow += (s, e) => shown = e.WindowHandle;
				events.ObjectNameChanged += (s, e) => renamed = e.WindowHandle;
				events.WindowForeground += (s, e) => front = e.WindowHandle;
				events.SystemAlert += (s, e) => alert = e;
				events.Active = true;
				IntPtr handle = Win32Host.StubCreateWindow(IntPtr.Zero, "EventWindow", "a", WS_VISIBLE, 0, 0, 0, 50, 50);
				Assert.Equal(handle, shown);
				new SystemWindow(handle).Text = "b";
				Assert.Equal(handle, renamed);
				new SystemWindow(handle).WindowState = FormWindowState.Maximized;
				Assert.Equal(handle, front);
				IntPtr box = Win32Host.StubMessageBox("Question", "Save changes?", 0x24);
				Assert.Equal(box, alert.BoxHandle);
				Assert.Equal(Alert.Query, alert.Alert);
				Assert.Equal("Question", alert.BoxCaption);
				Assert.Equal("Save changes?", alert.MessageText);
				Assert.Equal(MessageButtons.Yes | MessageButtons.No, alert.Buttons);
				events.Active = false;
				shown = IntPtr.Zero;
				Win32Host.StubCreateWindow(IntPtr.Zero, "EventWindow", "c", WS_VISIBLE, 0, 0, 0, 50, 50);
				Assert.Equal(IntPtr.Zero, shown);
			}
		}

		[Fact]
		public void EachWinEventHearsEventsUntilDisposed()
		{
			int first = 0, second = 0;
			WinEvent one = new WinEvent(), two = new WinEvent();
			one.ObjectCreate += (s, e) => first++;
			two.ObjectCreate += (s, e) => second++;
			one.Active = two.Active = true;
			Win32Host.StubCreateWindow(IntPtr.Zero, "EventWindow", "d", 0, 0, 0, 0, 50, 50);
			Assert.Equal((1, 1), (first, second));
			two.Dispose();
			Win32Host.StubCreateWindow(IntPtr.Zero, "EventWindow", "e", 0, 0, 0, 0, 50, 50);
			Assert.Equal((2, 1), (first, second));
			one.Dispose();
		}

		[Fact]
		public void WindowsShutdownAsksForThePowerAction()
		{
			using (WindowsShutdown shutdown = new WindowsShutdown())
			{
				shutdown.Reboot(true);
				Assert.Equal(0x6, Win32Host.StubExitWindowsFlags());
				shutdown.LogOff(false);
				Assert.Equal(0x0, Win32Host.StubExitWindowsFlags());
				shutdown.Hibernate(false);
				Assert.Equal(0, Win32Host.StubPowerState());
			}
		}
	}
}
