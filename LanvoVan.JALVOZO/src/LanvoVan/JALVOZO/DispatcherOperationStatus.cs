/*
 * Operation states; Pending is zero, so an unset field reads Pending.
 */
namespace LanvoVan.JALVOZO
{
    internal enum DispatcherOperationStatus
    {
        Executing = 3,
        Completed = 2,
        Aborted = 1,
        Pending = 0,
    }
}
