using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Product lookup events from the server.
    /// </summary>
    /// <remarks>
    /// Determine which product type is supported by the server with <see cref="Session.GetSupportedProductTypes(GatewayLoginInfo)"/> and
    /// or the <see cref="GatewayStatusTracker"/>.  Subscribing to <see cref="ProductType.Future"/> is mostly guaranteed, however,
    /// <see cref="ProductType.Option"/> and <see cref="ProductType.Spread"/> are dependent on the type of and/or configuration of the backend server.
    /// </remarks>
    /// <seealso cref="Session.SubscribeProductType"/>
    public class ProductLookupSubscriptionEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs a <see cref="ProductLookupSubscriptionEventArgs"/> object.
        /// </summary>
        /// <param name="error">Product lookup error exception.</param>
        /// <param name="product"><see cref="Product"/> that was returned from the server, may be <see langword="null"/></param>
        /// <param name="isFinal">Server has completed sending <see cref="Product"/> objects for this request.</param>
        public ProductLookupSubscriptionEventArgs(Exception error, Product product, bool isFinal)
        {
            // An error and a product can both be passed; no rule is enforced here.
            Error = error;
            Product = product;
            IsFinal = isFinal;
        }

        /// <summary>
        /// Gets the <see cref="Product"/> object that was returned from the server.
        /// Will be <see langword="null"/> if <see cref="Error"/> is not <see langword="null"/>.
        /// </summary>
        public Product Product { get; private set; }

        /// <summary>
        /// Gets the error message and the underlying cause of a failed product lookup.
        /// </summary>
        /// <seealso cref="ProductLookupSubscription.OnProductLookup"/>
        public Exception Error { get; private set; }

        /// <summary>
        /// Indicates if the server has completed sending <see cref="Product"/> object for this request.
        /// </summary>
        public bool IsFinal { get; private set; }
    }
}
