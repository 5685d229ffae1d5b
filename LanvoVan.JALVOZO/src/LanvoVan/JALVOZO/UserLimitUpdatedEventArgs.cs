/*
 * Event data for a user-level limit update with the user name and a can-trade flag; unlike the
 * trader variant it carries no member/group/trader identity.
 */
using System;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
    internal class UserLimitUpdatedEventArgs : EventArgs
    {
        private string m_UserName;
        private bool m_CanTrade;

        public string UserName
        {
            get => 
                this.m_UserName;
            set => 
                this.m_UserName = value;
        }

        public bool CanTrade
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this.m_CanTrade;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this.m_CanTrade = value;
        }
    }
}
