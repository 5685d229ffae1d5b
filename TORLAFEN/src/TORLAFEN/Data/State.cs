/*
 * Records one order state change with its comment and timestamp.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using ProtoSharp.Core;

namespace TORLAFEN.Data {
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class State : OrderChild {

		[Tag(3)]
		public OrderState NewState;
		[Tag(4)]
		public string Comments;
		[Tag(5)]
		public DateTime Timestamp;

	}
}
