using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    /// <summary>
    /// A cacheable child entity that has an integer parent key
    /// </summary>
    public abstract class IDChildEntityEx : ChildEntityEx<int>
    {
    }
}
