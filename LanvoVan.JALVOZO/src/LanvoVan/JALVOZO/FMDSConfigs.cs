/*
 * Pairs a primary and a secondary FMDSConfig, both null until assigned. Only code inside the
 * assembly can set them, so callers must check each for null before reading its address or port.
 */
namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Holds market data and routing run time configuration information. 
    /// </summary>
    internal class FMDSConfigs
    {
        private FMDSConfig m_primaryFMDS;
        private FMDSConfig m_secondaryFMDS;

        public FMDSConfigs()
        {
            m_primaryFMDS = null;
            m_secondaryFMDS = null;
        }

        public FMDSConfig PrimaryFMDS
        {
            get => m_primaryFMDS;
            internal set => m_primaryFMDS = value;
        }
        
        public FMDSConfig SecondaryFMDS
        {
            get => m_secondaryFMDS;
            internal set => m_secondaryFMDS = value;
        }
    }
}
