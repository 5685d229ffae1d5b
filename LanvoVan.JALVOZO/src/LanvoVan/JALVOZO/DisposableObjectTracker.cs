using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Provides the means to track IDisposable objects, and the ability to clean them all up as a group if needed.
    /// This class is thread-safe.
    /// </summary>
    internal class DisposableObjectTracker
    {
        #region Member Variables

        /// <summary>
        /// A set, so adding the same object twice keeps one entry and DisposeAll disposes it once.
        /// </summary>
        private HashSet<IDisposable> m_objects;
        /// <summary>
        /// Every access to m_objects goes through lock() on this object, so only its monitor is
        /// used, never any reader/writer locking.
        /// </summary>
        private Object m_objectsLock;

        #endregion

        #region Constructors & Destructors
        /// <summary>
        /// Initializes a new instance of the DisposableObjectTracker class
        /// </summary>
        public DisposableObjectTracker()
        {
            m_objectsLock = new ReaderWriterLockSlim();
            m_objects = new HashSet<IDisposable>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Add an object to the tracker.
        /// </summary>
        /// <param name="obj">The object you want to keep track of</param>
        /// <remarks>Calling Add() twice for the same object will have no effect.</remarks>
        public void Add(IDisposable obj)
        {
            // HashSet is not thread-safe, so each Add, Remove and snapshot takes the same monitor.
            lock (m_objectsLock)
            {
                m_objects.Add(obj);
            }    
        }

        /// <summary>
        /// Remove an object from the tracker.
        /// </summary>
        /// <param name="obj">The object you don't want to keep track of anymore</param>
        public void Remove(IDisposable obj)
        {
            remove(obj, false);
        }

        /// <summary>
        /// Call Dispose() on every IDisposable with the tracker and then remove it from the tracker.
        /// </summary>
        public void DisposeAll()
        {
            // The set is copied and cleared under the lock, then disposed outside it, so a slow
            // Dispose never blocks Add or Remove on other threads.
            List<IDisposable> objList;
            lock (m_objectsLock)
            {
                // Taking a snapshot means objects added after this point stay tracked and are not
                // disposed by this call.
                objList = new List<IDisposable>(m_objects);
                m_objects.Clear();
            }
            foreach(IDisposable obj in objList)
            {
                // A null that was added is held in the set like any other entry and is skipped
                // here rather than dereferenced.
                if (obj!=null)
                    obj.Dispose(); // always call outside a lock so we don't keep it held if a disposer doesn't return immediately. (pretty common, actually.)
            }                
        }
        #endregion
        
        #region Support Methods

        /// <summary>
        /// Remove an object from tracking.
        /// </summary>
        /// <param name="obj">The object</param>
        /// <param name="dispose">Whether to dispose of it, too.</param>
        private void remove(IDisposable obj, bool dispose)
        {
            lock (m_objectsLock)
            {
                // Removing an object that is not tracked has no effect.
                m_objects.Remove(obj);
                // Unlike DisposeAll, this disposes while the lock is still held, so other tracker
                // calls wait until Dispose returns.
                if(dispose && obj!=null) 
                    obj.Dispose();
            }
        }
        #endregion
    }
}
