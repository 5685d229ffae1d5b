/*
 * Holds one quantity for an instrument and converts it among three forms: an int count, a flow
 * value and a display string. Each SetQuantityAs* call resets all state and stores only its own
 * form. Each GetQuantityAs* call converts on first use from the first valid source in its own
 * order of preference, writes the result back into its field and marks it cached. The arithmetic,
 * scaling and offset methods read the current value as an int, load the operand through the
 * matching setter and store the result as an int. Changing instrument details or display format
 * clears the stored quantity, so set them before the quantity.
 */
using System;

namespace LanvoVan.JALVOZO 
{
    internal class QuantityCalculator
    {
        /// <summary>
        /// Sentinel meaning a form holds no quantity; the int and flow fields hold it after Reset,
        /// and IsValidQuantity tests against it.
        /// </summary>
        private static readonly int InvalidValue = Field.InvalidValue;
        private const int CacheCapacity = 64;

        private InstrumentDetails m_instrumentDetails;
        private Rounding m_rounding;
        private QuantityDisplayFormat m_quantityDisplayFormat;
        private bool m_hasInt, m_hasFlow, m_hasString;  //Cache validation
        /// <summary>
        /// These are source values and, once a getter has run, cached conversions; a getter
        /// overwrites its own field with the converted value.
        /// </summary>
        private string m_sValue;
        private int m_iValue, m_iFlowValue;


        public QuantityCalculator(InstrumentDetails instrumentDetails)
        {
            SetInstrumentDetails(instrumentDetails);
        }

        public QuantityDisplayFormat DisplayFormat
        {
            get
            {
                return m_quantityDisplayFormat;
            }
            set
            {
                SetDisplayFormat(value);
            }
        }

        /// <summary>
        /// Setting the same format again keeps the quantity. A different format calls Reset first
        /// and drops any stored value, since stored strings are read in the current format.
        /// </summary>
        public QuantityCalculator SetDisplayFormat(QuantityDisplayFormat quantityDisplayFormat)
        {
            if(quantityDisplayFormat != m_quantityDisplayFormat)
            {
                Reset();
                m_quantityDisplayFormat = quantityDisplayFormat;
            }
            return this;
        }
        
        public InstrumentDetails InstrumentDetails
        {
            get
            {
                return GetInstrumentDetails();
            }
            set
            {
                SetInstrumentDetails(value);
            }
        }

        /// <summary>
        /// Any inequality under != resets the state, so a quantity set before the new details is
        /// lost.
        /// </summary>
        public QuantityCalculator SetInstrumentDetails(InstrumentDetails instrumentDetails)
        {
            if (m_instrumentDetails != instrumentDetails)
            {
                Reset();
                m_instrumentDetails = instrumentDetails;
            }
            return this;
        }

        public InstrumentDetails GetInstrumentDetails()
        {
            return m_instrumentDetails;
        }

        /// <summary>
        /// Each setter clears the other forms and all cache flags, so only one source value is held
        /// at a time; it is not converted or checked until a getter or IsValidQuantity reads it.
        /// </summary>
        public QuantityCalculator SetQuantityAsInt(int value)
        {
            Reset();
            m_iValue = value;
            return this;
        }

        public QuantityCalculator SetQuantityAsFlow(int value)
        {
            Reset();
            m_iFlowValue = value;
            return this;
        }

        public QuantityCalculator SetQuantityAsString(string quantity)
        {
            Reset();
            m_sValue = quantity;
            return this;
        }

        public void Reset()
        {
            // After this every form is empty and IsValidQuantity returns false until a setter
            // stores a value that passes its check.
            m_iValue = m_iFlowValue = InvalidValue;
            m_sValue = string.Empty;
            m_hasInt = m_hasFlow = m_hasString = false;
        }
        
        /// <summary>
        /// Gets or sets Quantity object for this QuantityCalculator. If the value Quantity is different
        /// from the InstrumentDetails set earlier, set will throw an exception.
        /// </summary>
        public Quantity Quantity
        {
            get
            {
                return GetQuantity();
            }
            set
            {
                SetQuantity(value);
            }
        }
        
