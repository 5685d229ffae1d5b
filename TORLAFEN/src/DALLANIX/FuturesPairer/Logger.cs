/*
 * Abstracts logging with a format-string method per severity; the IDisposable returned by Stack
 * lets callers end that scope with a using block.
 */
using System;

namespace DALLANIX.FuturesPairer
{
    internal interface Logger
    {
        void Error(Exception ex);

        void Error(string fmt, params object[] args);

        void Warn(string fmt, params object[] args);

        void Info(string fmt, params object[] args);

        void Debug(string fmt, params object[] args);

        IDisposable Stack<T>(string property, T item);
    }
}
