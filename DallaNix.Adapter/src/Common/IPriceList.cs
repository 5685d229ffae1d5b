namespace DallaNix.Adapter.Common
{
    /// <summary>
    /// The levels of one side of the book, best first.
    /// </summary>
    public interface IPriceList
    {
        int Count { get; }
        PriceEntry this[int index] { get; }
    }
}
