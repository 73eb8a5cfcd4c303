using System;

namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Delegate of methods, that process system alert events.
    /// </summary>
    public delegate void SystemAlertEventHandler(object sender, SystemAlertEventArgs e);

    /// <summary>
    /// Enumeration, that specifies standard WinNT alert types.
    /// </summary>
    public enum Alert
    {
        /// <summary>
        /// Information.
        /// </summary>
        Informational = 1,
        /// <summary>
        /// Warning.
        /// </summary>
        Warning,
        /// <summary>
        /// Error.
        /// </summary>
        Error,
        /// <summary>
        /// Query.
        /// </summary>
        Query,
        /// <summary>
        /// Critical error.
        /// </summary>
        Critical,
        /// <summary>
        /// System alert.
        /// </summary>
        System
    }
}
