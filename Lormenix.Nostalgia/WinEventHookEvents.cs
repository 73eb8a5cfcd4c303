using System;

namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Delegate of methods, that processes WinEvents.
    /// </summary>
    public delegate void WinEventHookEventHandler(object sender, WinEventHookEventArgs e);
}
