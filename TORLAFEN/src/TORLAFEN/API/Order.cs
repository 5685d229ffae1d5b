/*
 * Represents an order as API callers see it: identity fields that only this assembly sets, plus
 * fill, state, version and command lists created once in the constructor. Most trading values
 * (ticket number, quantity, type, prices, flags, session, extended data) come from the current
 * entry of the version list. When no version exists they fall back to 0, Undefined, None or null,
 * and CurrentState falls back the same way through the state list. ABChildren and
 * PostAllocationInstructions are built on first read when the account allows them. Clone copies
 * the identity fields into a new order with the same ID, and Serialize converts the order into the
 * data-layer order.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using TORLAFEN.API.Strategies;
using TORLAFEN.API.OSM;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
   [ClassInterface(ClassInterfaceType.AutoDual)]
   public class Order : IDObject
   {
      readonly FillList _fills;
      readonly StateList _states;
      readonly VersionList _versions;
      readonly CommandList _commands;
      Route _route;
      OrderList _abChildren;

      PostAllocationInstructions _postAllocationInstructions;

      /// <summary>
      /// Numeric IDs stored alongside the object references; the Route setter keeps RouteID in step
      /// with Route.
      /// </summary>
      internal int UserID;
      internal int AccountID;
      internal int PitGroupID;
      internal int RouteID;

      Account _account;
      OrderSide _side;
      Contract _contract;
      DateTime _timestamp;
      string _comments;
      Trader _trader;
      PitGroup _group;
      Order _abParent;

      CustomCompound _customCompound;
      DealQuote _dealQuote;
      AllocationBlock _allocationBlock;
      bool _readOnly;
      Strategies.ServerStrategy _serverStrategy;

      public Account Account
      {
         get { return _account; }
         internal set { _account = value; }
      }

      public OrderSide Side
      {
         get { return _side; }
         internal set { _side = value; }
      }

      public bool IsBuySide
      {
         get { return Tools.IsBuySide(Side); }
      }

      public Contract Contract
      {
         get { return _contract; }
         internal set { _contract = value; }
      }

      public DateTime Timestamp
      {
         get { return _timestamp; }
         internal set { _timestamp = value; }
      }

      public string Comments
      {
         get { return _comments; }
         internal set { _comments = value; }
      }

      public Trader Trader
      {
         get { return _trader; }
         internal set { _trader = value; }
      }

      public PitGroup Group
      {
         get { return _group; }
         internal set { _group = value; }
      }

      public OrderList ABChildren
      {
         get
         {
            // Created on first read, and only for wash accounts or accounts with some
            // post-allocation permission; for any other account this returns null. Account must be
            // set before this is read.
            if (_abChildren == null && (Account.Type == AccountType.Wash || Account.PostAllocationPermission != PostAllocationPermission.None))
            {
               _abChildren = new OrderList();
            }

            return _abChildren;
         }
      }

      public Order ABParent
      {
         get { return _abParent; }
         internal set { _abParent = value; }
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      public Route Route
      {
         get { return _route; }
         internal set
         {
            _route = value;

            // Assigning null leaves the reference null but records the default route's ID, so
            // RouteID still holds a usable ID.
            RouteID = value != null ? value.ID : Route.Default.ID;
         }
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      public CustomCompound CustomCompound
      {
         get { return _customCompound; }
         internal set { _customCompound = value; }
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      public DealQuote DealQuote
      {
         get { return _dealQuote; }
         internal set { _dealQuote = value; }
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      public TradingSession TradingSession
      {
         get { return _versions.Current != null ? _versions.Current.TradingSession : TradingSession.Default; }
      }

      public AllocationBlock AllocationBlock
      {
         get { return _allocationBlock; }
         internal set { _allocationBlock = value; }
      }

      public bool ReadOnly
      {
         get { return _readOnly; }
         internal set { _readOnly = value; }
      }

      public OrderState CurrentState
      {
         get { var state = _states.Current; return state != null ? state.OrderState : OrderState.Undefined; }
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      public Strategies.ServerStrategy ServerStrategy
      {
         get { return _serverStrategy; }
         internal set { _serverStrategy = value; }
      }

      public Order OsmRoot
      {
         get { return _versions.Current != null ? _versions.Current.OsmRoot : null; }
      }

      public ExtendedData ExtData
      {
         get { return _versions.Current != null ? _versions.Current.ExtData : null; }
      }

      public bool IsOsmRoot
      {
         // These type tests check the current version's extended data, so each of them is false
         // when there is no version, because ExtData is then null.
         get { return ExtData is RootOrder; }
      }

      public bool IsOsmChild
      {
         get { return ExtData is ChildOrder; }
      }

      public bool IsIceberg
      {
         get { return ExtData is IcebergData; }
      }

      public bool IsTrailingStop
      {
         get { return ExtData is TrailingStopData; }
      }

      public bool IsVolumeBasedStop
      {
         get { return ExtData is VolumeBasedStopData; }
      }

      /// <summary>
      /// The ticket number is the current version's ID, not this object's own ID, and it stays 0
      /// until a version exists.
      /// </summary>
      public int TicketNumber
      {
         get { return _versions.Current != null ? _versions.Current.ID : 0; }
      }

      public int Quantity
      {
         get { return _versions.Current != null ? _versions.Current.Quantity : 0; }
      }

      public OrderType Type
      {
         get { return _versions.Current != null ? _versions.Current.Type : OrderType.UnDefined; }
      }

      public double Price
      {
         get { return _versions.Current != null ? _versions.Current.Price : 0.0; }
      }

      public double Price2
      {
         get { return _versions.Current != null ? _versions.Current.Price2 : 0.0; }
      }

      public OrderFlags Flags
      {
         get { return _versions.Current != null ? _versions.Current.Flags : OrderFlags.None; }
      }

      public string TypePriceString
      {
         get { return _versions.Current != null ? _versions.Current.GetTypePriceString() : string.Empty; }
      }

      public PostAllocationInstructions PostAllocationInstructions
      {
         get
         {
            // Built only when an account is set, that account has some post-allocation permission,
            // and the order is not already in an allocation block; otherwise this returns whatever
            // the internal setter last assigned, possibly null.
            if (_postAllocationInstructions == null && Account != null && Account.PostAllocationPermission != PostAllocationPermission.None &&
                AllocationBlock == null)
            {
               _postAllocationInstructions = new PostAllocationInstructions(this);
            }

            return _postAllocationInstructions;
         }
         internal set { _postAllocationInstructions = value; }
      }

      public FillList Fills
      {
         get { return _fills; }
      }

      public StateList States
      {
         get { return _states; }
      }

      public VersionList Versions
      {
         get { return _versions; }
      }

      public CommandList Commands
      {
         get { return _commands; }
      }

      /// <summary>
      /// The four history lists are created here and never replaced, so callers can hold on to
      /// them.
      /// </summary>
      internal Order(int id) : base(id)
      {
         _fills = new FillList();
         _states = new StateList();
         _versions = new VersionList();
         _commands = new CommandList();
      }

      internal Order Clone()
      {
         // The clone keeps the same ID but starts with empty fill, state, version and command
         // lists. Trader, group, the parent and link references, ReadOnly, the server strategy,
         // the allocation instructions and UserID are not copied.
         var o = new Order(ID) {Account = Account, AllocationBlock = AllocationBlock};
         o.Side = Side;
         o.Contract = Contract;
         o.Timestamp = Timestamp;
         o.Comments = Comments;
         // The Route setter overwrites RouteID, so the explicit copy on the next line restores the
         // source's RouteID exactly, even when Route is null.
         o.Route = Route;
         o.RouteID = RouteID;
         if (CustomCompound != null)
         {
            // The compound is cloned and a contract is rebuilt from the copy, replacing the
            // contract copied above.
            o.CustomCompound = CustomCompound.Clone();
            o.Contract = o.CustomCompound.ToContract();
         }
         o.DealQuote = DealQuote;
         return o;
      }

      internal TORLAFEN.Data.Order Serialize()
      {
         // Both checks come first because the ID and Pit reads below dereference the contract and
         // the account.
         if (Contract == null)
            throw new InvalidOperationException("Contract cannot be null");
         if (Account == null)
            throw new InvalidOperationException("Account cannot be null");

         var o = new TORLAFEN.Data.Order();
         o.ID = ID;
         o.AccountID = Account.ID;
         // A side that Tools.IsShortSide reports as short is sent as a plain side plus the Short
         // flag: BuyToCover becomes Buy, and any other short side becomes Sell.
         o.Short = Tools.IsShortSide(Side);
         if (o.Short)
         {
            o.Side = Side == OrderSide.BuyToCover ? OrderSide.Buy : OrderSide.Sell;
         }
         else
         {
            o.Side = Side;
         }
         o.ContractID = Contract.ID;
         o.Timestamp = Timestamp;
         o.Comments = Tools.StrLimit(Comments, 256);
         o.Pit = Contract.Pit;

         // With no route, RouteID on the data order is left unassigned, unlike the RouteID field
         // on this object.
         if (Route != null)
         {
            o.RouteID = Route.ID;
         }
         if (CustomCompound != null)
         {
            o.CustomCompound = CustomCompound.Serialize();
         }
         if (DealQuote != null)
         {
            o.DealQuote = DealQuote.Serialize();
         }
         return o;
      }

      public override string ToString()
      {
         // With no current version, quantity and price fall back like the other version-based properties.
         Version v = _versions.Current;
         string str = string.Format("{0} {1} {2} {3}", 
            Contract != null ? Strings.FormatSide(Contract, Side) : Side.ToString(), 
            Strings.FormatQuantity(Contract, v != null ? v.Quantity : 0), 
            Contract,
            v != null ? v.GetTypePriceString() : string.Empty);
         return str;
      }

      public bool IsMarketOrder
      {
         // An order type that takes no prices counts as a market order.
         get { return OrderDraft.GetPriceCount(Type) == 0; }
      }

      public bool IsFinalState
      {
         // Completed, Rejected and Cancelled end the order; any other state, including Undefined,
         // counts as live.
         get { return (CurrentState == OrderState.Completed || CurrentState == OrderState.Rejected || CurrentState == OrderState.Cancelled); }
      }

      public bool IsFilled
      {
         // Compares the current version's quantity with the fill total. With no version the
         // quantity is 0, so the order reads as filled whenever the fill total is also 0.
         get { return Quantity == Fills.TotalQuantity; }
      }

      Order _parent;

      public Order Parent
      {
         get { return _parent; }
         internal set { _parent = value; }
      }

      Order _linked;

      public Order Linked
      {
         get { return _linked; }
         internal set { _linked = value; }
      }

      Order _oco;

      public Order OCO
      {
         get { return _oco; }
         internal set { _oco = value; }
      }
   }

   [ClassInterface(ClassInterfaceType.AutoDual)]
   public class OrderList : IDList<Order>
   {
      internal void ChangeOrderID(Order order, int newID)
      {
         // Remove takes the ID, so the order must be removed under its old ID before the ID
         // changes and then added again under the new one.
         Remove(order.ID);
         order.ID = newID;
         Add(order);
      }
   }
}
