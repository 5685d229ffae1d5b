/*
 * Two lock-wrapped collections. SafeQue wraps a Queue and SafeList wraps a List, and each guards
 * the shown members that touch the inner collection with a private lock object that SyncRoot
 * exposes, so callers can hold the same lock across several calls. The snapshot and drain methods
 * (ClearValues, ToList, Clear) hand back lists that the caller then owns outside the lock.
 */
using System;
using System.Collections.Generic;

namespace TORLAFEN
{
    /// <summary>
    /// 线程安全队列，添加 SafeList行为方法
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SafeQue<T>
    {
        Queue<T> m_Que = new Queue<T>();
        /// <summary>
        /// 线程同步锁
        /// </summary>
        private object _SyncRoot = new Object();

        public object SyncRoot
        {
            // Exposed so a caller can lock it around, for example, Count followed by Dequeue and
            // make the check-then-take atomic.
            get { return _SyncRoot; }
        }
        public int Count
        {
            get
            {
                lock (SyncRoot)
                    return m_Que.Count;
            }
        }

        public void Enqueue(T item)
        {
            lock (SyncRoot)
            {
                m_Que.Enqueue(item);
            }
        }


        public T Dequeue()
        {
            lock (SyncRoot)
            {
                // Queue throws InvalidOperationException when empty; DequeueOrNull avoids that.
                return m_Que.Dequeue();
            }
        }

        public T DequeueOrNull()
        {
            lock (SyncRoot)
            {
                if (m_Que.Count > 0)
                {
                    return m_Que.Dequeue();
                }
                else
                    return default(T);
            }
        }
        public void Clear()
        {
            lock (SyncRoot)
            {
                m_Que.Clear();
            }
        }
        public List<T> ClearValues()
        {
            lock (SyncRoot)
            {
                // The copy and the clear happen under one lock, so no enqueue slips in between.
                // The list is in first-in, first-out order.
                var list = new List<T>(m_Que);
                m_Que.Clear();
                return list;
            }
        }

        public void DequeueForEach(Action<T> action)
        {
            lock (SyncRoot)
            {
                // The action runs inside the lock, so other threads' Enqueue calls wait until the
                // queue is drained. If the action throws, the item just dequeued is lost and the
                // rest stay queued.
                while (m_Que.Count > 0)
                {
                    action(m_Que.Dequeue());
                }
            }
        }
    }



    /// <summary>
    /// 线程安全列表，封装了 SyncRoot属性 和 Count属性
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SafeList<T>
    {
        /// <summary>
        /// Protected for subclasses, which must lock SyncRoot themselves when they touch it.
        /// </summary>
        protected List<T> m_List;
        public object SyncRoot
        {
            get { return _SyncRoot; }
        }

        private object _SyncRoot = new Object();

        public SafeList()
        {
            m_List = new List<T>();
        }

        public SafeList(IEnumerable<T> list)
        {
            m_List = new List<T>(list);
        }

        public int Count
        {
            get { lock (SyncRoot) return m_List.Count; }
        }

        /// <summary>
        /// 添加元素.
        /// </summary>
        /// <param name="item"></param>
        /// <returns>当前容器的元素总数</returns>
        public int Add(T item)
        {
            lock (SyncRoot)
            {
                // The count is read under the same lock, so it includes this item.
                m_List.Add(item);
                return m_List.Count;
            }
        }

        /// <summary>
        /// 添加一组元素.
        /// </summary>
        /// <param name="items"></param>
        /// <returns>当前容器的元素总数</returns>
        public int AddRange(IEnumerable<T> items)
        {
            lock (SyncRoot)
            {
                m_List.AddRange(items);
                return m_List.Count;
            }
        }

        /// <summary>
        /// 移除元素.
        /// </summary>
        /// <param name="item"></param>
        /// <returns>当前容器元素总数</returns>
        public int Remove(T item)
        {
            lock (SyncRoot)
            {
                // Removes only the first equal element. An absent item leaves the list unchanged,
                // and the count is still returned.
                m_List.Remove(item);
                return m_List.Count;
            }
        }

        /// <summary>
        /// 清理容器.
        /// </summary>
        /// <returns>被清理元素的列表</returns>
        public List<T> Clear()
        {
            lock (SyncRoot)
            {
                // Swaps in a fresh list and hands back the old instance without copying.
                // ClearValues instead copies and then empties the same instance.
                var list = m_List;
                m_List = new List<T>();
                return list;
            }
        }

        /// <summary>
        /// 遍历容器.
        /// </summary>
        /// <param name="action"></param>
        public void ForEach(Action<T> action)
        {
            lock (SyncRoot)
                m_List.ForEach(action);
        }

        /// <summary>
        /// 移除符合条件的元素.
        /// </summary>
        /// <param name="predicate"></param>
        public void RemoveIf(Predicate<T> predicate)
        {
            lock (SyncRoot)
                m_List.RemoveAll(predicate);
        }

        /// <summary>
        /// 移除符合条件的元素返回其列表，仿效数据库的记录提取.
        /// </summary>
        /// <param name="pred"></param>
        /// <returns></returns>
        public IEnumerable<T> ExtractIf(Predicate<T> pred)
        {
            var list = new List<T>(m_List.Count);
            lock (SyncRoot)
            {
                //删除时倒序删除
                for (int i = m_List.Count - 1; i >= 0; i--)
                {
                    T it = m_List[i];
                    if (pred(it))
                    {
                        m_List.RemoveAt(i);
                        list.Add(it);
                    }
                }
            }
            //当送返回时保持跟列表中一样的顺序
            list.Reverse();
            return list;
        }

        public List<T> ClearValues()
        {
            lock (SyncRoot)
            {
                var list = new List<T>(m_List);
                m_List.Clear();
                return list;
            }
        }

        public int FindIndex(Predicate<T> pred)
        {
            lock (SyncRoot)
            {
                // Returns -1 when nothing matches. The index can be stale once the lock is
                // released.
                return m_List.FindIndex(pred);
            }
        }

        public T Find(Predicate<T> pred)
        {
            lock (SyncRoot)
            {
                // Returns default(T) when nothing matches.
                return m_List.Find(pred);
            }
        }

        public void RemoveAt(int ind)
        {
            lock (SyncRoot)
            {
                m_List.RemoveAt(ind);
            }
        }


        public bool Any(Predicate<T> pred)
        {
            lock (SyncRoot)
            {
                // Exists reports whether any item matches, including a null or default value.
                return m_List.Exists(pred);
            }
        }


        public T this[int index]
        {
            get
            {
                lock (SyncRoot)
                {
                    // An index outside 0..Count-1 throws ArgumentOutOfRangeException.
                    return m_List[index];
                }
            }
            set
            {
                lock (SyncRoot)
                {
                    m_List[index] = value;
                }
            }
        }

        public List<T> ToList()
        {
            lock (SyncRoot)
            {
                // A snapshot copy; later changes to the SafeList don't affect it.
                return new List<T>(m_List);
            }
        }

        public bool Contains(T item)
        {
            lock (SyncRoot)
            {
                return m_List.Contains(item);
            }
        }
    }
}
