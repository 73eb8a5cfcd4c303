using System;

namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Delegate of methods, that process hot key events.
    /// </summary>
    public delegate void HotKeyEventHandler(object sender, HotKeyEventArgs e);
}
