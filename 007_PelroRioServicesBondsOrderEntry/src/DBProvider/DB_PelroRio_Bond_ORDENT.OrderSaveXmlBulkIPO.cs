/*
 * Turns one bond IPO order object into a single XML string for the database layer. The string is a
 * ROOT element holding one Note_Order_Details element, and every order value is written as an
 * attribute of that element. Some attributes are copied from the input, some are fixed literals,
 * some come from the server clock, and some are parsed from comma-grouped number text. Optional
 * values follow one of three rules when null: the attribute is left out, written empty, or given a
 * default. Any exception raised while building the string is rethrown as a WCF FaultException
 * carrying only the innermost message.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Bonds.OrderEntry.DataContract;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
  {
    internal partial class DB_PelroRio_Bond_ORDENT
    {
        #region "SAVE XML "

        /// <summary>
        /// Builds the whole document in one StringBuilder by appending attribute fragments in a
        /// fixed order, then closes the element and returns the text. Most values are concatenated
        /// as they stand; in C# a null concatenates as an empty string, so an unguarded null
        /// property gives an attribute such as Tenor = "". Calling Trim, Replace or ToUpper on a
        /// null property throws NullReferenceException, and that ends up as a fault. The method
        /// also writes back to the input object (see TSOX_Partial_YN), so the caller's instance is
        /// changed.
        /// </summary>
        public string Get_Order_Save_XML_Bulk_IPO(PelroRio_Bonds_Save_Order objSaveXML)
        {

            // Every failure inside this block, whether from parsing, null dereference or the date
            // helpers, reaches the single catch at the end, so callers only ever see a
            // FaultException.
            try
            {
                #region "LOCAL VARIABLE"

                StringBuilder strXML = new StringBuilder();

                #endregion

                #region "ORDER XML"

                // The element is opened here but not closed. Each following fragment begins with a
                // space so that attributes stay separated. The " />" and " </ROOT>" appended after
                // the last optional attribute are what make the text well formed.
                strXML.Append("<ROOT> <Note_Order_Details ");
                strXML.Append(" Note_Master_Id = \"" + objSaveXML.Note_Master_Id + "\"");
                // Product_Name is trimmed before it is escaped, so a null name throws here rather
                // than producing an empty attribute.
                strXML.Append(" Product_Name = \"" + EscapeAttr(objSaveXML.Product_Name.Trim()) + "\"");
                strXML.Append(" Template_Sr_No = \"" + Convert.ToString(objSaveXML.Template_Sr_No) + "\"");
                strXML.Append(" Tenor = \"" + objSaveXML.Tenor + "\"");
                // YearBasis is a fixed literal and takes no value from the input object.
                strXML.Append(" YearBasis = \"0\"");
                strXML.Append(" No_Of_Shares =  \"" + Convert.ToDouble(objSaveXML.No_Of_Shares.Replace(",", "")).ToString() + "\"");

                // Same parse as No_Of_Shares. For example, "2,000,000.50" becomes 2000000.5 and is
                // written as "2000000.5", so trailing zeros and grouping do not survive.
                strXML.Append(" Nominal_Amount =\"" + Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "")).ToString() + "\"");
                strXML.Append(" Issue_Price = \"0\"");

                strXML.Append(" Note_Issuer = \"" + EscapeAttr(objSaveXML.Note_Issuer) + "\"");
                // Trade_Date is taken from the current date through Core_Date, not from the input
                // object, so re-saving the same order on another day changes it.
                strXML.Append(" Trade_Date = \"" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDate() + "\"");
                strXML.Append(" Commission_PC = \"" + objSaveXML.Commission_PC + "\"");

                // Start_Date and Maturity_Date are passed through Core_Date.PelroRioDate rather
                // than written raw, so their text format is whatever that helper produces.
                strXML.Append(" Start_Date = \"" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objSaveXML.Start_Date) + "\"");

                strXML.Append(" Maturity_Date = \"" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objSaveXML.Maturity_Date) + "\"");

                strXML.Append(" Book_Name = \"" + EscapeAttr(objSaveXML.Book_Name) + "\"");
                strXML.Append(" Note_Type = \"" + EscapeAttr(objSaveXML.Note_Type) + "\"");
                // Filled_Status is always written as OPEN at this point, which matches the pending
                // amounts below being set to the full order amounts.
                strXML.Append(" Filled_Status = \"OPEN\"");
                // The pending nominal and pending share count are parsed from the same input text
                // as Nominal_Amount and No_Of_Shares. A new order therefore starts with pending
                // equal to total, for example 2000000.5 pending of 2000000.5.
                strXML.Append(" NominalAmt_Pending=\"" + Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "")).ToString() + "\"");
                strXML.Append(" NoOfShares_Pending =\"" + Convert.ToDouble(objSaveXML.No_Of_Shares.Replace(",", "")).ToString() + "\"");
                strXML.Append(" Created_By = \"" + EscapeAttr(objSaveXML.Created_By) + "\"");
                // Created_At is stamped with the current date and time from Core_Date, not with
                // any value from the request.
                strXML.Append(" Created_At = \"" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDateTime() + "\"");
                // Remark goes through two steps in order: Core_String.gFixSQLString first, then
                // EscapeAttr over that result.
                strXML.Append(" Remark = \"" + EscapeAttr(PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(objSaveXML.Remark)) + "\"");
                strXML.Append(" Active_YNFlag = \"Y\"");
                strXML.Append(" Template_ID  = \"" + objSaveXML.Template_ID + "\"");
                strXML.Append(" RM_Employee_ID = \"" + objSaveXML.RM_Employee_ID + "\"");
                strXML.Append(" TSM_Employee_Name = \"" + EscapeAttr(objSaveXML.TSM_Employee_Name) + "\"");
                strXML.Append(" TSM_Employee_ID = \"" + objSaveXML.TSM_Employee_ID + "\"");
                strXML.Append(" Tranche_YN_Flag = \"" + objSaveXML.Tranche_YN_Flag + "\"");

                strXML.Append(" Profit_PA = \"" + objSaveXML.Profit_PA + "\"");
                strXML.Append(" Order_Status_Flag = \"" + objSaveXML.Order_Status_Flag + "\"");
                strXML.Append(" Beneficiary_Book_Id = \"" + objSaveXML.Beneficiary_Book_Id + "\"");

                strXML.Append(" Entity_ID = \"" + objSaveXML.Entity_ID + "\"");
                // These size and amount fields only have commas removed; they are not parsed. For
                // example, "10,000.00" is written as "10000.00", with no numeric check and with
                // its original decimal digits kept. A null value throws at Replace.
                strXML.Append(" Customer_Price_NR = \"" + objSaveXML.Customer_Price_NR.Replace(",", "") + "\"");
                strXML.Append(" Minimum_Issue_Size = \"" + objSaveXML.Minimum_Issue_Size.Replace(",", "") + "\"");
                strXML.Append(" Maximum_Issue_Size = \"" + objSaveXML.Maximum_Issue_Size.Replace(",", "") + "\"");
                strXML.Append(" Minimum_Investment_Amount = \"" + objSaveXML.Minimum_Investment_Amount.Replace(",", "") + "\"");
                strXML.Append(" Trigger_Amount_Warning  = \"" + objSaveXML.Trigger_Amount_Warning.Replace(",", "") + "\"");
                strXML.Append(" Minimum_Tolerence_Amount = \"" + objSaveXML.Minimum_Tolerence_Amount.Replace(",", "") + "\"");
                strXML.Append(" Maximum_Tolerence_Amount = \"" + objSaveXML.Maximum_Tolerence_Amount.Replace(",", "") + "\"");
                // PerUnit_Equivalent_Amount and PreHedged_YN are fixed at "0" whatever the input
                // holds.
                strXML.Append(" PerUnit_Equivalent_Amount = \"0\"");
                strXML.Append(" PreHedged_YN = \"0\"");

                strXML.Append(" Misc15 = \"" + objSaveXML.Misc15 + "\"");
                strXML.Append(" Verify_YN_Flag = \"" + objSaveXML.Verify_YN_Flag + "\"");

                strXML.Append(" NORM_Interface_StatusFlags = \"" + objSaveXML.NORM_Interface_StatusFlags + "\"");
                strXML.Append(" NORM_Interface_Field1 = \"" + objSaveXML.NORM_Interface_Field1 + "\"");
                strXML.Append(" NORM_Interface_Field2 = \"" + objSaveXML.NORM_Interface_Field2 + "\"");

                strXML.Append(" AI_Per_Bond = \"" + objSaveXML.AI_Per_Bond + "\"");
                strXML.Append(" NA_Notes_Acc_No = \"" + objSaveXML.NA_Notes_Acc_No + "\"");
                strXML.Append(" NA_Customer_Acc_Name = \"" + EscapeAttr(objSaveXML.NA_Customer_Acc_Name) + "\"");
                strXML.Append(" NA_Acc_Type = \"" + objSaveXML.NA_Acc_Type + "\"");
                strXML.Append(" NA_Acc_No = \"" + objSaveXML.NA_Acc_No + "\"");
                strXML.Append(" NA_Customer_Type = \"" + objSaveXML.NA_Customer_Type + "\"");
                strXML.Append(" NA_CDP_No = \"" + objSaveXML.NA_CDP_No + "\"");
                strXML.Append(" NA_ACC_Type_Secondary = \"" + objSaveXML.NA_ACC_Type_Secondary + "\"");
                strXML.Append(" NA_ACC_No_Secondary = \"" + objSaveXML.NA_ACC_No_Secondary + "\"");
                strXML.Append(" NA_ACC_Amt_Secondary = \"" + objSaveXML.NA_ACC_Amt_Secondary + "\"");
                strXML.Append(" NA_ACC_Ccy_Secondary = \"" + objSaveXML.NA_ACC_Ccy_Secondary + "\"");
                strXML.Append(" NA_ACC_Type_Payout = \"" + objSaveXML.NA_ACC_Type_Payout + "\"");
                strXML.Append(" NA_ACC_No_Payout = \"" + objSaveXML.NA_ACC_No_Payout + "\"");
                strXML.Append(" NA_ACC_Amt_Payout = \"" + objSaveXML.NA_ACC_Amt_Payout + "\"");
                strXML.Append(" NA_ACC_CR_Type = \"" + objSaveXML.NA_ACC_CR_Type + "\"");
                strXML.Append(" NA_ACC_CR_No = \"" + objSaveXML.NA_ACC_CR_No + "\"");
                strXML.Append(" NA_ACC_CR_Amt = \"" + objSaveXML.NA_ACC_CR_Amt + "\"");
                strXML.Append(" NA_ACC_CR_Ccy = \"" + objSaveXML.NA_ACC_CR_Ccy + "\"");
                strXML.Append(" NA_ACC_Amt_Primary = \"" + objSaveXML.NA_ACC_Amt_Primary + "\"");
                strXML.Append(" NA_ACC_Ccy_Primary = \"" + objSaveXML.NA_ACC_Ccy_Primary + "\"");
                strXML.Append(" NA_ACC_Remark_Primary = \"" + EscapeAttr(objSaveXML.NA_ACC_Remark_Primary) + "\"");
                strXML.Append(" NA_ACC_Ccy_Payout = \"" + objSaveXML.NA_ACC_Ccy_Payout + "\"");
                strXML.Append(" Order_Type = \"" + objSaveXML.Order_Type + "\"");
                strXML.Append(" IPO_Order_Type = \"" + objSaveXML.IPO_Order_Type + "\"");
                strXML.Append(" BS_Direction = \"" + objSaveXML.BS_Direction + "\"");
                strXML.Append(" Note_Issuer_Type = \"" + objSaveXML.BS_Direction + "\"");
                // IsNullOrEmpty maps both null and "" to a single space, so Note_Product_Rating is
                // never written as an empty attribute.
                if (string.IsNullOrEmpty(objSaveXML.Note_Product_Rating))
                {
                    strXML.Append(" Note_Product_Rating = \" \"");
                }
                else
                {
                    strXML.Append(" Note_Product_Rating = \"" + objSaveXML.Note_Product_Rating + "\"");
                }
                strXML.Append(" Order_Entered_By = \"" + objSaveXML.Order_Entered_By + "\"");
                strXML.Append(" Asset_Class = \"" + objSaveXML.Asset_Class + "\"");
                strXML.Append(" PC_Product_ID = \"" + objSaveXML.Asset_Class + "\"");
                strXML.Append(" NORM_Referral_RM_Margin = \"" + objSaveXML.NORM_Referral_RM_Margin + "\"");


                strXML.Append(" NORM_Main_RM_Margin = \"" + objSaveXML.NORM_Main_RM_Margin + "\"");
                strXML.Append(" NORM_Domicile_Branch_Name = \"" + objSaveXML.NORM_Domicile_Branch_Name + "\"");
                strXML.Append(" NORM_Domicile_Branch_ID = \"" + objSaveXML.NORM_Domicile_Branch_ID + "\"");
                strXML.Append(" NORM_Referral_Branch = \"" + objSaveXML.NORM_Referral_Branch + "\"");
                strXML.Append(" NORM_Referral_Branch_ID = \"" + objSaveXML.NORM_Referral_Branch_ID + "\"");
                strXML.Append(" NORM_Referral_Branch_Entity_ID = \"" + objSaveXML.NORM_Referral_Branch_Entity_ID + "\"");

                // NORM_Interface_Field3 is a fixed literal rather than an input value.
                strXML.Append(" NORM_Interface_Field3 = \"FUND\"");
                strXML.Append(" NORM_Interface_Field4 = \"" + objSaveXML.NORM_Interface_Field4 + "\"");
                strXML.Append(" Soft_Tenor = \"" + objSaveXML.Soft_Tenor + "\"");
                strXML.Append(" Dealer_Price = \"" + objSaveXML.Dealer_Price + "\"");

                strXML.Append(" Misc17 = \"" + objSaveXML.Misc17 + "\"");
                strXML.Append(" Original_Dealer_Price = \"" + objSaveXML.Original_Dealer_Price + "\"");
                strXML.Append(" Original_Dealer_Cost = \"" + objSaveXML.Original_Dealer_Cost + "\"");

                strXML.Append(" Misc19 = \"" + objSaveXML.Misc19 + "\"");
                strXML.Append(" NORM_Main_RM_Margin_Amt = \"" + objSaveXML.NORM_Main_RM_Margin_Amt + "\"");
                strXML.Append(" Exotic_Type = \"" + objSaveXML.Exotic_Type + "\"");
                strXML.Append(" Order_Source = \"" + objSaveXML.Order_Source + "\"");
                strXML.Append(" Denomination_Ccy = \"" + objSaveXML.Denomination_Ccy + "\"");
                strXML.Append(" Currency = \"" + objSaveXML.Currency + "\"");
                // Deal_Customer_Type is always the literal Customer for orders built here.
                strXML.Append(" Deal_Customer_Type  = \"Customer\"");
                strXML.Append(" Bond_Trade_Type = \"" + objSaveXML.Bond_Trade_Type + "\"");
                strXML.Append(" bond_inventoryYN_Flag = \"" + objSaveXML.bond_inventoryYN_Flag + "\"");
                strXML.Append(" bond_RTD_flag = \"" + objSaveXML.bond_RTD_flag + "\"");
                strXML.Append(" suïtability_reason = \"" + objSaveXML.suïtability_reason + "\"");
                strXML.Append(" suïtability_override_YN = \"" + objSaveXML.suïtability_override_YN + "\"");
                strXML.Append(" TSOX_settlement_type = \"" + objSaveXML.TSOX_settlement_type + "\"");
                strXML.Append(" TSOX_Time_in_Force = \"" + objSaveXML.TSOX_Time_in_Force + "\"");
                // TSOX_Expiry_date is formatted through Core_Date.PelroRioDate, the same helper
                // used for the start and maturity dates.
                strXML.Append(" TSOX_Expiry_date = \"" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objSaveXML.TSOX_Expiry_date) + "\"");
                // Normalizes a spelled-out answer to a single letter before it is written, and
                // stores the result back into the input object. Matching ignores case, so "Yes"
                // and "yes" both become "Y" and "No" becomes "N". Any other value, such as "Y" or
                // "", is written unchanged. A null value throws at ToUpper.
                if (objSaveXML.TSOX_Partial_YN.ToUpper() == "YES")
                {
                    objSaveXML.TSOX_Partial_YN = "Y";
                }
                else if (objSaveXML.TSOX_Partial_YN.ToUpper() == "NO")
                {
                    objSaveXML.TSOX_Partial_YN = "N";
                }
                strXML.Append(" TSOX_Partial_YN = \"" + objSaveXML.TSOX_Partial_YN + "\"");
                // Unlike the blocks further down, a null minimumyield leaves the attribute out of
                // the element entirely instead of writing an empty value.
                if (objSaveXML.minimumyield != null)
                    strXML.Append(" minimumyield = \"" + objSaveXML.minimumyield + "\"");

                // NORM_Limit_price is written only when Exotic_Type contains LIMIT after trimming
                // and upper-casing. For example, " Stop limit" becomes "STOP LIMIT" and matches,
                // so the limit price is parsed as a number with commas removed. A null Exotic_Type
                // throws at Trim, and a matching order with non-numeric limit text throws
                // FormatException.
                if (objSaveXML.Exotic_Type.Trim().ToUpper().Contains("LIMIT"))
                {
                    strXML.Append(" NORM_Limit_price = \"" + Convert.ToDouble(objSaveXML.NORM_Limit_price.Replace(",", "")).ToString() + "\"");
                }
                // Portfolio follows the same rule as Note_Product_Rating: null or empty becomes a
                // single space.
                if (string.IsNullOrEmpty(objSaveXML.Portfolio))
                {
                    strXML.Append(" Portfolio = \" \"");
                }
                else
                {
                    strXML.Append(" Portfolio = \"" + objSaveXML.Portfolio + "\"");
                }
                strXML.Append(" NORM_UNHW_YN = \"" + objSaveXML.NORM_UNHW_YN + "\"");
                strXML.Append(" rebate = \"" + objSaveXML.rebate + "\"");
                strXML.Append(" Reoffer_Price = \"" + objSaveXML.Reoffer_Price + "\"");
                strXML.Append(" NORM_Benchmark_spread = \"" + objSaveXML.NORM_Benchmark_spread + "\"");
                {
                    // NORM_minimum_issue_size is left out when null. When present, commas are
                    // stripped without parsing, as with the other issue-size fields.
                    if (objSaveXML.NORM_minimum_issue_size != null)
                        strXML.Append(" NORM_minimum_issue_size = \"" + objSaveXML.NORM_minimum_issue_size.Replace(",", "") + "\"");
                }
                strXML.Append(" Ind_Yield_Type = \"" + objSaveXML.Ind_Yield_Type + "\"");
                if (objSaveXML.NORM_YieldToPut != null)
                    strXML.Append(" NORM_YieldToPut = \"" + objSaveXML.NORM_YieldToPut + "\"");
                // The three rejection attributes are written together and only when a rejection
                // remark exists. A remark of "" still writes all three. Commas are removed from
                // the remark text before it is escaped.
                if (objSaveXML.Order_Rejection_Remark != null)
                {
                    strXML.Append(" Order_Rejection_Remark = \"" + EscapeAttr(objSaveXML.Order_Rejection_Remark.Replace(",", "")) + "\"");
                    strXML.Append(" Order_Rejected_At = \"" + objSaveXML.Order_Rejected_At + "\"");
                    strXML.Append(" Order_Rejected_By = \"" + objSaveXML.Order_Rejected_By + "\"");
                }
                strXML.Append(" Order_LTV = \"" + objSaveXML.Order_LTV + "\"");

                // From here on, most optional text fields follow the same pattern: a null value
                // writes an empty attribute, so the attribute name is present in the XML even when
                // no value was supplied.
                if (objSaveXML.Order_placement_mode != null)
                {
                    strXML.Append(" Order_placement_mode = \"" + objSaveXML.Order_placement_mode + "\"");
                }
                else
                {
                    strXML.Append(" Order_placement_mode = \"\"");
                }

                if (objSaveXML.PlaceNumberEmail_value != null)
                {
                    strXML.Append(" PlaceNumberEmail_value = \"" + objSaveXML.PlaceNumberEmail_value + "\"");
                }
                else
                {
                    strXML.Append(" PlaceNumberEmail_value = \"\"");
                }

                // Call_timedata goes through Core_Date.PelroRioDateTime, the date-and-time helper,
                // rather than the date-only helper used above.
                strXML.Append(" Call_timedata = \"" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(objSaveXML.Call_timedata) + "\"");

                if (objSaveXML.Freeze_amount != null)
                {
                    strXML.Append(" Freeze_amount = \"" + Convert.ToDouble(objSaveXML.Freeze_amount.Replace(",", "")).ToString() + "\"");
                }
                else
                {
                    strXML.Append(" Freeze_amount = \"\"");
                }
                // Order_Ipt only has commas removed, with no numeric parse, so any text is
                // accepted and written through.
                if (objSaveXML.Order_Ipt != null)
                {
                    strXML.Append(" Order_Ipt = \"" + objSaveXML.Order_Ipt.Replace(",", "") + "\"");
                }
                else
                {
                    strXML.Append(" Order_Ipt = \"\"");
                }
                if (objSaveXML.Order_Onr != null)
                {
                    strXML.Append(" Order_Onr = \"" + objSaveXML.Order_Onr + "\"");
                }
                else
                {
                    strXML.Append(" Order_Onr = \"\"");
                }

                if (objSaveXML.Order_BookingType != null)
                {
                    strXML.Append(" Order_BookingType = \"" + objSaveXML.Order_BookingType + "\"");
                }
                else
                {
                    strXML.Append(" Order_BookingType = \"\"");
                }

                if (objSaveXML.Legacy_Order_No != null)
                {
                    strXML.Append(" Legacy_Order_No = \"" + objSaveXML.Legacy_Order_No + "\"");
                }
                else
                {
                    strXML.Append(" Legacy_Order_No = \"\"");
                }
                if (objSaveXML.IPO_FundConf != null)
                {
                    strXML.Append(" IPO_FundConf = \"" + objSaveXML.IPO_FundConf + "\"");
                }
                else
                {
                    strXML.Append(" IPO_FundConf = \"\"");
                }
                if (objSaveXML.Pre_Approved_FeeWaiver_YN != null)
                {
                    strXML.Append(" Pre_Approved_FeeWaiver_YN = \"" + objSaveXML.Pre_Approved_FeeWaiver_YN + "\"");
                }
                else
                {
                    strXML.Append(" Pre_Approved_FeeWaiver_YN = \"\"");
                }
                if (objSaveXML.Pre_Signed_Disclaimer_YN != null)
                {
                    strXML.Append(" Pre_Signed_Disclaimer_YN = \"" + objSaveXML.Pre_Signed_Disclaimer_YN + "\"");
                }
                else
                {
                    strXML.Append(" Pre_Signed_Disclaimer_YN = \"\"");
                }
                if (objSaveXML.Pre_Approved_KYC_YN != null)
                {
                    strXML.Append(" Pre_Approved_KYC_YN = \"" + objSaveXML.Pre_Approved_KYC_YN + "\"");
                }
                else
                {
                    strXML.Append(" Pre_Approved_KYC_YN = \"\"");
                }

                if (objSaveXML.DealerRef_ID != null)
                {
                    strXML.Append(" DealerRef_ID = \"" + objSaveXML.DealerRef_ID + "\"");
                }
                else
                {
                    strXML.Append(" DealerRef_ID = \"\"");
                }
                if (objSaveXML.DealerRef_Name != null)
                {
                    strXML.Append(" DealerRef_Name = \"" + objSaveXML.DealerRef_Name + "\"");
                }
                else
                {
                    strXML.Append(" DealerRef_Name = \"\"");
                }
                if (objSaveXML.ExtensionNo != null)
                {
                    strXML.Append(" ExtensionNo = \"" + objSaveXML.ExtensionNo + "\"");
                }
                else
                {
                    strXML.Append(" ExtensionNo = \"\"");
                }
                if (objSaveXML.UnauthorisedNo_YN != null)
                {
                    strXML.Append(" UnauthorisedNo_YN = \"" + objSaveXML.UnauthorisedNo_YN + "\"");
                }
                else
                {
                    strXML.Append(" UnauthorisedNo_YN = \"\"");
                }
                if (objSaveXML.ContactNo != null)
                {
                    strXML.Append(" ContactNo = \"" + objSaveXML.ContactNo + "\"");
                }
                else
                {
                    strXML.Append(" ContactNo = \"\"");
                }
                if (objSaveXML.BackDatedYN != null)
                {
                    strXML.Append(" BackDatedYN = \"" + objSaveXML.BackDatedYN + "\"");
                }
                else
                {
                    strXML.Append(" BackDatedYN = \"\"");
                }
                // VAT and VAT_PCT have their commas stripped but are not parsed. A null value
                // writes an empty attribute.
                if (objSaveXML.VAT != null)
                {
                    strXML.Append(" VAT = \"" + objSaveXML.VAT.Replace(",", "") + "\"");
                }
                else
                {
                    strXML.Append(" VAT = \"\"");
                }

                if (objSaveXML.VAT_PCT != null)
                {
                    strXML.Append(" VAT_PCT = \"" + objSaveXML.VAT_PCT.Replace(",", "") + "\"");
                }
                else
                {
                    strXML.Append(" VAT_PCT = \"\"");
                }

                //BOND RELEASE(PHASE -1)  FOR LOAN//
                if (objSaveXML.Loan_VAT != null)
                {
                    strXML.Append(" Loan_VAT = \"" + objSaveXML.Loan_VAT.Replace(",", "") + "\"");
                }
                else
                {
                    strXML.Append(" Loan_VAT = \"\"");
                }
                if (objSaveXML.Loan_Processing_type != null)
                {
                    strXML.Append(" Loan_Processing_type = \"" + objSaveXML.Loan_Processing_type.Replace(",", "") + "\"");
                }
                else
                {
                    strXML.Append(" Loan_Processing_type = \"\"");
                }
                if (objSaveXML.Loan_Fee_PCT != null)
                {
                    strXML.Append(" Loan_Fee_PCT = \"" + objSaveXML.Loan_Fee_PCT.Replace(",", "") + "\"");
                }
                else
                {
                    strXML.Append(" Loan_Fee_PCT = \"\"");
                }
                if (objSaveXML.Loan_Fee_PCT_Amt != null)
                {
                    strXML.Append(" Loan_Fee_PCT_Amt = \"" + objSaveXML.Loan_Fee_PCT_Amt.Replace(",", "") + "\"");
                }
                else
                {
                    strXML.Append(" Loan_Fee_PCT_Amt = \"\"");
                }
                if (objSaveXML.Loan_Amount_Alt_CCY != null)
                {
                    strXML.Append(" Loan_Amount_Alt_CCY = \"" + objSaveXML.Loan_Amount_Alt_CCY.Replace(",", "") + "\"");
                }
                else
                {
                    strXML.Append(" Loan_Amount_Alt_CCY = \"\"");
                }
                if (objSaveXML.Loan_Alt_CCY != null)
                {
                    strXML.Append(" Loan_Alt_CCY = \"" + objSaveXML.Loan_Alt_CCY + "\"");
                }
                else
                {
                    strXML.Append(" Loan_Alt_CCY = \"\"");
                }
                if (objSaveXML.Insufficient_Funds_YN != null)
                {
                    strXML.Append(" Insufficient_Funds_YN = \"" + objSaveXML.Insufficient_Funds_YN + "\"");
                }
                else
                {
                    strXML.Append(" Insufficient_Funds_YN = \"\"");
                }

                if (objSaveXML.NORM_fxrate != null)
                {
                    strXML.Append(" NORM_fxrate = \"" + objSaveXML.NORM_fxrate + "\"");
                }
                else
                {
                    strXML.Append(" NORM_fxrate = \"\"");
                }
                // This is one of the few optional fields with a non-empty default: a null rule
                // count is written as "0" rather than "".
                if (objSaveXML.NORM_Suitability_Rule_Count != null)
                {
                    strXML.Append(" NORM_Suitability_Rule_Count = \"" + objSaveXML.NORM_Suitability_Rule_Count + "\"");
                }
                else
                {
                    strXML.Append(" NORM_Suitability_Rule_Count = \"0\"");
                }
                if (objSaveXML.Redemption_Reason != null)
                {
                    strXML.Append(" Redemption_Reason = \"" + objSaveXML.Redemption_Reason + "\"");
                }
                else
                {
                    strXML.Append(" Redemption_Reason = \"\"");
                }

                // Client_contribution and Bank_contribution are parsed to double when present. For
                // example, "12,345.60" is written as "12345.6". Null writes an empty attribute,
                // but "" throws FormatException.
                if (objSaveXML.Client_contribution != null)
                {

                    strXML.Append(" Client_contribution = \"" + Convert.ToDouble(objSaveXML.Client_contribution.Replace(",", "")).ToString() + "\"");
                }
                else
                {
                    strXML.Append(" Client_contribution = \"\"");
                }
                if (objSaveXML.Bank_contribution != null)
                {
                    strXML.Append(" Bank_contribution = \"" + Convert.ToDouble(objSaveXML.Bank_contribution.Replace(",", "")).ToString() + "\"");
                }
                else
                {
                    strXML.Append(" Bank_contribution = \"\"");
                }
                if (objSaveXML.Loan_Tenor != null)
                {
                    strXML.Append(" Loan_Tenor = \"" + objSaveXML.Loan_Tenor + "\"");
                }

                else
                {
                    strXML.Append(" Loan_Tenor = \"\"");
                }
                if (objSaveXML.Req_Special_rate != null)
                {
                    strXML.Append(" Req_Special_rate = \"" + objSaveXML.Req_Special_rate + "\"");

                }
                else
                {
                    strXML.Append(" Req_Special_rate = \"\"");
                }
                // Funding_Interest_rate is parsed the same way, so its written form loses trailing
                // zeros; for example, "3.50" becomes "3.5".
                if (objSaveXML.Funding_Interest_rate != null)
                {
                    strXML.Append(" Funding_Interest_rate = \"" + Convert.ToDouble(objSaveXML.Funding_Interest_rate.Replace(",", "")).ToString() + "\"");

                }
                else
                {
                    strXML.Append(" Funding_Interest_rate = \"\"");
                }
                if (objSaveXML.Auto_rollover != null)
                {
                    strXML.Append(" Auto_rollover = \"" + objSaveXML.Auto_rollover + "\"");
                }
                else
                {
                    strXML.Append(" Auto_rollover = \"\"");
                }
                //Subscription field
                if (objSaveXML.NORM_Shariah_Compliant != null)
                {
                    strXML.Append(" NORM_Shariah_Compliant = \"" + objSaveXML.NORM_Shariah_Compliant + "\"");
                }
                else
                {
                    strXML.Append(" NORM_Shariah_Compliant = \"\"");
                }
                if (objSaveXML.Channel != null)
                {
                    strXML.Append(" Channel = \"" + objSaveXML.Channel + "\"");
                }
                else
                {
                    strXML.Append(" Channel = \"\"");
                }
                // CoolingOffDate is written raw, not through a Core_Date helper, and is left out
                // entirely when null, as is WaiveCoolOffRightsYN.
                if (objSaveXML.CoolingOffDate != null)
                {
                    strXML.Append(" CoolingOffDate = \"" + objSaveXML.CoolingOffDate + "\"");
                }
                if (objSaveXML.WaiveCoolOffRightsYN != null)
                {
                    strXML.Append(" WaiveCoolOffRightsYN = \"" + objSaveXML.WaiveCoolOffRightsYN + "\"");
                }

                #endregion
                // The element must be self-closed before ROOT is closed. Appending anything after
                // this point would fall outside the attribute list.
                strXML.Append(" />");
                strXML.Append(" </ROOT>");
                return strXML.ToString();
            }
            catch (Exception pException)
            {
                // GetBaseException walks down to the innermost exception, so the fault text is the
                // root cause's message, for example a FormatException from an amount field. The
                // original stack trace and exception type are not carried to the WCF client.
                throw new System.ServiceModel.FaultException(pException.GetBaseException().Message);
            }
        }

        #endregion
    }
}
