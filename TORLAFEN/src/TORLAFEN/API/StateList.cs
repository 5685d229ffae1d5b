namespace TORLAFEN.API
{
    using TORLAFEN.API.Bases;

    /// <summary>
    /// StateList - list of <see cref="State"/>.
    /// </summary>
    public class StateList : IDList<State>
    {        
        /// <summary>
        /// Gets the current state.
        /// </summary>
        public State Current
        {
            // Current is simply Last, so list order alone decides which state counts as current.
            get { return Last; }
        }
    }
}
