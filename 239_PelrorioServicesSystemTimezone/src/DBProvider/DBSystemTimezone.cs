#region

using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.ServiceModel;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using Pelrorio.Services.SystemTimezone.DataContracts;

#endregion

namespace Pelrorio.Services.SystemTimezone.DBProvider
{
    /// <summary>
    /// One instance serves many calls, and its fields are shared state between them, so the order
    /// in which methods are called on the same instance affects which accessor and which user name
    /// a later call sees.
    /// </summary>
    internal class DBSystemTimezone
    {
        #region Private Members

        /// <summary>
        /// Shared accessor for the common database; methods that test it for null reuse whatever an
        /// earlier call left here, while others overwrite it or reset it to null in their finally
        /// block so the next call builds a new one.
        /// </summary>
        private IFINIQDBAccess oDBAccess;
        /// <summary>
        /// Shared query builder; each method that uses it assigns a new StringBuilder before
        /// appending, and several reset it to null in finally.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// User name recorded as the actor in audit rows and lock rows; it is only assigned by
        /// DB_InsertUpdate_PelroRio_Trade_Date, so until that runs on this instance it stays an
        /// empty string.
        /// </summary>
        private string sAppUser = string.Empty;
        /// <summary>
        /// Accessor field used by the currency and entity-data methods, which assign it on entry
        /// and reset it to null in finally; some methods declare a local variable of the same name
        /// that hides this field.
        /// </summary>
        private IFINIQDBAccess oConn;

        #endregion

        #region Constructor

        /// <summary>
        /// No setup is done here; every method obtains its accessor from PELRORIO_DB_FACTORY when
        /// it runs.
        /// </summary>
        public DBSystemTimezone()
        {

        }

        #endregion

        #region System State

        /// <summary>
        /// Returns one row per entity in the time zone master, combining the entity name, trading
        /// window and the current and previous system state values with the last action prompt;
        /// column aliases fix the names callers read back.
        /// </summary>
        internal DataTable DB_Get_System_State_Details()
        {
            string sql = string.Empty;
            try
            {
                // Reuses an accessor left by an earlier call on this instance, or creates one for
                // the common database.
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sql = "";
                sql = " SELECT ";
                sql += " Entity_Name [Entity],";
                sql += " EM.Entity_Id [Entity_Id],";
                sql += " ETM.ETM_Trading_StartTime [Trading_Start_time],";
                sql += " ETM.ETM_Trading_EndTime [Trading_End_time],";
                sql += " Current_Value [Current_State], ";
                sql += " Prev_Value [Previous_State], ";
                sql += " Action_Prompt [Action_prompt] , ";
                sql += " ETM.ETM_Updated_At [Updated_At], ";
                sql += " ETM.ETM_Updated_By [Updated_By]";
                sql += " FROM ";
                // The database name is prefixed with ".." so the table resolves in that database's
                // default schema regardless of the connection's current database.
                sql += " " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_TimeZone_Master ETM ";
                sql += " WITH (NOLOCK)";
                sql += " INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM ";
                sql += " WITH (NOLOCK)";
                sql += " ON ETM.ETM_EntityID = EM.Entity_Id";
                sql += " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State ESS ";
                sql += " WITH (NOLOCK) ";
                sql += " ON ETM.ETM_EntityID = ESS.Entity_Id";
                // Only the system-wide state row (System_Object and Key_Field 'SYSTEM' with
                // Key_Value 'ALL - ALL') is selected, the same key that
                // DB_update_Entity_System_State writes.
                sql += " WHERE System_Object = 'SYSTEM' ";
                sql += " AND Key_Field='SYSTEM' AND Key_Value ='ALL - ALL'";
                return oDBAccess.GetDataTable(sql);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // Clearing the shared field here means the next method that checks oDBAccess for
                // null opens a new accessor rather than reusing this one.
                this.oDBAccess = null;
            }
        }

