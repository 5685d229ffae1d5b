using System;
using System.Collections.Generic;

namespace DallaNix.Adapter.Cqg
{
    /// <summary>
    /// Maps the aliases the host sees to CQG instrument full names and back. The alias is the full
    /// name; a name never seen is passed through unchanged.
    /// </summary>
    internal sealed class NamesDictionary
    {
        private readonly Dictionary<string, string> _cqgNames = new Dictionary<string, string>(StringComparer.Ordinal);

        public string GetAlias(CQG.ICQGInstrument instrument)
        {
            var alias = instrument.FullName;
            lock (_cqgNames)
            {
                _cqgNames[alias] = instrument.FullName;
            }
            return alias;
        }

        public string GetCqgName(string alias)
        {
            string cqgName;
            lock (_cqgNames)
            {
                return _cqgNames.TryGetValue(alias, out cqgName) ? cqgName : alias;
            }
        }
    }
}
