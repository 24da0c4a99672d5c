/*
 * Stores a daily volatility value against calendar days in a date range for one fixed
 * currency-pair key, and keeps an audit trail of every change. The method opens a single
 * transaction on the instance's oConn accessor and gets the entity's business date. It then steps
 * through the range one day at a time, matching each day's weekday name against the first column
 * of the supplied table. On a match it either inserts a PairHolidayVolatility row with one "N"/"I"
 * log row, or logs an "O" image, updates Daily_Volatility, re-reads the row and logs an "N" image.
 * All statements share the instance field parameters, rebuilt before each one, and the writes are
 * committed together at the end or rolled back on the first failure.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.Com;
using System.Collections.Generic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Timezone;
using Microsoft.VisualBasic;

namespace PelroRio.Services.MarketServices.DB
{
    partial class DB_PelroRioCalenderFunction
    {
        /// <summary>
        /// Walks every calendar day from strStartDate to strEndDate inclusive. For each row of
        /// array whose first column names that day's weekday, it adds or updates a
        /// PairHolidayVolatility record and writes audit rows to PairHolidayVolatility_Log. The
        /// result is true only when every write succeeded and at least one was made.
        /// </summary>
        public bool DB_InsertOrUpdateRecordCcyPair(System.Data.DataTable array, DateTime strStartDate, DateTime strEndDate, string strHolidayType, string strUserID, string strCurrentHostIPAddress, int strEntityID)
        {

            // Holds the method's result. It stays false on every path except the commit branch.
            // The early failure paths skip it and return false directly.
            bool DB_InsertOrUpdateRecordCcyPair = false;
            string QueryStr;
            string QueryStr1;
            // Starts empty and is overwritten on each insert, and on the update branch when the
            // stored ID is not NULL. It is declared outside the loops, so a value set on one day
            // can remain for a later day.
            string strID = "";
            // Holds the SequenceID number written to both update log rows. It is kept as a string
            // because every parameter in this method is sent as DbType.String.
            string strOldValues;
            // Set to true after each successful statement. A failed statement returns at once, so
            // reaching the end with true means at least one write ran and none failed.
            bool isSuccess = false;
            string strCcyPair;
            // Holds "N" for a new record's log row and for an update's after-image, and "O" for an
            // update's before-image.
            string OldNewFlag;
            // Every record written here uses this fixed pair value. The caller cannot choose a
            // different pair.
            strCcyPair = "%%% - %%%";
            // Receives the next AuditID from the log table's next-value helper. The log's
            // SequenceID column is filled from strOldValues or from the literal '1' instead.
            string SequenceID;
            // Holds the result of the existence lookup and, in the update branch, the result of
            // the re-read after the update.
            DataTable oDataTable;
            // Holds the single-row result of the MAX(sequenceID) query on the log table.
            DataTable oDataTable1;
            // These locals carry one PairHolidayVolatility row's columns into the log inserts.
            // Each read reassigns them, and a NULL column becomes an empty string.
            string strHoliday_Type;
            string strHoliday_Day;
            string strHoliday_Date;
            string strSelection_Priority;
            string strDefinition_Type;
            string strNegate_YN;
            string strIUDType;
            string strHoliday_Pair;
            string strReverse_Pair;
            string strReverse_YN;
            string strValue_Holiday_YN;
            string strHoliday_Volatility_YN;
            string strFixing_Holiday_YN;
            string strDaily_Volatility;
            string strActive_YN;
            // The array row index is declared once here. The for initialiser resets it to 0 for
            // each day.
            int i = 0;
            // Receives the business date that is written as AuditActionAt in every log row of this
            // call. It is fetched once before the loop, so every day in the range shares it.
            string strBizDate = null;
            // An existing connection on the instance is reused. A calendar database accessor is
            // created only when none is held.
            if (oConn == null)
            {
                // The accessor is built from DBN.DefinitionDBName, while the SQL text below names
                // its tables through PELRORIO_DBN.Instance().DefinitionDBName.
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            try
            {
                // Given a value before it is passed by ref, so GetBusinessDate receives an empty
                // string rather than null.
                strBizDate = "";
                // One transaction is begun before the loop and committed once after it; a failed
                // write rolls it back and returns false.
                this.oConn.BeginTransaction(OnErrorAction.RollBack);
                // The same variable is passed for both ref arguments, so strBizDate ends up with
                // whichever value GetBusinessDate assigns last. It is then used as AuditActionAt.
                PelroRioBusinessDate.GetBusinessDate(strEntityID, ref strBizDate, ref strBizDate);
                // The loop is inclusive of the end date: equal bounds run one pass, and a start
                // after the end runs none. With no passes, isSuccess stays false, so the method
                // returns false and drops the connection.
                while (Convert.ToDateTime(Core_Date.PelroRioDate(strStartDate)) <= Convert.ToDateTime(Core_Date.PelroRioDate(strEndDate)))
                {

                    // Reset for every day. The line below fills it from the current loop date, not
                    // from the end date.
                    string WeekdayName = null;
                    // DatePart "w" with Sunday as the first day gives 1 for Sunday through 7 for
                    // Saturday. WeekdayName with the same first day turns that into the full day
                    // name, e.g. 2 gives "Monday". The name comes from the current culture, so
                    // array must hold names in that culture.
                    WeekdayName = DateAndTime.WeekdayName(Convert.ToUInt16(DateAndTime.DatePart("w", Convert.ToDateTime(strStartDate), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)), false, FirstDayOfWeek.Sunday).ToString();
                    // Every row of array is checked for every day. A range of d days and r rows
                    // makes d times r comparisons. A day whose weekday appears in no row is
                    // skipped with no write. Example: a range from a Friday to the following
                    // Monday, with rows for Monday and Friday, writes for two days and skips
                    // Saturday and Sunday.
                    for (i = 0; i <= array.Rows.Count - 1; i++)
                    {
                        // The match ignores case and surrounding spaces. If array has two rows
                        // naming the same weekday, each is processed in turn for that date.
                        if ((array.Rows[i][0].ToString().Trim().ToUpper() == WeekdayName.ToString().Trim().ToUpper()))
                        {
                            // parameters is an instance field, not a local. It gets a new list
                            // before every statement, so no parameter from the previous statement
                            // is sent with the next one.
                            parameters = new List<IDbDataParameter>();
                            QueryStr = "";
                            // A record is identified by pair, Holiday_Date (read with SQL style
                            // 103, day/month/year), holiday type and Selection_Priority 100. Zero
                            // rows leads to the insert branch; any rows lead to the update branch,
                            // which uses only the first.
                            QueryStr = (QueryStr) + " SELECT *,convert(datetime,Holiday_Date,103) as HolidayDate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WNLC() + "\r\n";
                            // Holiday_Pair is compared with the fixed pair value set at the top of
                            // the method, never with anything taken from array.
                            QueryStr = (QueryStr) + " WHERE Holiday_Pair =@strCcyPair " + "\r\n";
                            QueryStr = (QueryStr) + " AND convert(datetime,Holiday_Date,103) = @strStartDate" + "\r\n";
                            QueryStr = (QueryStr) + " AND Holiday_Type =@strHolidayType" + "\r\n";
                            // Selection_Priority is fixed at 100 here, in the insert, in the
                            // update and in the after-image log. This method reads or changes only
                            // priority-100 rows.
                            QueryStr = (QueryStr) + " AND Selection_Priority = 100" + "\r\n";

                            // Every parameter here and below is sent as DbType.String, including
                            // dates, IDs and numeric values.
                            parameters.Add(this.oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                            parameters.Add(this.oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                            // The date compared against Holiday_Date is the loop date
                            // strStartDate.
                            parameters.Add(this.oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));

                            oDataTable = oConn.GetDataTable(QueryStr, parameters.ToArray());
                            // Only the row count is tested here. The insert branch never reads the
                            // contents of oDataTable.
                            if ((oDataTable.Rows.Count == 0))
                            {
                                //Insert
                                OldNewFlag = "N";
                                // A new list is needed because the insert below reuses names such
                                // as @strCcyPair and @strStartDate that the lookup already added.
                                parameters = new List<IDbDataParameter>();
                                // The new record's ID is taken from the table's next-value helper
                                // before the insert. The same ID links the audit row through
                                // PairHolidayVolId.
                                strID = System.Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "PairHolidayVolatility", "ID"));
                                QueryStr = "";
                                // Each column in this list lines up with one value in the VALUES
                                // list below. A column added to one list must be added to the
                                // other at the same position.
                                QueryStr = (QueryStr) + " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WRLC() + "(\r\n";
                                QueryStr = (QueryStr) + " ID,Holiday_Day,Holiday_Date,Holiday_Pair,Holiday_Type,\r\n";
                                QueryStr = (QueryStr) + " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                QueryStr = (QueryStr) + " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                QueryStr = (QueryStr) + " Definition_Type,Updated_By,Updated_At) VALUES (\r\n";
                                QueryStr = (QueryStr) + " @strID,\r\n";
                                QueryStr = (QueryStr) + " @strDay,\r\n";
                                QueryStr = (QueryStr) + " @strStartDate,\r\n";
                                QueryStr = (QueryStr) + " @strCcyPair,\r\n";
                                QueryStr = (QueryStr) + " @strHolidayType ,\r\n";
                                QueryStr = (QueryStr) + " @strDailyVolatility,\r\n";
                                // These literals set Selection_Priority to 100 and
                                // Holiday_Volatility_YN, Value_Holiday_YN, Fixing_Holiday_YN and
                                // Active_YN to 'Y'. They set Negate_YN and Reverse_YN to 'N' and
                                // Definition_Type to 'ANY - ANY'. A caller cannot set any of these
                                // through this method.
                                QueryStr = (QueryStr) + " 100,'Y','Y','Y','Y','N','N','ANY - ANY'," + "\r\n";
                                QueryStr = (QueryStr) + " @strUserID,\r\n";
                                QueryStr = (QueryStr) + " @UpdatedAt\r\n";
                                QueryStr = (QueryStr) + " )\r\n";

                                parameters.Add(this.oConn.GetINParameter("@strID", strID, DbType.String));
                                // Holiday_Day is the weekday name computed for this date, for
                                // example "Monday", not the text of the array row.
                                parameters.Add(this.oConn.GetINParameter("@strDay", WeekdayName, DbType.String));
                                // Holiday_Date is written as the string Core_Date.PelroRioDate
                                // makes from the loop date. The lookup parameter uses the same
                                // form.
                                parameters.Add(this.oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                // Daily_Volatility takes column 0 of the matched row, the same
                                // column that was compared with the weekday name.
                                parameters.Add(this.oConn.GetINParameter("@strDailyVolatility", array.Rows[i][0].ToString(), DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strUserID", strUserID, DbType.String));
                                // Updated_At comes from the database server's clock through
                                // GetServerDateTime and is formatted with
                                // Core_Date.PelroRioDateTime. The log insert below fetches it
                                // again with a second call.
                                parameters.Add(this.oConn.GetINParameter("@UpdatedAt", Core_Date.PelroRioDateTime(this.oConn.GetServerDateTime()), DbType.String));

                                // ExecuteSQL reports failure through its boolean result. Only a
                                // thrown exception reaches the catch block.
                                if ((this.oConn.ExecuteSQL(QueryStr, parameters.ToArray())))
                                {
                                    isSuccess = true;
                                }
                                else
                                {
                                    isSuccess = false;
                                    // A failure here undoes the whole call and returns false.
                                    this.oConn.RollBackTransaction(true);
                                    // This early return leaves oConn assigned. The no-write path
                                    // at the end, by contrast, clears it.
                                    return false;
                                }

                                // Another new list, because the log insert adds parameters whose
                                // names were already used for the record insert.
                                parameters = new List<IDbDataParameter>();
                                // The audit row for a new record gets flag "N", SequenceID 1 and
                                // type "I".
                                SequenceID = System.Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "PairHolidayVolatility_Log", "AuditID"));
                                QueryStr = "";
                                // The new-record log row repeats the values just inserted,
                                // including the same literals, and adds the audit columns.
                                QueryStr = (QueryStr) + " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WNLC() + "(\r\n";
                                QueryStr = (QueryStr) + " PairHolidayVolId,AuditID,Holiday_Day,Holiday_Date,Holiday_Pair,Holiday_Type,\r\n";
                                QueryStr = (QueryStr) + " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                QueryStr = (QueryStr) + " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                QueryStr = (QueryStr) + " Definition_Type,Old_New_Flag,SequenceID,IUDType,AuditActionBy,AuditActionAt,AuditIp,Updated_By,Updated_At) VALUES (\r\n";
                                QueryStr = (QueryStr) + " @strID,\r\n";
                                QueryStr = (QueryStr) + " @strAuditID,\r\n";
                                QueryStr = (QueryStr) + " @strDay,\r\n";
                                QueryStr = (QueryStr) + " @strStartDate,\r\n";
                                QueryStr = (QueryStr) + " @strCcyPair,\r\n";
                                QueryStr = (QueryStr) + " @strHolidayType ,\r\n";
                                QueryStr = (QueryStr) + " @strDailyVolatility,\r\n";
                                QueryStr = (QueryStr) + " 100,'Y','Y','Y','Y','N','N','ANY - ANY'," + "\r\n";
                                // The literal '1' is the SequenceID and 'I' is the IUDType. The
                                // update branch later numbers from the highest logged SequenceID,
                                // so this record's first update gets 2.
                                QueryStr = (QueryStr) + " @strOldNewFlag,'1','I'," + "\r\n";
                                // AuditActionBy is the user, AuditActionAt is the business date
                                // from GetBusinessDate, and AuditIp is the host address passed in.
                                // Unlike the update log rows, this row also fills Updated_By and
                                // Updated_At.
                                QueryStr = (QueryStr) + " @strUserID, @strBizDate,@strCurrentHostIPAddress,";
                                QueryStr = (QueryStr) + " @strUpdatedBy,\r\n";
                                QueryStr = (QueryStr) + " @UpdatedAt\r\n";
                                QueryStr = (QueryStr) + " )\r\n";

                                parameters.Add(this.oConn.GetINParameter("@strID", strID, DbType.String));
                                // @strAuditID carries the value held in SequenceID, which is the
                                // next AuditID from the helper.
                                parameters.Add(this.oConn.GetINParameter("@strAuditID", SequenceID, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strDay", WeekdayName, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                // The log's Daily_Volatility is the same array value the record
                                // received.
                                parameters.Add(this.oConn.GetINParameter("@strDailyVolatility", array.Rows[i][0].ToString(), DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strOldNewFlag", OldNewFlag, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strUserID", strUserID, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strBizDate", strBizDate, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String));
                                // Updated_By gets the same user ID that AuditActionBy gets.
                                parameters.Add(this.oConn.GetINParameter("@strUpdatedBy", strUserID, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@UpdatedAt", Core_Date.PelroRioDateTime(this.oConn.GetServerDateTime()), DbType.String));

                                // A failed log insert also rolls back the record inserted just
                                // above, because both run in the same transaction.
                                if ((this.oConn.ExecuteSQL(QueryStr, parameters.ToArray())))
                                {
                                    isSuccess = true;
                                }
                                else
                                {
                                    isSuccess = false;
                                    this.oConn.RollBackTransaction(true);
                                    return false;
                                }
                            }
                            else
                            {
                                //Update
                                if ((Information.IsDBNull(oDataTable.Rows[0]["ID"]) == false))
                                {
                                    // If ID is NULL, strID keeps whatever value it held from an
                                    // earlier iteration, or "" on the first one.
                                    strID = System.Convert.ToString(oDataTable.Rows[0]["ID"]);
                                }
                                // Each column of the current row is copied the same way: its
                                // string form when it is not NULL, otherwise an empty string. The
                                // log row therefore gets "" rather than NULL for a missing value.
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Holiday_Type"]) == false))
                                {
                                    strHoliday_Type = System.Convert.ToString(oDataTable.Rows[0]["Holiday_Type"]);
                                }
                                else
                                {
                                    strHoliday_Type = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Holiday_Day"]) == false))
                                {
                                    strHoliday_Day = System.Convert.ToString(oDataTable.Rows[0]["Holiday_Day"]);
                                }
                                else
                                {
                                    strHoliday_Day = "";
                                }
                                // HolidayDate is the alias the SELECT computes with style 103.
                                // Passing its text through Core_Date.PelroRioDate gives the log
                                // the same date string form used elsewhere in this method.
                                if ((Information.IsDBNull(oDataTable.Rows[0]["HolidayDate"]) == false))
                                {
                                    strHoliday_Date = Core_Date.PelroRioDate(oDataTable.Rows[0]["HolidayDate"].ToString());
                                }
                                else
                                {
                                    strHoliday_Date = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Selection_Priority"]) == false))
                                {
                                    strSelection_Priority = System.Convert.ToString(oDataTable.Rows[0]["Selection_Priority"]);
                                }
                                else
                                {
                                    strSelection_Priority = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Definition_Type"]) == false))
                                {
                                    strDefinition_Type = System.Convert.ToString(oDataTable.Rows[0]["Definition_Type"]);
                                }
                                else
                                {
                                    strDefinition_Type = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Negate_YN"]) == false))
                                {
                                    strNegate_YN = System.Convert.ToString(oDataTable.Rows[0]["Negate_YN"]);
                                }
                                else
                                {
                                    strNegate_YN = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Holiday_Pair"]) == false))
                                {
                                    strHoliday_Pair = System.Convert.ToString(oDataTable.Rows[0]["Holiday_Pair"]);
                                }
                                else
                                {
                                    strHoliday_Pair = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Reverse_YN"]) == false))
                                {
                                    strReverse_YN = System.Convert.ToString(oDataTable.Rows[0]["Reverse_YN"]);
                                }
                                else
                                {
                                    strReverse_YN = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Reverse_Pair"]) == false))
                                {
                                    strReverse_Pair = System.Convert.ToString(oDataTable.Rows[0]["Reverse_Pair"]);
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Holiday_Volatility_YN"]) == false))
                                {
                                    strHoliday_Volatility_YN = System.Convert.ToString(oDataTable.Rows[0]["Holiday_Volatility_YN"]);
                                }
                                else
                                {
                                    strHoliday_Volatility_YN = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Value_Holiday_YN"]) == false))
                                {
                                    strValue_Holiday_YN = System.Convert.ToString(oDataTable.Rows[0]["Value_Holiday_YN"]);
                                }
                                else
                                {
                                    strValue_Holiday_YN = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Fixing_Holiday_YN"]) == false))
                                {
                                    strFixing_Holiday_YN = System.Convert.ToString(oDataTable.Rows[0]["Fixing_Holiday_YN"]);
                                }
                                else
                                {
                                    strFixing_Holiday_YN = "";
                                }
                                // This is the value before the update, so the "O" row records the
                                // Daily_Volatility being replaced.
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Daily_Volatility"]) == false))
                                {
                                    strDaily_Volatility = System.Convert.ToString(oDataTable.Rows[0]["Daily_Volatility"]);
                                }
                                else
                                {
                                    strDaily_Volatility = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Active_YN"]) == false))
                                {
                                    strActive_YN = System.Convert.ToString(oDataTable.Rows[0]["Active_YN"]);
                                }
                                else
                                {
                                    strActive_YN = "";
                                }
                                // A new list because @strID is added again for this query.
                                parameters = new List<IDbDataParameter>();
                                // This finds the highest SequenceID already logged for this
                                // record, so the next old/new pair gets the following number.
                                QueryStr1 = " SELECT MAX(sequenceID) as 'cnt' from " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WNLC() + " where PairHolidayVolId=" + ("@strID".Trim());
                                parameters.Add(this.oConn.GetINParameter("@strID", strID, DbType.String));
                                // This read runs on the same accessor as the writes, before either
                                // log row for this update is added.
                                oDataTable1 = oConn.GetDataTable(QueryStr1, parameters.ToArray());
                                // The log SequenceID for this record defaults to 1. It becomes the
                                // highest existing SequenceID plus one, e.g. a maximum of 3 gives
                                // "4". A NULL maximum or a maximum of 0 keeps it at 1.
                                strOldValues = "1";
                                // MAX without GROUP BY returns one row, which holds NULL when the
                                // record has no log rows yet. Both that case and an empty result
                                // keep the default of 1.
                                if ((oDataTable1.Rows.Count != 0))
                                {
                                    if ((Information.IsDBNull(oDataTable1.Rows[0]["cnt"]) == false))
                                    {
                                        if ((System.Convert.ToInt64(oDataTable1.Rows[0]["cnt"])) == 0)
                                        {
                                            strOldValues = "1";
                                        }
                                        else
                                        {
                                            // Example: a record first logged by the insert branch
                                            // has a maximum of 1, so its first update uses "2" and
                                            // its second uses "3".
                                            strOldValues = (System.Convert.ToInt64(oDataTable1.Rows[0]["cnt"]) + 1).ToString();
                                        }
                                    }
                                    else
                                    {
                                        strOldValues = "1";
                                    }
                                }
                                // Before the update, the current row is logged as the old image
                                // with flag "O" and type "U". After the update it is logged again
                                // with flag "N". Both log rows carry the same SequenceID from
                                // strOldValues, which pairs them.
                                OldNewFlag = "O";
                                strIUDType = "U";
                                // Each log row draws its own AuditID from the
                                // PairHolidayVolatility_Log sequence, separate from the SequenceID
                                // pairing number.
                                SequenceID = System.Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "PairHolidayVolatility_Log", "AuditID"));
                                QueryStr = "";
                                parameters = new List<IDbDataParameter>();
                                // This before-image insert lists no Updated_By or Updated_At
                                // columns, so the statement supplies no value for them.
                                QueryStr = (QueryStr) + " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WRLC() + "(\r\n";
                                QueryStr = (QueryStr) + " PairHolidayVolId,AuditID,Holiday_Day,Holiday_Date,Holiday_Pair,Holiday_Type,\r\n";
                                QueryStr = (QueryStr) + " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                QueryStr = (QueryStr) + " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                QueryStr = (QueryStr) + " Definition_Type,Old_New_Flag,SequenceID,IUDType,AuditActionBy,AuditActionAt,AuditIp) VALUES (\r\n";
                                QueryStr = (QueryStr) + " @strID,\r\n";
                                QueryStr = (QueryStr) + " @strAuditID,\r\n";
                                // Every value from here to the audit columns comes from the row as
                                // read before the update, not from the method's arguments.
                                QueryStr = (QueryStr) + " @strHoliday_Day,\r\n";
                                QueryStr = (QueryStr) + " @strHoliday_Date,\r\n";
                                QueryStr = (QueryStr) + " @strHoliday_Pair,\r\n";
                                QueryStr = (QueryStr) + " @strHoliday_Type ,\r\n";
                                QueryStr = (QueryStr) + " @strDaily_Volatility,\r\n";
                                QueryStr = (QueryStr) + " @strSelection_Priority,@strHoliday_Volatility_YN,@strValue_Holiday_YN,";
                                QueryStr = (QueryStr) + " @strFixing_Holiday_YN,@strActive_YN,@strNegate_YN,";
                                QueryStr = (QueryStr) + " @strReverse_YN,@strDefinition_Type," + "\r\n";
                                QueryStr = (QueryStr) + " @strOldNewFlag,@strSequenceId,@strIUDType," + "\r\n";
                                // The audit columns get the same user, business date and host
                                // address as the insert branch's log row.
                                QueryStr = (QueryStr) + " @strUserID, @strBizDate,@strCurrentHostIPAddress";
                                QueryStr = (QueryStr) + " )\r\n";

                                parameters.Add(this.oConn.GetINParameter("@strID", strID, DbType.String));
                                // The AuditID drawn just above for this row.
                                parameters.Add(this.oConn.GetINParameter("@strAuditID", SequenceID, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strHoliday_Day", strHoliday_Day, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strHoliday_Date", strHoliday_Date, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strHoliday_Pair", strHoliday_Pair, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strHoliday_Type", strHoliday_Type, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strDaily_Volatility", strDaily_Volatility, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strSelection_Priority", strSelection_Priority, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strHoliday_Volatility_YN", strHoliday_Volatility_YN, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strValue_Holiday_YN", strValue_Holiday_YN, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strFixing_Holiday_YN", strFixing_Holiday_YN, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strActive_YN", strActive_YN, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strNegate_YN", strNegate_YN, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strReverse_YN", strReverse_YN, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strDefinition_Type", strDefinition_Type, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strOldNewFlag", OldNewFlag, DbType.String));
                                // @strSequenceId takes strOldValues, the per-record number
                                // computed above. @strAuditID takes the helper's value.
                                parameters.Add(this.oConn.GetINParameter("@strSequenceId", strOldValues, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strIUDType", strIUDType, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strUserID", strUserID, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strBizDate", strBizDate, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String));

                                if ((this.oConn.ExecuteSQL(QueryStr, parameters.ToArray())))
                                {
                                    isSuccess = true;
                                }
                                else
                                {
                                    isSuccess = false;
                                    // If the old-image log insert fails, the record is not updated
                                    // and the whole call is undone.
                                    this.oConn.RollBackTransaction(true);
                                    return false;
                                }

                                // A new list, since the update reuses parameter names already
                                // added for the before-image.
                                parameters = new List<IDbDataParameter>();
                                QueryStr = "";
                                // The update changes only Daily_Volatility. All other columns of
                                // the existing record stay as they were.
                                QueryStr = (QueryStr + "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility ") + DB_Com_Methods.WRLC() + " SET \r\n";
                                QueryStr = (QueryStr + " Daily_Volatility = @strDailyVolatility") + "\r\n";
                                // The WHERE clause uses the same four keys as the lookup, not the
                                // ID that was read, so it changes every row those keys match.
                                QueryStr = (QueryStr) + " WHERE Holiday_Pair = @strCcyPair" + "\r\n";
                                QueryStr = (QueryStr) + " AND convert(datetime,Holiday_Date,103) = @strStartDate" + "\r\n";
                                QueryStr = (QueryStr) + " AND Holiday_Type =  @strHolidayType " + "\r\n";
                                QueryStr = (QueryStr) + " AND Selection_Priority = 100" + "\r\n";

                                // The new Daily_Volatility is again column 0 of the matched array
                                // row.
                                parameters.Add(this.oConn.GetINParameter("@strDailyVolatility", array.Rows[i][0].ToString(), DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));

                                // A false result here also rolls back the "O" log row written just
                                // above.
                                if ((this.oConn.ExecuteSQL(QueryStr, parameters.ToArray())))
                                {
                                    isSuccess = true;
                                }
                                else
                                {
                                    isSuccess = false;
                                    this.oConn.RollBackTransaction(true);
                                    return false;
                                }

                                // The record is read again after the update so the "N" log row
                                // reflects what the table now holds.
                                parameters = new List<IDbDataParameter>();
                                QueryStr = "";
                                // The re-read uses the same SELECT text and the same three
                                // parameters as the first lookup.
                                QueryStr = (QueryStr) + " SELECT *,convert(datetime,Holiday_Date,103) as HolidayDate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WNLC() + "\r\n";
                                QueryStr = (QueryStr) + " WHERE Holiday_Pair = " + ("@strCcyPair" + "\r\n");
                                QueryStr = (QueryStr) + " AND convert(datetime,Holiday_Date,103) = @strStartDate" + "\r\n";
                                QueryStr = (QueryStr) + " AND Holiday_Type =@strHolidayType" + "\r\n";
                                QueryStr = (QueryStr) + " AND Selection_Priority = 100" + "\r\n";

                                parameters.Add(this.oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));

                                // oDataTable is overwritten, so the values read before the update
                                // are no longer available after this line.
                                oDataTable = oConn.GetDataTable(QueryStr, parameters.ToArray());

                                // This reads Rows[0] with no count check. If the re-read returns
                                // no rows, the resulting exception goes to the catch block, which
                                // rolls back and rethrows.
                                if ((Information.IsDBNull(oDataTable.Rows[0]["ID"]) == false))
                                {
                                    strID = System.Convert.ToString(oDataTable.Rows[0]["ID"]);
                                }
                                // These copies refresh the same locals from the re-read row. The
                                // after-image takes ID, Holiday_Day, the four Y/N flags,
                                // Negate_YN, Reverse_YN and Definition_Type from them. Its date,
                                // pair, type, priority and volatility come from the method's own
                                // values instead.
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Holiday_Type"]) == false))
                                {
                                    strHoliday_Type = System.Convert.ToString(oDataTable.Rows[0]["Holiday_Type"]);
                                }
                                else
                                {
                                    strHoliday_Type = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Holiday_Day"]) == false))
                                {
                                    strHoliday_Day = System.Convert.ToString(oDataTable.Rows[0]["Holiday_Day"]);
                                }
                                else
                                {
                                    strHoliday_Day = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["HolidayDate"]) == false))
                                {
                                    strHoliday_Date = Core_Date.PelroRioDate(oDataTable.Rows[0]["HolidayDate"].ToString());
                                }
                                else
                                {
                                    strHoliday_Date = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Selection_Priority"]) == false))
                                {
                                    strSelection_Priority = System.Convert.ToString(oDataTable.Rows[0]["Selection_Priority"]);
                                }
                                else
                                {
                                    strSelection_Priority = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Definition_Type"]) == false))
                                {
                                    strDefinition_Type = System.Convert.ToString(oDataTable.Rows[0]["Definition_Type"]);
                                }
                                else
                                {
                                    strDefinition_Type = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Negate_YN"]) == false))
                                {
                                    strNegate_YN = System.Convert.ToString(oDataTable.Rows[0]["Negate_YN"]);
                                }
                                else
                                {
                                    strNegate_YN = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Holiday_Pair"]) == false))
                                {
                                    strHoliday_Pair = System.Convert.ToString(oDataTable.Rows[0]["Holiday_Pair"]);
                                }
                                else
                                {
                                    strHoliday_Pair = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Reverse_YN"]) == false))
                                {
                                    strReverse_YN = System.Convert.ToString(oDataTable.Rows[0]["Reverse_YN"]);
                                }
                                else
                                {
                                    strReverse_YN = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Reverse_Pair"]) == false))
                                {
                                    strReverse_Pair = System.Convert.ToString(oDataTable.Rows[0]["Reverse_Pair"]);
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Holiday_Volatility_YN"]) == false))
                                {
                                    strHoliday_Volatility_YN = System.Convert.ToString(oDataTable.Rows[0]["Holiday_Volatility_YN"]);
                                }
                                else
                                {
                                    strHoliday_Volatility_YN = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Value_Holiday_YN"]) == false))
                                {
                                    strValue_Holiday_YN = System.Convert.ToString(oDataTable.Rows[0]["Value_Holiday_YN"]);
                                }
                                else
                                {
                                    strValue_Holiday_YN = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Fixing_Holiday_YN"]) == false))
                                {
                                    strFixing_Holiday_YN = System.Convert.ToString(oDataTable.Rows[0]["Fixing_Holiday_YN"]);
                                }
                                else
                                {
                                    strFixing_Holiday_YN = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Daily_Volatility"]) == false))
                                {
                                    strDaily_Volatility = System.Convert.ToString(oDataTable.Rows[0]["Daily_Volatility"]);
                                }
                                else
                                {
                                    strDaily_Volatility = "";
                                }
                                if ((Information.IsDBNull(oDataTable.Rows[0]["Active_YN"]) == false))
                                {
                                    strActive_YN = System.Convert.ToString(oDataTable.Rows[0]["Active_YN"]);
                                }
                                else
                                {
                                    strActive_YN = "";
                                }
                                // The after-image keeps IUDType "U" and reuses strOldValues, so
                                // the two log rows of one update differ in Old_New_Flag, AuditID
                                // and the values they capture.
                                OldNewFlag = "N";
                                strIUDType = "U";
                                // A second GetNextValue call gives this row its own AuditID,
                                // separate from the one used by the "O" row.
                                SequenceID = System.Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "PairHolidayVolatility_Log", "AuditID"));
                                QueryStr = "";
                                parameters = new List<IDbDataParameter>();
                                QueryStr = (QueryStr) + " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WRLC() + " (\r\n";
                                QueryStr = (QueryStr) + " PairHolidayVolId ," + "AuditID , Holiday_Day , Holiday_Date ," + "Holiday_Pair,Holiday_Type,\r\n";
                                QueryStr = (QueryStr) + " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                QueryStr = (QueryStr) + " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                QueryStr = (QueryStr) + " Definition_Type,Old_New_Flag,SequenceID,IUDType,AuditActionBy,AuditActionAt,AuditIp) VALUES (\r\n";
                                QueryStr = (QueryStr) + " @strID,\r\n";
                                QueryStr = (QueryStr) + " @strAuditID,\r\n";
                                QueryStr = (QueryStr) + " @strHoliday_Day,\r\n";
                                // Holiday_Date, Holiday_Pair, Holiday_Type and Daily_Volatility
                                // are filled from the loop date, the fixed pair, the argument and
                                // the array row, not from the re-read row.
                                QueryStr = (QueryStr) + " @strStartDate,\r\n";
                                QueryStr = (QueryStr) + " @strCcyPair,\r\n";
                                QueryStr = (QueryStr) + " @strHolidayType ,\r\n";
                                QueryStr = (QueryStr) + " @strDailyVolatility" + ",\r\n";
                                // Selection_Priority is written as the literal 100 to match the
                                // key used in the lookup and the update.
                                QueryStr = (QueryStr) + " '100',@strHoliday_Volatility_YN,@strValue_Holiday_YN,";
                                QueryStr = (QueryStr) + " @strFixing_Holiday_YN,@strActive_YN,@strNegate_YN,";
                                QueryStr = (QueryStr) + " @strReverse_YN,@strDefinition_Type," + "\r\n";
                                QueryStr = (QueryStr) + " @strOldNewFlag,@strSequenceId,@strIUDType," + "\r\n";
                                QueryStr = (QueryStr) + " @strUserID, @strBizDate,@strCurrentHostIPAddress";
                                QueryStr = (QueryStr) + " )\r\n";

                                // strID here is the ID from the re-read row when that column is
                                // not NULL.
                                parameters.Add(this.oConn.GetINParameter("@strID", strID, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strAuditID", SequenceID, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strHoliday_Day", strHoliday_Day, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                // The after-image records the value the update just wrote.
                                parameters.Add(this.oConn.GetINParameter("@strDailyVolatility", array.Rows[i][0].ToString(), DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strHoliday_Volatility_YN", strHoliday_Volatility_YN, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strValue_Holiday_YN", strValue_Holiday_YN, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strFixing_Holiday_YN", strFixing_Holiday_YN, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strActive_YN", strActive_YN, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strNegate_YN", strNegate_YN, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strReverse_YN", strReverse_YN, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strDefinition_Type", strDefinition_Type, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strOldNewFlag", OldNewFlag, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strSequenceId", strOldValues, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strIUDType", strIUDType, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strUserID", strUserID, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strBizDate", strBizDate, DbType.String));
                                parameters.Add(this.oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String));

                                // A failure of this last write rolls back the update, the "O" row
                                // and every earlier day's writes in the same call.
                                if ((this.oConn.ExecuteSQL(QueryStr, parameters.ToArray())))
                                {
                                    isSuccess = true;
                                }
                                else
                                {
                                    isSuccess = false;
                                    this.oConn.RollBackTransaction(true);
                                    return false;
                                }

                            }


                        }


                    }

                    // The start date is advanced one day at a time. strStartDate doubles as the
                    // loop cursor, so its passed-in value is not kept.
                    strStartDate = Convert.ToDateTime(DateAndTime.DateAdd("d", 1, Convert.ToDateTime(strStartDate)));
                }

                // isSuccess is true only when at least one write was made; any failed write has
                // already rolled back and returned false.
                if ((isSuccess == true))
                {
                    // Commit happens once for the whole range, so a failure on the last day also
                    // discards the first day's writes.
                    this.oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    // This is the only place the result becomes true.
                    DB_InsertOrUpdateRecordCcyPair = true;
                }
                else
                {
                    if ((oConn != null))
                    {
                        // Reached when no day matched any row of array, or when the range held no
                        // days. The transaction holds no writes; it is rolled back and the
                        // accessor is dropped.
                        oConn.RollBackTransaction(true);
                        // Clearing oConn makes the next call on this instance create a fresh
                        // accessor.
                        oConn = null;
                    }
                    // The result stays false for a call that made no writes, even though nothing
                    // failed.
                    DB_InsertOrUpdateRecordCcyPair = false;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception rolls back the open work and is rethrown with the method name
                // prefixed. The original exception is kept as InnerException.
                this.oConn.RollBackTransaction(true);
                // Exceptions from the SQL calls, from GetBusinessDate or from reading Rows[0] all
                // end here. Callers then see an exception, whereas a write that returns false
                // gives a false result instead.
                DB_InsertOrUpdateRecordCcyPair = false;
                // The new exception's message starts with the method name, and the caught
                // exception is passed as its inner exception.
                throw new Exception("Error occurred at DB_InsertOrUpdateRecordCcyPair :" + ex.Message, ex);

            }



            // Returns the value set in the commit branch or in the no-write branch.
            return DB_InsertOrUpdateRecordCcyPair;


        }
    }
}
