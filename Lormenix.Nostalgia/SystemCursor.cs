/*
 * Static wrappers over Win32 cursor calls. Visibility relies on the system display counter, which
 * Show and Hide each change by one, so calls must be balanced. The replacement methods first copy
 * the given cursor and pass that copy to the system instead of the caller's handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Lormenix.Nostalgia
{
	/// <summary>
	/// Manages system cursors
	/// </summary>
	public static class SystemCursor
	{
		/// <summary>
		/// Gets cursor visibility state
		/// </summary>
		/// <returns>Value indicates whether the cursor is visible</returns>
		public static bool IsVisible()
		{
			// Probes the counter by hiding once, which returns the new counter value, then shows
			// once to undo the change. The value before the probe is the result plus one, so a
			// result of -1 means the counter was 0, the lowest visible value.
			bool result = Win32.ShowCursor(false) >= -1;
			Win32.ShowCursor(true);
			return result;
		}

		/// <summary>
		/// Sets the cursor visible
		/// </summary>
		public static void Show()
		{
			Win32.ShowCursor(true);
		}

		/// <summary>
		/// Sets the cursor invisible
		/// </summary>
		public static void Hide()
		{
			Win32.ShowCursor(false);
		}

		/// <summary>
		/// Makes a copy of the cursor
		/// </summary>
		/// <param name="cursor">Handle of the cursor to copy</param>
		/// <returns>Handle of the copy</returns>
		public static IntPtr CopyCursor(IntPtr cursor)
		{
			// The copy is a new handle, separate from the input.
			return Win32.CopyIcon(cursor);
		}

		/// <summary>
		/// Gets the handle of system cursor
		/// </summary>
		/// <param name="cursorToGet">System cursor to get</param>
		/// <returns>Handle of the cursor</returns>
		public static IntPtr GetCursor(SystemCursors cursorToGet)
		{
			// Loads a shared system cursor by numeric id; the enum value is passed straight
			// through as that id.
			return Win32.LoadCursor(IntPtr.Zero, (int)cursorToGet);
		}

		/// <summary>
		/// Replaces system cursor with new one
		/// </summary>
		/// <param name="cursorToReplace">System cursor to replace</param>
		/// <param name="newCursor">New cursor</param>
		/// <returns>Success</returns>
		public static bool SetCursor(SystemCursors cursorToReplace, Cursor newCursor)
		{
			if (newCursor != null) return Win32.SetSystemCursor(Win32.CopyIcon(newCursor.Handle), (uint)cursorToReplace);
			return false;
		}

		/// <summary>
		/// Replaces system cursor with new one
		/// </summary>
		/// <param name="cursorToReplace">System cursor to replace</param>
		/// <param name="newCursorHandle">Handle of the new cursor</param>
		/// <returns>Success</returns>
		public static bool SetCursor(SystemCursors cursorToReplace, IntPtr newCursorHandle)
		{
			return Win32.SetSystemCursor(Win32.CopyIcon(newCursorHandle), (uint)cursorToReplace);
		}

		/// <summary>
		/// Gets the current cursor
		/// </summary>
		/// <returns>Handle of current cursor</returns>
		public static IntPtr GetCurrentCursor()
		{
			Win32.CURSORINFO info = new Win32.CURSORINFO();
			info.cbSize = Marshal.SizeOf(typeof(Win32.CURSORINFO));
			Win32.GetCursorInfo(out info);
			return info.hCursor;
		}

		/// <summary>
		/// Restores original system cursors
		/// </summary>
		public static void RestoreSystemCursors()
		{
			Win32.SystemParametersInfo(87, 0, IntPtr.Zero, 0);
		}
	}
}
