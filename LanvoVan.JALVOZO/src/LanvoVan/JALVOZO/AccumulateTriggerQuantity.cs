using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    public enum AccumulateTriggerQuantity
    {
        Reset = 1,
        Accumulate = 2,
        None = 0,
    }
}
