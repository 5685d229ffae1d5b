/*
 * SymbolLookupMode names five matching styles; SymbolLookupOperator offers And and Or.
 */
namespace TORLAFEN.Data
{
    public enum SymbolLookupMode
    {
        AnyInclusion,
        SymbolStartsWith,
        DescriptionStartsWith,
        AnyStartsWith,
        ExactMatch
    }

    public enum SymbolLookupOperator
    {
        And,
        Or
    }
}
