/*
 * Reads and writes the interface service's tables through the shared database accessor, for deal
 * selection, file-monitor records, heartbeats, acknowledgement imports and tag, formula and
 * function lookups. Most methods ask PELRORIO_DB_FACTORY for an accessor on a named database, bind
 * named parameters, and run an inline SQL statement, a table-valued function or a stored
 * procedure. The outcome comes back as a bool, string, int, DataTable or
 * Database_Transaction_Response. The instance keeps only the logger from its constructor, so calls
 * need no particular order; the file-monitor, heartbeat-status and acknowledgement writes wrap
 * their work in a transaction on the accessor. Failures are handled per method: some turn them
 * into sentinels such as -1, "", false or an empty table, while others log and rethrow or throw a
 * new Exception carrying the object name and deal number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.NDLib.BrarariaService;
using PelroRio.Services.Interface.PelroRioInternal;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.MQService;
using static PelroRio.NDLib.Core.Com.Core_Log;
using Newtonsoft.Json.Linq;
using System.Threading;

namespace PelroRio.Services.Interface.DatabaseClass
{
    /// <summary>
    /// Stateless apart from the logger: each database method creates its own accessor and parameter
    /// list per call, so instances can be reused across calls without clearing anything.
    /// </summary>
    internal class DB_Common_Function
    {
        /// <summary>
        /// Set once by the constructor and used by every method that logs; the logging paths
        /// dereference it without a null check, so the instance needs a real logger.
        /// </summary>
        private Logger oLogger = null;

        #region Constructor


        /// <summary>
        /// Only stores the logger; no connection is opened here, because each method asks the
        /// factory for an accessor when it runs.
        /// </summary>
        internal DB_Common_Function(Logger I_Logger)
        {
            oLogger = I_Logger;
        }
       
        /// <summary>
        /// Writes the resend-attempt count for a deal's flagged rows in MIFID_PROCESSING_STATUS.
        /// Returns the accessor's ExecuteSQL result, and false on any exception, which is not
        /// logged, so callers cannot tell a thrown error from a reported failure.
        /// </summary>
        internal bool DB_Update_MIFID_ExportFailed_TriStatus(string STP_Deal_No,int triCount)
        {
            StringBuilder strSQL;

            IFINIQDBAccess oDBGainFX = null;

            List<IDbDataParameter> iDBParameterList = new List<IDbDataParameter>();

            try
            {
                strSQL = new StringBuilder();

                // The ROWLOCK hint asks SQL Server to lock only the matched rows rather than
                // escalating, which keeps this small update from blocking other deals' rows.
                strSQL.AppendLine("	UPDATE MIFID_PROCESSING_STATUS WITH(ROWLOCK)");
                strSQL.AppendLine("	SET MFD_TRI_COUNT =@triCount ");
                strSQL.AppendLine("	WHERE MFD_Note_Deal_ID = @dealNo ");
                // Only rows marked for resend display are changed; rows with any other
                // MFD_DISPLAYRESEND_YN value keep their old MFD_TRI_COUNT.
                strSQL.AppendLine("	AND MFD_DISPLAYRESEND_YN='Y' ");

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                iDBParameterList = new List<IDbDataParameter>();
                iDBParameterList.Add(oDBGainFX.GetINParameter("@dealNo", STP_Deal_No, DbType.String));
                // The count is sent as text, so 3 is bound as "3" and SQL Server converts it to
                // the column's type when it assigns it.
                iDBParameterList.Add(oDBGainFX.GetINParameter("@triCount", triCount.ToString(), DbType.String));

                // The true/false answer comes straight from the accessor; this method adds no
                // row-count check of its own.
                if (oDBGainFX.ExecuteSQL(strSQL.ToString(), iDBParameterList.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception exSQL)
            {
                // The exception is dropped without logging; the only sign of it is the false
                // result.
                return false;
            }
            finally
            {
                // These assignments only release references; no connection, command or builder is
                // disposed here.
                strSQL = null;
                iDBParameterList = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Returns the latest sequence number for an interface type as text, read from the first
        /// cell of the stored procedure's first row. "-1" means there was no row, the table was
        /// null, or the call threw; for example, a first cell of 42 gives "42".
        /// </summary>
        internal string DB_Get_Interface_Sequence_Number(string InterfaceType)
        {
            DataTable dtTable = new DataTable();

            string rsSeqNo = string.Empty;
            IFINIQDBAccess oDBGainFX = null;
            List<IDbDataParameter> iDBParameterList = null;

            try
            {
                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();
                iDBParameterList.Add(oDBGainFX.GetINParameter("@InterfaceType", InterfaceType, DbType.String));

                // The stored procedure chooses which sequence is "latest"; this method only reads
                // what it returns.
                dtTable = oDBGainFX.GetDataTableFromStProc("Usp_Get_Interface_Latest_sequence_Number", iDBParameterList.ToArray());

                if (dtTable != null && dtTable.Rows.Count > 0)
                {
                    // A DBNull in the first cell converts to an empty string, not to "-1", so
                    // callers can receive "" as well as the sentinel.
                    rsSeqNo = Convert.ToString(dtTable.Rows[0][0]);
                }
                else
                {
                    // "-1" is the shared failure marker for the no-row and exception paths.
                    rsSeqNo = "-1";
                }

                return rsSeqNo;
            }

            catch (Exception error)
            {
                rsSeqNo = "-1";
                return rsSeqNo;
            }
            finally
            {
                iDBParameterList = null;
                oDBGainFX = null;
                
                // The table is disposed in finally because only the string was needed; the value
                // is already copied into rsSeqNo before disposal.
                if (dtTable != null)
                {
                    dtTable.Dispose();
                    dtTable = null;
                }
            }
        }

        /// <summary>
        /// Gives the seconds since the interface's executable last reported in Interface_HeartBeat,
        /// the value written by DB_Update_Heart_Beat_EXE. Returns -1 when no row is found or the
        /// query fails, and 0 when the timestamp is null.
        /// </summary>
        internal int DB_Get_Binary_Service_Time_Diff(string interface_name)
        {
            IFINIQDBAccess oDBGainFX = null;
            DataTable dtTable = new DataTable();
            List<IDbDataParameter> iDBParameterList = null;
            StringBuilder strSQL = null;

            try
            {
                strSQL = new StringBuilder();
                // DATEDIFF in seconds between the stored time and now: stored 10:00:00 with the
                // clock at 10:02:30 gives 150. A null timestamp is replaced by GETDATE(), so it
                // yields 0 instead of NULL.
                strSQL.AppendLine(" SELECT DATEDIFF(SECOND, ISNULL(IHB_Last_EXE_Updated_At, GETDATE()),  GETDATE()) ");
                // READPAST skips rows locked by other transactions, so a heartbeat row being
                // written at that moment reads as absent and the method returns -1.
                strSQL.AppendLine(" FROM Interface_HeartBeat WITH(READPAST)");
                strSQL.AppendLine(" WHERE IHB_Interface_Name = @Interface_Name ");

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();

                iDBParameterList.Add(oDBGainFX.GetINParameter("@Interface_Name", interface_name, DbType.String));

                dtTable = oDBGainFX.GetDataTable(strSQL.ToString(), iDBParameterList.ToArray());

                if (dtTable != null && dtTable.Rows.Count > 0)
                {
                    // The first cell of the first row is the elapsed seconds; Convert.ToInt32
                    // turns the SQL integer into an int.
                    return Convert.ToInt32(dtTable.Rows[0][0]);
                }
                else
                {
                    // -1 is distinct from 0: it means no row was returned, while 0 means the row
                    // exists with a current or null timestamp.
                    return -1;
                }
            }
            catch (Exception error)
            {
                return -1;
            }
            finally
            {
                strSQL = null;
                iDBParameterList = null;
                oDBGainFX = null;
                if (dtTable != null)
                {
                    dtTable.Dispose();
                    dtTable = null;
                }
            }
        }

        /// <summary>
        /// Same calculation as DB_Get_Binary_Service_Time_Diff, but on IHB_Last_Updated_At, the
        /// column written by DB_Update_Heart_Beat_Status; -1 for no row or any error.
        /// </summary>
        internal int DB_Get_Heart_Beat_Status(string interface_name)
        {
            DataTable dtTable = new DataTable();
            IFINIQDBAccess oDBGainFX = null;
            List<IDbDataParameter> iDBParameterList = null;
            StringBuilder strSQL = null;

            try
            {
                strSQL = new StringBuilder();
                // Example: a row last stamped 45 seconds ago returns 45; a row whose
                // IHB_Last_Updated_At is null returns 0 through ISNULL.
                strSQL.AppendLine(" SELECT DATEDIFF(SECOND,ISNULL(IHB_Last_Updated_At,GETDATE()),GETDATE())  ");
                strSQL.AppendLine(" FROM Interface_HeartBeat WITH (READPAST)");
                strSQL.AppendLine(" WHERE IHB_Interface_Name = @Interface_Name ");

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();

                iDBParameterList.Add(oDBGainFX.GetINParameter("@Interface_Name", interface_name, DbType.String));

                dtTable = oDBGainFX.GetDataTable(strSQL.ToString(), iDBParameterList.ToArray());

                if (dtTable != null && dtTable.Rows.Count > 0)
                {
                    return Convert.ToInt32(dtTable.Rows[0][0]);

                }
                else
                {
                    return -1;
                }
            }
            catch (Exception error)
            {
                return -1;
            }
            finally
            {
                strSQL = null;
                iDBParameterList = null;
                oDBGainFX = null;
                if (dtTable != null)
                {
                    dtTable.Dispose();
                    dtTable = null;
                }
            }
        }

        /// <summary>
        /// Records that the interface executable is alive by inserting or refreshing its
        /// Interface_HeartBeat row with the current time and user. Returns the accessor's
        /// ExecuteSQL result, and false on any exception.
        /// </summary>
        internal bool DB_Update_Heart_Beat_EXE(string interface_name, string updatedby)
        {
            IFINIQDBAccess oDBGainFX = null;

            List<IDbDataParameter> iDBParameterList = null;
            StringBuilder strSQL = null;

            try
            {
                strSQL = new StringBuilder();
                // Insert-or-update in a single batch, so the first heartbeat for a name creates
                // its row and later ones only refresh it, keeping one row per interface name.
                strSQL.AppendLine(" IF NOT EXISTS (");
                strSQL.AppendLine("		SELECT 1");
                strSQL.AppendLine("		FROM Interface_HeartBeat(READPAST)");
                strSQL.AppendLine("		WHERE IHB_Interface_Name = @Interface_Name");
                strSQL.AppendLine(" )");
                strSQL.AppendLine(" BEGIN");
                strSQL.AppendLine("	INSERT INTO Interface_HeartBeat (");
                strSQL.AppendLine("		IHB_Interface_Name ");
                // The insert sets only the EXE columns; IHB_Last_Updated_At is not set here, and
                // if it stays null, DB_Get_Heart_Beat_Status reports 0 for that row through its
                // ISNULL.
                strSQL.AppendLine("		,IHB_Last_EXE_Updated_At ");
                strSQL.AppendLine("		,IHB_Last_EXE_Updated_By ");
                strSQL.AppendLine("		) ");
                strSQL.AppendLine("	VALUES ( ");
                strSQL.AppendLine("		@Interface_Name ");
                strSQL.AppendLine("		,GETDATE() ");
                strSQL.AppendLine("		,@Last_Updated_By ");
                strSQL.AppendLine("		) ");
                strSQL.AppendLine("END ");
                strSQL.AppendLine("ELSE ");
                strSQL.AppendLine("BEGIN ");
                strSQL.AppendLine("	UPDATE Interface_HeartBeat ");
                strSQL.AppendLine("	SET IHB_Last_EXE_Updated_At = GETDATE() ");
                strSQL.AppendLine("		,IHB_Last_EXE_Updated_By = @Last_Updated_By ");
                strSQL.AppendLine("	WHERE IHB_Interface_Name = @Interface_Name ");
                strSQL.AppendLine("END ");

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();

                iDBParameterList.Add(oDBGainFX.GetINParameter("@Interface_Name", interface_name, DbType.String));

                iDBParameterList.Add(oDBGainFX.GetINParameter("@Last_Updated_By", updatedby, DbType.String));

                // Unlike DB_Update_Heart_Beat_Status, this upsert runs without an explicit
                // transaction on the accessor.
                if (oDBGainFX.ExecuteSQL(strSQL.ToString(), iDBParameterList.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            catch (Exception error)
            {
                return false;
            }
            finally
            {
                strSQL = null;
                iDBParameterList = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Inserts or refreshes the interface's status heartbeat columns, which
        /// DB_Get_Heart_Beat_Status reads back. The upsert runs inside an explicit accessor
        /// transaction that is committed when ExecuteSQL reports true and rolled back when it
        /// reports false.
        /// </summary>
        internal bool DB_Update_Heart_Beat_Status(string interface_name, string updatedby)
        {
            IFINIQDBAccess oDBGainFX = null;

            List<IDbDataParameter> iDBParameterList = null;
            StringBuilder strSQL = null;

            try
            {

                strSQL = new StringBuilder();
                strSQL.AppendLine(" IF NOT EXISTS (");
                strSQL.AppendLine("		SELECT 1");
                strSQL.AppendLine("		FROM Interface_HeartBeat(READPAST)");
                strSQL.AppendLine("		WHERE IHB_Interface_Name = @Interface_Name");
                strSQL.AppendLine(" )");
                strSQL.AppendLine(" BEGIN");
                strSQL.AppendLine("	INSERT INTO Interface_HeartBeat (");
                strSQL.AppendLine("		IHB_Interface_Name ");
                // The insert branch fills only the status columns, so a row created here has no
                // EXE timestamp until DB_Update_Heart_Beat_EXE runs for the same name.
                strSQL.AppendLine("		,IHB_Last_Updated_At ");
                strSQL.AppendLine("		,IHB_Last_Updated_By ");
                strSQL.AppendLine("		) ");
                strSQL.AppendLine("	VALUES ( ");
                strSQL.AppendLine("		@Interface_Name ");
                strSQL.AppendLine("		,GETDATE() ");
                strSQL.AppendLine("		,@Last_Updated_By ");
                strSQL.AppendLine("		) ");
                strSQL.AppendLine("END ");
                strSQL.AppendLine("ELSE ");
                strSQL.AppendLine("BEGIN ");
                // ROWLOCK on the update keeps the lock to the single heartbeat row for this
                // interface name.
                strSQL.AppendLine("	UPDATE Interface_HeartBeat WITH (ROWLOCK) ");
                strSQL.AppendLine("	SET IHB_Last_Updated_At = GETDATE() ");
                strSQL.AppendLine("		,IHB_Last_Updated_By = @Last_Updated_By ");
                strSQL.AppendLine("	WHERE IHB_Interface_Name = @Interface_Name ");
                strSQL.AppendLine("END ");

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The transaction is opened before the parameters are built and before ExecuteSQL,
                // so the existence check and the write run in the same transaction.
                oDBGainFX.BeginTransaction(OnErrorAction.RollBack);
                iDBParameterList = new List<IDbDataParameter>();
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Interface_Name", interface_name, DbType.String));

                iDBParameterList.Add(oDBGainFX.GetINParameter("@Last_Updated_By", updatedby, DbType.String));

                if (oDBGainFX.ExecuteSQL(strSQL.ToString(), iDBParameterList.ToArray()))
                {
                    // Commit happens only on the success path, and true is returned after it.
                    oDBGainFX.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    // A false result from ExecuteSQL rolls back explicitly before returning false.
                    oDBGainFX.RollBackTransaction(true);
                    return false;
                }
            }

            catch (Exception error)
            {
                // On an exception, false is returned without logging and without an explicit
                // rollback call in this method.
                return false;
            }
            finally
            {
                strSQL = null;
                iDBParameterList = null;
                oDBGainFX = null;
            }
        }

    

        /// <summary>
        /// Selects the deals due for message or file generation by calling the generation stored
        /// procedure with the full filter set. The resulting rows come back through dtTable, and
        /// the method returns true only when at least one row came back. It logs how long the
        /// procedure took. Any exception is logged and rethrown, so callers must handle failures
        /// themselves.
        /// </summary>
        internal bool GetDealNosForFileGeneration(string oInterfaceType, string otemplate_Code, string EventCode, string oHome_entity_Id, string oexportPendingFlag, string oproduct_Code, string oproduct_Type, List<string> oDeal_No, string oEnableTimeZone
            , string oBusinessDate, string oCutOfTimeYN, string oCutOffTime, string oTradingEndTime, string oGoLiveDate, string oAllEntity, string oUserId, string oCSVMappedEntityId, string oInterfaceName, string oInterfaceMethod, bool Config_UseProductWiseStoredProcedure, string interfaceDealType
            , string EventBasedInterfaceYN, bool IsChildMsgGeneration, string UCPTemplateID, ref DataTable dtTable)
        {
            DateTime startTime;
            string strDeal_No = "";
            int logProductCondition = 0;


            string oMessageForEmailStatus = string.Empty;

            IFINIQDBAccess oDBGainFX = null;

            List<IDbDataParameter> iDBParameterList = null;

            try
            {
                #region Time Format Conversion
                // Cut-off times arrive as four digits and gain a colon after the hour, so "1730"
                // becomes "17:30". A non-blank value shorter than two characters makes Insert
                // throw, and a null value throws on Trim; both reach the catch and are rethrown.
                if (oCutOffTime.Trim() != "")
                {
                    oCutOffTime = oCutOffTime.Insert(2, ":");
                }
                else
                {
                    // A blank or whitespace-only cut-off is normalised to an empty string before
                    // binding.
                    oCutOffTime = "";
                }
                #endregion Time Format Conversion


                // The accessor targets the common database; the procedure receives the other
                // database names below as parameters.
                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();

                iDBParameterList.Add(oDBGainFX.GetINParameter("@Template_Code", otemplate_Code, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Product_Code", oproduct_Code, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Event_Code", EventCode, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Interface_Method", oInterfaceMethod, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Product_Type", oproduct_Type, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Entity_Ids", oHome_entity_Id, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Export_Pending_Flag", oexportPendingFlag, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@InterfaceType", oInterfaceType, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@EnableTimeZone", oEnableTimeZone, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@BusinessDate", oBusinessDate, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@GoLiveDate", oGoLiveDate, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@CutOfTimeYN", oCutOfTimeYN, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@CutOfTime", oCutOffTime, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@TradingEndTime", oTradingEndTime, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@UserId", oUserId, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@CSVMappedEntityIds", oCSVMappedEntityId, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@InterfaceName", oInterfaceName, DbType.String));
                // The template ID is bound only when it is non-blank; otherwise the parameter is
                // left out and the procedure's own declaration for it applies.
                if (!string.IsNullOrWhiteSpace(UCPTemplateID))
                {
                    iDBParameterList.Add(oDBGainFX.GetINParameter("@UCPTemplateID", UCPTemplateID, DbType.String));
                }
               
                // Only "Y" in any case maps to "Y"; every other value, including "", maps to "N".
                // A null value throws on ToUpper.
                if (oAllEntity.ToUpper() == "Y")
                {
                    iDBParameterList.Add(oDBGainFX.GetINParameter("@IsAllEntity", "Y", DbType.String));
                }
                else
                {
                    iDBParameterList.Add(oDBGainFX.GetINParameter("@IsAllEntity", "N", DbType.String));
                }
                iDBParameterList.Add(oDBGainFX.GetINParameter("@InterfaceDealType", interfaceDealType, DbType.String));
                // The procedure gets each database name from the PELRORIO_DBN singleton so it can
                // reference tables in those databases.
                iDBParameterList.Add(oDBGainFX.GetINParameter("@DCD_DBNAME", SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@PELRORIO_COMMON_DBNAME", SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@CUSTOMER_DBNAME", SVCLib.Core.DB.PELRORIO_DBN.Instance().CustomerDbName, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@DEFINITION_DBNAME", SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@RATES_DBNAME", SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName, DbType.String));

                // The deal list is flattened into one comma-separated string: ["101","102"]
                // becomes "101,102", and a null or empty list becomes "", so the procedure
                // receives one string parameter.
                if (oDeal_No != null && oDeal_No.Count > 0)
                {
                    foreach (string item in oDeal_No)
                    {
                        strDeal_No = strDeal_No + item + ",";
                    }

                    // TrimEnd removes every trailing comma, not just the last one: ["101",""]
                    // builds "101,," and ends as "101".
                    strDeal_No = strDeal_No.TrimEnd(new Char[] { ',' });
                }
                else
                {
                    strDeal_No = "";
                }

                iDBParameterList.Add(oDBGainFX.GetINParameter("@DEAL_NO", strDeal_No, DbType.String));
               
                // The timing wraps only the procedure call, so the logged duration excludes
                // building the parameters.
                startTime = DateTime.Now;
                if (Config_UseProductWiseStoredProcedure)
                {
                    // Product-wise mode derives the procedure name from the product code: " fxo"
                    // becomes "USP_FXO_GET_Message_Generation". The named procedure must exist for
                    // every product used in this mode, or the call throws.
                    dtTable = oDBGainFX.GetDataTableFromStProc("USP_" + oproduct_Code.ToUpper().Trim() + "_GET_Message_Generation", iDBParameterList.ToArray());
                    oLogger.LogDebugMessage("SP :" + "USP_" + oproduct_Code.ToUpper().Trim() + "_GET_Message_Generation");
                }
                else
                {
                    // In generic mode the procedure name is not logged; only the product-wise
                    // branch writes it to the debug log.
                    dtTable = oDBGainFX.GetDataTableFromStProc("USP_GET_STP_Message_Generation", iDBParameterList.ToArray());
                }
                TimeSpan executionDuration = (DateTime.Now - startTime);
                // The elapsed time is truncated to whole milliseconds: 1234.9 ms is logged as
                // 1234.
                logProductCondition = (int)executionDuration.TotalMilliseconds;

                oLogger.LogDebugMessage("SP execution time in milliseconds " + Convert.ToString(logProductCondition));

                // dtTable has already been assigned through the ref parameter, so the caller
                // receives the procedure's table even when the method returns false for zero rows.
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception error)
            {
                // The full exception text is logged before the bare throw, which rethrows the same
                // exception with its stack trace.
                oLogger.LogErrorMessage(" Error while populating data from stored proc :: " + error.ToString());
                throw;
            }
            finally
            {
                iDBParameterList = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Drives USP_EQD_GetUpdateDecativate_SCTRSC_Deals in one of several modes: some modes
        /// fetch a result set into dtTable, and others run the procedure for its effect. Exceptions
        /// are rethrown unchanged.
        /// </summary>
        internal bool GetUpdateDecativate_SCTRSC_Deals(string dealNo, string mode, int retry, string cutoffTimeYN, string retryExceeded, string configProduct, ref DataTable dtTable)
        {
            var result = false;
            string outputString = string.Empty;
            IFINIQDBAccess oDBGainFX = null;

            List<IDbDataParameter> iDBParameterList = null;
            try
            {
                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();

                iDBParameterList.Add(oDBGainFX.GetINParameter("@Deal_No", dealNo, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Mode", mode, DbType.String));
                // The retry count is bound as text, so 2 is sent as "2".
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Retry", retry.ToString(), DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@CutOfTimeYN", cutoffTimeYN, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@RetryExceeded", retryExceeded, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@ConfigProduct", configProduct, DbType.String));

                var startTime = DateTime.Now;
                // The mode selects the call style: REQUEST and RESPONSE read a result set into the
                // caller's dtTable, and every other mode executes the procedure and stores the
                // accessor's bool in result.
                if (mode == "REQUEST" || mode == "RESPONSE")
                {
                    dtTable = oDBGainFX.GetDataTableFromStProc("USP_EQD_GetUpdateDecativate_SCTRSC_Deals", iDBParameterList.ToArray());
                }
                else
                {
                    result = oDBGainFX.ExecuteStoredProc("USP_EQD_GetUpdateDecativate_SCTRSC_Deals", iDBParameterList.ToArray());
                }

                // The GET branch decides its answer from the rows in dtTable; every other mode
                // returns the value held in result.
                if (mode == "GET")
                {
                    if (dtTable != null)
                    {
                        if (dtTable.Rows.Count > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return result;
                }
            }
            catch (Exception error)
            {
                // The bare throw passes the original exception to the caller unchanged.
                throw;
            }
            finally
            {
                iDBParameterList = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Returns the stored procedure's table for a tag list as is, with no row check; exceptions
        /// propagate to the caller.
        /// </summary>
        internal DataTable DB_GetUDFTagsInfoFromDbQuery(string udfTags)
        {
            IFINIQDBAccess oDBGainFX = null;
            List<IDbDataParameter> iDBParameterList = null;
            try
            {
                oDBGainFX = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();
                iDBParameterList.Add(oDBGainFX.GetINParameter("@UDF_Tags", udfTags, DbType.String));
                return oDBGainFX.GetDataTableFromStProc("USP_Interface_Get_UDFTags_Info", iDBParameterList.ToArray());
            }
            catch (Exception error)
            {
                throw;
            }
            finally
            {
                iDBParameterList = null;
                oDBGainFX = null;
            }
        }
        /// <summary>
        /// Same pattern as DB_GetUDFTagsInfoFromDbQuery, but for ordinary tags: the list goes to
        /// USP_Interface_Get_Tags_Info and its table is returned untouched.
        /// </summary>
        internal DataTable DB_GetTagInfoFromDbQuery(string tags)
        {
            IFINIQDBAccess oDBGainFX = null;
            List<IDbDataParameter> iDBParameterList = null;
            try
            {
                oDBGainFX = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Tags", tags, DbType.String));
                return oDBGainFX.GetDataTableFromStProc("USP_Interface_Get_Tags_Info", iDBParameterList.ToArray());
            }
            catch (Exception error)
            {
                throw;
            }
            finally
            {
                iDBParameterList = null;
                oDBGainFX = null;
            }
        }
     
        /// <summary>
        /// Fetches the event and template message settings for the given entities, product,
        /// template and event. The procedure's table is returned as is, and errors propagate.
        /// </summary>
        internal DataTable DB_GetINTMAPSettings(string EntityIDs, string ProductCode, string TemplateCode, string EventCode, string UCPTemplateRef)
        {
            IFINIQDBAccess oDBGainFX = null;
            List<IDbDataParameter> iDBParameterList = null;
            try
            {
                oDBGainFX = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();
                iDBParameterList.Add(oDBGainFX.GetINParameter("@EntityIds", EntityIDs, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@ProductCode", ProductCode, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Template_Code", TemplateCode, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Event_Code", EventCode, DbType.String));
                // IsNullOrEmpty is used here, so a whitespace-only reference is still bound. Other
                // optional parameters in this class are skipped when they are whitespace.
                if (!string.IsNullOrEmpty(UCPTemplateRef))
                {
                    iDBParameterList.Add(oDBGainFX.GetINParameter("@UCPTemplateRef", UCPTemplateRef, DbType.String));
                }
                return oDBGainFX.GetDataTableFromStProc("usp_Get_Interface_GetEvent_Template_Message", iDBParameterList.ToArray());
            }
            catch (Exception error)
            {
                throw;
            }
            finally
            {
                iDBParameterList = null;
                oDBGainFX = null;
            }
        }

        #endregion Constructor

        #region Database

        #region GetDealInfoFromDB

        /// <summary>
        /// Loads one deal's field values for file generation into dtResult. It returns
        /// Db_Successful when rows exist and Db_No_Data when none do. Errors are logged and
        /// returned as DB_Unsuccessful rather than thrown.
        /// </summary>
        internal Database_Transaction_Response DB_GetDealInfoFilGen(ref DataTable dtResult, string Deal_No, string Product_Code, string tags, string oInterfaceType, bool Config_UseProductWiseStoredProcedure, string InterfaceDealType)
        {
            string spName = string.Empty;
            IFINIQDBAccess oDBGainFX = null;

            List<IDbDataParameter> iDBParameterList = null;

            try
            {
                // dtResult is replaced with a fresh table before anything can fail, so on an error
                // the caller holds an empty table, not data left from an earlier deal.
                dtResult = new DataTable();
                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                iDBParameterList = new List<IDbDataParameter>();
                if (Config_UseProductWiseStoredProcedure)
                {
                    // Product-wise mode builds the name from the trimmed upper-case product code,
                    // so "eqd" gives "USP_EQD_INTERFACE_GET_DEAL_INFO_FILGEN".
                    spName = "USP_" + Product_Code.ToUpper().Trim() + "_INTERFACE_GET_DEAL_INFO_FILGEN";
                }
                else
                {
                    spName = "USP_INTERFACE_GET_STP_DEAL_INFO_FILGEN";
                }
                iDBParameterList.Add(oDBGainFX.GetINParameter("@DEAL_NO", Deal_No.ToString(), DbType.String));
                // The tag list is passed as the requested column names; the procedure decides
                // which columns it returns.
                iDBParameterList.Add(oDBGainFX.GetINParameter("@COLUMN_NAMES", tags, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@InterfaceType", oInterfaceType, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@DCD_DBNAME", SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@DEFINATION_DBNAME", SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@PelroRioCommon_DBNAME", SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Customer_DBNAME", SVCLib.Core.DB.PELRORIO_DBN.Instance().CustomerDbName, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Rates_DBNAME", SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Product_Code", Product_Code, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("InterfaceDealType", InterfaceDealType, DbType.String));

                // The accessor's table replaces the empty one created above; a null result is
                // treated as Db_No_Data by the check below.
                dtResult = oDBGainFX.GetDataTableFromStProc(spName, iDBParameterList.ToArray());

                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful;
                }
                else
                {
                    return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception error)
            {
                // Logged at error level; the caller receives only the DB_Unsuccessful code, not
                // the exception.
                oLogger.WriteLog(LogType.Error_log, " Error while executing sp : " + error.ToString());
                return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful;
            }
            finally
            {
                iDBParameterList = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Runs a named stored procedure for a deal and stores its result in the DataSet as a table
        /// named after the procedure, which acts as a per-DataSet cache. Extra parameters come from
        /// inputParam. A table is added only when it has rows, and failures are rethrown as a new
        /// Exception that names the procedure and deal.
        /// </summary>
        internal Database_Transaction_Response DB_GetSpDataFromDb(ref DataSet ds, string spName, string deal_no, Dictionary<string, string> inputParam = null)
        {
            DataTable dt_MessageTemplate;

            Database_Transaction_Response dbResponseCode;

            IFINIQDBAccess oDBGainFX = null;
            List<IDbDataParameter> oDBParametercoll = null;

            try
            {
                // Cache check: if the DataSet already holds a table with this procedure's name,
                // the database is not called. The key is the procedure name only, so a DataSet
                // shared across deals keeps returning the first deal's table. ds must not be null.
                if (ds.Tables.Contains(spName))
                {
                    return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful;
                }

                dbResponseCode = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful;

                // The table is created with the procedure's name, but the accessor's result
                // replaces it, which is why the name is set again after the call.
                dt_MessageTemplate = new DataTable(spName);
                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBParametercoll = new List<IDbDataParameter>();
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@Deal_No", deal_no, DbType.String));

                // Each extra parameter name is trimmed and has colons replaced by underscores, and
                // the value is sent as text.
                if (inputParam != null && inputParam.Count > 0)
                {
                    foreach (var param in inputParam)
                    {
                        if (!string.IsNullOrWhiteSpace(param.Value) && !string.IsNullOrEmpty(param.Value))
                        {
                            // A key " Trade:Date " becomes "@Trade_Date", so callers can pass
                            // tag-style names that contain colons.
                            oDBParametercoll.Add(oDBGainFX.GetINParameter("@" + param.Key.Trim().Replace(":", "_"), param.Value.ToString(), DbType.String));
                        }
                        else
                        {
                            // Null or whitespace values are bound as "", so the parameter is
                            // always present for the procedure.
                            oDBParametercoll.Add(oDBGainFX.GetINParameter("@" + param.Key.Trim().Replace(":", "_"), "", DbType.String));
                        }
                    }
                }

                dt_MessageTemplate = oDBGainFX.GetDataTableFromStProc(spName, oDBParametercoll.ToArray());
                // Renaming to spName keeps the cache check above working, because Tables.Contains
                // looks for exactly this name.
                dt_MessageTemplate.TableName = spName;

                if (dt_MessageTemplate != null && dt_MessageTemplate.Rows.Count > 0)
                {
                    dbResponseCode = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful;

                    // Only non-empty results are stored, so a procedure that returned no rows is
                    // called again on the next request for it.
                    ds.Tables.Add(dt_MessageTemplate);
                }
                else
                {
                    dbResponseCode = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_No_Data;
                }

                return dbResponseCode;
            }
            catch (Exception core)
            {
                // The new exception carries only the procedure name and deal number; the original
                // error is not attached as an inner exception.
                throw new Exception("Error while evaluation of sql object : " + spName + " for deal no  : " + deal_no);
            }
            finally
            {
                oDBParametercoll = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Calls a table-valued function in the common database with the deal, template, event,
        /// product and entity from the interface parameters, and adds a non-empty result to the
        /// DataSet under the function's name. There is no cache check, so calling it twice for the
        /// same DataSet and function with rows both times makes Tables.Add throw on the duplicate
        /// name.
        /// </summary>
        internal Database_Transaction_Response DB_GetFunctionDataFromDb(ref DataSet ds, string functionName, string deal_no, InterfaceParams oInterfaceParams)
        {
            IFINIQDBAccess oDBGainFX = null;
            List<IDbDataParameter> oDBParametercoll = null;
            DataTable dtInfo;

            Database_Transaction_Response dbResponseCode;

            StringBuilder strSQL = null;

            try
            {
                dbResponseCode = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful;

                dtInfo = new DataTable(functionName);
                strSQL = new StringBuilder();
                // The function name is wrapped in brackets, and any "]" inside it is doubled so it
                // stays part of the name: "fn]x" becomes "[fn]]x]". The five arguments are bound
                // in the order the function declares them.
                strSQL.AppendLine("SELECT * FROM [" + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "].[DBO].[" + functionName.Replace("]", "]]") + "](@Deal_No,@TemplateName,@EventName,@Product,@Entity_Id)");

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBParametercoll = new List<IDbDataParameter>();
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@Deal_No", deal_no, DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@TemplateName", oInterfaceParams.Template_Code, DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@EventName", oInterfaceParams.Event_Code, DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@Product", oInterfaceParams.Product_Code, DbType.String));
                // Home_Entity_ID is converted with Convert.ToString, so a null entity is bound as
                // an empty string rather than throwing.
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@Entity_Id", Convert.ToString(oInterfaceParams.Home_Entity_ID), DbType.String));

                dtInfo = oDBGainFX.GetDataTable(strSQL.ToString(), oDBParametercoll.ToArray());
                dtInfo.TableName = functionName;

                if (dtInfo != null && dtInfo.Rows.Count > 0)
                {
                    // The result is stored only when it has rows; an empty result yields
                    // Db_No_Data and leaves the DataSet unchanged.
                    ds.Tables.Add(dtInfo);
                    dbResponseCode = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful;
                }
                if (dtInfo != null && dtInfo.Rows.Count == 0)
                {
                    dbResponseCode = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_No_Data;
                }
                return dbResponseCode;
            }
            catch (Exception core)
            {
                // This overload includes the original exception text in the new message; the other
                // overloads include only the function and deal.
                throw new Exception("Error while evaluation of sql object: " + functionName + " for deal no: " + deal_no + " : " + core.ToString());
            }
            finally
            {
                strSQL = null;
                oDBParametercoll = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Single-argument variant: calls a table-valued function with only the deal number and
        /// adds a non-empty result to the DataSet under the function's name.
        /// </summary>
        internal Database_Transaction_Response DB_GetFunctionDataFromDb(ref DataSet ds, string functionName, string deal_no)
        {
            IFINIQDBAccess oDBGainFX = null;
            List<IDbDataParameter> oDBParametercoll = null;
            DataTable dtInfo;

            Database_Transaction_Response dbResponseCode;

            StringBuilder strSQL = null;

            try
            {
                dbResponseCode = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful;

                dtInfo = new DataTable(functionName);
                strSQL = new StringBuilder();
                // The call is qualified only with the DBO schema, so the function is resolved in
                // the database the common accessor connects to.
                strSQL.AppendLine("SELECT * FROM DBO.[" + functionName.Replace("]", "]]") + "](@Deal_No)");

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBParametercoll = new List<IDbDataParameter>();
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@Deal_No", deal_no, DbType.String));

                dtInfo = oDBGainFX.GetDataTable(strSQL.ToString(), oDBParametercoll.ToArray());
                dtInfo.TableName = functionName;

                if (dtInfo != null && dtInfo.Rows.Count > 0)
                {
                    ds.Tables.Add(dtInfo);
                    dbResponseCode = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful;
                }
                if (dtInfo != null && dtInfo.Rows.Count == 0)
                {
                    dbResponseCode = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_No_Data;
                }
                return dbResponseCode;
            }
            catch (Exception core)
            {
                throw new Exception("Error while evaluation of sql object: " + functionName + " for deal no: " + deal_no);
            }
            finally
            {
                strSQL = null;
                oDBParametercoll = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Lists the declared parameter names of a database object from the system catalog, so
        /// callers can check which arguments a function accepts. It returns an empty table when
        /// none are found, and logs and rethrows on error.
        /// </summary>
        internal DataTable GetFunctionInputParameterByName(string functionName)
        {
            IFINIQDBAccess oDBGainFX = null;
            DataTable dtInfo = new DataTable();
            List<IDbDataParameter> oDBParametercoll = null;
            StringBuilder strSQL = null; ;
            try
            {
                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBParametercoll = new List<IDbDataParameter>();
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@FunctionName", functionName, DbType.String));
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT sp.name ParameterName ");
                strSQL.AppendLine(" FROM sys.objects so ");
                // parameter_ID 0 is the return value of a scalar function, so the filter keeps
                // only real input parameters; sys.parameters stores names with their "@" prefix.
                strSQL.AppendLine(" INNER JOIN sys.parameters sp ON sp.object_ID = so.object_ID AND parameter_ID > 0 ");
                // Matching is on the object name only, so same-named objects in different schemas
                // all contribute their parameters.
                strSQL.AppendLine(" WHERE so.name = @FunctionName ");
                dtInfo = oDBGainFX.GetDataTable(strSQL.ToString(), oDBParametercoll.ToArray());
                if (dtInfo != null && dtInfo.Rows.Count > 0)
                {
                    return dtInfo;
                }
                else
                {
                    // A null or empty result becomes a fresh empty table, so callers can read Rows
                    // without a null check.
                    return new DataTable();
                }

            }
            catch (Exception core)
            {
                oLogger.LogErrorMessage("Error while executing GetFunctionInputParameterByName : " + core.ToString());
                throw core;
            }
            finally
            {
                strSQL = null;
                oDBParametercoll = null;
                oDBGainFX = null;
            }
        }
        internal Database_Transaction_Response DB_GetFunctionDataFromDb(ref DataSet ds, string functionName, string deal_no, string entity_Id, string template_code, string rh_ID ="")
        {
            IFINIQDBAccess oDBGainFX = null;
            List<IDbDataParameter> oDBParametercoll = null;
            DataTable dtInfo;
            DataTable dtInputParameters = new DataTable();
            Database_Transaction_Response dbResponseCode;

            StringBuilder strSQL = null;

            try
            {
                dbResponseCode = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful;

                dtInfo = new DataTable(functionName);
                strSQL = new StringBuilder();
                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBParametercoll = new List<IDbDataParameter>();

                oDBParametercoll.Add(oDBGainFX.GetINParameter("@Entity_Id", entity_Id.ToString(), DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@TemplateCode", template_code, DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@Deal_No", deal_no, DbType.String));
                
                // T-SQL passes function arguments by position, not by name, so the target function
                // must declare deal, entity and template in this order, with @RH_ID fourth when
                // present.
                strSQL.AppendLine("SELECT * FROM DBO.[" + functionName.Replace("]", "]]") + "](@Deal_No,@Entity_Id,@TemplateCode");

                // The catalog lookup runs through GetFunctionInputParameterByName, which adds a
                // second round trip before the data query.
                dtInputParameters = GetFunctionInputParameterByName(functionName);
                if (dtInputParameters != null && dtInputParameters.Rows.Count>0)
                {
                    foreach (var item in dtInputParameters.Rows)
                    {    if (PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value((DataRow)item, "ParameterName") == "@RH_ID")
                        {
                            oDBParametercoll.Add(oDBGainFX.GetINParameter("@RH_ID", rh_ID, DbType.String));
                            // When the function declares @RH_ID the text becomes
                            // "...(@Deal_No,@Entity_Id,@TemplateCode" then ",@RH_ID" and ")"; the
                            // line breaks added by AppendLine do not affect the call.
                            strSQL.AppendLine(",@RH_ID");
                        }
                    }
                }
                // The closing parenthesis is appended after the optional argument so both forms of
                // the call are well formed.
                strSQL.AppendLine(")");
               
                dtInfo = oDBGainFX.GetDataTable(strSQL.ToString(), oDBParametercoll.ToArray());
                dtInfo.TableName = functionName;

                if (dtInfo != null && dtInfo.Rows.Count > 0)
                {
                    ds.Tables.Add(dtInfo);
                    dbResponseCode = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful;
                }
                if (dtInfo != null && dtInfo.Rows.Count == 0)
                {
                    dbResponseCode = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_No_Data;
                }
                return dbResponseCode;
            }
            catch (Exception core)
            {
                throw new Exception("Error while evaluation of sql object: " + functionName + " for deal no: " + deal_no);
            }
            finally
            {
                strSQL = null;
                oDBParametercoll = null;
                oDBGainFX = null;
                if (dtInputParameters != null)
                {
                    // Only the catalog table is disposed; dtInfo may now be in the DataSet and has
                    // to stay usable.
                    dtInputParameters.Dispose();
                    dtInputParameters = null;
                }
            }
        }

        /// <summary>
        /// Reads all rows for a deal from a named view or table that must have a DEAL_NO column,
        /// and adds a non-empty result to the DataSet under that name. Any error returns
        /// DB_Unsuccessful without logging.
        /// </summary>
        internal Database_Transaction_Response DB_GetViewDataFromDb(ref DataSet ds, string viewName, string deal_no)
        {
            IFINIQDBAccess oDBGainFX = null;
            DataTable dtView;

            Database_Transaction_Response dbResponseCode;

            List<IDbDataParameter> oDBParametercoll = null;
            StringBuilder strSQL = null;

            try
            {
                dbResponseCode = Database_Transaction_Response.DB_Unsuccessful;

                dtView = new DataTable("viewName");
                strSQL = new StringBuilder();
                // The object name is placed in the statement text as given, while the deal number
                // is bound as a parameter.
                strSQL.AppendLine("SELECT * FROM " + viewName + " WHERE DEAL_NO = @Deal_No");

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBParametercoll = new List<IDbDataParameter>();
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@Deal_No", deal_no.ToString(), DbType.String));

                dtView = oDBGainFX.GetDataTable(strSQL.ToString(), oDBParametercoll.ToArray());

                if (dtView != null && dtView.Rows.Count > 0)
                {
                    dbResponseCode = Database_Transaction_Response.Db_Successful;
                    // The table is renamed only on success, just before it is added; an empty
                    // result is not stored.
                    dtView.TableName = viewName;
                    ds.Tables.Add(dtView);
                }
                else
                {
                    dbResponseCode = Database_Transaction_Response.Db_No_Data;
                }

                return dbResponseCode;
            }
            catch (Exception error)
            {
                // The exception is not logged or rethrown; the caller sees only DB_Unsuccessful.
                return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful;
            }
            finally
            {
                strSQL = null;
                oDBParametercoll = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Has SQL Server evaluate an expression and returns the result as text: formula "1+2" runs
        /// "SELECT (1+2)" and returns "3". No rows gives "", and a failure throws a new Exception
        /// that contains the formula.
        /// </summary>
        internal string DB_GetFormulaValueFromDb(string formula)
        {
            DataTable dtTable;
            string returnValue;
            StringBuilder strSQL = null;

            try
            {
                dtTable = new DataTable();
                returnValue = "";
                strSQL = new StringBuilder();
                // The expression is wrapped in parentheses and placed in the SELECT text as is,
                // with no parameters.
                strSQL.AppendLine("SELECT   (" + formula + ")");

                dtTable = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strSQL.ToString());

                if (dtTable.Rows.Count > 0)
                {
                    // A NULL result converts through DBNull.ToString to "", not to the word null.
                    returnValue = dtTable.Rows[0][0].ToString();
                }
                else
                {
                    returnValue = string.Empty;
                }

                return returnValue;
            }
            catch (Exception core)
            {
                // The original error is not attached; the message carries only the formula text.
                throw new Exception("Error while evaluation of sql object : " + formula);
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Evaluates an expression like the single-argument overload, then cuts or pads the
        /// decimals to truncateto digits through FormatFloatDeciamlTag. For example, "12.3456" with
        /// "2" gives "12.34"; this truncates and does not round.
        /// </summary>
        internal string DB_GetFormulaValueFromDb(string formula, string truncateto)
        {
            DataTable dtTable;
            string returnValue;
            StringBuilder strSQL = null;

            try
            {
                dtTable = new DataTable();
                returnValue = "";
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT  (" + formula + ")");

                dtTable = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strSQL.ToString());

                if (dtTable.Rows.Count > 0)
                {
                    returnValue = dtTable.Rows[0][0].ToString();
                }
                else
                {
                    returnValue = string.Empty;
                }
                // Because both checks must pass, only null or "" are returned early; a non-empty
                // value goes on to formatting.
                if (string.IsNullOrEmpty(returnValue) && string.IsNullOrWhiteSpace(returnValue))
                {
                    return returnValue;
                }
                // truncateto "0" returns the database text unchanged, for example "12.3456".
                return FormatFloatDeciamlTag(returnValue, truncateto);
            }
            catch (Exception core)
            {
                throw new Exception("Error while evaluation of sql object : " + formula);
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Rebuilds a numeric string with exactly RoundingValue decimal places by joining
        /// GetFormattedNumericPart and GetFormattedFractionalPart. Digits are truncated and zeros
        /// padded, with no rounding: "12.3456" with "2" gives "12.34", and "7" with "3" gives
        /// "7.000".
        /// </summary>
        private string FormatFloatDeciamlTag(string NumericValue, string RoundingValue = "0")
        {
            string formattedNumericValue = string.Empty;
            string finalValue = string.Empty;
            try
            {
                // An empty input skips formatting and returns "".
                if (NumericValue != string.Empty)
                {
                    formattedNumericValue = Convert.ToString(GetFormattedNumericPart(Convert.ToString(NumericValue)));
                    // RoundingValue is parsed on each use; a non-numeric value throws
                    // FormatException, and a null one converts to 0.
                    if (Convert.ToInt32(RoundingValue) > 0)
                    {
                        formattedNumericValue = formattedNumericValue + Convert.ToString(GetFormattedFractionalPart(Convert.ToString(NumericValue), Convert.ToInt32(RoundingValue)));
                    }
                    else
                    {
                        // A count of zero or less keeps the original text, decimals included.
                        formattedNumericValue = NumericValue;
                    }
                }
                return formattedNumericValue;
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                // These assignments run after the return value has been captured, so they do not
                // change what the method returns.
                formattedNumericValue = string.Empty;
                finalValue = string.Empty;
            }
        }
        /// <summary>
        /// Returns the text before the first decimal point: "12.34" gives "12", ".5" gives "", and
        /// a value with no point is returned as is. A null input throws NullReferenceException from
        /// Contains.
        /// </summary>
        private string GetFormattedNumericPart(string TagToFormat)
        {
            try
            {
                if (TagToFormat.Contains("."))
                {
                    TagToFormat = Convert.ToString(TagToFormat.Substring(0, TagToFormat.IndexOf(".")));
                }
                return TagToFormat;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Produces the decimal part, starting with ".", with exactly RoundingValue digits,
        /// truncating or zero-padding: "3.14159" with 2 gives ".14", and "3.1" with 3 gives ".100".
        /// With a count of 0 it returns the original decimals or "".
        /// </summary>
        private string GetFormattedFractionalPart(string TagToFormat, int RoundingValue)
        {
            string formattedFractionalPart = string.Empty;
            try
            {
                if (TagToFormat.Contains(".") && RoundingValue != 0)
                {
                    // Takes everything after the first point; the length argument runs to the end
                    // of the string.
                    formattedFractionalPart = TagToFormat.Substring(TagToFormat.IndexOf(".") + 1, TagToFormat.Length - 1 - TagToFormat.IndexOf("."));

                    // Padding first and then cutting guarantees exactly RoundingValue digits: "1"
                    // padded to three is "100", and "14159" cut to two is "14".
                    formattedFractionalPart = formattedFractionalPart.PadRight(RoundingValue, '0');
                    formattedFractionalPart = formattedFractionalPart.Substring(0, RoundingValue);
                    return "." + formattedFractionalPart.Trim();
                }
                else
                {
                    if (RoundingValue != 0)
                    {
                        // With no point in the input, the decimals are all zeros: a count of 3
                        // gives ".000".
                        return ".".ToString().PadRight(RoundingValue + 1, '0');
                    }
                    else if (TagToFormat.Contains("."))
                    {
                        // A count of 0 keeps the existing decimals untouched, for example "2.50"
                        // gives ".50".
                        formattedFractionalPart = TagToFormat.Substring(TagToFormat.IndexOf(".") + 1, TagToFormat.Length - 1 - TagToFormat.IndexOf("."));
                        return "." + formattedFractionalPart.Trim();
                    }
                    else
                    {
                        return "";
                    }

                }
            }
            catch (Exception error)
            {
                // Any exception is returned as its text instead of being thrown;
                // FormatFloatDeciamlTag calls this only with a positive count, for which the
                // branches above do not throw on non-null input.
                return error.ToString();
            }
            finally
            {
                formattedFractionalPart = string.Empty;
            }
        }
        #endregion

        #endregion

        #region File_Monitor_Update_DB

        #region MarginMan

        /// <summary>
        /// Writes a batch of file-monitor records through one table-valued parameter, inside a
        /// transaction. For FILEGENERATED it copies the FIM_ID of each returned row back onto the
        /// matching list item. Any failure is logged, rolled back and reported as DB_Unsuccessful,
        /// so the procedure's writes and the ID assignment succeed or fail together.
        /// </summary>
        internal Database_Transaction_Response DB_Bulk_File_Monitor(string oOperationType, ref List<FXC_TELVODEX_Interface_File_Monitor> oFXC_Monitor, string oProduct_Code, string oUserid, bool Config_UseProductWiseStoredProcedure, string InterfaceDealType)
        {
            string strProductName = string.Empty;

            DataTable dtDataTable = null;
            DataTable dtInterFacePay_Request = null;

            IFINIQDBAccess oDBGainFX = null;
            List<IDbDataParameter> oDBParametercoll = null;

            try
            {
                oDBParametercoll = new List<IDbDataParameter>();

                dtDataTable = new DataTable();
                dtInterFacePay_Request = new DataTable();

                // The ToDataTable extension turns the list into the table passed as @Udt, so the
                // list item's shape has to match the table type the procedure expects.
                dtDataTable = oFXC_Monitor.ToDataTable();

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (Config_UseProductWiseStoredProcedure)
                {
                    // Product-wise mode uses the trimmed upper-case product code: "fxo" gives
                    // "USP_FXO_Interface_File_Monitor".
                    strProductName = "USP_" + oProduct_Code.ToUpper().Trim() + "_Interface_File_Monitor";
                }
                else
                {
                    strProductName = "USP_Interface_STP_File_Monitor";
                }

                oLogger.LogDebugMessage("SP :" + strProductName);
                oDBParametercoll.Add(oDBGainFX.GetUdtParameter("@Udt", dtDataTable, ParameterDirection.Input));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@UserID", oUserid, DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@OperationType", oOperationType, DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@InterfaceDealType", InterfaceDealType, DbType.String));
                // @Interface_ID is declared as an output parameter, but this bulk path reads IDs
                // from the returned rows, not from the output value.
                oDBParametercoll.Add(oDBGainFX.GetOUTParameter("@Interface_ID", 50, DbType.Int32));

                // The transaction opens before the procedure runs, so its writes stay uncommitted
                // until the ID mapping below has finished.
                oDBGainFX.BeginTransaction(OnErrorAction.RollBack);
                dtInterFacePay_Request = oDBGainFX.GetDataTableFromStProc(strProductName, oDBParametercoll.ToArray());

                // The comparison is exact and case-sensitive; any other operation type skips the
                // ID mapping and goes straight to commit.
                if (oOperationType == "FILEGENERATED")
                {
                    try
                    {
                        if (dtInterFacePay_Request != null && dtInterFacePay_Request.Rows.Count > 0)
                        {
                            foreach (FXC_TELVODEX_Interface_File_Monitor item in oFXC_Monitor)
                            {
                                DataRow[] foundRows;
                                // Builds a DataTable.Select filter such as "FIM_Template_ID = 5
                                // AND FIM_Event_ID = 2 AND FIM_Product_ID = 9 AND FIM_ENTITY_ID =
                                // 1 AND FIM_Deal_No = 'D100'". The IDs are unquoted numbers and
                                // the deal number is quoted text.
                                foundRows = dtInterFacePay_Request.Select(" FIM_Template_ID = " + item.FIM_Template_ID.ToString() + " AND  FIM_Event_ID = " + item.FIM_Event_ID.ToString() + " AND FIM_Product_ID = " + item.FIM_Product_ID.ToString() + " AND FIM_ENTITY_ID = " + item.FIM_Entity_ID.ToString() + " AND FIM_Deal_No = '" + item.FIM_Deal_No + "'");
                                if (foundRows != null && foundRows.Length > 0)
                                {
                                    // Only the first matching row is used, and items with no match
                                    // keep their FIM_ID. Because the loop assigns through the
                                    // foreach variable, the items are reference objects and the
                                    // caller's list sees the new IDs.
                                    item.FIM_ID = Convert.ToInt32(foundRows[0]["FIM_ID"]);
                                }
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        // A mapping failure is rethrown so that the outer catch rolls back the
                        // procedure's writes instead of committing them.
                        throw new Exception("Error While assign fimid to structure" + err.ToString());
                    }
                }

                // The commit is the last step, after the procedure and the FIM_ID mapping have
                // both succeeded.
                oDBGainFX.CommitTransaction(OnErrorAction.RollBack, true);

                return Database_Transaction_Response.Db_Successful;
            }
            catch (Exception error)
            {
                // The error is logged and the transaction rolled back; the caller receives only
                // DB_Unsuccessful.
                oLogger.WriteLog(LogType.Error_log, "Error while DB_Bulk_File_Monitor : " + error.ToString());
                oDBGainFX.RollBackTransaction(true);
                return Database_Transaction_Response.DB_Unsuccessful;
            }
            finally
            {
                oDBParametercoll = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Runs the file-monitor email procedure for an output file in a transaction and reports
        /// Db_Successful when no exception occurs. Errors are logged, rolled back and returned as
        /// DB_Unsuccessful.
        /// </summary>
        internal Database_Transaction_Response DB_Bulk_File_Monitor_Email_Audit(string oOutputFile, string oProduct_Code, string oUserid, bool Config_UseProductWiseStoredProcedure, string oInterfaceType)
        {
            IFINIQDBAccess oDBGainFX = null;
            List<IDbDataParameter> oDBParametercoll = null;

            try
            {
                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBParametercoll = new List<IDbDataParameter>();
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@InterfaceType", oInterfaceType, DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@UserID", oUserid, DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@OutputFile_Path", oOutputFile, DbType.String));

                // The transaction covers only the single procedure call, so the commit below
                // publishes just that procedure's writes.
                oDBGainFX.BeginTransaction(OnErrorAction.RollBack);
                if (Config_UseProductWiseStoredProcedure)
                {
                    // The bool from ExecuteStoredProc is not examined; only an exception marks the
                    // call as failed.
                    oDBGainFX.ExecuteStoredProc("USP_" + oProduct_Code.ToUpper().Trim() + "_Interface_File_Monitor_Email", oDBParametercoll.ToArray());
                    oLogger.LogDebugMessage("SP : USP_" + oProduct_Code.ToUpper().Trim() + "_Interface_File_Monitor_Email");
                }
                else
                {
                    oDBGainFX.ExecuteStoredProc("USP_Interface_STP_File_Monitor_Email", oDBParametercoll.ToArray());
                    oLogger.LogDebugMessage("SP : USP_Interface_File_Monitor_Email ");
                }
                oDBGainFX.CommitTransaction(OnErrorAction.RollBack, true);

                return Database_Transaction_Response.Db_Successful;
            }
            catch (Exception core)
            {
                oLogger.WriteLog(LogType.Error_log, core.ToString());
                oDBGainFX.RollBackTransaction(true);
                return Database_Transaction_Response.DB_Unsuccessful;
            }

        }

        /// <summary>
        /// Writes one file-monitor record through the same table-valued parameter and procedure as
        /// DB_Bulk_File_Monitor. For FILEGENERATED the new FIM_ID is taken from the output
        /// parameter and stored on the record passed by ref. Errors are logged and returned as
        /// DB_Unsuccessful.
        /// </summary>
        internal Database_Transaction_Response DB_File_Monitor(string oOperationType, ref FXC_TELVODEX_Interface_File_Monitor oFXC_Monitor, string oProduct_Code, string oUserid, bool Config_UseProductWiseStoredProcedure, string InterfaceDealType, string InterfaceType)
        {
            IFINIQDBAccess oDBGainFX = null;
            string strProductName = string.Empty;

            DataTable dtDataTable = null;
            List<IDbDataParameter> oDBParametercoll = null;

            try
            {
                oDBParametercoll = new List<IDbDataParameter>();
                List<FXC_TELVODEX_Interface_File_Monitor> t24 = new List<FXC_TELVODEX_Interface_File_Monitor>();

                dtDataTable = new DataTable();
                // The single record is wrapped in a one-item list so ToDataTable yields the same
                // table shape as the bulk path.
                t24.Add(oFXC_Monitor);
                dtDataTable = t24.ToDataTable();

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (Config_UseProductWiseStoredProcedure)
                {
                    strProductName = "USP_" + oProduct_Code.ToUpper().Trim() + "_Interface_File_Monitor";
                }
                else
                {
                    strProductName = "USP_Interface_STP_File_Monitor";
                }
                oLogger.LogDebugMessage("SP : " + strProductName);
                oDBParametercoll.Add(oDBGainFX.GetUdtParameter("@Udt", dtDataTable, ParameterDirection.Input));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@UserID", oUserid, DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@OperationType", oOperationType, DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetOUTParameter("@Interface_ID", 50, DbType.Int32));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@InterfaceDealType", InterfaceDealType, DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@InterfaceType", InterfaceType, DbType.String));
                // No explicit transaction is opened here, unlike the bulk path; the call runs as
                // one procedure execution.
                oDBGainFX.ExecuteStoredProc(strProductName, oDBParametercoll.ToArray());

                if (oOperationType == "FILEGENERATED")
                {
                    // Position 3 is @Interface_ID because of the order of the Add calls above (0
                    // @Udt, 1 @UserID, 2 @OperationType); inserting a parameter before it would
                    // make this read the wrong value.
                    oFXC_Monitor.FIM_ID = Convert.ToInt32(oDBParametercoll[3].Value);
                }


                return Database_Transaction_Response.Db_Successful;
            }
            catch (Exception error)
            {
                oLogger.WriteLog(LogType.Error_log, "Error while DB_File_Monitor : " + error.ToString());
                return Database_Transaction_Response.DB_Unsuccessful;
            }
            finally
            {
                oDBParametercoll = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Asks the message-generation status procedure whether a message already exists for this
        /// deal, template, entity, product and event. It returns true when any row comes back, and
        /// false for no rows or an error.
        /// </summary>
        internal bool DB_Get_Message_Status(string deal_no, int template_id, int entity_id, int productid, int eventid, string oProduct_Code,bool Config_UseProductWiseStoredProcedure,string interfaceDealType)
        {
            string strProductName = string.Empty;

            IFINIQDBAccess oDBGainFX = null;
            DataTable dtDataTable;
            List<IDbDataParameter> oDBParametercoll = null;

            try
            {
                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBParametercoll = new List<IDbDataParameter>();

                dtDataTable = new DataTable();
                dtDataTable.TableName = "MyTable";
                if (Config_UseProductWiseStoredProcedure)
                {
                    // Product-wise mode uses the trimmed upper-case product code, for example
                    // "USP_FXO_Get_Message_Generation_Status".
                    strProductName = "USP_" + oProduct_Code.ToUpper().Trim() + "_Get_Message_Generation_Status";
                }
                else
                {
                    strProductName = "USP_Get_STP_Message_Generation_Status";
                }

                oLogger.LogDebugMessage("SP : " + strProductName);

                // Numeric IDs are bound as text, so template 12 is sent as "12".
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@Deal_No", deal_no.ToString(), DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@TemplateID", template_id.ToString(), DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@EntityID", entity_id.ToString(), DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@ProductID", productid.ToString(), DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@EventID", eventid.ToString(), DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@InterfaceDealType", interfaceDealType.ToString(), DbType.String));

                dtDataTable = oDBGainFX.GetDataTableFromStProc(strProductName, oDBParametercoll.ToArray());

                // Only the presence of rows matters; their content is not read.
                if (dtDataTable != null && dtDataTable.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception core)
            {
                oLogger.WriteLog(LogType.Error_log, core.ToString());
                oDBGainFX.RollBackTransaction(true);
                return false;
            }
        }

        /// <summary>
        /// Runs the external-validation procedure for a deal and treats an empty result as a pass.
        /// Any rows it returns are treated as validation messages, and the deal fails. Errors are
        /// logged and also give false.
        /// </summary>
        internal bool DB_Exteneral_Validation(int deal_no, int template_id, int entity_id,int product_id, int event_id, string product_code, bool Config_UseProductWiseStoredProcedure)
        {
            IFINIQDBAccess oDBGainFX = null;
            DataTable dtDataTable;
            List<IDbDataParameter> oDBParametercoll = null;
            try
            {

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBParametercoll = new List<IDbDataParameter>();

                dtDataTable = new DataTable();
                dtDataTable.TableName = "MyTable";

                oDBParametercoll.Add(oDBGainFX.GetINParameter("@Deal_No", deal_no.ToString(), DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@TemplateID", template_id.ToString(), DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@EntityID", entity_id.ToString(), DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@ProductID", product_id.ToString(), DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@EventID", event_id.ToString(), DbType.String));


                if (Config_UseProductWiseStoredProcedure)
                {
                    dtDataTable = oDBGainFX.GetDataTableFromStProc("USP_" + product_code.ToUpper().Trim() + "_INTERFACE_EXTERNAL_VALIDATION", oDBParametercoll.ToArray());
                    oLogger.LogDebugMessage("SP : USP_" + product_code.ToUpper().Trim() + "_INTERFACE_EXTERNAL_VALIDATION");
                }
                else
                {
                    dtDataTable = oDBGainFX.GetDataTableFromStProc("USP_INTERFACE_STP_EXTERNAL_VALIDATION", oDBParametercoll.ToArray());
                    oLogger.LogDebugMessage("SP : USP_INTERFACE_EXTERNAL_VALIDATION");
                }

                // An empty result means validation passed, and the method returns true.
                if (dtDataTable != null && dtDataTable.Rows.Count == 0)
                {
                    return true;
                }

                if (dtDataTable != null && dtDataTable.Rows.Count > 0)
                {
                    // Each non-empty first-column value is written to the info log, so the reasons
                    // for a failure can be seen there.
                    foreach (DataRow item in dtDataTable.Rows)
                    {
                        if (Convert.ToString(item[0].ToString()) != "")
                        {
                            oLogger.WriteLog(LogType.Info_Log, item[0].ToString());
                        }
                    }
                }
                // Any rows, or a null table, make the deal fail validation.
                return false;
            }
            catch (Exception core)
            {
                oLogger.WriteLog(LogType.Error_log, core.ToString());
                return false;
            }
        }

        #endregion MarginMan

        #endregion File_Monitor_Update_DB

        #region Price_Provider
        /// <summary>
        /// Loads the price-provider list (ID, code, name and type) from the common database into a
        /// typed list. It returns an empty list when there are no rows, and wraps any error in a
        /// new Exception.
        /// </summary>
        internal List<Interface_Price_Provider_Details> DB_GetPriceProviderDetailsFromDb()
        {
            List<Interface_Price_Provider_Details> PriceProviderResult = new List<Interface_Price_Provider_Details>();

            DataTable dtinfo = null;

            StringBuilder strSQL = null;

            try
            {
                dtinfo = new DataTable("DataTable1");
                strSQL = new StringBuilder();

                // The database name comes from PELRORIO_DBN, so the query uses a three-part name
                // even though the accessor already targets the common database.
                strSQL.AppendLine(" SELECT PP_ID , PP_Code,PP_Name,PP_Type FROM " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider WITH(NOLOCK) ");

                IFINIQDBAccess oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oDBParametercoll = new List<IDbDataParameter>();
                dtinfo = oDBGainFX.GetDataTable(strSQL.ToString());

                if (dtinfo != null && dtinfo.Rows.Count > 0)
                {
                    // ToList maps each row to an Interface_Price_Provider_Details item; that
                    // extension does the column-to-property work.
                    PriceProviderResult = dtinfo.ToList<Interface_Price_Provider_Details>();
                }
                if (dtinfo != null && dtinfo.Rows.Count == 0)
                {
                    PriceProviderResult = new List<Interface_Price_Provider_Details>();
                }
                return PriceProviderResult;
            }
            catch (Exception core)
            {
                throw new Exception("Error while DB_GetPrice_Provider_Details : " + core.ToString());
            }
            finally
            {
                strSQL = null;
            }
        }
        #endregion Price_Provider

        #region Asset_Group_Master

        /// <summary>
        /// Checks whether a deal's entity, product and currency pair fall within the asset group
        /// with the given code. It returns true when at least one row matches and wraps any error
        /// in a new Exception.
        /// </summary>
        internal bool DB_Get_Asset_Group_Master(string deal_no, string Condition_Value)
        {
            IFINIQDBAccess oDBGainFX = null;
            DataTable dtinfo = null;
            bool result = false;

            List<IDbDataParameter> oDBParametercoll = null;
            StringBuilder strSQL = null;
            try
            {
                dtinfo = new DataTable("DataTable1");
                strSQL = new StringBuilder();

                // The join runs from asset group to the entity-product-pair map, then to the deal
                // by entity and product, then to a CrossDef pair that is active, STANDARD-ordered
                // and whose code equals the deal's pair.
                strSQL.AppendLine(" SELECT 1 FROM " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Asset_Group_Master AGM WITH (NOLOCK) JOIN ");
                strSQL.AppendLine(SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Product_Asset_Group_Pair_Map EPACP WITH (NOLOCK) ON EPACP.EPP_AGM_ID=AGM.AGM_ID ");
                strSQL.AppendLine(" JOIN " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..dealsFx DF WITH (NOLOCK) ON DF.Entity_ID=EPACP.EPP_Entity_ID AND DF.Product_Id=EPACP.EPP_Product_ID ");
                strSQL.AppendLine(" JOIN " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CDF WITH (NOLOCK) ON EPACP.EPP_Currency_Pair_ID=CDF.ID  AND EPACP.EPP_Active_YN='Y'  AND CDF.AssetOrder='STANDARD'  AND CDF.ActivationFlag='1' ");
                strSQL.AppendLine(" Where ");
                strSQL.AppendLine(" DF.Deal_No=@deal_no and DF.Deal_Pair=CDF.Code  ");
                strSQL.AppendLine(" AND AGM.AGM_Code= @Condition_Value ");

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBParametercoll = new List<IDbDataParameter>();
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@Deal_No", deal_no.ToString(), DbType.String));
                oDBParametercoll.Add(oDBGainFX.GetINParameter("@Condition_Value", Condition_Value.ToString(), DbType.String));

                dtinfo = oDBGainFX.GetDataTable(strSQL.ToString(), oDBParametercoll.ToArray());

                // SELECT 1 returns one row per matching combination; any count above zero counts
                // as membership.
                if (dtinfo != null && dtinfo.Rows.Count > 0)
                {
                    result = true;
                }
                if (dtinfo != null && dtinfo.Rows.Count == 0)
                {
                    result = false;
                }

                return result;
            }
            catch (Exception core)
            {
                throw new Exception("Error while DB_Get_Asset_Group_Master : " + core.ToString());
            }
            finally
            {
                strSQL = null;
                oDBParametercoll = null;
                oDBGainFX = null;
            }
        }

        #endregion

        #region Import_Ackn_Nack

       
        /// <summary>
        /// Stores an acknowledgement booking response by passing its fields to
        /// usp_STP_Get_Interface_Response. Any blank field is sent as "". It returns true whenever
        /// no exception is thrown, and logs errors and returns false otherwise.
        /// </summary>
        internal bool DB_Import_AckNack_Response(BookingResponse responseData, string productcode, string templatecode, string loginid,string sourcesystem)
        {
          
            IFINIQDBAccess oPelroRioAccessor = null;

            List<IDbDataParameter> iParameterList = null;
            
            try
            {
                // The begin and end debug markers bracket the method; the end marker sits in
                // finally so it is written on every exit.
                oLogger.WriteMethodBeginDebugSymbol();
                oPelroRioAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iParameterList = new List<IDbDataParameter>();
                
                iParameterList.Add(oPelroRioAccessor.GetINParameter("@Template_Code", templatecode, DbType.String));
                iParameterList.Add(oPelroRioAccessor.GetINParameter("@Product_Code", productcode, DbType.String));
                iParameterList.Add(oPelroRioAccessor.GetINParameter("@UserId", loginid, DbType.String));
                iParameterList.Add(oPelroRioAccessor.GetINParameter("@CommonDBName", SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                iParameterList.Add(oPelroRioAccessor.GetINParameter("@DCDDbName", SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName, DbType.String));
                iParameterList.Add(oPelroRioAccessor.GetINParameter("@DefinitionDBName", SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                // Blank and null fields are both sent as "", so the procedure always receives
                // every parameter; a null responseData throws here and ends in the catch as false.
                if (!string.IsNullOrWhiteSpace(responseData.SourceSystem))
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@SourceSystem", responseData.SourceSystem, DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@SourceSystem", "", DbType.String));
                }

                if (!string.IsNullOrWhiteSpace(responseData.SourceID))
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@SourceID", responseData.SourceID, DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@SourceID", "", DbType.String));
                }
                if (!string.IsNullOrWhiteSpace(responseData.Result))
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@Result", responseData.Result, DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@Result", "", DbType.String));
                }

                if (!string.IsNullOrWhiteSpace(responseData.TradeID))
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@TradeID", responseData.TradeID, DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@TradeID", "", DbType.String));
                }
                if (!string.IsNullOrWhiteSpace(responseData.ProcessingType))
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@ProcessingType", responseData.ProcessingType, DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@ProcessingType", "", DbType.String));
                }

                if (!string.IsNullOrWhiteSpace(responseData.OperationType))
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@OperationType", responseData.OperationType, DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@OperationType", "", DbType.String));
                }
                if (!string.IsNullOrWhiteSpace(responseData.ProcessingMessage))
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@ProcessingMessage", responseData.ProcessingMessage, DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@ProcessingMessage", "", DbType.String));
                }

                if (!string.IsNullOrWhiteSpace(responseData.ProcessingDateTime))
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@ProcessingDateTime", responseData.ProcessingDateTime, DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@ProcessingDateTime", "", DbType.String));
                }

                // The bool result of the procedure is not checked; only an exception makes the
                // method return false.
                oPelroRioAccessor.ExecuteStoredProc("usp_STP_Get_Interface_Response", iParameterList.ToArray());
                return true;
            }
            catch (Exception error)
            {
                oLogger.WriteLog(LogType.Error_log, error.ToString());
                return false;
            }
            finally
            {
                iParameterList = null;
                oPelroRioAccessor = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Stores an ack/nack response by calling a procedure whose name combines the product code
        /// and the source system. Blank fields are bound as "", errors are logged and give false,
        /// and the end debug marker runs in finally.
        /// </summary>
        internal bool DB_Import_AckNack_Response(DataContracts.ackNck responseData, string productcode, string templatecode, string loginid, string sourcesystem)
        {
         
            List<IDbDataParameter> iParameterList = null;
            IFINIQDBAccess oPelroRioAccessor = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oPelroRioAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iParameterList = new List<IDbDataParameter>();

                iParameterList.Add(oPelroRioAccessor.GetINParameter("@Template_Code", templatecode, DbType.String));
                iParameterList.Add(oPelroRioAccessor.GetINParameter("@Product_Code", productcode, DbType.String));
                iParameterList.Add(oPelroRioAccessor.GetINParameter("@UserId", loginid, DbType.String));
                iParameterList.Add(oPelroRioAccessor.GetINParameter("@CommonDBName", SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName, DbType.String));

                if (!string.IsNullOrWhiteSpace(responseData.eDistDealRef))
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@eDistDealRef", responseData.eDistDealRef, DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@eDistDealRef", "", DbType.String));
                }

                if (!string.IsNullOrWhiteSpace(responseData.errorCode))
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@errorCode", responseData.errorCode, DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@errorCode", "", DbType.String));
                }
                if (!string.IsNullOrWhiteSpace(responseData.errorMessage))
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@errorMessage", responseData.errorMessage, DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@errorMessage", "", DbType.String));
                }
                if (!string.IsNullOrWhiteSpace(responseData.GMPDealRef))
                {
                    // Only this reference is trimmed before binding; the other fields are sent as
                    // received.
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@GMPDealRef", responseData.GMPDealRef.Trim(), DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@GMPDealRef", "", DbType.String));
                }
                if (!string.IsNullOrWhiteSpace(responseData.returnCode))
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@returnCode", responseData.returnCode, DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@returnCode", "", DbType.String));
                }
                if (!string.IsNullOrWhiteSpace(responseData.errorType))
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@errorType", responseData.errorType, DbType.String));
                }
                else
                {
                    iParameterList.Add(oPelroRioAccessor.GetINParameter("@errorType", "", DbType.String));
                }
                // The name is built from trimmed but not upper-cased values: "eqc" and "src" give
                // "usp_eqc_src_Get_Interface_Response", so the casing the callers pass has to
                // match the deployed procedure name.
                oPelroRioAccessor.ExecuteStoredProc("usp_" + productcode.Trim() + "_" + sourcesystem.Trim() + "_Get_Interface_Response", iParameterList.ToArray());

                return true;
            }
            catch (Exception error)
            {
                oLogger.WriteLog(LogType.Error_log, error.ToString());
                return false;
            }
            finally
            {
                iParameterList = null;
                oPelroRioAccessor = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns an empty DataTable with the columns of the UDT_Trade_Booking_Response table
        /// type, so callers can add rows with a matching schema before passing it as a table-valued
        /// parameter. It returns null if the query fails.
        /// </summary>
        internal DataTable GetBrarariaResponseDataTable()
        {
            DataTable brarariaResponseUDT = new DataTable();
            string strSQL = "";

            try
            {
                // Declaring a variable of the table type and selecting from it gives zero rows but
                // the type's full column list.
                strSQL = " DECLARE @UDT AS UDT_Trade_Booking_Response ";
                strSQL += " SELECT * FROM @UDT ";

                return PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strSQL.ToString().Trim());
            }
            catch (Exception core)
            {
                oLogger.WriteLog(LogType.Error_log, core.ToString());
                // Callers must handle null here; the error has already been logged.
                return null;
            }
            finally
            {
            }
        }

        #endregion Import_Ackn_Nack

        #region PostFileExportUpdateStatus

        internal Database_Transaction_Response DB_UPDATE_InterfaceResponse_Ack(string templateCode, string interfaceType, string productCode, DataTable dt, string entityID, string userName, ref string O_ErrDesc)
        {
            int cnt = 0;
            DateTime startTime;
            IFINIQDBAccess oDBGainFX = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // cnt is incremented in the finally block, so the loop body runs at most three
                // times; a normal return or the final catch ends it first.
                while (cnt <= 2)
                {
                    try
                    {
                        IDbDataParameter[] parameters = new IDbDataParameter[17];
                        oDBGainFX = null;

                        oLogger.WriteLog(LogType.Debug_Log, "Inside DB_UPDATE_InterfaceResponse_Ack - " + cnt);
                        // A new accessor is created for each attempt, so a retry does not reuse
                        // state left by a failed one.
                        oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                        parameters[0] = oDBGainFX.GetINParameter("@PelroRioRef", "", DbType.String);
                        parameters[1] = oDBGainFX.GetINParameter("@EventCode", string.Empty, DbType.String);
                        parameters[2] = oDBGainFX.GetINParameter("@TemplateCode", "", DbType.String);
                        parameters[3] = oDBGainFX.GetUdtParameter("@udtResponse", dt, ParameterDirection.Input);
                        parameters[4] = oDBGainFX.GetINParameter("@CommonDBName", SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                        parameters[5] = oDBGainFX.GetINParameter("@DCDDBName", SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                        parameters[6] = oDBGainFX.GetINParameter("@DefinitionDBName", SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                        parameters[7] = oDBGainFX.GetINParameter("@UserName", userName, DbType.String);
                        parameters[8] = oDBGainFX.GetINParameter("@EntityId", entityID, DbType.String);
                        parameters[9] = oDBGainFX.GetINParameter("@InterfaceType", "T24", DbType.String);
                        parameters[10] = oDBGainFX.GetINParameter("@IntefaceMode", "AUTO", DbType.String);
                        // The ack type is read from the first row's "acktype" column; an empty
                        // table throws here, and that counts as a failed attempt.
                        parameters[11] = oDBGainFX.GetINParameter("@AckType", dt.Rows[0]["acktype"].ToString(), DbType.String);
                        parameters[12] = oDBGainFX.GetINParameter("@strApplicationUser", userName, DbType.String);
                        parameters[13] = oDBGainFX.GetINParameter("@strCFG_FXO_UseTriStateMessageExport", "N", DbType.String);
                        parameters[14] = oDBGainFX.GetOUTParameter("@ErrMsg", 4000, DbType.String);
                        parameters[15] = oDBGainFX.GetINParameter("@ProductCode", productCode, DbType.String);
                        startTime = DateTime.Now;
                        bool IsProcessed = oDBGainFX.ExecuteStoredProc("USP_Update_STP_Interface_Response", parameters);

                        TimeSpan executionDuration = (DateTime.Now - startTime);

                        oLogger.LogDebugMessage("SP execution time in milliseconds " + Convert.ToString(executionDuration.TotalMilliseconds));
                        // The output error text is read back after the call; a DBNull output
                        // becomes "" through ToString.
                        O_ErrDesc = parameters[14].Value.ToString();
                        if (O_ErrDesc.ToString().Trim() != "")
                        {
                            oLogger.WriteLog(LogType.Error_log, "Error in DB_UPDATE_InterfaceResponse_Ack ,O_ErrDesc= " + O_ErrDesc);
                        }

                        // Only an exact "" counts as no error: a whitespace-only @ErrMsg such as "
                        // " is logged as an error and returns Db_No_Data without a retry.
                        if (IsProcessed && O_ErrDesc == string.Empty)
                        {
                            return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful;
                        }
                        else
                        {
                            return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_No_Data;
                        }
                    }
                    catch (Exception err)
                    {
                        try
                        {
                            StringWriter writer = new StringWriter();
                            dt.WriteXml(writer);
                            // The failing table is logged as XML together with the first row's
                            // MessageId, so the data can be inspected; an error while logging it
                            // is caught separately and does not stop the retry logic.
                            oLogger.LogDebugMessage(string.Format(" UDT for MessageID : {0} and Values : {1} ", dt.Rows[0]["MessageId"], writer.ToString()));
                        }
                        catch (Exception ex)
                        {
                            oLogger.LogErrorMessage("Error while writing UDT xml " + ex.ToString());
                        }

                        if (err != null)
                        {
                            oLogger.WriteLog(LogType.Error_log, "Error in DB_UPDATE_InterfaceResponse_Ack (Detail) retry attempt = " + cnt + "  " + err.ToString());
                        }

                        // A retry cannot help once the third attempt has failed or the deal is
                        // absent from the file monitor, so DB_Unsuccessful is returned at once;
                        // the message is checked on the innermost exception.
                        if (cnt == 2 || err.GetBaseException().Message.Contains("Deal does not present in the file monitor."))
                        {
                            return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful;
                        }
                    }
                    finally
                    {
                        oDBGainFX = null;
                        oLogger.WriteLog(LogType.Debug_Log, "Outside DB_UPDATE_InterfaceResponse_Ack ");
                        // finally runs on the return paths as well, so even a successful first
                        // attempt waits 2 seconds before the method returns, and three failures
                        // spend about 6 seconds sleeping.
                        Thread.Sleep(2000);
                        cnt++;
                    }
                }
                return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_No_Data;
            }
            catch (Exception core)
            {
                oLogger.WriteLog(LogType.Error_log, "Error while retry attempt " + cnt + " : " + core.ToString());
                return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Makes the same procedure call as DB_UPDATE_InterfaceResponse_Ack with the product code
        /// trimmed, but any exception returns DB_Unsuccessful at once, so the loop runs its body
        /// only once. The 2-second pause in finally still applies to every call.
        /// </summary>
        internal Database_Transaction_Response DB_UPDATE_Low_InterfaceResponse_Ack(string productCode, DataTable dt, string entityID, string userName, ref string O_ErrDesc)
        {
            int cnt = 0;

            IFINIQDBAccess oDBGainFX = null;

            try
            {
                while (cnt <= 2)
                {
                    try
                    {
                        IDbDataParameter[] parameters = new IDbDataParameter[17];
                        oDBGainFX = null;

                        oLogger.WriteLog(LogType.Debug_Log, "Inside DB_UPDATE_InterfaceResponse_Ack ");
                        oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                        parameters[0] = oDBGainFX.GetINParameter("@PelroRioRef", "", DbType.String);
                        parameters[1] = oDBGainFX.GetINParameter("@EventCode", string.Empty, DbType.String);
                        parameters[2] = oDBGainFX.GetINParameter("@TemplateCode", "", DbType.String);
                        parameters[3] = oDBGainFX.GetUdtParameter("@udtResponse", dt, ParameterDirection.Input);
                        parameters[4] = oDBGainFX.GetINParameter("@CommonDBName", SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                        parameters[5] = oDBGainFX.GetINParameter("@DCDDBName", SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                        parameters[6] = oDBGainFX.GetINParameter("@DefinitionDBName", SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                        parameters[7] = oDBGainFX.GetINParameter("@UserName", userName, DbType.String);
                        parameters[8] = oDBGainFX.GetINParameter("@EntityId", entityID, DbType.String);
                        parameters[9] = oDBGainFX.GetINParameter("@InterfaceType", "T24", DbType.String);
                        parameters[10] = oDBGainFX.GetINParameter("@IntefaceMode", "AUTO", DbType.String);
                        parameters[11] = oDBGainFX.GetINParameter("@AckType", dt.Rows[0]["acktype"].ToString(), DbType.String);
                        parameters[12] = oDBGainFX.GetINParameter("@strApplicationUser", userName, DbType.String);
                        parameters[13] = oDBGainFX.GetINParameter("@strCFG_FXO_UseTriStateMessageExport", "N", DbType.String);
                        parameters[14] = oDBGainFX.GetOUTParameter("@ErrMsg", 4000, DbType.String);
                        // The product code is trimmed here, whereas
                        // DB_UPDATE_InterfaceResponse_Ack sends it as given.
                        parameters[15] = oDBGainFX.GetINParameter("@ProductCode", productCode.Trim(), DbType.String);
                        
                        bool IsProcessed = oDBGainFX.ExecuteStoredProc("USP_Update_STP_Interface_Response", parameters);
                        
                        O_ErrDesc = parameters[14].Value.ToString();
                        if (O_ErrDesc.ToString().Trim() != "")
                        {
                            oLogger.WriteLog(LogType.Error_log, "Error in DB_UPDATE_InterfaceResponse_Ack ,O_ErrDesc= " + O_ErrDesc);
                        }

                        if (IsProcessed && O_ErrDesc == string.Empty)
                        {
                            return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful;
                        }
                        else
                        {
                            return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_No_Data;
                        }
                    }
                    catch (Exception err)
                    {
                        if (err.Message != null)
                        {
                            oLogger.WriteLog(LogType.Error_log, "Error in DB_UPDATE_InterfaceResponse_Ack = " + err.Message.ToString());
                        }
                        if (err.InnerException != null && err.InnerException.Message != null)
                        {
                            oLogger.WriteLog(LogType.Error_log, "Error in DB_UPDATE_InterfaceResponse_Ack (Inner Exception) = " + err.InnerException.Message);
                        }
                        if (err != null)
                        {
                            oLogger.WriteLog(LogType.Error_log, "Error in DB_UPDATE_InterfaceResponse_Ack (Detail) = " + err.ToString());
                        }
                        // Returning from the catch means an exception is never retried, although
                        // the loop allows three attempts.
                        return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful;
                    }
                    finally
                    {
                        oDBGainFX = null;
                        oLogger.WriteLog(LogType.Debug_Log, "Outside DB_UPDATE_InterfaceResponse_Ack ");
                        // This sleep runs even after a successful return, adding 2 seconds to
                        // every call.
                        Thread.Sleep(2000);
                        cnt++;
                    }
                }
                return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_No_Data;
            }
            catch (Exception core)
            {
                oLogger.WriteLog(LogType.Error_log, "Error while retry attempt : " + core.ToString());
                return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful;
            }
            finally
            {
                oDBGainFX = null;
            }
        }
        #endregion PostFileExportUpdateStatus

        /// <summary>
        /// Looks up the time-zone difference for an entity through its booking-centre mapping in
        /// Common_Data. It returns the first value found, or 0 when nothing matches or the query
        /// fails, so a real zero offset and a failure look the same to callers.
        /// </summary>
        internal int DB_Get_Offset(int strEntityCode)
        {
            List<IDbDataParameter> iDBParameterList = null;
            IFINIQDBAccess oDBGainFX = null;
            DataTable dtTable = new DataTable();
            StringBuilder strSQL = null;
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT TOP 1 CT_TimeZone_Difference ");
                strSQL.AppendLine(" FROM CBLocalTimeZone WITH (NOLOCK)");
                // The inner query is compared with "=", so it must yield at most one entity_id;
                // more than one makes SQL Server raise an error, which this method turns into 0.
                strSQL.AppendLine(" WHERE CT_BC_Entity_Id = (");
                strSQL.AppendLine(" SELECT entity_id");
                strSQL.AppendLine(" FROM Common_Data CD WITH (NOLOCK) ");
                strSQL.AppendLine(" JOIN Entity_Master EM WITH(NOLOCK) ON EM.Entity_Code = CD.Misc1 ");
                strSQL.AppendLine(" WHERE Data_Type = 'EQC_LORVIRA_BookingCenters'");
                strSQL.AppendLine(" AND EM.Entity_ID = @Entity_Code");
                strSQL.AppendLine(" )");

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();

                iDBParameterList.Add(oDBGainFX.GetINParameter("@Entity_Code", strEntityCode.ToString(), DbType.String));

                dtTable = oDBGainFX.GetDataTable(strSQL.ToString(), iDBParameterList.ToArray());

                if (dtTable != null && dtTable.Rows.Count > 0)
                {
                    // Convert.ToInt32 on the first cell; a NULL difference throws here and also
                    // ends as 0.
                    return Convert.ToInt32(dtTable.Rows[0][0]);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception error)
            {
                return 0;
            }
            finally
            {
                strSQL = null;
                iDBParameterList = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Tells whether a file-monitor entry is anything other than a regeneration, by reading
        /// FIM_ResendRegen for the given FIM_ID. It returns false only for "REGENERATE", and true
        /// for every other value and for any error.
        /// </summary>
        internal bool DB_IsNotRegen(string FIMID)
        {
            IFINIQDBAccess oDBGainFX = null;
            string regenStatus = string.Empty;
            List<IDbDataParameter> iDBParameterList = null;
            StringBuilder strSQL = null;

            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT ISNULL(FIM_ResendRegen,'') ");
                strSQL.AppendLine(" FROM " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..FXO_TELVODEX_Interface_File_Monitor ");
                strSQL.AppendLine(" WHERE FIM_ID = @FIMID  ");

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();

                iDBParameterList.Add(oDBGainFX.GetINParameter("@FIMID", FIMID, DbType.String));

                // The stored value is upper-cased and trimmed first, so " regenerate " also counts
                // as a regeneration.
                if (oDBGainFX.ExecuteStringScalar(strSQL.ToString(), iDBParameterList.ToArray(), "").ToUpper().Trim() == "REGENERATE")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception error)
            {
                oLogger.LogErrorMessage("Error while checking is call for resend or regen : " + error.Message);
                // An error is logged and treated as "not a regeneration", which lets processing
                // continue on the non-regen path.
                return true;
            }
            finally
            {
                strSQL = null;
                iDBParameterList = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Asks USP_Get_STP_OutputFileName for the output file name of a deal and template mapping,
        /// and returns the first cell of the first row. It returns "" when there is no table, no
        /// row or column, or an error.
        /// </summary>
        internal string DB_GetOutputFileName(string Deal_No, string STPFileDealNo, string FTDP_ID, string Enable_Time_Zone, string BusinessDate, string USESTPADDOFFSETTIMEINFILENAME, string offSetTimeInHour,string InterfaceType, string IsBatchInterface, string IsBulkFileGeneration, string InterfaceDealType, string Outputextension)
        {

            List<IDbDataParameter> iDBParameterList = null;
            IFINIQDBAccess oDBGainFX = null;

            DataTable dtTable = null;
            string outputFileName = string.Empty;

            try
            {
                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();

                iDBParameterList.Add(oDBGainFX.GetINParameter("@Deal_No", Deal_No, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@STPFileDealNo", STPFileDealNo, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@FTDP_ID", FTDP_ID, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Enable_Time_Zone", Enable_Time_Zone, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@BusinessDate", BusinessDate, DbType.String));
                // The offset flag and the deal type are bound only when non-blank; otherwise the
                // procedure's own declarations for them apply.
                if (!string.IsNullOrWhiteSpace(USESTPADDOFFSETTIMEINFILENAME))
                {
                    iDBParameterList.Add(oDBGainFX.GetINParameter("@USESTPADDOFFSETTIMEINFILENAME", USESTPADDOFFSETTIMEINFILENAME, DbType.String));
                }
                // The offset arrives as a string but is bound as Int32 through the overload that
                // also takes 30, so it is expected to hold a whole number such as "5".
                iDBParameterList.Add(oDBGainFX.GetINParameter("@offSetTimeInHour", offSetTimeInHour, 30, DbType.Int32));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@InterfaceType", InterfaceType, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@IsBatchInterface", IsBatchInterface, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@IsBulkFileGeneration", IsBulkFileGeneration, DbType.String));
                if (!string.IsNullOrWhiteSpace(InterfaceDealType))
                {
                    iDBParameterList.Add(oDBGainFX.GetINParameter("@InterfaceDealType", InterfaceDealType, DbType.String));
                }
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Outputextension", Outputextension, DbType.String));
                dtTable = new DataTable();

                dtTable = oDBGainFX.GetDataTableFromStProc("USP_Get_STP_OutputFileName", iDBParameterList.ToArray());

                if (dtTable != null)
                {
                    // Both rows and columns are checked so that Rows[0][0] cannot fail on an empty
                    // or column-less result.
                    if (dtTable.Rows.Count > 0 && dtTable.Columns.Count > 0)
                    {
                        outputFileName = Convert.ToString(dtTable.Rows[0][0]);
                    }
                    else
                    {
                        outputFileName = "";
                    }

                }
                else
                {
                    outputFileName = "";
                }

                return outputFileName;

            }
            catch (Exception error)
            {
                oLogger.LogErrorMessage("Error while DB_GetOutputFileName : " + error.ToString());
                // The error is logged and "" returned, the same value as a missing name, so
                // callers cannot tell the two apart.
                return "";
            }
            finally
            {
                iDBParameterList = null;
                oDBGainFX = null;
            }

        }

        /// <summary>
        /// Returns the response-function mapping for a product, template, event and entity from
        /// USPInterfaceGetResponseFunction. The entity ID is bound as a double parameter, and any
        /// exception is rethrown unchanged.
        /// </summary>
        internal DataTable DB_GetAPIResponseFunctionFromEventCode(string ProductCode, string TemplateCode, string EventCode, double EntityId)
        {
            try
            {
                IFINIQDBAccess oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> iDBParameterList = new List<IDbDataParameter>
                {
                    oDBGainFX.GetINParameter("@ProductCode", ProductCode, DbType.String),
                    oDBGainFX.GetINParameter("@TemplateCode", TemplateCode, DbType.String),
                    oDBGainFX.GetINParameter("@EventCode", EventCode, DbType.String),
                    oDBGainFX.GetDoubleParameter("@EntityId", EntityId)
                };
                return oDBGainFX.GetDataTableFromStProc("USPInterfaceGetResponseFunction", iDBParameterList.ToArray());

            }
            catch (Exception error)
            {
               
                throw;
            }
        }

        /// <summary>
        /// Runs a named stored procedure in the database selected by strDBName, passing the
        /// request's product, template, event, entity and token fields together with the response
        /// JSON and the request ID. It returns the accessor's bool. Errors are logged with the
        /// procedure name and rethrown.
        /// </summary>
        internal bool DB_ExecuteStoredProc(string strFunctionName,string strDBName,string ResponseJSON,string DealRef, InterfaceParams oPostTradeRequestParams)
        {
            try
            {
                IFINIQDBAccess oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The database is chosen case-insensitively from a fixed set: "dcd" and "DCD"
                // select the same accessor. A null strDBName throws here and is logged and
                // rethrown.
                switch (strDBName.ToUpper())
                {
                    case "COLLATERAL":
                        oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                        break;
                    case "CUSTOMER":
                        oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        break;
                    case "DCD":
                        oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;
                    case "DEFINITION":
                        oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;
                    case "DOCGEN":
                        oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                        break;
                    case "PELRORIO_COMMON":
                        oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                    case "RATES":
                        oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;
                    // Unrecognised names fall back to the common database, which is also the
                    // accessor created before the switch.
                    default:
                        oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                }


                // Blank UCP template, token and button values are sent as "" so the procedure
                // always receives all ten parameters.
                List<IDbDataParameter> spParameters = new List<IDbDataParameter>
                {
                    oDBGainFX.GetINParameter("@ProductCode", oPostTradeRequestParams.Product_Code, DbType.String),
                    oDBGainFX.GetINParameter("@TemplateCode", oPostTradeRequestParams.Template_Code, DbType.String),
                    oDBGainFX.GetINParameter("@EventCode", oPostTradeRequestParams.Event_Code, DbType.String),
                    oDBGainFX.GetINParameter("@EntityId", oPostTradeRequestParams.Home_Entity_ID.ToString(), DbType.String),
                    oDBGainFX.GetINParameter("@UCPReferenceTemplateCode", string.IsNullOrWhiteSpace(oPostTradeRequestParams.UCPTemplateRef)?"": oPostTradeRequestParams.UCPTemplateRef, DbType.String),
                    oDBGainFX.GetINParameter("@LoginId", oPostTradeRequestParams.App_UID, DbType.String),
                    oDBGainFX.GetINParameter("@RequestId", DealRef, DbType.String),
                    oDBGainFX.GetINParameter("@TokenId", string.IsNullOrWhiteSpace(oPostTradeRequestParams.UCPTokenId)?"": oPostTradeRequestParams.UCPTokenId, DbType.String),
                    oDBGainFX.GetINParameter("@ButtonId", string.IsNullOrWhiteSpace(oPostTradeRequestParams.UCPButtonId)?"": oPostTradeRequestParams.UCPButtonId, DbType.String),
                    oDBGainFX.GetINParameter("@ResponseJSON", ResponseJSON, DbType.String)
                };

                // The bool from ExecuteStoredProc is returned as given; it is the caller's success
                // signal.
                return oDBGainFX.ExecuteStoredProc(strFunctionName, spParameters.ToArray());

            }
            catch (Exception error)
            {
                oLogger.LogErrorMessage($"Error while executing stored proc : {strFunctionName} , Error code : {error.ToString()} ");
                throw error;
            }
        }

        /// <summary>
        /// Returns the free-format tag details for a template, product and tag from
        /// USP_GET_STP_FREEFORMAT_TAG_DETAIL. A null result is passed through as null, and an
        /// exception is logged and replaced with an empty table.
        /// </summary>
        internal DataTable DB_GetFreeFormatTagDetails(string uCPTemplateID, string productCode, string freeFormatTag)
        {
            DataTable dtTable = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                IFINIQDBAccess oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> iDBParameterList = new List<IDbDataParameter>
                {
                    oDBGainFX.GetINParameter("@UCPTemplateID", uCPTemplateID, DbType.String),
                    oDBGainFX.GetINParameter("@productCode", productCode, DbType.String),
                    oDBGainFX.GetINParameter("@freeFormatTag", freeFormatTag, DbType.String)
                };
                dtTable = oDBGainFX.GetDataTableFromStProc("USP_GET_STP_FREEFORMAT_TAG_DETAIL", iDBParameterList.ToArray());

                // Both branches return dtTable, so null reaches the caller unchanged; only the
                // exception path substitutes an empty table.
                if (dtTable != null)
                {
                    int count = dtTable.Rows.Count;
                    return dtTable;
                }
                else
                {
                    return dtTable;
                }

            }
            catch (Exception error)
            {
                oLogger.LogErrorMessage("Error while DB_GetFreeFormatTagDetails " + error.ToString());
                // The empty table on error has no columns, which callers reading named columns
                // must allow for.
                return new DataTable();
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Records a generated document, including its binary image, in the document-generation
        /// database through usp_Insert_STP_EQC_DocGenTracking. It returns the procedure's bool, and
        /// on error logs and returns false.
        /// </summary>
        internal bool DB_APIDocAuditInDocgenTracking(string outputFilePath, string rfqId, byte[] image, string eventCode = "KID_Termsheet",string ISIN="", string doctype = "pdf")
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // This method is the only one here whose default target is the DOCGen database
                // rather than the common one.
                IFINIQDBAccess oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                // The update key is the request ID with "1" appended, so "RFQ42" is sent as
                // "RFQ421"; the event code and document type default to "KID_Termsheet" and "pdf".
                List<IDbDataParameter> spParameters = new List<IDbDataParameter>
                {
                    oDBGainFX.GetINParameter("@fileName", outputFilePath, DbType.String),
                    oDBGainFX.GetINParameter("@idForUpdate", rfqId + "1", DbType.String),
                    oDBGainFX.GetINParameter("@Event_Code", eventCode, DbType.String),
                    oDBGainFX.GetINParameter("@ISIN", ISIN, DbType.String),
                    oDBGainFX.GetINObjectParameter("@DGI_Image", image, DbType.Binary),
                    oDBGainFX.GetINParameter("@DOC_TYPE", doctype, DbType.String),
                };
                // The procedure's bool is returned as given, with no further check.
                if (oDBGainFX.ExecuteStoredProc( "usp_Insert_STP_EQC_DocGenTracking", spParameters.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception error)
            {
                oLogger.LogErrorMessage("Error while DB_GetFreeFormatTagDetails " + error.ToString());
                return false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns price-provider identifiers for a trade by joining Price_Provider with DealsFX,
        /// where the deal's Pricing_Ref1 is the provider ID and Misc_Long4 equals the trade number.
        /// Errors are logged and an empty table returned.
        /// </summary>
        internal DataTable DB_Get_PP_Interface_identifier(string dealno)
        {
            DataTable dtInfo = new DataTable();
            try
            {
                IFINIQDBAccess oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

               
                IDbDataParameter[] oDBParametercoll = new IDbDataParameter[2];


                strSQL.AppendLine(" Select Misc_Long4 as Deal_No,PP_Code,PP_Interface_identifier  ,Deal_no ");
                // The two databases are joined with the older comma syntax; the join condition is
                // in the WHERE clause.
                strSQL.AppendLine("FROM   " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider PP WITH (NOLOCK)," + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealsFX DF  WITH (NOLOCK)  Where DF.Pricing_Ref1 = PP.PP_ID AND DF.Misc_Long4 =@TradeNo   ");


                // A SqlParameter is created directly instead of through the accessor, which ties
                // this call to SQL Server parameters.
                oDBParametercoll[0] = new SqlParameter("@TradeNo", dealno);


                dtInfo = oDBGainFX.GetDataTable(strSQL.ToString(), oDBParametercoll);
                if (dtInfo.Rows.Count > 0)
                {
                    return dtInfo;

                }
            }
            catch (Exception core)
            {
                // The error is logged but not rethrown; execution falls through to return the
                // empty table created at the start.
                oLogger.WriteLog(LogType.Error_log, core.ToString());
            }

            return dtInfo;
        }

        /// <summary>
        /// Saves a new-trade acknowledgement (trade IDs, leg deal number, source and package IDs)
        /// through usp_FXOPTION_Murex_NewTrade_ACK in a transaction. It returns true whenever no
        /// exception occurs; an exception triggers a rollback and is rethrown.
        /// </summary>
        internal bool SaveResponse(string MTC_Deal_ID1, string SourceID, string FIM_Leg_Deal_No, string MTC_BookingID, string MTC_Deal_ID2, string Deal_Entity_ID, string App_UID)
        {
            IFINIQDBAccess oDBGainFX = null;
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            try
            {
                int outERRNo = 0;
                int outERRMsg = 0;

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters = new List<IDbDataParameter>();
               

                parameters.Add(oDBGainFX.GetINParameter("@TradeID", MTC_Deal_ID1, DbType.String));
                parameters.Add(oDBGainFX.GetINParameter("@TradeID1", MTC_Deal_ID2, DbType.String));
                parameters.Add(oDBGainFX.GetINParameter("@Leg_Deal_No", FIM_Leg_Deal_No, DbType.String));
                parameters.Add(oDBGainFX.GetINParameter("@EntityId", Deal_Entity_ID, DbType.String));
                parameters.Add(oDBGainFX.GetINParameter("@UserId", App_UID, DbType.String));
                parameters.Add(oDBGainFX.GetINParameter("@Processing_Reference", "", DbType.String));
                parameters.Add(oDBGainFX.GetINParameter("@SourceID", SourceID, DbType.String));
                parameters.Add(oDBGainFX.GetINParameter("@PackageID", MTC_BookingID, DbType.String));
               
                // @ErrNo and @ErrMsg are declared as outputs but not read after the call, so
                // errors the procedure reports through them do not change the result.
                parameters.Add(oDBGainFX.GetOUTParameter("@ErrNo", outERRNo,DbType.String));
                parameters.Add(oDBGainFX.GetOUTParameter("@ErrMsg", outERRMsg, DbType.String));

                // Begin, execute and commit run in sequence; the commit is reached only if
                // ExecuteStoredProc does not throw.
                oDBGainFX.BeginTransaction(OnErrorAction.RollBack);
                oDBGainFX.ExecuteStoredProc("usp_FXOPTION_Murex_NewTrade_ACK", parameters.ToArray());
                oDBGainFX.CommitTransaction(OnErrorAction.RollBack, true);
                return true;

            }
            catch (Exception core)
            {
                // The rollback comes before the bare throw, so the caller receives the original
                // exception and no half-applied write is left.
                oDBGainFX.RollBackTransaction(true);
                throw;
            }
            finally
            {
                parameters = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Sets WSD_DEAL_REFERENCE_NUMBER on the Deals_info row with the given optionid in the DCD
        /// database. No result is returned, and an error is only logged.
        /// </summary>
        internal void DB_Update_Dealsinfo(string optionid, string WSD_DEAL_REFERENCE_NUMBER)
        {
         
            List<IDbDataParameter> iDBParameterList = new List<IDbDataParameter>();
            try
            {
                StringBuilder strSQL = new StringBuilder();
                IFINIQDBAccess oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dParam = new IDbDataParameter[2];


                strSQL.AppendLine("Update " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..Deals_info with (rowlock)");
                strSQL.AppendLine("SET WSD_DEAL_REFERENCE_NUMBER =@WSD_DEAL_REFERENCE_NUMBER ");
                strSQL.AppendLine("Where optionid = @optionid ");

                // Both values are bound as SqlParameters, so a null reference number has to be
                // handled by the caller before this call.
                dParam[0] = new SqlParameter("@WSD_DEAL_REFERENCE_NUMBER", WSD_DEAL_REFERENCE_NUMBER);
                dParam[1] = new SqlParameter("@optionid", optionid);

                oDBGainFX.ExecuteSQL(strSQL.ToString(), dParam);

            }
            catch (Exception core)
            {
                // The caller gets no signal of failure; only the error log records it.
                oLogger.WriteLog(LogType.Error_log, core.ToString());
            }
        }

        /// <summary>
        /// Copies the deal's booking fields from DealsFX onto its active file-monitor rows,
        /// together with the reference number, the rejection text and the ack and export
        /// timestamps. When the deal has no DealsFX row nothing is updated, and errors are only
        /// logged.
        /// </summary>
        internal void DB_Update_FXD_Interface_File_Monitor(string optionid, string WSD_DEAL_REFERENCE_NUMBER,string info)
        {
            IFINIQDBAccess oDBGainFX = null;
            try
            {
                // DB_GET_DEalsfx returns an empty table on error as well as for a missing deal, so
                // both cases end up skipping the update.
                DataTable dt = DB_GET_DEalsfx(optionid);
                if (dt.Rows.Count > 0)
                {
                    // The values are read by position, in the order DB_GET_DEalsfx selects them
                    // (Misc_Long1, Misc_Long2, Misc_Short4); changing that SELECT shifts these
                    // values.
                    string Misc_Long1 = dt.Rows[0][0].ToString();
                    string Misc_Long2 = dt.Rows[0][1].ToString();
                    string Misc_Short4 = dt.Rows[0][2].ToString();
                    StringBuilder strSQL = new StringBuilder();
                    oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    IDbDataParameter[] dParam = new IDbDataParameter[7];


                    strSQL.AppendLine("Update " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..DCD_TELVODEX_Interface_File_Monitor with (rowlock)");
                    // Misc_Long1 is written as the book ID, Misc_Short4 as FIM_Misc5 and
                    // Misc_Long2 as FIM_Misc1; both the ack time and the export time are set to
                    // the server's current time.
                    strSQL.AppendLine("SET FIM_WSD_DEAL_REFERENCE_NUMBER =@FIM_WSD_DEAL_REFERENCE_NUMBER , FIM_Rejection_Reason =@FIM_Rejection_Reason ,FIM_Deal_Book_ID=@FIM_Deal_Book_ID,FIM_IMPORT_ACK_AT = GETDATE(),FIM_IMPORT_ACK_BY=@UserName,FIM_Misc5=@FIM_Misc5,FIM_Misc1=@FIM_Misc1,FIM_File_Exported_At=getdate(),FIM_File_Exported_By=@UserName  ");
                    // Only active rows for the deal are changed, which may be several rows when
                    // more than one template or event is active.
                    strSQL.AppendLine("Where FIM_Deal_No= @FIM_Leg_Deal_No AND FIM_Active_YN = 'Y' ");

                    dParam[0] = new SqlParameter("@FIM_WSD_DEAL_REFERENCE_NUMBER", WSD_DEAL_REFERENCE_NUMBER);
                    dParam[1] = new SqlParameter("@FIM_Rejection_Reason", info);
                    dParam[2] = new SqlParameter("@FIM_Leg_Deal_No", optionid);
                    dParam[3] = new SqlParameter("@FIM_Deal_Book_ID", Misc_Long1);
                    // A null user name from the logger is sent as an empty string.
                    dParam[4] = new SqlParameter("@UserName", (object)oLogger.UserName ?? string.Empty);
                    dParam[5] = new SqlParameter("@FIM_Misc5", Misc_Short4);
                    dParam[6] = new SqlParameter("@FIM_Misc1", Misc_Long2);

                    oDBGainFX.ExecuteSQL(strSQL.ToString(), dParam);
                }


            }
            catch (Exception error)
            {
                // Failures are logged only; the method returns normally.
                oLogger.WriteLog(LogType.Error_log, error.ToString());
            }
        }

        /// <summary>
        /// Overwrites only the rejection reason on the deal's active file-monitor rows; errors are
        /// logged and not rethrown.
        /// </summary>
        internal void DB_Update_FXD_Interface_File_Monitor_Remark(string optionid,  string FIM_Rejection_Reason)
        {
           
            List<IDbDataParameter> iDBParameterList = new List<IDbDataParameter>();
            try
            {
                StringBuilder strSQL = new StringBuilder();
                IFINIQDBAccess oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dParam = new IDbDataParameter[7];


                strSQL.AppendLine("Update " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..DCD_TELVODEX_Interface_File_Monitor with (rowlock)");
                strSQL.AppendLine("SET FIM_Rejection_Reason =@FIM_Rejection_Reason   ");
                // The option ID is matched against FIM_Deal_No, the same key
                // DB_Update_FXD_Interface_File_Monitor uses.
                strSQL.AppendLine("Where FIM_Deal_No= @FIM_Leg_Deal_No AND FIM_Active_YN = 'Y' ");

             
                dParam[0] = new SqlParameter("@FIM_Rejection_Reason", FIM_Rejection_Reason);
                dParam[1] = new SqlParameter("@FIM_Leg_Deal_No", optionid);

                oDBGainFX.ExecuteSQL(strSQL.ToString(), dParam);

            }
            catch (Exception core)
            {
                oLogger.WriteLog(LogType.Error_log, core.ToString());
            }
        }

        /// <summary>
        /// Reads Misc_Long1, Misc_Long2 and Misc_Short4 for a deal from DealsFX in the DCD
        /// database. The column order is what DB_Update_FXD_Interface_File_Monitor indexes into,
        /// and errors leave an empty table.
        /// </summary>
        internal DataTable DB_GET_DEalsfx(string dealno)
        {
            DataTable dtResult = new DataTable();
            List<IDbDataParameter> iDBParameterList = new List<IDbDataParameter>();
            try
            {
                StringBuilder strSQL = new StringBuilder();
                IFINIQDBAccess oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];

                strSQL.AppendLine("	SELECT Misc_Long1 ,Misc_Long2,Misc_Short4  FROM  " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DEALSFX  ");
                strSQL.AppendLine(" WHERE DEAL_NO= @deal_no   ");

                // Only the first array slot is filled; the deal number is bound as a SqlParameter.
                parameters[0] = new SqlParameter("@deal_no", dealno);

                dtResult = oDBGainFX.GetDataTable(strSQL.ToString(), parameters);
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult;

                }

            }
            catch (Exception core)
            {

            }

            // The empty table created at the start is returned both for "no such deal" and for an
            // exception.
            return dtResult;
        }

        /// <summary>
        /// Saves an ack or nack message to usp_FXD_Multileg_Interafce_AckNacK inside a transaction.
        /// It requires a tracking ID and an event type when their header parts exist, and adds
        /// reply, trade and rejection fields according to the event type. A procedure that reports
        /// true is committed even when it returns an error code; otherwise the transaction is
        /// rolled back. The result is false for validation gaps and errors.
        /// </summary>
        internal bool DB_FXImport_AckNack_Response(RALVAREN ackNack,string entityID, string loginID)
        {
            bool isSaved = false;
            string eventType = string.Empty;


            IFINIQDBAccess oDBGainFX = null;
            List<IDbDataParameter> iDBParameterList = new List<IDbDataParameter>();

            try
            {

                oLogger.WriteMethodBeginDebugSymbol();
                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();
             
                iDBParameterList.Add(oDBGainFX.GetINParameter("@response_Message", "", DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@PackageID", "", DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@SourceID", "", DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@UserId", loginID, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetINParameter("@EntityId", entityID, DbType.String));
                // @ErrNo and @ErrMsg sit at positions 5 and 6 of the list, and the check after the
                // call reads them by those indexes; adding a parameter earlier in the list would
                // shift them.
                iDBParameterList.Add(oDBGainFX.GetOUTParameter("@ErrNo", 50, DbType.String));
                iDBParameterList.Add(oDBGainFX.GetOUTParameter("@ErrMsg", 4000, DbType.String));
              

        
                // A present but blank tracking ID stops processing; if the origination details are
                // missing entirely, @TrackingId is simply not bound.
                if (ackNack != null && ackNack.header != null && ackNack.header.originationDetails != null)
                {
                    if (!string.IsNullOrWhiteSpace(ackNack.header.originationDetails.trackingId))
                    {
                        iDBParameterList.Add(oDBGainFX.GetINParameter("@TrackingId", ackNack.header.originationDetails.trackingId, DbType.String));
                    }
                    else
                    {
                        oLogger.LogWarningMessage("Tracking Id in XML content is blank.");
                        // This early return happens before any transaction starts, so no rollback
                        // is needed; finally still writes the end debug marker.
                        return false;
                    }
                }
                // The event type decides which extra fields are added below; a blank one ends the
                // method with false.
                if (ackNack != null && ackNack.header != null && ackNack.header.process != null)
                {
                    if (!string.IsNullOrWhiteSpace(ackNack.header.process.eventType))
                    {
                        iDBParameterList.Add(oDBGainFX.GetINParameter("@EventType", ackNack.header.process.eventType, DbType.String));
                        eventType = ackNack.header.process.eventType;
                    }
                    else
                    {
                        eventType = "";
                        iDBParameterList.Add(oDBGainFX.GetINParameter("@EventType", "", DbType.String));
                        oLogger.LogWarningMessage("Event Type in XML content is blank.");
                        return false;
                    }
                }


                if (!string.IsNullOrWhiteSpace(eventType))
                {
                    // The comparison upper-cases both sides, so "acknowledge" and "ACKNOWLEDGE"
                    // both take the positive path.
                    if (eventType.ToUpper() == "Acknowledge".ToUpper())
                    {
                        if (ackNack != null && ackNack.payload != null && ackNack.payload.messageAcknowledgement != null && ackNack.payload.messageAcknowledgement.header != null)
                        {
                            // When the acknowledgement header is present, its reply-to value is
                            // required; a blank value logs a warning and returns false before the
                            // database call.
                            if (!string.IsNullOrWhiteSpace(ackNack.payload.messageAcknowledgement.header.inReplyTo.Value))
                            {
                                iDBParameterList.Add(oDBGainFX.GetINParameter("@InReplyTo", ackNack.payload.messageAcknowledgement.header.inReplyTo.Value, DbType.String));
                            }
                            else
                            {
                                iDBParameterList.Add(oDBGainFX.GetINParameter("@InReplyTo", "", DbType.String));
                                oLogger.LogWarningMessage("In reply to in XML content is blank.");
                                return false;
                            }
                        }
                        else
                        {
                            iDBParameterList.Add(oDBGainFX.GetINParameter("@InReplyTo", "", DbType.String));
                        }

                        if (ackNack != null  && ackNack.payload != null && ackNack.payload.messageAcknowledgement != null && ackNack.payload.messageAcknowledgement.confirmationInformation != null && ackNack.payload.messageAcknowledgement.confirmationInformation.id != null)
                        {
                            // A blank trade ID only logs a warning and is sent as ""; unlike the
                            // reply-to value it does not stop the save.
                            if (!string.IsNullOrWhiteSpace(ackNack.payload.messageAcknowledgement.confirmationInformation.id.Value))
                            {
                                iDBParameterList.Add(oDBGainFX.GetINParameter("@Trade_Id", ackNack.payload.messageAcknowledgement.confirmationInformation.id.Value, DbType.String));
                            }
                            else
                            {
                                iDBParameterList.Add(oDBGainFX.GetINParameter("@Trade_Id", "", DbType.String));
                                oLogger.LogWarningMessage("Trade ID in XML content is blank.");
                            }
                        }
                        else
                        {
                            iDBParameterList.Add(oDBGainFX.GetINParameter("@Trade_Id", "", DbType.String));
                        }

                        // A positive acknowledgement has no rejection details, so both rejection
                        // fields are bound as "".
                        iDBParameterList.Add(oDBGainFX.GetINParameter("@Rejection_Code", "", DbType.String));
                        iDBParameterList.Add(oDBGainFX.GetINParameter("@Rejection_Reason", "", DbType.String));
                    }
                    // For a negative acknowledgement, reply-to and trade ID are bound as ""; the
                    // rejection code and reason are bound only when the reason element and its
                    // field are present.
                    if (eventType.ToUpper() == "Negative Acknowledge".ToUpper())
                    {
                        iDBParameterList.Add(oDBGainFX.GetINParameter("@InReplyTo", "", DbType.String));
                        iDBParameterList.Add(oDBGainFX.GetINParameter("@Trade_Id", "", DbType.String));
                        if (ackNack != null && ackNack.payload != null && ackNack.payload.messageNegativeAcknowledgement != null && ackNack.payload.messageNegativeAcknowledgement.reason != null && ackNack.payload.messageNegativeAcknowledgement.reason.reasonCode != null)
                        {
                            if (!string.IsNullOrWhiteSpace(ackNack.payload.messageNegativeAcknowledgement.reason.reasonCode))
                            {
                                iDBParameterList.Add(oDBGainFX.GetINParameter("@Rejection_Code", ackNack.payload.messageNegativeAcknowledgement.reason.reasonCode, DbType.String));
                            }
                            else
                            {
                                iDBParameterList.Add(oDBGainFX.GetINParameter("@Rejection_Code", "", DbType.String));
                                oLogger.LogWarningMessage("Reason Code in XML content is blank.");
                            }
                        }
                        if (ackNack != null && ackNack.payload != null && ackNack.payload.messageNegativeAcknowledgement != null && ackNack.payload.messageNegativeAcknowledgement.reason != null && ackNack.payload.messageNegativeAcknowledgement.reason.description != null)
                        {
                            if (!string.IsNullOrWhiteSpace(ackNack.payload.messageNegativeAcknowledgement.reason.description))
                            {
                                iDBParameterList.Add(oDBGainFX.GetINParameter("@Rejection_Reason", ackNack.payload.messageNegativeAcknowledgement.reason.description, DbType.String));
                            }
                            else
                            {
                                iDBParameterList.Add(oDBGainFX.GetINParameter("@Rejection_Reason", "", DbType.String));
                                oLogger.LogWarningMessage("Reason in XML content is blank.");
                            }
                        }
                    }
                }

                // The transaction opens only after every parameter has been built, so the early
                // returns above never leave one open.
                oDBGainFX.BeginTransaction(OnErrorAction.RollBack);
                if (oDBGainFX.ExecuteStoredProc("usp_FXD_Multileg_Interafce_AckNacK", iDBParameterList.ToArray()))
                {
                    // An error number or message returned by the procedure is logged, but the work
                    // is still committed and true is returned, because only the procedure's bool
                    // decides the commit.
                    if (!string.IsNullOrWhiteSpace((string)iDBParameterList[5].Value) || !string.IsNullOrWhiteSpace((string)iDBParameterList[6].Value))
                    {
                        oLogger.LogErrorMessage(string.Format("Error while Updating ack/nack in PelroRio system . Error code : {0} , Error Desc : {1} ", (string)iDBParameterList[5].Value, (string)iDBParameterList[6].Value));
                    }
                    oDBGainFX.CommitTransaction(OnErrorAction.RollBack, true);
                    isSaved = true;
                }
                else
                {
                    // A false result from the procedure rolls back and reports false.
                    oDBGainFX.RollBackTransaction(true);
                    isSaved = false;
                }
            }
            catch (Exception core)
            {
                // The rollback has its own try so that a rollback failure is logged without hiding
                // the original error, which is logged next.
                try
                {
                    oDBGainFX.RollBackTransaction(true);
                }
                catch (Exception rollback)
                {
                    oLogger.LogErrorMessage("Error while DB FXImport AckNack Response rollback transaction " + rollback.ToString());
                }
                oLogger.WriteLog(LogType.Error_log, core.ToString());
                isSaved = false;
            }
            finally
            {
                iDBParameterList = null;
                oDBGainFX = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

            // isSaved is true only after a commit; every other path leaves it false.
            return isSaved;
        }

        /// <summary>
        /// Lists the reference numbers and DealsFX fields of file-monitor rows whose FIM_Misc2 flag
        /// is 'N' in any case, joined on deal number. DB_Update_MurexRef_Flag sets the flag to 'Y',
        /// which removes rows from this list. Errors are rethrown.
        /// </summary>
        internal DataTable GetRecordsForMurexFields()
        {
            List<IDbDataParameter> iDBParameterList = new List<IDbDataParameter>();
            try
            {
                StringBuilder strSQL = new StringBuilder();
                IFINIQDBAccess oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // COALESCE turns NULL columns into '', so callers can read the three values as
                // strings without DBNull checks.
                strSQL.AppendLine(" SELECT  Coalesce(FFM.FIM_WSD_DEAL_REFERENCE_NUMBER,'') AS WSD_DEAL_REFERENCE_NUMBER,Coalesce(DFX.Misc_Long1,'') as Misc_Long1 ,Coalesce(DFX.Misc_Short4,'') AS Misc_Short4 FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..DCD_TELVODEX_Interface_File_Monitor FFM WITH(NOLOCK) ");
                strSQL.AppendLine(" ," + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealsFX DFX WITH(NOLOCK) WHERE Upper(FFM.FIM_Misc2)='N' AND FFM.FIM_Deal_No = DFX.Deal_No ");

                return oDBGainFX.GetDataTable(strSQL.ToString());

            }
            catch (Exception core)
            {
                throw core;
            }
        }

        /// <summary>
        /// Marks every file-monitor row with the given reference number by setting FIM_Misc2 to
        /// 'Y', which removes them from GetRecordsForMurexFields. It returns the accessor's
        /// ExecuteSQL result, and false on a logged error.
        /// </summary>
        internal bool DB_Update_MurexRef_Flag( string FIM_WSD_DEAL_REFERENCE_NUMBER)
        {
            bool IsUpdated = false;
            try
            {
                StringBuilder strSQL = new StringBuilder();
                IFINIQDBAccess oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dParam = new IDbDataParameter[1];

                strSQL.AppendLine("Update " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..DCD_TELVODEX_Interface_File_Monitor with (rowlock)");
                strSQL.AppendLine("SET FIM_Misc2 = 'Y' ");
                // The update matches on the reference number alone, so all rows carrying that
                // number are flagged together.
                strSQL.AppendLine("Where FIM_WSD_DEAL_REFERENCE_NUMBER =@FIM_WSD_DEAL_REFERENCE_NUMBER ");

                dParam[0] = new SqlParameter("@FIM_WSD_DEAL_REFERENCE_NUMBER", FIM_WSD_DEAL_REFERENCE_NUMBER);

                // The bool comes straight from ExecuteSQL; no row count is checked.
                if (oDBGainFX.ExecuteSQL(strSQL.ToString(), dParam) == true)
                {
                    IsUpdated = true;
                }
                else
                {
                    IsUpdated = false;
                }


            }
            catch (Exception core)
            {
                oLogger.LogErrorMessage("Error while executing the Update_MurexRef_Flag method "+core.ToString());
                IsUpdated = false;
            }

            return IsUpdated;
        }

      

        /// <summary>
        /// Updating Email Entry in MIFID_PROCESSING_STATUS for Mifid Trades.
        /// </summary>
        internal bool DB_Update_MIFID_ExportFailed_EmailStatus(string STP_Deal_No)
        {
            StringBuilder strSQL;

            IFINIQDBAccess oDBGainFX = null;

            List<IDbDataParameter> iDBParameterList = new List<IDbDataParameter>();

            try
            {
                strSQL = new StringBuilder();

                // Stamps the time the reject or failure mail was sent and sets
                // MFD_REJECT_FAIL_MAIL to 'Y' for the deal's resend-flagged rows; unlike the
                // tri-count update it carries no ROWLOCK hint.
                strSQL.AppendLine("	UPDATE MIFID_PROCESSING_STATUS ");
                strSQL.AppendLine("	SET MFD_REJECT_FAIL_MAIL_AT = GETDATE() ");
                strSQL.AppendLine("	,MFD_REJECT_FAIL_MAIL = 'Y' ");
                strSQL.AppendLine("	WHERE MFD_Note_Deal_ID = @dealNo ");
                strSQL.AppendLine("	AND MFD_DISPLAYRESEND_YN='Y' ");

                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                iDBParameterList = new List<IDbDataParameter>();
                iDBParameterList.Add(oDBGainFX.GetINParameter("@dealNo", STP_Deal_No, DbType.String));

                // The accessor's bool is returned unchanged.
                if (oDBGainFX.ExecuteSQL(strSQL.ToString(), iDBParameterList.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exSQL)
            {
                // The exception is not logged; false is the only trace of it.
                return false;
            }
            finally
            {
                strSQL = null;
                iDBParameterList = null;
                oDBGainFX = null;
            }
        }

        /// <summary>
        /// Looks up the trade behind a message ID by matching FIM_Misc4 on active file-monitor
        /// rows. It joins the deal, template map, template, event and product tables and returns
        /// the deal, template, event, product and authorisation fields. Errors are logged and
        /// rethrown as a new Exception.
        /// </summary>
        internal DataTable DB_GetTradeDeatilByMsgId(string msgId, string interfaceType)
        {
            IFINIQDBAccess oDBGainFX;
            List<IDbDataParameter> iDBParameterList = null;
            StringBuilder strSQL = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                strSQL = new StringBuilder();
                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();

                strSQL.AppendLine("SELECT DFX.Deal_No,FIM_ID,FIM_Template_ID,FIM_Event_ID,DFX.Entity_Id,FIM_Leg_Authorized_YN,FIM_Trade_Authorization_Status,FIM_Active_YN,FEM.TELVODEX_Event_Code,PC.Product_Code,FTM.TELVODEX_Template_Code,FIM_Misc2 As SourceApplicationMode ");
                strSQL.AppendLine(" ,FX_Product_Code ");
                strSQL.AppendLine(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..dealsFx DFX WITH(NOLOCK)  ");
                strSQL.AppendLine(" INNER JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Document_Map FTDP WITH(NOLOCK) ON FTDP.FTDP_Entity_ID = DFX.ENTITY_ID AND FTDP_Active_YN = 'Y' ");
                strSQL.AppendLine(" INNER JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Master FTM WITH(NOLOCK) ON FTM.TELVODEX_Template_Id = FTDP.FTDP_Template_ID ");
                strSQL.AppendLine(" INNER JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master FEM WITH(NOLOCK)  ON FEM.TELVODEX_Event_Id = FTDP.FTDP_Event_ID  ");
                strSQL.AppendLine(" INNER JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ON PC.Product_Code = DFX.FX_Product_Code AND FTDP.FTDP_Product_ID = PC.Product_Id");
                // Each of the three listed interface types adds the same file-monitor join; any
                // other type adds no join, so the ON clause below has nothing to attach to and the
                // statement fails with an error.
                switch (interfaceType.ToUpper())
                {
                    case "MARGINMAN":
                        strSQL.AppendLine(" INNER JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..FXO_TELVODEX_Interface_File_Monitor FIM WITH(NOLOCK)  ");
                        break;
                    case "T24":
                        strSQL.AppendLine(" INNER JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..FXO_TELVODEX_Interface_File_Monitor FIM WITH(NOLOCK)  ");
                        break;
                    case "OPENORDER":
                        strSQL.AppendLine(" INNER JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..FXO_TELVODEX_Interface_File_Monitor FIM WITH(NOLOCK)  ");
                        break;
                }
                // The monitor row must be active and match the mapped template and event, so
                // inactive or unmapped rows are excluded.
                strSQL.AppendLine(" ON FIM.FIM_Deal_No = DFX.Deal_No AND FIM.FIM_Active_YN = 'Y' AND FIM.FIM_Template_ID = FTDP.FTDP_Template_ID  AND FIM.FIM_Event_ID = FTDP.FTDP_Event_ID ");
                // The message ID is compared with FIM_Misc4, although the parameter is named
                // @FIM_Deal_No.
                strSQL.AppendLine("WHERE FIM.FIM_Active_YN = 'Y' AND FIM_Misc4 = @FIM_Deal_No ");
                iDBParameterList.Add(oDBGainFX.GetINParameter("@FIM_Deal_No", msgId.ToString(), DbType.String));

                return oDBGainFX.GetDataTable(strSQL.ToString(), iDBParameterList.ToArray());
            }
            catch (Exception error)
            {
                oLogger.LogErrorMessage("Error while getting data in DB_GetTradeDeatilByMsgId " + error.ToString());
                // The new exception carries the original's inner exception, not the original
                // exception itself; its message repeats the original's message.
                throw new Exception("Error while getting data in DB_GetTradeDeatilByMsgId " + error.Message.ToString(), error.InnerException);
            }
            finally
            {
                iDBParameterList = null;
                oDBGainFX = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the Data_Value and Misc1 pairs of one Common_Data type as Key and Value columns,
        /// ordered by CommonData_ID. A null result or any error gives an empty table without
        /// columns.
        /// </summary>
        internal DataTable DB_GetCommonData(string Data_Type)
        {
            IFINIQDBAccess oDBGainFX;
            List<IDbDataParameter> iDBParameterList = null;
            StringBuilder strSQL = null;
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                strSQL = new StringBuilder();
                oDBGainFX = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParameterList = new List<IDbDataParameter>();

                // The aliases Key and Value are bracketed because both words are reserved in
                // T-SQL.
                strSQL.AppendLine("select Data_Value As [Key],Misc1 As [Value] from COMMON_DATA CD WITH(NOLOCK) WHERE CD.Data_Type = @Data_Type ORDER BY CommonData_ID");
                iDBParameterList.Add(oDBGainFX.GetINParameter("@Data_Type", Data_Type, DbType.String));

                dt = oDBGainFX.GetDataTable(strSQL.ToString(), iDBParameterList.ToArray());

                // A query with no matching rows still has its two columns, so it passes this check
                // and is returned with zero rows.
                if (dt != null && dt.Columns.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return new DataTable();
                }

            }
            catch (Exception error)
            {
                oLogger.LogErrorMessage("Error while getting data in DB_GetCommonData " + error.ToString());
                // The error is logged and an empty, column-less table returned; callers reading
                // ["Key"] must allow for that.
                return new DataTable();
            }
            finally
            {
                iDBParameterList = null;
                oDBGainFX = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        
    }
}
