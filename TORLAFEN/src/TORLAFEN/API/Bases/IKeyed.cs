namespace TORLAFEN.API.Bases
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Generic keyed object interface
    /// </summary>
    [ComVisible(false)]
    public interface IKeyed<TKey>
    {
        /// <summary>
        /// Get key value
        /// </summary>
        TKey Key { get; }
    }
}
