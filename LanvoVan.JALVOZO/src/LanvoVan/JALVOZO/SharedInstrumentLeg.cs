/*
 * SharedInstrumentLeg pairs a shared instrument with an integer quantity ratio, and Leg presents
 * one per session. A Leg builds its own Instrument from the session and the shared instrument, and
 * reads the ratio back through the shared leg.
 */
namespace LanvoVan.JALVOZO
{
	class SharedInstrumentLeg
	{
		private SharedInstrument m_SharedInstrument;
		private int m_QuantityRatio;
		
		/// <summary>
		/// Leaves the instrument null and the ratio zero.
		/// </summary>
		protected SharedInstrumentLeg() { }

		public SharedInstrumentLeg(SharedInstrument sharedInstrument, int quantityRatio)
		{
			m_SharedInstrument = sharedInstrument;
			m_QuantityRatio = quantityRatio;
		}

		public SharedInstrument SharedInstrument
		{
			get { return m_SharedInstrument; }
		}

		public int QuantityRatio
		{
			get { return m_QuantityRatio; }
		}
	}

	public class Leg
	{
		private SharedInstrumentLeg m_SharedInstrumentLeg;
		private Instrument m_Instrument;

		public Instrument Instrument
		{
			get
			{
				return m_Instrument;
			}
		}

		public int QuantityRatio
		{
			get
			{
				return m_SharedInstrumentLeg.QuantityRatio;
			}
		}

		internal Leg(Session session, SharedInstrumentLeg sharedInstrumentLeg)
		{
			m_SharedInstrumentLeg = sharedInstrumentLeg;
			m_Instrument = new Instrument(session, sharedInstrumentLeg.SharedInstrument, false);
		}
	}
}
