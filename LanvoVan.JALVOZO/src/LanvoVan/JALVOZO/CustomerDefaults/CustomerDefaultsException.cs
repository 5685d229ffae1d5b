using System;
using LanvoVan.Utils.Enums;
using LanvoVan.JALVOZO.Autospreader;

namespace LanvoVan.JALVOZO.CustomerDefaults
{
    /// <summary>
    /// <para>This class represents a Customer Defaults exception.</para>
    /// </summary>
    [Serializable]
    public class CustomerDefaultsException : Exception
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LanvoVan.TTAPI.CustomerDefaults.CustomerDefaultsException"/> class.
        /// The message is initialized to null;
        /// </summary>
        public CustomerDefaultsException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LanvoVan.TTAPI.CustomerDefaults.CustomerDefaultsException"/> class and sets the
        /// Message property to the given message.
        /// </summary>
        /// <param name="message">The message to associate with the exception.</param>
        public CustomerDefaultsException(String message)
            : base(message)
        {
        }
        #endregion
    }
} // namespace LanvoVan.TTAPI.CustomerDefaults
