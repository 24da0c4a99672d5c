/*
 * Writes one currency pair's holiday volatility into PairHolidayVolatility for each matching day
 * in a date range, logs every change to PairHolidayVolatility_Log, and reads active asset codes
 * for selection lists. DB_InsertOrUpdateRecordCcyPair walks the range one day at a time and picks
 * the input entries whose weekday name matches the day. For each match it either inserts a
 * priority-100 row with one audit row, or it logs the existing row, updates its Daily_Volatility,
 * re-reads the row and logs the result. All of that work runs in one transaction on the instance's
 * oConn accessor. The transaction is committed only if at least one statement ran, and is
 * otherwise rolled back. FillCurrencyCombo and DB_AssetCcy_ExHolidayImp create the same oConn
 * field when it is null and reuse any accessor that an earlier call left there, while the
 * parameters and sql instance fields are replaced with fresh objects before each statement.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;
namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    partial class DB_PelroRioCalenderFunction
    {
        /// <summary>
        /// Returns true once the transaction is committed with at least one statement run, and
        /// false for every other outcome, exceptions included. strStartDate and strEndDate are
        /// DateTime values despite their prefix, and strStartDate is advanced in place as the day
        /// cursor. Each array entry supplies a Weekday name to match and a HolidayType value that
        /// is stored as Daily_Volatility. EntityID is passed only to the business-date lookup, and
        /// UserID, CurrentHostIPAddress and StrNowDate only feed the audit columns of the log rows.
        /// </summary>
        public bool DB_InsertOrUpdateRecordCcyPair(DC_InsertOrUpdateRecordCcyPair[] array, DateTime strStartDate, DateTime strEndDate, string UserID, string CurrentHostIPAddress, int EntityID, string strHolidayType, string StrCurrencyPair, string StrNowDate = "")
        {
            // These locals are declared once for the whole call rather than once per pass. Each
            // update pass therefore overwrites the values left by the previous pass instead of
            // starting from fresh variables.
            string StrWeekDayName = null;
            string StrSQLInfo = null;
            string StrSQLInfo_MGR = null;
            string strAuditID = null;
            string strCurrencyPair = null;
            // Set from GetNextValue on the insert path or from the stored row's ID on the update
            // path. If that ID is null, the variable keeps whatever an earlier pass stored, or
            // stays empty on the first pass.
            string strID = "";
            string strOldCurrencyPair = null;
            // Set to true after each successful statement. Because a failed statement rolls back
            // and returns at once, the flag is false at the end only when no statement ran at all.
            bool blnflag = false;
            // The first step inside the try block overwrites this placeholder with the
            // StrCurrencyPair argument, so it is never bound to any query.
            strOldCurrencyPair = "%%% - %%%";
            string strOldNewFlag = null;
            DataTable objDT = null;
            DataTable objDTSeq = null;
            string strHolidayDay = null;
            string strHolidayDate = null;
            string strSelPriority = null;
            string strDefinitionType = null;
            string strNegateYN = null;
            string strRevCurrencyPair = null;
            string strReverseYN = null;
            string strHolidayVolatilityYN = null;
            string strValueHolidayYN = null;
            string strFixingHolidayYN = null;
            string strDailyVolatility = null;
            string strActiveYN = null;
            string strSequence = null;
            try
            {
                string EntityCalenderDate = "";
                // The lookup, the insert, the update, the re-read and the after-image all bind the
                // pair through this copy of the argument.
                strOldCurrencyPair = StrCurrencyPair;
                // StrNowDate must be a parseable date. The default empty string makes
                // Convert.ToDateTime throw, and the catch block then returns false before any row
                // is written.
                DateTime DT_Now = Convert.ToDateTime(StrNowDate);
                // Every audit row written in this call gets this one timestamp, split into date
                // and time with milliseconds. The two parts are later joined with a space into the
                // form "yyyy-MM-dd HH:mm:ss.fff".
                string StrDate2 = DT_Now.ToString("yyyy-MM-dd");
                string StrTime2 = DT_Now.ToString("HH:mm:ss.fff");
                if (this.oConn == null)
                {
                    // An accessor is opened on the definition database only when none is held. An
                    // accessor left by an earlier call on this instance, including one kept after
                    // an exception, is reused as it is.
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // All inserts and updates below run inside this transaction. The catch block rolls
                // it back on any exception.
                this.oConn.BeginTransaction(OnErrorAction.RollBack);
                // Fills EntityCalenderDate through its ref argument for EntityID. It runs after
                // the transaction has begun, so an exception here reaches the catch block, which
                // rolls back and returns false.
                PelroRioBusinessDate.GetBusinessDate(EntityID, ref EntityCalenderDate);
                // The start-date parameter doubles as the loop cursor and moves one day per pass.
                // Both ends are inclusive, so equal start and end dates give exactly one pass, and
                // a start after the end gives none.
                for (; Convert.ToDateTime(Core_Date.PelroRioDate(strStartDate)) <= Convert.ToDateTime(Core_Date.PelroRioDate(strEndDate)); strStartDate = Convert.ToDateTime(Microsoft.VisualBasic.DateAndTime.DateAdd(DateInterval.Day, 1, Convert.ToDateTime(strStartDate))))
                {
                    // Weekday numbering starts at Sunday, so Sunday is 1 and Monday is 2. The
                    // full, unabbreviated name is produced, for example 2 gives the full name for
                    // Monday in the current culture. The array entries are matched against this
                    // text, so they must use the same culture's names.
                    StrWeekDayName = Microsoft.VisualBasic.DateAndTime.WeekdayName(Convert.ToUInt16(Microsoft.VisualBasic.DateAndTime.DatePart(DateInterval.Weekday, Convert.ToDateTime(strStartDate), Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1)), false, Microsoft.VisualBasic.FirstDayOfWeek.Sunday);

                    // An empty array gives passes that write nothing, so blnflag stays false and
                    // the call ends by rolling back and returning false. A null array makes the
                    // Length access throw on the first day of a non-empty range, and the catch
                    // block then returns false.
                    for (int i = 0; i <= array.Length - 1; i++)
                    {
                        // The match ignores case and surrounding spaces. Every array entry for the
                        // day's weekday is processed, so two entries for the same weekday both
                        // write to that date.
                        if (array[i].Weekday.ToString().Trim().ToUpper() == StrWeekDayName.ToString().Trim().ToUpper())
                        {
                            StrSQLInfo = "";
                            // parameters is an instance field. It gets a new list before every
                            // statement, so the values bound for one statement never carry into
                            // the next.
                            parameters = new List<IDbDataParameter>();
                            // The lookup returns every column of the stored row plus HolidayDate,
                            // which is the text column converted with style 103. On the update
                            // path only the first returned row is read.
                            StrSQLInfo = StrSQLInfo + " SELECT *,convert(datetime,Holiday_Date,103) as HolidayDate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WNLC() + "\r\n";
                            StrSQLInfo += " WHERE Holiday_Pair = @strCcyPair\r\n";
                            // Style 103 reads the Holiday_Date text as day/month/year, so the
                            // match is made on the calendar date and not on the stored characters.
                            // The loop day is formatted by Core_Date.PelroRioDateTime and bound as
                            // a string, which SQL Server converts for the comparison with the
                            // datetime side.
                            StrSQLInfo += " AND convert(datetime,Holiday_Date,103) = @strStartDate\r\n";
                            StrSQLInfo += " AND Holiday_Type = @strHolidayType\r\n";
                            // Only priority-100 rows are found here. A row for the same pair, date
                            // and type at another priority is not seen, so a priority-100 row is
                            // inserted next to it.
                            StrSQLInfo += " AND Selection_Priority = 100\r\n";
                            parameters.Add(oConn.GetINParameter("@strCcyPair", strOldCurrencyPair, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDateTime(strStartDate), DbType.String));
                            parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));

                            objDT = this.oConn.GetDataTable(StrSQLInfo, parameters.ToArray());
                            // No matching row at priority 100 means this pair, date and holiday
                            // type is new, so a row is inserted. The flag columns get fixed values
                            // and the definition type is 'ANY - ANY'.
                            if (objDT.Rows.Count == 0)
                            {
                                // 'N' marks the audit row as the new state. On this path there is
                                // no earlier state to record, so no 'O' row is written.
                                strOldNewFlag = "N";
                                // The ID is taken before the insert so that the same value can be
                                // stored as PairHolidayVolId in the audit row that follows.
                                strID = Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "PairHolidayVolatility", "ID"));
                                StrSQLInfo = "";
                                parameters = new List<IDbDataParameter>();
                                // The ID column is filled with the value taken from GetNextValue
                                // above rather than generated by the table, so the log row can
                                // repeat the same ID.
                                StrSQLInfo = StrSQLInfo + " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WRLC() + "(\r\n";
                                StrSQLInfo += " ID,Holiday_Day,Holiday_Date,Holiday_Pair,Holiday_Type,\r\n";
                                StrSQLInfo += " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                StrSQLInfo += " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                StrSQLInfo += " Definition_Type) VALUES (\r\n";
                                StrSQLInfo += " @strID,\r\n";
                                StrSQLInfo += " @strDay,\r\n";
                                StrSQLInfo += " @strStartDate,\r\n";
                                StrSQLInfo += " @strCcyPair,\r\n";
                                StrSQLInfo += " @strHolidayType ,\r\n";
                                StrSQLInfo += " @strDailyVolatility,\r\n";
                                // In column order, the literals set Selection_Priority to 100, set
                                // Holiday_Volatility_YN, Value_Holiday_YN, Fixing_Holiday_YN and
                                // Active_YN to 'Y', set Negate_YN and Reverse_YN to 'N', and set
                                // Definition_Type to 'ANY - ANY'.
                                StrSQLInfo += " 100,'Y','Y','Y','Y','N','N','ANY - ANY'\r\n";
                                StrSQLInfo += " )\r\n";
                                parameters.Add(oConn.GetINParameter("@strID", strID, DbType.String));
                                // Holiday_Day is stored as the name that WeekdayName produced for
                                // the loop day, not as the array entry's Weekday text. Differences
                                // in case or spacing in the input therefore do not reach the
                                // table.
                                parameters.Add(oConn.GetINParameter("@strDay", StrWeekDayName, DbType.String));
                                // Holiday_Date receives the same formatted loop day that the
                                // lookup above binds, not a value read back from the table.
                                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDateTime(strStartDate), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCcyPair", strOldCurrencyPair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                // Concatenating with "" turns a null HolidayType into an empty
                                // string and any other value into its string form, so this
                                // parameter is never bound as a database null.
                                parameters.Add(oConn.GetINParameter("@strDailyVolatility", (array[i].HolidayType + ""), DbType.String));
                                if (this.oConn.ExecuteSQL(StrSQLInfo, parameters.ToArray()))
                                {
                                    blnflag = true;
                                }
                                else
                                {
                                    blnflag = false;
                                    // A failure here undoes the whole call and returns false.
                                    this.oConn.RollBackTransaction(true);
                                    return false;
                                }
                                // Each audit row draws its own AuditID. An insert pass uses one
                                // AuditID, and an update pass uses two, one for the before-image
                                // and one for the after-image.
                                strAuditID = Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "PairHolidayVolatility_Log", "AuditID"));
                                StrSQLInfo = "";
                                parameters = new List<IDbDataParameter>();
                                StrSQLInfo = StrSQLInfo + " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WRLC() + "(\r\n";
                                StrSQLInfo += " PairHolidayVolId,AuditID,Holiday_Day,Holiday_Date,Holiday_Pair,Holiday_Type,\r\n";
                                StrSQLInfo += " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                StrSQLInfo += " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                StrSQLInfo += " Definition_Type,Old_New_Flag,SequenceID,IUDType,AuditActionBy,AuditActionAt,AuditIp) VALUES (\r\n";
                                // PairHolidayVolId repeats strID, which links this log row to the
                                // row that was just inserted. The sequence lookup on the update
                                // path relies on that link.
                                StrSQLInfo += " @strID,\r\n";
                                StrSQLInfo += " @strAuditID,\r\n";
                                StrSQLInfo += " @strDay,\r\n";
                                StrSQLInfo += " @strStartDate,\r\n";
                                StrSQLInfo += " @strCcyPair,\r\n";
                                StrSQLInfo += " @strHolidayType ,\r\n";
                                StrSQLInfo += " @strDailyVolatility,\r\n";
                                StrSQLInfo += " 100,'Y','Y','Y','Y','N','N','ANY - ANY',\r\n";
                                // A new row is logged once, with flag 'N', SequenceID 1 and
                                // IUDType 'I'.
                                StrSQLInfo += " @strOldNewFlag,'1','I',\r\n";
                                StrSQLInfo += " @UserID, @strDate2 + ' ' + @strTime2,@CurrentHostIPAddress";
                                StrSQLInfo += " )\r\n";
                                parameters.Add(oConn.GetINParameter("@strID", strID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strAuditID", strAuditID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDay", StrWeekDayName, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDateTime(strStartDate), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCcyPair", strOldCurrencyPair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDailyVolatility", (array[i].HolidayType + ""), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String));
                                parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDate2", StrDate2, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strTime2", StrTime2, DbType.String));
                                parameters.Add(oConn.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String));
                                // The row insert and this audit insert share the transaction. If
                                // the audit insert fails, the rollback also undoes the row insert
                                // and every earlier write of the call.
                                if (this.oConn.ExecuteSQL(StrSQLInfo, parameters.ToArray()))
                                {
                                    blnflag = true;
                                }
                                else
                                {
                                    blnflag = false;
                                    this.oConn.RollBackTransaction(true);
                                    return false;
                                }
                            }
                            else
                            {
                                // An existing row is logged twice around the update. The first
                                // copy, taken here and flagged 'O', is the state before the
                                // change. The second copy, flagged 'N', is read back after the
                                // update.
                                if (!(Information.IsDBNull(objDT.Rows[0]["ID"])))
                                {
                                    // If several priority-100 rows match, only the first row's
                                    // values are copied for the before-image, while the UPDATE
                                    // below changes all of them.
                                    strID = Convert.ToString(objDT.Rows[0]["ID"]);
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Holiday_Day"])))
                                {
                                    // Each column falls back to an empty string when it is null,
                                    // so the before-image receives empty text for it rather than a
                                    // database null.
                                    strHolidayDay = Convert.ToString(objDT.Rows[0]["Holiday_Day"]);
                                }
                                else
                                {
                                    strHolidayDay = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Holiday_Date"])))
                                {
                                    // The stored date is read as text and passed through
                                    // Core_Date.PelroRioDate, so the before-image holds that
                                    // reformatted value and not the raw column content.
                                    strHolidayDate = Convert.ToString(Core_Date.PelroRioDate(Convert.ToString(objDT.Rows[0]["Holiday_Date"])));
                                }
                                else
                                {
                                    strHolidayDate = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Selection_Priority"])))
                                {
                                    // Because of the lookup's filter, this copy holds the text
                                    // form of the stored priority 100.
                                    strSelPriority = Convert.ToString(objDT.Rows[0]["Selection_Priority"]);
                                }
                                else
                                {
                                    strSelPriority = "";
                                }
                                // Rows inserted by this method carry 'ANY - ANY' here. Rows that
                                // were created elsewhere keep whatever definition type they
                                // already have.
                                if (!(Information.IsDBNull(objDT.Rows[0]["Definition_Type"])))
                                {
                                    strDefinitionType = Convert.ToString(objDT.Rows[0]["Definition_Type"]);
                                }
                                else
                                {
                                    strDefinitionType = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Negate_YN"])))
                                {
                                    strNegateYN = Convert.ToString(objDT.Rows[0]["Negate_YN"]);
                                }
                                else
                                {
                                    strNegateYN = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Holiday_Pair"])))
                                {
                                    // The before-image is the only statement that takes the pair
                                    // from the stored row. Every other statement binds the
                                    // argument.
                                    strCurrencyPair = Convert.ToString(objDT.Rows[0]["Holiday_Pair"]);
                                }
                                else
                                {
                                    strCurrencyPair = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Reverse_YN"])))
                                {
                                    strReverseYN = Convert.ToString(objDT.Rows[0]["Reverse_YN"]);
                                }
                                else
                                {
                                    strReverseYN = "";
                                }
                                // Unlike the other columns, this one is not reset when it is null,
                                // so a value from an earlier day can remain in the variable.
                                if (!(Information.IsDBNull(objDT.Rows[0]["Reverse_Pair"])))
                                {
                                    strRevCurrencyPair = Convert.ToString(objDT.Rows[0]["Reverse_Pair"]);
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Holiday_Volatility_YN"])))
                                {
                                    strHolidayVolatilityYN = Convert.ToString(objDT.Rows[0]["Holiday_Volatility_YN"]);
                                }
                                else
                                {
                                    strHolidayVolatilityYN = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Value_Holiday_YN"])))
                                {
                                    strValueHolidayYN = Convert.ToString(objDT.Rows[0]["Value_Holiday_YN"]);
                                }
                                else
                                {
                                    strValueHolidayYN = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Fixing_Holiday_YN"])))
                                {
                                    strFixingHolidayYN = Convert.ToString(objDT.Rows[0]["Fixing_Holiday_YN"]);
                                }
                                else
                                {
                                    strFixingHolidayYN = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Daily_Volatility"])))
                                {
                                    // This is the Daily_Volatility from before the update, which
                                    // lets the before-image show the old figure next to the new
                                    // figure in the after-image.
                                    strDailyVolatility = Convert.ToString(objDT.Rows[0]["Daily_Volatility"]);
                                }
                                else
                                {
                                    strDailyVolatility = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Active_YN"])))
                                {
                                    strActiveYN = Convert.ToString(objDT.Rows[0]["Active_YN"]);
                                }
                                else
                                {
                                    strActiveYN = "";
                                }

                                parameters = new List<IDbDataParameter>();
                                // Strings.Trim is applied to the literal parameter name, so the
                                // clause ends with the @strID placeholder, whose value is bound on
                                // the next line.
                                StrSQLInfo_MGR = " SELECT MAX(sequenceID) as 'cnt' from " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WRLC() + " where PairHolidayVolId=" + Strings.Trim("@strID");
                                parameters.Add(oConn.GetINParameter("@strID", strID, DbType.String));
                                objDTSeq = this.oConn.GetDataTable(StrSQLInfo_MGR, parameters.ToArray());
                                // The sequence is one more than the highest SequenceID logged for
                                // this ID, for example a highest value of 3 gives 4. It falls back
                                // to 1 when there are no log rows, when the maximum is null, or
                                // when it is 0.
                                strSequence = "1";
                                // An aggregate without GROUP BY returns one row even when no log
                                // rows match, and cnt is null in that row. This check therefore
                                // normally passes, and the null test below handles the case with
                                // no log rows.
                                if (objDTSeq.Rows.Count != 0)
                                {
                                    if (!(Information.IsDBNull(objDTSeq.Rows[0]["cnt"])))
                                    {
                                        // Convert.ToInt16 throws for a maximum above 32767. The
                                        // catch block then returns false and rolls back.
                                        if (Convert.ToInt16(objDTSeq.Rows[0]["cnt"]) == 0)
                                        {
                                            // A logged maximum of 0 gives 1, which is the same as
                                            // 0 + 1, so both branches agree at zero. A maximum of
                                            // 5 goes through the else branch and gives 6.
                                            strSequence = "1";
                                        }
                                        else
                                        {
                                            strSequence = Convert.ToString((Convert.ToInt64(objDTSeq.Rows[0]["cnt"]) + 1));
                                        }
                                    }
                                    else
                                    {
                                        strSequence = "1";
                                    }
                                }
                                // The before-row and the after-row share this sequence number, so
                                // the two can be paired by PairHolidayVolId and SequenceID.
                                strOldNewFlag = "O";
                                // strIUDType is declared inside this branch, so it exists only on
                                // the update path. The insert path writes 'I' as a literal
                                // instead.
                                string strIUDType = "U";
                                // A fresh AuditID is drawn for the before-image, separate from the
                                // one the after-image draws later in the same pass.
                                strAuditID = Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "PairHolidayVolatility_Log", "AuditID"));
                                StrSQLInfo = "";
                                parameters = new List<IDbDataParameter>();
                                StrSQLInfo = StrSQLInfo + " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WRLC() + "(\r\n";
                                StrSQLInfo += " PairHolidayVolId,AuditID,Holiday_Day,Holiday_Date,Holiday_Pair,Holiday_Type,\r\n";
                                StrSQLInfo += " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                StrSQLInfo += " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                StrSQLInfo += " Definition_Type,Old_New_Flag,SequenceID,IUDType,AuditActionBy,AuditActionAt,AuditIp) VALUES (\r\n";
                                StrSQLInfo += " @strID,\r\n";
                                StrSQLInfo += " @strAuditID,\r\n";
                                StrSQLInfo += " @strHoliday_Day,\r\n";
                                StrSQLInfo += " @strHoliday_Date,\r\n";
                                StrSQLInfo += " @strHoliday_Pair,\r\n";
                                StrSQLInfo += " @strHoliday_Type ,\r\n";
                                StrSQLInfo += " @strDaily_Volatility,\r\n";
                                // Except for AuditID, the flag, the sequence, the audit columns
                                // and Holiday_Type, every value bound below comes from the row as
                                // it was read before the UPDATE.
                                StrSQLInfo += " @strSelection_Priority,@strHoliday_Volatility_YN,@strValue_Holiday_YN,";
                                StrSQLInfo += " @strFixing_Holiday_YN,@strActive_YN,@strNegate_YN,";
                                StrSQLInfo += " @strReverse_YN,@strDefinition_Type,\r\n";
                                StrSQLInfo += " @strOldNewFlag,@strSequenceId,@strIUDType,\r\n";
                                StrSQLInfo += " @UserID,@strDate2 + ' ' + @strTime2,@CurrentHostIPAddress";
                                StrSQLInfo += " )\r\n";
                                parameters.Add(oConn.GetINParameter("@strID", strID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strAuditID", strAuditID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Day", strHolidayDay, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Date", strHolidayDate, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Pair", strCurrencyPair, DbType.String));
                                // Holiday_Type is bound from the argument. The row was selected
                                // with Holiday_Type equal to this argument.
                                parameters.Add(oConn.GetINParameter("@strHoliday_Type", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDaily_Volatility", strDailyVolatility, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strSelection_Priority", strSelPriority, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Volatility_YN", strHolidayVolatilityYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strValue_Holiday_YN", strValueHolidayYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strFixing_Holiday_YN", strFixingHolidayYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strActive_YN", strActiveYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strNegate_YN", strNegateYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strReverse_YN", strReverseYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDefinition_Type", strDefinitionType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strSequenceId", strSequence, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strIUDType", strIUDType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDate2", StrDate2, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strTime2", StrTime2, DbType.String));
                                parameters.Add(oConn.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String));
                                // If the before-image fails, the rollback happens before the
                                // UPDATE has run, so the table is left as it was apart from
                                // earlier passes, which are also undone.
                                if (this.oConn.ExecuteSQL(StrSQLInfo, parameters.ToArray()))
                                {
                                    blnflag = true;
                                }
                                else
                                {
                                    blnflag = false;
                                    this.oConn.RollBackTransaction(true);
                                    return false;
                                }

                                // Only Daily_Volatility is changed. It is set from the array
                                // entry's HolidayType, the same source the insert path uses.
                                StrSQLInfo = "";
                                parameters = new List<IDbDataParameter>();
                                // The filter repeats the lookup's conditions and does not key on
                                // strID, so every matching priority-100 row for the pair, date and
                                // type is updated.
                                StrSQLInfo = StrSQLInfo + "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WRLC() + " SET \r\n";
                                StrSQLInfo += " Daily_Volatility = @strDailyVolatility\r\n";
                                StrSQLInfo += " WHERE Holiday_Pair = @strCcyPair\r\n";
                                StrSQLInfo += " AND convert(datetime,Holiday_Date,103) = @strStartDate\r\n";
                                StrSQLInfo += " AND Holiday_Type = @strHolidayType \r\n";
                                StrSQLInfo += " AND Selection_Priority = 100\r\n";
                                parameters.Add(oConn.GetINParameter("@strCcyPair", strOldCurrencyPair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDateTime(strStartDate), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDailyVolatility", (array[i].HolidayType + ""), DbType.String));
                                // If the UPDATE fails, the rollback also removes the before-image
                                // that was just logged, so no 'O' row is left without its change.
                                if (this.oConn.ExecuteSQL(StrSQLInfo, parameters.ToArray()))
                                {
                                    blnflag = true;
                                }
                                else
                                {
                                    blnflag = false;
                                    this.oConn.RollBackTransaction(true);
                                    return false;
                                }
                                // holiday Check

                                parameters = new List<IDbDataParameter>();
                                StrSQLInfo = "";
                                // The re-read runs inside the same transaction after the UPDATE,
                                // so it returns the row carrying the new Daily_Volatility.
                                StrSQLInfo = StrSQLInfo + " SELECT *,convert(datetime,Holiday_Date,103) as HolidayDate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WRLC() + "\r\n";
                                StrSQLInfo += " WHERE Holiday_Pair = @strCcyPair\r\n";
                                StrSQLInfo += " AND convert(datetime,Holiday_Date,103) = @strStartDate\r\n";
                                StrSQLInfo += " AND Holiday_Type = @strHolidayType\r\n";
                                StrSQLInfo += " AND Selection_Priority = 100\r\n";
                                parameters.Add(oConn.GetINParameter("@strCcyPair", strOldCurrencyPair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDateTime(strStartDate), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));

                                objDT = this.oConn.GetDataTable(StrSQLInfo, parameters.ToArray());
                                // Rows[0] assumes the re-read found the row. If the table is
                                // empty, the call throws, and the catch block rolls back and
                                // returns false.
                                if (!(Information.IsDBNull(objDT.Rows[0]["ID"])))
                                {
                                    // These copies overwrite the before-update values, so from
                                    // here on the variables describe the row after the update.
                                    strID = Convert.ToString(objDT.Rows[0]["ID"]);
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Holiday_Day"])))
                                {
                                    strHolidayDay = Convert.ToString(objDT.Rows[0]["Holiday_Day"]);
                                }
                                else
                                {
                                    strHolidayDay = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Holiday_Date"])))
                                {
                                    strHolidayDate = Convert.ToString(Core_Date.PelroRioDate(Convert.ToString(objDT.Rows[0]["Holiday_Date"])));
                                }
                                else
                                {
                                    strHolidayDate = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Selection_Priority"])))
                                {
                                    strSelPriority = Convert.ToString(objDT.Rows[0]["Selection_Priority"]);
                                }
                                else
                                {
                                    strSelPriority = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Definition_Type"])))
                                {
                                    strDefinitionType = Convert.ToString(objDT.Rows[0]["Definition_Type"]);
                                }
                                else
                                {
                                    strDefinitionType = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Negate_YN"])))
                                {
                                    strNegateYN = Convert.ToString(objDT.Rows[0]["Negate_YN"]);
                                }
                                else
                                {
                                    strNegateYN = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Holiday_Pair"])))
                                {
                                    strCurrencyPair = Convert.ToString(objDT.Rows[0]["Holiday_Pair"]);
                                }
                                else
                                {
                                    strCurrencyPair = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Reverse_YN"])))
                                {
                                    strReverseYN = Convert.ToString(objDT.Rows[0]["Reverse_YN"]);
                                }
                                else
                                {
                                    strReverseYN = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Reverse_Pair"])))
                                {
                                    strRevCurrencyPair = Convert.ToString(objDT.Rows[0]["Reverse_Pair"]);
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Holiday_Volatility_YN"])))
                                {
                                    strHolidayVolatilityYN = Convert.ToString(objDT.Rows[0]["Holiday_Volatility_YN"]);
                                }
                                else
                                {
                                    strHolidayVolatilityYN = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Value_Holiday_YN"])))
                                {
                                    strValueHolidayYN = Convert.ToString(objDT.Rows[0]["Value_Holiday_YN"]);
                                }
                                else
                                {
                                    strValueHolidayYN = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Fixing_Holiday_YN"])))
                                {
                                    strFixingHolidayYN = Convert.ToString(objDT.Rows[0]["Fixing_Holiday_YN"]);
                                }
                                else
                                {
                                    strFixingHolidayYN = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Daily_Volatility"])))
                                {
                                    strDailyVolatility = Convert.ToString(objDT.Rows[0]["Daily_Volatility"]);
                                }
                                else
                                {
                                    strDailyVolatility = "";
                                }
                                if (!(Information.IsDBNull(objDT.Rows[0]["Active_YN"])))
                                {
                                    strActiveYN = Convert.ToString(objDT.Rows[0]["Active_YN"]);
                                }
                                else
                                {
                                    strActiveYN = "";
                                }

                                // The after-image keeps the update type 'U' and uses 'N' to mark
                                // the new state.
                                strOldNewFlag = "N";
                                strIUDType = "U";
                                // A third AuditID is drawn in this pass. The after-image keeps the
                                // same PairHolidayVolId and SequenceID as the before-image but not
                                // the same AuditID.
                                strAuditID = Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "PairHolidayVolatility_Log", "AuditID"));
                                StrSQLInfo = "";
                                parameters = new List<IDbDataParameter>();
                                StrSQLInfo = StrSQLInfo + " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WRLC() + " (\r\n";
                                StrSQLInfo += " PairHolidayVolId ,AuditID , Holiday_Day , Holiday_Date ,Holiday_Pair,Holiday_Type,\r\n";
                                StrSQLInfo += " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                StrSQLInfo += " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                StrSQLInfo += " Definition_Type,Old_New_Flag,SequenceID,IUDType,AuditActionBy,AuditActionAt,AuditIp) VALUES (\r\n";
                                StrSQLInfo += " @strID,\r\n";
                                StrSQLInfo += " @strAuditID,\r\n";
                                StrSQLInfo += " @strHoliday_Day,\r\n";
                                // The after-image takes the date from the loop day and the pair
                                // from the argument rather than from the re-read row. Its
                                // Holiday_Date therefore has the insert path's formatting and not
                                // the before-image's.
                                StrSQLInfo += " @strStartDate,\r\n";
                                StrSQLInfo += " @strCcyPair,\r\n";
                                StrSQLInfo += " @strHoliday_Type ,\r\n";
                                StrSQLInfo += " @strDailyVolatility,\r\n";
                                // Selection_Priority is written as the literal '100' and not as
                                // the re-read value, which the filter has already fixed at 100.
                                StrSQLInfo += " '100',@strHoliday_Volatility_YN,@strValue_Holiday_YN,";
                                StrSQLInfo += " @strFixing_Holiday_YN,@strActive_YN,@strNegate_YN,";
                                StrSQLInfo += " @strReverse_YN,@strDefinition_Type,\r\n";
                                StrSQLInfo += " @strOldNewFlag,@strSequenceId,@strIUDType,\r\n";
                                StrSQLInfo += " @UserID, @strDate2 + ' ' + @strTime2,@CurrentHostIPAddress";
                                StrSQLInfo += " )\r\n";
                                parameters.Add(oConn.GetINParameter("@strID", strID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strAuditID", strAuditID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Day", strHolidayDay, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDateTime(strStartDate), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCcyPair", strOldCurrencyPair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Type", strHolidayType, DbType.String));
                                // Daily_Volatility is bound from the array entry, which is the
                                // same value the UPDATE wrote, and not from the re-read row.
                                parameters.Add(oConn.GetINParameter("@strDailyVolatility", (array[i].HolidayType + ""), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Volatility_YN", strHolidayVolatilityYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strValue_Holiday_YN", strValueHolidayYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strFixing_Holiday_YN", strFixingHolidayYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strActive_YN", strActiveYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strNegate_YN", strNegateYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strReverse_YN", strReverseYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDefinition_Type", strDefinitionType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String));
                                // The sequence bound here is the value computed before the
                                // before-image, because the MAX lookup is not repeated between the
                                // two log inserts.
                                parameters.Add(oConn.GetINParameter("@strSequenceId", strSequence, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strIUDType", strIUDType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDate2", StrDate2, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strTime2", StrTime2, DbType.String));
                                parameters.Add(oConn.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String));
                                if (this.oConn.ExecuteSQL(StrSQLInfo, parameters.ToArray()))
                                {
                                    blnflag = true;
                                }
                                else
                                {
                                    blnflag = false;
                                    this.oConn.RollBackTransaction(true);
                                    // A failure here rolls back the row update and the
                                    // before-image together with every earlier write of the call.
                                    return false;
                                }
                            }
                        }
                    }
                }
                // blnflag is true only when at least one entry was written; any failed statement
                // has already rolled back and returned false.
                if (blnflag  )
                {
                    // After the commit the accessor stays in oConn, so the next call on this
                    // instance reuses it. Only the no-write branch below clears the field.
                    this.oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    // Clearing the reference makes the next call on this instance create a fresh
                    // accessor.
                    if (this.oConn != null)
                    {
                        // This branch is reached when the range had no days or when no entry
                        // matched any day's weekday. Nothing was written, so the rollback only
                        // ends the transaction that was opened above.
                        this.oConn.RollBackTransaction(true);
                        this.oConn = null;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                // Exceptions are not passed on. Callers only see false and cannot tell a parse,
                // database or index error apart.
                if (this.oConn != null)
                {
                    // The null check covers a failure while the accessor was being created. Unlike
                    // the no-write branch, oConn is kept here, so the next call on this instance
                    // reuses the same accessor.
                    this.oConn.RollBackTransaction(true);
                }
                return false;
            }
        }
        /// <summary>
        /// This returns asset codes for a selection list, each with a constant ID of 1. AND binds
        /// tighter than OR in SQL. Rows with TypeMarket or TypeAsset 'EQ' therefore match whatever
        /// their ActivationFlag, while FX rows must be active and have both types set to 'FX'.
        /// </summary>
        public DataTable FillCurrencyCombo()
        {
            // Both the accessor creation and the query run inside this try, so a failure in either
            // one is rethrown wrapped with the method name.
            try
            {
                // sql is an instance field that each call replaces with a new StringBuilder, so
                // text from an earlier call never carries into this query.
                sql = new StringBuilder();
                // The accessor is created lazily and then kept on the instance, so later calls
                // reuse it.
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                sql.Append(" SELECT Code,1 as [ID] FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").Append(DB_Com_Methods.WNLC()).Append(" Where ActivationFlag=1");
                sql.Append(" AND (TypeMarket ='FX' AND TypeAsset ='FX')");
                // ORDER BY applies to the whole result, so FX and EQ codes come back together in a
                // single ascending Code order.
                sql.Append(" OR (TypeMarket ='EQ' OR TypeAsset ='EQ') ORDER BY Code ASC");
                // The query binds no parameters. Every value in it is a literal written into the
                // text.
                return oConn.GetDataTable(sql.ToString());
            }
            catch (Exception Ex)
            {
                // The original exception is kept as InnerException. The message adds the method
                // name in front.
                throw new Exception("Error occurred at FillCurrencyCombo :" + Ex.Message, Ex);
            }
        }
        /// <summary>
        /// This lists every active asset code in code order. An empty result comes back as null
        /// rather than an empty table, so callers must check for null.
        /// </summary>
        public DataTable DB_AssetCcy_ExHolidayImp(int I_RMY_Entity_ID)
        {
            // The accessor is created before the try, so a failure here reaches the caller as the
            // original exception. Failures in the query are wrapped below.
            if (this.oConn == null)
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            try
            {
                string StrSQLInfo;
                DataTable objDT = new DataTable("RecData");
                StrSQLInfo = "";
                // The rows are read without locks. A list taken while another call is writing can
                // include rows that are not yet committed.
                StrSQLInfo = StrSQLInfo + "SELECT Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(Nolock) Where ActivationFlag=1 ";
                StrSQLInfo += " ORDER BY code";
                objDT = oConn.GetDataTable(StrSQLInfo);
                if (objDT.Rows.Count > 0)
                {
                    return objDT;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                // A query failure is rethrown and not turned into null, so callers must handle
                // both a null result and an exception.
                throw new Exception("Error occurred at FillCurrencyCombo :" + Ex.Message, Ex);
            }
        }
    }
}
