namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Enumeration, that specifies standard WinNT sounds.
    /// </summary>
    public enum Sound
    {
        /// <summary>
        /// Startup snd.
        /// </summary>
        Startup = 1,

        /// <summary>
        /// Shutdown snd.
        /// </summary>
        Shutdown,

        /// <summary>
        /// Beep snd.
        /// </summary>
        Beep,

        /// <summary>
        /// Error snd.
        /// </summary>
        Error,

        /// <summary>
        /// Question snd.
        /// </summary>
        Question,

        /// <summary>
        /// Warning snd.
        /// </summary>
        Warning,

        /// <summary>
        /// Information snd.
        /// </summary>
        Information,

        /// <summary>
        /// Maximize snd.
        /// </summary>
        Maximize,

        /// <summary>
        /// Minimize snd.
        /// </summary>
        Minimize,

        /// <summary>
        /// RestoreUp snd.
        /// </summary>
        RestoreUp,

        /// <summary>
        /// RestoreDown snd.
        /// </summary>
        RestoreDown,

        /// <summary>
        /// AppStart snd.
        /// </summary>
        AppStart,

        /// <summary>
        /// Fault snd.
        /// </summary>
        Fault,

        /// <summary>
        /// Append snd.
        /// </summary>
        Append,

        /// <summary>
        /// MenuCommand snd.
        /// </summary>
        MenuCommand,

        /// <summary>
        /// MenuPopup snd.
        /// </summary>
        MenuPopup
    }
}
