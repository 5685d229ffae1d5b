/*
 * Result codes of an authentication attempt: negative values mark a system error or timeout, zero
 * is Unknown and the enum default, and positive values start at Success.
 */
namespace LanvoVan.JALVOZO
{
    public enum AuthenticationResultCode
    {
        UnspecifiedError = 19,
        PasswordWillExpireSoon = 18,
        AppVersionComboNotAllowed = 17,
        EncryptionDecryptionFailed = 16,
        ForceLogoffSwitchIsSet = 15,
        NoUserGroupPermissions = 14,
        FromMultibrokerClientToNonMultibrokerServer = 13,
        FromNonMultibrokerClientToMultibrokerServer = 12,
        TooSoonAfterSuccessfulAuthentication = 11,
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
        /// <summary>
        /// SystemError and TimedOut are the only values below zero, so a check for less than zero
        /// catches both of them.
        /// </summary>
        SystemError = -1,
        TimedOut = -2,
    }
}
