using System;
using System.Collections.Generic;

namespace DallaNix.Adapter.Common
{
    /// <summary>
    /// What the platform accounts share: their names and the listeners they report to. A platform
    /// account raises the IAccountListener calls on every entry of Listeners.
    /// </summary>
    public abstract class AccountBase : IAccount
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private readonly List<IAccountListener> _listeners = new List<IAccountListener>();

        protected AccountBase(string anId, string aName, string aNumber, string aProvider)
        {
            Id = anId;
            Name = aName;
            Number = aNumber;
            Provider = aProvider;
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public string Number { get; private set; }

        public string Provider { get; private set; }

        protected IList<IAccountListener> Listeners
        {
            get { return _listeners; }
        }

        /// <summary>
        /// The listener is added before the replay of the current state, so it is among those
        /// ReportInitialData reaches.
        /// </summary>
        public void AddListener(IAccountListener aListener)
        {
            _listeners.Add(aListener);
            ReportInitialData(aListener);
        }

        public void RemoveListener(IAccountListener aListener)
        {
            _listeners.Remove(aListener);
        }

        public abstract void CancelOrder(string anOrderId);

        public abstract void ConvertToMarket(string anOrderId);

        protected abstract void ReportInitialData(IAccountListener aListener);

        /// <summary>
        /// Milliseconds since 1970-01-01 UTC. A local time is turned into UTC first; a time of
        /// unspecified kind is taken as UTC.
        /// </summary>
        public static long ToUnixTimeStamp(DateTime aDateTime)
        {
            var utc = aDateTime.Kind == DateTimeKind.Local ? aDateTime.ToUniversalTime() : aDateTime;
            return (long)(utc - UnixEpoch).TotalMilliseconds;
        }
    }
}
