using System.Collections.Generic;
using System.Threading;
using System.Linq;

namespace LanvoVan.JALVOZO.Tradebook
{
  /// <summary>
  /// This is a collection of all the order and fill updates for a given order.
  /// </summary>
  public class Trade
  {
    #region Public Properties

    /// <summary>
    /// Gets the fill state.
    /// </summary>
    /// <value>A <see cref="TradeState"/>.</value>
    public TradeState State
    {
      // Unknown until an order has been attached, for example for a trade created from a fill
      // alone.
      get { return (m_currentOrder != null) ? m_currentOrder.TradeState : TradeState.Unknown; }
    }

    /// <summary>
    /// Gets the average fill price.
    /// </summary>
    /// <value>
    /// A <see cref="double"/> that contains the average fill price.
    /// </value>
    public double AverageFillPrice
    {
      // Volume-weighted price: fills of 2 at 100 and 3 at 110 give (200 + 330) / 5 = 106. Returns
      // 0 when there is no quantity rather than dividing by zero.
      get
      {
        double avgFillPrice = 0.0;
        if (m_totalPrice != 0 && m_totalFilledQuantity != 0)
        {
          avgFillPrice = m_totalPrice / m_totalFilledQuantity;
        }
        return avgFillPrice;
      }
    }

    /// <summary>
    /// Gets the total filled quantity.
    /// </summary>
    /// <remarks>
    /// Amended fills which decrease the quantity aren't exposed in the collection,
    /// but do cause the total filled quantity to be reduced.
    /// </remarks>
    /// <value>Quantity as an <see cref="int"/> object</value>
    public int TotalFilledQuantity
    {
      get { return m_totalFilledQuantity; }
    }

    /// <summary>
    /// Gets the last filled quantity.
    /// </summary>
    /// <value>Quantity as an <see cref="int"/> object</value>
    public int LastFilledQuantity
    {
      get { return m_lastFilledQty; }
    }

    /// <summary>
    /// Gets the total cost.
    /// </summary>
    /// <value>
    /// A <see cref="double"/> that contains the total cost.
    /// </value>
    public double TotalCost
    {
      get { return m_totalCost; }
    }

    /// <summary>
    /// Gets the order object for this trade.
    /// </summary>
    /// <value>
    /// An <see cref="Order"/> object.
    /// </value>
    public Order CurrentOrder
    {
      get { return m_currentOrder; }
    }

