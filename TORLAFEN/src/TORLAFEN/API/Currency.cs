/*
 * Currency with an ID, name and current price, ordered by ID; a static default is kept for the
 * currency named USD.
 */
using System;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API
{
    /// <summary>
    /// Represents a currency.
    /// </summary>
    public class Currency: NamedObject, IComparable<Currency>
    {
        /// <summary>
        /// Currency in which most of the calculations are made
        /// </summary>
        private static Currency _default = new Currency(0, "USD");
        private double _currentPrice;

        #region IComparable<Currency> Members

        public int CompareTo(Currency other)
        {
            return ID.CompareTo(other.ID);
        }

        #endregion

        internal Currency(TORLAFEN.Data.Currency cur)
            : this(cur.ID, cur.Name)
        { }

        internal bool Subscribed = false;

        /// <summary>
        /// Any currency constructed with the name USD gets price 1 and becomes Default, so the most
        /// recently built USD instance replaces the static one.
        /// </summary>
        internal Currency(int pID, string pName)
            : base(pID, pName)
        {
            if (IsDefault)
            {
                _currentPrice = 1;
                _default = this;
            }
        }

        public double CurrentPrice
        {
            get { return _currentPrice; }
        }

        public bool IsDefault
        {
            get { return Name == "USD"; }
        }

        /// <summary>
        /// Gets the universal value for USD
        /// </summary>
        public static Currency Default
        {
            get { return _default; }
        }

        /// <summary>
        /// Only the default currency starts at price 1; others read 0 until SetPrice is called.
        /// </summary>
        internal void SetPrice(double price)
        {
            _currentPrice = price;
        }
    }
}
