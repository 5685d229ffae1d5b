/*
 * Orders transactions by ascending Id alone; every other field is ignored.
 */
using System;
using System.Collections.Generic;

namespace DALLANIX.FuturesPairer
{
	class BasicComparer : IComparer<Transaction>
	{
		public int Compare(Transaction x, Transaction y)
		{
			return x.Id.CompareTo(y.Id);
	    }
	}
}
