/*
 * An exception whose message is formatted only when arguments are given, so literal braces
 * survive.
 */
using System;

namespace DALLANIX.FuturesPairer
{
    class DallanixException : Exception
    {
        public DallanixException(string fmt, params object[] args)
            : base((args.Length == 0) ? fmt : string.Format(fmt, args))
        {
        }
    }

}
