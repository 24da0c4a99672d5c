/*
 * Reads and writes the interface service's data in the common SQL Server database. Each method
 * gets an accessor from the factory and builds its parameters, plus SQL text where needed. It then
 * runs an inline statement or a stored procedure and reduces the outcome to an int, bool, string,
 * DataTable or Database_Transaction_Response code. Two upserts stamp either the executable or the
 * caller time on a per-interface Interface_HeartBeat row, and two matching reads report the
 * seconds elapsed since that stamp, or -1. Other methods fetch deals, tag and INTMAP data, load
 * deal data from named procedures, functions or views into a caller's DataSet, record file-monitor
 * events and run validation checks. Some methods turn errors into return codes and others rethrow
 * them.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.InterfaceFX.DataContracts;
using PelroRio.Services.InterfaceFX.DatabaseClass;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace PelroRio.Services.InterfaceFX.DatabaseClass
{
    
    internal class DB_Common_Function
    {
        /// <summary>
        /// SQL text for the methods that send inline statements; methods that call stored
        /// procedures only clear it in their finally blocks.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor for the common database, fetched again from the factory at the start of each
        /// database method rather than kept between calls.
        /// </summary>
        IFINIQDBAccess oDBAccessor;
        /// <summary>
        /// Parameter list rebuilt in each call; DB_File_Monitor reads its output value back by
        /// index, so the order of Add calls there matters.
        /// </summary>
        List<IDbDataParameter> oParam;
        /// <summary>
        /// Logger used for the procedure timing message, validation messages and error logs.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// DB_File_Monitor compares the operation type against this value with ordinal,
        /// case-sensitive equality to decide whether to read back the generated monitor id.
        /// </summary>
        const string CONST_FILEGENERATED = "FILEGENERATED";
        const string CONST_FILEEXPORT = "FILEEXPORT";
        const string CONST_FILEEXPORTFAILED = "FILEEXPORTFAILED";
        const string CONST_TRI_STATE = "TRI-STATE";
        const string CONST_DELETE = "DELETE";
        /// <summary>
        /// The logger is not checked here; methods that log through it need it to be non-null.
        /// </summary>
        public DB_Common_Function(Logger I_Logger)
        {
            oLogger = I_Logger;
        }

        /// <summary>
        /// Checks that a database object name holds only name characters.
        /// </summary>
        private static bool IsSafeObjectName(string objectName)
        {
            // Null or empty input fails; otherwise every character must be an ASCII letter, digit,
            // underscore, dot or square bracket, so dbo.[View_1] passes while a name containing a
            // space, quote, semicolon or parenthesis fails.
            return !string.IsNullOrEmpty(objectName) && Regex.IsMatch(objectName, @"^[A-Za-z0-9_\.\[\]]+$");
        }


        /// <summary>
        /// To get binary interface service execution time diff from db
        /// </summary>
        /// <returns></returns>
        public int DB_Get_Binary_Service_Time_Diff(string interface_name)
        {
            DataTable return_dTable = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                // Seconds from the executable's last stamp to the server's current time; for
                // example a stamp at 12:00:00 read at 12:01:30 gives 90, and a null stamp becomes
                // GETDATE() itself, giving 0.
                strSQL.AppendLine(" SELECT DATEDIFF(SECOND, ISNULL(IHB_Last_EXE_Updated_At, GETDATE()),  GETDATE()) ");
                // READPAST makes the read skip rows locked by other transactions instead of
                // waiting, so a row being updated at that moment counts as absent and the method
                // returns -1.
                strSQL.AppendLine(" FROM Interface_HeartBeat WITH(READPAST)");
                strSQL.AppendLine(" WHERE IHB_Interface_Name = @Interface_Name ");
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                oParam.Add(oDBAccessor.GetINParameter("@Interface_Name", interface_name, DbType.String));
                return_dTable = oDBAccessor.GetDataTable(strSQL.ToString(), oParam.ToArray());
                // Only the first column of the first row is used; with no row for the interface
                // the result is -1.
                if (return_dTable != null && return_dTable.Rows.Count > 0)
                {
                    return Convert.ToInt32(return_dTable.Rows[0][0]);
                }
                else
                {
                    return -1;
                }
             }

            catch (Exception)
            {
                return -1;
            }
            finally
            {
                // Clearing the shared fields here runs on every exit path, including the early
                // returns above.
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }
        }

        /// <summary>
        /// To get callere heart beat status from db
        /// </summary>
        /// <returns></returns>
        public int DB_Get_Heart_Beat_Status(string interface_name)
        {
            DataTable return_dTable = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                // Same computation as DB_Get_Binary_Service_Time_Diff, but on the caller timestamp
                // column written by DB_Update_Heart_Beat_Status; -1 again means no row or an
                // error.
                strSQL.AppendLine(" SELECT DATEDIFF(SECOND,ISNULL(IHB_Last_Updated_At,GETDATE()),GETDATE())  ");
                strSQL.AppendLine(" FROM Interface_HeartBeat WITH (READPAST)");
                strSQL.AppendLine(" WHERE IHB_Interface_Name = @Interface_Name ");
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                oParam.Add(oDBAccessor.GetINParameter("@Interface_Name", interface_name, DbType.String));
                return_dTable = oDBAccessor.GetDataTable(strSQL.ToString(), oParam.ToArray());
                if (return_dTable != null && return_dTable.Rows.Count > 0)
                {
                    return Convert.ToInt32(return_dTable.Rows[0][0]);
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }
        }

        /// <summary>
        /// To Update Binary Service Heart Beat Status.
        /// </summary>
        /// <returns></returns>
        public bool DB_Update_Heart_Beat_EXE(string interface_name, string updatedby)
        {
            try
            {
                strSQL = new StringBuilder();
                // Upsert: the existence check and the insert or update run as one batch, so the
                // row for an interface is created on first call and only restamped afterwards.
                strSQL.AppendLine(" IF NOT EXISTS (");
                strSQL.AppendLine("		SELECT 1");
                strSQL.AppendLine("		FROM Interface_HeartBeat(READPAST)");
                strSQL.AppendLine("		WHERE IHB_Interface_Name = @Interface_Name");
                strSQL.AppendLine(" )");
                strSQL.AppendLine(" BEGIN");
                // The insert names only the executable columns; the caller timestamp is left to
                // the table, and if it is null DB_Get_Heart_Beat_Status reads it as 0 seconds
                // through ISNULL.
                strSQL.AppendLine("	INSERT INTO Interface_HeartBeat (");
                strSQL.AppendLine("		IHB_Interface_Name ");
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
                // GETDATE() is the server clock, the same clock the time-diff read compares
                // against, so client clock skew does not affect the reported seconds.
                strSQL.AppendLine("	SET IHB_Last_EXE_Updated_At = GETDATE() ");
                strSQL.AppendLine("		,IHB_Last_EXE_Updated_By = @Last_Updated_By ");
                strSQL.AppendLine("	WHERE IHB_Interface_Name = @Interface_Name ");
                strSQL.AppendLine("END ");

                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                oParam.Add(oDBAccessor.GetINParameter("@Interface_Name", interface_name, DbType.String));
                oParam.Add(oDBAccessor.GetINParameter("@Last_Updated_By", updatedby, DbType.String));
                // The result of ExecuteSQL is returned as is; an exception also gives false.
                if (oDBAccessor.ExecuteSQL(strSQL.ToString(), oParam.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {

                return false;
            }
            finally
            {
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }

        }

        /// <summary>
        /// To Update Caller Heart Beat Status.
        /// </summary>
        /// <returns></returns>
        public bool DB_Update_Heart_Beat_Status(string interface_name, string updatedby)
        {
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
                // The insert names only the caller columns; the executable timestamp is left to
                // the table, and if it is null DB_Get_Binary_Service_Time_Diff reads it as 0
                // seconds.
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
                // ROWLOCK asks SQL Server to lock just the one heartbeat row while it is
                // restamped.
                strSQL.AppendLine("	UPDATE Interface_HeartBeat WITH (ROWLOCK) ");
                strSQL.AppendLine("	SET IHB_Last_Updated_At = GETDATE() ");
                strSQL.AppendLine("		,IHB_Last_Updated_By = @Last_Updated_By ");
                strSQL.AppendLine("	WHERE IHB_Interface_Name = @Interface_Name ");
                strSQL.AppendLine("END ");

                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Unlike the executable upsert, this statement runs inside an explicit
                // transaction, committed when ExecuteSQL reports success and rolled back when it
                // reports failure.
                oDBAccessor.BeginTransaction(OnErrorAction.Commit);
                oParam = new List<IDbDataParameter>();
                oParam.Add(oDBAccessor.GetINParameter("@Interface_Name", interface_name, DbType.String));
                oParam.Add(oDBAccessor.GetINParameter("@Last_Updated_By", updatedby, DbType.String));
                if (oDBAccessor.ExecuteSQL(strSQL.ToString(), oParam.ToArray()))
                {
                    oDBAccessor.CommitTransaction(OnErrorAction.Commit, true);
                    return true;
                }
                else
                {
                    oDBAccessor.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }
        }


        /// <summary>
        /// Fetches the deals awaiting message generation for a template, product and entity list
        /// through USP_FXC_GET_Message_Generation, hands the table back through dtTable and returns
        /// true only when it has rows; exceptions propagate to the caller.
        /// </summary>
        public bool GetDealNosForFileGeneration(string otemplate_Code,
            string oentity_Ids,
            string oexportPendingFlag,
            string oproduct_Code,
            List<string> oDeal_No,
            ref DataTable dtTable)
        {
            DateTime dtStartTime;
            string D_Numbers = "";
            int _spExecutionTime = 0;
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                oParam.Add(oDBAccessor.GetINParameter("@Template_Code", otemplate_Code, DbType.String));
                oParam.Add(oDBAccessor.GetINParameter("@Product_Code", oproduct_Code, DbType.String));
                oParam.Add(oDBAccessor.GetINParameter("@Entity_Ids", oentity_Ids, DbType.String));
                oParam.Add(oDBAccessor.GetINParameter("@Export_Pending_Flag", oexportPendingFlag, DbType.String));
                // Deal numbers are joined with commas, for example 101, 102 and 103 become
                // "101,102,103"; a null or empty list sends an empty string.
                if (oDeal_No != null && oDeal_No.Count > 0)
                {
                    foreach (var get_Number in oDeal_No)
                    {
                        D_Numbers = D_Numbers + get_Number + ",";
                    }
                    D_Numbers = D_Numbers.TrimEnd(',');
                }
                else
                {
                    D_Numbers = "";
                }


                oParam.Add(oDBAccessor.GetINParameter("@DEAL_NO", D_Numbers, DbType.String));
                // The stored procedure call alone is timed and logged at debug level in whole
                // milliseconds, for example 1234.9 ms is logged as 1234.
                dtStartTime = DateTime.Now;
                dtTable = oDBAccessor.GetDataTableFromStProc("USP_FXC_GET_Message_Generation", oParam.ToArray());
                TimeSpan ts = DateTime.Now - dtStartTime;
                _spExecutionTime = (int)ts.TotalMilliseconds;
                oLogger.LogDebugMessage("SP execution time in milliseconds " + Convert.ToString(_spExecutionTime));
                // dtTable is assigned even when the method returns false, so an empty result
                // reaches the caller as an empty table rather than the one passed in.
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
            catch (Exception)
            {
                // Rethrowing with a bare throw keeps the original stack trace; the finally block
                // still clears the shared fields.
                throw;
            }
            finally
            {
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }

        }



        /// <summary>
        /// To get the UDF tag informations
        /// </summary>
        /// <returns></returns>
        public DataTable DB_GetUDFTagsInfoFromDbQuery(string udfTags)
        {
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                oParam.Add(oDBAccessor.GetINParameter("@UDF_Tags", udfTags, DbType.String));
                // Returns the procedure's table unchanged, null included; exceptions propagate.
                return oDBAccessor.GetDataTableFromStProc("USP_Interface_Get_UDFTags_Info", oParam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }
        }

        /// <summary>
        /// To get the tag informations
        /// </summary>
        /// <returns></returns>
        public DataTable DB_GetTagInfoFromDbQuery(string tags)
        {
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                oParam.Add(oDBAccessor.GetINParameter("@Tags", tags, DbType.String));
                // Same pattern as the UDF tag lookup: the tag list goes in as one string parameter
                // and the table comes back unchanged.
                return oDBAccessor.GetDataTableFromStProc("USP_Interface_Get_Tags_Info", oParam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }
        }

        /// <summary>
        /// To get the INTMAP settings
        /// </summary>
        public DataTable DB_GetINTMAPSettings(string EntityIDs, string ProductCode, string TemplateCode)
        {
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                oParam.Add(oDBAccessor.GetINParameter("@EntityIds", EntityIDs, DbType.String));
                oParam.Add(oDBAccessor.GetINParameter("@ProductCode", ProductCode, DbType.String));
                oParam.Add(oDBAccessor.GetINParameter("@Template_Code", TemplateCode, DbType.String));
                // The three filters go to the procedure as strings; the caller receives its table
                // unchanged and any exception propagates.
                return oDBAccessor.GetDataTableFromStProc("usp_Interface_GetEvent_Template_Message", oParam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }
        }

        /// <summary>
        /// To get the deal infoemation for given deal number
        /// </summary>
        /// <returns></returns>
        public Database_Transaction_Response DB_GetDealInfoFilGen(ref DataTable dtResult, int Deal_No, string Product_Code, string tags)
        {
            string _spname = string.Empty;
            try
            {
                // dtResult is reset first, so if the procedure call throws, the caller's reference
                // ends up on an empty table rather than its old one.
                dtResult = new DataTable();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();

                _spname = "USP_FXC_INTERFACE_GET_DEAL_INFO_FILGEN";
                // The numeric deal number is sent as a string parameter, and tags go in as the
                // list of columns to return.
                oParam.Add(oDBAccessor.GetINParameter("@DEAL_NO", Deal_No.ToString(), DbType.String));
                oParam.Add(oDBAccessor.GetINParameter("@COLUMN_NAMES", tags, DbType.String));


                dtResult = oDBAccessor.GetDataTableFromStProc(_spname, oParam.ToArray());


                // DB_SUCCESS needs at least one row; a null or empty table gives Db_No_Data, and
                // any exception gives DB_FAIL.
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    return Database_Transaction_Response.DB_SUCCESS;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }
        }
        /// <summary>
        /// To get the Sp data from DB
        /// </summary>
        /// <returns></returns>
        public Database_Transaction_Response DB_GetSpDataFromDb(ref DataSet ds, string spName, string deal_no)
        {
            try
            {
                DataTable dTable;
                Database_Transaction_Response i_Return_Result = Database_Transaction_Response.DB_FAIL;
                // The procedure name is passed straight to the accessor as given; the table it
                // returns is what gets added, under whatever name the accessor gives it.
                dTable = new DataTable(spName);
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                oParam.Add(oDBAccessor.GetINParameter("@Deal_No", deal_no, DbType.String));
                dTable = oDBAccessor.GetDataTableFromStProc(spName, oParam.ToArray());
                // The table is added to the caller's DataSet only when it has rows, so ds
                // accumulates one table per successful lookup; a null ds throws and ends as
                // DB_FAIL.
                if (dTable != null && dTable.Rows.Count > 0)
                {
                    i_Return_Result = Database_Transaction_Response.DB_SUCCESS;
                    ds.Tables.Add(dTable);
                }
                else
                {
                    i_Return_Result = Database_Transaction_Response.Db_No_Data;
                }
                return i_Return_Result;
            }
            catch (Exception)
            {

                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }

        }

        /// <summary>
        /// To get the Function data from the DB
        /// </summary>
        /// <returns></returns>
        public Database_Transaction_Response DB_GetFunctionDataFromDb(ref DataSet ds, string functionName, string deal_no)
        {
            try
            {
                // The function name is inserted into the SQL text, so it must pass the name check
                // first; a rejected name returns DB_FAIL before any database call.
                if (!IsSafeObjectName(functionName))
                {
                    return Database_Transaction_Response.DB_FAIL;
                }
                DataTable dTable;
                Database_Transaction_Response i_Return_Result = Database_Transaction_Response.DB_FAIL;
                dTable = new DataTable(functionName);
                strSQL = new StringBuilder();
                // The name is called as a table-valued function in the dbo schema with the deal
                // number as its one argument, for example fn_X gives SELECT * FROM
                // DBO.fn_X(@Deal_No).
                strSQL.AppendLine("SELECT * FROM DBO." + functionName + "(@Deal_No)");
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                oParam.Add(oDBAccessor.GetINParameter("@Deal_No", deal_no, DbType.String));
                dTable = oDBAccessor.GetDataTable(strSQL.ToString(), oParam.ToArray());
                // The table is named after the function so callers can find it in the DataSet by
                // that name.
                dTable.TableName = functionName;

                // The two checks together give DB_SUCCESS with rows, Db_No_Data with none, and
                // leave DB_FAIL otherwise.
                if (dTable != null && dTable.Rows.Count > 0)
                {
                    ds.Tables.Add(dTable);
                    i_Return_Result = Database_Transaction_Response.DB_SUCCESS;

                }
                if (dTable != null && dTable.Rows.Count == 0)
                {

                    i_Return_Result = Database_Transaction_Response.Db_No_Data;
                }

                return i_Return_Result;
            }
            catch (Exception)
            {

                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }

        }

        /// <summary>
        /// To get the View data from Db
        /// </summary>
        /// <returns></returns>
        public Database_Transaction_Response DB_GetViewDataFromDb(ref DataSet ds, string viewName, string deal_no)
        {
            try
            {
                // The view name is inserted into the SQL text, so it must pass the name check
                // first; a rejected name returns DB_FAIL.
                if (!IsSafeObjectName(viewName))
                {
                    return Database_Transaction_Response.DB_FAIL;
                }
                DataTable dTable;
                Database_Transaction_Response i_Return_Result = Database_Transaction_Response.DB_FAIL;
                dTable = new DataTable("viewName");
                strSQL = new StringBuilder();
                // The view must expose a DEAL_NO column; rows are filtered on it with the deal
                // number as a parameter.
                strSQL.AppendLine("SELECT * FROM " + viewName + " WHERE DEAL_NO = @Deal_No");
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                oParam.Add(oDBAccessor.GetINParameter("@Deal_No", deal_no.ToString(), DbType.String));

                dTable = oDBAccessor.GetDataTable(strSQL.ToString(), oParam.ToArray());

                if (dTable != null && dTable.Rows.Count > 0)
                {
                    i_Return_Result = Database_Transaction_Response.DB_SUCCESS;
                    // Only a table with rows is renamed after the view and added to the caller's
                    // DataSet.
                    dTable.TableName = viewName;
                    ds.Tables.Add(dTable);
                }
                else
                {
                    i_Return_Result = Database_Transaction_Response.Db_No_Data;
                }

                return i_Return_Result;
            }
            catch (Exception)
            {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }

        }

        /// <summary>
        /// To evaluate the formulae
        /// </summary>
        /// <returns></returns>
        public string DB_GetFormulaValueFromDb(string formula)
        {
            try
            {
                DataTable dtResult = new DataTable();
                string strResult = "";
                strSQL = new StringBuilder();
                // The formula text becomes part of the SQL statement, and the first column of the
                // first row comes back as its string value.
                strSQL.AppendLine("SELECT *  (" + formula + ")");
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The statement text goes through the stored-procedure call with no parameters.
                dtResult = oDBAccessor.GetDataTableFromStProc(strSQL.ToString(), null);
                // With no rows the result is an empty string; a null table or any other error
                // propagates as an exception.
                if (dtResult.Rows.Count > 0)
                {
                    strResult = dtResult.Rows[0][0].ToString();
                }
                else
                {
                    strResult = string.Empty;
                }
                return strResult;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }
        }

        /// <summary>
        /// To evaluate the formulae
        /// </summary>
        /// <returns></returns>
        public string DB_GetFormulaValueFromDb(string formula, string truncateto)
        {
            try
            {
                DataTable dtResult = new DataTable();
                string strResult = "";
                strSQL = new StringBuilder();
                // Builds and runs the same statement as the one-argument overload and returns the
                // same value.
                strSQL.AppendLine("SELECT *  (" + formula + ")");
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtResult = oDBAccessor.GetDataTableFromStProc(strSQL.ToString(), null);
                if (dtResult.Rows.Count > 0)
                {
                    strResult = dtResult.Rows[0][0].ToString();
                }
                else
                {
                    strResult = string.Empty;
                }
                return strResult;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                oParam = null;
                oDBAccessor = null;
            }
        }
        /// <summary>
        /// Records a file-generation or export event by sending the monitor record as a
        /// table-valued parameter to USP_FXC_Interface_File_Monitor inside a transaction; for a
        /// FILEGENERATED operation it also writes the new id back into the caller's record.
        /// </summary>
        internal Database_Transaction_Response DB_File_Monitor(string oOperationType, ref FXC_TELVODEX_Interface_File_Monitor oFXC_Monitor, string oProduct_Code, string oUserid)
        {
            string _spName = string.Empty;
            DataTable oDT = null;
            try
            {
                oParam = new List<IDbDataParameter>();
                // The single record is wrapped in a list so the ToDataTable extension can turn it
                // into a one-row table for the @Udt parameter.
                List<FXC_TELVODEX_Interface_File_Monitor> lstItems = new List<FXC_TELVODEX_Interface_File_Monitor>();
                oDT = new DataTable();
                lstItems.Add(oFXC_Monitor);
                oDT = lstItems.ToDataTable();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                _spName = "USP_FXC_Interface_File_Monitor";
                // Parameter order fixes the output parameter at index 3 (@Udt 0, @UserID 1,
                // @OperationType 2, @Interface_ID 3); adding or reordering parameters above it
                // changes which value is read back.
                oParam.Add(oDBAccessor.GetUdtParameter("@Udt", oDT, ParameterDirection.Input));
                oParam.Add(oDBAccessor.GetINParameter("@UserID", oUserid, DbType.String));
                oParam.Add(oDBAccessor.GetINParameter("@OperationType", oOperationType, DbType.String));
                oParam.Add(oDBAccessor.GetOUTParameter("@Interface_ID", 50, DbType.Int32));
                // The transaction starts only once all parameters are built, and it covers just
                // the procedure call.
                oDBAccessor.BeginTransaction(OnErrorAction.Commit);
                oDBAccessor.ExecuteStoredProc(_spName, oParam.ToArray());
                // Only the FILEGENERATED operation reads back the procedure's output id; for other
                // operations FIM_ID on the record is left as passed in.
                if (oOperationType == CONST_FILEGENERATED)
                {
                    oFXC_Monitor.FIM_ID = Convert.ToInt32(oParam[3].Value);
                }
                oDBAccessor.CommitTransaction(OnErrorAction.Commit, true);
                return Database_Transaction_Response.DB_SUCCESS;
            }
            catch (Exception e)
            {
                // Any failure is logged with its full exception text, rolled back, and reported as
                // DB_FAIL instead of being thrown.
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while DB_File_Monitor : " + e.ToString());
                oDBAccessor.RollBackTransaction(true);
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                oParam = null;
                strSQL = null;
                oDBAccessor = null;

            }
        }
        /// <summary>
        /// Asks the product's status procedure whether message generation already has a result for
        /// the given deal, template, entity, product and event, returning true when any row comes
        /// back.
        /// </summary>
        internal bool DB_Get_Message_Status(int deal_no, int template_id, int entity_id, int productid, int eventid, string oProduct_Code)
        {
            DataTable dtResult;
            string _spName = string.Empty;
            try
            {
                strSQL = new StringBuilder();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                dtResult = new DataTable();
                dtResult.TableName = "MyTable";
                // The product code is matched after uppercasing, so fxc and FXC choose the same
                // procedure; a null code throws and is caught, and the method returns false.
                switch (oProduct_Code.ToUpper())
                {
                    case "DCD":
                        _spName = "USP_DCD_Get_Message_Generation_Status";
                        break;
                    case "FXO":
                        _spName = "USP_FXO_Get_Message_Generation_Status";
                        break;
                    case "FXB":
                        _spName = "USP_FXB_Get_Message_Generation_Status";
                        break;
                    // IFXC shares the FXC procedure and its five parameters; the other products
                    // call their own procedure with no parameters.
                    case "IFXC":
                        _spName = "USP_FXC_Get_Message_Generation_Status";
                        oParam.Add(oDBAccessor.GetINParameter("@Deal_No", deal_no.ToString(), DbType.String));
                        oParam.Add(oDBAccessor.GetINParameter("@TemplateID", template_id.ToString(), DbType.String));
                        oParam.Add(oDBAccessor.GetINParameter("@EntityID", entity_id.ToString(), DbType.String));
                        oParam.Add(oDBAccessor.GetINParameter("@ProductID", productid.ToString(), DbType.String));
                        oParam.Add(oDBAccessor.GetINParameter("@EventID", eventid.ToString(), DbType.String));
                        break;
                    case "FXC":
                        _spName = "USP_FXC_Get_Message_Generation_Status";
                        oParam.Add(oDBAccessor.GetINParameter("@Deal_No", deal_no.ToString(), DbType.String));
                        oParam.Add(oDBAccessor.GetINParameter("@TemplateID", template_id.ToString(), DbType.String));
                        oParam.Add(oDBAccessor.GetINParameter("@EntityID", entity_id.ToString(), DbType.String));
                        oParam.Add(oDBAccessor.GetINParameter("@ProductID", productid.ToString(), DbType.String));
                        oParam.Add(oDBAccessor.GetINParameter("@EventID", eventid.ToString(), DbType.String));
                        break;
                    case "FXA":
                        _spName = "USP_FXA_Get_Message_Generation_Status";
                        break;
                }
                // A product code outside the listed cases leaves the procedure name empty when
                // this call is made.
                dtResult = oDBAccessor.GetDataTableFromStProc(_spName, oParam.ToArray());

                // Any returned row counts as an existing status, whatever its content.
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, e.ToString());
                oDBAccessor.RollBackTransaction(true);
                return false;
            }

        }

        /// <summary>
        /// Runs USP_INTERFACE_EXTERNAL_VALIDATION for the deal, template, entity, product and event
        /// and returns true only when the procedure returns no rows.
        /// </summary>
        internal bool DB_Exteneral_Validation(int deal_no, int template_id, int entity_id, int product_id, int event_id)
        {
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                DataTable dtTable = new DataTable();
                dtTable.TableName = "MyTable";
                oParam.Add(oDBAccessor.GetINParameter("@Deal_No", deal_no.ToString(), DbType.String));
                oParam.Add(oDBAccessor.GetINParameter("@TemplateID", template_id.ToString(), DbType.String));
                oParam.Add(oDBAccessor.GetINParameter("@EntityID", entity_id.ToString(), DbType.String));
                oParam.Add(oDBAccessor.GetINParameter("@ProductID", product_id.ToString(), DbType.String));
                oParam.Add(oDBAccessor.GetINParameter("@EventID", event_id.ToString(), DbType.String));
                dtTable = oDBAccessor.GetDataTableFromStProc("USP_INTERFACE_EXTERNAL_VALIDATION", oParam.ToArray());
                if (dtTable != null && dtTable.Rows.Count == 0)
                {
                    return true;
                }
                else if (dtTable != null && dtTable.Rows.Count > 0)
                {
                    // Each returned row counts as a validation message: its first column is logged
                    // at info level when non-empty, and the method then returns false.
                    foreach (DataRow DbRow in dtTable.Rows)
                    {
                        if (Convert.ToString(DbRow[0].ToString()) != "")
                        {
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, DbRow[0].ToString());
                        }
                    }
                }


                // A null table also ends here, so it counts as a failed validation.
                return false;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, ex.ToString());
                oDBAccessor.RollBackTransaction(true);                
                return false;
            }
        }
    }



}
