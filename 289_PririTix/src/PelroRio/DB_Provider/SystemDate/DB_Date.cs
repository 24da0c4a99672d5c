/*
 * Reads and writes entity system state, trade dates, time-zone offsets, a service lock row and the
 * holiday calendar by building SQL Server statements as strings and running them through accessors
 * from PELRORIO_DB_FACTORY. Each public method puts a fresh common-database accessor in the shared
 * objDBAccessor field and a fresh builder in strSQL, then nulls both in finally, so calls on one
 * instance must not overlap. The two trade-date methods get audit INSERT...SELECT text from
 * get_AuditTrail_SQL first, then run the old audit, the update, the optional Fx sync and the new
 * audit inside one transaction. Holiday checks load the calendar once per instance and filter it
 * in memory.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;

namespace PelroRio.DB_Provider.SystemDate
{
    /// <summary>
    /// Every read of row 0 in these methods is preceded by a Rows.Count or Length test. A missing
    /// row therefore gives an empty string, a caller-supplied fallback or a false result, not an
    /// index exception.
    /// </summary>
    public class DB_Date
    {
		/// <summary>
		/// Builder shared by the public methods. Each method assigns a new one before appending, so
		/// no text carries over between calls. get_AuditTrail_SQL uses its own local builder, so
		/// calling it partway through a trade-date update leaves this one untouched.
		/// </summary>
		System.Text.StringBuilder strSQL;

		/// <summary>
		/// Accessor for the common database. The public methods replace it on entry and null it in
		/// finally. get_AuditTrail_SQL also assigns it, and that assignment outlives the call.
		/// </summary>
		SVCLib.Core.DB.IFINIQDBAccess objDBAccessor;

        /// <summary>
        /// Private, set to true only by GetHolidayCcyPairs and never set back to false. Each
        /// DB_Date instance therefore keeps the first calendar it loads successfully.
        /// </summary>
        private bool _blnHolidayLoadedIntoCache;

        /// <summary>
        /// The holiday table read by CheckCurrencyHolidayFromCache, kept for its later calls.
        /// </summary>
        private System.Data.DataTable objDataTable;

        /// <summary>
        /// This method is to get the system state details of each entity.
        /// </summary>
        public System.Data.DataTable DB_Get_System_State_Details()

        {
            strSQL = new System.Text.StringBuilder();

            objDBAccessor = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
            try
            {

                // Entity_Master supplies the name, Entity_TimeZone_Master the trading hours, and
                // Entity_System_State the current and previous state, the prompt and who changed
                // it last.
                strSQL.AppendLine(" SELECT ");
				strSQL.AppendLine(" Entity_Name,");
				strSQL.AppendLine(" EM.Entity_Id ,");
				strSQL.AppendLine(" ETM_Trading_StartTime ,");
				strSQL.AppendLine(" ETM_Trading_EndTime ,");
				strSQL.AppendLine(" Current_Value, ");
                strSQL.AppendLine(" Prev_Value, ");
                strSQL.AppendLine(" Action_Prompt, ");
                strSQL.AppendLine(" Updated_At, ");
                strSQL.AppendLine(" Updated_By");
                strSQL.AppendLine(" FROM ");
                // WITH (NOLOCK) reads without taking shared locks. A row that another transaction
                // is changing can come back in its uncommitted state.
                strSQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_TimeZone_Master ETM with (nolock)");
                strSQL.AppendLine(" INNER JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM with (nolock)");
				strSQL.AppendLine(" ON ETM.ETM_EntityID = EM.Entity_Id");
                strSQL.AppendLine(" LEFT OUTER JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State ESS with (nolock)");
                strSQL.AppendLine(" ON ETM.ETM_EntityID = ESS.Entity_Id");
				// These three filters select the whole-system state entry. It is the same
				// System_Object, Key_Field and Key_Value combination that
				// DB_update_Entity_System_State looks up and writes.
				strSQL.AppendLine(" WHERE System_Object = 'SYSTEM' ");
				strSQL.AppendLine(" AND Key_Field='SYSTEM' AND Key_Value ='ALL - ALL'");
				return objDBAccessor.GetDataTable(strSQL.ToString());
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Both fields are cleared even when the query throws. The DataTable already
				// returned is a separate object and stays usable.
				objDBAccessor = null;
				strSQL = null;
			}
		}

		/// <summary>
		/// Returns the active entities that the user is mapped to with Member_Type 'L', one row per
		/// mapping, sorted by entity name. A user with no such mapping gets a table with no rows.
		/// </summary>
		public System.Data.DataTable DB_Get_Entity_Details(string strUserID)
		{
			strSQL = new System.Text.StringBuilder();

			objDBAccessor = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
			try
			{
				strSQL.AppendLine(" SELECT EMM.Member_ID,EMM.Entity_ID,EM.Entity_Name, EM.Entity_Code, EM.Rateset_Name");
				// This is an old-style comma join. The pairing condition EM.Entity_Id =
				// EMM.Entity_Id sits in the WHERE clause below; removing it would pair every
				// mapping with every entity.
				strSQL.AppendLine(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM WITH(NOLOCK),  " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK)");
				// The user id is the only caller text in this query. It goes through gFixSQLString
				// before being placed inside the quotes.
				strSQL.AppendLine(" WHERE EMM.Member_Type = 'L' AND EMM.Member_ID = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strUserID) + "'");
				strSQL.AppendLine(" AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y'");
				strSQL.AppendLine(" ORDER BY EM.Entity_Name");
				return objDBAccessor.GetDataTable(strSQL.ToString());
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				objDBAccessor = null;
				strSQL = null;
			}
		}

        /// <summary>
        /// Returns FTD_Verified_At for the entity, formatted by Core_Date.PelroRioDate, or an empty
        /// string when the entity has no trade-date row. The offset is parsed only inside the row
        /// branch, so a bad offset throws only when a row exists.
        /// </summary>
        public string Get_pelrorio_trade_date_updatedat(string strEntityID, string I_strOffSet)
        {
            objDBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            // This local shadows the holiday-cache field of the same name. Reading trade dates
            // here therefore never replaces the cached calendar.
            System.Data.DataTable objDataTable = new System.Data.DataTable();
            int intMinute, intOffSet, intSign, intHourOffSet;
            string strUpdatedAt="";
            try
            {
                strSQL = new StringBuilder();

                strSQL.AppendLine(" SELECT FTD_Verified_At FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE FTD_Entity_ID='" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strEntityID) + "'");
                objDataTable = objDBAccessor.GetDataTable(strSQL.ToString());
                // Only the first row is used. If several rows share the entity id, which one comes
                // first depends on the database, because the query has no ORDER BY.
                if (objDataTable.Rows.Count > 0)
                {
                    strUpdatedAt = objDataTable.Rows[0]["FTD_Verified_At"].ToString();

                    // Convert.ToInt32 of the whole offset chooses the branch. For "-0530" the
                    // value -530 is negative and Substring(3) gives "30". A one-character offset
                    // such as "5" is used as it is. "0530" drops two characters and also gives
                    // "30". A non-numeric offset throws FormatException here. A two-character
                    // positive offset such as "12" leaves an empty substring, and converting that
                    // throws too.
                    if (System.Convert.ToInt32(I_strOffSet) < 0)
                    {
                        intHourOffSet = System.Convert.ToInt32(I_strOffSet.ToString().Substring(3));
                    }
                    else if ((I_strOffSet.Length == 1))
                    {
                        intHourOffSet = System.Convert.ToInt32(I_strOffSet);
                    }
                    else
                    {
                        intHourOffSet = System.Convert.ToInt32(I_strOffSet.ToString().Substring(2));
                    }

                    if (intHourOffSet < 0)
                    {
                        intSign = -1;
                    }
                    else
                    {
                        intSign = 1;
                    }
                    intMinute = System.Convert.ToInt32(I_strOffSet.ToString());
                    intOffSet = System.Math.Abs(intHourOffSet);
                    // The stored FTD_Verified_At text is what Core_Date.PelroRioDate formats. A
                    // null column reaches it as an empty string, because DBNull.ToString() returns
                    // "".
                    return PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(strUpdatedAt);
                }
                else
                {
                    strUpdatedAt = "";
                    return strUpdatedAt;
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns a one-row table with BusinessDate, PreviousDate and LocalDateTime. LocalDateTime
        /// is the database server's getdate() shifted by the entity's ETM_Offset_TimeHr. The string
        /// parameters are passed by value and act only as fallbacks: the two dates keep the
        /// caller's values when the entity has no trade-date row. With no time-zone row, the method
        /// returns the empty result of that lookup instead of the three-column table.
        /// </summary>
        public DataTable DB_Get_BusinessDate_OffSet(string strEntityID, string strBusinessDate, string strPreviousDate, string strLocalDateTime)
        {
            objDBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            System.Data.DataTable objDataTable = new System.Data.DataTable();
            try
            {
                strSQL.AppendLine("SELECT FTD_Transaction_Date, FTD_Previous_Date FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE FTD_Entity_ID = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strEntityID) + "'");
                objDataTable = objDBAccessor.GetDataTable(strSQL.ToString());

                // The FTD columns replace the caller's fallback values only when the row exists.
                // ToString() turns a null column into an empty string.
                if (objDataTable.Rows.Count > 0)
                {
                    strBusinessDate = objDataTable.Rows[0]["FTD_Transaction_Date"].ToString();
                    strPreviousDate = objDataTable.Rows[0]["FTD_Previous_Date"].ToString();
                }
                objDataTable = new System.Data.DataTable();

                strSQL = new System.Text.StringBuilder();

                // The base time comes from the database server's clock, not from the machine
                // running this code.
                strSQL.AppendLine(" SELECT getDate() ");

                objDataTable = objDBAccessor.GetDataTable(strSQL.ToString());
                if (objDataTable.Rows.Count > 0)
                {
                    strLocalDateTime = objDataTable.Rows[0][0].ToString();
                }
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine("Select ETM_Offset_TimeHr from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_TimeZone_Master WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE ETM_EntityID = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strEntityID) + "'");

                objDataTable = objDBAccessor.GetDataTable(strSQL.ToString());
                if (objDataTable.Rows.Count > 0)
                {
                    string strOffsetTime = objDataTable.Rows[0]["ETM_Offset_TimeHr"].ToString();
                    int intHourOffSet, intSign;

                    // The offset text is read as sign and hours at the front and minutes in the
                    // last two characters. For "-0530", Substring(0, 3) gives "-05" = -5, the
                    // minutes are 30, and the total is (5 * 60 + 30) * -1 = -330. "0530" and
                    // "05:30" both give +330, because only the first two and the last two
                    // characters are used.
                    if (strOffsetTime.StartsWith("-"))
                    {
                        // Three characters keep the minus sign together with two hour digits. A
                        // shorter string such as "-5" makes Substring throw
                        // ArgumentOutOfRangeException.
                        intHourOffSet = System.Convert.ToInt32(strOffsetTime.ToString().Substring(0, 3));
                    }
                    else
                    {
                        intHourOffSet = System.Convert.ToInt32(strOffsetTime.ToString().Substring(0, 2));
                    }

                    if (intHourOffSet < 0)
                    {
                        intSign = -1;
                    }
                    else
                    {
                        intSign = 1;
                    }
                    int intMin = Convert.ToInt32(strOffsetTime.ToString().Substring(strOffsetTime.Length - 2));
                    // Hours and minutes are added as magnitudes and the sign is applied once at
                    // the end, so the minutes follow the sign of the hours. -05:30 becomes -330,
                    // not -300 + 30 = -270.
                    int intMinute = (System.Math.Abs(intHourOffSet) * 60 + intMin) * intSign;
                    strSQL = new System.Text.StringBuilder();

                    // DateAdd with datepart n adds minutes. The server time is first reformatted
                    // by Core_Date.PelroRioDateTime and then embedded as a quoted literal, so SQL
                    // Server must be able to read that format back as a date.
                    strSQL.AppendLine(" SELECT DateAdd(n," + intMinute.ToString() + ",'" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(strLocalDateTime) + "')");

                    objDataTable = objDBAccessor.GetDataTable(strSQL.ToString());
                    if (objDataTable.Rows.Count > 0)
                    {
                        strLocalDateTime = objDataTable.Rows[0][0].ToString();
                    }
                    else
                    {
                        // An empty DateAdd result leaves LocalDateTime blank rather than falling
                        // back to the unshifted server time.
                        strLocalDateTime = "";
                    }
                    // A new table replaces the query results so the caller gets fixed column
                    // names. Columns.Add(name) creates string columns, so all three values are
                    // text.
                    objDataTable = new System.Data.DataTable();
                    objDataTable.Columns.Add("BusinessDate");
                    objDataTable.Columns.Add("PreviousDate");
                    objDataTable.Columns.Add("LocalDateTime");
                    objDataTable.Rows.Add();
                    objDataTable.Rows[0]["BusinessDate"] = strBusinessDate;
                    objDataTable.Rows[0]["PreviousDate"] = strPreviousDate;
                    objDataTable.Rows[0]["LocalDateTime"] = strLocalDateTime;
                }
                return objDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Returns every row of the time-zone master with no filter: the offset, the trading hours,
        /// the rollover local time and the next rollover date of each entity.
        /// Next_Local_Rollover_Date is the column that db_update_Next_Local_Rollover_Time writes.
        /// </summary>
        public System.Data.DataTable DB_get_trading_time()
        {
            objDBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();

            try
            {
                strSQL.AppendLine("SELECT ETM_EntityID,ETM_OffSet_TimeHr,ETM_Trading_StartTime,ETM_Trading_EndTime ");
				strSQL.AppendLine(",Biz_Date_Rollover_Local_Time ");
				strSQL.AppendLine(",Next_Local_Rollover_Date ");
                strSQL.AppendLine(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_TimeZone_Master WITH(NOLOCK)");

                return objDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// This method is to update DB_update_Entity_System_State.
        /// </summary>
        public bool DB_update_Entity_System_State(string strActiveYN, long lngEntityId, string strEntityName, string strUserID)
        {
            objDBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            strSQL = new StringBuilder();
            System.Data.DataTable objDataTable = new System.Data.DataTable();
            try
            {
                // One lookup decides two things: whether to INSERT or UPDATE, and, for an existing
                // row, whether System_State_Manual_YN allows the change.
                strSQL.AppendLine("SELECT Entity_Id,System_State_Manual_YN FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE System_Object='SYSTEM' AND Key_Field = 'SYSTEM' AND Key_Value='ALL - ALL'");
                strSQL.AppendLine(" AND Entity_Id = " + lngEntityId.ToString());
                objDataTable = objDBAccessor.GetDataTable(strSQL.ToString());

                strSQL = new System.Text.StringBuilder();
                if (objDataTable.Rows.Count > 0)
                {
                    // Only an empty (or null) or "N" manual flag lets the change through. For any
                    // other value, such as "Y", nothing is appended, and the empty text is what
                    // reaches ExecuteSQL below; the return value then follows what ExecuteSQL
                    // reports for it.
                    if ((objDataTable.Rows[0]["System_State_Manual_YN"].ToString() == string.Empty) || (objDataTable.Rows[0]["System_State_Manual_YN"].ToString() == "N"))
                    {
                        strSQL.AppendLine("UPDATE " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State ");
                        // In a SQL Server UPDATE every SET expression reads the row as it was
                        // before the statement. Prev_Value therefore receives the old
                        // Current_Value, even though Current_Value is assigned later in the same
                        // statement.
                        strSQL.AppendLine(" SET Prev_Value=Current_Value,");
                        // The comparison is exact. "Y" means ONLINE with Action_Type 'N'; "y",
                        // null or any other value means OFFLINE with Action_Type 'E'.
                        if (strActiveYN == "Y")
                        {
                            strSQL.AppendLine("Current_Value='ONLINE',Action_Type='N'");
                            // Action_Prompt is chosen here from the new state, replacing whatever
                            // strEntityName held. The prompt text contains quotes of its own, so
                            // it goes through gFixSQLString before it is placed in the quoted
                            // literal.
                            strEntityName = PelroRio.NDLib.Core.Com.Core_String.gFixSQLString("System state is 'ONLINE'");
                        }
                        else
                        {
                            strSQL.AppendLine("Current_Value='OFFLINE',Action_Type='E'");
                            strEntityName = PelroRio.NDLib.Core.Com.Core_String.gFixSQLString("");
                        }
                        strSQL.AppendLine(",Action_Prompt='" + strEntityName + "',");
                        strSQL.AppendLine(" Updated_At=GetDate(),Updated_By='" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strUserID) + "'");
                        // Writing 'N' keeps the row open to later changes by this method, because
                        // only an empty or 'N' flag passes the check above.
                        strSQL.AppendLine(",System_State_Manual_YN = 'N' ");
                        strSQL.AppendLine(" WHERE Entity_Id = '" + lngEntityId.ToString() + "'");
                        strSQL.AppendLine(" AND System_Object='SYSTEM' AND Key_Field = 'SYSTEM' AND Key_Value='ALL - ALL'");
                    }
                }
                else
                {
                    strSQL.AppendLine("INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_System_State ");
                    strSQL.AppendLine("(Entity_Id,System_Object,Key_Field,Key_Value,Current_Value,Action_Type,Prev_Value,Action_Prompt,Updated_At,Updated_By,System_State_Manual_YN) ");
                    // A new row gets the same SYSTEM / SYSTEM / ALL - ALL key that the lookup and
                    // DB_Get_System_State_Details use. The next call finds it and updates it
                    // instead of inserting again.
                    strSQL.AppendLine(" VALUES ('" + lngEntityId.ToString() + "','SYSTEM','SYSTEM','ALL - ALL',");
                    if (strActiveYN == "Y")
                    {
                        strSQL.AppendLine("'ONLINE','N'");
                        strEntityName = PelroRio.NDLib.Core.Com.Core_String.gFixSQLString("System state is 'ONLINE'");
                    }
                    else
                    {
                        strSQL.AppendLine("'OFFLINE','E'");
                        strEntityName = PelroRio.NDLib.Core.Com.Core_String.gFixSQLString("");
                    }
                    // On insert, Prev_Value starts as an empty string and the manual flag starts
                    // at 'N'.
                    strSQL.AppendLine(",'','" + strEntityName + "',GetDate(),'" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strUserID) + "','N')");
                }
                if (objDBAccessor.ExecuteSQL(strSQL.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// This method is to insert update DB_InsertUpdate_PelroRio_Trade_Date.
        /// </summary>
        public bool DB_InsertUpdate_PelroRio_Trade_Date(long I_lngEntityId, string I_strUpdateTradeDateDays, string I_strAutoVerifyBusinessDateRollover, string iNextTradeDateUpdateDays, string sPreviousTradeDate, string sAuditTrailFlag, string strUserID)
        {
            // Rolls one entity's trade date forward by a day count, using the stored date as the
            // base. Nothing is inserted when the row is missing; the method returns false.
            // sAuditTrailFlag "UPDATE_OLD" logs the row before the change and "UPDATE_NEW" logs it
            // after; any other value skips logging but still performs the update.
            objDBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            strSQL = new System.Text.StringBuilder();
            System.Data.DataTable objDataTable = new System.Data.DataTable();
            StringBuilder objSbFx = new StringBuilder();
            string strSQLAuditTrail = string.Empty;
            string strSQLAuditTrailNew = string.Empty;
            bool blnTranStarted = false;
            int intSeqId = 0;
            try
            {
                blnTranStarted = true;
                // Only the existence of the row matters here. The UPDATE reads the stored
                // transaction date again itself.
                objDataTable = objDBAccessor.GetDataTable(" SELECT FTD_Transaction_Date FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH(NOLOCK) "
					+ " WHERE FTD_Entity_ID='" + I_lngEntityId.ToString() + "'");
                if (objDataTable.Rows.Count > 0)
                {
                    // A sequence number is drawn only for UPDATE_OLD; under UPDATE_NEW both audit
                    // texts carry 0. The flag is trimmed and upper-cased, so " update_old "
                    // matches.
                    if (sAuditTrailFlag.Trim().ToUpper() == "UPDATE_OLD")
                    {
                        intSeqId = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(objDBAccessor, "PelroRio_Trade_Date_Log", "FTD_SequenceID");
                    }
                    // Audit trail old value sql
                    strSQLAuditTrail = get_AuditTrail_SQL("U", "O", intSeqId, I_lngEntityId, strUserID);
                    // A blank day count means one day. This default has to be applied before
                    // ToSqlDayCount, which throws FormatException on empty text.
                    if (I_strUpdateTradeDateDays.Trim() == "")
                    {
                        I_strUpdateTradeDateDays = "1";
                    }
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" UPDATE FTD  WITH(ROWLOCK)");
                    // A blank sPreviousTradeDate copies the stored transaction date into
                    // FTD_Previous_date. Otherwise the given text is stored after gFixSQLString.
                    if (sPreviousTradeDate.Trim() == "")
                    {
                        strSQL.AppendLine(" SET FTD_Previous_date = FTD_Transaction_date,");
                    }
                    else
                    {
                        strSQL.AppendLine(" SET FTD_Previous_date = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(sPreviousTradeDate) + "',");
                    }
                    // Because every SET expression reads the pre-update row, both date columns and
                    // FTD_Next_Transaction_Date start from the stored date D. With days 1 and next
                    // days 2, the row becomes previous D, transaction D+1, next D+2. CONVERT style
                    // 106 writes 'dd mon yyyy', and REPLACE turns the spaces into hyphens to give
                    // 'dd-mon-yyyy'.
                    strSQL.AppendLine(" FTD_Transaction_date=replace(convert(varchar(11), DATEADD(day," + ToSqlDayCount(I_strUpdateTradeDateDays) + ",FTD_transaction_Date), 106), ' ', '-')");
                    strSQL.AppendLine(" ,FTD_UnverifiedTransaction_Date=replace(convert(varchar(11), DATEADD(day," + ToSqlDayCount(I_strUpdateTradeDateDays) + ",FTD_transaction_Date), 106), ' ', '-')");
                    strSQL.AppendLine(" ,FTD_Remark='NON GUI'");
                    strSQL.AppendLine(" ,FTD_ActiveYN='Y'");
                    strSQL.AppendLine(" ,FTD_Updated_By='" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strUserID) + "'");
                    strSQL.AppendLine(" ,FTD_Updated_At=getdate()");
                    // The next-date column is set only when the table has it.
                    // iNextTradeDateUpdateDays has no blank default, so an empty value throws
                    // FormatException when the column exists and is never parsed when it does not.
                    if (objDBAccessor.ColumnExists(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName, "PelroRio_Trade_Date", "FTD_Next_Transaction_Date"))
                    {
                        strSQL.AppendLine(",FTD_Next_Transaction_Date = REPLACE(CONVERT(VARCHAR(11), DATEADD(DAY," + ToSqlDayCount(iNextTradeDateUpdateDays) + ",FTD_Transaction_Date), 106), ' ', '-')");
                    }
                    // An exact "Y" stamps verification with strUserID and the server time. "y" or
                    // any other value resets verification, which sets FTD_Verified_At to NULL.
                    if (I_strAutoVerifyBusinessDateRollover == "Y")
                    {
                        strSQL.AppendLine(" ,FTD_VerifiedYN= 'Y'");
                        strSQL.AppendLine(",FTD_Verified_Remark='Autoverified',");
                        strSQL.AppendLine(" FTD_Verified_By='" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strUserID) + "',");
                        strSQL.AppendLine(" FTD_Verified_At=getdate()");
                    }
                    else
                    {
                        strSQL.AppendLine(",FTD_VerifiedYN= 'N',");
                        strSQL.AppendLine(" FTD_Verified_Remark='',");
                        strSQL.AppendLine(" FTD_Verified_By='',");
                        strSQL.AppendLine(" FTD_Verified_At=NULL");
                    }
                    // The join to the time-zone master limits the update to entities whose
                    // ETM_Active_YN is 'Y'. For an inactive entity the statement matches no row,
                    // even though the trade-date row was found above.
                    strSQL.AppendLine(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date FTD,");
                    strSQL.AppendLine(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Timezone_Master ETM");
                    strSQL.AppendLine(" WHERE FTD_Entity_ID='" + I_lngEntityId.ToString() + "'");
                    strSQL.AppendLine(" AND ETM_EntityId = FTD_Entity_ID ");
                    strSQL.AppendLine(" AND ETM_Active_YN = 'Y' ");

                    // After this newline the Fx builder is no longer empty. Once a row has been
                    // found, its text is passed to ExecuteSQL whether or not a sync UPDATE
                    // follows.
                    objSbFx.AppendLine();

                    // The Fx sync is tied to auto-verification. Fx_Trade_Date is touched only when
                    // the rollover is marked verified and that table exists in the DCDDBName
                    // database.
                    if (I_strAutoVerifyBusinessDateRollover == "Y")
                    {
                        // Sync the Dates in Fx Trade Date
                        if (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName).IsTableExists("Fx_Trade_Date"))
                        {
                            // This statement runs after the trade-date UPDATE in the same
                            // transaction and copies FTD's columns, so it receives the new dates.
                            objSbFx.AppendLine("UPDATE " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..Fx_Trade_Date");
                            objSbFx.AppendLine(" SET Transaction_Date = FTD.FTD_Transaction_Date, ");
                            objSbFx.AppendLine(" Previous_Date = FTD.FTD_Previous_Date, ");
                            objSbFx.AppendLine(" Updated_At = GetDate(), ");
                            objSbFx.AppendLine(" Updated_By = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strUserID) + "'");
                            objSbFx.AppendLine(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date As FTD");
                            objSbFx.AppendLine(" WHERE FTD.FTD_Entity_ID = " + I_lngEntityId.ToString());
                        }
                    }

                    // The new-value audit is built here but executed after the UPDATE. Its
                    // INSERT...SELECT reads the table when it runs, so it captures the new dates.
                    strSQLAuditTrailNew = get_AuditTrail_SQL("U", "N", intSeqId, I_lngEntityId, strUserID);


                }
                // All three texts are non-empty only when the row was found. A missing row ends
                // here with false, and nothing is written.
                if ((strSQL.ToString() != "") && (strSQLAuditTrail != "") && (strSQLAuditTrailNew != ""))
                {
                    if (blnTranStarted)
                    {
                        // Every statement from here to the commit shares one transaction. Each
                        // failure branch rolls back and returns false, so a failed Fx sync or
                        // new-value audit also undoes the date change.
                        objDBAccessor.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);
                    }
                    if (sAuditTrailFlag.Trim().ToUpper() == "UPDATE_OLD")
                    {
                        // The old-value audit must run before the UPDATE, because its
                        // INSERT...SELECT copies whatever the row holds at the moment it executes.
                        if (!objDBAccessor.ExecuteSQL(strSQLAuditTrail))
                        {
                            if (blnTranStarted)
                            {
                                objDBAccessor.RollBackTransaction(true);
                                return false;
                            }
                        }
                    }
                    if (objDBAccessor.ExecuteSQL(strSQL.ToString()))
                    {
                        if (objSbFx.ToString() != "")
                        {
                            if (objDBAccessor.ExecuteSQL(objSbFx.ToString()))
                            {
                                if (sAuditTrailFlag.Trim().ToUpper() == "UPDATE_NEW")
                                {
                                    if (objDBAccessor.ExecuteSQL(strSQLAuditTrailNew))
                                    {
                                        if (blnTranStarted)
                                        {
                                            objDBAccessor.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        if (blnTranStarted)
                                        {
                                            objDBAccessor.RollBackTransaction(true);
                                            return false;
                                        }
                                    }
                                }
                                else
                                {
                                    if (blnTranStarted)
                                    {
                                        objDBAccessor.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                if (blnTranStarted)
                                {
                                    objDBAccessor.RollBackTransaction(true);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            if (sAuditTrailFlag.Trim().ToUpper() == "UPDATE_NEW")
                            {
                                if (objDBAccessor.ExecuteSQL(strSQLAuditTrailNew))
                                {
                                    if (blnTranStarted)
                                    {
                                        objDBAccessor.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                                        return true;
                                    }

                                }
                                else
                                {
                                    if (blnTranStarted)
                                    {
                                        objDBAccessor.RollBackTransaction(true);
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                if (blnTranStarted)
                                {
                                    objDBAccessor.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                                    return true;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (blnTranStarted)
                        {
                            objDBAccessor.RollBackTransaction(true);
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Builds an INSERT ... SELECT that copies the entity's current PelroRio_Trade_Date row
        /// into PelroRio_Trade_Date_Log. The copy happens when the text is executed, not when it is
        /// built. I_strIUDFlag and sOldNewFlag go into the SQL text verbatim.
        /// </summary>
        private string get_AuditTrail_SQL(string I_strIUDFlag, string sOldNewFlag, int sSeqId, long I_strEntityId, string sAppUser)
        {
            StringBuilder strSB = new StringBuilder();
            // This assignment replaces the shared field while the calling trade-date method is
            // still using it, and finally clears only strSB. Every later call the caller makes,
            // including BeginTransaction and ExecuteSQL, goes through the accessor obtained by the
            // last call here.
            objDBAccessor = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            try
            {
                strSB.AppendLine(" INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date_Log");
                strSB.AppendLine("( ");
                strSB.AppendLine(" FTD_AuditId,");
                strSB.AppendLine(" FTD_SequenceID,");
                strSB.AppendLine(" FTD_ActionDoneAt,");
                strSB.AppendLine(" FTD_ActionDoneBy,");
                strSB.AppendLine(" FTD_IUDType,");
                strSB.AppendLine(" FTD_Old_New_Flag,");
                strSB.AppendLine(" FTD_ID,");
                strSB.AppendLine(" FTD_Product_ID,");
                strSB.AppendLine(" FTD_Entity_ID,");
                strSB.AppendLine(" FTD_Sub_Entity_ID,");
                strSB.AppendLine(" FTD_UnverifiedTransaction_Date,");
                strSB.AppendLine(" FTD_Transaction_Date,");
                strSB.AppendLine(" FTD_Previous_Date,");
                strSB.AppendLine(" FTD_Remark,");
                strSB.AppendLine(" FTD_Verified_Remark,");
                strSB.AppendLine(" FTD_ActiveYN,");
                strSB.AppendLine(" FTD_VerifiedYN,");
                strSB.AppendLine(" FTD_Created_By,");
                strSB.AppendLine(" FTD_Created_At,");
                strSB.AppendLine(" FTD_Updated_By,");
                strSB.AppendLine(" FTD_Updated_At,");
                strSB.AppendLine(" FTD_Verified_By,");
                strSB.AppendLine(" FTD_Verified_At");

                // The column list and the SELECT list must stay the same length. Both add
                // FTD_Next_Transaction_Date under the same ColumnExists test on the trade-date
                // table, so the log table needs that column whenever the trade-date table has it.
                if (objDBAccessor.ColumnExists(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName, "PelroRio_Trade_Date", "FTD_Next_Transaction_Date"))
                {
                    strSB.AppendLine(" ,FTD_Next_Transaction_Date");
                }

                strSB.AppendLine(") ");
                // The audit id is computed inside the statement: MAX plus one over the log, or 1
                // when the log is empty. A log whose highest id is 41 gets 42.
                strSB.AppendLine(" SELECT (SELECT CASE WHEN MAX(FTD_AuditID) IS NULL THEN 1 ELSE MAX(FTD_AuditID) + 1 END FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date_Log) Audit_ID,");
                // The sequence id is written as a quoted literal, for example '0' when the caller
                // drew none. The callers here pass "U" with "O" for the row before the change and
                // "N" for the row after it.
                strSB.AppendLine(" '" + sSeqId.ToString() + "' as FTD_Sequence_ID,getdate(),'" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(sAppUser) + "','" + I_strIUDFlag + "','" + sOldNewFlag + "',");
                strSB.AppendLine(" FTD_ID, FTD_Product_ID, FTD_Entity_ID, FTD_Sub_Entity_ID, FTD_UnverifiedTransaction_Date, FTD_Transaction_Date, FTD_Previous_Date, FTD_Remark, ");
                strSB.AppendLine(" FTD_Verified_Remark, FTD_ActiveYN, FTD_VerifiedYN, FTD_Created_By, FTD_Created_At, FTD_Updated_By, FTD_Updated_At, FTD_Verified_By, FTD_Verified_At ");


                if (objDBAccessor.ColumnExists(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName, "PelroRio_Trade_Date", "FTD_Next_Transaction_Date"))
                {
                    strSB.AppendLine(" ,FTD_Next_Transaction_Date");
                }

                strSB.AppendLine("  FROM  " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH(NOLOCK) ");
                // One log row is written per matching trade-date row. An entity with no row
                // produces an INSERT that adds nothing.
                strSB.AppendLine("  WHERE FTD_Entity_ID='" + I_strEntityId.ToString() + "'");


                string aa = strSB.ToString();
                return aa;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSB = null;
            }
        }

        /// <summary>
        /// Parses the day count as a whole number using the invariant culture and writes it back,
        /// so only digits with an optional minus sign reach the DATEADD text. " +2 " becomes "2";
        /// "-1" stays "-1". Empty text, "1.5" or letters throw FormatException, values beyond Int32
        /// throw OverflowException, and null throws ArgumentNullException.
        /// </summary>
        private static string ToSqlDayCount(string strDays)
        {
            return int.Parse(strDays, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        #region public bool db_update_Next_Local_Rollover_Time(long I_lngEntityId,string I_strNext_Local_Rollover_Time)
        /// <summary>
        /// This method is to update the next local rollover date of an entity.
        /// </summary>
        public bool db_update_Next_Local_Rollover_Time(long I_lngEntityId, string I_strNext_Local_Rollover_Time)
        {
            objDBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            strSQL = new System.Text.StringBuilder();
            try
            {
                strSQL.AppendLine("UPDATE " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Timezone_Master");
                strSQL.AppendLine("SET ");
                // The new value is stored as given after gFixSQLString; this method does not check
                // that it is a date.
                strSQL.AppendLine("Next_Local_Rollover_Date ='" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_strNext_Local_Rollover_Time) + "'");
                strSQL.AppendLine("WHERE ETM_EntityId ='" + I_lngEntityId.ToString() + "'");

                // The return value does not depend on ExecuteSQL's result. True comes back
                // whenever the call returns without throwing.
                objDBAccessor.ExecuteSQL(strSQL.ToString());
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }
        #endregion
        /// <summary>
        /// Stamps the 'SRV'/'SYSTMZ' row of LockStatus in the DCDDBName database with sAppUser. An
        /// existing row gets a new LockedAt and LockedBy; otherwise a row is inserted with the
        /// caller's IP and LockType 'X'. The write commits only when ExecuteSQL returns true. It is
        /// rolled back on a false result or an exception.
        /// </summary>
        public bool db_update_lock_status(string sAppUser,string strIPAddress)
        {
            objDBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            strSQL = new System.Text.StringBuilder();
            System.Data.DataTable objDataTable = new System.Data.DataTable();
            try
            {
                // The lookup and the later write both go through this accessor, so both run inside
                // the transaction opened here.
                objDBAccessor.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);
				PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDefinitionDBAccessor = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName);
                // IsIdentitySet is asked through a separate DCDDBName accessor. When ID is not an
                // identity column, the INSERT supplies ID itself from GetNextValue.
                bool blnIsIdentity = objDefinitionDBAccessor.IsIdentitySet("LockStatus", "ID");
                strSQL.AppendLine("SELECT * FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..LockStatus WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE ObjectType = 'SRV' AND ObjectCode = 'SYSTMZ'");
                objDataTable = objDBAccessor.GetDataTable(strSQL.ToString());
                strSQL = new System.Text.StringBuilder();

                if (objDataTable.Rows.Count > 0)
                {
                    strSQL.AppendLine(" UPDATE " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..LockStatus  WITH(ROWLOCK)");
                    strSQL.AppendLine(" SET LockedAt=GetDate(),LockedBy='" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(sAppUser) + "'");
                    // An existing row keeps its LockedIP, ObjectID and LockType; only the lock
                    // time and the user change.
                    strSQL.AppendLine(" WHERE ObjectType = 'SRV' AND ObjectCode = 'SYSTMZ'");
                }
                else
                {
                        strSQL.AppendLine(" INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..LockStatus ");
                        strSQL.AppendLine(" (");
                        if (!blnIsIdentity)
                        {
                            // The column list and the value list add ID under the same flag, so
                            // they stay aligned.
                            strSQL.AppendLine("ID,");
                        }
                        strSQL.AppendLine("ObjectType,ObjectCode,ObjectID,LockedAt,LockedBy,LockedIP,LockType)");
                        strSQL.AppendLine(" VALUES (");
                        if (!blnIsIdentity)
                        {
                            strSQL.AppendLine("'" + PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(objDBAccessor, "LockStatus", "ID") + "',");
                        }
                        strSQL.AppendLine("'SRV','SYSTMZ',NULL,GetDate(),'" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(sAppUser) + "','" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strIPAddress) + "','X')");
                }

                if (objDBAccessor.ExecuteSQL(strSQL.ToString()))
                {
                    objDBAccessor.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    objDBAccessor.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the try block is followed by RollBackTransaction and is
                // then rethrown.
                objDBAccessor.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Works like DB_Get_BusinessDate_OffSet, with two differences. BusinessDate is always the
        /// caller's strBusinessDate, because the trade-date row supplies only PreviousDate.
        /// LocalDateTime is a date alone, in 'dd-mon-yyyy' form. With no time-zone row, the empty
        /// lookup result is returned instead of the three-column table.
        /// </summary>
        public DataTable DB_Get_BusinessDate_OffSet_Parameter(string strEntityID, string strBusinessDate, string strPreviousDate, string strLocalDateTime)
        {
            objDBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            System.Data.DataTable objDataTable = new System.Data.DataTable();
            try
            {
                strSQL.AppendLine("SELECT FTD_Previous_Date FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE FTD_Entity_ID = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strEntityID) + "'");
                objDataTable = objDBAccessor.GetDataTable(strSQL.ToString());

                if (objDataTable.Rows.Count > 0)
                {
                    strPreviousDate = objDataTable.Rows[0]["FTD_Previous_Date"].ToString();
                }
                objDataTable = new System.Data.DataTable();

                strSQL = new System.Text.StringBuilder();
                // CONVERT style 113 begins with 'dd mon yyyy'. VARCHAR(11) keeps only those 11
                // characters and REPLACE adds the hyphens, so the time of day is dropped.
                strSQL.AppendLine(" SELECT Replace(CONVERT(VARCHAR(11), GETDATE(), 113),' ','-') ");
                objDataTable = objDBAccessor.GetDataTable(strSQL.ToString());
                if (objDataTable.Rows.Count > 0)
                {
                    strLocalDateTime = objDataTable.Rows[0][0].ToString();
                }
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine("Select ETM_Offset_TimeHr from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_TimeZone_Master WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE ETM_EntityID = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strEntityID) + "'");

                objDataTable = objDBAccessor.GetDataTable(strSQL.ToString());
                if (objDataTable.Rows.Count > 0)
                {
                    string strOffsetTime = objDataTable.Rows[0]["ETM_Offset_TimeHr"].ToString();
                    int intHourOffSet, intSign;

                    // Same parsing as in DB_Get_BusinessDate_OffSet: "-0530" gives -5 hours and 30
                    // minutes, for -330 minutes in total.
                    if (strOffsetTime.StartsWith("-"))
                    {
                        intHourOffSet = Convert.ToInt32(strOffsetTime.ToString().Substring(0, 3));
                    }
                    else
                    {
                        intHourOffSet = Convert.ToInt32(strOffsetTime.ToString().Substring(0, 2));
                    }

                    if (intHourOffSet < 0)
                    {
                        intSign = -1;
                    }
                    else
                    {
                        intSign = 1;
                    }
                    int intMin = Convert.ToInt32(strOffsetTime.ToString().Substring(strOffsetTime.Length - 2));
                    int intMinute = (System.Math.Abs(intHourOffSet) * 60 + intMin) * intSign;
                    strSQL = new System.Text.StringBuilder();
                    // DateAdd starts from midnight because the time was dropped above. An offset
                    // of -330 minutes gives the previous day and +330 gives the same day, and the
                    // result is cut back to 'dd-mon-yyyy'. The server date goes into the literal
                    // as read, without PelroRioDateTime.
                    strSQL.AppendLine("  SELECT  Replace(CONVERT(VARCHAR(11),DateAdd(n," + intMinute.ToString() + ",'" + strLocalDateTime + "') ,113),' ','-')");

                    objDataTable = objDBAccessor.GetDataTable(strSQL.ToString());
                    if (objDataTable.Rows.Count > 0)
                    {
                        strLocalDateTime = objDataTable.Rows[0][0].ToString();
                    }
                    else
                    {
                        strLocalDateTime = "";
                    }
                    objDataTable = new System.Data.DataTable();
                    objDataTable.Columns.Add("BusinessDate");
                    objDataTable.Columns.Add("PreviousDate");
                    objDataTable.Columns.Add("LocalDateTime");
                    objDataTable.Rows.Add();
                    objDataTable.Rows[0]["BusinessDate"] = strBusinessDate;
                    objDataTable.Rows[0]["PreviousDate"] = strPreviousDate;
                    objDataTable.Rows[0]["LocalDateTime"] = strLocalDateTime;
                }
                return objDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// This method is to insert update DB_InsertUpdate_PelroRio_Trade_Date.
        /// </summary>
        public bool DB_InsertUpdate_PelroRio_Trade_Date_Parameter(long I_lngEntityId, string I_strUpdateTradeDateDays, string I_strAutoVerifyBusinessDateRollover, string iNextTradeDateUpdateDays, string sPreviousTradeDate, string sAuditTrailFlag, string strUserID, string Global_Business_Date)
        {
            // Uses the same transaction, audit and Fx steps as
            // DB_InsertUpdate_PelroRio_Trade_Date, with three differences. The new dates are
            // computed from Global_Business_Date instead of the stored date. A blank day count
            // means 0. The row is not looked up first: if the entity has no row, the UPDATE and
            // both audits match nothing.
            objDBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            strSQL = new System.Text.StringBuilder();
            StringBuilder objSbFx = new StringBuilder();
            string strSQLAuditTrail = string.Empty;
            string strSQLAuditTrailNew = string.Empty;
            bool blnTranStarted = false;
            int intSeqId = 0;
            try
            {
                blnTranStarted = true;
                // Only the exact empty string skips the build. In that case the check further down
                // returns false.
                if (Global_Business_Date != "")
                {
                    if (sAuditTrailFlag.Trim().ToUpper() == "UPDATE_OLD")
                    {
                        intSeqId = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(objDBAccessor, "PelroRio_Trade_Date_Log", "FTD_SequenceID");
                    }
                    // Audit trail old value sql
                    strSQLAuditTrail = get_AuditTrail_SQL("U", "O", intSeqId, I_lngEntityId, strUserID);
                    if (I_strUpdateTradeDateDays.Trim() == "")
                    {
                        // Blank means 0 here, so the transaction date becomes Global_Business_Date
                        // itself, reformatted as 'dd-mon-yyyy'.
                        I_strUpdateTradeDateDays = "0";
                    }
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" UPDATE FTD  WITH(ROWLOCK)");
                    if (sPreviousTradeDate.Trim() == "")
                    {
                        strSQL.AppendLine(" SET FTD_Previous_date = FTD_Transaction_date,");
                    }
                    else
                    {
                        strSQL.AppendLine(" SET FTD_Previous_date = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(sPreviousTradeDate) + "',");
                    }
                    // Global_Business_Date is a string literal that SQL Server converts to a date
                    // under its current language and date-format settings. With days 0 and next
                    // days 1, the transaction and unverified dates become that date and
                    // FTD_Next_Transaction_Date the day after. FTD_Previous_date still takes the
                    // stored transaction date when sPreviousTradeDate is blank.
                    strSQL.AppendLine(" FTD_Transaction_date=replace(convert(varchar(11), DATEADD(day," + ToSqlDayCount(I_strUpdateTradeDateDays) + ",'" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(Global_Business_Date) + "'), 106), ' ', '-')");
                    strSQL.AppendLine(" ,FTD_UnverifiedTransaction_Date=replace(convert(varchar(11), DATEADD(day," + ToSqlDayCount(I_strUpdateTradeDateDays) + ",'" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(Global_Business_Date) + "'), 106), ' ', '-')");
                    strSQL.AppendLine(" ,FTD_Remark='NON GUI'");
                    strSQL.AppendLine(" ,FTD_ActiveYN='Y'");
                    strSQL.AppendLine(" ,FTD_Updated_By='" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strUserID) + "'");
                    strSQL.AppendLine(" ,FTD_Updated_At=getdate()");
                    if (objDBAccessor.ColumnExists(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName, "PelroRio_Trade_Date", "FTD_Next_Transaction_Date"))
                    {
                        strSQL.AppendLine(",FTD_Next_Transaction_Date = REPLACE(CONVERT(VARCHAR(11), DATEADD(DAY," + ToSqlDayCount(iNextTradeDateUpdateDays) + ",'" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(Global_Business_Date) + "'), 106), ' ', '-')");
                    }
                    if (I_strAutoVerifyBusinessDateRollover == "Y")
                    {
                        strSQL.AppendLine(" ,FTD_VerifiedYN= 'Y'");
                        strSQL.AppendLine(",FTD_Verified_Remark='Autoverified',");
                        strSQL.AppendLine(" FTD_Verified_By='" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strUserID) + "',");
                        strSQL.AppendLine(" FTD_Verified_At=getdate()");
                    }
                    else
                    {
                        strSQL.AppendLine(",FTD_VerifiedYN= 'N',");
                        strSQL.AppendLine(" FTD_Verified_Remark='',");
                        strSQL.AppendLine(" FTD_Verified_By='',");
                        strSQL.AppendLine(" FTD_Verified_At=NULL");
                    }
                    strSQL.AppendLine(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date FTD,");
                    strSQL.AppendLine(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Timezone_Master ETM");
                    strSQL.AppendLine(" WHERE FTD_Entity_ID='" + I_lngEntityId.ToString() + "'");
                    strSQL.AppendLine(" AND ETM_EntityId = FTD_Entity_ID ");
                    strSQL.AppendLine(" AND ETM_Active_YN = 'Y' ");

                    objSbFx.AppendLine();

                    if (I_strAutoVerifyBusinessDateRollover == "Y")
                    {
                        // Sync the Dates in Fx Trade Date
                        if (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName).IsTableExists("Fx_Trade_Date"))
                        {
                            objSbFx.AppendLine("UPDATE " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..Fx_Trade_Date");
                            objSbFx.AppendLine(" SET Transaction_Date = FTD.FTD_Transaction_Date, ");
                            objSbFx.AppendLine(" Previous_Date = FTD.FTD_Previous_Date, ");
                            objSbFx.AppendLine(" Updated_At = GetDate(), ");
                            objSbFx.AppendLine(" Updated_By = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strUserID) + "'");
                            objSbFx.AppendLine(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date As FTD");
                            objSbFx.AppendLine(" WHERE FTD.FTD_Entity_ID = " + I_lngEntityId.ToString());
                        }
                    }

                    strSQLAuditTrailNew = get_AuditTrail_SQL("U", "N", intSeqId, I_lngEntityId, strUserID);
                }

                // All three texts are set only when Global_Business_Date is non-empty, so an empty
                // date returns false without running anything.
                if ((strSQL.ToString() != "") && (strSQLAuditTrail != "") && (strSQLAuditTrailNew != ""))
                {
                    if (blnTranStarted)
                    {
                        // From here the order and rollback rules match
                        // DB_InsertUpdate_PelroRio_Trade_Date: old audit, update, Fx sync, new
                        // audit. Any false result rolls back everything done so far.
                        objDBAccessor.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);
                    }
                    if (sAuditTrailFlag.Trim().ToUpper() == "UPDATE_OLD")
                    {
                        if (!objDBAccessor.ExecuteSQL(strSQLAuditTrail))
                        {
                            if (blnTranStarted)
                            {
                                objDBAccessor.RollBackTransaction(true);
                                return false;
                            }
                        }
                    }
                    if (objDBAccessor.ExecuteSQL(strSQL.ToString()))
                    {
                        if (objSbFx.ToString() != "")
                        {
                            if (objDBAccessor.ExecuteSQL(objSbFx.ToString()))
                            {
                                if (sAuditTrailFlag.Trim().ToUpper() == "UPDATE_NEW")
                                {
                                    if (objDBAccessor.ExecuteSQL(strSQLAuditTrailNew))
                                    {
                                        if (blnTranStarted)
                                        {
                                            objDBAccessor.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        if (blnTranStarted)
                                        {
                                            objDBAccessor.RollBackTransaction(true);
                                            return false;
                                        }
                                    }
                                }
                                else
                                {
                                    if (blnTranStarted)
                                    {
                                        objDBAccessor.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                if (blnTranStarted)
                                {
                                    objDBAccessor.RollBackTransaction(true);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            if (sAuditTrailFlag.Trim().ToUpper() == "UPDATE_NEW")
                            {
                                if (objDBAccessor.ExecuteSQL(strSQLAuditTrailNew))
                                {
                                    if (blnTranStarted)
                                    {
                                        objDBAccessor.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                                        return true;
                                    }

                                }
                                else
                                {
                                    if (blnTranStarted)
                                    {
                                        objDBAccessor.RollBackTransaction(true);
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                if (blnTranStarted)
                                {
                                    objDBAccessor.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                                    return true;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (blnTranStarted)
                        {
                            objDBAccessor.RollBackTransaction(true);
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Checks whether I_strCurDate is a holiday for any of up to five currencies, in order from
        /// Ccy1 to Ccy5, and stops at the first match. A match returns 1 and fills HolidayYN "Y",
        /// HolidayCcy and HolidayName. No match returns 0 with HolidayYN "N". A null or empty
        /// calendar returns 1 while HolidayYN stays "N". Any error during filtering returns 0.
        /// </summary>
        internal long CheckCurrencyHolidayFromCache(string Ccy1, DateTime I_strCurDate, ref PelroRioHolidayInfo o_PelroRioHolidayInfo, string Ccy2 = "", string Ccy3 = "", string Ccy4 = "", string Ccy5 = "", string MsgPromptYN = "N")
        {
            try
            {
                // A new info object is assigned through ref on every call, so the caller never
                // sees values left over from an earlier call.
                o_PelroRioHolidayInfo = new PelroRioHolidayInfo();
                o_PelroRioHolidayInfo.HolidayYN = "N";

                // The holiday table is loaded only while the flag is false.
                if (_blnHolidayLoadedIntoCache == false)
                {
                    // After the first successful load the field is reused. Calendar rows changed
                    // in the database afterwards are not seen by this instance.
                    objDataTable = GetHolidayCcyPairs();
                }

                if (objDataTable != null && objDataTable.Rows.Count > 0)
                {
                    try
                    {

                        DataRow[] objDataRow;
                        // Blank currencies are skipped. A null currency throws inside the inner
                        // try, and the result is 0.
                        if (Ccy1.Trim() != "")
                        {
                            // DataTable.Select filters the cached rows in memory. The date is
                            // turned into text by Core_Date.PelroRioDate and placed in the filter
                            // expression with the currency code. A quote in the code makes the
                            // expression invalid, so Select throws and the catch returns 0.
                            objDataRow = objDataTable.Select(" HolidayCcy = '" + Ccy1 + "' AND HolidayDate = '" + NDLib.Core.Com.Core_Date.PelroRioDate(I_strCurDate) + "'");
                            if (objDataRow.Length > 0)
                            {
                                o_PelroRioHolidayInfo.HolidayYN = "Y";
                                o_PelroRioHolidayInfo.HolidayCcy = Ccy1;
                                // Only the first matching row's name is reported when the calendar
                                // holds several entries for one currency and date.
                                o_PelroRioHolidayInfo.HolidayName = objDataRow[0]["HolidayName"].ToString();
                                return 1;
                            }
                            else
                            {
                                o_PelroRioHolidayInfo.HolidayYN = "N";
                            }
                        }
                        if (Ccy2.Trim() != "")
                        {
                            objDataRow = objDataTable.Select(" HolidayCcy = '" + Ccy2 + "' AND HolidayDate = '" + NDLib.Core.Com.Core_Date.PelroRioDate(I_strCurDate) + "'");
                            if (objDataRow.Length > 0)
                            {
                                o_PelroRioHolidayInfo.HolidayYN = "Y";
                                o_PelroRioHolidayInfo.HolidayCcy = Ccy2;
                                o_PelroRioHolidayInfo.HolidayName = objDataRow[0]["HolidayName"].ToString();
                                return 1;
                            }
                            else
                            {
                                o_PelroRioHolidayInfo.HolidayYN = "N";
                            }
                        }
                        if (Ccy3.Trim() != "")
                        {
                            objDataRow = objDataTable.Select(" HolidayCcy = '" + Ccy3 + "' AND HolidayDate = '" + NDLib.Core.Com.Core_Date.PelroRioDate(I_strCurDate) + "'");
                            if (objDataRow.Length > 0)
                            {
                                o_PelroRioHolidayInfo.HolidayYN = "Y";
                                o_PelroRioHolidayInfo.HolidayCcy = Ccy3;
                                o_PelroRioHolidayInfo.HolidayName = objDataRow[0]["HolidayName"].ToString();
                                return 1;
                            }
                            else
                            {
                                o_PelroRioHolidayInfo.HolidayYN = "N";
                            }
                        }
                        if (Ccy4.Trim() != "")
                        {
                            objDataRow = objDataTable.Select(" HolidayCcy = '" + Ccy4 + "' AND HolidayDate = '" + NDLib.Core.Com.Core_Date.PelroRioDate(I_strCurDate) + "'");
                            if (objDataRow.Length > 0)
                            {
                                o_PelroRioHolidayInfo.HolidayYN = "Y";
                                o_PelroRioHolidayInfo.HolidayCcy = Ccy4;
                                o_PelroRioHolidayInfo.HolidayName = objDataRow[0]["HolidayName"].ToString();
                                return 1;
                            }
                            else
                            {
                                o_PelroRioHolidayInfo.HolidayYN = "N";
                            }
                        }
                        if (Ccy5.Trim() != "")
                        {
                            objDataRow = objDataTable.Select(" HolidayCcy = '" + Ccy5 + "' AND HolidayDate = '" + NDLib.Core.Com.Core_Date.PelroRioDate(I_strCurDate) + "'");
                            if (objDataRow.Length > 0)
                            {
                                o_PelroRioHolidayInfo.HolidayYN = "Y";
                                o_PelroRioHolidayInfo.HolidayCcy = Ccy5;
                                o_PelroRioHolidayInfo.HolidayName = objDataRow[0]["HolidayName"].ToString();
                                return 1;
                            }
                            else
                            {
                                o_PelroRioHolidayInfo.HolidayYN = "N";
                            }
                        }

                        return 0;
                    }
                    catch (Exception)
                    {
                        // Any exception from Select or from a blank check is reported as 0, the
                        // same code as "no holiday".
                        return 0;
                    }
                }

                return 1;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads HolidayCcy, HolidayDate and HolidayName from the definition database's
        /// HolidayCalendar and sets the cache flag. It returns the table without storing it;
        /// CheckCurrencyHolidayFromCache assigns it to the field.
        /// </summary>
        internal System.Data.DataTable GetHolidayCcyPairs()
        {
            // This local builder shadows the strSQL field, so loading holidays leaves the shared
            // builder alone.
            System.Text.StringBuilder strSQL;

            // With localDaysToCache at 0 the date window is never added, and the whole calendar is
            // loaded. A positive value limits rows to between now and that many days ahead.
            int localDaysToCache = 0;
            DateTime localDateTime = DateTime.Now;

            try
            {
                strSQL = new System.Text.StringBuilder();
				// Holidays are read through the PELRORIO accessor. The table name is qualified
				// with DefinitionDBName.
				PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);

                strSQL.Append("Select HolidayCcy,HolidayDate,HolidayName from " +
                PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                if (localDaysToCache > 0)
                    strSQL.Append(" WHERE HolidayDate Between Getdate() AND convert(smalldatetime," + localDateTime.AddDays(localDaysToCache).ToString() + ")");

                DataTable objDataTable = objDBAccess.GetDataTable(strSQL.ToString());
                // The flag is set only after GetDataTable returns. An exception leaves it false,
                // so a later check retries the load.
                _blnHolidayLoadedIntoCache = true;

                return objDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
            }
        }
    }
}
