/*
 * Runs a delegate with its arguments through the DynamicRunnable base and reports progress on the
 * given DispatcherOperation as the call starts and ends.
 */
using System;

using LanvoVan.JALVOZO;

internal class DispatcherOperationRunnable : DynamicRunnable
{
    #region Fields
    private DispatcherOperation m_operation;
    #endregion

    #region Constructors
    public DispatcherOperationRunnable(DispatcherOperation operation, Delegate method, params object[] @params)
        : base(method, @params)
    {
        m_operation = operation;
    }
    #endregion

    #region Overrides
    protected override void run()
    {
        // Executing is set before the call and Completed only after Run returns, so an exception
        // from Run leaves the status at Executing.
        m_operation.Status = DispatcherOperationStatus.Executing;
        Run();
        m_operation.Status = DispatcherOperationStatus.Completed;
    }
    #endregion
}
