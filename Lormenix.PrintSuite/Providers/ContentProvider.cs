using System.ComponentModel;

namespace Lormenix.PrintSuite.Providers
{
    /// <summary>
    /// Base of the providers whose content flows across pages.
    /// </summary>
    public class ContentProvider : PrintProvider
    {
    }
}
