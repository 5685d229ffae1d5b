#region Using Directives

using System;
using TORLAFEN.API.Bases;

#endregion

namespace TORLAFEN.API {
    /// <summary>
    ///     List of client applications logged on the server
    /// </summary>
    public class LoggedUserClientList : BasicList<LoggedUserClient> {}

    /// <summary>
    ///     Client application
    /// </summary>
    public class LoggedUserClient {
        private string _applicationName;
        private DateTime _loginTime;
        private string _host;
        private string _uuid;
        internal LoggedUserClient(TORLAFEN.Data.LoggedUserSession luc) {
            ApplicationName = luc.ApplicationName;
            LoginTime = luc.LoginTime;
            Host = luc.Host;
            // The session code becomes the UUID.
            UUID = luc.SessionCode;
        }

        /// <summary>
        ///     Name of client application
        /// </summary>
        public string ApplicationName {
            get { return _applicationName; }
            private set { _applicationName = value; }
        }

        /// <summary>
        ///     Connect time of client
        /// </summary>
        public DateTime LoginTime {
            get { return _loginTime; }
            private set { _loginTime = value; }
        }

        /// <summary>
        ///     Client host
        /// </summary>
        public string Host {
            get { return _host; }
            private set { _host = value; }
        }

        /// <summary>
        ///     Client UUID
        /// </summary>
        public string UUID {
            get { return _uuid; }
            private set { _uuid = value; }
        }
    }
}
