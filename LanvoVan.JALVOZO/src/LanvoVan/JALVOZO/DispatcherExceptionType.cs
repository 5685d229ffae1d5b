/*
 * Dispatcher error kinds; AlreadyAttached is zero and so the default value.
 */
namespace LanvoVan.JALVOZO
{
    public enum DispatcherExceptionType
    {
        NotAttached = 1,
        AlreadyAttached = 0,
    }
}
