/*
 * Builds the XML text used to save an IPO bond order: a single Note_Order_Details element inside a
 * ROOT element, with every order property written as an attribute. Values come from the
 * PelroRio_Bonds_Save_Order argument. Amount strings have their commas removed, and some are also
 * parsed to double. Free-text fields go through EscapeAttr, dates go through the Core_Date
 * helpers, and several attributes are fixed constants. Optional properties are either left out or
 * written with a default when null. Any exception is rethrown as a FaultException carrying the
 * innermost message, so the caller gets a service fault instead of a partly built string.
 */
using PelroRio.Services.Bonds.OrderEntry.DataContract;
using System;
using System.Security.Claims;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using Core = PelroRio.NDLib.Core;

namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    partial class DB_PelroRio_Bond_ORDENT
    {
        /// <summary>
        /// Returns the XML as a string and does no database work itself. It also changes the
        /// argument, because TSOX_Partial_YN may be rewritten to a one-letter flag before it is
        /// serialized.
        /// </summary>
        public string Get_Order_Save_XML_IPO(PelroRio_Bonds_Save_Order objSaveXML)
        {
            try
            {
                // Everything is appended to one StringBuilder in order, so the attribute order in
                // the output matches the order of the Append calls below.
                StringBuilder strBuilder = new StringBuilder();
                // Opens the root and the start tag of the single element. Each later attribute
                // begins with a leading space, which keeps it apart from the previous one. The tag
                // stays open until the closing appends at the end.
                strBuilder.Append("<ROOT> <Note_Order_Details ");

                // Non-string values are concatenated directly, so their text comes from their own
                // ToString conversion. A null property adds nothing between the quotes.
                strBuilder.Append(" Note_Master_Id = \"" + objSaveXML.Note_Master_Id + "\"");
                // Product_Name is trimmed before escaping, so surrounding spaces never reach the
                // XML. A null Product_Name throws here and ends in the FaultException below.
                strBuilder.Append(" Product_Name = \"" + EscapeAttr(objSaveXML.Product_Name.Trim()) + "\"");
                // Convert.ToString produces the text form of the template serial number, and it
                // gives an empty string rather than throwing when the value is null.
                strBuilder.Append(" Template_Sr_No = \"" + Convert.ToString(objSaveXML.Template_Sr_No) + "\"");
                strBuilder.Append(" Tenor = \"" + objSaveXML.Tenor + "\"");
                // YearBasis is always written as 0, whatever the input carries.
                strBuilder.Append(" YearBasis = \"0\"");
                strBuilder.Append(" No_Of_Shares =  \"" + Convert.ToDouble(objSaveXML.No_Of_Shares.Replace(",", "")) + "\"");
                // Same comma-strip-and-parse path as No_Of_Shares. For example, "2,000,000.50" is
                // written as 2000000.5.
                strBuilder.Append(" Nominal_Amount =\"" + Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "")) + "\"");
                // Issue_Price is always 0 in this payload; no input value is consulted.
                strBuilder.Append(" Issue_Price = \"0\"");
                // Settlement_Amt follows the same strip-and-parse rule, so it is a required,
                // numeric field for this save.
                strBuilder.Append(" Settlement_Amt =\"" + Convert.ToDouble(objSaveXML.Settlement_Amt.Replace(",", "")) + "\"");
                strBuilder.Append(" Note_Issuer = \"" + EscapeAttr(objSaveXML.Note_Issuer) + "\"");
                // The trade date is taken from the current date reported by Core_Date, not from
                // the order object. Saving the same order on two different days therefore gives
                // two different Trade_Date values.
                strBuilder.Append(" Trade_Date = \"" + Core.Com.Core_Date.PelroRioCurrentDate() + "\"");
                strBuilder.Append(" Commission_PC = \"" + objSaveXML.Commission_PC + "\"");
                // Start and maturity dates are reformatted through Core_Date.PelroRioDate, so
                // whatever form they arrive in, they are written in that helper's format.
                strBuilder.Append(" Start_Date = \"" + Core.Com.Core_Date.PelroRioDate(objSaveXML.Start_Date) + "\"");
                strBuilder.Append(" Maturity_Date = \"" + Core.Com.Core_Date.PelroRioDate(objSaveXML.Maturity_Date) + "\"");
                strBuilder.Append(" Dealer_Name = \"" + EscapeAttr(objSaveXML.Dealer_Name) + "\"");
                strBuilder.Append(" Customer_Name = \"" + EscapeAttr(objSaveXML.Customer_Name) + "\"");
                strBuilder.Append(" Customer_ID = \"" + EscapeAttr(objSaveXML.Customer_ID) + "\"");
                strBuilder.Append(" RM_Name = \"" + EscapeAttr(objSaveXML.RM_Name) + "\"");
                strBuilder.Append(" Book_Name = \"" + EscapeAttr(objSaveXML.Book_Name) + "\"");
                strBuilder.Append(" Note_Type = \"" + EscapeAttr(objSaveXML.Note_Type) + "\"");

                // When no fill status is supplied, a new order is recorded as OPEN. A supplied
                // value, even an empty string, is written unchanged.
                if (objSaveXML.Filled_Status != null)
                {
                    strBuilder.Append(" Filled_Status = \"" + objSaveXML.Filled_Status + "\"");
                }
                else
                {
                    strBuilder.Append(" Filled_Status = \"OPEN\"");
                }

                // The pending nominal is set to the full nominal amount at save time. For example,
                // Nominal_Amount "2,000,000" produces both Nominal_Amount and NominalAmt_Pending =
                // 2000000.
                strBuilder.Append(" NominalAmt_Pending=\"" + Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "")) + "\"");
                // The pending share count is likewise seeded from No_Of_Shares, so the pending and
                // total quantities match when the order is created.
                strBuilder.Append(" NoOfShares_Pending =\"" + Convert.ToDouble(objSaveXML.No_Of_Shares.Replace(",", "")) + "\"");
                strBuilder.Append(" Created_By = \"" + EscapeAttr(objSaveXML.Created_By) + "\"");
                // Created_At is stamped from the current date-time supplied by Core_Date,
                // independent of the input.
                strBuilder.Append(" Created_At = \"" + Core.Com.Core_Date.PelroRioCurrentDateTime() + "\"");
                // Remark goes through Core_String.gFixSQLString first and EscapeAttr second, so
                // EscapeAttr works on the already adjusted text.
                strBuilder.Append(" Remark = \"" + EscapeAttr(Core.Com.Core_String.gFixSQLString(objSaveXML.Remark)) + "\"");
                // Every order saved through this method is marked active with Y.
                strBuilder.Append(" Active_YNFlag = \"Y\"");
                strBuilder.Append(" Template_ID  = \"" + objSaveXML.Template_ID + "\"");
                strBuilder.Append(" RM_Employee_ID = \"" + objSaveXML.RM_Employee_ID + "\"");
                strBuilder.Append(" TSM_Employee_Name = \"" + EscapeAttr(objSaveXML.TSM_Employee_Name) + "\"");
                strBuilder.Append(" TSM_Employee_ID = \"" + objSaveXML.TSM_Employee_ID + "\"");
                strBuilder.Append(" Tranche_YN_Flag = \"" + objSaveXML.Tranche_YN_Flag + "\"");
                strBuilder.Append(" Profit_PA = \"" + objSaveXML.Profit_PA + "\"");
                strBuilder.Append(" Order_Status_Flag = \"" + objSaveXML.Order_Status_Flag + "\"");
                strBuilder.Append(" Beneficiary_Book_Id = \"" + objSaveXML.Beneficiary_Book_Id + "\"");
                strBuilder.Append(" Entity_ID = \"" + objSaveXML.Entity_ID + "\"");
                // The issue-size and tolerance amounts from here to Maximum_Tolerence_Amount only
                // have their commas removed and are not parsed. For example, "5,000,000" becomes
                // "5000000", while non-numeric text passes through as it is. A null in any of them
                // throws on Replace.
                strBuilder.Append(" Customer_Price_NR = \"" + objSaveXML.Customer_Price_NR.Replace(",", "") + "\"");
                strBuilder.Append(" Minimum_Issue_Size = \"" + objSaveXML.Minimum_Issue_Size.Replace(",", "") + "\"");
                strBuilder.Append(" Maximum_Issue_Size = \"" + objSaveXML.Maximum_Issue_Size.Replace(",", "") + "\"");
                strBuilder.Append(" Minimum_Investment_Amount = \"" + objSaveXML.Minimum_Investment_Amount.Replace(",", "") + "\"");
                strBuilder.Append(" Trigger_Amount_Warning  = \"" + objSaveXML.Trigger_Amount_Warning.Replace(",", "") + "\"");
                strBuilder.Append(" Minimum_Tolerence_Amount = \"" + objSaveXML.Minimum_Tolerence_Amount.Replace(",", "") + "\"");
                strBuilder.Append(" Maximum_Tolerence_Amount = \"" + objSaveXML.Maximum_Tolerence_Amount.Replace(",", "") + "\"");
                // PerUnit_Equivalent_Amount and PreHedged_YN are fixed at 0 for every order.
                strBuilder.Append(" PerUnit_Equivalent_Amount = \"0\"");
                strBuilder.Append(" PreHedged_YN = \"0\"");
                strBuilder.Append(" Misc15 = \"" + objSaveXML.Misc15 + "\"");
                strBuilder.Append(" Verify_YN_Flag = \"" + objSaveXML.Verify_YN_Flag + "\"");
                strBuilder.Append(" NORM_Interface_StatusFlags = \"" + objSaveXML.NORM_Interface_StatusFlags + "\"");
                strBuilder.Append(" NORM_Interface_Field1 = \"" + objSaveXML.NORM_Interface_Field1 + "\"");
                strBuilder.Append(" NORM_Interface_Field2 = \"" + objSaveXML.NORM_Interface_Field2 + "\"");
                strBuilder.Append(" AI_Per_Bond = \"" + objSaveXML.AI_Per_Bond + "\"");
                strBuilder.Append(" NA_Notes_Acc_No = \"" + objSaveXML.NA_Notes_Acc_No + "\"");
                strBuilder.Append(" NA_Customer_Acc_Name = \"" + EscapeAttr(objSaveXML.NA_Customer_Acc_Name) + "\"");
                strBuilder.Append(" NA_Acc_Type = \"" + objSaveXML.NA_Acc_Type + "\"");
                strBuilder.Append(" NA_Acc_No = \"" + objSaveXML.NA_Acc_No + "\"");
                strBuilder.Append(" NA_Customer_Type = \"" + objSaveXML.NA_Customer_Type + "\"");
                strBuilder.Append(" NA_CDP_No = \"" + objSaveXML.NA_CDP_No + "\"");
                strBuilder.Append(" NA_ACC_Type_Secondary = \"" + objSaveXML.NA_ACC_Type_Secondary + "\"");
                strBuilder.Append(" NA_ACC_No_Secondary = \"" + objSaveXML.NA_ACC_No_Secondary + "\"");
                strBuilder.Append(" NA_ACC_Amt_Secondary = \"" + objSaveXML.NA_ACC_Amt_Secondary + "\"");
                strBuilder.Append(" NA_ACC_Ccy_Secondary = \"" + objSaveXML.NA_ACC_Ccy_Secondary + "\"");
                strBuilder.Append(" NA_ACC_Type_Payout = \"" + objSaveXML.NA_ACC_Type_Payout + "\"");
                strBuilder.Append(" NA_ACC_No_Payout = \"" + objSaveXML.NA_ACC_No_Payout + "\"");
                strBuilder.Append(" NA_ACC_Amt_Payout = \"" + objSaveXML.NA_ACC_Amt_Payout + "\"");
                strBuilder.Append(" NA_ACC_CR_Type = \"" + objSaveXML.NA_ACC_CR_Type + "\"");
                strBuilder.Append(" NA_ACC_CR_No = \"" + objSaveXML.NA_ACC_CR_No + "\"");
                strBuilder.Append(" NA_ACC_CR_Amt = \"" + objSaveXML.NA_ACC_CR_Amt + "\"");
                strBuilder.Append(" NA_ACC_CR_Ccy = \"" + objSaveXML.NA_ACC_CR_Ccy + "\"");
                strBuilder.Append(" NA_ACC_Amt_Primary = \"" + objSaveXML.NA_ACC_Amt_Primary + "\"");
                strBuilder.Append(" NA_ACC_Ccy_Primary = \"" + objSaveXML.NA_ACC_Ccy_Primary + "\"");
                strBuilder.Append(" NA_ACC_Remark_Primary = \"" + EscapeAttr(objSaveXML.NA_ACC_Remark_Primary) + "\"");
                strBuilder.Append(" NA_ACC_Ccy_Payout = \"" + objSaveXML.NA_ACC_Ccy_Payout + "\"");
                strBuilder.Append(" Order_Type = \"" + objSaveXML.Order_Type + "\"");
                strBuilder.Append(" IPO_Order_Type = \"" + objSaveXML.IPO_Order_Type + "\"");
                strBuilder.Append(" BS_Direction = \"" + objSaveXML.BS_Direction + "\"");
                strBuilder.Append(" Note_Issuer_Type = \"" + objSaveXML.BS_Direction + "\"");
                strBuilder.Append(" Note_Product_Rating = \"" + objSaveXML.Note_Product_Rating + "\"");
                strBuilder.Append(" Order_Entered_By = \"" + objSaveXML.Order_Entered_By + "\"");
                strBuilder.Append(" Asset_Class = \"" + objSaveXML.Asset_Class + "\"");
                strBuilder.Append(" PC_Product_ID = \"" + objSaveXML.Asset_Class + "\"");
                strBuilder.Append(" NORM_Referral_RM_Margin = \"" + objSaveXML.NORM_Referral_RM_Margin + "\"");
                strBuilder.Append(" NORM_Main_RM_Margin = \"" + objSaveXML.NORM_Main_RM_Margin + "\"");
                strBuilder.Append(" NORM_Domicile_Branch_Name = \"" + objSaveXML.NORM_Domicile_Branch_Name + "\"");
                strBuilder.Append(" NORM_Domicile_Branch_ID = \"" + objSaveXML.NORM_Domicile_Branch_ID + "\"");
                strBuilder.Append(" NORM_Referral_Branch = \"" + objSaveXML.NORM_Referral_Branch + "\"");
                strBuilder.Append(" NORM_Referral_Branch_ID = \"" + objSaveXML.NORM_Referral_Branch_ID + "\"");
                strBuilder.Append(" NORM_Referral_Branch_Entity_ID = \"" + objSaveXML.NORM_Referral_Branch_Entity_ID + "\"");
                // NORM_Interface_Field3 is always the constant FUND, regardless of the order
                // contents.
                strBuilder.Append(" NORM_Interface_Field3 = \"FUND\"");
                strBuilder.Append(" NORM_Interface_Field4 = \"" + objSaveXML.NORM_Interface_Field4 + "\"");
                strBuilder.Append(" Soft_Tenor = \"" + objSaveXML.Soft_Tenor + "\"");
                strBuilder.Append(" Dealer_Price = \"" + objSaveXML.Dealer_Price + "\"");
                strBuilder.Append(" Misc17 = \"" + objSaveXML.Misc17 + "\"");
                strBuilder.Append(" Original_Dealer_Price = \"" + objSaveXML.Original_Dealer_Price + "\"");
                strBuilder.Append(" Original_Dealer_Cost = \"" + objSaveXML.Original_Dealer_Cost + "\"");
                strBuilder.Append(" Misc19 = \"" + objSaveXML.Misc19 + "\"");
                strBuilder.Append(" NORM_Main_RM_Margin_Amt = \"" + objSaveXML.NORM_Main_RM_Margin_Amt + "\"");
                strBuilder.Append(" Misc20 = \"" + objSaveXML.Misc20 + "\"");
                strBuilder.Append(" Exotic_Type = \"" + objSaveXML.Exotic_Type + "\"");
                strBuilder.Append(" Order_Source = \"" + objSaveXML.Order_Source + "\"");
                strBuilder.Append(" Denomination_Ccy = \"" + objSaveXML.Denomination_Ccy + "\"");
                strBuilder.Append(" Currency = \"" + objSaveXML.Currency + "\"");
                // Deal_Customer_Type is always written as Customer.
                strBuilder.Append(" Deal_Customer_Type  = \"" + "Customer" + "\"");
                strBuilder.Append(" Bond_Trade_Type = \"" + objSaveXML.Bond_Trade_Type + "\"");
                strBuilder.Append(" bond_inventoryYN_Flag = \"" + objSaveXML.bond_inventoryYN_Flag + "\"");
                strBuilder.Append(" bond_RTD_flag = \"" + objSaveXML.bond_RTD_flag + "\"");
                strBuilder.Append(" suïtability_reason = \"" + objSaveXML.suïtability_reason + "\"");
                strBuilder.Append(" suïtability_override_YN = \"" + objSaveXML.suïtability_override_YN + "\"");
                strBuilder.Append(" TSOX_settlement_type = \"" + objSaveXML.TSOX_settlement_type + "\"");
                strBuilder.Append(" TSOX_Time_in_Force = \"" + objSaveXML.TSOX_Time_in_Force + "\"");
                // The TSOX expiry date goes through the same PelroRioDate formatting as the start
                // and maturity dates.
                strBuilder.Append(" TSOX_Expiry_date = \"" + Core.Com.Core_Date.PelroRioDate(objSaveXML.TSOX_Expiry_date) + "\"");
                
                // Full words are normalised to flags without regard to case: "Yes" becomes Y and
                // "no" becomes N. Any other value, such as an existing "Y", is left as it is.
                // Because the property on the argument is overwritten, the caller sees the flag
                // afterwards. A null value throws on ToUpper.
                if (objSaveXML.TSOX_Partial_YN.ToUpper() =="YES")
                {
                    objSaveXML.TSOX_Partial_YN = "Y";
                }
                else if (objSaveXML.TSOX_Partial_YN.ToUpper() == "NO")
                {
                    objSaveXML.TSOX_Partial_YN = "N";
                }                
                strBuilder.Append(" TSOX_Partial_YN = \"" + objSaveXML.TSOX_Partial_YN + "\"");
                // Total_Proceeds must be present and numeric. It is comma-stripped and parsed like
                // the other amounts, so "12,345.6" is written as 12345.6.
                strBuilder.Append(" Total_Proceeds = \"" + Convert.ToDouble(objSaveXML.Total_Proceeds.Replace(",", "")) + "\"");
                // Ind_Fx_Rate is written only when it is present, and it is parsed to double
                // without the comma-stripping step used elsewhere. When it is null, the attribute
                // is left out of the element entirely.
                if (objSaveXML.Ind_Fx_Rate != null)
                {
                    strBuilder.Append(" Ind_Fx_Rate = \"" + Convert.ToDouble(objSaveXML.Ind_Fx_Rate) + "\"");
                }
                // minimumyield is appended as raw text and only when it is non-null.
                if (objSaveXML.minimumyield != null)
                {
                    strBuilder.Append(" minimumyield = \"" + objSaveXML.minimumyield + "\"");
                }

                // The limit price is added only for limit orders. Exotic_Type is trimmed and
                // upper-cased, then searched for LIMIT, so " Limit Order " matches while "Market"
                // does not. In the matching case NORM_Limit_price must be non-null and numeric, or
                // the save fails.
                if (objSaveXML.Exotic_Type.Trim().ToUpper().Contains("LIMIT"))
                {
                    strBuilder.Append(" NORM_Limit_price = \"" + Convert.ToDouble(objSaveXML.NORM_Limit_price.Replace(",", "")) + "\"");
                }

                // Portfolio is an optional attribute that appears only when a value is supplied.
                if (objSaveXML.Portfolio != null)
                {
                    strBuilder.Append(" Portfolio = \"" + objSaveXML.Portfolio + "\"");
                }
                strBuilder.Append(" NORM_UNHW_YN = \"" + objSaveXML.NORM_UNHW_YN + "\"");
				strBuilder.Append(" rebate = \"" + objSaveXML.rebate + "\"");
                strBuilder.Append(" Reoffer_Price = \"" + objSaveXML.Reoffer_Price + "\"");
                strBuilder.Append(" NORM_Benchmark_spread = \"" + objSaveXML.NORM_Benchmark_spread + "\"");

                // NORM_minimum_issue_size is only comma-stripped, not parsed, and is left out when
                // it is null.
                if (objSaveXML.NORM_minimum_issue_size != null)
                {
                    strBuilder.Append(" NORM_minimum_issue_size = \"" + (objSaveXML.NORM_minimum_issue_size).Replace(",", "") + "\"");
                }
                strBuilder.Append(" Ind_Yield_Type = \"" + objSaveXML.Ind_Yield_Type + "\"");              
                // NORM_YieldToPut is optional and is written as raw text when present.
                if ((objSaveXML.NORM_YieldToPut != null))
                {
                    strBuilder.Append(" NORM_YieldToPut = \"" + objSaveXML.NORM_YieldToPut + "\"");
                }
                // The three rejection attributes are written together or not at all, and
                // Order_Rejection_Remark alone decides which. A rejection time or user supplied
                // without a remark is therefore dropped.
                if (objSaveXML.Order_Rejection_Remark != null)
                {
                    // Commas are removed from the rejection remark before EscapeAttr, so the
                    // stored remark never contains a comma.
                    strBuilder.Append(" Order_Rejection_Remark = \"" + EscapeAttr(objSaveXML.Order_Rejection_Remark.Replace(",", "")) + "\"");
                    strBuilder.Append(" Order_Rejected_At = \"" + (objSaveXML.Order_Rejected_At) + "\"");
                    strBuilder.Append(" Order_Rejected_By = \"" + (objSaveXML.Order_Rejected_By) + "\"");
                }
                strBuilder.Append(" Hard_Margin = \"" + (objSaveXML.Hard_Margin) + "\"");
                strBuilder.Append(" Order_LTV = \"" + (objSaveXML.Order_LTV) + "\"");

                // From here on, most optional properties follow the same pattern: the value when
                // non-null, otherwise an empty attribute. That way the attribute is always present
                // in the element, unlike the omitted-when-null attributes above.
                if (objSaveXML.Order_placement_mode != null)
                {
                    strBuilder.Append(" Order_placement_mode = \"" + objSaveXML.Order_placement_mode + "\"");
                }
                else
                {
                    strBuilder.Append(" Order_placement_mode = \"" + "" + "\"");
                }

                if (objSaveXML.PlaceNumberEmail_value != null)
                {
                    strBuilder.Append(" PlaceNumberEmail_value = \"" + objSaveXML.PlaceNumberEmail_value + "\"");
                }
                else
                {
                    strBuilder.Append(" PlaceNumberEmail_value = \"" + "" + "\"");
                }

                // Call_timedata is formatted through Core_Date.PelroRioDateTime in both branches,
                // so what appears for a null value depends on that helper.
                if (objSaveXML.Call_timedata != null)
                {
                    strBuilder.Append(" Call_timedata = \"" + Core.Com.Core_Date.PelroRioDateTime(objSaveXML.Call_timedata) + "\"");
                }
                else
                {
                    strBuilder.Append(" Call_timedata = \"" + Core.Com.Core_Date.PelroRioDateTime(objSaveXML.Call_timedata) + "\"");
                }

                // Client_contribution is parsed to double after stripping commas, so "10,000" is
                // written as 10000. Non-numeric text throws, while null gives an empty attribute.
                if (objSaveXML.Client_contribution != null)
                {
                    strBuilder.Append(" Client_contribution = \"" + Convert.ToDouble(objSaveXML.Client_contribution.Replace(",", "")) + "\"");
                }
                else
                {
                    strBuilder.Append(" Client_contribution = \"" + "" + "\"");
                }

                // Bank_contribution uses the same parse-when-present rule as Client_contribution.
                if (objSaveXML.Bank_contribution != null)
                {
                    strBuilder.Append(" Bank_contribution = \"" + Convert.ToDouble(objSaveXML.Bank_contribution.Replace(",", "")) + "\"");
                }
                else
                {
                    strBuilder.Append(" Bank_contribution = \"" + "" + "\"");
                }

                if (objSaveXML.Loan_Tenor != null)
                {
                    strBuilder.Append(" Loan_Tenor = \"" + objSaveXML.Loan_Tenor + "\"");
                }
                else
                {
                    strBuilder.Append(" Loan_Tenor = \"" + "" + "\"");
                }

                if (objSaveXML.Req_Special_rate != null)
                {
                    strBuilder.Append(" Req_Special_rate = \"" + objSaveXML.Req_Special_rate + "\"");
                }
                else
                {
                    strBuilder.Append(" Req_Special_rate = \"" + "" + "\"");
                }

                // Funding_Interest_rate is parsed to double when present. "3.25" is written as
                // 3.25, subject to the current culture's number format.
                if (objSaveXML.Funding_Interest_rate != null)
                {
                    strBuilder.Append(" Funding_Interest_rate = \"" + Convert.ToDouble(objSaveXML.Funding_Interest_rate.Replace(",", "")) + "\"");
                }
                else
                {
                    strBuilder.Append(" Funding_Interest_rate = \"" + "" + "\"");
                }

                if (objSaveXML.Auto_rollover != null)
                {
                    strBuilder.Append(" Auto_rollover = \"" + objSaveXML.Auto_rollover + "\"");
                }
                else
                {
                    strBuilder.Append(" Auto_rollover = \"" + "" + "\"");
                }

                // Freeze_amount is comma-stripped and parsed like the contribution amounts, with
                // an empty attribute when null.
                if (objSaveXML.Freeze_amount != null)
                {
                    strBuilder.Append(" Freeze_amount = \"" + Convert.ToDouble(objSaveXML.Freeze_amount.Replace(",", "")) + "\"");
                }
                else
                {
                    strBuilder.Append(" Freeze_amount = \"" + "" + "\"");
                }

                // Order_Ipt is only comma-stripped and kept as text, not parsed.
                if (objSaveXML.Order_Ipt != null)
                {
                    strBuilder.Append(" Order_Ipt = \"" + (objSaveXML.Order_Ipt).Replace(",", "") + "\"");
                }
                else
                {
                    strBuilder.Append(" Order_Ipt = \"" + "" + "\"");
                }

                if (objSaveXML.ExtensionNo != null)
                {
                    strBuilder.Append(" ExtensionNo = \"" + objSaveXML.ExtensionNo + "\"");
                }
                else
                {
                    strBuilder.Append(" ExtensionNo = \"" + "" + "\"");
                }

                if (objSaveXML.UnauthorisedNo_YN != null)
                {
                    strBuilder.Append(" UnauthorisedNo_YN = \"" + objSaveXML.UnauthorisedNo_YN + "\"");
                }
                else
                {
                    strBuilder.Append(" UnauthorisedNo_YN = \"" + "" + "\"");
                }

                if (objSaveXML.ContactNo != null)
                {
                    strBuilder.Append(" ContactNo = \"" + objSaveXML.ContactNo + "\"");
                }
                else
                {
                    strBuilder.Append(" ContactNo = \"" + "" + "\"");
                }

                // VAT, VAT_PCT and the loan fee and amount fields below are comma-stripped but
                // stay text. A value like "1,200.00" is written as "1200.00" with its trailing
                // zeros kept, whereas the parsed amounts lose them.
                if (objSaveXML.VAT != null)
                {
                    strBuilder.Append(" VAT = \"" + (objSaveXML.VAT).Replace(",", "") + "\"");
                }
                else
                {
                    strBuilder.Append(" VAT = \"" + "" + "\"");
                }

                if (objSaveXML.VAT_PCT != null)
                {
                    strBuilder.Append(" VAT_PCT = \"" + (objSaveXML.VAT_PCT).Replace(",", "") + "\"");
                }
                else
                {
                    strBuilder.Append(" VAT_PCT = \"" + "" + "\"");
                }

                if (objSaveXML.Loan_VAT != null)
                {
                    strBuilder.Append(" Loan_VAT = \"" + (objSaveXML.Loan_VAT).Replace(",", "") + "\"");
                }
                else
                {
                    strBuilder.Append(" Loan_VAT = \"" + "" + "\"");
                }

                if (objSaveXML.Loan_Processing_type != null)
                {
                    strBuilder.Append(" Loan_Processing_type = \"" + (objSaveXML.Loan_Processing_type).Replace(",", "") + "\"");
                }
                else
                {
                    strBuilder.Append(" Loan_Processing_type = \"" + "" + "\"");
                }

                if (objSaveXML.Loan_Fee_PCT != null)
                {
                    strBuilder.Append(" Loan_Fee_PCT = \"" + (objSaveXML.Loan_Fee_PCT).Replace(",", "") + "\"");
                }
                else
                {
                    strBuilder.Append(" Loan_Fee_PCT = \"" + "" + "\"");
                } 

                if (objSaveXML.Loan_Fee_PCT_Amt != null)
                {
                    strBuilder.Append(" Loan_Fee_PCT_Amt = \"" + (objSaveXML.Loan_Fee_PCT_Amt).Replace(",", "") + "\"");
                }
                else
                {
                    strBuilder.Append(" Loan_Fee_PCT_Amt = \"" + "" + "\"");
                }

                if (objSaveXML.Loan_Amount_Alt_CCY != null)
                {
                    strBuilder.Append(" Loan_Amount_Alt_CCY = \"" + (objSaveXML.Loan_Amount_Alt_CCY).Replace(",", "") + "\"");
                }
                else
                {
                    strBuilder.Append(" Loan_Amount_Alt_CCY = \"" + "" + "\"");
                }

                if (objSaveXML.Loan_Alt_CCY != null)
                {
                    strBuilder.Append(" Loan_Alt_CCY = \"" + objSaveXML.Loan_Alt_CCY + "\"");
                }
                else
                {
                    strBuilder.Append(" Loan_Alt_CCY = \"" + "" + "\"");
                }

                if (objSaveXML.Insufficient_Funds_YN != null)
                {
                    strBuilder.Append(" Insufficient_Funds_YN = \"" + objSaveXML.Insufficient_Funds_YN + "\"");
                }
                else
                {
                    strBuilder.Append(" Insufficient_Funds_YN = \"" + "" + "\"");
                }

                if (objSaveXML.NORM_fxrate != null)
                {
                    strBuilder.Append(" NORM_fxrate = \"" + objSaveXML.NORM_fxrate + "\"");
                }
                else
                {
                    strBuilder.Append(" NORM_fxrate = \"" + "" + "\"");
                }

                // When no suitability rule count is supplied, it defaults to 0 rather than to an
                // empty value.
                if (objSaveXML.NORM_Suitability_Rule_Count != null)
                {
                    strBuilder.Append(" NORM_Suitability_Rule_Count = \"" + objSaveXML.NORM_Suitability_Rule_Count + "\"");
                }else{
                    strBuilder.Append(" NORM_Suitability_Rule_Count = \"0\"");
                }

                if (objSaveXML.Order_Onr != null)
                {
                    strBuilder.Append(" Order_Onr = \"" + objSaveXML.Order_Onr + "\"");
                }else{
                    strBuilder.Append(" Order_Onr = \"" + "" + "\"");
                }

                if (objSaveXML.Order_BookingType != null)
                {
                    strBuilder.Append(" Order_BookingType = \"" + objSaveXML.Order_BookingType + "\"");
                }
                else 
                {
                    strBuilder.Append(" Order_BookingType = \"" + "" + "\"");
                }

                if (objSaveXML.NORM_Shariah_Compliant != null)
                {
                    strBuilder.Append(" NORM_Shariah_Compliant = \"" + objSaveXML.NORM_Shariah_Compliant + "\"");
                }
                else
                {
                    strBuilder.Append(" NORM_Shariah_Compliant = \"" + "" + "\"");
                }

                if (objSaveXML.Channel != null)
                {
                    strBuilder.Append(" Channel = \"" + objSaveXML.Channel + "\"");
                }
                else
                {
                    strBuilder.Append(" Channel = \"" + "" + "\"");
                }
                
                // CoolingOffDate is written as it is supplied, without going through the Core_Date
                // formatting used for the other dates. It is left out when null.
                if (objSaveXML.CoolingOffDate != null)
                {
                    strBuilder.Append(" CoolingOffDate = \"" + objSaveXML.CoolingOffDate + "\"");
                }

                // WaiveCoolOffRightsYN is likewise optional and does not appear in the element
                // when it is null.
                if (objSaveXML.WaiveCoolOffRightsYN != null)
                {
                    strBuilder.Append(" WaiveCoolOffRightsYN = \"" + objSaveXML.WaiveCoolOffRightsYN + "\"");
                }
                
                // Closes the element as self-closing, since all data is carried in attributes and
                // there is no child content.
                strBuilder.Append(" />");
                // Closes the root. The finished text has the form "<ROOT> <Note_Order_Details ...
                // /> </ROOT>".
                strBuilder.Append(" </ROOT>");

                return strBuilder.ToString();

            }
            catch (Exception ex)
            {
                // Any failure above is reported to the service caller as a FaultException, whether
                // it is a null property, an unparsable amount or a helper exception.
                // GetBaseException gives the innermost exception's message, so wrapped errors
                // surface their root cause rather than a wrapper's message.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
