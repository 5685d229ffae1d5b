/*
 * Reads a field's value from its native field as an int, a double or an unsigned 64-bit number.
 * When getField returns null it falls back to a fixed value: InvalidValue, NaN or zero. The object
 * and string forms build on the int read. A price field wraps that int in a Price with its
 * instrument details. Marshal.ToCString copies a string into unmanaged memory as ANSI and hands
 * the buffer's owner to the marshal context for freeing.
 */
using System;

namespace LanvoVan.JALVOZO
{
    public partial class Field
    {
        /// <summary>
        /// The native field of the contract at this depth level; null when the contract has none.
        /// </summary>
        private static unsafe NativeContracts.Field* GetField(NativeContracts.Contract* contract, FieldId fieldId, int depthLevel, DepthType depthType)
        {
            return contract == null ? null : NativeModule.GetContractField(contract, (int)fieldId, depthLevel, (int)depthType);
        }

        /// <summary>
        /// The base form boxes the raw int; PriceField overrides the string form instead, so it
        /// shows a Price rather than this number.
        /// </summary>
        internal virtual object getValueAsObject()
        {
            return getValueAsInt();
        }

        internal virtual string getValueAsString()
        {
            object value = getValueAsObject();
            // A null from an override of getValueAsObject becomes an empty string instead of a
            // null reference.
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// The raw value of the native field; InvalidValue when the contract has no such field.
        /// </summary>
        internal unsafe int getValueAsInt()
        {
            NativeContracts.Field* field = getField();
            int value = field == null ? InvalidValue : NativeModule.GetFieldInt(field);
            // KeepAlive keeps this object reachable until the native read has finished, so it
            // cannot be collected while the pointer taken from it is still in use.
            GC.KeepAlive(this);
            return value;
        }

        internal unsafe double getValueAsDouble()
        {
            NativeContracts.Field* field = getField();
            double value = field == null ? double.NaN : NativeModule.GetFieldDouble(field);
            GC.KeepAlive(this);
            return value;
        }

        internal unsafe ulong getValueAsUInt64()
        {
            NativeContracts.Field* field = getField();
            // A missing field reads as 0, the same as a field that holds zero.
            ulong value = field == null ? 0UL : NativeModule.GetFieldUInt64(field);
            GC.KeepAlive(this);
            return value;
        }
    }

    public partial class PriceField
    {
        public override Price Value
        {
            // Each read builds a new Price from the instrument details and the current raw int.
            get { return new Price(InstrumentDetails, getValueAsInt()); }
        }

        internal override string getValueAsString()
        {
            return Value.ToString();
        }
    }

    public sealed partial class PriceSubscriptionFields
    {
        internal Session Session => m_subscription.Session;
    }

    internal unsafe partial class Marshal
    {
        public Marshal()
        {
            m_context = new msclr.interop.marshal_context();
        }

        /// <summary>
        /// A null-terminated copy of the string that lives until this object is disposed.
        /// </summary>
        internal sbyte* ToCString(string value)
        {
            IntPtr buffer = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(value);
            // Adding the buffer's owner to the context's clean-up list ties freeing the ANSI copy
            // to the context rather than to the caller.
            m_context._clean_up_list.AddLast(new HGlobalBuffer(buffer));
            return (sbyte*)buffer;
        }

        private sealed class HGlobalBuffer : IDisposable
        {
            private IntPtr m_buffer;

            public HGlobalBuffer(IntPtr buffer)
            {
                m_buffer = buffer;
            }

            public void Dispose()
            {
                // Zeroing the pointer after freeing makes a second Dispose do nothing.
                if (m_buffer != IntPtr.Zero)
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(m_buffer);
                m_buffer = IntPtr.Zero;
            }
        }
    }
}
