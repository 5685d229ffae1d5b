/*
 * Event data for a trader's limit update. It carries a user name, whether that user can trade, and
 * the member/group/trader identity, all settable after construction.
 */
using System;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
    internal class TraderLimitUpdatedEventArgs : EventArgs
    {
        private string m_UserName;
        private bool m_CanTrade;
        private MemberGroupTrader m_MGT;

        public string UserName
        {
            get => 
                this.m_UserName;
            set => 
                this.m_UserName = value;
        }

        public bool CanTrade
        {
            // U1 makes the flag a one-byte value when marshalled.
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this.m_CanTrade;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this.m_CanTrade = value;
        }

        public MemberGroupTrader MGT
        {
            get => 
                this.m_MGT;
            set => 
                this.m_MGT = value;
        }
    }
}
