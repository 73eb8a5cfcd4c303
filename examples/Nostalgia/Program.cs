using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Lormenix.Nostalgia;
using Lormenix.Stubs.Win32;

namespace NostalgiaExample
{
	/// <summary>
	/// Bevels and shapes, and the six components at work on windows of the Windows stand-in.
	/// </summary>
	class MainForm : Form
	{
		const uint WS_VISIBLE = 0x10000000, WS_CHILD = 0x40000000;
		readonly ListBox log = new ListBox { Dock = DockStyle.Bottom, Height = 230 };

		[STAThread]
		static void Main()
		{
			Win32Host.Start();
			Application.Run(new MainForm());
		}

		MainForm()
		{
			Text = "Lormenix Nostalgia";
			ClientSize = new Size(760, 520);
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
			Color[] colors = { Color.SteelBlue, Color.Gold, Color.IndianRed, Color.SeaGreen };
			int i = 0;
			foreach (ShapeType type in Enum.GetValues(typeof(ShapeType)))
			{
				Shape shape = new Shape { ShapeType = type, Size = new Size(95, 60) };
				shape.Brush.BackColor = colors[i % 4];
				shape.Brush.ForeColor = colors[(i + 1) % 4];
				shape.Brush.Style = HatchStyle.DiagonalCross;
				shape.Pen.Color = Color.Black;
				shape.Pen.Width = 1 + i++ % 3;
				panel.Controls.Add(shape);
			}
			foreach (BevelShape type in Enum.GetValues(typeof(BevelShape)))
				panel.Controls.Add(new Bevel { Shape = type, Raised = i++ % 2 == 0, Size = new Size(95, 40) });
			Controls.Add(panel);
			Controls.Add(log);
			Load += (s, e) => RunComponents();
		}

		void Log(string text)
		{
			log.Items.Add(text);
		}

		void RunComponents()
		{
			ClipboardMonitor clipboard = new ClipboardMonitor();
			clipboard.ClipboardChanged += (s, e) => Log("ClipboardMonitor: the clipboard changed");
			clipboard.Active = true;
			Win32Host.StubSetClipboardText("Hello from the example");

			SystemCursor.Hide();
			Log("SystemCursor: hidden, visible = " + SystemCursor.IsVisible());
			SystemCursor.Show();
			Log("SystemCursor: shown, visible = " + SystemCursor.IsVisible());

			WinEvent events = new WinEvent();
			events.ObjectShow += (s, e) => Log("WinEvent: shown 0x" + e.WindowHandle.ToString("X"));
			events.ObjectNameChanged += (s, e) => Log("WinEvent: name changed 0x" + e.WindowHandle.ToString("X"));
			events.WindowForeground += (s, e) => Log("WinEvent: foreground 0x" + e.WindowHandle.ToString("X"));
			events.SystemAlert += (s, e) => Log("WinEvent: " + e.Alert + " alert \"" + e.BoxCaption + "\": " + e.MessageText + " [" + e.Buttons + "]");
			events.Active = true;

			IntPtr notepad = Win32Host.StubCreateWindow(IntPtr.Zero, "Notepad", "Untitled - Notepad", WS_VISIBLE, 0, 50, 50, 400, 300);
			Win32Host.StubCreateWindow(notepad, "Edit", "Dear diary", WS_VISIBLE | WS_CHILD, 15, 50, 80, 400, 260);
			SystemWindow window = new SystemWindow(notepad);
			Log("SystemWindow: \"" + window.Text + "\" " + window.WindowState + " " + window.ScreenRectangle);
			window.Text = "Notes - Notepad";
			window.WindowState = FormWindowState.Maximized;
			window.Location = new Point(120, 90);
			Log("SystemWindow: \"" + window.Text + "\" " + window.WindowState + " " + window.ScreenRectangle);

			WindowInformation info = new WindowInformation();
			info.SearchWindows(WindowKind.Control, "edit", null, true);
			foreach (SystemWindow found in info.Windows)
				Log("WindowInformation: control " + found.ClassName + " \"" + found.Text + "\" id " + found.ControlID);
			info.SearchWindows(WindowKind.Window, null, "notepad", false);
			foreach (SystemWindow found in info.Windows)
				Log("WindowInformation: window " + found.ClassName + " \"" + found.Text + "\"");

			Win32Host.StubMessageBox("Notepad", "Do you want to save changes?", 0x23);

			WindowsShutdown shutdown = new WindowsShutdown();
			shutdown.Reboot(true);
			Log("WindowsShutdown: reboot asked with flags 0x" + Win32Host.StubExitWindowsFlags().ToString("X"));
		}
	}
}
