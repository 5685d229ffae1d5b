/*
 * Keeps an order's versions and works out the current one lazily. Current computes it on first
 * read and caches it. Add and ReloadCurrent clear the cache, so the next read recomputes it.
 */
#region Using Directives

using TORLAFEN.API.Bases;

#endregion

namespace TORLAFEN.API {
    public class VersionList : IDList<Version> {
        #region Props

        private Version _current;
        public Version Current {
            get {
                Version version = _current;
                if (version == null) {
                    version = _current = GetCurrent();
                }
                return version;
            }
        }
        #endregion

        internal void ReloadCurrent() {
            _current = null;
        }

        internal new void Add(Version item) {
            base.Add(item);
            ReloadCurrent();
        }

        /// <summary>
        /// With several versions, the result is the last one in Values order whose Command has
        /// executed, or the first version if none has. For example, versions 1, 2 (executed) and 3
        /// (pending) give 2.
        /// </summary>
        private Version GetCurrent() {
            if (Count == 0)
                return null;
            if (Count == 1)
                return First;
            Version lastVersion = null;
            foreach (Version version in Values) {
                if (lastVersion == null || (version.Command != null && version.Command.State == TORLAFEN.Data.CommandState.Executed)) {
                    lastVersion = version;
                }
            }
            return lastVersion;
        }
    }
}
