using System;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO
{
    /// <summary>The asset class of the instrument.</summary>

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public partial struct ProductType : IEquatable<ProductType>
	{
		private Int32 m_Id;

		/// <summary>Default value</summary>
    	public static readonly ProductType Invalid = new ProductType(1);

		/// <summary>Futures</summary>
		public static readonly ProductType Future = new ProductType(2);

		/// <summary>Spread from another instrument</summary>
		public static readonly ProductType Spread = new ProductType(3);
		
		/// <summary>Options</summary>
		public static readonly ProductType Option = new ProductType(4);
		
		/// <summary>Strategy from another group</summary>
		public static readonly ProductType Strategy = new ProductType(5);
		
		/// <summary>Stocks</summary>
		public static readonly ProductType Stock = new ProductType(6);
		
		/// <summary>Bond</summary>
		public static readonly ProductType Bond = new ProductType(7);
		
		/// <summary>Swap</summary>
		public static readonly ProductType Swap = new ProductType(8);
		
		/// <summary>Warrants</summary>
		public static readonly ProductType Warrant = new ProductType(9);
				
		/// <summary>Energy</summary>
		public static readonly ProductType Energy = new ProductType(17);

		/// <summary>Foreign exchange</summary>
		public static readonly ProductType Forex = new ProductType(18);
		
		/// <summary>AutospreaderSpread</summary>
		public static readonly ProductType AutospreaderSpread = new ProductType(19);
		
		/// <summary>Non-deliverable Forward</summary>
		public static readonly ProductType NDF = new ProductType(27);

		/// <summary>Contract for difference</summary>
		public static readonly ProductType CFD = new ProductType(28);

		/// <summary>Index product type</summary>
		public static readonly ProductType Index = new ProductType(30);
		
		/// <summary>Algo</summary>
		public static readonly ProductType Algo =  new ProductType(40);
		
		/// <summary>Aggregator</summary>
		public static readonly ProductType Aggregator =  new ProductType(41);
		
		public ProductType(Int32 id)
		{
			m_Id    = id;
		}
	
		public Int32 Id
		{
			get { return m_Id ;}
		}
		
		public override string ToString() { return this.Name; }
		
		public override int GetHashCode() { return m_Id ; }
		
		public bool Equals(ProductType other)
		{
			return other.m_Id  == m_Id ;
		}
		
		public static bool operator==(ProductType lhs, ProductType rhs)
		{
			return rhs.m_Id  == lhs.m_Id ;
		}
		
		public static bool operator!=(ProductType lhs, ProductType rhs)
		{
			return rhs.m_Id  != lhs.m_Id ;
		}
		
		public static  ProductType Parse(string text, bool ignoreCase)
		{
			ProductType retVal ;
			if( TryParse(text, ignoreCase, out retVal ))
			{
				return retVal ;
			}							
			throw new System.FormatException("Parsing failed");
		}
		
		public static  ProductType Parse( string text )
		{
			ProductType retVal;
			
			if( TryParse(text, false, out retVal ))
			{
				return retVal;
			}							
			throw new System.FormatException("Parsing failed");
		}
		
		private static Dictionary<Int32, String> s_nameCache;
		public static bool TryParse(string text, out ProductType @out)
		{
			return TryParse(text, false, out @out);
		}

    /// <summary>
    /// Used to get all the enum values defined by the current library, and any dynamically loaded libraries.
    /// </summary>
		public static System.Collections.Generic.ICollection<ProductType> AllAvailableValues
        {
			get {return new RuntimeAgileEnumCollectionAdapter_ProductType();}
		}
	}
}