        /// <summary>
        /// Asks the DCD database whether LockStatus.ID is an identity column; db_update_lock_status
        /// uses the answer to decide whether it must supply the ID value itself.
        /// </summary>
        public bool DB_Get_Lock_Status_Identity()
        {
            try
            {
                IFINIQDBAccess oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                return oAccessor.IsIdentitySet("LockStatus", "ID");
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }

        #endregion

        #region Get Server Date and Back Office TimeZone using OFFSET

        /// <summary>
        /// Returns every row of the time zone master with no filter, giving each entity's trading
        /// window, offset text and rollover time and date for the caller to evaluate.
        /// </summary>
        internal DataTable DB_get_trading_time()
        {
            string sql = null;
            try
            {
                DataTable DT_FX_Data = new DataTable("Dummy");
                // This local accessor hides the oConn field, so the field is left unchanged by
                // this method.
                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                {
                    sql = "SELECT ETM_EntityID,ETM_Trading_StartTime,ETM_Trading_EndTime,ETM_Offset_TimeHr ";
                    sql += ",Biz_Date_Rollover_Local_Time ";
                    sql += ",Next_Local_Rollover_Date ";
                    sql = sql + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_TimeZone_Master WITH (NOLOCK) ";
                    return oConn.GetDataTable(sql);
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("Error occurred at DB_get_trading_time : " + Ex.Message, Ex);
            }
        }

        /// <summary>
        /// Looks up the time zone identifier mapped to one entity, trimmed of surrounding spaces by
        /// the SQL; GetBusinessDateTime passes the result to TimeZoneInfo.FindSystemTimeZoneById.
        /// </summary>
        public string DB_get_EntityTimeZoneMap(string EntityID)
        {
            IFINIQDBAccess oAccessor = null;
            string sql = null;
            try
            {
                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = "select LTrim(Rtrim(TimeZone)) as Timezone from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_TimeZone_Map  WITH (NOLOCK) where EntityID = '" + EscapeSqlValue(EntityID) + "' ";
                // Only the first row's first column is read; when the entity has no mapping,
                // Rows[0] throws and the catch rethrows it wrapped with this method's name.
                return oAccessor.GetDataTable(sql).Rows[0][0].ToString();
            }
            catch (Exception Ex)
            {
                throw new Exception("Error occurred at DB_get_EntityTimeZoneMap : " + Ex.Message, Ex);
            }
        }

        /// <summary>
        /// Fills three ref strings for one entity: the business and previous dates from
        /// PelroRio_Trade_Date, and the entity's local date-time, which is the database server's
        /// current time shifted by the entity's ETM_Offset_TimeHr. It returns true when every query
        /// runs, even when some rows are missing.
        /// </summary>
        public bool DB_Get_BusinessDate_OffSet(long I_lngEntityId, ref string O_strBusinessDate, ref string sPreviousDate, ref string O_strLocalDateTime)
        {
            bool blnFlag = false;
            string sOffset = null;
            int intHour = 0;
            int intMin = 0;
            string sql = null;
            DataTable dtResult = null;
            string dtResult_ServerDate = null;
            long lngDiffofTimeZoneinMinutes = 0;
            int intModeOfTimeZomeDiff = 0;

            try
            {
                /* Change the initial string value */
                dtResult_ServerDate = "";
                // The business date is reset so a caller sees an empty string when the entity has
                // no trade-date row; sPreviousDate is left as passed in that case.
                O_strBusinessDate = "";
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBAccess.GetServerDateTime();

                // The entity id is a long, so its ToString contains only digits and needs no quote
                // doubling.
                sql = " SELECT FTD_Transaction_Date, FTD_Previous_Date FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH (NOLOCK) WHERE FTD_Entity_ID = '"
                    + I_lngEntityId.ToString() + "'";

                dtResult = oDBAccess.GetDataTable(sql);

                if (dtResult.Rows.Count > 0)
                {
                    O_strBusinessDate = DB_Com_Methods.Get_Record_Value(dtResult.Rows[0], "FTD_Transaction_Date");
                    sPreviousDate = DB_Com_Methods.Get_Record_Value(dtResult.Rows[0], "FTD_Previous_Date");
                }
                // Reads the server's current time as text in a fixed en-US pattern, so the DATEADD
                // below starts from the database clock rather than this machine's clock.
                sql = " SELECT FORMAT( Getdate(), 'dd-MMM-yy HH:mm:ss tt', 'en-US' )";
                dtResult = oDBAccess.GetDataTable(sql);
                if (dtResult.Rows.Count > 0)
                {
                    // If this query returned no row the text stays empty, and Convert.ToDateTime
                    // below then throws, ending in the catch block.
                    dtResult_ServerDate = DB_Com_Methods.Get_Record_Value(dtResult.Rows[0], 0);
                }
                sql = "";
                // The offset comes from the entity's time zone master row; without such a row the
                // local date-time output is not assigned and keeps the caller's value.
                sql = "Select ETM_Offset_TimeHr from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Timezone_Master WITH (NOLOCK) ";
                sql = sql + " WHERE ETM_EntityID = " + I_lngEntityId.ToString();
                dtResult = oDBAccess.GetDataTable(sql);

                /* GMT or UTC */

                if (dtResult.Rows.Count > 0)
                {
                    sOffset = DB_Com_Methods.Get_Record_Value(dtResult.Rows[0], "ETM_Offset_TimeHr");
                    // The offset is expected as a sign-led or bare "HH...MM" string. A leading sign
                    // makes the hour three characters, so "-05:30" gives -5 and "+05:30" or "05:30" gives 5.
                    if (sOffset.Substring(0, 1) == "-" || sOffset.Substring(0, 1) == "+")
                    {
                        intHour = Convert.ToInt16(sOffset.ToString().Substring(0, 3));
                    }
                    else
                    {
                        intHour = Convert.ToInt16(sOffset.ToString().Substring(0, 2));
                    }

                    if (intHour < 0)
                    {
                        intModeOfTimeZomeDiff = -1;
                    }
                    else
                    {
                        intModeOfTimeZomeDiff = 1;
                    }

                    // The minutes are always the last two characters, so "-05:30" gives 30 and the
                    // whole offset becomes (5 * 60 + 30) * -1 = -330 minutes, while "+05:30" gives
                    // +330.
                    intMin = Convert.ToInt16(sOffset.ToString().Substring(sOffset.Length - 2));
                    // Math.Abs keeps the hour and minute parts adding in the same direction before
                    // the sign is applied; without it "-05:30" would become -300 + 30 = -270.
                    lngDiffofTimeZoneinMinutes = (Math.Abs(intHour) * 60 + intMin) * intModeOfTimeZomeDiff;
                    // The next query asks SQL Server to add the offset in minutes (datepart n) to
                    // the server time, for example -330 minutes moves a server time of 12:00 to
                    // 06:30.
                    sql = "";
                    /* Add dynamic minites based on difference with server time*/
                    sql = "SELECT DateAdd(n," + lngDiffofTimeZoneinMinutes.ToString() + ",'"
                                   + Core_Date.PelroRioDateTime(Convert.ToDateTime(dtResult_ServerDate))
                                   + "')";

                    dtResult = oDBAccess.GetDataTable(sql);
                    if (dtResult.Rows.Count > 0)
                    {
                        // The shifted value comes back as a database value, is converted to
                        // DateTime and then rendered through Core_Date.PelroRioDateTime for the
                        // caller.
                        O_strLocalDateTime = dtResult.Rows[0][0].ToString();
                        O_strLocalDateTime = Core_Date.PelroRioDateTime(Convert.ToDateTime(O_strLocalDateTime));
                    }
                    else
                    {
                        O_strLocalDateTime = "";
                    }
                }
                // Reaching here means every query ran; missing rows do not make the result false,
                // they only leave outputs empty or unchanged.
                blnFlag = true;
            }
            catch (Exception Ex)
            {
                blnFlag = false;
                // The failure is logged before being rethrown with this method's name prefixed to
                // the original message.
                Core_Log.WriteToWindowsEventLog("Error while reading business date offset at service DB_Get_BusinessDate_OffSet.", EventLogEntryType.Information);
                throw new Exception("Error occurred at DB_Get_BusinessDate_OffSet : " + Ex.Message, Ex);
            }
            return blnFlag;
        }

        #endregion

        #region Update Entity System State

        /// <summary>
        /// Records whether an entity's system is online or offline in Entity_System_State: an
        /// existing automatically managed row is updated, keeping its old value as Prev_Value, and
        /// a missing row is inserted. I_strActiveYN "Y" means online with Action_Type 'N'; any
        /// other value means offline with Action_Type 'E' and the caller's message as the prompt.
        /// </summary>
        public bool DB_update_Entity_System_State(string I_strActiveYN, long I_lngEntityId, string I_strEntityName, string LoginID, string OnlineOfflineMessage, string System_Online_Offline_Debug_YN)
        {
            bool blnFlag = false;
            DataTable dtResult = null;
            IFINIQDBAccess oDB = null;
            string remark = null;

            string sql = null;
            try
            {
                remark = "";
                oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The lookup uses the same SYSTEM / SYSTEM / 'ALL - ALL' key that the update and
                // insert below write, so at most the system-wide row for this entity is
                // considered.
                sql = "SELECT Entity_Id,System_State_Manual_YN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State WITH (NOLOCK) ";
                sql += " WHERE System_Object='SYSTEM' AND Key_Field = 'SYSTEM' AND Key_Value='ALL - ALL'";
                sql = sql + " AND Entity_Id = " + I_lngEntityId.ToString();
                dtResult = oDB.GetDataTable(sql);

                if (dtResult.Rows.Count > 0)
                {
                    // Only a row whose manual flag is 'N' or null is changed; a null flag counts
                    // as automatic.
                    if (dtResult.Rows[0]["System_State_Manual_YN"].ToString() == "N" || dtResult.Rows[0]["System_State_Manual_YN"] == DBNull.Value)
                    {
                        sql = "UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State WITH (ROWLOCK) ";
                        // Prev_Value=Current_Value is evaluated against the row's values before
                        // the update, so the old state moves into Prev_Value while Current_Value
                        // is replaced.
                        sql += " SET Prev_Value=Current_Value,";
                        if (I_strActiveYN == "Y")
                        {
                            sql += "Current_Value='ONLINE',Action_Type='N'";
                            // The fixed prompt text contains single quotes, so it goes through
                            // Core_String.gFixSQLString before being placed inside the quoted
                            // literal.
                            remark = Core_String.gFixSQLString("System state is 'ONLINE'");
                        }
                        else
                        {
                            sql += "Current_Value='OFFLINE',Action_Type='E'";
                            remark = Core_String.gFixSQLString(OnlineOfflineMessage);
                        }

                        sql = sql + ",Action_Prompt='" + remark + "',";
                        sql = sql + "Updated_At=GetDate(),Updated_By='" + EscapeSqlValue(LoginID) + "'";
                        // Each automatic write sets the manual flag back to 'N', so later
                        // automatic updates keep applying to this row.
                        sql += ",System_State_Manual_YN = 'N' ";
                        sql = sql + " WHERE Entity_Id = '" + I_lngEntityId.ToString() + "'";
                        sql += " AND System_Object='SYSTEM' AND Key_Field = 'SYSTEM' AND Key_Value='ALL - ALL'";
                    }
                }
                else
                {
                    sql = "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State";
                    sql += "(Entity_Id,System_Object,Key_Field,Key_Value,Current_Value,Action_Type,Prev_Value,Action_Prompt,Updated_At,Updated_By,System_State_Manual_YN) ";
                    // The column list above and the values built here must stay in the same order;
                    // Prev_Value gets an empty string because a newly inserted row has no earlier
                    // state.
                    sql = sql + " VALUES ('" + I_lngEntityId.ToString() + "','SYSTEM','SYSTEM','ALL - ALL',";
                    if (I_strActiveYN == "Y")
                    {
                        sql += "'ONLINE','N'";
                        remark = Core_String.gFixSQLString("System state is 'ONLINE'");
                    }
                    else
                    {
                        sql += "'OFFLINE','E'";
                        remark = Core_String.gFixSQLString(OnlineOfflineMessage);
                    }
                    sql = sql + ",'','" + remark + "',GetDate(),'" + EscapeSqlValue(LoginID) + "','N')";
                }

                // The event log entry and the rollover-flag reset run only after the state write
                // succeeds.
                if (oDB.ExecuteSQL(sql))
                {
                    // Logging of each state change is controlled by the caller's debug flag, so
                    // routine writes stay out of the event log unless it is "Y".
                    if (System_Online_Offline_Debug_YN == "Y")
                    {
                        Core_Log.WriteToWindowsEventLog("Entity : " + I_strEntityName + ":" + remark, EventLogEntryType.Information);
                    }

                    // When the entity goes online its RolledoverforDay flag is reset to "N";
                    // db_update_Next_Local_Rollover_Time and
                    // db_update_Next_Local_Rollover_DateTime set it back to "Y".
                    if (I_strActiveYN == "Y")
                    {
                        if (UpdateRolloverforday("N", I_lngEntityId.ToString()))
                        {
                            blnFlag = true;
                        }
                    }
                    blnFlag = true;
                }
            }
            catch (System.Exception ex)
            {
                blnFlag = false;
                Core_Log.WriteToWindowsEventLog("Error while editing entity System state", EventLogEntryType.Information);
                throw new System.Exception("Error occurred at DB_update_Entity_System_State : " + ex.Message, ex);
            }
            return blnFlag;
        }

        #endregion Update Entity System State

        #region Business Date Time rollover to back office timezone

        /// <summary>
        /// Returns the entity's FTD_Verified_At shifted by the offset text I_strOffSet, or an empty
        /// string when the entity has no trade-date row.
        /// </summary>
        public string get_pelrorio_trade_date_updatedat(long I_EntityId, string I_strOffSet)
        {
            string returnString = null;
            DataTable dtResult = null;
            string dtResult_strFinalUpdate = null;
            int intHour = 0;
            int intMin = 0;
            int intTotalMin = 0;
            int intForSign = 0;
            int intTimeFlag = 0;
            string sql = null;
            try
            {
                sql = "";
                // Overwrites the shared oDBAccess field unconditionally, so any accessor left
                // there by an earlier call is replaced.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = "SELECT FTD_Verified_At FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH (NOLOCK) ";
                sql = sql + " WHERE FTD_Entity_ID='" + I_EntityId.ToString() + "'";

                dtResult = oDBAccess.GetDataTable(sql);

                if (dtResult.Rows.Count > 0)
                {
                    dtResult_strFinalUpdate = DB_Com_Methods.Get_Record_Value(dtResult.Rows[0], "FTD_Verified_At");
                    string strFinalDate = dtResult_strFinalUpdate;
                    // The offset is parsed the same way as in DB_Get_BusinessDate_OffSet: a
                    // leading sign makes the hour three characters, otherwise two.
                    if (I_strOffSet.ToString().Substring(0, 1).Contains("-") || I_strOffSet.StartsWith("+"))
                    {
                        intHour = Convert.ToInt16(I_strOffSet.Substring(0, 3));
                    }
                    else
                    {
                        intHour = Convert.ToInt16(I_strOffSet.Substring(0, 2));
                    }

                    if (intHour < 0)
                    {
                        intTimeFlag = -1;
                    }
                    else
                    {
                        intTimeFlag = 1;
                    }
                    // Worked example: "+05:30" gives intHour 5, intMin 30, and intTotalMin (5 * 60
                    // + 30) * 1 = 330; "-03:00" gives -180.
                    intMin = Convert.ToInt16(I_strOffSet.Substring(I_strOffSet.Length - 2));
                    intTotalMin = (Math.Abs(intHour) * 60 + intMin) * intTimeFlag;
                    // A null FTD_Verified_At or text that does not parse as a date throws here and
                    // is rethrown wrapped by the catch below.
                    DateTime dt = Convert.ToDateTime(strFinalDate);
                    dt = dt.AddMinutes(intTotalMin);

                    // The shifted value is rendered with DateTime.ToString, so its format follows
                    // the current culture of the running process.
                    dtResult_strFinalUpdate = dt.ToString();
                }
                else
                {
                    dtResult_strFinalUpdate = "";
                }
                returnString = dtResult_strFinalUpdate;
            }
            catch (System.Exception ex)
            {
                returnString = "";
                Core_Log.WriteToWindowsEventLog("Error while reading business date update timestamp.", EventLogEntryType.Information);
                throw new System.Exception("Error occurred at get_pelrorio_trade_date_updatedat : " + ex.Message, ex);
            }
            return returnString;
        }

        /// <summary>
        /// Rolls an entity's business date forward by I_strUpdateTradeDateDays days. It writes
        /// audit rows and, optionally, mirrors the date into Fx_Trade_Date, all in one transaction.
        /// Nothing is written when the entity has no PelroRio_Trade_Date row: the SQL strings stay
        /// empty, a log entry is written and false is returned.
        /// </summary>
        internal bool DB_InsertUpdate_PelroRio_Trade_Date(string I_lngEntityId, string I_strUpdateTradeDateDays, string I_strAutoVerifyBusinessDateRollover, string iNextTradeDateUpdateDays, string sPreviousTradeDate, string userID, bool blnHomeandSelectedEntityEqual, string sAuditTrailFlag = "")
        {
            bool blnFlag = false;
            IFINIQDBAccess oDBAccess = null;
            string sql = null;
            string sql_Auto_Verify_Business_Date = null;
            string sql_audit_new = null;
            string sql_audit_old;
            bool blnTransactionBegan = false;
            try
            {
                sql_audit_new = "";
                sql_audit_old = "";
                sql = "";
                sql_Auto_Verify_Business_Date = "";
                // Stores the caller's user in the shared field because get_AuditTrail_SQL reads
                // sAppUser for FTD_ActionDoneBy, and the UPDATE below uses it for FTD_Updated_By.
                sAppUser = userID;
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // This flag means this method owns the transaction it opens below; every rollback
                // and commit is guarded by it.
                blnTransactionBegan = true;

                // Everything that follows is built only when the entity already has a trade-date
                // row; otherwise all SQL strings stay empty and the blank-string branch near the
                // end logs and returns false.
                if (oDBAccess.GetDataTable("SELECT FTD_Transaction_Date FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH (NOLOCK) WHERE FTD_Entity_ID='" + EscapeSqlValue(I_lngEntityId) + "'").Rows.Count > 0)
                {
                    int intSeqID;
                    // With "UPDATE_OLD" a fresh sequence number is taken from the log table so the
                    // old-values row has its own FTD_SequenceID; other flags record 0.
                    if (sAuditTrailFlag.Trim().ToUpper() == "UPDATE_OLD")
                    {
                        intSeqID = DB_Com_Methods.GetNextValue(oDBAccess, "PelroRio_Trade_Date_Log", "FTD_SequenceID");
                    }
                    else
                    {
                        intSeqID = 0;
                    }

                    // The old-values audit INSERT is only built here; it captures the pre-update
                    // row because it is executed before the UPDATE inside the transaction.
                    sql_audit_old = get_AuditTrail_SQL("U", "O", intSeqID.ToString(), I_lngEntityId);

                    // An empty day count defaults to one day forward.
                    if (string.IsNullOrEmpty(I_strUpdateTradeDateDays.ToString().Trim()))
                    {
                        I_strUpdateTradeDateDays = "1";
                    }

                    sql += " UPDATE FTD WITH (ROWLOCK) ";
                    // A blank sPreviousTradeDate copies the current transaction date into the
                    // previous date; a given value is stored instead.
                    if (string.IsNullOrEmpty(sPreviousTradeDate.Trim()))
                    {
                        sql += " SET FTD_Previous_date = FTD_Transaction_date,";
                    }
                    else
                    {
                        sql = sql + " SET FTD_Previous_date = '" + EscapeSqlValue(sPreviousTradeDate) + "',";
                    }
                    // SET expressions in one UPDATE read the row's values from before the update,
                    // so a day count of 1 moves FTD_Transaction_date one day past its old value;
                    // style 106 gives "dd mon yyyy", and the REPLACE turns its spaces into
                    // hyphens.
                    sql = sql + " FTD_Transaction_date=replace(convert(varchar(11), DATEADD(day,'" + EscapeSqlValue(I_strUpdateTradeDateDays) + "',FTD_transaction_Date), 106), ' ', '-')";
                    // The unverified date is set to the same advanced value as the transaction
                    // date.
                    sql = sql + " ,FTD_UnverifiedTransaction_Date=replace(convert(varchar(11), DATEADD(day,'" + EscapeSqlValue(I_strUpdateTradeDateDays) + "',FTD_transaction_Date), 106), ' ', '-')";
                    sql += " ,FTD_Remark='NON GUI'";
                    sql += " ,FTD_ActiveYN='Y'";
                    sql = sql + " ,FTD_Updated_By='" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(sAppUser) + "'";
                    sql += " ,FTD_Updated_At=getdate()";
                    // The column is only set when it exists in the target table, so this update
                    // can run against tables that lack FTD_Next_Transaction_Date.
                    if (oDBAccess.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "PelroRio_Trade_Date", "FTD_Next_Transaction_Date"))
                    {
                        // This also adds to the pre-update transaction date, so with
                        // I_strUpdateTradeDateDays "1" and iNextTradeDateUpdateDays "2" the new
                        // transaction date is old plus 1 and the next date is old plus 2.
                        sql = sql + " ,FTD_Next_Transaction_Date = REPLACE(CONVERT(VARCHAR(11), DATEADD(DAY,'" + EscapeSqlValue(iNextTradeDateUpdateDays) + "',FTD_Transaction_Date), 106), ' ', '-')";
                    }

                    // Auto-verification stamps the verifier and time at once; otherwise the
                    // verification fields are cleared so the new date waits for a separate
                    // verification.
                    if (I_strAutoVerifyBusinessDateRollover == "Y")
                    {
                        sql += " ,FTD_VerifiedYN= 'Y'";
                        sql += ",FTD_Verified_Remark='Autoverified',";
                        sql = sql + " FTD_Verified_By='" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(userID) + "',";
                        sql += " FTD_Verified_At=getdate()";
                    }
                    else
                    {
                        sql += " ,FTD_VerifiedYN= 'N',";
                        sql += " FTD_Verified_Remark='',";
                        sql += " FTD_Verified_By='',";
                        sql += " FTD_Verified_At=NULL";
                    }
                    // Joining to Entity_Timezone_Master restricts the update to entities whose
                    // ETM_Active_YN is 'Y'; for an inactive entity the UPDATE matches no rows.
                    sql = sql + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date FTD ,";
                    sql = sql + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Timezone_Master ETM WITH (NOLOCK)";
                    sql = sql + " WHERE FTD_Entity_ID='" + EscapeSqlValue(I_lngEntityId) + "'";
                    sql += " AND ETM.ETM_EntityID = FTD_Entity_ID ";
                    sql += " AND ETM.ETM_Active_YN = 'Y' ";

                    sql_Auto_Verify_Business_Date = "";


                    // The Fx_Trade_Date mirror is prepared only when auto-verification is on and
                    // the table exists in the DCD database; otherwise it stays empty and is
                    // skipped.
                    if (I_strAutoVerifyBusinessDateRollover == "Y" && PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).IsTableExists("Fx_Trade_Date"))
                    {
                        // Only when the home entity and the selected entity are the same is
                        // Fx_Trade_Date updated; other entities change only their own
                        // PelroRio_Trade_Date row.
                        if (blnHomeandSelectedEntityEqual)
                        {
                            // This statement reads FTD.FTD_Transaction_Date and FTD_Previous_Date
                            // when it runs after the UPDATE in the same transaction, so it copies
                            // the newly advanced dates.
                            sql_Auto_Verify_Business_Date = sql_Auto_Verify_Business_Date + "UPDATE " + PELRORIO_DBN.Instance().DCDDBName + ".. Fx_Trade_Date with (ROWLOCK)";
                            sql_Auto_Verify_Business_Date += " SET Transaction_Date = FTD.FTD_Transaction_Date, ";
                            sql_Auto_Verify_Business_Date += " Previous_Date = FTD.FTD_Previous_Date, ";
                            sql_Auto_Verify_Business_Date += " Updated_At = GetDate(), ";
                            sql_Auto_Verify_Business_Date = sql_Auto_Verify_Business_Date + " Updated_By = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(sAppUser) + "'";
                            sql_Auto_Verify_Business_Date = sql_Auto_Verify_Business_Date + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date As FTD WITH (NOLOCK) ";
                            sql_Auto_Verify_Business_Date = sql_Auto_Verify_Business_Date + " WHERE FTD.FTD_Entity_ID = '" + EscapeSqlValue(I_lngEntityId) + "'";
                        }
                    }
                    // The new-values audit INSERT is built now but captures post-update values
                    // because it is executed after the UPDATE.
                    sql_audit_new = get_AuditTrail_SQL("U", "N", intSeqID.ToString(), I_lngEntityId);
                }


                // All three strings are non-empty only when the entity row was found above, so
                // this also acts as the check that there is anything to write.
                if (!String.IsNullOrEmpty(sql) & !String.IsNullOrEmpty(sql_audit_old) & !String.IsNullOrEmpty(sql_audit_new))
                {
                    if (blnTransactionBegan)
                    {
                        // The transaction covers the old audit row, the UPDATE, the Fx_Trade_Date
                        // mirror and the new audit row, so a failure in any step rolls back all of
                        // them.
                        oDBAccess.BeginTransaction(OnErrorAction.DoNothing);
                    }

                    // The old-values row is written only for "UPDATE_OLD"; if that insert fails
                    // the transaction is rolled back and false returned before the date is
                    // touched.
                    if (sAuditTrailFlag.Trim().ToUpper() == "UPDATE_OLD" && !oDBAccess.ExecuteSQL(sql_audit_old))
                    {
                        if (blnTransactionBegan)
                        {
                            oDBAccess.RollBackTransaction(true);
                            blnTransactionBegan = false;
                        }
                        blnFlag = false;
                        return blnFlag;
                    }

                    if (oDBAccess.ExecuteSQL(sql))
                    {
                        // Passing this check runs the mirror next; its failure rolls back the date
                        // change as well.
                        if (!String.IsNullOrEmpty(sql_Auto_Verify_Business_Date) && blnHomeandSelectedEntityEqual != false)
                        {
                            if (oDBAccess.ExecuteSQL(sql_Auto_Verify_Business_Date))
                            {
                                // With "UPDATE_NEW" the new-values audit row must also succeed
                                // before commit; with any other flag the transaction commits
                                // without it.
                                if (sAuditTrailFlag.Trim().ToUpper() == "UPDATE_NEW")
                                {
                                    if (oDBAccess.ExecuteSQL(sql_audit_new))
                                    {
                                        if (blnTransactionBegan)
                                        {
                                            oDBAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                                        }
                                        blnFlag = true;
                                    }
                                    else
                                    {
                                        if (blnTransactionBegan)
                                        {
                                            oDBAccess.RollBackTransaction(true);
                                        }
                                        blnFlag = false;
                                    }
                                }
                                else
                                {
                                    if (blnTransactionBegan)
                                    {
                                        oDBAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                                    }
                                    blnFlag = true;
                                }
                            }
                            else
                            {
                                if (blnTransactionBegan)
                                {
                                    oDBAccess.RollBackTransaction(true);
                                }
                                blnFlag = false;
                            }
                        }
                        else
                        {
                            // Same audit and commit rule as the branch above, used when there is
                            // no Fx_Trade_Date mirror to run.
                            if (sAuditTrailFlag.Trim().ToUpper() == "UPDATE_NEW")
                            {
                                if (oDBAccess.ExecuteSQL(sql_audit_new))
                                {
                                    if (blnTransactionBegan)
                                    {
                                        oDBAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                                    }
                                    blnFlag = true;
                                }
                                else
                                {
                                    if (blnTransactionBegan)
                                    {
                                        oDBAccess.RollBackTransaction(true);
                                    }
                                    blnFlag = false;
                                }
                            }
                            else
                            {
                                if (blnTransactionBegan)
                                {
                                    oDBAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                                }
                                blnFlag = true;
                            }
                        }
                    }
                    else
                    {
                        // A failed UPDATE rolls back the transaction, including an old-values
                        // audit row already written under "UPDATE_OLD".
                        if (blnTransactionBegan)
                        {
                            oDBAccess.RollBackTransaction(true);
                        }
                        blnFlag = false;
                    }
                }
                else
                {
                    // Reached when the entity has no PelroRio_Trade_Date row; nothing is written
                    // and the method returns false.
                    Core_Log.WriteToWindowsEventLog("Unable to insert/update. Blank sql string", EventLogEntryType.Information);
                }
            }
            catch (Exception ex)
            {
                blnFlag = false;
                Core_Log.WriteToWindowsEventLog("Error while Inserting PelroRio_Trade_Date..", EventLogEntryType.Information);
                throw new Exception("Error occurred at DB_InsertUpdate_PelroRio_Trade_Date : " + ex.Message, ex);
            }
            return blnFlag;
        }

