namespace DallaNix.Adapter.Counters
{
    /// <summary>
    /// Times one piece of work from Start to Stop; not for nested or overlapping use.
    /// </summary>
    public interface ITimeCounter
    {
        void Start();
        void Stop();
    }
}
