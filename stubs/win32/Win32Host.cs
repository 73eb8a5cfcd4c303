/*
 * STAND-IN, managed part of the Windows host stand-in (see win32.c): it hands the messages that the
 * native part gets for WinForms controls (windows that are not in its model) to that control's
 * WndProc on the control's own thread, and gives examples and tests the host's own calls: make a
 * window or a message box, change the clipboard, raise an event, read what was asked of the power
 * state.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Lormenix.Stubs.Win32
{
	public static class Win32Host
	{
		delegate IntPtr Dispatcher(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, bool post);
		static Dispatcher dispatcher;
		static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

		[DllImport("user32.dll")]
		static extern void StubSetForeignDispatcher(Dispatcher dispatcher);
		[DllImport("user32.dll")]
		public static extern IntPtr StubCreateWindow(IntPtr parent, string className, string text, uint style, int id, int x, int y, int width, int height);
		[DllImport("user32.dll")]
		public static extern IntPtr StubMessageBox(string caption, string text, uint type);
		[DllImport("user32.dll")]
		public static extern void StubRaiseEvent(uint eventType, IntPtr hwnd, int objectId, int childId);
		[DllImport("user32.dll")]
		public static extern void StubSetClipboardText(string text);
		[DllImport("user32.dll")]
		public static extern long StubExitWindowsFlags();
		[DllImport("user32.dll")]
		public static extern int StubPowerState();

		/// <summary>Starts delivering the stand-in's messages to WinForms controls.</summary>
		public static void Start()
		{
			dispatcher = Dispatch;
			StubSetForeignDispatcher(dispatcher);
		}

		static IntPtr Dispatch(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, bool post)
		{
			Control control = Control.FromHandle(hwnd);
			if (control == null)
				return IntPtr.Zero;
			Func<IntPtr> deliver = () =>
			{
				object[] args = { Message.Create(hwnd, msg, wParam, lParam) };
				wndProc.Invoke(control, args);
				return ((Message)args[0]).Result;
			};
			if (post)
			{
				control.BeginInvoke(deliver);
				return IntPtr.Zero;
			}
			return control.InvokeRequired ? (IntPtr)control.Invoke(deliver) : deliver();
		}
	}
}
