/*
 * Holds one monitoring signal raised by a rule for a balance group, with its level, reason,
 * comment, status, owner and two timestamps. CreateNew makes a signal with ID 0, status New and no
 * owner. Update changes only owner, status and status time. Serialize turns the signal into the
 * data-layer Signal.
 */
namespace TORLAFEN.API.Monitoring
{
    using System;
    using System.ComponentModel;
    using Bases;
    using Data.Monitoring;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Signal : IDObject
    {
        internal Signal(int id, Rule rule, Level level, BalanceGroup balanceGroup, string reason, string comment, SignalStatus status, DateTime statusChangeTimestamp, DateTime creationTimestamp, string owner)
            : base(id)
        {
            BalanceGroup = balanceGroup;
            Rule = rule;
            Reason = reason;
            Level = level;
            Comment = comment;
            Status = status;
            StatusChangeTimestamp = statusChangeTimestamp;
            CreationTimestamp = creationTimestamp;
            Owner = owner;
        }

        public Rule Rule { get; private set; }

        public Level Level { get; private set; }

        public BalanceGroup BalanceGroup { get; private set; }

        public string Reason { get; private set; }

        public string Comment { get; private set; }

        public string Owner { get; private set; }

        public SignalStatus Status { get; private set; }

        public DateTime StatusChangeTimestamp { get; private set; }

        public DateTime CreationTimestamp { get; private set; }

        public override string ToString()
        {
            // Uses the balance group's own string form, followed by the reason in parentheses.
            return string.Format("{0} ({1})", BalanceGroup, Reason);
        }

        internal Data.Monitoring.Signal Serialize()
        {
            // Both timestamps are read from the clock at serialization, not from the stored
            // properties. ID and Owner are not set, and a null Rule or BalanceGroup throws here.
            return new Data.Monitoring.Signal
            {
                BalanceGroup = BalanceGroup.Serialize(),
                Comment = Comment,
                CreationTimestamp = DateTime.UtcNow,
                Level = Level,
                Reason = Reason,
                RuleID = Rule.ID,
                Status = Status,
                StatusChangeTimestamp = DateTime.UtcNow,
            };
        }

        public static Signal CreateNew(Rule rule, Level level, BalanceGroup balanceGroup, string reason, string comment)
        {
            // The two timestamps come from separate reads of DateTime.UtcNow, so they can differ
            // slightly.
            return new Signal(0, rule, level, balanceGroup, reason, comment, SignalStatus.New, DateTime.UtcNow, DateTime.UtcNow, null);
        }

        internal void Update(string owner, SignalStatus signalStatus, DateTime statusChangeTimestamp)
        {
            Owner = owner;
            Status = signalStatus;
            StatusChangeTimestamp = statusChangeTimestamp;
        }
    }
}