        #endregion Business Date Time rollover to back office timezone

        #region Lock Status

        /// <summary>
        /// Returns the first IPv4 address resolved for this machine's host name, skipping IPv6
        /// entries; db_update_lock_status stores it as LockedIP.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            foreach (System.Net.IPAddress IPaddress in System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList)
            {
                if (IPaddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return IPaddress.ToString();
                }
            }
            // Reached when the host entry has no IPv4 address at all.
            throw new Exception("Local IP Address Not Found!");
        }

        /// <summary>
        /// Writes the lock record for ObjectType 'SRV' and ObjectCode 'SYSTMZ' in the DCD database:
        /// an existing row gets a new LockedAt and LockedBy, otherwise a row is inserted with this
        /// machine's IP and LockType 'X'.
        /// </summary>
        public bool db_update_lock_status()
        {
            bool blnFlag = false;
            IFINIQDBAccess oDB = null;
            bool blnTransactionBegan = false;
            string sql = null;
            bool blnkeyfieldinsert = false;
            try
            {
                sql = "";
                oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                blnTransactionBegan = true;

                // The identity check runs on its own accessor before the insert is built, because
                // the insert's column list depends on it.
                blnkeyfieldinsert = DB_Get_Lock_Status_Identity();

                sql = "SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus WITH (NOLOCK) ";
                sql += " WHERE ObjectType = 'SRV' AND ObjectCode = 'SYSTMZ'";

                if (oDB.GetDataTable(sql).Rows.Count > 0)
                {
                    sql = " UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus WITH (ROWLOCK) ";
                    // LockedBy comes from the sAppUser field, so it holds the user from the last
                    // DB_InsertUpdate_PelroRio_Trade_Date call on this instance, or an empty
                    // string if there was none.
                    sql = sql + " SET LockedAt=GetDate(),LockedBy='" + sAppUser + "'";
                    sql += " WHERE ObjectType = 'SRV' AND ObjectCode = 'SYSTMZ'";
                }
                else
                {
                    sql = " INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus WITH (ROWLOCK) ";
                    sql += " (";
                    // When ID is not an identity column the insert must provide it, so ID is added
                    // to the column list here and a matching value below.
                    if (!blnkeyfieldinsert)
                        sql += "ID,";
                    sql += "ObjectType,ObjectCode,ObjectID,LockedAt,LockedBy,LockedIP,LockType)";
                    sql += " VALUES (";
                    // The value comes from DB_Com_Methods.GetNextValue for LockStatus.ID; the two
                    // conditions use the same flag so the column and value lists stay aligned.
                    if (!blnkeyfieldinsert)
                        sql = sql + "'" + DB_Com_Methods.GetNextValue(oDB, "LockStatus", "ID").ToString() + "',";
                    // GetLocalIPAddress throws when no IPv4 address exists, which sends this
                    // method into its catch block.
                    sql = sql + "'SRV','SYSTMZ',NULL,GetDate(),'" + sAppUser + "','" + GetLocalIPAddress() + "','X')";
                }

                if (oDB.ExecuteSQL(sql))
                {
                    if (blnTransactionBegan)
                    {
                        oDB.CommitTransaction(OnErrorAction.DoNothing, true);
                    }
                    blnFlag = true;
                }
            }
            catch (System.Exception Ex)
            {
                if (blnTransactionBegan)
                {
                    oDB.RollBackTransaction(true);
                }
                blnFlag = false;
                Core_Log.WriteToWindowsEventLog(" Error in lock status update action ", EventLogEntryType.Information);
                throw new System.Exception("Error occurred at db_update_lock_status : " + Ex.Message, Ex);
            }
            return blnFlag;
        }