        /// <summary>
        /// Throws <see cref="System.ArgumentException"/> if InstrumentDetails of the quantity
        /// is null or InstrumentDetails of the quantity is not null and is not Ticking equal to
        /// currently set InstrumentDetails
        /// </summary>
        public QuantityCalculator SetQuantity(Quantity quantity)
        {
            if(!InstrumentDetails.TickingEqualityComparer.Equals(quantity.InstrumentDetails, m_instrumentDetails)) 
            {
                throw new ArgumentException("InstrumentDetails mismatched", "quantity");
            }
            // Only the int form is kept; the flow and string forms are derived from it on request.
            SetQuantityAsInt(quantity.ToInt());
            return this;
        }

        public Quantity GetQuantity()
        {
            // With no valid form set, GetQuantityAsInt returns InvalidValue and that value is
            // passed on here.
            return Quantity.GetNewQuantity(m_instrumentDetails, GetQuantityAsInt());
        }

        public int GetQuantityAsInt()
        {
            // Preference order is int, then string, then flow; an int source is normalized through
            // convertQuantityIntToInt with a zero offset. When no form is set, the field stays
            // InvalidValue but the flag is still set, so later calls return it without retrying.
            if (!m_hasInt)
            {
                if (m_iValue != InvalidValue)
                {
                    m_iValue = Quantity.convertQuantityIntToInt(m_instrumentDetails, m_iValue, 0, Rounding);
                }
                else if (!string.IsNullOrEmpty(m_sValue))
                {
                    m_iValue = Quantity.convertQuantityStringToInt(m_instrumentDetails, DisplayFormat, m_sValue, Rounding);    
                }
                else if (m_iFlowValue != InvalidValue)
                {
                    m_iValue = Quantity.convertQuantityFlowToInt(m_instrumentDetails, m_iFlowValue, Rounding);
                }
                m_hasInt = true;
            }
            return m_iValue;
        }

        public int GetQuantityAsFlow()
        {
            if (!m_hasFlow)
            {
                // Preference order here is flow, then int, then string. After a call both
                // m_iFlowValue and m_iValue may be valid, and GetQuantityAsInt then prefers
                // m_iValue.
                if (m_iFlowValue != InvalidValue)
                {
                    m_iFlowValue = Quantity.convertQuantityFlowToFlow(m_instrumentDetails, m_iFlowValue, 0, Rounding);
                }   
                else if(m_iValue != InvalidValue)
                {
                    m_iFlowValue = Quantity.convertQuantityIntToFlow(m_instrumentDetails, m_iValue, Rounding);
                }
                else if (!string.IsNullOrEmpty(m_sValue))
                {
                    m_iFlowValue = Quantity.convertQuantityStringToFlow(m_instrumentDetails, DisplayFormat, m_sValue, Rounding);
                  
                }
                m_hasFlow = true;
            }

            return m_iFlowValue;
        }
    
        public string GetQuantityAsString()
        {
            if (!m_hasString)
            {
                // Preference order is string, then int, then flow; an existing string is
                // reformatted under the current DisplayFormat and rounding.
                if (!string.IsNullOrEmpty(m_sValue))
                {
                    m_sValue = Quantity.convertQuantityStringToString(m_instrumentDetails, DisplayFormat, m_sValue, 0, Rounding);
                }
                else if(m_iValue != InvalidValue)
                {
                    m_sValue = Quantity.convertQuantityIntToString(m_instrumentDetails, DisplayFormat, m_iValue, Rounding);
                }
                else if (m_iFlowValue != InvalidValue)
                {
                    m_sValue = Quantity.convertQuantityFlowToString(m_instrumentDetails, DisplayFormat, m_iFlowValue, Rounding);
                }
                m_hasString = true;
            }
            return m_sValue;
        }

