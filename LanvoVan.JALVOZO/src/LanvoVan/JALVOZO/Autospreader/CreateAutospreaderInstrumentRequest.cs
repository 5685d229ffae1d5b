/*
 * Creates an autospreader spread from the stored spread details and turns the contract-lookup
 * callback into a request-completed event. SubmitImpl subscribes to the lookup's Notify and then
 * starts creation. The event handler wraps any returned shared instrument in an
 * AutospreaderInstrument for this session. The result-level OnNotify then records the instrument
 * and error and raises completion. Dispose unsubscribes first, then disposes the base request,
 * then the lookup object.
 */
using System;

namespace LanvoVan.JALVOZO.Autospreader
{
    public class CreateAutospreaderInstrumentRequest : Request<CreateAutospreaderInstrumentRequestEventArgs>
    {
        private Exception m_error;
        private AutospreaderInstrument m_instrument;
        private readonly FindContract m_findContract;
        private SpreadDetails m_spreadDetails;

        private void UnsubscribeFromFindContract()
        {
            m_findContract.Notify -= OnNotify;
        }


        public AutospreaderInstrument Instrument
        {
            get
            {
                return m_instrument;
            }
        }

        public Exception Error
        {
            get
            {
                return m_error;
            }
        }

        public SpreadDetails SpreadDetails
        {
            get
            {
                return m_spreadDetails;
            }
        }

        protected override void SubmitImpl()
        {
            // Subscribing before the create call means a notification raised from inside
            // CreateAutospreaderSpread is still received.
            m_findContract.Notify += OnNotify;
            m_findContract.CreateAutospreaderSpread(m_spreadDetails);
        }

        private void OnNotify(Exception error, AutospreaderInstrument instrument, bool isFinalCallback)
        {
            // A callback with neither an instrument nor an error is reported as
            // InstrumentNotFoundException, so a completion never carries both as null.
            if (instrument == null && error == null)
            {
                error = new InstrumentNotFoundException();
            }
            System.Threading.Interlocked.Exchange(ref m_instrument, instrument);
            System.Threading.Interlocked.Exchange(ref m_error, error);

            // The event args are built from the stored fields, so they match what the Instrument
            // and Error properties return.
            Exception completedError = m_error;
            AutospreaderInstrument completedInstrument = m_instrument;
            OnCompleted(new CreateAutospreaderInstrumentRequestEventArgs(completedError, completedInstrument));
        }

        private void OnNotify(object sender, FindContract.FindContractEventArgs e)
        {
			AutospreaderSharedInstrument sharedInstrument = null;
            AutospreaderInstrument autospreaderInstrument = null;
            // A null SharedInstrument leaves autospreaderInstrument null, which leads to the
            // not-found error unless e.Error is set. A non-null value of another type makes the
            // cast throw.
            sharedInstrument = (AutospreaderSharedInstrument)e.SharedInstrument;
            if (sharedInstrument != null)
            {
                autospreaderInstrument = new AutospreaderInstrument(this.Session, sharedInstrument);
            }
            OnNotify(e.Error, autospreaderInstrument, e.IsFinalCallback);
        }
		
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The nested finally blocks make each step run even if an earlier step throws.
                try
                {
                    this.UnsubscribeFromFindContract();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        ((IDisposable)m_findContract).Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
