using System;

using norreza;

namespace LanvoVan.JALVOZO.Internal
{
    ///<summary> Provides access to create and subscribe to a mutable InstrumentDetails instance. </summary>
    internal partial class MutableInstrumentDetails : InstrumentDetails
    {
        ///<summary> Get the mutable form of the series ID i.e. the implementation pointer. </summary>
        public unsafe SeriesID* GetMutableSeriesID()
        { return m_pMutableSeriesID; }

        public unsafe void SetKey(FeedConnectionKey connectionKey, InstrumentKey instrumentKey)
        {
            // The series ID is written in place through the native pointer held by this object.
            instrumentKey.PopulateSeriesID(connectionKey, m_pMutableSeriesID);

            // need to keep the this object alive while m_pMutableSeriesID is in use
            GC.KeepAlive(this);
        }

        ///<summary> Not implemented. </summary>
        public void SetStartDate(DateTime startDate)
        {
            throw new NotImplementedException("Not yet implemented");
        }
        ///<summary> Not implemented. </summary>
        public void SetExpirationDate(DateTime expirationDate)
        {
            throw new NotImplementedException("Not yet implemented");
        }

        private unsafe SeriesID* m_pMutableSeriesID;
    }

    internal partial class CreatableInstrumentDetails : MutableInstrumentDetails, IDisposable
    {
        public void Dispose()
        {
            // Passing true marks an explicit dispose. SuppressFinalize then stops the finalizer
            // from releasing the native state a second time.
            Dispose( /*disposing=*/ true);
            GC.SuppressFinalize(this);
        }
    }
}
