namespace TORLAFEN.API.Remoting
{
    /// <summary>
    /// Generic delegate.
    /// </summary>
    internal delegate void SimpleDelegate();
}
