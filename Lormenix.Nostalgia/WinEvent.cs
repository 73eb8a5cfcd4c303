using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Text;
using System.Drawing;

namespace Lormenix.Nostalgia
{
	/// <summary>
	/// Use this component to access WinEvent API.
	/// </summary>
	[ToolboxBitmap ("WinEvent.bmp")]
	#pragma warning disable 1591
	public class WinEvent: NostalgiaComponent
	{
		#region Delegates and Events

		/// <summary>
		/// Occurs for each WinEvent event.
		/// </summary>
		[Description ("Occurs for each WinEvent event.")]
		[Category ("Nostalgia")]
		public event WinEventHookEventHandler WinEventHook;

		/// <summary>
		/// Occurs for system alert events.
		/// </summary>
		[Description ("Occurs for system alert events.")]
		[Category ("Nostalgia")]
		public event SystemAlertEventHandler SystemAlert;

		/// <summary>
		/// Occurs when foreground window is changed.
		/// </summary>
		[Description ("Occurs when foreground window is changed.")]
		[Category ("Nostalgia")]
		public event WindowEventHandler WindowForeground;

		/// <summary>
		/// Occurs when menu is started.
		/// </summary>
		[Description ("Occurs when menu is started.")]
		[Category ("Nostalgia")]
		public event MenuEventHandler MenuStart;

		/// <summary>
		/// Occurs when menu is closed.
		/// </summary>
		[Description ("Occurs when menu is closed.")]
		[Category ("Nostalgia")]
		public event MenuEventHandler MenuEnd;

		/// <summary>
		/// Occurs when popup menu is started.
		/// </summary>
		[Description ("Occurs when popup menu is started.")]
		[Category ("Nostalgia")]
		public event MenuEventHandler MenuPopupStart;

		/// <summary>
		/// Occurs when popup menu is closed.
		/// </summary>
		[Description ("Occurs when popup menu is closed.")]
		[Category ("Nostalgia")]
		public event MenuEventHandler MenuPopupEnd;

		/// <summary>
		/// Occurs when mouse is captured.
		/// </summary>
		[Description ("Occurs when mouse is captured.")]
		[Category ("Nostalgia")]
		public event WindowEventHandler CaptureStart;

		/// <summary>
		/// Occurs when mouse capture was released.
		/// </summary>
		[Description ("Occurs when mouse capture was released.")]
		[Category ("Nostalgia")]
		public event WindowEventHandler CaptureEnd;

		/// <summary>
		/// Occurs when window is being moved or resized.
		/// </summary>
		[Description ("Occurs when window is being moved or resized.")]
		[Category ("Nostalgia")]
		public event WindowEventHandler MoveSizeStart;

		/// <summary>
		/// Occurs when the movement or resizing of a window has finished.
		/// </summary>
		[Description ("Occurs when the movement or resizing of a window has finished.")]
		[Category ("Nostalgia")]
		public event WindowEventHandler MoveSizeEnd;

		/// <summary>
		/// Occurs when window has entered context-sensitive Help mode.
		/// </summary>
		[Description ("Occurs when window has entered context-sensitive Help mode.")]
		[Category ("Nostalgia")]
		public event WindowEventHandler ContextHelpStart;

		/// <summary>
		/// Occurs when window has exited context-sensitive Help mode.
		/// </summary>
		[Description ("Occurs when window has exited context-sensitive Help mode.")]
		[Category ("Nostalgia")]
		public event WindowEventHandler ContextHelpEnd;

		/// <summary>
		/// Occurs when scrolling has started on a scroll bar.
		/// </summary>
		[Description ("Occurs when scrolling has started on a scroll bar.")]
		[Category ("Nostalgia")]
		public event ScrollingEventHandler ScrollingStart;

		/// <summary>
		/// Occurs when scrolling has ended on a scroll bar.
		/// </summary>
		[Description ("Occurs when scrolling has ended on a scroll bar.")]
		[Category ("Nostalgia")]
		public event ScrollingEventHandler ScrollingEnd;

		/// <summary>
		/// Occurs when the user has pressed ALT+TAB, which activates the switch window.
		/// </summary>
		[Description ("Occurs when the user has pressed ALT+TAB, which activates the switch window.")]
		[Category ("Nostalgia")]
		public event WindowEventHandler SwitchStart;

