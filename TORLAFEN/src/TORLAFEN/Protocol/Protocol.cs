/*
 * Declares the tag-numbered message classes that carry order, price, risk-limit and
 * server-strategy data, plus a static Serializer that turns any of them into bytes and back
 * through ProtoSharp's MessageWriter and MessageReader. Container classes such as OrderRequest,
 * PriceRequest and RiskRequest hold one slot per payload kind, and several of them nest further
 * instances of themselves or their subclasses in lists. PriceResponse extends PriceRequest with a
 * byte buffer and copy helpers. RiskLimitKey and RiskLimitDetail convert into each other, and
 * RiskLimitDetail classifies a set of details as Locked, LiqOnly, None or Special.
 */
namespace TORLAFEN.Protocol {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Text;
    
    using ProtoSharp.Core;
    using Data = TORLAFEN.Data;
    
    /// <summary>
    /// Envelope for order traffic where each Tag number names one field in the encoded message. A
    /// sender fills whichever slots apply to the message, such as an order with its command, a
    /// fill, a session record or a strategy link.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OrderRequest {
        [Tag(1)]
        public Data.Order Order;
        [Tag(2)]
        public Data.OrderCommand Command;
        [Tag(3)]
        public Data.OrderVersion Version;
        [Tag(4)]
        public Data.AllocationBlock AllocBlock;
        [Tag(5)]
        public Data.OrderExtendedData OrderExtData;
        [Tag(6)]
        public Data.Fill Fill;
        [Tag(7)]
        public Data.FillExtendedData FillExtData;
        [Tag(8)]
        public Data.State State;
        [Tag(9)]
        public Data.ExtOrderState ExtOrderState;
        [Tag(10)]
        public ExtOrderType ExtOrderType;
        [Tag(11)]
        public bool Held;
        [Tag(12)]
        public Data.Order PitOrder;
        [Tag(13)]
        public Data.OrderCommand PitCommand;
        [Tag(14)]
        public int ReplaceLocalID;
        [Tag(15)]
        public ProviderLoadingState LoadingState;
        [Tag(16)]
        public bool Activate;
        [Tag(17)]
        public Data.RootABOrder RootABOrder;
        [Tag(18)]
        public Data.ChildABOrder ChildABOrder;
        [Tag(19)]
        public Data.OrderLink OrderLink;
        [Tag(20)]
        public Data.OCOOrderLink OCOOrderLink;
        [Tag(21)]
        public Data.OsmOrderLink OsmOrderLink;
        [Tag(22)]
        public Data.Session Session;
        [Tag(23)]
        public Data.SessionEnd SessionEnd;
        [Tag(24)]
        public Data.CommandSessionRec CommandSession;
        [Tag(25)]
        public Data.Account Account;
        [Tag(26)]
        public Data.RoutedChildOrderLink RoutedChildOrderLink;
        [Tag(27)]
        public Data.CommissionRecord Commissions;
        [Tag(29)]
        public Data.ClientKey SenderKey;
        [Tag(30)]
        public Data.RemotingSession RemotingSession;
        [Tag(31)]
        public Data.ServerStrategyLink ServerStrategyLink;
        [Tag(40)]
        public Data.ExchangeNotificationState CurrentTradeState;
        [Tag(41)]
        public PositionBalanceUpdate PositionBalanceUpdate;
        [Tag(50)]
        public Data.PostAllocationRequest PostAllocation;
        [Tag(60)]
        public int ClearingID;
		/// <summary>
		/// Nested requests of the same type, so one envelope can carry a batch of order messages,
		/// and each of those can nest further.
		/// </summary>
		[Tag(100)] 
        public List<OrderRequest> OrderRequests;

        // See Order Data below
        [Tag(1000)] 
        public OrderData OrderData;

