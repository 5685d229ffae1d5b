/*
 * Holds a Tag-numbered fee row: a value in a currency for one base contract, with a pit flag,
 * clearing house and fee type.
 */
using System.Diagnostics;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	[DebuggerStepThroughAttribute]
	public class ContractFee
	{
		[Tag(1)]
		public int BaseContractID;
					
		[Tag(2)]
		public bool Pit;
					
		[Tag(3)]
		public int ClearingHouseID;
					
		[Tag(4)]
		public int CurrencyID;
					
		[Tag(5)]
		public FeeType FeeTypeID;
					
		[Tag(6)]
		public double Value;

		[Tag(7)]
		public int ClearingHouseUBIXMapID;
	}
}
