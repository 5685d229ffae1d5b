/*
 * Holds commands in an ID list. The create command is taken to be the list's first entry, and
 * Pending scans for the first command in Sent state, returning null if none is found.
 */
using System.Collections.Generic;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
	public class CommandList : IDList<Command>
	{
		public Command CreateCommand
		{
			get { return First; }
		}

		public Command Pending
		{
			get { return GetPendingCommand(); }
		}

		private Command GetPendingCommand()
		{
			foreach ( var cmd in List.Values )
			{
				if ( cmd.State == CommandState.Sent )
					return cmd;
			}

			return null;
		}

		#region constructors

		public CommandList() { }

		#endregion
	}
}
