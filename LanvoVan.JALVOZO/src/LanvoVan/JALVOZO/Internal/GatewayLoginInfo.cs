using System;
using System.Linq;
using System.Text;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO.Internal
{
    /// <summary>
    /// Equality and hashing use only the six id strings, with MgtId added for Equals. Gateway,
    /// broker, company and GmId never take part in either.
    /// </summary>
    class GatewayLoginInfo : IEquatable<GatewayLoginInfo>, IDisposable
    {
        bool m_isCompanyBroker;
        ushort m_companyId;
        GatewayKey m_gateway;
        BrokerKey m_broker;
        private string m_member;
        private string m_group;
        private string m_trader;
        private string m_exchMember;
        private string m_exchGroup;
        private string m_exchTrader;
        /// <summary>
        /// Each pointer stays null until its property is first set, so a Get*Ptr call made before
        /// that returns null.
        /// </summary>
        private unsafe sbyte* m_pMember = null;
        private unsafe sbyte* m_pGroup = null;
        private unsafe sbyte* m_pTrader = null;
        private unsafe sbyte* m_pExchMember = null;
        private unsafe sbyte* m_pExchGroup = null;
        private unsafe sbyte* m_pExchTrader = null;
        /// <summary>
        /// The native strings handed out by the Get*Ptr methods come from this object, and Dispose
        /// disposes it.
        /// </summary>
        private readonly Marshal m_marshal = new Marshal();

        /// <summary>Indicates whether the login info is for a companyBroker or Gateway.</summary>
        public bool IsCompanyBroker
        {
            [return: MarshalAs(UnmanagedType.I1)]
            get { return m_isCompanyBroker; }
            [param:MarshalAs(UnmanagedType.I1)]
            set { m_isCompanyBroker = value; }
        }

        /// <summary>The Company ID/Broker ID of the login info.</summary>
        public ushort CompanyId
        {
            get { return m_companyId; }
            set { m_companyId = value; }
        }

        /// <summary>Gets the member for this login information.</summary>
        public unsafe string Member
        {
            get { return m_member; }
            set
            {
                // Upper-cases with the current culture, so a stored id compares case-insensitively
                // against differently cased input. A null value throws NullReferenceException.
                string val = value.ToUpper();
                m_member = val;
                // The string and its native copy are updated together so GetMemberPtr matches
                // Member.
                m_pMember = m_marshal.ToCString(val);
            }
        }

        /// <summary>Gets the group for this login information.</summary>
        public unsafe string Group
        {
            get { return m_group; }
            set
            {
                string val = value.ToUpper();
                m_group = val;
                // Kept in step with m_group, so GetGroupPtr always matches Group.
                m_pGroup = m_marshal.ToCString(val);
            }
        }

        /// <summary>Gets the trader for this login information.</summary>
        public unsafe string Trader
        {
            get { return m_trader; }
            set
            {
                string val = value.ToUpper();
                m_trader = val;
                // Kept in step with m_trader, so GetTraderPtr always matches Trader.
                m_pTrader = m_marshal.ToCString(val);
            }
        }

        /// <summary>Gets the exchange member for this login information.</summary>
        public unsafe string ExchangeMember
        {
            get { return m_exchMember; }
            set
            {
                string val = value.ToUpper();
                m_exchMember = val;
                // Kept in step with m_exchMember, so GetExchMemberPtr always matches
                // ExchangeMember.
                m_pExchMember = m_marshal.ToCString(val);
            }
        }

        /// <summary>Gets the exchange group for this login information.</summary>
        public unsafe string ExchangeGroup
        {
            get { return m_exchGroup; }
            set
            {
                string val = value.ToUpper();
                m_exchGroup = val;
                // Kept in step with m_exchGroup, so GetExchGroupPtr always matches ExchangeGroup.
                m_pExchGroup = m_marshal.ToCString(val);
            }
        }

        /// <summary>Gets the exchange trader for this login information.</summary>
        public unsafe string ExchangeTrader
        {
            get { return m_exchTrader; }
            set
            {
                string val = value.ToUpper();
                m_exchTrader = val;
                // Kept in step with m_exchTrader, so GetExchTraderPtr always matches
                // ExchangeTrader.
                m_pExchTrader = m_marshal.ToCString(val);
            }
        }

        /// <summary>Gets the gateway associated with this login info.</summary>
        public GatewayKey Gateway
        {
            get { return m_gateway; }
            set { m_gateway = value ; }
        }

        /// <summary>The broker key this login info is associated with.</summary>
        public BrokerKey Broker
        {
            get { return m_broker; }
            set { m_broker = value ; }
        }

        /// <summary>Gets or sets the management ID for this login info.</summary>
        public int MgtId
        {
            // MgtId takes part in Equals but not in GetHashCode. Equal objects still hash alike.
            get { return m_mgtId; }
            set { m_mgtId = value; }
        }

        /// <summary>Gets a pointer to the native, null-terminated member id.</summary>
        /// <returns>A pointer to a sbyte[]</returns>
        public unsafe sbyte* GetMemberPtr()
        {
            return m_pMember;
        }

        /// <summary>Gets a pointer to the native, null-terminated group id.</summary>
        /// <returns>A pointer to a sbyte[]</returns>
        public unsafe sbyte* GetGroupPtr()
        {
            return m_pGroup;
        }

        /// <summary>Gets a pointer to the native, null-terminated trader id.</summary>
        /// <returns>A pointer to a sbyte[]</returns>
        public unsafe sbyte* GetTraderPtr()
        {
            return m_pTrader;
        }

        /// <summary>Gets a pointer to the native, null-terminated exchange member id.</summary>
        /// <returns>A pointer to a sbyte[]</returns>
        public unsafe sbyte* GetExchMemberPtr()
        {
            return m_pExchMember;
        }

        /// <summary>Gets a pointer to the native, null-terminated exchange group id.</summary>
        /// <returns>A pointer to a sbyte[]</returns>
        public unsafe sbyte* GetExchGroupPtr()
        {
            return m_pExchGroup;
        }

        /// <summary>Gets a pointer to the native, null-terminated exchange trader id.</summary>
        /// <returns>A pointer to a sbyte[]</returns>
        public unsafe sbyte* GetExchTraderPtr()
        {
            return m_pExchTrader;
        }

        private int m_mgtId;
        private int m_gmId;

        /// <summary>
        /// GmId appears only in ToString and plays no part in equality or hashing.
        /// </summary>
        internal int GmId
        {
            get { return m_gmId; }
            set { m_gmId = value; }
        }

        /// <summary>Creates a member group trader object based off of his login info.</summary>
        /// <returns>Returns a member group trader for this login info instance.</returns>
        internal MemberGroupTrader ToMGT()
        {
            // Returns null unless member, group and trader are all non-empty. The exchange ids are
            // ignored.
            MemberGroupTrader mgt = null;
            if (!String.IsNullOrEmpty(m_member) && !String.IsNullOrEmpty(m_group) && !String.IsNullOrEmpty(m_trader))
            {
                mgt = new MemberGroupTrader(m_member, m_group, m_trader);
            }
            return mgt;
        }

                #region Hashing

        public override int GetHashCode()
        {
            // XOR of the six id hashes. Equals compares exactly these strings, which keeps the two
            // consistent. Any id still unset throws NullReferenceException.
            int eh = this.m_exchTrader.GetHashCode() ^ this.m_exchGroup.GetHashCode();
            int em = this.m_exchMember.GetHashCode() ^ eh;
            int t = this.m_trader.GetHashCode() ^ em;
            int g = this.m_group.GetHashCode() ^ t;
            int m = this.m_member.GetHashCode() ^ g;
            return m;
        }

        public override string ToString()
        {
            // 100 is only the initial capacity, and the builder grows as needed.
            StringBuilder TheStringBuilder = new StringBuilder(100);

            BrokerKey broker = this.m_broker;
            GatewayKey gateway = this.m_gateway;
            ushort companyId = this.m_companyId;

            // An unset id string appends nothing. Example output: "[gw: 3, b: 7, c: 2, m: M1,
            // g:G1, t:T1, ...]".
            TheStringBuilder.Append("[gw: ").Append(gateway.m_id).Append(", b: ").Append(broker.m_id).
                Append(", c: ").Append(companyId).
                Append(", m: ").Append(this.m_member).Append(", g:").Append(this.m_group).Append(", t:").Append(this.m_trader).
                Append(", ex_m:").Append(this.m_exchMember).Append(", ex_g:").Append(this.m_exchGroup).Append(", ex_t:").Append(this.m_exchTrader).
                Append(", mgd_id:").Append(this.m_mgtId).Append(", gm_id:").Append(this.m_gmId).Append("]");

            return TheStringBuilder.ToString();
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Equals(Object @object)
        {
            // The "as" cast yields null for other types, so comparing with a non-GatewayLoginInfo
            // returns false.
            return this.Equals(@object as GatewayLoginInfo);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public virtual bool Equals(GatewayLoginInfo rhs)
        {
            // Each field comparison calls Equals on this instance's string, so an unset id on this
            // side throws. An unset id on the other side compares false.
            if (object.ReferenceEquals(this, rhs)) { return true; }
            if ((object)rhs != null)
            {
                return
                    (this.m_mgtId == rhs.m_mgtId)
                    &&
                    (this.m_member.Equals(rhs.m_member))
                    &&
                    (this.m_group.Equals(rhs.m_group))
                    &&
                    (this.m_trader.Equals(rhs.m_trader))
                    &&
                    (this.m_exchMember.Equals(rhs.m_exchMember))
                    &&
                    (this.m_exchGroup.Equals(rhs.m_exchGroup))
                    &&
                    (this.m_exchTrader.Equals(rhs.m_exchTrader));
            }
            else { return false; }

        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool operator ==(GatewayLoginInfo lhs, GatewayLoginInfo rhs)
        {
            // Covers both-null and same-instance. With one null, the non-null side's Equals(null)
            // returns false.
            if (object.ReferenceEquals(lhs, rhs)) return true;
            if ((object)lhs != null) return lhs.Equals(rhs);
            if ((object)rhs != null) return rhs.Equals(lhs);
            return false;
        }
        [return: MarshalAs(UnmanagedType.I1)]
        public static bool operator !=(GatewayLoginInfo lhs, GatewayLoginInfo rhs)
        {
            return !(lhs == rhs);
        }
                #endregion Hashing

                #region Disposal

        /// <summary>Disposes the managed resources.</summary>
        /// <param name="disposing">Indicates whether managed resources should be disposed.</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // Only the marshal is released. The id strings and pointer fields keep their values.
            if (disposing)
            {
                m_marshal.Dispose();
            }
        }

        /// <summary>Disposes of the resources allocated for this wrapper.</summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion Disposal
    }
}
