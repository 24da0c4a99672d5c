/*
 * Implements the service operation by passing every argument unchanged, in the same order, to a
 * new data-layer object and returning its boolean result. Exceptions from the insert are rethrown
 * to the caller.
 */
using PelroRio.Service.MPG_Email_Notification.DB_Provider;
using PelroRio.Service.MPG_Email_Notification.ServiceContract;
using System;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Email_Notification.Service
{
    public class MPGEmailNotification : IMPGEmailNotification
    {
        #region  Object Declaration

        DB_MPGEmailNotification oDB = null;

        #endregion
        #region methods

        public bool SetMPGEmailNotification(string ENS_Action_Name, Int64 ENS_Deal_Ref, string ENS_DealType, string ENS_Action_Done_by, string ENS_Action_Done_At, string ENS_Email_Status, string ENS_Active_YN, int tokenid, string ens_subject, string ens_email_body, string attachmentfullpath)
        {
            // Created on every call, and the provider rebuilds its own accessor per insert, so
            // nothing from an earlier call is reused.
            oDB = new DB_MPGEmailNotification();
            try
            {
               
                return oDB.DB_InsertMPGReportEntryinEmailNotificationTable(ENS_Action_Name, ENS_Deal_Ref, ENS_DealType, ENS_Action_Done_by, ENS_Action_Done_At, ENS_Email_Status, ENS_Active_YN,tokenid, ens_subject, ens_email_body, attachmentfullpath);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

    }
}
