/*
 * Prices a batch of migrated trades supplied as XML and returns the same rows as XML, with result
 * columns filled in. GetMigrationPremiumAndGreeks reads the first table from the input. It asks
 * GetDistinctCombinations for one market-data row per underlying, tenor and first-strike
 * combination, then sends each complete trade row to a pricing routine chosen by its template
 * code. GetDistinctCombinations derives dates and schedules, and for non-accumulator templates
 * also volatility, rates and dividend yield, into string columns defined by
 * AddColumnToCombinationData. The combination table must exist before the per-row loop, because
 * each row looks up its matching entry there.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Threading;
using System.IO;
using System.Xml;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Service.PremiumCalculations
{
    /// <summary>
    /// Pricing helpers such as ELN_Migration, oPricingFunctions and oScheduleGeneration are reached
    /// as members available to this class; none is declared in this class body.
    /// </summary>
    public class MigrationFunctions :PremiumCalculations
    {
        /// <summary>
        /// Returns the input table serialized back to XML rather than any single pricing result.
        /// Each trade row's own result columns are written in place while the rows are walked.
        /// EntityID is passed through to the combination builder and to the pricing calls that take
        /// it.
        /// </summary>
        public String GetMigrationPremiumAndGreeks(string inputDataXML, int EntityID)
        {
           
            DataTable dtCombination = new DataTable();
            DataRow dataRow = null;
            // Holds a copy of the input table, so the combination builder reads from a table
            // separate from the one whose result columns are written below.
            DataTable OriginalDataTable = new DataTable();
            DataTable LogFxOriginalDataTable = new DataTable();
            string Output = string.Empty;
            StringWriter strw;
            try
            {

                 if (!string.IsNullOrEmpty(inputDataXML))
                    {
                        // The DataSet name only affects serialization of the set; the output comes
                        // from the first table alone.
                        System.Data.DataSet oSwitchVariableDS = new System.Data.DataSet("FunctionOutput");
                        XmlTextReader XMLReader = null;
                        XMLReader = new XmlTextReader(new StringReader(inputDataXML));
                        // With a null resolver the reader does not resolve external resources that
                        // the input document references.
                        XMLReader.XmlResolver = null;
                        oSwitchVariableDS.ReadXml(XMLReader);
                        // When the XML yields no table, or the input string is empty,
                        // LogFxOriginalDataTable stays a new table with no columns or rows.
                        if (oSwitchVariableDS.Tables.Count > 0)
                        {
                            LogFxOriginalDataTable = oSwitchVariableDS.Tables[0];
                        }
                    }
                    OriginalDataTable = LogFxOriginalDataTable.Copy() ;
             // The 0 argument for removableRowsNum is not read by GetDistinctCombinations.
             dtCombination = GetDistinctCombinations(OriginalDataTable, 0, EntityID);

               

               
                foreach (DataRow row in LogFxOriginalDataTable.Rows)
                {
                        // Rows missing any of the four key fields are left untouched and keep
                        // whatever output columns they arrived with.
                        if (row["Underlying"] != DBNull.Value & row["Trading Days"] != DBNull.Value  & row["Day Basis"] != DBNull.Value & row["Strike1"] != DBNull.Value)
                        {
                            // The filter compares against string columns, so the values are
                            // quoted. If no combination row matches, indexing [0] throws, and the
                            // catch below rethrows the exception.
                            dataRow = dtCombination.Select("Underlying = '" + row["Underlying"].ToString() + "' AND " + "Tenor = '" + row["Trading Days"].ToString() + "' AND " + "Strike1 = '" + row["Strike1"].ToString() + "'" )[0];
                            // Template codes are upper-cased first, so the match ignores case;
                            // codes not listed fall through with no change to the row.
                            switch (row["Template Code"].ToString().ToUpper())
                            {
                                case "EQUITYLINKEDNOTE":
                                case "COVEREDCALL":
                                    // ELN and covered-call rows share one routine; trade-specific
                                    // inputs come from the row, and market data and dates come
                                    // from the matching combination row.
                                    Output = ELN_Migration(row["Initial Spot"].ToString(), row["Strike2"].ToString(), row["Strike1"].ToString(), dataRow["Currency"].ToString(), dataRow["TradeDate"].ToString(), row["Underlying"].ToString(),
                                    dataRow["DividendYield"].ToString(), row["Day Basis"].ToString(), dataRow["SettlementDate"].ToString(), dataRow["FixingDate"].ToString(), dataRow["MaturityDate"].ToString(), dataRow["CalendarDays"].ToString(), row["Trading Days"].ToString(), dataRow["InterestRate"].ToString(), dataRow["Volatility"].ToString(), dataRow["NoteRate"].ToString(), dataRow["Exchange"].ToString());
                                    row["Output CSV"] = Output;
                                    break;
                                case "REVERSE_EQUITY_LINKED_NOTE":

                                    Output = ReverseELN_Migration(row["Initial Spot"].ToString(), row["Strike2"].ToString(), row["Strike1"].ToString(), dataRow["Currency"].ToString(), dataRow["TradeDate"].ToString(), row["Underlying"].ToString(),
                                    dataRow["DividendYield"].ToString(), row["Day Basis"].ToString(), dataRow["SettlementDate"].ToString(), dataRow["FixingDate"].ToString(), dataRow["MaturityDate"].ToString(), dataRow["CalendarDays"].ToString(), row["Trading Days"].ToString(), dataRow["InterestRate"].ToString(), dataRow["Volatility"].ToString(), dataRow["NoteRate"].ToString(), dataRow["Exchange"].ToString());
                                    row["Output CSV"] = Output;
                                    break;

                                case "ACCUMULATOR":
                                    // Converts the barrier percentage to a price level; for
                                    // example, spot 50 and barrier 105 give 50 × 105 × 0.01 =
                                    // 52.5.
                                    string strBarrier = (Convert.ToDouble(row["Initial Spot"]) * Convert.ToDouble(row["Barrier"]) * .01).ToString();
                                    row["Strike(%)"] = GetFundedAccumulatorStrike(row["Schedule CSV"].ToString(), Convert.ToString(row["Trading Days"]), Convert.ToString(row["Trade Date"]), Convert.ToString(row["Trade Date"]),row["Underlying"].ToString(), row["Direction"].ToString(), row["Daily Shares"].ToString(), strBarrier, row["Settlement Frequency"].ToString(), dataRow["Currency"].ToString(), dataRow["Exchange"].ToString(), row["Initial Spot"].ToString(), row["Day Basis"].ToString(),"1",row["Participation Rate"].ToString(), row["Margin Perc"].ToString(), row["PaymentLag"].ToString(), EntityID.ToString());
                                    // Funded strike as a price; spot 50 with Strike(%) 90 gives
                                    // 45.
                                    string strFundedStrike = (Convert.ToDouble(row["Initial Spot"]) * Convert.ToDouble(row["Strike(%)"]) * .01).ToString();
                                    // Accumulator rows get an IRR value instead of Output CSV; the
                                    // combination row supplies only NoteRate, FixingDate and
                                    // Currency here.
                                    row["IRR Value"] =oPricingFunctions.GetInternalRateOfReturn(row["Daily Shares"].ToString(), strFundedStrike.ToString(), dataRow["NoteRate"].ToString(), row["Trade Date"].ToString(), dataRow["FixingDate"].ToString(), row["Fixing Frequency"].ToString(), row["Settlement Frequency"].ToString(), dataRow["Currency"].ToString(), row["Margin Perc"].ToString()).ToString();
                                    break;

                                case "RAINBOWELN":
                                    // Rainbow notes use the row's own simulation expressions and
                                    // simulation count; "ALL" is passed as a fixed argument.
                                    Output = GetPremiumAndGreeksUsingGMCMigration(row["Initial Spot"].ToString(), row["Strike1"].ToString(), row["Trading Days"].ToString(), dataRow["Volatility"].ToString(), dataRow["InterestRate"].ToString(), dataRow["DividendYield"].ToString(), row["Init Expression"].ToString(), row["Path Expression"].ToString(), row["Payoff Expression"].ToString(), row["Output Expression"].ToString(), row["No Of Sim"].ToString(), row["Start Day"].ToString(), row["Template Name"].ToString(), dataRow["Currency"].ToString(), row["Underlying"].ToString(), row["Day Basis"].ToString(), "ALL", EntityID.ToString());                             
                                    row["Output CSV"] = Output;
                                    break;

                                case "AUTOCALLABLE_NOTE":

                                        Output = AutoCallPrice_Migration(row["Dealer Price"].ToString(), row["Initial Spot"].ToString(), row["StrikeList"].ToString(), row["Trading Days"].ToString(), dataRow["Volatility"].ToString(), dataRow["InterestRate"].ToString(), dataRow["DividendYield"].ToString(), row["Init Expression"].ToString(), row["Path Expression"].ToString(), row["Payoff Expression"].ToString(), row["Output Expression"].ToString(), row["No Of Sim"].ToString(), row["Start Day"].ToString(), row["Template Name"].ToString(), dataRow["Currency"].ToString(), row["Underlying"].ToString(), row["Day Basis"].ToString(), "ALL", row["Strike1"].ToString(), row["Coupon Value"].ToString(), row["KOPerc"].ToString(), row["CouponFrequency"].ToString(), row["KOFlag"].ToString(), row["KIFlag"].ToString(), row["Accrued Coupon"].ToString(), row["Payment Type"].ToString(), EntityID.ToString());
                                        // The routine returns two parts joined by '|'. The second
                                        // part becomes Output CSV and the first becomes KI(%). A
                                        // result without '|' makes index [1] throw.
                                        row["Output CSV"] = Output.Split('|')[1];
                                        row["KI(%)"] = Output.Split('|')[0];

                                    break;



                            }

                        }

                }
                strw = new StringWriter();

                // Serializes the table that was updated in the loop, so every priced row carries
                // its new columns; this replaces whatever Output held from the last row.
                LogFxOriginalDataTable.WriteXml(strw);
               Output=strw.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Output;
        }
      
        PelroRio.Services.Market.PelroRioAssetService oAsset = new PelroRio.Services.Market.PelroRioAssetService();
        /// <summary>
        /// Builds the market-data table used for lookups: one row per non-null distinct underlying
        /// × tenor × Strike1. For example, 2 tenors, 3 underlyings and 2 strikes give 12 rows.
        /// Per-underlying fields come from the first input row carrying that underlying, and that
        /// row's template code decides whether the market-data block runs for every combination of
        /// that underlying.
        /// </summary>
        public DataTable GetDistinctCombinations(DataTable inputDataForCombination, int removableRowsNum, int EntityID)
        {
            int rowcount = 0;
            DataTable dtCombination = new DataTable();
            DataTable dtCombinationDistinct = new DataTable();
            DataTable dtUniqueTenor = new DataTable();
            DataTable dtUniqueStock = new DataTable();
            DataTable dtUniqueStrike = new DataTable();
            DataTable dttemp = new DataTable();
            string sMaturityDate = null;
            string sTradeDate = null;
            int dsIndex = 0;
            string sCurrency=string.Empty;
            string sExchange = string.Empty;
            int iTradingDays = 0;
            int iCalendarDays = 0;
            string strSpot = string.Empty;
            string[] arrSpot = null;
            string strScheduleCSV = string.Empty;
            try
            {
                AddColumnToCombinationData(ref dtCombination);
                // ToTable(true, …) keeps one row per distinct value of the named column, including
                // a null value if any input row lacks it.
                dtUniqueTenor = inputDataForCombination.DefaultView.ToTable(true, new string[]{ "Trading Days" });
                dtUniqueStock = inputDataForCombination.DefaultView.ToTable(true, new string[] { "Underlying" });
                dtUniqueStrike = inputDataForCombination.DefaultView.ToTable(true, new string[] { "Strike1" });
                dttemp.Columns.Add("Trading Days");
                dttemp.Columns.Add("Underlying");
                dttemp.Columns.Add("Strike1");
                // dttemp holds the full cross product of distinct values, nulls included, and acts
                // as the filter applied at the end.
                for (int i = 0; i < dtUniqueTenor.Rows.Count; i++)
                {
                    for (int j = 0; j < dtUniqueStock.Rows.Count; j++)
                    {
                        for (int k = 0; k < dtUniqueStrike.Rows.Count; k++)
                        {
                            dttemp.Rows.Add();
                            dttemp.Rows[dsIndex]["Trading Days"] = dtUniqueTenor.Rows[i]["Trading Days"];
                            dttemp.Rows[dsIndex]["Underlying"] = dtUniqueStock.Rows[j]["Underlying"];
                            dttemp.Rows[dsIndex]["Strike1"] = dtUniqueStrike.Rows[k]["Strike1"];
                            // The next row's index equals the current row count, keeping dsIndex
                            // aligned with the row just added.
                            dsIndex = dttemp.Rows.Count;
                        }
                    }
                }
                // Currency, exchange, payment lag and trade date are read from the first input
                // row whose underlying is the j-th distinct underlying.
                for (int j = 0; j <= dtUniqueStock.Rows.Count - 1; j++)
                {
                    if (dtUniqueStock.Rows[j]["Underlying"] != DBNull.Value)
                    {
                        // A match exists for each non-null value, because the distinct underlyings
                        // come from this same table.
                        DataRow srcRow = inputDataForCombination.Rows.Cast<DataRow>().First(r => r["Underlying"].Equals(dtUniqueStock.Rows[j]["Underlying"]));
                        sCurrency = oAssetFunctions.GetCurrencyString(dtUniqueStock.Rows[j]["Underlying"].ToString());
                        // When the asset lookup gives no currency, the row's InvestmentCurrency is
                        // used instead.
                        if (string.IsNullOrEmpty(sCurrency))
                        {
                            sCurrency = srcRow["InvestmentCurrency"].ToString();
                        }
                        sExchange = srcRow["Exchange"].ToString();
                        string sPayCycle = srcRow["PaymentLag"].ToString();                      
                        sTradeDate =Core_Date.PelroRioDate(Convert.ToDateTime(srcRow["Trade Date"]));
                        // The settlement date is derived from the trade date, the row's PaymentLag
                        // and its exchange, and it is shared by all combinations of this
                        // underlying.
                        sMaturityDate = oScheduleGeneration.GetMaturityDateUsingBusinessDays(sTradeDate.ToString(), sPayCycle, sExchange).ToString();
                        for (int i = 0; i <= dtUniqueTenor.Rows.Count - 1; i++)
                        {
                            if (dtUniqueTenor.Rows[i]["Trading Days"] != DBNull.Value)
                            {
                                for (int k = 0; k <= dtUniqueStrike.Rows.Count - 1; k++)
                                {
                                    if (dtUniqueStrike.Rows[k]["Strike1"] != DBNull.Value)
                                    {
                                        dtCombination.Rows.Add();
                                        dtCombination.Rows[rowcount]["Underlying"] = dtUniqueStock.Rows[j]["Underlying"];
                                        dtCombination.Rows[rowcount]["Tenor"] = dtUniqueTenor.Rows[i]["Trading Days"];
                                        dtCombination.Rows[rowcount]["Currency"] = sCurrency;
                                        dtCombination.Rows[rowcount]["Spot"] = srcRow["Initial Spot"];                                      
                                        dtCombination.Rows[rowcount]["Strike1"] = dtUniqueStrike.Rows[k]["Strike1"];
                                        // Accumulator templates leave Strike2 and the whole
                                        // market-data block below unset, so those columns stay
                                        // empty for that underlying.
                                        if (srcRow["Template Code"].ToString().ToUpper() != "ACCUMULATOR")
                                        {
                                            dtCombination.Rows[rowcount]["Strike2"] = inputDataForCombination.Rows[i]["Strike2"];
                                        }
                                        dtCombination.Rows[rowcount]["TradeDate"] = sTradeDate;
                                        dtCombination.Rows[rowcount]["SettlementDate"] = sMaturityDate;
                                        dtCombination.Rows[rowcount]["Exchange"] = sExchange;                                       
                                        // FixingDate comes from the trade date and the tenor.
                                        // MaturityDate then chains from FixingDate with the same
                                        // payment lag, so the fixing date must be stored first.
                                        dtCombination.Rows[rowcount]["FixingDate"] = oScheduleGeneration.GetMaturityDateUsingBusinessDays(sTradeDate.ToString(), dtUniqueTenor.Rows[i]["Trading Days"].ToString(), sExchange).ToString();
                                        dtCombination.Rows[rowcount]["MaturityDate"] = oScheduleGeneration.GetMaturityDateUsingBusinessDays(dtCombination.Rows[rowcount]["FixingDate"].ToString(), sPayCycle, sExchange).ToString();
                                        dtCombination.Rows[rowcount]["ScheduleCSV"] = oDBFunctions.GenerateScheduleCSV(sTradeDate, dtCombination.Rows[rowcount]["FixingDate"].ToString(), "Daily", "Daily", sExchange, sExchange, sExchange).ToString();                                      
                                        dtCombination.Rows[rowcount]["NoteRate"] = oMarketDataFunctions.GetInterestRateString(dtUniqueTenor.Rows[i]["Trading Days"].ToString(), sCurrency, "Bond");
                                        if (string.IsNullOrEmpty(dtCombination.Rows[rowcount]["NoteRate"].ToString()))
                                        {
                                            dtCombination.Rows[rowcount]["NoteRate"] = "0";
                                        }
                                        if (srcRow["Template Code"].ToString().ToUpper() != "ACCUMULATOR")
                                        {
                                            strScheduleCSV = oDBFunctions.GenerateScheduleCSV(sTradeDate, dtCombination.Rows[rowcount]["FixingDate"].ToString(), "Daily", "Daily", sExchange, sExchange, sExchange);
                                            // The trading-day count is the number of fixings in
                                            // the generated daily schedule, which can differ from
                                            // the input tenor.
                                            iTradingDays = Convert.ToInt32(oScheduleGeneration.GetNoOfFixing(strScheduleCSV));
                                            // Calendar days run from trade date to fixing date;
                                            // trade date 1 March with fixing 31 March gives 30.
                                            TimeSpan objdate = Convert.ToDateTime(dtCombination.Rows[rowcount]["FixingDate"].ToString()) - Convert.ToDateTime(sTradeDate);
                                            iCalendarDays = objdate.Days;
                                            strSpot = string.Empty;
                                            if (!dtCombination.Rows[rowcount]["Spot"].ToString().Contains(','))
                                            {
                                                // Rounds the strike price to two decimals and
                                                // re-expresses it as a percentage of spot. For
                                                // example, spot 33.33 and Strike1 90 give 29.997,
                                                // which rounds to 30.00, and 30 / 33.33 × 100 ≈
                                                // 90.009.
                                                strSpot = (Math.Round((Convert.ToDouble(dtCombination.Rows[rowcount]["Spot"]) * Convert.ToDouble(dtCombination.Rows[rowcount]["Strike1"]) / 100), 2, MidpointRounding.AwayFromZero) / Convert.ToDouble(dtCombination.Rows[rowcount]["Spot"]) * 100).ToString();
                                            }
                                            else
                                            {
                                                // A comma-separated spot is treated per component,
                                                // and the adjusted percentages are joined with
                                                // commas in the same order.
                                                arrSpot = dtCombination.Rows[rowcount]["Spot"].ToString().Split(',');
                                                for (int l = 0; l < arrSpot.Length; l++)
                                                {
                                                    strSpot += (l == 0 ? string.Empty : ",") + (Math.Round((Convert.ToDouble(arrSpot[l]) * Convert.ToDouble(dtCombination.Rows[rowcount]["Strike1"]) / 100), 2, MidpointRounding.AwayFromZero) / Convert.ToDouble(arrSpot[l]) * 100).ToString();
                                                }
                                            }

                                            // An empty volatility result falls back to "15"; empty
                                            // interest rate, note rate and dividend yield fall
                                            // back to "0" in the steps that follow.
                                            dtCombination.Rows[rowcount]["Volatility"] = oMarketDataFunctions.GetVolatilityString(iTradingDays.ToString(), strSpot, dtUniqueStock.Rows[j]["Underlying"].ToString());
                                            if (string.IsNullOrEmpty(dtCombination.Rows[rowcount]["Volatility"].ToString()))
                                            {
                                                dtCombination.Rows[rowcount]["Volatility"] = "15";
                                            }
                                            dtCombination.Rows[rowcount]["InterestRate"] = oMarketDataFunctions.GetInterestRateString(iTradingDays.ToString(), sCurrency, "Option");
                                            if (string.IsNullOrEmpty(dtCombination.Rows[rowcount]["InterestRate"].ToString()))
                                            {
                                                dtCombination.Rows[rowcount]["InterestRate"] = "0";
                                            }
                                            dtCombination.Rows[rowcount]["NoteRate"] = oMarketDataFunctions.GetInterestRateString(iTradingDays.ToString(), sCurrency, "Bond");
                                            if (string.IsNullOrEmpty(dtCombination.Rows[rowcount]["NoteRate"].ToString()))
                                            {
                                                dtCombination.Rows[rowcount]["NoteRate"] = "0";
                                            }
                                            // Dividend yield depends on the option interest rate
                                            // just stored, so that lookup has to run first.
                                            dtCombination.Rows[rowcount]["DividendYield"] = oMarketDataFunctions.GetDividendYieldString(dtUniqueStock.Rows[j]["Underlying"].ToString(), Convert.ToDateTime(sTradeDate), Convert.ToDateTime(dtCombination.Rows[rowcount]["MaturityDate"].ToString()), dtCombination.Rows[rowcount]["InterestRate"].ToString(), EntityID, sCurrency);
                                            if (string.IsNullOrEmpty(dtCombination.Rows[rowcount]["DividendYield"].ToString()))
                                            {
                                                dtCombination.Rows[rowcount]["DividendYield"] = "0";
                                            }
                                            dtCombination.Rows[rowcount]["TradingDays"] = iTradingDays;
                                            dtCombination.Rows[rowcount]["CalendarDays"] = iCalendarDays;
                                            dtCombination.Rows[rowcount]["ScheduleCSV"] = strScheduleCSV;
                                            dtCombination.Rows[rowcount]["PreviousSpot"] = oMarketDataFunctions.GetPreviousIndexValue(dtUniqueStock.Rows[j]["Underlying"].ToString(), EntityID, sTradeDate);

                                        }
                                        // rowcount only advances when a row was added, so it
                                        // always indexes the newest row.
                                        rowcount += 1;
                                    }
                                }
                            }
                        }
                    }
                }
                // Clone copies the column layout without rows, so the rows kept below fit the same
                // schema.
                dtCombinationDistinct = dtCombination.Clone();
                foreach (DataRow dr in dtCombination.Rows)
                {
                    foreach (DataRow dr1 in dttemp.Rows)
                    {
                        // The three fields are compared with == on the objects returned by the row
                        // indexers, and a row is copied each time the condition holds for an entry
                        // of dttemp.
                        if (dr["Tenor"] == dr1["Trading Days"] && dr["Underlying"] == dr1["Underlying"] && dr["Strike1"] == dr1["Strike1"])
                        {
                            dtCombinationDistinct.Rows.Add(dr.ItemArray);
                            dtCombinationDistinct.AcceptChanges();
                        }
                    }
                }
                return dtCombinationDistinct;
            


        }
catch (Exception ex)
{
throw ex;
}
            }


            /// <summary>
            /// Every column is added by name only, which makes it a string column; numbers such as
            /// TradingDays are stored as text, and the Select filter in the main method therefore
            /// compares quoted strings.
            /// </summary>
            private void AddColumnToCombinationData(ref DataTable combinationData)
        {
            combinationData.Columns.Add("Underlying");
            combinationData.Columns.Add("Currency");
            combinationData.Columns.Add("Exchange");
            combinationData.Columns.Add("Tenor");
            combinationData.Columns.Add("Spot");
            combinationData.Columns.Add("PreviousSpot");
            combinationData.Columns.Add("Strike1");
            combinationData.Columns.Add("Strike2");
            combinationData.Columns.Add("TradeDate");
            combinationData.Columns.Add("FixingDate");
            combinationData.Columns.Add("MaturityDate");
            combinationData.Columns.Add("Volatility");
            combinationData.Columns.Add("InterestRate");
            combinationData.Columns.Add("DividendYield");
            combinationData.Columns.Add("TradingDays");
            combinationData.Columns.Add("CalendarDays");
            combinationData.Columns.Add("SettlementDate");           
            combinationData.Columns.Add("ScheduleCSV");
            combinationData.Columns.Add("NoteRate");
        }
       
    }
}
