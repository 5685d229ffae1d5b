/*
 * Names a list type for channels and adds only a public parameterless constructor.
 */
using TORLAFEN.API.Bases;
namespace TORLAFEN.API
{
	public class ChannelList : NamedList<Channel>
	{
		public ChannelList() { }
	}
}
