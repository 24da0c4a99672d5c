/*
 * Helper routines for premium calculation. They turn tenor codes into day counts, reshape
 * comma-separated inputs into bracketed list strings, flatten a DataTable's first column, and
 * locate the current cycle in a schedule table from the entity's business date. Each schedule
 * method fetches that date through GetBusinessDate, then scans the rows in order, so the first row
 * that qualifies wins. The database and schedule-generation helpers are instance fields that the
 * three-argument constructor fills. Most methods rethrow failures, while GetBusinessDate,
 * GetModifiedValueForBasket and IsSingleInput wrap them in PelroRioServiceException.
 */
using System;
using System.Linq;
using System.Data;
using PelroRio.Services.ScheduleGeneration;
using System.Text.RegularExpressions;
using System.Globalization;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.SVCLib.Core.Com;


namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    public class UtilityFunctions
    {
        public MarketDataFunctions oMarketDataFunctions = null;
        /// <summary>
        /// GetSettlementCycle uses this field to get the T+3 date.
        /// </summary>
        public ScheduleGeneration oScheduleGeneration = null;
        /// <summary>
        /// GetIndexValueForGivenDate uses this field to query index history.
        /// </summary>
        public DatabaseFunctions oDBFunctions = null;
       

        /// <summary>
        /// Leaves every helper field null, so GetIndexValueForGivenDate and GetSettlementCycle fail
        /// on such an instance unless the fields are set first.
        /// </summary>
        public UtilityFunctions()
        {
        }

        public UtilityFunctions(MarketDataFunctions _oMarketDataFunctions, ScheduleGeneration _objSchedule, DatabaseFunctions _oDBFunctions)
        {
            this.oScheduleGeneration = _objSchedule;
            this.oMarketDataFunctions = _oMarketDataFunctions;
            this.oDBFunctions = _oDBFunctions;
        }

        /// <summary>
        /// Business date for the entity is written into businessDay; any failure is rethrown
        /// wrapped in PelroRioServiceException.
        /// </summary>
        public void GetBusinessDate(int EntityID, ref string businessDay)
        {
            try
            {
                PelroRioBusinessDate.GetBusinessDate(Convert.ToInt64(EntityID), ref businessDay);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Converts a tenor code into calendar days from the trade date. A bare number counts as
        /// days, so "30" becomes "30D" and gives 30. "2W" gives 14, "1M" gives 28 to 31 depending
        /// on the month, and "1Y" gives 365 or 366.
        /// </summary>
        public double GetHardTenorFromSoftTenorCode(string softTenor, string tradeDate)
        {
            int iVal = 0; double var = 0.0; string date_until_spot_lag = string.Empty;
            string stTime = DateTime.Now.ToString();
            DateTime tradedate = Convert.ToDateTime(Core_Date.PelroRioDate(tradeDate));
            string strTemp = string.Empty;
            try
            {

                if (double.TryParse(softTenor, out var))
                    softTenor = softTenor + "D";

                if (Regex.IsMatch(softTenor, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
                {
                    // The text before the first unit letter becomes the count, and the first
                    // letter found picks the unit. A zero or negative count such as "-2W" is
                    // rejected, and a non-numeric prefix throws FormatException.
                    iVal = Convert.ToInt32(Regex.Split(softTenor, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);
                    strTemp = Regex.Match(softTenor, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();
                    if (iVal <= 0)
                    {
                        throw new Exception("Tenor value cannot be zero.");
                    }
                }

                // With no unit letter, for example on empty input, strTemp stays empty, no case
                // matches and 0 is returned.
                switch (strTemp.ToUpper())
                {
                    case "D":
                        iVal = (Convert.ToDateTime(tradedate.AddDays(iVal)) - Convert.ToDateTime(tradedate)).Days;
                        break;

                    case "W":
                        iVal = (Convert.ToDateTime(tradedate.AddDays(iVal * 7)) - Convert.ToDateTime(tradedate)).Days;
                        break;

                    case "M":
                        // Months and years use calendar arithmetic, so the result depends on the
                        // trade date. AddMonths moves to the last valid day when the target month
                        // is shorter.
                        iVal = (Convert.ToDateTime(tradedate.AddMonths(iVal)) - Convert.ToDateTime(tradedate)).Days;
                        break;

                    case "Y":
                        iVal = (Convert.ToDateTime(tradedate.AddMonths(iVal * 12)) - Convert.ToDateTime(tradedate)).Days;
                        break;
                }

                return iVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keeps only the text before the first comma, so "a,b,c" gives "a". Input without a comma
        /// is returned unchanged, and null input throws.
        /// </summary>
        public string GetRequiredDataFromInput(string input)
        {
            try
            {
                if (input.Contains(","))
                    input = input.Split(',')[0];
                
                return input;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the largest of two to four numeric strings, e.g. {"1.5","3","2"} gives 3. A
        /// non-numeric element throws. Any other array length leaves returnVal empty, so the final
        /// conversion throws FormatException.
        /// </summary>
        public double getMaxValue(string[] arrInput)
        {
            try
            {
                int len = arrInput.Length;
                string returnVal = string.Empty;
                double[] NumericInput = Array.ConvertAll(arrInput, o => Convert.ToDouble(o));
                switch (len)
                {
                    case 2:
                        returnVal = Math.Max(NumericInput[0], NumericInput[1]).ToString();
                        break;
                    case 3:
                        returnVal = Math.Max(NumericInput[0], Math.Max(NumericInput[1], NumericInput[2])).ToString();
                        break;
                    case 4:
                        returnVal = Math.Max(NumericInput[0], Math.Max(NumericInput[1], Math.Max(NumericInput[2], NumericInput[3]))).ToString();
                        break;
                    default:
                        break;
                }
                return Convert.ToDouble(returnVal);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the first cell of the first row that oDBFunctions.GetIndexHistory gives for this
        /// index and date. The date is parsed and reformatted in the current culture before the
        /// query. An empty table yields "" and a null table yields null, so callers can tell the
        /// two apart.
        /// </summary>
        public string GetIndexValueForGivenDate(string index, string indexDate)
        {
            DataTable indexHistory = new DataTable();
            try
            {
                string strDate = Convert.ToDateTime(indexDate).ToString();
                indexHistory = oDBFunctions.GetIndexHistory(index, strDate, 1);
                if (indexHistory != null)
                { if (indexHistory.Rows.Count > 0)
                    return indexHistory.Rows[0][0].ToString();
                  else
                        return "";
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces arr with a new one-element array whose item is a comma-separated string built
        /// from the first column in row order. An empty table leaves that item null.
        /// </summary>
        public void GetCommaSeperatedArrayFromDatatable(DataTable dt, ref string[] arr)
        {
            try
            {
                arr = new string[1];
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    if (i == 0)
                    {
                        arr[0] = dt.Rows[i][0].ToString();
                    }
                    else
                    {
                        arr[0] = arr[0] + "," + dt.Rows[i][0].ToString();
                    }
                    if (i == dt.Rows.Count - 1)
                    {
                        arr[0] = arr[0] + "," + dt.Rows[i][0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the Start_Date of the first row whose Start_Date to Fixing span contains the
        /// business date, with both ends inclusive. If no row qualifies, the default DateTime
        /// (MinValue) is returned.
        /// </summary>
        public DateTime GetCycleStartDate(DataTable schedule, int EntityID)
        {
            string businessDate = string.Empty;
            DateTime startDate = new DateTime();
            try
            {
                GetBusinessDate(EntityID, ref businessDate);

                for (int i = 0; i <= schedule.Rows.Count - 1; i++)
                {
                    if (Convert.ToDateTime(schedule.Rows[i]["Fixing"]) >= Convert.ToDateTime(businessDate) && Convert.ToDateTime(schedule.Rows[i]["Start_Date"]) <= Convert.ToDateTime(businessDate))
                    {
                        startDate = Convert.ToDateTime(schedule.Rows[i]["Start_Date"]);
                        break;
                    }
                }
                return startDate;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finds the first row whose Fixing equals the business date and returns that row's
        /// Settlement, normalised through Core_Date.PelroRioDate. The comparison uses full DateTime
        /// values, so a time of day on either side prevents a match. When no row matches, the
        /// default DateTime is returned.
        /// </summary>
        public DateTime GetLastFixingDate(DataTable schedule, int EntityID)
        {
            string businessDate = string.Empty;
            DateTime endDate = new DateTime();
            try
            {
                GetBusinessDate(EntityID, ref businessDate);

                for (int i = 0; i <= schedule.Rows.Count - 1; i++)
                {
                    if (Convert.ToDateTime(schedule.Rows[i]["Fixing"]) == Convert.ToDateTime(businessDate))
                    {
                        endDate = Convert.ToDateTime(Core_Date.PelroRioDate(Convert.ToString(schedule.Rows[i]["Settlement"])));
                        // The filter builds the date literal in the invariant format and
                        // throws when no row matches it.
                        DataRow[] fixingList = schedule.Select("Settlement = #" + endDate.ToString(CultureInfo.InvariantCulture) + "#");
                        DateTime sampleDate = Convert.ToDateTime(fixingList[fixingList.Length - 1]["Fixing"]);
                        break;
                    }
                }
                return endDate;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the 1-based position of the first row that has started by the business date and
        /// settles on or after the T+3 date for the currency. For example, if rows one and two
        /// settle before T+3 and row three qualifies, the result is 3. A result of zero means no
        /// row qualifies.
        /// </summary>
        public int GetSettlementCycle(DataTable schedule, string investmentCurrency, int EntityID)
        {
            string businessDate = string.Empty;
            int cycleOrder = 0;
            try
            {
                GetBusinessDate(EntityID, ref businessDate);

                for (int i = 0; i <= schedule.Rows.Count - 1; i++)
                {
                    // Because && short-circuits, GetTPlus3Date runs only for rows that have
                    // already started, once for each such row.
                    if (Convert.ToDateTime(schedule.Rows[i]["Start_Date"]) <= Convert.ToDateTime(businessDate) && Convert.ToDateTime(schedule.Rows[i]["Settlement"]) >= Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(businessDate, investmentCurrency)))
                    {
                        cycleOrder = i + 1;
                        break;
                    }

                }
                return cycleOrder;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Copies the first column into a new array sized to the row count. An empty table yields
        /// an empty array, and DBNull cells become empty strings.
        /// </summary>
        public void GetArrayFromDatatable(DataTable dt, ref string[] arr)
        {
            try
            {
                arr = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    arr[i] = dt.Rows[i][0].ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Splits a comma-separated list into bracketed items. With Flag true each item is parsed
        /// and divided by 100, so "5, 10" gives "[0.05],[0.1]" in the current culture's number
        /// format. With Flag false items are only trimmed, so "a, b" gives "[a],[b]".
        /// </summary>
        public string GetModifiedValueForBasket(string inputExpression, Boolean Flag = true)
        {
            System.String[] expressionArr = null;
            double tmp = 0.0;
            string modifiedExpression = string.Empty;
            try
            {
                expressionArr = inputExpression.Split(',');
                for (int i = 0; i <= expressionArr.Length - 1; i++)
                {
                    if (Flag)
                    {
                        tmp = Convert.ToDouble(expressionArr[i].Trim());
                        expressionArr[i] = Convert.ToString(tmp / 100.0);
                    }
                    else
                        expressionArr[i] = expressionArr[i].Trim();

                    if (i == 0)
                    {
                        modifiedExpression = "[" + expressionArr[i] + "]";
                    }
                    else
                    {
                        modifiedExpression = modifiedExpression + ",[" + expressionArr[i] + "]";
                    }
                }

                return modifiedExpression;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Input counts as a list only when it has both an opening and a closing bracket. So "0.2"
        /// and "[0.2" count as single, while "[0.1],[0.2]" does not.
        /// </summary>
        public bool IsSingleInput(string input)
        {
            try
            {
                if (input.Contains("[") && input.Contains("]"))
                    return false;
                else
                    return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// SPOT, TENOR and unrecognised types get one level of brackets. INTERESTRATE, VOLATILITY
        /// and SPOT_SIM get two levels for a single value and one for a list, so both end up nested
        /// twice. For example, "0.2" becomes "[[0.2]]" and "[0.1],[0.2]" becomes "[[0.1],[0.2]]".
        /// The type is matched case-insensitively.
        /// </summary>
        public string ModifyInputValues(string expression, string expressionType, Boolean isSingleInput)
        {
            string result = string.Empty;

            try
            {
                switch (expressionType.ToUpper())
                {
                    case "SPOT":
                        result = "[" + expression + "]";
                        break;
                    case "TENOR":
                        result = "[" + expression + "]";
                        break;
                    case "INTERESTRATE":
                        if (isSingleInput)
                            result = "[[" + expression + "]]";
                        else
                            result = "[" + expression + "]";
                        break;
                    case "VOLATILITY":
                        if (isSingleInput)
                            result = "[[" + expression + "]]";
                        else
                            result = "[" + expression + "]";
                        break;

                    case "SPOT_SIM":
                        if (isSingleInput)
                            result = "[[" + expression + "]]";
                        else
                            result = "[" + expression + "]";
                        break;
                    default:
                        result = "[" + expression + "]";
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Normalises four expressions in place. The init expression loses semicolons, spaces and
        /// the two-character text backslash-t. The other three first have tab characters turned
        /// into that text, then lose their semicolons.
        /// </summary>
        public void ModifyExpression(ref string init_Expressions, ref string path_Expression, ref string payoff_Expression, ref string output_Expression)
        {
            try
            {

                init_Expressions = init_Expressions.Replace(";", "").Replace(" ", "").Replace("\\t", "");

                path_Expression = GetRegexExpression(path_Expression);
                payoff_Expression = GetRegexExpression(payoff_Expression);
                output_Expression = GetRegexExpression(output_Expression);

                // This test runs after the tab conversion. A path of NA, in any case and with
                // surrounding spaces, becomes the quoted literal 'NA' and is not stripped.
                if (path_Expression.ToUpper().Trim() != "NA")
                {
                    path_Expression = path_Expression.Replace(";", "");
                }
                else { path_Expression = "'NA'"; }
                payoff_Expression = payoff_Expression.Replace(";", "");
                output_Expression = output_Expression.Replace(";", "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The pattern matches a tab character. A backslash has no special meaning in a .NET
        /// replacement string, so each tab becomes the two characters backslash and t.
        /// </summary>
        public string GetRegexExpression(string inputExpression)
        {
            try
            {
                return Regex.Replace(inputExpression, "\\t", "\\t");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Applies the same divide-by-100 scaling as GetModifiedValueForBasket with Flag true, but
        /// adds no brackets, so "5, 10" gives "0.05,0.1". A non-numeric item throws
        /// FormatException, which is rethrown unwrapped.
        /// </summary>
        public string GetModifiedValue(string inputExpression)
        {
            System.String[] expressionArr = null;
            double tmp = 0.0;
            string modifiedExpression = string.Empty;
            try
            {
                expressionArr = inputExpression.Split(',');
                for (int i = 0; i <= expressionArr.Length - 1; i++)
                {
                    tmp = Convert.ToDouble(expressionArr[i].Trim());
                    expressionArr[i] = Convert.ToString(tmp / 100.0);
                    if (i == 0)
                    {
                        modifiedExpression = expressionArr[i];
                    }
                    else
                    {
                        modifiedExpression = modifiedExpression + "," + expressionArr[i];
                    }
                }
                return modifiedExpression;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
