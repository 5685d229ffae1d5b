using System;

namespace LanvoVan.JALVOZO.Internal
{
    /// <summary>
    /// The native Diffie-Hellman functions the wrapper calls; the crypto library is outside this
    /// project, so these stand in for it in Module1's pattern. Memory is really allocated and freed.
    /// </summary>
    internal partial class CryptoDHManaged
    {
        private static unsafe WelteTec.CryptoDH* AllocateNative(int size)
        {
            return (WelteTec.CryptoDH*)System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
        }

        private static unsafe byte* AllocateBuffer(ulong size)
        {
            return (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal((IntPtr)(long)size);
        }

        private static unsafe void delete(WelteTec.CryptoDH* p)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)p);
        }

        private static unsafe WelteTec.CryptoDH* ConstructCryptoDH(WelteTec.CryptoDH* self, int keySize)
        {
            return self;
        }

        private static unsafe void DeleteCryptoDH(WelteTec.CryptoDH* self) { }

        private static unsafe byte* getAESKey(WelteTec.CryptoDH* self, byte* otherKey) { return default(byte*); }

        private static unsafe int getKeySize(WelteTec.CryptoDH* self) { return default(int); }

        private static unsafe byte* getPubkey(WelteTec.CryptoDH* self) { return default(byte*); }

        private static unsafe int getPubkeyLength(WelteTec.CryptoDH* self) { return default(int); }
    }
}
