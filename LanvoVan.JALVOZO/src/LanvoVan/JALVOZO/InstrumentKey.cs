using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Represents an instrument by its product and its id.
    /// </summary>
    [DebuggerDisplay("{ToString()}")]
    public partial struct InstrumentKey : IEquatable<InstrumentKey>
    {
        /// <summary>
        /// The default value: its product key is empty and its series id is null.
        /// </summary>
        public static readonly InstrumentKey Empty = new InstrumentKey();

        /// <summary>
        /// The product key is not checked and may be empty. The series id must be non-empty.
        /// </summary>
        public  InstrumentKey(ProductKey productKey, string seriesKey)
            : this()
        {
            m_productKey = productKey;            
            setId(seriesKey);
        }

        /// <summary>
        /// The key for the market to which the product for this instrument belongs.
        /// </summary>
        public MarketKey MarketKey
        {
            get
            {
                return m_productKey.MarketKey;
            }
        }

        /// <summary>
        /// The ProductKey for this instrument
        /// </summary>
        public ProductKey ProductKey
        {
            get
            {
                return m_productKey;
            }
        }

        /// <summary>
        /// The production series id for this instrument.
        /// </summary>
        public string SeriesKey
        {
            get
            {
                return m_id;
            }
        }

        /// <summary>
        /// Format is "&lt;market&gt; &lt;name&gt; (&lt;type&gt;) &lt;series&gt;". Placeholders are
        /// used for a missing name or a null series.
        /// </summary>
        public override string ToString()
        {
            string tempProductName = this.m_productKey.Name;
            StringBuilder retVal = new StringBuilder(100);
            retVal.Append(this.m_productKey.MarketKey.ToString());
            retVal.Append(" ");
            string tempName;
            if (String.IsNullOrEmpty(tempProductName))
            {
                tempName = "<NULL NAME>";
            }
            else
            {
                tempName = tempProductName;
            }
            retVal.Append(tempName);
            retVal.Append(" (");
            retVal.Append(this.m_productKey.Type.ToString());
            retVal.Append(") ");
            string tempSeriesKey;
            if (m_id != null)
            {
                tempSeriesKey = m_id;
            }
            else
            {
                tempSeriesKey = "<Empty SeriesKey>";
            }

            retVal.Append(tempSeriesKey);
            return retVal.ToString();
        }

        /// <summary>
        /// Indicates whether the instrument is an autospreader.
        /// </summary>
        /// <remarks>
        /// For an instrument to be an autospreader it's <see cref="ProductType"/> must be <see cref="ProductType.AutospreaderSpread"/> or <see cref="ProductType.Aggregator"/>.
        /// </remarks>
        public bool IsAutospreader
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Both autospreader spreads and aggregators count as autospreaders.
                return (m_productKey.Type == ProductType.AutospreaderSpread 
                    || m_productKey.Type == ProductType.Aggregator ) ;
            }
        }

        /// <summary>
        /// Checks if the specified InstrumentKey is empty.
        /// </summary>
        /// <param name="key">The InstrumentKey object to check.</param>
        /// <returns><c>true</c> if the specified key is empty, otherwise <c>false</c>.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
		public static bool IsEmpty(InstrumentKey key)
        {
            return key == Empty;
        }

        public static bool operator ==(InstrumentKey lhs, InstrumentKey rhs)
        {
            // The series id is compared with string ==, which is ordinal and case-sensitive.
            return ( lhs.m_productKey == rhs.m_productKey && lhs.m_id == rhs.m_id );
        }

        public static bool operator !=(InstrumentKey lhs, InstrumentKey rhs)
        {
            return (!(lhs == rhs));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(InstrumentKey rhs)
        {
            return ( this == rhs ) ;
        }

        public override int GetHashCode()
        {
            // The series hash is mixed in only when the id is not null. This keeps Empty hashable.
            int retVal = m_productKey.GetHashCode();
            if (m_id != null)
            {
                retVal = retVal ^ m_id.GetHashCode();
            }
            
            return retVal;
        }

        private void setId(string seriesKey)
        {
            if(String.IsNullOrEmpty(seriesKey))
            {
                throw new System.ArgumentException("seriesKey must not be null nor empty", "seriesKey");
            }
            m_id = seriesKey;
        }

        private ProductKey m_productKey;
        private string m_id;
    }
}
