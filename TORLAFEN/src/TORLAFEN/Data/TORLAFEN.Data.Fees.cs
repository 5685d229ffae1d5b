/*
 * Holds three Tag-numbered rate records, for commissions, user fees and software fees. Each is
 * keyed by a user ID plus a contract or software ID and carries an amount.
 */
using System;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	public class CommissionRecord
	{
		[Tag(1)]
		public int UserID;

		[Tag(2)]
		public int BaseContractID;

		[Tag(3)]
		public CommissionType Type;

		[Tag(4)]
		public double Commissions;

		[Tag(5)]
		public int CurrencyID;

		[Tag(6)]
		public int FeeMask;
	}
}
namespace TORLAFEN.Data
{
	public class UserFeeRecord
	{
		[Tag(1)]
		public int UserID;

		[Tag(2)]
		public int BaseContractID;

		[Tag(3)]
		public bool Pit;

		[Tag(4)]
		public int CurrencyID;

		[Tag(5)]
		public double Value;
	}
}
namespace TORLAFEN.Data
{
	public class SoftwareFeeRecord
	{
		[Tag(1)]
		public int UserID;

		[Tag(2)]
		public int SoftwareID;

		[Tag(3)]
		public double Value;
	}
}
