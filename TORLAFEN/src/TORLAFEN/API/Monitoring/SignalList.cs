/*
 * A list of signals looked up by int ID and ordered by ascending ID.
 */
namespace TORLAFEN.API.Monitoring
{
    using System.ComponentModel;
    using Bases;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SignalList : IDList<Signal>
    {
        public SignalList()
        {
        }
    }
}
