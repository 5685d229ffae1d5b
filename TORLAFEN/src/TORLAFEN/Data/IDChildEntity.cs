using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    /// <summary>
    /// A cacheable child entity that has a 'public int ID' key and an integer parent key
    /// </summary>
    public abstract class IDChildEntity : ChildEntity<int>
    {
    }
}
