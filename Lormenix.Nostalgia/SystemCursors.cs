namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Enumeration, that specified standard system cursors.
    /// </summary>
    public enum SystemCursors
    {
        /// <summary>
        /// Arrow + hourglass
        /// </summary>
        AppStarting = 32650,

        /// <summary>
        /// Normal arrow
        /// </summary>
        Normal = 32512,

        /// <summary>
        /// + sign
        /// </summary>
        Cross = 32515,

        /// <summary>
        /// Hand with pointing finger
        /// </summary>
        Hand = 32649,
        
        /// <summary>
        /// Arrow + question mark
        /// </summary>
        Help = 32651,

        /// <summary>
        /// I-beam
        /// </summary>
        IBeam = 32513,

        /// <summary>
        /// Deny
        /// </summary>
        No = 32648,

        /// <summary>
        /// All directions
        /// </summary>
        SizeAll = 32646,

        /// <summary>
        /// NE-SW
        /// </summary>
        SizeNESW = 32643,

        /// <summary>
        /// N-S
        /// </summary>
        SizeNS = 32645,

        /// <summary>
        /// NW-SE
        /// </summary>
        SizeNWSE = 32642,

        /// <summary>
        /// W-E
        /// </summary>
        SizeWE = 32644,
        
        /// <summary>
        /// Vertical arrow
        /// </summary>
        Up = 32516,
        
        /// <summary>
        /// Hourglass
        /// </summary>
        Wait = 32514
    }
}
