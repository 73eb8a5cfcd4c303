using System;

namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Enumeration, that specifies standard MessageBox buttons.
    /// </summary>
    [Flags]
    public enum MessageButtons
    {
        /// <summary>
        /// No buttons.
        /// </summary>
        None,
        /// <summary>
        /// OK button.
        /// </summary>
        OK = 0x01,
        /// <summary>
        /// Cancel button.
        /// </summary>
        Cancel = 0x02,
        /// <summary>
        /// Abort button.
        /// </summary>
        Abort = 0x04,
        /// <summary>
        /// Retry button.
        /// </summary>
        Retry = 0x08,
        /// <summary>
        /// Ignore button.
        /// </summary>
        Ignore = 0x10,
        /// <summary>
        /// Yes button.
        /// </summary>
        Yes = 0x20,
        /// <summary>
        /// No button.
        /// </summary>
        No = 0x40,
        /// <summary>
        /// Close button.
        /// </summary>
        Close = 0x80
    }
}
