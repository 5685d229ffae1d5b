using System;
using System.Runtime.InteropServices;

using norreza;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Base class for fields of a price subscription. 
    /// </summary>
    public partial class Field : DispatcherObject
    {
        /// <summary> 
        /// Standardized "invalid" encoding of a field.
        /// </summary>
        public static int InvalidValue = unchecked((int)0xF0000000);

        internal Field(PriceSubscriptionFields fields, FieldId fieldId, int depthLevel, DepthType depthType)
            : base(fields.Session)
        {
            m_fields = fields;
            m_fieldId = fieldId;
            m_depthType = depthType;
            m_depthLevel = depthLevel;
        }

        /// <summary>
        /// The native field is looked up again on every read, by field id, depth level and depth
        /// type against the current contract, and is never cached.
        /// </summary>
        internal unsafe NativeContracts.Field* getField()
        {
            FieldId fld_id = this.m_fieldId;
            NativeContracts.Contract* contract = m_fields.Contract;

            NativeContracts.Field* field = GetField(contract, fld_id, m_depthLevel, m_depthType);

            // This keeps the field, and so m_fields and its contract, alive until after the native
            // lookup has returned.
            GC.KeepAlive(this);

            return field;
        }

        /// <summary> The set of subscription fields this field belongs to. </summary>
        public PriceSubscriptionFields Fields
        {
            get { return m_fields; }
        }

        /// <summary> The market data instrument from which field is derived. </summary>
        public Instrument Instrument
        {
            get { return m_fields.Instrument; }
        }

        /// <summary> The market data instrument details from which field is derived. </summary>
        public InstrumentDetails InstrumentDetails
        {
            get { return m_fields.InstrumentDetails; }
        }

        /// <summary> The subscription from which field is derived. </summary>
        public PriceSubscription Subscription
        {
            get { return m_fields.Subscription; }
        }

        /// <summary> Unique ID of this field. </summary>
        public FieldId FieldId
        {
            get { return m_fieldId; }
        }

        ///<summary> The value of the field as an unboxed native type instance. </summary>
        public object Value
        {
            get { return getValueAsObject(); }
        }

        /// <summary> Returns the value of the field formatted as string. </summary>
        public string FormattedValue
        {
            get { return getValueAsString(); }
        }

        ///<summary> 
        /// Returns true if the value of the field has changed compared to the previous update. 
        /// </summary>
        public unsafe bool HasChanged
        { 
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool has_changed = false;
                NativeContracts.Field* field = getField();

                // A missing native field reads as unchanged (false), not as an error.
                if (field != null) {
                    has_changed = Module1.FieldHasChanged(field);
                }

                GC.KeepAlive(this);

                return has_changed;
            }
        }

        internal PriceSubscriptionFields m_fields;
        internal FieldId m_fieldId;
        internal DepthType m_depthType;
        internal int m_depthLevel;

        internal unsafe NativeContracts.Contract* Contract
        { get { return m_fields.Contract; } }
    }


    /// <summary> Base class for typed supported fields. </summary>
    public abstract class TypedField<T> : Field
    {
        /// <summary> The value of the field as a C# type (e.g. DateTime, Price, etc.). </summary>
        public abstract T Value { get; }

        internal TypedField(PriceSubscriptionFields fields, FieldId fieldId, int depthLevel, DepthType depthType)
            : base(fields, fieldId, depthLevel, depthType)
        {
        }

        internal override object getValueAsObject()
        {
            return Value;
        }
    }


    /// <summary> Class for fields that use enums to represent various field values. </summary>
    public class EnumField<T> : TypedField<T>
    {
        internal EnumField(PriceSubscriptionFields fields, FieldId fieldId, int depthLevel, DepthType depthType)
            : base(fields, fieldId, depthLevel, depthType)
        {
        }

        public override T Value
        {
            get
            {
                int candidateValue = getValueAsInt();
                // The invalid marker is turned into 0 before the cast, so a field with no value
                // reads as the enum member whose value is 0. The cast through object needs T's
                // underlying type to be int, or it throws InvalidCastException.
                return (T)(object)(Field.InvalidValue != candidateValue ? candidateValue : 0);
            }
        }
    }


    /// <summary> Class for fields that represent a price. </summary>
    public partial class PriceField : TypedField<Price>
    {
        internal PriceField(PriceSubscriptionFields fields, FieldId fieldId, int depthLevel, DepthType depthType)
            : base(fields, fieldId, depthLevel, depthType)
        {
        }
    }


    /// <summary> Class for fields that represent a quantity. </summary>
    public class QuantityField : TypedField<Quantity>
    {
        internal QuantityField(PriceSubscriptionFields fields, FieldId fieldId, int depthLevel, DepthType depthType)
            : base(fields, fieldId, depthLevel, depthType)
        {
        }

        public override Quantity Value
        {
            // The raw value is passed to Quantity without checking for the invalid marker, so how
            // it is read is up to Quantity.
            get { return new Quantity(InstrumentDetails, getValueAsInt()); }
        }
    }


    /// <summary> Class for fields that represent an unsigned 64-bit integer. </summary>
    public class UInt64Field : TypedField<UInt64>
    {
        internal UInt64Field(PriceSubscriptionFields fields, FieldId fieldId, int depthLevel, DepthType depthType)
            : base(fields, fieldId, depthLevel, depthType)
        {
        }

        public override UInt64 Value
        {
            get { return getValueAsUInt64(); }
        }
    }


    /// <summary> Class for fields that represent a double precision floating point number. </summary>
    public class DoubleField : TypedField<Double>
    {
        internal DoubleField(PriceSubscriptionFields fields, FieldId fieldId, int depthLevel, DepthType depthType)
            : base(fields, fieldId, depthLevel, depthType)
        {
        }

        public override Double Value
        {
            get { return getValueAsDouble(); }
        }
    }


    /// <summary> Class for fields that represent a Boolean value. </summary>
    public class BooleanField : TypedField<Boolean>
    {
        internal BooleanField(PriceSubscriptionFields fields, FieldId fieldId, int depthLevel, DepthType depthType)
            : base(fields, fieldId, depthLevel, depthType)
        {
        }

        public override Boolean Value
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return (getValueAsInt() == 0 ? 0 : 1) != 0; }
        }
    }
}
