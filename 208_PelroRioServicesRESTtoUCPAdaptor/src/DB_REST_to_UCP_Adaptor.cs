/*
 * Wraps the table-valued functions and stored procedures in the common database that the
 * REST-to-UCP adaptor reads and writes: deal data, tag metadata, API mappings, staging rows and
 * quote/ticket lookups. Every method takes a fresh accessor from PELRORIO_DB_FACTORY for
 * DBN.CommonDBName and builds its IDbDataParameter list. It then returns a DataTable or reads an
 * OUT parameter after ExecuteStoredProc. The class keeps no state between calls apart from the
 * logger given to the constructor, so its methods need no call order. Failures are handled in four
 * ways. DB_GetDealInfoFilGen logs and returns DB_FAIL, and DB_GetFunctionDataFromDb wraps the
 * error in a new exception. The tag and pending-cancel methods rethrow unchanged. The rest log and
 * throw a new exception that carries only the original message.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;


namespace PelroRio.Services.REST_to_UCP_Adaptor
{
    /// <summary>
    /// Holds no connection or cache. Each method opens its own accessor, so the methods are
    /// independent of one another.
    /// </summary>
    class DB_REST_to_UCP_Adaptor
    {
        /// <summary>
        /// Written to by the catch blocks of the methods that log before throwing or returning
        /// DB_FAIL. The constructor does not check it for null.
        /// </summary>
        private Logger oLogger;
        public DB_REST_to_UCP_Adaptor(Logger I_Logger)
        {
            this.oLogger = I_Logger;
        }

        /// <summary>
        /// Runs a SQL table-valued function called by name and adds its rows to ds only when there
        /// is at least one row. Returns DB_SUCCESS, Db_No_Data, or DB_FAIL when the
        /// result table is null.
        /// </summary>
        internal Database_Transaction_Response DB_GetFunctionDataFromDb(ref DataSet ds, String functionName, String deal_no, String Type)
        {
            IFINIQDBAccess iDB = null;
            List<IDbDataParameter> parameters = null;
            // The table is built here and again before the query runs, but the accessor's
            // GetDataTable call replaces it, so only that result reaches the caller.
            DataTable dt = new DataTable(functionName);
            Database_Transaction_Response loReturn;
            StringBuilder sbQuery = null;
            try
            {
                loReturn = Database_Transaction_Response.DB_FAIL;
                dt = new DataTable(functionName);
                sbQuery = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                iDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Puts the name inside brackets and doubles any closing bracket in it, so the
                // whole value is read as one identifier. For example, fn]x becomes [fn]]x]. Only
                // the function name is spliced into the SQL text; deal_no and Type go in as
                // parameters.
                string safeFunctionName = "[" + (functionName ?? string.Empty).Replace("]", "]]") + "]";

                // A null or empty Type selects the one-argument call. The target function must
                // then take only @Deal_No, and otherwise it must take both arguments in this
                // order.
                if (string.IsNullOrEmpty(Type))
                {
                    sbQuery.AppendLine("SELECT * FROM DBO." + safeFunctionName + "(@Deal_No)");
                    parameters.Add(iDB.GetINParameter("@Deal_No", deal_no, DbType.String));
                }
                else
                {
                    sbQuery.AppendLine("SELECT * FROM DBO." + safeFunctionName + "(@Deal_No,@Type)");
                    parameters.Add(iDB.GetINParameter("@Deal_No", deal_no, DbType.String));
                    parameters.Add(iDB.GetINParameter("@Type", Type, DbType.String));
                }

                dt = iDB.GetDataTable(sbQuery.ToString(), parameters.ToArray());
                dt.TableName = functionName;
                // Rows are added to the caller's DataSet only here. The table carries functionName
                // as its TableName, so a later call with the same name on the same DataSet is
                // rejected by DataTableCollection.Add.
                if (dt != null && dt.Rows.Count > 0)
                {
                    ds.Tables.Add(dt);
                    loReturn = Database_Transaction_Response.DB_SUCCESS;
                }

                // With zero rows the DataSet is left untouched, and the caller gets Db_No_Data
                // instead of the DB_FAIL set at the start.
                if (dt != null && dt.Rows.Count == 0)
                {
                    loReturn = Database_Transaction_Response.Db_No_Data;
                }

                return loReturn;
            }
            catch (Exception ex)
            {

                // Any failure, including a database error, is rethrown with the function name and
                // deal number prepended. The full exception text is appended, so the original
                // stack trace appears in the message.
                throw new Exception("Error while evaluation of sql object: " + functionName + " for deal no: " + deal_no + ":" + ex);

            }
            finally
            {
                sbQuery = null;
                parameters = null;
                iDB = null;
            }
        }

        /// <summary>
        /// Runs one of two FILGEN procedures and fills dtResult with its rows. It returns
        /// DB_SUCCESS for at least one row, Db_No_Data for none, and DB_FAIL after logging any
        /// exception instead of throwing.
        /// </summary>
        internal Database_Transaction_Response DB_GetDealInfoFilGen(ref DataTable dtResult,
        String Deal_No, String Product_Code, String tags, String oInterfaceType, bool Config_UseProductWiseStoredProcedure, string InterfaceDealType)
        {
            string spName = string.Empty;
            IFINIQDBAccess oIDB = null;
            List<IDbDataParameter> parameters = null;
            try
            {
                // Because dtResult is assigned first, a caller that gets DB_FAIL from an error
                // before the procedure call still holds an empty table rather than null.
                dtResult = new DataTable();

                oIDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<IDbDataParameter>();

                // The per-product name is built from Product_Code trimmed and upper-cased. For
                // example, " eqn " gives USP_EQN_INTERFACE_GET_DEAL_INFO_FILGEN. That procedure
                // must exist for every product used with this setting. Product_Code must also be
                // non-null here, or ToUpper throws and the call returns DB_FAIL.
                if (Config_UseProductWiseStoredProcedure)
                {
                    spName = "USP_" + Product_Code.ToUpper().Trim() + "_INTERFACE_GET_DEAL_INFO_FILGEN";
                }
                else
                {
                    spName = "USP_INTERFACE_GET_STP_DEAL_INFO_FILGEN";
                }

                // tags is passed through as @COLUMN_NAMES, so the procedure receives the column
                // list chosen by the caller.
                parameters.Add(oIDB.GetINParameter("@DEAL_NO", Deal_No.ToString(), System.Data.DbType.String));
                parameters.Add(oIDB.GetINParameter("@COLUMN_NAMES", tags, System.Data.DbType.String));
                parameters.Add(oIDB.GetINParameter("@InterfaceType", oInterfaceType, System.Data.DbType.String));
                // The procedure gets the names of other databases as parameters, taken from the
                // shared PELRORIO_DBN settings.
                parameters.Add(oIDB.GetINParameter("@DCD_DBNAME", PELRORIO_DBN.Instance().DCDDBName, System.Data.DbType.String));
                parameters.Add(oIDB.GetINParameter("@DEFINATION_DBNAME", PELRORIO_DBN.Instance().DefinitionDBName, System.Data.DbType.String));
                parameters.Add(oIDB.GetINParameter("@PelroRioCommon_DBNAME", PELRORIO_DBN.Instance().CommonDBName, System.Data.DbType.String));
                parameters.Add(oIDB.GetINParameter("@Customer_DBNAME", PELRORIO_DBN.Instance().CustomerDbName, System.Data.DbType.String));
                parameters.Add(oIDB.GetINParameter("@Rates_DBNAME", PELRORIO_DBN.Instance().RatesDBName, System.Data.DbType.String));
                parameters.Add(oIDB.GetINParameter("@Product_Code", Product_Code, System.Data.DbType.String));
                parameters.Add(oIDB.GetINParameter("InterfaceDealType", InterfaceDealType, System.Data.DbType.String));


                dtResult = oIDB.GetDataTableFromStProc(spName, parameters.ToArray());
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    return Database_Transaction_Response.DB_SUCCESS;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }

            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, " Error while executing sp : " + ex.ToString());
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                parameters = null;
                oIDB = null;
            }
        }

        /// <summary>
        /// Returns the procedure's table for the given tag list. Exceptions pass up unchanged with
        /// no logging.
        /// </summary>
        internal DataTable DB_GetTagInfoFromDbQuery(string tags)
        {
            IFINIQDBAccess oAccessor = null;
            List<System.Data.IDbDataParameter> parameters = null;
            try
            {
                oAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                parameters = new List<System.Data.IDbDataParameter>();
                parameters.Add(oAccessor.GetINParameter("@Tags", tags, System.Data.DbType.String));
                return oAccessor.GetDataTableFromStProc("USP_Interface_Get_Tags_Info", parameters.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                parameters = null;
                oAccessor = null;
            }
        }

        /// <summary>
        /// Same pattern as DB_GetTagInfoFromDbQuery, but passes the UDF tag list to the UDF tag
        /// procedure.
        /// </summary>
        internal DataTable DB_GetUDFTagsInfoFromDbQuery(string udfTags)
        {
            IFINIQDBAccess oAccessor = null;
            List<System.Data.IDbDataParameter> parameters = null;
            try
            {
                oAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                parameters = new List<System.Data.IDbDataParameter>();
                parameters.Add(oAccessor.GetINParameter("@UDF_Tags", udfTags, System.Data.DbType.String));
                return oAccessor.GetDataTableFromStProc("USP_Interface_Get_UDFTags_Info", parameters.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                parameters = null;
                oAccessor = null;
            }
        }

        internal string DB_UpdatePendingOrderCancel(string TicketID)
        {
            IFINIQDBAccess oAccessor = null;
            List<System.Data.IDbDataParameter> parameters = null;
            try
            {


                oAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                parameters = new List<System.Data.IDbDataParameter>();

                parameters.Add(oAccessor.GetINParameter("@TicketID", TicketID, System.Data.DbType.String));
                // The OUT parameter is added second, and the result is later read as
                // parameters[1]. Inserting a parameter before it would shift that index.
                parameters.Add(oAccessor.GetOUTParameter("@SuccessYN", 500, System.Data.DbType.String));
                string SPName = "usp_Update_Pending_Order_Cancel";

                if (oAccessor.ExecuteStoredProc(SPName, parameters.ToArray()))
                {
                    return parameters[1].Value.ToString();
                }
                else
                {
                    return "N";
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                parameters = null;
                oAccessor = null;
            }
        }

        /// <summary>
        /// Returns the ER_quoterequestid column of the first row that the procedure gives for the
        /// ticket, logged at debug level. It returns an empty string when there are no rows. Extra
        /// rows are ignored.
        /// </summary>
        internal string DB_FetchRFQIDFromTicketID(string TicketID)
        {
            DataTable dtResult;
            IFINIQDBAccess oAccessor = null;
            try
            {
                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtResult = oAccessor.GetDataTableFromStProc("USP_FetchRFQIDFromNoteDealID_SOLAR", new IDbDataParameter[] { oAccessor.GetINParameter("@DealID", TicketID.ToString(), DbType.String) });
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    oLogger.LogDebugMessage("RFQid -> " + dtResult.Rows[0]["ER_quoterequestid"].ToString());
                    return dtResult.Rows[0]["ER_quoterequestid"].ToString();
                }
                else
                    return string.Empty;
            }
            catch (Exception ex)
            {
                // Logs the inner exception when there is one, then throws a new exception with
                // only the outer message. Callers therefore lose the original type and stack
                // trace.
                oLogger.LogErrorMessage("Error in function 'DB_FetchRFQIdFromDocRequestId' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                dtResult = null;
                oAccessor = null;
            }
        }

        internal string DB_GetUserIDFromAPICompIDMap(string OnbehalfOf, string EntityID)
        {
            IFINIQDBAccess oAccessor = null;
            try
            {
                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[3];
                parameters[0] = oAccessor.GetINParameter("@OnbehalfOf", OnbehalfOf.ToString(), DbType.String);
                parameters[1] = oAccessor.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                parameters[2] = oAccessor.GetOUTParameter("@UserID", 500, DbType.String);
                // The common database name joined with ".." makes a SQL Server name with an empty
                // schema. The procedure is then resolved in that database under the default
                // schema, whatever database the connection starts in.
                if (oAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_SOLAR_GetUserIDFromAPICompIDMap", parameters))
                {
                    return parameters[2].Value.ToString();
                }
                else
                {
                    return String.Empty;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUserIDFromAPICompIDMap' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oAccessor = null;
            }
        }

        internal string DB_CheckIfRFQIsResponded(string QuoteID, string Source)
        {
            IFINIQDBAccess oAccessor = null;
            IDbDataParameter[] parameters = null;
            try
            {
                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[3];
                parameters[0] = oAccessor.GetINParameter("@QuoteID", QuoteID.ToString(), DbType.String);
                parameters[1] = oAccessor.GetINParameter("@Source", Source, DbType.String);
                parameters[2] = oAccessor.GetOUTParameter("@ReturnVal", 500, DbType.String);
                oAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_SOLAR_RESTAPI_CheckIfRFQIsResponded", parameters);
                return parameters[2].Value.ToString();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_CheckIfRFQIsResponded' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                parameters = null;
                oAccessor = null;
            }
        }

        internal bool DB_UpdateEPDetailsOnResponse(string QuoteID, string Source)
        {
            IFINIQDBAccess oAccessor = null;
            IDbDataParameter[] parameters = null;
            try
            {
                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[2];
                parameters[0] = oAccessor.GetINParameter("@Rfqid", QuoteID.ToString(), DbType.String);
                parameters[1] = oAccessor.GetINParameter("@source", Source.ToString(), DbType.String);
                return oAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Update_FlagStaus_SellSide", parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UpdateEPDetailsOnResponse' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                parameters = null;
                oAccessor = null;
            }
        }

        /// <summary>
        /// Returns the procedure's table of fields for the given quote ID, or throws after logging.
        /// </summary>
        internal DataTable DB_GetFieldsForTicketRequestFromRFQID(string QuoteId)
        {
            IFINIQDBAccess oAccessor = null;
            IDbDataParameter[] parameters = null;
            try
            {
                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[1];
                parameters[0] = oAccessor.GetINParameter("@QuoteId", QuoteId.ToString(), DbType.String);
                return oAccessor.GetDataTableFromStProc("USP_SOLAR_GetFieldsForTicketRequestFromRFQID", parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetFieldsForTicketRequestFromRFQID' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                parameters = null;
                oAccessor = null;
            }
        }

        internal string DB_ValidateQuoteIDWithOBOClientName(string QuoteID)
        {
            IFINIQDBAccess oAccessor = null;
            IDbDataParameter[] parameters = null;
            try
            {
                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[2];
                parameters[0] = oAccessor.GetINParameter("@QuoteID", QuoteID.ToString(), DbType.String);
                parameters[1] = oAccessor.GetOUTParameter("@OBOClientName", 500, DbType.String);
                if (oAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_SOLAR_RESTAPI_ValidateQuoteIDWithOBOClientName", parameters))
                {
                    return parameters[1].Value.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ValidateQuoteIDWithOBOClientName' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                parameters = null;
                oAccessor = null;
            }
        }
        /// <summary>
        /// Returns the procedure's table for an event code and app UID. Unlike most methods here,
        /// it neither checks nor nulls the accessor.
        /// </summary>
        internal DataTable DB_Get_API_ProductIdentification_Data(string EventCode, string App_UID)
        {
            try
            {
                System.Data.IDbDataParameter[] parameters;
                IFINIQDBAccess oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[2];
                parameters[0] = oAccessor.GetINParameter("@EventCode", EventCode, System.Data.DbType.String);
                parameters[1] = oAccessor.GetINParameter("@App_UID", App_UID, System.Data.DbType.String);
                return oAccessor.GetDataTableFromStProc("usp_Get_API_ProductIdentification_Data", parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_API_ProductIdentification_Data' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }

        internal DataTable DB_fetch_API_Mappings(string productName, string MessageDirection, string MessageType, string PP_Code)
        {
            try
            {
                System.Data.IDbDataParameter[] parameters;
                IFINIQDBAccess oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[4];
                parameters[0] = oAccessor.GetINParameter("@productName", productName, System.Data.DbType.String);
                parameters[1] = oAccessor.GetINParameter("@Message_Type", MessageType, System.Data.DbType.String);
                parameters[2] = oAccessor.GetINParameter("@Message_Direction", MessageDirection, System.Data.DbType.String);
                parameters[3] = oAccessor.GetINParameter("@Price_Provider", PP_Code, System.Data.DbType.String);
                return oAccessor.GetDataTableFromStProc("usp_fetch_API_Mappings", parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_fetch_API_Mappings' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }

        internal string DB_Insert_Into_API_Staging(string externalJSONreqbody, string EventCode, string App_UID, string TempalteCode, string LoginID, string UCPTemplateCode = "", string PP_Code = "", string RFQID = "", string Direction = "")
        {
            try
            {
                System.Data.IDbDataParameter[] parameters;
                IFINIQDBAccess oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[10];
                parameters[0] = oAccessor.GetINParameter("@externalJSONreqbody", externalJSONreqbody, System.Data.DbType.String);
                parameters[1] = oAccessor.GetINParameter("@EventCode", EventCode, System.Data.DbType.String);
                parameters[2] = oAccessor.GetINParameter("@App_UID", App_UID, System.Data.DbType.String);
                parameters[3] = oAccessor.GetINParameter("@TempalteCode", TempalteCode, System.Data.DbType.String);
                parameters[4] = oAccessor.GetINParameter("@LoginID", LoginID, System.Data.DbType.String);
                parameters[5] = oAccessor.GetINParameter("@UCPTemplateCode", UCPTemplateCode, System.Data.DbType.String);
                parameters[6] = oAccessor.GetINParameter("@PP_Code", PP_Code, System.Data.DbType.String);
                parameters[7] = oAccessor.GetINParameter("@RFQID", RFQID, System.Data.DbType.String);
                parameters[8] = oAccessor.GetINParameter("@Direction", Direction, System.Data.DbType.String);
                // The OUT parameter sits at index 9, after the nine inputs. The success branch
                // reads it by that index.
                parameters[9] = oAccessor.GetOUTParameter("@StagingID", 500, System.Data.DbType.String);
                if (oAccessor.ExecuteStoredProc("USP_StageRequest_SolarAPI", parameters))
                {
                    return parameters[9].Value.ToString();
                }
                else
                {
                    return String.Empty;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Insert_Into_API_Staging' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }

        internal bool DB_Update_Into_API_Staging(string ID, string RFQID, string LoginID, string PP_Code, string UCPTemplateCode = "")
        {
            try
            {
                System.Data.IDbDataParameter[] parameters;
                IFINIQDBAccess oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[6];
                parameters[0] = oAccessor.GetINParameter("@ID", ID, System.Data.DbType.String);
                parameters[1] = oAccessor.GetINParameter("@RFQID", RFQID, System.Data.DbType.String);
                parameters[2] = oAccessor.GetINParameter("@LoginID", LoginID, System.Data.DbType.String);
                parameters[3] = oAccessor.GetINParameter("@PP_Code", PP_Code, System.Data.DbType.String);
                parameters[4] = oAccessor.GetINParameter("@UCPTemplateCode", UCPTemplateCode, System.Data.DbType.String);
                parameters[5] = oAccessor.GetOUTParameter("@ReturnVal", 500, System.Data.DbType.String);
                if (oAccessor.ExecuteStoredProc("USP_Update_StageRequest_SolarAPI", parameters) && parameters[5].Value.ToString() == "TRUE")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Update_Into_API_Staging' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }

        internal string DB_FetchTicketIDFromRFQID(string QuoteID)
        {
            try
            {
                IFINIQDBAccess oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = oAccessor.GetINParameter("@QuoteID", QuoteID.ToString(), DbType.String);
                parameters[1] = oAccessor.GetOUTParameter("@ReturnVal", 500, DbType.String);
                oAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_SOLAR_RESTAPI_FetchTicketIDFromRFQID", parameters);
                return parameters[1].Value.ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_FetchTicketIDFromRFQID' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }
    }
}
