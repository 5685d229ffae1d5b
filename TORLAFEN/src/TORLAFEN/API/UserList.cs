#region Using Directives

using System.Collections.Generic;
using TORLAFEN.API.Bases;

#endregion

namespace TORLAFEN.API {
    /// <summary>
    ///     Class describes one user account in API
    /// </summary>
    public class User : NamedObject {
        private bool _online;
        /// <summary>
        /// Built from a status record, taking its online flag.
        /// </summary>
        internal User(TORLAFEN.Data.UserStatus user)
            : base(user.UserID, user.Name) {
            Online = user.Online;
        }

        /// <summary>
        /// Built from a trader record, which carries no presence, so the user starts offline.
        /// </summary>
        internal User(TORLAFEN.Data.Trader user)
            : base(user.ID, user.Name) {
            Online = false;
        }

        /// <summary>
        ///     Online status of user
        /// </summary>
        public bool Online {
            get { return _online; }
            internal set { _online = value; }
        }
    }

    /// <summary>
    ///     List of users in API
    /// </summary>
    public class UserList : NamedList<User> {}
}
