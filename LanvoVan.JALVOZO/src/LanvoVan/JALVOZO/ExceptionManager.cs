using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
    #region unmanaged (native code) exceptions

    /// <summary>
    /// This class is used internally to manage native exceptions thrown
    /// by the API.  
    /// </summary>
    /// <remarks>
    /// This class is NOT intended to be used.  It is used internally only. Use of this class
    /// will cause undefined behavior.
    /// </remarks>
    internal partial class ExceptionManager
    {

        /// <summary>
        /// Receives a raw pointer to the native exception record, which is why the delegate type is
        /// unsafe.
        /// </summary>
        private unsafe delegate int NativeExceptionHandlerWrapperDelegate(_EXCEPTION_POINTERS* pExceptionInfo);

        /// <summary>
        /// A static field keeps the delegate reachable for the life of the type. A delegate handed
        /// to native code as a function pointer must not be collected while that pointer can still
        /// be called.
        /// </summary>
        static ExceptionManager.NativeExceptionHandlerWrapperDelegate s_nativeHandlerWrapper;
            
        // -----------------
        // defaults
        // -----------------
        static bool s_ShouldIssueCallbackWithinTryCatchBlock;
        static bool s_addedNativeCallback;

        /// <summary>
        /// Queries the exception manager to determine if an exception raised from native code
        /// should be re-thrown or not.
        /// </summary>
        /// <param name="session">The <see cref="Session"/> on which the exception 
        /// occurred.</param>
        /// <param name="exception">The exception to check.</param>
        /// <returns>True if the exception should be re-thrown, false otherwise.</returns>
        /// <remarks>
        /// This is used internally.  Do not use.
        /// </remarks>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool ShouldRethrowException(Session session, Exception exception)
        {
            return JALVOZO.ShouldRethrowException(session, exception);
        }

        public unsafe static void RemoveNativeCallback()
        {
            Module1.bhbz(0L);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool ShouldIssueCallbackWithinTryCatchBlock()
        {
            return s_ShouldIssueCallbackWithinTryCatchBlock;
        }

        /// <summary>
        /// Runs once, before ExceptionManager is first used, so these defaults are fixed from then
        /// on.
        /// </summary>
        static unsafe ExceptionManager()
        {
            s_addedNativeCallback = false;
            // Callbacks run inside try/catch only when the user is not asked about unhandled
            // exceptions. The two settings always start as opposites.
            s_ShouldIssueCallbackWithinTryCatchBlock = !Module1.s_bAskUserWhenExceptionUnhandled;
            s_nativeHandlerWrapper = NativeExceptionHandlerWrapper;
        }

        // ------------- misc ----------//

        [return: MarshalAs(UnmanagedType.U1)]
        private static bool HasManagedDebuggerWrapper()
        {
            // Check for managed debugger
            return System.Diagnostics.Debugger.IsAttached;
        } 
    }    
#endregion
}
