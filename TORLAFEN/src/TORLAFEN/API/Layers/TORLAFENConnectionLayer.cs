/*
 * Forms the bottom of the chain, exchanging client requests and responses with a Connection. Its
 * int.MaxValue priority places it after every other layer that Loader inserts.
 */
using System;

using TORLAFEN.Protocol;
using TORLAFEN.API.Layers;

namespace TORLAFEN.API.Layers
{
	[LayerPriority(int.MaxValue)]
	internal class TORLAFENConnectionLayer : ExecutionLayer
	{
		private readonly Connection _connection;
		/// <summary>
		/// Passes null as the next layer, so nothing sits below this one.
		/// </summary>
		public TORLAFENConnectionLayer(Connection connection) : base(null)
		{
			_connection = connection;
			_connection.OnObjectReceived += m_Connection_OnObjectReceived;
		}
		
		/// <summary>
		/// Writes every request to the connection and does not forward it further.
		/// </summary>
		public override void ExecuteRequest(TORLAFEN.Protocol.ClientRequest request)
		{
			_connection.Write(request);
		}

		private void m_Connection_OnObjectReceived(object sender, EventArgs e)
		{
			try
			{
				// Reading is deferred to the threading policy. Any exception thrown while posting
				// is swallowed, and that read is not scheduled.
				ThreadingPolicy.Post(new APIAction(ReadConnection));
			}
			catch (Exception) { }
		}

		private void ReadConnection()
		{
			// Reads at most one response per posted action; a null response is dropped.
			if (_connection.DataAvailable)
			{
				TORLAFEN.Protocol.ClientResponse response = _connection.Read();
				if (response == null) return;
				SendResponseUp(response);
			}
		}
	}
}
