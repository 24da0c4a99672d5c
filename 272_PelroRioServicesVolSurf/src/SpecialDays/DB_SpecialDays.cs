/*
 * Reads, writes and deletes per-pair special-day (holiday and weekend) volatility definitions and
 * looks up tenor date overrides, using SQL text or stored procedures run through an accessor from
 * the shared DB factory. The read and save methods pick a trader or sales table from the caller's
 * user type. They match rows stored for the exact pair, for either currency with a wildcard on the
 * other side, or for the all-pairs wildcard, and keep only the highest Selection_Priority per
 * date. Save looks up the winning row for each date first, then updates it by ID or inserts a new
 * row when none exists. Each method rethrows database errors to its caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.VolSurf.SpecialDays
{
    /// <summary>
    /// Holds no fields; each call gets its own accessor from the factory, so no state passes
    /// between calls.
    /// </summary>
    internal class DB_SpecialDays
    {
        /// <summary>
        /// Returns the active future special days for one pair within MaxMaturity days of today,
        /// soonest first, with wildcard rows relabelled as the requested pair. Request.CcyPair must
        /// contain '-': without it the split gives one element and strPairSplit[1] throws
        /// IndexOutOfRangeException, which the catch rethrows.
        /// </summary>
        internal DataTable GetSpecialDaysOfCurrencyPair(SpecialDaysOfCurrencyPairRequest Request)
        {
            StringBuilder objStrSql;
            IFINIQDBAccess objAccessor;

            // for spliting
            string[] strPairSplit;

            string TableName = "";

            try
            {
                objStrSql = new StringBuilder();
                objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] objIns = new IDbDataParameter[4];

                // Split currency pair
                strPairSplit = Request.CcyPair.Split('-');

                // TRADERS reads the trader table, and SALES and DCD both read the sales table. The
                // test is trimmed and upper-cased, so " sales " also picks the sales table. Any
                // other value, null or empty leaves TableName empty.
                if (Request.UserCalculatingVolsLocal != "" && Request.UserCalculatingVolsLocal != null)
                {
                    if (Request.UserCalculatingVolsLocal.Trim().ToUpper() == "TRADERS")
                    {
                        TableName = "Special_Dates_Trader";
                    }
                    else if (Request.UserCalculatingVolsLocal.Trim().ToUpper() == "SALES")
                    {
                        TableName = "Special_Dates_Sales";
                    }
                    else if (Request.UserCalculatingVolsLocal.Trim().ToUpper() == "DCD")
                    {
                        TableName = "Special_Dates_Sales";
                    }

                }


                // The CASE reports rows stored under a wildcard pattern as the requested pair, so
                // callers see one pair name whatever row matched. Example for 'EUR - USD': a row
                // stored as 'EUR - %%%' or '%%% - %%%' comes back with CcyPair 'EUR - USD'.
                objStrSql.Append(" SELECT Case Holiday_Pair ");
                objStrSql.Append(" when '%%% - %%%' then  ").Append(" @CcyPair ");
                objStrSql.Append("when ").Append(" @Ccy1 then ").Append(" @CcyPair ");
                objStrSql.Append(" when @Ccy2 ");
                objStrSql.Append(" then ");
                objStrSql.Append(" @CcyPair ");
                objStrSql.Append("Else Holiday_Pair");
                objStrSql.Append(" End");
                objStrSql.Append(" as CcyPair, Definition_Type, Active_YN ");
                // Expiary_Days is whole days from the server's current date, so a holiday three
                // days out gives 3. The maturity filter and the ORDER BY both use this count.
                objStrSql.Append(", DateDiff(d, GetDate(), Holiday_Date) as Expiary_Days");
                objStrSql.Append(", Holiday_Date As Expiary_Date");
                objStrSql.Append(", DATENAME(dw,Holiday_Date) as Expiary_WeekDay");
                // Period_Volatility, Manual_Vol_Saved_At and Daily_VolStored_At are not read from
                // the table. They are fixed zero and null values typed as float and NVARCHAR(20),
                // so the returned DataTable already has those columns.
                objStrSql.Append(", convert(float,0.00) Period_Volatility");
                objStrSql.Append(", Daily_Volatility");
                objStrSql.Append(", 'H' as Point_Type");
                objStrSql.Append(", Misc1 as Decay_Days");
                objStrSql.Append(", CONVERT(NVARCHAR(20), NULL) as Manual_Vol_Saved_At");
                objStrSql.Append(", CONVERT(NVARCHAR(20), NULL) as Daily_VolStored_At");
                objStrSql.Append(", Definition_Type ");
                objStrSql.AppendLine(", daily_volatility_percentage as DailyVolPerc ");
                objStrSql.AppendLine(", Misc2 as VolType ");
                // The table name is appended as text because a SQL parameter cannot name a table.
                // The database prefix comes from PELRORIO_DBN, while the connection comes from
                // DBN.DefinitionDBName.
                objStrSql.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..").Append(TableName).Append(" As OuterTab WITH (NOLOCK)  ");
                // Candidate rows are the exact pair, '<base> - %%%', '%%% - <quote>' and the
                // global '%%% - %%%'.
                objStrSql.Append(" WHERE Holiday_Pair IN (").Append(" @CcyPair ").Append(" , ");
                objStrSql.Append(" @Ccy1, @Ccy2 ").Append(", '%%% - %%%') AND");
                // Weekend rows are kept only when their daily volatility exceeds 5.0, so a weekend
                // at 3 is dropped and one at 7 is kept; 'Other' rows are kept whatever their
                // volatility.
                objStrSql.Append(" (Holiday_Type = 'Other' or (Holiday_Type = 'Weekend' AND convert(float,Daily_Volatility) > 5.0))AND  ");
                // Both sides are cast to SMALLDATETIME, which rounds to the minute, and only dates
                // strictly after the current moment pass. A holiday dated today at midnight is
                // therefore excluded.
                objStrSql.Append(" CONVERT(SMALLDATETIME, Holiday_Date) > CONVERT(SMALLDATETIME, GetDate()) AND");
                objStrSql.Append(" UPPER(Active_YN)='Y' AND");
                // MaxMaturity caps the horizon in days: with 30, a date 30 days out is included
                // and one 31 days out is not.
                objStrSql.Append(" CONVERT(int, DateDiff(d, GetDate(), Holiday_Date)) <= ").Append(" @MaxMaturity ").Append(" AND");
                // The correlated subquery keeps, for each Holiday_Date, only the rows whose
                // Selection_Priority equals the highest among the candidate rows on that date, so
                // a higher-priority definition hides lower ones. Rows tied at the top all come
                // back.
                objStrSql.Append(" Selection_Priority = (");
                objStrSql.Append(" SELECT MAX(Selection_Priority)");
                objStrSql.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..").Append(TableName).Append(" As InnerTab WITH (NOLOCK)  ");

                objStrSql.Append("  WHERE Holiday_Pair IN (").Append(" @CcyPair ").Append(", ");
                objStrSql.Append(" @Ccy1 , @Ccy2 ").Append(", '%%% - %%%') AND");
                objStrSql.Append(" OuterTab.Holiday_Date = InnerTab.Holiday_Date AND Active_YN='Y')");
                objStrSql.Append(" order by Expiary_Days");

                objIns[0] = objAccessor.GetINParameter("@CcyPair", Request.CcyPair, DbType.String);
                // For 'EUR - USD' the split gives 'EUR ' and ' USD', which are trimmed to @Ccy1 =
                // 'EUR - %%%' and @Ccy2 = '%%% - USD'. Extra hyphens give more parts, but only the
                // first two are used.
                objIns[1] = objAccessor.GetINParameter("@Ccy1", strPairSplit[0].Trim().ToString() + " - %%%", DbType.String);
                objIns[2] = objAccessor.GetINParameter("@Ccy2", "%%% - " + strPairSplit[1].Trim().ToString(), DbType.String);
                // MaxMaturity is sent as a string and is converted by SQL Server when compared
                // with the int day count.
                objIns[3] = objAccessor.GetINParameter("@MaxMaturity", Request.MaxMaturity.ToString(), DbType.String);
                return objAccessor.GetDataTable(objStrSql.ToString(), objIns);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                objAccessor = null;
                objStrSql = null;
            }
        }


        /// <summary>
        /// Deletes special days from the trader table with one DELETE per request item, matching
        /// date and definition type, plus the pair when CcyPair is non-empty. Only the last
        /// ExecuteSQL result is returned. An empty array returns false without executing anything,
        /// and a null array throws at Request.Length.
        /// </summary>
        internal bool DeleteSpecialDaysOfCurrencyPair(DeleteSpecialDaysOfCurrencyPairRequest[] Request)
        {
            StringBuilder sbSql;
            IFINIQDBAccess objAccessor;
            bool blnResult = false;
            try
            {
                sbSql = new StringBuilder();
                objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] objIns = new IDbDataParameter[3];


                for (int i = 0; i < Request.Length; i++)
                {
                    sbSql.Append(" Delete ");
                    // The table is fixed to Special_Dates_Trader whatever user type the caller
                    // works under. The '1 = 1' lets every following condition start with AND.
                    sbSql.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Trader ").Append(DB_Com_Methods.WRLC()).Append(" WHERE  1 = 1 ");
                    // When CcyPair is empty only the date and type conditions are added;
                    // otherwise the pair condition is added as well.
                    if (Request[i].CcyPair == "")
                    {
                        sbSql.Append("And Holiday_Date = ").Append(" @Date ").Append(" AND Definition_Type = ").Append(" @DefinitionType ");
                    }
                    else
                    sbSql.Append("And Holiday_Date = ").Append(" @Date ").Append(" AND Definition_Type = ").Append(" @DefinitionType ").Append(" AND Holiday_Pair =  ").Append(" @CcyPair ");

                    // All three parameters are bound for every item, even when the SQL does not
                    // reference @CcyPair. The same array is overwritten for each item.
                    objIns[0] = objAccessor.GetINParameter("@Date", Request[i].Date, DbType.String);
                    objIns[1] = objAccessor.GetINParameter("@CcyPair", Request[i].CcyPair, DbType.String);
                    objIns[2] = objAccessor.GetINParameter("@DefinitionType", Request[i].DefinitionType, DbType.String);


                    blnResult = objAccessor.ExecuteSQL(sbSql.ToString(), objIns);
                }
                return blnResult;
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Upserts special-day volatility rows, one per array item, into the table chosen by
        /// UserCalculatingVolsLocal. For each item it first finds the winning row for that pair and
        /// date, using the same wildcard and priority matching as the list query. A hit updates
        /// that row by ID; a miss inserts a new row. Returns the result of the last statement
        /// executed, and false for a null or empty array.
        /// </summary>
        internal bool SaveSpecialDaysOfCurrencyPair(SaveSpecialDaysOfCurrencyPairRequest[] PairHolidayVolatilityRequest,
            InserUpdatePairHolRequest InserUpdatePairHolRequest)
        {
            StringBuilder sbSql;
            IFINIQDBAccess objAccessor;
            bool blnResult = false;
            string TableName = "";
            bool blnIdentity = false;

            // for spliting
            string[] strPairSplit;

            DataTable dt = new DataTable();

            try
            {
                sbSql = new StringBuilder();
                objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // objIns holds the five lookup parameters and is overwritten for each item. The
                // UPDATE and INSERT use lstParams instead, because their parameter set varies with
                // the item's values.
                IDbDataParameter[] objIns = new IDbDataParameter[5];

                // For DCD the save goes to the sales table, which is where the list query reads
                // DCD from.
                if (InserUpdatePairHolRequest.UserCalculatingVolsLocal != "" && InserUpdatePairHolRequest.UserCalculatingVolsLocal != null)
                {
                    if (InserUpdatePairHolRequest.UserCalculatingVolsLocal.Trim().ToUpper() == "TRADERS")
                    {
                        TableName = "Special_Dates_Trader";
                    }
                    else if (InserUpdatePairHolRequest.UserCalculatingVolsLocal.Trim().ToUpper() == "SALES")
                    {
                        TableName = "Special_Dates_Sales";
                    }
                    else if (InserUpdatePairHolRequest.UserCalculatingVolsLocal.Trim().ToUpper() == "DCD")
                    {
                        TableName = "Special_Dates_Sales";
                    }
                }

                // Checked once before the loop. When ID is an identity column the INSERT leaves it
                // out; otherwise the next ID is fetched from DB_Com_Methods.GetNextValue and
                // written as a quoted literal.
                if (objAccessor.IsIdentitySet(PELRORIO_DBN.Instance().DefinitionDBName, TableName, "ID"))
                {
                    blnIdentity = true;
                }
                else
                {
                    blnIdentity = false;
                }

                if (PairHolidayVolatilityRequest != null)
                {
                    for (int i = 0; i < PairHolidayVolatilityRequest.Length; i++)
                    {
                        List<IDbDataParameter> lstParams = new List<IDbDataParameter>();

                        // Split currency pair

                        strPairSplit = PairHolidayVolatilityRequest[i].Holiday_Pair.Split('-');

                        // sbSql is shared across items and cleared before each lookup.
                        // Holiday_Pair must contain '-', or strPairSplit[1] throws.
                        sbSql.Clear();
                        sbSql.Append(" SELECT ID, Case Holiday_Pair ");

                        sbSql.Append("        when '%%% - %%%' then ").Append(" @HolidayPair ");
                        sbSql.Append("        when ").Append(" @Ccy1 ");
                        sbSql.Append(" then ").Append(" @HolidayPair ");
                        sbSql.Append("        when ").Append(" @Ccy2 ");
                        sbSql.Append(" then ").Append(" @HolidayPair ");
                        sbSql.Append("        Else Holiday_Pair");
                        sbSql.Append(" End");
                        sbSql.Append(" as CcyPair, Definition_Type, Active_YN ");
                        sbSql.Append(", DateDiff(d, GetDate(), Holiday_Date) as Expiary_Days");
                        sbSql.Append(", Holiday_Date As Expiary_Date");
                        sbSql.Append(", DATENAME(dw,Holiday_Date) as Expiary_WeekDay");
                        sbSql.Append(", convert(float,0.00) Period_Volatility");
                        sbSql.Append(", Daily_Volatility,daily_volatility_percentage ");

                        sbSql.Append(", 'H' as Point_Type");
                        sbSql.Append(", Misc1 as Decay_Days");
                        sbSql.Append(", Misc2 as SpecialDay_Type");
                        sbSql.Append(", CONVERT(NVARCHAR(20), NULL) as Manual_Vol_Saved_At");
                        sbSql.Append(", CONVERT(NVARCHAR(20), NULL) as Daily_VolStored_At");
                        sbSql.Append(", Definition_Type ");
                        sbSql.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..").Append(TableName.Trim()).Append(" As OuterTab WITH (NOLOCK)  ");

                        // Unlike the list query, no Holiday_Type, volatility or maturity filter
                        // applies here. The exact-pair match uses @Pair rebuilt as '<base> -
                        // <quote>' with single spaces, so 'EUR-USD' and 'EUR - USD' both look up
                        // 'EUR - USD'.
                        sbSql.Append(" WHERE Holiday_Pair IN (").Append(" @Pair ").Append(", ");
                        sbSql.Append(" @Ccy1, @Ccy2 ").Append(", '%%% - %%%') AND");

                        sbSql.Append(" CONVERT(SMALLDATETIME, Holiday_Date) > CONVERT(SMALLDATETIME, GetDate()) AND");

                        sbSql.Append(" UPPER(Active_YN)='Y' AND");
                        sbSql.Append(" Selection_Priority = (");
                        sbSql.Append(" SELECT MAX(Selection_Priority)");
                        sbSql.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..").Append(TableName.Trim()).Append(" As InnerTab WITH (NOLOCK)  ");

                        sbSql.Append("  WHERE Holiday_Pair IN (").Append(" @Pair ").Append(", ");
                        sbSql.Append(" @Ccy1, @Ccy2 ").Append(", '%%% - %%%') AND");
                        sbSql.Append(" OuterTab.Holiday_Date = InnerTab.Holiday_Date AND Active_YN='Y')");

                        // Limits the lookup to the item's own date, so only the top-priority rows
                        // for that single date come back.
                        sbSql.Append("  AND Holiday_Date = ").Append(" @HolidayDate ");
                        sbSql.Append(" order by Expiary_Days");

                        // @HolidayPair is the trimmed input pair and only relabels wildcard rows
                        // in the CASE output; matching itself uses @Pair, @Ccy1 and @Ccy2.
                        objIns[0] = objAccessor.GetINParameter("@HolidayPair", PairHolidayVolatilityRequest[i].Holiday_Pair.Trim(), DbType.String);
                        objIns[1] = objAccessor.GetINParameter("@Pair", strPairSplit[0].Trim() + " - " + strPairSplit[1].Trim(), DbType.String);
                        objIns[2] = objAccessor.GetINParameter("@Ccy1", strPairSplit[0].Trim() + " - %%%", DbType.String);
                        objIns[3] = objAccessor.GetINParameter("@Ccy2", "%%% - " + strPairSplit[1].Trim(), DbType.String);
                        objIns[4] = objAccessor.GetINParameter("@HolidayDate", ToSqlText(PairHolidayVolatilityRequest[i].holiday_date), DbType.String);

                        // dt.Rows[0] supplies the ID updated below. Because wildcard rows are
                        // candidates, that ID may belong to a row stored under '%%% - %%%' or a
                        // one-sided pattern when that row carries the highest priority on the
                        // date.
                        dt = objAccessor.GetDataTable(sbSql.ToString(), objIns);
                        if (dt.Rows.Count > 0)
                        {
                            sbSql.Clear();
                            // The update stays within the chosen table, and 'with (rowlock)' asks
                            // SQL Server to take row-level locks.
                            sbSql.Append("Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName + "..").Append(TableName.Trim()).Append(" with (rowlock) set");

                            // Exactly one of the two volatility columns keeps a value: blnPerc
                            // writes the percentage column and blanks Daily_Volatility, and
                            // otherwise the reverse.
                            if (PairHolidayVolatilityRequest[i].blnPerc)
                            {
                                sbSql.Append(" daily_volatility_percentage = ").Append(" @DailyVolatility ");
                                sbSql.Append(" ,Daily_Volatility = ''");
                            }
                            else
                            {
                                sbSql.Append(" Daily_Volatility = ").Append(" @DailyVolatility ");
                                sbSql.Append(" ,daily_volatility_percentage = ''");
                            }
                            lstParams.Add(objAccessor.GetINParameter("@DailyVolatility", ToSqlText(PairHolidayVolatilityRequest[i].Daily_Volatility), DbType.String));

                            // An empty DecayFactor stores '1' in Misc1, and an empty
                            // SpecialDayVolType stores 'ABS' in Misc2. A null value is not equal
                            // to "", so it goes to the parameter branch, where ToSqlText turns it
                            // into an empty string.
                            if (PairHolidayVolatilityRequest[i].DecayFactor == "")
                            {
                                sbSql.Append(" ,Misc1 = '1'");
                            }
                            else
                            {
                                sbSql.Append(" ,Misc1 = ").Append(" @DecayFactor ");
                                lstParams.Add(objAccessor.GetINParameter("@DecayFactor", ToSqlText(PairHolidayVolatilityRequest[i].DecayFactor), DbType.String));
                            }


                            if (PairHolidayVolatilityRequest[i].SpecialDayVolType == "")
                            {
                                sbSql.Append(" ,Misc2 = 'ABS'");
                            }
                            else
                            {
                                sbSql.Append(" ,Misc2 = ").Append(" @SpecialDayVolType ");
                                lstParams.Add(objAccessor.GetINParameter("@SpecialDayVolType", ToSqlText(PairHolidayVolatilityRequest[i].SpecialDayVolType), DbType.String));
                            }

                            // Misc3 is set from DailyVolMode for every vol type except 'MLT',
                            // which leaves the stored Misc3 unchanged. DailyVolMode must be
                            // non-null here because Trim is called on it.
                            if (PairHolidayVolatilityRequest[i].SpecialDayVolType != "MLT")
                            {
                                sbSql.Append(" ,Misc3 = ").Append(" @DailyVolMode ");
                                lstParams.Add(objAccessor.GetINParameter("@DailyVolMode", InserUpdatePairHolRequest.DailyVolMode.Trim(), DbType.String));
                            }

                            // holiday_date goes through Convert.ToDateTime, so text that does not
                            // parse as a date throws FormatException. The parsed date is then
                            // written as a literal in whatever format Core_Date.PelroRioDate
                            // returns.
                            sbSql.Append(" Where Holiday_Date = '").Append(Core_Date.PelroRioDate(Convert.ToDateTime(PairHolidayVolatilityRequest[i].holiday_date))).Append("'");

                            // Only WEEKEND or OTHER (trimmed, any case) narrows the update by
                            // Holiday_Type. Any other type adds no type condition, and date plus
                            // ID select the row.
                            if (PairHolidayVolatilityRequest[i].Holiday_Type.Trim().ToUpper() == "WEEKEND")
                            {
                                sbSql.Append(" AND UPPER(Holiday_Type) = '").Append("WEEKEND").Append("'");
                            }
                            else if (PairHolidayVolatilityRequest[i].Holiday_Type.Trim().ToUpper() == "OTHER")
                            {
                                sbSql.Append(" AND UPPER(Holiday_Type) = '").Append("OTHER").Append("'");
                            }

                            // The ID from the lookup pins the update to a single row even when
                            // several rows share the date.
                            sbSql.Append(" AND ID = '").Append(dt.Rows[0]["ID"]).Append("'");

                        }
                        else
                        {
                            sbSql.Clear();
                            sbSql.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName + "..").Append(TableName.Trim()).Append("  with(Rowlock)  ");
                            // The column list and the VALUES list are built in the same order,
                            // ending with Misc1, Misc2, Misc3 and Permanent_YN_Flag. A new column
                            // must be added at the same position in both.
                            if (!blnIdentity)
                            {
                                sbSql.Append(" (ID ,");
                            }
                            else
                            {
                                sbSql.Append(" ( ");
                            }
                            sbSql.Append(" Holiday_Type, Holiday_Day, holiday_date, Selection_Priority,Definition_Type,Negate_YN,");
                            sbSql.Append(" Holiday_Pair , Reverse_YN, Reverse_Pair, Holiday_Volatility_YN, Value_Holiday_YN, Fixing_Holiday_YN, ");

                            // @DailyVolatility goes into whichever volatility column blnPerc
                            // selects. The other column is not listed, so it takes its database
                            // default.
                            if (PairHolidayVolatilityRequest[i].blnPerc)
                            {
                                sbSql.Append("daily_volatility_percentage,");
                            }
                            else
                            {
                                sbSql.Append("Daily_Volatility,");
                            }

                            sbSql.Append(" Updated_By , Updated_At, Active_YN, Misc1, Misc2, Misc3,Permanent_YN_Flag) ");



                            sbSql.Append(" Values (");
                            if (!blnIdentity)
                            {
                                sbSql.Append("'").Append(DB_Com_Methods.GetNextValue(objAccessor, PELRORIO_DBN.Instance().DefinitionDBName + ".." + TableName.Trim(), "ID").ToString()).Append("',");
                            }
                            sbSql.Append("@HolidayType,");
                            sbSql.Append("@HolidayDay,");
                            sbSql.Append("@HolidayDate,");
                            sbSql.Append("@SelectionPriority,");
                            sbSql.Append("@DefinitionType,");
                            sbSql.Append("@NegateYN,");
                            sbSql.Append("@HolidayPair,");
                            sbSql.Append("@ReverseYN,");
                            sbSql.Append("@ReversePair,");
                            sbSql.Append("@HolidayVolatilityYN,");
                            sbSql.Append("@ValueHolidayYN,");
                            sbSql.Append("@FixingHolidayYN,");
                            sbSql.Append("@DailyVolatility,");

                            sbSql.Append("@UpdatedBy,");
                            sbSql.Append("@UpdatedAt,");
                            sbSql.Append("@ActiveYN,");

                            // Insert values come straight from the item through ToSqlText, so a
                            // null field is stored as an empty string. The pair is stored exactly
                            // as Holiday_Pair was sent, not in the rebuilt '<base> - <quote>' form
                            // used for the lookup.
                            lstParams.Add(objAccessor.GetINParameter("@HolidayType", ToSqlText(PairHolidayVolatilityRequest[i].Holiday_Type), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@HolidayDay", ToSqlText(PairHolidayVolatilityRequest[i].Holiday_Day), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@HolidayDate", ToSqlText(PairHolidayVolatilityRequest[i].holiday_date), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@SelectionPriority", ToSqlText(PairHolidayVolatilityRequest[i].Selection_Priority), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@DefinitionType", ToSqlText(PairHolidayVolatilityRequest[i].Definition_Type), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@NegateYN", ToSqlText(PairHolidayVolatilityRequest[i].Negate_YN), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@HolidayPair", ToSqlText(PairHolidayVolatilityRequest[i].Holiday_Pair), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@ReverseYN", ToSqlText(PairHolidayVolatilityRequest[i].Reverse_YN), DbType.String));
                            // A Reverse_Pair holding the text 'NULL', in any case, is stored as an
                            // empty string. A null Reverse_Pair throws NullReferenceException at
                            // Trim.
                            lstParams.Add(objAccessor.GetINParameter("@ReversePair", ToSqlText(PairHolidayVolatilityRequest[i].Reverse_Pair.Trim().ToUpper() == "NULL" ? "" : PairHolidayVolatilityRequest[i].Reverse_Pair), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@HolidayVolatilityYN", ToSqlText(PairHolidayVolatilityRequest[i].Holiday_Volatility_YN), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@ValueHolidayYN", ToSqlText(PairHolidayVolatilityRequest[i].Value_Holiday_YN), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@FixingHolidayYN", ToSqlText(PairHolidayVolatilityRequest[i].Fixing_Holiday_YN), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@DailyVolatility", ToSqlText(PairHolidayVolatilityRequest[i].Daily_Volatility), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@UpdatedBy", ToSqlText(PairHolidayVolatilityRequest[i].Updated_By), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@UpdatedAt", ToSqlText(PairHolidayVolatilityRequest[i].Updated_At), DbType.String));
                            lstParams.Add(objAccessor.GetINParameter("@ActiveYN", ToSqlText(PairHolidayVolatilityRequest[i].Active_YN), DbType.String));


                            if (PairHolidayVolatilityRequest[i].DecayFactor == "")
                            {
                                sbSql.Append("'1',");
                            }
                            else
                            {
                                sbSql.Append("@DecayFactor,");
                                lstParams.Add(objAccessor.GetINParameter("@DecayFactor", ToSqlText(PairHolidayVolatilityRequest[i].DecayFactor), DbType.String));
                            }

                            if (PairHolidayVolatilityRequest[i].SpecialDayVolType == "")
                            {
                                sbSql.Append("'ABS',");
                            }
                            else
                            {
                                sbSql.Append("@SpecialDayVolType,");
                                lstParams.Add(objAccessor.GetINParameter("@SpecialDayVolType", ToSqlText(PairHolidayVolatilityRequest[i].SpecialDayVolType), DbType.String));
                            }

                            if (InserUpdatePairHolRequest.DailyVolMode == "")
                            {
                                sbSql.Append("@DailyVolatility,");
                            }
                            else
                            {
                                sbSql.Append("@DailyVolMode,");
                                lstParams.Add(objAccessor.GetINParameter("@DailyVolMode", InserUpdatePairHolRequest.DailyVolMode.Trim(), DbType.String));
                            }
                            sbSql.Append("@PermanentYNFlag)");
                            lstParams.Add(objAccessor.GetINParameter("@PermanentYNFlag", ToSqlText(PairHolidayVolatilityRequest[i].Permanent_YN_Flag), DbType.String));

                        }
                        // blnResult is overwritten by every item, so the method reports the
                        // outcome of the last statement only. lstParams is rebuilt per item, so no
                        // parameter carries over between items.
                        if (objAccessor.ExecuteSQL(sbSql.ToString(), lstParams.ToArray()))
                        {
                            blnResult = true;
                        }
                        else
                        {
                            blnResult = false;
                        }
                    }
                }
                return blnResult;
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up the tenor date override for one entity, request type, pair, transaction date
        /// and tenor in the common database. It copies the ID, tenor days, fixing date and update
        /// time into a new response. The second argument is ignored because it is replaced before
        /// use. No matching row, or a null column, comes back as -1 or "-1".
        /// </summary>
        public VolsurfDateOverrideResponse CheckSpecialDayDefinedForCurrencyPair(VolsurfDateOverrideResponse Volsurf_Date_OverrideRequest, VolsurfDateOverrideResponse Volsurf_Date_OverrideResponse)
        {
            DataTable oData = null;
            try
            {
                IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Volsurf_Date_OverrideResponse = new VolsurfDateOverrideResponse();

                // TRADERS, SALES and DCD all set the response's VDO_Request_Type to "TRADERS"; any
                // other value leaves it unset. The query below filters on the request's own type,
                // not this mapped value. A null VDO_Request_Type throws NullReferenceException at
                // ToString.
                if (Volsurf_Date_OverrideRequest.VDO_Request_Type.ToString().ToUpper() == "TRADERS")
                {
                    Volsurf_Date_OverrideResponse.VDO_Request_Type = "TRADERS";
                }
                else if (Volsurf_Date_OverrideRequest.VDO_Request_Type.ToString().ToUpper() == "SALES")
                {
                    Volsurf_Date_OverrideResponse.VDO_Request_Type = "TRADERS";
                }
                else if (Volsurf_Date_OverrideRequest.VDO_Request_Type.ToString().ToUpper() == "DCD")
                {
                    Volsurf_Date_OverrideResponse.VDO_Request_Type = "TRADERS";
                }

                int i;

                System.Text.StringBuilder objStrSql = new System.Text.StringBuilder();
                IDbDataParameter[] objIns = new IDbDataParameter[6];
                objStrSql.AppendLine(" Select VDO_ID, VDO_Tenor_Code, VDO_Tenor_Days, VDO_Fixing_Date, VDO_Updated_At From " + PELRORIO_DBN.Instance().CommonDBName + "..Volsurf_Date_Override   WITH(NOLOCK) ");
                objStrSql.AppendLine(" Where VDO_Entity_ID = @EntityID ");
                objStrSql.AppendLine(" AND VDO_Request_Type = @RequestType ");
                objStrSql.AppendLine(" AND VDO_Pair_Type = @PairType ");
                objStrSql.AppendLine(" AND VDO_Pair_Code = @PairCode ");
                objStrSql.AppendLine(" AND VDO_Transaction_Date = @TransactionDate ");
                objStrSql.AppendLine(" AND VDO_Tenor_Code = @TenorCode");

                objIns[0] = objAccessor.GetINParameter("@EntityID", Volsurf_Date_OverrideRequest.VDO_Entity_ID.ToString(), DbType.String);
                objIns[1] = objAccessor.GetINParameter("@RequestType", ToSqlText(Volsurf_Date_OverrideRequest.VDO_Request_Type), DbType.String);
                objIns[2] = objAccessor.GetINParameter("@PairType", ToSqlText(Volsurf_Date_OverrideRequest.VDO_Pair_Type), DbType.String);
                objIns[3] = objAccessor.GetINParameter("@PairCode", ToSqlText(Volsurf_Date_OverrideRequest.VDO_Pair_Code), DbType.String);
                objIns[4] = objAccessor.GetINParameter("@TransactionDate", ToSqlText(Volsurf_Date_OverrideRequest.VDO_Transaction_Date), DbType.String);
                objIns[5] = objAccessor.GetINParameter("@TenorCode", ToSqlText(Volsurf_Date_OverrideRequest.VDO_Tenor_Code), DbType.String);

                oData = objAccessor.GetDataTable(objStrSql.ToString(), objIns);
                if (oData.Rows.Count > 0)
                {
                    // Each row overwrites the same response fields, so when several rows match,
                    // the last row read wins. Convert.ToInt16 limits VDO_ID and VDO_Tenor_Days to
                    // 32767, and a larger stored value throws OverflowException.
                    for (i = 0; i <= oData.Rows.Count - 1; i++)
                    {
                        // A DBNull column maps to -1 for numeric fields and "-1" for text fields,
                        // the same markers used when no row matches.
                        if (oData.Rows[i]["VDO_ID"] == DBNull.Value)
                        {
                            Volsurf_Date_OverrideResponse.VDO_ID = -1;
                        }
                        else
                        {
                            Volsurf_Date_OverrideResponse.VDO_ID = Convert.ToInt16(oData.Rows[i]["VDO_ID"]);
                        }
                        if (oData.Rows[i]["VDO_Tenor_Days"] == DBNull.Value)
                        {
                            Volsurf_Date_OverrideResponse.VDO_Tenor_Days = -1;
                        }
                        else
                        {
                            Volsurf_Date_OverrideResponse.VDO_Tenor_Days = Convert.ToInt16(oData.Rows[i]["VDO_Tenor_Days"]);
                        }
                        if (oData.Rows[i]["VDO_Fixing_Date"] == DBNull.Value)
                        {
                            Volsurf_Date_OverrideResponse.VDO_Fixing_Date = "-1";
                        }
                        else
                        {
                            Volsurf_Date_OverrideResponse.VDO_Fixing_Date = oData.Rows[i]["VDO_Fixing_Date"].ToString();
                        }
                        if (oData.Rows[i]["VDO_Updated_At"] == DBNull.Value)
                        {
                            Volsurf_Date_OverrideResponse.VDO_Updated_At = "-1";
                        }
                        else
                        {
                            Volsurf_Date_OverrideResponse.VDO_Updated_At = oData.Rows[i]["VDO_Updated_At"].ToString();
                        }
                    }
                }
                else
                {
                    Volsurf_Date_OverrideResponse.VDO_ID = -1;
                    Volsurf_Date_OverrideResponse.VDO_Tenor_Days = -1;
                    Volsurf_Date_OverrideResponse.VDO_Fixing_Date = "-1";
                    Volsurf_Date_OverrideResponse.VDO_Updated_At = "-1";
                }
                return Volsurf_Date_OverrideResponse;
            }
            catch (Exception Ex)
            {
                // The -1 markers are set on the new response before rethrowing, but the caller
                // receives the exception, not this object.
                Volsurf_Date_OverrideResponse.VDO_ID = -1;
                Volsurf_Date_OverrideResponse.VDO_Tenor_Days = -1;
                Volsurf_Date_OverrideResponse.VDO_Fixing_Date = "-1";
                Volsurf_Date_OverrideResponse.VDO_Updated_At = "-1";
                throw Ex;
            }
        }

        /// <summary>
        /// Runs USP_Volsurf_Check_SpecailDayOnDayone with the pair and expiry date. Returns true
        /// when it yields at least one row and false when it yields none.
        /// </summary>
        internal bool CheckSpecialDayOfTraderCurrency(CheckSpecialDayOfTraderCurrencyRequest Request)
        {
            StringBuilder objStrSql;
            IFINIQDBAccess objAccessor;
            bool blnResult = false;
            DataTable dtResult = new DataTable();

            try
            {
                objStrSql = new StringBuilder();
                objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] objIns = new IDbDataParameter[2];


                objIns[0] = objAccessor.GetINParameter("@CcyPair", Request.Pair, DbType.String);
                objIns[1] = objAccessor.GetINParameter("@ExpiryDate", Request.ExpiryDate, DbType.String);


                dtResult = objAccessor.GetDataTableFromStProc("USP_Volsurf_Check_SpecailDayOnDayone", objIns);


                if (dtResult.Rows.Count > 0)
                {
                    blnResult = true;
                }
                else
                {
                    blnResult = false;
                }


                return blnResult;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                objAccessor = null;
                objStrSql = null;
            }
        }

        /// <summary>
        /// Returns whatever rows USP_Volsurf_Get_WeekendDates yields for the pair. The parameter is
        /// built directly as a SqlParameter rather than through the accessor, which ties this call
        /// to the SQL Server provider.
        /// </summary>
        internal DataTable DB_VolsurfGetWeekendDates(string CcyPair)
        {
            try
            {
                IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] objIns = new IDbDataParameter[1];
                objIns[0] = new SqlParameter("@CcyPair", CcyPair);
                return objAccessor.GetDataTableFromStProc("USP_Volsurf_Get_WeekendDates", objIns);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Reads the percentage volatility, absolute volatility and Misc2 of trader-table rows for
        /// one exact pair; no wildcard rows, priority or active filter apply. Holiday_Date is
        /// matched with LIKE '%' + value + '%', so any row whose date text contains the given text
        /// matches. An empty or null Holidaydate matches every date of the pair, and % or _ in the
        /// input act as patterns.
        /// </summary>
        internal DataTable DB_VolsurfGetSpecialDayMiscValue(string CcyPair, string Holidaydate)
        {
            try
            {
                IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] objIns = new IDbDataParameter[2];
                System.Text.StringBuilder objStrSql = new System.Text.StringBuilder();

                objStrSql.AppendLine(" Select daily_volatility_percentage as dailyvolatilitypercentage,Daily_Volatility as DailyVolatility,Misc2 From ");
                objStrSql.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Trader   WITH(NOLOCK) ");
                objStrSql.AppendLine(" where Holiday_Date like '%' + @HolidayDate + '%'");
                objStrSql.AppendLine(" AND Holiday_pair = @CcyPair");

                objIns[0] = objAccessor.GetINParameter("@HolidayDate", ToSqlText(Holidaydate), DbType.String);
                objIns[1] = objAccessor.GetINParameter("@CcyPair", ToSqlText(CcyPair), DbType.String);

                return objAccessor.GetDataTable(objStrSql.ToString(), objIns);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Convert.ToString on an object returns an empty string for null and the value's ToString
        /// otherwise, so a null field becomes "" in every parameter built through it.
        /// </summary>
        private static string ToSqlText(object value)
        {
            return Convert.ToString(value);
        }

    }
}
