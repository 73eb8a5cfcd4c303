using System;

namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Delegate of methods, that process object events.
    /// </summary>
    public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);

    /// <summary>
    /// Enumeration, that specifies foreground Windows miscellaneous objects.
    /// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// Actual window (OBJID_WINDOW)
        /// </summary>
        Window = 0x00000000,

        /// <summary>
        /// System menu (OBJID_SYSMENU)
        /// </summary>
        SysMenu = unchecked((int)0xFFFFFFFF),

        /// <summary>
        /// Title bar (OBJID_TITLEBAR)
        /// </summary>
        TitleBar = unchecked((int)0xFFFFFFFE),

        /// <summary>
        /// Menu (OBJID_MENU)
        /// </summary>
        Menu = unchecked((int)0xFFFFFFFD),

        /// <summary>
        /// Client area of a window (OBJID_CLIENT)
        /// </summary>
        Client = unchecked((int)0xFFFFFFFC),

        /// <summary>
        /// Vertical scroll handler (OBJID_VSCROLL)
        /// </summary>
        VScroll = unchecked((int)0xFFFFFFFB),

        /// <summary>
        /// Horizontal scroll handler (OBJID_HSCROLL)
        /// </summary>
        HScroll = unchecked((int)0xFFFFFFFA),

        /// <summary>
        /// Window sizing handler (OBJID_SIZEGRIP)
        /// </summary>
        SizeGrip = unchecked((int)0xFFFFFFF9),

        /// <summary>
        /// Cursor of window (OBJID_CARET)
        /// </summary>
        Caret = unchecked((int)0xFFFFFFF8),

        /// <summary>
        /// Mouse cursor of window (OBJID_CURSOR)
        /// </summary>
        Cursor = unchecked((int)0xFFFFFFF7),

        /// <summary>
        /// Alert (OBJID_ALERT)
        /// </summary>
        Alert = unchecked((int)0xFFFFFFF6),

        /// <summary>
        /// Sound, played by Windows (OBJID_SOUND)
        /// </summary>
        Sound = unchecked((int)0xFFFFFFF5)
    }
}