        #endregion Lock Status

        #region Back up data for business date update

        /// <summary>
        /// Builds, without running, an INSERT that copies the entity's current PelroRio_Trade_Date
        /// row into the log with old/new and action flags. The caller decides when to execute it,
        /// which fixes whether old or new values are captured.
        /// </summary>
        public string get_AuditTrail_SQL(string I_strIUDFlag, string sOldNewFlag, string sSeqId, string I_strEntityId)
        {
            string sQuery = null;
            string sSQLString = null;
            IFINIQDBAccess oAccessor = null;
            try
            {
                // The accessor is used only to check the table's columns; the SQL text is returned
                // for the caller to run on its own accessor.
                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sSQLString = "";
                sSQLString = sSQLString + " INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date_Log";
                sSQLString += "( ";
                sSQLString += " FTD_AuditId,";
                sSQLString += " FTD_SequenceID,";
                sSQLString += " FTD_ActionDoneAt,";
                sSQLString += " FTD_ActionDoneBy,";
                sSQLString += " FTD_IUDType,";
                sSQLString += " FTD_Old_New_Flag,";
                sSQLString += " FTD_ID,";
                sSQLString += " FTD_Product_ID,";
                sSQLString += " FTD_Entity_ID,";
                sSQLString += " FTD_Sub_Entity_ID,";
                sSQLString += " FTD_UnverifiedTransaction_Date,";
                sSQLString += " FTD_Transaction_Date,";
                sSQLString += " FTD_Previous_Date,";
                sSQLString += " FTD_Remark,";
                sSQLString += " FTD_Verified_Remark,";
                sSQLString += " FTD_ActiveYN,";
                sSQLString += " FTD_VerifiedYN,";
                sSQLString += " FTD_Created_By,";
                sSQLString += " FTD_Created_At,";
                sSQLString += " FTD_Updated_By,";
                sSQLString += " FTD_Updated_At,";
                sSQLString += " FTD_Verified_By,";
                sSQLString += " FTD_Verified_At";
                // The optional column is checked twice, once for the column list and once for the
                // select list, so both lists gain FTD_Next_Transaction_Date together or not at
                // all.
                if (oAccessor.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "PelroRio_Trade_Date", "FTD_Next_Transaction_Date"))
                {
                    sSQLString += " ,FTD_Next_Transaction_Date";
                }

                sSQLString += ") ";
                // The audit id is computed inside the INSERT as the log's highest FTD_AuditID plus
                // one, or 1 for an empty log; for example, a highest id of 41 gives 42.
                sSQLString = sSQLString + " SELECT (SELECT CASE WHEN MAX(FTD_AuditID) IS NULL THEN 1 ELSE MAX(FTD_AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date_Log WITH (NOLOCK) ) Audit_ID,";
                // FTD_ActionDoneBy reads the sAppUser field, so it must be set before this method
                // is called; DB_InsertUpdate_PelroRio_Trade_Date sets it first.
                sSQLString = sSQLString + " '" + EscapeSqlValue(sSeqId) + "' as FTD_Sequence_ID,getdate(),'" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(sAppUser) + "','" + EscapeSqlValue(I_strIUDFlag) + "','" + EscapeSqlValue(sOldNewFlag) + "',";
                sSQLString += " FTD_ID, FTD_Product_ID, FTD_Entity_ID, FTD_Sub_Entity_ID, FTD_UnverifiedTransaction_Date, FTD_Transaction_Date, FTD_Previous_Date, FTD_Remark, ";
                sSQLString += " FTD_Verified_Remark, FTD_ActiveYN, FTD_VerifiedYN, FTD_Created_By, FTD_Created_At, FTD_Updated_By, FTD_Updated_At, FTD_Verified_By, FTD_Verified_At ";
                if (oAccessor.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "PelroRio_Trade_Date", "FTD_Next_Transaction_Date"))
                {
                    sSQLString += " ,FTD_Next_Transaction_Date";
                }
                sSQLString = sSQLString + "  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH (NOLOCK) ";
                // If the entity has no trade-date row the SELECT yields nothing and running the
                // INSERT adds no log row.
                sSQLString = sSQLString + "  WHERE FTD_Entity_ID='" + EscapeSqlValue(I_strEntityId) + "'";
                sQuery = sSQLString;
            }
            catch (System.Exception Ex)
            {
                throw new System.Exception("Error occurred at get_AuditTrail_SQL : " + Ex.Message, Ex);
            }
            return sQuery;
        }

        #endregion Back up data for business date update

        #region Entity Access

        /// <summary>
        /// Lists entities that have a member of type 'L', are active and whose alias matches none
        /// of the excluded patterns, sorted by name; DISTINCT collapses entities with several such
        /// members.
        /// </summary>
        internal DataTable DB_Get_Entity_Details(string userID)
        {
            DataTable DT_FX_Data = new DataTable("Dummy");
            string sql = "";
            try
            {
                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                {
                    sql = "";

                    sql = "SELECT Distinct(EMM.Entity_ID),EM.Entity_Name, EM.Entity_Code, EM.Rateset_Name";
                    // These tables carry no database prefix, so they resolve against the
                    // accessor's default database.
                    sql += " FROM Entity_Member_Map EMM WITH (NOLOCK), Entity_Master EM WITH (NOLOCK) ";
                    sql += " WHERE EMM.Member_Type = 'L' ";
                    sql += " AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN= 'Y' AND EM.entity_alias not like '%Adm%' AND entity_alias not like '%Aut%' AND entity_alias not like '%Reg%'  ";
                    sql += " ORDER BY EM.Entity_Name";


                    return oConn.GetDataTable(sql);
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("Error occurred at DB_Get_Entity_Details : " + Ex.Message, Ex);
            }
        }

        #endregion Entity Access

        #region Update the next local timezone

        /// <summary>
        /// Stores an entity's next local rollover date and then marks the entity rolled over for
        /// the day. When the caller passes its own accessor, this method neither begins nor commits
        /// a transaction, leaving that to the caller.
        /// </summary>
        public bool db_update_Next_Local_Rollover_Time(long I_lngEntityId, string I_strNext_Local_Rollover_Time, IFINIQDBAccess I_objDB = null)
        {
            bool blnFlag = false;
            IFINIQDBAccess oDBAccess = null;
            bool blnTransactionBegan = false;
            string strSQL = null;
            try
            {
                strSQL = "";

                // A supplied accessor means the caller owns the transaction, so
                // blnTransactionBegan stays false and the commit and rollback below are skipped.
                if (I_objDB != null)
                {
                    oDBAccess = I_objDB;
                    blnTransactionBegan = false;
                }
                else
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    blnTransactionBegan = true;
                }
                if (blnTransactionBegan)
                {
                    oDBAccess.BeginTransaction(OnErrorAction.DoNothing);
                }

                strSQL = "UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Timezone_Master WITH (ROWLOCK) ";
                strSQL += " SET ";
                // The date text passes through Core_Date.PelroRioDate before being stored;
                // db_update_Next_Local_Rollover_DateTime stores its text unchanged.
                strSQL = strSQL + " Next_Local_Rollover_Date ='" + Core_Date.PelroRioDate(I_strNext_Local_Rollover_Time) + "'";
                strSQL = strSQL + " WHERE ETM_EntityID ='" + I_lngEntityId.ToString() + "'";

                if (oDBAccess.ExecuteSQL(strSQL))
                {
                    if (blnTransactionBegan)
                    {
                        oDBAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                    }
                    // UpdateRolloverforday opens its own accessor, so the "Y" flag is written
                    // outside the transaction used for the date update, including a
                    // caller-supplied one.
                    if (UpdateRolloverforday("Y", I_lngEntityId.ToString()))
                    {
                        blnFlag = true;
                    }
                    blnFlag = true;
                }
            }
            catch (Exception ex)
            {
                blnFlag = false;
                Core_Log.WriteToWindowsEventLog("Error while editing Next Local rollover time.", EventLogEntryType.Information);
                // Only a transaction this method began is rolled back; with a caller-supplied
                // accessor the caller decides.
                if (blnTransactionBegan)
                {
                    oDBAccess.RollBackTransaction(true);
                }
                throw new Exception("Error occurred at db_update_Next_Local_Rollover_Time : " + ex.Message, ex);
            }
            return blnFlag;
        }

        #endregion

        #region Trade date update where entity offset is based on UTC time

        /// <summary>
        /// Converts between UTC and this machine's local time in either direction; false means UTC
        /// to local, true means local to UTC.
        /// </summary>
        public DateTime COnvertUTCToLocalDateAndInverse(DateTime UTCdatetime, bool InvertFunction)
        {

            // Under .NET rules ToLocalTime treats a value of unspecified kind as UTC, and
            // ToUniversalTime treats it as local time.
            if (InvertFunction == false)
            {
                return UTCdatetime.ToLocalTime();
            }
            else
                return UTCdatetime.ToUniversalTime();
        }


        #endregion

        #region Get Business Date And Time as per Entity time Zone

        /// <summary>
        /// Returns the entity's business date followed by the current time of day, either in the
        /// entity's mapped time zone or in UTC. When the entity is offline or time zones are not
        /// enabled for it, it returns the result of the database function
        /// dbo.ShiftDateNextOrKeepSame instead.
        /// </summary>
        public string GetBusinessDateTime(long I_lngEntityId, bool NeedTimeInUTCMode)
        {
            IFINIQDBAccess oAccessor = null;
            bool blnTransactionBegan = false;
            string sql = null;
            DataTable DT_FX_Data = new DataTable("Dummy");
            string _sBusinessDateTime = "";
            PelroRio.Services.Configuration.PelroRioConfigurationProviderService configService = null;
            try
            {
                sql = "";
                configService = new PelroRio.Services.Configuration.PelroRioConfigurationProviderService();
                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                blnTransactionBegan = true;

                // The configuration value is read only when the entity is online, because && stops
                // at a false first test; any value containing "Y" counts as enabled.
                if (IsSystmeOnline(I_lngEntityId.ToString()) == true && configService.GetTextValue("EnableTimezone", Convert.ToInt32(I_lngEntityId)).Contains("Y"))
                {
                    sql = " select FTD_Transaction_Date " +
                        "   from " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date  WITH (NOLOCK) ";
                    sql = sql + " where FTD_Entity_ID = '" + I_lngEntityId.ToString() + "' ";

                    DT_FX_Data = oAccessor.GetDataTable(sql);
                    // The stored business date supplies the date part; the time part is added
                    // below.
                    if (DT_FX_Data.Rows.Count > 0)
                    {
                        _sBusinessDateTime = DT_FX_Data.Rows[0][0].ToString();
                    }
                    else
                    {
                        // Without a trade-date row the result is this machine's current local date
                        // and time, with no time zone conversion.
                        DateTime dtztime = System.DateTime.Now;

                        return _sBusinessDateTime = dtztime.ToString();
                    }


                    // The mapped identifier is stripped of line breaks and outer spaces before
                    // lookup; an unknown identifier makes FindSystemTimeZoneById throw, which ends
                    // in the catch block.
                    TimeZoneInfo timeZone = TimeZoneInfo.FindSystemTimeZoneById(DB_get_EntityTimeZoneMap (I_lngEntityId.ToString()).Replace(Environment.NewLine, string.Empty).TrimEnd().TrimStart());
                    // Converts this machine's current time into the entity's zone, so the time
                    // part reflects the entity's wall clock.
                    DateTime convertedTimeByEntityZone = TimeZoneInfo.ConvertTime(DateTime.Now, TimeZoneInfo.Local, timeZone);
                    // Converting the entity-zone time back to UTC gives the current UTC time, used
                    // when the caller asks for UTC mode.
                    DateTime convertedTimeByGMT = TimeZoneInfo.ConvertTimeToUtc(convertedTimeByEntityZone, timeZone);



                    if (NeedTimeInUTCMode == false)
                    {
                        // The time uses a 12-hour clock with AM/PM, so the result reads like
                        // "<business date> 03:15:00 PM".
                        string lstrTime = convertedTimeByEntityZone.ToString("hh:mm:ss tt");
                        _sBusinessDateTime = _sBusinessDateTime + " " + lstrTime;
                    }
                    else
                    {
                        string lstrTime = convertedTimeByGMT.ToString("hh:mm:ss tt");
                        _sBusinessDateTime = _sBusinessDateTime + " " + lstrTime;
                    }
                    

                }
                else
                {
                    sql = "";
                    // The entity id goes in as a quoted string argument to the function, whose
                    // result is returned as the business date text.
                    sql = sql + " select dbo.ShiftDateNextOrKeepSame('" + I_lngEntityId.ToString() + "') ";
                    DT_FX_Data = oAccessor.GetDataTable(sql);
                    if (DT_FX_Data.Rows.Count > 0)
                    {
                        _sBusinessDateTime = DT_FX_Data.Rows[0][0].ToString();
                    }
                }
                return _sBusinessDateTime;
            }
            catch (System.Exception ex)
            {
                Core_Log.WriteToWindowsEventLog("Error while editing GetBusinessDateTime.", EventLogEntryType.Information);
                if (blnTransactionBegan)
                {
                    oAccessor.RollBackTransaction(true);
                }
                throw new System.Exception("Error occurred at GetBusinessDateTime : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns true only when the entity's system-wide state value is "ONLINE" (any letter
        /// case); a missing row, an "OFFLINE" value or any other value returns false.
        /// </summary>
        public bool IsSystmeOnline(string HomeEntityId)
        {
            bool blnFlag = false;
            IFINIQDBAccess oAccessor = null;
            bool blnTransactionBegan = false;
            DataTable DT_FX_Data = new DataTable("Dummy");
            string SystemStatus = "";
            try
            {
                SQL = new StringBuilder();
                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                blnTransactionBegan = true;

                SQL.AppendLine("SELECT  Current_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State WITH (NOLOCK) WHERE System_Object = 'SYSTEM' ");
                // This filter omits Key_Field, matching on System_Object 'SYSTEM' and Key_Value
                // 'ALL - ALL' only.
                SQL.AppendLine("AND Key_Value ='ALL - ALL' AND Entity_Id ='" + EscapeSqlValue(HomeEntityId) + "' ");

                DT_FX_Data = oAccessor.GetDataTable(SQL.ToString());
                if (DT_FX_Data.Rows.Count > 0)
                {
                    SystemStatus = DT_FX_Data.Rows[0][0].ToString();
                }
                // ToUpper makes the comparison ignore case, so "Online" and "ONLINE" both count as
                // online.
                if (SystemStatus.ToUpper() == "ONLINE")
                {
                    blnFlag = true;
                }
                else if (SystemStatus.ToUpper() == "OFFLINE")
                {
                    blnFlag = false;
                }
                return blnFlag;
            }
            catch (System.Exception ex)
            {
                Core_Log.WriteToWindowsEventLog("Error while checking system state.", EventLogEntryType.Information);
                if (blnTransactionBegan)
                {
                    oAccessor.RollBackTransaction(true);
                }
                throw new System.Exception("Error occurred at checking system state : " + ex.Message, ex);
            }
        }

        #endregion

        #region Entity TimeZone

        /// <summary>
        /// Returns all time zone master rows with their trading, rollover and option export
        /// windows, aliased to shorter column names, plus the entity name.
        /// </summary>
        internal DataTable DB_GetEntityTimezoneDetails()
        {
            try
            {
                SQL = new StringBuilder();
                // Reuses an accessor left on the shared field if there is one.
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT ETM.ETM_ID as ID, ETM.ETM_Offset_TimeHr as Offset,Em.entity_name,ETM.ETM_Trading_StartTime as Trading_StartTime, ETM.ETM_Trading_EndTime as Trading_EndTime, ETM.Biz_Date_Rollover_Local_Time as Biz_Date_Rollover_Local_Time, ");
                SQL.AppendLine("ETM.ETM_Option_Export_Local_Start_Time as Option_Export_Local_Start_Time,ETM.ETM_Option_Export_Local_End_Time as Option_Export_Local_End_Time, ETM.ETM_Option_Fixing_Export_Local_Start_Time as Option_Fixing_Export_Local_Start_Time, ");
                SQL.AppendLine("ETM.ETM_Option_Fixing_Export_Local_End_Time as Option_Fixing_Export_Local_End_Time, ETM.ETM_Active_YN as Active_YN, ETM.ETM_Remark as Remark, ETM.Next_Local_Rollover_Date as Next_Local_Rollover_Date, ETM.ETM_Created_By as Created_By, ");
                SQL.AppendLine("ETM.ETM_Created_At as Created_At, ETM.ETM_Updated_At as Updated_At, ETM.ETM_Updated_By as Updated_By");
                // The left outer join keeps time zone rows whose entity has no Entity_Master row,
                // with a null entity_name; Entity_Master here carries no database prefix.
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Timezone_Master ETM Left Outer Join Entity_Master EM ON ETM.ETM_EntityID= EM.entity_id");

                return oDBAccess.GetDataTable(SQL.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Both shared fields are cleared so later calls start fresh.
                oDBAccess = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Sends one DC_Entity_Timezone_Details record to the InsertEntityTimezone stored
        /// procedure, stamping created and updated times from this machine's clock.
        /// </summary>
        internal bool DB_InsertEntityTimezone(DC_Entity_Timezone_Details insertData)
        {
            bool flag = false;
            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); ;
            IDbDataParameter[] oParam = new IDbDataParameter[17];
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam[0] = new SqlParameter("@entityId", insertData.EntityID);
                oParam[1] = new SqlParameter("@trading_startTime", insertData.Trading_StartTime);
                oParam[2] = new SqlParameter("@trading_endTime", insertData.Trading_EndTime);
                oParam[3] = new SqlParameter("@active_yn", insertData.Active_YN);
                oParam[4] = new SqlParameter("@remark", insertData.Remark);
                oParam[5] = new SqlParameter("@created_by", insertData.Created_By);
                oParam[6] = new SqlParameter("@created_at", DateTime.Now);
                oParam[7] = new SqlParameter("@updated_by", insertData.Updated_By);
                oParam[8] = new SqlParameter("@updated_at", DateTime.Now);
                oParam[9] = new SqlParameter("@bizdate_rollover_time", insertData.Biz_Date_Rollover_Local_Time);
                oParam[10] = new SqlParameter("@option_export_startTime", insertData.Option_Export_Local_Start_Time);
                oParam[11] = new SqlParameter("@option_export_endTime", insertData.Option_Export_Local_End_Time);
                oParam[12] = new SqlParameter("@option_fixing_export_startTime", insertData.Option_Fixing_Export_Local_Start_Time);
                oParam[13] = new SqlParameter("@option_fixing_export_endTime", insertData.Option_Fixing_Export_Local_End_Time);
                oParam[14] = new SqlParameter("@next_rollover_date", insertData.Next_Local_Rollover_Date);
                oParam[15] = new SqlParameter("@ID", insertData.ID);
                oParam[16] = new SqlParameter("@offset", insertData.Offset);

                // The stored procedure's return value from ExecuteStoredProc becomes the result.
                return oDBAccess.ExecuteStoredProc("InsertEntityTimezone", oParam);
            }
            catch (Exception)
            {
                // Any exception, including one from building a parameter, is swallowed and
                // reported as false without logging.
                return flag;
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Sends an updated DC_Entity_Timezone_Details record to the UpdateEntityTimezone stored
        /// procedure with a fresh updated time; creation values are not passed.
        /// </summary>
        internal bool DB_UpdateEntityTimezone(DC_Entity_Timezone_Details updateData)
        {
            bool flag = false;
            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); ;
            IDbDataParameter[] oParam = new IDbDataParameter[17];
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam[0] = new SqlParameter("@entityId", updateData.EntityID);
                oParam[1] = new SqlParameter("@trading_startTime", updateData.Trading_StartTime);
                oParam[2] = new SqlParameter("@trading_endTime", updateData.Trading_EndTime);
                oParam[3] = new SqlParameter("@active_yn", updateData.Active_YN);
                oParam[4] = new SqlParameter("@remark", updateData.Remark);
                oParam[7] = new SqlParameter("@updated_by", updateData.Updated_By);
                oParam[8] = new SqlParameter("@updated_at", DateTime.Now);
                oParam[9] = new SqlParameter("@bizdate_rollover_time", updateData.Biz_Date_Rollover_Local_Time);
                oParam[10] = new SqlParameter("@option_export_startTime", updateData.Option_Export_Local_Start_Time);
                oParam[11] = new SqlParameter("@option_export_endTime", updateData.Option_Export_Local_End_Time);
                oParam[12] = new SqlParameter("@option_fixing_export_startTime", updateData.Option_Fixing_Export_Local_Start_Time);
                oParam[13] = new SqlParameter("@option_fixing_export_endTime", updateData.Option_Fixing_Export_Local_End_Time);
                oParam[14] = new SqlParameter("@next_rollover_date", updateData.Next_Local_Rollover_Date);
                oParam[15] = new SqlParameter("@ID", updateData.ID);
                oParam[16] = new SqlParameter("@offset", updateData.Offset);
                // Like the insert, any exception below is turned into false without logging.
                return oDBAccess.ExecuteStoredProc("UpdateEntityTimezone", oParam);
            }
            catch (Exception)
            {
                return flag;
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Deletes the time zone master rows whose ETM_ID appears in selectedIds, using one DELETE
        /// with an IN list.
        /// </summary>
        internal bool DB_DeleteEntityTimezone(string[] selectedIds)
        {
            bool flag = false;
            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); ;
            try
            {
                SQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Timezone_Master ");
                SQL.AppendLine("WHERE ETM_ID IN(");

                // Each id is quoted and escaped, with a comma line after every id but the last and
                // the closing parenthesis after the last; ids "3" and "7" give IN( '3' , '7' ).
                for (int i = 0; i < selectedIds.Length; i++)
                {
                    SQL.AppendLine("'" + EscapeSqlValue(selectedIds[i]) + "'");
                    if (i != selectedIds.Length - 1)
                    {
                        SQL.AppendLine(",");
                    }
                    else
                    {
                        SQL.AppendLine(")");
                    }
                }
                // With an empty array the IN list is never closed; whether ExecuteSQL then fails
                // or returns false, the method returns false.
                return oDBAccess.ExecuteSQL(SQL.ToString());
            }
            catch (Exception)
            {
                return flag;
            }
            finally
            {
                oDBAccess = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the database server's current date and time through the accessor.
        /// </summary>
        internal DateTime DB_GetDateTime()
        {
            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return oDBAccess.GetServerDateTime();
            }
            catch (Exception ex)
            {
                // The new exception's message is the full ToString of the inner exception when
                // there is one, so the original type and stack text travel in the message.
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                oDBAccess = null;
                SQL = null;
            }
        }

        #endregion Entity zone

        #region FX Pair

        /// <summary>
        /// Returns id and code of active FX crosses from CrossDef in the definition database,
        /// ordered by code.
        /// </summary>
        internal DataTable DB_Get_Currency_Pairs()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable DT_FX_Pairs = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder();
                SQL.AppendLine("SELECT ID ,CODE");
                // ActivationFlag is compared to the string '1' here, while DB_Get_Any_Currency
                // compares it to the number 1.
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef  WITH (NOLOCK) Where TypeAsset='FX' and ActivationFlag='1' ORDER BY Code ASC");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns id and code of active FX assets from AssetDef in the definition database,
        /// ordered by code.
        /// </summary>
        internal DataTable DB_Get_Any_Currency()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable DT_FX_Pairs = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder();
                SQL.AppendLine("SELECT ID ,CODE");

                // Both TypeMarket and TypeAsset must be 'FX' for an asset to be listed.
                SQL.AppendLine("from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef where ActivationFlag=1 AND (TypeMarket ='FX' AND TypeAsset ='FX') ORDER BY Code ASC");

                

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion FX Pair

        #region System Status

        /// <summary>
        /// Passes one entity state record to the update_sys stored procedure; each argument maps to
        /// the parameter named beside it.
        /// </summary>
        internal bool DB_Update_Entity_Data(string entid, string sysobj, string keyf, string keyv, string Current_Value, string Prev_Value, string Action_Type, string Action_Prompt, string Updated_By, string Reason, string  Misc1, string Misc2, string Misc3, string System_State_Manual_YN)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParam = new IDbDataParameter[14];


            try
            {
                oParam[0] = new SqlParameter("@EntityID", entid);
                oParam[1] = new SqlParameter("@SystemObject", sysobj);
                oParam[2] = new SqlParameter("@KeyField", keyf);
                oParam[3] = new SqlParameter("@KeyValue", keyv);
                oParam[4] = new SqlParameter("@CurrentValue", Current_Value);
                oParam[5] = new SqlParameter("@PreviousValue", Prev_Value);
                oParam[6] = new SqlParameter("@ActionType", Action_Type);
                oParam[7] = new SqlParameter("@ActionPrompt", Action_Prompt);
                oParam[8] = new SqlParameter("@Reason", Reason);
                oParam[9] = new SqlParameter("@Updated_By", Updated_By);
                oParam[10] = new SqlParameter("@Misc1", Misc1);
                oParam[11] = new SqlParameter("@Misc2", Misc2);
                oParam[12] = new SqlParameter("@Misc3", Misc3);
                oParam[13] = new SqlParameter("@System_State_Manual_YN", System_State_Manual_YN);
                // Failures are rethrown with the inner exception's text, as in DB_GetDateTime.
                return oConn.ExecuteStoredProc("update_sys", oParam);
            }
            catch (Exception ex)
            {
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Loads entity state records through the load_sys stored procedure, filtered by entity,
        /// system object, key field and key value.
        /// </summary>
        internal DataTable DB_Load_Entity_Data(string entid, string sysobj, string keyf, string keyv)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParam = new IDbDataParameter[6];
            DataTable DT_FX_Pairs = new DataTable();
            try
            {
                oParam[0] = new SqlParameter("@EntityID", entid);
                oParam[1] = new SqlParameter("@SystemObject", sysobj);
                oParam[2] = new SqlParameter("@KeyField", keyf);
                oParam[3] = new SqlParameter("@KeyValue", keyv);
                return oConn.GetDataTableFromStProc("load_sys", oParam);
            }
            catch (Exception ex)
            {
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion System Status

        #region Business Date

        /// <summary>
        /// Inserts a new, already verified trade-date row for an entity, using the given date as
        /// unverified, transaction and previous date, the given user for all three audit stamps and
        /// the given next date.
        /// </summary>
        public bool Insert_NewRecord(long iEntityId, string Dtp_NewBusiness_Date, string iRemark, string iUserID, string iNextDate)
        {
            bool blnFlag = false;


            string sql = null;

            try
            {
                // Reuses the shared accessor if one is left from an earlier call.
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = "";
                sql = sql + " INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date";
                sql += "( ";
                sql += " FTD_Product_ID,";
                sql += " FTD_Entity_ID,";
                sql += " FTD_UnverifiedTransaction_Date,";
                sql += " FTD_Transaction_Date,";
                sql += " FTD_Previous_Date,";
                sql += " FTD_Remark,";
                sql += " FTD_Verified_Remark,";
                sql += " FTD_ActiveYN,";
                sql += " FTD_VerifiedYN,";
                sql += " FTD_Created_By,";
                sql += " FTD_Created_At,";
                sql += " FTD_Updated_By,";
                sql += " FTD_Updated_At,";
                sql += " FTD_Verified_By,";
                sql += " FTD_Verified_At,";
                sql += "FTD_Next_Transaction_Date";
                sql += ") ";
                sql += "	Values(  ";
                // The product id comes from a subquery on Product_Class; it must return exactly
                // one Product_Id, since more than one match makes the INSERT fail.
                sql = sql + "(select Product_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + "where Product_Code like '%BOND%')";
                sql = sql + "," + iEntityId.ToString();
                sql = sql + ",'" + EscapeSqlValue(Dtp_NewBusiness_Date);
                sql = sql + "','" + EscapeSqlValue(Dtp_NewBusiness_Date);
                sql = sql + "','" + EscapeSqlValue(Dtp_NewBusiness_Date);
                sql = sql + "','" + EscapeSqlValue(iRemark);
                // New rows are marked verified and active at once, with 'Autoverified' as the
                // verification remark.
                sql += "','Autoverified','Y','Y'";
                sql = sql + ", '" + EscapeSqlValue(iUserID);
                sql += "',GETDATE ()";
                sql = sql + ", '" + EscapeSqlValue(iUserID);
                sql += "',  GETDATE ()";
                sql = sql + ", '" + EscapeSqlValue(iUserID);
                sql += "',  GETDATE ()";
                sql = sql + ", '" + EscapeSqlValue(iNextDate);
                sql += " ' ) ";
                if (oDBAccess.ExecuteSQL(sql))
                {
                    blnFlag = true;
                }
                else
                {
                    blnFlag = false;
                }
                return blnFlag;
            }
            catch (Exception Ex)
            {
                throw new Exception("Error occurred at Insert_NewRecord : " + Ex.Message, Ex);
            }
            finally
            {
                sql = null;
            }
        }

        /// <summary>
        /// Returns name and id of every entity whose alias matches none of the excluded patterns;
        /// unlike DB_Get_Entity_Details it has no active-status filter.
        /// </summary>
        public DataTable get_Entity_Name()
        {
            string query = null;

            try
            {
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                query = "";
                query = query + "SELECT entity_name,entity_id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH (NOLOCK) WHERE entity_alias  not like '%Adm%' AND entity_alias not like '%Aut%' AND entity_alias not like '%Reg%' ";
                return oDBAccess.GetDataTable(query.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                query = null;
            }
        }

        /// <summary>
        /// Overwrites an entity's business date with the values in the TradeDate_Contract and then
        /// copies the resulting dates into Fx_Trade_Date in the DCD database.
        /// </summary>
        public bool set_BusinessDate(long Entity_ID, TradeDate_Contract obj)
        {
            bool blnFlag = false;

            string sql = null;
            string sqlisert = null;
            try
            {
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = "";

                sql = "UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH(ROWLOCK)";
                sql += " SET ";
                // The previous date takes the transaction date from before this update, because
                // SET expressions read the row's old values.
                sql += " FTD_Previous_date=FTD_Transaction_date";
                sql = sql + " ,FTD_Transaction_date='" + EscapeSqlValue(Convert.ToString(obj.FTD_Transaction_Date)) + "'";
                sql = sql + " ,FTD_Remark='" + EscapeSqlValue(Convert.ToString(obj.FTD_Remark)) + "'";
                sql = sql + " ,FTD_ActiveYN='" + EscapeSqlValue(Convert.ToString(obj.FTD_ActiveYN)) + "'";
                sql = sql + " ,FTD_Updated_By='" + EscapeSqlValue(Convert.ToString(obj.FTD_Updated_By)) + "'";
                sql += " ,FTD_Updated_At=GETDATE()";
                sql = sql + " ,FTD_VerifiedYN='" + EscapeSqlValue(Convert.ToString(obj.FTD_VerifiedYN)) + "'";
                sql = sql + " ,FTD_Verified_Remark='" + EscapeSqlValue(Convert.ToString(obj.FTD_Verifed_Remark)) + "'";
                sql = sql + " ,FTD_Verified_By='" + EscapeSqlValue(Convert.ToString(obj.FTD_Verified_By)) + "'";
                // The verified time is always stamped now, whatever FTD_VerifiedYN the contract
                // carries.
                sql += " ,FTD_Verified_At=GETDATE ()";
                sql = sql + " WHERE FTD_Entity_ID ='" + Entity_ID.ToString() + "'";

                // The two statements run without a transaction: if the Fx_Trade_Date update fails,
                // the PelroRio_Trade_Date change has already been applied and false is returned.
                if (oDBAccess.ExecuteSQL(sql))
                {
                    sqlisert = "";
                    sqlisert = "UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Fx_Trade_Date WITH(ROWLOCK)";
                    sqlisert += " SET ";
                    sqlisert += " Transaction_Date= FTD.FTD_Transaction_Date  ";
                    sqlisert += " ,Previous_Date=FTD.FTD_Previous_Date";
                    sqlisert += " ,Updated_At=GETDATE ()";
                    sqlisert = sqlisert + " ,Updated_By='" + EscapeSqlValue(Convert.ToString(obj.FTD_Updated_By)) + "'";
                    // The copy reads PelroRio_Trade_Date after the first update, so Fx_Trade_Date
                    // receives the new transaction date and the shifted previous date.
                    sqlisert = sqlisert + "FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date AS FTD WITH (NOLOCK)";
                    sqlisert = sqlisert + " WHERE FTD_Entity_ID ='" + Entity_ID.ToString() + "'";
                    if (oDBAccess.ExecuteSQL(sqlisert))
                    {
                        blnFlag = true;
                    }
                    else
                    {
                        blnFlag = false;
                    }
                }
                else
                {
                    blnFlag = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                sqlisert = null;
            }

            return blnFlag;
        }

        #endregion Business Date

        #region Business Date - Auto Update and Verifies

        /// <summary>
        /// Reads the entity's trade-date row and the number of its log rows updated today, then
        /// returns the trade-date row by running its query again.
        /// </summary>
        public DataTable get_DB_BusinessDate(string I_Entity_ID, string I_strDateTime, string I_strUpdatedBy, string I_strVerifiedBy, int I_intCnt = 0, string I_strVerifiedAt = "", string I_strUnverifiedBDate = "")
        {
            string sql = null;
            string sql_log = null;
            DataTable DT_Stauts = new DataTable();
            DataTable DT_Cnt = new DataTable();
            try
            {
                sql_log = "";
                I_intCnt = 0;

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = "";
                sql = sql + "SELECT FTD_Transaction_Date ,FTD_Updated_By,FTD_Verified_By,FTD_Verified_At,FTD_Unverifiedtransaction_Date FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Pelrorio_Trade_Date WITH (NOLOCK) ";
                sql = sql + " WHERE FTD_Entity_ID='" + EscapeSqlValue(I_Entity_ID) + "'";

                sql_log = "";
                sql_log = sql_log + "SELECT COUNT(FTD_ID) as Cnt1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Pelrorio_Trade_Date_Log WITH (NOLOCK) ";
                sql_log += " Where ";
                // Converting both sides to style 101 text (mm/dd/yyyy) and back drops the time of
                // day, so the comparison is by calendar day.
                sql_log += "Convert(DateTime, Convert(VarChar, FTD_Updated_At, 101))";
                sql_log += "= Convert(DateTime, Convert(VarChar, getdate(), 101))";
                sql_log = sql_log + " AND FTD_Entity_ID='" + EscapeSqlValue(I_Entity_ID) + "'";
                DT_Stauts = oDBAccess.GetDataTable(sql);
                DT_Cnt = oDBAccess.GetDataTable(sql_log);

                if (DT_Cnt.Rows.Count != 0)
                {
                    I_intCnt = Convert.ToInt32(DT_Cnt.Rows[0]["Cnt1"]);
                }
                if (DT_Stauts.Rows.Count != 0)
                {
                    I_strDateTime = DT_Stauts.Rows[0]["FTD_Transaction_Date"] == System.DBNull.Value ? "" : DT_Stauts.Rows[0]["FTD_Transaction_Date"].ToString();
                    I_strUpdatedBy = DT_Stauts.Rows[0]["FTD_Updated_By"] == System.DBNull.Value ? "" : DT_Stauts.Rows[0]["FTD_Updated_By"].ToString();
                    I_strVerifiedBy = DT_Stauts.Rows[0]["FTD_Verified_By"] == System.DBNull.Value ? "" : DT_Stauts.Rows[0]["FTD_Verified_By"].ToString();
                    I_strVerifiedAt = DT_Stauts.Rows[0]["FTD_Verified_At"] == System.DBNull.Value ? "" : DT_Stauts.Rows[0]["FTD_Verified_At"].ToString();
                    I_strUnverifiedBDate = DT_Stauts.Rows[0]["FTD_Unverifiedtransaction_Date"] == System.DBNull.Value ? "" : DT_Stauts.Rows[0]["FTD_Unverifiedtransaction_Date"].ToString();
                }
                // The returned table is the same query's result, fetched again on the shared
                // accessor.
                return oDBAccess.GetDataTable(sql.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                sql = null;
                sql_log = null;
                DT_Stauts = null;
                DT_Cnt = null;
            }
        }

        #endregion Business Date - Auto Update and Verifies

        #region Next Local Rollover DateTime

        /// <summary>
        /// Same effect as db_update_Next_Local_Rollover_Time, but the date text is stored as given
        /// rather than passed through Core_Date.PelroRioDate. No transaction is begun here.
        /// </summary>
        public bool db_update_Next_Local_Rollover_DateTime(long I_lngEntityId, string I_strNext_Local_Rollover_DateTime)
        {
            bool blnFlag = false;
            bool blnTransactionBegan = false;
            string sql = null;
            try
            {
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = "";

                sql = "UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Timezone_Master WITH(ROWLOCK)";
                sql += " SET ";
                // The date text is only quote-escaped, not reformatted, so it must already be in a
                // form the column accepts.
                sql = sql + " Next_Local_Rollover_Date='" + EscapeSqlValue(I_strNext_Local_Rollover_DateTime) + "'";

                sql = sql + " WHERE ETM_EntityID ='" + I_lngEntityId.ToString() + "'";

                if (oDBAccess.ExecuteSQL(sql))
                {
                    // Marks the entity rolled over for the day once the date is stored, through
                    // UpdateRolloverforday's own accessor.
                    if (UpdateRolloverforday("Y", I_lngEntityId.ToString()))
                    {
                        blnFlag = true;
                    }
                    blnFlag = true;
                }
                else
                {
                    blnFlag = false;
                }
            }
            catch (System.Exception Ex)
            {
                if (blnTransactionBegan)
                {
                    oDBAccess.RollBackTransaction(true);
                }
                blnFlag = false;
                throw new Exception("Error occurred at Db_update_Next_Local_Rollover_DateTime : " + Ex.Message, Ex);
            }
            return blnFlag;
        }

        #endregion Next Local Rollover DateTime

        #region Next Transaction Date

        /// <summary>
        /// Sets an entity's FTD_Next_Transaction_Date and writes an audit row in one transaction,
        /// committing only when both succeed.
        /// </summary>
        public bool DB_Update_Next_Business_Date(long iEntityId, string sGlobal_NextBusiness_Date,  string LoginID)
        {
            bool blnFlag = false;
            string sql = null;
            string sql_log = "";

            try
            {
                // Assigns the shared oDBAccess field, so this transaction's accessor is what later
                // methods that test the field for null will reuse.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBAccess.BeginTransaction(OnErrorAction.DoNothing);

                sql = "";

                sql = "UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH(ROWLOCK)";
                sql += " SET ";
                sql = sql + " FTD_Next_Transaction_Date='" + EscapeSqlValue(sGlobal_NextBusiness_Date) + "'";

                sql = sql + " WHERE FTD_Entity_ID ='" + iEntityId.ToString()+ "'"; ;
                // The audit text is built before the update runs but executed after it, so the log
                // row records the new next transaction date; the accessor argument selects the
                // private overload below.
                sql_log = get_AuditTrail_SQL("U", iEntityId.ToString(), LoginID, oDBAccess);

                // A failure of either statement rolls back both, so the date never changes without
                // its audit row.
                if (oDBAccess.ExecuteSQL(sql))
                {
                    if (oDBAccess.ExecuteSQL(sql_log))
                    {
                        if (oDBAccess != null)
                        {
                            oDBAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                        }
                        blnFlag = true;
                    }
                    else
                    {
                        if (oDBAccess != null)
                        {
                            oDBAccess.RollBackTransaction(true);
                        }
                        blnFlag = false;
                    }
                }
                else
                {
                    if (oDBAccess != null)
                    {
                        oDBAccess.RollBackTransaction(true);
                    }
                    blnFlag = false;
                }
            }
            catch (System.Exception Ex)
            {
                if (oDBAccess != null)
                {
                    oDBAccess.RollBackTransaction(true);
                }
                blnFlag = false;

                throw new Exception("Error occurred at Db_update_Next_Local_Rollover_DateTime : " + Ex.Message, Ex);
            }
            return blnFlag;
        }

        #endregion Next Transaction Date



        /// <summary>
        /// Builds an INSERT copying the entity's PelroRio_Trade_Date row into the log with the
        /// given action type and login, without an old/new flag, with an empty sequence id and with
        /// the current time in place of the verified time. I_objDB must be non-null because its
        /// columns are checked below; the one call in this file passes the transaction's accessor.
        /// </summary>
        private String get_AuditTrail_SQL(string I_strIUDFlag, string I_strEntityId, string LoginID, IFINIQDBAccess I_objDB = null)
        {
            string sQuery = null;
            string sSQLString = null;
            try
            {
                sSQLString = "";
                sSQLString = sSQLString + " INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date_Log";
                sSQLString += "( ";
                sSQLString += " FTD_AuditId,";
                sSQLString += " FTD_SequenceID,";
                sSQLString += " FTD_ActionDoneAt,";
                sSQLString += " FTD_ActionDoneBy,";
                sSQLString += " FTD_IUDType,";
                sSQLString += " FTD_ID,";
                sSQLString += " FTD_Product_ID,";
                sSQLString += " FTD_Entity_ID,";
                sSQLString += " FTD_Sub_Entity_ID,";
                sSQLString += " FTD_UnverifiedTransaction_Date,";
                sSQLString += " FTD_Transaction_Date,";
                sSQLString += " FTD_Previous_Date,";
                sSQLString += " FTD_Remark,";
                sSQLString += " FTD_Verified_Remark,";
                sSQLString += " FTD_ActiveYN,";
                sSQLString += " FTD_VerifiedYN,";
                sSQLString += " FTD_Created_By,";
                sSQLString += " FTD_Created_At,";
                sSQLString += " FTD_Updated_By,";
                sSQLString += " FTD_Updated_At,";
                sSQLString += " FTD_Verified_By,";
                sSQLString += " FTD_Verified_At";
                // As in the public overload, the column list and the select list each check the
                // optional column so they stay aligned.
                if (I_objDB.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "PelroRio_Trade_Date", "FTD_Next_Transaction_Date"))
                {
                    sSQLString += " ,FTD_Next_Transaction_Date";
                }

                sSQLString += ") ";
                // The audit id is the log's highest FTD_AuditID plus one, or 1 when the log is
                // empty.
                sSQLString = sSQLString + " SELECT (SELECT CASE WHEN MAX(FTD_AuditID) IS NULL THEN 1 ELSE MAX(FTD_AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date_Log WITH (NOLOCK) ) Audit_ID,";
                sSQLString = sSQLString + " '' as FTD_Sequence_ID,getdate(),'" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(LoginID) + "','" + EscapeSqlValue(I_strIUDFlag) + "',";
                sSQLString += " FTD_ID, FTD_Product_ID, FTD_Entity_ID, FTD_Sub_Entity_ID, FTD_UnverifiedTransaction_Date, FTD_Transaction_Date, FTD_Previous_Date, FTD_Remark, ";
                // GETDATE() fills the FTD_Verified_At column of the log row, so it holds the time
                // of this action rather than the row's verification time.
                sSQLString += " FTD_Verified_Remark, FTD_ActiveYN, FTD_VerifiedYN, FTD_Created_By, FTD_Created_At, FTD_Updated_By, FTD_Updated_At, FTD_Verified_By,GETDATE() ";
                if (I_objDB.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "PelroRio_Trade_Date", "FTD_Next_Transaction_Date"))
                {
                    sSQLString += " ,FTD_Next_Transaction_Date";
                }
                sSQLString = sSQLString + "  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH (NOLOCK)";
                sSQLString = sSQLString + "  WHERE FTD_Entity_ID='" + EscapeSqlValue(I_strEntityId) + "'";
                sQuery = sSQLString;
            }
            catch (System.Exception Ex)
            {
                throw new System.Exception("Error occurred at get_AuditTrail_SQL : " + Ex.Message, Ex);
            }
            return sQuery;
        }



        #region Entity TimeZone Map

        /// <summary>
        /// Deletes the time zone mapping for one entity and returns the accessor's result.
        /// </summary>
        public bool DB_delete_Record(long entityid)
        {
            IFINIQDBAccess oAccessor = null;
            oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            string strSQL = "";
            try
            {
                strSQL = "";
                strSQL = strSQL + " DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_TimeZone_Map ";
                strSQL = strSQL + " WHERE EntityID='" + entityid.ToString() + "'";

                if (oAccessor.ExecuteSQL(strSQL.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception Ex)
            {
                throw new System.Exception("Error occurred at DB_Get_Entity_Details : " + Ex.Message, Ex);
            }
        }

        /// <summary>
        /// Returns all entity time zone mappings with the entity name, formatting created and
        /// updated times as text in a 12-hour pattern.
        /// </summary>
        internal DataTable DB_Get_Entity_TimeZone_Map_Details()
        {
            DataTable DT_FX_Data = new DataTable("Dummy");
            string sql = "";
            try
            {
                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                {
                    sql = "";

                
                    // The left outer join keeps mappings for entity ids missing from
                    // Entity_Master, with a null entity_name.
                    sql = "SELECT ETM.EntityID,EM.entity_name, ETM.TimeZone, ETM.Created_By,Format (ETM.Created_At,'dd-MMM-yyyy hh:mm:ss tt') as Created_At ,ETM.Updated_By, Format (ETM.Updated_At,'dd-MMM-yyyy hh:mm:ss tt') as Updated_At " +
                        "FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_TimeZone_Map ETM WITH (NOLOCK)";
                    sql = sql + " LEFT OUTER JOIN " ;
                    sql = sql + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH (NOLOCK) ";
                    sql += " ON ETM.EntityID = EM.entity_id";

                    return oConn.GetDataTable(sql);
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("Error occurred at DB_Get_Entity_Details : " + Ex.Message, Ex);
            }
        }

        /// <summary>
        /// Inserts or updates an entity's time zone mapping depending on mode, which is compared
        /// case-sensitively to "Insert" and "Update".
        /// </summary>
        public bool DB_Add_New_Entity_TimeZone_Map(DC_Entity_TimeZone_Map_Details add_data, string mode)
        {
            IDbDataParameter[] oParam = new IDbDataParameter[7];

            try
            {
                SQL = new StringBuilder();
                IFINIQDBAccess oAccessor = null;
                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (mode == "Insert")
                {
                    SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_TimeZone_Map  ");
                    SQL.AppendLine("(TimeZone,EntityID,Created_By,Created_At) VALUES ");
                    SQL.AppendLine(" ('" + EscapeSqlValue(Convert.ToString(add_data.TimeZone)) + "' , ");
                    SQL.AppendLine(" " + add_data.EntityID.ToString() + ",");
                    SQL.AppendLine(" '" + EscapeSqlValue(Convert.ToString(add_data.Created_By)) + "', ");
                    // Created_At is stored from FORMAT text in a 12-hour 'dd-MMM-yyyy hh:mm:ss tt'
                    // pattern, the same pattern the update uses for Updated_At.
                    SQL.AppendLine("  Format (Getdate(),'dd-MMM-yyyy hh:mm:ss tt') ) ");
                    Array.Resize(ref oParam, 5);
                    if (oAccessor.ExecuteSQL(SQL.ToString()))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (mode == "Update")
                {
                    // The update targets the mapping by EntityID and changes only the time zone
                    // and the updated stamps.
                    SQL.AppendLine(" UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_TimeZone_Map  ");
                    SQL.AppendLine("SET  TimeZone='" + EscapeSqlValue(Convert.ToString(add_data.TimeZone)) + "'");
                    SQL.AppendLine(" , Updated_By ='" + EscapeSqlValue(Convert.ToString(add_data.Updated_By)) + "'");
                    SQL.AppendLine(" ,Updated_At = Format (Getdate(),'dd-MMM-yyyy hh:mm:ss tt') ");
                    SQL.AppendLine(" WHERE EntityID= " + add_data.EntityID.ToString());
                    Array.Resize(ref oParam, 2);
                    if (oAccessor.ExecuteSQL(SQL.ToString()))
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
                    // Any other mode value writes nothing and still returns true.
                    return true;
                }
            }
            catch (Exception Ex)
            {
                // Errors reach the client as a FaultException carrying only the innermost
                // exception's message.
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
            }
        }

        #endregion

        #region rollover for day

        /// <summary>
        /// Sets the RolledoverforDay flag of one entity's time zone master row; callers pass "Y"
        /// after storing a next local rollover date and "N" when the entity's system goes online.
        /// </summary>
        internal bool UpdateRolloverforday(string value, string entityID)
        {
            IFINIQDBAccess oAccessor = null;
            
            string sql = "";
            try
            {
                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = "";
                // Both the value and the entity id are quote-escaped, because the id arrives here
                // as a string.
                sql = "Update " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_TimeZone_Master WITH (ROWLOCK) set RolledoverforDay ='" + EscapeSqlValue(value) + "' where ETM_EntityID ='" + EscapeSqlValue(entityID) + "' ";
                
                if (oAccessor.ExecuteSQL(sql.ToString()))
                {
                    return true;
                    
                }
                return false;
            }
            catch (System.Exception Ex)
            {
                throw new System.Exception("Error occurred at DB_Get_Entity_Details : " + Ex.Message, Ex);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal, for example
        /// it's becomes it''s; null becomes an empty string, so a missing value is written as ''.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        #endregion

    }
}
