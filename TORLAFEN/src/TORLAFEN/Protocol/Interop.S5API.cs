/*
 * Declares the data-only message classes for the TORLAFEN protocol, with each field numbered by a
 * ProtoSharp Tag attribute so it can be written to and read from the wire. ClientRequest and
 * ClientResponse act as envelopes: each holds many optional sub-messages and the packet and
 * session counters, while APIData carries the bulk snapshot returned as InitializationResponse.
 * ContractMessage is a base type whose nested subclasses are told apart by SubtypeTag numbers.
 * Several sub-messages, such as OrderRequest, AccountRequest, MessageRequest and RiskRequest,
 * appear in both envelopes, so one class serves both directions. Only the two ToString overrides
 * contain code, and no state is shared between instances.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Security.Cryptography;
using TORLAFEN.Data;

namespace TORLAFEN.Protocol {
    /// <summary>
    /// EditorBrowsable(Never) hides the class from IntelliSense completion lists but leaves it
    /// public and usable; every class in this namespace is marked the same way.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AccountData {
        /// <summary>
        /// AccountData numbers its fields from 100 rather than 1, and the tag numbers alone
        /// identify each field in the encoded form.
        /// </summary>
        [global::ProtoSharp.Core.Tag(100)] public System.Collections.Generic.List<global::TORLAFEN.Data.Account> Accounts;
        [global::ProtoSharp.Core.Tag(101)] public System.Collections.Generic.List<global::TORLAFEN.Data.Balance> Balances;
        [global::ProtoSharp.Core.Tag(102)] public System.Collections.Generic.List<global::TORLAFEN.Data.Position> Positions;
        [global::ProtoSharp.Core.Tag(103)] public System.Collections.Generic.List<global::TORLAFEN.Data.ClearingHouse> ClearingHouses;
        [global::ProtoSharp.Core.Tag(104)] public System.Collections.Generic.List<global::TORLAFEN.Data.Margin> Margins;
        [global::ProtoSharp.Core.Tag(105)] public System.Collections.Generic.List<global::TORLAFEN.Data.ExternalAccountCredentials> ExternalAccountCredentials;
        /// <summary>
        /// CurrencyRates and CurrencyRateChanges at tag 111 share the same element type; only the
        /// tag number tells them apart on the wire.
        /// </summary>
        [global::ProtoSharp.Core.Tag(106)] public System.Collections.Generic.List<global::TORLAFEN.Data.CurrencyRate> CurrencyRates;
        [global::ProtoSharp.Core.Tag(107)] public System.Collections.Generic.List<global::TORLAFEN.Data.CompoundPositionGroup> CompoundPositionGroups;
        /// <summary>
        /// Unlike the list fields beside it, this is a plain int, so it reads 0 rather than null
        /// when never assigned.
        /// </summary>
        [global::ProtoSharp.Core.Tag(108)] public int CompoundPositionGroupMaxID;
        [global::ProtoSharp.Core.Tag(109)] public System.Collections.Generic.List<global::TORLAFEN.Data.PortfolioMargin> PortfolioMargins;
        [global::ProtoSharp.Core.Tag(110)] public System.Collections.Generic.List<global::TORLAFEN.Data.ContractMargin> ContractMargins;
        [global::ProtoSharp.Core.Tag(111)] public System.Collections.Generic.List<global::TORLAFEN.Data.CurrencyRate> CurrencyRateChanges;
    }

    /// <summary>
    /// Wraps a list of BalanceAuditData, one entry per account balance, under tag 1.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AuditData {
        [global::ProtoSharp.Core.Tag(1)] public System.Collections.Generic.List<global::TORLAFEN.Protocol.BalanceAuditData> Balances;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BalanceAuditData {
        [global::ProtoSharp.Core.Tag(1)] public string AccountSpec;
        /// <summary>
        /// The explicit 0 initializers match the default for double, so an unset figure reads 0.0.
        /// </summary>
        [global::ProtoSharp.Core.Tag(2)] public double TotalMarginReqs = 0;
        [global::ProtoSharp.Core.Tag(3)] public double PurchasingPower = 0;
        [global::ProtoSharp.Core.Tag(4)] public string Currency;
    }

    /// <summary>
    /// Holds UserAllocationBlockList items under tag 1; ClientRequest and ClientResponse instead
    /// carry a single UserAllocationBlockList at tags 10 and 16.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AllocationBlocksRequest {
        [global::ProtoSharp.Core.Tag(1)] public System.Collections.Generic.List<global::TORLAFEN.Data.UserAllocationBlockList> Items;
    }

    /// <summary>
    /// Outgoing envelope: tags 1 to 12 each hold a different optional sub-message, tag 100 the last
    /// packet number, and tags 1000 and 1001 the authentication reply and a UUID string.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ClientRequest {

        /// <summary>
        /// Hands the instance to Tools.DumpFields, so the text form comes from that helper and not
        /// from code in this class.
        /// </summary>
        public override string ToString() {
            return Tools.DumpFields(this);
        }

        [global::ProtoSharp.Core.Tag(1)] public TORLAFEN.Protocol.LogonRequest Logon;
        [global::ProtoSharp.Core.Tag(2)] public TORLAFEN.Protocol.OrderRequest Order;
        [global::ProtoSharp.Core.Tag(3)] public TORLAFEN.Protocol.PriceRequest Price;
        [global::ProtoSharp.Core.Tag(4)] public TORLAFEN.Protocol.MessageRequest Message;
        [global::ProtoSharp.Core.Tag(5)] public TORLAFEN.Protocol.AccountRequest Account;
        [global::ProtoSharp.Core.Tag(6)] public TORLAFEN.Protocol.ContractRequest Contracts;
        /// <summary>
        /// OsmAlgoList at tag 7 carries the algo list object itself, while LoadOsmAlgo at tag 8
        /// uses OsmAlgoListRequest.
        /// </summary>
        [global::ProtoSharp.Core.Tag(7)] public global::TORLAFEN.Data.OsmAlgoList OsmAlgoList;
        [global::ProtoSharp.Core.Tag(8)] public TORLAFEN.Protocol.OsmAlgoListRequest LoadOsmAlgo;
        [global::ProtoSharp.Core.Tag(9)] public TORLAFEN.Protocol.RiskRequest Risk;
        [global::ProtoSharp.Core.Tag(10)] public TORLAFEN.Data.UserAllocationBlockList AllocationBlocks;
        [global::ProtoSharp.Core.Tag(11)] public TORLAFEN.Data.LoggedUserSessionCommand LoggedUserSessionCommand;
        /// <summary>
        /// The type is nested in ServerStrategyMessage; ClientResponse tag 18 uses the matching
        /// StrategyResponse from the same class.
        /// </summary>
        [global::ProtoSharp.Core.Tag(12)] public TORLAFEN.Protocol.ServerStrategyMessage.StrategyRequest Strategy;

        /// <summary>
        /// Nullable, so null stands for "no packet number given", while 0 is a real value;
        /// ClientResponse.PacketNo at the same tag 100 is a plain int.
        /// </summary>
        [global::ProtoSharp.Core.Tag(100)] public int? LastPacketNo;
        /// <summary>
        /// Tags 1000 and above sit far from the sub-message tags, which leaves room to add
        /// sub-messages below them without clashing.
        /// </summary>
        [global::ProtoSharp.Core.Tag(1000)] public TORLAFEN.Protocol.AuthResponse AuthResponse;
        [global::ProtoSharp.Core.Tag(1001)] public string UUID;

        /// <summary>
        /// This field has no Tag attribute, so no field number is assigned to it.
        /// </summary>
        public Error Error;
    }

    /// <summary>
    /// Incoming envelope; sub-messages occupy tags 1 to 19, with the session ID at 99 and the
    /// packet number at 100.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ClientResponse {
        /// <summary>
        /// Challenge carries the AuthChallenge; ClientRequest answers it through its AuthResponse
        /// field at tag 1000.
        /// </summary>
        [global::ProtoSharp.Core.Tag(1)] public TORLAFEN.Protocol.AuthChallenge Challenge;
        [global::ProtoSharp.Core.Tag(2)] public TORLAFEN.Protocol.Error Error;
        /// <summary>
        /// Carries an APIData snapshot with exchanges, contracts, accounts, orders and the login
        /// outcome.
        /// </summary>
        [global::ProtoSharp.Core.Tag(3)] public TORLAFEN.Protocol.APIData InitializationResponse;
        /// <summary>
        /// Uses the request types OrderRequest, AccountRequest and MessageRequest, so one class
        /// serves both directions for these sub-messages.
        /// </summary>
        [global::ProtoSharp.Core.Tag(4)] public TORLAFEN.Protocol.OrderRequest Order;
        [global::ProtoSharp.Core.Tag(5)] public TORLAFEN.Protocol.PriceResponse Price;
        [global::ProtoSharp.Core.Tag(6)] public TORLAFEN.Protocol.AccountRequest Account;
        [global::ProtoSharp.Core.Tag(7)] public TORLAFEN.Protocol.MessageRequest Message;
        [global::ProtoSharp.Core.Tag(8)] public TORLAFEN.Protocol.ContractResponse Contracts;
        [global::ProtoSharp.Core.Tag(9)] public global::TORLAFEN.Data.OsmAlgoList OsmAlgoList;
        [global::ProtoSharp.Core.Tag(10)] public System.Collections.Generic.List<TORLAFEN.Data.Trader> Traders;
        [global::ProtoSharp.Core.Tag(11)] public System.Collections.Generic.List<TORLAFEN.Data.PitGroup> PitGroups;
        [global::ProtoSharp.Core.Tag(12)] public System.Collections.Generic.List<TORLAFEN.Data.UserStatus> Relations;
        [global::ProtoSharp.Core.Tag(13)] public TORLAFEN.Data.UserStatus UserStatus;
        public List<TORLAFEN.Data.Route> Routes;
        [global::ProtoSharp.Core.Tag(15)] public TORLAFEN.Protocol.RiskRequest Risk;
        [global::ProtoSharp.Core.Tag(16)] public TORLAFEN.Data.UserAllocationBlockList AllocationBlocks;
        [global::ProtoSharp.Core.Tag(17)] public System.Collections.Generic.List<TORLAFEN.Data.LoggedUserSession> LoggedUserClients;
        [global::ProtoSharp.Core.Tag(18)] public TORLAFEN.Protocol.ServerStrategyMessage.StrategyResponse Strategy;
        [global::ProtoSharp.Core.Tag(19)] public TORLAFEN.Protocol.UpdateContinuousContractRuleResponse UpdateContinuousContractRule;


        /// <summary>
        /// Nullable: null means no session ID was sent, which differs from a session ID of 0.
        /// </summary>
        [global::ProtoSharp.Core.Tag(99)] public int? SessionID;
        /// <summary>
        /// A plain int defaulting to 0, so a response that never sets it reports packet 0.
        /// </summary>
        [global::ProtoSharp.Core.Tag(100)] public int PacketNo = default(int);

        /// <summary>
        /// Same field dump as ClientRequest.ToString, through Tools.DumpFields.
        /// </summary>
        public override string ToString() {
            return Tools.DumpFields(this);
        }
    }
    /// <summary>
    /// Tag numbers here differ from ContractRequest: SymbolLookup is tag 3 here but tag 2 there, so
    /// fields must be matched by name, not by number.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ContractResponse {
        [global::ProtoSharp.Core.Tag(1)] public int BaseContractID;
        [global::ProtoSharp.Core.Tag(2)] public System.Collections.Generic.List<TORLAFEN.Data.Contract> Contracts;
        /// <summary>
        /// SymbolLookupResponse includes the criteria it answers, next to the matching contracts
        /// and base contracts.
        /// </summary>
        [global::ProtoSharp.Core.Tag(3)] public TORLAFEN.Protocol.ContractMessage.SymbolLookupResponse SymbolLookup;
        [global::ProtoSharp.Core.Tag(4)] public TORLAFEN.Protocol.InfoResponse Info;
        [global::ProtoSharp.Core.Tag(5)] public TORLAFEN.Data.BaseContract BaseContract;
        [global::ProtoSharp.Core.Tag(6)] public TORLAFEN.Protocol.ContractMessage.CreateContractResponse CreateContract;
        [global::ProtoSharp.Core.Tag(7)] public TORLAFEN.Protocol.UpdateContinuousContractRuleResponse ContinuousContractRuleResponse;
        /// <summary>
        /// A nullable bool has three states: null when no verdict is sent, true or false otherwise.
        /// </summary>
        [global::ProtoSharp.Core.Tag(8)] public bool? IsCompoundValid;
    }

    /// <summary>
    /// Holds three byte payloads: EncryptedKey, an IV and a list of EncryptedChunks.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AuthResponse {
        [global::ProtoSharp.Core.Tag(1)] public byte[] EncryptedKey;
        [global::ProtoSharp.Core.Tag(2)] public byte[] IV;
        /// <summary>
        /// A list of byte arrays, so a payload can be sent as several separately encrypted pieces.
        /// </summary>
        [global::ProtoSharp.Core.Tag(3)] public System.Collections.Generic.List<byte[]> EncryptedChunks;
    }

    /// <summary>
    /// Carries the server version, two public-key byte arrays (PublicKeyM at 10, PublicKeyE at 11)
    /// and a Timestamp and Token.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AuthChallenge {
        [global::ProtoSharp.Core.Tag(1)] public string ServerVersion;
        [global::ProtoSharp.Core.Tag(10)] public byte[] PublicKeyM;
        [global::ProtoSharp.Core.Tag(11)] public byte[] PublicKeyE;
        /// <summary>
        /// default(DateTime) is DateTime.MinValue, so an unset timestamp reads as that value and
        /// not as null.
        /// </summary>
        [global::ProtoSharp.Core.Tag(20)] public System.DateTime Timestamp = default(System.DateTime);
        [global::ProtoSharp.Core.Tag(21)] public int Token = default(int);
    }

    /// <summary>
    /// LogonRequest also has Timestamp and Token fields of the same types as AuthChallenge, at tags
    /// 11 and 12 instead of 20 and 21.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class LogonRequest {
        [global::ProtoSharp.Core.Tag(1)] public string UserName;
        /// <summary>
        /// The password is a plain string field here; AuthResponse carries separate encrypted byte
        /// fields.
        /// </summary>
        [global::ProtoSharp.Core.Tag(2)] public string Password;
        [global::ProtoSharp.Core.Tag(3)] public string ClientVersion;
        [global::ProtoSharp.Core.Tag(4)] public string APIVersion;
        [global::ProtoSharp.Core.Tag(5)] public string FrameworkVersion;
        [global::ProtoSharp.Core.Tag(6)] public int BrandId;
        [global::ProtoSharp.Core.Tag(7)] public string OSVersion;
        [global::ProtoSharp.Core.Tag(8)] public string UUID;
        /// <summary>
        /// SessionID and PacketNo are plain ints, so a fresh logon that sets neither sends 0 for
        /// both.
        /// </summary>
        [global::ProtoSharp.Core.Tag(9)] public int SessionID = default(int);
        [global::ProtoSharp.Core.Tag(10)] public int PacketNo = default(int);
        [global::ProtoSharp.Core.Tag(11)] public System.DateTime Timestamp = default(System.DateTime);
        [global::ProtoSharp.Core.Tag(12)] public int Token = default(int);
        /// <summary>
        /// Features and MachineId sit at tags 99 and 100, apart from the 1 to 12 block of logon
        /// fields.
        /// </summary>
        [global::ProtoSharp.Core.Tag(99)] public TORLAFEN.Protocol.APIFeatures Features;
        [global::ProtoSharp.Core.Tag(100)] public string MachineId;
    }

    /// <summary>
    /// Only Message and UserID carry tags; MDReqID, SubscriptionID and Reason have no field number.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Error {
        [global::ProtoSharp.Core.Tag(1)] public string Message;
        [global::ProtoSharp.Core.Tag(2)] public int UserID;
        public string MDReqID;
        public int SubscriptionID = default(int);
        /// <summary>
        /// Nullable char, so a missing reason is null rather than the '\0' character.
        /// </summary>
        public char? Reason;
    }

    /// <summary>
    /// Tags 1 to 32, then 34 to 44, then 50, 60, 100 and 500 carry lists and sub-messages; tags
    /// 1000 to 1002 carry the login outcome.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class APIData {
        [global::ProtoSharp.Core.Tag(1)] public System.Collections.Generic.List<TORLAFEN.Data.Exchange> Exchanges;
        [global::ProtoSharp.Core.Tag(2)] public System.Collections.Generic.List<TORLAFEN.Data.Currency> Currencies;
        [global::ProtoSharp.Core.Tag(3)] public System.Collections.Generic.List<TORLAFEN.Data.ContractGroup> ContractGroups;
        [global::ProtoSharp.Core.Tag(4)] public System.Collections.Generic.List<TORLAFEN.Data.BaseContract> BaseContracts;
        [global::ProtoSharp.Core.Tag(5)] public System.Collections.Generic.List<TORLAFEN.Data.Contract> Contracts;
        [global::ProtoSharp.Core.Tag(6)] public System.Collections.Generic.List<TORLAFEN.Data.CommissionRecord> Commissions;
        [global::ProtoSharp.Core.Tag(7)] public System.Collections.Generic.List<TORLAFEN.Data.Account> Accounts;
        [global::ProtoSharp.Core.Tag(8)] public System.Collections.Generic.List<TORLAFEN.Data.Order> Orders;
        [global::ProtoSharp.Core.Tag(9)] public System.Collections.Generic.List<TORLAFEN.Data.Fill> Fills;
        [global::ProtoSharp.Core.Tag(10)] public System.Collections.Generic.List<TORLAFEN.Data.State> States;
        [global::ProtoSharp.Core.Tag(11)] public System.Collections.Generic.List<TORLAFEN.Data.OrderVersion> Versions;
        [global::ProtoSharp.Core.Tag(12)] public System.Collections.Generic.List<TORLAFEN.Data.OrderCommand> Commands;
        /// <summary>
        /// Positions and PrevPositions share the Position element type and differ only by tag (13
        /// and 14).
        /// </summary>
        [global::ProtoSharp.Core.Tag(13)] public System.Collections.Generic.List<TORLAFEN.Data.Position> Positions;
        [global::ProtoSharp.Core.Tag(14)] public System.Collections.Generic.List<TORLAFEN.Data.Position> PrevPositions;
        /// <summary>
        /// CashHistory is a list of Balance records, the same element type that AccountData holds
        /// at tag 101.
        /// </summary>
        [global::ProtoSharp.Core.Tag(15)] public System.Collections.Generic.List<TORLAFEN.Data.Balance> CashHistory;
        [global::ProtoSharp.Core.Tag(16)] public System.Collections.Generic.List<TORLAFEN.Data.UserStatus> Relations;
        [global::ProtoSharp.Core.Tag(17)] public System.Collections.Generic.List<TORLAFEN.Data.Channel> ReadChannels;
        [global::ProtoSharp.Core.Tag(18)] public System.Collections.Generic.List<TORLAFEN.Data.Channel> WriteChannels;
        [global::ProtoSharp.Core.Tag(19)] public System.Collections.Generic.List<TORLAFEN.Data.PitGroup> PitGroups;
        [global::ProtoSharp.Core.Tag(20)] public System.Collections.Generic.List<TORLAFEN.Data.Category> UserCategories;
        [global::ProtoSharp.Core.Tag(21)] public System.Collections.Generic.List<TORLAFEN.Data.ClearingHouse> ClearingHouses;
        [global::ProtoSharp.Core.Tag(22)] public System.Collections.Generic.List<TORLAFEN.Data.UserProperty> UserProperties;
        [global::ProtoSharp.Core.Tag(23)] public System.Collections.Generic.List<TORLAFEN.Data.NewsMessage> NewsMessages;
        [global::ProtoSharp.Core.Tag(24)] public System.Collections.Generic.List<TORLAFEN.Data.ChatMessage> ChatMessages;
        [global::ProtoSharp.Core.Tag(25)] public System.Collections.Generic.List<TORLAFEN.Data.Trader> Traders;
        [global::ProtoSharp.Core.Tag(26)] public System.Collections.Generic.List<TORLAFEN.Data.Margin> Margins;
        [global::ProtoSharp.Core.Tag(27)] public System.Collections.Generic.List<TORLAFEN.Data.AllocationBlock> AllocBlocks;
        [global::ProtoSharp.Core.Tag(28)] public System.Collections.Generic.List<TORLAFEN.Data.OrderExtendedData> OrderExtData;
        [global::ProtoSharp.Core.Tag(29)] public System.Collections.Generic.List<TORLAFEN.Data.FillExtendedData> FillExtData;
        [global::ProtoSharp.Core.Tag(30)] public System.Collections.Generic.List<TORLAFEN.Data.CurrencyRate> CurrencyRates;
        [global::ProtoSharp.Core.Tag(31)] public System.Collections.Generic.List<TORLAFEN.Data.Route> Routes;
        [global::ProtoSharp.Core.Tag(32)] public System.Collections.Generic.List<TORLAFEN.Data.CompoundPositionGroup> CompoundPositionGroups;

        /// <summary>
        /// Numbering jumps from 32 to 34; tag 33 is not used by any field in this class.
        /// </summary>
        [global::ProtoSharp.Core.Tag(34)] public System.Collections.Generic.List<TORLAFEN.Data.OrderLink> OrderLinks;
        [global::ProtoSharp.Core.Tag(35)] public System.Collections.Generic.List<TORLAFEN.Data.OCOOrderLink> OCOOrderLinks;

        /// <summary>
        /// RiskLimits reuses RiskRequest, the same type ClientRequest and ClientResponse carry
        /// under their Risk fields.
        /// </summary>
        [global::ProtoSharp.Core.Tag(36)] public TORLAFEN.Protocol.RiskRequest RiskLimits;
        [global::ProtoSharp.Core.Tag(37)] public TORLAFEN.Data.UserAllocationBlockList AllocationBlocks;
        [global::ProtoSharp.Core.Tag(38)] public System.Collections.Generic.List<TORLAFEN.Data.LoggedUserSession> LoggedUserClients;
        [global::ProtoSharp.Core.Tag(39)] public System.Collections.Generic.List<TORLAFEN.Data.PriceRestraintRec> PriceRestraints;
        [global::ProtoSharp.Core.Tag(40)] public TORLAFEN.Protocol.RiskMessage.FrozenRiskAccountList FrozenRiskAccounts;
        [global::ProtoSharp.Core.Tag(41)] public System.Collections.Generic.List<TORLAFEN.Data.ServerStrategyParams> ServerStrategyParamsList;
        [global::ProtoSharp.Core.Tag(42)] public System.Collections.Generic.List<TORLAFEN.Data.ServerStrategy> ServerStrategies;
        [global::ProtoSharp.Core.Tag(43)] public System.Collections.Generic.List<TORLAFEN.Data.ServerStrategyLink> ServerStrategyLinks;
        [global::ProtoSharp.Core.Tag(44)] public System.Collections.Generic.List<TORLAFEN.Data.ServerStrategyInfo> ServerStrategyInfoList;
        [global::ProtoSharp.Core.Tag(50)] public System.Collections.Generic.List<TORLAFEN.Data.PostAllocationInstructions> PostAllocationInstructions;
        [global::ProtoSharp.Core.Tag(60)] public System.Collections.Generic.List<TORLAFEN.Data.DataFeedEntitlement> DataFeedEntitlements;
        [global::ProtoSharp.Core.Tag(100)] public System.Collections.Generic.List<TORLAFEN.Data.ContinuousContractRule> UserContinuousContractRules;
        [global::ProtoSharp.Core.Tag(500)] public System.Collections.Generic.List<TORLAFEN.Data.PortfolioMargin> PortfolioMargins;

        /// <summary>
        /// LoginStatus uses the FailReason type from TORLAFEN.Data.
        /// </summary>
        [global::ProtoSharp.Core.Tag(1000)] public TORLAFEN.Data.FailReason LoginStatus;
        /// <summary>
        /// Nullable, so null means no session was restored, which differs from a restored session
        /// with ID 0.
        /// </summary>
        [global::ProtoSharp.Core.Tag(1001)] public int? RestoredSessionID;
        /// <summary>
        /// A non-nullable DateTime, so when unset it reads as DateTime.MinValue.
        /// </summary>
        [global::ProtoSharp.Core.Tag(1002)] public System.DateTime ExpirationPasswordDate;
    }

    /// <summary>
    /// Each field is an optional sub-request (base contract ID, symbol lookup, info, contract
    /// creation, continuous-contract rule); ContractResponse has a field for each, under different
    /// tag numbers.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ContractRequest {
        [global::ProtoSharp.Core.Tag(1)] public int BaseContractID;
        /// <summary>
        /// This sends the SymbolLookupCriteria directly, whereas the ContractMessage.SymbolLookup
        /// subtype wraps the same criteria in a Criteria field.
        /// </summary>
        [global::ProtoSharp.Core.Tag(2)] public global::TORLAFEN.Data.SymbolLookupCriteria SymbolLookup;
        [global::ProtoSharp.Core.Tag(3)] public TORLAFEN.Protocol.InfoRequest Info;
        [global::ProtoSharp.Core.Tag(4)] public TORLAFEN.Protocol.ContractMessage.CreateContractRequest CreateContract;
        [global::ProtoSharp.Core.Tag(5)] public TORLAFEN.Protocol.UpdateContinuousContractRuleRequest ContinuousContractRuleRequest;

    }

    /// <summary>
    /// Dummy is the only field, so the message conveys little beyond whether it is present and that
    /// flag.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OsmAlgoListRequest {
        [global::ProtoSharp.Core.Tag(1)] public bool Dummy;
    }

    /// <summary>
    /// Type chooses the kind of info wanted, ContractID the contract it concerns; InfoResponse
    /// returns the matching detail objects.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class InfoRequest {
        [global::ProtoSharp.Core.Tag(1)] public TORLAFEN.Protocol.InfoRequestType Type;
        [global::ProtoSharp.Core.Tag(2)] public int ContractID;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class InfoResponse {
        /// <summary>
        /// InfoResponse includes the original InfoRequest, so a reply states the Type and
        /// ContractID it answers next to the detail fields.
        /// </summary>
        [global::ProtoSharp.Core.Tag(1)] public TORLAFEN.Protocol.InfoRequest Request;
        [global::ProtoSharp.Core.Tag(2)] public global::TORLAFEN.Data.QuoteDetails QuoteDetails;
        [global::ProtoSharp.Core.Tag(3)] public global::TORLAFEN.Data.IndexInfo IndexInfo;
        [global::ProtoSharp.Core.Tag(4)] public TORLAFEN.Protocol.ProductCalendarInfo ProductCalendarInfo;
    }

    /// <summary>
    /// RequestID sits beside the rule and lets the derived response carry the same number.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class UpdateContinuousContractRuleRequest {
        [global::ProtoSharp.Core.Tag(1)] public int RequestID;
        [global::ProtoSharp.Core.Tag(2)] public TORLAFEN.Data.ContinuousContractRule Rule;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ProductCalendarInfo {
        [global::ProtoSharp.Core.Tag(1)] public int BaseContractID;
        [global::ProtoSharp.Core.Tag(2)] public System.Collections.Generic.List<global::TORLAFEN.Data.ContractMonth> ProductCalendar;
    }

    /// <summary>
    /// The response adds nothing and inherits RequestID at tag 1 and Rule at tag 2, so it has the
    /// request's layout.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class UpdateContinuousContractRuleResponse : UpdateContinuousContractRuleRequest {

    }
    

    /// <summary>
    /// Wraps one LoggedUserSessionCommand, the same type ClientRequest sends at tag 11.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ClientSyncRequest {
        [global::ProtoSharp.Core.Tag(1)] public TORLAFEN.Data.LoggedUserSessionCommand UserSessionCommand;
    }

    /// <summary>
    /// Tags run from 101, skipping 105; tags 999 and 1000 hold the two request markers.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ConfigData {
        [global::ProtoSharp.Core.Tag(101)] public System.Collections.Generic.List<global::TORLAFEN.Data.Category> Categories;
        [global::ProtoSharp.Core.Tag(102)] public System.Collections.Generic.List<global::TORLAFEN.Data.PitGroup> PitGroups;
        [global::ProtoSharp.Core.Tag(103)] public System.Collections.Generic.List<global::TORLAFEN.Data.Channel> Channels;
        [global::ProtoSharp.Core.Tag(104)] public System.Collections.Generic.List<global::TORLAFEN.Data.PitRoute> PitRoutes;
        [global::ProtoSharp.Core.Tag(106)] public System.Collections.Generic.List<global::TORLAFEN.Data.ContractFee> ContractFees;
        [global::ProtoSharp.Core.Tag(107)] public System.Collections.Generic.List<TORLAFEN.Data.Route> Routes;
        /// <summary>
        /// Here the algo list is a string. ClientRequest and ClientResponse carry it as a
        /// TORLAFEN.Data.OsmAlgoList object.
        /// </summary>
        [global::ProtoSharp.Core.Tag(108)] public string OsmAlgoList;
        [global::ProtoSharp.Core.Tag(109)] public System.Collections.Generic.List<TORLAFEN.Data.PriceRestraintRec> Restraints;
        /// <summary>
        /// The field named OsmAlgoRequest is typed OsmAlgoListRequest, the class with the Dummy
        /// flag, not the OsmAlgoRequest class declared below.
        /// </summary>
        [global::ProtoSharp.Core.Tag(999)] public OsmAlgoListRequest OsmAlgoRequest;
        /// <summary>
        /// RestraintRequest has no fields, so this tag can only signal by being present or null.
        /// </summary>
        [global::ProtoSharp.Core.Tag(1000)] public RestraintRequest RestraintRequest;
    }

    /// <summary>
    /// A class with no members; an instance carries nothing beyond its presence.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RestraintRequest {
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OsmAlgoRequest {
        
    }
    
    /// <summary>
    /// A base type whose nested subclasses each carry a SubtypeTag number from 1 to 7, so one
    /// ContractMessage reference can hold any of them.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ContractMessage {

        /// <summary>
        /// Bulk contract reference data with tags from 101, skipping 106, together with the highest
        /// contract and base-contract IDs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), global::ProtoSharp.Core.SubtypeTag(1)]
        public class ContractData : TORLAFEN.Protocol.ContractMessage {
            [global::ProtoSharp.Core.Tag(101)] public System.Collections.Generic.List<global::TORLAFEN.Data.Exchange> Exchanges;
            [global::ProtoSharp.Core.Tag(102)] public System.Collections.Generic.List<global::TORLAFEN.Data.Currency> Currencies;
            [global::ProtoSharp.Core.Tag(103)] public System.Collections.Generic.List<global::TORLAFEN.Data.BaseContract> BaseContracts;
            [global::ProtoSharp.Core.Tag(104)] public System.Collections.Generic.List<global::TORLAFEN.Data.Contract> Contracts;
            [global::ProtoSharp.Core.Tag(105)] public System.Collections.Generic.List<global::TORLAFEN.Data.ContractGroup> ContractGroups;
            [global::ProtoSharp.Core.Tag(107)] public System.Collections.Generic.List<global::TORLAFEN.Data.ClearingHouse> ClearingHouses;
            /// <summary>
            /// MaxContractID and MaxBaseContractID are plain ints, so they read 0 when not sent.
            /// </summary>
            [global::ProtoSharp.Core.Tag(108)] public int MaxContractID;
            [global::ProtoSharp.Core.Tag(109)] public int MaxBaseContractID;
            [global::ProtoSharp.Core.Tag(110)] public TORLAFEN.Protocol.ProviderContractMapping ProviderMapping;
            [global::ProtoSharp.Core.Tag(111)] public System.Collections.Generic.List<global::TORLAFEN.Data.BaseContractExtendedParameter> ExtendedParameters;
            [global::ProtoSharp.Core.Tag(112)] public System.Collections.Generic.List<global::TORLAFEN.Data.ContinuousContractRule> ContinuousContractRules;
            [global::ProtoSharp.Core.Tag(113)] public List<ContractMonth> ProductCalendars;
        }

        /// <summary>
        /// ValidateCustomCompound (subtype 2) and AcceptedCustomCompound (subtype 3) both put a
        /// compound Contract at tag 1; only the accepted form adds IsCompoundValid.
        /// </summary>
        [global::ProtoSharp.Core.SubtypeTag(2), EditorBrowsable(EditorBrowsableState.Never)]
        public class ValidateCustomCompound: TORLAFEN.Protocol.ContractMessage {
            [global::ProtoSharp.Core.Tag(1)]
            public global::TORLAFEN.Data.Contract CustomCompound;
            
        }
        
        
        [global::ProtoSharp.Core.SubtypeTag(3), EditorBrowsable(EditorBrowsableState.Never)]
        public class AcceptedCustomCompound: TORLAFEN.Protocol.ContractMessage {
            [global::ProtoSharp.Core.Tag(1)]
            public global::TORLAFEN.Data.Contract CustomCompound;
            /// <summary>
            /// Nullable, so the accepted message can leave the verdict out entirely (null) instead
            /// of reporting false.
            /// </summary>
            [global::ProtoSharp.Core.Tag(2)]
            public bool? IsCompoundValid;

        }

        /// <summary>
        /// RequestID at tag 1 goes with the Contract to create; the response subtype below inherits
        /// both.
        /// </summary>
        [global::ProtoSharp.Core.SubtypeTag(4), EditorBrowsable(EditorBrowsableState.Never)]
        public class CreateContractRequest: TORLAFEN.Protocol.ContractMessage {
            [global::ProtoSharp.Core.Tag(1)]
            public int RequestID;
            [global::ProtoSharp.Core.Tag(2)]
            public global::TORLAFEN.Data.Contract Contract;
        }
        
        /// <summary>
        /// Derives from CreateContractRequest and adds no fields, so it has the same RequestID and
        /// Contract layout but its own subtype number 5.
        /// </summary>
        [global::ProtoSharp.Core.SubtypeTag(5), EditorBrowsable(EditorBrowsableState.Never)]
        public class CreateContractResponse: TORLAFEN.Protocol.ContractMessage.CreateContractRequest {
            
        }

        

        /// <summary>
        /// Subtype 6 wraps the lookup criteria; subtype 7 returns them with the contracts and base
        /// contracts found.
        /// </summary>
        [global::ProtoSharp.Core.SubtypeTag(6), EditorBrowsable(EditorBrowsableState.Never)]
        public class SymbolLookup : TORLAFEN.Protocol.ContractMessage {
            [global::ProtoSharp.Core.Tag(1)]
            public global::TORLAFEN.Data.SymbolLookupCriteria Criteria;
        }

        [global::ProtoSharp.Core.SubtypeTag(7), EditorBrowsable(EditorBrowsableState.Never)]
        public class SymbolLookupResponse : TORLAFEN.Protocol.ContractMessage {
            [global::ProtoSharp.Core.Tag(1)]
            public global::TORLAFEN.Data.SymbolLookupCriteria Request;
            [global::ProtoSharp.Core.Tag(2)] 
            public System.Collections.Generic.List<global::TORLAFEN.Data.Contract> Contracts;
            [global::ProtoSharp.Core.Tag(3)] 
            public System.Collections.Generic.List<global::TORLAFEN.Data.BaseContract> BaseContracts;
        }

    }

    /// <summary>
    /// Wraps a list of ProviderContractMap entries under tag 1.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ProviderContractMapping {
        /// <summary>
        /// Initialized to an empty list, so a new mapping has Items.Count 0 instead of the null
        /// that the other list fields start with.
        /// </summary>
        [global::ProtoSharp.Core.Tag(1)]
        public System.Collections.Generic.List<global::TORLAFEN.Data.ProviderContractMap> Items = new System.Collections.Generic.List<TORLAFEN.Data.ProviderContractMap>();
    }

    /// <summary>
    /// Single ChatMessage and NewsMessage sit at tags 1 and 2, lists of each at 101 and 102.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class MessageRequest {
        [global::ProtoSharp.Core.Tag(1)] public global::TORLAFEN.Data.ChatMessage ChatMessage;
        [global::ProtoSharp.Core.Tag(2)] public global::TORLAFEN.Data.NewsMessage NewsMessage;
        [global::ProtoSharp.Core.Tag(101)] public System.Collections.Generic.List<global::TORLAFEN.Data.ChatMessage> ChatMessages;
        [global::ProtoSharp.Core.Tag(102)] public System.Collections.Generic.List<global::TORLAFEN.Data.NewsMessage> NewsMessages;
        /// <summary>
        /// Declared before tags 103 and 104; the Tag number, not the order of declaration, sets
        /// each field's identity.
        /// </summary>
        [global::ProtoSharp.Core.Tag(110)] public global::TORLAFEN.Data.Dashboard Dashboard;
        [global::ProtoSharp.Core.Tag(103)] public ExchangeInterface ExchangeInterface;
        [global::ProtoSharp.Core.Tag(104)] public ExchangeNotification ExchangeNotification;
    }
}
