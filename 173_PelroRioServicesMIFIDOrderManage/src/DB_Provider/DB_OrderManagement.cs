/*
 * Data-access layer for the order service. Three lookups run parameterised SQL text against the
 * common database, and one method calls a stored procedure; each returns a DataTable. Each query
 * method gets a fresh accessor from PELRORIO_DB_FACTORY and keeps it and the SQL builder in
 * instance fields. It clears both in finally, so no query state carries over between calls. The
 * notification method logs its inputs and forwards them to PelroRioApp_NotificationService,
 * turning any exception into an UNSUCCESSFUL ErrorDetailsDC.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.ServicesMIFID.OrderManagement.DataContract;

namespace PelroRio.ServicesMIFID.OrderManagement.DB_Provider
{
    class DB_OrderManagement
    {

        #region :DECLARATION:
        /// <summary>
        /// Working fields shared by the query methods: each method assigns them at entry and nulls
        /// them in finally, so they only hold meaningful values during a single call.
        /// </summary>
        private StringBuilder strSQL;
        private IFINIQDBAccess I_dbConn = null;

        /// <summary>
        /// Set from the caller's logger by Notify_ToDealerDeskGroupEmailID; the query methods write
        /// no log lines.
        /// </summary>
        private Logger oLogger;
        #endregion

        #region :PUBLIC MEMBERS:

        internal DataTable DB_Get_OrderDetails(string strProduct, string strEntityID, string fromdate, string todate, string DateDiff, out DateTime FileGenerated)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dtrslt = new DataTable("OrderDetails");
                List<IDbDataParameter> IN_param = new List<IDbDataParameter>();
                IN_param.Add(I_dbConn.GetINParameter("@Product", strProduct, DbType.String));
                IN_param.Add(I_dbConn.GetINParameter("@EntityID", strEntityID, DbType.String));
                IN_param.Add(I_dbConn.GetINParameter("@FromDate", fromdate, DbType.String));
                IN_param.Add(I_dbConn.GetINParameter("@TODate", todate, DbType.String));
                IN_param.Add(I_dbConn.GetINParameter("@DateDiff", DateDiff, DbType.String));
                // The output slot (size 512) is the sixth entry, which is why the following lines
                // address it as IN_param[5]. Adding or reordering parameters above must keep that
                // index in step.
                IN_param.Add(I_dbConn.GetOUTParameter("@FileGenerateDate", 512, DbType.String));
                IN_param[5].Direction = ParameterDirection.Output;

                DataTable dt = I_dbConn.GetDataTableFromStProc("MIFID_Order_Management", IN_param.ToArray());
                // Output values are filled in only once the procedure has run, so this must follow
                // the call. DateTime.Parse uses the current culture. A DBNull value has empty
                // ToString text, so an unset output makes Parse throw FormatException, which
                // reaches the caller.
                FileGenerated = DateTime.Parse(IN_param[5].Value.ToString());
                return dt;

            }
            catch (Exception ex)
            {


                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }

        }
        /// <summary>
        /// Returns the Product_Code of every product mapped to a template for the given event code,
        /// template code and entity. Tables are addressed in SQL Server's database..table form.
        /// WITH (NOLOCK) reads without shared locks, so the rows can include uncommitted changes.
        /// </summary>
        internal DataTable DB_Get_Template_Details(string strEvent, string strTemplate, string strEntityID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] IN_param = new IDbDataParameter[3];
                IN_param[0] = I_dbConn.GetINParameter("@Event", strEvent, DbType.String);
                IN_param[1] = I_dbConn.GetINParameter("@Template", strTemplate, DbType.String);
                IN_param[2] = I_dbConn.GetINParameter("@EntityID", strEntityID, DbType.String);

                // The map table links template, event and product by id, while the filters below
                // match on the code columns of the master tables, so callers pass codes rather
                // than ids.
                strSQL.AppendLine("Select Product_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Document_Map TDP With (Nolock)");
                strSQL.AppendLine("Join " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Master TM With (Nolock)  on TDP.FTDP_Template_Id=TM.TELVODEX_Template_Id");
                strSQL.AppendLine("Join " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master EM With (Nolock) ON TDP.FTDP_Event_ID=EM.TELVODEX_Event_Id");
                strSQL.AppendLine("Join " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC With (Nolock)on TDP.FTDP_Product_ID=PC.Product_Id ");
                strSQL.AppendLine("where ");
                strSQL.AppendLine("EM.TELVODEX_Event_Code=@Event");
                strSQL.AppendLine("AND TM.TELVODEX_Template_Code=@Template");
                strSQL.AppendLine("AND FTDP_Entity_ID=@EntityID");
                
                return I_dbConn.GetDataTable(strSQL.ToString(), IN_param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }

        }
        /// <summary>
        /// Looks up entity_id, entity_code and entity_name for one entity; no match gives a table
        /// with zero rows. The fragment from DB_Com_Methods.WNLC() is appended directly after the
        /// table name.
        /// </summary>
        internal DataTable DB_EntityCode(string entityID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] IN_param = new IDbDataParameter[2];
                IN_param[0] = I_dbConn.GetINParameter("@entityID", entityID, DbType.String);
                strSQL.AppendLine("SELECT entity_id,entity_code,entity_name  from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE entity_id =@entityID");


                return I_dbConn.GetDataTable(strSQL.ToString(), IN_param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }

        }
        /// <summary>
        /// Reads the Setting_Name/Default_Value pair for one setting from Config_Settings. An
        /// unknown name gives an empty table rather than an error, so callers must check the row
        /// count.
        /// </summary>
        internal DataTable DB_CSVPath(string Setting_Name)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] IN_param = new IDbDataParameter[2];
                IN_param[0] = I_dbConn.GetINParameter("@Setting_Name", Setting_Name, DbType.String);
                strSQL.AppendLine("SELECT Setting_Name,Default_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE Setting_Name =@Setting_Name");


                return I_dbConn.GetDataTable(strSQL.ToString(), IN_param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }

        }

        #endregion

        #region  :PUBLIC METHODS:

        /// <summary>
        /// Logs every argument at debug level, keeping the logger in oLogger, then returns
        /// PelroRioApp_NotificationService's result unchanged. An exception becomes an
        /// ErrorDetailsDC marked UNSUCCESSFUL that carries the full exception text, so callers must
        /// test oErrorResponse rather than catch.
        /// </summary>
        public DataContract.ErrorDetailsDC Notify_ToDealerDeskGroupEmailID(Logger logger, string I_EntityId, string I_LoginId, string sFromEmailId, string sToEmailId, string NotifyMessage, string sNotifySubject, string sCCEmailId, bool isAttachment = false, string filePath = "")
        {
            oLogger = logger;
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Inside Notify_ToDealerDeskGroupEmailID..");
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Parameters : I_EntityId : " + I_EntityId);
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "I_LoginId : " + I_LoginId);
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "sFromEmailId : " + sFromEmailId);
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "sToEmailId : " + sToEmailId);
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "NotifyMessage : " + NotifyMessage);
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "sNotifySubject : " + sNotifySubject);
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "sCCEmailId : " + sCCEmailId);

            PelroRio.ServicesMIFID.OrderManagement.DataContract.ErrorDetailsDC errDc = new PelroRio.ServicesMIFID.OrderManagement.DataContract.ErrorDetailsDC();
            try
            {
                PelroRioApp_NotificationService objEmailSend = new PelroRioApp_NotificationService();

                return objEmailSend.Notify_ToDealerDeskGroupEmailID(oLogger, I_EntityId, I_LoginId, sFromEmailId, sToEmailId, NotifyMessage, sNotifySubject, sCCEmailId, isAttachment, filePath);
            }
            catch (Exception ex)
            {
                errDc.ErrMsg = "Unable to send email. Error while sending email : " + ex.ToString();
                errDc.oErrorResponse = PelroRio.ServicesMIFID.OrderManagement.DataContract.ErrorResponse.UNSUCCESSFUL;
                return errDc;
            }
            finally
            {
            }
        }
        #endregion
    }
}
