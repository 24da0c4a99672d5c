/*
 * Reads and writes entity system-state rows, the audit log of those rows, per-entity trade dates
 * and rollover times, timezone and rateset lists, and a service lock row, through IFINIQDBAccess
 * accessors from PELRORIO_DB_FACTORY. Table names are prefixed with a database name from
 * PELRORIO_DBN, and table hints come from DB_Com_Methods.WNLC or WRLC. Reads return DataTables,
 * while writes return the bool from ExecuteSQL or ExecuteStoredProc. Most methods share the SQL
 * builder and the oConn accessor fields: each rebuilds SQL, creates an accessor only when oConn is
 * null, and many set both back to null in finally, so the next call starts with a fresh accessor.
 * Most failures reach callers as a FaultException that carries only the base exception's message.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Util;
using System.Net;
using System.Data.SqlClient;

namespace PelroRio.Services.DB_Provider.EntitySystemState
{
    /// <summary>
    /// Holds no per-request data apart from the shared fields below, so one instance's methods run
    /// one at a time against the same SQL builder and accessor.
    /// </summary>
    internal class DB_EntitySystemState
    {
        #region Member Variables

        /// <summary>
        /// Command text builder shared by most methods; each method replaces it with a new builder
        /// before use, and many set it to null in finally.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Extra statement text for the trade-date rollover transaction; it is run only when it
        /// holds text and the home entity matches the entity being rolled.
        /// </summary>
        StringBuilder SQLFx;
        /// <summary>
        /// Audit insert text for the trade-date rollover, filled from get_AuditTrail_SQL and run
        /// after the main update in the same transaction.
        /// </summary>
        StringBuilder SQLAudit;
        /// <summary>
        /// Accessor for the common database, created lazily by the methods that check for null and
        /// cleared in finally by most of them.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Accessor for the DCD database, used only to check whether Fx_Trade_Date exists before
        /// appending the FX trade-date update.
        /// </summary>
        IFINIQDBAccess DCDCon = null;

        #endregion

        #region "Entity_System_State"

        /// <summary>
        /// Returns the state rows of one entity and one system object, joined to the entity's name;
        /// with checkKeyField true the rows are further narrowed to one key field and key value.
        /// </summary>
        internal DataTable DB_GetESSInfo(PelroRio.DataContracts.EntitySystemState.EntitySystemStateData ESSData, PelroRio.DataContracts.EntitySystemState.Configs config, bool checkKeyField)
        {
            try
            {
                SQL = new StringBuilder();
                // Reuses an accessor left in the field by an earlier call that did not clear it;
                // otherwise opens one on the common database.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] objParams = new IDbDataParameter[6];
                objParams[0] = new SqlParameter("@EntityID", ESSData.Entity_Id);
                objParams[1] = new SqlParameter("@SystemObject", ESSData.System_Object);
                objParams[2] = new SqlParameter("@KeyField", ESSData.Key_Field);
                objParams[3] = new SqlParameter("@KeyValue", ESSData.Key_Value);

                SQL.AppendLine("SELECT EM.entity_name, ENTSYS.Entity_Id,System_Object,Key_Field,Key_Value,Current_Value,Prev_Value,Action_Type,Action_Prompt,Updated_At,Updated_By,Reason,ENTSYS.Misc1,ENTSYS.misc2,ENTSYS.Misc3 ");
                // The FROM clause starts on a new line because AppendLine ends the keyword line
                // before the database name is appended.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_System_State ENTSYS ").Append(DB_Com_Methods.WNLC());
                // A left outer join keeps state rows whose entity has no Entity_Master row;
                // entity_name is then null in the result.
                SQL.AppendLine(" LEFT OUTER JOIN").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Entity_Master EM ").Append(DB_Com_Methods.WNLC()).Append(" on EM.entity_id = ENTSYS.Entity_Id  ");
                SQL.AppendLine(" WHERE ENTSYS.Entity_Id = @EntityID");
                SQL.AppendLine(" AND System_Object = @SystemObject");
                // When checkKeyField is false the query covers every key field and value of the
                // entity and system object.
                if (checkKeyField)
                {
                    SQL.AppendLine(" AND Key_Field = @KeyField");
                    SQL.AppendLine(" AND Key_Value = @KeyValue");
                }
                return oConn.GetDataTable(SQL.ToString(), objParams);
            }
            catch (Exception exp)
            {
                // Only the innermost exception's message reaches the service caller; its type and
                // stack are not passed on.
                throw new FaultException(exp.GetBaseException().Message);
            }
            finally
            {
                // Clearing the fields makes the next call open a new accessor and builder.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Same query as DB_GetESSInfo, but Entity_Id holds a comma-separated list of IDs and the
        /// result covers all of them.
        /// </summary>
        internal DataTable DB_GetESSInfo_Batch(PelroRio.DataContracts.EntitySystemState.EntitySystemStateData ESSData, PelroRio.DataContracts.EntitySystemState.Configs config, bool checkKeyField)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] objParams = new IDbDataParameter[6];
                objParams[0] = new SqlParameter("@EntityID", ESSData.Entity_Id);
                objParams[1] = new SqlParameter("@SystemObject", ESSData.System_Object);
                objParams[2] = new SqlParameter("@KeyField", ESSData.Key_Field);
                objParams[3] = new SqlParameter("@KeyValue", ESSData.Key_Value);

                // Each ID is trimmed and passed through Convert.ToInt64, so " 12, 7" becomes "12"
                // and "7"; a blank or non-numeric entry throws, and that surfaces as a
                // FaultException.
                string[] entityIds = ESSData.Entity_Id.Split(',');
                for (int intCount = 0; intCount < entityIds.Length; intCount++)
                    entityIds[intCount] = Convert.ToInt64(entityIds[intCount].Trim()).ToString();

                SQL.AppendLine("SELECT EM.entity_name,ENTSYS.Entity_Id,System_Object,Key_Field,Key_Value,Current_Value,Prev_Value,Action_Type,Action_Prompt,Updated_At,Updated_By,Reason,ENTSYS.Misc1,ENTSYS.misc2,ENTSYS.Misc3 ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_System_State ENTSYS").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" LEFT OUTER JOIN").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Entity_Master EM ").Append(DB_Com_Methods.WNLC()).Append(" on EM.entity_id = ENTSYS.Entity_Id  ");
                // The IN list is built from the normalised numbers, so with "12, 7" the filter
                // reads Entity_Id in(12,7); the other filters still use parameters.
                SQL.AppendLine(" WHERE ENTSYS.Entity_Id in(" + string.Join(",", entityIds) + ")");
                SQL.AppendLine(" AND System_Object = @SystemObject");
                if (checkKeyField)
                {
                    SQL.AppendLine(" AND Key_Field = @KeyField");
                    SQL.AppendLine(" AND Key_Value = @KeyValue");
                }
                return oConn.GetDataTable(SQL.ToString(), objParams);
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// To insert and update the Entity system state from Services
        /// </summary>
        internal bool DB_InsertUpdateESS(PelroRio.DataContracts.EntitySystemState.EntitySystemStateData ESSReq, PelroRio.DataContracts.EntitySystemState.Configs config)
        {
            // This local accessor hides the oConn field, so the insert or update neither uses nor
            // clears the shared accessor.
            IFINIQDBAccess oConn = null;
            if (oConn == null)
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                IDbDataParameter[] objParams = new IDbDataParameter[19];
                objParams[0] = new SqlParameter("@EntityID", ESSReq.Entity_Id);
                objParams[1] = new SqlParameter("@SystemObject", ESSReq.System_Object);
                objParams[2] = new SqlParameter("@KeyField", ESSReq.Key_Field);
                objParams[3] = new SqlParameter("@KeyValue", ESSReq.Key_Value);
                objParams[4] = new SqlParameter("@RateSetID", ESSReq.RatesetID);
                objParams[5] = new SqlParameter("@CurrentValue", ESSReq.Current_Value);
                objParams[6] = new SqlParameter("@PreviousValue", ESSReq.Prev_Value);
                objParams[7] = new SqlParameter("@ActionType", ESSReq.Action_Type);
                objParams[8] = new SqlParameter("@ActionPrompt", ESSReq.Action_Prompt);
                objParams[9] = new SqlParameter("@Reason", ESSReq.Reason);
                objParams[10] = new SqlParameter("@Updated_By", ESSReq.updated_By);
                objParams[11] = new SqlParameter("@Misc1", ESSReq.Misc1);
                objParams[12] = new SqlParameter("@Misc2", ESSReq.Misc2);
                objParams[13] = new SqlParameter("@Misc3", ESSReq.Misc3);
                objParams[14] = new SqlParameter("@System_State_Manual_YN", ESSReq.System_State_Manual_YN);
                objParams[15] = new SqlParameter("@FXProductCode", ESSReq.FXProductCode);
                objParams[16] = new SqlParameter("@ProductCode", ESSReq.Product_Name);
                // Only the first letter of the backward-compatibility setting is sent,
                // upper-cased, so "yes" becomes "Y"; an empty string throws here before the stored
                // procedure is called.
                objParams[17] = new SqlParameter("@config", config.strEnableBackwardCompatiblityForENTSYS.Substring(0, 1).ToUpper());
                objParams[18] = new SqlParameter("@ManualPriority", ESSReq.ManualPriority);

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The stored procedure decides whether to insert or update; the method returns
                // whatever bool the accessor reports for that call.
                return oConn.ExecuteStoredProc("USP_InsertUpdateEntitySystemState", objParams);
            }
            catch (Exception exc)
            {
                // Rolls back on the same accessor before rethrowing the original exception
                // unchanged, not wrapped in a FaultException.
                oConn.RollBackTransaction(true);
                throw exc;
            }
            finally
            {
                oConn = null;
            }

        }

        /// <summary>
        /// Applies one state request to several entities by calling the insert-or-update stored
        /// procedure once for each ID in the comma-separated Entity_Id.
        /// </summary>
        internal bool DB_InsertUpdateESS_Batch(PelroRio.DataContracts.EntitySystemState.EntitySystemStateData ESSReq, PelroRio.DataContracts.EntitySystemState.Configs config)
        {
            bool bResult = false;
            try
            {
                // An empty Entity_Id still yields one empty entry, and Convert.ToInt32 on that
                // entry throws before any call is made.
                string[] GetEntityId = (ESSReq.Entity_Id).Split(',');

                IDbDataParameter[] objParams = new IDbDataParameter[16];
                for (int intCount = 0; intCount < GetEntityId.Length; intCount++)
                {
                    // Each ID must parse as a 32-bit integer; the other fourteen parameters are
                    // rebuilt unchanged for every ID.
                    objParams[0] = new SqlParameter("@EntityID", Convert.ToInt32(GetEntityId[intCount]));
                    objParams[1] = new SqlParameter("@SystemObject", ESSReq.System_Object);
                    objParams[2] = new SqlParameter("@KeyField", ESSReq.Key_Field);
                    objParams[3] = new SqlParameter("@KeyValue", ESSReq.Key_Value);
                    objParams[4] = new SqlParameter("@RateSetID", ESSReq.RatesetID);
                    objParams[5] = new SqlParameter("@CurrentValue", ESSReq.Current_Value);
                    objParams[6] = new SqlParameter("@PreviousValue", ESSReq.Prev_Value);
                    objParams[7] = new SqlParameter("@ActionType", ESSReq.Action_Type);
                    objParams[8] = new SqlParameter("@ActionPrompt", ESSReq.Action_Prompt);
                    objParams[9] = new SqlParameter("@Reason", ESSReq.Reason);
                    objParams[10] = new SqlParameter("@Updated_By", ESSReq.updated_By);
                    objParams[11] = new SqlParameter("@Misc1", ESSReq.Misc1);
                    objParams[12] = new SqlParameter("@Misc2", ESSReq.Misc2);
                    objParams[13] = new SqlParameter("@Misc3", ESSReq.Misc3);
                    objParams[14] = new SqlParameter("@System_State_Manual_YN", ESSReq.System_State_Manual_YN);

                    // The accessor is opened on the first pass and reused for the remaining IDs.
                    if (oConn == null)
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    bResult = oConn.ExecuteStoredProc("USP_InsertUpdateEntitySystemState", objParams);
                }
                // Only the result of the last stored-procedure call decides the return value; for
                // "3,4" the method returns what the call for entity 4 returned.
                if (bResult == true) return true; else return false;
            }
            catch (Exception exc)
            {
                // The rollback runs on the shared accessor, and the error is passed on as a
                // FaultException with the base message.
                oConn.RollBackTransaction(true);
                throw new FaultException(exc.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists the audit log of one entity's state changes made on one calendar day, with the
        /// rateset and product names added.
        /// </summary>
        internal DataTable DB_EntitySystemStateReportData(long EntityID, DateTime FromDate)
        {
            SQL = new StringBuilder();
            if (oConn == null)
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objParams = new IDbDataParameter[2];
            objParams[0] = new SqlParameter("@EntityID", EntityID);
            objParams[1] = new SqlParameter("@FromDate", FromDate.Date);
            SQL.AppendLine("SELECT Entity_ID,System_Object,Key_Field ,Key_Value ,");
            SQL.AppendLine(" Current_Value ,Prev_Value ,Sequence_id AS [RecordId],");
            // The one-letter IUD and old/new codes are turned into words; a code other than those
            // listed comes out as null.
            SQL.AppendLine(" IUDType=Case IUDType WHEN 'I' THEN 'Insert' WHEN 'U' THEN 'Update' WHEN 'D' THEN 'Delete' END,");
            SQL.AppendLine(" CASE Old_New_Flag WHEN 'O' THEN 'Old' WHEN 'N' THEN 'New' END AS [OldNewFlag],Audit_Action_By AS [AuditActionBy],Audit_Action_At AS [AuditActionAt]");
            SQL.AppendLine(",RateSet_ID as [RatesetID],FXRateSet_DisplayName, FXProduct [FXProductCode],PC.Product_Name [FXProductName]");
            SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_System_State_Log ESSLOG ").Append(DB_Com_Methods.WNLC());
            // Inner joins to FX_RateSet_Master and Product_Class drop log rows whose rateset or
            // product code has no match.
            SQL.Append(" INNER JOIN  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..FX_RateSet_Master RSTMST ").Append(DB_Com_Methods.WNLC());
            SQL.AppendLine(" ON RSTMST.FXRateSet_Id=ESSLOG.RATESET_ID ");
            SQL.AppendLine("Inner Join " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC on PC.Product_Code =ESSLOG .FXProduct ");
            // Audit_Action_At is cut to its first 11 characters and converted to SMALLDATETIME, so
            // a row matches when that text falls on the requested day.
            SQL.AppendLine(" WHERE Entity_ID=@EntityID AND Convert(SMALLDATETIME,LEFT(Audit_Action_At,11)) =@FromDate");
            return oConn.GetDataTable(SQL.ToString(), objParams);
        }

        /// <summary>
        /// Returns the ID and display name of every active FX rateset, sorted by display name; this
        /// method leaves the accessor in the field for later calls.
        /// </summary>
        internal DataTable GetRatesets()
        {
            DataTable dtRateSet = new DataTable();
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("Select fxRateSet_ID[RatesetID], FXRateSet_DisplayName[RatesetDisplayName] from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..FX_RateSet_Master").Append(DB_Com_Methods.WNLC());
                // Only rows with FXActiveYN set to 'Y' are listed.
                SQL.AppendLine(" Where FXActiveYN='Y'  Order By FXRateSet_DisplayName");
                dtRateSet = oConn.GetDataTable(SQL.ToString());
                return dtRateSet;
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the overall system state of entities, read from the state row keyed SYSTEM /
        /// SYSTEM / ALL - ALL, with trading hours added when the timezone setting is on.
        /// </summary>
        internal DataTable DB_Get_System_State_Details(string TimeZoneCfg)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT Entity_Name ,EM.Entity_Id");
                // The check is case-sensitive, so only the exact text "YES" adds the trading-time
                // columns and the timezone joins.
                if (TimeZoneCfg == "YES")
                {
                    SQL.AppendLine(",ETM_Trading_StartTime , ETM_Trading_EndTime ");
                }
                SQL.AppendLine(",Current_Value,Prev_Value,Action_Prompt,Updated_At,Updated_By ");
                if (TimeZoneCfg == "YES")
                {
                    SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_TimeZone_Master ETM ").Append(DB_Com_Methods.WNLC());
                    SQL.Append(" INNER JOIN  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" ON ETM.ETM_EntityID = EM.Entity_Id ");
                    SQL.AppendLine(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_System_State ESS ").Append(DB_Com_Methods.WNLC());
                    // Starts from Entity_TimeZone_Master, so only entities with a timezone row are
                    // listed, and the WHERE keeps rows whose state is the SYSTEM / SYSTEM / ALL -
                    // ALL row.
                    SQL.AppendLine(" ON ETM.ETM_EntityID = ESS.Entity_Id WHERE System_Object = 'SYSTEM' AND Key_Field='SYSTEM' AND Key_Value ='ALL - ALL' ");
                }
                else
                {
                    SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_System_State ESS ").Append(DB_Com_Methods.WNLC());
                    // Without timezone support the same SYSTEM / SYSTEM / ALL - ALL filter is
                    // applied to the Entity_Master and Entity_System_State rows.
                    SQL.AppendLine("  WHERE System_Object = 'SYSTEM' AND Key_Field='SYSTEM' AND Key_Value ='ALL - ALL' ");
                }
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception)
            {

                // Rethrows with the original exception and stack, unlike the FaultException
                // wrapping used elsewhere.
                throw;
            }
        }

        /// <summary>
        /// Returns the active entities mapped to one user, with entity code and rateset name,
        /// sorted by entity name.
        /// </summary>
        internal DataTable DB_Get_Entity_Details(string UserID)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] objParams = new IDbDataParameter[1];
                // A null user ID is sent as an empty string, which matches no Member_ID unless one
                // is stored empty.
                objParams[0] = new SqlParameter("@UserID", (object)UserID ?? string.Empty);

                SQL.AppendLine("SELECT EMM.Member_ID,EMM.Entity_ID,EM.Entity_Name, EM.Entity_Code, EM.Rateset_Name ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map EMM ").Append(DB_Com_Methods.WNLC()).Append(", Entity_Master EM ").Append(DB_Com_Methods.WNLC());
                // Only mappings with Member_Type 'L' count, and the entity must have ActiveYN 'Y'.
                SQL.Append(" WHERE EMM.Member_Type = 'L' AND EMM.Member_ID = @UserID");
                SQL.AppendLine(" AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y' ");
                SQL.AppendLine(" ORDER BY EM.Entity_Name ");

                return oConn.GetDataTable(SQL.ToString(), objParams);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the USER_LOG_FILE value from the DEBUG section of the INI file, or an empty
        /// string when it is not set.
        /// </summary>
        public string GetINIValues()
        {
            string strFilePath = "";

            try
            {
                strFilePath = PELRORIO_INI_READER.Instance().Read("DEBUG", "USER_LOG_FILE", "");
                return strFilePath;
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
            finally
            {
                // Also clears the shared accessor even though this method does no database work.
                oConn = null;
            }
        }

        /// <summary>
        /// Returns every row of Entity_TimeZone_Master: offset hours, trading start and end times,
        /// and rollover time and date.
        /// </summary>
        internal DataTable DB_Get_Trading_Time()
        {

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT ETM_EntityID,ETM_OffSet_TimeHr,ETM_Trading_StartTime,ETM_Trading_EndTime ,Biz_Date_Rollover_Local_Time ,Next_Local_Rollover_Date ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_TimeZone_Master ").Append(DB_Com_Methods.WNLC());

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the database's current time shifted by an entity's timezone offset; the entity's
        /// trade date is also read on the way.
        /// </summary>
        internal DataTable DB_Get_BusinessDate_OffSet(long EntityId, string O_strBusinessDate, string O_strLocalDateTime, string TimeZoneCfg)
        {
            DataTable dt = new DataTable();
            string strDatabaseCurrentDate = "";
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The entity ID is written into the query text as a quoted literal instead of
                // being passed as a parameter.
                SQL.AppendLine("SELECT FTD_Transaction_Date ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..PelroRio_Trade_Date ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE FTD_Entity_ID = '" + EntityId + "'");
                dt = oConn.GetDataTable(SQL.ToString());

                if (dt.Rows.Count > 0)
                {
                    O_strBusinessDate = DB_Com_Methods.Get_Record_Value(dt.Rows[0], "FTD_Transaction_Date");
                }
                SQL.Clear();
                // The database clock is used instead of the server's, so every caller computes
                // from the same time source.
                SQL.AppendLine("Select getDate()");
                dt = oConn.GetDataTable(SQL.ToString());

                if (dt.Rows.Count > 0)
                {
                    strDatabaseCurrentDate = DB_Com_Methods.Get_Record_Value(dt.Rows[0], 0);
                }
                SQL.Clear();
                // With timezone support off, or with no timezone row for the entity, the method
                // returns the one-row getDate() table unchanged.
                if (TimeZoneCfg == "YES")
                {
                    SQL.AppendLine("Select ETM_Offset_TimeHr");
                    SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_TimeZone_Master ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" WHERE ETM_EntityID = '" + EntityId + "'");

                    dt = oConn.GetDataTable(SQL.ToString());

                    if (dt.Rows.Count > 0)
                    {
                        // The stored offset hours must parse as a whole number; a fractional or
                        // empty value throws and is reported as a FaultException.
                        string Val = DB_Com_Methods.Get_Record_Value(dt.Rows[0], "ETM_Offset_TimeHr");
                        int J_i;
                        if (Convert.ToInt32(Val) < 0)
                        {
                            // PadLeft only adds leading spaces, which Convert.ToInt32 ignores, so
                            // J_i is the offset itself; for "5" J_i is 5.
                            J_i = Convert.ToInt32(Val.PadLeft(3));
                        }
                        else
                        {
                            J_i = Convert.ToInt32(Val.PadLeft(2));
                        }

                        // J_j carries the sign so that the absolute hours and the extra term can
                        // be combined and signed once.
                        int J_j;
                        if (J_i < 0)
                        {
                            J_j = -1;
                        }
                        else
                        {
                            J_j = 1;
                        }
                        // PadRight adds trailing spaces, so J_k is also the parsed offset; for "5"
                        // J_k is 5.
                        int J_k = Convert.ToInt32(Val.PadRight(2));
                        // For offset "5": J_i 5, J_j 1, J_k 5, so updateddiff = ((5 * 60) + 5) * 1
                        // = 305 minutes.
                        Int64 updateddiff = ((Math.Abs(J_i) * 60) + J_k) * J_j;

                        SQL.Clear();
                        // The database time is reformatted through Core_Date.PelroRioDateTime and
                        // shifted with DateAdd in minutes, so the returned table holds a single
                        // shifted datetime.
                        SQL.AppendLine("SELECT DateAdd(n," + updateddiff + ",'" + Core_Date.PelroRioDateTime(Convert.ToDateTime(strDatabaseCurrentDate)) + "')");

                        dt = oConn.GetDataTable(SQL.ToString());
                    }
                }
                return dt;
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Records which user holds the SRV / SYSTMZ lock by updating the existing LockStatus row,
        /// or inserting one if none exists, and commits on success.
        /// </summary>
        internal bool DB_update_lock_status(string sAppUser)
        {
            bool bResult = false;
            bool bIdentityTable = false;
            DataTable dt = new DataTable();


            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Tells whether the ID column is an identity; if it is not, the insert must supply
                // its own ID value.
                bIdentityTable = oConn.IsIdentitySet("LockStatus", "ID");
                SQL.AppendLine("SELECT * ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..LockStatus ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE ObjectType = 'SRV' AND ObjectCode = 'SYSTMZ'");

                dt = oConn.GetDataTable(SQL.ToString());

                // An existing SRV / SYSTMZ row is refreshed with the current time and user instead
                // of adding a second row.
                if (dt.Rows.Count > 0)
                {
                    SQL.Clear();
                    SQL.AppendLine("UPDATE ");
                    SQL.AppendLine(PELRORIO_DBN.Instance().DCDDBName).Append("..LockStatus ").Append(DB_Com_Methods.WRLC());
                    // The user name passes through Core_String.gFixSQLString because it is placed
                    // straight into the command text.
                    SQL.AppendLine(" SET LockedAt=GetDate(),LockedBy='" + Core_String.gFixSQLString(sAppUser) + "'");
                    SQL.AppendLine(" WHERE ObjectType = 'SRV' AND ObjectCode = 'SYSTMZ'");
                }
                else
                {
                    SQL.Clear();
                    SQL.AppendLine("INSERT INTO ");
                    SQL.AppendLine(PELRORIO_DBN.Instance().DCDDBName).Append("..LockStatus ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine(" ( ");
                    if (!bIdentityTable)
                    {
                        SQL.AppendLine(" ID, ");
                    }

                    SQL.AppendLine("ObjectType,ObjectCode,ObjectID,LockedAt,LockedBy,LockedIP,LockType)");
                    SQL.AppendLine(" VALUES (");

                    if (!bIdentityTable)
                    {
                        // The next ID is taken from DB_Com_Methods.GetNextValue when the column
                        // does not generate one.
                        SQL.AppendLine("'" + DB_Com_Methods.GetNextValue(oConn, "LockStatus", "ID") + "',");
                    }
                    // New rows get a null ObjectID, lock type 'X', and the text of the local host
                    // lookup, left-padded to 20 characters.
                    SQL.AppendLine("'SRV','SYSTMZ',NULL,GetDate(),'" + Core_String.gFixSQLString(sAppUser) + "','" + Dns.GetHostByName(Dns.GetHostName()).ToString().PadLeft(20) + "','X')");
                }
                // The commit runs only after a successful execute; a false result returns false
                // without commit or rollback.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    bResult = true;
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    bResult = false;
                }
                return bResult;
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Sets an entity's overall system state, the SYSTEM / SYSTEM / ALL - ALL row, to ONLINE or
        /// OFFLINE, updating the row when it exists and inserting it otherwise.
        /// </summary>
        internal bool DB_update_Entity_System_State(string ActiveYN, long EntityId, string EntityName, string sAppUser, string System_Online_OffLine_Message)
        {
            string sMessage = "";
            bool bResult = false;
            DataTable dt = new DataTable();

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT Entity_Id,System_State_Manual_YN ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_System_State ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE System_Object='SYSTEM' AND Key_Field = 'SYSTEM' AND Key_Value='ALL - ALL'");
                SQL.AppendLine(" AND Entity_Id = " + EntityId);
                dt = oConn.GetDataTable(SQL.ToString());

                if (dt.Rows.Count > 0)
                {
                    // A null manual flag is treated like 'N': the automatic change is allowed and
                    // the flag is then stored as 'N'.
                    if (dt.Rows[0]["System_State_Manual_YN"] == DBNull.Value)
                    {
                        SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State " + DB_Com_Methods.WRLC());
                        // The old current value is moved to Prev_Value first, so a single step of
                        // history is kept on the row.
                        SQL.AppendLine(" SET Prev_Value=Current_Value,");

                        // Only "Y" means online, with action type 'N' and a fixed message; any
                        // other value sets OFFLINE with action type 'E' and the caller's message.
                        if (ActiveYN == "Y")
                        {
                            SQL.AppendLine("Current_Value='ONLINE',Action_Type='N'");
                            sMessage = Core_String.gFixSQLString("System state is 'ONLINE'");
                        }
                        else
                        {
                            SQL.AppendLine("Current_Value='OFFLINE',Action_Type='E'");
                            sMessage = Core_String.gFixSQLString(System_Online_OffLine_Message);
                        }

                        SQL.AppendLine(",Action_Prompt='" + sMessage + "',");
                        SQL.AppendLine("Updated_At=GetDate(),Updated_By='" + Core_String.gFixSQLString(sAppUser) + "'");
                        // Storing 'N' marks the state as set automatically, which keeps later
                        // calls of this method able to change it.
                        SQL.AppendLine(",System_State_Manual_YN = 'N' ");

                        SQL.AppendLine(" WHERE Entity_Id = '" + EntityId + "'");
                        SQL.AppendLine(" AND System_Object='SYSTEM' AND Key_Field = 'SYSTEM' AND Key_Value='ALL - ALL'");
                    }

                    else if (dt.Rows[0]["System_State_Manual_YN"].ToString() == "N")
                    {
                        // Same statement as the null-flag branch; a manual flag with any other
                        // value, such as 'Y', gets no UPDATE, so a manually set state is left as
                        // it is.
                        SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State " + DB_Com_Methods.WRLC());
                        SQL.AppendLine(" SET Prev_Value=Current_Value,");

                        if (ActiveYN == "Y")
                        {
                            SQL.AppendLine("Current_Value='ONLINE',Action_Type='N'");
                            sMessage = Core_String.gFixSQLString("System state is 'ONLINE'");
                        }
                        else
                        {
                            SQL.AppendLine("Current_Value='OFFLINE',Action_Type='E'");
                            sMessage = Core_String.gFixSQLString(System_Online_OffLine_Message);
                        }

                        SQL.AppendLine(",Action_Prompt='" + sMessage + "',");
                        SQL.AppendLine("Updated_At=GetDate(),Updated_By='" + Core_String.gFixSQLString(sAppUser) + "'");
                        SQL.AppendLine(",System_State_Manual_YN = 'N' ");

                        SQL.AppendLine(" WHERE Entity_Id = '" + EntityId + "'");
                        SQL.AppendLine(" AND System_Object='SYSTEM' AND Key_Field = 'SYSTEM' AND Key_Value='ALL - ALL'");
                    }
                }
                else
                {
                    // A first-time entity gets a new SYSTEM / SYSTEM / ALL - ALL row created with
                    // the manual flag 'N'.
                    SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State");
                    SQL.AppendLine("(Entity_Id,System_Object,Key_Field,Key_Value,Current_Value,Action_Type,Prev_Value,Action_Prompt,Updated_At,Updated_By,System_State_Manual_YN) ");
                    SQL.AppendLine(" VALUES ('" + EntityId + "','SYSTEM','SYSTEM','ALL - ALL',");

                    if (ActiveYN == "Y")
                    {
                        SQL.AppendLine("'ONLINE','N'");
                        sMessage = Core_String.gFixSQLString("System state is 'ONLINE'");
                    }
                    else
                    {
                        SQL.AppendLine("'OFFLINE','E'");
                        sMessage = Core_String.gFixSQLString(System_Online_OffLine_Message);
                    }

                    // A new row has no earlier state, so Prev_Value is stored as an empty string.
                    SQL.AppendLine(",'','" + sMessage + "',GetDate(),'" + Core_String.gFixSQLString(sAppUser) + "','N')");
                }

                // When the manual flag blocks the change, SQL holds only the SELECT, so this
                // executes a read and the state stays unchanged.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
                return bResult;
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the FTD_Verified_At value of an entity's trade-date row as text, or an empty
        /// string when the entity has no row.
        /// </summary>
        internal string DB_Get_Pelrorio_Trade_Date_Updatedate(string strOffSet, string EntityId)
        {
            DataTable dt = new DataTable();

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT FTD_Verified_At ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..PelroRio_Trade_Date ").Append(DB_Com_Methods.WNLC());
                // The entity ID is escaped with Core_String.gFixSQLString and quoted, because it
                // is written into the query text.
                SQL.AppendLine(" WHERE FTD_Entity_ID='" + Core_String.gFixSQLString(EntityId) + "'");
                dt = oConn.GetDataTable(SQL.ToString());

                string strBusinessDate = "";
                if (dt.Rows.Count > 0)
                {
                    strBusinessDate = DB_Com_Methods.Get_Record_Value(dt.Rows[0], "FTD_Verified_At");

                    int J_i;
                    if (Convert.ToInt32(strOffSet) < 0)
                    {
                        J_i = Convert.ToInt32(strOffSet.PadLeft(3));
                    }
                    else
                    {
                        J_i = Convert.ToInt32(strOffSet.PadLeft(2));
                    }

                    int J_j;
                    if (J_i < 0)
                    {
                        J_j = -1;
                    }
                    else
                    {
                        J_j = 1;
                    }
                    int J_k = Convert.ToInt32(strOffSet.PadRight(2));

                    int updateSystemMinuteDifference = ((Math.Abs(J_i) * 60) + J_k) * J_j;

                    DateTime DateCurrent = DateTime.Now.AddDays(updateSystemMinuteDifference);
                    // The verification time is returned as it was read from the row.
                    return strBusinessDate;
                }
                else
                {
                    strBusinessDate = "";
                    return strBusinessDate;
                }
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Rolls an entity's trade date forward by a number of days, optionally marks it verified,
        /// can also update Fx_Trade_Date, and runs the change with its audit-log insert in one
        /// transaction.
        /// </summary>
        internal bool DB_InsertUpdate_PelroRio_Trade_Date(string I_strUpdateTradeDateDays, string EntityId, string I_strAutoVerifyBusinessDateRollover,
            string sAppUser, string UserID, string homeEntity, string TimeZoneCfg)
        {
            DataTable dt = new DataTable();
            bool bResult = false;

            try
            {
                // The three builders are new on every call, so text from an earlier rollover is
                // never carried over.
                SQLAudit = new StringBuilder();
                SQLFx = new StringBuilder();
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT FTD_Transaction_Date ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..PelroRio_Trade_Date ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE FTD_Entity_ID='" + Core_String.gFixSQLString(EntityId) + "'");
                // The rollover is built only when the entity already has a trade-date row; without
                // one no statement or audit text is prepared and nothing runs.
                dt = oConn.GetDataTable(SQL.ToString());

                if (dt.Rows.Count > 0)
                {
                    // A blank day count defaults to one day.
                    if (I_strUpdateTradeDateDays.Trim() == "")
                    {
                        I_strUpdateTradeDateDays = "1";
                    }
                    // Convert.ToInt32 turns " 02" or "+2" into "2" before it goes into the SQL
                    // text; non-numeric input throws and surfaces as a FaultException.
                    I_strUpdateTradeDateDays = Convert.ToInt32(I_strUpdateTradeDateDays.Trim()).ToString();
                    // The SELECT above is not cleared, so this UPDATE is appended after it in the
                    // same text.
                    SQL.AppendLine(" UPDATE FTD " + DB_Com_Methods.WRLC());
                    SQL.AppendLine(" SET FTD_Previous_date= FTD_Transaction_date,");

                    // The new date is the old one plus the day count, formatted with style 106 as
                    // "dd mon yyyy" and turned into "dd-mon-yyyy" by replacing spaces with
                    // hyphens; the unverified date gets the same value.
                    SQL.AppendLine(" FTD_Transaction_date=replace(convert(varchar(11), DATEADD(day," + I_strUpdateTradeDateDays + ",FTD_transaction_Date), 106), ' ', '-')");
                    SQL.AppendLine(" ,FTD_UnverifiedTransaction_Date=replace(convert(varchar(11), DATEADD(day," + I_strUpdateTradeDateDays + ",FTD_transaction_Date), 106), ' ', '-')");

                    SQL.AppendLine(" ,FTD_Remark='NON GUI'");
                    SQL.AppendLine(" ,FTD_ActiveYN='Y'");
                    SQL.AppendLine(" ,FTD_Updated_By='" + Core_String.gFixSQLString(sAppUser) + "'");
                    SQL.AppendLine(" ,FTD_Updated_At=getdate()");
                    // With auto-verify "Y" the new date is marked verified by UserID at the
                    // current time; otherwise the verification fields are cleared so the date
                    // waits for manual verification.
                    if (I_strAutoVerifyBusinessDateRollover == "Y")
                    {
                        SQL.AppendLine(" ,FTD_VerifiedYN= 'Y'");
                        SQL.AppendLine(",FTD_Verified_Remark='Autoverified',");
                        SQL.AppendLine(" FTD_Verified_By='" + Core_String.gFixSQLString(UserID) + "',");

                        SQL.AppendLine(" FTD_Verified_At=getdate()");
                    }
                    else
                    {
                        SQL.AppendLine(" ,FTD_VerifiedYN= 'N',");
                        SQL.AppendLine(" FTD_Verified_Remark='',");
                        SQL.AppendLine(" FTD_Verified_By='',");
                        SQL.AppendLine(" FTD_Verified_At=NULL");
                    }
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date FTD");
                    // With timezone support on, the inner join to Entity_Timezone_Master with
                    // ETM_Active_YN 'Y' means an entity with no active timezone row is not rolled.
                    if (TimeZoneCfg == "YES")
                    {
                        SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Timezone_Master ETM");
                        SQL.AppendLine(" ON ETM_EntityId = FTD_Entity_ID ");
                        SQL.AppendLine(" AND ETM_Active_YN = 'Y' ");
                    }
                    SQL.AppendLine(" WHERE FTD_Entity_ID='" + Core_String.gFixSQLString(EntityId) + "'");

                    // The FX trade-date sync is considered only on auto-verified rollovers.
                    if (I_strAutoVerifyBusinessDateRollover == "Y")
                    {
                        DCDCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        // Both conditions are needed: Fx_Trade_Date must exist in the DCD
                        // database, and the entity must be the home entity.
                        if (DCDCon.IsTableExists("Fx_Trade_Date") && homeEntity == EntityId)
                        {

                            SQL.AppendLine("UPDATE Fx_Trade_Date WITH(ROWLOCK) ");
                            SQL.AppendLine(" SET Transaction_Date = FTD.FTD_Transaction_Date, ");
                            SQL.AppendLine(" Previous_Date = FTD.FTD_Previous_Date, ");
                            SQL.AppendLine(" Updated_At = GetDate(), ");
                            SQL.AppendLine(" Updated_By = '" + Core_String.gFixSQLString(sAppUser) + "'");
                            // Because this statement follows the UPDATE in the same batch, it
                            // copies the transaction and previous dates that have just been
                            // rolled.
                            SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date As FTD WITH(NOLOCK) ");
                            SQL.AppendLine(" WHERE FTD.FTD_Entity_ID = '" + Core_String.gFixSQLString(EntityId) + "'");
                        }
                    }

                    // The audit text inserts a snapshot of the trade-date row with IUD type "U";
                    // it runs after the update so the log holds the rolled values.
                    string sAuditTrailSQl = get_AuditTrail_SQL("U", EntityId, sAppUser);
                    SQLAudit.Append(sAuditTrailSQl);

                }
                if (SQL.ToString() != "" && SQLAudit.ToString() != "")
                {
                    // Statements run in order (the update batch, then the FX text when present for
                    // the home entity, then the audit insert); a false result at any step rolls
                    // the whole transaction back.
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        if (SQLFx.ToString() != "" && homeEntity == EntityId)
                        {
                            if (oConn.ExecuteSQL(SQLFx.ToString()))
                            {
                                if (oConn.ExecuteSQL(SQLAudit.ToString()))
                                {
                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                }
                                else
                                {
                                    oConn.RollBackTransaction(true);
                                }
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                            }

                        }
                        else
                        {
                            if (oConn.ExecuteSQL(SQLAudit.ToString()))
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                            }
                        }
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                    }
                }
                return bResult;
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }

            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Builds the text of an INSERT that copies the entity's current trade-date row into
        /// PelroRio_Trade_Date_Log; it does not run it. The "*" columns must stay in the same order
        /// as the FTD_ID...FTD_Verified_At columns listed.
        /// </summary>
        public string get_AuditTrail_SQL(string I_strIUDFlag, string EntityId, string sAppUser)
        {
            try
            {
                SQL = new StringBuilder();

                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date_Log WITH(ROWLOCK) ");
                SQL.AppendLine("( ");
                SQL.AppendLine(" FTD_AuditId,");
                SQL.AppendLine(" FTD_SequenceID,");
                SQL.AppendLine(" FTD_ActionDoneAt,");
                SQL.AppendLine(" FTD_ActionDoneBy,");
                SQL.AppendLine(" FTD_IUDType,");
                SQL.AppendLine(" FTD_ID,");
                SQL.AppendLine(" FTD_Product_ID,");
                SQL.AppendLine(" FTD_Entity_ID,");
                SQL.AppendLine(" FTD_Sub_Entity_ID,");
                SQL.AppendLine(" FTD_UnverifiedTransaction_Date,");
                SQL.AppendLine(" FTD_Transaction_Date,");
                SQL.AppendLine(" FTD_Previous_Date,");
                SQL.AppendLine(" FTD_Remark,");
                SQL.AppendLine(" FTD_Verified_Remark,");
                SQL.AppendLine(" FTD_ActiveYN,");
                SQL.AppendLine(" FTD_VerifiedYN,");
                SQL.AppendLine(" FTD_Created_By,");
                SQL.AppendLine(" FTD_Created_At,");
                SQL.AppendLine(" FTD_Updated_By,");
                SQL.AppendLine(" FTD_Updated_At,");
                SQL.AppendLine(" FTD_Verified_By,");
                SQL.AppendLine(" FTD_Verified_At");
                SQL.AppendLine(") ");
                // The audit ID is MAX(FTD_AuditID) + 1, or 1 when the log is empty; with a highest
                // ID of 41 the new row gets 42.
                SQL.AppendLine(" SELECT (SELECT CASE WHEN MAX(FTD_AuditID) IS NULL THEN 1 ELSE MAX(FTD_AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date_Log WITH(NOLOCK) ) Audit_ID,");
                // The sequence ID is written as an empty string; the action time comes from the
                // database clock, and the user and IUD flag are escaped into the text.
                SQL.AppendLine(" '' as FTD_Sequence_ID,getdate(),'" + Core_String.gFixSQLString(sAppUser) + "','" + Core_String.gFixSQLString(I_strIUDFlag) + "',");
                // "*" expands to every column of PelroRio_Trade_Date, so one log row is inserted
                // for each trade-date row of the entity.
                SQL.AppendLine(" * FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date " + DB_Com_Methods.WNLC());

                SQL.AppendLine("  WHERE FTD_Entity_ID='" + Core_String.gFixSQLString(EntityId) + "'");
                string sSQL = SQL.ToString();
                return sSQL;
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
            finally
            {
                // Like the other methods it clears the shared SQL builder and accessor fields when
                // it returns.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Stores the next local rollover date for one entity in Entity_Timezone_Master and returns
        /// the execute result.
        /// </summary>
        public bool DB_update_Next_Local_Rollover_Time(string EntityId, string I_strNext_Local_Rollover_Time)
        {
            bool bResult = false;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Timezone_Master WITH(ROWLOCK) ");
                SQL.AppendLine(" SET ");
                // The value is written as given, inside quotes; the database converts it to the
                // column's type.
                SQL.AppendLine(" Next_Local_Rollover_Date ='" + Core_String.gFixSQLString(I_strNext_Local_Rollover_Time) + "'");
                SQL.AppendLine(" WHERE ETM_EntityId ='" + Core_String.gFixSQLString(EntityId) + "'");
                bResult = oConn.ExecuteSQL(SQL.ToString());
                return bResult;
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }


        #endregion

        #region "Product_Entity_ENTSYS"
        /// <summary>
        /// Lists an entity's system-state rows with entity, product and system-object display
        /// names, limited to one product when Product_ID is non-zero.
        /// </summary>
        internal DataTable DB_GetESSData(PelroRio.DataContracts.EntitySystemState.EntitySystemStateData ESSData)
        {
            // A local builder and accessor hide the shared fields, so this method leaves the
            // fields untouched.
            StringBuilder SQL = new StringBuilder();
            IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable dt = new DataTable();
            try
            {
                // A Product_ID of zero means all products of the entity.
                if (ESSData.Product_ID != 0)
                {
                    IDbDataParameter[] objParams = new IDbDataParameter[3];

                    // System_Object in the result is Common_Data.Misc1, the label found for the
                    // stored object code, not the stored code itself.
                    SQL.AppendLine("SELECT EM.entity_name, PC.Product_Name, CD.Misc1 As System_Object ,Key_Field, Key_Value,");
                    SQL.AppendLine("Current_Value, Prev_Value, Action_Type, Action_Prompt, Reason,");
                    SQL.AppendLine("ENTSYS.Misc1, ENTSYS.Misc2, ENTSYS.Misc3,ENTSYS.ManualPriority, ENTSYS.Updated_By, ENTSYS.Updated_At");

                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State ENTSYS " + DB_Com_Methods.WNLC());

                    // Inner joins drop state rows whose object code, entity or product has no
                    // match in Common_Data, Entity_Master or Product_Class.
                    SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD  WITH(NOLOCK) ");
                    SQL.AppendLine("on ENTSYS.System_Object = CD.Data_Value ");

                    SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM  WITH(NOLOCK) ");
                    SQL.AppendLine("on EM.entity_id = ENTSYS.Entity_Id ");

                    SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ");
                    SQL.AppendLine("on PC.Product_Id = ENTSYS.Product_ID ");

                    SQL.AppendLine("where EM.Entity_id = @EntityID ");
                    SQL.AppendLine("AND PC.Product_Id = @ProductId ");
                    SQL.AppendLine("AND CD.Data_Type = @Data_type ");
                    SQL.AppendLine("ORDER BY Product_Name,System_Object");

                    objParams[0] = oConn.GetINParameter("@EntityID", ESSData.Entity_Id.Trim(), DbType.String);
                    objParams[1] = oConn.GetINParameter("@ProductID", Convert.ToString(ESSData.Product_ID), DbType.String);
                    // Only Common_Data rows of type SystemObjectENTSYS are used to label system
                    // objects.
                    objParams[2] = oConn.GetINParameter("@Data_type", "SystemObjectENTSYS", DbType.String);
                    dt = oConn.GetDataTable(SQL.ToString(), objParams);
                }
                else
                {
                    IDbDataParameter[] objParams = new IDbDataParameter[2];
                    SQL.AppendLine("SELECT EM.entity_name, PC.Product_Name, CD.Misc1 As System_Object ,Key_Field, Key_Value,");
                    SQL.AppendLine("Current_Value, Prev_Value, Action_Type, Action_Prompt, Reason,");
                    SQL.AppendLine("ENTSYS.Misc1, ENTSYS.Misc2, ENTSYS.Misc3,ENTSYS.ManualPriority, ENTSYS.Updated_By, ENTSYS.Updated_At");

                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State ENTSYS " + DB_Com_Methods.WNLC());

                    SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD  WITH(NOLOCK) ");
                    SQL.AppendLine("on ENTSYS.System_Object = CD.Data_Value ");

                    SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM  WITH(NOLOCK) ");
                    SQL.AppendLine("on EM.entity_id = ENTSYS.Entity_Id ");

                    SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ");
                    SQL.AppendLine("on PC.Product_Id = ENTSYS.Product_ID ");

                    SQL.AppendLine("where EM.Entity_id = @EntityID ");
                    SQL.AppendLine("AND CD.Data_Type = @Data_type ");
                    SQL.AppendLine("ORDER BY Product_Name,System_Object");

                    objParams[0] = oConn.GetINParameter("@EntityID", ESSData.Entity_Id.Trim(), DbType.String);
                    objParams[1] = oConn.GetINParameter("@Data_type", "SystemObjectENTSYS", DbType.String);
                    dt = oConn.GetDataTable(SQL.ToString(), objParams);
                }
                return dt;
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// To get the product list for ENTSYS
        /// </summary>
        internal DataTable DB_ESSProductList()
        {
            try
            {
                SQL = new StringBuilder();
                // Always opens a new accessor instead of reusing the field, then clears it in
                // finally.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT Product_ID, Product_Name, Internal_Product_Class,Product_Code ");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC());
                // Only products marked tradable are listed, sorted by name.
                SQL.AppendLine(" WHERE Tradable_Product = 'Y' ");
                SQL.AppendLine(" ORDER BY Product_Name ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        #endregion

        /// <summary>
        /// Delete the records from ENTSYS
        /// </summary>
        internal bool DB_DeleteRecords(PelroRio.DataContracts.EntitySystemState.EntitySystemStateData ESSData)
        {
            // Local builder and accessor again, so the shared fields are not changed.
            StringBuilder SQL = new StringBuilder();
            IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objParams = new IDbDataParameter[5];

            try
            {
                SQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State");
                SQL.AppendLine(" WHERE Entity_Id = @EntityId ");
                SQL.AppendLine(" AND System_Object = @SystemObj ");
                SQL.AppendLine(" AND Key_Field = @KeyField ");
                SQL.AppendLine(" AND Key_Value = @KeyValue ");
                // The product is looked up by name; no match leaves the comparison null and
                // deletes nothing, while a name shared by several products makes SQL Server raise
                // an error.
                SQL.AppendLine(" AND Product_Id = (Select Product_ID from Product_Class where Product_Name =@ProductName ) ");

                objParams[0] = oConn.GetINParameter("@EntityID", Convert.ToString(ESSData.Entity_Id), DbType.String);
                objParams[1] = oConn.GetINParameter("@SystemObj", Convert.ToString(ESSData.System_Object), DbType.String);
                objParams[2] = oConn.GetINParameter("@KeyField", Convert.ToString(ESSData.Key_Field), DbType.String);
                objParams[3] = oConn.GetINParameter("@KeyValue", Convert.ToString(ESSData.Key_Value), DbType.String);

                objParams[4] = oConn.GetINParameter("@ProductName", Convert.ToString(ESSData.Product_Name), DbType.String);


                // Returns the accessor's execute result; the accessor is not asked to commit here.
                return oConn.ExecuteSQL(SQL.ToString(), objParams);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Gets an entity's system status for one product code and object code from the stored
        /// procedure USP_GetEntitySystemStatus.
        /// </summary>
        public DataTable DB_GetEntitySystemStatus(PelroRio.DataContracts.EntitySystemState.DC_EntitySystemCheckParameters CheckParameter)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] objParams = new IDbDataParameter[3];
                objParams[0] = oConn.GetINParameter("@ProductCode", CheckParameter.Product_Code, DbType.String);
                objParams[1] = oConn.GetINParameter("@Entity", CheckParameter.Entity_Id, DbType.String);
                objParams[2] = oConn.GetINParameter("@SystemObject", CheckParameter.Object_Code, DbType.String);
                // The stored procedure's result set is returned as it comes, and the accessor
                // stays in the field for later calls.
                return oConn.GetDataTableFromStProc("USP_GetEntitySystemStatus", objParams);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
        }
    }
}
