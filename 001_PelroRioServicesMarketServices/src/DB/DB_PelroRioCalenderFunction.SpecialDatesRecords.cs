/*
 * Data access for calendar and holiday definitions. It reads the PairHolidayVolatility audit log
 * for one pair and date range, and writes weekday-based rows into Special_Dates_Trader or
 * Special_Dates_Sales inside one transaction per call. It also returns lookup tables built from
 * AssetDef and crossdef, checks whether a PairHolidayVolatility row exists for a date and
 * priority, and tests whether text parses as a date. Every method shares the instance connection
 * oConn, creating it through PELRORIO_DB_FACTORY when it is null. Some paths set oConn back to
 * null, so the next call gets a new accessor. The sql and parameters instance fields are
 * reassigned by whichever method runs.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Timezone;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic;
using System.Data.Common;
using System.Resources;

namespace PelroRio.Services.MarketServices.DB
{
    partial class DB_PelroRioCalenderFunction
    {
        /// <summary>
        /// Returns the audit rows from PairHolidayVolatility_Log for one exact Holiday_Pair whose
        /// Holiday_Date falls within the given range, newest AuditID first. Any exception is
        /// swallowed and reported as a null result, so callers must check for null before reading
        /// rows.
        /// </summary>
        public DataTable DB_GetHolidayDefAuditTrailInfo(string I_strFromDate, string I_strToDate, string Ccy_Pair)
        {
            // The connection is created on first use and then kept on the instance, so later
            // methods reuse the same accessor until a method sets it back to null.
            if (this.oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }


            StringBuilder sql = new StringBuilder();
            try
            {

                DataTable _o_dt = new DataTable("O_dt");
                // The sql and parameters instance fields are reset here, so values left by any
                // earlier method on this object are discarded before this query is built.
                sql = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                // Database column names are aliased to compact names, such as Holiday_Type to
                // HolidayType, so the returned DataTable columns match those names rather than the
                // table's.
                sql.Append(" SELECT AuditID as [AuditID] ,Holiday_Type as [HolidayType],Holiday_Day as [HolidayDay], Holiday_Date  as [HolidayDate],Selection_Priority as [SelectionPriority],Definition_Type as [DefinitionType],Negate_YN as [NegateYN],");
                // Rows stored with the wildcard pair text '%%% - %%%' are shown as 'ANY - ANY';
                // every other pair is returned unchanged.
                sql.Append(" case when Holiday_Pair = '%%% - %%%' then 'ANY - ANY' else Holiday_Pair end [HolidayPair] ,Reverse_YN as [ReverseYN],Reverse_Pair as [ReversePair],Holiday_Volatility_YN as [HolidayVolatilityYN],Value_Holiday_YN as [ValueHolidayYN],Fixing_Holiday_YN as [FixingHolidayYN],");
                // Converting Updated_At to nvarchar with style 106 keeps only day, month and year,
                // so the smalldatetime that comes back always has a midnight time. The IUDType
                // letters I, U and D become Insert, Update and Delete; any other letter yields
                // NULL.
                sql.Append(" Daily_Volatility,Updated_By,Convert(smalldatetime, Convert(nvarchar, Updated_At, 106)) As [Updated_At],Active_YN,Misc1,Misc2,Misc3,case when IUDType ='I' then 'Insert'");
                sql.Append(" when IUDType = 'U' then 'Update' when IUDType = 'D' then 'Delete' End IUDType,AuditActionBy as [AuditActionBy], AuditActionAt as [AuditActionAt] ,");
                sql.Append(" AuditMisc1 ,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,case when Old_New_Flag = 'N' then 'New'");
                // Old_New_Flag N and O become New and Old, and any other value gives NULL in
                // OldNewFlag.
                sql.Append(" when Old_New_Flag ='O' then 'Old' end [OldNewFlag] ,SequenceId,AuditIP from " + PELRORIO_DBN.Instance().DefinitionDBName + ("..PairHolidayVolatility_Log " + DB_Com_Methods.WNLC()));
                // Both sides of the range are cast to date, so the time parts of Holiday_Date are
                // ignored and the range includes both end days.
                sql.Append("WHERE CONVERT( date, Holiday_Date ) ");
                sql.Append(" BETWEEN CONVERT(date,  @I_strFromDate) ");
                sql.Append(" AND CONVERT(date, @I_strToDate ) ");
                // This is an equality test, not LIKE, so the stored wildcard rows are matched only
                // when Ccy_Pair is the literal '%%% - %%%'. Passing 'ANY - ANY' matches rows
                // stored with that exact text.
                sql.Append("AND Holiday_Pair = @Ccy_Pair ");
                sql.Append(" Order By AuditID desc");

                // Both range ends go through Core_Date.PelroRioDate before binding, so callers may
                // pass any date text that helper accepts.
                parameters.Add(oConn.GetINParameter("@I_strFromDate", Core_Date.PelroRioDate(I_strFromDate), DbType.String));
                parameters.Add(oConn.GetINParameter("@I_strToDate", Core_Date.PelroRioDate(I_strToDate), DbType.String));
                parameters.Add(oConn.GetINParameter("@Ccy_Pair", Ccy_Pair, DbType.String));

                // An empty result still comes back as a DataTable with zero rows; only an
                // exception produces null.
                _o_dt = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                int _o_Count = _o_dt.Rows.Count;
                return _o_dt;
            }
            catch (Exception)
            {
                // Query or parameter errors, including a date string that PelroRioDate or SQL
                // Server cannot read, all end here and surface to the caller only as null.
                return null;
            }
        }

        /// <summary>
        /// Walks every calendar day from strStartDate to strEndDate. For each day whose weekday
        /// name matches an entry in data, it inserts a Special_Dates_Trader row or updates the
        /// existing one. It returns true only when every insert or update succeeded and at least
        /// one was made.
        /// </summary>
        public bool DB_InsertOrUpdateRecordCcyPair(DC_InsertOrUpdateRecordCcyPair[] data, string strStartDate, string strEndDate, string UserID, string CurrentHostIPAddress, int EntityID, string strHolidayType, string StrCurrencyPair, string StrNowDate = "")
        {
            string strWeekDays = null;
            string str_qry = null;
            string strCcyPair = null;
            bool blnInsert = false;
            // This wildcard value is overwritten from StrCurrencyPair below, so the pair written
            // is always the caller's value.
            strCcyPair = "%%% - %%%";
            DataTable dt = null;
            string strBusinessDate = null;
            int intID = 0;

            try
            {

                strBusinessDate = "";
                strCcyPair = StrCurrencyPair;

                // StrNowDate is parsed before any database work. Text that Convert.ToDateTime
                // can't read, including the default empty string, raises FormatException, which
                // goes to the catch block.
                System.DateTime CurrentTime = Convert.ToDateTime(StrNowDate);
                String dateOnly = CurrentTime.ToString("yyyy-MM-dd");
                String timeOnly = CurrentTime.ToString("HH:mm:ss.fff");

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // The transaction is opened once, before the day loop, and committed once after it;
                // a failed write rolls it back and returns false.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                PelroRioBusinessDate.GetBusinessDate(EntityID, ref strBusinessDate);
                // Both ends are parsed again on every pass, and the end date is inclusive. If
                // strStartDate is later than strEndDate, the loop never runs, blnInsert stays
                // false and the method returns false.
                while (Convert.ToDateTime(strStartDate) <= Convert.ToDateTime(strEndDate))
                {
                    // DatePart with Sunday as the first day numbers the days 1 for Sunday to 7 for
                    // Saturday. WeekdayName with the same first day and abbreviate false turns
                    // that number back into a full name; a Wednesday gives 4, then "Wednesday".
                    strWeekDays = Microsoft.VisualBasic.DateAndTime.WeekdayName(Convert.ToUInt16(Microsoft.VisualBasic.DateAndTime.DatePart(DateInterval.Weekday, Convert.ToDateTime(strStartDate), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)), false, FirstDayOfWeek.Sunday);
                    // Every entry in data is checked against the current day. Two entries for the
                    // same weekday are both processed for that day, in array order, each doing its
                    // own lookup and write.
                    for (int i = 0; i <= data.Length - 1; i++)
                    {
                        str_qry = "";
                        // Both sides are trimmed and upper-cased, so " monday " in the data
                        // matches the computed "Monday".
                        if (data[i].Weekday.ToString().Trim().ToUpper() == strWeekDays.ToString().Trim().ToUpper())
                        {
                            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                            // The lookup is keyed on pair, date and holiday type. The extra
                            // HolidayDate column reads the stored text with style 103 (dd/mm/yyyy)
                            // as a datetime.
                            str_qry = str_qry + " SELECT *,convert(datetime,Holiday_Date,103) as HolidayDate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Trader " + DB_Com_Methods.WNLC() + "\r\n";
                            str_qry += " WHERE Holiday_Pair = @strCcyPair\r\n";
                            str_qry += " AND Holiday_Date = @strStartDate\r\n";
                            str_qry += " AND Holiday_Type = @strHolidayType\r\n";
                            parameters.Add(oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                            // The lookup binds the raw loop date string. The insert below stores
                            // the PelroRioDate form, so the two must line up for an existing row
                            // to be found again.
                            parameters.Add(oConn.GetINParameter("@strStartDate", strStartDate, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));


                            // The lookup runs on the same connection, inside the open transaction,
                            // so rows inserted earlier in this call are visible to it.
                            dt = oConn.GetDataTable(str_qry, parameters.ToArray());
                            // With no matching row a new one is inserted. When at least one row
                            // exists, the update below changes every row that matches its own
                            // filter, not only the first.
                            if (dt.Rows.Count == 0)
                            {
                                // The next ID comes from DB_Com_Methods.GetNextValue on this same
                                // connection, inside the transaction, for the ID column of
                                // Special_Dates_Trader.
                                intID = DB_Com_Methods.GetNextValue(oConn, "Special_Dates_Trader", "ID");
                                str_qry = "";

                                List<IDbDataParameter> parameters1 = new List<IDbDataParameter>();
                                // A new row holds the computed weekday name, the converted start
                                // date, the pair, the holiday type and the entry's value, followed
                                // by fixed defaults.
                                str_qry = str_qry + " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Trader " + DB_Com_Methods.WRLC() + "(\r\n";
                                str_qry += " ID,Holiday_Day,Holiday_Date,Holiday_Pair,Holiday_Type,\r\n";
                                str_qry += " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                str_qry += " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                str_qry += " Definition_Type,Updated_By,Updated_At) VALUES (\r\n";
                                str_qry += " @strID ,\r\n";
                                str_qry += "@strDay,\r\n";
                                str_qry += " @strStartDate,\r\n";
                                str_qry += " @strCcyPair,\r\n";
                                str_qry += "@strHolidayType ,\r\n";
                                str_qry += " @strDailyVolatility,\r\n";
                                // Fixed defaults in column order: Selection_Priority 100,
                                // Holiday_Volatility_YN, Value_Holiday_YN, Fixing_Holiday_YN and
                                // Active_YN all 'Y', Negate_YN and Reverse_YN 'N', and
                                // Definition_Type 'ANY - ANY'.
                                str_qry += " 100,'Y','Y','Y','Y','N','N','ANY - ANY',\r\n";
                                str_qry += " @strUpdatedBy,\r\n";
                                str_qry += " @strUpdatedAt \r\n";
                                str_qry += " )\r\n";

                                parameters1.Add(oConn.GetINParameter("@strID", intID.ToString(), DbType.String));
                                parameters1.Add(oConn.GetINParameter("@strDay", strWeekDays, DbType.String));
                                parameters1.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));
                                parameters1.Add(oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters1.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                // The entry's HolidayType value is what gets stored in
                                // Daily_Volatility, both here and in the update branch.
                                parameters1.Add(oConn.GetINParameter("@strDailyVolatility", data[i].HolidayType, DbType.String));
                                parameters1.Add(oConn.GetINParameter("@strUpdatedBy", UserID, DbType.String));
                                // Updated_At comes from Core_Date.PelroRioCurrentDateTime at the
                                // moment of each insert, so rows written in one call can carry
                                // different times.
                                parameters1.Add(oConn.GetINParameter("@strUpdatedAt", Core_Date.PelroRioCurrentDateTime(), DbType.String));

                                // A false result from ExecuteSQL ends the whole call. Writes
                                // already made for earlier days are rolled back with it, so a call
                                // either keeps all of its writes or none.
                                if (oConn.ExecuteSQL(str_qry, parameters1.ToArray()))
                                {
                                    blnInsert = true;
                                }
                                else
                                {
                                    blnInsert = false;
                                    oConn.RollBackTransaction(true);
                                    return false;
                                }

                            }
                            else
                            {
                                if (!Information.IsDBNull(dt.Rows[0]["ID"]))
                                {
                                    string iTempId = dt.Rows[0]["ID"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Holiday_Type"]))
                                {
                                    string iTempType = dt.Rows[0]["Holiday_Type"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Holiday_Day"]))
                                {
                                    var iTempVol = dt.Rows[0]["Holiday_Day"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Holiday_Date"]))
                                {
                                    Core_Date.PelroRioDate(dt.Rows[0]["Holiday_Date"].ToString());
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Selection_Priority"]))
                                {
                                    string iSelPriority = dt.Rows[0]["Selection_Priority"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Definition_Type"]))
                                {
                                    string iDefType = dt.Rows[0]["Definition_Type"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Negate_YN"]))
                                {
                                    string iNegYN = dt.Rows[0]["Negate_YN"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Holiday_Pair"]))
                                {
                                    string iHolPair = dt.Rows[0]["Holiday_Pair"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Reverse_YN"]))
                                {
                                    string iRevYN = dt.Rows[0]["Reverse_YN"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Reverse_Pair"]))
                                {
                                    string iRevPair = dt.Rows[0]["Reverse_Pair"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Holiday_Volatility_YN"]))
                                {
                                    string iHVYN = dt.Rows[0]["Holiday_Volatility_YN"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Value_Holiday_YN"]))
                                {
                                    string iVHYN = dt.Rows[0]["Value_Holiday_YN"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Fixing_Holiday_YN"]))
                                {
                                    string iFHYN = dt.Rows[0]["Fixing_Holiday_YN"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Daily_Volatility"]))
                                {
                                    string iDV = dt.Rows[0]["Daily_Volatility"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Active_YN"]))
                                {
                                    string iActYN = dt.Rows[0]["Active_YN"].ToString();
                                }
                                str_qry = "";
                                List<IDbDataParameter> parameters2 = new List<IDbDataParameter>();
                                // Only Daily_Volatility is changed on an existing row; all its
                                // other columns keep their stored values.
                                str_qry = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Trader " + DB_Com_Methods.WRLC() + " SET \r\n";
                                str_qry += " Daily_Volatility = @strDailyVolatility\r\n";
                                str_qry += " WHERE Holiday_Pair = @strCcyPair\r\n";
                                // The stored Holiday_Date text is read with style 103 (dd/mm/yyyy)
                                // before it is compared with the loop date bound as a string, so
                                // both must be readable as the same day for the update to hit the
                                // row.
                                str_qry += " AND convert(datetime,Holiday_Date,103) = @strStartDate\r\n";
                                str_qry += " AND Holiday_Type = @strHolidayType \r\n";
                                // Restricting the update to Selection_Priority 100 matches the
                                // priority that the insert branch writes. Rows stored with any
                                // other priority are left unchanged even though the lookup found
                                // them.
                                str_qry += " AND Selection_Priority = 100\r\n";
                                parameters2.Add(oConn.GetINParameter("@strDailyVolatility", data[i].HolidayType, DbType.String));
                                parameters2.Add(oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters2.Add(oConn.GetINParameter("@strStartDate", strStartDate, DbType.String));
                                parameters2.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                // As with the insert, a failed update rolls back every write made
                                // so far in this call and returns false.
                                if (oConn.ExecuteSQL(str_qry, parameters2.ToArray()))
                                {
                                    blnInsert = true;
                                }
                                else
                                {
                                    blnInsert = false;
                                    oConn.RollBackTransaction(true);
                                    return false;
                                }
                            }

                        }
                    }
                    // The day is advanced by one and stored back as DateTime.ToString() text in
                    // the current culture. From the second pass on, that text is what the lookup
                    // and update bind, and what the loop test parses again.
                    strStartDate = Convert.ToDateTime(Microsoft.VisualBasic.DateAndTime.DateAdd("d", 1, Convert.ToDateTime(strStartDate))).ToString();

                }


                // blnInsert is true only when at least one write was made; any failed write has
                // already rolled back and returned false. If no day in the range matched any
                // weekday, it stays false.
                if (blnInsert == true)
                {
                    // Commit happens once, after every day in the range has been processed.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    if (this.oConn != null)
                    {
                        // With nothing written, the open transaction is rolled back and the
                        // connection reference is cleared, so the next call creates a new accessor
                        // through the factory.
                        this.oConn.RollBackTransaction(true);
                        this.oConn = null;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception from parsing, a lookup, ID generation or a write ends here. The
                // transaction is rolled back and the caller only sees false.
                oConn.RollBackTransaction(true);
                return false;
            }
        }


        /// <summary>
        /// Does the same weekday walk, lookup, insert-or-update and single commit as
        /// DB_InsertOrUpdateRecordCcyPair, but against Special_Dates_Sales. The two differences are
        /// the table name and how Updated_At is filled on insert.
        /// </summary>
        public bool DB_InsertOrUpdateRecordCcyPair_sales(DC_InsertOrUpdateRecordCcyPair[] data, string strStartDate, string strEndDate, string UserID, string CurrentHostIPAddress, int EntityID, string strHolidayType, string StrCurrencyPair, string StrNowDate = "")
        {
            string strWeekDays = null;
            string str_qry = null;
            string strCcyPair = null;
            bool blnInsert = false;
            strCcyPair = "%%% - %%%";
            DataTable dt = null;
            string strBusinessDate = null;
            int intID = 0;

            try
            {

                strBusinessDate = "";
                strCcyPair = StrCurrencyPair;

                System.DateTime CurrentTime = Convert.ToDateTime(StrNowDate);
                String dateOnly = CurrentTime.ToString("yyyy-MM-dd");
                String timeOnly = CurrentTime.ToString("HH:mm:ss.fff");

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                PelroRioBusinessDate.GetBusinessDate(EntityID, ref strBusinessDate);
                while (Convert.ToDateTime(strStartDate) <= Convert.ToDateTime(strEndDate))
                {
                    strWeekDays = Microsoft.VisualBasic.DateAndTime.WeekdayName(Convert.ToUInt16(Microsoft.VisualBasic.DateAndTime.DatePart(DateInterval.Weekday, Convert.ToDateTime(strStartDate), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)), false, FirstDayOfWeek.Sunday);
                    for (int i = 0; i <= data.Length - 1; i++)
                    {
                        str_qry = "";
                        if (data[i].Weekday.ToString().Trim().ToUpper() == strWeekDays.ToString().Trim().ToUpper())
                        {
                            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                            // Same lookup as the trader version, keyed on pair, date and holiday
                            // type, but reading Special_Dates_Sales.
                            str_qry = str_qry + " SELECT *,convert(datetime,Holiday_Date,103) as HolidayDate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Sales " + DB_Com_Methods.WNLC() + "\r\n";
                            str_qry += " WHERE Holiday_Pair = @strCcyPair\r\n";
                            str_qry += " AND Holiday_Date = @strStartDate\r\n";
                            str_qry += " AND Holiday_Type = @strHolidayType\r\n";
                            parameters.Add(oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strStartDate", strStartDate, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));


                            dt = oConn.GetDataTable(str_qry, parameters.ToArray());
                            if (dt.Rows.Count == 0)
                            {
                                // IDs are generated against Special_Dates_Sales, so the sales and
                                // trader tables keep separate ID sequences.
                                intID = DB_Com_Methods.GetNextValue(oConn, "Special_Dates_Sales", "ID");
                                str_qry = "";

                                List<IDbDataParameter> parameters1 = new List<IDbDataParameter>();
                                str_qry = str_qry + " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Sales " + DB_Com_Methods.WRLC() + "(\r\n";
                                str_qry += " ID,Holiday_Day,Holiday_Date,Holiday_Pair,Holiday_Type,\r\n";
                                str_qry += " Daily_Volatility,Selection_Priority,Holiday_Volatility_YN,\r\n";
                                str_qry += " Value_Holiday_YN,Fixing_Holiday_YN,Active_YN,Negate_YN,Reverse_YN,\r\n";
                                str_qry += " Definition_Type,Updated_By,Updated_At) VALUES (\r\n";
                                str_qry += " @strID ,\r\n";
                                str_qry += "@strDay,\r\n";
                                str_qry += " @strStartDate,\r\n";
                                str_qry += " @strCcyPair,\r\n";
                                str_qry += "@strHolidayType ,\r\n";
                                str_qry += " @strDailyVolatility,\r\n";
                                str_qry += " 100,'Y','Y','Y','Y','N','N','ANY - ANY',\r\n";
                                str_qry += " @strUpdatedBy,\r\n";
                                // Updated_At is filled from the database server clock as text of
                                // the form 'MMM dd yyyy hh:mmtt', with minutes only and AM/PM,
                                // rather than from the application's current time.
                                str_qry += " FORMAT (getdate(), 'MMM dd yyyy hh:mmtt') ";
                                str_qry += " )\r\n";

                                parameters1.Add(oConn.GetINParameter("@strID", intID.ToString(), DbType.String));
                                parameters1.Add(oConn.GetINParameter("@strDay", strWeekDays, DbType.String));
                                parameters1.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDate(strStartDate), DbType.String));
                                parameters1.Add(oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters1.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters1.Add(oConn.GetINParameter("@strDailyVolatility", data[i].HolidayType, DbType.String));
                                parameters1.Add(oConn.GetINParameter("@strUpdatedBy", UserID, DbType.String));
                                parameters1.Add(oConn.GetINParameter("@strUpdatedAt", Core_Date.PelroRioCurrentDateTime(), DbType.String));

                                if (oConn.ExecuteSQL(str_qry, parameters1.ToArray()))
                                {
                                    blnInsert = true;
                                }
                                else
                                {
                                    blnInsert = false;
                                    oConn.RollBackTransaction(true);
                                    return false;
                                }

                            }
                            else
                            {
                                if (!Information.IsDBNull(dt.Rows[0]["ID"]))
                                {
                                    string iTempId = dt.Rows[0]["ID"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Holiday_Type"]))
                                {
                                    string iTempType = dt.Rows[0]["Holiday_Type"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Holiday_Day"]))
                                {
                                    var iTempVol = dt.Rows[0]["Holiday_Day"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Holiday_Date"]))
                                {
                                    Core_Date.PelroRioDate(dt.Rows[0]["Holiday_Date"].ToString());
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Selection_Priority"]))
                                {
                                    string iSelPriority = dt.Rows[0]["Selection_Priority"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Definition_Type"]))
                                {
                                    string iDefType = dt.Rows[0]["Definition_Type"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Negate_YN"]))
                                {
                                    string iNegYN = dt.Rows[0]["Negate_YN"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Holiday_Pair"]))
                                {
                                    string iHolPair = dt.Rows[0]["Holiday_Pair"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Reverse_YN"]))
                                {
                                    string iRevYN = dt.Rows[0]["Reverse_YN"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Reverse_Pair"]))
                                {
                                    string iRevPair = dt.Rows[0]["Reverse_Pair"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Holiday_Volatility_YN"]))
                                {
                                    string iHVYN = dt.Rows[0]["Holiday_Volatility_YN"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Value_Holiday_YN"]))
                                {
                                    string iVHYN = dt.Rows[0]["Value_Holiday_YN"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Fixing_Holiday_YN"]))
                                {
                                    string iFHYN = dt.Rows[0]["Fixing_Holiday_YN"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Daily_Volatility"]))
                                {
                                    string iDV = dt.Rows[0]["Daily_Volatility"].ToString();
                                }
                                if (!Information.IsDBNull(dt.Rows[0]["Active_YN"]))
                                {
                                    string iActYN = dt.Rows[0]["Active_YN"].ToString();
                                }
                                str_qry = "";
                                List<IDbDataParameter> parameters2 = new List<IDbDataParameter>();
                                // As in the trader table, only Daily_Volatility changes, and only
                                // on rows with Selection_Priority 100.
                                str_qry = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Sales " + DB_Com_Methods.WRLC() + " SET \r\n";
                                str_qry += " Daily_Volatility = @strDailyVolatility\r\n";
                                str_qry += " WHERE Holiday_Pair = @strCcyPair\r\n";
                                str_qry += " AND convert(datetime,Holiday_Date,103) = @strStartDate\r\n";
                                str_qry += " AND Holiday_Type = @strHolidayType \r\n";
                                str_qry += " AND Selection_Priority = 100\r\n";
                                parameters2.Add(oConn.GetINParameter("@strDailyVolatility", data[i].HolidayType, DbType.String));
                                parameters2.Add(oConn.GetINParameter("@strCcyPair", strCcyPair, DbType.String));
                                parameters2.Add(oConn.GetINParameter("@strStartDate", strStartDate, DbType.String));
                                parameters2.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                if (oConn.ExecuteSQL(str_qry, parameters2.ToArray()))
                                {
                                    blnInsert = true;
                                }
                                else
                                {
                                    blnInsert = false;
                                    oConn.RollBackTransaction(true);
                                    return false;
                                }
                            }

                        }
                    }
                    // The next day is stored as current-culture text, exactly as in the trader
                    // loop.
                    strStartDate = Convert.ToDateTime(Microsoft.VisualBasic.DateAndTime.DateAdd("d", 1, Convert.ToDateTime(strStartDate))).ToString();

                }


                // As in the trader method, the work is committed once, when at least one write
                // was made.
                if (blnInsert == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    if (this.oConn != null)
                    {
                        // When no row was written, the rollback and clearing of oConn match the
                        // trader method.
                        this.oConn.RollBackTransaction(true);
                        this.oConn = null;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                // Every failure path returns false after rolling back, so nothing from a failed
                // call stays in Special_Dates_Sales.
                oConn.RollBackTransaction(true);
                return false;
            }
        }

        /// <summary>
        /// Returns active asset codes for a currency picker, each paired with a constant ID of 1.
        /// Failures are rethrown wrapped, with the original exception as the inner exception.
        /// </summary>
        public DataTable FillCurrencyCombo()
        {
            try
            {
                sql = new StringBuilder();

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                sql.Append(" SELECT Code,1 as [ID] FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").Append(DB_Com_Methods.WNLC()).Append(" Where ActivationFlag=1");
                sql.Append(" AND (TypeMarket ='FX' AND TypeAsset ='FX')");
                // SQL evaluates AND before OR, so the filter reads as (ActivationFlag=1 and FX/FX)
                // or (TypeMarket or TypeAsset is EQ). An EQ row is therefore returned whatever its
                // ActivationFlag.
                sql.Append(" OR (TypeMarket ='EQ' OR TypeAsset ='EQ') ORDER BY Code ASC");
                // An empty result is returned as a table with zero rows, not null.
                return this.oConn.GetDataTable(sql.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at FillCurrencyCombo :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Procedure to load Currencies in Currency combo box reading from DB
        /// </summary>
        /// <returns>Active asset codes, or null when there are none</returns>
        public DataTable DB_AssetCcy_ExHolidayImp(int I_RMY_Entity_ID)
        {
            // The connection is created here, outside the try block, so a factory error reaches
            // the caller unwrapped.
            if (this.oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            try
            {
                string strSQLTemp;
                DataTable oRcrDT = new DataTable("RecData");
                strSQLTemp = "";
                // Takes every active AssetDef code regardless of market or asset type, sorted by
                // code. The entity id argument does not change the query.
                strSQLTemp = strSQLTemp + "SELECT Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(Nolock) Where ActivationFlag=1 ";
                strSQLTemp = strSQLTemp + " ORDER BY code";
                oRcrDT = oConn.GetDataTable(strSQLTemp);
                // Callers must handle null, which means no active asset exists, separately from a
                // thrown error.
                if (oRcrDT.Rows.Count > 0)
                {
                    return oRcrDT;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at FillCurrencyCombo :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Uses the same filter and operator precedence as FillCurrencyCombo; only the second
        /// column is named Value instead of ID, to suit holiday-definition pickers.
        /// </summary>
        public DataTable FillCurrencyCombo_HolidayDef()
        {
            try
            {
                sql = new StringBuilder();

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                sql.Append(" SELECT Code as Code ,1 as [Value] FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").Append(DB_Com_Methods.WNLC()).Append(" Where ActivationFlag=1");
                sql.Append(" AND (TypeMarket ='FX' AND TypeAsset ='FX')");
                sql.Append(" OR (TypeMarket ='EQ' OR TypeAsset ='EQ') ORDER BY Code ASC");
                return this.oConn.GetDataTable(sql.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at FillCurrencyCombo :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike the two combo queries, this returns only active rows where TypeMarket and
        /// TypeAsset are both FX; no EQ rows are added.
        /// </summary>
        public DataTable FillCurrency_HolidayDef()
        {
            try
            {
                sql = new StringBuilder();

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                sql.Append(" SELECT Code as Code ,1 as [Value] FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").Append(DB_Com_Methods.WNLC()).Append(" Where ActivationFlag=1");
                sql.Append(" AND (TypeMarket ='FX' AND TypeAsset ='FX')");
                sql.Append(" ORDER BY Code ASC");
                return this.oConn.GetDataTable(sql.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at FillCurrencyCombo :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns each distinct non-empty SettlementMode from AssetDef as Code, with a constant
        /// Value of 1. ActivationFlag is not checked, so settlement modes of inactive assets appear
        /// too.
        /// </summary>
        public DataTable FillExchange_HolidayDef()
        {
            try
            {
                sql = new StringBuilder();

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                sql.Append(" SELECT distinct SettlementMode as Code ,1 as [Value] FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").Append(DB_Com_Methods.WNLC()).Append(" Where ");
                // Rows with a NULL SettlementMode are also left out, because a comparison with
                // NULL is not true in SQL.
                sql.Append(" SettlementMode <> '' ");
                sql.Append(" ORDER BY SettlementMode ASC");
                return this.oConn.GetDataTable(sql.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at FillCurrencyCombo :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns active crossdef codes with their own ID as Value, so, unlike the AssetDef lists,
        /// the Value column differs per row.
        /// </summary>
        public DataTable FillHolidayCombo_PairHoliday()
        {
            try
            {
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                sql = new StringBuilder();

                sql.Append("select Code as Code ,ID as Value  from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef" + DB_Com_Methods.WNLC() + "where ActivationFlag =1 order by Code Asc ");

                return this.oConn.GetDataTable(sql.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at FillHolidayCombo :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Check if given record exists
        /// </summary>
        /// <param name="lngRow"></param>
        /// <param name="HolidayDate"></param>
        /// <param name="strSelectionPriority"></param>
        /// <returns></returns>
        private bool ValidatePairHolidayVol(long lngRow, string HolidayDate, string strSelectionPriority)
        {
            sql = new StringBuilder();
            DataTable Dt = new DataTable();
            try
            {

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // Holiday date and priority are both bound as strings, so SQL Server converts them
                // to the column types when it compares.
                parameters = new List<IDbDataParameter>();
                sql.Append("SELECT *");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairHolidayVolatility").Append(DB_Com_Methods.WNLC());
                sql.Append(" WHERE Holiday_Date = ").Append("@HolidayDate");
                sql.Append(" AND Selection_Priority = ").Append("@strSelectionPriority");
                parameters.Add(oConn.GetINParameter("@HolidayDate", HolidayDate, DbType.String));
                parameters.Add(oConn.GetINParameter("@strSelectionPriority", strSelectionPriority, DbType.String));


                Dt = this.oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                // Any number of matching rows, one or more, counts as existing; the lngRow
                // argument plays no part in the check.
                if (Dt.Rows.Count >= 1)
                {
                    return true;
                }
                return false;
            }


            catch (Exception ex)
            {
                // Errors are rethrown with the method name in the message and the original
                // exception as the inner exception.
                throw new Exception("Error occurred at ValidatePairHolidayVol :" + ex.Message, ex);
            }
            finally
            {
                if (this.oConn == null)
                {
                    this.oConn.RollBackTransaction(true);
                }

                // oConn is cleared after every call, whether it succeeds or fails, so the next
                // method on this object creates a new accessor through the factory.
                this.oConn = null;
            }
        }

        /// <summary>
        /// Checks whether the given text can be parsed as a date.
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        protected bool CheckDate(String date)
        {
            try
            {
                // DateTime.Parse reads the text with the current culture. A null string or
                // unparseable text raises an exception, which the bare catch turns into false.
                DateTime dt = DateTime.Parse(date);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
