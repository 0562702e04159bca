namespace FendeVan.Core.Models.Messages
{
    public enum MessageSeverity
    {
        /// <summary>
        /// Values are distinct bit flags so several severities can be combined with bitwise OR and
        /// tested with HasFlag. A new member needs the next unused shift, here 1 &lt;&lt; 8, to
        /// avoid overlapping an existing flag.
        /// </summary>
        Info = 1 << 0,  // 1
        Warning = 1 << 1,  // 2
        Error = 1 << 2,  // 4
        ProductUnavailable = 1 << 3,  // 8
        SaveError = 1 << 4,
        RunError = 1 << 5,
        EAppError = 1 << 6,
        CaseSubmitError = 1 << 7,
        Critical = 1 << 8,
        Exception = 1 << 9,
        Fatal = 1 << 10,
        Debug = 1 << 11,
        Danger = 1 << 12,
        ApplicationError = 1 << 13,
        // 014's synchronisation queries: the user may not reach the portfolio (a flag chosen here).
        AccessDenied = 1 << 14,
    }
}
