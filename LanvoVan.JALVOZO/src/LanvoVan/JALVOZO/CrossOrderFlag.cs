using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    internal enum CrossOrderFlag
    {
        SequentialGuaranteed = 1,
        SequentialFast = 0,
    }
}
