/*
 * Builds the history of trading sessions for one account and contract from a data load.
 * Transactions are grouped by business day into sessions, and a session is added for the load's
 * own position key if none matches it. The sessions are then sorted by day and chained by setting
 * each one's NextSession in turn. Setting NextSession copies carried-over transactions into the
 * later session, so chaining has to follow the sort. The result is cached under the account and
 * contract, and sessions are looked up by business day.
 */
using System;
using System.Collections.Generic;
using TORLAFEN;
namespace DALLANIX.FuturesPairer
{
    internal class TradingActivity : CacheItem<AccountAndContract>, AlgorithmDataUnit
    {
        internal static TradingActivity Load(DataLoad dataLoad)
        {
            // Builds a comparer for each business day from that day, whereas LoadBasic shares one
            // static comparer across all days.
            return Load(dataLoad, businessDay => new IntradayPreferedComparer(businessDay));
        }

        internal static TradingActivity LoadBasic(DataLoad dataLoad)
        {
            return Load(dataLoad, businessDay => BasicComparer);
        }

        private static TradingActivity Load(DataLoad dataLoad, TORLAFEN.Func<DateTime, IComparer<Transaction>> createComparer)
        {
            List<TradingSession> list = dataLoad.Transactions.GroupBy(x => x.BusinessDay).Convert(g => new TradingSession(g.Left, createComparer(g.Left), g.Right)).ToList();
            // PositionKey.Equals compares the full key, including the day, so the loaded position
            // always gets a session even when it had no transactions that day.
            if (!list.Any(x => x.PositionKey.Equals(dataLoad.PositionKey)))
                list.Add(new TradingSession(dataLoad.PositionKey, createComparer(dataLoad.PositionKey.BusinessDay)));
            // The chaining below assumes ascending days, because each assignment pushes open or
            // later-paired transactions forward into the next session.
            list.Sort((x, y) => x.PositionKey.BusinessDay.CompareTo(y.PositionKey.BusinessDay));
            TradingSession priorSession = null;
            foreach (TradingSession tradingSession in list)
            {
                // The first session is never assigned as anyone's NextSession, and the last one's
                // NextSession stays null.
                if (priorSession != null)
                    priorSession.NextSession = tradingSession;
                priorSession = tradingSession;
            }
            return new TradingActivity(dataLoad.PositionKey, list);
        }

        internal TradingActivity(PositionKey key, IEnumerable<TradingSession> sessions)
        {
            _Key = key;
            _Sessions = new List<TradingSession>(sessions);
        }

        public TradingSession this[DateTime businessDay]
        {
            get { return _Sessions.Find(x => x.PositionKey.BusinessDay == businessDay); }
        }

        public bool IncompleteData(DateTime businessDay)
        {
            // The day is incomplete when it has no session or comes before the load's day; with a
            // key day of Tuesday, Monday counts as incomplete even if it has a session.
            return this[businessDay] == null || businessDay < _Key.BusinessDay;
        }

        public IEnumerable<TradingSession> Sessions
        {
            get { return _Sessions; }
        }

        public IEnumerable<Transaction> UnpairedTransactions
        {
            // Reads only the latest session, which after chaining also holds the transactions
            // carried forward from earlier days that are still open.
            get { return Sessions.Last().UnpairedTransactions; }
        }

        public AccountAndContract Key
        {
            get { return _Key.AccountAndContract; }
        }

        private static BasicComparer BasicComparer = new BasicComparer();

        private readonly List<TradingSession> _Sessions;
        private PositionKey _Key;
    }
}
