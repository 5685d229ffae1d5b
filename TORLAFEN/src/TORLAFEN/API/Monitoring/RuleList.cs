/*
 * A NamedList of Rule, found by int ID or by string Key.
 */
namespace TORLAFEN.API.Monitoring
{
    using System.ComponentModel;
    using Bases;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RuleList : NamedList<Rule>
    {
        public RuleList()
        {
        }
    }
}
