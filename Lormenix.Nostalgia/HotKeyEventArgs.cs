using System;

namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Arguments of hot key events.
    /// </summary>
    public class HotKeyEventArgs : EventArgs
    {
    }
}