    /// <summary>
    /// List of fill objects for this trade.
    /// </summary>
    public System.Collections.Generic.IList<Fill> Fills
    {
      // Returns a copy taken under the fills lock, so callers can enumerate it while fills keep
      // changing.
      get
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(m_fillsLock, ref lockTaken);
          IList<Fill> fills = new List<Fill>(this.m_fills.Values.ToList());
          return fills;
        }
        finally
        {
          if (lockTaken)
          {
            Monitor.Exit(m_fillsLock);
          }
        }
      }
    }

    internal bool InCancelReplace
    {
      get { return m_inCancelReplace; }
      set { m_inCancelReplace = value; }
    }

    internal bool Arrived
    {
      get { return m_arrived; }
    }

    #endregion

    #region Private Properties

    private Dictionary<string, Fill> m_fills = new Dictionary<string, Fill>();
    private object m_fillsLock = new object();

    private System.Collections.Generic.List<Trade> m_childrenTrades = new System.Collections.Generic.List<Trade>();
    private object m_childrenTradesLock = new object();

    #endregion

    #region Constructors

    internal Trade(Order order)
    {
      m_currentOrder = order;
      m_arrived = true;
    }

    //We can not do much when we only have a fill but not the order yet. 
    //We will have all of the information to complete the Trade when we get the order.
    internal Trade(string siteOrderKey)
    {
      m_currentOrder = null;
      m_arrived = false;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Set the order and sets arrived.
    /// </summary>
    /// <param name="order"></param>
    internal void OrderArrived(Order order)
    {
      bool lockTaken = false;
      try
      {
        Monitor.Enter(m_fillsLock, ref lockTaken);
        m_arrived = true;
        m_currentOrder = order;
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(m_fillsLock);
        }
      }
    }

    internal void OrderUpdated(Order order)
    {
      bool lockTaken = false;
      try
      {
        Monitor.Enter(m_fillsLock, ref lockTaken);
        m_currentOrder = order;
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(m_fillsLock);
        }
      }
    }

    internal void OrderDeleted(Order order, bool inCancelReplace)
    {
      bool lockTaken = false;
      try
      {
        Monitor.Enter(m_fillsLock, ref lockTaken);
        if (inCancelReplace)
        {
          m_inCancelReplace = true;
        }
        m_currentOrder = order;
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(m_fillsLock);
        }
      }
    }

    internal void OrderFilled(Order order, Fill fill)
    {
      bool lockTaken = false;
      try
      {
        Monitor.Enter(m_fillsLock, ref lockTaken);
        m_currentOrder = order;

        // A fill with an existing FillKey replaces the stored entry but is still added to the
        // totals again.
        m_fills[fill.FillKey] = fill;

        // Each fill adds price times quantity, so the totals stay consistent with
        // AverageFillPrice.
        m_lastFilledQty = fill.Quantity.ToInt();
        m_totalFilledQuantity += fill.Quantity.ToInt();
        m_totalCost += fill.MatchPrice.ToDouble() * fill.Quantity.ToInt();
        m_totalPrice += fill.MatchPrice.ToDouble() * fill.Quantity.ToInt();
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(m_fillsLock);
        }
      }
    }

    internal void RemoveChild(Trade trade)
    {
      bool lockTaken = false;
      try
      {
        Monitor.Enter(m_childrenTradesLock, ref lockTaken);
        m_childrenTrades.Remove(trade);
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(m_childrenTradesLock);
        }
      }
    }

    internal void AddChild(Trade trade)
    {
      bool lockTaken = false;
      try
      {
        Monitor.Enter(m_childrenTradesLock, ref lockTaken);
        m_childrenTrades.Add(trade);
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(m_childrenTradesLock);
        }
      }
    }

    internal void FillAdded(Fill fill)
    {
      bool lockTaken = false;
      try
      {
        Monitor.Enter(m_fillsLock, ref lockTaken);
        m_fills[fill.FillKey] = fill;

        m_lastFilledQty = fill.Quantity.ToInt();
        m_totalFilledQuantity += fill.Quantity.ToInt();
        m_totalCost += fill.MatchPrice.ToDouble() * fill.Quantity.ToInt();
        m_totalPrice += fill.MatchPrice.ToDouble() * fill.Quantity.ToInt();
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(m_fillsLock);
        }
      }
    }

    internal void FillDeleted(Fill fill)
    {
      bool lockTaken = false;
      try
      {
        Monitor.Enter(m_fillsLock, ref lockTaken);
        // Unknown fill keys are ignored so totals are not reduced for fills never counted. The
        // amounts removed come from the given fill, not from the stored one.
        if (m_fills.ContainsKey(fill.FillKey))
        {
          m_totalFilledQuantity -= fill.Quantity.ToInt();
          m_totalCost -= fill.MatchPrice.ToDouble() * fill.Quantity.ToInt();
          m_totalPrice -= fill.MatchPrice.ToDouble() * fill.Quantity.ToInt();
          this.m_fills.Remove(fill.FillKey);
        }
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(m_fillsLock);
        }
      }
    }

    /// <summary>
    /// Backs out the old fill's quantity and value and adds the new ones. For example, old 5 at 100
    /// amended to 3 at 101 changes the quantity by -2 and the value by -500 + 303.
    /// </summary>
    internal void FillAmended(Fill newFill, Fill oldFill)
    {
      bool lockTaken = false;
      try
      {
        Monitor.Enter(m_fillsLock, ref lockTaken);
        m_fills[newFill.FillKey] = newFill;
        //This is some info we would like to keep in the trade
        m_lastFilledQty = newFill.Quantity.ToInt();
        m_totalFilledQuantity -= oldFill.Quantity.ToInt();
        m_totalFilledQuantity += newFill.Quantity.ToInt();
        m_totalCost -= oldFill.MatchPrice.ToDouble() * oldFill.Quantity.ToInt();
        m_totalCost += newFill.MatchPrice.ToDouble() * newFill.Quantity.ToInt();
        m_totalPrice -= oldFill.MatchPrice.ToDouble() * oldFill.Quantity.ToInt();
        m_totalPrice += newFill.MatchPrice.ToDouble() * newFill.Quantity.ToInt();
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(m_fillsLock);
        }
      }
    }
    #endregion

    #region Data Attributes
    private int m_totalFilledQuantity = 0;
    private Order m_currentOrder;
    private int m_lastFilledQty = 0;
    private double m_totalCost = 0;
    private double m_totalPrice = 0;
    private bool m_arrived = false;
    private bool m_inCancelReplace = false;
    #endregion

    #region Public Properties
    /// <summary>
    /// Returns a snapshot copied under the children lock.
    /// </summary>
    public IList<Trade> ChildTrades
    {
      get
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(m_childrenTradesLock, ref lockTaken);
          IList<Trade> tradesList = new List<Trade>(this.m_childrenTrades);
          return tradesList;
        }
        finally
        {
          if (lockTaken)
          {
            Monitor.Exit(m_childrenTradesLock);
          }
        }
      }
    }
    #endregion
  }
}
