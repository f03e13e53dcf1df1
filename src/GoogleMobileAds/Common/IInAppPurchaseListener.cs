namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Interface for InAppPurchase.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Forwards a finished in-app purchase.
        /// </summary>
        /// <param name="result">Result.</param>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Forwards a purchase validity check.
        /// </summary>
        /// <returns>true, product purchased should be validate. false to negate purchased product.</returns>
        /// <param name="sku">Sku.</param>
        bool FireIsValidPurchase(string sku);
    }
}
