/*
 * Inserts one email-notification row by passing eleven caller-supplied values as named SQL
 * parameters to the stored procedure usp_Insert_Email_Notifications_ReportEmailAlert on the common
 * database. The accessor is created inside the call and cleared in the finally block, so no
 * accessor outlives a single insert.
 */
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Service.MPG_Email_Notification.DB_Provider
{
    public class DB_MPGEmailNotification
    {
        #region Private Members

        /// <summary>
        /// Null between calls, because the insert method creates it on entry and resets it on exit.
        /// </summary>
        private IFINIQDBAccess oConn = null;

        #endregion
        #region Methods
        internal bool DB_InsertMPGReportEntryinEmailNotificationTable(string ENS_Action_Name, Int64 ENS_Deal_Ref, string ENS_DealType, string ENS_Action_Done_by, string ENS_Action_Done_At, string ENS_Email_Status, string ENS_Active_YN, int tokenid, string ens_subject, string ens_email_body, string attachmentfullpath)
        {
            StringBuilder strbfr = new StringBuilder();

            // Sized to exactly the eleven parameters assigned below, so adding a parameter means
            // growing this array as well.
            IDbDataParameter[] idb_param = new IDbDataParameter[11];
            try
            {
               
                #region create the object instance of ado methods if is null
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                #endregion

               

                idb_param[0] = new SqlParameter("@ENS_Action_Name", ENS_Action_Name);
                idb_param[1] = new SqlParameter("@ENS_Deal_Ref", ENS_Deal_Ref);
                idb_param[2] = new SqlParameter("@ENS_DealType", ENS_DealType);
                idb_param[3] = new SqlParameter("@ENS_Action_Done_by", ENS_Action_Done_by);
                idb_param[4] = new SqlParameter("@ENS_Action_Done_At", ENS_Action_Done_At);
                idb_param[5] = new SqlParameter("@ENS_Email_Status", ENS_Email_Status);
                idb_param[6] = new SqlParameter("@ENS_Active_YN", ENS_Active_YN);
                idb_param[7] = new SqlParameter("@tokenid", tokenid);
                idb_param[8] = new SqlParameter("@ens_subject", ens_subject);
                idb_param[9] = new SqlParameter("@ens_email_body", ens_email_body);
                idb_param[10] = new SqlParameter("@attachmentfullpath", attachmentfullpath);

                // Returns the boolean the accessor reports for the procedure run, and the
                // parameter names must match those the procedure declares.
                return oConn.ExecuteStoredProc("usp_Insert_Email_Notifications_ReportEmailAlert", idb_param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and on exception, so the next call builds a fresh accessor.
                oConn = null;
            }
        }
        #endregion
    }
}
