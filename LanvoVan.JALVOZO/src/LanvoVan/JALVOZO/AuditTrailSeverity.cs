/*
 * Audit trail severity levels; Alert is zero, so unset values read Alert.
 */
namespace LanvoVan.JALVOZO
{
    public enum AuditTrailSeverity
    {
        Info = 2,
        Error = 1,
        Warning = 5,
        Reject = 4,
        Ok = 3,
        Alert = 0,
    }
}
