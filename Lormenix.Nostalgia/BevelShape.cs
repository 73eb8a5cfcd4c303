namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Enumeration, that specifies visual window parts.
    /// </summary>
    public enum BevelShape
    {
        /// <summary>
        /// Rectangle around window.
        /// </summary>
        Box,
        /// <summary>
        /// Non-client frame.
        /// </summary>
        Frame,
        /// <summary>
        /// Non-client line at the top of window.
        /// </summary>
        TopLine,
        /// <summary>
        /// Non-client line at the bottom of window.
        /// </summary>
        BottomLine,
        /// <summary>
        /// Non-client line at the left of window.
        /// </summary>
        LeftLine,
        /// <summary>
        /// Non-client line at the right of window.
        /// </summary>
        RightLine,
        /// <summary>
        /// Non-client spacer.
        /// </summary>
        Spacer
    }
}
