/*
 * Holds the serialized settings of a base contract (sessions, pricing, exchange, currency,
 * extended parameters and continuous-contract rule). It adds properties that unpack the packed
 * Kind field and a static helper that maps a timestamp to its business day. Each Tag number gives
 * a field its serialization number. Key is ProviderName, so two base contracts with the same
 * provider name share a key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BaseContract : NamedEntityEx
    {
        [Tag(2)]
        public string Name;

        [Tag(3)]
        public string PitName;

        [Tag(4)]
        public string ProviderName;

        [Tag(5)]
        public string Description;

        [Tag(6)]
        public int PriceFormat;

        [Tag(7)]
        public int PriceMultiplier;

        [Tag(8)]
        public int GroupID;

        [Tag(9)]
        public bool Active;

        [Tag(10)]
        public ContractType Type;

        [Tag(11)]
        public TimeSpan PitStartTime;

        [Tag(12)]
        public TimeSpan PitStopTime;

        [Tag(13)]
        public TimeSpan StartTime;

        [Tag(14)]
        public TimeSpan StopTime;

        [Tag(15)]
        public TimeSpan DayClose;

        /// <summary>
        /// Packed field: the low 16 bits hold ContractKind and the bits above hold CompoundType.
        /// Example: 0x00030002 reads as ContractKind 2 and CompoundType 3, so use the two
        /// properties below rather than editing the raw value.
        /// </summary>
        [Tag(18)]
        public int Kind;

        [Tag(19)]
        public double TickSize;

        [Tag(20)]
        public int ExchangeID;

        [Tag(21)]
        public string Symbol;


        [Tag(22)]
        public int CurrencyID;

        [Tag(23)]
        public double ContractSize;

        [Tag(24)]
        public string ParentSymbol;

        [Tag(25)]
        public string ExchangeName;

        [Tag(26)]
        public string CurrencyName;

        [Tag(27)]
        public int FrontExpirationMonth;

        [Tag(28)]
        public bool HasActiveContracts;

        public Contract FirstContract;

        public override string Key
        {
            get { return ProviderName; }
        }

        public override string ToString()
        {
            return string.Format("{0} {1}/{2} {3}", ProviderName, Name, PitName, Description);
        }

        [Tag(29)]
        public List<BaseContractExtendedParameter> ExtParams;

        [Tag(30)]
        public ContinuousContractRule ContinuousContractRule;

        [Tag(31)]
        public string Months;

        [Tag(32)]
        public DateTime Timestamp;

        [Tag(33)]
        public double StrikeDisplayFactor;

        public ContractKind ContractKind
        {
            get { return (ContractKind)(Kind & 0xFFFF); }
            // Replaces only the low 16 bits and masks the new value to 16 bits. Bits 16 to 30 are
            // kept, so the stored CompoundType survives.
            set { Kind = Kind & 0x7FFF0000 | (Int32)value & 0xFFFF; }
        }

        public CompoundType CompoundType
        {
            get { return (CompoundType)(Kind >> 16); }
            // Keeps the low 16 bits (ContractKind) and shifts the new value into the upper half.
            set { Kind = (Kind & 0xFFFF) | ((int)value << 16); }
        }

        /// <summary>
        /// Any tradable (see also IsTradable) and active contract
        /// </summary>
        public bool IsActiveAndTradable
        {
            get { return Active && IsTradable; }
        }

        /// <summary>
        /// Starts as true, so an instance built in code is tradable until this flag is cleared.
        /// </summary>
        [MandatoryTag(34)]
        /// <summary>
        /// Per contract flag allowing to restrict Order placement
        /// </summary>
        public bool IsTradable = true;

        public int DefaultID
        {
            get
            {
                switch (ContractKind)
                {
                    case ContractKind.ForexForward:
                        return -3;
                    case ContractKind.Option:
                        return 0;
                    default:
                        return -1;
                }
            }
        }

        /// <summary>
        /// Rolls to the next day only when the timestamp is strictly later than midnight plus
        /// closingTime plus closingShift, and then moves a Sunday result to Monday. Example:
        /// Saturday 17:30 with close 16:00 and shift 1:00 passes 17:00, gives Sunday, then Monday;
        /// Saturday at exactly 17:00 stays Saturday.
        /// </summary>
        public static DateTime GetBusinessDay(DateTime timestamp, TimeSpan closingTime, TimeSpan closingShift)
        {
            var date = timestamp.Date + TimeSpan.FromDays(timestamp > (timestamp.Date + closingTime + closingShift) ? 1 : 0);
            return date.DayOfWeek == DayOfWeek.Sunday ? date.AddDays(1) : date;
        }
    }

    public class CompoundDescription : DescriptionAttribute
    {
        public CompoundDescription(string description)
            : base(description)
        {
        }
    }
}
