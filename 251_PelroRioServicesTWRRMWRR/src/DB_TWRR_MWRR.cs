/*
 * Computes two return figures from snapshot rows read through stored procedures. The first is a
 * chain-linked product of per-row period returns, optionally annualized. The second is the yearly
 * discount rate at which the rows' dated cash flows have a net present value of zero. The batch
 * insert methods fetch a key list (customers; customer and facility; or either of those plus year
 * and month), compute both figures for each key and write them back through update procedures.
 * DB_GET_NewCallingConvention_TWRMWR instead picks a query from which of its four inputs are blank
 * and returns the figures in a one-row table. The rate search runs CalculateMWRR, Bisect and
 * GetNPV over one shared table and the fields strTempMWRR, FinalValue and Finalcnt, which every
 * caller resets first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using System.Data;
using System.IO;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.Util;
using System.Data.Odbc;

namespace PelroRio.Services.TWRR_MWRR
{
    /// <summary>
    /// Every method reads or replaces the shared fields below. Two calculations running at once on
    /// one instance would overwrite each other's logger, accessor, parameter list and rate-search
    /// state.
    /// </summary>
    class DB_TWRR_MWRR
    {
        #region -  Private data members  -
        /// <summary>
        /// Replaced by InitializeLog in each entry point and set to null in the finally block of
        /// every insert method. Any method that logs therefore needs InitializeLog to have run
        /// since the last insert method finished.
        /// </summary>
        private Logger oLogger;

        StringBuilder strSQL;
        /// <summary>
        /// Set at the start of each calculation and nulled in its finally block. The Get_* key-list
        /// methods declare a local of the same name instead and leave this field untouched.
        /// </summary>
        IFINIQDBAccess I_dbConn = null;
        /// <summary>
        /// Rebuilt for every stored-procedure call. Each branch adds parameters in the order its
        /// procedure call lists them, and a fresh list is created before any second call.
        /// </summary>
        List<IDbDataParameter> ParamList;
        string ErrorMsg1 = string.Empty;

        /// <summary>
        /// Finalcnt is 0 until the first Bisect call to finish stores its midpoint in FinalValue;
        /// it then becomes 1, which locks FinalValue for the rest of that search.
        /// </summary>
        int cnt, Finalcnt;
        /// <summary>
        /// strTempMWRR is the previous bisection midpoint, read by Bisect's convergence test.
        /// FinalValue is the rate CalculateMWRR hands back. Every MWRR caller sets both to 0 before
        /// starting a search, so one customer's state cannot leak into the next.
        /// </summary>
        double strTempMWRR, FinalValue;
        string LogPath;
        int MaximumSizeAllowedForLogFileInKiloBytes;
        bool ControlLogFileGrowth;

        /// <summary>
        /// One-row result table built by DB_GET_NewCallingConvention_TWRMWR. It is replaced with a
        /// new instance on every call, so a table returned earlier is not changed by later calls.
        /// </summary>
        DataTable dtFinal;
        /// <summary>
        /// One-row result table from Get_NewCallingConvention_TWRR, likewise replaced with a new
        /// instance on each call.
        /// </summary>
        DataTable dtTWRRFinal;
        #endregion

        /// <summary>
        /// Builds a fresh Logger from the LOG section of the INI file and applies its size limit.
        /// Each entry point that logs calls this first; the facility-level calculators do not, and
        /// rely on their caller having done so.
        /// </summary>
        private void InitializeLog(string UserID, string p_strCallingMode, string EntityName)
        {
            // Keeps only the directory part of the configured ServiceLogPath;
            // Path.GetDirectoryName drops any file name in that setting.
            LogPath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
            oLogger = new Logger(UserID, p_strCallingMode, EntityName, LogPath, false,
                                                    PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "E,W,I"),
                                                    PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "Default"));
            // Growth control is on only when the setting, after trimming and upper-casing, starts
            // with Y. "y", " Yes" and "YES" all enable it, while a missing value defaults to "N".
            ControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "N").Trim().ToUpper().StartsWith("Y");
            // A missing, blank or non-integer setting makes TryParse fail, and the limit falls
            // back to 1024 KB.
            if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", ""), out MaximumSizeAllowedForLogFileInKiloBytes))
                MaximumSizeAllowedForLogFileInKiloBytes = 1024;
            oLogger.SetLogSizeControlParams(ControlLogFileGrowth, MaximumSizeAllowedForLogFileInKiloBytes);
        }

        #region TWRR-MWRR  -  Tran Summary

        /// <summary>
        /// Returns the chain-linked return of one customer's rows as a percent string rounded to
        /// two places, annualized only when strAnnYN is exactly "Y". The string is empty when the
        /// procedure returns no rows or when any step throws, such as a zero denominator in a
        /// period return.
        /// </summary>
        internal string DB_GET_TWRR(string strCustID, string strAnnYN)
        {
            string Res = String.Empty;
            DataTable dt = null;

            string ValueMTM = string.Empty;
            string AcctMoney = string.Empty;
            string balrealgain = string.Empty;
            decimal PeriodRR;
            decimal finalvalue = 0;
            DateTime str1stBal_Date = DateTime.Now;
            DateTime str2ndBal_Date = DateTime.Now;
            try
            {
                // Creates a new logger on every call, replacing the one the calling insert method
                // set up.
                InitializeLog("", "TWRR-MWRR", "");

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                ParamList.Add(I_dbConn.GetINParameter("@customerid", strCustID, DbType.String));

                // DB_GET_MWRR calls the same procedure with the same parameter, so both figures
                // for a customer are computed from the same set of rows.
                dt = I_dbConn.GetDataTableFromStProc("USP_Get_TWRR", ParamList.ToArray());
                oLogger.LogInformationMessage("TWRR Customer Data Count: " + dt.Rows.Count.ToString());
                // With no rows both loops are skipped and Res stays empty;
                // insert_calculated_TWRRMWRR looks at that empty string when deciding whether to
                // skip a customer.
                if (dt.Rows.Count > 0)
                {

                    dt.DefaultView.Sort = "Date ASC";
                    dt.AcceptChanges();

                    // Added without a data type, so the column holds strings. Each factor is
                    // written as decimal text and parsed back with Convert.ToDecimal in the
                    // product loop.
                    dt.Columns.Add("Period_RR");
                    dt.AcceptChanges();

                    // Row 0's Invested amount is folded into Balance and zeroed, so the opening
                    // deposit is part of the starting money rather than a flow. Later rows keep
                    // their Invested amounts as flows.
                    dt.Rows[0]["Balance"] = Convert.ToDecimal(dt.Rows[0]["Balance"]) + Convert.ToDecimal(dt.Rows[0]["Invested"]);
                    dt.Rows[0]["Invested"] = "0";
                    dt.AcceptChanges();

                    // Each factor compares a row with the row before it by index, so the result
                    // depends on the order of dt.Rows.
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        ValueMTM = "";
                        balrealgain = "";

                        // On the last row only, records the first and last row dates, which bound
                        // the annualization period. Until then both still hold DateTime.Now.
                        if (i == dt.Rows.Count - 1)
                        {
                            str1stBal_Date = Convert.ToDateTime(dt.Rows[0]["Date"]);
                            str2ndBal_Date = Convert.ToDateTime(dt.Rows[i]["Date"]);
                        }

                        // A null Realised or EOD_MTM on the current row counts as 0. The previous
                        // row's EOD_MTM and the current Invested are converted directly, so a null
                        // in either throws into the catch and the method returns an empty string.
                        balrealgain = (dt.Rows[i]["Realised"] != DBNull.Value) ? dt.Rows[i]["Realised"].ToString() : "0";
                        ValueMTM = (dt.Rows[i]["EOD_MTM"] != DBNull.Value) ? dt.Rows[i]["EOD_MTM"].ToString() : "0";


                        // The first row has no predecessor, so its factor becomes exactly 1 and
                        // leaves the product unchanged.
                        if (i == 0)
                        {
                            PeriodRR = 0;
                        }
                        else
                        {
                            // Change in closing value, less money added and plus realised gains,
                            // divided by the previous close plus the money added. Example:
                            // previous EOD_MTM 1000, current 1100, Invested 50, Realised 0 gives
                            // (1100 - 1000 - 50 + 0) / (1000 + 50) = 0.047619. A zero denominator
                            // throws DivideByZeroException, which ends in the catch.
                            PeriodRR = (Convert.ToDecimal(ValueMTM) - Convert.ToDecimal(dt.Rows[i - 1]["EOD_MTM"]) - Convert.ToDecimal(dt.Rows[i]["Invested"]) + Convert.ToDecimal(balrealgain)) / (Convert.ToDecimal(dt.Rows[i - 1]["EOD_MTM"]) + Convert.ToDecimal(dt.Rows[i]["Invested"]));
                        }

                        // Turns the period return into a growth factor: 0.047619 becomes 1.047619
                        // and a 2% loss becomes 0.98.
                        PeriodRR = PeriodRR + 1;

                        dt.Rows[i]["Period_RR"] = PeriodRR.ToString();
                        dt.AcceptChanges();
                    }

                    oLogger.LogInformationMessage("TWRR - PeriodRR calculated.");

                    // Multiplies all factors together in decimal. Factors 1, 1.047619 and 1.02
                    // give 1.068571.
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        AcctMoney = (dt.Rows[i]["Period_RR"] != DBNull.Value) ? dt.Rows[i]["Period_RR"].ToString() : "0";

                        if (i == 0)
                        {
                            finalvalue = Convert.ToDecimal(AcctMoney);
                        }
                        else
                        {
                            finalvalue = Convert.ToDecimal(Convert.ToDecimal(finalvalue) * Convert.ToDecimal(AcctMoney));
                        }

                    }
                    oLogger.LogInformationMessage("TWRR - Final Sum Of PeriodRR: " + finalvalue.ToString());

                    // Converts the linked growth to a percent: a product of 1.068571 becomes
                    // 6.8571. A single row gives a product of 1 and therefore 0.
                    finalvalue = (finalvalue - 1) * 100;

                    oLogger.LogInformationMessage("TWRR - without annualized : " + finalvalue.ToString());

                    // Only the exact string "Y" annualizes. "y", "N" or anything else returns the
                    // period figure.
                    if (strAnnYN == "Y")
                    {
                        // Days from the first to the last row's date. With one row, or with every
                        // row on the same date, this is 0.
                        double days = (str2ndBal_Date - str1stBal_Date).TotalDays;
                        finalvalue = finalvalue / 100;
                        // Compounds the period growth over a 365-day year. Growth of 4.7619% over
                        // 182.5 days gives 1.047619 raised to 365 / 182.5 = 2, minus 1, which is
                        // 0.097506. With 0 days the exponent is infinite; growth above 1 then
                        // gives an infinite Pow, which Convert.ToDecimal rejects with
                        // OverflowException into the catch.
                        finalvalue = Convert.ToDecimal(Math.Pow(Convert.ToDouble(1 + finalvalue), 365 / days) - 1);
                        // Back to percent at two decimals, so 0.097506 becomes 9.75. Math.Round on
                        // decimal rounds a midpoint to the even digit.
                        finalvalue = Math.Round(finalvalue * 100, 2);

                        oLogger.LogInformationMessage("Final TWRR - annualized : " + finalvalue.ToString());
                        return finalvalue.ToString();
                    }
                    else
                    {
                        // The period figure is rounded to two decimals, so 4.7619 becomes 4.76.
                        finalvalue = Math.Round(finalvalue, 2);
                        oLogger.LogInformationMessage("Final TWRR - without annualized : " + finalvalue.ToString());
                        return finalvalue.ToString();
                    }
                }

                return Res;
            }
            catch (Exception ex)
            {
                // The failure is logged with the customer id, and the method falls through to
                // return the empty Res.
                oLogger.LogErrorMessage("TWRR - CustomerID : " + strCustID.ToString());
                oLogger.LogErrorMessage("TWRR - error occurred  : " + ex.ToString());
            }
            finally
            {
                // Clears the shared accessor and parameter list on every path; the next call
                // creates new ones.
                I_dbConn = null;
                ParamList = null;
            }
            return Res;
        }

        /// <summary>
        /// Searches, by bracketing and bisection, for the yearly rate at which the net present
        /// value of the customer's dated cash flows is zero, and returns it as a percent string
        /// rounded to two places. No rows or a thrown exception give an empty string. Three equal
        /// starting NPVs, as when every flow is zero, give "0".
        /// </summary>
        internal string DB_GET_MWRR(string strCustID)
        {
            double str1stBal_Record = 0;
            string Res = string.Empty;
            DataTable dt;
            string Cashout = string.Empty;
            string realgain = string.Empty;
            double PVCashflow, PVCashflow1, PVCashflow2, strNPV1, strNPV2, str2ndMWRR, str3rdMWRR, strNPV3;
            double str1stMWRR = 0;

            // The three starting rates are 0, 100% and just above -100%. The signs of their NPVs
            // decide where CalculateMWRR searches.
            str2ndMWRR = 1;
            // -1 + 0.00000001 keeps 1 + rate at a positive 1e-8. Math.Pow of a negative base with
            // a fractional exponent would give NaN.
            str3rdMWRR = -1 + 0.00000001;
            try
            {
                InitializeLog("", "TWRR-MWRR", "");

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                ParamList.Add(I_dbConn.GetINParameter("@customerid", strCustID, DbType.String));

                dt = I_dbConn.GetDataTableFromStProc("USP_Get_TWRR", ParamList.ToArray());

                oLogger.LogInformationMessage("MWRR Customer Data Count: " + dt.Rows.Count.ToString());

                if (dt.Rows.Count > 0)
                {
                    dt.DefaultView.Sort = "Date ASC";
                    dt.AcceptChanges();

                    // CashFlow holds each row's flow. PV_CashFlow holds that flow discounted at
                    // whichever rate was tried last. Both are untyped string columns, and every
                    // NPV pass rewrites PV_CashFlow for all rows before summing it.
                    dt.Columns.Add("CashFlow");
                    dt.Columns.Add("PV_CashFlow");
                    dt.AcceptChanges();

                    // The first row's Invested is folded into Balance here as in DB_GET_TWRR. The
                    // first row's cash flow below comes from EOD_MTM alone, so zeroing Invested
                    // does not change it.
                    dt.Rows[0]["Balance"] = Convert.ToDecimal(dt.Rows[0]["Balance"]) + Convert.ToDecimal(dt.Rows[0]["Invested"]);
                    dt.Rows[0]["Invested"] = "0";
                    dt.AcceptChanges();

                    //Calculate CashFlow.
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        // A null Invested or Realised counts as 0 for every row after the first.
                        Cashout = (dt.Rows[i]["Invested"] != DBNull.Value) ? dt.Rows[i]["Invested"].ToString() : "0";
                        realgain = (dt.Rows[i]["Realised"] != DBNull.Value) ? dt.Rows[i]["Realised"].ToString() : "0";
                        
                        if (i == 0)
                        {
                            
                            // The first row's closing value EOD_MTM becomes the opening flow, with
                            // a negative sign.
                            PVCashflow = (-1 * (Convert.ToDouble(dt.Rows[0]["EOD_MTM"])));
                        }
                        else
                        {
                            // Each later row's flow is its Realised amount minus its Invested
                            // amount.
                            PVCashflow = (-1 * (Convert.ToDouble(Cashout)) + Convert.ToDouble(realgain));
                        }
                        if (i == dt.Rows.Count - 1)
                        {
                            // The last row also adds its own closing EOD_MTM as a final positive
                            // flow. Example: rows with EOD_MTM 1000; Invested 200; and Realised 30
                            // with EOD_MTM 1300 give flows -1000, -200 and 1330. A single row is
                            // both first and last, so its flow is -EOD_MTM + EOD_MTM = 0.
                            PVCashflow = PVCashflow + Convert.ToDouble((dt.Rows[i]["EOD_MTM"] != DBNull.Value) ? dt.Rows[i]["EOD_MTM"] : "0");
                        }
                        dt.Rows[i]["CashFlow"] = PVCashflow.ToString();
                        dt.AcceptChanges();
                    }

                    //Calculate Avearage MWRR and Calculate PV.
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        // Discounts each flow by (1 + rate) raised to the years since the first
                        // row, with a year of 365 days. At rate 0 every factor is 1, so NPV1 is
                        // the plain sum of the flows.
                        DateTime datt1 = Convert.ToDateTime(dt.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt.Rows[i]["Date"]) - datt1).TotalDays;
                        double Den = Math.Pow(Convert.ToDouble(1 + str1stMWRR), days / 365d);
                        PVCashflow = (Convert.ToDouble(dt.Rows[i]["CashFlow"] != DBNull.Value ? dt.Rows[i]["CashFlow"] : "0")) / Convert.ToDouble(Den);


                        dt.Rows[i]["PV_CashFlow"] = PVCashflow.ToString();
                        dt.AcceptChanges();

                        str1stBal_Record = Convert.ToDouble(dt.Rows[0]["EOD_MTM"]);
                    }
                    // Parses each PV_CashFlow string back to double and sums them. Flows -1000 and
                    // +1100 a year apart give NPV1 = 100.
                    strNPV1 = dt.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR - NPV1: " + strNPV1.ToString());

                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        DateTime datt = Convert.ToDateTime(dt.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt.Rows[i]["Date"]) - datt).TotalDays;
                        // At 100% the same example discounts 1100 to 550, so NPV2 = -450.
                        double Den = Math.Pow(Convert.ToDouble(1 + str2ndMWRR), days / 365d);
                        PVCashflow1 = Convert.ToDouble(dt.Rows[i]["CashFlow"]) / Convert.ToDouble(Den);
                        dt.Rows[i]["PV_CashFlow"] = PVCashflow1.ToString();
                        dt.AcceptChanges();
                    }
                    
                    strNPV2 = dt.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR - NPV2: " + strNPV2.ToString());

                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        DateTime datt = Convert.ToDateTime(dt.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt.Rows[i]["Date"]) - datt).TotalDays;
                        // Near -100% a later row's factor is tiny. In the example 1100 is divided
                        // by 0.00000001, so NPV3 is about 1.1e11.
                        double Den = Math.Pow(Convert.ToDouble(1 + str3rdMWRR), days / 365d);
                        PVCashflow2 = Convert.ToDouble((dt.Rows[i]["CashFlow"])) / Convert.ToDouble(Den);
                        dt.Rows[i]["PV_CashFlow"] = PVCashflow2.ToString();
                        dt.AcceptChanges();
                    }

                    strNPV3 = dt.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR - strNPV3: " + strNPV3.ToString());

                    // Resets the search state shared with Bisect. Without this, a previous
                    // customer's last midpoint and locked FinalValue would carry into this search.
                    strTempMWRR = 0;
                    FinalValue = 0;
                    Finalcnt = 0;

                    // With NPVs 100, -450 and about 1.1e11 the search brackets between 0 and 1 and
                    // converges near 0.1.
                    double strFinalMWRR = CalculateMWRR(str1stMWRR, strNPV1, dt, str2ndMWRR, strNPV2, str3rdMWRR, strNPV3, str1stBal_Record);
                    oLogger.LogInformationMessage("MWRR - Calculate function complated.");

                    // Converts the rate to percent at two places, so a rate near 0.1 prints near
                    // "10". A rate of -1 from a failed downward search prints "-100".
                    Res = Convert.ToString(Math.Round(strFinalMWRR * 100, 2));

                    oLogger.LogInformationMessage("MWRR - Final MWRR Value: " + Res.ToString());
                }
                // No rows leaves Res empty, which is returned as is.
                return Res;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("MWRR - CustomerID  : " + strCustID.ToString());
                oLogger.LogErrorMessage("MWRR - error occurred  : " + ex.ToString());
            }
            finally
            {
                I_dbConn = null;
                ParamList = null;
            }
            return Res;
        }

        /// <summary>
        /// Function to calculate MWRR (Finds the balanced return of discount rate.)
        /// </summary>
        /// <returns>Discount rate value</returns>
        public double CalculateMWRR(double str1stMWRR, double strNPV1, DataTable dtDataSP, double str2ndMWRR, double strNPV2, double str3rdMWRR, double strNPV3, double str1stBal_Record)
        {
            // Picks a bracket from the three starting NPVs and hands it to Bisect. When the
            // starting points do not straddle zero, it first widens the search: it doubles the
            // rate upward, or scales it by 1.0001 toward -1. The value returned is FinalValue,
            // which Bisect fills, not the return value of the Bisect call.
            double FinalVal;

            double strFinalMWRR = 0;
            try
            {
                // Equal NPVs at all three rates, such as when every flow is zero, give no sign
                // change to search for, so the rate is reported as 0.
                if (strNPV1 == strNPV2 && strNPV1 == strNPV3)
                {
                    oLogger.LogInformationMessage("MWRR - error occurred in CalculateMWRR() function : Same data.");
                    return strFinalMWRR;
                }
                // A starting rate whose NPV is exactly zero is returned as the answer without
                // searching.
                if (strNPV1 == 0)
                {
                    return str1stMWRR;
                }
                if (strNPV2 == 0)
                {
                    return str2ndMWRR;
                }
                if (strNPV3 == 0)
                {
                    return str3rdMWRR;
                }

                // Positive NPV at rate 0: the search works on rates above 0.
                if (strNPV1 > 0)
                {
                   
                    // The NPV changes sign between 0 and 100%, so that interval goes straight to
                    // Bisect.
                    if (strNPV2 < 0)
                    {
                        strFinalMWRR = Bisect(str1stMWRR, str2ndMWRR, Convert.ToDouble(strNPV1), Convert.ToDouble(strNPV2), dtDataSP, str1stBal_Record);

                    }
                    else
                    {

                        // Otherwise the upper rate keeps moving until two successive trial rates
                        // have NPVs of opposite sign.
                        do
                        {
                            // strNPV1 now holds the NPV at the previous trial rate, so the loop
                            // condition compares consecutive trials rather than rate 0.
                            strNPV1 = strNPV2;
                            if ((2 * (str2ndMWRR)) < -1)
                            {
                                str2ndMWRR = 1.0001 * str2ndMWRR;
                                if (str2ndMWRR < -1)
                                {
                                    FinalValue = -1;
                                    return FinalValue;
                                }
                            }
                            else
                            {
                                // Doubling from 100% tries rates 2, 4, 8 and so on. If the NPV at
                                // 4 is the first to turn negative, the loop ends with the NPVs at
                                // 2 and 4 bracketing the root.
                                str2ndMWRR = 2 * str2ndMWRR;
                            }
                            FinalVal = GetNPV(str2ndMWRR, str1stBal_Record, dtDataSP);

                            // An exact zero NPV, or GetNPV's 0 for a failed discount factor,
                            // returns FinalValue. Bisect has not run yet, so this is still the
                            // caller's reset 0.
                            if (FinalVal == 0)
                            {
                                return FinalValue;
                            }
                            else
                            {
                                strNPV2 = FinalVal;
                            }

                        } while (!((Convert.ToDouble(strNPV1) * Convert.ToDouble(strNPV2)) < 0.0));

                        // On this doubling path the previous trial rate is exactly half the
                        // current one, so [rate / 2, rate] is the bracket the loop found.
                        var UpperBoundLoop = str2ndMWRR / 2;
                        strFinalMWRR = Bisect(UpperBoundLoop, str2ndMWRR, Convert.ToDouble(strNPV1), Convert.ToDouble(strNPV2), dtDataSP, str1stBal_Record);

                    }
                }
                else
                {
                    // The NPV at 0 is not positive here. A positive NPV just above -100% puts the
                    // sign change between that rate and 0.
                    if (strNPV3 > 0)
                    {
                        // Lower bound near -1 with NPV3, upper bound 0 with NPV1, matching
                        // Bisect's order of bounds and their NPVs.
                        strFinalMWRR = Bisect(str3rdMWRR, str1stMWRR, Convert.ToDouble(strNPV3), Convert.ToDouble(strNPV1), dtDataSP, str1stBal_Record);

                    }
                    else
                    {
                        // Both the 0% and the near -100% NPVs are non-positive, so the lower rate
                        // is pushed further down.
                        do
                        {
                            strNPV1 = strNPV3;
                            // Near -1, doubling would overshoot, so the rate is scaled by 1.0001
                            // instead. From -1 + 1e-8 the first step already gives about -1.0001,
                            // below -1, so the search ends at once. From -0.99 it takes about 101
                            // steps, each a full GetNPV pass, before crossing -1, unless a sign
                            // change comes first.
                            if ((2 * (str3rdMWRR)) < -1)
                            {
                                str3rdMWRR = 1.0001 * str3rdMWRR;
                                if (str3rdMWRR < -1)
                                {
                                    FinalValue = -1;
                                    // -1 is returned as the rate, which the callers print as
                                    // "-100".
                                    return FinalValue;
                                }
                            }
                            else
                            {
                                str3rdMWRR = 2 * str3rdMWRR;
                            }
                            var LowerBoundLoop = GetNPV(str3rdMWRR, str1stBal_Record, dtDataSP);
                            // As in the upward loop, a zero from GetNPV returns FinalValue, which
                            // is still the reset 0.
                            if (LowerBoundLoop == 0)
                            {
                                return FinalValue;
                            }
                            else
                            {
                                strNPV3 = LowerBoundLoop;
                            }

                        } while (!((Convert.ToDouble(strNPV1) * Convert.ToDouble(strNPV3)) < 0.0));

                        // Bisects between the last trial rate and half of it, with the last two
                        // NPVs as the end values.
                        var UpperBoundLoop = str3rdMWRR / 2;
                        strFinalMWRR = Bisect(str3rdMWRR, UpperBoundLoop, Convert.ToDouble(strNPV3), Convert.ToDouble(strNPV1), dtDataSP, str1stBal_Record);

                    }
                }
                // FinalValue was set by the first Bisect call to finish, which is the deepest
                // recursion, so it holds the converged midpoint.
                return FinalValue;
            }
            catch (Exception ex)
            {
                // An exception is logged, and FinalValue is returned with whatever it holds at
                // that moment.
                oLogger.LogErrorMessage("MWRR - error occurred in CalculateMWRR() function : " + ex.ToString());
            }
            return FinalValue;
        }

        /// <summary>
        ///  Function to apply Bisect Method
        /// </summary>
        /// <returns>Double Mail Value</returns>
        public double Bisect(double LowerBound, double UpperBound, double NPV1, double NPV2, DataTable dt1, double str1stBal_Record)
        {
            // Halves the bracket recursively. NPV1 and NPV2 are the NPVs at LowerBound and
            // UpperBound. The search stops when two successive midpoints, compared through the
            // shared strTempMWRR, differ by less than 0.0005, that is 0.05 percentage points of
            // yearly rate.
            double MidValue = 0;
            double MidNPV;
            // The tolerance applies to the rate itself, not to the size of the NPV.
            double deltaRateOfReturn = 0.0005;
            try
            {
                // For the bracket [0, 1] the first midpoint is 0.5.
                MidValue = (LowerBound + UpperBound) / 2;
                // GetNPV also rewrites PV_CashFlow in the shared table with present values at this
                // midpoint.
                MidNPV = GetNPV(MidValue, str1stBal_Record, dt1);
                
                // An NPV of exactly zero, or GetNPV's 0 on failure, skips both the convergence
                // test and the recursion and returns the midpoint.
                if (MidNPV != 0)
                {
                    //CHECK IF THE MINIMUM INTERNAL RATE OF RETURN IS ACHIEVED
                    if (Math.Abs(strTempMWRR - MidValue) < deltaRateOfReturn)
                    {
                        // strTempMWRR starts at 0, so a first midpoint within 0.0005 of 0 ends the
                        // search at once. From [0, 1] the successive gaps are 0.5, 0.25, 0.125 and
                        // so on, so about eleven calls run before a gap drops below 0.0005.
                        return MidValue;
                    }
                    else
                    {
                        strTempMWRR = MidValue;
                    }
                    // Keeps the half whose ends have opposite signs. Flows -1000 and +1100 a year
                    // apart give NPV -266.7 at 0.5, opposite to 100 at 0, so the next bracket is
                    // [0, 0.5]. It then moves to [0, 0.25] (NPV -120), to [0, 0.125] (NPV -22.2),
                    // then to [0.0625, 0.125] (NPV +35.3), closing in on 0.1.
                    if ((Convert.ToDouble(MidNPV) * NPV1) < 0)
                    {
                        // Each recursive call passes its own bracket and end NPVs. The rate found
                        // reaches CalculateMWRR through FinalValue, not through this call's return
                        // value.
                        Bisect(LowerBound, MidValue, Convert.ToDouble(NPV1), Convert.ToDouble(MidNPV),dt1, str1stBal_Record);
                    }
                    else
                    {
                        Bisect(MidValue, UpperBound, Convert.ToDouble(MidNPV), Convert.ToDouble(NPV2), dt1, str1stBal_Record);
                    }
                }
                
                // Returns this call's own midpoint. For the outermost call on [0, 1] that is 0.5,
                // whatever the deeper calls found.
                return MidValue;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("MWRR - error occurred in Bisect() function : " + ex.ToString());
            }
            finally
            {
                // Nested calls finish innermost first, so the first finally block to run belongs
                // to the call that converged. It stores that midpoint in FinalValue and sets
                // Finalcnt to 1, and each outer call's finally then leaves FinalValue alone. This
                // is why callers reset Finalcnt to 0 before each search.
                if (Finalcnt == 0)
                {
                    FinalValue = MidValue;
                    Finalcnt = Finalcnt + 1;
                }
            }
            return MidValue;
        }

        /// <summary>
        /// Function to calculate NPV
        /// </summary>
        /// <returns>NPV value</returns> 
        public double GetNPV(double MidVAL, double str1stBal_Record, DataTable dt1)
        {
            // Discounts each row's CashFlow at MidVAL over (days since the first row) / 365 years,
            // writes each present value into PV_CashFlow and returns their sum. It returns 0 when
            // the discount factor's text matches one of the checked non-number strings, or when
            // anything throws. Both callers treat a 0 result as an exact root.
            double strNPV = 0;

            try
            {
                double PVCashflow1Out;
                
                for (int i = 0; i <= dt1.Rows.Count - 1; i++)
                {
                    // The first row's date is the time origin, so its flow is always divided by 1.
                    DateTime datt = Convert.ToDateTime(dt1.Rows[0]["Date"]);

                    double days = (Convert.ToDateTime(dt1.Rows[i]["Date"]) - datt).TotalDays;
                    // For MidVAL 0.1, a row 365 days out has Den 1.1 and a row 182.5 days out has
                    // Den about 1.0488.
                    double Den = Math.Pow(Convert.ToDouble(1 + MidVAL), days / 365d);

                    if (Den.ToString() == "NaN" || Den.ToString() == "Infinite" || Den.ToString() == "-Infinite")
                    {
                        oLogger.LogErrorMessage("MWRR - error occurred in GetNPV() function - output not in number : " + Den.ToString());
                        return 0;
                    }

                    PVCashflow1Out = Convert.ToDouble(dt1.Rows[i]["CashFlow"]) / Convert.ToDouble(Den);

                    // A double stored into the untyped column is kept as text and parsed again by
                    // the sum below.
                    dt1.Rows[i]["PV_CashFlow"] = PVCashflow1Out;
                    dt1.AcceptChanges();
                }

                // Sums the PV_CashFlow values just written for every row. For flows -1000 and
                // +1100 a year apart at MidVAL 0.1 the result is 0.
                strNPV = dt1.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                return strNPV;
            }
            catch (Exception ex)
            {
                // An exception before the sum leaves strNPV at 0, which is what the method
                // returns.
                oLogger.LogErrorMessage("MWRR - error occurred in GetNPV() function : " + ex.ToString());
            }
            
            return strNPV;
        }
        #endregion


        #region Portfoliowise
        /// <summary>
        /// Returns the key list for the customer-wise batch from a parameterless procedure.
        /// insert_calculated_TWRRMWRR reads its customer_id column. Exceptions are rethrown to that
        /// caller, where they land in its catch.
        /// </summary>
        internal DataTable Get_GroupByCustomer()
        {
            strSQL = new StringBuilder();

            try
            {
                // A local accessor hides the field, so this call leaves the shared I_dbConn as it
                // was.
                IFINIQDBAccess I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                // Passes null for the parameters because this procedure is called with no inputs.
                DataTable dt = I_dbConn.GetDataTableFromStProc("USP_Get_TWRRMWRR_GroupByCustomer", null);

                int cnt = dt.Rows.Count;
                return dt;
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

        /// <summary>
        /// Same chain-linked calculation as DB_GET_TWRR over one customer's rows for one facility
        /// code. It does not call InitializeLog, so oLogger must already be set, as
        /// insert_calculated_TWRRMWRR_Facility does before calling it.
        /// </summary>
        internal string DB_GET_TWRR_Facility(string strCustID, string strPortfolio, string strAnnYN)
        {
            string Res = string.Empty;
            DataTable dt = null;

            string ValueMTM = string.Empty;
            string AcctMoney = string.Empty;
            string balrealgain = string.Empty;
            decimal PeriodRR;
            decimal finalvalue = 0;
            DateTime str1stBal_Date = DateTime.Now;
            DateTime str2ndBal_Date = DateTime.Now;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                ParamList.Add(I_dbConn.GetINParameter("@customerid", strCustID, DbType.String));
                ParamList.Add(I_dbConn.GetINParameter("@FacilityCode", strPortfolio, DbType.String));

                // Rows are filtered by both customer id and facility code; DB_GET_MWRR_Facility
                // reads the same procedure with the same keys.
                dt = I_dbConn.GetDataTableFromStProc("USP_Get_TWRRMWRR_Facility", ParamList.ToArray());
                oLogger.LogInformationMessage("TWRR by Facility - Customer Data Count: " + dt.Rows.Count.ToString());
                // No rows returns an empty string, which insert_calculated_TWRRMWRR_Facility still
                // writes as the TWRR value.
                if (dt.Rows.Count > 0)
                {

                    dt.DefaultView.Sort = "Date ASC";
                    dt.AcceptChanges();

                    dt.Columns.Add("Period_RR");
                    dt.AcceptChanges();

                    dt.Rows[0]["Balance"] = Convert.ToDecimal(dt.Rows[0]["Balance"]) + Convert.ToDecimal(dt.Rows[0]["Invested"]);
                    dt.Rows[0]["Invested"] = "0";
                    dt.AcceptChanges();

                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        ValueMTM = "";
                        balrealgain = "";

                        if (i == dt.Rows.Count - 1)
                        {
                            str1stBal_Date = Convert.ToDateTime(dt.Rows[0]["Date"]);
                            str2ndBal_Date = Convert.ToDateTime(dt.Rows[i]["Date"]);
                        }

                        balrealgain = (dt.Rows[i]["Realised"] != DBNull.Value) ? dt.Rows[i]["Realised"].ToString() : "0";
                        ValueMTM = (dt.Rows[i]["EOD_MTM"] != DBNull.Value) ? dt.Rows[i]["EOD_MTM"].ToString() : "0";


                        if (i == 0)
                        {
                            PeriodRR = 0;
                        }
                        else
                        {
                            // Same period return as in DB_GET_TWRR. Previous EOD_MTM 2000, current
                            // 1900, Invested 0 and Realised 50 give (1900 - 2000 - 0 + 50) / 2000
                            // = -0.025, a factor of 0.975.
                            PeriodRR = (Convert.ToDecimal(ValueMTM) - Convert.ToDecimal(dt.Rows[i - 1]["EOD_MTM"]) - Convert.ToDecimal(dt.Rows[i]["Invested"]) + Convert.ToDecimal(balrealgain)) / (Convert.ToDecimal(dt.Rows[i - 1]["EOD_MTM"]) + Convert.ToDecimal(dt.Rows[i]["Invested"]));
                        }

                        PeriodRR = PeriodRR + 1;

                        dt.Rows[i]["Period_RR"] = PeriodRR.ToString();
                        dt.AcceptChanges();
                    }

                    oLogger.LogInformationMessage("TWRR by Facility - PeriodRR calculated.");

                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        AcctMoney = (dt.Rows[i]["Period_RR"] != DBNull.Value) ? dt.Rows[i]["Period_RR"].ToString() : "0";

                        if (i == 0)
                        {
                            finalvalue = Convert.ToDecimal(AcctMoney);
                        }
                        else
                        {
                            finalvalue = Convert.ToDecimal(Convert.ToDecimal(finalvalue) * Convert.ToDecimal(AcctMoney));
                        }

                    }
                    oLogger.LogInformationMessage("TWRR by Facility - Final Sum Of PeriodRR: " + finalvalue.ToString());

                    finalvalue = (finalvalue - 1) * 100;

                    oLogger.LogInformationMessage("TWRR by Facility - without annualized : " + finalvalue.ToString());

                    // insert_calculated_TWRRMWRR_Facility passes "Y", so the stored batch figures
                    // are annualized.
                    if (strAnnYN == "Y")
                    {
                        double days = (str2ndBal_Date - str1stBal_Date).TotalDays;
                        finalvalue = finalvalue / 100;
                        // A 30-day span gives an exponent of 365 / 30 ≈ 12.17, so a 1% period gain
                        // becomes about 12.87% a year. Short spans therefore magnify the period
                        // figure.
                        finalvalue = Convert.ToDecimal(Math.Pow(Convert.ToDouble(1 + finalvalue), 365 / days) - 1);
                        finalvalue = Math.Round(finalvalue * 100, 2);

                        oLogger.LogInformationMessage("Final TWRR by Facility - annualized : " + finalvalue.ToString());
                        return finalvalue.ToString();
                    }
                    else
                    {
                        finalvalue = Math.Round(finalvalue, 2);
                        oLogger.LogInformationMessage("Final TWRR by Facility - without annualized : " + finalvalue.ToString());
                        return finalvalue.ToString();
                    }
                }

                return Res;
            }
            catch (Exception ex)
            {
                // Logs both keys, then the method returns the empty Res.
                oLogger.LogErrorMessage("TWRR by Facility  - customerID : " + strCustID.ToString() + " Portfolio : " + strPortfolio.ToString());
                oLogger.LogErrorMessage("TWRR by Facility  - error occurred  : " + ex.ToString());
            }
            finally
            {
                I_dbConn = null;
                ParamList = null;
            }
            return Res;
        }

        /// <summary>
        /// Same rate search as DB_GET_MWRR on one facility's rows, except that the lowest starting
        /// rate is -0.99 instead of -1 + 1e-8. Like the facility TWRR method, it relies on oLogger
        /// having been set by its caller.
        /// </summary>
        internal string DB_GET_MWRR_Facility(string strCustID, string strPortfolio)
        {
            double str1stBal_Record = 0;
            string Res = string.Empty;
            DataTable dt;
            string Cashout = string.Empty;
            string realgain = string.Empty;
            double PVCashflow, PVCashflow1, PVCashflow2, strNPV1, strNPV2, str2ndMWRR, str3rdMWRR, strNPV3;
            double str1stMWRR = 0;

            str2ndMWRR = 1;
            // At -0.99 the factor 1 + rate is 0.01, so a positive flow one year out is multiplied
            // by 100 in NPV3. A downward search from here scales the rate by 1.0001 about 101
            // times before it crosses -1 and gives up.
            str3rdMWRR = -0.99;
            try
            {

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                ParamList.Add(I_dbConn.GetINParameter("@customerid", strCustID, DbType.String));
                ParamList.Add(I_dbConn.GetINParameter("@FacilityCode", strPortfolio, DbType.String));

                // Same facility procedure and keys as DB_GET_TWRR_Facility, so both stored figures
                // come from the same rows.
                dt = I_dbConn.GetDataTableFromStProc("USP_Get_TWRRMWRR_Facility", ParamList.ToArray());

                oLogger.LogInformationMessage("MWRR by facility - Customer Data Count: " + dt.Rows.Count.ToString());

                if (dt.Rows.Count > 0)
                {
                    dt.DefaultView.Sort = "Date ASC";
                    dt.AcceptChanges();

                    // Untyped string columns rewritten by every NPV pass, as in DB_GET_MWRR.
                    dt.Columns.Add("CashFlow");
                    dt.Columns.Add("PV_CashFlow");
                    dt.AcceptChanges();

                    dt.Rows[0]["Balance"] = Convert.ToDecimal(dt.Rows[0]["Balance"]) + Convert.ToDecimal(dt.Rows[0]["Invested"]);
                    dt.Rows[0]["Invested"] = "0";
                    dt.AcceptChanges();

                    //Calculate CashFlow.
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        Cashout = (dt.Rows[i]["Invested"] != DBNull.Value) ? dt.Rows[i]["Invested"].ToString() : "0";
                        realgain = (dt.Rows[i]["Realised"] != DBNull.Value) ? dt.Rows[i]["Realised"].ToString() : "0";

                        if (i == 0)
                        {

                            PVCashflow = (-1 * (Convert.ToDouble(dt.Rows[0]["EOD_MTM"])));
                        }
                        else
                        {
                            PVCashflow = (-1 * (Convert.ToDouble(Cashout)) + Convert.ToDouble(realgain));
                        }
                        if (i == dt.Rows.Count - 1)
                        {
                            // The last row adds its closing value. A single row again nets to a
                            // flow of 0, so all three NPVs are equal and the result is "0".
                            PVCashflow = PVCashflow + Convert.ToDouble((dt.Rows[i]["EOD_MTM"] != DBNull.Value) ? dt.Rows[i]["EOD_MTM"] : "0");
                        }
                        dt.Rows[i]["CashFlow"] = PVCashflow.ToString();
                        dt.AcceptChanges();
                    }

                    //Calculate Avearage MWRR and Calculate PV.
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        DateTime datt1 = Convert.ToDateTime(dt.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt.Rows[i]["Date"]) - datt1).TotalDays;
                        double Den = Math.Pow(Convert.ToDouble(1 + str1stMWRR), days / 365d);
                        PVCashflow = (Convert.ToDouble(dt.Rows[i]["CashFlow"] != DBNull.Value ? dt.Rows[i]["CashFlow"] : "0")) / Convert.ToDouble(Den);

                        dt.Rows[i]["PV_CashFlow"] = PVCashflow.ToString();
                        dt.AcceptChanges();

                        str1stBal_Record = Convert.ToDouble(dt.Rows[0]["EOD_MTM"]);
                    }

                    strNPV1 = dt.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR by facility- NPV1: " + strNPV1.ToString());

                    // Apply second mwrr value to calculate PV of 2nd value of CFO
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        DateTime datt = Convert.ToDateTime(dt.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt.Rows[i]["Date"]) - datt).TotalDays;
                        double Den = Math.Pow(Convert.ToDouble(1 + str2ndMWRR), days / 365d);
                        // Same second starting rate of 100% as the customer-wise search.
                        PVCashflow1 = Convert.ToDouble(dt.Rows[i]["CashFlow"]) / Convert.ToDouble(Den);
                        dt.Rows[i]["PV_CashFlow"] = PVCashflow1.ToString();
                        dt.AcceptChanges();
                    }

                    strNPV2 = dt.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR by facility- NPV2: " + strNPV2.ToString());

                    // Apply 3rd mwrr value to calculate PV of 3rd value of CFO
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        DateTime datt = Convert.ToDateTime(dt.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt.Rows[i]["Date"]) - datt).TotalDays;
                        // Discounting at -0.99 can make NPV3 very large, since each year of
                        // distance multiplies a flow by up to 100.
                        double Den = Math.Pow(Convert.ToDouble(1 + str3rdMWRR), days / 365d);
                        PVCashflow2 = Convert.ToDouble((dt.Rows[i]["CashFlow"])) / Convert.ToDouble(Den);
                        dt.Rows[i]["PV_CashFlow"] = PVCashflow2.ToString();
                        dt.AcceptChanges();
                    }

                    strNPV3 = dt.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR by facility - NPV3: " + strNPV3.ToString());

                    // Resets the shared Bisect state before this key's search, as every MWRR
                    // caller does.
                    strTempMWRR = 0;
                    FinalValue = 0;
                    Finalcnt = 0;

                    // The same table is passed on; GetNPV keeps rewriting its PV_CashFlow column
                    // during the search.
                    double strFinalMWRR = CalculateMWRR(str1stMWRR, strNPV1, dt, str2ndMWRR, strNPV2, str3rdMWRR, strNPV3, str1stBal_Record);

                    oLogger.LogInformationMessage("MWRR by facility - Calculate function complated.");

                    // Rate to percent at two places.
                    Res = Convert.ToString(Math.Round(strFinalMWRR * 100, 2));


                    oLogger.LogInformationMessage("MWRR by facility - Final MWRR Value: " + Res.ToString());
                }
                // An empty Res here means the facility had no rows.
                return Res;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("MWRR by Facility  - customerID : " + strCustID.ToString() + " Portfolio : " + strPortfolio.ToString());
                oLogger.LogErrorMessage("MWRR by facility - error occurred  : " + ex.ToString());
            }
            finally
            {
                I_dbConn = null;
                ParamList = null;
            }

            return Res;

        }

        /// <summary>
        /// Returns the key list for the facility-wise batch. insert_calculated_TWRRMWRR_Facility
        /// reads its customer_id and Facility_Code columns. Exceptions are rethrown to that caller.
        /// </summary>
        internal DataTable Get_Customer_Portfolio()
        {
            strSQL = new StringBuilder();

            try
            {
                // A local accessor again leaves the shared field untouched.
                IFINIQDBAccess I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                DataTable dt = I_dbConn.GetDataTableFromStProc("USP_Get_TWRRMWRR_CustomerPorfolio", null);

                int cnt = dt.Rows.Count;
                return dt;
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
        #endregion
        
        #region Insert calculated value in Table TWRR_MWRR, "_Fis"
        /// <summary>
        /// For each customer and facility key, computes the annualized chain-linked return and the
        /// zero-NPV rate, then writes both as strings through an update procedure. Unlike the
        /// customer-wise batch it writes every key, including empty results. Returns false when the
        /// key list is empty, otherwise a status based on the last update.
        /// </summary>
        internal bool insert_calculated_TWRRMWRR_Facility()
        {
            string Res = string.Empty;
            string Res_MWRR = string.Empty;
            DataTable dt;
            bool status = false;

            try
            {

                // Sets oLogger before the facility calculators run, since they log without
                // initializing it themselves.
                InitializeLog("", "TWRR-MWRR", "");

                // Get_Customer_Portfolio rethrows, so a failed key query ends up in this method's
                // catch.
                dt = Get_Customer_Portfolio();

                oLogger.LogInformationMessage("TWRR-MWRR Insert By facility - Get_Customer_Portfolio() function end." + dt.Rows.Count.ToString());

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        Res = "";
                        Res_MWRR = "";

                        // TWRR runs first and MWRR second. Each fetches its own copy of the rows,
                        // so the columns one adds are not seen by the other.
                        Res = DB_GET_TWRR_Facility(dt.Rows[i]["customer_id"].ToString(), dt.Rows[i]["Facility_Code"].ToString(), "Y");
                        Res_MWRR = DB_GET_MWRR_Facility(dt.Rows[i]["customer_id"].ToString(), dt.Rows[i]["Facility_Code"].ToString());
                     

                        // A new accessor per key, because both calculators cleared the shared one
                        // in their finally blocks.
                        I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        ParamList = new List<IDbDataParameter>();

                        ParamList.Add(I_dbConn.GetINParameter("@TWRRValue", Res, DbType.String));
                        ParamList.Add(I_dbConn.GetINParameter("@MWRRValue", Res_MWRR, DbType.String));
                        ParamList.Add(I_dbConn.GetINParameter("@customerid", dt.Rows[i]["customer_id"].ToString(), DbType.String));
                        ParamList.Add(I_dbConn.GetINParameter("@FacilityCode", dt.Rows[i]["Facility_Code"].ToString(), DbType.String));

                        // Both values go in as text such as "9.75" and "10", or "" when a
                        // calculation returned nothing.
                        if (I_dbConn.ExecuteStoredProc("USP_Update_TWRRMWRR_Facility", ParamList.ToArray()))
                        {

                            oLogger.LogInformationMessage("TWRR-MWRR Insert By facility - CustomerID: " + dt.Rows[i]["customer_id"].ToString() + " FacilityCode: " + dt.Rows[i]["Facility_Code"].ToString());
                            // status is overwritten on every key, so the final result reflects
                            // only the last key's update.
                            status = true;
                        }
                        else
                        {
                            status = false;
                        }
                    }
                }
                else
                    return false;

                if (status)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                oLogger.LogInformationMessage("TWRR-MWRR Insert By facility - error occurred : " + ex.ToString());
            }
            finally
            {
                // Nulls the logger. Any further logging on this instance needs InitializeLog to
                // run again.
                oLogger = null;
                I_dbConn = null;
                ParamList = null;
            }
            return true;
        }

        #endregion

        #region Customerwise

        /// <summary>
        ///  Insert calculated value in Table TWRR_MWRR.
        /// </summary>
        /// <returns>True or False</returns> 
        internal bool insert_calculated_TWRRMWRR()
        {
            // Customer-wise batch: one TWRR and one MWRR per customer from Get_GroupByCustomer,
            // written through USP_Update_TWRRMWRR. Unlike the facility batch, it skips a customer
            // whose pair of results matches the failure test below. Returns false when no keys
            // come back, otherwise the status of the last update actually performed.
            string Res = string.Empty;
            string Res_MWRR = string.Empty;
            DataTable dt;
            bool status = false;

            try
            {

                InitializeLog("", "TWRR-MWRR", "");

                // Get_GroupByCustomer rethrows, so a failed key query lands in the catch below.
                dt = Get_GroupByCustomer();

                oLogger.LogInformationMessage("TWRR-MWRR Insert By Customer - Get_GroupByCustomer() function end." + dt.Rows.Count.ToString());

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        Res = "";
                        Res_MWRR = "";

                        // Both calculators call InitializeLog themselves and replace this method's
                        // logger. The logging below uses whichever logger is current.
                        Res = DB_GET_TWRR(dt.Rows[i]["customer_id"].ToString(), "Y");
                        Res_MWRR = DB_GET_MWRR(dt.Rows[i]["customer_id"].ToString());

                        // Skips the update only when TWRR is empty and MWRR is exactly "0". Every
                        // other pair is written, including two empty strings for a customer with
                        // no rows.
                        if (Res == "" && Res_MWRR == "0")
                        {
                            oLogger.LogInformationMessage("TWRR-MWRR Insert By Customer : Error in calculate TWRR-MWRR for customer : " + dt.Rows[i]["customer_id"].ToString());
                        }
                        else
                        {
                            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            ParamList = new List<IDbDataParameter>();

                            ParamList.Add(I_dbConn.GetINParameter("@TWRRValue", Res, DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@MWRRValue", Res_MWRR, DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@customerid", dt.Rows[i]["customer_id"].ToString(), DbType.String));

                            // Writes the two percent strings keyed by customer id.
                            if (I_dbConn.ExecuteStoredProc("USP_Update_TWRRMWRR", ParamList.ToArray()))
                            {
                                oLogger.LogInformationMessage("TWRR-MWRR Insert By Customer - CustomerID: " + dt.Rows[i]["customer_id"].ToString());
                                status = true;
                            }
                            else
                            {
                                // A failed update sets status to false, but a later successful
                                // update sets it back to true.
                                status = false;
                            }
                        }
                    }
                }
                else
                    return false;

                if (status)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                oLogger.LogInformationMessage("TWRR-MWRR Insert By Customer - error occurred : " + ex.ToString());
            }
            finally
            {
                // Nulls the logger and shared accessor. The calculators recreate the logger on
                // their next call; this method recreates it on entry.
                oLogger = null;
                I_dbConn = null;
                ParamList = null;
            }
            return true;
        }
        #endregion

        #region Insert calculated value in Table TWRR_MWRR, "_Fis" (overload for the monthly changes)
        /// <summary>
        /// Monthly facility batch: keys carry customer, facility, year and month. Each key's pair
        /// of results is written through USP_Update_TWRRMWRR_Facility_Monthly with year and month
        /// as string parameters. Every key is written, including empty results.
        /// </summary>
        internal bool insert_calculated_TWRRMWRR_FacilityMonthly()
        {
            string Res = string.Empty;
            string Res_MWRR = string.Empty;
            DataTable dt;
            bool status = false;

            try
            {

                InitializeLog("", "TWRR-MWRR", "");

                // Get_Customer_PortfolioMonthly supplies customer_id, Facility_Code, Date_Year and
                // Date_Month for each key.
                dt = Get_Customer_PortfolioMonthly();

                oLogger.LogInformationMessage("TWRR-MWRR Insert By facility - Get_Customer_PortfolioMonthly() function end." + dt.Rows.Count.ToString());

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        Res = "";
                        Res_MWRR = "";

                        // Year and month pass through as the text read from the key row. These
                        // monthly facility calculators also log through the logger set above.
                        Res = DB_GET_TWRR_Facility_Monthly(dt.Rows[i]["customer_id"].ToString(), dt.Rows[i]["Facility_Code"].ToString(), dt.Rows[i]["Date_Year"].ToString(), dt.Rows[i]["Date_Month"].ToString(), "Y");
                        Res_MWRR = DB_GET_MWRR_Facility_Monthly(dt.Rows[i]["customer_id"].ToString(), dt.Rows[i]["Facility_Code"].ToString(), dt.Rows[i]["Date_Year"].ToString(), dt.Rows[i]["Date_Month"].ToString());


                        // A new accessor per key, because the calculators cleared the shared one.
                        I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        ParamList = new List<IDbDataParameter>();

                        ParamList.Add(I_dbConn.GetINParameter("@TWRRValue", Res, DbType.String));
                        ParamList.Add(I_dbConn.GetINParameter("@MWRRValue", Res_MWRR, DbType.String));
                        ParamList.Add(I_dbConn.GetINParameter("@customerid", dt.Rows[i]["customer_id"].ToString(), DbType.String));
                        ParamList.Add(I_dbConn.GetINParameter("@FacilityCode", dt.Rows[i]["Facility_Code"].ToString(), DbType.String));
                        ParamList.Add(I_dbConn.GetINParameter("@Date_Year", dt.Rows[i]["Date_Year"].ToString(), DbType.String));
                        ParamList.Add(I_dbConn.GetINParameter("@Date_Month", dt.Rows[i]["Date_Month"].ToString(), DbType.String));

                        // The update receives the same four keys the calculation used, so each
                        // result lands on its own month row.
                        if (I_dbConn.ExecuteStoredProc("USP_Update_TWRRMWRR_Facility_Monthly", ParamList.ToArray()))
                        {

                            oLogger.LogInformationMessage("TWRR-MWRR Insert By facility - CustomerID: " + dt.Rows[i]["customer_id"].ToString() + " FacilityCode: " + dt.Rows[i]["Facility_Code"].ToString());
                            // As in the other batches, only the last update's outcome decides the
                            // result.
                            status = true;
                        }
                        else
                        {
                            status = false;
                        }
                    }
                }
                else
                    return false;

                if (status)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                oLogger.LogInformationMessage("TWRR-MWRR Insert By facility - error occurred : " + ex.ToString());
            }
            finally
            {
                oLogger = null;
                I_dbConn = null;
                ParamList = null;
            }
            return true;
        }

        #endregion

        #region Customerwise (overload for the monthly changes)
        /// <summary>
        /// Monthly customer batch: keys carry customer, year and month. It uses the same skip rule
        /// as the customer-wise batch and writes through USP_Update_TWRRMWRR_Monthly.
        /// </summary>
        internal bool insert_calculated_TWRRMWRRMonthly()
        {
            string Res = string.Empty;
            string Res_MWRR = string.Empty;
            DataTable dt;
            bool status = false;

            try
            {

                InitializeLog("", "TWRR-MWRR", "");

                // Key query rethrows into this method's catch on failure.
                dt = Get_GroupByCustomerMonthly();

                oLogger.LogInformationMessage("TWRR-MWRR Insert By Customer - Get_GroupByCustomerMonthly() function end." + dt.Rows.Count.ToString());

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        Res = "";
                        Res_MWRR = "";

                        // Both monthly customer calculators initialize logging themselves,
                        // replacing this method's logger.
                        Res = DB_GET_TWRR_Month(dt.Rows[i]["customer_id"].ToString(), dt.Rows[i]["Date_Year"].ToString(), dt.Rows[i]["Date_Month"].ToString(), "Y");
                        Res_MWRR = DB_GET_MWRR_Month(dt.Rows[i]["customer_id"].ToString(), dt.Rows[i]["Date_Year"].ToString(), dt.Rows[i]["Date_Month"].ToString());

                        // Same test as the customer-wise batch: only an empty TWRR paired with an
                        // MWRR of "0" is skipped.
                        if (Res == "" && Res_MWRR == "0")
                        {
                            oLogger.LogInformationMessage("TWRR-MWRR Insert By Customer : Error in calculate TWRR-MWRR for customer : " + dt.Rows[i]["customer_id"].ToString());
                        }
                        else
                        {
                            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            ParamList = new List<IDbDataParameter>();

                            ParamList.Add(I_dbConn.GetINParameter("@TWRRValue", Res, DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@MWRRValue", Res_MWRR, DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@customerid", dt.Rows[i]["customer_id"].ToString(), DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@Date_Year", dt.Rows[i]["Date_Year"].ToString(), DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@Date_Month", dt.Rows[i]["Date_Month"].ToString(), DbType.String));

                            // Update keyed by customer, year and month.
                            if (I_dbConn.ExecuteStoredProc("USP_Update_TWRRMWRR_Monthly", ParamList.ToArray()))
                            {
                                oLogger.LogInformationMessage("TWRR-MWRR Insert By Customer - CustomerID: " + dt.Rows[i]["customer_id"].ToString());
                                status = true;
                            }
                            else
                            {
                                status = false;
                            }
                        }
                    }
                }
                else
                    return false;

                if (status)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                oLogger.LogInformationMessage("TWRR-MWRR Insert By Customer - error occurred : " + ex.ToString());
            }
            finally
            {
                // Logger and accessor are cleared whatever the outcome.
                oLogger = null;
                I_dbConn = null;
                ParamList = null;
            }
            return true;
        }
        #endregion

        #region TWRR-MWRR  -  Tran Summary (overload for the monthly changes)

        /// <summary>
        /// Same chain-linked calculation as DB_GET_TWRR, limited by the procedure to one year and
        /// month. When annualized, the span is the days between the month's first and last rows, so
        /// a short span gives a large exponent.
        /// </summary>
        internal string DB_GET_TWRR_Month(string strCustID, string strYear, string strMonth, string strAnnYN)
        {
            string Res = String.Empty;
            DataTable dt = null;

            string ValueMTM = string.Empty;
            string AcctMoney = string.Empty;
            string balrealgain = string.Empty;
            decimal PeriodRR;
            decimal finalvalue = 0;
            DateTime str1stBal_Date = DateTime.Now;
            DateTime str2ndBal_Date = DateTime.Now;
            try
            {
                // Starts a new logger for each call, like DB_GET_TWRR.
                InitializeLog("", "TWRR-MWRR", "");

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                ParamList.Add(I_dbConn.GetINParameter("@customerid", strCustID, DbType.String));
                ParamList.Add(I_dbConn.GetINParameter("@Year", strYear, DbType.String));
                ParamList.Add(I_dbConn.GetINParameter("@Month", strMonth, DbType.String));

                // The monthly procedure takes year and month as strings.
                dt = I_dbConn.GetDataTableFromStProc("USP_Get_TWRR_Monthly", ParamList.ToArray());
                oLogger.LogInformationMessage("TWRR Customer Data Count: " + dt.Rows.Count.ToString());
                if (dt.Rows.Count > 0)
                {

                    dt.DefaultView.Sort = "Date ASC";
                    dt.AcceptChanges();

                    dt.Columns.Add("Period_RR");
                    dt.AcceptChanges();

                    // As in the overall calculation, row 0's Invested is folded into Balance and
                    // zeroed; later rows keep theirs as flows.
                    dt.Rows[0]["Balance"] = Convert.ToDecimal(dt.Rows[0]["Balance"]) + Convert.ToDecimal(dt.Rows[0]["Invested"]);
                    dt.Rows[0]["Invested"] = "0";
                    dt.AcceptChanges();

                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        ValueMTM = "";
                        balrealgain = "";

                        // Captures the first and last row dates of the month for annualization.
                        if (i == dt.Rows.Count - 1)
                        {
                            str1stBal_Date = Convert.ToDateTime(dt.Rows[0]["Date"]);
                            str2ndBal_Date = Convert.ToDateTime(dt.Rows[i]["Date"]);
                        }

                        balrealgain = (dt.Rows[i]["Realised"] != DBNull.Value) ? dt.Rows[i]["Realised"].ToString() : "0";
                        ValueMTM = (dt.Rows[i]["EOD_MTM"] != DBNull.Value) ? dt.Rows[i]["EOD_MTM"].ToString() : "0";


                        if (i == 0)
                        {
                            PeriodRR = 0;
                        }
                        else
                        {
                            // Same period return as the other TWRR calculations, applied only to
                            // the rows of this month.
                            PeriodRR = (Convert.ToDecimal(ValueMTM) - Convert.ToDecimal(dt.Rows[i - 1]["EOD_MTM"]) - Convert.ToDecimal(dt.Rows[i]["Invested"]) + Convert.ToDecimal(balrealgain)) / (Convert.ToDecimal(dt.Rows[i - 1]["EOD_MTM"]) + Convert.ToDecimal(dt.Rows[i]["Invested"]));
                        }

                        PeriodRR = PeriodRR + 1;

                        dt.Rows[i]["Period_RR"] = PeriodRR.ToString();
                        dt.AcceptChanges();
                    }

                    oLogger.LogInformationMessage("TWRR - PeriodRR calculated.");

                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        AcctMoney = (dt.Rows[i]["Period_RR"] != DBNull.Value) ? dt.Rows[i]["Period_RR"].ToString() : "0";

                        if (i == 0)
                        {
                            finalvalue = Convert.ToDecimal(AcctMoney);
                        }
                        else
                        {
                            finalvalue = Convert.ToDecimal(Convert.ToDecimal(finalvalue) * Convert.ToDecimal(AcctMoney));
                        }

                    }
                    oLogger.LogInformationMessage("TWRR - Final Sum Of PeriodRR: " + finalvalue.ToString());

                    finalvalue = (finalvalue - 1) * 100;

                    oLogger.LogInformationMessage("TWRR - without annualized : " + finalvalue.ToString());

                    if (strAnnYN == "Y")
                    {
                        double days = (str2ndBal_Date - str1stBal_Date).TotalDays;
                        finalvalue = finalvalue / 100;
                        // A 29-day span gives an exponent of 365 / 29 ≈ 12.59. One row, or one
                        // date, gives 0 days and an infinite exponent.
                        finalvalue = Convert.ToDecimal(Math.Pow(Convert.ToDouble(1 + finalvalue), 365 / days) - 1);
                        finalvalue = Math.Round(finalvalue * 100, 2);

                        oLogger.LogInformationMessage("Final TWRR - annualized : " + finalvalue.ToString());
                        return finalvalue.ToString();
                    }
                    else
                    {
                        finalvalue = Math.Round(finalvalue, 2);
                        oLogger.LogInformationMessage("Final TWRR - without annualized : " + finalvalue.ToString());
                        return finalvalue.ToString();
                    }
                }

                return Res;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("TWRR - CustomerID : " + strCustID.ToString());
                oLogger.LogErrorMessage("TWRR - error occurred  : " + ex.ToString());
            }
            finally
            {
                I_dbConn = null;
                ParamList = null;
            }
            return Res;
        }

        /// <summary>
        /// Monthly rate search for one customer. Discount times are still days since the first row
        /// divided by 365, so the result is a yearly rate even when the rows cover only a month.
        /// The lowest starting rate is -0.99.
        /// </summary>
        internal string DB_GET_MWRR_Month(string strCustID, string strYear, string strMonth)
        {
            double str1stBal_Record = 0;
            string Res = string.Empty;
            DataTable dt;
            string Cashout = string.Empty;
            string realgain = string.Empty;
            double PVCashflow, PVCashflow1, PVCashflow2, strNPV1, strNPV2, str2ndMWRR, str3rdMWRR, strNPV3;
            double str1stMWRR = 0;

            str2ndMWRR = 1;
            // -0.99 rather than the -1 + 1e-8 used by DB_GET_MWRR. A downward search therefore
            // steps about 101 times instead of stopping after one step.
            str3rdMWRR = -0.99;
            try
            {
                InitializeLog("", "TWRR-MWRR", "");

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                ParamList.Add(I_dbConn.GetINParameter("@customerid", strCustID, DbType.String));
                ParamList.Add(I_dbConn.GetINParameter("@Year", strYear, DbType.String));
                ParamList.Add(I_dbConn.GetINParameter("@Month", strMonth, DbType.String));

                // Same monthly procedure as DB_GET_TWRR_Month, so both figures use the same rows.
                dt = I_dbConn.GetDataTableFromStProc("USP_Get_TWRR_Monthly", ParamList.ToArray());

                oLogger.LogInformationMessage("MWRR Customer Data Count: " + dt.Rows.Count.ToString());

                if (dt.Rows.Count > 0)
                {
                    dt.DefaultView.Sort = "Date ASC";
                    dt.AcceptChanges();

                    dt.Columns.Add("CashFlow");
                    dt.Columns.Add("PV_CashFlow");
                    dt.AcceptChanges();

                    dt.Rows[0]["Balance"] = Convert.ToDecimal(dt.Rows[0]["Balance"]) + Convert.ToDecimal(dt.Rows[0]["Invested"]);
                    dt.Rows[0]["Invested"] = "0";
                    dt.AcceptChanges();

                    //Calculate CashFlow.
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        Cashout = (dt.Rows[i]["Invested"] != DBNull.Value) ? dt.Rows[i]["Invested"].ToString() : "0";
                        realgain = (dt.Rows[i]["Realised"] != DBNull.Value) ? dt.Rows[i]["Realised"].ToString() : "0";

                        if (i == 0)
                        {

                            PVCashflow = (-1 * (Convert.ToDouble(dt.Rows[0]["EOD_MTM"])));
                        }
                        else
                        {
                            PVCashflow = (-1 * (Convert.ToDouble(Cashout)) + Convert.ToDouble(realgain));
                        }
                        if (i == dt.Rows.Count - 1)
                        {
                            // The last row adds its closing value. With a single row the flows net
                            // to 0 and the result is "0".
                            PVCashflow = PVCashflow + Convert.ToDouble((dt.Rows[i]["EOD_MTM"] != DBNull.Value) ? dt.Rows[i]["EOD_MTM"] : "0");
                        }
                        dt.Rows[i]["CashFlow"] = PVCashflow.ToString();
                        dt.AcceptChanges();
                    }

                    //Calculate Avearage MWRR and Calculate PV.
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        DateTime datt1 = Convert.ToDateTime(dt.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt.Rows[i]["Date"]) - datt1).TotalDays;
                        double Den = Math.Pow(Convert.ToDouble(1 + str1stMWRR), days / 365d);
                        PVCashflow = (Convert.ToDouble(dt.Rows[i]["CashFlow"] != DBNull.Value ? dt.Rows[i]["CashFlow"] : "0")) / Convert.ToDouble(Den);


                        dt.Rows[i]["PV_CashFlow"] = PVCashflow.ToString();
                        dt.AcceptChanges();

                        str1stBal_Record = Convert.ToDouble(dt.Rows[0]["EOD_MTM"]);
                    }
                    strNPV1 = dt.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR - NPV1: " + strNPV1.ToString());

                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        DateTime datt = Convert.ToDateTime(dt.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt.Rows[i]["Date"]) - datt).TotalDays;
                        double Den = Math.Pow(Convert.ToDouble(1 + str2ndMWRR), days / 365d);
                        PVCashflow1 = Convert.ToDouble(dt.Rows[i]["CashFlow"]) / Convert.ToDouble(Den);
                        dt.Rows[i]["PV_CashFlow"] = PVCashflow1.ToString();
                        dt.AcceptChanges();
                    }

                    strNPV2 = dt.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR - NPV2: " + strNPV2.ToString());

                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        DateTime datt = Convert.ToDateTime(dt.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt.Rows[i]["Date"]) - datt).TotalDays;
                        double Den = Math.Pow(Convert.ToDouble(1 + str3rdMWRR), days / 365d);
                        PVCashflow2 = Convert.ToDouble((dt.Rows[i]["CashFlow"])) / Convert.ToDouble(Den);
                        dt.Rows[i]["PV_CashFlow"] = PVCashflow2.ToString();
                        dt.AcceptChanges();
                    }

                    strNPV3 = dt.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR - strNPV3: " + strNPV3.ToString());

                    // Resets the shared Bisect state before this month's search.
                    strTempMWRR = 0;
                    FinalValue = 0;
                    Finalcnt = 0;

                    double strFinalMWRR = CalculateMWRR(str1stMWRR, strNPV1, dt, str2ndMWRR, strNPV2, str3rdMWRR, strNPV3, str1stBal_Record);
                    oLogger.LogInformationMessage("MWRR - Calculate function complated.");

                    // Rate to percent at two places.
                    Res = Convert.ToString(Math.Round(strFinalMWRR * 100, 2));

                    oLogger.LogInformationMessage("MWRR - Final MWRR Value: " + Res.ToString());
                }
                return Res;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("MWRR - CustomerID  : " + strCustID.ToString());
                oLogger.LogErrorMessage("MWRR - error occurred  : " + ex.ToString());
            }
            finally
            {
                I_dbConn = null;
                ParamList = null;
            }
            return Res;
        }
        #endregion

        #region Portfoliowise (overload for the monthly changes)
        /// <summary>
        /// Key list for the monthly customer batch: customer_id, Date_Year and Date_Month.
        /// Exceptions are rethrown.
        /// </summary>
        internal DataTable Get_GroupByCustomerMonthly()
        {
            strSQL = new StringBuilder();

            try
            {
                // Local accessor; the shared field is left as it was.
                IFINIQDBAccess I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                DataTable dt = I_dbConn.GetDataTableFromStProc("USP_Get_TWRRMWRR_GroupByCustomerMonth", null);

                int cnt = dt.Rows.Count;
                return dt;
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

        /// <summary>
        /// Key list for the monthly facility batch: customer_id, Facility_Code, Date_Year and
        /// Date_Month. Exceptions are rethrown.
        /// </summary>
        internal DataTable Get_Customer_PortfolioMonthly()
        {
            strSQL = new StringBuilder();

            try
            {
                IFINIQDBAccess I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                // Called with no parameters, like the other key-list procedures.
                DataTable dt = I_dbConn.GetDataTableFromStProc("USP_Get_TWRRMWRR_CustomerPorfolioMonth", null);

                int cnt = dt.Rows.Count;
                return dt;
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

        /// <summary>
        /// Same chain-linked calculation filtered by customer, facility, year and month. It does
        /// not call InitializeLog and relies on insert_calculated_TWRRMWRR_Facility_Monthly having
        /// set oLogger.
        /// </summary>
        internal string DB_GET_TWRR_Facility_Monthly(string strCustID, string strPortfolio, string strYear, string strMonth, string strAnnYN)
        {
            string Res = string.Empty;
            DataTable dt = null;

            string ValueMTM = string.Empty;
            string AcctMoney = string.Empty;
            string balrealgain = string.Empty;
            decimal PeriodRR;
            decimal finalvalue = 0;
            DateTime str1stBal_Date = DateTime.Now;
            DateTime str2ndBal_Date = DateTime.Now;
            try
            {
                // Replaces the shared accessor; it is nulled again in the finally block below.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                ParamList.Add(I_dbConn.GetINParameter("@customerid", strCustID, DbType.String));
                ParamList.Add(I_dbConn.GetINParameter("@FacilityCode", strPortfolio, DbType.String));
                ParamList.Add(I_dbConn.GetINParameter("@Year", strYear, DbType.String));
                ParamList.Add(I_dbConn.GetINParameter("@Month", strMonth, DbType.String));

                // DB_GET_MWRR_Facility_Monthly reads the same procedure with the same four keys.
                dt = I_dbConn.GetDataTableFromStProc("USP_Get_TWRRMWRR_Facility_Monthly", ParamList.ToArray());
                oLogger.LogInformationMessage("TWRR by Facility - Customer Data Count: " + dt.Rows.Count.ToString());
                if (dt.Rows.Count > 0)
                {

                    dt.DefaultView.Sort = "Date ASC";
                    dt.AcceptChanges();

                    dt.Columns.Add("Period_RR");
                    dt.AcceptChanges();

                    dt.Rows[0]["Balance"] = Convert.ToDecimal(dt.Rows[0]["Balance"]) + Convert.ToDecimal(dt.Rows[0]["Invested"]);
                    dt.Rows[0]["Invested"] = "0";
                    dt.AcceptChanges();

                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        ValueMTM = "";
                        balrealgain = "";

                        if (i == dt.Rows.Count - 1)
                        {
                            str1stBal_Date = Convert.ToDateTime(dt.Rows[0]["Date"]);
                            str2ndBal_Date = Convert.ToDateTime(dt.Rows[i]["Date"]);
                        }

                        balrealgain = (dt.Rows[i]["Realised"] != DBNull.Value) ? dt.Rows[i]["Realised"].ToString() : "0";
                        ValueMTM = (dt.Rows[i]["EOD_MTM"] != DBNull.Value) ? dt.Rows[i]["EOD_MTM"].ToString() : "0";


                        if (i == 0)
                        {
                            PeriodRR = 0;
                        }
                        else
                        {
                            // Period return per row, as in the other TWRR calculations.
                            PeriodRR = (Convert.ToDecimal(ValueMTM) - Convert.ToDecimal(dt.Rows[i - 1]["EOD_MTM"]) - Convert.ToDecimal(dt.Rows[i]["Invested"]) + Convert.ToDecimal(balrealgain)) / (Convert.ToDecimal(dt.Rows[i - 1]["EOD_MTM"]) + Convert.ToDecimal(dt.Rows[i]["Invested"]));
                        }

                        PeriodRR = PeriodRR + 1;

                        dt.Rows[i]["Period_RR"] = PeriodRR.ToString();
                        dt.AcceptChanges();
                    }

                    oLogger.LogInformationMessage("TWRR by Facility - PeriodRR calculated.");

                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        AcctMoney = (dt.Rows[i]["Period_RR"] != DBNull.Value) ? dt.Rows[i]["Period_RR"].ToString() : "0";

                        if (i == 0)
                        {
                            finalvalue = Convert.ToDecimal(AcctMoney);
                        }
                        else
                        {
                            finalvalue = Convert.ToDecimal(Convert.ToDecimal(finalvalue) * Convert.ToDecimal(AcctMoney));
                        }

                    }
                    oLogger.LogInformationMessage("TWRR by Facility - Final Sum Of PeriodRR: " + finalvalue.ToString());

                    finalvalue = (finalvalue - 1) * 100;

                    oLogger.LogInformationMessage("TWRR by Facility - without annualized : " + finalvalue.ToString());

                    if (strAnnYN == "Y")
                    {
                        double days = (str2ndBal_Date - str1stBal_Date).TotalDays;
                        finalvalue = finalvalue / 100;
                        // Annualized over the month's span, as in DB_GET_TWRR_Month.
                        finalvalue = Convert.ToDecimal(Math.Pow(Convert.ToDouble(1 + finalvalue), 365 / days) - 1);
                        finalvalue = Math.Round(finalvalue * 100, 2);

                        oLogger.LogInformationMessage("Final TWRR by Facility - annualized : " + finalvalue.ToString());
                        return finalvalue.ToString();
                    }
                    else
                    {
                        finalvalue = Math.Round(finalvalue, 2);
                        oLogger.LogInformationMessage("Final TWRR by Facility - without annualized : " + finalvalue.ToString());
                        return finalvalue.ToString();
                    }
                }

                return Res;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("TWRR by Facility  - customerID : " + strCustID.ToString() + " Portfolio : " + strPortfolio.ToString());
                oLogger.LogErrorMessage("TWRR by Facility  - error occurred  : " + ex.ToString());
            }
            finally
            {
                I_dbConn = null;
                ParamList = null;
            }
            return Res;
        }

        /// <summary>
        /// Rate search over one facility's rows for one month, with the -0.99 lowest starting rate.
        /// It relies on oLogger set by its caller.
        /// </summary>
        internal string DB_GET_MWRR_Facility_Monthly(string strCustID, string strPortfolio, string strYear, string strMonth)
        {
            double str1stBal_Record = 0;
            string Res = string.Empty;
            DataTable dt;
            string Cashout = string.Empty;
            string realgain = string.Empty;
            double PVCashflow, PVCashflow1, PVCashflow2, strNPV1, strNPV2, str2ndMWRR, str3rdMWRR, strNPV3;
            double str1stMWRR = 0;

            str2ndMWRR = 1;
            str3rdMWRR = -0.99;
            try
            {

                // Shared accessor replaced here and nulled in finally.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                ParamList.Add(I_dbConn.GetINParameter("@customerid", strCustID, DbType.String));
                ParamList.Add(I_dbConn.GetINParameter("@FacilityCode", strPortfolio, DbType.String));
                ParamList.Add(I_dbConn.GetINParameter("@Year", strYear, DbType.String));
                ParamList.Add(I_dbConn.GetINParameter("@Month", strMonth, DbType.String));

                // Same procedure and keys as DB_GET_TWRR_Facility_Monthly.
                dt = I_dbConn.GetDataTableFromStProc("USP_Get_TWRRMWRR_Facility_Monthly", ParamList.ToArray());

                oLogger.LogInformationMessage("MWRR by facility - Customer Data Count: " + dt.Rows.Count.ToString());

                if (dt.Rows.Count > 0)
                {
                    dt.DefaultView.Sort = "Date ASC";
                    dt.AcceptChanges();

                    dt.Columns.Add("CashFlow");
                    dt.Columns.Add("PV_CashFlow");
                    dt.AcceptChanges();

                    dt.Rows[0]["Balance"] = Convert.ToDecimal(dt.Rows[0]["Balance"]) + Convert.ToDecimal(dt.Rows[0]["Invested"]);
                    dt.Rows[0]["Invested"] = "0";
                    dt.AcceptChanges();

                    //Calculate CashFlow.
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        Cashout = (dt.Rows[i]["Invested"] != DBNull.Value) ? dt.Rows[i]["Invested"].ToString() : "0";
                        realgain = (dt.Rows[i]["Realised"] != DBNull.Value) ? dt.Rows[i]["Realised"].ToString() : "0";

                        if (i == 0)
                        {

                            PVCashflow = (-1 * (Convert.ToDouble(dt.Rows[0]["EOD_MTM"])));
                        }
                        else
                        {
                            PVCashflow = (-1 * (Convert.ToDouble(Cashout)) + Convert.ToDouble(realgain));
                        }
                        if (i == dt.Rows.Count - 1)
                        {
                            // The last row adds its closing EOD_MTM, defaulting to 0 when null.
                            PVCashflow = PVCashflow + Convert.ToDouble((dt.Rows[i]["EOD_MTM"] != DBNull.Value) ? dt.Rows[i]["EOD_MTM"] : "0");
                        }
                        dt.Rows[i]["CashFlow"] = PVCashflow.ToString();
                        dt.AcceptChanges();
                    }

                    //Calculate Avearage MWRR and Calculate PV.
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        DateTime datt1 = Convert.ToDateTime(dt.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt.Rows[i]["Date"]) - datt1).TotalDays;
                        double Den = Math.Pow(Convert.ToDouble(1 + str1stMWRR), days / 365d);
                        PVCashflow = (Convert.ToDouble(dt.Rows[i]["CashFlow"] != DBNull.Value ? dt.Rows[i]["CashFlow"] : "0")) / Convert.ToDouble(Den);

                        dt.Rows[i]["PV_CashFlow"] = PVCashflow.ToString();
                        dt.AcceptChanges();

                        str1stBal_Record = Convert.ToDouble(dt.Rows[0]["EOD_MTM"]);
                    }

                    strNPV1 = dt.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR by facility- NPV1: " + strNPV1.ToString());

                    // Apply second mwrr value to calculate PV of 2nd value of CFO
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        DateTime datt = Convert.ToDateTime(dt.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt.Rows[i]["Date"]) - datt).TotalDays;
                        double Den = Math.Pow(Convert.ToDouble(1 + str2ndMWRR), days / 365d);
                        PVCashflow1 = Convert.ToDouble(dt.Rows[i]["CashFlow"]) / Convert.ToDouble(Den);
                        dt.Rows[i]["PV_CashFlow"] = PVCashflow1.ToString();
                        dt.AcceptChanges();
                    }

                    strNPV2 = dt.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR by facility- NPV2: " + strNPV2.ToString());

                    // Apply 3rd mwrr value to calculate PV of 3rd value of CFO
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        DateTime datt = Convert.ToDateTime(dt.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt.Rows[i]["Date"]) - datt).TotalDays;
                        double Den = Math.Pow(Convert.ToDouble(1 + str3rdMWRR), days / 365d);
                        PVCashflow2 = Convert.ToDouble((dt.Rows[i]["CashFlow"])) / Convert.ToDouble(Den);
                        dt.Rows[i]["PV_CashFlow"] = PVCashflow2.ToString();
                        dt.AcceptChanges();
                    }

                    strNPV3 = dt.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR by facility - NPV3: " + strNPV3.ToString());

                    // Resets the shared Bisect state before the search.
                    strTempMWRR = 0;
                    FinalValue = 0;
                    Finalcnt = 0;

                    double strFinalMWRR = CalculateMWRR(str1stMWRR, strNPV1, dt, str2ndMWRR, strNPV2, str3rdMWRR, strNPV3, str1stBal_Record);

                    oLogger.LogInformationMessage("MWRR by facility - Calculate function complated.");

                    // Rate to percent at two places.
                    Res = Convert.ToString(Math.Round(strFinalMWRR * 100, 2));


                    oLogger.LogInformationMessage("MWRR by facility - Final MWRR Value: " + Res.ToString());
                }
                return Res;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("MWRR by Facility  - customerID : " + strCustID.ToString() + " Portfolio : " + strPortfolio.ToString());
                oLogger.LogErrorMessage("MWRR by facility - error occurred  : " + ex.ToString());
            }
            finally
            {
                I_dbConn = null;
                ParamList = null;
            }

            return Res;

        }
        #endregion

        #region New calling convention
        /// <summary>
        /// Returns a one-row table whose TWRR, TWRRA and MWRR cells hold either results or a
        /// message. A blank CustomerId gives a message. Otherwise the blank and non-blank pattern
        /// of Portfolio, FromDate and ToDate picks the customer or portfolio procedure and which
        /// dates to send, with a blank date sent as an empty string. All eight patterns that have a
        /// customer id are covered, so each call takes exactly one branch.
        /// </summary>
        internal DataTable DB_GET_NewCallingConvention_TWRMWR(string CustomerId, string Portfolio, string FromDate, string ToDate)
        {

            DataTable dt;
            string Res_MWRR = string.Empty;
            string Res_TWRR = string.Empty;
            string Res_AnnTWRR = string.Empty;
            try
            {
                // The two Get_NewCallingConvention calculators log without initializing, so the
                // logger is set here first.
                InitializeLog("", "TWRR-MWRR", "");

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();


                // The result table is built before branching, so every branch, including the
                // message branches, fills the same three cells of row 0.
                dtFinal = new DataTable();
                dtFinal.Columns.Add("TWRR");
                dtFinal.Columns.Add("TWRRA");
                dtFinal.Columns.Add("MWRR");
                dtFinal.Rows.Add();
                dtFinal.AcceptChanges();

                // All-blank is tested before blank-customer so that case gets its own message.
                if ((CustomerId == "") && (Portfolio == "") && (FromDate == "") && (ToDate == ""))
                {
                    dtFinal.Rows[0]["TWRR"] = "All (CustomerId,Portfolio,FromDate,ToDate) parameter blank.";
                    dtFinal.Rows[0]["TWRRA"] = "All (CustomerId,Portfolio,FromDate,ToDate) parameter blank.";
                    dtFinal.Rows[0]["MWRR"] = "All (CustomerId,Portfolio,FromDate,ToDate) parameter blank.";
                    oLogger.LogInformationMessage("TWRR-MWRR - All (CustomerId,Portfolio,FromDate,ToDate) parameter blank.");
                }
                else if (CustomerId == "")
                {
                    // Any call without a customer id ends here, whatever the other three inputs
                    // hold.
                    dtFinal.Rows[0]["TWRR"] = "Customer id blank.";
                    dtFinal.Rows[0]["TWRRA"] = "Customer id blank.";
                    dtFinal.Rows[0]["MWRR"] = "Customer id blank.";
                    oLogger.LogInformationMessage("TWRR-MWRR - Customer id blank.");
                }
                else if ((CustomerId != "") && (Portfolio == "") && (FromDate != "") && (ToDate != ""))
                {
                    // Customer with both dates: the customer procedure with both date bounds.
                    ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@FromDate", FromDate, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@ToDate", ToDate, DbType.String));

                    dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Customer", ParamList.ToArray());

                    oLogger.LogInformationMessage("TWRR-MWRR Customer (With From/To Date) Data Count: " + dt.Rows.Count.ToString());

                    if (dt.Rows.Count > 0)
                    {
                        // MWRR runs before TWRR on the same table. Each adds its own columns with
                        // Columns.Add, which throws DuplicateNameException for a name already
                        // present, so neither can run twice on one table. MWRR also zeroes the
                        // first row's Invested before TWRR reads it.
                        Res_MWRR = Get_NewCallingConvention_MWRR(dt);
                        DataTable dtTwrr = Get_NewCallingConvention_TWRR(dt);
                        Res_TWRR = dtTwrr.Rows[0]["TWRRValue"].ToString();
                        Res_AnnTWRR = dtTwrr.Rows[0]["AnnualTwrrValue"].ToString();

                        dtFinal.Rows[0]["TWRR"] = Res_TWRR;
                        dtFinal.Rows[0]["TWRRA"] = Res_AnnTWRR;
                        dtFinal.Rows[0]["MWRR"] = Res_MWRR;
                    }
                    else
                    {
                        // When the ranged query returns nothing, a from date later than the to
                        // date, both converted through Core_Date.PelroRioDate, gets its own
                        // message.
                        if (Convert.ToDateTime(Core_Date.PelroRioDate(FromDate)) > Convert.ToDateTime(Core_Date.PelroRioDate(ToDate)))
                        {
                            dtFinal.Rows[0]["TWRR"] = "From date cannot be later than to date.";
                            dtFinal.Rows[0]["TWRRA"] = "From date cannot be later than to date.";
                            dtFinal.Rows[0]["MWRR"] = "From date cannot be later than to date.";

                        }
                        else
                        {
                            // Otherwise the query is repeated with both dates blank. Rows from
                            // that query give "No Data Found."; an empty result gives "No snapshot
                            // data found."
                            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            ParamList = new List<IDbDataParameter>();
                            dt = new DataTable();

                            ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@FromDate", "", DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@ToDate", "", DbType.String));
                            dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Customer", ParamList.ToArray());

                            // The second query is used only to choose which message to return; its
                            // rows are not calculated.
                            if (dt.Rows.Count > 0)
                            {
                                dtFinal.Rows[0]["TWRR"] = "No Data Found.";
                                dtFinal.Rows[0]["TWRRA"] = "No Data Found.";
                                dtFinal.Rows[0]["MWRR"] = "No Data Found.";
                            }
                            else
                            {
                                dtFinal.Rows[0]["TWRR"] = "No snapshot data found.";
                                dtFinal.Rows[0]["TWRRA"] = "No snapshot data found.";
                                dtFinal.Rows[0]["MWRR"] = "No snapshot data found.";
                            }
                        }
                    }

                    // Returns the shared dtFinal field itself rather than a copy.
                    return dtFinal;
                }
                else if ((CustomerId != "") && (Portfolio != "") && (FromDate != "") && (ToDate != ""))
                {
                    // Customer, portfolio and both dates: the portfolio procedure with
                    // FacilityCode and both bounds.
                    ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@FacilityCode", Portfolio, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@FromDate", FromDate, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@ToDate", ToDate, DbType.String));

                    dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Portfolio", ParamList.ToArray());

                    oLogger.LogInformationMessage("TWRR-MWRR Portfolio (With From/To Date) Data Count: " + dt.Rows.Count.ToString());

                    if (dt.Rows.Count > 0)
                    {
                        Res_MWRR = Get_NewCallingConvention_MWRR(dt);
                        DataTable dtTwrr = Get_NewCallingConvention_TWRR(dt);
                        Res_TWRR = dtTwrr.Rows[0]["TWRRValue"].ToString();
                        Res_AnnTWRR = dtTwrr.Rows[0]["AnnualTwrrValue"].ToString();

                        dtFinal.Rows[0]["TWRR"] = Res_TWRR;
                        dtFinal.Rows[0]["TWRRA"] = Res_AnnTWRR;
                        dtFinal.Rows[0]["MWRR"] = Res_MWRR;
                    }
                    else
                    {
                        // Same date-order check as the customer branch, before any second query.
                        if (Convert.ToDateTime(Core_Date.PelroRioDate(FromDate)) > Convert.ToDateTime(Core_Date.PelroRioDate(ToDate)))
                        {
                            dtFinal.Rows[0]["TWRR"] = "From date cannot be later than to date.";
                            dtFinal.Rows[0]["TWRRA"] = "From date cannot be later than to date.";
                            dtFinal.Rows[0]["MWRR"] = "From date cannot be later than to date.";

                        }
                        else
                        {

                            // Same blank-date re-query on the portfolio procedure, used only to
                            // choose the message.
                            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            ParamList = new List<IDbDataParameter>();
                            dt = new DataTable();

                            ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@FacilityCode", Portfolio, DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@FromDate", "", DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@ToDate", "", DbType.String));
                            dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Portfolio", ParamList.ToArray());

                            if (dt.Rows.Count > 0)
                            {
                                dtFinal.Rows[0]["TWRR"] = "No Data Found.";
                                dtFinal.Rows[0]["TWRRA"] = "No Data Found.";
                                dtFinal.Rows[0]["MWRR"] = "No Data Found.";
                            }
                            else
                            {
                                dtFinal.Rows[0]["TWRR"] = "No snapshot data found.";
                                dtFinal.Rows[0]["TWRRA"] = "No snapshot data found.";
                                dtFinal.Rows[0]["MWRR"] = "No snapshot data found.";
                            }
                        }
                    }
                    return dtFinal;
                }
                else if ((CustomerId != "") && (Portfolio == "") && (FromDate == "") && (ToDate == ""))
                {
                    // Customer only: both dates sent blank. No rows gives "No Data Found."
                    // straight away, with no second query.
                    ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@FromDate", "", DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@ToDate", "", DbType.String));

                    dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Customer", ParamList.ToArray());

                    oLogger.LogInformationMessage("TWRR-MWRR Customer (Without From/To Date) Data Count: " + dt.Rows.Count.ToString());

                    if (dt.Rows.Count > 0)
                    {
                        Res_MWRR = Get_NewCallingConvention_MWRR(dt);
                        DataTable dtTwrr = Get_NewCallingConvention_TWRR(dt);
                        Res_TWRR = dtTwrr.Rows[0]["TWRRValue"].ToString();
                        Res_AnnTWRR = dtTwrr.Rows[0]["AnnualTwrrValue"].ToString();

                        dtFinal.Rows[0]["TWRR"] = Res_TWRR;
                        dtFinal.Rows[0]["TWRRA"] = Res_AnnTWRR;
                        dtFinal.Rows[0]["MWRR"] = Res_MWRR;
                    }
                    else
                    {
                        // Without dates there is no date-order check and no second query.
                        dtFinal.Rows[0]["TWRR"] = "No Data Found.";
                        dtFinal.Rows[0]["TWRRA"] = "No Data Found.";
                        dtFinal.Rows[0]["MWRR"] = "No Data Found.";
                    }

                    return dtFinal;
                }
                else if ((CustomerId != "") && (Portfolio != "") && (FromDate == "") && (ToDate == ""))
                {
                    // Customer and portfolio without dates: the portfolio procedure with both
                    // dates blank.
                    ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@FacilityCode", Portfolio, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@FromDate", "", DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@ToDate", "", DbType.String));

                    dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Portfolio", ParamList.ToArray());

                    oLogger.LogInformationMessage("TWRR-MWRR Portfolio (Without From/To Date)  Data Count: " + dt.Rows.Count.ToString());

                    if (dt.Rows.Count > 0)
                    {
                        Res_MWRR = Get_NewCallingConvention_MWRR(dt);
                        DataTable dtTwrr = Get_NewCallingConvention_TWRR(dt);
                        Res_TWRR = dtTwrr.Rows[0]["TWRRValue"].ToString();
                        Res_AnnTWRR = dtTwrr.Rows[0]["AnnualTwrrValue"].ToString();

                        dtFinal.Rows[0]["TWRR"] = Res_TWRR;
                        dtFinal.Rows[0]["TWRRA"] = Res_AnnTWRR;
                        dtFinal.Rows[0]["MWRR"] = Res_MWRR;
                    }
                    else
                    {
                        dtFinal.Rows[0]["TWRR"] = "No Data Found.";
                        dtFinal.Rows[0]["TWRRA"] = "No Data Found.";
                        dtFinal.Rows[0]["MWRR"] = "No Data Found.";
                    }

                    return dtFinal;
                }
                else if ((CustomerId != "") && (Portfolio == "") && (FromDate == "") && (ToDate != ""))
                {
                    // Customer with only a to date: FromDate is sent blank.
                    ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@FromDate", "", DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@ToDate", ToDate, DbType.String));

                    dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Customer", ParamList.ToArray());

                    oLogger.LogInformationMessage("TWRR-MWRR Customer (To Date)  Data Count: " + dt.Rows.Count.ToString());

                    if (dt.Rows.Count > 0)
                    {
                        Res_MWRR = Get_NewCallingConvention_MWRR(dt);
                        DataTable dtTwrr = Get_NewCallingConvention_TWRR(dt);
                        Res_TWRR = dtTwrr.Rows[0]["TWRRValue"].ToString();
                        Res_AnnTWRR = dtTwrr.Rows[0]["AnnualTwrrValue"].ToString();

                        dtFinal.Rows[0]["TWRR"] = Res_TWRR;
                        dtFinal.Rows[0]["TWRRA"] = Res_AnnTWRR;
                        dtFinal.Rows[0]["MWRR"] = Res_MWRR;
                    }
                    else
                    {
                        if (Convert.ToDateTime(Core_Date.PelroRioDate(FromDate)) > Convert.ToDateTime(Core_Date.PelroRioDate(ToDate)))
                        {
                            dtFinal.Rows[0]["TWRR"] = "From date cannot be later than to date.";
                            dtFinal.Rows[0]["TWRRA"] = "From date cannot be later than to date.";
                            dtFinal.Rows[0]["MWRR"] = "From date cannot be later than to date.";

                        }
                        else
                        {

                            // Blank-date re-query used only to choose between the two empty-result
                            // messages.
                            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            ParamList = new List<IDbDataParameter>();
                            dt = new DataTable();

                            ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@FromDate", "", DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@ToDate", "", DbType.String));
                            dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Customer", ParamList.ToArray());

                            if (dt.Rows.Count > 0)
                            {
                                dtFinal.Rows[0]["TWRR"] = "No Data Found.";
                                dtFinal.Rows[0]["TWRRA"] = "No Data Found.";
                                dtFinal.Rows[0]["MWRR"] = "No Data Found.";
                            }
                            else
                            {
                                dtFinal.Rows[0]["TWRR"] = "No snapshot data found.";
                                dtFinal.Rows[0]["TWRRA"] = "No snapshot data found.";
                                dtFinal.Rows[0]["MWRR"] = "No snapshot data found.";
                            }
                        }
                    }
                    return dtFinal;
                }
                else if ((CustomerId != "") && (Portfolio == "") && (FromDate != "") && (ToDate == ""))
                {
                    // Customer with only a from date: ToDate is sent blank.
                    ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@FromDate", FromDate, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@ToDate", "", DbType.String));

                    dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Customer", ParamList.ToArray());

                    oLogger.LogInformationMessage("TWRR-MWRR (From Date) Customer Data Count: " + dt.Rows.Count.ToString());

                    if (dt.Rows.Count > 0)
                    {
                        Res_MWRR = Get_NewCallingConvention_MWRR(dt);
                        DataTable dtTwrr = Get_NewCallingConvention_TWRR(dt);
                        Res_TWRR = dtTwrr.Rows[0]["TWRRValue"].ToString();
                        Res_AnnTWRR = dtTwrr.Rows[0]["AnnualTwrrValue"].ToString();

                        dtFinal.Rows[0]["TWRR"] = Res_TWRR;
                        dtFinal.Rows[0]["TWRRA"] = Res_AnnTWRR;
                        dtFinal.Rows[0]["MWRR"] = Res_MWRR;
                    }
                    else
                    {
                        if (Convert.ToDateTime(Core_Date.PelroRioDate(FromDate)) > Convert.ToDateTime(Core_Date.PelroRioDate(ToDate)))
                        {
                            dtFinal.Rows[0]["TWRR"] = "From date cannot be later than to date.";
                            dtFinal.Rows[0]["TWRRA"] = "From date cannot be later than to date.";
                            dtFinal.Rows[0]["MWRR"] = "From date cannot be later than to date.";

                        }
                        else
                        {
                            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            ParamList = new List<IDbDataParameter>();
                            dt = new DataTable();

                            ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@FromDate", "", DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@ToDate", "", DbType.String));
                            dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Customer", ParamList.ToArray());

                            if (dt.Rows.Count > 0)
                            {
                                dtFinal.Rows[0]["TWRR"] = "No Data Found.";
                                dtFinal.Rows[0]["TWRRA"] = "No Data Found.";
                                dtFinal.Rows[0]["MWRR"] = "No Data Found.";
                            }
                            else
                            {
                                dtFinal.Rows[0]["TWRR"] = "No snapshot data found.";
                                dtFinal.Rows[0]["TWRRA"] = "No snapshot data found.";
                                dtFinal.Rows[0]["MWRR"] = "No snapshot data found.";
                            }
                        }
                    }

                    return dtFinal;
                }
                else if ((CustomerId != "") && (Portfolio != "") && (FromDate == "") && (ToDate != ""))
                {
                    // Portfolio with only a to date: FromDate is sent blank.
                    ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@FacilityCode", Portfolio, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@FromDate", "", DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@ToDate", ToDate, DbType.String));

                    dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Portfolio", ParamList.ToArray());

                    oLogger.LogInformationMessage("TWRR-MWRR Portfolio  (To Date)  Data Count: " + dt.Rows.Count.ToString());

                    if (dt.Rows.Count > 0)
                    {
                        Res_MWRR = Get_NewCallingConvention_MWRR(dt);
                        DataTable dtTwrr = Get_NewCallingConvention_TWRR(dt);
                        Res_TWRR = dtTwrr.Rows[0]["TWRRValue"].ToString();
                        Res_AnnTWRR = dtTwrr.Rows[0]["AnnualTwrrValue"].ToString();

                        dtFinal.Rows[0]["TWRR"] = Res_TWRR;
                        dtFinal.Rows[0]["TWRRA"] = Res_AnnTWRR;
                        dtFinal.Rows[0]["MWRR"] = Res_MWRR;
                    }
                    else
                    {
                        if (Convert.ToDateTime(Core_Date.PelroRioDate(FromDate)) > Convert.ToDateTime(Core_Date.PelroRioDate(ToDate)))
                        {
                            dtFinal.Rows[0]["TWRR"] = "From date cannot be later than to date.";
                            dtFinal.Rows[0]["TWRRA"] = "From date cannot be later than to date.";
                            dtFinal.Rows[0]["MWRR"] = "From date cannot be later than to date.";

                        }
                        else
                        {
                            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            ParamList = new List<IDbDataParameter>();
                            dt = new DataTable();

                            ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@FacilityCode", Portfolio, DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@FromDate", "", DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@ToDate", "", DbType.String));
                            dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Portfolio", ParamList.ToArray());

                            if (dt.Rows.Count > 0)
                            {
                                dtFinal.Rows[0]["TWRR"] = "No Data Found.";
                                dtFinal.Rows[0]["TWRRA"] = "No Data Found.";
                                dtFinal.Rows[0]["MWRR"] = "No Data Found.";
                            }
                            else
                            {
                                dtFinal.Rows[0]["TWRR"] = "No snapshot data found.";
                                dtFinal.Rows[0]["TWRRA"] = "No snapshot data found.";
                                dtFinal.Rows[0]["MWRR"] = "No snapshot data found.";
                            }
                        }
                    }
                    return dtFinal;
                }
                else if ((CustomerId != "") && (Portfolio != "") && (FromDate != "") && (ToDate == ""))
                {
                    // Portfolio with only a from date: ToDate is sent blank.
                    ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@FacilityCode", Portfolio, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@FromDate", FromDate, DbType.String));
                    ParamList.Add(I_dbConn.GetINParameter("@ToDate", "", DbType.String));

                    dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Portfolio", ParamList.ToArray());

                    oLogger.LogInformationMessage("TWRR-MWRR Portfolio (From Date) Data Count: " + dt.Rows.Count.ToString());

                    if (dt.Rows.Count > 0)
                    {
                        Res_MWRR = Get_NewCallingConvention_MWRR(dt);
                        DataTable dtTwrr = Get_NewCallingConvention_TWRR(dt);
                        Res_TWRR = dtTwrr.Rows[0]["TWRRValue"].ToString();
                        Res_AnnTWRR = dtTwrr.Rows[0]["AnnualTwrrValue"].ToString();

                        dtFinal.Rows[0]["TWRR"] = Res_TWRR;
                        dtFinal.Rows[0]["TWRRA"] = Res_AnnTWRR;
                        dtFinal.Rows[0]["MWRR"] = Res_MWRR;
                    }
                    else
                    {
                        if (Convert.ToDateTime(Core_Date.PelroRioDate(FromDate)) > Convert.ToDateTime(Core_Date.PelroRioDate(ToDate)))
                        {
                            dtFinal.Rows[0]["TWRR"] = "From date cannot be later than to date.";
                            dtFinal.Rows[0]["TWRRA"] = "From date cannot be later than to date.";
                            dtFinal.Rows[0]["MWRR"] = "From date cannot be later than to date.";

                        }
                        else
                        {
                            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            ParamList = new List<IDbDataParameter>();
                            dt = new DataTable();

                            ParamList.Add(I_dbConn.GetINParameter("@customerid", CustomerId, DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@FacilityCode", Portfolio, DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@FromDate", "", DbType.String));
                            ParamList.Add(I_dbConn.GetINParameter("@ToDate", "", DbType.String));
                            dt = I_dbConn.GetDataTableFromStProc("USP_Get_NewCallingConvention_TWRRMWR_Portfolio", ParamList.ToArray());

                            if (dt.Rows.Count > 0)
                            {
                                dtFinal.Rows[0]["TWRR"] = "No Data Found.";
                                dtFinal.Rows[0]["TWRRA"] = "No Data Found.";
                                dtFinal.Rows[0]["MWRR"] = "No Data Found.";
                            }
                            else
                            {
                                dtFinal.Rows[0]["TWRR"] = "No snapshot data found.";
                                dtFinal.Rows[0]["TWRRA"] = "No snapshot data found.";
                                dtFinal.Rows[0]["MWRR"] = "No snapshot data found.";
                            }
                        }
                    }

                    return dtFinal;
                }


                // Reached only by the two message branches; every data branch returns from inside
                // its own block.
                return dtFinal;
            }
            catch (Exception ex)
            {
                // Logs the customer id and the exception, then returns dtFinal with whatever cells
                // were filled before the failure.
                oLogger.LogErrorMessage("DB_GET_NewCallingConvention_TWRMWR - CustomerID : " + CustomerId.ToString());
                oLogger.LogErrorMessage("DB_GET_NewCallingConvention_TWRMWR - error occurred  : " + ex.ToString());
            }
            finally
            {
                I_dbConn = null;
                ParamList = null;
            }
            return dtFinal;
        }

        /// <summary>
        /// Same rate search as DB_GET_MWRR on a table supplied by the caller, which it modifies: it
        /// adds CashFlow and PV_CashFlow and zeroes the first row's Invested. It relies on the
        /// caller's oLogger and returns an empty string for an empty table or any exception.
        /// </summary>
        internal string Get_NewCallingConvention_MWRR(DataTable dt1)
        {
            double str1stBal_Record = 0;
            string Res = string.Empty;
            string Cashout = string.Empty;
            string realgain = string.Empty;
            double PVCashflow, PVCashflow1, PVCashflow2, strNPV1, strNPV2, str2ndMWRR, str3rdMWRR, strNPV3;
            double str1stMWRR = 0;

            str2ndMWRR = 1;
            // Uses the same -1 + 1e-8 lowest starting rate as the customer-wise search, not the
            // monthly and facility -0.99.
            str3rdMWRR = -1 + 0.00000001;
            try
            {
                if (dt1.Rows.Count > 0)
                {
                    dt1.DefaultView.Sort = "Date ASC";
                    dt1.AcceptChanges();

                    // Columns.Add throws when the caller's table already has these columns; the
                    // catch then logs and the method returns an empty string.
                    dt1.Columns.Add("CashFlow");
                    dt1.Columns.Add("PV_CashFlow");
                    dt1.AcceptChanges();

                    // As in the batch methods, this folds row 0, so it also works with a single
                    // row. The first row's own Invested is then left out of its cash flow.
                    dt1.Rows[0]["Balance"] = Convert.ToDecimal(dt1.Rows[0]["Balance"]) + Convert.ToDecimal(dt1.Rows[0]["Invested"]);
                    dt1.Rows[0]["Invested"] = "0";
                    dt1.AcceptChanges();

                    //Calculate CashFlow.
                    for (int i = 0; i <= dt1.Rows.Count - 1; i++)
                    {
                        Cashout = (dt1.Rows[i]["Invested"] != DBNull.Value) ? dt1.Rows[i]["Invested"].ToString() : "0";
                        realgain = (dt1.Rows[i]["Realised"] != DBNull.Value) ? dt1.Rows[i]["Realised"].ToString() : "0";

                        if (i == 0)
                        {

                            PVCashflow = (-1 * (Convert.ToDouble(dt1.Rows[0]["EOD_MTM"])));
                        }
                        else
                        {
                            PVCashflow = (-1 * (Convert.ToDouble(Cashout)) + Convert.ToDouble(realgain));
                        }
                        if (i == dt1.Rows.Count - 1)
                        {
                            // The last row adds its closing EOD_MTM, defaulting to 0 when null.
                            PVCashflow = PVCashflow + Convert.ToDouble((dt1.Rows[i]["EOD_MTM"] != DBNull.Value) ? dt1.Rows[i]["EOD_MTM"] : "0");
                        }
                        dt1.Rows[i]["CashFlow"] = PVCashflow.ToString();
                        dt1.AcceptChanges();
                    }

                    //Calculate Avearage MWRR and Calculate PV.
                    for (int i = 0; i <= dt1.Rows.Count - 1; i++)
                    {
                        DateTime datt1 = Convert.ToDateTime(dt1.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt1.Rows[i]["Date"]) - datt1).TotalDays;
                        double Den = Math.Pow(Convert.ToDouble(1 + str1stMWRR), days / 365d);
                        PVCashflow = (Convert.ToDouble(dt1.Rows[i]["CashFlow"] != DBNull.Value ? dt1.Rows[i]["CashFlow"] : "0")) / Convert.ToDouble(Den);

                        dt1.Rows[i]["PV_CashFlow"] = PVCashflow.ToString();
                        dt1.AcceptChanges();

                        str1stBal_Record = Convert.ToDouble(dt1.Rows[0]["EOD_MTM"]);
                    }

                    // NPV at rate 0, the plain sum of the flows.
                    strNPV1 = dt1.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR - NPV1: " + strNPV1.ToString());

                    // Apply second mwrr value to calculate PV of 2nd value of CFO
                    for (int i = 0; i <= dt1.Rows.Count - 1; i++)
                    {
                        DateTime datt = Convert.ToDateTime(dt1.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt1.Rows[i]["Date"]) - datt).TotalDays;
                        double Den = Math.Pow(Convert.ToDouble(1 + str2ndMWRR), days / 365d);
                        PVCashflow1 = Convert.ToDouble(dt1.Rows[i]["CashFlow"]) / Convert.ToDouble(Den);
                        dt1.Rows[i]["PV_CashFlow"] = PVCashflow1.ToString();
                        dt1.AcceptChanges();
                    }

                    strNPV2 = dt1.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR - NPV2: " + strNPV2.ToString());

                    // Apply 3rd mwrr value to calculate PV of 3rd value of CFO
                    for (int i = 0; i <= dt1.Rows.Count - 1; i++)
                    {
                        DateTime datt = Convert.ToDateTime(dt1.Rows[0]["Date"]);
                        double days = (Convert.ToDateTime(dt1.Rows[i]["Date"]) - datt).TotalDays;
                        double Den = Math.Pow(Convert.ToDouble(1 + str3rdMWRR), days / 365d);
                        PVCashflow2 = Convert.ToDouble((dt1.Rows[i]["CashFlow"])) / Convert.ToDouble(Den);
                        dt1.Rows[i]["PV_CashFlow"] = PVCashflow2.ToString();
                        dt1.AcceptChanges();
                    }

                    strNPV3 = dt1.AsEnumerable().Sum(g => Convert.ToDouble(g["PV_CashFlow"].ToString().ToString()));

                    oLogger.LogInformationMessage("MWRR - strNPV3: " + strNPV3.ToString());

                    // Resets the shared Bisect state before the search.
                    strTempMWRR = 0;
                    FinalValue = 0;
                    Finalcnt = 0;

                    double strFinalMWRR = CalculateMWRR(str1stMWRR, strNPV1, dt1, str2ndMWRR, strNPV2, str3rdMWRR, strNPV3, str1stBal_Record);
                    oLogger.LogInformationMessage("MWRR - Calculate function complated.");

                    Res = Convert.ToString(Math.Round(strFinalMWRR * 100, 2));

                    oLogger.LogInformationMessage("MWRR - Final MWRR Value: " + Res.ToString());
                }
                // An empty input table leaves Res empty.
                return Res;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Get_NewCallingConvention_MWRR - error occurred  : " + ex.ToString());
            }
            finally
            {
                I_dbConn = null;
                ParamList = null;
            }
            return Res;
        }
        /// <summary>
        /// Chain-linked return on a caller's table. It returns the shared dtTWRRFinal with
        /// TWRRValue, the period percent at two places, and AnnualTwrrValue, the annualized
        /// percent. It adds Period_RR to the caller's table, so it cannot run twice on the same
        /// table.
        /// </summary>
        internal DataTable Get_NewCallingConvention_TWRR(DataTable dt1)
        {
            string ValueMTM = string.Empty;
            string AcctMoney = string.Empty;
            string balrealgain = string.Empty;
            decimal PeriodRR;
            decimal finalvalue = 0;
            DateTime str1stBal_Date = DateTime.Now;
            DateTime str2ndBal_Date = DateTime.Now;
            // Fixed to "Y", so the annualized branch below is the one taken.
            string strAnnYN = "Y";

            try
            {
                // A new result table on each call, with one empty row ready to fill.
                dtTWRRFinal = new DataTable();
                dtTWRRFinal.Columns.Add("TWRRValue");
                dtTWRRFinal.Columns.Add("AnnualTwrrValue");
                dtTWRRFinal.Rows.Add();
                dtTWRRFinal.AcceptChanges();

                // An empty input returns the result table with both cells still empty.
                if (dt1.Rows.Count > 0)
                {
                    dt1.DefaultView.Sort = "Date ASC";
                    dt1.AcceptChanges();

                    dt1.Columns.Add("Period_RR");
                    dt1.AcceptChanges();

                    // As in the batch methods, this folds row 0. Because MWRR has already zeroed
                    // row 0's Invested on this same table, this adds 0.
                    dt1.Rows[0]["Balance"] =  Convert.ToDecimal(dt1.Rows[0]["Balance"]) + Convert.ToDecimal(dt1.Rows[0]["Invested"]);
                    dt1.Rows[0]["Invested"] = "0";
                    dt1.AcceptChanges();

                    for (int i = 0; i <= dt1.Rows.Count - 1; i++)
                    {
                        ValueMTM = "";
                        balrealgain = "";

                        if (i == dt1.Rows.Count - 1)
                        {
                            str1stBal_Date = Convert.ToDateTime(dt1.Rows[0]["Date"]);
                            str2ndBal_Date = Convert.ToDateTime(dt1.Rows[i]["Date"]);
                        }

                        balrealgain = (dt1.Rows[i]["Realised"] != DBNull.Value) ? dt1.Rows[i]["Realised"].ToString() : "0";
                        ValueMTM = (dt1.Rows[i]["EOD_MTM"] != DBNull.Value) ? dt1.Rows[i]["EOD_MTM"].ToString() : "0";


                        if (i == 0)
                        {
                            PeriodRR = 0;
                        }
                        else
                        {
                            PeriodRR = (Convert.ToDecimal(ValueMTM) - Convert.ToDecimal(dt1.Rows[i - 1]["EOD_MTM"]) - Convert.ToDecimal(dt1.Rows[i]["Invested"]) + Convert.ToDecimal(balrealgain)) / (Convert.ToDecimal(dt1.Rows[i - 1]["EOD_MTM"]) + Convert.ToDecimal(dt1.Rows[i]["Invested"]));

                        }

                        PeriodRR = PeriodRR + 1;

                        dt1.Rows[i]["Period_RR"] = PeriodRR.ToString();
                        dt1.AcceptChanges();
                    }

                    oLogger.LogInformationMessage("TWRR - PeriodRR calculated.");

                    for (int i = 0; i <= dt1.Rows.Count - 1; i++)
                    {
                        AcctMoney = (dt1.Rows[i]["Period_RR"] != DBNull.Value) ? dt1.Rows[i]["Period_RR"].ToString() : "0";

                        if (i == 0)
                        {
                            finalvalue = Convert.ToDecimal(AcctMoney);
                        }
                        else
                        {
                            finalvalue = Convert.ToDecimal(Convert.ToDecimal(finalvalue) * Convert.ToDecimal(AcctMoney));
                        }

                    }
                    oLogger.LogInformationMessage("TWRR - Final Sum Of PeriodRR: " + finalvalue.ToString());

                    finalvalue = (finalvalue - 1) * 100;

                    // Stored before annualizing, so TWRRValue keeps the period figure: growth
                    // 1.047619 stores 4.76.
                    dtTWRRFinal.Rows[0]["TWRRValue"] = Math.Round(finalvalue,2).ToString();
                    oLogger.LogInformationMessage("TWRR - without annualized : " + finalvalue.ToString());

                    if (strAnnYN == "Y")
                    {
                        // Zero days with growth above 1 throws into the catch. AnnualTwrrValue
                        // then stays empty while TWRRValue is already set.
                        double days = (str2ndBal_Date - str1stBal_Date).TotalDays;
                        finalvalue = finalvalue / 100;
                        finalvalue = Convert.ToDecimal(Math.Pow(Convert.ToDouble(1 + finalvalue), 365 / days) - 1);
                        finalvalue = Math.Round(finalvalue * 100, 2);

                        oLogger.LogInformationMessage("Final TWRR - annualized : " + finalvalue.ToString());
                        // Already rounded to two places by the line above.
                        dtTWRRFinal.Rows[0]["AnnualTwrrValue"] = finalvalue.ToString();
                        return dtTWRRFinal;
                    }
                    else
                    {
                        finalvalue = Math.Round(finalvalue, 2);
                        oLogger.LogInformationMessage("Final TWRR - without annualized : " + finalvalue.ToString());
                        return dtTWRRFinal;
                    }
                }

                return dtTWRRFinal;
            }
            catch (Exception ex)
            {
                // Logs and returns dtTWRRFinal with whichever cells were filled before the
                // failure.
                oLogger.LogErrorMessage("Get_NewCallingConvention_TWRR - error occurred  : " + ex.ToString());
            }
            finally
            {
                I_dbConn = null;
                ParamList = null;
            }
            return dtTWRRFinal;
        }
        #endregion
    }
}
