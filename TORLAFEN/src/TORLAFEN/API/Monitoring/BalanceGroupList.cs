/*
 * Holds several balance groups and converts them to and from one string. Serialize joins each
 * group's serialized form with ';', while Deserialize also accepts ',' and spaces as separators.
 */
using System.Linq;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API.Monitoring
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class BalanceGroupList : BasicList<BalanceGroup>
    {
        internal string Serialize()
        {
            return string.Join(";", this.Convert(x => x.Serialize()).ToArray());
        }

        public static BalanceGroupList Deserialize(TORLAFENClient client, string balanceGroupList)
        {
            var result = new BalanceGroupList();
            // Because spaces also split here, "A + B" becomes the separate pieces "A", "+" and
            // "B".
            foreach (var item in balanceGroupList.Split(new[] {',', ';', ' '}, System.StringSplitOptions.RemoveEmptyEntries))
            {
                result.Add(BalanceGroup.Deserialize(client, item));
            }
            return result;
        }

        public override string ToString()
        {
            return Serialize();
        }
    }
}
