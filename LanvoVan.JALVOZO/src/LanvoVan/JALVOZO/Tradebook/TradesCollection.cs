using System;
using System.Collections.Generic;
using System.Linq;
using LanvoVan.JALVOZO.Autospreader;
namespace LanvoVan.JALVOZO.Tradebook
{
  /// <summary>
  /// Manages all the trades in the tradebook. Trades received from positions message are merged in this collection with their orders.<br/>
  /// 1)A trade counterpart comes first then the order part.<br/>
  /// 2)Multiple trade counterparts can be sent from the server with the same MsgSeqNum when querying new tradebook, in this case
  /// we would not send OrderArrived. We will wait for the hscb order snapshot to arrive and then append that order information to the trade.<BR/>
  /// </summary>
  internal class TradesCollection
  {
    internal TradesCollection()
    {
    }

    /// <summary>
    /// This dictionary maintains a mapping of siteOrderKey to the trade with that site order key. A collection is
    /// maintained so that the order and trade can be in different messages (update in order, position order and positions).
    /// </summary>
    private Dictionary<string, Trade> m_allTrades = new Dictionary<string, Trade>();

    /// <summary>
    /// Locally used to sync the add & remove of trades
    /// </summary>
    private Object m_lock = new Object();

    /// <summary>
    /// Non-child orders are never child trades. Child orders outside the Order category are
    /// accepted; children in the Order category must be autospreader legs of type Order, Opposite
    /// or OppositeImpliedOut.
    /// </summary>
    internal bool IsValidChild(Order order)
    {
      if (order.IsChild)
      {
        if (order.Category == OrderCategory.Order) // then we are not interested in Allocation, Mass Status, and Synthetic order categories
        {
          //We only need these orders in Child Trades
          var legOrder = order as AutospreaderLegOrder;
          if (legOrder == null)
          {
            return false;
          }
          if (legOrder.LegType == AutospreaderLegType.Order ||
            legOrder.LegType == AutospreaderLegType.Opposite ||
            legOrder.LegType == AutospreaderLegType.OppositeImpliedOut)
          {
            return true;
          }
          return false;
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// The parent trade is keyed by the synthetic order key; if no parent exists yet, a placeholder
    /// with Arrived false is created so it stays hidden until its order arrives.
    /// </summary>
    internal void ProcessAddChildOrder(Trade childTrade)
    {
      Trade trade = null;

      // Re-entered from OrderAdded while m_lock is already held; Monitor locks are reentrant.
      lock (m_lock)
      {
        if (!m_allTrades.TryGetValue(childTrade.CurrentOrder.SyntheticOrderKey, out trade))
        {
          trade = new Trade(childTrade.CurrentOrder.SyntheticOrderKey);
          m_allTrades[childTrade.CurrentOrder.SyntheticOrderKey] = trade;
        }

        trade.AddChild(childTrade);
      }
    }

    internal void OrderAdded(Order order)
    {
      Trade trade = null;

      lock (m_lock)
      {
        if (m_allTrades.TryGetValue(order.SiteOrderKey, out trade))
        {
          // A trade built from a fill alone gets its order here; for a trade that already arrived,
          // the order is not replaced.
          if (!trade.Arrived)
          {
            trade.OrderArrived(order);
          }

          //The cancel replace is finished once the next order in the cancel replace chain is added.
          if(order.InCancelReplace) 
          {
            trade.InCancelReplace = false;
          }
        }
        else
        {
          trade = new Trade(order);
          m_allTrades[order.SiteOrderKey] = trade;
        }

        // Add as a child if it has a parent
        //The default filter ensures that children orders and uncompleted synthetics are not here but just to be safe we make sure they can be a child trade.
        if (IsValidChild(order))
        {
          ProcessAddChildOrder(trade);
        }
      }
    }

    internal void OrderUpdated(Order order)
    {
      Trade trade = null;

      lock (m_lock)
      {
        if (m_allTrades.TryGetValue(order.SiteOrderKey, out trade))
        {
          trade.OrderUpdated(order);
        }
      }
    }

    internal void OrderDeleted(Order order, bool inCancelReplace)
    {
      Trade trade = null;

      lock (m_lock)
      {
        if (m_allTrades.TryGetValue(order.SiteOrderKey, out trade))
        {
          trade.OrderDeleted(order, inCancelReplace);
        }
      }
    }

    internal void OrderFilled(Order order, Fill fill)
    {
      Trade trade = null;

      lock (m_lock)
      {
        if (m_allTrades.TryGetValue(order.SiteOrderKey, out trade))
        {
          trade.OrderFilled(order, fill);
        }
      }
    }

    internal void FillDeleted(Fill fill)
    {
      Trade trade = null;

      lock (m_lock)
      {
        if (m_allTrades.TryGetValue(fill.SiteOrderKey, out trade))
        {
          trade.FillDeleted(fill);
        }
      }
    }

    /// <summary>
    /// Drops finished (Complete or Dead) trades so the rollover fill starts a fresh trade under the
    /// same site order key; live trades are kept.
    /// </summary>
    internal void Rollover(Fill fill)
    {
      Trade trade = null;

      lock (m_lock)
      {
        var soKey = fill.SiteOrderKey;
        if (m_allTrades.TryGetValue(soKey, out trade))
        {
          if (trade.State == TradeState.FullyFilled || trade.State == TradeState.Dead)
          {
            //The rollover fill will re-add it, if this was intentional.
            m_allTrades.Remove(soKey);
          }
        }
      }
    }

    /// <summary>
    /// A fill for an unknown key creates a trade with Arrived false; GetTrade and GetTrades hide it
    /// until the order is added.
    /// </summary>
    internal void FillAdded(Fill fill)
    {
      Trade trade = null;

      lock (m_lock)
      {
        var soKey = fill.SiteOrderKey;
        if (m_allTrades.TryGetValue(soKey, out trade))
        {
          trade.FillAdded(fill);
        }
        else
        {
          //There is no order.
          trade = new Trade(soKey);
          trade.FillAdded(fill);
          m_allTrades[soKey] = trade;
        }
      }
    }
    
    internal void FillAmended(Fill newFill, Fill oldFill)
    {
      Trade trade = null;

      lock (m_lock)
      {
        if (m_allTrades.TryGetValue(newFill.SiteOrderKey, out trade))
        {
          trade.FillAmended(newFill, oldFill);
        }
      }
    }

    internal void Clear()
    {
      lock (m_lock)
      {
        m_allTrades.Clear();
      }
    }

    /// <summary>
    /// Returns null for a missing key as well as for a trade whose order has not arrived.
    /// </summary>
    internal Trade GetTrade(string siteOrderKey)
    {
      lock (m_lock)
      {
        Trade trade = null;
        if (m_allTrades.TryGetValue(siteOrderKey, out trade))
        {
          if (trade.Arrived)
          {
            return trade;
          }
        }
        return null;
      }
    }

    /// <summary>
    /// Returns a snapshot holding only arrived trades; later changes to the collection do not
    /// affect it.
    /// </summary>
    internal IDictionary<string, Trade> GetTrades()
    {
      lock (m_lock)
      {
        var temp = new Dictionary<string, Trade>();
        foreach (var e in m_allTrades)
        {
          if (e.Value.Arrived)
          {
            temp.Add(e.Key, e.Value);
          }
        }

        IDictionary<string, Trade> result = new Dictionary<string, Trade>(temp);
        return result;
      }
    }
  }

  /// <summary>
  /// A <see cref="TradeSubscriptionFilter"/> that matches a site order key.
  /// </summary>
  public class TradeSubscriptionSiteOrderKeyFilter : TradeSubscriptionFilter
  {

    /// <summary>
    /// Constructs an instance.
    /// </summary>
    /// <param name="siteOrderKey">The site order key to match.</param>
    /// <param name="negates">Specifies whether to match site order keys that match or site order keys that do not match.</param>
    /// <param name="name">The name of the filter.</param>
    public TradeSubscriptionSiteOrderKeyFilter(
      string siteOrderKey,
      bool negates,
      string name)
      : base(negates, name)
    {
      m_siteOrderKey = siteOrderKey;
    }

    /// <summary>
    /// Gets the <see cref="m_siteOrderKey"/> that to match.
    /// </summary>
    public string SiteOrderKey
    {
      get
      {
        return this.m_siteOrderKey;
      }
    }

    /// <summary>
    /// Overrides the <see cref="TradeSubscriptionFilter.IsEqual"/>.
    /// </summary>
    /// <param name="filter">The <see cref="TradeSubscriptionFilter"/> to compare.</param>
    /// <returns>Returns whether the filters are equal or not.</returns>
    public override bool IsEqual(TradeSubscriptionFilter filter)
    {
      TradeSubscriptionSiteOrderKeyFilter rhsFilter = filter as TradeSubscriptionSiteOrderKeyFilter;
      return rhsFilter != null && this.SiteOrderKey == rhsFilter.SiteOrderKey;
    }

    /// <summary>
    /// Overrides the <see cref="TradeSubscriptionFilter.GetHashCode"/>.
    /// </summary>
    /// <returns>Returns the hash code.</returns>
    public override int GetHashCode()
    {
      // A null key falls back to the base hash, matching IsEqual, where two null keys compare
      // equal.
      if (this.SiteOrderKey != null)
      {
        return this.SiteOrderKey.GetHashCode() ^ base.GetHashCode();
      }
      return base.GetHashCode();
    }

    /// <summary>
    /// Checks to see if the given order matches the filter.
    /// </summary>
    /// <param name="order">The order.</param>
    /// <returns>Returns whether the given order matches the filter or not.</returns>
    public override bool IsMatch(Order order)
    {
      return this.m_siteOrderKey == order.SiteOrderKey;
    }

    /// <summary>
    /// Checks to see if the given fill matches the filter.
    /// </summary>
    /// <param name="fill">The fill.</param>
    /// <returns>Returns whether the given fill matches the filter or not.</returns>
    public override bool IsMatch(Fill fill)
    {
      return this.m_siteOrderKey == fill.SiteOrderKey;
    }

    public override TradeSubscriptionFilter Clone()
    {
      TradeSubscriptionSiteOrderKeyFilter copy = new TradeSubscriptionSiteOrderKeyFilter(this.SiteOrderKey, this.Negates, this.Name);
      return copy;
    }

    private string m_siteOrderKey
    {
      get;
      set;
    }
  }
}
