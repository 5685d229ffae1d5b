using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    public enum AlgoOrderDisconnectAction
    {
        Pause = 1,
        Leave = 0,
        None = 3,
        Delete = 2,
    }
}
