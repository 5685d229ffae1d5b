/*
 * Decides whether a price-history request may be loaded by running it through a keyed set of
 * restraints. PriceRestraints holds them in a dictionary keyed by Key and starts with two built-in
 * date checks. Register adds typed restraints from stored records, replacing any restraint that
 * has the same key. Validate passes non-Load requests straight through; any other request needs
 * every restraint to accept. GetRecords turns the typed restraints back into records, while the
 * built-in ones, which return no record, are never exported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TORLAFEN.Protocol;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    /// <summary>
    /// Stored form of a typed restraint: which rule, which request groups it covers, and its limit.
    /// </summary>
    public class PriceRestraintRec
    {
        //NOTE: "handlers" are not stored in the OISAdmin/Application
        [Tag(101)]
        public RestraintType Type;

        [Tag(102)]
        public GroupType ApplicableType;

        [Tag(103)]
        public int Value;

        public override string ToString()
        {
            return string.Format("{0} - {1}: {2}", ApplicableType, Type, Value);
        }
    }

    public abstract class PriceRestraint : IPriceRestraint
    {
        public abstract string Key { get; }
        public abstract bool Validate(PriceRequest item);

        /// <summary>
        /// Returns no record by default, so restraints that do not override this are left out of
        /// GetRecords.
        /// </summary>
        public virtual PriceRestraintRec ToRecord()
        {
            return null;
        }
    }

    /// <summary>
    /// A limit for one RestraintType on the request groups in _applicableType; its key combines
    /// both, so a container holds at most one per pair.
    /// </summary>
    public class TypedPriceRestraint : PriceRestraint
    {
        readonly GroupType _applicableType;

        readonly RestraintType _type;

        /// <summary>
        /// The limit: days back for Days and the largest allowed Interval for BackprocessItems; the
        /// Amount rule does not read it.
        /// </summary>
        public int Value;

        public TypedPriceRestraint(RestraintType type, GroupType applicableType, int value)
        {
            _type = type;
            _applicableType = applicableType;

            Value = value;
        }

        public override string Key
        {
            get { return GetKey(_type, _applicableType); }
        }

        public static TypedPriceRestraint Create(PriceRestraintRec restraintRec)
        {
            return new TypedPriceRestraint(restraintRec.Type, restraintRec.ApplicableType, restraintRec.Value);
        }

        /// <summary>
        /// Maps a subscription kind to the group flag tested against _applicableType; kinds not
        /// listed give GroupType.None.
        /// </summary>
        private static GroupType GetGroupType(SubscriptionType type)
        {
            switch (type)
            {
                case SubscriptionType.Tick:
                    return GroupType.Ticks;
                case SubscriptionType.TickBar:
                case SubscriptionType.VolumeBar:
                case SubscriptionType.RangeBar:
                case SubscriptionType.SecondBar:
                case SubscriptionType.MomentumBar:
                    return GroupType.TickBased;
                case SubscriptionType.Bar:
                    return GroupType.IntraDay;
                case SubscriptionType.DayBar:
                case SubscriptionType.WeeklyBar:
                case SubscriptionType.MonthlyBar:
                    return GroupType.DayBased;
                case SubscriptionType.NLineBreakBar:
                    return GroupType.Aggregated;
                default:
                    return GroupType.None;
            }
        }

        public override bool Validate(PriceRequest item)
        {
            // A bitwise AND, so one restraint can cover several groups; requests outside them, and
            // rule types not handled below, pass.
            if (0 < (GetGroupType(item.Type) & _applicableType))
                switch (_type)
                {
                    case RestraintType.Amount:
                        return true;

                    case RestraintType.Days:
                        // The request's span, starting from DateTime.MinValue when Amount is
                        // positive, must touch the window GetLimitedRange builds from today's UTC
                        // date and Value; a span wholly outside that window is refused.
                        if (Tools.GetLimitedRange(DateTime.UtcNow.Date, Value).IntersectsOrAdjacent(
                            new Range((item.Amount > 0 ? DateTime.MinValue : item.StartDate), item.EndDate)))
                            return true;
                        return false;
                    
                    case RestraintType.BackprocessItems:
                        // Example: Value 60 accepts Interval 60 and refuses 61.
                        if (item.Interval <= Value)
                            return true;
                        return false;
                }

            return true;
        }

        public override PriceRestraintRec ToRecord()
        {
            return new PriceRestraintRec { ApplicableType = _applicableType, Type = _type, Value = Value };
        }

        public static string GetKey(RestraintType type, GroupType applicableType)
        {
            // E.g. GroupType.Ticks with RestraintType.Days gives "Ticks_Days".
            return string.Format("{0}_{1}", applicableType, type);
        }
    }

    /// <summary>
    /// A container of restraints that is itself a PriceRestraint; TContainer is created once per
    /// instance and each restraint is stored under its Key.
    /// </summary>
    public class PriceRestraints<TContainer> : PriceRestraint where TContainer : IBaseDictionary<string, IPriceRestraint>, new()
    {
        //allocate it here once
        readonly TContainer _restraints = new TContainer();

        /// <summary>
        /// Protected, so only subclasses build containers; each one begins with the two built-in
        /// date checks.
        /// </summary>
        protected PriceRestraints()
        {
            Register(new StartEndRestraint());
            Register(new StartInFutureRestraint());
        }

        public override string Key
        {
            get { throw new NotImplementedException(); }
        }

        public override bool Validate(PriceRequest item)
        {
            // Only Load requests are checked; other subscribe types are accepted outright.
            if (item.Subscribe != SubscribeType.Load)
                return true;

            var local = _restraints;
            // Stops at the first restraint that refuses.
            foreach (var restraint in local.Values)
            {
                if (!restraint.Validate(item))
                    return false;
            }

            return true;
        }

        public void Register(IEnumerable<PriceRestraintRec> restraints)
        {
            // A null list registers nothing.
            if (restraints == null)
                return;

            foreach (var rec in restraints)
            {
                Log.WriteLine(Severity.Prf, string.Format("Restraint registered - {0}", rec));
                // Goes through the single-restraint overload, so a record whose rule and group
                // match an existing typed restraint replaces it.
                Register(TypedPriceRestraint.Create(rec));
            }
        }

        public void Register(PriceRestraint restraint)
        {
            var key = restraint.Key;
            var local = _restraints;
            // An existing key is overwritten rather than added again, so the latest registration
            // wins.
            if (local.ContainsKey(key))
                local[key] = restraint;
            else
                local.Add(key, restraint);
        }

        public IEnumerable<PriceRestraintRec> GetRecords()
        {
            var local = _restraints;
            foreach (var restraint in local.Values)
            {
                var rec = restraint.ToRecord();
                // Built-in checks return null from ToRecord and are skipped.
                if (rec != null)
                    yield return rec;
            }
        }

        public TypedPriceRestraint FindTypedRestraint(RestraintType type, GroupType applicableType)
        {
            var key = TypedPriceRestraint.GetKey(type, applicableType);
            var local = _restraints;
            // Returns null when nothing is registered under the pair's key.
            return local.ContainsKey(key) ? (TypedPriceRestraint) local[key] : null;
        }
    }

    public class StartEndRestraint : PriceRestraint
    {
        public override string Key
        {
            get { return "StartEndRestraint"; }
        }

        public override bool Validate(PriceRequest item)
        {
            if (item.Subscribe == SubscribeType.Load)
            {
                // Refuses Load requests with zero Amount whose StartDate comes after EndDate;
                // equal dates pass.
                if (item.Amount == 0 && item.StartDate > item.EndDate)
                    return false;
            }
            return true;
        }
    }

    public class StartInFutureRestraint : PriceRestraint
    {
        public override string Key
        {
            get { return "StartInFuture"; }
        }

        public override bool Validate(PriceRequest item)
        {
            if (item.Subscribe == SubscribeType.Load)
            {
                // With zero Amount, StartDate must lie before one day past the current UTC time,
                // e.g. a start 23 hours ahead passes and one 25 hours ahead fails.
                if (item.Amount == 0)
                    return (item.StartDate < DateTime.UtcNow.AddDays(1.0));
            }
            return true;
        }
    }
}
