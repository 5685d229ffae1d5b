using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    public enum EndTimeAction
    {
        Leave = 3,
        GoToMarket = 2,
        None = 0,
        Cancel = 1,
    }
}
