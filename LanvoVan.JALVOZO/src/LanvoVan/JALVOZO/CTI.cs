using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    internal enum CTI
    {
        OnBehalfOfNonMember = 52,
        OnBehalfOfMember = 51,
        Proprietary = 50,
        IndividualAccount = 49,
    }
}
