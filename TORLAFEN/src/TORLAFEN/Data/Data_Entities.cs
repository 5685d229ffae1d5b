/*
 * Declares entity types that derive from NamedEntity. Most add nothing or only tagged fields. Two
 * carry logic: Category decides whether two category ids are compatible, and Route turns its Kinds
 * text into a list of ContractKind values.
 */
namespace TORLAFEN.Data {
	#region usings
	using System;
	using TORLAFEN.Protocol;
	using System.ComponentModel;
    using ProtoSharp.Core;
	#endregion

	#region class Currency
	/// <summary>
	/// currency
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Currency : NamedEntity {

        public const string FxPrefix = "*";
	}
	#endregion Currency

	#region class Exchange
	/// <summary>
	/// exchange
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Exchange: NamedEntity {

		/// <summary>
		/// Exchange TimeZone name.
		/// </summary>
        [Tag(10)]
        public string TimeZone;

		/// <summary>
		/// Market Identifier Code
		/// </summary>
        [Tag(11)]
        public string MIC;
		
		/// <summary>
		/// Floor MIC
		/// </summary>
        [Tag(12)]
        public string MIC_Floor;

        /// <summary>
        /// Pit Exchange Id
        /// </summary>
        [Tag(13)]
        public Int32 PitExchangeId;

        /// <summary>
        /// Indicates whether this exchange requires entitlement
        /// </summary>
        [Tag(14)]
        public Boolean EntitlementRequired;
    }
	#endregion Exchange

	#region class ContractGroup
	/// <summary>
	/// ContractGroup
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ContractGroup : NamedEntity {
    }
	#endregion ContractGroup

	#region Class Channel
	/// <summary>
	/// Channel
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Channel : NamedEntity {
    }
	#endregion Class Channel

	#region class PitGroup
	/// <summary>
	/// PitGroup
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PitGroup : NamedEntity {
    }
	#endregion PitGroup

	#region class ClearingHouse
	/// <summary>
	/// ClearingHouse
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ClearingHouse : NamedEntity {
    }
	#endregion ClearingHouse

	#region class Category
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class Category: NamedEntity {
		/// <summary>
		/// Equal ids are compatible without any lookup. Otherwise both categories are fetched from
		/// Cache, and an exception names the first id that is missing. Names are compared ignoring
		/// case. If either name has two or fewer characters, the whole names must match; otherwise
		/// only the first three characters count. So "Abc1" and "ABCx" are compatible, while "AB"
		/// and "ABC" are not.
		/// </summary>
		public static bool AreCategoriesCompatible(int categoryId1, int categoryId2) {
			if (categoryId1 == categoryId2)
				return true;

			Category c1 = Cache.Get<Category>(categoryId1);
			Category c2 = Cache.Get<Category>(categoryId2);
			if (c1 == null || c2 == null)
				throw new Exception(string.Format("User category id: {0} not found", c1 == null ? categoryId1 : categoryId2));

			if (c1.Name.Length <= 2 || c2.Name.Length <= 2)
				return c1.Name.ToUpper() == c2.Name.ToUpper();

			return c1.Name.ToUpper().Substring(0, 3) == c2.Name.ToUpper().Substring(0, 3);
		}
	}
	#endregion

	#region class Route
	/// <summary>
	/// Route
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
    public class Route : NamedEntity {

        [Tag(100)]
        public System.Collections.Generic.List<ContractKind> ContractKinds;
        [Tag(101)]
        public int ProviderID;

        public string Kinds;

        /// <summary>
        /// Builds a fresh ContractKinds list from Kinds, which must be set before the call. Kinds
        /// is split on commas, spaces and semicolons. Each token that fails to parse is logged with
        /// the route name and skipped, and the rest are kept. Kinds is then set to null, so the
        /// text is used up once.
        /// </summary>
        public void ParseKinds() {
            ContractKinds = new System.Collections.Generic.List<ContractKind>();
            string[] kinds = Kinds.Split(new char[] { ',', ' ', ';' });
            for (int i = 0; i < kinds.Length; i++) {
                string s = kinds[i];
                try {
                    ContractKinds.Add(TORLAFEN.Enum<ContractKind>.Parse(s));
                } catch {
                    Log.WriteLine(Severity.Err, "Wrong contract kind in route: {0} {1}", Name, s);
                }
            }
            Kinds = null;
        }
    }
	#endregion
}
