using System.Threading;
using System.Collections.Generic;

namespace TORLAFEN.API.Remoting
{
    /// <summary>
    /// Thread-safe FIFO of delegates. _ev is set while items may be waiting.
    /// </summary>
    internal class SyncDelegateQueue
    {
        private readonly AutoResetEvent _ev = new AutoResetEvent(false);
        /// <summary>
        /// 100 is only the starting capacity. The queue grows as needed.
        /// </summary>
        private readonly Queue<SimpleDelegate> _queue = new Queue<SimpleDelegate>(100);

        /// <summary>
        /// Wait handle signaling the queue is not emply
        /// </summary>
        public WaitHandle WaitHandle
        {
            get { return _ev; }
        }

        /// <summary>
        /// Returns queue length
        /// </summary>
        public int Count
        {
            get { lock (_queue) { return _queue.Count; } }
        }

        /// <summary>
        /// Inserts an item into queue
        /// </summary>
        /// <param name="item"></param>
        public void Enqueue(SimpleDelegate item)
        {
            lock (_queue)
            {
                _queue.Enqueue(item);
                // Setting the event under the same lock keeps the signal consistent with the queue
                // contents.
                _ev.Set();
            }
        }

        /// <summary>
        /// Get next item from the queue waiting for timeout if empty. <see cref="WaitHandle"/>
        /// </summary>
        /// <param name="timeoutMs">Timeout in milliseconds. Less than 0 value means foceval wait</param>
        /// <returns>Null value if timeout elapsed</returns>
        public SimpleDelegate Dequeue(int timeoutMs)
        {
            // The auto-reset wait consumes the signal. DequeueNoWait(true) sets it again if items
            // remain, so the next waiter wakes. -1 waits forever.
            if (_ev.WaitOne(timeoutMs, false))
                return DequeueNoWait(true);
            return null;
        }

        /// <summary>
        /// Retreives next item in the queue or null if empty
        /// </summary>
        /// <param name="setEvent">Pass the falg to set/reset the event</param>
        /// <returns></returns>
        public SimpleDelegate DequeueNoWait(bool setEvent)
        {
            lock (_queue)
            {
                SimpleDelegate ret = _queue.Count > 0 ? _queue.Dequeue() : null;
                // With setEvent false the event is always reset, even if items remain. A later
                // Dequeue then waits for the next Enqueue. An empty queue returns null.
                if (_queue.Count > 0 && setEvent) _ev.Set();
                else _ev.Reset();
                return ret;
            }
        }
    }
}
