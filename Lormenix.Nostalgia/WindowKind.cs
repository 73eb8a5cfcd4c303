namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Enumeration, that specifies window class.
    /// </summary>
    public enum WindowKind
    {
        /// <summary>
        /// Undefined window class.
        /// </summary>
        Undefined,

        /// <summary>
        /// Pop-up window.
        /// </summary>
        Window,

        /// <summary>
        /// Control window: button, label, combobox, etc.
        /// </summary>
        Control
    }
}
