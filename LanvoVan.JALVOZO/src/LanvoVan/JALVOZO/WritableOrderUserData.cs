using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
    /// <summary>Represents the writable user data collection for an order.
    /// The collection holds all available user data values as byte arrays and
    /// also stores strings as UTF-8 encoded byte arrays.</summary>
   internal class WritableOrderUserData : ReadableUserDataOrderBase
    {
        #region Fields
        /// <summary>Handle to the native order that holds the user data.</summary>
        private readonly NativeOrderHandle m_order;
        #endregion

        #region Read/write functions

        /// <summary>
        /// Indicates if the structure is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            [return:MarshalAs(UnmanagedType.I1)]
            get
            {
                // Always false, overriding both the local flag and the wrapped dictionary's flag.
                // The base write checks therefore never throw for this collection.
                return false;
            }
        }
        
        /// <summary>Adds the user-data entry to the user-data collection.</summary>
        /// <param name="key">The user data key</param>
        /// <param name="value">The data the user wishes to associate with the supplied key</param>
        /// <exception cref="System.ArgumentException">Thrown when an element with the same key already exists.</exception>
        public override void Add(ushort key, byte[] value)
        {
            // ContainsKey converts the key first, so an out-of-range key throws
            // ArgumentOutOfRangeException before the duplicate check.
            if (this.ContainsKey(key))
            {
                throw new ArgumentException("An element with the same key already exists in the collection.");
            }
            this[key] = value;
        }

        /// <summary>Removes the user data stored under the key from the collection of user data.</summary>
        /// <param name="key">The key under which the user data to be removed is stored.</param>
        /// <returns>Returns true if the user-data was successfully removed.</returns>
        [return:MarshalAs(UnmanagedType.I1)]
        public override unsafe bool Remove(ushort key)
        {
            // After conversion, the entry is dropped from the managed map and from the native
            // order. The result reflects only the native removal.
            key = FromUserKey(key);
            this.InternalDictionary.Remove(key);
            return NativeMethods.RemoveUserData(*(long*)m_order.GetRef() + 16L, (short)key);
        }

        /// <summary>Stores the string under the key as UTF-8 encoded bytes.</summary>
        /// <param name="key">The key under with to store the user data</param>
        /// <param name="value">The string to store</param>
        public override void SetStringValue(ushort key, string value)
        {
            // A null string makes GetBytes throw ArgumentNullException. "Hi" becomes 2 bytes, and
            // a non-ASCII character takes 2 to 4 bytes.
            UTF8Encoding encoding = new UTF8Encoding();
            this[key] = encoding.GetBytes(value);
        }
        #endregion

        #region Disposal

        /// <summary>Disposes the managed and native resources.</summary>
        /// <param name="disposing">Indicates whether managed resources should be disposed.</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // Base disposal releases the order-data handle, and the finally block then releases
            // m_order. m_order is freed even if base disposal throws.
            if (disposing)
            {
                try
                {
                    base.Dispose(true);
                }
                finally
                {
                    m_order.Dispose();
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion
    }
}
