/*
 * Tracks server-side trading strategies for one client session. It sends start and stop requests
 * through the core, loads the available and existing strategies from the first API data, and then
 * applies the server's confirmations, state changes and order links as they arrive. A strategy
 * started here is stored under a local ID and re-keyed to the server's ID when the confirmation
 * comes back. Order links that name a strategy ID above the highest one seen so far are held back,
 * then replayed once that strategy is confirmed. Confirmations, starts, stops and linked orders
 * are passed on through four events.
 */
namespace TORLAFEN.API.Strategies
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using TORLAFEN.API.Strategies.Info;
    using TORLAFEN.Data;
    using TORLAFEN.Protocol;
    using static TORLAFEN.Protocol.ServerStrategyMessage;
    using Converter = System.Converter<int, System.Collections.Generic.List<TORLAFEN.Data.ServerStrategyLink>>;

    #region ServerStrategyManager class

    /// <summary>
    /// Processes requests and responses for Server Strategies
    /// </summary>
    [EditorBrowsable (EditorBrowsableState.Never)]
    public sealed class ServerStrategyManager
    {
        private readonly Core _core;
        /// <summary>
        /// Links waiting for a strategy that has not been confirmed yet, keyed by strategy ID. The
        /// converter builds an empty list for each new key, which is how ProcessStrategyLink can
        /// index an unseen ID and add to it directly.
        /// </summary>
        private readonly CreatingDictionary<int, List<ServerStrategyLink>> _pendingLinks = new CreatingDictionary<int, List<ServerStrategyLink>> (new Converter (x => new List<ServerStrategyLink> ()));
        /// <summary>
        /// Highest strategy ID seen from load data or confirmations. A link to an unknown strategy
        /// is kept only if its ID is above this value. For example, with a maximum of 10, a link
        /// for strategy 12 is kept pending, while a link for a missing strategy 7 is logged and
        /// dropped.
        /// </summary>
        private int _maxStrategyID;

        internal ServerStrategyManager (Core core)
        {
            _core = core;
            Strategies = new ServerStrategyList ();
            // LoadData replaces this list built from null with the server's list. Until then,
            // ValidateStrategy looks types up in this initial list.
            InfoStrategies = new TORLAFEN.API.Strategies.Info.ServerStrategyList (null);
        }

        /// <summary>
        /// Strategies that are currently running or were run in this session
        /// </summary>
        public ServerStrategyList Strategies { get; private set; }

        /// <summary>
        /// Non running strategies available for running
        /// </summary>
        public TORLAFEN.API.Strategies.Info.ServerStrategyList InfoStrategies { get; private set; }

        /// <summary>
        /// Use this function to start a strategy
        /// <para><paramref name="strategyType"/> Name of the strategy - must be one of the strategies from InfoStrategies</para>
        /// <para><paramref name="strategyParams"/> List of required parameters - each parameter can be from InfoStrategies or new creation</para>
        /// <para><paramref name="rootOrder"/> Optional Root order for server strategies</para>
        /// </summary>
        /// <returns></returns>
        public ServerStrategy StartStrategy (string strategyType, ServerStrategyParamList strategyParams, OrderDraft rootOrder)
        {
            // Checked first because both validation and serialization read the parameter list.
            if (strategyParams == null)
                throw new ArgumentNullException ("strategyParams");

            // An unknown type or bad parameters throws here, before any order is created or
            // request sent, so a failed call leaves nothing behind.
            var strategyInfo = ValidateStrategy (strategyType, strategyParams);

            API.Order rootServerOrder = null;
            int   localOrderID;

            // With a root order, the strategy takes the new order's ID as its local ID. Without
            // one, it takes the next ID from the core's local order sequence.
            if (rootOrder != null) {
                _core.Client.CheckInvalidOrderParts (rootOrder);
                rootServerOrder = _core.Client.CreateOrder (rootOrder, false);
                localOrderID = rootServerOrder.ID;
            } else {
                localOrderID = _core.GetNextLocalOrderID ();
            }

            // Starts as Initiated. StopStrategy refuses any state below Started until the server
            // reports a change.
            var serverStrategy = new ServerStrategy (localOrderID, strategyInfo.Type, strategyParams)
                                           {
                                               State = ServerStrategyState.Initiated
                                           };

            var request = new StrategyRequest
                                  {
                                      Action      = ServerStrategyRequestAction.StartStrategy,
                                      Strategy    = serverStrategy.Serialize (),
                                      Params      = strategyParams.Serialize (),
                                      RootOrder   = rootServerOrder != null ? _core.Client.GetCreateRequest (rootServerOrder, rootOrder) : null,
                                  };

            SendRequest (request);

            // Added only after SendRequest returns, so a failed write does not leave an entry.
            // ProcessStrategyConfirmed later finds this entry by its local ID.
            Strategies.Add (serverStrategy);

            return serverStrategy;
        }

        /// <summary>
        /// Returns the matching info entry so the caller can use its Type.
        /// </summary>
        private TORLAFEN.API.Strategies.Info.ServerStrategy ValidateStrategy (string strategyType, ServerStrategyParamList strategyParams)
        {
            var strategyInfo = InfoStrategies[strategyType];

            if (strategyInfo == null)
                throw new ArgumentException (string.Format ("Invalid strategy type '{0}'", strategyType));

            strategyInfo.ValidateParamList (strategyParams);
            return strategyInfo;
        }

        private void SendRequest (StrategyRequest request)
        {
			// Strategy requests are written as the Strategy part of a general client request.
			_core.Write (new ClientRequest { Strategy = request });
        }

        /// <summary>
        /// Use to stop a server strategy
        /// <para><paramref name="strategy"/> Server running strategy</para>
        /// </summary>
        /// <returns>true is request was sent</returns>
        public bool StopStrategy (ServerStrategy strategy)
        {
            if (strategy == null)
                throw new ArgumentNullException ("strategy");

            // A strategy this manager does not hold is not sent a stop request.
            if (!Strategies.ContainsKey (strategy.ID))
                return false;

            // Cannot stop a strategy that has not started
            if (strategy.State < ServerStrategyState.Started)
                return false;

            // Repeated stop calls return true without sending the request again.
            var isAlreadyStopping = strategy.State == ServerStrategyState.Stopped || strategy.State == ServerStrategyState.Stopping;
            if (isAlreadyStopping)
                return true;

            // Only Stopping is set locally. Stopped arrives later through
            // ProcessStrategyStateChanged, which raises the stopped event.
            strategy.State = ServerStrategyState.Stopping;

            var request = new StrategyRequest
                              {
                                  Action = ServerStrategyRequestAction.StopStrategy,
                                  Strategy = strategy.Serialize ()
                              };

            SendRequest (request);
            return true;
        }

        #region Dump

        /// <summary>
        /// The Conditional attribute removes calls to these helpers in builds without DEBUG
        /// defined.
        /// </summary>
        [Conditional ("DEBUG")]
        private static void DumpStrategyInfoList (IEnumerable<ServerStrategyInfo> list)
        {
            foreach (var info in list.NotNull()) {
                DumpStrategyInfo (info);
            }
        }

        [Conditional ("DEBUG")]
        private static void DumpStrategyInfo (ServerStrategyInfo info)
        {
        }

        [Conditional ("DEBUG")]
        private static void DumpStrategyInfoParams (int indent, IEnumerable<ServerStrategyParamInfo> list)
        {
            list.ForEach (info => {
                              string tabs = new string ('\t', indent);
                          });
        }

        [Conditional ("DEBUG")]
        private static void DumpInfoStrategies (TORLAFEN.API.Strategies.Info.ServerStrategyList list)
        {
            foreach (var strategy in list) {
                foreach (var param in strategy.Params.ValueParams)  {
                }
            }
        }

        #endregion Dump

        #region Handling API data on load
        /// <summary>
        /// Should be called only once when API receives first data
        /// </summary>
        internal void LoadData (APIData data)
        {
            // The server's list of available strategies replaces the current one, and strategies
            // from any earlier load are cleared.
            InfoStrategies = new TORLAFEN.API.Strategies.Info.ServerStrategyList (data.ServerStrategyInfoList);

            Strategies.Clear ();
            // Parameters are indexed by strategy ID. If two entries share an ID, the later one
            // wins.
            var paramsCache = new Dictionary<int, ServerStrategyParams> ();

            data.ServerStrategyParamsList.ForEach (strategyParams => { paramsCache[strategyParams.StrategyID] = strategyParams;});
            data.ServerStrategies.ForEach (item=> {
                                     // A strategy with no parameter entry is skipped entirely. It
                                     // is neither added nor counted toward _maxStrategyID.
                                     if (paramsCache.ContainsKey (item.ID)) {
                                         var strategyParams = new ServerStrategyParamList (paramsCache[item.ID], null);
                                         var newStrategy = new ServerStrategy (item.ID, item.Type, strategyParams) {State = item.State};
                                         Strategies.Add (newStrategy);

                                         _maxStrategyID = Math.Max (_maxStrategyID, newStrategy.ID);
                                     }
                });

            // Links are processed last, so they can find the strategies just added. A link to a
            // strategy ID above the loaded maximum goes to the pending list.
            data.ServerStrategyLinks.ForEach (ProcessStrategyLink);
        }

        #endregion
        internal void ProcessStrategyLink (ServerStrategyLink link)
        {
            // Invisible links are ignored without logging.
            if (link == null || link.Invisible)
                return;

            // The order must already be known. A link whose order is missing is logged and
            // dropped, never kept pending.
            var order = _core.Orders[link.OrderID];
            if (order == null) {
                _core.Client.LogApp ("Order# {0} not found for link {1}", link.OrderID, link.DumpFields ());
                return;
            }

            var strategy = Strategies[link.StrategyID];
            if (strategy == null) {
                _core.Client.LogApp ("ServerStrategy# {0} not found for link {1}", link.StrategyID, link.DumpFields ());
            	// Only IDs beyond any strategy seen so far can belong to a strategy still awaiting
            	// confirmation, so only those links are kept.
            	if (link.StrategyID > _maxStrategyID) {
					_core.Client.LogApp ("Link added to pending {0}", link.DumpFields());
					_pendingLinks[link.StrategyID].Add (link);		
				}
				return;
            }

            // now we have the strategy
            order.ServerStrategy = strategy;
            // A root link sets the strategy's root order. Any other link adds or refreshes the
            // order in the strategy's order list.
            if (link.RootOrder) {
                strategy.RootOrder = order;
            } else {
                strategy.Orders.Update (order);
            }

            // Raised only after an order has actually been attached.
            RaiseOnServerStrategyChanged (strategy);
        }

        internal void ProcessStrategyResponse(StrategyResponse response)
        {
            if (response == null)
                return;

            // Response actions other than these two are ignored.
            if (response.Action == ServerStrategyResponseAction.StrategyConfirmed) {
                ProcessStrategyConfirmed (response);
            } else if (response.Action == ServerStrategyResponseAction.StrategyStateChanged) {
                ProcessStrategyStateChanged (response);
            }
        }

        private void ProcessStrategyConfirmed (StrategyResponse response)
        {
            // Re-keys the entry stored under the local ID to the server's ID. Null means no entry
            // had that local ID.
            var confirmedStrategy = Strategies.UpdateID (response.LocalID, response.Strategy.ID);
            if (confirmedStrategy == null) {
                // With a negative local ID and no match, the response is logged and dropped. With
                // zero or a positive ID, a new strategy is built from the response and added.
                if (response.LocalID < 0) {
                    _core.Client.LogApp ("ServerStrategy not found for local# {0}", response.LocalID);
                    return;
                }

                if (response.LocalID == 0) {
                    _core.Client.LogApp ("Ignoring ServerStrategy - no local id {0}", response.Strategy.ToString ());
                }

                var strategyParams = new ServerStrategyParamList (response.Params, null);
                confirmedStrategy = new ServerStrategy (response.Strategy.ID, response.Strategy.Type, strategyParams);
                Strategies.Add (confirmedStrategy);
            } else {
                // An existing strategy takes the parameters as the server confirmed them.
                confirmedStrategy.SetParams (new ServerStrategyParamList (response.Params, null));
            }

            confirmedStrategy.State = response.Strategy.State;
            // Raising the maximum here means later links for this ID are attached directly instead
            // of being kept pending.
            _maxStrategyID = Math.Max (_maxStrategyID, confirmedStrategy.ID);

            // The finally block makes the pending-link replay run even if a confirmed-event
            // handler throws. The replay runs after the event, so subscribers see the confirmation
            // before any changed events for its orders.
            try {
                RaiseOnServerStrategyConfirmed (confirmedStrategy, response.LocalID);
            } finally {
                //HACK: Sometimes connection is lost and reconnected. Then strategy confirmation has the wrong ids and looses it's links.
                if (_pendingLinks.ContainsKey (confirmedStrategy.ID)) {
                    _core.Client.LogApp ("Pending links found for {0} - processing", confirmedStrategy.DumpFields ());

                    var links = _pendingLinks[confirmedStrategy.ID];
                    // The entry is removed before the replay. Each replayed link now finds the
                    // strategy, so none is queued again.
                    _pendingLinks.Remove (confirmedStrategy.ID);

                    foreach (var link in links) {
                        ProcessStrategyLink (link);
                    }
                }
            }

        }

        private void ProcessStrategyStateChanged (StrategyResponse response)
        {
                // State changes for unknown IDs are logged and dropped.
                var strategy = Strategies[response.Strategy.ID];
                if (strategy == null) {
                    _core.Client.LogApp ("ServerStrategy# {0} not found.", response.Strategy.ID);
                    return;
                }

                strategy.State = response.Strategy.State;
                // Only Started and Stopped raise events. Any other state is just stored.
                if (strategy.State == ServerStrategyState.Started) {
                    RaiseOnServerStrategyStarted (strategy);
                } else if (strategy.State == ServerStrategyState.Stopped) {
                    RaiseOnServerStrategyStopped (strategy, response.StopReason);
                }
        }
        #region Events

        /// <summary>
        /// Occurs when strategy starts running
        /// </summary>
        public event OnServerStrategyStartedEvent OnServerStrategyStarted;
        /// <summary>
        /// Each raiser checks for null, so firing with no subscribers does nothing.
        /// </summary>
        private void RaiseOnServerStrategyStarted (ServerStrategy strategy)
        {
            if (OnServerStrategyStarted != null) {
                OnServerStrategyStarted (strategy);
            }
        }

        /// <summary>
        /// Occurs when strategy is stopped
        /// </summary>
        public event OnServerStrategyStoppedEvent OnServerStrategyStopped;
        private void RaiseOnServerStrategyStopped (ServerStrategy strategy, ServerStrategyStopReason reason)
        {
            if (OnServerStrategyStopped != null) {
                OnServerStrategyStopped (strategy, reason);
            }
        }

        /// <summary>
        /// Occurs when server confirms request to start strategy.
        /// </summary>
        public event OnServerStrategyConfirmedEvent OnServerStrategyConfirmed;
        private void RaiseOnServerStrategyConfirmed (ServerStrategy strategy, int localID)
        {
            if (OnServerStrategyConfirmed != null) {
                OnServerStrategyConfirmed (strategy, localID);
            }
        }

        /// <summary>
        /// Occurs when server strategy is updated with orders
        /// </summary>
        public event OnServerStrategyChangedEvent OnServerStrategyChanged;
        private void RaiseOnServerStrategyChanged (ServerStrategy strategy)
        {
            if (OnServerStrategyChanged != null) {
                OnServerStrategyChanged (strategy);
            }
        }

        #endregion
    }

    #endregion
}
