using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    internal enum AccountCode
    {
        UnknownCode = 90,
        Segregated = 83,
        NonSegregated = 78,
        MarketMaker = 77,
        MarketMakerCLient = 76,
        House = 72,
        GiveupToSingle = 71,
        Giveup = 65,
        None = 32,
        Unknown = 85,
        Customer = 67,
    }
}
