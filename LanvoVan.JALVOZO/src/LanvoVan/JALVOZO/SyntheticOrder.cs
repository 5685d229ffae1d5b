using OrderFeedHandling;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Place to put any methods and properties that all synthetic order types have in common
    /// </summary>
    public abstract class SyntheticOrder : Order
    {
        #region Internal Instance Properties 

        /// <summary>
        /// Unchecked cast of the native order pointer; usable only when the native order is a
        /// synthetic order.
        /// </summary>
        internal unsafe OrderFeedHandling.SyntheticOrder* getSyntheticOrderRef()
        {
            return ((OrderFeedHandling.SyntheticOrder*)(getNativeOrderRef()));
        }

        #endregion  //Internal Instance Properties
    }
}
