/*
 * Reads and writes holiday calendar rows and writes audit rows that snapshot Date_LookUp entries,
 * all through one shared database accessor. Every method reuses the class-level oConn, sql and
 * parameters, and creates oConn only when it is null, so the first method called decides which
 * database accessor later calls reuse. The SQL text itself names the database through
 * Instance().CommonDBName or Instance().DefinitionDBName. Most write methods wrap their statement
 * in a transaction on oConn and commit or roll back according to the ExecuteSQL result. Each
 * method resets the shared parameters list, so calls on one instance must not overlap.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.Services.MarketServices.DataContract;

using static PelroRio.SVCLib.Core.DB.PELRORIO_DBN;
using static PelroRio.NDLib.Core.Com.Core_String;
using static PelroRio.NDLib.Core.Com.Core_Date;


namespace PelroRio.Services.MarketServices.DB
{
    partial class DB_PelroRioCalenderFunction
    {

        #region "DB Access Function for successfully Insert and Update "

        /// <summary>
        /// Copies the current Date_LookUp row with the given dl_ID into Date_LookUp_Log and adds
        /// audit columns: action type, user, server time, old/new flag, sequence number and host
        /// IP. The data columns come from the stored row, not from the pair, date and flag
        /// arguments, so the log records the row as it is at call time. An "UO" call therefore
        /// belongs before the Date_LookUp row changes, and an "UN" call after it. Returns true only
        /// when the INSERT executes; any exception also yields false.
        /// </summary>
        bool DB_Insert_Update_Date_Look_Up_AuditTrail(string dl_ID, string strPairType, string strPairCode, string strTransactionDate,
       string strTenorCode, string strValueDays, string I_strID, string I_strEntityId, string strActiveYN, string strNegateYN, string strReverseYN,
       string strReversePair, string strSpotDate, string strDepositeDate, string strFixingDate, string strMaturityDate,
          string I_strIUDType, string UserID,
          string Global_Server_Date, string CurrentHostIPAddress)
        {
            string str_dl_ID = "";
            string strCur_SqlStmt = "";
            string aud_IUDType = "";
            string aud_SequenceId = "";
            StringBuilder strINSERT_SQL = null;
            bool blnFIN_Conn = false;

            bool blnIdentitySet = false;
            string strModType = "";
            try
            {
                // The Common database accessor is created only if no accessor exists yet; an
                // accessor left by another method is reused as it is.
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strCur_SqlStmt = "";
                parameters = new List<IDbDataParameter>();

                // The highest SequenceId logged so far for this DL_ID decides the sequence number
                // of the new audit row.
                strCur_SqlStmt = strCur_SqlStmt + " SELECT max(sequenceid) as 'Cnt' FROM " + Instance().CommonDBName + "..Date_LookUp_log " + DB_Com_Methods.WNLC() + "" + Constants.vbCrLf;
                strCur_SqlStmt = strCur_SqlStmt + " WHERE " + Constants.vbCrLf;
                strCur_SqlStmt = strCur_SqlStmt + " DL_ID=@dl_ID";
                parameters.Add(oConn.GetINParameter("@dl_ID", dl_ID, DbType.String));

                var oDSet = new DataTable();
                oDSet = oConn.GetDataTable(strCur_SqlStmt, parameters.ToArray());
                // execute query
                if (oDSet.Rows.Count != 0)
                {
                    // MAX returns one row even when nothing matches, with Cnt as DBNull. No
                    // earlier log rows, or a maximum of 0, gives "1"; a maximum of 5 gives "6".
                    if (!(oDSet.Rows[0]["Cnt"] == DBNull.Value))
                    {
                        if (Convert.ToInt16(DB_Com_Methods.Get_Record_Value(oDSet.Rows[0], "cnt")) == 0)
                            aud_SequenceId = "1";
                        else
                            aud_SequenceId = Convert.ToString(Convert.ToInt64(oDSet.Rows[0]["cnt"] == DBNull.Value ? 0 : oDSet.Rows[0]["cnt"]) + 1L);
                    }
                    else
                        aud_SequenceId = "1";
                }

                // Maps the requested kind onto the IUDType column and the Old_New_Flag column: "I"
                // gives I/N, "UO" gives U/O, "UN" gives U/N and "D" gives D/O. Any other value
                // leaves both empty.
                if (Microsoft.VisualBasic.Strings.Trim(I_strIUDType) == "I")
                {
                    strModType = "I";
                    aud_IUDType = "N";
                }
                else if (Microsoft.VisualBasic.Strings.Trim(I_strIUDType) == "UO")
                {
                    strModType = "U";
                    aud_IUDType = "O";
                }
                else if (Microsoft.VisualBasic.Strings.Trim(I_strIUDType) == "UN")
                {
                    strModType = "U";
                    aud_IUDType = "N";
                    // Takes one back off the next number, so "UN" reuses the current maximum. If
                    // the "UO" row was written with SequenceId 4, the following "UN" call finds
                    // maximum 4, computes 5, then stores 4, and the old and new rows share a
                    // sequence number.
                    aud_SequenceId = Convert.ToString(Convert.ToUInt16(aud_SequenceId) - 1);
                }
                else if (Microsoft.VisualBasic.Strings.Trim(I_strIUDType) == "D")
                {
                    strModType = "D";
                    aud_IUDType = "O";
                }

                // When Audit_ID is an identity column, the database fills it and the column is
                // left out of the INSERT. Otherwise an explicit value comes from
                // DB_Com_Methods.GetNextValue, called for Date_LookUp's dl_id on a newly created
                // Common accessor.
                if (oConn.IsIdentitySet("Date_LookUp_Log", "Audit_ID") == false)
                {
                    blnIdentitySet = false;
                    str_dl_ID = DB_Com_Methods.GetNextValue (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor (DBN.CommonDBName), "Date_LookUp", "dl_id").ToString();
                }
                else
                    blnIdentitySet = true;
                strINSERT_SQL = new StringBuilder();
                parameters = new List<IDbDataParameter>();

                // The column list must stay in the same order as the SELECT list built below,
                // because INSERT ... SELECT matches the two lists by position.
                strINSERT_SQL.Append(" INSERT INTO " + Instance().CommonDBName + "..Date_LookUp_Log " + DB_Com_Methods.WRLC() + "(");
                strINSERT_SQL.AppendLine("DLL_Entity_ID");

                if (blnIdentitySet == false)
                    strINSERT_SQL.AppendLine(",Audit_ID");

                strINSERT_SQL.AppendLine(",DL_ID,Pair_Type,Pair_Code,Transaction_Date,Transaction_Day,Tenor_Code");
                strINSERT_SQL.AppendLine(",Selection_Priority,Active_YN,Negate_YN,Reverse_YN,Reverse_Pair");
                strINSERT_SQL.AppendLine(",Spot_Date,Deposit_Date,Fixing_Date,Maturity_Date");
                strINSERT_SQL.AppendLine(",Action,Updated_By,Updated_At,Remark");
                strINSERT_SQL.AppendLine(",Misc1,Misc2,Misc3,Misc4,Misc5");
                strINSERT_SQL.AppendLine(",IUDType,AuditActionBy,AuditActionAt");
                strINSERT_SQL.AppendLine(",AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5");
                strINSERT_SQL.AppendLine(",Old_New_Flag,SequenceId,AuditIp)");

                // A null or empty entity id is written as '0'; otherwise it goes in as a
                // parameter.
                if (string.IsNullOrEmpty(I_strEntityId))
                    strINSERT_SQL.AppendLine(" (SELECT '0' ");
                else
                {
                    strINSERT_SQL.AppendLine(" (SELECT @EntityId");
                    parameters.Add(oConn.GetINParameter("@EntityId", I_strEntityId, DbType.String));
                }
                if (blnIdentitySet == false)
                    strINSERT_SQL.AppendLine(",'" + str_dl_ID + "'");

                // These columns are read straight from the Date_LookUp row selected by the
                // FROM/WHERE below, so the log copies the stored values.
                strINSERT_SQL.AppendLine(",DL_ID,Pair_Type,Pair_Code,Transaction_Date,Transaction_Day,Tenor_Code");
                strINSERT_SQL.AppendLine(",Selection_Priority,Active_YN,Negate_YN,Reverse_YN,Reverse_Pair");
                strINSERT_SQL.AppendLine(",Spot_Date,Deposit_Date,Fixing_Date,Maturity_Date");
                strINSERT_SQL.AppendLine(",Action,Updated_By,Updated_At,Remark");
                strINSERT_SQL.AppendLine(",Misc1,Misc2,Misc3,Misc4,Misc5,");

                // By position, these values fill IUDType, AuditActionBy, AuditActionAt, the five
                // AuditMisc columns (always empty), Old_New_Flag, SequenceId and AuditIp.
                strINSERT_SQL.AppendLine(" '" + strModType + "',");
                strINSERT_SQL.AppendLine(" @UserID,");
                parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                // Global_Server_Date must parse as a DateTime. If it does not, Convert throws and
                // the catch turns this into a false return.
                strINSERT_SQL.AppendLine(" '" + Convert.ToDateTime(Global_Server_Date).ToString() + "',");
                strINSERT_SQL.AppendLine(" '" + "" + "',");
                strINSERT_SQL.AppendLine(" '" + "" + "',");
                strINSERT_SQL.AppendLine(" '" + "" + "',");
                strINSERT_SQL.AppendLine(" '" + "" + "',");
                strINSERT_SQL.AppendLine(" '" + "" + "',");
                strINSERT_SQL.AppendLine(" '" + aud_IUDType + "',");
                strINSERT_SQL.AppendLine("'" + aud_SequenceId + "', ");
                strINSERT_SQL.AppendLine("@AuditIp");
                parameters.Add(oConn.GetINParameter("@AuditIp", CurrentHostIPAddress, DbType.String));


                // If no Date_LookUp row has this DL_ID, the SELECT yields nothing and no log row
                // is inserted.
                strINSERT_SQL.AppendLine(" FROM " + Instance().CommonDBName + "..Date_LookUp with(nolock) ");

                strINSERT_SQL.AppendLine("  WHERE ");
                strINSERT_SQL.AppendLine(" DL_ID= @dl_ID)");
                parameters.Add(oConn.GetINParameter("@dl_ID", dl_ID, DbType.String));

                // The method returns whatever ExecuteSQL reports. No transaction is opened here,
                // so any transaction control is left to the caller.
                if (oConn.ExecuteSQL(strINSERT_SQL.ToString(), parameters.ToArray()))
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
                // Every failure, from building the SQL to the database, is reported only as false;
                // the exception details are dropped.
                return false;
            }
            finally
            {
                if (blnFIN_Conn)
                {
                    oConn = null;
                }
            }
        }

        #endregion



        #region "DB Access Function	for Read"

        /// <summary>
        /// Returns the holidays of one currency and one holiday type between two dates, ordered by
        /// currency and then date. The two date strings must be text that SQL Server's
        /// CONVERT(datetime, ...) accepts. Returns null instead of throwing on any error, so
        /// callers must check for null.
        /// </summary>
        public DataTable DB_ReadDefinitionData(string Holidaytype, string I_strFromDate, string I_strToDate, string I_strCcy)
        {
            try
            {

                var oDSet = new DataTable("O_dt");

                // get connection
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                sql = new StringBuilder();
                parameters = new List<IDbDataParameter>();

                sql.Append(" SELECT ID, HolidayCcy, ");
                sql.Append(" HolidayDate as HolidayDate, HolidayName,HolidayType,Misc ");
                sql.Append(" FROM " + Instance().DefinitionDBName + "..HolidayCalendar " + DB_Com_Methods.WNLC());
                // Both the stored dates and the bounds pass through style 106, which keeps only
                // the day, so time parts are ignored. BETWEEN includes both ends: a holiday stored
                // at 15:30 on the to-date still matches.
                sql.Append(" WHERE(Convert(smalldatetime, Convert(nvarchar(11), HolidayDate, 106)))");
                sql.Append(" BETWEEN CONVERT(smalldatetime,CONVERT(nvarchar(11),CONVERT(datetime,@I_strFromDate),106))");
                sql.Append(" AND CONVERT(smalldatetime,CONVERT(nvarchar(11),CONVERT(datetime,@I_strToDate),106))");
                sql.Append(" AND HolidayCcy=@I_strCcy");
                sql.Append(" AND HolidayType=@Holidaytype");
                // The sort is by holiday date within each currency. Because one currency is
                // filtered, this is effectively date order.
                sql.Append(" ORDER BY HolidayCcy, ");
                sql.Append(" Convert(smalldatetime, HolidayDate)");

                parameters.Add(oConn.GetINParameter("@Holidaytype", Holidaytype, DbType.String));
                parameters.Add(oConn.GetINParameter("@I_strFromDate", I_strFromDate, DbType.String));
                parameters.Add(oConn.GetINParameter("@I_strToDate", I_strToDate, DbType.String));
                parameters.Add(oConn.GetINParameter("@I_strCcy", I_strCcy, DbType.String));

                oDSet = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                int iRowCount = oDSet.Rows.Count;
                return oDSet;
            }
            catch (Exception ex)
            {
                // Returning null here means a failed query cannot be told apart from bad input.
                return null;
            }
        }

        #endregion
        /// <summary>
        /// Returns every HolidayCalendar row, with ID exposed under the column name Value. Errors
        /// are rethrown wrapped, with the method name in the message.
        /// </summary>
        public DataTable DB_Read_HolidayData()
        {
            try
            {

                var dtView = new DataTable("ds");
                sql = new StringBuilder();


                // get connection
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                sql.Append("Select ID as Value,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType from ").Append(Instance().DefinitionDBName).Append("..HolidayCalendar " + DB_Com_Methods.WNLC());
                dtView = oConn.GetDataTable(sql.ToString());
                int iRowCount = dtView.Rows.Count;
                return dtView;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Read_HolidayData :" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns one page of HolidayCalendar rows sorted by currency. Every row also carries
        /// RowCount, the total number of rows before paging, computed by COUNT(1) OVER(), so a
        /// caller can work out the number of pages from any row. PageNumber counts from 1.
        /// </summary>
        public DataTable DB_Read_HolidayDataPaging(int RowsPerPage, int PageNumber)
        {
            try
            {

                var dtView = new DataTable("ds");
                sql = new StringBuilder();


                // get connection
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                sql.Append("Select ID as Value,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType,COUNT(1) OVER() [RowCount]  from ").Append(Instance().DefinitionDBName).Append("..HolidayCalendar " + DB_Com_Methods.WNLC());
                // The offset is (PageNumber - 1) * RowsPerPage. With PageNumber 3 and RowsPerPage
                // 20, 40 rows are skipped and rows 41 to 60 are returned. SQL Server rejects a
                // negative offset and a FETCH count of zero, so PageNumber must be at least 1 and
                // RowsPerPage at least 1.
                sql.Append(" Order By HolidayCcy Asc  OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS");
                sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY;");
                dtView = oConn.GetDataTable(sql.ToString());
                int iRowCount = dtView.Rows.Count;
                return dtView;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Read_HolidayData :" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sets the name, type and Misc of every HolidayCalendar row with the given currency and
        /// date, inside a transaction on oConn. On an exception it rolls back and rethrows the
        /// error wrapped with the method name.
        /// </summary>
        public bool DB_Update_HolidayCalender(string Holiday_Name, string Holiday_Type, string Misc, string Holiday_Ccy, string holiday_date)
        {
            try
            {
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                sql = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                // The name and type are passed through Core_String.gFixSQLString and written into
                // the SQL text. Misc, the currency and the date go in as parameters.
                sql.Append("Update ").Append(Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WRLC()).Append(" Set HolidayName='").Append(Core_String.gFixSQLString(Holiday_Name)).Append("',HolidayType='").Append(Core_String.gFixSQLString(Holiday_Type)).Append("',Misc =@Misc").Append(" WHERE HolidayCcy =@Holiday_Ccy And HolidayDate =@holiday_date");

                parameters.Add(oConn.GetINParameter("@Misc", Misc, DbType.String));
                parameters.Add(oConn.GetINParameter("@Holiday_Ccy", Holiday_Ccy, DbType.String));
                parameters.Add(oConn.GetINParameter("@holiday_date", holiday_date, DbType.String));
                oConn.ExecuteSQL(sql.ToString(), parameters.ToArray());
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                return true;
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, so a failed update leaves no partial change
                // behind in this transaction.
                oConn.RollBackTransaction(true);

                throw new Exception("Error occurred at DB_Update_HolidayCalender :" + ex.Message, ex);
            }

        }

        /// <summary>
        /// Returns a single row whose Value column holds the highest ID in HolidayCalendar. Value
        /// is DBNull when the table is empty.
        /// </summary>
        public DataTable DB_SelectID_HolidayCalender()
        {
            try
            {
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);

                sql = new StringBuilder();
                // The query reads with NOLOCK, so the maximum may include rows that other sessions
                // have not yet committed.
                sql.Append(" select max(ID) as Value From  ").Append(Instance().DefinitionDBName).Append("..HolidayCalendar WITH(NOLOCK)");

                return oConn.GetDataTable(sql.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Update_HolidayCalender :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns all columns of the HolidayCalendar rows that match this currency and date
        /// exactly. An empty table means no holiday is stored for that pair.
        /// </summary>
        public DataTable DB_SelectID_HolidayCalender(string holidayCcy, string holidayDate)
        {
            try
            {
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                sql = new StringBuilder();
                parameters = new List<IDbDataParameter>();

                sql.Append("SELECT * FROM ").Append(Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" WHERE HolidayCcy =@holidayCcy And HolidayDate =@holidayDate");

                parameters.Add(oConn.GetINParameter("@holidayCcy", holidayCcy, DbType.String));
                parameters.Add(oConn.GetINParameter("@holidayDate", holidayDate, DbType.String));
                return oConn.GetDataTable(sql.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_SelectID_HolidayCalender :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts one HolidayCalendar row inside a transaction on oConn. It commits and returns
        /// true when ExecuteSQL succeeds, and rolls back and returns false when it reports failure.
        /// Exceptions are rethrown wrapped with the method name.
        /// </summary>
        public bool DB_Insert_HolidayCalender(string holidayCcy, string holidaydate, string holidayName, string Misc, string holidayType, bool IsIdentitySet)
        {
            try
            {
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                sql = new StringBuilder();
                parameters = new List<IDbDataParameter>();

                // Whether ID is an identity column is read from the table through oConn, and that
                // decides whether ID appears in the column list.
                if (oConn.IsIdentitySet("HolidayCalendar", "ID"))
                {
                    sql.Append("Insert into ").Append(Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WRLC()).Append(" (HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType) Values (");
                }
                else
                {
                    sql.Append("Insert into ").Append(Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WRLC()).Append(" (ID,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType) Values (");
                    // With no identity, the next ID from DB_Com_Methods.GetNextValue is written
                    // into the VALUES list as a literal, ahead of the other values.
                    sql.Append(DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar", "ID")).Append(",");
                }

                sql.Append("@holidayCcy, @holidaydate,");
                sql.Append("'").Append(Core_String.gFixSQLString(holidayName)).Append("',@Misc,'").Append(Core_String.gFixSQLString(holidayType)).Append("')");

                parameters.Add(oConn.GetINParameter("@holidayCcy", holidayCcy, DbType.String));
                parameters.Add(oConn.GetINParameter("@holidaydate", holidaydate, DbType.String));
                parameters.Add(oConn.GetINParameter("@Misc", Misc, DbType.String));

                // Commit and rollback follow the ExecuteSQL result, so the row only becomes
                // visible after a reported success.
                if (oConn.ExecuteSQL(sql.ToString(), parameters.ToArray()) == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Insert_HolidayCalender :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns every HolidayCalendar ID as Value, paired with its holiday type as Code.
        /// </summary>
        public DataTable DB_SelectID_HolidayCalende_ImportDataFromExcel()
        {
            try
            {
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                sql = new StringBuilder();
                sql.Append(" select ID as Value,holidayType as Code From ").Append(Instance().DefinitionDBName).Append("..HolidayCalendar WITH(NOLOCK)");

                return oConn.GetDataTable(sql.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_SelectID_HolidayCalende_ImportDataFromExcelr :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns, in a Code column, the currencies that have a holiday stored on checkDate. When
        /// none match, it returns an empty table rather than null.
        /// </summary>
        public DataTable DB_GetCcyTableOnDate(string checkDate)
        {
            try
            {
                var dtView = new DataTable("ds");
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);

                sql = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                sql.Append(" select HolidayCcy as Code From ").Append(Instance().DefinitionDBName).Append("..HolidayCalendar WITH(NOLOCK)");
                // Both sides are reduced to a date without time before comparing, so a stored time
                // of day does not stop a match.
                sql.Append(" WHERE Convert(date,HolidayDate,103) = ");
                sql.Append(" CONVERT(date,CONVERT(nvarchar(11),CONVERT(Date,@checkDate),106))");
                parameters.Add(oConn.GetINParameter("@checkDate", checkDate, DbType.String));

                dtView = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                // The transaction is committed when rows are found and rolled back otherwise. The
                // table is returned in both cases; only its row count differs.
                if (dtView.Rows.Count > 0)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return dtView;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return dtView;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw new Exception("Error occurred at DB function  :" + ex.Message, ex);
            }
        }




        /// <summary>
        /// Checks the supplied DCHolidaySetup entries against Special_Dates_Trader, matching on
        /// every column listed in the WHERE clause. Any exception returns false. An empty array
        /// skips the loop, leaves oDataSet as its initial empty table, and so returns false.
        /// </summary>
        public bool IsValueExistPairHolidayDBName(DCHolidaySetup[] dt)
        {
            string strSql = "";
            string strHolidayType;
            string strHolidayDay;
            string strHolidayDate;
            string strHolidaySelPriority;
            string strHolidayDefType;
            string strHolidayNegateYN;
            string strHolidayHilidayPair;
            string strHolidayVolatilityYN;
            string strValueHolidayYN;
            string strFixingHolidayYN;
            string strMisc1;
            string strMisc2;
            string strMisc3;
            string strReverseYN;
            string strReversePair;
            string strDailyVolatility;
            string strActiveYN;

            DataTable oDataSet = new DataTable("ds");
            DataTable Dummy;

            Dummy = new DataTable("Dummy");

            dt.ToDataTable<DCHolidaySetup>().AcceptChanges();

            // The array is turned into a DataTable through the ToDataTable extension. Columns are
            // then read by the property names used below, such as HolidayType and HolidayPair.
            Dummy = dt.ToDataTable<DCHolidaySetup>();
            if (oConn is null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            try
            {
                for (var I = 0; I < Dummy.Rows.Count; I++)
                {
                    if (Dummy.Rows[I]["HolidayType"] == null)
                        strHolidayType = "Other";
                    else
                        strHolidayType = Dummy.Rows[I]["HolidayType"].ToString();

                    if (Dummy.Rows[I]["HolidayDay"] == null)
                        strHolidayDay = "";
                    else
                        strHolidayDay = Dummy.Rows[I]["HolidayDay"].ToString();

                    // The date is kept only when CheckDate accepts its text. Otherwise an empty
                    // string is compared, which only matches rows whose stored Holiday_Date equals
                    // that empty value.
                    if (CheckDate(Dummy.Rows[I]["HolidayDate"].ToString()) == true)
                        strHolidayDate = Dummy.Rows[I]["HolidayDate"].ToString();
                    else
                        strHolidayDate = "";

                    if (Dummy.Rows[I]["SelectionPriority"] == null)
                        strHolidaySelPriority = "100";
                    else
                        strHolidaySelPriority = Dummy.Rows[I]["SelectionPriority"].ToString();

                    if (Dummy.Rows[I]["DefinitionType"] == null)
                        strHolidayDefType = "";
                    else
                        strHolidayDefType = Dummy.Rows[I]["DefinitionType"].ToString();

                    if (Dummy.Rows[I]["NegateYN"] == null)
                        strHolidayNegateYN = "";
                    else
                        strHolidayNegateYN = Dummy.Rows[I]["NegateYN"].ToString();

                    if (Dummy.Rows[I]["HolidayPair"] == null)
                        strHolidayHilidayPair = "ANY - ANY";
                    else
                        strHolidayHilidayPair = Dummy.Rows[I]["HolidayPair"].ToString();

                    if (Dummy.Rows[I]["ReverseYN"] == null)
                        strReverseYN = "Y";
                    else
                        strReverseYN = Dummy.Rows[I]["ReverseYN"].ToString();

                    if (Dummy.Rows[I]["ReversePair"] == null)
                        strReversePair = "ANY - ANY";
                    else
                        strReversePair = Dummy.Rows[I]["ReversePair"].ToString();

                    if (Dummy.Rows[I]["DailyVolatility"] == null)
                        strDailyVolatility = "0";
                    else
                        strDailyVolatility = Dummy.Rows[I]["DailyVolatility"].ToString();

                    if (Dummy.Rows[I]["ValueHolidayYN"] == null)
                        strValueHolidayYN = "Y";
                    else
                        strValueHolidayYN = Dummy.Rows[I]["ValueHolidayYN"].ToString();
                    // A DBNull cell turns into an empty string through ToString(). For
                    // ValueHolidayYN, FixingHolidayYN, HolidayVolatilityYN and ActiveYN, an empty
                    // value is then replaced with "Y" before the compare.
                    if (strValueHolidayYN == "")
                    {
                        strValueHolidayYN = "Y";
                    }

                    if (Dummy.Rows[I]["FixingHolidayYN"] == null)
                        strFixingHolidayYN = "Y";
                    else
                    {
                        strFixingHolidayYN = Dummy.Rows[I]["FixingHolidayYN"].ToString();
                        if (strFixingHolidayYN == "")
                        {
                            strFixingHolidayYN = "Y";
                        }
                    }

                    if (Dummy.Rows[I]["HolidayVolatilityYN"] == null)
                        strHolidayVolatilityYN = "Y";
                    else
                    {
                        strHolidayVolatilityYN = Dummy.Rows[I]["HolidayVolatilityYN"].ToString();
                        if (strHolidayVolatilityYN == "")
                        {
                            strHolidayVolatilityYN = "Y";
                        }
                    }

                    if (Dummy.Rows[I]["ActiveYN"] == null)
                        strActiveYN = "Y";
                    else
                    {
                        strActiveYN = Dummy.Rows[I]["ActiveYN"].ToString();
                        if (strActiveYN == "")
                        {
                            strActiveYN = "Y";
                        }
                    }
                    if (Dummy.Rows[I]["Misc1"] == null)
                        strMisc1 = "";
                    else
                        strMisc1 = Dummy.Rows[I]["Misc1"].ToString();

                    if (Dummy.Rows[I]["Misc2"] == null)
                        strMisc2 = "";
                    else
                        strMisc2 = Dummy.Rows[I]["Misc2"].ToString();

                    if (Dummy.Rows[I]["Misc3"] == null)
                        strMisc3 = "";
                    else
                        strMisc3 = Dummy.Rows[I]["Misc3"].ToString();


                    strSql = "";
                    parameters = new List<IDbDataParameter>();

                    // Every value goes in as a string parameter, so the match depends on how the
                    // database converts each string against its column's type.
                    strSql = "SELECT * FROM " + Instance().DefinitionDBName + "..Special_Dates_Trader " + DB_Com_Methods.WNLC();
                    strSql += "WHERE";
                    strSql = strSql + " Holiday_Type = @strHolidayType";
                    strSql = strSql + " And Holiday_Day = @strHolidayDay";
                    strSql = strSql + " And Holiday_Date= @strHolidayDate ";
                    strSql = strSql + " And Selection_Priority= @strHolidaySelPriority";
                    strSql = strSql + " And Definition_Type = @strHolidayDefType";
                    strSql = strSql + " And Negate_YN = @strHolidayNegateYN";
                    strSql = strSql + " And Holiday_Pair = @strHolidayHilidayPair";
                    strSql = strSql + " And Reverse_YN = @strReverseYN";
                    strSql = strSql + " And Reverse_Pair = @strReversePair";
                    strSql = strSql + " And Holiday_Volatility_YN = @strHolidayVolatilityYN";
                    strSql = strSql + " And Value_Holiday_YN = @strValueHolidayYN";
                    strSql = strSql + " And Fixing_Holiday_YN = @strFixingHolidayYN";
                    strSql = strSql + " And Daily_Volatility = @strDailyVolatility";
                    strSql = strSql + " And Active_YN = @strActiveYN";

                    parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strHolidayDay", strHolidayDay, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strHolidayDate", strHolidayDate, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strHolidaySelPriority", strHolidaySelPriority, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strHolidayDefType", strHolidayDefType, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strHolidayNegateYN", strHolidayNegateYN, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strHolidayHilidayPair", strHolidayHilidayPair, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strReverseYN", strReverseYN, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strReversePair", strReversePair, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strHolidayVolatilityYN", strHolidayVolatilityYN, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strValueHolidayYN", strValueHolidayYN, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strFixingHolidayYN", strFixingHolidayYN, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strDailyVolatility", strDailyVolatility, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strActiveYN", strActiveYN, DbType.String));

                    oDataSet = oConn.GetDataTable(strSql, parameters.ToArray());
                }


                // The result is read from oDataSet after the loop has finished.
                if (oDataSet.Rows.Count > 0)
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
                // An exception is treated the same as "no match found" and gives false.
                return false;
            }

        }

        /// <summary>
        /// Deletes HolidayCalendar rows by ID, by holiday type, or by both joined with AND, inside
        /// a transaction on oConn. It commits and returns true on success, and rolls back and
        /// returns false otherwise. Exceptions are rolled back and rethrown wrapped.
        /// </summary>
        public bool DB_Delete_HolidayCalender_ImportDataFromExcel(string ID, string strHolidayType)
        {
            try
            {
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                string sql = "";
                parameters = new List<IDbDataParameter>();
                sql = "";
                sql += " Delete";
                sql += " FROM ";
                sql = sql + Instance().DefinitionDBName + "..HolidayCalendar WITH(ROWLOCK)";
                sql += " WHERE";

                // Each non-empty argument adds one condition. ID "7" with an empty type gives
                // "WHERE Id =@ID". ID "7" with type "Bank" gives "WHERE Id =@ID AND HolidayType
                // =@strHolidayType".
                if (ID != "")
                {
                    sql += " Id =@ID";
                    parameters.Add(oConn.GetINParameter("@ID", ID, DbType.String));
                }
                if (strHolidayType != "")
                {
                    if (ID != "")
                        sql += " AND";
                    sql += " HolidayType =@strHolidayType";
                }
                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));

                // The transaction ends according to the ExecuteSQL result.
                if (oConn.ExecuteSQL(sql, parameters.ToArray()) == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw new Exception("Error occurred at DB_Insert_HolidayCalender :" + ex.Message, ex);
            }
        }

        public bool DB_Delete_HolidayCalender_ImportDataFromExcel_By_SP(DataTable dtUDT_HolidayCalendar)
        {
            try
            {
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // If oConn is still null at this point, the accessor is created for the Common
                // database. The procedure is called on whichever accessor oConn holds.
                return oConn.ExecuteStoredProc("USP_Insert_Delete_HolidayCalendar", (object[])new[] { (object)oConn.GetUdtParameter("@UDT_HolidayCalendar", dtUDT_HolidayCalendar, ParameterDirection.Input) });
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Delete_HolidayCalender_ImportDataFromExcel_By_SP :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes every row from HolidayCalendar inside one transaction. It commits and returns
        /// true when ExecuteSQL succeeds, and rolls back and returns false otherwise. Exceptions
        /// are rethrown wrapped with the method name.
        /// </summary>
        public bool Delete_HolidayCalender()
        {
            try
            {
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                sql = new StringBuilder();
                sql.Append("Delete From  ").Append(Instance().DefinitionDBName).Append("..HolidayCalendar WITH(ROWLOCK) ");

                if (oConn.ExecuteSQL(sql.ToString()) == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at Delete_HolidayCalender :" + ex.Message, ex);
            }
        }
    }
}
