using System;
using System.ComponentModel;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	/// <summary>
	/// A client session as recorded with the order data.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class Session : IDEntity
	{
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class SessionEnd
	{
	}

	/// <summary>
	/// The session a command was sent in.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class CommandSessionRec
	{
	}

	/// <summary>
	/// Identifies the client a request came from, so the answer can be matched to it.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ClientKey
	{
	}

	/// <summary>
	/// Registers a remoting client session under its UUID.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RemotingSession
	{
		[Tag(1)]
		public string UUID;

		[Tag(2)]
		public DateTime StartTime;
	}

	/// <summary>
	/// One application logged in under the user.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class LoggedUserSession
	{
		[Tag(1)]
		public string SessionCode;

		[Tag(2)]
		public string ApplicationName;

		[Tag(3)]
		public string Host;

		[Tag(4)]
		public DateTime LoginTime;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class LoggedUserSessionCommand
	{
		[Tag(1)]
		public LoggedUserSessionCommandType CommandType;

		[Tag(2)]
		public LoggedUserSession LoggedUserSession;
	}
}
