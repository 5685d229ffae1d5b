/*
 * Keyed collection of aggregated positions, looked up by contract.
 */
using TORLAFEN.API.Bases;

namespace TORLAFEN.API{
	public class ABAggregatedPositionIDList : IDList<Contract, ABAggregatedPosition>{}
}
