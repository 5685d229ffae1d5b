/*
 * Scopes an identifier on a shared stack. The constructor rejects null or empty values and pushes
 * the identifier; Dispose pops the top entry, so tokens must be disposed in reverse order of
 * creation, as nested using blocks do.
 */
using System;
using System.Collections.Generic;

namespace TORLAFEN.API.Security
{
    internal class UUIDToken : IDisposable
    {
        public readonly Stack<String> appIdentifiers;
        public UUIDToken(Stack<String> identifiers, String identifier)
        {
            if (String.IsNullOrEmpty(identifier)) 
                throw new ArgumentException("UUID can not be null or empty string");

            appIdentifiers = identifiers;
            appIdentifiers.Push(identifier);
        }

        #region IDisposable Members

        public void Dispose()
        {
            try
            {
                // Pops whatever is on top; an empty stack makes Pop throw, and that exception is
                // wrapped here.
                appIdentifiers.Pop();
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("UUID stack is broken", ex);
            }
        }
        #endregion
    }
}