		/// <summary>
		/// Occurs when the user has released ALT+TAB.
		/// </summary>
		[Description ("Occurs when the user has released ALT+TAB.")]
		[Category ("Nostalgia")]
		public event WindowEventHandler SwitchEnd;

		/// <summary>
		/// Occurs when a window object is about to be minimized.
		/// </summary>
		[Description ("Occurs when a window object is about to be minimized.")]
		[Category ("Nostalgia")]
		public event WindowEventHandler MinimizeStart;

		/// <summary>
		/// Occurs when a window object has been minimized.
		/// </summary>
		[Description ("Occurs when a window object has been minimized.")]
		[Category ("Nostalgia")]
		public event WindowEventHandler MinimizeEnd;

		/// <summary>
		/// Occurs when object has been created.
		/// </summary>
		[Description ("Occurs when object has been created.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectCreate;

		/// <summary>
		/// Occurs when object has been destroyed.
		/// </summary>
		[Description ("Occurs when object has been destroyed.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectDestroy;

		/// <summary>
		/// Occurs when hidden object is shown.
		/// </summary>
		[Description ("Occurs when hidden object is shown.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectShow;

		/// <summary>
		/// Occurs when object is hidden.
		/// </summary>
		[Description ("Occurs when object is hidden.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectHide;

		/// <summary>
		/// Occurs when container object has added, removed, or reordered its children.
		/// </summary>
		[Description ("Occurs when container object has added, removed, or reordered its children.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectReorder;

		/// <summary>
		/// Occurs when object has received the keyboard focus.
		/// </summary>
		[Description ("Occurs when object has received the keyboard focus.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectFocus;

		/// <summary>
		/// Occurs when selection within a container object has changed.
		/// </summary>
		[Description ("Occurs when selection within a container object has changed.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectSelection;

		/// <summary>
		/// Occurs when child within a container object has been added to an existing selection.
		/// </summary>
		[Description ("Occurs when child within a container object has been added to an existing selection.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectSelectionAdd;

		/// <summary>
		/// Occurs when item within a container object has been removed from the selection.
		/// </summary>
		[Description ("Occurs when item within a container object has been removed from the selection.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectSelectionRemove;

		/// <summary>
		/// Occurs when numerous selection changes have occurred within a container object.
		/// </summary>
		[Description ("Occurs when numerous selection changes have occurred within a container object.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectSelectionWithin;

		/// <summary>
		/// Occurs when object's state has changed.
		/// </summary>
		[Description ("Occurs when object's state has changed.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectStateChanged;

		/// <summary>
		/// Occurs when object has changed location, shape, or size.
		/// </summary>
		[Description ("Occurs when object has changed location, shape, or size.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectLocationChanged;

		/// <summary>
		/// Occurs when object's Name property has changed.
		/// </summary>
		[Description ("Occurs when object's Name property has changed.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectNameChanged;

		/// <summary>
		/// Occurs when object's Value property has changed.
		/// </summary>
		[Description ("Occurs when object's Value property has changed.")]
		[Category ("Nostalgia")]
		public event ObjectEventHandler ObjectValueChanged;

		#endregion

		#region Properties

		/// <summary>
		/// Version information.
		/// </summary>
		[Editor (typeof (AboutEditor), typeof (UITypeEditor))]
		[Category ("Nostalgia")]
		[Description ("Version information.")]
		public string About
		{
			get
			{
				return AboutService.GetVersion (this);
			}
		}

		/// <summary>
		/// Hook state.
		/// </summary>
		[Browsable (false)]
		public bool Active
		{
			get
			{
				// The hook counts as active exactly while the callback delegate exists. Hook
				// itself is not checked.
				return !(Callback == null);
			}
			set
			{
				if (value)
					Activate ();
				else
					Deactivate ();
			}
		}

		/// <summary>
		/// Specifies the ID of the process from which the hook function receives events. Specify zero (0) to receive events from all processes on the current desktop.
		/// </summary>
		[Browsable (false)]
		public uint Process
		{
			get
			{
				return this.process;
			}
			set
			{
				// The hook's process, thread, flags and event range are fixed when SetWinEventHook
				// is called. Changing any of them means unhooking, storing the new value, then
				// hooking again, but only if the hook was active before.
				bool wasActive = this.Active;
				this.Active = false;
				this.process = value;
				if (wasActive)
					this.Activate ();
			}
		}

		/// <summary>
		/// Specifies the ID of the thread from which the hook function receives events. If this parameter is zero, the hook function is associated with all existing threads at the time the hook is set.
		/// </summary>
		[Browsable (false)]
		public uint Thread
		{
			get
			{
				return this.thread;
			}
			set
			{
				// Same unhook, store, rehook sequence as Process. Zero means all threads that
				// exist when the hook is set.
				bool wasActive = this.Active;
				this.Active = false;
				this.thread = value;
				if (wasActive)
					this.Activate ();
			}
		}

		private bool skipOwnProcess = false;
		/// <summary>
		/// Prevents this instance of the hook from receiving the events that are generated by threads in this process.
		/// </summary>
		[DefaultValue (false)]
		[Category ("Nostalgia")]
		[Description ("Prevents this instance of the hook from receiving the events that are generated by threads in this process.")]
		public bool SkipOwnProcess
		{
			get
			{
				return this.skipOwnProcess;
			}
			set
			{
				// The flag is read only inside Activate, so a running hook is rebuilt to apply it.
				bool wasActive = this.Active;
				this.Active = false;
				this.skipOwnProcess = value;
				if (wasActive)
					this.Activate ();
			}
		}

		private bool skipOwnThread = false;
		/// <summary>
		/// Prevents this instance of the hook from receiving the events that are generated by the thread that is registering this hook.
		/// </summary>
		[Category ("Nostalgia")]
		[Description ("Prevents this instance of the hook from receiving the events that are generated by the thread that is registering this hook.")]
		[DefaultValue (false)]
		public bool SkipOwnThread
		{
			get
			{
				return this.skipOwnThread;
			}
			set
			{
				bool wasActive = this.Active;
				this.Active = false;
				this.skipOwnThread = value;
				if (wasActive)
					this.Activate ();
			}
		}

		private EventType minEvent = EventType.Min;
		/// <summary>
		/// Specifies the event for the lowest event value in the range of events that are handled by the hook function.
		/// </summary>
		[Description ("Specifies the event for the lowest event value in the range of events that are handled by the hook function.")]
		[DefaultValue (EventType.Min)]
		[Category ("Nostalgia")]
		public EventType MinEvent
		{
			get
			{
				return this.minEvent;
			}
			set
			{
				// MinEvent and MaxEvent are passed to SetWinEventHook as an inclusive range.
				// Events outside the range never reach RaiseWinEvent.
				bool wasActive = this.Active;
				this.Active = false;
				this.minEvent = value;
				if (wasActive)
					this.Activate ();
			}
		}

		private EventType maxEvent = EventType.Max;
		/// <summary>
		/// Specifies the event for the highest event value in the range of events that are handled by the hook function.
		/// </summary>
		[Category ("Nostalgia")]
		[DefaultValue (EventType.Max)]
		[Description ("Specifies the event for the highest event value in the range of events that are handled by the hook function.")]
		public EventType MaxEvent
		{
			get
			{
				return this.maxEvent;
			}
			set
			{
				bool wasActive = this.Active;
				this.Active = false;
				this.maxEvent = value;
				if (wasActive)
					this.Activate ();
			}
		}
		#endregion

		#region Internals

		/// <summary>
		/// Flag bits for SetWinEventHook. The out-of-context flag is zero, so it is the base value
		/// that the skip flags are ORed onto. For example, skipping the own process gives 0 | 2 =
		/// 2.
		/// </summary>
		private const uint WINEVENT_OUTOFCONTEXT = 0;
		private const uint WINEVENT_SKIPOWNTHREAD = 1;
		private const uint WINEVENT_SKIPOWNPROCESS = 2;

		/// <summary>
		/// Index for GetWindowLong that returns a child window's control ID. The ID* constants are
		/// the standard dialog button IDs used to tell message box buttons apart.
		/// </summary>
		private const int GWL_ID = -12;
		private const int IDOK = 1;
		private const int IDCANCEL = 2;
		private const int IDABORT = 3;
		private const int IDRETRY = 4;
		private const int IDIGNORE = 5;
		private const int IDYES = 6;
		private const int IDNO = 7;
		private const int IDCLOSE = 8;

		/// <summary>
		/// Handle returned by SetWinEventHook. UnhookWinEvent needs it later.
		/// </summary>
		private IntPtr Hook;		
		private uint process;
		private uint thread;

		/// <summary>
		/// The delegate lives in a field so the garbage collector cannot reclaim it while native
		/// code still holds the callback pointer. Each instance of this component keeps its own
		/// hook and callback.
		/// </summary>
		private WinEventDelegate Callback;
		internal delegate void WinEventDelegate (IntPtr Hook, uint EventType, IntPtr WindowHandle, int ObjectID, int ChildID, uint EventThread, uint EventTime);
		#endregion

		protected override void Dispose (bool disposing)
		{
			this.Deactivate ();
			base.Dispose (disposing);
		}

		/// <summary>
		/// Maps the object ID of a menu event to a menu kind. Window means a context menu, SysMenu
		/// means the system menu, and Menu means the window's menu bar. Any other ID gives Unknown.
		/// </summary>
		private MenuType getMenuType (int MenuID)
		{
			switch ((ObjectType) MenuID)
			{
				case ObjectType.Window:
					return MenuType.Context;
				case ObjectType.SysMenu:
					return MenuType.System;
				case ObjectType.Menu:
					return MenuType.Window;
			}
			return MenuType.Unknown;
		}

		/// <summary>
		/// Only VScroll is treated as vertical. Every other object ID, including ones that are not
		/// scroll bars, is reported as horizontal.
		/// </summary>
		ScrollingType getScrollingType (int ScrollID)
		{
			if (ScrollID == (int) ObjectType.VScroll)
				return ScrollingType.Vertical;
			else
				return ScrollingType.Horizontal;
		}

		/// <summary>
		/// Native callback. With an out-of-context hook, Windows calls it on the thread that set
		/// the hook, so that thread must pump messages. The raw WinEventHook event fires first for
		/// every event, and then the typed event, if one applies, fires from the switch.
		/// </summary>
		private void RaiseWinEvent (IntPtr hook, uint eventType, IntPtr windowHandle,
		                            int objectID, int childID, uint eventThread, uint eventTime)
		{
			#region raise simple events
			
			if ((this.WinEventHook != null)) {
				this.WinEventHook (this, new WinEventHookEventArgs (
				    hook, eventType, windowHandle, objectID, childID, eventThread, eventTime));
			}

			#endregion
			
			#region raise indirect events

			switch ((EventType) eventType) {
				
					#region SystemDragDrop
				
				// These event kinds are reported only through WinEventHook. No typed event is
				// raised for them.
				case EventType.SystemDragDropStart:
					break;
				case EventType.SystemDragDropEnd:
					break;

					#endregion

					#region SystemDialog
					
				case EventType.SystemDialogStart:
					break;
				case EventType.SystemDialogEnd:
					break;

					#endregion

					#region ObjectDescriptionChange

				case EventType.ObjectDescriptionChange:
					break;

					#endregion

					#region SystemAlert
					
				case EventType.SystemAlert:
					// Window enumeration is done only when there is a subscriber. Otherwise the
					// alert is ignored beyond WinEventHook.
					if (SystemAlert != null) {
						MessageButtons buttons = MessageButtons.None;
						IntPtr hwnd = IntPtr.Zero;
						// Each buffer holds 0x8000 characters. 0x7FFF is passed as the maximum
						// count, so the text plus its terminator always fits.
						StringBuilder ClassName = new StringBuilder (0x8000);
						StringBuilder Caption = new StringBuilder (0x8000);
						StringBuilder Text = new StringBuilder (0x8000);
						// Walks the alert window's direct children. FindWindowEx continues after
						// the previous child, and the loop ends when it returns zero. Buttons are
						// recognised by their control ID, and each known ID adds one flag, so for
						// example Yes and No together give Yes | No.
						do {
							hwnd = Win32.FindWindowEx (windowHandle, hwnd, null, null);
							if (hwnd != IntPtr.Zero) {
								Win32.GetClassName (hwnd, ClassName, 0x7FFF);
								if (ClassName.ToString () == "Button") {
									switch (Win32.GetWindowLong (hwnd, GWL_ID)) {
										case IDOK: buttons |= MessageButtons.OK; break;
										case IDCANCEL: buttons |= MessageButtons.Cancel; break;
										case IDABORT: buttons |= MessageButtons.Abort; break;
										case IDRETRY: buttons |= MessageButtons.Retry; break;
										case IDIGNORE: buttons |= MessageButtons.Ignore; break;
										case IDYES: buttons |= MessageButtons.Yes; break;
										case IDNO: buttons |= MessageButtons.No; break;
										case IDCLOSE: buttons |= MessageButtons.Close; break;
									}
								}
								else if (string.IsNullOrEmpty (Text.ToString ()) && ClassName.ToString () == "Static") {
									Win32.GetWindowText (hwnd, Text, 0x7FFF);
								}
							}
						} while (hwnd != IntPtr.Zero);
						// The alert window's own title becomes the caption. childID is passed
						// through as the Alert kind.
						Win32.GetWindowText (windowHandle, Caption, 0x7FFF);
						SystemAlert (this, new SystemAlertEventArgs (
						             (Alert) childID, windowHandle, Caption.ToString (), Text.ToString (), buttons, eventTime));
					}
					break;

					#endregion

					#region SystemForeground

				case EventType.SystemForeground:
					if (WindowForeground != null)
						WindowForeground (this, new WindowEventArgs (
						                  windowHandle, eventTime));
					break;

					#endregion

					#region SystemMenu

				case EventType.SystemMenuStart:
					if (MenuStart != null)
						MenuStart (this, new MenuEventArgs (
						           windowHandle, this.getMenuType (objectID), eventTime));
					break;
				case EventType.SystemMenuEnd:
					if (MenuEnd != null)
						MenuEnd (this, new MenuEventArgs (
						         windowHandle, this.getMenuType (objectID), eventTime));
					break;
					
				case EventType.SystemMenuPopupStart:
					if (MenuPopupStart != null)
						MenuPopupStart (this, new MenuEventArgs (
						                windowHandle, this.getMenuType (objectID), eventTime));
					break;
					
				case EventType.SystemMenuPopupEnd:
					if (MenuPopupEnd != null)
						MenuPopupEnd (this, new MenuEventArgs (
						              windowHandle, this.getMenuType (objectID), eventTime));
					break;

					#endregion

					#region SystemCapture
				
				case EventType.SystemCaptureStart:
					if (CaptureStart != null)
						CaptureStart (this, new WindowEventArgs (
						              windowHandle, eventTime));
					break;

				case EventType.SystemCaptureEnd:
					if (CaptureEnd != null)
						CaptureEnd (this, new WindowEventArgs (
						            windowHandle, eventTime));
					break;
					
					#endregion

					#region SystemMoveSize

				case EventType.SystemMoveSizeStart:
					if (MoveSizeStart != null)
						MoveSizeStart (this, new WindowEventArgs (
						               windowHandle, eventTime));
					break;

				case EventType.SystemMoveSizeEnd:
					if (MoveSizeEnd != null)
						MoveSizeEnd (this, new WindowEventArgs (
						             windowHandle, eventTime));
					break;

					#endregion

					#region SystemContextHelp

				case EventType.SystemContextHelpStart:
					if (ContextHelpStart != null)
						ContextHelpStart (this, new WindowEventArgs (
						                  windowHandle, eventTime));
					break;
					
				case EventType.SystemContextHelpEnd:
					if (ContextHelpEnd != null)
						ContextHelpEnd (this, new WindowEventArgs (
						                windowHandle, eventTime));
					break;

					#endregion

					#region SystemScrolling
					
				case EventType.SystemScrollingStart:
					if (ScrollingStart != null)
						ScrollingStart (this, new ScrollingEventArgs (
						                windowHandle, this.getScrollingType (objectID), eventTime));
					break;
					
				case EventType.SystemScrollingEnd:
					if (ScrollingEnd != null)
						ScrollingEnd (this, new ScrollingEventArgs (
						              windowHandle, this.getScrollingType (objectID), eventTime));
					break;

					#endregion
					
					#region SystemSwitch

				case EventType.SystemSwitchStart:
					if (SwitchStart != null)
						SwitchStart (this, new WindowEventArgs (
						             windowHandle, eventTime));
					break;
					
				case EventType.SystemSwitchEnd:
					if (SwitchEnd != null)
						SwitchEnd (this, new WindowEventArgs (
						           windowHandle, eventTime));
					break;

					#endregion

					#region SystemMinimize
				
				case EventType.SystemMinimizeStart:
					if (MinimizeStart != null)
						MinimizeStart (this, new WindowEventArgs (
						               windowHandle, eventTime));
					break;
					
				case EventType.SystemMinimizeEnd:
					if (MinimizeEnd != null)
						MinimizeEnd (this, new WindowEventArgs (
						             windowHandle, eventTime));
					break;

					#endregion
					
					#region Object

				case EventType.ObjectCreate:
					if (ObjectCreate != null)
						ObjectCreate (this, new ObjectEventArgs (
						              windowHandle, (ObjectType) objectID, childID, eventTime));
					break;
					
				case EventType.ObjectDestroy:
					if (ObjectDestroy != null)
						ObjectDestroy (this, new ObjectEventArgs (
						               windowHandle, (ObjectType) objectID, childID, eventTime));
					break;
					
				case EventType.ObjectShow:
					if (ObjectShow != null)
						ObjectShow (this, new ObjectEventArgs (
						            windowHandle, (ObjectType) objectID, childID, eventTime));
					break;
					
				case EventType.ObjectHide:
					if (ObjectHide != null)
						ObjectHide (this, new ObjectEventArgs (
						            windowHandle, (ObjectType) objectID, childID, eventTime));
					break;
					
				case EventType.ObjectReorder:
					if (ObjectReorder != null)
						ObjectReorder (this, new ObjectEventArgs (
						               windowHandle, (ObjectType) objectID, childID, eventTime));
					break;
					
				case EventType.ObjectFocus:
					if (ObjectFocus != null)
						ObjectFocus (this, new ObjectEventArgs (
						             windowHandle, (ObjectType) objectID, childID, eventTime));
					break;
				
				case EventType.ObjectSelection:
					if (ObjectSelection != null)
						ObjectSelection (this, new ObjectEventArgs (
						                 windowHandle, (ObjectType) objectID, childID, eventTime));
					break;
					
				case EventType.ObjectSelectionAdd:
					if (ObjectSelectionAdd != null)
						ObjectSelectionAdd (this, new ObjectEventArgs (
						                    windowHandle, (ObjectType) objectID, childID, eventTime));
					break;
					
				case EventType.ObjectSelectionRemove:
					if (ObjectSelectionRemove != null)
						ObjectSelectionRemove (this, new ObjectEventArgs (
						                       windowHandle, (ObjectType) objectID, childID, eventTime));
					break;
				
				case EventType.ObjectSelectionWithin:
					if (ObjectSelectionWithin != null)
						ObjectSelectionWithin (this, new ObjectEventArgs (
						                       windowHandle, (ObjectType) objectID, childID, eventTime));
					break;
					
				case EventType.ObjectStateChange:
					if (ObjectStateChanged != null)
						ObjectStateChanged (this, new ObjectEventArgs (
						                    windowHandle, (ObjectType) objectID, childID, eventTime));
					break;
					
				case EventType.ObjectLocationChange:
					if (ObjectLocationChanged != null)
						ObjectLocationChanged (this, new ObjectEventArgs (
						                       windowHandle, (ObjectType) objectID, childID, eventTime));
					break;
					
				case EventType.ObjectNameChange:
					if (ObjectNameChanged != null)
						ObjectNameChanged (this, new ObjectEventArgs (
						                   windowHandle, (ObjectType) objectID, childID, eventTime));
					break;
					
				case EventType.ObjectValueChange:
					if (ObjectValueChanged != null)
						ObjectValueChanged (this, new ObjectEventArgs (
						                    windowHandle, (ObjectType) objectID, childID, eventTime));
					break;

					#endregion

			}

			#endregion

		}
		
		private void Activate ()
		{
			// Does nothing while a hook exists, so calling it twice never installs a second hook.
			if (Callback == null) {
				Callback = new WinEventDelegate (RaiseWinEvent);
				uint flags = WINEVENT_OUTOFCONTEXT;
				// Skipping the own process already covers the own thread, so only one skip flag is
				// ever set, and SkipOwnProcess wins.
				if (this.SkipOwnProcess)
					flags |= WINEVENT_SKIPOWNPROCESS;
				else if (this.SkipOwnThread)
					flags |= WINEVENT_SKIPOWNTHREAD;
				// A zero module handle is valid only for out-of-context hooks. The callback runs
				// in this process instead of being injected into others.
				Hook = Win32.SetWinEventHook ((uint) MinEvent, (uint) MaxEvent, IntPtr.Zero, Callback, Process, Thread, flags);
			}
		}

		private void Deactivate ()
		{
			if (Callback != null)			{
				// The hook is removed before the delegate is dropped, so native code never calls a
				// delegate that may already have been collected.
				Win32.UnhookWinEvent (Hook);
				Callback = null;
			}
		}	}
}
#pragma warning restore 1591
