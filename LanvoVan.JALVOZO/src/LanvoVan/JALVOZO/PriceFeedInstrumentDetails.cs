/*
 * Releases the native series ID behind these price-feed details. Dispose() deletes it on the
 * managed path, while Dispose(false) destroys it instead.
 */
using System;
using NativeContracts;
using xt_interop;
using si_conversions_ns;
using System.Runtime.ExceptionServices;
using LanvoVan.JALVOZOInterop;
using renmetec_ns;

namespace LanvoVan.JALVOZO
{
   internal partial class PriceFeedInstrumentDetails : InstrumentDetails, IDisposable
   {
      [HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose(bool disposing)
      {
         if (disposing)
         {
            //Dispose of managed resources here.
            DeleteFeedSeriesID();
         }
         else
         {
            DestroyFeedSeriesID();
         }
      }

      #region IDisposable Members

      ///
      /// Cleans up all used resources.
      ///
      public void Dispose()
      {

         Dispose(true);
         // Cleanup has already run, so the finalizer is skipped.
         GC.SuppressFinalize(this);
      }

      #endregion
   }
}
