using System;
using System.Diagnostics;

namespace LanvoVan.Utils
{
    /// <summary>
    /// Helper methods which can be used to raise errors or log
    /// warnings for common run time sanity checks which are possible.
    /// <para>
    /// Typically, the method calls made in this class get removed by the compiler when all
    /// conditional symbol assertions fail. Please refer to the documentation
    /// of the ConditionalAttribute attribute.
    /// </para>
    /// </summary>
    static class RunTimeChecks
    {
        /// <summary>
        /// Calls disappear from builds without DEBUG or _CHECKED, so the argument expression is not
        /// evaluated either and release code gets no null check.
        /// </summary>
        [Conditional("DEBUG")]
        [Conditional("_CHECKED")]
        internal static void CheckForNullArgument(object arg, string name)
        {
            if (object.ReferenceEquals(arg, null))
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
