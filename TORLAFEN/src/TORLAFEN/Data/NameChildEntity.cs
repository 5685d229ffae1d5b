namespace TORLAFEN.Data
{
    /// <summary>
    /// A cacheable child entity that has a 'public int ID' key and a string parent key
    /// </summary>
    public abstract class NameChildEntity : ChildEntity<string>
    {
    }
}
