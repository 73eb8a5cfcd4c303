namespace Lormenix.PrintSuite.Providers
{
    /// <summary>
    /// Which page index a provider counts by.
    /// </summary>
    public enum NumberSource
    {
        Section,
        Document
    }
}
