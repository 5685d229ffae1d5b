/*
 * Result codes of a connection attempt, with the same number for each shared name as the
 * authentication codes, plus TooSoonAfterSuccessfulConnection at 11.
 */
namespace LanvoVan.JALVOZO
{
    public enum ConnectionResultCode
    {
        /// <summary>
        /// Listed first but valued 11; with explicit values, declaration order does not change any
        /// number.
        /// </summary>
        TooSoonAfterSuccessfulConnection = 11,
        UnspecifiedError = 19,
        PasswordWillExpireSoon = 18,
        AppVersionComboNotAllowed = 17,
        EncryptionDecryptionFailed = 16,
        ForceLogoffSwitchIsSet = 15,
        NoUserGroupPermissions = 14,
        FromMultibrokerClientToNonMultibrokerServer = 13,
        FromNonMultibrokerClientToMultibrokerServer = 12,
        AlreadyLoggedInOnMaxIps = 10,
        SuccessWithMessage = 9,
        PasswordHasExpired = 8,
        MustResetPassword = 7,
        TooManyDaysOfInactivity = 6,
        NotActive = 5,
        DontHavePermission = 4,
        TooManyFailedAttempts = 3,
        InvalidUsernameOrPassword = 2,
        Success = 1,
        Unknown = 0,
        SystemError = -1,
        TimedOut = -2,
    }
}
