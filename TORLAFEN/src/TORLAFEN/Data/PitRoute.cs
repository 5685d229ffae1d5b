/*
 * Describes a route for a base contract, account and clearing house that is active during a daily
 * time window. CheckTime tests a time of day against the window, and Key orders routes by those
 * three IDs.
 */
using System;
using System.Collections.Generic;

using ProtoSharp.Core;

namespace TORLAFEN.Data {
	public class PitRoute : IDEntity {
		[Tag(2)]
		public string Name;
		[Tag(3)]
		public int BaseContractID;
		[Tag(4)]
		public int AccountID;
		[Tag(5)]
		public int PitGroupID;
		[Tag(6)]
		public int ClearingHouseID;

		[Tag(7)]
		public TimeSpan TimeFrom;
		[Tag(8)]
		public TimeSpan TimeTo;

		/// <summary>
		/// Equal bounds mean the route is open all day. A window such as 22:00 to 06:00 wraps past
		/// midnight: 23:00 and 05:00 pass, 12:00 fails. The start is inclusive and the end
		/// exclusive.
		/// </summary>
		public bool CheckTime ( TimeSpan time ) {
			if ( TimeFrom == TimeTo ) // 24h
				return true;
			if ( TimeFrom < TimeTo )
				return TimeFrom <= time && time < TimeTo;
			else
				return TimeFrom <= time || time < TimeTo;
		}

		public PitRoute.Key GetKey () {
			return new Key ( BaseContractID, AccountID, ClearingHouseID);
		}

		public class Key : IComparable {
			public int BaseContractID;
			public int AccountID;
			public int ClearingID;

			public Key ( int bcID, int accID, int chID ) {
				BaseContractID = bcID;
				AccountID = accID;
				ClearingID = chID;
			}

			/// <summary>
			/// Compares BaseContractID, then AccountID, then ClearingID. A non-Key argument leaves
			/// k null and throws NullReferenceException.
			/// </summary>
			public int CompareTo ( object obj ) {
				Key k = obj as Key;
				int res = Comparer<int>.Default.Compare ( BaseContractID, k.BaseContractID );
				if ( res == 0 )
					res = Comparer<int>.Default.Compare ( AccountID, k.AccountID );
				if ( res == 0 )
					res = Comparer<int>.Default.Compare ( ClearingID, k.ClearingID );
				return res;
			}
		}

	}
}
