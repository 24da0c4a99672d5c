/*
 * Reads sell-side email notification details and RFQ response details from the common database
 * through stored procedures. Both methods keep their accessor in the shared oConn field and set it
 * to null in finally. The first method always creates a new accessor and rethrows wrapped errors.
 * The second creates one only when the field is empty and returns null on error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.DB
{
    internal class DBFIXResponse
    {
        IFINIQDBAccess oConn;

        private Logger oLogger;

        internal DBFIXResponse(Logger oLogger1)
        {            
            this.oLogger = oLogger1;
        }

        #region Get Email Notification Details from Notemaster ID


        /// <summary>
        /// Method to get email notification details
        /// </summary>
        /// <param name="NoteMaster"></param>
        /// <returns>Datatable are returned.</returns>
        internal DataTable DB_GetEmailNotiticationDetailsFromNotemasterID(string NoteMaster)
        {
            // A new accessor replaces whatever the field holds.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable dt = new DataTable();

            List<IDbDataParameter> ValParam = new List<IDbDataParameter>();
            try
            {
                oLogger.LogInformationMessage("DB_GetEmailNotiticationDetailsFromNotemasterID -  NoteMasterID = " + NoteMaster);
                ValParam.Add(oConn.GetINParameter("@NoteMasterID", NoteMaster, DbType.String));
                return oConn.GetDataTableFromStProc("usp_Get_Email_Notitication_Details_SellSide", ValParam.ToArray());
            }
            catch (Exception ex)
            {
                if (this.oLogger != null)
                {
                    this.oLogger.LogErrorMessage("Error in function 'DB_GetEmailNotiticationDetailsFromNotemasterID' for NoetMasterID :" + NoteMaster + " " + ex.Message);
                }
                // The new exception's message is the full text of the inner exception when there
                // is one; the caught exception is kept as InnerException.
                throw  new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion

        /// <summary>
        /// Builds SqlParameter objects directly instead of asking the accessor for them. On error
        /// it logs only the base exception's message and returns null, so callers must check for
        /// null.
        /// </summary>
        internal DataTable DB_GetResponseDetails(string NoteMasterID, string RFQID)
        {
            IDbDataParameter[] sqlprms = new IDbDataParameter[2];
            try
            {
                oLogger.LogInformationMessage("GetResponseDetails Parameters -  NoteMasterID = " + NoteMasterID  + " RFQID = " + RFQID );

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sqlprms[0] = new SqlParameter("@NoteMasterID", NoteMasterID);
                sqlprms[1] = new SqlParameter("@RFQID", RFQID);
                return oConn.GetDataTableFromStProc("usp_Get_AppTable_RFQ_ResponseDetails_SellSide", sqlprms);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function usp_Get_AppTable_RFQ_ResponseDetails_SellSide : " + ex.GetBaseException().Message);
                return null;
            }
            finally
            {
                oConn = null;
                sqlprms = null;
            }
        }
    }
}
