using System;

namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Delegate of methods, that process scrolling events.
    /// </summary>
    public delegate void ScrollingEventHandler(object sender, ScrollingEventArgs e);

    /// <summary>
    /// Enumeration, that specifies scrollbar types.
    /// </summary>
    public enum ScrollingType
    {
        /// <summary>
        /// Vertical.
        /// </summary>
        Vertical,
        /// <summary>
        /// Horizontal.
        /// </summary>
        Horizontal
    }
}