        // Compound Order
        public string CompoundSymbol;
    }
    
    /// <summary>
    /// Bulk order snapshot: the current maximum identifiers plus parallel lists of every record
    /// kind, delivered through OrderRequest.OrderData under Tag 1000.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OrderData {
        /// <summary>
        /// Highest order, common and session identifiers known to the sender, letting the receiver
        /// continue numbering from these values.
        /// </summary>
        [Tag(10)]
        public int MaxOrderID;
        [Tag(11)]
        public int MaxCommonID;
        [Tag(12)]
        public int MaxSessionID;
        [Tag(100)]
        public List<Data.Order> Orders;
        [Tag(101)]
        public List<Data.OrderCommand> Commands;
        [Tag(102)]
        public List<Data.OrderVersion> Versions;
        [Tag(103)]
        public List<Data.State> States;
        [Tag(104)]
        public List<Data.Fill> Fills;
        [Tag(105)]
        public List<Data.RootABOrder> RootABs;
        [Tag(106)]
        public List<Data.ChildABOrder> ChildABs;
        [Tag(107)]
        public List<Data.PostAllocationInstructions> PostAllocations;
        [Tag(110)]
        public List<Data.OrderExtendedData> OrderExtData;
        [Tag(111)]
        public List<Data.FillExtendedData> FillExtData;
        [Tag(120)]
        public List<Data.OrderLink> OrderLinks;
        [Tag(121)]
        public List<Data.OCOOrderLink> OCOOrderLinks;
        [Tag(122)]
        public List<Data.OsmOrderLink> OsmOrderLinks;
        [Tag(123)]
        public List<Data.RoutedChildOrderLink> RoutedChildOrderLinks;
        /// <summary>
        /// Orders to be purged, kept in a list separate from Orders.
        /// </summary>
        [Tag(130)]
        public List<Data.Order> PurgeOrders;
    }
    
    /// <summary>
    /// Serves as both the price subscription request and, through the tagged slots from 100 upward,
    /// the container for the returned quote, depth, bars or tick data.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PriceRequest {
        [Tag(1)]
        public SubscribeType Subscribe;
        [Tag(2)]
        public Data.SubscriptionType Type;
        [Tag(3)]
        public DateTime StartDate;
        [Tag(4)]
        public DateTime EndDate;
        [Tag(5)]
        public int Interval;
        [Tag(6)]
        public int SubscriptionID;
        [Tag(7)]
        public int ContractID;
        [Tag(8)]
        public int CurrencyID;
        [Tag(10)]
        public bool Delayed;
        [Tag(11)]
        public bool IgnoreSessionBoundaries;
        [Tag(12)]
        public int Priority;
        [Tag(13)]
        public int PendingRequestID;
        public DealQuoteRequest DealQuoteRequest;
        [Tag(15)]
        public int Amount;
        [Tag(99)]
        public bool Pit;

        // Response object containers:
        [Tag(100)]
        public Data.Quote Quote;
        [Tag(101)]
        public Data.DOM DOM;
        [Tag(102)]
        public Data.Histogram Histogram;
        [Tag(103)]
        public Data.Bars Bars;
        [Tag(104)]
        public Data.Ticks Ticks;
        [Tag(105)]
        public Data.Tick Tick;
        public Data.DealQuote DealQuote;

        [Tag(107)]
        public Data.ContinuousContractRule ContinuousContractRule;
        [Tag(108)]
        public List<Data.Continuous.Offset> ContinuousContractOffsets;
        /// <summary>
        /// A nested request of the same type, so one request can refer to a second request for
        /// related data.
        /// </summary>
        [Tag(110)]
        public PriceRequest UnderlyingRequest;
        [Tag(111)]
        public Data.ExchangeDailyStats ExchangeDailyStats;
        
        // Price Batch response 
        [Tag(201)]
        public List<PriceResponse> Batch;
        
        /// <summary>
        /// The only field tagged in the 300 range; it identifies which provider the request belongs
        /// to.
        /// </summary>
        [Tag(300)]
        public int ProviderID;

        public bool Resubscribing;

        /// <summary>
        /// Index 6 (ContractID) is written first even though it is the last argument, so the output
        /// starts with the contract followed by the subscribe kind and the type in parentheses.
        /// </summary>
        public override string ToString() {
            return string.Format("PriceRequest({6} {0}({1}); Interval: {2}; {3}-{4}/{5}  )", Subscribe, Type, Interval, StartDate, EndDate, Amount, ContractID);
        }
    }

    /// <summary>
    /// Adds a byte buffer and copy helpers to PriceRequest; because it is a subclass, the Batch
    /// list in PriceRequest can carry full responses.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PriceResponse : PriceRequest{
        /// <summary>
        /// Byte buffer carried with the response; Clone always resets it to null on the copy.
        /// </summary>
        public byte[] Serialized;

        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares every list and data object with the
        /// original; only Serialized is cleared, so a clone that is then changed never carries
        /// bytes built from the source object.
        /// </summary>
        public PriceResponse Clone() {
            PriceResponse c = (PriceResponse)MemberwiseClone();
            c.Serialized = null;
            return c;
        }

        /// <summary>
        /// True only when both DOM and Quote are null, for example a response that carries just
        /// Bars, Ticks or a Histogram.
        /// </summary>
        public bool RequiresLocalSubID { 
            get { return DOM == null && Quote == null; }
        }

        /// <summary>
        /// Deep-copies only Bars and Ticks on top of the shallow Clone; Quote, DOM, Tick, Batch and
        /// the other references stay shared with the original, so changes to those affect both
        /// objects.
        /// </summary>
        public PriceResponse DeepClone() {
            PriceResponse clone = Clone();
            if(clone.Bars != null) clone.Bars=clone.Bars.DeepClone();
            if(clone.Ticks != null) clone.Ticks=clone.Ticks.DeepClone();
            return clone;
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DealQuoteRequest {
        [Tag(1)]
        public Data.OrderSide Side;
        [Tag(2)]
        public int SecondLegContractID;
        [Tag(3)] 
        public int SecondLegQty;
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RiskMessage {

        /// <summary>
        /// Each SubtypeTag number (1 to 6) picks the RiskMessage subclass in the encoded data, so
        /// these numbers must stay distinct and unchanged for existing messages to decode.
        /// </summary>
        [SubtypeTag(1), EditorBrowsable(EditorBrowsableState.Never)]
        public class ProviderRequest : RiskMessage {
            [Tag(2)] public List<RiskLimitDetail> Data;
            public int ProviderId;
        }

        [SubtypeTag(2), EditorBrowsable(EditorBrowsableState.Never)]
        public class AdminRequest : RiskMessage {
            [Tag(1)] public bool IsLock;
            [Tag(2)] public bool IsLiq;
            [Tag(3)] public List<RiskLimitDetail> Data;
            [Tag(4)] public string Comment;
        }

        [SubtypeTag(3), EditorBrowsable(EditorBrowsableState.Never)]
        public class DetailRequest : RiskMessage {
            [Tag(1)] public RiskDetailRequestType Type;
            [Tag(2)] public List<RiskLimitDetail> Data;
        }

        [SubtypeTag(4), EditorBrowsable(EditorBrowsableState.Never)]
        public class MonitoringData : RiskMessage {
            /// <summary>
            /// Separator character inside balance group strings, kept as a constant here alongside
            /// the monitoring payload.
            /// </summary>
            public const Char BalanceGroupSplitChar = '+'; // Should be provider add-in specific

            [Tag(1)] public List<Data.Monitoring.Rule> Rules;
            [Tag(2)] public List<Data.Monitoring.Signal> Signals;
            [Tag(4)] public int RemoveRuleID;
            [Tag(5)] public Data.Monitoring.SignalStatusChange SignalStatusChange;
            [Tag(6)] public Data.Monitoring.FailedOperation FailedOperation;
        }

        [SubtypeTag(5), EditorBrowsable(EditorBrowsableState.Never)]
        public class FrozenRiskAccountList : RiskMessage {
            [Tag(1)] public List<Int32> Items; 
        }

        [SubtypeTag(6), EditorBrowsable(EditorBrowsableState.Never)]
        public class DataSnapshot : RiskMessage {
            [Tag(1)] public List<RiskLimitDetail> Data;
            [Tag(2)] public MonitoringData MonitoringData;
        }
    }

    /// <summary>
    /// Groups the risk messages: a client fills one of the request slots, and the Response slot
    /// carries limit details and frozen account identifiers coming back.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RiskRequest {
        [Tag(1)]
        public RiskMessage.DetailRequest DetailsRequest;
        [Tag(2)]
        public RiskMessage.AdminRequest AdminRequest;
        [Tag(3)]
        public RiskMessage.ProviderRequest ProviderRequest;
        [Tag(4)]
        public RiskResponse Response;
        [Tag(10)]
        public RiskMessage.MonitoringData MonitoringData;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RiskResponse {
        [Tag(1)]
        public List<RiskLimitDetail> Data;
        [Tag(4)]
        public RiskMessage.FrozenRiskAccountList FrozenRiskAccounts;
    }

    /// <summary>
    /// Identifies a risk limit by its scope (account, contract, kind, exchange, underlying, user
    /// category, account type) together with the limit type and provider, without any of its
    /// values.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RiskLimitKey {
        [Tag(1)]
        public int? AccountId;
        [Tag(2)]
        public int? ContractId;
        [Tag(3)]
        public Data.ContractKind? ContractKind;
        [Tag(4)]
        public Data.LimitType Type;
        [Tag(5)]
        public int ProviderId;
        [Tag(6)]
        public int? ExchangeId;
        [Tag(7)]
        public string Underlying;
        [Tag(8)]
        public int? UserCategory;
        [Tag(9)]
        public Data.AccountType? AccountType;

        public RiskLimitKey() { }
        /// <summary>
        /// Copies the nine scope fields from a detail and leaves out Value, NewValue, ApproveValue,
        /// IsVirtual, Submitter and Compliance, so two details with different values but the same
        /// scope produce equal keys.
        /// </summary>
        public RiskLimitKey(RiskLimitDetail detail) {
            AccountId = detail.AccountId;
            ContractId = detail.ContractId;
            ContractKind = detail.ContractKind;
            Type = detail.Type;
            ProviderId = detail.ProviderId;
            ExchangeId = detail.ExchangeId;
            Underlying = detail.Underlying;
            UserCategory = detail.UserCategory;
            AccountType = detail.AccountType;
        }

        /// <summary>
        /// Requires the exact same runtime type, then compares all nine fields; nullable == treats
        /// two nulls as equal, and Underlying is compared by string value, not by reference.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null || GetType() != obj.GetType()) {
                return false;
            }

            var that = (RiskLimitKey)obj;
            return AccountId == that.AccountId && ContractId == that.ContractId && ContractKind == that.ContractKind && Type == that.Type && ProviderId == that.ProviderId && ExchangeId == that.ExchangeId && Underlying == that.Underlying && UserCategory == that.UserCategory && AccountType == that.AccountType;
        }

        /// <summary>
        /// Hashes only AccountId, which stays consistent with Equals because equal keys always
        /// share AccountId; keys that differ only in other fields land in the same bucket and are
        /// then separated by Equals.
        /// </summary>
        public override int GetHashCode() {
            return AccountId.GetHashCode();
        }

        /// <summary>
        /// ProviderId and Type always appear, and every other part is appended only when set, e.g.
        /// "ProviderId: 3, Limit: X, AccountId: 17" for a key that sets only an account.
        /// </summary>
        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("ProviderId: {0}", ProviderId);
            builder.AppendFormat(", Limit: {0}", Type);
            if (AccountId != null) {
                builder.AppendFormat(", AccountId: {0}", AccountId.Value);
            }

            if (ContractId != null) {
                builder.AppendFormat(", ContractId: {0}", ContractId.Value);
            }

            if (ContractKind != null) {
                builder.AppendFormat(", ContractKind: {0}", ContractKind.Value);
            }

            if (ExchangeId != null) {
                builder.AppendFormat(", ExchangeId: {0}", ExchangeId.Value);
            }

            if (Underlying != null) {
                builder.AppendFormat(", UnderlyingId: {0}", Underlying);
            }

            if (UserCategory != null) {
                builder.AppendFormat(", UserCategory: {0}", UserCategory.Value);
            }

            if (AccountType != null) {
                builder.AppendFormat(", AccountType: {0}", AccountType.Value);
            }

            return builder.ToString();
        }
    }

    /// <summary>
    /// One risk limit row: the scope fields shared with RiskLimitKey plus the current, new and
    /// approved values and some flags.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RiskLimitDetail {
        [Tag(1)]
        public Data.LimitType Type;
        [Tag(2)]
        public int ProviderId;
        [Tag(3)]
        public int? AccountId;
        [Tag(4)]
        public int? ContractId;
        [Tag(5)]
        public Data.ContractKind? ContractKind;
        [Tag(6)]
        public int? ExchangeId;
        [Tag(7)]
        public double? ApproveValue;
        [Tag(8)]
        public double? NewValue;
        [Tag(9)]
        public double? Value;
        [Tag(10)]
        public bool IsVirtual;
        [Tag(11)]
        public string Underlying;
        [Tag(12)]
        public string Submitter;
        [Tag(13)]
        public int? UserCategory;
        [Tag(14)]
        public Data.AccountType? AccountType;
        [Tag(15)]
        public bool Compliance;

        /// <summary>
        /// Full and reduced sets of limit types for the LiqOnly and Locked states; GetLimitType
        /// checks only the reduced Min sets.
        /// </summary>
        public static readonly Data.LimitType[] LiqOnlyLimitTypes = new[] {
            Data.LimitType.MaxLongPos,
            Data.LimitType.MaxShortPos,
            Data.LimitType.SPAN};
        public static readonly Data.LimitType[] LiqOnlyMinLimitTypes = new[] {
            Data.LimitType.MaxLongPos,
            Data.LimitType.MaxShortPos};

        public static readonly Data.LimitType[] LockedLimitTypes = new[] {
            Data.LimitType.MaxOrderQty, 
            Data.LimitType.SPAN};
        public static readonly Data.LimitType[] LockedMinLimitTypes = new[] {Data.LimitType.MaxOrderQty};

        /// <summary>
        /// Each call builds a new key, so use the result for equality and lookups rather than for
        /// identity.
        /// </summary>
        public RiskLimitKey GetKey() {
            return new RiskLimitKey(this);
        }

        public RiskLimitDetail() {

        }

        public RiskLimitDetail(RiskLimitKey key, double? value, double? newValue, double? approveValue) {
            AccountId = key.AccountId;
            ContractId = key.ContractId;
            ContractKind = key.ContractKind;
            Type = key.Type;
            ProviderId = key.ProviderId;
            ExchangeId = key.ExchangeId;
            Underlying = key.Underlying;
            UserCategory = key.UserCategory;
            AccountType = key.AccountType;
            Value = value;
            NewValue = newValue;
            ApproveValue = approveValue;
        }

        /// <summary>
        /// True only when AccountId is the single scope field set; an empty Underlying counts as
        /// unset, the same as null.
        /// </summary>
        public Boolean IsOnlyAccountLimit() {
            return AccountId != null && ContractId == null && ContractKind == null && ExchangeId == null && String.IsNullOrEmpty(Underlying) && AccountType == null && UserCategory == null;
        }

        public Boolean IsOnlyContractLimit() {
            return ContractId != null && AccountId == null && ContractKind == null && ExchangeId == null && String.IsNullOrEmpty(Underlying) && AccountType == null && UserCategory == null;
        }

        /// <summary>
        /// The order of the checks decides the result. Locked is tested before LiqOnly, and None is
        /// returned only when no detail has a Value. Example: one account-only MaxOrderQty detail
        /// with Value 0 gives Locked. If that Value were 5, and MaxLongPos and MaxShortPos are not
        /// both account-only at 0, the result is Special.
        /// </summary>
        public static Data.RiskLimitsType GetLimitType(IEnumerable<RiskLimitDetail> dets, Boolean isAccountCheck) {
            if (IsLimitTypesOf(dets, LockedMinLimitTypes, 0, isAccountCheck)) return Data.RiskLimitsType.Locked;
            if (IsLimitTypesOf(dets, LiqOnlyMinLimitTypes, 0, isAccountCheck)) return Data.RiskLimitsType.LiqOnly;
            if (!Tools.Contains<RiskLimitDetail>(dets, det => det.Value != null)) return Data.RiskLimitsType.None;
            return Data.RiskLimitsType.Special;
        }

        /// <summary>
        /// For each listed type, every valued detail of that type must equal val, or the method
        /// fails at once. At least one detail of the type must also be scoped only to an account
        /// (or only to a contract when isAccountCheck is false). Details with a null Value are
        /// ignored. An empty types array returns false.
        /// </summary>
        private static Boolean IsLimitTypesOf(IEnumerable<RiskLimitDetail> dets, Data.LimitType[] types, Int32 val, Boolean isAccountCheck) {
            Boolean containsRest = false;
            foreach (Data.LimitType type in types) {
                Boolean contains = false;
                foreach (RiskLimitDetail det in dets) {
                    if (det.Value != null && det.Type == type) {
                        // Compares double? against an int, so a Value of 0.0 matches val 0 and any
                        // other value, e.g. 0.5, fails the whole check.
                        if (det.Value != val) return false;
                        containsRest = true;
                        // && binds tighter than ||, so this reads as (account check and
                        // account-only) or (contract check and contract-only).
                        if (isAccountCheck && det.IsOnlyAccountLimit() || !isAccountCheck && det.IsOnlyContractLimit()) {
                            contains = true;
                        }
                    }
                }
                if (!contains) return false;
            }

            // Reaching this line means every type found a matching detail, so containsRest is true
            // unless types was empty.
            return containsRest;
        }
    }

    /// <summary>
    /// Thin static wrappers over ProtoSharp reading and writing; the generic T decides which tagged
    /// class is read or written.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Serializer {
        /// <summary>
        /// Shared four-byte placeholder that reserves room for the length prefix; it is only ever
        /// read, never written.
        /// </summary>
        private static byte[] lenbuf = new byte[4];

        public static Byte[] Serialize<T>(T item) {
            return MessageWriter.Write(item);
        }

        /// <summary>
        /// Truncates the stream first so leftover bytes from an earlier, longer message cannot
        /// trail the new one; the stream must support SetLength.
        /// </summary>
        public static void Serialize<T>(T item, Stream buffer) {
            buffer.SetLength(0);
            MessageWriter.Write(item, buffer);
        }

        /// <summary>
        /// Writes four placeholder bytes, serializes the item after them, then seeks back to
        /// overwrite the placeholder with the body length. Example: a 20-byte body gives a 24-byte
        /// array whose first four bytes hold 20. ToArray returns the whole buffer no matter where
        /// the position is.
        /// </summary>
        public static Byte[] SerializeLen<T>(T item) {
            MemoryStream buf = new MemoryStream(128);
            buf.Write(lenbuf, 0, sizeof(Int32));
            
            ProtoSharp.Core.Serializer.Serialize<T>(new MessageWriter(buf), item);
            buf.Seek(0, SeekOrigin.Begin);
            // BitConverter uses the machine's byte order, so the reader of this prefix must decode
            // it the same way.
            byte[] size = BitConverter.GetBytes((Int32)(buf.Length - sizeof(Int32))); 
            buf.Write(size, 0, sizeof(Int32));
            return buf.ToArray();
        }

        public static T Deserialize<T>(Byte[] src) where T : class, new() {
            return MessageReader.Read<T>(src);
        }

        public static T Deserialize<T>(Byte[] src, Int32 len) where T : class, new() {
            return MessageReader.ReadSegment<T>(src, len);
        }

        /// <summary>
        /// Fills an existing object instead of creating one, which is why this overload needs no
        /// class or new() constraint.
        /// </summary>
        public static T Deserialize<T>(Byte[] src, T item) {
            return MessageReader.Read(src, item);
        }
    }
    
    /// <summary>
    /// Base for the two strategy messages; SubtypeTag 1 or 2 in the encoded data selects a request
    /// or a response.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerStrategyMessage {
        [SubtypeTag(1), EditorBrowsable(EditorBrowsableState.Never)]
        public class StrategyRequest : ServerStrategyMessage {
            [Tag(1)] public ServerStrategyRequestAction Action;

            [Tag(2)] public Data.ServerStrategy Strategy;
            
            [Tag(3)] public OrderRequest RootOrder;

            [Tag(4)] public Data.ServerStrategyParams Params;

            [Tag(5)] public Data.ClientKey SenderKey;

            [Tag(6)] public List<Data.ServerStrategyStateVar> StateVars;
            
            [Tag(7)] public List<Data.ServerStrategyLink> Links;
        }

        [SubtypeTag(2), EditorBrowsable(EditorBrowsableState.Never)]
        public class StrategyResponse : ServerStrategyMessage {
            [Tag(1)] public ServerStrategyResponseAction Action;

            [Tag(2)] public Data.ServerStrategy Strategy;

            [Tag(4)] public Data.ServerStrategyStopReason StopReason;

            [Tag(5)] public Int32 LocalID;

            [Tag(6)] public Data.ClientKey SenderKey;

            [Tag(7)] public ServerStrategyData Data;

            [Tag(8)] public Data.ServerStrategyParams Params;

            [Tag(9)] public String StopComments;
        }
    }
    
    /// <summary>
    /// Strategy snapshot: parallel lists of strategies, parameters, links and state variables, plus
    /// the highest strategy and child identifiers issued so far.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerStrategyData {
        [Tag(1)]
        public List<Data.ServerStrategy> Strategies;
        
        [Tag(2)]
        public List<Data.ServerStrategyParams> StrategyParamsList;
		
		[Tag(3)]
		public List<Data.ServerStrategyLink> StrategyLinks;
		
		[Tag(4)]
		public Int32 MaxStrategyID;
		
		[Tag(5)]
		public List<Data.ServerStrategyStateVar> StrategyStateVars;

		[Tag(6)]
		public Int32 MaxStrategyChildID;
    }
}
