/*
 * A thread-safe first-in, first-out queue: producers add items under a lock, and consumers either
 * wait on an auto-reset event or take an item at once. Adding signals the event, and a removal
 * that leaves items behind signals it again. Two counters tally items added and removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace TORLAFEN
{
        public class SyncQueue<T>
        {
            public int CounterIn { get; protected set; }
            public int CounterOut { get; protected set; }
            protected Queue<T> m_Queue = new Queue<T>(1000);
            protected Object SyncRoot = new Object();
            /// <summary>
            /// Set while items may remain; each successful wait resets it, so one signal releases
            /// one waiting consumer.
            /// </summary>
            protected AutoResetEvent ev = new AutoResetEvent(false);

            public SyncQueue()
            {
            }

            public int Enqueue(T item)
            {
                lock (SyncRoot)
                {
                    m_Queue.Enqueue(item);
                    ev.Set();
                    CounterIn += 1;
                    return m_Queue.Count;
                }
            }

            /// <summary>
            /// Reads an object from the Queue, waiting up to TimeoutMs milliseconds.
            /// </summary>
            /// <param name="TimeoutMs">Maximum number of milliseconds to wait for an 
            /// object to be added.</param>
            /// <returns>T.</returns>
            public T Dequeue(int TimeoutMs)
            {
                // A successful wait can still yield default(T) if Clear emptied the queue after
                // the signal; a stored default value looks the same as a timeout.
                if (ev.WaitOne(TimeoutMs, false) == true)
                {
                    return DequeueNoWait();
                }
                else
                {
                    return default(T);
                }
            }

            public T DequeueNoWait()
            {
                lock (SyncRoot)
                {
                    T t;
                    if (m_Queue.Count > 0)
                    {
                        t = m_Queue.Dequeue();
                        CounterOut += 1;
                    }
                    else
                    {
                        t = default(T);
                    }

                    // Two enqueues before any wait leave the event set only once, so the first
                    // dequeue must set it again for the second item to wake a waiter.
                    if (m_Queue.Count > 0)
                    {
                        ev.Set();
                    }

                    return t;
                }
            }

            public int Count => m_Queue.Count;

            /// <summary>
            /// Clears only the items; the counters and any pending signal stay as they were.
            /// </summary>
            public void Clear()
            {
                lock(SyncRoot)
                {
                    m_Queue.Clear();
                }
            }

            public string GetStats()
            {
                // For example, 5 added and 3 removed gives "Queue 5/3".
                return String.Format("Queue {0}/{1}", CounterIn, CounterOut);
            }

            public void ClearStats()
            {
                lock (SyncRoot)
                {
                    
                    CounterIn = 0;
                    CounterOut = 0;
                }
            }

        }


}
