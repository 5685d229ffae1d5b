using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    internal enum AuditStatus
    {
        Info = 5,
        Error = 3,
        OK = 2,
        Warning = 4,
        Reject = 1,
        Alert = 6,
        Accept = 0,
    }
}
