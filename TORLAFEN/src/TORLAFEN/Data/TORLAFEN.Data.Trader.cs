/*
 * Holds a Tag-numbered trader record cached by ID, with its accounts and user properties as
 * embedded lists.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[DebuggerStepThroughAttribute]
	public class Trader : IDEntity
	{
		[Tag(2)]
		public string Name;
					
		[Tag(3)]
		public int CategoryID;
					
		[Tag(4)]
		public List<Account> Accounts;
					
		[Tag(5)]
		public List<UserProperty> Props;

	}
}
