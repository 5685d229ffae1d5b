namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Specifies options for creating JALVOZO instances using UniversalLogin.
    /// </summary>
    public sealed class UniversalLoginJALVOZOOptions : JALVOZOOptions
    {
        #region Constructors
        /// <summary>
        /// Initialize a new instance of UniversalLoginJALVOZOOptions class.
        /// </summary>
        public UniversalLoginJALVOZOOptions()
            : base()
        {
        }

        /// <summary>
        /// There are no extra settings, so copying the base options is enough.
        /// </summary>
        private UniversalLoginJALVOZOOptions(UniversalLoginJALVOZOOptions options)
            : base(options)
        {
        }
        #endregion

        #region Internal members
        /// <summary>
        /// Overridden so a clone keeps the UniversalLogin type.
        /// </summary>
        internal sealed override object Clone()
        {
            return new UniversalLoginJALVOZOOptions(this);
        }
        #endregion
    }
}
