/*
 * Order or execution states with fixed numeric values; the numbering has gaps.
 */
namespace DallaNix.Adapter.Nt
{
    internal enum enOrderOrExecutionStatus
    {
        Cancelled = 1,
        PendingReplace = 2,
        Working = 4,
        Initialized = 7,
        Rejected = 8,
        ChangeSubmitted = 9
    }
}
