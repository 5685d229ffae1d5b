namespace DallaNix.Adapter.Cqg
{
    /// <summary>
    /// Maps the aliases the host sees to CQG instrument full names and back: the alias is the full
    /// name.
    /// </summary>
    internal sealed class NamesDictionary
    {
        public string GetAlias(CQG.ICQGInstrument instrument)
        {
            return instrument.FullName;
        }

        public string GetCqgName(string alias)
        {
            return alias;
        }
    }
}
