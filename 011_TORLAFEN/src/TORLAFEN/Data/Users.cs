using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class User : IDEntity
	{
		[Tag(2)]
		public string Name;

		[Tag(3)]
		public string Description;

		[Tag(4)]
		public UserType Type;

		[Tag(5)]
		public bool Active;
	}

	/// <summary>
	/// A named setting of a user.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserProperty
	{
		[Tag(1)]
		public int UserID;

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
		[Tag(1)]
		public int UserID;

		[Tag(2)]
		public int RelatedUserID;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserChannel
	{
		[Tag(1)]
		public int UserID;

		[Tag(2)]
		public int ChannelID;

		[Tag(3)]
		public ChannelAccess Access;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserContractGroup
	{
		[Tag(1)]
		public int UserID;

		[Tag(2)]
		public int ContractGroupID;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserPitGroup
	{
		[Tag(1)]
		public int UserID;

		[Tag(2)]
		public int PitGroupID;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserExchange
	{
		[Tag(1)]
		public int UserID;

		[Tag(2)]
		public int ExchangeID;
	}

	/// <summary>
	/// A software product a user may run.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserSoftware : IDEntity
	{
		[Tag(2)]
		public int UserID;

		[Tag(3)]
		public string Name;

		[Tag(4)]
		public bool Enabled;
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
		[Tag(2)]
		public int UserID;

		[Tag(3)]
		public int ContractID;

		[Tag(4)]
		public SubscriptionType Type;
	}
}
