/*
 * Orders transactions so that those in the given business day's session come first; the others
 * sort by business day, then all ties break on price, execution time and id.
 */
using System;
using System.Collections.Generic;

namespace DALLANIX.FuturesPairer
{
    class IntradayPreferedComparer : IComparer<Transaction>
    {
        internal readonly DateTime BusinessDay;

        public IntradayPreferedComparer(DateTime businessDay)
        {
            BusinessDay = businessDay;
        }

        #region IComparer<Transaction> Members

        public int Compare(Transaction x, Transaction y)
        {
            bool bFirstSameSession = x.IsSameSession(BusinessDay);
            bool bSecondSameSession = y.IsSameSession(BusinessDay);
            // The arguments are swapped so that true sorts before false: x in the session and y
            // not gives false.CompareTo(true) = -1, which places x first.
            int compareResult = bSecondSameSession.CompareTo(bFirstSameSession);
            if (compareResult == 0)
            {
                // Business day is compared only when both transactions lie outside the session,
                // earliest first.
                if (bFirstSameSession == false)
                {
                    compareResult = x.BusinessDay.CompareTo(y.BusinessDay);
                }
                if (compareResult == 0)
                {
                    compareResult = x.Price.CompareTo(y.Price);
                    if (compareResult == 0)
                    {
                        compareResult = x.ExecutionDateTime.CompareTo(y.ExecutionDateTime);
                        if (compareResult == 0)
                            compareResult = x.Id.CompareTo(y.Id);
                    }
                }
            }
            return compareResult;
        }

        #endregion
    }
}
