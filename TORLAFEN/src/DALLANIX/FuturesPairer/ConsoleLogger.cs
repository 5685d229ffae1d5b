/*
 * Writes log messages to standard output with a level prefix, and gives Stack a disposable scope
 * that does nothing when disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace DALLANIX.FuturesPairer
{
    class ConsoleLogger : Logger
    {
        #region Logger Members

        public void Error(Exception ex)
        {
            Console.WriteLine("Exception: {0}", ex);
        }

        public void Error(string fmt, params object[] args)
        {
            // With no arguments the text is printed as it is, so braces in a plain message are not
            // parsed as format items and cannot throw a FormatException; the other levels follow
            // the same rule.
            if (args.Length == 0)
                Console.WriteLine("Error: " + fmt);
            else
                Console.WriteLine("Error: " + fmt, args);
        }

        public void Info(string fmt, params object[] args)
        {
            if (args.Length == 0)
                Console.WriteLine("Info: " + fmt);
            else
                Console.WriteLine("Info: " + fmt, args);
        }

        public void Debug(string fmt, params object[] args)
        {
            if (args.Length == 0)
                Console.WriteLine("Debug: " + fmt);
            else
                Console.WriteLine("Debug: " + fmt, args);
        }

        public void Warn(string fmt, params object[] args)
        {
            if (args.Length == 0)
                Console.WriteLine("Warn: " + fmt);
            else
                Console.WriteLine("Warn: " + fmt, args);
        }

        /// <summary>
        /// Scoped properties are not recorded; the returned object runs an empty action on Dispose,
        /// so using blocks around it stay valid.
        /// </summary>
        public IDisposable Stack<T>(string property, T item)
        {
            return new stub(() => { });
        }

        #endregion

        private class stub : IDisposable
        {
            _Action onDispose;
            public stub(_Action onDispose)
            {
                this.onDispose = onDispose;
            }

            #region IDisposable Members

            public void Dispose()
            {
                onDispose();
            }

            #endregion
        }
    }
}
