using System;
using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Values 0 to 6 match OsmParamDataType one for one; Container (7) has no counterpart there, so
	/// any mapping between the two must handle it.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public enum ServerStrategyParamType
	{
		/// <summary>
		/// 32-bit integer value.
		/// </summary>
		Integer  = 0,
		/// <summary>
		/// 64-bit integer value.
		/// </summary>
		Long     = 1,
		/// <summary>
		/// 64-bit floating point value.
		/// </summary>
		Double   = 2,
		/// <summary>
		/// Boolean value.
		/// </summary>
		Bool     = 3,
		/// <summary>
		/// String value.
		/// </summary>
		String   = 4,
		/// <summary>
		/// DateTime value.
		/// </summary>
		DateTime = 5,
		/// <summary>
		/// Enum value.
		/// </summary>
		Enum     = 6,
		/// <summary>
		/// Container (group of inner parameters).
		/// </summary>
		Container = 7
	}

	/// <summary>
	/// Represents server side strategy state.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public enum ServerStrategyState
	{
		/// <summary>
		/// Got start request from client.
		/// </summary>
		Initiated = 0,
		/// <summary>
		/// Order went through the book.
		/// </summary>
		Confirmed = 100,
		/// <summary>
		/// Server controls the strategy.
		/// </summary>
		Started   = 200,
		/// <summary>
		/// Server is performing operations to stop the strategy.
		/// </summary>
		Stopping  = 300,
		/// <summary>
		/// Strategy has been completed (i.e. there were no working child orders).
		/// </summary>
		Stopped   = 400,
		/// <summary>
		/// Held is the highest value, so a check such as state &gt;= Stopped also matches Held;
		/// values step by 100, so ordering by number follows the listed sequence.
		/// </summary>
		Held      = 500
	}

	/// <summary>
	/// Represents the possible stop reason of strategy.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum ServerStrategyStopReason
	{
		/// <summary>
		/// Reject because of server side cause.
		/// </summary>
		ServerFailure,

		/// <summary>
		/// Invalid params.
		/// </summary>
		InvalidParams,

		/// <summary>
		/// Wrong strategy type, incorrect running strategies state
		/// </summary>
		StrategyFailure,

		/// <summary>
		/// Execution completed
		/// </summary>
		ExecutionCompleted,

		/// <summary>
		/// Explicit request from client
		/// </summary>
		ClientRequest,
		
        /// <summary>
		/// Future purpose - some C script running on a server
		/// </summary>
		ExecutionDelegated
	}
}
