/*
 * Credentials record cached through NamedEntityEx. Key returns AccountSpec, so entries are cached
 * by ID and by account spec.
 */
using System.Diagnostics;
using System.ComponentModel;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[DebuggerStepThroughAttribute]
	public class ExternalAccountCredentials : NamedEntityEx
	{
		[Tag(100)]
		public string AccountSpec;
					
		[Tag(101)]
		public string UserID;
					
		[Tag(102)]
		public string Password;
		

		public override string Key
		{
			get
			{
				return AccountSpec;
			}
		}

	}
}
