using System;

namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Delegate of methods, that process menu events.
    /// </summary>
    public delegate void MenuEventHandler(object sender, MenuEventArgs e);

    /// <summary>
    /// Enumeration, that specifies Windows menu type.
    /// </summary>
    public enum MenuType
    {
        /// <summary>
        /// Undefined menu type.
        /// </summary>
        Unknown,
        /// <summary>
        /// System menu.
        /// </summary>
        System,
        /// <summary>
        /// Window standard menu (title, standard buttons).
        /// </summary>
        Window,
        /// <summary>
        /// Context sensable menu (appears on right-click).
        /// </summary>
        Context
    }
}
