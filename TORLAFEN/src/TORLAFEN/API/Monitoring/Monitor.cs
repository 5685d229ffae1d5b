/*
 * Applies incoming MonitoringData messages to the Rules and Signals lists and raises the Monitor
 * events. ProcessMonitoringMessage drives the private handlers: it adds or replaces rules, then
 * adds or refreshes signals, then handles a removed rule, a failed operation and a signal status
 * change, in that order. With raiseEvents false it treats the message as a full snapshot: it
 * clears both lists first and raises no add events or completion callbacks. Callbacks that
 * SendRule registers are completed here, with success when the rule is echoed with its GUID and
 * with failure when a FailedOperation names it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.ComponentModel;


namespace TORLAFEN.API.Monitoring
{
    using Data = TORLAFEN.Data.Monitoring;

    /// <summary>
    ///   Represent subsystem that enables manipulate Rules and Signals and data associated with them.
    ///    Internal use only.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class Monitor
    {
        private readonly TORLAFENClient _client;
        private readonly Core _core;

        #region Event Subscriptions

        public event OnRuleEvent OnRuleAdded;

        public event OnRuleEvent OnRuleReplaced;

        public event OnRuleEvent OnRuleRemoved;

        public event OnSignalEvent OnSignalAdded;

        public event OnSignalEvent OnSignalChanged;
        #endregion

        internal Monitor(TORLAFENClient client, Core core)
        {
            _client = client;
            _core = core;
        }

        /// <summary>
        /// Example: for a message holding one rule and one signal on that rule, the rule is added
        /// first, so SignalAdded's RuleID lookup finds it; handling signals first would throw
        /// UnknownServerResponseException.
        /// </summary>
        internal void ProcessMonitoringMessage(Protocol.RiskMessage.MonitoringData monitoringMessage, bool raiseEvents)
        {
            if (!raiseEvents)
            {
                Rules.Clear();
                Signals.Clear();
            }
            Tools.ForEach(monitoringMessage.Rules, x => RuleAdded(x, raiseEvents));
            Tools.ForEach(monitoringMessage.Signals, x => SignalAdded(x,raiseEvents));
            if (monitoringMessage.RemoveRuleID != 0)
            {
                RuleRemoved(monitoringMessage.RemoveRuleID);
            }
            if (monitoringMessage.FailedOperation != null)
            {
                var guid = monitoringMessage.FailedOperation.GUID;
                Action<CompletionResult> cc;
                // The entry is removed before the callback runs, so each GUID completes at most
                // once.
                if (_pendingRuleChanges.TryGetValue(guid, out cc))
                {
                    _pendingRuleChanges.Remove(guid);
                    cc(new CompletionResult
                        {
                            Success = false,
                            FailureMessage = monitoringMessage.FailedOperation.FailureMessage
                        });
                }
            }
            if (monitoringMessage.SignalStatusChange != null)
            {
                // For an unknown signal ID this yields null and the change is skipped, so
                // SignalChanged's throwing branch is not reached from this path.
                var signal = Signals[monitoringMessage.SignalStatusChange.ID];
                if (signal != null)
                {
                    SignalChanged(signal, monitoringMessage.SignalStatusChange);
                }
            }
        }

        /// <summary>
        /// The entry under rule.ID is swapped for a newly built Rule, so callers holding the old
        /// Rule object keep its old values. OnRuleReplaced is raised even when raiseEvents is
        /// false.
        /// </summary>
        private void RuleReplaced(Rule existedRule, Data.Rule rule)
        {
            if (existedRule != null)
            {
                Rule newRule = Deserialize(rule);
                Rules.Remove(rule.ID);
                Rules.Add(newRule);
                if (OnRuleReplaced != null)
                {
                    OnRuleReplaced(newRule);
                }
            }
            else
            {
                throw new UnknownServerResponseException("Attempt to update unknown monitoring rule: " + rule.ID);
            }
        }

        /// <summary>
        /// Unlike the Data.Signal overload, this one updates the existing Signal in place with the
        /// new owner, status and timestamp before raising OnSignalChanged.
        /// </summary>
        private void SignalChanged(Signal existedSignal, Data.SignalStatusChange signalStatusChange)
        {
            if (existedSignal != null)
            {
                existedSignal.Update(signalStatusChange.Owner, signalStatusChange.Status, signalStatusChange.StatusChangeTimestamp);

                if (OnSignalChanged != null)
                {
                    OnSignalChanged(existedSignal);
                }
            }
            else
            {
                throw new UnknownServerResponseException("Attempt to update unknown monitoring signal: " + signalStatusChange.ID);
            }
        }

        /// <summary>
        /// Called when a full signal arrives for an ID already in Signals; the stored Signal is
        /// kept as it is and only OnSignalChanged is raised, whatever raiseEvents is.
        /// </summary>
        private void SignalChanged(Signal existedSignal, Data.Signal signal)
        {
            if (existedSignal != null)
            {
                if (OnSignalChanged != null)
                {
                    OnSignalChanged(existedSignal);
                }
            }
            else
            {
                throw new UnknownServerResponseException("Attempt to update unknown monitoring signal: " + signal.ID);
            }
        }

        /// <summary>
        /// A removal for an ID not in Rules is ignored and raises no event.
        /// </summary>
        private void RuleRemoved(int ruleID)
        {
            Rule existedRule = Rules[ruleID];
            if (existedRule != null)
            {
                Rules.Remove(ruleID);
                if (OnRuleRemoved != null)
                {
                    OnRuleRemoved(existedRule);
                }
            }
        }

        private void SignalAdded(Data.Signal x, bool raiseEvents)
        {
            Signal existedSignal = Signals[x.ID];
            if (existedSignal != null)
            {
                /* Updated Signal*/
                this.SignalChanged(existedSignal, x);
            }
            else
            {
                Rule rule = Rules[x.RuleID];
                if (rule == null)
                {
                    throw new UnknownServerResponseException("Monitoring signal for unknown rule: " + x.RuleID);
                }
                var newSignal = new Signal(
                   x.ID,
                   rule,
                   x.Level,
                   BalanceGroup.Deserialize(_client, x.BalanceGroup),
                   x.Reason,
                   x.Comment,
                   x.Status,
                   x.StatusChangeTimestamp,
                   x.CreationTimestamp,
                   x.Owner);
                Signals.Add(newSignal);
                // On a snapshot load the signal is still stored, but OnSignalAdded is not raised.
                if (OnSignalAdded != null && raiseEvents)
                {
                    OnSignalAdded(newSignal);
                }
            }
        }

        private void RuleAdded(Data.Rule x, bool raiseEvents)
        {
            Rule replacedRule = Rules[x.ID];
            if (replacedRule != null)
            {
                this.RuleReplaced(replacedRule, x);
            }
            else
            {
                var newRule = Deserialize(x);
                Rules.Add(newRule);
                if (OnRuleAdded != null && raiseEvents)
                {
                    OnRuleAdded(newRule);
                }
            }
            // Runs after both the add and replace branches, so callbacks from AddRule and
            // UpdateRule complete only once the echoed rule is in Rules; snapshot loads never
            // complete callbacks.
            Action<CompletionResult> cc;
            if (raiseEvents && !string.IsNullOrEmpty(x.GUID) && _pendingRuleChanges.TryGetValue(x.GUID, out cc))
            {
                _pendingRuleChanges.Remove(x.GUID);
                cc(new CompletionResult {Success = true});
            }
        
        }

        /// <summary>
        /// Personal is derived as OwnerUserID != 0, so a rule with no owner user is not personal;
        /// _client is passed to BalanceGroupList.Deserialize for the selected accounts.
        /// </summary>
        private Rule Deserialize(Data.Rule x)
        {
            var resultedRule = Rule.Create(
                                x.ID,
                                x.Name,
                                x.Enabled,
                                x.Exemption,
                                    new RuleScope(
                                       x.Scope,
                                       x.PreFilterAccount,
                                       x.PreFilterTrader,
                                       BalanceGroupList.Deserialize(_client, x.SelectedAccounts)),
                                            new ExitMethodDescription(
                                                x.ExitMethod,
                                                x.StepByStep,
                                                x.StrategyName,
                                                x.StrategyParameters),
                                            x.OwnerUserID != 0,
                                            x.Automatic,
                                            x.OwnerUserCategoryID,
                                            TriggerCondition.Create(x.WarningCondition),
                                            TriggerCondition.Create(x.LiquidationOnlyCondition),
                                            TriggerCondition.Create(x.AutoLiquidationCondition));
            return resultedRule;
        }
    }
}
