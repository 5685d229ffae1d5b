/*
 * Holds a Tag-numbered state record for one contract. Unlike the other fields, Symbol carries no
 * Tag.
 */
using System.Diagnostics;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	[DebuggerStepThroughAttribute]
	public class ExchangeNotification
	{
		[Tag(1)]
		public int ContractID;

		public string Symbol;
					
		[Tag(100)]
		public ExchangeNotificationState State;
	}
}
