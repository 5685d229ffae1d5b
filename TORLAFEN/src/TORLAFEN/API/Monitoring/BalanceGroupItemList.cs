/*
 * Wraps BalanceGroupItem values in a BasicList and gives Monitor the outgoing half of rule and
 * signal handling. Each public method checks its argument against local state and then sends one
 * MonitoringData request through _core. None of them changes Rules or Signals; those lists change
 * only when the server's reply reaches ProcessMonitoringMessage. Rule adds and updates also
 * register a callback under a fresh GUID in _pendingRuleChanges, and the reply handling later
 * removes and invokes it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API.Monitoring
{
    /// <summary>
    ///     Represent list of BalanceGroupItem's.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BalanceGroupItemList : BasicList<BalanceGroupItem>
    {
        /// <summary>
        ///     Create BalanceGroupItemList.
        /// </summary>
        /// <param name="items"> List of BalanceGroupItem's.</param>
        public BalanceGroupItemList(IEnumerable<BalanceGroupItem> items) : base(items)
        {
        }

        /// <summary>
        ///     Create empty BalanceGroupItemList.
        /// </summary>
        public BalanceGroupItemList()
        {
        }
    }

    public partial class Monitor
    {
        /// <summary>
        /// Keyed by the GUID stamped on each sent rule; an entry stays until a reply with the same
        /// GUID, either an echoed rule or a FailedOperation, removes it and calls the callback.
        /// </summary>
        private readonly Dictionary<string, System.Action<CompletionResult>> _pendingRuleChanges =
            new Dictionary<string, System.Action<CompletionResult>>();

        public readonly RuleList Rules = new RuleList();
        public readonly SignalList Signals = new SignalList();

        /// <summary>
        /// Add New Rule.
        /// </summary>
        /// <param name="newRule">new rule</param>
        /// <param name="onCompletion">callback to trigger when changes completed, EG when exchange and clearing confirms change</param>
        public void AddRule(Rule newRule, System.Action<CompletionResult> onCompletion)
        {
            // Only unsaved rules, those with ID 0, can be added; a nonzero ID marks a rule that is
            // already known.
            if (newRule.ID != 0)
            {
                throw new System.ArgumentOutOfRangeException("newRule");
            }
            SendRule(newRule, 0, onCompletion);
        }

        /// <summary>
        /// ruleID is 0 when called from AddRule and the old rule's ID when called from UpdateRule,
        /// so one request shape serves both creating and replacing.
        /// </summary>
        private void SendRule(Rule newRule, int ruleID, System.Action<CompletionResult> onCompletion)
        {
            var serRule = newRule.Serialize();
            // A new GUID per request gives a second send of the same Rule object its own callback
            // entry instead of overwriting the first.
            serRule.GUID = System.Guid.NewGuid().ToString();
            _pendingRuleChanges[serRule.GUID] = onCompletion;
            // Set after Serialize, which copies the Rule's own ID (0, given the checks in AddRule
            // and UpdateRule), so this assignment is what carries the target ID.
            serRule.ID = ruleID;
            _core.MonitoringRequest(new Protocol.RiskMessage.MonitoringData
                {
                    Rules = new List<Data.Monitoring.Rule>(Tools.Single(serRule))
                });
        }

        /// <summary>
        /// Delete Rule.
        /// </summary>
        /// <param name="rule">target rule</param>
        public void DeleteRule(Rule rule)
        {
            if (!Rules.ContainsKey(rule.ID))
            {
                throw new System.ArgumentOutOfRangeException("rule");
            }
            // No callback is registered; the removal arrives as RemoveRuleID in a later message,
            // which drops the rule and raises OnRuleRemoved.
            _core.MonitoringRequest(new Protocol.RiskMessage.MonitoringData { RemoveRuleID = rule.ID });
        }

        /// <summary>
        ///     Update Rule.
        /// </summary>
        /// <param name="oldRule"> old rule</param>
        /// <param name="newRule"> new rule</param>
        /// <param name="onCompletion">callback to trigger when changes completed, EG when exchange and clearing confirms change</param>
        public void UpdateRule(Rule oldRule, Rule newRule, System.Action<CompletionResult> onCompletion)
        {
            if (!Rules.ContainsKey(oldRule.ID))
            {
                throw new System.ArgumentOutOfRangeException("oldRule");
            }
            if (newRule.ID != 0)
            {
                throw new System.ArgumentOutOfRangeException("newRule");
            }
            // The new rule goes out under the old rule's ID; when it is echoed back, RuleAdded
            // finds that ID in Rules and replaces the entry.
            SendRule(newRule, oldRule.ID, onCompletion);
        }

        /// <summary>
        /// Resend signal.
        /// </summary>
        /// <param name="signal">target signal</param>
        public void SendSignal(Signal signal)
        {
            // The signal must point at a rule with a nonzero ID, that is one already received from
            // the server.
            if (signal.Rule == null || signal.Rule.ID == 0)
            {
                throw new System.ArgumentNullException("signal");
            }
            if (signal.BalanceGroup.Items.Count == 0)
            {
                throw new System.ArgumentOutOfRangeException("signal");
            }
            // Signals built from incoming messages carry the ID they arrived with, so a nonzero ID
            // marks one that has already been through the server.
            if (signal.ID != 0)
            {
                throw new System.InvalidOperationException("Signal cannot be sent twice");
            }
            var serSignal = signal.Serialize();
            _core.MonitoringRequest(new Protocol.RiskMessage.MonitoringData
                {
                    Signals = new List<Data.Monitoring.Signal>(Tools.Single(serSignal))
                });
        }

        /// <summary>
        /// Take over signal.
        /// </summary>
        /// <param name="signal">target signal</param>
        public void TakeOwnership(Signal signal)
        {
            if (!Signals.ContainsKey(signal.ID))
            {
                throw new System.ArgumentOutOfRangeException("signal");
            }
            SendSignalChange(signal, Data.Monitoring.SignalStatus.Owned);
        }

        /// <summary>
        /// Mark signal as Resolved.
        /// </summary>
        /// <param name="signal">target signal</param>
        public void Complete(Signal signal)
        {
            if (!Signals.ContainsKey(signal.ID))
            {
                throw new System.ArgumentOutOfRangeException("signal");
            }
            SendSignalChange(signal, Data.Monitoring.SignalStatus.Resolved);
        }

        /// <summary>
        /// Ignore Signal.
        /// </summary>
        /// <param name="signal">target signal</param>
        public void Ignore(Signal signal)
        {
            if (!Signals.ContainsKey(signal.ID))
            {
                throw new System.ArgumentOutOfRangeException("signal");
            }
            SendSignalChange(signal, Data.Monitoring.SignalStatus.Ignore);
        }

        /// <summary>
        /// Only the ID and the new status are sent; the local Signal stays unchanged until a
        /// SignalStatusChange reply calls Signal.Update.
        /// </summary>
        private void SendSignalChange(Signal signal, Data.Monitoring.SignalStatus newStatus)
        {
            var change = new Data.Monitoring.SignalStatusChange
                {
                    ID = signal.ID,
                    Status = newStatus
                };
            _core.MonitoringRequest(new Protocol.RiskMessage.MonitoringData
                {
                    SignalStatusChange = change
                });
        }
    }
}
