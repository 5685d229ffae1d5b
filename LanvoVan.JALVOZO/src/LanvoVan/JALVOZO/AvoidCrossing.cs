using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    public enum AvoidCrossing
    {
        DeleteOld = 2,
        RejectNew = 1,
        NoCheck = 0,
    }
}
