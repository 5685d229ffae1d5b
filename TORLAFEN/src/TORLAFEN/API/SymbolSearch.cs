/*
 * Criteria for looking up contracts, built around a Data.SymbolLookupCriteria record. Plain
 * settings read and write that record directly. Exchange, contract group, parent contract and base
 * contract are held as objects and turned into IDs only when Serialize runs. The subclass adds
 * search text, match mode and a result limit. An optional additional expression chains further
 * criteria, and contract filtering is handed to SymbolLookupProcessor. Objects built from a data
 * record resolve IDs back into objects through a Core instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;
using TORLAFEN.Protocol;

namespace TORLAFEN.API
{
	public class SimpleSymbolLookupCriteria : IDObject
	{
		/// <summary>
		/// Shared by all instances and advanced with Interlocked.Increment, so concurrent
		/// constructions get distinct IDs, starting at 1.
		/// </summary>
		private static int _idCounter;
		internal readonly TORLAFEN.Data.SymbolLookupCriteria Data;

		private BaseContract _baseContract;
		private ContractGroup _contractGroup;
		private Exchange _exchange;
		private Contract _parentContract;

		public readonly ContractKindList ContractKinds = new ContractKindList();
		public SimpleSymbolLookupCriteria() : this(Interlocked.Increment(ref _idCounter)) { }
		
		internal SimpleSymbolLookupCriteria(int id) : base(id)
		{
			AdditionalExpression = null;

			// A new record starts with both ContractType and CompoundType set to their don't-care
			// values.
			Data = new TORLAFEN.Data.SymbolLookupCriteria();
			Data.ID = ID;
			Data.ContractType = ContractType.DontCare;
			Data.CompoundType = CompoundType.DntCr;
		}

		/// <summary>
		/// Keeps the source's ID but creates a fresh data record, and the additional expression's
		/// right operand is copied recursively. BaseContract is assigned before ContractType, so
		/// the copied ContractType overrides the type the BaseContract setter derives.
		/// </summary>
		internal SimpleSymbolLookupCriteria(SimpleSymbolLookupCriteria other) : this(other.ID)
		{
			BaseContract = other.BaseContract;
			ByBaseContractsOnly = other.ByBaseContractsOnly;
			CompoundType = other.CompoundType;
			ContractGroup = other.ContractGroup;
			ContractType = other.ContractType;
			Exchange = other.Exchange;
			LockingType = other.LockingType;
			OptionsRequired = other.OptionsRequired;
			OptionType = other.OptionType;
			ParentContract = other.ParentContract;

			if(other.ContractKinds != null)
				ContractKinds.AddRange(other.ContractKinds);

			if (other.AdditionalExpression != null)
			{
				AdditionalExpression = new SymbolLookupExpression(other.AdditionalExpression.Operator,
					new SimpleSymbolLookupCriteria(other.AdditionalExpression.RightOperand));
			}
		}

		/// <summary>
		/// Holds the given record itself as Data, so setters write into it. An ID of 0 means the
		/// reference is not set, and a non-zero ID is resolved through core.
		/// </summary>
		internal SimpleSymbolLookupCriteria(TORLAFEN.Data.SymbolLookupCriteria symbolLookup, Core core) : base(symbolLookup.ID)
		{
			AdditionalExpression = null;

			Data = symbolLookup;

			if (Data.ExchangeID != 0)
			{
				_exchange = core.Exchanges[Data.ExchangeID];
			}

			if (Data.ContractGroupID != 0)
			{
				_contractGroup = core.ContractGroups[Data.ContractGroupID];
			}

			if (symbolLookup.ContractKinds != null)
				ContractKinds.AddRange(symbolLookup.ContractKinds);

			if (Data.ParentContractID != 0)
			{
				_parentContract = core.Contracts.GetContract(Data.ParentContractID);
			}

			if (Data.BaseContractID != 0)
			{
				_baseContract = core.BaseContracts[Data.BaseContractID];
			}

			// An additional expression is rebuilt only when its operand is present.
			if (Data.AdditionalExpression != null && Data.AdditionalExpression.Operand != null)
				AdditionalExpression = new SymbolLookupExpression(Data.AdditionalExpression, core);
		}

		public Exchange Exchange
		{
			get
			{
				return _exchange;
			}
			set
			{
				_exchange = value;
			}
		}

		public ContractGroup ContractGroup
		{
			get
			{
				return _contractGroup;
			}
			set
			{
				_contractGroup = value;
			}
		}

		public ContractType ContractType
		{
			get
			{
				return Data.ContractType;
			}
			set
			{
				Data.ContractType = value;
			}
		}

		public CompoundType CompoundType
		{
			get
			{
				return Data.CompoundType;
			}
			set
			{
				Data.CompoundType = value;
			}
		}

		public bool ByBaseContractsOnly
		{
			get
			{
				return Data.ByBaseContractsOnly;
			}
			set
			{
				Data.ByBaseContractsOnly = value;
			}
		}

		public bool OptionsRequired
		{
			get
			{
				return Data.OptionsRequired;
			}
			set
			{
				Data.OptionsRequired = value;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public double MinStrikePrice
		{
			get
			{
				// With no StrikeRange, the getters report the full double range.
				return Data.StrikeRange != null ? Data.StrikeRange.Min : double.MinValue;
			}
			set
			{
				// Setting Min back to double.MinValue while Max is still double.MaxValue drops
				// StrikeRange entirely. Any other value creates the range on demand and sets Min.
				if (Math.Abs(value - double.MinValue) < 1 && Data.StrikeRange != null && Math.Abs(Data.StrikeRange.Max - double.MaxValue) < 1)
				{
					Data.StrikeRange = null;
				}
				else
				{
					(Data.StrikeRange ?? (Data.StrikeRange = new StrikeRange())).Min = value;
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public double MaxStrikePrice
		{
			get
			{
				return Data.StrikeRange != null ? Data.StrikeRange.Max : double.MaxValue;
			}
			set
			{
				// Mirrors the MinStrikePrice setter. Resetting Max to double.MaxValue while Min is
				// double.MinValue clears the range.
				if (Math.Abs(value - double.MaxValue) < 1 && Data.StrikeRange != null && Math.Abs(Data.StrikeRange.Min - double.MinValue) < 1)
				{
					Data.StrikeRange = null;
				}
				else
				{
					(Data.StrikeRange ?? (Data.StrikeRange = new StrikeRange())).Max = value;
				}
			}
		}

		public SymbolLookupCriteriaOptionType OptionType
		{
			get
			{
				return Data.OptionType;
			}
			set
			{
				Data.OptionType = value;
			}
		}

		public Contract ParentContract
		{
			get
			{
				return _parentContract;
			}
			set
			{
				_parentContract = value;
			}
		}

		public BaseContract BaseContract
		{
			get
			{
				return _baseContract;
			}
			set
			{
				_baseContract = value;
				// A non-null base contract also sets ContractType to the base contract's type.
				// Null leaves ContractType untouched.
				if (_baseContract != null)
				{
					ContractType = _baseContract.Type;
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public SymbolLookupCriteriaLockingType LockingType
		{
			get
			{
				return Data.LockingType;
			}
			set
			{
				Data.LockingType = value;
			}
		}

		public SymbolLookupExpression AdditionalExpression { get; set; }

		/// <summary>
		/// Copies the object references into the record as IDs and returns the same record, not a
		/// copy.
		/// </summary>
		internal virtual TORLAFEN.Data.SymbolLookupCriteria Serialize()
		{
			Data.ID = ID;
			if (BaseContract != null)
			{
				// Searching by base contract clears the exchange, group and kind filters and
				// resets ContractType to DontCare in Data. Because that field backs the
				// ContractType property, the property also reads DontCare afterwards.
				Data.BaseContractID = Math.Abs(BaseContract.ID);
				Data.ExchangeID = 0;
				Data.ContractGroupID = 0;
				Data.ContractKinds = null;
				Data.ContractType = ContractType.DontCare;
				Data.ByBaseContractsOnly = false;
			}
			else
			{
				Data.ExchangeID = _exchange != null ? Exchange.ID : 0;
				Data.ContractGroupID = _contractGroup != null ? _contractGroup.ID : 0;
				Data.BaseContractID = 0;

				// The kinds are sent as a sorted copy, and the ContractKinds list itself is left
				// unsorted.
				Data.ContractKinds = new List<ContractKind>(ContractKinds);
				Data.ContractKinds.Sort();
			}

			Data.ParentContractID = _parentContract != null ? _parentContract.ID : 0;

			if (Data.SearchText != null)
				Data.SearchText = Data.SearchText.ToUpper();

			// An expression without a right operand is sent as null.
			if (AdditionalExpression != null && AdditionalExpression.RightOperand != null)
			{
				Data.AdditionalExpression = AdditionalExpression.Serialize();
			}
			else
			{
				Data.AdditionalExpression = null; 
			}

			return Data;
		}

		public virtual bool ContractFilter(Contract contract)
		{
			return SymbolLookupProcessor.ContractFilter(this, contract);
		}
	}

	public class SymbolLookupCriteria : SimpleSymbolLookupCriteria
	{
		/// <summary>
		/// Set to true only by the internal symbol constructor.
		/// </summary>
		public readonly bool SimpleSymbolSearch = false;

		/// <summary>
		/// A lookup for a single symbol: exact match and at most one result.
		/// </summary>
		internal SymbolLookupCriteria(string symbol) : this()
		{
			SimpleSymbolSearch = true;
			SearchText = symbol;
			Mode = SymbolLookupMode.ExactMatch;
			DesiredResultCount = 1;
		}

		/// <summary>
		/// Chains to the base parameterless constructor, which takes a new ID from the shared
		/// counter. The result limit defaults to 10.
		/// </summary>
		public SymbolLookupCriteria()
		{
			DesiredResultCount = 10;
		}

		/// <summary>
		/// Keeps the record's own MaxRecords, mode and search text, because those properties read
		/// straight from Data.
		/// </summary>
		internal SymbolLookupCriteria(TORLAFEN.Data.SymbolLookupCriteria symbolLookup, Core core) : base(symbolLookup, core)
		{}

		/// <summary>
		/// The base copy constructor creates a new record, so these three values must be copied
		/// here.
		/// </summary>
		internal SymbolLookupCriteria(SymbolLookupCriteria other) : base(other)
		{
			DesiredResultCount = other.DesiredResultCount;
			Mode = other.Mode;
			SearchText = other.SearchText;
		}
		
		public string SearchText
		{
			get
			{
				return Data.SearchText;
			}
			set
			{
				Data.SearchText = value;
			}
		}

		public int DesiredResultCount
		{
			get
			{
				return Data.MaxRecords;
			}
			set
			{
				Data.MaxRecords = value;
			}
		}

		public SymbolLookupMode Mode
		{
			get
			{
				return Data.Mode;
			}
			set
			{
				Data.Mode = value;
			}
		}

        internal override TORLAFEN.Data.SymbolLookupCriteria Serialize()
		{
			var result = base.Serialize();

			// Skipped if SearchText is null, like the null check in the base Serialize.
			if (SearchText != null)
				result.SearchText = SearchText.ToUpper();

		    return result;
		}

		/// <summary>
		/// Hands the source list, the extra predicate and takeN to SymbolLookupProcessor along with
		/// this criteria.
		/// </summary>
		public IEnumerable<Contract> ContractFilter(IEnumerable<Contract> originalList, Predicate<Contract> additionalFilter, int takeN)
		{
			return SymbolLookupProcessor.ContractFilter(this, originalList, additionalFilter, takeN);
		}

		public override bool ContractFilter(Contract contract)
		{
			return SymbolLookupProcessor.ContractFilter(this, contract);
		}
	}

    /// <summary>
    /// Carries only a message.
    /// </summary>
    internal class SymbolLookupException : Exception
    {
        public SymbolLookupException(string message) : base(message)
        {
        }
    }
}
