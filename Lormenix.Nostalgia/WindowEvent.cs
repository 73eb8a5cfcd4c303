using System;

namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Delegate of methods, that process window events.
    /// </summary>
    public delegate void WindowEventHandler(object sender, WindowEventArgs e);

    /// <summary>
    /// Emumeration, that specifies foreground Windows events.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Lowest event value.
        /// </summary>
        Min = 0x00000001,

        /// <summary>
        /// Highest event value.
        /// </summary>
        Max = 0x7FFFFFFF,

        /// <summary>
        /// System event. System Sounds
        /// </summary>
        SystemSound = 0x00000001,

        /// <summary>
        /// System event. System Alerts
        /// </summary>
        SystemAlert = 0x00000002,

        /// <summary>
        /// System event. Foreground window changed
        /// </summary>
        SystemForeground = 0x00000003,

        /// <summary>
        /// System event. Menus
        /// </summary>
        SystemMenuStart = 0x00000004,

        /// <summary>
        /// System event. Menus
        /// </summary>
        SystemMenuEnd = 0x00000005,

        /// <summary>
        /// System event. Menus
        /// </summary>
        SystemMenuPopupStart = 0x00000006,

        /// <summary>
        /// System event. Menus
        /// </summary>
        SystemMenuPopupEnd = 0x00000007,

        /// <summary>
        /// System event. Mouse Events
        /// </summary>
        SystemCaptureStart = 0x00000008,

        /// <summary>
        /// System event. Mouse Events
        /// </summary>
        SystemCaptureEnd = 0x00000009,

        /// <summary>
        /// System event. Move/size Events
        /// </summary>
        SystemMoveSizeStart = 0x0000000A,

        /// <summary>
        /// System event. Move/size Events
        /// </summary>
        SystemMoveSizeEnd = 0x0000000B,

        /// <summary>
        /// System event. Context Help
        /// </summary>
        SystemContextHelpStart = 0x0000000C,

        /// <summary>
        /// System event. Context Help
        /// </summary>
        SystemContextHelpEnd = 0x0000000D,

        /// <summary>
        /// System event. Drag and drop events
        /// </summary>
        SystemDragDropStart = 0x0000000E,

        /// <summary>
        /// System event. Drag and drop events
        /// </summary>
        SystemDragDropEnd = 0x0000000F,

        /// <summary>
        /// System event. Message Box Events
        /// </summary>
        SystemDialogStart = 0x00000010,

        /// <summary>
        /// System event. Message Box Events
        /// </summary>
        SystemDialogEnd = 0x00000011,

        /// <summary>
        /// System event. Scrolling events
        /// </summary>
        SystemScrollingStart = 0x00000012,

        /// <summary>
        /// System event. Scrolling events
        /// </summary>
        SystemScrollingEnd = 0x00000013,

        /// <summary>
        /// System event. Alt-tab Window
        /// </summary>
        SystemSwitchStart = 0x00000014,

        /// <summary>
        /// System event. Alt-tab Window
        /// </summary>
        SystemSwitchEnd = 0x00000015,

        /// <summary>
        /// System event. Window State Changes
        /// </summary>
        SystemMinimizeStart = 0x00000016,

        /// <summary>
        /// System event. Window State Changes
        /// </summary>
        SystemMinimizeEnd = 0x00000017,

        /// <summary>
        /// Object event. Object created.
        /// </summary>
        ObjectCreate = 0x00008000,

        /// <summary>
        /// Object event. Object destroyed.
        /// </summary>
        ObjectDestroy = 0x00008001,

        /// <summary>
        /// Object event. Object made visible.
        /// </summary>
        ObjectShow = 0x00008002,

        /// <summary>
        /// Object event. Object made invisible.
        /// </summary>
        ObjectHide = 0x00008003,

        /// <summary>
        /// Object event. Object's children were reordered.
        /// </summary>
        ObjectReorder = 0x00008004,

        /// <summary>
        /// Object event. Object got a keyboard focus.
        /// </summary>
        ObjectFocus = 0x00008005,

        /// <summary>
        /// Object event. Object's selection was changed.
        /// </summary>
        ObjectSelection = 0x00008006,

        /// <summary>
        /// Object event. Item was added to object's selection.
        /// </summary>
        ObjectSelectionAdd = 0x00008007,

        /// <summary>
        /// Object event. Item was removed from object's selection.
        /// </summary>
        ObjectSelectionRemove = 0x00008008,

        /// <summary>
        /// Object event. Numerous selection changes within object.
        /// </summary>
        ObjectSelectionWithin = 0x00008009,

        /// <summary>
        /// Object event. Object (and it's children) state was changed.
        /// </summary>
        ObjectStateChange = 0x0000800A,

        /// <summary>
        /// Object event. Object's location was changed.
        /// </summary>
        ObjectLocationChange = 0x0000800B,

        /// <summary>
        /// Object event. Object's name was changed.
        /// </summary>
        ObjectNameChange = 0x0000800C,

        /// <summary>
        /// Object event. Object's description was changed.
        /// </summary>
        ObjectDescriptionChange = 0x0000800D,

        /// <summary>
        /// Object event. Object's value was changed.
        /// </summary>
        ObjectValueChange = 0x0000800E,

        /// <summary>
        /// Object event. Object's parent was changed.
        /// </summary>
        ObjectParentChange = 0x0000800F,

        /// <summary>
        /// Object event. Object's help text was changed.
        /// </summary>
        ObjectHelpChange = 0x00008010,

        /// <summary>
        /// Object event. Object's default action was changed.
        /// </summary>
        ObjectDefactionChange = 0x00008011,

        /// <summary>
        /// Object event. Object's key accelerator was changed.
        /// </summary>
        ObjectAcceleratorChange = 0x00008012
    }
}
