/*
 * Holds one user's login identity for the exchange connection as a mutable value type. It consists
 * of plain get/set properties over private fields, two read-only views (MGT, IPAddress), and a
 * method that converts these values into a native server login record. Because it is a struct,
 * assigning it or passing it by value copies every field, so setting a property on a copy leaves
 * the original unchanged.
 */
using System;
using LanvoVan.Utils.Enums;
namespace LanvoVan.JALVOZO
{
    internal partial struct Credentials
    {
        #region Member Variables

        private string m_exchMember;
        private string m_exchGroup;
        private string m_exchTrader;
        private string m_password;
        private string m_clearingMember;
        private AccountType m_accountType;
        private string m_handoffTrader;
        private string m_userName;
        private bool m_isCompanyBroker;
        private ushort m_companyId;
        private int m_mgtId;
        private int m_gmId;
        private string m_alias;
        /// <summary>
        /// Unlike the other fields, this one is internal and has no property, so code in the
        /// assembly reads and writes it directly; it is separate from the string m_strIpAddr that
        /// IPAddress exposes.
        /// </summary>
        internal Int32 m_ipAddr;
        private bool m_isSOLMEDEXAuthenticated;
        private MemberGroupTrader m_mgt;
        private string m_strIpAddr;
        #endregion

        #region Properties

        /// <summary>
        /// MGT and IPAddress have no setter, so outside this struct they can only be read; only
        /// code inside the struct assigns their backing fields.
        /// </summary>
        public MemberGroupTrader MGT => m_mgt;

        public string IPAddress => m_strIpAddr;

        public string ExchMember
        {
            get => m_exchMember;
            set => m_exchMember = value;
        }

        public string ExchGroup
        {
            get => m_exchGroup;
            set => m_exchGroup = value;
        }

        public string ExchTrader
        {
            get => m_exchTrader;
            set => m_exchTrader = value;
        }

        public string Password
        {
            get => m_password;
            set => m_password = value;
        }

        public string ClearingMember
        {
            get => m_clearingMember;
            set => m_clearingMember = value;
        }

        public AccountType AccountType
        {
            get => m_accountType;
            set => m_accountType = value;
        }

        public string HandoffTrader
        {
            get => m_handoffTrader;
            set => m_handoffTrader = value;
        }

        public string Username
        {
            get => m_userName;
            set => m_userName = value;
        }

        public bool IsCompanyBroker
        {
            get => m_isCompanyBroker;
            set => m_isCompanyBroker = value;
        }

        public UInt16 CompanyId
        {
            get => m_companyId;
            set => m_companyId = value;
        }

        public Int32 MgtId
        {
            get => m_mgtId;
            set => m_mgtId = value;
        }

        public Int32 GMId
        {
            get => m_gmId;
            set => m_gmId = value;
        }

        public string Alias
        {
            get => m_alias;
            set => m_alias = value;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Takes the FeedConnectionKey out of the internal key and passes it, with the same
        /// pointer, to the ToServerLoginInfo overload that accepts a FeedConnectionKey, which does
        /// the conversion; the caller owns the memory that loginInfo points to.
        /// </summary>
        internal unsafe void ToServerLoginInfo(InternalFeedConnectionKey connectionKey, NativeContracts.ServerLoginInfo* loginInfo)
        {
            // call the proper function to convert to the server login info
            FeedConnectionKey connKey = connectionKey.FeedConnectionKey;
            this.ToServerLoginInfo(connKey, loginInfo);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get/Set the SOLMEDEX authentication flag.
        /// TRUE if the credential of the application has been authenticated by SOLMEDEX.
        /// </summary>
        internal bool IsSOLMEDEXAuthenticated
        {
            get => m_isSOLMEDEXAuthenticated;
            set => m_isSOLMEDEXAuthenticated = value;
        }

        #endregion
    }
}
