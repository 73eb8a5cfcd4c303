/*
 * Component that exposes system power actions. Each action first enables the shutdown privilege on
 * the process token through SetPrivilege and does nothing if that fails. Suspend passes the
 * inverse of Hibernate to the power-state call. Exit adds an extra flag to the mode when Force is
 * true before asking Windows to end the session.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Lormenix.Nostalgia
{
	/// <summary>
	/// Allows to control power state of the system
	/// </summary>
	[ToolboxBitmap("WindowInformation.bmp")]
	public class WindowsShutdown : NostalgiaComponent
	{
		/// <summary>
		/// Shows version information
		/// </summary>
		[Description("Version information."), Category("Nostalgia"), Editor(typeof(AboutEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string About {
			get { return AboutService.GetVersion(this); }
		}
		
		private bool SetPrivilege()
		{
			bool result = false;
			IntPtr hToken;
			Win32.TokPriv1Luid tkp = new Win32.TokPriv1Luid();
			// Returns false when the token cannot be opened, which makes every caller skip its
			// action.
			if (Win32.OpenProcessToken(Win32.GetCurrentProcess(), 0x28, out hToken)) {
				Win32.LookupPrivilegeValue(null, "SeShutdownPrivilege", out tkp.Luid);
				tkp.Count = 1;
				tkp.Attr = 2;
				result = Win32.AdjustTokenPrivileges(hToken, false, ref tkp, 0, IntPtr.Zero, IntPtr.Zero);
				Win32.CloseHandle(hToken);
			}
			return result;
		}

		private void Suspend(bool Hibernate, bool Force)
		{
			// !Hibernate is passed, so Sleep sends true and Hibernate sends false.
			if (SetPrivilege()) Win32.SetSystemPowerState(!Hibernate, Force);
		}

		private void Exit(uint Mode, bool Force)
		{
			bool error = !SetPrivilege();
			if (!error) {
				// error is reused here to mean "not forced". It only decides whether the extra bit
				// is added, and ExitWindowsEx runs either way. Example: Reboot(true) sends 0x2 |
				// 0x4 = 0x6.
				error = !Force;
				if (!error) Mode |= 0x4;
				Win32.ExitWindowsEx(Mode, 0);
			}
		}

		public void TurnOffDialog()
		{
			// Sends a message to the top-level window found by its class name and title.
			Win32.SendMessage(Win32.FindWindowEx(IntPtr.Zero, IntPtr.Zero, "Progman", "Program Manager"), 0x10, 0, 0);
		}

		//
		// Sleep (Operating system should support this)
		//
		public void Sleep(bool Force)
		{
			Suspend(false, Force);
		}

		//
		// Hibernate (Operating system should support this)
		//
		public void Hibernate(bool Force)
		{
			Suspend(true, Force);
		}

		//
		// Log Off
		//
		public void LogOff(bool Force)
		{
			Exit(0, Force);
		}

		//
		// PowerOff (Operating system should support this)
		//
		public void PowerOff(bool Force)
		{
			Exit(0x8, Force);
		}

		//
		// Reboot
		//
		public void Reboot(bool Force)
		{
			Exit(0x2, Force);
		}

		//
		// ShutDown 
		//
		public void Shutdown(bool Force)
		{
			Exit(0x1, Force);
		}
	}
}
