namespace TORLAFEN.API
{
    /// <summary>
    /// Common string constants.
    /// </summary>
    public static class StringConsts
    {
        /// <summary>
        /// Ends with a colon so the account names can follow it.
        /// </summary>
        public const string AccountsNotFoundWarning = "Accounts not found:";
    }
}
