namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Allows you to process events through the associated event queue and provide 
    /// services for managing the queue, such as methods for accessing and shutting down the thread.
    /// </summary>
    /// <product>
    /// ---Product Info Start---
    /// Products: XTAPI
    /// ---Product Info End---
    /// </product>
    public class UIDispatcher : Dispatcher
    {
        #region Properties
        /// <summary>
        /// Gets the indicator if this is a Worker Dispatcher or UI Dispatcher.
        /// </summary>
        internal override DispatcherType DispatcherType => DispatcherType.GUI;
        #endregion
    }
}
