/*
 * Holds the options of a price subscription: the PriceData type, the implied-prices flag and the
 * internal Merging flag. Only a real change to one of them is reported, through the Updated
 * delegate. PriceSubscription stores a clone and hooks Updated to reapply its settings. Equality,
 * both operators and the hash use all three fields.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PriceSubscriptionSettings : IEquatable<PriceSubscriptionSettings>, ICloneable
    {
        /// <summary>
        /// This is a plain delegate field, not an event, so internal code can invoke it directly;
        /// it stays null until something subscribes.
        /// </summary>
        internal EventHandler Updated;
        private PriceSubscriptionType m_PriceData;
        private bool m_DeliverTTCalculatedImpliedPrices;
        private bool m_Merging;

        public PriceSubscriptionSettings(PriceSubscriptionType priceData,
                                         [MarshalAs(UnmanagedType.U1)]bool deliverTTCalculatedImpliedPrices)
        {
            // The setters run their change checks, but Updated is still null here, so construction
            // raises nothing; Merging always starts true.
            PriceData = priceData;
            DeliverTTCalculatedImpliedPrices = deliverTTCalculatedImpliedPrices;
            this.Merging = true;
        }

        public PriceSubscriptionSettings(PriceSubscriptionType priceData)
        {
            // DeliverTTCalculatedImpliedPrices stays false, so passing InsideMarket here yields
            // IsEmpty settings.
            PriceData = priceData;
            this.Merging = true;
        }

        public PriceSubscriptionSettings()
        {
            this.PriceData = PriceSubscriptionType.InsideMarket;
            this.Merging = true;
        }

        public PriceSubscriptionType PriceData
        {
            get
            {
                return m_PriceData;
            }
            set
            {
                // An equal value returns early, so assigning the current type never triggers a
                // reapply.
                if (value != m_PriceData)
                {
                    m_PriceData = value;
                    if (Updated != null)
                    {
                        Updated(this, EventArgs.Empty);
                    }
                }
            }
        }

        public bool DeliverTTCalculatedImpliedPrices
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_DeliverTTCalculatedImpliedPrices;
            }
            [param:MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != m_DeliverTTCalculatedImpliedPrices)
                {
                    m_DeliverTTCalculatedImpliedPrices = value;
                    if (Updated != null)
                    {
                        Updated(this, EventArgs.Empty);
                    }
                }
            }
        }
        
        public virtual object Clone()
        {
            // Only PriceData and the implied-prices flag are passed on. The copy gets Merging from
            // the constructor, which sets it to true. Its Updated starts null, so the original's
            // subscribers do not carry over.
            return new PriceSubscriptionSettings(this.PriceData, this.DeliverTTCalculatedImpliedPrices);
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object other)
        {
            if (other == null)
                return false;
            else
            {
                PriceSubscriptionSettings filter = other as PriceSubscriptionSettings;
                // The casts to object make these null checks plain reference tests instead of
                // calls into the overloaded == operator.
                if ((object)filter != null)
                    return this.Equals(filter);
                else
                    return false;
            }
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public virtual bool Equals(PriceSubscriptionSettings filter)
        {
            // A null argument is unequal; otherwise all three fields, Merging included, must
            // match.
            if (null == (object)filter)
                return false;

            return (this.m_PriceData == filter.m_PriceData) &&
                   (this.m_DeliverTTCalculatedImpliedPrices == filter.m_DeliverTTCalculatedImpliedPrices) &&
                   (this.m_Merging == filter.m_Merging);
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(PriceSubscriptionSettings lhs, PriceSubscriptionSettings rhs)
        {
            // Identical references, including two nulls, are equal at once. A single null side is
            // unequal, and two non-null sides compare by value.
            if (object.ReferenceEquals(lhs, rhs))
                return true;

            if (null == (object)lhs)
                return (null == (object)rhs);
            else if (null != (object)rhs)
                return lhs.Equals(rhs);
            else
                return false;
        }
        
        [return:MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(PriceSubscriptionSettings lhs, PriceSubscriptionSettings rhs)
        {
            // Mirrors == with each result negated.
            if (object.ReferenceEquals(lhs, rhs))
                return false;

            if (null == (object)lhs)
                return (null != (object)rhs);
            else if (null != (object)rhs)
                return !lhs.Equals(rhs);
            else
                return true;
        }

        public override int GetHashCode()
        {
            // OR-ing the three hashes keeps equal settings at equal hashes, though many different
            // settings share one value.
            return this.DeliverTTCalculatedImpliedPrices.GetHashCode() | m_PriceData.GetHashCode() | this.m_Merging.GetHashCode();
        }

        internal bool Merging
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get 
            {
                return m_Merging;
            }

            [param:MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != m_Merging)
                {
                    m_Merging= value;
                    if (Updated != null)
                    {
                        Updated(this, EventArgs.Empty);
                    }
                }
            }
        }

        internal void OnUpdated()
        {
            // Raises Updated even when no value changed.
            if (Updated != null)
            {
                Updated(this, EventArgs.Empty);
            }
        }

        internal bool IsEmpty
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get 
            {
                // Merging is ignored, so settings that differ only in Merging are both empty.
                return this.PriceData == PriceSubscriptionType.InsideMarket && !this.DeliverTTCalculatedImpliedPrices;
            }
        }
    }
}
