/*
 * A client response type that adds no data of its own; its type alone marks it.
 */
namespace TORLAFEN.API.Layers
{
	using Protocol;

	public class InitiateReconnect : TORLAFEN.Protocol.ClientResponse
	{
		public InitiateReconnect() {}
	}
}
