namespace LanvoVan.Logging
{
    /// <summary>
    /// Severity of a log line. TTLogger casts it straight to tt_log.LogSeverity, so the values match;
    /// lower values are more severe.
    /// </summary>
    public enum Severity
    {
        Error = 1,
        Warning = 2,
        Info = 3,
        Fine = 4,
        Debug = 5,
    }
}
