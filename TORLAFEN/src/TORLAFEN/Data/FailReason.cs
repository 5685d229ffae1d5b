namespace TORLAFEN.Data
{
    /// <summary>
    /// Enumerator of reasons of login failures.
    /// </summary>
    public enum FailReason
    {
        /// <summary>
        /// Success
        /// </summary>
        OK,
        /// <summary>
        /// Invalid user name or password.
        /// </summary>
        InvalidUserOrPassword,
        /// <summary>
        /// User is already connected to the server.
        /// </summary>
        UserAlreadyConnected,
        /// <summary>
        /// Invalid client version.
        /// </summary>
        InvalidClientVersion,
        /// <summary>
        /// Unformatted data is received.
        /// </summary>
        DataError,
        /// <summary>
        /// User account has been expired.
        /// </summary>
        Expired,
        /// <summary>
        /// User account has been disabled (manually).
        /// </summary>
        Disabled,
        /// <summary>
        /// User account has been locked (automatically).
        /// </summary>
        Locked,
        /// <summary>
        /// This software is not permitted
        /// </summary>
        SoftwareNotPermitted,
        /// <summary>
        /// User was disconnected by account owner
        /// </summary>
        DisconnectedByOwner,
        /// <summary>
        /// Password has been expired
        /// </summary>
        PasswordExpired,
        /// <summary>
        /// A login has been made after server cutoff. Error message shows time of next cutoff
        /// </summary>
        LaggedLogon
    }
}
