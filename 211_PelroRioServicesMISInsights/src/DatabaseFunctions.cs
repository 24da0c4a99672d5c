/*
 * Reads revenue-insight, deal, scorecard, dashboard and customer P&L tables for the MIS insights
 * service, mostly by calling stored procedures with string parameters. The DB_revenueInsights
 * methods take a result bucketed by an Index of TOD, DOW, WOM or DOM, add zero-valued rows for
 * each missing hour, weekday, week or day, and for those Index values return a copy sorted on the
 * bucket column. The DB_getDealsDetails methods accept a TOD bucket label in the same "start -
 * end" form and send its start as a two-digit hour. DB_Get_PnLGrowthOfCapital merges a procedure
 * result with figures from the TWRR_MWRR service into a rebuilt per-period table. Every method
 * logs a critical message and rethrows on failure.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.TWRR_MWRR;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.MISInsights
{
    /// <summary>
    /// Data access for the revenue insights service. Every method puts a new accessor from
    /// PELRORIO_DB_FACTORY into the shared oConn field and nulls it in finally. One instance
    /// therefore must not serve two calls at once: a second call would replace or clear the
    /// accessor the first is still using.
    /// </summary>
    public class DatabaseFunctions
    {
        /// <summary>
        /// Logger used by every catch block in this class. Each failure writes one fixed critical
        /// message and the exception is then rethrown, so logging never hides an error from the
        /// caller.
        /// </summary>
        public Logger objLog = new Logger("", "DB PRICING", "", @"C:\inetpub\wwwroot\Logs\", false, "DEBUG", "INTERNAL");

        /// <summary>
        /// Holds the inline SQL text for the methods that query tables directly instead of calling
        /// a procedure. Each such method builds it from scratch and sets it to null in its finally
        /// block, so no text carries over between calls.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Each method creates its parameters from this accessor and then runs its query on the
        /// same instance. Parameter creation therefore has to come after the accessor is assigned
        /// at the top of the try block; otherwise it throws NullReferenceException.
        /// </summary>
        IFINIQDBAccess oConn;
        List<IDbDataParameter> ParamList;

        /*DataTale which has month data for DOW and TOD of RFQ and Orders */
        public DataTable DB_revenueInsightsAllInOne(string Customer, string productClass, string time_quantum, string deal_pair, string timeSpan,  string segment, string product, string Index)
        {
            // Returns per-bucket RFQ and order figures for one customer, product class and filter
            // set from USP_Revenue_Insights_All_In_One_Customer, then pads the result by Index.
            // TOD gets every hour of the chosen span, DOW days 1 to 7, WOM weeks 1 to 5 and DOM
            // every day of one month. Padded rows carry zero counts, notionals, basis points and
            // revenue. Any other Index, null included, returns the procedure table untouched.
            DataTable dtDetails;
            DataRow dtrow;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dtDetails = new DataTable();

                // All eight filters, Index and timeSpan included, are sent as string parameters.
                // The procedure therefore receives the same Index and span that drive the padding
                // below.
                IDbDataParameter[] param = new IDbDataParameter[8];
                param[0] = oConn.GetINParameter("@CustomerName", Customer, DbType.String);
                param[1] = oConn.GetINParameter("@ProductClass", productClass, DbType.String);
                param[2] = oConn.GetINParameter("@TimeQuantum", time_quantum, DbType.String);
                param[3] = oConn.GetINParameter("@dealPair", deal_pair, DbType.String);
                param[4] = oConn.GetINParameter("@timeSpan", timeSpan, DbType.String);
                param[5] = oConn.GetINParameter("@segment", segment, DbType.String);
                param[6] = oConn.GetINParameter("@product", product, DbType.String);
                param[7] = oConn.GetINParameter("@index", Index, DbType.String);

                // The procedure result replaces the empty table made above. Each padding branch
                // writes HourPart, RFQCount, OrderCount, AvgRFQNotional, AvgOrderNotional,
                // AvgPercentBP, AvgUSDRevenue and TimeOfTheDay, so the result needs all eight
                // columns even when it has no rows. Assigning a column the table lacks throws
                // ArgumentException.
                dtDetails = oConn.GetDataTableFromStProc("USP_Revenue_Insights_All_In_One_Customer", param);

                // TOD buckets are hours 0 to 23, held in HourPart. The existence check reads
                // HourPart with Field<int>, so every procedure row must carry a non-null value of
                // that type. A DBNull or a value of another type makes the check throw, and the
                // catch logs and rethrows.
                if (Index == "TOD")
                {

                     dtrow = dtDetails.NewRow();
                    // The span is matched after ToUpper, so letter case is ignored but spacing is
                    // not. "8am - 8pm" selects this branch, while "8AM-8PM" falls through to the
                    // 24-hour default. A null timeSpan throws here, but only when Index is TOD.
                    if (timeSpan.ToUpper() == "8AM - 8PM")
                    {
                        // Buckets start at hours 8 through 19, twelve in all. Hour 20 is excluded
                        // because bucket 19 already covers 7PM to 8PM.
                        for (int i = 8; i < 20; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // Scans every current row, including padding rows added by earlier
                            // iterations. Each added row carries a different hour, so an hour is
                            // padded at most once. An hour the procedure returned keeps its own
                            // row and figures.
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                // A row is built only for an hour the procedure left out. Every
                                // measure is zero, so column totals over the padded table equal
                                // those of the procedure result.
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                // The numeric 0 is replaced at once. The if-chain below covers 11,
                                // 12, below 11 and everything else, so exactly one label always
                                // overwrites it. For TOD the TimeOfTheDay column must therefore
                                // accept text.
                                dtrow["TimeOfTheDay"] = 0;

                                // Twelve-hour labels. 11 gives "11AM - 12PM" and 12 gives "12PM -
                                // 1PM"; these are the two hours where the suffix or the number
                                // changes around noon.
                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    // Hours 8 to 10 keep their number on both ends, e.g. 10 gives
                                    // "10AM - 11AM".
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    // Hours 13 to 19 subtract 12 on both ends, e.g. 17 gives "5PM
                                    // - 6PM".
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                // Once added, the row is part of the table, so the next
                                // iteration's scan sees it.
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timeSpan.ToUpper() == "5AM - 9PM")
                    {
                        // Sixteen buckets, hours 5 through 20. Hour 20 lands in the final else and
                        // becomes "8PM - 9PM", which matches the span's 9PM end.
                        for (int i = 5; i < 21; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    // Hours 5 to 10 take the plain AM form, e.g. "5AM - 6AM".
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timeSpan.ToUpper() == "9AM - 5PM")
                    {
                        // Eight buckets, hours 9 through 16. The last label is "4PM - 5PM", since
                        // 16 - 12 = 4 and 17 - 12 = 5.
                        for (int i = 9; i < 17; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else
                    {
                        // Any other span, including an empty or unrecognised value, pads all 24
                        // hours. This branch needs two labels the shorter spans never reach:
                        // midnight and the last hour of the day.
                        for (int i = 0; i < 24; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i == 0)
                                {
                                    // Hour 0 adds 12 to match a twelve-hour clock face, giving
                                    // "12AM - 1AM".
                                    dtrow["TimeOfTheDay"] = (i + 12) + "AM - " + (i + 1) + "AM";
                                }
                                else if (i == 23)
                                {
                                    // Hour 23 ends at midnight, so its end carries AM. 23 - 12 =
                                    // 11 and 24 - 12 = 12 give "11PM - 12AM".
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "AM";
                                }
                                else if (i < 11)
                                {
                                    // Hours 1 to 10 are handled here and 13 to 22 below. Together
                                    // with 0, 11, 12 and 23 handled above, every hour gets a
                                    // label.
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else if (i > 12)
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        
                    }
                    // Padding rows were appended after the procedure rows, so the table is
                    // reordered by hour. Setting Sort orders only the view; ToTable copies the
                    // rows in that order into a new table, and that copy is returned. For example,
                    // procedure hours 10 and 14 plus padded hours 8, 9, 11 and so on come back as
                    // 8 to 19 in order.
                    dtDetails.DefaultView.Sort = "HourPart";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOW")
                {
                    dtrow = dtDetails.NewRow();
                    // DOW buckets are weekdays 1 to 7, matched on TimeOfTheDay rather than
                    // HourPart and read with Field<int>. For this Index the procedure must return
                    // TimeOfTheDay as a non-null value of that type. A missing day gets a zero row
                    // with the day number in both HourPart and TimeOfTheDay.
                    for (int i = 1; i <= 7; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            dtrow["HourPart"] = i;
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    // TimeOfTheDay is numeric for DOW, so this sort gives days 1 to 7 in numeric
                    // order. Any other values the procedure returned are placed among them by
                    // value.
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "WOM")
                {
                    dtrow = dtDetails.NewRow();
                    // WOM pads week buckets 1 to 5 with the same matching and row shape as DOW. A
                    // week number outside that range that comes from the procedure is kept but
                    // never padded.
                    for (int i = 1; i <= 5; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            dtrow["HourPart"] = i;
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    // Sorts on the numeric week number. For example, procedure weeks 2 and 4 plus
                    // padded weeks 1, 3 and 5 come back as 1 to 5.
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOM")
                {
                    // DOM buckets are the days of one month: HourPart holds the day number and
                    // TimeOfTheDay a date. When the procedure returned rows, the month is read
                    // from the first row only, so padding covers that month alone.
                    if(dtDetails.Rows.Count>0)
                    {
                        // The first row's TimeOfTheDay is turned into text and converted under the
                        // current culture. Text that is not a recognisable date throws
                        // FormatException, which the catch logs and rethrows.
                        DateTime date = Convert.ToDateTime(dtDetails.Rows[0]["TimeOfTheDay"].ToString().ToString());
                        int month = date.Month, year = date.Year;

                        // DaysInMonth sets the loop bound. A 30-day month pads days 1 to 30;
                        // February pads 28 or 29 depending on the year.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                // Days are matched on HourPart only. A procedure row for a day
                                // must therefore carry that day number in HourPart, or a second,
                                // zero row is added for the same day.
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                // Padding dates are written as dd-MMM-yyyy text: a two-digit day
                                // first, then the current culture's month abbreviation.
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }

                        }
                        // The DOM sort key is TimeOfTheDay, not HourPart. If the column holds
                        // text, ordering is textual. For dd-MMM-yyyy values within one month this
                        // equals day order, because the leading two-digit day is the only part
                        // that differs.
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                    else
                    {
                        // With no procedure rows there is no date to read, so the month comes from
                        // the local clock. Convert.ToDateTime simply returns the DateTime it is
                        // given.
                        DateTime date = Convert.ToDateTime(DateTime.Now);
                        int month = date.Month, year = date.Year;
                        // Only the exact, case-sensitive text "Last Month" selects the previous
                        // month; any other time_quantum keeps the current month. A null
                        // time_quantum throws here.
                        if (time_quantum.Equals("Last Month"))
                        {
                            // January rolls back to December of the previous year, since month 0
                            // does not exist. Other months just decrement, e.g. 7 becomes 6.
                            if (month == 1)
                            {
                                month = 12;
                                year = year - 1;
                            }
                            else
                            {
                                month = month - 1;
                            }
                        }
                        // With an empty result every day of the month is padded, so the caller
                        // still gets a full month of zero rows, e.g. 31 rows for a 31-day month.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }

                        }
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                }

                // TOD, DOW, WOM and DOM return the sorted copy built by ToTable. Any other Index
                // returns the procedure table as fetched.
                return dtDetails;
            }
            catch (Exception ex)
            {
                // Any failure above is logged with a fixed message and rethrown to the caller.
                // Examples include a missing column, an unreadable date, or a null filter used in
                // a comparison.
                objLog.LogCriticalMessage("Error in DB_Fill_OptionCut(). Check error logs for details.");
                throw ex;
            }
            finally
            {
                // The finally block also runs after the return. The returned DataTable is a
                // separate in-memory object, so clearing the field does not affect it.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Bond version of the revenue insights. It filters by currency, sector, rating, time
        /// quantum and timespan and calls
        /// USP_Revenue_Insights_For_Order_Details_With_Filters_Bonds. It then pads by Index with
        /// the same hour, weekday, week and day rules as DB_revenueInsightsAllInOne; only the
        /// filters and the procedure differ.
        /// </summary>
        public DataTable DB_revenueInsightsForBonds(string ccy, string sector, string rating, string time_quantum, string timespan, string Index)
        {
            DataTable dtDetails;
            DataRow dtrow;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dtDetails = new DataTable();

                // Six string parameters. The argument named timespan feeds both @timeSpan and the
                // TOD span choice below, so the procedure filter and the padded hours come from
                // one value.
                IDbDataParameter[] param = new IDbDataParameter[6];

                param[0] = oConn.GetINParameter("@TimeQuantum", time_quantum, DbType.String);
                param[1] = oConn.GetINParameter("@ccy", ccy, DbType.String);
                param[2] = oConn.GetINParameter("@timeSpan", timespan, DbType.String);
                param[3] = oConn.GetINParameter("@index", Index, DbType.String);
                param[4] = oConn.GetINParameter("@sector", sector, DbType.String);
                 param[5] = oConn.GetINParameter("@rating", rating, DbType.String);
              
                // No deal pair, segment, product or customer is sent for bonds. The padding still
                // expects the eight bucket and measure columns in the result.
                dtDetails = oConn.GetDataTableFromStProc("USP_Revenue_Insights_For_Order_Details_With_Filters_Bonds", param);

                // Hour buckets for bonds are matched on HourPart through Field<int>, so the
                // procedure's HourPart values must be non-null values of that type.
                if (Index == "TOD")
                {
                     dtrow = dtDetails.NewRow();
                   

                    // Twelve buckets, from 8 to 19. For example, if the procedure returned only
                    // hours 9 and 17, ten zero rows are added here.
                    if (timespan.ToUpper() == "8AM - 8PM")
                    {
                        for (int i = 8; i < 20; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                // Examples from this branch: 8 gives "8AM - 9AM", 11 gives "11AM -
                                // 12PM", 12 gives "12PM - 1PM" and 19 gives "7PM - 8PM".
                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timespan.ToUpper() == "5AM - 9PM")
                    {
                        // Hours 5 to 20, sixteen buckets in all. Hours 13 to 20 take the PM form
                        // after subtracting 12.
                        for (int i = 5; i < 21; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timespan.ToUpper() == "9AM - 5PM")
                    {
                        // Hours 9 to 16, eight buckets in all. 12 is the only PM hour that keeps
                        // its number, labelled "12PM - 1PM".
                        for (int i = 9; i < 17; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else
                    {
                        // The 24-hour default. If the procedure already returned every hour from 0
                        // to 23, no row is added and only the sort below has any effect.
                        for (int i = 0; i < 24; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i == 0)
                                {
                                    // Midnight bucket: 0 + 12 on the start gives "12AM - 1AM".
                                    dtrow["TimeOfTheDay"] = (i + 12) + "AM - " + (i + 1) + "AM";
                                }
                                else if (i == 23)
                                {
                                    // Last bucket of the day; its end passes midnight, giving
                                    // "11PM - 12AM".
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "AM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else if (i > 12)
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        
                    }
                    // Reorders padded and procedure hours together by HourPart and returns them as
                    // a new table through ToTable.
                    dtDetails.DefaultView.Sort = "HourPart";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOW")
                {
                    dtrow = dtDetails.NewRow();
                    // Weekday padding for days 1 to 7, keyed on TimeOfTheDay. For DOW, that column
                    // must be a non-null value readable as int.
                    for (int i = 1; i <= 7; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            dtrow["HourPart"] = i;
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    // Numeric sort on the weekday number, so padded days slot in between returned
                    // ones.
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "WOM")
                {
                    dtrow = dtDetails.NewRow();
                    // Week buckets 1 to 5, padded exactly like the weekdays above.
                    for (int i = 1; i <= 5; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            dtrow["HourPart"] = i;
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOM")
                {
                    // The month for DOM padding comes from the first procedure row when there is
                    // one; otherwise it comes from the clock and time_quantum in the else branch.
                    if (dtDetails.Rows.Count > 0)
                    {
                        // Converting the first row's TimeOfTheDay under the current culture fixes
                        // both the month and the year for the loop.
                        DateTime date = Convert.ToDateTime(dtDetails.Rows[0]["TimeOfTheDay"].ToString().ToString());
                        int month = date.Month, year = date.Year;

                        // The loop bound comes from DaysInMonth, e.g. 31 for a 31-day month.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                         dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                // Builds day i of that month as dd-MMM-yyyy text. The DateTime
                                // constructor cannot fail here, because i never exceeds
                                // DaysInMonth.
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i ).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        // Sorts on the date column, the same key DB_revenueInsightsAllInOne uses
                        // for DOM.
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                    else
                    {
                        // Empty result: the local current month is the starting point.
                        DateTime date = Convert.ToDateTime(DateTime.Now);
                        int month = date.Month, year = date.Year;
                        // "Last Month" must match exactly. For example, in March this selects
                        // February of the same year.
                        if (time_quantum.Equals("Last Month"))
                        {
                            // Year rollover: January becomes December and the year drops by one.
                            if (month == 1)
                            {
                                month = 12;
                                year = year - 1;
                            }
                            else
                            {
                                month=month - 1;
                            }                           
                        }
                        // Every day of the chosen month is padded, because there are no procedure
                        // rows to match.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                }

                // Returns the padded, sorted copy for the four known Index values, or the raw
                // procedure table otherwise.
                return dtDetails;
            }
            catch (Exception ex)
            {
                // Logs a fixed critical message and rethrows, so the caller sees the original
                // failure.
                objLog.LogCriticalMessage("Error in DB_Fill_OptionCut(). Check error logs for details.");
                throw ex;
            }
            finally
            {
                // Clears the accessor after either the return or the rethrow.
                oConn = null;
                strSQL = null;
            }
        }


        /*DataTale which has month data for DOW and TOD of RFQ and Orders */
       
        public DataTable DB_revenueInsights(string time_quantum, string deal_pair, string timespan, string segment, string productClass, string Index,string customerName)
        {
            // Revenue insights filtered by time quantum, deal pair, timespan, segment, product
            // class and customer name, read from
            // USP_Revenue_Insights_For_Order_Details_With_Filters. The result is then padded by
            // Index with the same hour, weekday, week and day rules as the methods above.
            DataTable dtDetails;
            DataRow dtrow;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dtDetails = new DataTable();

                // Seven string parameters. The Index value goes to @index and also selects the
                // padding branch below.
                IDbDataParameter[] param = new IDbDataParameter[7];

                param[0] = oConn.GetINParameter("@TimeQuantum", time_quantum, DbType.String);
                param[1] = oConn.GetINParameter("@dealPair", deal_pair, DbType.String);
                param[2] = oConn.GetINParameter("@timeSpan", timespan, DbType.String);
                param[3] = oConn.GetINParameter("@segment", segment, DbType.String);
                // productClass is bound to @product here, whereas DB_revenueInsightsAllInOne sends
                // both @ProductClass and @product.
                param[4] = oConn.GetINParameter("@product", productClass, DbType.String);
                param[5] = oConn.GetINParameter("@index", Index, DbType.String);
                // The customer filter goes last, under @customerName.
                param[6] = oConn.GetINParameter("@customerName", customerName, DbType.String);
                

                dtDetails = oConn.GetDataTableFromStProc("USP_Revenue_Insights_For_Order_Details_With_Filters", param);

                // TOD: hours padded from HourPart, with the span chosen case-insensitively from
                // timespan.
                if (Index == "TOD")
                {
                     dtrow = dtDetails.NewRow();
                    if (timespan.ToUpper() == "8AM - 8PM")
                    {
                        // Hours 8 to 19. For example, an empty procedure result gets all twelve
                        // zero rows, "8AM - 9AM" through "7PM - 8PM".
                        for (int i = 8; i < 20; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    // The 11 o'clock bucket crosses noon, so its start is AM and
                                    // its end PM.
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timespan.ToUpper() == "5AM - 9PM")
                    {
                        // Hours 5 to 20: the widest fixed span, sixteen buckets.
                        for (int i = 5; i < 21; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timespan.ToUpper() == "9AM - 5PM")
                    {
                        // Hours 9 to 16, eight buckets ending "4PM - 5PM".
                        for (int i = 9; i < 17; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else
                    {
                        // Full day, 24 buckets, for any span text not matched above.
                        for (int i = 0; i < 24; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i == 0)
                                {
                                    // Hour 0 is labelled from 12 on a twelve-hour clock: "12AM -
                                    // 1AM".
                                    dtrow["TimeOfTheDay"] = (i + 12) + "AM - " + (i + 1) + "AM";
                                }
                                else if (i == 23)
                                {
                                    // Hour 23: "11PM - 12AM", since the bucket ends at midnight.
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "AM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else if (i > 12)
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                       
                    }
                    // New sorted table, ascending by hour.
                    dtDetails.DefaultView.Sort = "HourPart";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOW")
                {
                     dtrow = dtDetails.NewRow();
                    // DOW padding for days 1 to 7. Existing days are recognised by TimeOfTheDay,
                    // and the padded row carries the day number in both bucket columns.
                    for (int i = 1; i <= 7; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            dtrow["HourPart"] = i;
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    // Ascending by weekday number.
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "WOM")
                {
                     dtrow = dtDetails.NewRow();
                    // WOM padding for weeks 1 to 5, using the same matching as DOW.
                    for (int i = 1; i <= 5; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            dtrow["HourPart"] = i;
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOM")
                {
                    // The month comes from the first returned row when there is one.
                    if (dtDetails.Rows.Count > 0)
                    {
                        // The first row's TimeOfTheDay must convert to a date under the current
                        // culture; otherwise FormatException is raised, logged and rethrown.
                        DateTime date = Convert.ToDateTime(dtDetails.Rows[0]["TimeOfTheDay"].ToString().ToString());
                        int month = date.Month, year = date.Year;

                        // Day count for that month and year; a leap-year February gives 29.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                // Day number in HourPart, which is the key the existence check
                                // uses.
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                // dd-MMM-yyyy text for the padded day.
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        // Ordering by TimeOfTheDay; for text values of one month this is day
                        // order.
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                    else
                    {
                        // Fallback month from the local clock when nothing was returned.
                        DateTime date = Convert.ToDateTime(DateTime.Now);
                        int month = date.Month, year = date.Year;
                        // Exact, case-sensitive match on "Last Month"; other values keep the
                        // current month.
                        if (time_quantum.Equals("Last Month"))
                        {
                            // In January, "Last Month" means December of the previous year.
                            if (month == 1)
                            {
                                month = 12;
                                year = year - 1;
                            }
                            else
                            {
                                month = month - 1;
                            }
                        }
                        // The whole chosen month is padded, because the result was empty.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                }

                // Padded and sorted for TOD, DOW, WOM and DOM; unchanged for any other Index.
                return dtDetails;
            }
            catch (Exception ex)
            {
                // Logs and rethrows; the caller receives the original exception.
                objLog.LogCriticalMessage("Error in DB_Fill_OptionCut(). Check error logs for details.");
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /*DataTale which has month data for DOW and TOD of RFQ and Orders for FXD */
       
        public DataTable DB_revenueInsightsForFXD(string time_quantum, string deal_pair, string timespan, string segment,string Index)
        {
            // FXD revenue insights filtered by time quantum, deal pair, timespan and segment, read
            // from USP_Revenue_Insights_For_FXD_Order_Details_With_Filters. The result is padded
            // by Index like DB_revenueInsightsAllInOne.
            DataTable dtDetails;
            DataRow dtrow;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dtDetails = new DataTable();

                // Five parameters; no product, product class or customer filter is sent for FXD.
                IDbDataParameter[] param = new IDbDataParameter[5];

                param[0] = oConn.GetINParameter("@TimeQuantum", time_quantum, DbType.String);
                param[1] = oConn.GetINParameter("@dealPair", deal_pair, DbType.String);
                param[2] = oConn.GetINParameter("@timeSpan", timespan, DbType.String);
                param[3] = oConn.GetINParameter("@segment", segment, DbType.String);
                param[4] = oConn.GetINParameter("@index", Index, DbType.String);

                // The FXD procedure's result must carry the eight bucket and measure columns the
                // padding writes.
                dtDetails = oConn.GetDataTableFromStProc("USP_Revenue_Insights_For_FXD_Order_Details_With_Filters", param);

                // Hour padding for FXD; a procedure HourPart value that is null or not an int
                // makes the check throw.
                if (Index == "TOD")
                {
                    dtrow = dtDetails.NewRow();
                    if (timespan.ToUpper() == "8AM - 8PM")
                    {
                        // Twelve hourly buckets, 8 to 19.
                        for (int i = 8; i < 20; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    // "11AM - 12PM": the start stays AM and the end switches to
                                    // PM.
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timespan.ToUpper() == "5AM - 9PM")
                    {
                        // Sixteen hourly buckets, 5 to 20.
                        for (int i = 5; i < 21; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timespan.ToUpper() == "9AM - 5PM")
                    {
                        // Eight hourly buckets, 9 to 16.
                        for (int i = 9; i < 17; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else
                    {
                        // All 24 hours, for any other timespan text.
                        for (int i = 0; i < 24; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i == 0)
                                {
                                    // Start 0 shown as 12 with AM.
                                    dtrow["TimeOfTheDay"] = (i + 12) + "AM - " + (i + 1) + "AM";
                                }
                                else if (i == 23)
                                {
                                    // Start 23 shown as 11PM, with the end at 12AM.
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "AM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else if (i > 12)
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        
                    }
                    // Sort by hour; the sorted copy replaces dtDetails.
                    dtDetails.DefaultView.Sort = "HourPart";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOW")
                {
                    dtrow = dtDetails.NewRow();
                    // Weekdays 1 to 7, matched on TimeOfTheDay.
                    for (int i = 1; i <= 7; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            dtrow["HourPart"] = i;
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    // Numeric weekday order.
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "WOM")
                {
                     dtrow = dtDetails.NewRow();
                    // Weeks 1 to 5, matched on TimeOfTheDay.
                    for (int i = 1; i <= 5; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            dtrow["HourPart"] = i;
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOM")
                {
                    // DOM: the month is read from the first returned row.
                    if (dtDetails.Rows.Count > 0)
                    {
                        DateTime date = Convert.ToDateTime(dtDetails.Rows[0]["TimeOfTheDay"].ToString().ToString());
                        int month = date.Month, year = date.Year;

                        // DaysInMonth for that row's month and year bounds the padding loop.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                // The padded day is written as dd-MMM-yyyy text.
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        // Sort by date column.
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                    else
                    {
                        // Clock-based month when no rows were returned.
                        DateTime date = Convert.ToDateTime(DateTime.Now);
                        int month = date.Month, year = date.Year;
                        // Only "Last Month", matched exactly, moves back one month.
                        if (time_quantum.Equals("Last Month"))
                        {
                            if (month == 1)
                            {
                                // January becomes December of the prior year.
                                month = 12;
                                year = year - 1;
                            }
                            else
                            {
                                month = month - 1;
                            }
                        }
                        // Pads every day of the chosen month.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                }

                // Returns the padded, sorted table, or the raw one for other Index values.
                return dtDetails;
            }
            catch (Exception ex)
            {
                // Failure is logged with a fixed message and rethrown.
                objLog.LogCriticalMessage("Error in DB_Fill_OptionCut(). Check error logs for details.");
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /*DataTale which has month data for DOW and TOD of RFQ and Orders for EQC */
       
        public DataTable DB_revenueInsightsForEQC(string time_quantum, string deal_pair, string timeSpan, string segment, string Index)
        {
            // EQC revenue insights read from
            // USP_Revenue_Insights_For_EQC_Order_Details_With_Filters and padded by Index like
            // DB_revenueInsightsAllInOne. Note how the arguments are mapped to parameters below.
            DataTable dtDetails;
            DataRow dtrow;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dtDetails = new DataTable();

                IDbDataParameter[] param = new IDbDataParameter[5];

                param[0] = oConn.GetINParameter("@TimeQuantum", time_quantum, DbType.String);
                // The argument named deal_pair is sent as @ccy.
                param[1] = oConn.GetINParameter("@ccy", deal_pair, DbType.String);
                param[2] = oConn.GetINParameter("@timeSpan", timeSpan, DbType.String);
                // The argument named segment is sent as @product.
                param[3] = oConn.GetINParameter("@product", segment, DbType.String);
                param[4] = oConn.GetINParameter("@index", Index, DbType.String);

                // The EQC result needs the same eight columns the padding writes.
                dtDetails = oConn.GetDataTableFromStProc("USP_Revenue_Insights_For_EQC_Order_Details_With_Filters", param);

                // TOD padding on HourPart for EQC, with the span matched case-insensitively.
                if (Index == "TOD")
                {
                     dtrow = dtDetails.NewRow();
                    if (timeSpan.ToUpper() == "8AM - 8PM")
                    {
                        // 8 to 19: twelve buckets.
                        for (int i = 8; i < 20; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timeSpan.ToUpper() == "5AM - 9PM")
                    {
                        // 5 to 20: sixteen buckets.
                        for (int i = 5; i < 21; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timeSpan.ToUpper() == "9AM - 5PM")
                    {
                        // 9 to 16: eight buckets.
                        for (int i = 9; i < 17; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else
                    {
                        // 0 to 23: all 24 buckets, the default for unrecognised spans.
                        for (int i = 0; i < 24; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i == 0)
                                {
                                    // Midnight label "12AM - 1AM".
                                    dtrow["TimeOfTheDay"] = (i + 12) + "AM - " + (i + 1) + "AM";
                                }
                                else if (i == 23)
                                {
                                    // Closing label "11PM - 12AM".
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "AM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else if (i > 12)
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        
                    }
                    // Returned as a new table ordered by hour.
                    dtDetails.DefaultView.Sort = "HourPart";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOW")
                {
                     dtrow = dtDetails.NewRow();
                    // Weekday padding; TimeOfTheDay holds the day number for DOW.
                    for (int i = 1; i <= 7; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            dtrow["HourPart"] = i;
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    // Numeric weekday sort.
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "WOM")
                {
                     dtrow = dtDetails.NewRow();
                    // Week-of-month padding, weeks 1 to 5.
                    for (int i = 1; i <= 5; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            dtrow["HourPart"] = i;
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOM")
                {
                    // DOM with rows: the month comes from the first row's date.
                    if (dtDetails.Rows.Count > 0)
                    {
                        DateTime date = Convert.ToDateTime(dtDetails.Rows[0]["TimeOfTheDay"].ToString().ToString());
                        int month = date.Month, year = date.Year;

                        // Days in that month, e.g. 30 or 31, bound the loop.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                // The padded date is built from the same year and month, so it
                                // stays inside that month.
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        // Sort on the date column.
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                    else
                    {
                        // No rows: the local current month is used.
                        DateTime date = Convert.ToDateTime(DateTime.Now);
                        int month = date.Month, year = date.Year;
                        // An exact "Last Month" selects the previous month.
                        if (time_quantum.Equals("Last Month"))
                        {
                            if (month == 1)
                            {
                                // January wraps to December and the year is decremented.
                                month = 12;
                                year = year - 1;
                            }
                            else
                            {
                                month = month - 1;
                            }
                        }
                        // Full month of zero rows.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                }

                // Returns the padded, sorted copy or the raw table.
                return dtDetails;
            }
            catch (Exception ex)
            {
                // Logged and rethrown.
                objLog.LogCriticalMessage("Error in DB_Fill_OptionCut(). Check error logs for details.");
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /*DataTale which has month data for DOW and TOD of RFQ and Orders for Funds */
       
        public DataTable DB_revenueInsightsForFunds(string time_quantum, string asset, string timeSpan, string Index)
        {
            // Mutual-fund revenue insights filtered by time quantum, asset and timespan, read from
            // USP_Revenue_Insights_For_Mutual_Funds_Order_Details_With_Filters. The result is
            // padded by Index like DB_revenueInsightsAllInOne.
            DataTable dtDetails;
            DataRow dtrow;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dtDetails = new DataTable();

                // Four parameters; for funds the asset filter takes the place of currency or pair
                // filters.
                IDbDataParameter[] param = new IDbDataParameter[4];

                param[0] = oConn.GetINParameter("@TimeQuantum", time_quantum, DbType.String);
                // asset is sent as @asset, as a string.
                param[1] = oConn.GetINParameter("@asset", asset, DbType.String);
                param[2] = oConn.GetINParameter("@timeSpan", timeSpan, DbType.String);
                param[3] = oConn.GetINParameter("@index", Index, DbType.String);

                // The fund result must carry the eight columns the padding writes.
                dtDetails = oConn.GetDataTableFromStProc("USP_Revenue_Insights_For_Mutual_Funds_Order_Details_With_Filters", param);

                // TOD for funds: missing hours are padded using HourPart.
                if (Index == "TOD")
                {
                    dtrow = dtDetails.NewRow();
                    if (timeSpan.ToUpper() == "8AM - 8PM")
                    {
                        // Twelve buckets from 8 to 19; for example, hour 13 gives "1PM - 2PM".
                        for (int i = 8; i < 20; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timeSpan.ToUpper() == "5AM - 9PM")
                    {
                        // Sixteen buckets from 5 to 20; for example, hour 5 gives "5AM - 6AM".
                        for (int i = 5; i < 21; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timeSpan.ToUpper() == "9AM - 5PM")
                    {
                        // Eight buckets from 9 to 16; for example, hour 14 gives "2PM - 3PM".
                        for (int i = 9; i < 17; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else
                    {
                        // 24 buckets for any other span; for example, hour 22 gives "10PM - 11PM".
                        for (int i = 0; i < 24; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i == 0)
                                {
                                    // Hour 0 gives "12AM - 1AM".
                                    dtrow["TimeOfTheDay"] = (i + 12) + "AM - " + (i + 1) + "AM";
                                }
                                else if (i == 23)
                                {
                                    // Hour 23 gives "11PM - 12AM".
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "AM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else if (i > 12)
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                       
                    }
                    // Sorted copy by hour.
                    dtDetails.DefaultView.Sort = "HourPart";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOW")
                {
                     dtrow = dtDetails.NewRow();
                    // Days 1 to 7 keyed on TimeOfTheDay.
                    for (int i = 1; i <= 7; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            dtrow["HourPart"] = i;
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    // Ascending weekday order.
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "WOM")
                {
                    dtrow = dtDetails.NewRow();
                    // Weeks 1 to 5 keyed on TimeOfTheDay.
                    for (int i = 1; i <= 5; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            dtrow["HourPart"] = i;
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOM")
                {
                    // DOM month taken from the first returned row.
                    if (dtDetails.Rows.Count > 0)
                    {
                        DateTime date = Convert.ToDateTime(dtDetails.Rows[0]["TimeOfTheDay"].ToString().ToString());
                        int month = date.Month, year = date.Year;

                        // Month length from DaysInMonth.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                // dd-MMM-yyyy text for each padded day.
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        // Date column sort.
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                    else
                    {
                        // Clock month when the result is empty.
                        DateTime date = Convert.ToDateTime(DateTime.Now);
                        int month = date.Month, year = date.Year;
                        // Exact "Last Month" moves one month back.
                        if (time_quantum.Equals("Last Month"))
                        {
                            if (month == 1)
                            {
                                // January wraps to December of the previous year.
                                month = 12;
                                year = year - 1;
                            }
                            else
                            {
                                month = month - 1;
                            }
                        }
                        // Full month padded.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                }

                // Padded table for the four known Index values, raw table otherwise.
                return dtDetails;
            }
            catch (Exception ex)
            {
                // Logged and rethrown.
                objLog.LogCriticalMessage("Error in DB_Fill_OptionCut(). Check error logs for details.");
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// DCI revenue insights filtered by time quantum, currency pair and timespan, read from
        /// USP_Revenue_Insights_For_DCI_Order_Details_With_Filters. TOD and DOM padding follow
        /// DB_revenueInsightsAllInOne; the DOW and WOM padding rows here leave HourPart unset.
        /// </summary>
        public DataTable DB_revenueInsightsForDCI(string time_quantum, string ccyPair, string timeSpan, string Index)
        {
            DataTable dtDetails;
            DataRow dtrow;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dtDetails = new DataTable();

                IDbDataParameter[] param = new IDbDataParameter[4];

                param[0] = oConn.GetINParameter("@TimeQuantum", time_quantum, DbType.String);
                // The pair filter is sent as @ccyPair.
                param[1] = oConn.GetINParameter("@ccyPair", ccyPair, DbType.String);
                param[2] = oConn.GetINParameter("@timeSpan", timeSpan, DbType.String);
                param[3] = oConn.GetINParameter("@index", Index, DbType.String);

                // The DCI result must carry the eight columns the padding writes.
                dtDetails = oConn.GetDataTableFromStProc("USP_Revenue_Insights_For_DCI_Order_Details_With_Filters", param);

                // TOD for DCI: hours are matched on HourPart.
                if (Index == "TOD")
                {
                     dtrow = dtDetails.NewRow();
                    if (timeSpan.ToUpper() == "8AM - 8PM")
                    {
                        // Twelve buckets from 8 to 19.
                        for (int i = 8; i < 20; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timeSpan.ToUpper() == "5AM - 9PM")
                    {
                        // Sixteen buckets from 5 to 20.
                        for (int i = 5; i < 21; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else if (timeSpan.ToUpper() == "9AM - 5PM")
                    {
                        // Eight buckets from 9 to 16.
                        for (int i = 9; i < 17; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                    }
                    else
                    {
                        // All 24 hours for any other span text.
                        for (int i = 0; i < 24; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists
                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = 0;

                                if (i == 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "PM";
                                }
                                else if (i == 12)
                                {
                                    dtrow["TimeOfTheDay"] = i + "PM - " + (i + 1 - 12) + "PM";
                                }
                                else if (i == 0)
                                {
                                    // Midnight bucket "12AM - 1AM".
                                    dtrow["TimeOfTheDay"] = (i + 12) + "AM - " + (i + 1) + "AM";
                                }
                                else if (i == 23)
                                {
                                    // Last bucket "11PM - 12AM".
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "AM";
                                }
                                else if (i < 11)
                                {
                                    dtrow["TimeOfTheDay"] = i + "AM - " + (i + 1) + "AM";
                                }
                                else if (i > 12)
                                {
                                    dtrow["TimeOfTheDay"] = (i - 12) + "PM - " + (i + 1 - 12) + "PM";
                                }
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        
                    }
                    // Ordered copy by hour.
                    dtDetails.DefaultView.Sort = "HourPart";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOW")
                {
                     dtrow = dtDetails.NewRow();
                    // Weekdays 1 to 7 matched on TimeOfTheDay.
                    for (int i = 1; i <= 7; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            // DCI weekday rows set only the measures and TimeOfTheDay. HourPart is
                            // not assigned, so these rows keep that column's DefaultValue.
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    // Ordering uses TimeOfTheDay, so the unset HourPart does not affect the order.
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "WOM")
                {
                     dtrow = dtDetails.NewRow();
                    // Weeks 1 to 5 matched on TimeOfTheDay.
                    for (int i = 1; i <= 5; i++)
                    {
                        dtrow = dtDetails.NewRow();
                        // check if row exists
                        if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("TimeOfTheDay")))
                        {
                            // As with the weekday rows, HourPart is left at the column's
                            // DefaultValue and TimeOfTheDay carries the week number.
                            dtrow["RFQCount"] = 0;
                            dtrow["OrderCount"] = 0;
                            dtrow["AvgRFQNotional"] = 0;
                            dtrow["AvgOrderNotional"] = 0;
                            dtrow["AvgPercentBP"] = 0;
                            dtrow["AvgUSDRevenue"] = 0;
                            dtrow["TimeOfTheDay"] = i;
                            dtDetails.Rows.Add(dtrow);
                        }
                    }
                    // Ordered by week number.
                    dtDetails.DefaultView.Sort = "TimeOfTheDay";
                    dtDetails = dtDetails.DefaultView.ToTable();
                }
                else if (Index == "DOM")
                {
                    // DOM with rows: month read from the first row.
                    if (dtDetails.Rows.Count > 0)
                    {
                        DateTime date = Convert.ToDateTime(dtDetails.Rows[0]["TimeOfTheDay"].ToString().ToString());
                        int month = date.Month, year = date.Year;

                        // Day count for that month.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                // Unlike the DOW and WOM rows above, DOM padding does set HourPart
                                // to the day number.
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                // Padded day as dd-MMM-yyyy text.
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        // Date column sort.
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                    else
                    {
                        // Clock month when nothing came back.
                        DateTime date = Convert.ToDateTime(DateTime.Now);
                        int month = date.Month, year = date.Year;
                        // Exact "Last Month" selects the previous month.
                        if (time_quantum.Equals("Last Month"))
                        {
                            if (month == 1)
                            {
                                // January wraps to December of the previous year.
                                month = 12;
                                year = year - 1;
                            }
                            else
                            {
                                month = month - 1;
                            }
                        }
                        // Full month padded.
                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        dtrow = dtDetails.NewRow();
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            dtrow = dtDetails.NewRow();
                            // check if row exists

                            if (!dtDetails.AsEnumerable().Any(row => i == row.Field<int>("HourPart")))
                            {
                                dtrow["HourPart"] = i;
                                dtrow["RFQCount"] = 0;
                                dtrow["OrderCount"] = 0;
                                dtrow["AvgRFQNotional"] = 0;
                                dtrow["AvgOrderNotional"] = 0;
                                dtrow["AvgPercentBP"] = 0;
                                dtrow["AvgUSDRevenue"] = 0;
                                dtrow["TimeOfTheDay"] = new DateTime(year, month, i).ToString("dd-MMM-yyyy");
                                dtDetails.Rows.Add(dtrow);
                            }
                        }
                        dtDetails.DefaultView.Sort = "TimeOfTheDay";
                        dtDetails = dtDetails.DefaultView.ToTable();
                    }
                }

                // Padded table or raw table, depending on Index.
                return dtDetails;
            }
            catch (Exception ex)
            {
                // Logged and rethrown.
                objLog.LogCriticalMessage("Error in DB_Fill_OptionCut(). Check error logs for details.");
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Fetches the individual deals for one timeline bucket from
        /// USP_Get_Revenue_Insights_Deals_Data. Filters are pair, segment, product, period,
        /// RFQ-or-order choice, timeline, timespan and customer. The result is returned as fetched,
        /// with no padding or sorting.
        /// </summary>
        public DataTable DB_getDealsDetails(string CcyPair, string Segment, string product, string period, string rfqOrOrder, string timeline, string timespan, string customerName)
        {
            IDbDataParameter[] param = new IDbDataParameter[8];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();

                // For TOD the timespan is a bucket label, not a span. The text before the first
                // '-' is trimmed, parsed as a time of day under the current culture and sent as
                // its two-digit 24-hour hour (format "HH"). A bucket starting at 3 PM is sent as
                // "15", and one starting at 12 AM as "00". Unparsable text throws FormatException.
                // Equals is case-sensitive, and a null timeline throws; other timelines pass
                // timespan unchanged.
                if(timeline.Equals("TOD"))
                {
                    string[] arrHours = timespan.Split('-');
                    timespan=DateTime.Parse(arrHours[0].Trim()).ToString("HH");
                }

                param[0] = oConn.GetINParameter("@ccyPair", CcyPair, DbType.String);
                param[1] = oConn.GetINParameter("@segment", Segment, DbType.String);
                param[2] = oConn.GetINParameter("@product", product, DbType.String);
                param[3] = oConn.GetINParameter("@period", period, DbType.String);
                param[4] = oConn.GetINParameter("@RfqOrOrder", rfqOrOrder, DbType.String);
                param[5] = oConn.GetINParameter("@timeline", timeline, DbType.String);
                param[6] = oConn.GetINParameter("@timespan", timespan, DbType.String);
                param[7] = oConn.GetINParameter("@customerName", customerName, DbType.String);

                // Eight string parameters, including the converted timespan and the customer name.
                return oConn.GetDataTableFromStProc("USP_Get_Revenue_Insights_Deals_Data", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getDealsDetails(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Deal list for the customer-specific view, read from
        /// USP_Revenue_Insights_All_In_One_Customer_Deals_Data. The parameter names match those of
        /// DB_revenueInsightsAllInOne rather than those of DB_getDealsDetails.
        /// </summary>
        public DataTable DB_getDealsDetailsAllInOne(string productClass,string customerName,string CcyPair, string Segment, string product, string period, string rfqOrOrder, string timeline, string timespan)
        {
            IDbDataParameter[] param = new IDbDataParameter[9];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();

                // The TOD label becomes a two-digit hour before binding, e.g. a 9 AM start becomes
                // "09".
                if(timeline.Equals("TOD"))
                {
                    string[] arrHours = timespan.Split('-');
                    timespan=DateTime.Parse(arrHours[0].Trim()).ToString("HH");
                }

                // CcyPair is sent as @dealPair, period as @TimeQuantum and timeline as @index,
                // matching the aggregate procedure's names.
                param[0] = oConn.GetINParameter("@dealPair", CcyPair, DbType.String);
                param[1] = oConn.GetINParameter("@segment", Segment, DbType.String);
                param[2] = oConn.GetINParameter("@product", product, DbType.String);
                param[3] = oConn.GetINParameter("@TimeQuantum", period, DbType.String);
                param[4] = oConn.GetINParameter("@RfqOrOrder", rfqOrOrder, DbType.String);
                param[5] = oConn.GetINParameter("@index", timeline, DbType.String);
                param[6] = oConn.GetINParameter("@timespan", timespan, DbType.String);
                // The product class and customer go last, under the same names the aggregate call
                // uses.
                param[7] = oConn.GetINParameter("@ProductClass", productClass, DbType.String);
                param[8] = oConn.GetINParameter("@CustomerName", customerName, DbType.String);

                return oConn.GetDataTableFromStProc("USP_Revenue_Insights_All_In_One_Customer_Deals_Data", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getDealsDetails(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// FXD deal list from USP_Get_Revenue_Insights_Deals_Data_FXD, filtered by pair, segment,
        /// period, RFQ-or-order choice, timeline and timespan.
        /// </summary>
        public DataTable DB_getDealsDetailsForFXD(string CcyPair, string Segment, string period, string rfqOrOrder, string timeline, string timespan )
        {
            IDbDataParameter[] param = new IDbDataParameter[6];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();

                // TOD labels are reduced to the hour of their start; for example, an 11 AM start
                // is sent as "11".
                if(timeline.Equals("TOD"))
                {
                    string[] arrHours = timespan.Split('-');
                    timespan=DateTime.Parse(arrHours[0].Trim()).ToString("HH");
                }

                // The pair goes to @dealPair and period to @period; the FXD deal procedure uses
                // @timeline rather than @index.
                param[0] = oConn.GetINParameter("@dealPair", CcyPair, DbType.String);
                param[1] = oConn.GetINParameter("@segment", Segment, DbType.String);
                param[2] = oConn.GetINParameter("@period", period, DbType.String);
                param[3] = oConn.GetINParameter("@RfqOrOrder", rfqOrOrder, DbType.String);
                param[4] = oConn.GetINParameter("@timeline", timeline, DbType.String);
                param[5] = oConn.GetINParameter("@timespan", timespan, DbType.String);

                return oConn.GetDataTableFromStProc("USP_Get_Revenue_Insights_Deals_Data_FXD", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getDealsDetails(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// EQC deal list from USP_Revenue_Insights_Deals_Data_EQC.
        /// </summary>
        public DataTable DB_getDealsDetailsForEQC(string CcyPair, string Segment, string period, string rfqOrOrder, string timeline,string timespan)
        {
            IDbDataParameter[] param = new IDbDataParameter[6];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();

                // TOD labels become a two-digit start hour; for example, a 1 PM start becomes
                // "13".
                if(timeline.Equals("TOD"))
                {
                    string[] arrHours = timespan.Split('-');
                    timespan=DateTime.Parse(arrHours[0].Trim()).ToString("HH");
                }

                // CcyPair is sent as @ccy and Segment as @Product, the same mapping
                // DB_revenueInsightsForEQC uses for its currency and product filters.
                param[0] = oConn.GetINParameter("@ccy", CcyPair, DbType.String);
                param[1] = oConn.GetINParameter("@Product", Segment, DbType.String);
                param[2] = oConn.GetINParameter("@TimeQuantum", period, DbType.String);
                param[3] = oConn.GetINParameter("@RfqOrOrder", rfqOrOrder, DbType.String);
                param[4] = oConn.GetINParameter("@timeline", timeline, DbType.String);
                param[5] = oConn.GetINParameter("@timespan", timespan, DbType.String);

                return oConn.GetDataTableFromStProc("USP_Revenue_Insights_Deals_Data_EQC", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getDealsDetails(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Mutual-fund deal list from USP_Get_Revenue_Insights_Deals_Data_Mutual_Funds, filtered by
        /// asset, period, RFQ-or-order choice, timeline and timespan.
        /// </summary>
        public DataTable DB_getDealsDetailsForFunds(string asset, string period, string rfqOrOrder, string timeline,string timespan)
        {
            IDbDataParameter[] param = new IDbDataParameter[5];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();

                // TOD labels become a two-digit start hour; for example, an 8 PM start becomes
                // "20".
                if (timeline.Equals("TOD"))
                {
                    string[] arrHours = timespan.Split('-');
                    timespan = DateTime.Parse(arrHours[0].Trim()).ToString("HH");
                }

                param[0] = oConn.GetINParameter("@asset", asset, DbType.String);
                param[1] = oConn.GetINParameter("@period", period, DbType.String);
                // For funds, the rfqOrOrder argument is sent under the name @TradeOrOrder.
                param[2] = oConn.GetINParameter("@TradeOrOrder", rfqOrOrder, DbType.String);
                param[3] = oConn.GetINParameter("@timeline", timeline, DbType.String);
                param[4] = oConn.GetINParameter("@timespan", timespan, DbType.String);

                return oConn.GetDataTableFromStProc("USP_Get_Revenue_Insights_Deals_Data_Mutual_Funds", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getDealsDetails(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Bond deal list from USP_Get_Revenue_Insights_Deals_Data_Bonds, filtered by currency,
        /// sector, rating, period, RFQ-or-order choice, timeline and timespan.
        /// </summary>
        public DataTable DB_getDealsDetailsForBonds(string ccy,string sector, string rating, string period, string rfqOrOrder, string timeline,string timespan)
        {
            IDbDataParameter[] param = new IDbDataParameter[7];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();

                // TOD labels become a two-digit start hour; for example, a 5 AM start becomes
                // "05".
                if(timeline.Equals("TOD"))
                {
                    string[] arrHours = timespan.Split('-');
                    timespan=DateTime.Parse(arrHours[0].Trim()).ToString("HH");
                }

                // The bond procedure takes @TimeQuantum, @timeSpan and @index, the same names as
                // the bond aggregate call, with @RfqOrOrder added.
                param[0] = oConn.GetINParameter("@RfqOrOrder", rfqOrOrder, DbType.String);
                param[1] = oConn.GetINParameter("@TimeQuantum", period, DbType.String);
                param[2] = oConn.GetINParameter("@ccy", ccy, DbType.String);
                param[3] = oConn.GetINParameter("@timeSpan", timespan, DbType.String);
                param[4] = oConn.GetINParameter("@index", timeline, DbType.String);
                param[5] = oConn.GetINParameter("@sector", sector, DbType.String);
                param[6] = oConn.GetINParameter("@rating", rating, DbType.String);

                return oConn.GetDataTableFromStProc("USP_Get_Revenue_Insights_Deals_Data_Bonds", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getDealsDetailsbonds(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DCI deal list from USP_Revenue_Insights_For_DCI_Deals_Data, filtered by pair, period,
        /// RFQ-or-order choice, timeline and timespan.
        /// </summary>
        public DataTable DB_getDealsDetailsForDCI(string ccyPair, string period, string rfqOrOrder, string timeline,string timespan)
        {
            IDbDataParameter[] param = new IDbDataParameter[5];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();

                // TOD labels become a two-digit start hour; for example, a 10 AM start becomes
                // "10".
                if (timeline.Equals("TOD"))
                {
                    string[] arrHours = timespan.Split('-');
                    timespan=DateTime.Parse(arrHours[0].Trim()).ToString("HH");
                }

                // The pair is sent as @ccyPair, period as @TimeQuantum and timeline as @index.
                param[0] = oConn.GetINParameter("@RfqOrOrder", rfqOrOrder, DbType.String);
                param[1] = oConn.GetINParameter("@TimeQuantum", period, DbType.String);
                param[2] = oConn.GetINParameter("@ccyPair", ccyPair, DbType.String);
                param[3] = oConn.GetINParameter("@timeSpan", timespan, DbType.String);
                param[4] = oConn.GetINParameter("@index", timeline, DbType.String);

                return oConn.GetDataTableFromStProc("USP_Revenue_Insights_For_DCI_Deals_Data", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getDealsDetailsbonds(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Scorecard for a date range from USP_Financial_Product_Distribution_Scorecard. Both dates
        /// are passed as the caller's text, unparsed, so their format is whatever the procedure
        /// accepts.
        /// </summary>
        public DataTable DB_FinancialScorecard(string start_date, string end_date)
        {
            IDbDataParameter[] param = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();

                param[0] = oConn.GetINParameter("@StartDate", start_date, DbType.String);
                param[1] = oConn.GetINParameter("@EndDate", end_date, DbType.String);

                // The square brackets are SQL Server identifier quoting around the procedure name.
                return oConn.GetDataTableFromStProc("[USP_Financial_Product_Distribution_Scorecard]", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_FinancialScorecard(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        public DataTable DB_FXCashPieChart(string ccy_pair, string time_quantum)
        {
            IDbDataParameter[] param = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();

                param[0] = oConn.GetINParameter("@TimeQuantum", time_quantum, DbType.String);
                param[1] = oConn.GetINParameter("@dealPair", ccy_pair, DbType.String);

                return oConn.GetDataTableFromStProc("[USP_Revenue_Insights_For_Order_Details_PieChart]", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_FXCashPieChart(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Lists the currencies or currency pairs offered for an asset class. When the procedure
        /// returns nothing, a fixed list is substituted for known classes.
        /// </summary>
        public DataTable DB_CurrencyAndCurrencyPairs(string asset_class)
        {
            DataTable dtDetails;
            DataRow dtrow;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dtDetails = new DataTable();

                IDbDataParameter[] param = new IDbDataParameter[1];

                param[0] = oConn.GetINParameter("@asset_class", asset_class, DbType.String);

                dtDetails = oConn.GetDataTableFromStProc("[USP_Get_Revenue_Insights_Currencies_Or_Currency_Pairs]", param);

                // The fixed list is used only when the procedure returns no rows. A non-empty
                // result is returned unchanged, with nothing merged in.
                if (dtDetails.Rows.Count == 0)
                {
                    // FXD, FX and DCI, matched case-sensitively, get six CurrencyPair rows, with
                    // "ALL" first. The empty table must already have AssetClass and CurrencyPair
                    // columns, because setting a missing column throws ArgumentException.
                    if (asset_class == "FXD" || asset_class == "FX" || asset_class == "DCI")
                    {
                        // Each row is created from the table's schema and added in order, so the
                        // list keeps the order written here.
                        dtrow = dtDetails.NewRow();
                        dtrow["AssetClass"] = asset_class;
                        dtrow["CurrencyPair"] = "ALL";
                        dtDetails.Rows.Add(dtrow);
                        dtrow = dtDetails.NewRow();
                        dtrow["AssetClass"] = asset_class;
                        dtrow["CurrencyPair"] = "AUD - USD";
                        dtDetails.Rows.Add(dtrow);
                        dtrow = dtDetails.NewRow();
                        dtrow["AssetClass"] = asset_class;
                        dtrow["CurrencyPair"] = "EUR - USD";
                        dtDetails.Rows.Add(dtrow);
                        dtrow = dtDetails.NewRow();
                        dtrow["AssetClass"] = asset_class;
                        dtrow["CurrencyPair"] = "GBP - USD";
                        dtDetails.Rows.Add(dtrow);
                        dtrow = dtDetails.NewRow();
                        dtrow["AssetClass"] = asset_class;
                        dtrow["CurrencyPair"] = "USD - JPY";
                        dtDetails.Rows.Add(dtrow);
                         dtrow = dtDetails.NewRow();
                        dtrow["AssetClass"] = asset_class;
                        dtrow["CurrencyPair"] = "USD - SGD";
                        dtDetails.Rows.Add(dtrow);
                    }
                    else if (asset_class == "EQC" || asset_class == "Bonds")
                    {
                        // EQC and Bonds get six single-currency rows in the Currency column, also
                        // with "ALL" first. Any other asset class, or a different letter case, is
                        // returned empty.
                        dtrow = dtDetails.NewRow();
                        dtrow["AssetClass"] = asset_class;
                        dtrow["Currency"] = "ALL";
                        dtDetails.Rows.Add(dtrow);
                        dtrow = dtDetails.NewRow();
                        dtrow["AssetClass"] = asset_class;
                        dtrow["Currency"] = "CHF";
                        dtDetails.Rows.Add(dtrow);
                        dtrow = dtDetails.NewRow();
                        dtrow["AssetClass"] = asset_class;
                        dtrow["Currency"] = "EUR";
                        dtDetails.Rows.Add(dtrow);
                        dtrow = dtDetails.NewRow();
                        dtrow["AssetClass"] = asset_class;
                        dtrow["Currency"] = "GBP";
                        dtDetails.Rows.Add(dtrow);
                        dtrow = dtDetails.NewRow();
                        dtrow["AssetClass"] = asset_class;
                        dtrow["Currency"] = "SGD";
                        dtDetails.Rows.Add(dtrow);
                        dtrow = dtDetails.NewRow();
                        dtrow["AssetClass"] = asset_class;
                        dtrow["Currency"] = "USD";
                        dtDetails.Rows.Add(dtrow);
                    }
                }
                
                // Either the procedure result or the fixed fallback list.
                return dtDetails;
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_CurrencyAndCurrencyPairs(). Check error logs for details.");
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Asset list for funds from USP_Get_Assets_For_Funds. The procedure takes no parameters,
        /// so null is passed for the parameter array.
        /// </summary>
        public DataTable DB_getAssetsForFunds()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();
                return oConn.GetDataTableFromStProc("USP_Get_Assets_For_Funds", null);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getAssetsForFunds(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Revenue plot data from USP_Get_Revenue_Plot, also called with a null parameter array.
        /// </summary>
        public DataTable DB_getRevenuePlotData()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();
                return oConn.GetDataTableFromStProc("USP_Get_Revenue_Plot", null);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getRevenuePlotData(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        public DataTable DB_PnLBySecurities_forCustomerPortfolio(long customerID,string portfolioName)
        {
            IDbDataParameter[] param = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();

                param[0] = oConn.GetINParameter("@custid", customerID.ToString(), DbType.String);
                param[1] = oConn.GetINParameter("@portfolio", portfolioName, DbType.String);

                return oConn.GetDataTableFromStProc("USP_Get_PnLBySecurities_forCustomerPortfolio", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_PnLBySecurities_forCustomerPortfolio(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// P&amp;L by asset class for the same customer and portfolio inputs, from
        /// USP_Get_PnLByAssetClass_forCustomerPortfolio.
        /// </summary>
        public DataTable DB_PnLByAssetClass_forCustomerPortfolio(long customerID, string portfolioName)
        {
            IDbDataParameter[] param = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();

                param[0] = oConn.GetINParameter("@custid", customerID.ToString(), DbType.String);
                param[1] = oConn.GetINParameter("@portfolio", portfolioName, DbType.String);

                return oConn.GetDataTableFromStProc("USP_Get_PnLByAssetClass_forCustomerPortfolio", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_PnLByAssetClass_forCustomerPortfolio(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        public DataTable DB_Get_PnLBarChartData(long customerID, string portfolioName)
        {
            IDbDataParameter[] param = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();

                param[0] = oConn.GetINParameter("@CustomerID", customerID.ToString(), DbType.String);
                param[1] = oConn.GetINParameter("@FacilityCode", portfolioName, DbType.String);

                return oConn.GetDataTableFromStProc("USP_GetUnrealizedPnlPerc", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_Get_PnLBarChartData(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        public DataTable DB_Get_PnLHoldingConcentration(long customerID, string portfolioName)
        {
            IDbDataParameter[] param = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtDetails = new DataTable();

                param[0] = oConn.GetINParameter("@CustomerID", customerID.ToString(), DbType.String);
                param[1] = oConn.GetINParameter("@Portfolio", portfolioName, DbType.String);

                return oConn.GetDataTableFromStProc("CustomerHolding_Portfolio_SPV", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in Get_PnLHoldingConcentration(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Builds a growth-of-capital table for a customer. Period rows come from
        /// usp_Get_customer_pnl_by_frequency, and for each row the TWRR_MWRR service is called
        /// twice. The results are turned into percentage figures and a date label for the requested
        /// frequency.
        /// </summary>
        public DataTable DB_Get_PnLGrowthOfCapital(long customerID, string facilityCode, string assetCode, string frequency, int count)
        {
            IDbDataParameter[] param = new IDbDataParameter[5];
            // Service object that supplies the return figures used for the two percentage columns.
            ITWRR_MWRR objITWRRMWRR;
             DateTime dtFromDate = new DateTime();

            try
            {
                // One service instance serves every row of the loop below.
                objITWRRMWRR = new PelroRio.Services.TWRR_MWRR.TWRR_MWRR();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                strSQL = new StringBuilder();
                // The common database name is concatenated into the text as a three-part name with
                // the default schema, while the customer ID is passed as a parameter. NOLOCK reads
                // without taking shared locks, so uncommitted rows can be seen.
                strSQL.AppendLine(" select top 1 Date from " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_TWRR_ByFacility WITH (NOLOCK) ");
                strSQL.AppendLine(" WHERE Customer_ID = @Customer_ID");
                strSQL.AppendLine(" order by Date asc ");

                IDbDataParameter[] param1 = new IDbDataParameter[1];
                param1[0] = oConn.GetINParameter("@Customer_ID", customerID.ToString(), DbType.String);

                // Earliest TWRR date for the customer. With no matching row, Rows[0] throws and
                // the method fails before the procedure call; a null Date gives empty text, which
                // also fails to parse.
                dtFromDate = DateTime.Parse(oConn.GetDataTable(strSQL.ToString(), param1).Rows[0]["Date"].ToString());

                DataTable dtDetails = new DataTable();

                param[0] = oConn.GetINParameter("@CustomerID", customerID.ToString(), DbType.String);
                param[1] = oConn.GetINParameter("@FacilityCode", facilityCode, DbType.String);
                param[2] = oConn.GetINParameter("@AssetCode", "", DbType.String);
                param[3] = oConn.GetINParameter("@frequency", frequency, DbType.String);
                // The period count is sent as text along with the frequency.
                param[4] = oConn.GetINParameter("@count", count.ToString(), DbType.String);
                dtDetails = oConn.GetDataTableFromStProc("usp_Get_customer_pnl_by_frequency", param);

                // Result table. Columns.Add with only a name creates string-typed columns, so the
                // numbers assigned below are held as text.
                DataTable dt1 = new DataTable();
                dt1.Columns.Add("Date");
                dt1.Columns.Add("Capital_Change");
                dt1.Columns.Add("Total_Invested");
                dt1.Columns.Add("AUM");
                dt1.Columns.Add("PnlC");
                dt1.Columns.Add("PnLM");
                dt1.Columns.Add("Perc_ReturnM");
                dt1.Columns.Add("Perc_ReturnC");
                 dt1.Columns.Add("Facility_Code");
                 dt1.Columns.Add("Asset_Code");

                 // Per-row working values. Each is reassigned in every iteration before use, so
                 // only facilityCode carries over between rows.
                 double CapitalChange = 0, InvestedCumulative = 0, Pnl = 0, PnLCumulative = 0, Aum = 0;
                 float ResultantMWRR = 0f, ResultantTWRR = 0f;
                DateTime FromDate = new DateTime(), ToDate = new DateTime();

                 // Fallback day count used when a row's DaysCount is null.
                 int DateDifference = 1;

                    // One output row per procedure row, in the procedure's order.
                    for (int i = 0; i < dtDetails.Rows.Count; i++)
                    {
                        DataRow Row = dt1.NewRow();

                        // Both dates are parsed from the columns' text under the current culture;
                        // a null value gives empty text and throws.
                        FromDate = DateTime.Parse(dtDetails.Rows[i]["FromDate"].ToString());
                        ToDate = DateTime.Parse(dtDetails.Rows[i]["ToDate"].ToString());

                      // A null Invested, InvestedCumulative, PnL, PnlCumulative or MTM_Current is
                      // treated as 0 instead of throwing.
                      CapitalChange = Convert.IsDBNull(dtDetails.Rows[i]["Invested"]) ? 0 : Convert.ToDouble(dtDetails.Rows[i]["Invested"]);
                       
InvestedCumulative = Convert.IsDBNull(dtDetails.Rows[i]["InvestedCumulative"]) ? 0 : Convert.ToDouble(dtDetails.Rows[i]["InvestedCumulative"]);

                       Pnl = Convert.IsDBNull(dtDetails.Rows[i]["PnL"]) ? 0 : Convert.ToDouble(dtDetails.Rows[i]["PnL"]);
                       
PnLCumulative = Convert.IsDBNull(dtDetails.Rows[i]["PnlCumulative"]) ? 0 : Convert.ToDouble(dtDetails.Rows[i]["PnlCumulative"]);

                      Aum = Convert.IsDBNull(dtDetails.Rows[i]["MTM_Current"]) ? 0: Convert.ToDouble(dtDetails.Rows[i]["MTM_Current"]);

                      // This check runs inside the loop, after the procedure call, so the
                      // procedure received the caller's original facilityCode. The service calls
                      // receive "" for "Customer" or any letter case of "ALL". Once blanked, the
                      // code stays blank for later rows. A null facilityCode throws here as soon
                      // as any row exists.
                      if (facilityCode == "Customer" || facilityCode.ToUpper() == "ALL")
                      {
                          facilityCode = "";
                      }
                      /*Modified New Calling Convention*/
                      PelroRio.Services.TWRR_MWRR.DC_TWRR_MWRR[] oArrDC_TWRRMWRR = objITWRRMWRR.DB_GET_NewCallingConvention_TWRMWR(customerID.ToString(), facilityCode, PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtFromDate), PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ToDate));

                            // Two service calls per row. The call just above spans dtFromDate (the
                            // earliest TWRR date) to this row's ToDate and feeds Perc_ReturnC.
                            // This one spans only the row's FromDate to ToDate and feeds
                            // Perc_ReturnM.
                            PelroRio.Services.TWRR_MWRR.DC_TWRR_MWRR[] oArrDC_TWRRMWRR_New = objITWRRMWRR.DB_GET_NewCallingConvention_TWRMWR(customerID.ToString(), facilityCode, PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(FromDate), PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ToDate));

                            // Reads the MWRR text of the first element of the longer-range call.
                            if (oArrDC_TWRRMWRR.Length > 0)
                            {
                                // TryParse already sets the out value to 0 when it returns false.
                                // A null, empty or non-numeric MWRR text, like an empty array,
                                // therefore leaves ResultantMWRR at 0.
                                if (!float.TryParse(oArrDC_TWRRMWRR[0].MWRR, out ResultantMWRR))
                                {
                                    ResultantMWRR = 0;
                                }
                            }
                            else
                            {
                                ResultantMWRR = 0;
                            }

                            if (oArrDC_TWRRMWRR_New.Length > 0)
                            {
                                // Both frequency branches parse the MWRR text of the period call,
                                // so frequency does not change this value; it affects only the
                                // Date label below.
                                if (frequency.ToUpper() == "DAILY")
                                {
                                    if (!float.TryParse(oArrDC_TWRRMWRR_New[0].MWRR, out ResultantTWRR))
                                    {
                                        ResultantTWRR = 0;
                                    }
                                }
                                else if (!float.TryParse(oArrDC_TWRRMWRR_New[0].MWRR, out ResultantTWRR))
                                {
                                    ResultantTWRR = 0;
                                }
                            }
                            else
                            {
                                ResultantTWRR = 0;
                            }

                            // DaysCount is the exponent's numerator for the longer-range figure; a
                            // null DaysCount counts as 1 day.
                            DateDifference = Convert.IsDBNull(dtDetails.Rows[i]["DaysCount"]) ? 1 : Convert.ToInt32(dtDetails.Rows[i]["DaysCount"]);

                            // The period figure r (a percentage) becomes (1 + r/100)^(1/365) - 1
                            // whatever the frequency. For example, r = 10 gives about 0.000261,
                            // stored as Perc_ReturnM of about 0.0261. The ToString and Parse round
                            // trips use the current culture in both directions.
                            ResultantTWRR = float.Parse(Math.Pow(double.Parse((1 + ResultantTWRR / 100).ToString()), double.Parse(1.ToString()) / 365).ToString()) - 1;
                            // The longer-range figure r becomes (1 + r/100)^(DaysCount/365) - 1.
                            // For example, r = 10 with DaysCount = 30 gives about 0.00786, stored
                            // as Perc_ReturnC of about 0.786. With DaysCount = 365 it stays 0.10.
                            ResultantMWRR = float.Parse(Math.Pow(double.Parse((1 + ResultantMWRR / 100).ToString()), double.Parse(DateDifference.ToString()) / 365).ToString()) - 1;

                        Row["Capital_Change"] = CapitalChange;
                        Row["Total_Invested"] = InvestedCumulative;
                        Row["AUM"] = Aum;
                        Row["PnlC"] = PnLCumulative;
                        // DataTable column lookup falls back to a case-insensitive match, so the
                        // name PnlM here resolves to the PnLM column added above.
                        Row["PnlM"] = Pnl;
                        // Both rates are scaled back to percentages before being stored as text.
                        Row["Perc_ReturnM"] = ResultantTWRR * 100;
                        Row["Perc_ReturnC"] = ResultantMWRR * 100;
                        // Facility and asset codes are copied from the procedure row, not from the
                        // blanked facilityCode argument.
                        Row["Facility_Code"] = dtDetails.Rows[i]["Facility_Code"];
                        Row["Asset_Code"] = dtDetails.Rows[i]["Asset_Code"];

                        // Monthly label: FromDate's month abbreviation, an apostrophe, then
                        // characters 3 and 4 of ToDate's year, e.g. "Mar '24" style.
                        if (frequency.ToUpper() == "MONTHLY")
                        {
                            Row["Date"] = FromDate.ToString("MMM") + " '" + ToDate.Year.ToString().Substring(2, 2);
                        }
                        else if (frequency.ToUpper() == "DAILY")
                        {
                            // Daily label: ToDate formatted by Core_Date.PelroRioDate.
                            Row["Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ToDate);
                        }
                        else
                        {
                            // Other frequencies: day number, month abbreviation, then the
                            // PelroRioDate text of ToDate.
                            Row["Date"] = ToDate.Day.ToString() + "-" + ToDate.ToString("MMM") + " - " + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ToDate); 
                        }
                        dt1.Rows.Add(Row);
                     }

                // Only the rebuilt table is returned; procedure columns not copied above are
                // dropped.
                return dt1;
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_Get_PnLGrowthOfCapital(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Lists the distinct facility codes a customer has in PelroRio_TWRR_ByFacility, in code
        /// order, via inline SQL with the customer ID as a parameter.
        /// </summary>
        public DataTable DB_Get_customerPortfolio(long customerID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
               
                strSQL = new StringBuilder();
                // DISTINCT collapses the many dated rows per facility into one row per code.
                strSQL.AppendLine(" select distinct Facility_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_TWRR_ByFacility WITH (NOLOCK) ");
                strSQL.AppendLine(" WHERE Customer_ID = @Customer_ID");
                strSQL.AppendLine(" order by Facility_Code ");

                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = oConn.GetINParameter("@Customer_ID", customerID.ToString(), DbType.String);

                return oConn.GetDataTable(strSQL.ToString(),param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_Get_customerPortfolio(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// FXD dashboard data for one product from usp_Get_FXD_DashBoard_Data.
        /// </summary>
        public DataTable DB_getFXDDashBoardData(string Product)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] param = new IDbDataParameter[1];
                DataTable dtDetails = new DataTable();

                param[0] = oConn.GetINParameter("@Product", Product, DbType.String);
              
                return oConn.GetDataTableFromStProc("usp_Get_FXD_DashBoard_Data", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getFXDDashBoardData(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// FXD dashboard data per price provider. The array order (Issuer, Product, SolveFor)
        /// differs from the argument order, but each value is paired with its own parameter name.
        /// </summary>
        public DataTable DB_getFXDDashBoardDataLPWise(string Product,string Issuer,string SolveFor)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] param = new IDbDataParameter[3];
                DataTable dtDetails = new DataTable();

                param[0] = oConn.GetINParameter("@Issuer", Issuer, DbType.String);
                param[1] = oConn.GetINParameter("@Product", Product, DbType.String);
                param[2] = oConn.GetINParameter("@SolveFor", SolveFor, DbType.String);
                return oConn.GetDataTableFromStProc("usp_Get_FXD_DashBoard_Data_LPWise", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getFXDDashBoardDataLPWise(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Product codes and names that have at least one FXO RFQ. The inner joins run FXO_RFQ to
        /// DCD_RFQ on the RFQ ID, then to Product_Class on Product_Id, so products without such an
        /// RFQ are left out.
        /// </summary>
        public DataTable DB_getProductName()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                
                strSQL = new StringBuilder();
                // The DCD and common database names are concatenated in, because the join spans
                // both databases.
                strSQL.AppendLine(" select distinct PC.Product_Code, PC.Product_Name from " + PELRORIO_DBN.Instance().DCDDBName + "..FXO_RFQ FR WITH (NOLOCK) ");
                strSQL.AppendLine(" inner join " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RFQ WITH (NOLOCK) ON FR.DCDRFQID = RFQ.RFQ_ID ");
                strSQL.AppendLine(" inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH (NOLOCK) ON RFQ.Product_Id = PC.Product_Id ");
                // The result is sorted by the product's name, not its code.
                strSQL.AppendLine(" order by Product_Name ");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getProductName(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Active price providers only (PP_ActiveYN = 'Y'), distinct on ID and code, ordered by
        /// code.
        /// </summary>
        public DataTable DB_getIssuerName()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                
                strSQL = new StringBuilder();
                strSQL.AppendLine(" select distinct PP_ID, PP_Code from  " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider  WITH (NOLOCK) ");
                strSQL.AppendLine("where PP_ActiveYN = 'Y' order by PP_Code ");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getIssuerName(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Overall price-provider ranking from usp_Get_FXD_Overall_LP_Ranking_Data for one issuer.
        /// </summary>
        public DataTable DB_getLPRankData(string Issuer)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] param = new IDbDataParameter[1];

                param[0] = oConn.GetINParameter("@Issuer", Issuer, DbType.String);
                return oConn.GetDataTableFromStProc("usp_Get_FXD_Overall_LP_Ranking_Data", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getLPRankData(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                // Only oConn is cleared; this method never uses strSQL.
                oConn = null;
            }
        }

        /// <summary>
        /// Per-product ranking for one issuer and product from
        /// usp_Get_FXD_Productwise_LP_Ranking_Data.
        /// </summary>
        public DataTable DB_getRankAndTopperPerformance(string Issuer,string Product)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];

                param[0] = oConn.GetINParameter("@Issuer", Issuer, DbType.String);
                param[1] = oConn.GetINParameter("@Product", Product, DbType.String);
                return oConn.GetDataTableFromStProc("usp_Get_FXD_Productwise_LP_Ranking_Data", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getFXDDashBoardProductIssuerWiseData(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Monthly dashboard history for one issuer and product from
        /// usp_Get_FXD_LP_DashBoard_Monthly_Data.
        /// </summary>
        public DataTable DB_getHistoricData(string Issuer, string Product)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];

                param[0] = oConn.GetINParameter("@Issuer", Issuer, DbType.String);
                param[1] = oConn.GetINParameter("@Product", Product, DbType.String);
                return oConn.GetDataTableFromStProc("usp_Get_FXD_LP_DashBoard_Monthly_Data", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_getHistoricData(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Overall figures for one issuer from usp_Get_FXD_LP_Overall_Data.
        /// </summary>
        public DataTable DB_GetIssuerOverallData(string Issuer)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] param = new IDbDataParameter[1];

                param[0] = oConn.GetINParameter("@Issuer", Issuer, DbType.String);
                return oConn.GetDataTableFromStProc("usp_Get_FXD_LP_Overall_Data", param);
            }
            catch (Exception ex)
            {
                objLog.LogCriticalMessage("Error in DB_GetIssuerOverallData(). Check error logs for details.");
                throw ex;

            }
            finally
            {
                oConn = null;
            }
        }

    }
}
