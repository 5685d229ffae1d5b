using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBuffer
    {
        private long m_storage;

        public static unsafe void Reset(NativeBuffer* buffer)
        {
        }
    }

    internal struct NativePair
    {
        public static unsafe void Assign(NativePair* target, NativePair* source)
        {
        }
    }
}

namespace LanvoVan.JALVOZO.Internal
{
    // Allow using of things under a namespace without prefixing!
    using WelteTec;
    
    /// <summary>
    /// C# wrapper over our DiffieHellman C++ Crypto API implementation, used to generate the AESKeys.
    /// </summary>
    /// <remarks>
    /// The CryptoDH provides a class to implement the Diffie-Hellman key agreement algorithm. 
    /// The Diffie-Hellman is a widely used public-key key agreement protocol. It enables two 
    /// partners to exchange a secret key over an insecure public channel with a third party 
    /// able to listen to all messages exchanged between the two partners.
    /// </remarks>
    /// <example>
    /// Normal implementation would be:
    /// <code>
    /// CryptoDHManaged cdh = new CryptoDHManaged();
    /// byte[] publicKey = cdh.GetPublicKey();
    /// //Provided the other partner's public key - otherKey
    /// byte[] aesKey = cdh.GenerateAESKey(otherKey);
    /// </code>
    /// </example>

        #region CryptoDH

    internal partial class CryptoDHManaged : IDisposable
    {
        #region Private Members

        /// <summary>
        /// Pointer to native class object
        /// </summary>
        unsafe WelteTec.CryptoDH* pCDH;

        #endregion

        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the CryptoDHManaged class with a specified key-size.
        /// </summary>
        /// <param name="keySize">The key-size to initialize the instance with.</param>
        public CryptoDHManaged(int keySize)
        {
            unsafe
            {
                WelteTec.CryptoDH* pthis =
                    AllocateNative(24);
                try
                {
                    pCDH = pthis != null ? ConstructCryptoDH(pthis, keySize) : null;
                }
                catch
                {
                    delete(pthis);
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the CryptoDHManaged class.
        /// </summary>
        public CryptoDHManaged()
        {
            unsafe
            {
                WelteTec.CryptoDH* pthis =
                    AllocateNative(24);
                try
                {
                    pCDH = pthis != null ? ConstructCryptoDH(pthis, 128) : null;
                }
                catch
                {
                    delete(pthis);
                    throw;
                }
            }
        }

        #endregion
        
        #region Public Methods
        /// <summary>
        /// Generates the shared AES key using the specified public key.
        /// </summary>
        /// <param name="otherPubKey">The public key specified by user.</param>
        /// <returns>byte array containing shared key</returns>
        [SuppressMessage("Microsoft.Portability", "CA1901:PInvokeDeclarationsShouldBePortable", MessageId = "1")]
        public unsafe byte[] GenerateAESKey(byte[] otherPubKey)
        {
            int len = otherPubKey.Length;
            if (len > 0 && len >= getPubkeyLength(pCDH))
            {
                byte* ptr = AllocateBuffer((ulong)len);
                IntPtr temp = new IntPtr(ptr);
                System.Runtime.InteropServices.Marshal.Copy(otherPubKey, 0, temp, otherPubKey.Length);
                
                byte* aesk = getAESKey(pCDH, ptr);
                byte[] result = new byte[getKeySize(pCDH)];
                temp = new IntPtr(aesk);
                System.Runtime.InteropServices.Marshal.Copy(temp, result, 0, getKeySize(pCDH));
                return result;
            }
            return null;
        }
        /// <summary>
        /// Gets the public key.
        /// </summary>
        /// <returns>A byte array containing the public key.</returns>
        public unsafe byte[] GetPublicKey()
        {
            byte* res = getPubkey(pCDH);

            byte[] buffer = new byte[getPubkeyLength(pCDH)];
            IntPtr val = new IntPtr(res);
            System.Runtime.InteropServices.Marshal.Copy(val,
                              buffer,
                              0,
                              getPubkeyLength(pCDH));
            return (buffer);
        }
    
        #endregion

        #region Proper Dispose() functionality
        protected virtual void Dispose(bool callFromUserCode)
        {
            // This method is called through Dispose() or the finalizer.
            // DONT call it from other methods in this class.
            // Always call Dispose() or rely on the finalizer to call this method.

            if (callFromUserCode)
            {
                unsafe
                {
                    WelteTec.CryptoDH* pthis =  pCDH;
                    if (pthis != null)
                    {
                        DeleteCryptoDH(pthis);
                        delete(pthis);
                        pCDH = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
    #endregion
}
