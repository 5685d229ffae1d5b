/*
 * Dispatch receives a parameterless, result-less _Action, and the implementation decides when it
 * runs.
 */
namespace DALLANIX.FuturesPairer
{
    internal delegate void _Action();

    internal interface TaskDispatcher
    {
        void Dispatch(_Action processor);
    }
}
