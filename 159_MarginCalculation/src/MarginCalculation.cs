/*
 * Computes margin figures for a table of facility and collateral rows one FacType group at a time,
 * working on a scratch copy of each group and writing results back by position onto the matching
 * live rows. A one-row group is handled directly. A larger group walks its rows in order, capping
 * cumulative drawing limits at the facility limit and spreading the exposure into adjusted
 * balances, and its last row sets the group's trading limit. Running totals live outside the group
 * loop and carry between groups. Finally the caller's reference moves to the widened table, and
 * the last row's totals are copied onto every other row.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace MarginCalculation
{
    /// <summary>
    /// Holds the two threshold fields and the single calculation method, which reads and writes
    /// DataTable columns by name and does no I/O of its own.
    /// </summary>
    public class MarginCalculation
    {
        /// <summary>
        /// Both fields start empty in the constructor. Inside Web_MarginCalculation the parameters
        /// with the same names hide them, so the band thresholds compared there come from the
        /// arguments.
        /// </summary>
        string MarginCall;
        string ForceSell;
        #region "Web Margin Calculation"
        /// <summary>
        /// Sets both threshold fields to empty strings.
        /// </summary>
        public MarginCalculation()
        {
            MarginCall = string.Empty;
            ForceSell = string.Empty;
        }

        public void Web_MarginCalculation(ref System.Data.DataTable dt, string MarginCall, string ForceSell, bool flagNoStocks)
        {
            // DataTable.Copy duplicates both schema and data, so every added column and edit lands
            // on the copy. The object the caller passed in is never modified; only the ref
            // variable is repointed at the end.
            System.Data.DataTable tempTable = dt.Copy();
            int custid = 0;
            System.Data.DataTable distatbleType = null;
            // Holds the per-group outcome of the security count, either "S" or a count written as
            // text such as "2" or "-1". Later rows compare it against "1" and "S".
            string trdlimoverwrhistory = string.Empty;
            string xx;
            System.Data.DataTable dtUpdate;
            System.Data.DataRow[] rows;
            // avb_Limit is the running available balance (ar from the previous row) that each
            // row's ar and adjusted balance are measured against. It is never reset, so the first
            // row of a group starts from the previous group's final value.
            double percentage_Exceeded = 0, avb_Limit = 0;
            // prevtt is the cumulative drawing limit used for capping. The first row of a group
            // sets it, same-customer rows add to it, and the new-customer branch and the last row
            // read it without updating it.
            double prevtt = 0;
            double lmt1 = 0;
            // dr is the row's drawing limit negated into a debit, ar the running balance after
            // this row, and pp the adjusted balance assigned to the row. ar is reused later as
            // limit headroom in the trading-limit step.
            double dr1 = 0, ar1 = 0, dr = 0, ar = 0, pp = 0;
            // ttl_DrLmt sums raw Drawing_Limit values before any capping. It is never reset, so a
            // later group's total includes every earlier group's rows.
            double ttl_DrLmt = 0, ttl_AdjBal = 0;
            // Smallest MOF in the current multi-row group, stored as a fraction. For example, 40
            // is held as 0.40.
            double minofMOFs = 0;
            // Fraction whose complement (1 - mofRatio, rounded to two places) divides the cash
            // withdraw limit to gross it up into a trading limit.
            double mofRatio = 0;
            // Collateral total. The one-row path overwrites it while multi-row rows add to it; it
            // only feeds mofRatio in the one-row path.
            double totalCollateral = 0;
            // Sum of capped drawing limits over multi-row groups, including each last row. It
            // becomes the last row's TotalDrawingLimit and is never reset, so it spans all
            // multi-row groups processed so far.
            double sumDrawingLimit = 0;
            double tempLmt = 0;
            double tempPrevtt = 0;
            // Denominator for the combined margin ratio. It is reset to zero only when the
            // multi-row loop meets a new customer, so otherwise it carries across rows and groups.
            double totaldrawinglimit = 0;
            double totalAdjBal = 0;
            try
            {
                //Add columns to Temp Table
                tempTable.Columns.Add("AdjBalance", System.Type.GetType("System.Double"));
                // Adding a column name that already exists throws DuplicateNameException, so the
                // incoming table must lack all seven. Each new column starts as DBNull on every
                // row until a branch below writes it.
                tempTable.Columns.Add("TotalDrawingLimit", System.Type.GetType("System.Double"));
                tempTable.Columns.Add("LimitStatus", System.Type.GetType("System.String"), "");
                tempTable.Columns.Add("CombineMarginStatus", System.Type.GetType("System.String"), "");
                tempTable.Columns.Add("AvbTradingLimit", System.Type.GetType("System.Double"));
                tempTable.Columns.Add("CashWithdrawLimit", System.Type.GetType("System.Double"));
                tempTable.Columns.Add("RevisedMofStatus", System.Type.GetType("System.String"), "");
                // dtUpdate keeps the widened working table while tempTable is reassigned to a
                // per-group scratch copy. dtUpdate is the table whose rows receive results and the
                // one dt finally points to.
                dtUpdate = tempTable;
                // ToTable with distinct=true yields one row per FacType value, so each group is
                // processed exactly once, in the order the distinct values come back.
                distatbleType = tempTable.DefaultView.ToTable(true, new string[] { "FacType" });
                for (int j = 0; j <= distatbleType.Rows.Count - 1; j++)
                {
                    // CopyToDataTable builds a new detached table from the matching rows, so edits
                    // to tempTable do not reach dtUpdate until they are copied into rows below.
                    // Each distinct value has at least one matching row, so the sequence is not
                    // empty.
                    tempTable = System.Data.DataTableExtensions.CopyToDataTable(dtUpdate.Select("FacType = '" + distatbleType.Rows[j]["FacType"].ToString() + "'"));
                    // rows is selected with the same filter from dtUpdate, so rows[k] and
                    // tempTable.Rows[k] refer to the same record only while both Select calls
                    // return the same order. Every write-back below indexes by that shared
                    // position.
                    rows = dtUpdate.Select("FacType = '" + distatbleType.Rows[j]["FacType"].ToString() + "'");
                    //Individual Stock
                    for (int i = 0; i <= tempTable.Rows.Count - 1; i++)
                    {
                        // Example: group A has raw limits 300 and 200, and group B has 400. While
                        // group B is processed, ttl_DrLmt is 900 because the sum was never cleared
                        // after group A.
                        ttl_DrLmt = ttl_DrLmt + Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                    }
                    // A group with a single row takes the direct path below and ends with
                    // continue, skipping all multi-row logic.
                    if (tempTable.Rows.Count == 1)
                    {
                        //Where no security
                        custid = Convert.ToInt32(tempTable.Rows[0]["Customer_ID"]);
                        xx = tempTable.Rows[0]["FacType"].ToString();
                        //Check If frsh Limit > LimitAmount, then Fresh Limit = LimitAmount 
                        if (tempTable.Rows[0]["Drawing_Limit"] != System.DBNull.Value && Convert.ToDouble(tempTable.Rows[0]["Drawing_Limit"]) > Convert.ToDouble(tempTable.Rows[0]["LimitAmountSGD"]))
                        {
                            // The DBNull test guards only this cap. Example: Drawing_Limit 1500
                            // and LimitAmountSGD 1000 leave Drawing_Limit at 1000.
                            tempTable.Rows[0]["Drawing_Limit"] = tempTable.Rows[0]["LimitAmountSGD"];
                        }
                        //Summation Of DrawingLimit
                        totaldrawinglimit = totaldrawinglimit + Convert.ToDouble(tempTable.Rows[0]["Drawing_Limit"]);
                        // Only a debit exposure becomes the adjusted balance. Example: exposure
                        // -600 gives AdjBalance -600, while exposure 250 gives 0.
                        if (Convert.ToDouble(tempTable.Rows[0]["TotalExposureAmountSGD"]) < 0)
                        {
                            tempTable.Rows[0]["AdjBalance"] = tempTable.Rows[0]["TotalExposureAmountSGD"];
                        }
                        else
                        {
                            tempTable.Rows[0]["AdjBalance"] = 0d;
                        }
                        tempTable.Rows[0]["AdjBalance"] = Convert.ToDouble(Strings.FormatNumber(tempTable.Rows[0]["AdjBalance"], 2));
                        //Revised MOF
                        if (Convert.ToDouble(tempTable.Rows[0]["Revised_Collateral"]) == 0d & Convert.ToDouble(tempTable.Rows[0]["TotalExposureAmountSGD"]) != 0d)
                        {
                            // With no revised collateral, no ratio can be formed, so Revised_MOF
                            // is 0. A debit that still rounds to a nonzero balance is flagged NM.
                            // Example: collateral 0 and exposure -500 give NM, while exposure 300
                            // leaves the status empty.
                            tempTable.Rows[0]["Revised_MOF"] = 0d;
                            //If TotalExposure is greater than 0
                            if (Convert.ToDouble(tempTable.Rows[0]["TotalExposureAmountSGD"]) > 0d)
                            {
                                tempTable.Rows[0]["RevisedMofStatus"] = "";
                            }
                            else if ((Convert.ToDouble(tempTable.Rows[0]["Revised_Collateral"]) == 0d & Convert.ToDouble(tempTable.Rows[0]["AdjBalance"]) == 0d))
                            {
                                tempTable.Rows[0]["RevisedMofStatus"] = "";
                            }
                            else
                            {
                                tempTable.Rows[0]["RevisedMofStatus"] = "NM";
                            }
                        }
                        else
                        {
                            // The zero-collateral and zero-balance tests come first, so the ratio
                            // at the end of this chain is only computed when the balance is
                            // negative and the collateral is nonzero.
                            if ((Convert.ToDouble(tempTable.Rows[0]["Revised_Collateral"]) == 0d & Convert.ToDouble(tempTable.Rows[0]["AdjBalance"]) == 0d))
                            {
                                tempTable.Rows[0]["Revised_MOF"] = 0d;
                                tempTable.Rows[0]["RevisedMofStatus"] = "";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[0]["AdjBalance"]) > 0d)
                            {
                                //Adjusted Balance is Credit
                                tempTable.Rows[0]["Revised_MOF"] = 0d;
                                tempTable.Rows[0]["RevisedMofStatus"] = "";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[0]["AdjBalance"]) == 0d && Convert.ToDouble(tempTable.Rows[0]["Revised_Collateral"]) != 0d)
                            {
                                //Adjusted Balance is 0 
                                //To Avoid Error "DivisionbyZero"
                                tempTable.Rows[0]["Revised_MOF"] = 0d;
                                tempTable.Rows[0]["RevisedMofStatus"] = "";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[0]["AdjBalance"]) != 0d && Convert.ToDouble(tempTable.Rows[0]["Revised_Collateral"]) == 0d)
                            {
                                //To Avoid Error "DivisionbyZero"
                                tempTable.Rows[0]["Revised_MOF"] = 0d;
                                tempTable.Rows[0]["RevisedMofStatus"] = "";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[0]["Drawing_Limit"]) / (Convert.ToDouble(tempTable.Rows[0]["MOF"]) / 100d) == 0d)
                            {
                                //To Avoid Error "DivisionbyZero" is Revised MOF OBtained is 0
                                //Revised MOF is Not Meet ,Reverys is 0 ,Based on Risk Admin Requirements
                                tempTable.Rows[0]["Revised_MOF"] = 0d;
                                // This case is a debit backed by collateral with a drawing limit
                                // of 0. Example: Drawing_Limit 0 and MOF 50 give 0 / 0.5 = 0, so
                                // the row is marked NM and later force sold.
                                tempTable.Rows[0]["RevisedMofStatus"] = "NM";
                            }
                            else
                            {
                                // Revised margin is the debit as a percentage of revised
                                // collateral. Example: AdjBalance -600 and Revised_Collateral 1000
                                // give 60.00.
                                tempTable.Rows[0]["Revised_MOF"] = Convert.ToDouble(Strings.FormatNumber((Math.Abs(Convert.ToDouble(tempTable.Rows[0]["AdjBalance"])) / Convert.ToDouble(tempTable.Rows[0]["Revised_Collateral"]) * 100d), 2));
                                tempTable.Rows[0]["RevisedMofStatus"] = "";
                            }
                        }
                        //Cash_Top/Sec Top /Sec_SellDown Up when Revised MoF Meet
                        if (tempTable.Rows[0]["RevisedMofStatus"] == "NM")
                        {
                            // The cash top-up is the gap between the debit and the drawing limit.
                            // Example: AdjBalance -600 and Drawing_Limit 500 give |-100| = 100.
                            // The second branch applies the same formula when Revised_MOF exceeds
                            // a nonzero MOF.
                            tempTable.Rows[0]["Cash_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Math.Abs(Convert.ToDouble(tempTable.Rows[0]["AdjBalance"]) + Convert.ToDouble(tempTable.Rows[0]["Drawing_Limit"])), 2));
                        }
                        else if (Convert.ToDouble(tempTable.Rows[0]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[0]["MOF"]) & Convert.ToDouble(tempTable.Rows[0]["MOF"]) != 0d)
                        {
                            tempTable.Rows[0]["Cash_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Math.Abs(Convert.ToDouble(tempTable.Rows[0]["AdjBalance"]) + Convert.ToDouble(tempTable.Rows[0]["Drawing_Limit"])), 2));
                        }
                        else
                        {
                            tempTable.Rows[0]["Cash_TopUp"] = 0d;
                        }
                        //Secuirty_TopUp
                        if (tempTable.Rows[0]["RevisedMofStatus"] == "NM")
                        {
                            // The security top-up grosses the cash top-up up by MOF, with MOF/100
                            // rounded to two places first. Example: top-up 100 and MOF 50 give 100
                            // / 0.50 = 200.
                            tempTable.Rows[0]["Sec_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[0]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[0]["MOF"]) / 100d, 2)), 2));
                        }
                        else if (Convert.ToDouble(tempTable.Rows[0]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[0]["MOF"]) & Convert.ToDouble(tempTable.Rows[0]["MOF"]) != 0d)
                        {
                            tempTable.Rows[0]["Sec_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[0]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[0]["MOF"]) / 100d, 2)), 2));
                        }
                        else
                        {
                            tempTable.Rows[0]["Sec_TopUp"] = 0d;
                        }
                        //Secuirty_SellDown
                        if (tempTable.Rows[0]["RevisedMofStatus"] == "NM")
                        {
                            // MOF of exactly 100 would make 1 - MOF/100 zero, so the divisor is
                            // replaced by 1 and the sell-down equals the cash top-up.
                            if (Convert.ToDouble(tempTable.Rows[0]["MOF"]) == 100d)
                            {
                                tempTable.Rows[0]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[0]["Cash_TopUp"]) / 1d, 2));
                            }
                            else
                            {
                                // Example: top-up 100 and MOF 40 give divisor 0.60, so
                                // Sec_SellDown is 166.67.
                                tempTable.Rows[0]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[0]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(1d - Convert.ToDouble(tempTable.Rows[0]["MOF"]) / 100d, 2)), 2));
                            }
                        }
                        else if (Convert.ToDouble(tempTable.Rows[0]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[0]["MOF"]) & Convert.ToDouble(tempTable.Rows[0]["MOF"]) != 0d)
                        {
                            if (Convert.ToDouble(tempTable.Rows[0]["MOF"]) == 100d)
                            {
                                tempTable.Rows[0]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[0]["Cash_TopUp"]) / 1d, 2));
                            }
                            else
                            {
                                tempTable.Rows[0]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[0]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(1d - Convert.ToDouble(tempTable.Rows[0]["MOF"]) / 100d, 2)), 2));
                            }
                        }
                        else
                        {
                            tempTable.Rows[0]["Sec_SellDown"] = 0d;
                        }
                        //Margin Call
                        if (tempTable.Rows[0]["RevisedMofStatus"] == "NM")
                        {
                            // An NM row goes straight to FORCE SELL regardless of the bands below.
                            tempTable.Rows[0]["Margin_Call"] = "FORCE SELL";
                            tempTable.Rows[0]["CombineMarginStatus"] = "FORCE SELL";
                            tempTable.Rows[0]["Marginstatus"] = "Insufficient";
                        }
                        else if ((Convert.ToDouble(tempTable.Rows[0]["Revised_MOF"]) <= Convert.ToDouble(tempTable.Rows[0]["MOF"])))
                        {
                            tempTable.Rows[0]["Margin_Call"] = "OK";
                            tempTable.Rows[0]["CombineMarginStatus"] = "OK";
                            tempTable.Rows[0]["Marginstatus"] = "Sufficient";
                        }
                        else if (Convert.ToDouble(tempTable.Rows[0]["MOF"]) < Convert.ToDouble(tempTable.Rows[0]["Revised_MOF"]) & Convert.ToDouble(tempTable.Rows[0]["Revised_MOF"]) < Convert.ToDouble(MarginCall) * 100d + Convert.ToDouble(tempTable.Rows[0]["MOF"]))
                        {
                            // The bands sit above MOF by MarginCall*100 and ForceSell*100 points.
                            // Example: MOF 50, MarginCall "0.05" and ForceSell "0.15" give limits
                            // 55 and 65, so Revised_MOF 52 is MARGIN EXCEEDED, 60 is MARGIN CALL
                            // and 70 is FORCE SELL.
                            tempTable.Rows[0]["Margin_Call"] = "MARGIN EXCEEDED";
                            tempTable.Rows[0]["CombineMarginStatus"] = "MARGIN EXCEEDED";
                            tempTable.Rows[0]["Marginstatus"] = "Insufficient";
                        }
                        else if ((Convert.ToDouble(MarginCall) * 100d + Convert.ToDouble(tempTable.Rows[0]["MOF"])) <= Convert.ToDouble(tempTable.Rows[0]["Revised_MOF"]) & Convert.ToDouble(tempTable.Rows[0]["Revised_MOF"]) < Convert.ToDouble(ForceSell) * 100d + Convert.ToDouble(tempTable.Rows[0]["MOF"]))
                        {
                            tempTable.Rows[0]["Margin_Call"] = "MARGIN CALL";
                            tempTable.Rows[0]["CombineMarginStatus"] = "MARGIN CALL";
                            tempTable.Rows[0]["Marginstatus"] = "Insufficient";
                        }
                        else
                        {
                            tempTable.Rows[0]["Margin_Call"] = "FORCE SELL";
                            tempTable.Rows[0]["CombineMarginStatus"] = "FORCE SELL";
                            tempTable.Rows[0]["Marginstatus"] = "Insufficient";
                        }
                        //LimitStatus
                        if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) > 0d)
                        {
                            // Rows.Count - 1 is row 0 in this path, so the status comes from the
                            // row's own exposure. A credit exposure is always OK.
                            tempTable.Rows[0]["LimitStatus"] = "OK";
                        }
                        else
                        {
                            // Example: exposure -1200 against LimitAmountSGD 1000 gives a ratio of
                            // 1.2, so the status is LIMIT EXCEEDED. Exactly 1.0 stays OK.
                            percentage_Exceeded = Math.Abs(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"])) / Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]);
                            tempTable.Rows[0]["LimitStatus"] = Interaction.IIf((percentage_Exceeded > 1d), "LIMIT EXCEEDED", "OK");
                        }
                        //Combine Limit Status
                        tempTable.Rows[0]["TotalDrawingLimit"] = ttl_DrLmt;
                        // This overwrites the CombineMarginStatus set in the margin block, so the
                        // column ends as OK or MARGIN EXCEEDED only. Example: |-1200| / 1000 = 1.2
                        // gives MARGIN EXCEEDED. With a zero denominator, double division gives
                        // Infinity (exceeded), or NaN when exposure is also 0, which compares
                        // false and gives OK.
                        percentage_Exceeded = Math.Abs(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"])) / totaldrawinglimit;
                        tempTable.Rows[0]["CombineMarginStatus"] = Interaction.IIf((percentage_Exceeded > 1d), "MARGIN EXCEEDED", "OK");
                        //Check if Drawing Limit > LimitAmountSGD,then DrawingLimit = LimitAmountSGD
                        tempLmt = Convert.ToDouble(tempTable.Rows[0]["TotalDrawingLimit"]);
                        // The stored TotalDrawingLimit is ttl_DrLmt, but the working figure is
                        // capped at the facility limit. Example: 1500 against 1000 leaves tempLmt
                        // at 1000.
                        if (tempLmt > Convert.ToDouble(tempTable.Rows[0]["LimitAmountSGD"]))
                        {
                            tempLmt = Convert.ToDouble(tempTable.Rows[0]["LimitAmountSGD"]);
                        }
                        //Update Temptable in Actual Table
                        rows[0]["TotalDrawingLimit"] = tempLmt;
                        rows[0]["Drawing_Limit"] = tempTable.Rows[0]["Drawing_Limit"];
                        rows[0]["LimitStatus"] = tempTable.Rows[0]["LimitStatus"];
                        rows[0]["CombineMarginStatus"] = tempTable.Rows[0]["CombineMarginStatus"];
                        rows[0]["AdjBalance"] = tempTable.Rows[0]["AdjBalance"];
                        rows[0]["Revised_MOF"] = tempTable.Rows[0]["Revised_MOF"];
                        rows[0]["Cash_TopUp"] = tempTable.Rows[0]["Cash_TopUp"];
                        rows[0]["Sec_TopUp"] = tempTable.Rows[0]["Sec_TopUp"];
                        rows[0]["Sec_SellDown"] = tempTable.Rows[0]["Sec_SellDown"];
                        rows[0]["Margin_Call"] = tempTable.Rows[0]["Margin_Call"];
                        rows[0]["Marginstatus"] = tempTable.Rows[0]["Marginstatus"];
                        rows[0]["RevisedMofStatus"] = tempTable.Rows[0]["RevisedMofStatus"];
                        //Cashwithdrawl
                        if (Convert.ToDouble(tempTable.Rows[0]["TotalExposureAmountSGD"]) > 0d)
                        {
                            // Example with tempLmt 1000: a credit of 200 gives 1200 (this branch
                            // is not capped at the limit), a debit of -300 gives 700, and a debit
                            // of -1300 gives -300, which the next branch floors at 0.
                            tempTable.Rows[0]["CashWithdrawLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[0]["TotalExposureAmountSGD"]) + tempLmt, 2));
                        }
                        else if (Convert.ToDouble(tempTable.Rows[0]["TotalExposureAmountSGD"]) + tempLmt < 0d)
                        {
                            tempTable.Rows[0]["CashWithdrawLimit"] = 0d;
                        }
                        else if (Convert.ToDouble(tempTable.Rows[0]["TotalExposureAmountSGD"]) + tempLmt > Convert.ToDouble(tempTable.Rows[0]["LimitAmountSGD"]))
                        {
                            tempTable.Rows[0]["CashWithdrawLimit"] = tempTable.Rows[0]["LimitAmountSGD"];
                        }
                        else
                        {
                            tempTable.Rows[0]["CashWithdrawLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[0]["TotalExposureAmountSGD"]) + tempLmt, 2));
                        }
                        // The one-row path assigns the row's collateral outright rather than
                        // adding to the running total.
                        totalCollateral = Convert.ToDouble(tempTable.Rows[0]["Revised_Collateral"]);
                        if (totalCollateral == 0d)
                        {
                            // Without collateral the row's own MOF fraction is used; otherwise
                            // drawing limit over collateral. Example: tempLmt 1000 and collateral
                            // 2500 give 0.4.
                            mofRatio = Convert.ToDouble(tempTable.Rows[0]["MOF"]) / 100d;
                        }
                        else
                        {
                            mofRatio = tempLmt / totalCollateral;
                        }
                        // Starts the trading limit at 0 when nothing can be withdrawn. For finite
                        // values, one of the branches below then assigns it again.
                        if (Convert.ToDouble(tempTable.Rows[0]["CashWithdrawLimit"]) == 0d)
                            tempTable.Rows[0]["AvbTradingLimit"] = 0d;
                        // ar is headroom under the facility limit. A credit exposure (Limit +
                        // exposure > Limit) gives the full limit; a debit reduces it. Example:
                        // limit 1000 and exposure -300 give 700.
                        if (Convert.ToDouble(tempTable.Rows[0]["LimitAmountSGD"]) + Convert.ToDouble(tempTable.Rows[0]["TotalExposureAmountSGD"]) > Convert.ToDouble(tempTable.Rows[0]["LimitAmountSGD"]))
                        {
                            ar = Convert.ToDouble(tempTable.Rows[0]["LimitAmountSGD"]);
                        }
                        else
                        {
                            ar = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[0]["LimitAmountSGD"]) + Convert.ToDouble(tempTable.Rows[0]["TotalExposureAmountSGD"]), 2));
                        }
                        //If Amt in CR ,then  AvlTrading is Sum Of Limit & Exposure Amount
                        if (Convert.ToDouble(tempTable.Rows[0]["TotalExposureAmountSGD"]) > 0d)
                        {
                            // For a credit, the withdraw limit is grossed up by 1/(1 - mofRatio)
                            // and capped at limit plus credit. Example: CWL 1200 and mofRatio 0.4
                            // give 2000, capped at 1000 + 200 = 1200.
                            if (Convert.ToDouble(tempTable.Rows[0]["CashWithdrawLimit"]) / Convert.ToDouble(Strings.FormatNumber(1d - mofRatio, 2)) > ar + Convert.ToDouble(tempTable.Rows[0]["TotalExposureAmountSGD"]))
                            {
                                tempTable.Rows[0]["AvbTradingLimit"] = Convert.ToDouble(Strings.FormatNumber(ar + Convert.ToDouble(tempTable.Rows[0]["TotalExposureAmountSGD"]), 2));
                            }
                            else
                            {
                                tempTable.Rows[0]["AvbTradingLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[0]["CashWithdrawLimit"]) / Convert.ToDouble(Strings.FormatNumber(1d - mofRatio, 2)), 2));
                            }
                        }
                        else if (Convert.ToDouble(tempTable.Rows[0]["CashWithdrawLimit"]) / Convert.ToDouble(Strings.FormatNumber(1d - mofRatio, 2)) < ar)
                        {
                            // For a debit, the grossed-up withdraw limit is used only while it
                            // stays under ar; otherwise ar is used. Example: CWL 700 and mofRatio
                            // 0.4 give 1166.67, which is at least 700, so the result is 700.
                            tempTable.Rows[0]["AvbTradingLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[0]["CashWithdrawLimit"]) / Convert.ToDouble(Strings.FormatNumber(1d - mofRatio, 2)), 2));
                        }
                        else if ((Convert.ToDouble(tempTable.Rows[0]["CashWithdrawLimit"]) / Convert.ToDouble(Strings.FormatNumber(1d - mofRatio, 2)) >= ar))
                        {
                            tempTable.Rows[0]["AvbTradingLimit"] = ar;
                        }
                        // Negative headroom (a debit beyond the limit) would leave a negative
                        // trading limit, so it is floored at zero.
                        if (Convert.ToDouble(tempTable.Rows[0]["AvbTradingLimit"]) < 0d)
                        {
                            tempTable.Rows[0]["AvbTradingLimit"] = 0d;
                        }
                        //Update Temptable in Actual Table
                        rows[0]["CashWithdrawLimit"] = tempTable.Rows[0]["CashWithdrawLimit"];
                        // With flagNoStocks, the live row's trading limit is the cash withdraw
                        // limit and the grossed-up figure is ignored.
                        if (flagNoStocks)
                            rows[0]["AvbTradingLimit"] = tempTable.Rows[0]["CashWithdrawLimit"];
                        else
                            rows[0]["AvbTradingLimit"] = tempTable.Rows[0]["AvbTradingLimit"];
                        // Math.Round with no mode argument rounds midpoints to the nearest even
                        // digit.
                        rows[0]["TotalExposureAmountSGD"] = Math.Round(Convert.ToDouble(rows[0]["TotalExposureAmountSGD"]), 2);
                        // Ends this group. None of the running totals are cleared, so they carry
                        // into the next group.
                        continue;
                    }

                    // min(MOF) is a DataTable aggregate inside the filter, so Select returns the
                    // rows holding the smallest MOF. Example: MOFs 50, 40 and 60 give 0.40.
                    if (tempTable.Select("MOF = min(MOF)").GetLength(0) > 0)
                    {
                        minofMOFs = Convert.ToDouble(System.Data.DataTableExtensions.CopyToDataTable(tempTable.Select("MOF = min(MOF)")).Rows[0]["MOF"]);
                        minofMOFs = minofMOFs / 100d;
                    }
                    //Get Col wise drawing Limit by Sec Group and check zero for all security
                    int totalSecuritisedStock = 0, totalSecuritycategory = 0, totalstockBalance = 0;
                    // With flagNoStocks, only rows with a nonzero drawing limit are counted, and
                    // Sec_Group is ignored.
                    if (flagNoStocks)
                    {
                        for (int k = 0; k <= tempTable.Rows.Count - 1; k++)
                        {
                            //Check if FD,Cash,Bond,(Non Loan ,Non OD)
                            if (Convert.ToDouble(tempTable.Rows[k]["Drawing_Limit"]) == 0)
                            {
                                totalSecuritisedStock = totalSecuritisedStock + 0;
                            }
                            else
                            {
                                totalSecuritisedStock = totalSecuritisedStock + 1;
                            }
                        }
                    }
                    else
                    {
                        // Sec_Group is tested by case-sensitive substring in the order FD, CASH,
                        // BND, PROP, OTHER, IN, DCI, and the first match wins. In each named
                        // group, a nonzero-limit row raises both the category count and the
                        // securitised count; a zero-limit row changes neither.
                        for (int k = 0; k <= tempTable.Rows.Count - 1; k++)
                        {
                            //Check if FD,Cash,Bond,(Non Loan ,Non OD)
                            if (tempTable.Rows[k]["Sec_Group"].ToString().Contains("FD"))
                            {
                                if (Convert.ToDouble(tempTable.Rows[k]["Drawing_Limit"]) == 0)
                                {
                                    totalSecuritycategory = totalSecuritycategory + 0;
                                    totalSecuritisedStock = totalSecuritisedStock + 0;
                                }
                                else
                                {
                                    totalSecuritycategory = totalSecuritycategory + 1;
                                    totalSecuritisedStock = totalSecuritisedStock + 1;
                                }
                            }
                            else if (tempTable.Rows[k]["Sec_Group"].ToString().Contains("CASH"))
                            {
                                if (Convert.ToDouble(tempTable.Rows[k]["Drawing_Limit"]) == 0)
                                {
                                    totalSecuritycategory = totalSecuritycategory + 0;
                                    totalSecuritisedStock = totalSecuritisedStock + 0;
                                }
                                else
                                {
                                    totalSecuritycategory = totalSecuritycategory + 1;
                                    totalSecuritisedStock = totalSecuritisedStock + 1;
                                }
                            }
                            else if (tempTable.Rows[k]["Sec_Group"].ToString().Contains("BND"))
                            {
                                if (Convert.ToDouble(tempTable.Rows[k]["Drawing_Limit"]) == 0)
                                {
                                    totalSecuritycategory = totalSecuritycategory + 0;
                                    totalSecuritisedStock = totalSecuritisedStock + 0;
                                }
                                else
                                {
                                    totalSecuritycategory = totalSecuritycategory + 1;
                                    totalSecuritisedStock = totalSecuritisedStock + 1;
                                }
                            }
                            else if (tempTable.Rows[k]["Sec_Group"].ToString().Contains("PROP"))
                            {
                                if (Convert.ToDouble(tempTable.Rows[k]["Drawing_Limit"]) == 0)
                                {
                                    totalSecuritycategory = totalSecuritycategory + 0;
                                    totalSecuritisedStock = totalSecuritisedStock + 0;
                                }
                                else
                                {
                                    totalSecuritycategory = totalSecuritycategory + 1;
                                    totalSecuritisedStock = totalSecuritisedStock + 1;
                                }
                            }
                            else if (tempTable.Rows[k]["Sec_Group"].ToString().Contains("OTHER"))
                            {
                                if (Convert.ToDouble(tempTable.Rows[k]["Drawing_Limit"]) == 0)
                                {
                                    totalSecuritycategory = totalSecuritycategory + 0;
                                    totalSecuritisedStock = totalSecuritisedStock + 0;
                                }
                                else
                                {
                                    totalSecuritycategory = totalSecuritycategory + 1;
                                    totalSecuritisedStock = totalSecuritisedStock + 1;
                                }
                            }
                            else if (tempTable.Rows[k]["Sec_Group"].ToString().Contains("IN"))
                            {
                                if (Convert.ToDouble(tempTable.Rows[k]["Drawing_Limit"]) == 0)
                                {
                                    totalSecuritycategory = totalSecuritycategory + 0;
                                    totalSecuritisedStock = totalSecuritisedStock + 0;
                                }
                                else
                                {
                                    totalSecuritycategory = totalSecuritycategory + 1;
                                    totalSecuritisedStock = totalSecuritisedStock + 1;
                                }
                            }
                            else if (tempTable.Rows[k]["Sec_Group"].ToString().Contains("DCI"))
                            {
                                if (Convert.ToDouble(tempTable.Rows[k]["Drawing_Limit"]) == 0)
                                {
                                    totalSecuritycategory = totalSecuritycategory + 0;
                                    totalSecuritisedStock = totalSecuritisedStock + 0;
                                }
                                else
                                {
                                    totalSecuritycategory = totalSecuritycategory + 1;
                                    totalSecuritisedStock = totalSecuritisedStock + 1;
                                }
                            }
                            else
                            {
                                if (Convert.ToDouble(tempTable.Rows[k]["Drawing_Limit"]) == 0)
                                {
                                    // A zero-limit row outside the named groups sets the category
                                    // count to -1 rather than subtracting, wiping earlier counts.
                                    // Example: FD nonzero, then this case, then CASH nonzero gives
                                    // 1, -1, 0.
                                    totalSecuritycategory = -1;
                                    totalSecuritisedStock = totalSecuritisedStock + 0;
                                    totalstockBalance = totalstockBalance + 0;
                                }
                                else
                                {
                                    totalSecuritisedStock = totalSecuritisedStock + 1;
                                    totalstockBalance = totalstockBalance + 1;
                                }
                            }
                        }
                    }
                    //Calculate Drawing Limit
                    if (flagNoStocks)
                    {
                        // Example: three nonzero rows give "3", and none gives "S". Without
                        // flagNoStocks, any nonzero row outside the named groups gives "S";
                        // otherwise the category count becomes the text, for example "2".
                        if (totalSecuritisedStock == 0)
                        {
                            //All Security Zero
                            trdlimoverwrhistory = "S";
                        }
                        else
                        {
                            //Security level drawing power
                            trdlimoverwrhistory = Conversions.ToString(totalSecuritisedStock);
                        }
                    }
                    else if (totalstockBalance > 0)
                    {
                        //Trading Limit validated for Stocks Only,Individual Stocks ownly
                        trdlimoverwrhistory = "S";
                    }
                    else
                    {
                        //Trading Limit validated for Stocks and secutities
                        trdlimoverwrhistory = Conversions.ToString(totalSecuritycategory);
                    }
                    // Runs over every row except the last, which the block after the loop handles.
                    // The branch is chosen by comparing Customer_ID with custid, which the first
                    // row sets and a new-customer row replaces, so row order drives all running
                    // totals.
                    for (int i = 0; i <= tempTable.Rows.Count - 2; i++)
                    {
                        if (i == 0)
                        {
                            // The first row of the group starts a fresh chain for prevtt and
                            // ttl_AdjBal, but not for avb_Limit or totaldrawinglimit.
                            ttl_AdjBal = 0d;
                            custid = Convert.ToInt32(tempTable.Rows[i]["Customer_ID"]);
                            xx = tempTable.Rows[i]["FacType"].ToString();
                            // lmt1 is the raw drawing limit before capping against the facility
                            // limit.
                            lmt1 = Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            //individual stocks
                            if (lmt1 == 0)
                            {
                                ar1 = 0d;
                                dr1 = 0d;
                            }
                            else
                            {
                                // Example with limit 1000: lmt1 400 gives ar1 400 and dr1 400.
                                // lmt1 1500 gives ar1 1000, and dr1 becomes 1000 minus prevtt,
                                // where prevtt is any carry from an earlier group, floored at 0.
                                ar1 = Math.Min(Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]), lmt1);
                                if (ar1 < Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]))
                                {
                                    dr1 = Math.Min(lmt1, ar1);
                                }
                                else if (Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]) - prevtt < 0)
                                {
                                    dr1 = 0d;
                                }
                                else
                                {
                                    dr1 = Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]) - prevtt;
                                }
                            }
                            // prevtt restarts from this row's capped limit, so later same-customer
                            // rows cap against limit minus ar1.
                            prevtt = ar1;
                            tempTable.Rows[i]["Drawing_Limit"] = Strings.FormatNumber(dr1, 2);
                            //drawing power
                            totaldrawinglimit = totaldrawinglimit + Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            sumDrawingLimit = sumDrawingLimit + Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            // Negating turns the drawing limit into a debit, so ar = dr +
                            // avb_Limit tracks how much debit the rows so far can absorb.
                            dr = -1d * Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            if (dr == 0d)
                            {
                                ar = 0d;
                                pp = 0d;
                            }
                            else
                            {
                                // With history "1", ar is the row's own exposure, so the test
                                // below (ar > exposure) fails and the row takes the whole debit.
                                // Example: exposure -300 and avb_Limit 0 give pp -300, while
                                // exposure 200 gives pp 0.
                                if (Operators.CompareString(trdlimoverwrhistory, Conversions.ToString(1), false) == 0)
                                {
                                    ar = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]), 2));
                                }
                                else
                                {
                                    ar = Convert.ToDouble(Strings.FormatNumber(dr + avb_Limit, 2));
                                }
                                // Example: dr -400, avb_Limit 0, exposure -1000 give ar -400,
                                // which is above -1000, so pp -400 (the full limit is used). With
                                // exposure -300, ar is not above it and -300 - 0 is not positive,
                                // so pp -300.
                                if (ar > Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]))
                                {
                                    pp = Convert.ToDouble(Strings.FormatNumber(dr, 2));
                                }
                                else if (Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) - avb_Limit > 0d)
                                {
                                    pp = 0d;
                                }
                                else
                                {
                                    pp = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) - avb_Limit, 2));
                                }
                            }
                            // The next row measures its debit against this row's ar.
                            avb_Limit = ar;
                            // AdjBalance is what the row's revised margin, top-ups and status are
                            // all built from.
                            tempTable.Rows[i]["AdjBalance"] = Convert.ToDouble(Strings.FormatNumber(pp, 2));
                            totalAdjBal = totalAdjBal + Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]);
                            ttl_AdjBal = ttl_AdjBal + Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]);
                            //Revised MOF 
                            if (Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) == 0d & Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) != 0d)
                            {
                                // Every case in this chain sets RevisedMofStatus to empty, so NM
                                // never arises in the first-row branch, and the NM-gated blocks
                                // below act only through Revised_MOF > MOF. A ratio is produced
                                // only for a negative balance with nonzero collateral and drawing
                                // limit.
                                tempTable.Rows[i]["Revised_MOF"] = 0d;
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            else if ((Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) == 0d & Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) == 0d))
                            {
                                tempTable.Rows[i]["Revised_MOF"] = 0d;
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) > 0d)
                            {
                                //Adjusted Balance is Credit
                                tempTable.Rows[i]["Revised_MOF"] = 0d;
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) == 0d && Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) != 0d)
                            {
                                //Adjusted Balance is 0 
                                //To Avoid Error "DivisionbyZero"
                                tempTable.Rows[i]["Revised_MOF"] = 0d;
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) != 0d && Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) == 0d)
                            {
                                //To Avoid Error "DivisionbyZero"
                                tempTable.Rows[i]["Revised_MOF"] = 0d;
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]) / (Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d) == 0d)
                            {
                                //To Avoid Error "DivisionbyZero" is Revised MOF OBtained is 0
                                tempTable.Rows[i]["Revised_MOF"] = 0d;
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            else
                            {
                                // Example: AdjBalance -400 and collateral 500 give 80.00.
                                tempTable.Rows[i]["Revised_MOF"] = Convert.ToDouble(Strings.FormatNumber((Math.Abs(Convert.ToDouble(tempTable.Rows[i]["AdjBalance"])) / Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) * 100d), 2));
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            //Cash_Top/Sec Top /Sec_SellDown Up when Revised MoF Meet
                            if (tempTable.Rows[i]["RevisedMofStatus"] == "NM")
                            {
                                // Example: AdjBalance -400 and Drawing_Limit 300 give a cash
                                // top-up of 100.
                                tempTable.Rows[i]["Cash_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Math.Abs(Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) + Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"])), 2));
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[i]["MOF"]) & Convert.ToDouble(tempTable.Rows[i]["MOF"]) != 0d)
                            {
                                tempTable.Rows[i]["Cash_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Math.Abs(Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) + Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"])), 2));
                            }
                            else
                            {
                                tempTable.Rows[i]["Cash_TopUp"] = 0d;
                            }
                            //Secuirty_TopUp
                            if (tempTable.Rows[i]["RevisedMofStatus"] == "NM")
                            {
                                // Example: a top-up of 100 at MOF 80 gives 100 / 0.80 = 125.
                                tempTable.Rows[i]["Sec_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d, 2)), 2));
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[i]["MOF"]) & Convert.ToDouble(tempTable.Rows[i]["MOF"]) != 0d)
                            {
                                tempTable.Rows[i]["Sec_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d, 2)), 2));
                            }
                            else
                            {
                                tempTable.Rows[i]["Sec_TopUp"] = 0d;
                            }
                            //Secuirty_SellDown
                            if (tempTable.Rows[i]["RevisedMofStatus"] == "NM")
                            {
                                // MOF 100 takes the divisor of 1, as in the one-row path.
                                if (Convert.ToDouble(tempTable.Rows[i]["MOF"]) == 100d)
                                {
                                    tempTable.Rows[i]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / 1d, 2));
                                }
                                else
                                {
                                    tempTable.Rows[i]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(1d - Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d, 2)), 2));
                                }
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[i]["MOF"]) & Convert.ToDouble(tempTable.Rows[i]["MOF"]) != 0d)
                            {
                                if (Convert.ToDouble(tempTable.Rows[i]["MOF"]) == 100d)
                                {
                                    tempTable.Rows[i]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / 1d, 2));
                                }
                                else
                                {
                                    tempTable.Rows[i]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(1d - Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d, 2)), 2));
                                }
                            }
                            else
                            {
                                tempTable.Rows[i]["Sec_SellDown"] = 0d;
                            }
                            //Margin Call
                            if (tempTable.Rows[i]["RevisedMofStatus"] == "NM")
                            {
                                // Same banding as the one-row path, with MarginCall and ForceSell
                                // points added on top of MOF.
                                tempTable.Rows[i]["Margin_Call"] = "FORCE SELL";
                                tempTable.Rows[i]["CombineMarginStatus"] = "FORCE SELL";
                                tempTable.Rows[i]["Marginstatus"] = "Insufficient";
                            }
                            else if ((Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) <= Convert.ToDouble(tempTable.Rows[i]["MOF"])))
                            {
                                tempTable.Rows[i]["Margin_Call"] = "OK";
                                tempTable.Rows[i]["CombineMarginStatus"] = "OK";
                                tempTable.Rows[i]["Marginstatus"] = "Sufficient";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["MOF"]) < Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) & Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) < Convert.ToDouble(MarginCall) * 100d + Convert.ToDouble(tempTable.Rows[i]["MOF"]))
                            {
                                tempTable.Rows[i]["Margin_Call"] = "MARGIN EXCEEDED";
                                tempTable.Rows[i]["CombineMarginStatus"] = "MARGIN EXCEEDED";
                                tempTable.Rows[i]["Marginstatus"] = "Insufficient";
                            }
                            else if ((Convert.ToDouble(MarginCall) * 100d + Convert.ToDouble(tempTable.Rows[i]["MOF"])) <= Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) & Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) < Convert.ToDouble(ForceSell) * 100d + Convert.ToDouble(tempTable.Rows[i]["MOF"]))
                            {
                                tempTable.Rows[i]["Margin_Call"] = "MARGIN CALL";
                                tempTable.Rows[i]["CombineMarginStatus"] = "MARGIN CALL";
                                tempTable.Rows[i]["Marginstatus"] = "Insufficient";
                            }
                            else
                            {
                                tempTable.Rows[i]["Margin_Call"] = "FORCE SELL";
                                tempTable.Rows[i]["CombineMarginStatus"] = "FORCE SELL";
                                tempTable.Rows[i]["Marginstatus"] = "Insufficient";
                            }
                            //LimitStatus
                            if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) > 0d)
                            {
                                // Every row in the group is judged by the group's last row's
                                // exposure and limit, so all rows share one LimitStatus.
                                tempTable.Rows[i]["LimitStatus"] = "OK";
                            }
                            else
                            {
                                percentage_Exceeded = Math.Abs(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"])) / Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]);
                                tempTable.Rows[i]["LimitStatus"] = Interaction.IIf((percentage_Exceeded > 1d), "LIMIT EXCEEDED", "OK");
                            }
                            //Combine Limit Status
                            tempTable.Rows[i]["TotalDrawingLimit"] = ttl_DrLmt;
                            // totaldrawinglimit here holds only the capped limits added so far
                            // (plus any carry), while the numerator is the last row's exposure.
                            // Example: exposure -900 over 400 gives 2.25, so MARGIN EXCEEDED.
                            percentage_Exceeded = Math.Abs(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"])) / totaldrawinglimit;
                            tempTable.Rows[i]["CombineMarginStatus"] = Interaction.IIf((percentage_Exceeded > 1d), "MARGIN EXCEEDED", "OK");
                            //Check if Drawing Limit > LimitAmountSGD,then DrawingLimit = LimitAmountSGD
                            tempLmt = Convert.ToDouble(tempTable.Rows[i]["TotalDrawingLimit"]);
                            if (tempLmt > Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]))
                            {
                                tempLmt = Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]);
                            }
                            //Update tempTable Changes Into Actual
                            rows[i]["TotalDrawingLimit"] = tempLmt;
                            rows[i]["LimitStatus"] = tempTable.Rows[i]["LimitStatus"];
                            rows[i]["CombineMarginStatus"] = tempTable.Rows[i]["CombineMarginStatus"];
                            rows[i]["AdjBalance"] = tempTable.Rows[i]["AdjBalance"];
                            rows[i]["Revised_MOF"] = tempTable.Rows[i]["Revised_MOF"];
                            rows[i]["Cash_TopUp"] = tempTable.Rows[i]["Cash_TopUp"];
                            rows[i]["Sec_TopUp"] = tempTable.Rows[i]["Sec_TopUp"];
                            rows[i]["Sec_SellDown"] = tempTable.Rows[i]["Sec_SellDown"];
                            rows[i]["Margin_Call"] = tempTable.Rows[i]["Margin_Call"];
                            rows[i]["Marginstatus"] = tempTable.Rows[i]["Marginstatus"];
                            //Write the common changes in Actual Here
                            rows[i]["Drawing_Limit"] = tempTable.Rows[i]["Drawing_Limit"];
                            rows[i]["RevisedMofStatus"] = tempTable.Rows[i]["RevisedMofStatus"];
                            //Cashwithdrawl
                            if (Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) > 0d)
                            {
                                // Same withdraw-limit rules as the one-row path, using the capped
                                // tempLmt.
                                tempTable.Rows[i]["CashWithdrawLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) + tempLmt, 2));
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) + tempLmt < 0d)
                            {
                                tempTable.Rows[i]["CashWithdrawLimit"] = 0d;
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) + tempLmt > Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]))
                            {
                                tempTable.Rows[i]["CashWithdrawLimit"] = tempTable.Rows[i]["LimitAmountSGD"];
                            }
                            else
                            {
                                tempTable.Rows[i]["CashWithdrawLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) + tempLmt, 2));
                            }
                            // Collateral from multi-row rows accumulates here.
                            totalCollateral = totalCollateral + Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]);
                            rows[i]["CashWithdrawLimit"] = tempTable.Rows[i]["CashWithdrawLimit"];
                            // Without flagNoStocks, the live row gets whatever AvbTradingLimit the
                            // scratch row already holds. The block after the loop then copies the
                            // last row's trading limit onto every row of the group.
                            if (flagNoStocks)
                                rows[i]["AvbTradingLimit"] = tempTable.Rows[i]["CashWithdrawLimit"];
                            else
                            {
                                rows[i]["AvbTradingLimit"] = tempTable.Rows[i]["AvbTradingLimit"];
                            }
                            // Rounds the live exposure to cents for display.
                            rows[i]["TotalExposureAmountSGD"] = Math.Round(Convert.ToDouble(rows[i]["TotalExposureAmountSGD"]), 2);
                        }
                        else if (custid == Convert.ToDouble(tempTable.Rows[i]["Customer_ID"]))
                        {
                            // A later row of the same customer continues the cumulative cap from
                            // prevtt.
                            tempLmt = 0d;
                            tempPrevtt = 0d;
                            dr1 = 0d;
                            tempLmt = Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            // tempPrevtt is the uncapped cumulative limit including this row.
                            // Example: prevtt 400 and Drawing_Limit 300 give 700.
                            tempPrevtt = tempLmt + prevtt;
                            if (tempLmt == 0)
                            {
                                dr1 = 0d;
                            }
                            else if (tempPrevtt < Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]))
                            {
                                // Below the facility limit the row keeps its own limit. Example:
                                // limit 1000, prevtt 400, Drawing_Limit 300 give 300;
                                // Drawing_Limit 800 instead gives cumulative 1200, so dr1 is 1000
                                // - 400 = 600.
                                dr1 = Math.Min(tempLmt, tempPrevtt);
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]) - prevtt < 0)
                            {
                                dr1 = 0d;
                            }
                            else
                            {
                                dr1 = Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]) - prevtt;
                            }
                            // prevtt keeps the uncapped cumulative value. Once it passes the
                            // limit, later rows get 0 through the branch that tests limit minus
                            // prevtt.
                            prevtt = tempPrevtt;
                            tempTable.Rows[i]["Drawing_Limit"] = Strings.FormatNumber(dr1, 2);
                            //Summation Of DrawingLimit
                            totaldrawinglimit = totaldrawinglimit + Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            sumDrawingLimit = sumDrawingLimit + Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            dr = 0d;
                            pp = 0d;
                            dr = -1d * Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            // Unlike the first row, history "1" has no effect here, and ar is
                            // always this row's debit added to the running balance.
                            ar = Convert.ToDouble(Strings.FormatNumber((dr + avb_Limit), 2));
                            //Summation Of Adjbal,so for Adj Dr
                            //if dr==0 then no sec 
                            if (dr == 0d)
                            {
                                // Example: avb_Limit -400 and dr -600 give ar -1000. With exposure
                                // -700, ar is not above it and -700 - (-400) = -300 is not
                                // positive, so pp is -300, the part of the debit earlier rows did
                                // not take.
                                pp = 0d;
                            }
                            else if (ar > Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]))
                            {
                                pp = Convert.ToDouble(Strings.FormatNumber(dr, 2));
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) - avb_Limit > 0d)
                            {
                                pp = 0d;
                            }
                            else
                            {
                                pp = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) - avb_Limit, 2));
                            }
                            avb_Limit = ar;
                            // The balance stored is rounded to two places, and the rounded figure
                            // is what the running totals add.
                            tempTable.Rows[i]["AdjBalance"] = Convert.ToDouble(Strings.FormatNumber(pp, 2));
                            totalAdjBal = totalAdjBal + Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]);
                            ttl_AdjBal = ttl_AdjBal + Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]);
                            //Revised MOF 
                            if (Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) == 0d & Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) != 0d)
                            {
                                // Same all-empty-status chain as the first row, so this branch
                                // never marks NM.
                                tempTable.Rows[i]["Revised_MOF"] = 0d;
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            else if ((Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) == 0d & Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) == 0d))
                            {
                                tempTable.Rows[i]["Revised_MOF"] = 0d;
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) > 0d)
                            {
                                //Adjusted Balance is Credit
                                tempTable.Rows[i]["Revised_MOF"] = 0d;
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) == 0d && Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) != 0d)
                            {
                                tempTable.Rows[i]["Revised_MOF"] = 0d;
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) != 0d && Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) == 0d)
                            {
                                tempTable.Rows[i]["Revised_MOF"] = 0d;
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]) / (Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d) == 0d)
                            {
                                tempTable.Rows[i]["Revised_MOF"] = 0d;
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            else
                            {
                                // Example: AdjBalance -300 and collateral 600 give 50.00.
                                tempTable.Rows[i]["Revised_MOF"] = Convert.ToDouble(Strings.FormatNumber((Math.Abs(Convert.ToDouble(tempTable.Rows[i]["AdjBalance"])) / Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) * 100d), 2));
                                tempTable.Rows[i]["RevisedMofStatus"] = "";
                            }
                            //Cash_Top/Sec Top /Sec_SellDown Up when Revised MoF Meet
                            if (tempTable.Rows[i]["RevisedMofStatus"] == "NM")
                            {
                                // Same cash top-up rule as the first row.
                                tempTable.Rows[i]["Cash_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Math.Abs(Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) + Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"])), 2));
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[i]["MOF"]) & Convert.ToDouble(tempTable.Rows[i]["MOF"]) != 0d)
                            {
                                tempTable.Rows[i]["Cash_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Math.Abs(Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) + Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"])), 2));
                            }
                            else
                            {
                                tempTable.Rows[i]["Cash_TopUp"] = 0d;
                            }
                            //Secuirty_TopUp
                            if (tempTable.Rows[i]["RevisedMofStatus"] == "NM")
                            {
                                tempTable.Rows[i]["Sec_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d, 2)), 2));
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[i]["MOF"]) & Convert.ToDouble(tempTable.Rows[i]["MOF"]) != 0d)
                            {
                                tempTable.Rows[i]["Sec_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d, 2)), 2));
                            }
                            else
                            {
                                tempTable.Rows[i]["Sec_TopUp"] = 0d;
                            }
                            //Secuirty_SellDown
                            if (tempTable.Rows[i]["RevisedMofStatus"] == "NM")
                            {
                                if (Convert.ToDouble(tempTable.Rows[i]["MOF"]) == 100d)
                                {
                                    tempTable.Rows[i]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / 1d, 2));
                                }
                                else
                                {
                                    tempTable.Rows[i]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(1d - Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d, 2)), 2));
                                }
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[i]["MOF"]) & Convert.ToDouble(tempTable.Rows[i]["MOF"]) != 0d)
                            {
                                if (Convert.ToDouble(tempTable.Rows[i]["MOF"]) == 100d)
                                {
                                    tempTable.Rows[i]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / 1d, 2));
                                }
                                else
                                {
                                    tempTable.Rows[i]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(1d - Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d, 2)), 2));
                                }
                            }
                            else
                            {
                                tempTable.Rows[i]["Sec_SellDown"] = 0d;
                            }
                            //Margin Call
                            if (tempTable.Rows[i]["RevisedMofStatus"] == "NM")
                            {
                                // Same banding as earlier; here only Revised_MOF decides the band,
                                // since the status is never NM.
                                tempTable.Rows[i]["Margin_Call"] = "FORCE SELL";
                                tempTable.Rows[i]["CombineMarginStatus"] = "FORCE SELL";
                                tempTable.Rows[i]["Marginstatus"] = "Insufficient";
                            }
                            else if ((Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) <= Convert.ToDouble(tempTable.Rows[i]["MOF"])))
                            {
                                tempTable.Rows[i]["Margin_Call"] = "OK";
                                tempTable.Rows[i]["CombineMarginStatus"] = "OK";
                                tempTable.Rows[i]["Marginstatus"] = "Sufficient";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["MOF"]) < Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) & Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) < Convert.ToDouble(MarginCall) * 100d + Convert.ToDouble(tempTable.Rows[i]["MOF"]))
                            {
                                tempTable.Rows[i]["Margin_Call"] = "MARGIN EXCEEDED";
                                tempTable.Rows[i]["CombineMarginStatus"] = "MARGIN EXCEEDED";
                                tempTable.Rows[i]["Marginstatus"] = "Insufficient";
                            }
                            else if ((Convert.ToDouble(MarginCall) * 100d + Convert.ToDouble(tempTable.Rows[i]["MOF"])) <= Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) & Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) < Convert.ToDouble(ForceSell) * 100d + Convert.ToDouble(tempTable.Rows[i]["MOF"]))
                            {
                                tempTable.Rows[i]["Margin_Call"] = "MARGIN CALL";
                                tempTable.Rows[i]["CombineMarginStatus"] = "MARGIN CALL";
                                tempTable.Rows[i]["Marginstatus"] = "Insufficient";
                            }
                            else
                            {
                                tempTable.Rows[i]["Margin_Call"] = "FORCE SELL";
                                tempTable.Rows[i]["CombineMarginStatus"] = "FORCE SELL";
                                tempTable.Rows[i]["Marginstatus"] = "Insufficient";
                            }
                            //LimitStatus
                            if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) > 0d)
                            {
                                // Again the group's last row decides the limit status for this
                                // row.
                                tempTable.Rows[i]["LimitStatus"] = "OK";
                            }
                            else
                            {
                                percentage_Exceeded = Math.Abs(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"])) / Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]);
                                tempTable.Rows[i]["LimitStatus"] = Interaction.IIf((percentage_Exceeded > 1d), "LIMIT EXCEEDED", "OK");
                            }
                            //Combine Limit Status
                            tempTable.Rows[i]["TotalDrawingLimit"] = ttl_DrLmt;
                            // Uses the running capped total so far, not the group's final total.
                            percentage_Exceeded = Math.Abs(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"])) / totaldrawinglimit;
                            tempTable.Rows[i]["CombineMarginStatus"] = Interaction.IIf((percentage_Exceeded > 1d), "MARGIN EXCEEDED", "OK");
                            //Check if Drawing Limit > LimitAmountSGD,then DrawingLimit = LimitAmountSGD
                            tempLmt = Convert.ToDouble(tempTable.Rows[i]["TotalDrawingLimit"]);
                            if (tempLmt > Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]))
                            {
                                tempLmt = Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]);
                            }
                            //Update tempTable Changes Into Actual
                            rows[i]["TotalDrawingLimit"] = tempLmt;
                            // Results go back onto the live row at the same position.
                            rows[i]["LimitStatus"] = tempTable.Rows[i]["LimitStatus"];
                            rows[i]["CombineMarginStatus"] = tempTable.Rows[i]["CombineMarginStatus"];
                            rows[i]["AdjBalance"] = tempTable.Rows[i]["AdjBalance"];
                            rows[i]["Revised_MOF"] = tempTable.Rows[i]["Revised_MOF"];
                            rows[i]["Cash_TopUp"] = tempTable.Rows[i]["Cash_TopUp"];
                            rows[i]["Sec_TopUp"] = tempTable.Rows[i]["Sec_TopUp"];
                            rows[i]["Sec_SellDown"] = tempTable.Rows[i]["Sec_SellDown"];
                            rows[i]["Margin_Call"] = tempTable.Rows[i]["Margin_Call"];
                            rows[i]["Marginstatus"] = tempTable.Rows[i]["Marginstatus"];
                            rows[i]["Drawing_Limit"] = tempTable.Rows[i]["Drawing_Limit"];
                            rows[i]["RevisedMofStatus"] = tempTable.Rows[i]["RevisedMofStatus"];
                            //Cashwithdrawl
                            if (Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) > 0d)
                            {
                                // Same withdraw-limit rules, based on tempLmt from the capped
                                // ttl_DrLmt.
                                tempTable.Rows[i]["CashWithdrawLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) + tempLmt, 2));
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) + tempLmt < 0d)
                            {
                                tempTable.Rows[i]["CashWithdrawLimit"] = 0d;
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) + tempLmt > Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]))
                            {
                                tempTable.Rows[i]["CashWithdrawLimit"] = tempTable.Rows[i]["LimitAmountSGD"];
                            }
                            else
                            {
                                tempTable.Rows[i]["CashWithdrawLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) + tempLmt, 2));
                            }
                            // Adds this row's collateral to the running total.
                            totalCollateral = totalCollateral + Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]);
                            rows[i]["CashWithdrawLimit"] = tempTable.Rows[i]["CashWithdrawLimit"];
                            // If the history is anything but "S", including counts such as "2",
                            // the trading limit falls back to the withdraw limit.
                            if (flagNoStocks)
                                rows[i]["AvbTradingLimit"] = tempTable.Rows[i]["CashWithdrawLimit"];
                            else if (Operators.CompareString(trdlimoverwrhistory, "S", false) != 0)
                                rows[i]["AvbTradingLimit"] = tempTable.Rows[i]["CashWithdrawLimit"];
                            else
                            {
                                rows[i]["AvbTradingLimit"] = tempTable.Rows[i]["AvbTradingLimit"];
                            }
                            rows[i]["TotalExposureAmountSGD"] = Math.Round(Convert.ToDouble(rows[i]["TotalExposureAmountSGD"]), 2);
                        }
                        else
                        {
                            // A Customer_ID different from custid starts a new customer. The
                            // combined-margin denominator restarts at this row's limit, while
                            // avb_Limit and prevtt are carried over.
                            totaldrawinglimit = 0d;
                            tempLmt = 0d;
                            tempPrevtt = 0d;
                            dr1 = 0d;
                            tempLmt = Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            // The cap still reads the previous customer's prevtt, and this branch
                            // does not update prevtt afterwards.
                            tempPrevtt = tempLmt + prevtt;
                            if (tempLmt == 0)
                            {
                                dr1 = 0d;
                            }
                            else if (tempPrevtt < Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]))
                            {
                                dr1 = Math.Min(tempLmt, tempPrevtt);
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]) - prevtt < 0)
                            {
                                dr1 = 0d;
                            }
                            else
                            {
                                dr1 = Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]) - prevtt;
                            }
                            // Stored as two-decimal text, like the other rows.
                            tempTable.Rows[i]["Drawing_Limit"] = Strings.FormatNumber(dr1, 2);
                            //Summation Of DrawingLimit
                            ttl_AdjBal = 0d;
                            // This row becomes the new reference customer, so the next row with
                            // the same ID takes the same-customer branch.
                            custid = Convert.ToInt32(tempTable.Rows[i]["Customer_ID"]);
                            xx = tempTable.Rows[i]["FacType"].ToString();
                            // After the reset, this row's capped limit is the whole denominator.
                            totaldrawinglimit = totaldrawinglimit + Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            sumDrawingLimit = sumDrawingLimit + Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            dr = 0d;
                            ar = 0d;
                            pp = 0d;
                            dr = -1d * Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]);
                            // The new customer's balance is still measured against avb_Limit from
                            // the previous rows.
                            ar = Convert.ToDouble(Strings.FormatNumber((dr + avb_Limit), 2));
                            //Summation Of Adjbal,so for Adj Dr
                            //if dr==0 then no sec 
                            if (dr == 0d)
                            {
                                // Same four-way choice of pp as the same-customer branch.
                                pp = 0d;
                            }
                            else if (ar > Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]))
                            {
                                pp = Convert.ToDouble(Strings.FormatNumber(dr, 2));
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) - avb_Limit > 0d)
                            {
                                pp = 0d;
                            }
                            else
                            {
                                pp = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) - avb_Limit, 2));
                            }
                            avb_Limit = ar;
                            tempTable.Rows[i]["AdjBalance"] = Convert.ToDouble(Strings.FormatNumber(pp, 2));
                            totalAdjBal = totalAdjBal + Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]);
                            ttl_AdjBal = ttl_AdjBal + Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]);
                            //Revised MOF when Total Cr
                            if (Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) >= 0)
                            {
                                // A credit or zero exposure copies MOF into Revised_MOF and zeroes
                                // all top-ups. RevisedMofStatus is not written here, so it stays
                                // DBNull and the margin block below gives OK.
                                tempTable.Rows[i]["Revised_MOF"] = tempTable.Rows[i]["MOF"];
                                tempTable.Rows[i]["Cash_TopUp"] = 0d;
                                tempTable.Rows[i]["Sec_TopUp"] = 0d;
                                tempTable.Rows[i]["Sec_SellDown"] = 0d;
                            }
                            else
                            {
                                //Revised MOF 
                                if (Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) == 0d & Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) != 0d)
                                {
                                    // A debit exposure uses the same all-empty-status chain as the
                                    // other loop branches.
                                    tempTable.Rows[i]["Revised_MOF"] = 0d;
                                    tempTable.Rows[i]["RevisedMofStatus"] = "";
                                }
                                else if ((Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) == 0d & Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) == 0d))
                                {
                                    tempTable.Rows[i]["Revised_MOF"] = 0d;
                                    tempTable.Rows[i]["RevisedMofStatus"] = "";
                                }
                                else if (Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) > 0d)
                                {
                                    //Adjusted Balance is Credit
                                    tempTable.Rows[i]["Revised_MOF"] = 0d;
                                    tempTable.Rows[i]["RevisedMofStatus"] = "";
                                }
                                else if (Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) == 0d && Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) != 0d)
                                {
                                    tempTable.Rows[i]["Revised_MOF"] = 0d;
                                    tempTable.Rows[i]["RevisedMofStatus"] = "";
                                }
                                else if (Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) != 0d && Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) == 0d)
                                {
                                    tempTable.Rows[i]["Revised_MOF"] = 0d;
                                    tempTable.Rows[i]["RevisedMofStatus"] = "";
                                }
                                else if (Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"]) / (Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d) == 0d)
                                {
                                    tempTable.Rows[i]["Revised_MOF"] = 0d;
                                    tempTable.Rows[i]["RevisedMofStatus"] = "";
                                }
                                else
                                {
                                    // Example: AdjBalance -250 and collateral 1000 give 25.00.
                                    tempTable.Rows[i]["Revised_MOF"] = Convert.ToDouble(Strings.FormatNumber((Math.Abs(Convert.ToDouble(tempTable.Rows[i]["AdjBalance"])) / Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]) * 100d), 2));
                                    tempTable.Rows[i]["RevisedMofStatus"] = "";
                                }
                                //Cash_Top/Sec Top /Sec_SellDown Up when Revised MoF Meet
                                if (tempTable.Rows[i]["RevisedMofStatus"] == "NM")
                                {
                                    // Same cash top-up rule, reached only through Revised_MOF >
                                    // MOF because NM is never set here.
                                    tempTable.Rows[i]["Cash_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Math.Abs(Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) + Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"])), 2));
                                }
                                else if (Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[i]["MOF"]) & Convert.ToDouble(tempTable.Rows[i]["MOF"]) != 0d)
                                {
                                    tempTable.Rows[i]["Cash_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Math.Abs(Convert.ToDouble(tempTable.Rows[i]["AdjBalance"]) + Convert.ToDouble(tempTable.Rows[i]["Drawing_Limit"])), 2));
                                }
                                else
                                {
                                    tempTable.Rows[i]["Cash_TopUp"] = 0d;
                                }
                                //Secuirty_TopUp
                                if (tempTable.Rows[i]["RevisedMofStatus"] == "NM")
                                {
                                    tempTable.Rows[i]["Sec_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d, 2)), 2));
                                }
                                else if (Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[i]["MOF"]) & Convert.ToDouble(tempTable.Rows[i]["MOF"]) != 0d)
                                {
                                    tempTable.Rows[i]["Sec_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d, 2)), 2));
                                }
                                else
                                {
                                    tempTable.Rows[i]["Sec_TopUp"] = 0d;
                                }
                                //Secuirty_SellDown
                                if (tempTable.Rows[i]["RevisedMofStatus"] == "NM")
                                {
                                    if (Convert.ToDouble(tempTable.Rows[i]["MOF"]) == 100d)
                                    {
                                        tempTable.Rows[i]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / 1d, 2));
                                    }
                                    else
                                    {
                                        tempTable.Rows[i]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(1d - Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d, 2)), 2));
                                    }
                                }
                                else if (Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[i]["MOF"]) & Convert.ToDouble(tempTable.Rows[i]["MOF"]) != 0d)
                                {
                                    if (Convert.ToDouble(tempTable.Rows[i]["MOF"]) == 100d)
                                    {
                                        tempTable.Rows[i]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / 1d, 2));
                                    }
                                    else
                                    {
                                        tempTable.Rows[i]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(1d - Convert.ToDouble(tempTable.Rows[i]["MOF"]) / 100d, 2)), 2));
                                    }
                                }
                                else
                                {
                                    tempTable.Rows[i]["Sec_SellDown"] = 0d;
                                }
                            }
                            //Margin Call
                            if (tempTable.Rows[i]["RevisedMofStatus"] == "NM")
                            {
                                // Banding runs for both credit and debit rows of a new customer.
                                tempTable.Rows[i]["Margin_Call"] = "FORCE SELL";
                                tempTable.Rows[i]["CombineMarginStatus"] = "FORCE SELL";
                                tempTable.Rows[i]["Marginstatus"] = "Insufficient";
                            }
                            else if ((Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) <= Convert.ToDouble(tempTable.Rows[i]["MOF"])))
                            {
                                tempTable.Rows[i]["Margin_Call"] = "OK";
                                tempTable.Rows[i]["CombineMarginStatus"] = "OK";
                                tempTable.Rows[i]["Marginstatus"] = "Sufficient";
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["MOF"]) < Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) & Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) < Convert.ToDouble(MarginCall) * 100d + Convert.ToDouble(tempTable.Rows[i]["MOF"]))
                            {
                                tempTable.Rows[i]["Margin_Call"] = "MARGIN EXCEEDED";
                                tempTable.Rows[i]["CombineMarginStatus"] = "MARGIN EXCEEDED";
                                tempTable.Rows[i]["Marginstatus"] = "Insufficient";
                            }
                            else if ((Convert.ToDouble(MarginCall) * 100d + Convert.ToDouble(tempTable.Rows[i]["MOF"])) <= Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) & Convert.ToDouble(tempTable.Rows[i]["Revised_MOF"]) < Convert.ToDouble(ForceSell) * 100d + Convert.ToDouble(tempTable.Rows[i]["MOF"]))
                            {
                                tempTable.Rows[i]["Margin_Call"] = "MARGIN CALL";
                                tempTable.Rows[i]["CombineMarginStatus"] = "MARGIN CALL";
                                tempTable.Rows[i]["Marginstatus"] = "Insufficient";
                            }
                            else
                            {
                                tempTable.Rows[i]["Margin_Call"] = "FORCE SELL";
                                tempTable.Rows[i]["CombineMarginStatus"] = "FORCE SELL";
                                tempTable.Rows[i]["Marginstatus"] = "Insufficient";
                            }
                            //LimitStatus
                            if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) > 0d)
                            {
                                // The group's last row again decides the limit status.
                                tempTable.Rows[i]["LimitStatus"] = "OK";
                            }
                            else
                            {
                                percentage_Exceeded = Math.Abs(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"])) / Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]);
                                tempTable.Rows[i]["LimitStatus"] = Interaction.IIf((percentage_Exceeded > 1d), "LIMIT EXCEEDED", "OK");
                            }
                            //Combine Limit Status
                            tempTable.Rows[i]["TotalDrawingLimit"] = ttl_DrLmt;
                            // Because totaldrawinglimit was reset, the ratio compares the last
                            // row's exposure with this row's capped limit alone.
                            percentage_Exceeded = Math.Abs(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"])) / totaldrawinglimit;
                            tempTable.Rows[i]["CombineMarginStatus"] = Interaction.IIf((percentage_Exceeded > 1d), "MARGIN EXCEEDED", "OK");
                            //Check if Drawing Limit > LimitAmountSGD,then DrawingLimit = LimitAmountSGD
                            tempLmt = Convert.ToDouble(tempTable.Rows[i]["TotalDrawingLimit"]);
                            // Caps the cross-group raw total at this row's facility limit.
                            if (tempLmt > Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]))
                            {
                                tempLmt = Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]);
                            }
                            //Update tempTable Changes Into Actual
                            rows[i]["TotalDrawingLimit"] = tempLmt;
                            rows[i]["LimitStatus"] = tempTable.Rows[i]["LimitStatus"];
                            rows[i]["CombineMarginStatus"] = tempTable.Rows[i]["CombineMarginStatus"];
                            rows[i]["AdjBalance"] = tempTable.Rows[i]["AdjBalance"];
                            rows[i]["Revised_MOF"] = tempTable.Rows[i]["Revised_MOF"];
                            rows[i]["Cash_TopUp"] = tempTable.Rows[i]["Cash_TopUp"];
                            rows[i]["Sec_TopUp"] = tempTable.Rows[i]["Sec_TopUp"];
                            rows[i]["Sec_SellDown"] = tempTable.Rows[i]["Sec_SellDown"];
                            rows[i]["Margin_Call"] = tempTable.Rows[i]["Margin_Call"];
                            rows[i]["Marginstatus"] = tempTable.Rows[i]["Marginstatus"];
                            rows[i]["Drawing_Limit"] = tempTable.Rows[i]["Drawing_Limit"];
                            rows[i]["RevisedMofStatus"] = tempTable.Rows[i]["RevisedMofStatus"];
                            //Cashwithdrawl
                            if (Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) > 0d)
                            {
                                // Same withdraw-limit rules as the other branches.
                                tempTable.Rows[i]["CashWithdrawLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) + tempLmt, 2));
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) + tempLmt < 0d)
                            {
                                tempTable.Rows[i]["CashWithdrawLimit"] = 0d;
                            }
                            else if (Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) + tempLmt > Convert.ToDouble(tempTable.Rows[i]["LimitAmountSGD"]))
                            {
                                tempTable.Rows[i]["CashWithdrawLimit"] = tempTable.Rows[i]["LimitAmountSGD"];
                            }
                            else
                            {
                                tempTable.Rows[i]["CashWithdrawLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[i]["TotalExposureAmountSGD"]) + tempLmt, 2));
                            }
                            // Adds this row's collateral to the running total.
                            totalCollateral = totalCollateral + Convert.ToDouble(tempTable.Rows[i]["Revised_Collateral"]);
                            rows[i]["CashWithdrawLimit"] = tempTable.Rows[i]["CashWithdrawLimit"];
                            // The trading-limit fallback depends on flagNoStocks and the history
                            // value, as in the same-customer branch.
                            if (flagNoStocks)
                                rows[i]["AvbTradingLimit"] = tempTable.Rows[i]["CashWithdrawLimit"];
                            else if (Operators.CompareString(trdlimoverwrhistory, "S", false) != 0)
                                rows[i]["AvbTradingLimit"] = tempTable.Rows[i]["CashWithdrawLimit"];
                            else
                            {
                                rows[i]["AvbTradingLimit"] = tempTable.Rows[i]["AvbTradingLimit"];
                            }
                            // Rounds the live exposure to cents.
                            rows[i]["TotalExposureAmountSGD"] = Math.Round(Convert.ToDouble(rows[i]["TotalExposureAmountSGD"]), 2);
                        }
                    }
                    //Last Ind Stock
                    tempLmt = 0d;
                    // The last row of a multi-row group is handled outside the loop because it
                    // also derives the group's trading limit.
                    tempPrevtt = 0d;
                    dr1 = 0d;
                    // The last row reuses the cumulative cap from prevtt, without updating prevtt
                    // afterwards.
                    tempLmt = Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Drawing_Limit"]);
                    tempPrevtt = tempLmt + prevtt;
                    if (tempLmt == 0)
                    {
                        dr1 = 0d;
                    }
                    else if (tempPrevtt < Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]))
                    {
                        // Example: limit 1000, prevtt 700, Drawing_Limit 200 give cumulative 900,
                        // so the row keeps 200.
                        dr1 = Math.Min(tempLmt, tempPrevtt);
                    }
                    else if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]) - prevtt < 0)
                    {
                        dr1 = 0d;
                    }
                    else
                    {
                        dr1 = Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]) - prevtt;
                    }
                    // Stored as two-decimal text.
                    tempTable.Rows[tempTable.Rows.Count - 1]["Drawing_Limit"] = Strings.FormatNumber(dr1, 2);
                    //Summation Of DrawingLimit
                    sumDrawingLimit = sumDrawingLimit + Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Drawing_Limit"]);
                    dr = 0d;
                    ar = 0d;
                    pp = 0d;
                    // Unlike earlier rows, the debit capacity here is collateral times MOF, not
                    // the drawing limit. Example: collateral 2000 at MOF 50 gives -1000.
                    dr = -1d * Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_Collateral"]) * (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) / 100d);
                    // The balance after the last row becomes avb_Limit for any later group.
                    ar = Convert.ToDouble(Strings.FormatNumber((dr + avb_Limit), 2));
                    //Summation Of Adjbal,so for Adj Dr
                    if (dr == 0d)
                    {
                        // A zero debit capacity gives no adjusted balance.
                        pp = 0d;
                    }
                    else if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) - avb_Limit > 0d)
                    {
                        pp = 0d;
                    }
                    //For very last Security
                    else
                    {
                        // The last row takes whatever debit the earlier rows left. Example:
                        // exposure -900 and avb_Limit -700 give -200. There is no ar > exposure
                        // branch here.
                        pp = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) - avb_Limit, 2));
                    }
                    // Carries the running balance forward, since avb_Limit is not reset between
                    // groups.
                    avb_Limit = ar;
                    tempTable.Rows[tempTable.Rows.Count - 1]["AdjBalance"] = Convert.ToDouble(Strings.FormatNumber(pp, 2));
                    ttl_AdjBal = ttl_AdjBal + Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["AdjBalance"]);
                    totalAdjBal = totalAdjBal + Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["AdjBalance"]);
                    //Revised MOF
                    if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_Collateral"]) == 0d & Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) != 0d)
                    {
                        // As in the one-row path, zero collateral with a nonzero rounded debit
                        // yields NM.
                        tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"] = 0d;
                        //If TotalExposure is greater than 0
                        if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) > 0d)
                        {
                            tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"] = "";
                        }
                        else if ((Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_Collateral"]) == 0d & Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["AdjBalance"]) == 0d))
                        {
                            tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"] = "";
                        }
                        else
                        {
                            tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"] = "NM";
                        }
                    }
                    else
                    {
                        // Same ordered zero checks as the one-row path, so the final ratio needs a
                        // negative balance and nonzero collateral.
                        if ((Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_Collateral"]) == 0d & Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["AdjBalance"]) == 0d))
                        {
                            tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"] = 0d;
                            tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"] = "";
                        }
                        else if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["AdjBalance"]) > 0d)
                        {
                            //Adjusted Balance is Credit
                            tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"] = 0d;
                            tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"] = "";
                        }
                        else if ((Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["AdjBalance"]) == 0d && Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_Collateral"]) != 0d))
                        {
                            tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"] = 0d;
                            tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"] = "";
                        }
                        else if ((Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["AdjBalance"]) != 0d && Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_Collateral"]) == 0d))
                        {
                            tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"] = 0d;
                            tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"] = "";
                        }
                        else if ((Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Drawing_Limit"]) / (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) / 100d) == 0d))
                        {
                            //Revised MOF is Not Meet ,Reverys is 0 ,Based on Risk Admin Requirements
                            tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"] = 0d;
                            // As in the one-row path, a zero drawing limit here means NM, unlike
                            // the rows inside the loop.
                            tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"] = "NM";
                        }
                        else
                        {
                            // Example: AdjBalance -200 and collateral 2000 give 10.00.
                            tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"] = Convert.ToDouble(Strings.FormatNumber((Math.Abs(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["AdjBalance"])) / Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_Collateral"]) * 100d), 2));
                            tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"] = "";
                        }
                    }
                    //Cash_Top/Sec Top /Sec_SellDown Up when Revised MoF Meet
                    if (tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"] == "NM")
                    {
                        // Same cash top-up rule, now also reachable through NM.
                        tempTable.Rows[tempTable.Rows.Count - 1]["Cash_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Math.Abs(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["AdjBalance"]) + Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Drawing_Limit"])), 2));
                    }
                    else if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) & Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) != 0d)
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["Cash_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Math.Abs(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["AdjBalance"]) + Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Drawing_Limit"])), 2));
                    }
                    else
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["Cash_TopUp"] = 0d;
                    }
                    //Secuirty_TopUp
                    if (tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"] == "NM")
                    {
                        // Example: top-up 90 at MOF 60 gives 90 / 0.60 = 150.
                        tempTable.Rows[tempTable.Rows.Count - 1]["Sec_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) / 100d, 2)), 2));
                    }
                    else if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) & Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) != 0d)
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["Sec_TopUp"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) / 100d, 2)), 2));
                    }
                    else
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["Sec_TopUp"] = 0d;
                    }
                    //Secuirty_SellDown
                    if (tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"] == "NM")
                    {
                        // MOF 100 again takes the divisor of 1 to avoid dividing by zero.
                        if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) == 100d)
                        {
                            tempTable.Rows[tempTable.Rows.Count - 1]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Cash_TopUp"]) / 1d, 2));
                        }
                        else
                        {
                            tempTable.Rows[tempTable.Rows.Count - 1]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(1d - Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) / 100d, 2)), 2));
                        }
                    }
                    else if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"]) > Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) & Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) != 0d)
                    {
                        if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) == 100d)
                        {
                            tempTable.Rows[tempTable.Rows.Count - 1]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Cash_TopUp"]) / 1d, 2));
                        }
                        else
                        {
                            tempTable.Rows[tempTable.Rows.Count - 1]["Sec_SellDown"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Cash_TopUp"]) / Convert.ToDouble(Strings.FormatNumber(1d - Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) / 100d, 2)), 2));
                        }
                    }
                    else
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["Sec_SellDown"] = 0d;
                    }
                    //Margin Call
                    if (tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"] == "NM")
                    {
                        // NM forces FORCE SELL here as in the one-row path.
                        tempTable.Rows[tempTable.Rows.Count - 1]["Margin_Call"] = "FORCE SELL";
                        tempTable.Rows[tempTable.Rows.Count - 1]["CombineMarginStatus"] = "FORCE SELL";
                        tempTable.Rows[tempTable.Rows.Count - 1]["Marginstatus"] = "Insufficient";
                    }
                    else if ((Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"]) <= Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"])))
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["Margin_Call"] = "OK";
                        tempTable.Rows[tempTable.Rows.Count - 1]["CombineMarginStatus"] = "OK";
                        tempTable.Rows[tempTable.Rows.Count - 1]["Marginstatus"] = "Sufficient";
                    }
                    else if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]) < Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"]) & Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"]) < Convert.ToDouble(MarginCall) * 100d + Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]))
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["Margin_Call"] = "MARGIN EXCEEDED";
                        tempTable.Rows[tempTable.Rows.Count - 1]["CombineMarginStatus"] = "MARGIN EXCEEDED";
                        tempTable.Rows[tempTable.Rows.Count - 1]["Marginstatus"] = "Insufficient";
                    }
                    else if ((Convert.ToDouble(MarginCall) * 100d + Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"])) <= Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"]) & Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"]) < Convert.ToDouble(ForceSell) * 100d + Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["MOF"]))
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["Margin_Call"] = "MARGIN CALL";
                        tempTable.Rows[tempTable.Rows.Count - 1]["CombineMarginStatus"] = "MARGIN CALL";
                        tempTable.Rows[tempTable.Rows.Count - 1]["Marginstatus"] = "Insufficient";
                    }
                    else
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["Margin_Call"] = "FORCE SELL";
                        tempTable.Rows[tempTable.Rows.Count - 1]["CombineMarginStatus"] = "FORCE SELL";
                        tempTable.Rows[tempTable.Rows.Count - 1]["Marginstatus"] = "Insufficient";
                    }
                    //LimitStatus
                    //Example1 : Cr Trade Exposure ,Then Monitoring status will be OK
                    //Example2 : When Trade Exposure go above Utilisation Limit then Status shows "Limit Exceeded".
                    if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) > 0d)
                    {
                        // The last row judges its own exposure against its own limit.
                        tempTable.Rows[tempTable.Rows.Count - 1]["LimitStatus"] = "OK";
                    }
                    else
                    {
                        percentage_Exceeded = Math.Abs(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"])) / Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]);
                        tempTable.Rows[tempTable.Rows.Count - 1]["LimitStatus"] = Interaction.IIf((percentage_Exceeded > 1d), "LIMIT EXCEEDED", "OK");
                    }
                    //Combine Limit Status
                    tempTable.Rows[tempTable.Rows.Count - 1]["TotalDrawingLimit"] = sumDrawingLimit;
                    // The denominator is sumDrawingLimit, the capped limits of every multi-row row
                    // so far, including earlier multi-row groups. Example: |-900| / 1000 = 0.9
                    // gives OK.
                    percentage_Exceeded = Math.Abs(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"])) / sumDrawingLimit;
                    tempTable.Rows[tempTable.Rows.Count - 1]["CombineMarginStatus"] = Interaction.IIf((percentage_Exceeded > 1d), "MARGIN EXCEEDED", "OK");
                    //Check if Drawing Limit > LimitAmountSGD,then DrawingLimit = LimitAmountSGD
                    tempLmt = Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalDrawingLimit"]);
                    // Caps the multi-group sum at this row's facility limit.
                    if (tempLmt > Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]))
                    {
                        tempLmt = Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]);
                    }

                    // rows.Length - 1 and tempTable.Rows.Count - 1 refer to the same record
                    // because both came from the same filter.
                    rows[rows.Length - 1]["TotalDrawingLimit"] = tempLmt;
                    //Update tempTable Changes Into Actual
                    rows[rows.Length - 1]["LimitStatus"] = tempTable.Rows[tempTable.Rows.Count - 1]["LimitStatus"];
                    rows[rows.Length - 1]["CombineMarginStatus"] = tempTable.Rows[tempTable.Rows.Count - 1]["CombineMarginStatus"];
                    rows[rows.Length - 1]["AdjBalance"] = tempTable.Rows[tempTable.Rows.Count - 1]["AdjBalance"];
                    rows[rows.Length - 1]["Revised_MOF"] = tempTable.Rows[tempTable.Rows.Count - 1]["Revised_MOF"];
                    rows[rows.Length - 1]["Cash_TopUp"] = tempTable.Rows[tempTable.Rows.Count - 1]["Cash_TopUp"];
                    rows[rows.Length - 1]["Sec_TopUp"] = tempTable.Rows[tempTable.Rows.Count - 1]["Sec_TopUp"];
                    rows[rows.Length - 1]["Sec_SellDown"] = tempTable.Rows[tempTable.Rows.Count - 1]["Sec_SellDown"];
                    rows[rows.Length - 1]["Margin_Call"] = tempTable.Rows[tempTable.Rows.Count - 1]["Margin_Call"];
                    rows[rows.Length - 1]["Marginstatus"] = tempTable.Rows[tempTable.Rows.Count - 1]["Marginstatus"];
                    rows[rows.Length - 1]["Drawing_Limit"] = tempTable.Rows[tempTable.Rows.Count - 1]["Drawing_Limit"];
                    rows[rows.Length - 1]["RevisedMofStatus"] = tempTable.Rows[tempTable.Rows.Count - 1]["RevisedMofStatus"];
                    //Cashwithdrawl
                    if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) > 0d)
                    {
                        // Example: exposure -900 and tempLmt 1000 give 100.
                        tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) + tempLmt, 2));
                    }
                    else if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) + tempLmt < 0d)
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"] = 0d;
                    }
                    else if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) + tempLmt > Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]))
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"] = tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"];
                    }
                    else
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) + tempLmt, 2));
                    }
                    // Adds the last row's collateral, completing the multi-row total.
                    totalCollateral = totalCollateral + Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["Revised_Collateral"]);
                    // Starts the trading limit at 0 when nothing can be withdrawn.
                    if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"]) == 0d)
                        tempTable.Rows[tempTable.Rows.Count - 1]["AvbTradingLimit"] = 0d;
                    // When FlagMinMof converts to true, the row's minMof value is used as is,
                    // without dividing by 100. Otherwise the group's smallest MOF, already a
                    // fraction, is used.
                    if (Conversions.ToBoolean(tempTable.Rows[tempTable.Rows.Count - 1]["FlagMinMof"]))
                    {
                        mofRatio = Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["minMof"]);
                    }
                    else
                    {
                        mofRatio = minofMOFs;

                    }
                    // Same headroom rule as the one-row path. Example: limit 1000 and exposure
                    // -900 give 100.
                    if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]) + Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) > Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]))
                    {
                        ar = Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]);
                    }
                    else
                    {
                        ar = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["LimitAmountSGD"]) + Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]), 2));
                    }
                    //If Amt in CR ,then  AvlTrading is Sum Of Limit & Exposure Amount
                    if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]) > 0d)
                    {
                        // For a credit, the grossed-up figure is capped at limit plus credit and
                        // stored unrounded.
                        if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"]) / Convert.ToDouble(Strings.FormatNumber(1d - mofRatio, 2)) > ar + Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]))
                        {
                            tempTable.Rows[tempTable.Rows.Count - 1]["AvbTradingLimit"] = ar + Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]);
                        }
                        else
                        {
                            tempTable.Rows[tempTable.Rows.Count - 1]["AvbTradingLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"]) / Convert.ToDouble(Strings.FormatNumber(1d - mofRatio, 2)), 2));
                        }
                    }
                    else if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"]) / Convert.ToDouble(Strings.FormatNumber(1d - mofRatio, 2)) < ar)
                    {
                        // Example: CWL 100 and mofRatio 0.4 give 166.67, which is not below ar
                        // 100, so the next branch sets 100.
                        tempTable.Rows[tempTable.Rows.Count - 1]["AvbTradingLimit"] = Convert.ToDouble(Strings.FormatNumber(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"]) / Convert.ToDouble(Strings.FormatNumber(1d - mofRatio, 2)), 2));
                    }
                    else if ((Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"]) / Convert.ToDouble(Strings.FormatNumber(1d - mofRatio, 2)) >= ar))
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["AvbTradingLimit"] = ar;
                    }
                    // Floors a negative headroom at zero.
                    if (Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["AvbTradingLimit"]) < 0d)
                    {
                        tempTable.Rows[tempTable.Rows.Count - 1]["AvbTradingLimit"] = 0d;
                    }
                    //Write the common changes in Actual Here
                    for (int m = 0; m <= rows.Length - 1; m++)
                        rows[m]["AvbTradingLimit"] = tempTable.Rows[tempTable.Rows.Count - 1]["AvbTradingLimit"];
                    // The loop just before this copies the last row's trading limit onto every
                    // live row in the group, replacing what the row loop wrote. Then only the last
                    // row may switch to its withdraw limit, under the same flagNoStocks and "S"
                    // rules as the loop rows.
                    if (flagNoStocks)
                        rows[rows.Length - 1]["AvbTradingLimit"] = tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"];
                    else if (Operators.CompareString(trdlimoverwrhistory, "S", false) != 0)
                        rows[rows.Length - 1]["AvbTradingLimit"] = tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"];
                    else
                    {
                        rows[rows.Length - 1]["AvbTradingLimit"] = tempTable.Rows[tempTable.Rows.Count - 1]["AvbTradingLimit"];
                    }
                    // Only the last row's withdraw limit is written here; earlier rows already
                    // received theirs in the loop.
                    rows[rows.Length - 1]["CashWithdrawLimit"] = tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"];
                    // The rounded exposure comes from the scratch row, which holds the same value
                    // as the live one.
                    rows[rows.Length - 1]["TotalExposureAmountSGD"] = Math.Round(Convert.ToDouble(tempTable.Rows[tempTable.Rows.Count - 1]["TotalExposureAmountSGD"]), 2);
                }
                // The ref parameter now points at the widened working table, so the caller sees
                // the seven new columns and every result.
                dt = dtUpdate;
                // Every row except the table's last takes that row's TotalDrawingLimit,
                // CashWithdrawLimit and exposure. The trading limit comes from the final group's
                // scratch last row. Example: with two groups, every row of the first group ends up
                // showing the second group's figures.
                for (int l = 0; l <= dt.Rows.Count - 2; l++)
                {
                    dt.Rows[l]["TotalDrawingLimit"] = dt.Rows[dt.Rows.Count - 1]["TotalDrawingLimit"];
                    dt.Rows[l]["CashWithdrawLimit"] = dt.Rows[dt.Rows.Count - 1]["CashWithdrawLimit"];
                    dt.Rows[l]["TotalExposureAmountSGD"] = dt.Rows[dt.Rows.Count - 1]["TotalExposureAmountSGD"];
                    if (flagNoStocks)
                        dt.Rows[l]["AvbTradingLimit"] = tempTable.Rows[tempTable.Rows.Count - 1]["CashWithdrawLimit"];
                    else
                    {
                        dt.Rows[l]["AvbTradingLimit"] = tempTable.Rows[tempTable.Rows.Count - 1]["AvbTradingLimit"];
                    }
                }
                // AcceptChanges marks every row Unchanged, so RowState and GetChanges show no
                // pending edits to the caller.
                dt.AcceptChanges();
            }
            catch (Exception ex)
            {
                // Any failure propagates. Because dt is reassigned only after all groups finish,
                // the caller's reference still points at the table it passed in, which was never
                // edited.
                throw ex;
            }
        }
        #endregion
    }

}
