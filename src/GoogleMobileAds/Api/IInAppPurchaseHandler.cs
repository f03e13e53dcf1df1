namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface that defines request methods for handling InAppPurchase
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Called when an in-app purchase has finished.
        /// </summary>
        /// <param name="result">Purchase result.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Checks whether a purchase of the given product is valid.
        /// </summary>
        /// <param name="sku">inappbilling product sku.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the android public key.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }
    }
}
