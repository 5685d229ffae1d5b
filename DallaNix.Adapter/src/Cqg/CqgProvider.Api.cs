/*
 * Creates the CQG API object, attaches the provider's handlers to its events and starts it, and
 * later takes it down in reverse order. Both methods share the _api field: createCqgApi sets it,
 * and destroyCqgApi clears it before detaching the same handlers and calling Shutdown.
 */
using System;

namespace DallaNix.Adapter.Cqg
{
    /// <summary>
    /// Creates and destroys the CQG API object and attaches the event handlers of CqgProvider.cs.
    /// </summary>
    internal sealed partial class CqgProvider
    {
        private void createCqgApi()
        {
            try
            {
                _api = new CQG.CQGCEL();
                _api.CelStarted += apiOnCelStarted;
                _api.DataError += apiOnDataError;
                _api.DataConnectionStatusChanged += apiOnDataConnectionStatusChanged;
                _api.GWConnectionStatusChanged += apiOnGwConnectionStatusChanged;
                _api.InstrumentSubscribed += apiOnInstrumentSubscribed;
                _api.IncorrectSymbol += apiOnIncorrectSymbol;
                _api.InstrumentChanged += apiOnInstrumentChanged;
                _api.InstrumentDOMChanged += apiOnInstrumentDomChanged;
                _api.AccountChanged += apiOnAccountChanged;
                _api.OrderChanged += apiOnOrderChanged;
                _api.OnQueryProgress += apiOnOnQueryProgress;
                // Handlers are attached before Startup, so events raised once startup begins
                // already find them.
                _api.Startup();
            }
            catch (Exception err)
            {
                // The failure is passed to error as its message. If the constructor succeeded,
                // _api already holds the object, so destroyCqgApi can still take it down.
                error(err.Message);
            }
        }

        private void destroyCqgApi()
        {
            var api = _api;
            if (api == null)
                return;
            // Clearing the field first makes a second call return at the null check above.
            _api = null;

            // Detaching before Shutdown keeps events raised during shutdown from reaching the
            // provider.
            api.CelStarted -= apiOnCelStarted;
            api.DataError -= apiOnDataError;
            api.DataConnectionStatusChanged -= apiOnDataConnectionStatusChanged;
            api.GWConnectionStatusChanged -= apiOnGwConnectionStatusChanged;
            api.InstrumentSubscribed -= apiOnInstrumentSubscribed;
            api.IncorrectSymbol -= apiOnIncorrectSymbol;
            api.InstrumentChanged -= apiOnInstrumentChanged;
            api.InstrumentDOMChanged -= apiOnInstrumentDomChanged;
            api.AccountChanged -= apiOnAccountChanged;
            api.OrderChanged -= apiOnOrderChanged;
            api.OnQueryProgress -= apiOnOnQueryProgress;
            api.Shutdown();
        }
    }
}
