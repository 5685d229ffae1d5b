using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
   /// <summary>The base class of all user-data collections.  Handles the read functions.
   /// Unless the collection holds internal data, user keys are offset by a constant
   /// to index into the actual user-data map.</summary>
    internal abstract class ReadableUserData : DictionaryBase<ushort, byte[]>, IExtendedData
    {
        #region Fields

        /// <summary>The range offset is used internally by the API to more efficiently store the public user data range.</summary>
        protected ushort m_keyOffset;

        /// <summary>This field indicates the first user key.</summary>
        protected ushort m_minKey;
        /// <summary>This field indicates the last user key.</summary>
        protected ushort m_maxKey;
        /// <summary>If true, encodes internal user-data.
        /// If false, user keys are offset by the range offset.</summary>
        protected bool m_internalData;

        /// <summary>This is the base dictionary which holds the consolidated user-data collection.</summary>
        protected readonly IDictionary<ushort, byte[]> m_dictionaryToWrap;

        #endregion

        #region Construction/Initialization

        /// <summary>
        /// The managed map starts empty. Count, Keys, Values and enumeration come from it, while
        /// ContainsKey is overridden to ask the native store.
        /// </summary>
        public ReadableUserData()
        {
            m_dictionaryToWrap = new Dictionary<ushort, byte[]>();
        }

        #endregion

        #region Native functions

        /// <summary>
        /// Fetches the user data.  This does NO reference counting, no memory management - caller must manage the memory pointed to by the userData pointer.
        /// </summary>
        /// <param name="key">User data key to search for</param>
        /// <param name="userData"> User data return segment: if no user data stored under the requested key, this will be 0, 0.</param>
        /// <returns>Returns true if the user data key was found</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        protected abstract unsafe bool GetUserData(ushort key, NativeLayouts.StdString* userData);

        /// <summary>Indicates whether the specified key has associated user data</summary>
        /// <param name="key">The key to check</param>
        /// <returns>True if the user data exists and the key is found</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        protected abstract bool HasUserData(ushort key);

        /// <summary>
        /// Gets a vector of all user keys that have associated user data.
        /// </summary>
        /// <param name="ids">out param of all keys that currently have user data</param>
        /// <returns>True - method success;  False - error</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        protected abstract unsafe bool GetUserDataIds(NativeLayouts.AaxAllocator* ids);

        #endregion

        #region IUserData<TKey, TValue> Members

        /// <summary>The first key available for storing user-data.  Note that this may not necessarily be zero because
        /// this class may be used to encode both internal user-data and external user-data.</summary>
        public virtual ushort MinKey
        {
            get { return m_minKey; }
        }

        /// <summary>The maximum key available in the user data.</summary>
        public virtual ushort MaxKey
        {
            get { return m_maxKey; }
        }

        /// <summary>
        /// The key is converted first. A key outside MinKey..MaxKey therefore throws
        /// ArgumentOutOfRangeException instead of returning false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public override bool ContainsKey(ushort key)
        {
            key = FromUserKey(key);
            return HasUserData(key);
        }

        /// <summary>Gets the byte array stored as user data under the specified key.</summary>
        public override byte[] this[ushort key]
        {
            get
            {
                // A missing key throws KeyNotFoundException rather than yielding null. Use
                // TryGetValue or GetStringValue to probe.
                byte[] value = null;
                if (!TryGetValue(key, out value))
                {
                    throw new KeyNotFoundException();
                }
                return value;
            }
        }

        /// <summary>Converts the user data stored under this key into a string.</summary>
        /// <param name="key">The user data key</param>
        /// <returns>Returns the value decoded as a UTF-8 encoded string.  If no value is stored under the key,
        /// null is returned.</returns>
        public virtual string GetStringValue(ushort key)
        {
            // Returns null when the key is absent, and an empty string when the stored array is
            // empty. Invalid UTF-8 bytes are not an error: this encoder substitutes U+FFFD. For
            // example, bytes 0x48 0x69 give "Hi".
            UTF8Encoding encoding;
            encoding = new UTF8Encoding();
            byte[] value = null;
            string returnValue = null;
            if (this.TryGetValue(key, out value))
            {
                returnValue = encoding.GetString(value);
            }
            return returnValue;
        }

        /// <summary>Stores a string under the key.  Not supported by this read-only collection.</summary>
        /// <param name="key">The key under with to store the user data</param>
        /// <param name="value">The string to store</param>
        /// <exception cref="System.NotSupportedException">Thrown if the collection is read-only</exception>
        public virtual void SetStringValue(ushort key, string value)
        {
            // This always throws here. Writable subclasses override it.
            throw new NotSupportedException("The dictionary is read-only.");
        }

        #endregion

        #region Functions which convert user keys to zero-index keys

        /// <summary>External keys are not zero-indexed, since we encode both internal user-data and external user-data
        /// together in the same map.  This method allows us to transform an external key to the real index used internally.</summary>
        /// <param name="key">External key</param>
        /// <returns>Real key, the one used to store and access the value in the map</returns>
        protected ushort FromUserKey(ushort key)
        {
            // Make sure the key is in bounds...
            if (key >= this.MinKey && key <= this.MaxKey)
            {
                // offset the key unless this collection holds internal data...
                if (!m_internalData)
                {
                    // The range check runs on the user key, before the offset is added. For
                    // example, with MinKey 1, MaxKey 10 and offset 100, user key 5 maps to 105.
                    // Collections holding internal data keep the key unchanged. The ushort sum
                    // wraps silently if it passes 65535.
                    key += m_keyOffset;
                }
                return key;
            }
            string message = string.Format("The key must be greater or equal to {0} and lesser or equal to {1}.",
                Convert.ToString(this.MinKey), Convert.ToString(this.MaxKey));
            throw new ArgumentOutOfRangeException("key", key, message);
        }

        /// <summary>External keys are not zero-indexed, since we encode both internal user-data and external user-data
        /// together in the same map.  This method allows us to transform an internal key to the index used externally.</summary>
        /// <param name="key">Internal key (the actual key used to store the user-data in the map)</param>
        /// <returns>External key, accessible to order/fill subclasses</returns>
        protected ushort ToUserKey(ushort key)
        {
            if (!m_internalData)
            {
                // This is the inverse of FromUserKey, so 105 with offset 100 gives back 5. There
                // is no range check here, and a key below the offset wraps around.
                key -= m_keyOffset;
            }
            return key;
        }
        #endregion


        /// <summary>Gets the instance of the base dictionary class which is being wrapped.</summary>
        protected override IDictionary<ushort, byte[]> InternalDictionary
        {
            // The base read-only checks and managed reads all act on this map.
            get
            {
                return m_dictionaryToWrap;
            }
        }
    }
}
