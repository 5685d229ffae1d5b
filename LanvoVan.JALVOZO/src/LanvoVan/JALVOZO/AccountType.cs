using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    public enum AccountType
    {
        A9 = 21,
        A8 = 20,
        A7 = 19,
        A6 = 18,
        A5 = 17,
        A4 = 16,
        A3 = 3,
        A2 = 2,
        A1 = 1,
        U3 = 15,
        U2 = 14,
        U1 = 13,
        None = 0,
        P3 = 12,
        P2 = 11,
        P1 = 10,
        M3 = 9,
        M2 = 8,
        M1 = 7,
        G3 = 6,
        G2 = 5,
        G1 = 4,
    }
}
