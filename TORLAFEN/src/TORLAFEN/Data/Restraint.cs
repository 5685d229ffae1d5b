namespace TORLAFEN.Data
{
    /// <summary>
    /// Restraint type.
    /// </summary>
    public enum RestraintType
    {
        /// <summary>
        /// Days is zero, the default for an unset type.
        /// </summary>
        Days,
        Amount,
        BackprocessItems
    }

    /// <summary>
    /// Validates items against a restraint.
    /// </summary>
    public interface IRestraint<T>
    {
        /// <summary>
        /// True when item passes this restraint.
        /// </summary>
        bool Validate(T item);
    }

    /// <summary>
    /// Restraint for price requests.
    /// </summary>
    public interface IPriceRestraint : IRestraint<TORLAFEN.Protocol.PriceRequest>
    {
        PriceRestraintRec ToRecord();
    }
}
