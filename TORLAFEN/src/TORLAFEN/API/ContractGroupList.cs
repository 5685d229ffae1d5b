/*
 * Named list of contract groups, adding nothing to NamedList itself.
 */
using TORLAFEN.API.Bases;

namespace TORLAFEN.API
{
    public class ContractGroupList: NamedList<ContractGroup>
    {
    }
}