        /// <summary>
        /// Saves the current int, replaces the state with the operand through SetQuantityAsInt,
        /// then stores the sum as an int. For example, current 10 plus operand 5 gives tempResult
        /// 10, then 5 + 10 = 15. If the current quantity is not valid nothing changes. If the
        /// operand is not valid, the state is left holding that operand and the earlier quantity is
        /// gone.
        /// </summary>
        public QuantityCalculator AddQuantityAsInt(int value)
        {
            if (IsValidQuantity())
            {
                var tempResult = GetQuantityAsInt();
                SetQuantityAsInt(value);
                if (IsValidQuantity())
                {
                    SetQuantityAsInt(GetQuantityAsInt() + tempResult);
                }
            }

            return this;
        }

        /// <summary>
        /// The flow operand is converted to an int count before adding, so both terms use the same
        /// unit.
        /// </summary>
        public QuantityCalculator AddQuantityAsFlow(int value)
        {
            if (IsValidQuantity())
            {
                var tempResult = GetQuantityAsInt();
                SetQuantityAsFlow(value);
                if (IsValidQuantity())
                {
                    SetQuantityAsInt(GetQuantityAsInt() + tempResult);
                }
            }

            return this;
        }
        
        /// <summary>
        /// The string operand is read in the current DisplayFormat and must pass IsValidQuantity's
        /// string check before it is added.
        /// </summary>
        public QuantityCalculator AddQuantityAsString(string value)
        {
            if (IsValidQuantity())
            {
                var tempResult = GetQuantityAsInt();
                SetQuantityAsString(value);
                if (IsValidQuantity())
                {
                    SetQuantityAsInt(GetQuantityAsInt() + tempResult);
                }
            }

            return this;
        }
    
        public QuantityCalculator SubQuantityAsInt(int value)
        {
            // Negates the operand and adds it: with current 10, SubQuantityAsInt(3) adds -3 to
            // give 7.
            return AddQuantityAsInt(-value);
        }
        
        public QuantityCalculator SubQuantityAsFlow(int value)
        {
            return AddQuantityAsFlow(-value);
        }
        
        public QuantityCalculator SubQuantityAsString(string value)
        {
            // A string operand cannot be negated, so this subtracts directly, as tempResult minus
            // the converted operand; for example, 10 - 3 = 7.
            if (IsValidQuantity())
            {
                var tempResult = GetQuantityAsInt();
                SetQuantityAsString(value);
                if (IsValidQuantity())
                {
                    SetQuantityAsInt(tempResult - GetQuantityAsInt());
                }
            }

            return this;
        }
        
        /// <summary>
        /// Stores the product of the current int and the operand's int; for example, 4 * 3 = 12.
        /// </summary>
        public QuantityCalculator MulQuantityAsInt(int value)
        {
            if (IsValidQuantity())
            {
                var tempResult = GetQuantityAsInt();
                SetQuantityAsInt(value);
                if (IsValidQuantity())
                {
                    SetQuantityAsInt(GetQuantityAsInt() * tempResult);
                }
            }

            return this;
        }

        public QuantityCalculator MulQuantityAsFlow(int value)
        {
            if (IsValidQuantity())
            {
                var tempResult = GetQuantityAsInt();
                SetQuantityAsFlow(value); 
                if (IsValidQuantity())
                {
                    SetQuantityAsInt(GetQuantityAsInt() * tempResult);
                }
            }

            return this;
        }

        public QuantityCalculator MulQuantityAsString(string value)
        {
            if (IsValidQuantity())
            {
                var tempResult = GetQuantityAsInt();
                SetQuantityAsString(value); 
                if (IsValidQuantity())
                {
                    SetQuantityAsInt(GetQuantityAsInt() * tempResult);
                }
            }
            
            return this;
        }
        
