/*
 * Version check outcomes; only SystemError is negative, and zero means Unknown.
 */
namespace LanvoVan.JALVOZO
{
    internal enum CheckVersionResultCode
    {
        ComboAllowedWithMsg = 11,
        ComboNotAllowed = 10,
        Success = 1,
        Unknown = 0,
        SystemError = -1,
    }
}
