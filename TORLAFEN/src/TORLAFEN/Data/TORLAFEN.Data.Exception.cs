/*
 * Cache error whose message is built by string.Format from fmt and prms, so the placeholders in
 * fmt must match the arguments given.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace TORLAFEN.Data
{
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [DebuggerStepThroughAttribute]
    public class CacheException : Exception
    {
        [DebuggerStepThroughAttribute]
        public CacheException(string fmt, params object[] prms)
            : base(string.Format(fmt, prms))
        {

        }
    }
}
