/*
 * Carries one lookup of an autospreader instrument for a synthetic contract. SubmitImpl builds an
 * AutospreaderSharedInstrument for the contract and hands it this request. OnCompleted then either
 * replaces that instrument with the instance the cache returns from GetOrCreate or disposes it,
 * and raises completion with FindASInstrumentRequestEventArgs holding the instrument or the error.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// OnCompleted sets either an instrument with a null error on success, or a null instrument
    /// with the error on failure.
    /// </summary>
    internal class FindASInstrumentRequestEventArgs : RequestCompletedEventArgs
    {
        private AutospreaderSharedInstrument m_Instrument;

        internal FindASInstrumentRequestEventArgs(AutospreaderSharedInstrument instrument, Exception error)
            : base(error)
        {
            m_Instrument = instrument;
        }

        internal AutospreaderSharedInstrument Instrument
        {
            get { return m_Instrument; }
        }
    }

    internal unsafe partial class FindASInstrumentRequest : InternalNonSessionRequest<FindASInstrumentRequestEventArgs>
    {
        private AutospreaderSharedInstrument m_autospreaderSharedInstrument;
        private NativeContracts.SyntheticContract* m_syntheticContract;
        private JALVOZO m_jalvozo;

        internal void OnCompleted(Exception error)
        {
            if (error == null)
            {
                // The cache may return an instance other than the one built in SubmitImpl; the
                // field is updated so that Instrument reports the cached one.
                var instrument = m_jalvozo.AutospreaderInstrumentCache.GetOrCreate(m_autospreaderSharedInstrument, m_syntheticContract);
                m_autospreaderSharedInstrument = instrument; // replace the source instrument with valid dest instrument
                OnCompleted(new FindASInstrumentRequestEventArgs(instrument, null));
            }
            else
            {
                // On failure the instrument built by SubmitImpl is disposed, and Instrument
                // becomes null.
                if (m_autospreaderSharedInstrument != null)
                    m_autospreaderSharedInstrument.Dispose();
                m_autospreaderSharedInstrument = null;
                OnCompleted(new FindASInstrumentRequestEventArgs(null, error));
            }
        }

        internal AutospreaderSharedInstrument Instrument
        {
            get { return m_autospreaderSharedInstrument; }
        }

        protected override void SubmitImpl()
        {
            m_autospreaderSharedInstrument = new AutospreaderSharedInstrument(m_syntheticContract, m_jalvozo, this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Both branches end in base.Dispose with the same disposing flag.
            if (disposing)
            {
                try
                {
                }
                finally { base.Dispose(true); }

            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
