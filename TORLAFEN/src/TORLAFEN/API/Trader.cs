/*
 * Wraps a trader record as a named object with a category, a property list copied from the
 * record's name/value entries, and account and order lists. The two lists start empty and stay the
 * same instances for the trader's lifetime. TraderList and CategoryList are plain NamedList
 * subclasses for traders and categories.
 */
using TORLAFEN.API.Bases;

#pragma warning disable 1591
namespace TORLAFEN.API
{
#pragma warning restore 1591

    public class Trader : NamedObject
    {
        private TraderCategory _category;
        private PropertyList _properties;
        private readonly AccountList _accounts = new AccountList();
        private readonly OrderList _orders = new OrderList();



        /// <summary>
        /// Each entry of trader.Props is added by its Name and Value to a new PropertyList.
        /// </summary>
        internal Trader(Data.Trader trader, TraderCategory cat)
            : base(trader.ID, trader.Name)
        {
            Category = cat;
            Properties = new PropertyList();

            foreach (var account in trader.Props.NotNull())
                Properties.Add(account.Name, account.Value);
        }

        public AccountList Accounts
        {
            get { return _accounts; }
        }

        public OrderList Orders
        {
            get { return _orders; }
        }

        public TraderCategory Category
        {
            get { return _category; }
            private set { _category = value; }
        }

        public PropertyList Properties
        {
            get { return _properties; }
            private set { _properties = value; }
        }

        /// <summary>
        /// Only the name and category change; accounts, orders and properties are kept.
        /// </summary>
        internal void Update(string name, TraderCategory cat)
        {
            Name = name;
            Category = cat;
        }
    }

#pragma warning disable 1591

    public class TraderList : NamedList<Trader>
#pragma warning restore 1591
    {
    }

#pragma warning disable 1591

    public class TraderCategory : NamedObject
#pragma warning restore 1591
    {
        internal TraderCategory(Data.Category cat)
            : base(cat.ID, cat.Name)
        {
        }
    }

#pragma warning disable 1591

    public class CategoryList : NamedList<TraderCategory>
#pragma warning restore 1591
    {
    }
}
