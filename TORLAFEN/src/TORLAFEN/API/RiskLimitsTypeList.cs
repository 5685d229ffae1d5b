using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
    /// <summary>
    /// Represents a list of risk limit types.
    /// </summary>
    public class RiskLimitsTypeList: KeyedList<int, RiskLimitsType>
    {

    }
}
