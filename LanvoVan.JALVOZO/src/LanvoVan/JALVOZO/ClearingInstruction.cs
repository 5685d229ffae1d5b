using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    internal enum ClearingInstruction
    {
        Giveup = 4010,
        ManualAuthorization = 4009,
        AutomaticAuthorization = 4008,
        AutomaticPosting = 9,
        ManualPosting = 8,
        Undefined = 0,
    }
}
