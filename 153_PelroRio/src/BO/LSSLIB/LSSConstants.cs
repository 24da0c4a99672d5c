/*
 * Holds the fixed texts used to describe login and account status changes: dormancy, failed
 * logins, password changes and overrides, log-on period limits, admin and maker activation, new
 * users and first-time logins. It also holds four short upper-case codes for checker decisions on
 * new user and new group requests. The class has no state or behavior, and every member is an
 * internal compile-time constant.
 */
namespace PelroRio.BO.LSSLIB
{
    internal class LSSConstants
    {
        internal const string C_DORMANCY_EXCEEDED_MESSAGE = "Dormant period exceeded";
        internal const string C_LOGIN_ATTEMPTS_EXCEEDED_MESSAGE = "Login attempts exceeded";
        /// <summary>
        /// The two password change texts separate a change made by the user from a forced one, and
        /// the override texts below likewise separate a single override from a bulk one.
        /// </summary>
        internal const string C_PASSWORD_CHANGE_MESSAGE = "Password changed (user)";
        internal const string C_PASSWORD_CHANGE_FORCED_MESSAGE = "Password changed (forced)";
        internal const string C_PASSWORD_OVERRIDE_MESSAGE = "Password overridden";
        internal const string C_BULK_PASSWORD_OVERRIDE_MESSAGE = "Password overridden (bulk)";
        internal const string C_ENABLE_BY_LOGON_DATE_MESSAGE = "Log-on period started";
        internal const string C_DISABLE_BY_LOGON_DATE_MESSAGE = "Log-on period expired";
        internal const string C_ENABLE_BY_ADMIN_MESSAGE = "Login status activated by ADMIN";
        internal const string C_DISABLE_BY_ADMIN_MESSAGE = "Login status deactivated by ADMIN";
        /// <summary>
        /// These maker texts describe a request that still awaits a checker, unlike the direct
        /// ADMIN activation and deactivation texts above.
        /// </summary>
        internal const string C_MAKER_ENABLE_BY_ADMIN_MESSAGE = "Maker requested login status activation";
        internal const string C_MAKER_DISABLE_BY_ADMIN_MESSAGE = "Maker requested login status deactivation";
        internal const string C_ENABLE_BY_AUT_MESSAGE = "Login activated";
        internal const string C_DISABLE_BY_AUT_MESSAGE = "Login deactivated";
        internal const string C_NEWUSER_MESSAGE = "New user";
        internal const string C_NA_MESSAGE = "NA";
        internal const string C_MC_DORMANCY_ACTIVATION_MESSAGE = "Dormant user reactivation : Maker done and Checker pending";
        internal const string C_MC_DORMANCY_ACTIVATED_MESSAGE = "Dormant user reactivation: Maker done and checker done";
        internal const string C_STATUS_CHANGE_ON_FIRST_TIME_LOGON = "Status changed after first time login";

        #region "Maker Checker Messages added for New User and New User Group Creation"
        /// <summary>
        /// Unlike the sentence-style messages above, these four values are terse codes that pair a
        /// reject or authorize decision with user or group creation.
        /// </summary>
        internal const string C_CHECKER_REJECTED_NEWUSER_CREATION_REQUESTED_BY_MAKER = "CHKR_REJ_NEWUSR_CREATE_REQ";
        internal const string C_CHECKER_AUTHORIZED_NEWUSER_CREATION_REQUESTED_BY_MAKER = "CHKR_AUT_NEWUSR_CREATE_REQ";
        internal const string C_CHECKER_REJECTED_NEWGROUP_CREATION_REQUESTED_BY_MAKER = "CHKR_REJ_NEWGRP_CREATE_REQ";
        internal const string C_CHECKER_AUTHORIZED_NEWGROUP_CREATION_REQUESTED_BY_MAKER = "CHKR_AUT_NEWGRP_CREATE_REQ";
        #endregion
    }
}
