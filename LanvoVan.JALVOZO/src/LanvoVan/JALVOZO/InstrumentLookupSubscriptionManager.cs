/*
 * Declares an abstract base for objects that start and stop subscriptions and follow the standard
 * dispose pattern. Dispose() runs the managed path and then suppresses finalization, and derived
 * classes override Dispose(bool) to add their own cleanup.
 */
using System;
using System.Runtime.InteropServices;
using LanvoVan.JALVOZO.Tradebook;
using LanvoVan.JALVOZO.Autospreader;
using LanvoVan.Utils.Enums;
using LanvoVan.JALVOZO.Interfaces.Orders;
using LanvoVan.JALVOZO.Interfaces;
using LanvoVan.JALVOZO.Internal.Orders;

namespace LanvoVan.JALVOZO
{  
    /// <summary>
    /// A holder class for dealing with all the subscriptions relating to an Instrument.
    /// </summary>
    internal abstract class InstrumentLookupSubscriptionManager : IDisposable
    { 

        internal abstract void SubmitSubscription(Subscription instrumentLookupSubscription); 

        internal abstract void StopSubscription(Subscription instrumentLookupSubscription); 

        internal InstrumentLookupSubscriptionManager()
        { }

        //====================================================================================================

        public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// When called with disposing false, this calls p_AfterReleased, which does nothing; the
		/// managed branch is also empty.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				//Dispose of managed objects
			}
			else
				p_AfterReleased();
		}

		private void p_AfterReleased()
		{ }
    }
}
