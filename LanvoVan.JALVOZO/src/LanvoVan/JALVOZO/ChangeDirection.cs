using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    public enum ChangeDirection
    {
        Up = 3,
        NoChange = 2,
        Down = 1,
        Unknown = 0,
    }
}
