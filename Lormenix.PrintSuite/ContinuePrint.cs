namespace Lormenix.PrintSuite
{
    /// <summary>
    /// Tells the engine how printing goes on after a provider's PrintContent call.
    /// </summary>
    public enum ContinuePrint
    {
        /// <summary>
        /// The provider is done; what follows continues in the ContentBounds it left.
        /// </summary>
        Finish = 0,
        IsLastPage = Finish,
        NoMoreContent = Finish,
        PrintContinue = Finish,
        /// <summary>
        /// The provider has more, to go on on the next page.
        /// </summary>
        NextPage = 1,
        NewPage = NextPage,
        Again = NextPage,
        /// <summary>
        /// The provider asks to be called again on the same page.
        /// </summary>
        Repeat = 2
    }
}
