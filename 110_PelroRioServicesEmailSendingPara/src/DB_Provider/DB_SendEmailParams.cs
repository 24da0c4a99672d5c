/*
 * Reads email-notification data from the common database and updates one deal flag. It reads
 * queued workflow status rows not yet flagged Email_Sent = 'Y', the EmailNotification settings,
 * the deal-flow method list and several stored procedure results, and it sets Solicited_YN on a
 * deal. Construction builds a Logger from the LOG section of the INI reader, and every method that
 * logs writes through that logger. Each query method puts a new StringBuilder and a new accessor
 * from PELRORIO_DB_FACTORY into the shared strSQL and I_dbConn fields, runs one statement or
 * procedure, and clears both fields in finally. Failures are rethrown as PelroRioServiceException,
 * except in DB_QmId, which logs them and returns an empty string.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.IO;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.EmailSendingParams.DB_Provider
{
    /// <summary>
    ///  Class used to read email settings data.
    /// </summary>
    /// 
    /// <DetailDescription>
    ///  Class used to read email settings data.
    /// </DetailDescription>
    internal class DB_SendEmailParams
    {
        /// <summary>
        /// The string SQL builder
        /// </summary>
        private StringBuilder strSQL;

        /// <summary>
        /// The i database connection
        /// </summary>
        private IFINIQDBAccess I_dbConn;

        /// <summary>
        /// Logger used for the debug SQL text and for error entries. SendEmailSetting_DB sets it,
        /// and the constructor calls that method, so it is assigned before any query method runs. A
        /// later call to SendEmailSetting_DB replaces it for all following queries.
        /// </summary>
        private Logger Logit;

        /// <summary>
        /// The constructor passes the Logit field, which is still null here, so SendEmailSetting_DB
        /// always takes the branch that builds a new Logger under the login id AUTO. If that build
        /// throws on both attempts, no instance is created.
        /// </summary>
        public DB_SendEmailParams()
        {
            SendEmailSetting_DB(Logit, "AUTO");
        }
        /// <summary>
        /// Sets up the logger used by the database methods.
        /// </summary>
        /// <param name="_Logit">An existing logger, or null to create a new one.</param>
        /// <param name="LoginId">The login identifier used for a new logger.</param>
        public void SendEmailSetting_DB(Logger _Logit, string LoginId)
        {
            // The level, file format and path all come from the LOG section of the shared
            // PELRORIO_INI_READER instance. They are read before the null check, so they are read
            // even when a caller passes its own logger, and an exception from these reads reaches
            // the caller before any logger is chosen.
            string m_strLogLevel = PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "");
            string m_strWriteLogFileFormat = PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "");
            string m_strLogFileFolderPath = PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "");
            // Only the folder part of ServiceLogPath goes to the Logger. For a value such as
            // C:\Logs\svc.log the logger gets C:\Logs. This call is outside the try, so an
            // exception from it reaches the caller and the fallback logger below is never tried.
            string m_strLogFileFolderPath_Util = Path.GetDirectoryName(m_strLogFileFolderPath);
            // Both Logger constructions below receive this false value for the event viewer
            // argument.
            bool LogToEventViewer = false;
            // A logger passed in by the caller is used as it is. Only a null argument leads to a
            // new Logger being built.
            if (_Logit == null)
            {
                try
                {
                    // The first attempt combines the given login id with the log level and file
                    // format read from the INI file and the component name
                    // PelroRioEmailSendingParams.
                    Logit = new Logger(LoginId, "PelroRioEmailSendingParams", "", m_strLogFileFolderPath_Util, LogToEventViewer, m_strLogLevel, m_strWriteLogFileFormat);
                }
                catch (Exception)
                {
                    // When the first construction throws, a second logger is built with an empty
                    // login id, level DEBUG and format INTERNAL, keeping the same component name
                    // and folder. An exception from this second construction is not caught, so
                    // Logit is left as it was and the exception reaches the caller.
                    Logit = new Logger("", "PelroRioEmailSendingParams", "", m_strLogFileFolderPath_Util, LogToEventViewer, "DEBUG", "INTERNAL");
                }
            }
            else
            {
                // The passed logger replaces whatever Logit held, so every later query logs
                // through it.
                Logit = _Logit;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a SQL string literal.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Each single quote is doubled so the value stays inside one SQL literal: a'b becomes
            // a''b. A null input returns null. When a null is concatenated into the SQL text it
            // adds nothing, so the condition becomes QM_ID = '' and no exception is raised.
            return value == null ? null : value.Replace("'", "''");
        }

        #region Sales Front User


        /// <summary>
        /// Dbs the sale submit purchase order.
        /// </summary>
        /// <param name="QM_ID">The qm identifier.</param>
        /// <returns></returns>
        /// <exception cref="PelroRio.SVCLib.Core.Com.PelroRioServiceException"></exception>
        internal DataTable DB_Sale_submit_purchase_order(string QM_ID)
        {
            // Returns TS_ID, Note_Deal_Id and Template_Id for the first unsent status row of each
            // token instance in the queue QM_ID, limited to the Purchase Workflow type. The
            // statement is built as text, written to the debug log and then run through
            // GetDataTable on a new accessor.
            try
            {
                // strSQL and I_dbConn are instance fields, not locals. Every method here
                // overwrites them at its start and nulls them in finally, so calls on one instance
                // are expected to run one at a time.
                strSQL = new StringBuilder();
                // Each call gets a new accessor for the common database (the one its SQL names) from the factory. No connection
                // object is kept between calls.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The CTE numbers every matching status row within its token instance. Its column
                // list of five names must stay in step with the five expressions selected inside
                // it, or SQL Server rejects the statement.
                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                // ROW_NUMBER restarts at 1 for each TI_ID and counts in ascending TS_Timestamp
                // order. For example, token instance 7 with status rows at times t1 < t2 < t3 gets
                // InstanceCount 1, 2 and 3, and only the row at t1 can pass the outer filter.
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                // The NOLOCK hint lets these reads run without taking shared locks, so rows from
                // transactions that have not committed yet can appear. The db..table form finds
                // each table in the database named by PELRORIO_DBN, under that database's default
                // schema.
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                // The inner joins chain queue to workflow type, queue to token status, status to
                // token instance, instance to deal through TI_DealNo, and deal to template. A row
                // that has no match at any step is dropped from both the ranking and the result.
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                // A null Email_Sent is treated as N, so only rows explicitly marked Y are
                // excluded. Because this filter is also inside the CTE, ranking counts only rows
                // that are not flagged.
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                // The closing parenthesis at the end of this line ends the CTE body. QM_ID is
                // placed inside quotes after EscapeSqlValue doubles any quotes in it.
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                // The outer query repeats the same joins and filters. It keeps only the TS_IDs
                // that the CTE ranked first and returns the deal id and the template id next to
                // each one.
                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                // InstanceCount = 1 keeps the earliest unsent status row of each token instance.
                // If two rows of one instance share the earliest timestamp, ROW_NUMBER ranks one
                // of them first without a defined order, so which TS_ID is returned can vary.
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                // Rows are returned in ascending TS_Id order, which is the status id and not the
                // timestamp used for ranking.
                strSQL.AppendLine("ORDER BY TS_Id");

                // The full SQL text, including the queue id value, is written at debug level
                // before it runs. If the query then fails, this entry shows what was sent.
                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                // The error is logged with the method name, then wrapped in
                // PelroRioServiceException so callers see one exception type.
                Logit.LogErrorMessage("DB_Sale_submit_purchase_order " + _Exception.ToString());
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                // Both fields are cleared whether the query succeeded or threw, so no accessor or
                // SQL text stays referenced by the instance between calls.
                I_dbConn = null; strSQL = null;
            }
        }
        #endregion

        #region NOTIFY USER WHEN HE HAS TO SEND A SCHEDULED EMAIL. CONFIG SETTING FOR THIS


        /// <summary>
        /// Dbs the email read configuration always.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="PelroRio.SVCLib.Core.Com.PelroRioServiceException"></exception>      
        internal DataTable DB_EmailReadConfigAlway()
        {
            // Returns setting_id, setting_name and default_value for every Config_Settings row in
            // the EmailNotification section. The SQL takes no input from the caller, so nothing
            // needs escaping.
            try
            {
                // This read writes no debug log and no error log entry. A failure reaches the
                // caller only as PelroRioServiceException.
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("Select setting_id,setting_name,default_value from " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings  with(nolock)");
                // The section name is a fixed literal and the query has no ORDER BY, so callers
                // should not rely on the order of the settings rows.
                strSQL.AppendLine("Where Setting_Section='EmailNotification' ");
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                // The caught exception is passed to PelroRioServiceException, so the database
                // error stays reachable through the wrapper.
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null; strSQL = null;
            }
        }

        /// <summary>
        /// Dbs the qm identifier.
        /// </summary>
        /// <param name="configDefaultValue">The configuration default value.</param>
        /// <returns></returns>
        internal string DB_QmId(string configDefaultValue)
        {
            // Looks up the qm_id for the alert name passed in configDefaultValue through the
            // procedure Usp_GetEmailAlertNameID and returns it as text. It returns an empty string
            // both when no row comes back and when any exception occurs, so only the error log
            // tells a failure apart from a missing alert name.
            try
            {
                Logit.LogDebugMessage("--> DB_QmId ");
                // The table is created here and filled in place through the ref argument of
                // FillDataTableFromStProc.
                DataTable dt = new DataTable("Dummy");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Only the first of the two array slots is assigned before the call. It carries
                // configDefaultValue as a string parameter named @EventAlertName.
                IDbDataParameter[] prms = new IDbDataParameter[2];
                prms[0] = I_dbConn.GetINParameter("@EventAlertName", configDefaultValue, DbType.String);
                I_dbConn.FillDataTableFromStProc(ref dt, "Usp_GetEmailAlertNameID", prms);
                // Only the first row is read, and the column is looked up by the name qm_id. A
                // DBNull in that column converts to an empty string, the same value returned for
                // no rows.
                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["qm_id"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                // The exception is logged under the method name and then swallowed. The caller
                // receives the same empty string as in the no-row case.
                Logit.LogErrorMessage("DB_QmId " + ex.ToString());
                return "";
            }
            finally { I_dbConn = null; }
        }
        #endregion

        /// <summary>
        /// Builds exactly the same Purchase Workflow query as DB_Sale_submit_purchase_order for the
        /// given QM_ID. The rows it returns therefore depend only on the queue id passed in, not on
        /// any condition specific to this method.
        /// </summary>
        internal DataTable DB_PurchaseOrderCancelled(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                // QM_ID appears twice, once in the CTE and once in the outer query, and both
                // copies go through EscapeSqlValue, so a value such as a'b becomes a''b in both
                // places.
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                // Like the submit query, this method writes the full exception under its own
                // method name to the error log before wrapping it in PelroRioServiceException.
                Logit.LogErrorMessage("DB_PurchaseOrderCancelled " + _Exception.ToString());
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null; strSQL = null;
            }
        }

        /// <summary>
        /// Runs the same ranked Purchase Workflow query for the given QM_ID and returns TS_ID,
        /// Note_Deal_Id and Template_Id. The only difference from DB_PurchaseOrderCancelled is the
        /// method name written with any error.
        /// </summary>
        internal DataTable DB_PurchaseOrderAcknowledged(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                // The error log entry carries this method's name, which is how a failure here can
                // be told apart from the other identical queries in the log.
                Logit.LogErrorMessage("DB_PurchaseOrderAcknowledged " + _Exception.ToString());
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null; strSQL = null;
            }
        }

        /// <summary>
        /// Same Purchase Workflow query for the QM_ID given. Errors are wrapped in
        /// PelroRioServiceException without an error log entry; the SQL text is already in the
        /// debug log.
        /// </summary>
        internal DataTable DB_GetPurchaseOrderApproved(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The ranking CTE and the outer filter match DB_Sale_submit_purchase_order, so for
                // each token instance only the earliest unsent status row in this queue is
                // returned.
                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null; strSQL = null;
            }
        }

        /// <summary>
        /// Same Purchase Workflow query for the QM_ID given. Like the methods that follow it down
        /// to DB_GetFixedDeal, it wraps any error in PelroRioServiceException without writing an
        /// error log entry. The debug entry with the SQL text is written only if the query text is
        /// built without error.
        /// </summary>
        internal DataTable DB_GetPurchaseDealBooked(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");

                // The queue id is the only caller value in this statement, and it is escaped
                // before it is placed between quotes.
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null; strSQL = null;
            }
        }

        /// <summary>
        /// Uses the RFQ Product Workflow type instead of the Purchase Workflow type. It joins
        /// Note_Master on TI_Linked_Trade_ID in place of Note_Deals on TI_DealNo, so the second
        /// column returned is Note_Master_Id. The ranking and the Email_Sent filter work as they do
        /// in the purchase queries.
        /// </summary>
        internal DataTable DB_GetProductsInCatalogue(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                // The CTE column list names Note_Master_Id here to match the select inside it.
                // Changing one without the other makes SQL Server reject the statement.
                strSQL.AppendLine("(TS_ID, Note_Master_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Master_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                // The alias ND now refers to Note_Master, and the template join below reads
                // Template_ID from that table.
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master ND with(nolock) on Note_Master_Id =TI_Linked_Trade_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                // Only queue items whose workflow type code is exactly RFQ Product Workflow pass
                // this filter.
                strSQL.AppendLine("Where WTM_Code='RFQ Product Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Master_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master ND  with(nolock) on Note_Master_Id =TI_Linked_Trade_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='RFQ Product Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                // The SQL text is already in the debug log at this point if the failure came from
                // the query itself. The caller receives only the wrapped exception.
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null; strSQL = null;
            }
        }



        /// <summary>
        /// Same ranked Purchase Workflow query as DB_GetPurchaseDealBooked. The queue id passed in
        /// is the only input that changes which rows come back.
        /// </summary>
        internal DataTable DB_GetPurchaseDealCancelPending(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null; strSQL = null;
            }
        }

        /// <summary>
        /// Same ranked Purchase Workflow query for the given QM_ID, returning TS_ID, Note_Deal_Id
        /// and Template_Id in TS_Id order.
        /// </summary>
        internal DataTable DB_GetPurchaseDealCancelled(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null; strSQL = null;
            }
        }

        /// <summary>
        /// Filters on WTM_Code Purchase Workflow and joins Note_Deals, returning the same three
        /// columns as the purchase methods for the given QM_ID.
        /// </summary>
        internal DataTable DB_GetRedeemQuoteRequested(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                // The two fields are cleared on separate lines here, which has the same effect as
                // the single-line form in the methods above.
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same ranked Purchase Workflow query for QM_ID. An empty table means that no row meets
        /// all of the join, workflow type, Email_Sent, queue id and first-rank conditions for that
        /// queue.
        /// </summary>
        internal DataTable DB_GetRedeemQuotePublished(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same query again. If a later update flags the rank-1 row Y, the next unflagged row of
        /// that token instance takes rank 1 on the following call, so repeated calls can return the
        /// rows of one instance one at a time.
        /// </summary>
        internal DataTable DB_GetRedeemSubmitted(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same query for QM_ID. Rows are ordered by TS_Id even though the ranking inside the CTE
        /// used TS_Timestamp, so the output order and the ranking order can differ.
        /// </summary>
        internal DataTable DB_GetRedeemAcknowledged(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same query for QM_ID. The template id comes from Template_Master, reached through the
        /// Template_ID stored on the deal row.
        /// </summary>
        internal DataTable DB_GetRedeemApproved(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same query. Nothing checks QM_ID for null or empty before the SQL is built, so an empty
        /// or null id is sent as QM_ID = '' and the result depends on whether any queue has that
        /// id.
        /// </summary>
        internal DataTable DB_GetRedeemCompleted(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same Purchase Workflow query. The conditions include no maturity date or deal status
        /// column, so the queue id alone selects the rows.
        /// </summary>
        internal DataTable DB_GetMaturedDeal(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same query for QM_ID. The debug entry written before it runs holds the full SQL,
        /// including the escaped queue id.
        /// </summary>
        internal DataTable DB_GetRedeemRepriceRequest(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same ranked Purchase Workflow query for QM_ID, returning TS_ID, Note_Deal_Id and
        /// Template_Id. An error is wrapped without an error log entry.
        /// </summary>
        internal DataTable DB_GetFixedDeal(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Deal_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Deal_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) on Note_Deal_Id=TI_DealNo ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='Purchase Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same RFQ Product Workflow query as DB_GetProductsInCatalogue. It joins Note_Master
        /// through TI_Linked_Trade_ID and returns Note_Master_Id with the template id for the given
        /// QM_ID.
        /// </summary>
        internal DataTable DB_GetNewRFQ(string QM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("WITH CTE");
                strSQL.AppendLine("(TS_ID, Note_Master_Id, TI_ID, TS_Timestamp ,InstanceCount)");
                strSQL.AppendLine("AS");
                strSQL.AppendLine("(SELECT TS_ID, Note_Master_Id, TI_ID, TS_Timestamp, ROW_NUMBER() OVER");
                strSQL.AppendLine("(PARTITION BY TI_ID ORDER BY TS_Timestamp ASC )");
                strSQL.AppendLine("AS InstanceCount from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master ND with(nolock) on Note_Master_Id =TI_Linked_Trade_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='RFQ Product Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "')");

                strSQL.AppendLine("Select TS_ID, Note_Master_Id, TM.Template_Id   from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  with(nolock)");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  with(nolock) on QM_Workflow_Type_ID=WTM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Tokenstatus  with(nolock) on QS_ID=QM_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  with(nolock) on TS_TID=TI_ID ");
                // The outer query repeats the Note_Master join so that Note_Master_Id and the
                // template id can be selected next to each first-ranked TS_ID.
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master ND  with(nolock) on Note_Master_Id =TI_Linked_Trade_ID ");
                strSQL.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock) on TM.Template_Id =ND.Template_ID ");
                strSQL.AppendLine("Where WTM_Code='RFQ Product Workflow'");
                strSQL.AppendLine("AND isnull(Email_Sent,'N')<>'Y' ");
                strSQL.AppendLine("AND QM_ID = '" + EscapeSqlValue(QM_ID) + "'");
                strSQL.AppendLine("AND TS_ID IN (");
                strSQL.AppendLine("SELECT TS_ID  FROM CTE");
                strSQL.AppendLine("WHERE InstanceCount = 1 )");
                strSQL.AppendLine("ORDER BY TS_Id");

                Logit.LogDebugMessage(strSQL.ToString());
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Marks one deal in note_deals as solicited. Any failure, including a null id, reaches the
        /// caller as PelroRioServiceException.
        /// </summary>
        internal bool DB_UpdateStatusForCallbackedProducts(string I_strNMID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The text returned by DB_Com_Methods.WRLC() is inserted between the table name
                // and the set clause.
                strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals " + DB_Com_Methods.WRLC() + " ");
                // Every row whose Note_Deal_Id matches gets Solicited_YN set to Y. Running the
                // update again for the same id writes the same value.
                strSQL.AppendLine(" set Solicited_YN= 'Y' ");
                // Trim runs before escaping, so leading and trailing spaces never reach the
                // literal. A null I_strNMID throws here, and the catch wraps that exception in
                // PelroRioServiceException.
                strSQL.AppendLine(" Where Note_Deal_Id= '" + EscapeSqlValue(I_strNMID.Trim()) + "' ");

                // The bool from ExecuteSQL is returned as it is, and this method adds no check on
                // how many rows changed. No debug entry is written for this statement.
                return I_dbConn.ExecuteSQL(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        internal DataTable DB_GetDealFlowMethod()
        {
            // Returns every EmailDealFlowMethods row with its ID, QM_Name, WTM_ID, WTM_Code and
            // QM_ID, ordered by QM_ID ascending. The query takes no filter and writes no log
            // entries.
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("Select ID, QM_Name, WTM_ID, WTM_Code, QM_ID  from " + PELRORIO_DBN.Instance().CommonDBName + "..EmailDealFlowMethods with(nolock)");
                strSQL.AppendLine("order by QM_ID ASC ");

                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {

                I_dbConn = null;
                strSQL = null;
            }
        }

        internal DataTable DB_GetDealInfo_Purchase_Workflow(string QM_ID, string WTM_Code)
        {
            // Passes QM_ID and WTM_Code as string input parameters to
            // Usp_PurchaseWorkFlowDealInfoForEmail and returns the procedure's table. No SQL text
            // is built, so EscapeSqlValue is not used and strSQL is left untouched.
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] prms = new IDbDataParameter[2];

                prms[0] = I_dbConn.GetINParameter("@QM_ID ", QM_ID, DbType.String);
                prms[1] = I_dbConn.GetINParameter("@WTM_Code ", WTM_Code, DbType.String);

                return I_dbConn.GetDataTableFromStProc("Usp_PurchaseWorkFlowDealInfoForEmail", prms);
            }
            catch (Exception _Exception)
            {
                // The exception is wrapped in PelroRioServiceException without an error log entry.
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
            }
        }

        internal DataTable DB_GetDealInfo_RFQ_Product_Workflow(string QM_ID, string WTM_Code)
        {
            // Same shape as DB_GetDealInfo_Purchase_Workflow but calls Usp_RFQ_Product_Workflow
            // with the same two string parameters and returns its table.
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] prms = new IDbDataParameter[2];

                prms[0] = I_dbConn.GetINParameter("@QM_ID ", QM_ID, DbType.String);
                prms[1] = I_dbConn.GetINParameter("@WTM_Code ", WTM_Code, DbType.String);

                return I_dbConn.GetDataTableFromStProc("Usp_RFQ_Product_Workflow", prms);
            }
            catch (Exception _Exception)
            {
                // As in the purchase version, the failure is wrapped without being logged.
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        internal DataTable DB_GetEmalNotificationStatus(string Email_Limit_Counter)
        {
            // Sends Email_Limit_Counter as a string parameter named @email_Attampt_Counter to
            // Usp_GetEmalNotificationStatus and returns the procedure's table. The counter travels
            // as text, so callers pass a number already converted to a string.
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] prms = new IDbDataParameter[1];

                prms[0] = I_dbConn.GetINParameter("@email_Attampt_Counter ", Email_Limit_Counter, DbType.String);


                return I_dbConn.GetDataTableFromStProc("Usp_GetEmalNotificationStatus", prms);
            }
            catch (Exception _Exception)
            {
                // Unlike DB_GetDealInfo_Purchase_Workflow, DB_GetDealInfo_RFQ_Product_Workflow and
                // DB_GetFixingReminderCounter, this wrapper writes the exception to the error log
                // under its method name before wrapping it.
                Logit.LogErrorMessage("DB_GetEmalNotificationStatus : " + _Exception.ToString());
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the FixingCounter of the first row from GetFixingReminderCount as text and
        /// ignores any further rows. Database errors are wrapped in PelroRioServiceException
        /// without an error log entry.
        /// </summary>
        internal string DB_GetFixingReminderCounter()
        {
            // The table starts empty and is replaced by the table that GetDataTableFromStProc
            // returns.
            DataTable DischargeDataTable = new DataTable("Dummy");

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // GetFixingReminderCount is called with an empty parameter array.
                IDbDataParameter[] prms = new IDbDataParameter[0];

                DischargeDataTable = I_dbConn.GetDataTableFromStProc("GetFixingReminderCount", prms);

                // With no rows the method returns the string 0. A DBNull in FixingCounter converts
                // to an empty string, so callers that parse the result as a number also need to
                // handle that case.
                if (DischargeDataTable.Rows.Count > 0)
                {
                    return DischargeDataTable.Rows[0]["FixingCounter"].ToString();
                }
                else return "0";
            }
            catch (Exception _Exception)
            {
                throw new PelroRioServiceException(_Exception);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
    }
}
