/*
 * Two ways to run a unit of work: inline on the calling thread, or queued to the .NET thread pool.
 */
using System.Threading;

namespace DALLANIX.FuturesPairer
{
    class SingleThreadTaskDispatcher : TaskDispatcher
    {
        #region TaskDispatcher Members

        public void Dispatch(_Action processor)
        {
            processor();
        }

        #endregion
    }

    class MultiThreadTaskDispatcher : TaskDispatcher
    {
        #region TaskDispatcher Members

        public void Dispatch(_Action processor)
        {
            // Dispatch returns before processor has run.
            ThreadPool.QueueUserWorkItem(x => { processor(); });
        }

        #endregion
    }
}
