/*
 * Immutable payload types for fill events. Each class stores its constructor arguments in private
 * fields and returns them through read-only getters, with no copying or validation. A null fill,
 * key or message therefore reaches handlers unchanged. The types carry a feed connection key, a
 * single added or deleted fill, a before-and-after pair of fills with an update flag, or a fill
 * with a failure message. Fill and key properties carry ExpandableObjectConverter so a property
 * grid can expand their members.
 */
using System;
using System.ComponentModel;

namespace LanvoVan.JALVOZO
{
    public class FillListEventArgs : EventArgs
    {
			public FillListEventArgs(FeedConnectionKey connectionKey)
        {
                m_connectionKey = connectionKey;
        }

        /// <summary>
        /// Marked expandable so a property grid lists the key's own members instead of a single
        /// string. The getter returns the stored reference as given.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public FeedConnectionKey FeedConnectionKey
        {
            get
            {
                return m_connectionKey;
            }
        }



        private FeedConnectionKey               m_connectionKey;
    }

    public class FillAddedEventArgs : EventArgs
    {

			public FillAddedEventArgs(Fill fill)
        {
            m_Fill = fill;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Fill Fill
        {
            get
            {
                return m_Fill;
            }
        }


        #region Private Data

        private Fill m_Fill;

        #endregion Private Data
    }

    public class FillDeletedEventArgs : EventArgs
    {

			public FillDeletedEventArgs(Fill fill)
        {
            m_Fill = fill;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Fill Fill
        {
            get
            {
                return m_Fill;
            }
        }


        #region Private Data

        private Fill m_Fill;

        #endregion Private Data
    }

    public class FillAmendedEventArgs : EventArgs
    {

			/// <summary>
			/// The new fill comes before the old one. Both are Fill, so a call with swapped
			/// arguments still compiles and silently reverses NewFill and OldFill.
			/// </summary>
			public FillAmendedEventArgs(FillUpdateFlag flag, Fill newFill, Fill oldFill)
        {
            m_Flag = flag;
            m_NewFill = newFill;
            m_OldFill = oldFill;
        }

        /// <summary>
        /// Returns the flag exactly as passed; the class does not check it against the two fills.
        /// </summary>
        public FillUpdateFlag Flag
        {
            get
            {
                return m_Flag;
            }
        }
        
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Fill NewFill
        {
            get
            {
                return m_NewFill;
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Fill OldFill
        {
            get
            {
                return m_OldFill;
            }
        }


        #region Private Data

        private FillUpdateFlag      m_Flag;
        private Fill                m_NewFill;
        private Fill                m_OldFill;

        #endregion Private Data
    }


    public class ConfirmFillFailedEventArgs : EventArgs
    {
        /// <summary>
        /// The message is kept as passed, including null or empty, and is not derived from the
        /// fill.
        /// </summary>
        public ConfirmFillFailedEventArgs(Fill fill, String message)
        {
            m_Fill = fill;
            m_Message = message;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Fill Fill
        {
            get
            {
                return m_Fill;
            }
        }

        public String Message
        {
            get
            {
                return m_Message;
            }
        }


        #region Private Data

        private Fill m_Fill;
        private String m_Message;

        #endregion Private Data
    }

} // namespace LanvoVan.JALVOZO
