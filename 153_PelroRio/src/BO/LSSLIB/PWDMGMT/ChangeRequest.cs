/*
 * Plain data holders for a password change: one carries the old, new and confirmed passwords with
 * the target user's identity and audit details of the acting session, the other pairs a result
 * status with a message.
 */
using PelroRio.DataContracts.Enums.LSS;
using System;

namespace PelroRio.BO.LSSLIB.PWDMGMT
{
    internal class ChangeRequest
    {
        internal string OldPassword;
        internal string NewPassword;
        internal string ConfirmedPassword;
        internal string LoginID;
        internal string GroupID;
        internal long UserHomeEntityID;
        internal string UserRole;
        internal string AuditIP;
        internal string AuditHostName;
        internal string AuditHostOSName;
        internal string AuditActionBy;
        internal string AuditUserRole;
        /// <summary>
        /// Held as an int, unlike the target user's long UserHomeEntityID.
        /// </summary>
        internal int AuditUserHomeEntityID;
        internal DateTime AuditUserSessionStartedAt;
        internal string ApplicationMode;
        internal string ApplicationStartupPath;
    }

    internal class ChangeResponse
    {
        internal PelroRioPasswordChangeStatus Status;
        internal string Message;

        /// <summary>
        /// Sets both fields at once; neither argument is checked, so Message may be null.
        /// </summary>
        internal ChangeResponse(PelroRioPasswordChangeStatus _Status, string _Message)
        {
            Status = _Status;
            Message = _Message;
        }
    }
}
