using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    public enum ActionCode
    {
        BuySell = 32,
        None = 0,
        Sell = 83,
        Cross = 67,
        Buy = 66,
    }
}
