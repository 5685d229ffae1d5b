// A stand-in for the Transact price engine API (TAPriceAPIWrapper), written for this project: accounts, logon,
// contracts by name and id, and each subscribed contract's stream of depth and trade records from the shared
// simulated market.
using System;
using System.Collections.Generic;
using SimMarket;
using TAWireTypesCPPWrapper;
using Transact;
using Transact.CommonEnums;

namespace TAPriceEngineAPIWrapper
{
    public delegate void PriceUpdateHandler(TAPriceAPIWrapper sender, WirePriceWrapper price);

    public sealed class TAPriceAPIWrapper : IDisposable
    {
        private readonly string _userName;
        // contract id -> depth wanted as well as trades
        private readonly Dictionary<int, bool> _streams = new Dictionary<int, bool>();
        private WireAccountWrapper _account;

        public event PriceUpdateHandler OnPriceUpdate;

        public TAPriceAPIWrapper(string serverIp, string vendorId, string userName, string password, enumAPIMode mode)
        {
            _userName = userName;
        }

        public List<WireAccountWrapper> GetAccountList(out enumErrors error)
        {
            return TransactServer.GetAccountList(_userName, out error);
        }

        public void LogonForAccount(int accountId, out enumErrors error)
        {
            error = enumErrors.okay;
            if (_account != null)
                return;
            _account = TransactServer.Account(accountId);
            if (_account == null)
            {
                error = enumErrors.errUnknownAccount;
                return;
            }
            TransactServer.Market.BookChanged += onBook;
            TransactServer.Market.Traded += onTrade;
            TransactServer.StartFeed();
        }

        public void Logoff()
        {
            if (_account == null)
                return;
            TransactServer.Market.BookChanged -= onBook;
            TransactServer.Market.Traded -= onTrade;
            TransactServer.StopFeed();
            _account = null;
        }

        public void Dispose()
        {
            Logoff();
        }

        /// <summary>The simulated feed has a single pricing level, the latest prices.</summary>
        public void SetPricingLevel(enumPriceLevel level)
        {
        }

        public WireContractWrapper GetContract(string name)
        {
            return TransactServer.Contract(name);
        }

        public WireContractWrapper GetContract(int transactId)
        {
            return TransactServer.Contract(transactId);
        }

        public enumErrors SubscribePriceStream(WireContractWrapper contract, bool withDepth)
        {
            if (_account == null)
                return enumErrors.errNotLoggedOn;
            if (contract == null || TransactServer.Contract(contract.contractID) == null)
                return enumErrors.errUnknownContract;
            lock (_streams)
                _streams[contract.contractID] = withDepth;
            return enumErrors.okay;
        }

        public enumErrors UnSubscribePriceStream(WireContractWrapper contract)
        {
            lock (_streams)
                return contract != null && _streams.Remove(contract.contractID) ? enumErrors.okay : enumErrors.errUnknownContract;
        }

        private bool streams(WireContractWrapper contract, bool depth)
        {
            bool withDepth;
            lock (_streams)
                return _streams.TryGetValue(contract.contractID, out withDepth) && (withDepth || !depth);
        }

        /// <summary>A book change gives a depth record for each side.</summary>
        private void onBook(Book book)
        {
            WireContractWrapper contract = TransactServer.Contract(book.Instrument);
            if (!streams(contract, true))
                return;
            Tick last = TransactServer.Market.LastTrade(book.Instrument);
            OnPriceUpdate?.Invoke(this, new WirePriceWrapper(contract, enumPriceType.otDepth, book, enumBuySell.osBuy, last));
            OnPriceUpdate?.Invoke(this, new WirePriceWrapper(contract, enumPriceType.otDepth, book, enumBuySell.osSell, last));
        }

        private void onTrade(Tick tick)
        {
            WireContractWrapper contract = TransactServer.Contract(tick.Instrument);
            if (streams(contract, false))
                OnPriceUpdate?.Invoke(this, new WirePriceWrapper(contract, enumPriceType.otTrade, null, 0, tick));
        }
    }
}
