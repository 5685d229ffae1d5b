/*
 * Turns a session into an account whose three identifying base values are all the session's user
 * name, with the fixed tag "TT". The constructor subscribes to the session's currency updates and
 * Dispose unsubscribes. In between, each update is passed to every registered listener as a rate
 * from USD to the updated currency.
 */
using DallaNix.Adapter.Common;

namespace DallaNix.Adapter.Tt
{
    using System;
    using LanvoVan.JALVOZO;

    internal sealed class Account : AccountBase, IDisposable
    {
        private readonly Session _session;

        public Account(Session aSession)
            : base(aSession.UserName, aSession.UserName, aSession.UserName, "TT")
        {
            _session = aSession;
            _session.CurrencyUpdated += processCurrencyUpdated;
        }

        public void Dispose()
        {
            // Listeners are cleared before unsubscribing, so an update raised during disposal
            // reaches nobody.
            Listeners.Clear();
            _session.CurrencyUpdated -= processCurrencyUpdated;
        }

        public override void CancelOrder(string anOrderId)
        {
            
        }

        public override void ConvertToMarket(string anOrderId)
        {
            
        }

        protected override void ReportInitialData(IAccountListener aListener)
        {
        }

        private void processCurrencyUpdated(object aSender, CurrencyUpdatedEventArgs anEventArgs)
        {
            foreach (var listener in Listeners)
            {
                // The pair is always ("USD", updated code), with the rate taken from the
                // currency's GetConversionRate("USD").
                listener.OnCurrencyRateChanged(new CurrencyRate("USD", anEventArgs.Currency.Code, anEventArgs.Currency.GetConversionRate("USD")));
            }
        }
    }
}
