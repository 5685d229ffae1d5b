/*
 * Identifies a product by market, product type and name, as a value type whose equality and
 * hashing use exactly those three fields. The constructors validate and set the fields, parsing
 * the market and the type from strings where needed, and the default value is Empty. The
 * ToProductInfo and ToProdID instance methods pass this key to static overloads of the same names,
 * which fill native structures through pointers.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using LanvoVan.TTInterop.xtsession;
using LanvoVan.TTInterop.tt_datamodel;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Represents a product by its market, type and name.
    /// </summary>
    [DebuggerDisplay("{Name}, Type={Type}, MarketKey={MarketKey}")]
    public partial struct ProductKey : IEquatable<ProductKey>
    {
        /// <summary>
        /// An empty ProductKey. This is the same as new ProductKey()
        /// </summary>
        public static readonly ProductKey Empty = new ProductKey();

        /// <summary>
        /// The market is validated first, then the name, then the type string, so when several
        /// arguments are bad the market error is thrown first. The type string is parsed ignoring
        /// case, and ProductType.Parse throws FormatException if parsing fails.
        /// </summary>
        public ProductKey(string marketName, string productType, string productName)
            : this()
        {
            setMarket(marketName);
            setProductName(productName);
            if (String.IsNullOrEmpty(productType))
            {
                throw new System.ArgumentException("Product type must not be null nor empty", "productType");
            }
            ProductType theProductType = ProductType.Parse(productType, true);
            m_productType = theProductType;
        }

        public ProductKey(string marketName, ProductType productType, string productName)
            : this()
        {
            m_productType = productType;
            setMarket(marketName);
            setProductName(productName);
        }

        /// <summary>
        /// The MarketKey is taken as given without any check, and only the name is validated.
        /// </summary>
        public ProductKey(MarketKey marketKey, ProductType productType, string productName)
            : this()
        {
            m_MarketKey = marketKey;
            m_productType = productType;
            setProductName(productName);
        }

        /// <summary>
        /// The key for the market to which this product belongs.
        /// </summary>
        public MarketKey MarketKey
        {
            get
            {
                return this.m_MarketKey;
            }
        }

        /// <summary>
        /// The type of the product (e.g., Future, Option, Spread...).
        /// </summary>
        public ProductType Type
        {
            get
            {
                return m_productType;
            }
        }

        /// <summary>
        /// The contract name of this product.
        /// </summary>
        /// <remarks>
        /// This is the fully qualified name of the product, which includes Market Segment, e.g. "CME CrudeOil Supplemental Futures" or "NYMEX CrudeOil Regular Futures"
        /// </remarks>
        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder(70);
            retVal.Append(this.MarketKey.ToString());
            retVal.Append(" ");
            string tempName;
            // A null name and an empty name both print as the placeholder, giving text of the form
            // "<market> <NULL NAME> (<type>)".
            if (String.IsNullOrEmpty(m_name))
            {
                tempName = "<NULL NAME>";
            }
            else
            {
                tempName = m_name;
            }
            retVal.Append(tempName);
            retVal.Append(" (");
            retVal.Append(m_productType.ToString());
            retVal.Append(")");
            return retVal.ToString();
        }

        /// <summary>
        /// Checks if the specified ProductKey is empty.
        /// </summary>
        /// <param name="key">The ProductKey object to check.</param>
        /// <returns><c>true</c> if the specified key is empty, otherwise <c>false</c>.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
		public static bool IsEmpty(ProductKey key)
        {
            // Every constructor rejects a null or empty name, so only the default value, or a copy
            // of Empty, passes this check.
            return key.Equals(Empty);
        }

        public static bool operator ==(ProductKey lhs, ProductKey rhs)
        {
            // Names are compared with string ==, which is ordinal and case-sensitive, so "CL" and
            // "cl" make different keys.
            return ((lhs.m_MarketKey == rhs.m_MarketKey) && (lhs.m_productType == rhs.m_productType) && (lhs.m_name == rhs.m_name));
        }

        public static bool operator !=(ProductKey lhs, ProductKey rhs)
        {
            return (!(lhs == rhs));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(ProductKey rhs)
        {
            return (this == rhs);
        }

        public override int GetHashCode()
        {
            // The numeric ids are mixed with XOR: type Future (2) with a market id of 3 gives 2^3
            // = 1 before the name's hash is folded in. A null name, as in Empty, adds nothing.
            // Equal keys always hash alike because the same three fields decide equality.
            int rhetVal = m_productType.Id ^ m_MarketKey.Id;
            if (null != m_name)
            {
                rhetVal = rhetVal ^ m_name.GetHashCode();
            }
            return rhetVal;
        }

        /// <summary>
        /// Forwards to the static overload of the same name, passing this key by value along with
        /// the gateway and the output pointer.
        /// </summary>
        internal unsafe void ToProductInfo(GatewayKey gatewayKey, NativeContracts.ProductInfo* outProductInfo)
        {
            ProductKey.ToProductInfo(this, gatewayKey, outProductInfo);
        }

        internal unsafe void ToProductInfo(NativeContracts.ProductInfo* outProductInfo)
        {
            ProductKey.ToProductInfo(this, outProductInfo);
        }
        internal unsafe void ToProdID(GatewayKey gatewayKey, norreza.ProdID* prodID)
        {
            ProductKey.ToProdID( this, gatewayKey, prodID);
        }
        private void setProductName(string productName)
        {
            if (String.IsNullOrEmpty(productName))
            {
                throw new System.ArgumentException("Product name must not be null nor empty", "productName");
            }
            m_name = productName;
        }

        private void setMarket(string marketName)
        {
            if (String.IsNullOrEmpty(marketName))
            {
                throw new System.ArgumentException("Market name must not be null nor empty", "marketName");
            }
            MarketKey marketKey = MarketKey.Parse(marketName, true);
            m_MarketKey = marketKey;
        }

        /// <summary>
        /// Equality and hashing read these fields directly, while ToString reads the market through
        /// the MarketKey property.
        /// </summary>
        private MarketKey m_MarketKey;
        private ProductType m_productType;
        private string m_name;
    }
}
