/*
 * Records a daily volatility value for each matching weekday in a date range, in the
 * PairHolidayVolatility table of the definition database, and keeps an audit trail of every change
 * in PairHolidayVolatility_Log. The method walks the range one day at a time and compares each
 * day's weekday name with column 0 of every row of the supplied DataTable. For each match it looks
 * up the row for the fixed pair literal, the date, the holiday type and priority 100. When no such
 * row exists it inserts one and writes an insert log entry. When one exists it logs the old image,
 * updates Daily_Volatility, re-reads the row and logs the new image. One transaction is begun
 * before the loop, and commits or rollbacks are issued per matched day; the shared connection
 * field oConn and the parameters field carry state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Timezone;
using Microsoft.VisualBasic;


namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    internal partial class DB_PelroRioCalenderFunction
    {
        /// <summary>
        /// Scratch list of bound parameters shared by every statement in this class part; each
        /// statement assigns a fresh list before adding its own parameters, so values from the
        /// previous query never leak into the next one.
        /// </summary>
        private List<IDbDataParameter> parameters;
        /// <summary>
        /// Returns true only when the last database step of the last matched weekday succeeded;
        /// database errors are wrapped and rethrown after a rollback. The strStartDate parameter is
        /// reused as the loop cursor and is advanced one day per pass.
        /// </summary>
        public bool DB_InsertOrUpdateRecordCcyPair(DataTable array, DateTime strStartDate, DateTime strEndDate, string strHolidayType, string strUserID, string strCurrentHostIPAddress, int strEntityID)
        {
            // Final result, set only after the date loop finishes, from validOpt.
            bool blnValidOperation = false;
            // Full weekday name of the day being processed, such as "Monday", compared against
            // column 0 of each input row and written as Holiday_Day on insert.
            string dayy = null;
            string strQuery;
            // Audit key for each log row, fetched fresh before every log insert so the old and new
            // images of one update get different AuditIDs.
            string strAudittID = null;
            // SequenceID shared by the old-image and new-image log rows of one update.
            string strSequenceID = null;
            // Old_New_Flag for the log row: "N" marks a new image, "O" marks an old image.
            string strOldNewFlag = "";
            string strCcyPair = null;
            // Outcome of the most recent database step; each later step overwrites it, so it does
            // not accumulate earlier failures.
            bool validOpt = false;
            // Fixed pair literal used both as the lookup filter and as the Holiday_Pair value
            // written; callers cannot choose the pair through this method.
            strCcyPair = "%%% - %%%";


            //*********** Audit Log **************
            DataTable dtt = null;
            // Result of the MAX(sequenceID) query on the log table, used only to derive the next
            // SequenceID.
            DataTable dtt1 = null;
            // IUDType written to the log: "I" is written as a literal on the insert path, while
            // this variable carries "U" on the update path.
            string iudtype = null;
            // Holds the PairHolidayVolatility ID: a newly generated one on insert, or the ID read
            // from the existing row on update.
            string strval = null;
            // The strh variables below hold the column values of one PairHolidayVolatility row, as
            // text, so they can be copied into a log row; a DBNull column becomes an empty string.
            string strhType = null;
            string strhDay = null;
            string strhDate = null;
            string strhPriority = null;
            string strhDefnType = null;
            string strhNegate = null;
            string strhPair = null;
            string strhReverse = null;
            string strhReversePair = null;
            string strhVolatility = null;
            string strhValueHoliday = null;
            string strhFixHoliday = null;
            string strhDailyVolatility = null;
            string strhActive = null;
            //********************************************
            string strBusinessDate = "";
            // Index into the input DataTable rows; it is also read inside the match to fetch
            // column 0 of the current row as the value to store.
            int intRowcount = 0;
            // The connection is created lazily and kept in the field, so a later call reuses it
            // unless the failure branch below has cleared it.
            if (ReferenceEquals(oConn, null))
            {
                // Opens an accessor on the definition database, the same database named in every
                // query below through DefinitionDBName.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            // Everything from beginning the transaction to the final commit or rollback is inside
            // this try, so any thrown error rolls back and is rewrapped by the catch.
            try
            {
                // Reset so that the business-date lookup fills a known empty value rather than
                // leftover text.
                strBusinessDate = "";
                // With OnErrorAction.RollBack a failure to begin raises an exception that lands in
                // the catch below.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // Both ref arguments point at strBusinessDate, so it ends with whatever the call
                // writes last; that string later becomes AuditActionAt on every log row, so audit
                // times are business dates rather than the wall clock.
                PelroRioBusinessDate.GetBusinessDate((long)strEntityID, ref strBusinessDate, ref strBusinessDate);

                // Inclusive range: both ends go through Core_Date.PelroRioDate and back to
                // DateTime before comparing, so a range from a Monday to the following Wednesday
                // runs three passes, and a start date after the end date runs none and leaves
                // validOpt false.
                while ((Convert.ToDateTime(Core_Date.PelroRioDate(strStartDate)) <= Convert.ToDateTime(Core_Date.PelroRioDate(strEndDate))))
                {

                    // DatePart with Sunday as the first day gives 1 for Sunday through 7 for
                    // Saturday, and WeekdayName with the same first day maps that number back to a
                    // full, unabbreviated name, so a Tuesday gives 3 and then "Tuesday"; the name
                    // follows the current culture.
                    dayy = DateAndTime.WeekdayName(Convert.ToInt32(Convert.ToUInt16(DateAndTime.DatePart(DateInterval.Weekday, Convert.ToDateTime(strStartDate), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1))), false, FirstDayOfWeek.Sunday);

                    // Every input row is checked against the day, so two rows naming the same
                    // weekday both run the insert-or-update logic for that date.
                    for (intRowcount = 0; intRowcount <= array.Rows.Count - 1; intRowcount++)
                    {
                        // Case-insensitive, whitespace-trimmed match of column 0 against the
                        // weekday name; rows that name no weekday never match and are silently
                        // skipped.
                        if (array.Rows[intRowcount][0].ToString().Trim().ToUpper() == dayy.ToString().Trim().ToUpper())
                        {
                            // Fresh parameter list for the existence check.
                            parameters = new List<IDbDataParameter>();
                            strQuery = "";

                            // Existence check keyed on pair, date, holiday type and
                            // Selection_Priority 100; Holiday_Date is converted with SQL Server
                            // style 103 (dd/mm/yyyy) before comparing with the bound date string,
                            // and the extra HolidayDate column is what the update path reads back.
                            strQuery += " SELECT *,convert(datetime,Holiday_Date,103) as HolidayDate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WNLC() + "\r\n";
                            strQuery += " WHERE Holiday_Pair =@strCcyPair \r\n";
                            strQuery += " AND convert(datetime,Holiday_Date,103) = @strStartDate\r\n";
                            strQuery += " AND Holiday_Type =@strHolidayType\r\n";
                            strQuery += " AND Selection_Priority = 100\r\n";

                            parameters.Add(oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                            // The date is bound as the string produced by Core_Date.PelroRioDate,
                            // and the database converts it when it compares it with the style-103
                            // conversion of Holiday_Date.
                            parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));

                            dtt = oConn.GetDataTable(strQuery, parameters.ToArray());
                            // No existing row means this day is inserted; otherwise the else
                            // branch updates the first row returned.
                            if (dtt.Rows.Count == 0)
                            {

                                // For inserting value in log table: if transaction type is insert then set 'N'
                                strOldNewFlag = "N";

                                parameters = new List<IDbDataParameter>();

                                // New primary key for the inserted row, taken from the ID column
                                // of PairHolidayVolatility through GetNextValue.
                                strval = Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "PairHolidayVolatility", "ID"));

                                strQuery = "";
                                strQuery += " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WRLC() + "(\r\n";
                                strQuery += " ID,Holiday_Day,Holiday_Date,Holiday_Pair,Holiday_Type,\r\n";
                                strQuery += " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                strQuery += " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                strQuery += " Definition_Type) VALUES (\r\n";
                                strQuery += " @strID,\r\n";
                                strQuery += " @strDay,\r\n";
                                strQuery += " @strStartDate,\r\n";
                                strQuery += " @strCcyPair,\r\n";
                                strQuery += " @strHolidayType ,\r\n";
                                strQuery += " @strDayValue,\r\n";
                                // Literal defaults for a new row, in column order:
                                // Selection_Priority 100, Holiday_Volatility_YN, Value_Holiday_YN,
                                // Fixing_Holiday_YN and Active_YN all 'Y', Negate_YN and
                                // Reverse_YN 'N', and Definition_Type 'ANY - ANY'.
                                strQuery += " 100,'Y','Y','Y','Y','N','N','ANY - ANY'\r\n";
                                strQuery += " )\r\n";


                                parameters.Add(oConn.GetINParameter("@strID", strval, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDay", dayy, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                // Daily_Volatility receives the text of column 0 of the matched
                                // input row, the same cell that was compared against the weekday
                                // name above.
                                parameters.Add(oConn.GetINParameter("@strDayValue", Convert.ToString(array.Rows[intRowcount][0]), DbType.String));


                                // A failed insert stops processing the remaining rows for this day
                                // without writing a log entry.
                                if (oConn.ExecuteSQL(strQuery, parameters.ToArray()))
                                {
                                    validOpt = true;
                                }
                                else
                                {
                                    validOpt = false;
                                    // break leaves only the row loop; the outer while still
                                    // advances to the next day and may later set validOpt back to
                                    // true.
                                    break;
                                }
                                //************ Audit Log **************
                                parameters = new List<IDbDataParameter>();
                                // AuditID for the log row, generated from the log table's AuditID
                                // column.
                                strAudittID = Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "PairHolidayVolatility_Log", "AuditID"));

                                strQuery = "";
                                strQuery += " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WNLC() + "(\r\n";
                                strQuery += " PairHolidayVolId,AuditID,Holiday_Day,Holiday_Date,Holiday_Pair,Holiday_Type,\r\n";
                                strQuery += " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                strQuery += " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                strQuery += " Definition_Type,Old_New_Flag,SequenceID,IUDType,AuditActionBy,AuditActionAt,AuditIp) VALUES (\r\n";
                                strQuery += " @strID,\r\n";
                                strQuery += " @strAuditID,\r\n";
                                strQuery += " @strDay,\r\n";
                                strQuery += " @strStartDate,\r\n";
                                strQuery += " @strCcyPair,\r\n";
                                strQuery += " @strHolidayType ,\r\n";
                                strQuery += " @strDayValue,\r\n";
                                // Repeats the same literal defaults as the main insert so that the
                                // log row mirrors the row just written.
                                strQuery += " 100,'Y','Y','Y','Y','N','N','ANY - ANY',\r\n";
                                // An inserted row is logged once, with flag "N", SequenceID '1'
                                // and IUDType 'I', so it has no old-image entry.
                                strQuery += " @strOldNewFlag,'1','I',\r\n";
                                // AuditActionBy, AuditActionAt and AuditIp come from the caller's
                                // user ID, the business date and the caller's host IP.
                                strQuery += " @strUserID, @strBizDate,@strCurrentHostIPAddress";
                                strQuery += " )\r\n";



                                parameters.Add(oConn.GetINParameter("@strID", strval, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strAuditID", strAudittID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDay", dayy, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDayValue", Convert.ToString(array.Rows[intRowcount][0]), DbType.String));
                                // Still "N" here, set at the start of the insert path.
                                parameters.Add(oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strUserID", strUserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strBizDate", strBusinessDate, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String));

                                // The commit is issued only after both the row insert and its log
                                // insert succeed for this day.
                                if (oConn.ExecuteSQL(strQuery, parameters.ToArray()))
                                {
                                    validOpt = true;
                                    // The transaction was begun once before the loop, and this
                                    // commit happens for each matched day.
                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);

                                }
                                else
                                {
                                    validOpt = false;
                                    // Log insert failed: roll back, then leave the row loop as
                                    // above.
                                    oConn.RollBackTransaction(true);
                                    break;
                                }
                            }
                            else
                            {
                                // If ID were DBNull, strval would keep its previous value from an
                                // earlier day or stay null, and the sequence query and log rows
                                // would use that.
                                if (!Information.IsDBNull(dtt.Rows[0]["ID"]))
                                {
                                    strval = Convert.ToString(dtt.Rows[0]["ID"]);
                                }
                                // Each column below is copied as text, with DBNull becoming an
                                // empty string, so the old-image log row gets exactly what the
                                // table held before the update.
                                if (!Information.IsDBNull(dtt.Rows[0]["Holiday_Type"]))
                                {
                                    strhType = Convert.ToString(dtt.Rows[0]["Holiday_Type"]);
                                }
                                else
                                {
                                    strhType = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Holiday_Day"]))
                                {
                                    strhDay = Convert.ToString(dtt.Rows[0]["Holiday_Day"]);
                                }
                                else
                                {
                                    strhDay = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["HolidayDate"]))
                                {
                                    // The HolidayDate column is the style-103 conversion from the
                                    // query, normalized through Core_Date.PelroRioDate so that it
                                    // has the same text form as dates bound elsewhere.
                                    strhDate = Core_Date.PelroRioDate(dtt.Rows[0]["HolidayDate"].ToString());
                                }
                                else
                                {
                                    strhDate = "";
                                }

                                if (!Information.IsDBNull(dtt.Rows[0]["Selection_Priority"]))
                                {
                                    strhPriority = Convert.ToString(dtt.Rows[0]["Selection_Priority"]);
                                }
                                else
                                {
                                    strhPriority = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Definition_Type"]))
                                {

                                    strhDefnType = Convert.ToString(dtt.Rows[0]["Definition_Type"]);
                                }
                                else
                                {
                                    strhDefnType = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Negate_YN"]))
                                {

                                    strhNegate = Convert.ToString(dtt.Rows[0]["Negate_YN"]);
                                }
                                else
                                {
                                    strhNegate = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Holiday_Pair"]))
                                {

                                    strhPair = Convert.ToString(dtt.Rows[0]["Holiday_Pair"]);
                                }
                                else
                                {
                                    strhPair = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Reverse_YN"]))
                                {

                                    strhReverse = Convert.ToString(dtt.Rows[0]["Reverse_YN"]);
                                }
                                else
                                {
                                    strhReverse = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Reverse_Pair"]))
                                {

                                    strhReversePair = Convert.ToString(dtt.Rows[0]["Reverse_Pair"]);
                                }
                                else
                                {
                                    strhReversePair = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Holiday_Volatility_YN"]))
                                {

                                    strhVolatility = Convert.ToString(dtt.Rows[0]["Holiday_Volatility_YN"]);
                                }
                                else
                                {
                                    strhVolatility = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Value_Holiday_YN"]))
                                {

                                    strhValueHoliday = Convert.ToString(dtt.Rows[0]["Value_Holiday_YN"]);
                                }
                                else
                                {
                                    strhValueHoliday = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Fixing_Holiday_YN"]))
                                {

                                    strhFixHoliday = Convert.ToString(dtt.Rows[0]["Fixing_Holiday_YN"]);
                                }
                                else
                                {
                                    strhFixHoliday = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Daily_Volatility"]))
                                {

                                    strhDailyVolatility = Convert.ToString(dtt.Rows[0]["Daily_Volatility"]);
                                }
                                else
                                {
                                    strhDailyVolatility = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Active_YN"]))
                                {

                                    strhActive = Convert.ToString(dtt.Rows[0]["Active_YN"]);
                                }
                                else
                                {
                                    strhActive = "";
                                }
                                // Fresh parameter list for the sequence lookup.
                                parameters = new List<IDbDataParameter>();
                                // Strings.Trim on the literal "@strID" simply returns "@strID", so
                                // the query ends with a parameter placeholder that is bound on the
                                // next line rather than concatenating the ID.
                                strQuery = " SELECT MAX(sequenceID) as 'cnt' from " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WNLC() + " where PairHolidayVolId=" + Strings.Trim("@strID");

                                parameters.Add(oConn.GetINParameter("@strID", strval, DbType.String));
                                dtt1 = oConn.GetDataTable(strQuery, parameters.ToArray());
                                // Default sequence for a row that has no log history yet.
                                strSequenceID = "1";
                                // MAX over no matching rows still returns one row holding NULL,
                                // which the DBNull check maps to "1".
                                if (dtt1.Rows.Count != 0)
                                {
                                    if (!Information.IsDBNull(dtt1.Rows[0]["cnt"]))
                                    {
                                        // A stored maximum of 0 also restarts at 1; otherwise the
                                        // next number is max plus one, so a maximum of 3 gives
                                        // "4".
                                        if ((Convert.ToInt64(dtt1.Rows[0]["cnt"]) == 0))
                                        {
                                            strSequenceID = "1";
                                        }
                                        else
                                        {
                                            strSequenceID = Convert.ToString(Convert.ToInt64(dtt1.Rows[0]["cnt"]) + 1);
                                        }
                                    }
                                    else
                                    {
                                        strSequenceID = "1";
                                    }
                                }
                                // For inserting value in log table: if transaction type is update then set value 'O'
                                strOldNewFlag = "O";
                                iudtype = "U";
                                //************ Audit Log **************

                                strAudittID = Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "PairHolidayVolatility_Log", "AuditID"));
                                strQuery = "";
                                parameters = new List<IDbDataParameter>();
                                // Every column of the old image comes from the values read before
                                // the update, not from the inputs.
                                strQuery += " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WRLC() + "(\r\n";
                                strQuery += " PairHolidayVolId,AuditID,Holiday_Day,Holiday_Date,Holiday_Pair,Holiday_Type,\r\n";
                                strQuery += " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                strQuery += " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                strQuery += " Definition_Type,Old_New_Flag,SequenceID,IUDType,AuditActionBy,AuditActionAt,AuditIp) VALUES (\r\n";
                                strQuery += " @strID,\r\n";
                                strQuery += " @strAuditID,\r\n";
                                strQuery += " @strHoliday_Day,\r\n";
                                strQuery += " @strHoliday_Date,\r\n";
                                strQuery += " @strHoliday_Pair,\r\n";
                                strQuery += " @strHoliday_Type ,\r\n";
                                strQuery += " @strDaily_Volatility,\r\n";
                                strQuery += " @strSelection_Priority,@strHoliday_Volatility_YN,@strValue_Holiday_YN,";
                                strQuery += " @strFixing_Holiday_YN,@strActive_YN,@strNegate_YN,";
                                strQuery += " @strReverse_YN,@strDefinition_Type,\r\n";
                                strQuery += " @strOldNewFlag,@strSequenceId,@strIUDType,\r\n";
                                strQuery += " @strUserID, @strBizDate,@strCurrentHostIPAddress";
                                strQuery += " )\r\n";


                                parameters.Add(oConn.GetINParameter("@strID", strval, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strAuditID", strAudittID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Day", strhDay, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Date", strhDate, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Pair", strhPair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Type", strhType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDaily_Volatility", strhDailyVolatility, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strSelection_Priority", strhPriority, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Volatility_YN", strhVolatility, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strValue_Holiday_YN", strhValueHoliday, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strFixing_Holiday_YN", strhFixHoliday, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strActive_YN", strhActive, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strNegate_YN", strhNegate, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strReverse_YN", strhReverse, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDefinition_Type", strhDefnType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String));
                                // The old-image and new-image rows share this SequenceID, which
                                // ties the pair of log entries to one update.
                                parameters.Add(oConn.GetINParameter("@strSequenceId", strSequenceID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strIUDType", iudtype, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strUserID", strUserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strBizDate", strBusinessDate, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String));


                                // A failed old-image log insert skips the update for this row
                                // entirely.
                                if (oConn.ExecuteSQL(strQuery, parameters.ToArray()))
                                {
                                    validOpt = true;
                                }
                                else
                                {
                                    validOpt = false;
                                    break;
                                }

                                //*************WRITING HISTORY

                                parameters = new List<IDbDataParameter>();
                                strQuery = "";
                                // Only Daily_Volatility is changed; every flag and type column
                                // keeps its stored value.
                                strQuery = " Update " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WRLC() + " SET \r\n";
                                strQuery += " Daily_Volatility = @strDayValue\r\n";
                                strQuery += " WHERE Holiday_Pair = @strCcyPair\r\n";
                                strQuery += " AND convert(datetime,Holiday_Date,103) = @strStartDate\r\n";
                                strQuery += " AND Holiday_Type =  @strHolidayType \r\n";
                                // The same four filters as the existence check, so the update
                                // touches the row or rows found earlier.
                                strQuery += " AND Selection_Priority = 100\r\n";

                                parameters.Add(oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));
                                // As on insert, the new Daily_Volatility is column 0 of the
                                // matched input row.
                                parameters.Add(oConn.GetINParameter("@strDayValue", Convert.ToString(array.Rows[intRowcount][0]), DbType.String));


                                // A failed update leaves the row loop; the old-image log row
                                // already written is left to the rollback after the loop.
                                if (oConn.ExecuteSQL(strQuery, parameters.ToArray()))
                                {
                                    validOpt = true;
                                }
                                else
                                {
                                    validOpt = false;
                                    break;
                                }
                                // *********** Log ********
                                parameters = new List<IDbDataParameter>();
                                strQuery = "";
                                // Re-reads the row after the update so that the new-image log row
                                // captures the stored state.
                                strQuery += " SELECT *,convert(datetime,Holiday_Date,103) as HolidayDate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WNLC() + "\r\n";
                                strQuery += " WHERE Holiday_Pair = @strCcyPair\r\n";
                                strQuery += " AND convert(datetime,Holiday_Date,103) = @strStartDate\r\n";
                                strQuery += " AND Holiday_Type =@strHolidayType\r\n";
                                strQuery += " AND Selection_Priority = 100\r\n";

                                parameters.Add(oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));


                                // No row-count check follows; an empty result makes Rows[0] throw,
                                // and the catch then rolls back and rethrows the wrapped error.
                                dtt = oConn.GetDataTable(strQuery, parameters.ToArray());
                                // Same DBNull-to-empty-string copying as before the update, now
                                // holding the after-update values.
                                if (!Information.IsDBNull(dtt.Rows[0]["ID"]))
                                {
                                    strval = Convert.ToString(dtt.Rows[0]["ID"]);
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Holiday_Type"]))
                                {
                                    strhType = Convert.ToString(dtt.Rows[0]["Holiday_Type"]);
                                }
                                else
                                {
                                    strhType = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Holiday_Day"]))
                                {
                                    strhDay = Convert.ToString(dtt.Rows[0]["Holiday_Day"]);
                                }
                                else
                                {
                                    strhDay = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["HolidayDate"]))
                                {
                                    strhDate = Core_Date.PelroRioDate(dtt.Rows[0]["HolidayDate"].ToString());
                                }
                                else
                                {
                                    strhDate = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Selection_Priority"]))
                                {
                                    strhPriority = Convert.ToString(dtt.Rows[0]["Selection_Priority"]);
                                }
                                else
                                {
                                    strhPriority = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Definition_Type"]))
                                {

                                    strhDefnType = Convert.ToString(dtt.Rows[0]["Definition_Type"]);
                                }
                                else
                                {
                                    strhDefnType = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Negate_YN"]))
                                {

                                    strhNegate = Convert.ToString(dtt.Rows[0]["Negate_YN"]);
                                }
                                else
                                {
                                    strhNegate = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Holiday_Pair"]))
                                {
                                    strhPair = Convert.ToString(dtt.Rows[0]["Holiday_Pair"]);
                                }
                                else
                                {
                                    strhPair = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Reverse_YN"]))
                                {
                                    strhReverse = Convert.ToString(dtt.Rows[0]["Reverse_YN"]);
                                }
                                else
                                {
                                    strhReverse = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Reverse_Pair"]))
                                {

                                    strhReversePair = Convert.ToString(dtt.Rows[0]["Reverse_Pair"]);
                                }
                                else
                                {
                                    strhReversePair = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Holiday_Volatility_YN"]))
                                {

                                    strhVolatility = Convert.ToString(dtt.Rows[0]["Holiday_Volatility_YN"]);
                                }
                                else
                                {
                                    strhVolatility = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Value_Holiday_YN"]))
                                {

                                    strhValueHoliday = Convert.ToString(dtt.Rows[0]["Value_Holiday_YN"]);
                                }
                                else
                                {
                                    strhValueHoliday = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Fixing_Holiday_YN"]))
                                {

                                    strhFixHoliday = Convert.ToString(dtt.Rows[0]["Fixing_Holiday_YN"]);
                                }
                                else
                                {
                                    strhFixHoliday = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Daily_Volatility"]))
                                {

                                    strhDailyVolatility = Convert.ToString(dtt.Rows[0]["Daily_Volatility"]);
                                }
                                else
                                {
                                    strhDailyVolatility = "";
                                }
                                if (!Information.IsDBNull(dtt.Rows[0]["Active_YN"]))
                                {

                                    strhActive = Convert.ToString(dtt.Rows[0]["Active_YN"]);
                                }
                                else
                                {
                                    strhActive = "";
                                }
                                // The second log row records the new image, with the same IUDType
                                // "U".
                                strOldNewFlag = "N";
                                iudtype = "U";
                                //************ Audit Log **************

                                strAudittID = Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "PairHolidayVolatility_Log", "AuditID"));
                                // A fresh AuditID was just fetched above, separate from the
                                // old-image row's AuditID.
                                strQuery = "";
                                parameters = new List<IDbDataParameter>();

                                // Unlike the old-image row, Holiday_Date, Holiday_Pair,
                                // Holiday_Type and Daily_Volatility are bound from the method's
                                // inputs and the matched input row; the remaining flag columns
                                // come from the re-read values.
                                strQuery += " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WRLC() + " (\r\n";
                                strQuery += " PairHolidayVolId ,AuditID , Holiday_Day , Holiday_Date ,Holiday_Pair,Holiday_Type,\r\n";
                                strQuery += " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                strQuery += " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                strQuery += " Definition_Type,Old_New_Flag,SequenceID,IUDType,AuditActionBy,AuditActionAt,AuditIp) VALUES (\r\n";
                                strQuery += " @strID,\r\n";
                                strQuery += " @strAuditID,\r\n";
                                strQuery += " @strHoliday_Day,\r\n";
                                strQuery += " @strStartDate,\r\n";
                                strQuery += " @strCcyPair,\r\n";
                                strQuery += " @strHolidayType ,\r\n";
                                strQuery += " @strDayValue,\r\n";
                                // Selection_Priority is written as the literal '100' here instead
                                // of the value read back from the row.
                                strQuery += " '100',@strHoliday_Volatility_YN,@strValue_Holiday_YN,";
                                strQuery += " @strFixing_Holiday_YN,@strActive_YN,@strNegate_YN,";
                                strQuery += " @strReverse_YN,@strDefinition_Type,\r\n";
                                strQuery += " @strOldNewFlag,@strSequenceId,@strIUDType,\r\n";
                                strQuery += " @strUserID, @strBizDate,@strCurrentHostIPAddress";
                                strQuery += " )\r\n";


                                parameters.Add(oConn.GetINParameter("@strID", strval, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strAuditID", strAudittID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Day", strhDay, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDayValue", Convert.ToString(array.Rows[intRowcount][0]), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHoliday_Volatility_YN", strhVolatility, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strValue_Holiday_YN", strhValueHoliday, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strFixing_Holiday_YN", strhFixHoliday, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strActive_YN", strhActive, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strNegate_YN", strhNegate, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strReverse_YN", strhReverse, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strDefinition_Type", strhDefnType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String));
                                // Reuses the SequenceID computed for the old image, so both images
                                // share one sequence number.
                                parameters.Add(oConn.GetINParameter("@strSequenceId", strSequenceID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strIUDType", iudtype, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strUserID", strUserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strBizDate", strBusinessDate, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String));

                                // The update, its old image and its new image are committed
                                // together only when this last insert succeeds.
                                if (oConn.ExecuteSQL(strQuery, parameters.ToArray()))
                                {
                                    validOpt = true;
                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                }
                                else
                                {
                                    validOpt = false;
                                    // A failure here rolls back but does not break, so later rows
                                    // for the same day are still processed.
                                    oConn.RollBackTransaction(true);
                                }


                            }
                        }
                    }

                    // Moves the cursor to the next calendar day; DateAdd returns a DateTime, which
                    // is assigned back to the DateTime parameter.
                    strStartDate = DateAndTime.DateAdd(DateInterval.Day, 1, Convert.ToDateTime(strStartDate));
                }


                // Only the last step decides the result: a failure on an early day followed by a
                // success on a later day returns true, and a range in which no input row matched
                // any weekday returns false.
                if (validOpt)
                {
                    blnValidOperation = true;

                }
                else
                {
                    //Clear

                    if (!ReferenceEquals(oConn, null))
                    {
                        // The failure branch rolls back and then clears the shared connection, so
                        // the next call builds a new accessor at the top of the method.
                        oConn.RollBackTransaction(true);
                        oConn = null;
                    }

                    // A false return is the only failure signal from this branch; no exception is
                    // raised.
                    blnValidOperation = false;
                }


            }
            catch (Exception Ex)
            {
                // Any exception, including one raised by BeginTransaction or by reading Rows[0] of
                // an empty result, rolls back before rethrowing.
                oConn.RollBackTransaction(true);
                blnValidOperation = false;
                // The method name is prefixed to the original message, and the caught exception is
                // kept as InnerException for its stack trace.
                throw new Exception("Error occurred at DB_InsertOrUpdateRecordCcyPair :" + Ex.Message, Ex);
            }


            // Reached only through the validOpt check, because the catch always rethrows.
            return blnValidOperation;
        }
    }
}
