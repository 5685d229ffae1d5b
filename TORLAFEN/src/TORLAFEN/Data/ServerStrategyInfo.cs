using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Describes a strategy type the server runs and the parameters it takes.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ServerStrategyInfo
	{
		[Tag(1)]
		public string Type;

		[Tag(2)]
		public string Description;

		[Tag(3)]
		public List<ServerStrategyParamInfo> Params;
	}

	/// <summary>
	/// Describes one strategy parameter; values and the domain are in their text form.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ServerStrategyParamInfo
	{
		[Tag(1)]
		public string Name;

		[Tag(2)]
		public ServerStrategyParamType Type;

		[Tag(3)]
		public string Description;

		[Tag(4)]
		public string Category;

		[Tag(5)]
		public string DefaultValue;

		[Tag(6)]
		public bool Optional;

		[Tag(7)]
		public List<string> DomainValues;

		[Tag(8)]
		public List<ServerStrategyParamInfo> Children;
	}
}
