using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Carries the reason the API could not be created.
    /// </summary>
    public partial class ApiCreationException : Exception
    {
    }

    public partial class AuthenticationStatusUpdateEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Profit and loss figures of a calculator, a trade subscription or the tradebook.
    /// </summary>
    public partial class ProfitLossStatistics
    {
    }

    /// <summary>
    /// The error of an asynchronous operation, such as a feed request.
    /// </summary>
    public partial class AsyncOperationError
    {
    }

    internal partial class FeedRequest
    {
    }

    internal partial class ConnectionReadyListener
    {
    }

    internal partial class SolmeDexHub
    {
    }

    public partial class RiskManager
    {
    }

    /// <summary>
    /// Gives the instrument details of an order, fill, price or quantity.
    /// </summary>
    public interface IInstrumentDetailsProvider
    {
        InstrumentDetails InstrumentDetails { get; }
    }

    public partial class RequestCompletedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A request whose completion is reported with TEventArgs.
    /// </summary>
    public abstract partial class Request<TEventArgs> where TEventArgs : RequestCompletedEventArgs
    {
    }

    internal abstract partial class InternalNonSessionRequest<TEventArgs> where TEventArgs : RequestCompletedEventArgs
    {
    }
}

namespace LanvoVan.JALVOZO.Autospreader
{
    /// <summary>
    /// One leg of a spread's details.
    /// </summary>
    public partial class SpreadLegDetails
    {
    }
}

namespace LanvoVan.JALVOZO.CustomerDefaults
{
    /// <summary>
    /// Customer defaults of one customer for a gateway, market, product and product type.
    /// </summary>
    public partial class CustomerDefaultEntry
    {
    }
}

namespace LanvoVan.JALVOZO.Internal
{
    internal partial class SyntheticOrderResponse
    {
    }
}
