using System.ComponentModel;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class User : IDEntity
	{
	}

	/// <summary>
	/// A named setting of a user.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserProperty
	{
		[Tag(2)]
		public string Name;

		[Tag(3)]
		public string Value;
	}

	/// <summary>
	/// Links a user to another (for example a trader to its administrator).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserRelation
	{
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserChannel
	{
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserContractGroup
	{
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserPitGroup
	{
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserExchange
	{
	}

	/// <summary>
	/// A software product a user may run.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserSoftware : IDEntity
	{
	}

	/// <summary>
	/// Online state of a user as the server reports it.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserStatus
	{
		[Tag(1)]
		public int UserID;

		[Tag(2)]
		public string Name;

		[Tag(3)]
		public bool Online;
	}

	/// <summary>
	/// A user's market data subscription record.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class SubscriptionRec : IDEntity
	{
	}
}
