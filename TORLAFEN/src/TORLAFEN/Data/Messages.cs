using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	/// <summary>
	/// A chat line between users; ToUserID 0 addresses the system.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ChatMessage
	{
		[Tag(1)]
		public int FromUserID;

		[Tag(2)]
		public int ToUserID;

		[Tag(3)]
		public string Message;

		[Tag(4)]
		public DateTime Timestamp;

		[Tag(5)]
		public string Exception;
	}

	/// <summary>
	/// A news line posted to a channel.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class NewsMessage
	{
		[Tag(1)]
		public int ChannelID;

		[Tag(2)]
		public string Message;

		[Tag(3)]
		public DateTime Timestamp;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class Dashboard
	{
		[Tag(1)]
		public List<DashboardMessage> Messages;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DashboardMessage
	{
		[Tag(1)]
		public string Message;

		[Tag(2)]
		public DateTime Expiration;
	}
}
