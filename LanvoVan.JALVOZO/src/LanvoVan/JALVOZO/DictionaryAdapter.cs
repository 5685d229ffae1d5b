using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace LanvoVan.JALVOZO
{
    /// <summary>Represents an adapter which allows you to use any IDictionary as though it were a proper .NET Dictionary object.</summary>
    [DefaultMember("Item")]
    internal partial class DictionaryAdapter<TKey, TValue> : DictionaryBase<TKey, TValue>
    {
        /// <summary>
        /// Every entry lives in this dictionary. The read-only checks of DictionaryBase are applied
        /// on top of it.
        /// </summary>
        private readonly IDictionary<TKey, TValue> m_dictionaryToWrap;

        /// <summary>Gets the wrapped dictionary.</summary>
        protected override IDictionary<TKey, TValue> InternalDictionary
        {
            get
            {
                return m_dictionaryToWrap;
            }
        }
    }
}
