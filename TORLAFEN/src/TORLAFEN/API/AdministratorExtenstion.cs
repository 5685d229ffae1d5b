/*
 * Gives administrative access through a client and core. It reports admin status and lock
 * permission, and it exposes user monitoring and dashboard messages. Cash adjustments, lock and
 * unlock requests, risk-limit submissions and dashboards are forwarded to the client. Internal
 * code raises the frozen-risk and dashboard-changed events through the Fire methods, and the class
 * is hidden from editor browsing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TORLAFEN.API
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AdministratorExtenstion
    {
        private readonly TORLAFENClient _client;
        private readonly Core _core;

        internal AdministratorExtenstion(TORLAFENClient client, Core core)
        {
            _client = client;
            _core = core;
            // A single Monitor is built at construction from the same client and core and kept for
            // the object's lifetime.
            Monitor = new Monitoring.Monitor(client, core);
        }

        /// <summary>
        /// Provides access to user activity monitoring.
        /// </summary>
        public Monitoring.Monitor Monitor { get; private set; }

        public bool IsAdmin
        {
            get
            {

                // Admin status depends only on whether the user lookup below returns non-null.
                return AdminUser != null;
            }
        }

        public User AdminUser
        {
            get
            {
                // A null client falls back to the global client's users, using the same -1 key.
                return _client == null ? TORLAFENClient.Global.Users[-1] : _client.Users[-1];
            }
        }

        public bool CanLock
        {
            get
            {
                // Short-circuits, so the client's AutoLiqRules property is only read for
                // non-admins and only the string "1" grants locking.
                return IsAdmin || _client.Properties["AutoLiqRules"] == "1";
            }
        }

        #region Running Balance Features

        public void RequestCashAdjustment(Account account, Currency currency, double amount, TORLAFEN.Data.CashChangeReason changeReason, string comment, DateTime? revertDateTime)
        {
            _client.RequestCashAdjustment( account, currency, amount, changeReason, comment, revertDateTime);
        }

        #endregion

        public void LockUnlockAccounts(IEnumerable<Account> accounts, bool isLiq, bool isLock, string comment, bool compliance)
        {
            // Accounts and contracts both go through SendRiskRequest, with the liquidation, lock
            // and compliance flags passed unchanged.
            _client.SendRiskRequest(accounts, isLiq, isLock, comment, compliance);
        }

        public void LockUnlockContracts(IEnumerable<Contract> contracts, bool isLiq, bool isLock, string comment, bool compliance)
        {
            _client.SendRiskRequest(contracts, isLiq, isLock, comment, compliance);
        }

        public void SubmitRiskLimitDetails(IEnumerable<RiskLimitDetail> data, bool approve)
        {
            _client.SubmitRiskLimitDetails(data, approve);
        }

        /// <summary>
        /// Provides the dashboard messages held by the core.
        /// </summary>
        public DashboardMessages DashboardMessages
        {
            get
            {
                return _core.DashboardMessages;
            }
        }

        #region Events
        public event OnAccountRiskLimitChangedEvent OnFrozenRiskChanged;

        /// <summary>
        /// This event is fired when the dashboard changes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public event OnDashboardChangedEvent OnDashboardChanged;

        internal void FireOnFrozenRiskChanged(Account account)
        {
            // The null check makes firing a no-op when nothing is subscribed; the account is
            // passed to handlers as is.
            if (OnFrozenRiskChanged != null)
                OnFrozenRiskChanged(account);
        }

        internal void FireOnDashboardChangedEvent()
        {
            if (OnDashboardChanged != null)
                OnDashboardChanged();
        }

        #endregion
        
        public void SubmitDashboard(DashboardMessages messages)
        {
            // Sends the given messages through the client; the local DashboardMessages property is
            // not updated here.
            _client.SubmitDashboard(messages);
            
        }
    }
}