        /// <summary>
        /// Integer division truncates toward zero, so 7 / 2 = 3 and -7 / 2 = -3. An operand whose
        /// converted int is 0 makes the division throw DivideByZeroException.
        /// </summary>
        public QuantityCalculator DivQuantityAsInt(int value)
        {
            if (IsValidQuantity())
            {
                var tempResult = GetQuantityAsInt();
                SetQuantityAsInt(value);
                if (IsValidQuantity())
                {
                    SetQuantityAsInt(tempResult / GetQuantityAsInt());
                }
            }

            return this;
        }

        public QuantityCalculator DivQuantityAsFlow(int value)
        {
            if (IsValidQuantity())
            {
                var tempResult = GetQuantityAsInt();
                SetQuantityAsFlow(value); 
                if (IsValidQuantity())
                {
                    SetQuantityAsInt(tempResult / GetQuantityAsInt());
                }
            }

            return this;
        }

        public QuantityCalculator DivQuantityAsString(string value)
        {
            if (IsValidQuantity())
            {
                var tempResult = GetQuantityAsInt();
                SetQuantityAsString(value);  
                if (IsValidQuantity())
                {
                    SetQuantityAsInt(tempResult / GetQuantityAsInt());
                }
            }
            
            return this;
        }

        /// <summary>
        /// The cast truncates toward zero: 10 * 0.25 = 2.5 gives 2. An invalid quantity is left as
        /// it is.
        /// </summary>
        public QuantityCalculator Scale(double value)
        {
            if (IsValidQuantity())
            {
                SetQuantityAsInt((int)(GetQuantityAsInt() * value));
            }

            return this;
        }
        
        /// <summary>
        /// Runs the current int through the same conversion the int getter uses, but with
        /// nthTradeableQty in place of the zero offset; IsValidQuantity is not consulted first.
        /// </summary>
        public QuantityCalculator Offset(int nthTradeableQty)
        {
            return SetQuantityAsInt(Quantity.convertQuantityIntToInt(m_instrumentDetails, GetQuantityAsInt(), nthTradeableQty, Rounding));
        }
        
        public Rounding Rounding 
        {
            get
            {
                return m_rounding;
            }
            set
            {
                SetRounding(value);
            }
        }

        /// <summary>
        /// Cache flags are cleared only when the rounding being replaced is 0, the default of an
        /// unset field. The fields keep their already converted values, so a getter converts those
        /// again under the new rounding. Other rounding changes keep the cached results.
        /// </summary>
        public QuantityCalculator SetRounding(Rounding rounding){
            if (m_rounding != rounding)
            {
                if (m_rounding == 0)
                {
                    m_hasInt = m_hasFlow = m_hasString = false;
                }
                m_rounding = rounding;
            }
            return this;
        }

        /// <summary>
        /// Checks the int form, then flow, then string. Any set int counts as valid. A flow value,
        /// or a string when DisplayFormat is Contracts, is checked with Quantity.isValidFlow unless
        /// the instrument is an autospreader. Otherwise the value is valid when it is not
        /// InvalidValue, so a string in another format must parse as a whole number: "2.5" fails
        /// TryParse and is invalid.
        /// </summary>
        public bool IsValidQuantity()
        {
            if (m_iValue != InvalidValue)
            {
                return true;
            }

            bool chk = false;
            int quantLot = InvalidValue;

            if (m_iFlowValue != InvalidValue)
            {
                quantLot = m_iFlowValue;
                chk = true;
            }
            else if (!string.IsNullOrEmpty(m_sValue))
            {
                // When parsing fails, quantLot is InvalidValue, so text that is no number is not
                // valid.
                if (!int.TryParse(m_sValue, out quantLot))
                    quantLot = InvalidValue;
                chk = (DisplayFormat == QuantityDisplayFormat.Contracts);
            }

            // The AS case requires an InstrumentDetails object
            if (chk && !m_instrumentDetails.IsAutospreader)
            {
                //quantLot needs to be a valid LOT
                return Quantity.isValidFlow(m_instrumentDetails, quantLot);
            }

            return quantLot != InvalidValue;
        }
    }
}
