/*
 * Describes a symbol search request: free text plus filters on contract kind, exchange, group,
 * type, option type, strike range and parent or base contract, with a record limit, lookup mode,
 * locking type and priority. SymbolLookupExpression lets one criteria object carry another through
 * an operator, so searches can nest. StrikeRange tests a strike against inclusive bounds.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SymbolLookupCriteria : IDEntity
    {
        [Tag(10)]
        public string SearchText;

        [Tag(11)]
        public List<ContractKind> ContractKinds;

        [Tag(12)]
        public int MaxRecords;

        [Tag(13)]
        public SymbolLookupMode Mode;

        [Tag(14)]
        public int ExchangeID;

        [Tag(15)]
        public int ContractGroupID;

        [Tag(16)]
        public ContractType ContractType;

        [Tag(17)]
        public bool ByBaseContractsOnly;

        [Tag(18)]
        public bool OptionsRequired;

        [Tag(19)]
        public SymbolLookupCriteriaOptionType OptionType;

        [Tag(20)]
        public int ParentContractID;

        [Tag(21)]
        public int BaseContractID;

        [Tag(22)]
        public CompoundType CompoundType;

        [Tag(23)]
        public SymbolLookupExpression AdditionalExpression;

        [Tag(24)]
        public SymbolLookupCriteriaLockingType LockingType;

        [Tag(25)]
        public StrikeRange StrikeRange;

        [Tag(1000)]
        /// <summary>
        /// Primary users: GlobalLookup, OptionsWindow, SearchWindow, OptionsExplorer
        /// </summary>
        public int Priority;
    }

    public class StrikeRange
    {
        [Tag(1)]
        public double Min;

        [Tag(2)]
        public double Max;

        /// <summary>
        /// The bounds are the most negative and the largest finite doubles. Each read builds a new
        /// instance, so changing one copy never affects the next.
        /// </summary>
        public static StrikeRange Default
        {
            get
            {
                return new StrikeRange()
                {
                    Min = double.MinValue,
                    Max = double.MaxValue
                };
            }
        }

        /// <summary>
        /// Both ends are inclusive, and values that Tools.EqualDouble judges equal to a bound also
        /// pass. Example: with Min 100 and Max 110, a strike of 110 is accepted through the
        /// equality test.
        /// </summary>
        public bool In(double strikePrice)
        {
            return (Min < strikePrice || Tools.EqualDouble(strikePrice, Min)) &&
                (strikePrice < Max || Tools.EqualDouble(strikePrice, Max));
        }
    }

    public class SymbolLookupExpression
    {
        [Tag(1)]
        public SymbolLookupOperator Operator;

        [Tag(2)]
        public SymbolLookupCriteria Operand;
    }
}
