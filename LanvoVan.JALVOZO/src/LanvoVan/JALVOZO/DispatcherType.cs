/*
 * Dispatcher kinds; GUI is zero, so an unset value means GUI.
 */
namespace LanvoVan.JALVOZO
{
    internal enum DispatcherType
    {
        Worker = 1,
        GUI = 0,
        Internal = 2,
    }
}
