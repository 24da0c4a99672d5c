/*
 * Builds the XML text used to save bond orders, and checks whether a product already has orders.
 * Get_Order_Save_XML turns one PelroRio_Bonds_Save_Order into a single Note_Order_Details element
 * under ROOT whose values are all attributes. Those values mix caller data, numbers cleaned of
 * thousands separators, and fixed literals. Get_Order_Bulk_Staic_Data_XML turns an array of
 * static-data rows into one Static_Data_Details element per row, with the values as nested
 * elements. Both builders only return the text, and any failure inside them is rethrown as a
 * FaultException carrying the innermost exception message. DB_Is_Order_Exist_For_Product runs a
 * parameterised lookup through the class-level SQL and oConn members and sets them to null
 * afterwards, so two calls on one instance at the same time would share those members.
 */
using PelroRio.Services.Bonds.OrderEntry.DataContract;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Text;
using System.Data;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    partial class DB_PelroRio_Bond_ORDENT
    {
        /// <summary>
        /// xml string to Save bond Order.
        /// </summary>
        public string Get_Order_Save_XML(PelroRio_Bonds_Save_Order objSaveXML)
        {
            // Every property read, parse and helper call below runs inside this try, so a null
            // property, a failed number parse or a helper exception all reach the caller as the
            // same FaultException.
            try
            {
                StringBuilder sbSaveorder = new StringBuilder();
                // The document always holds exactly one Note_Order_Details element; each appended
                // attribute begins with a space, which keeps it separate from the previous one
                // until the element is closed near the end.
                sbSaveorder.Append("<ROOT> <Note_Order_Details ");
                // Values are joined into the text by string concatenation, so a null property
                // produces an empty attribute value rather than an exception.
                sbSaveorder.Append(" Note_Master_Id = \"" + objSaveXML.Note_Master_Id + "\"");
                // Product_Name is trimmed before EscapeAttr is applied, so a null Product_Name
                // throws here and aborts the whole build.
                sbSaveorder.Append(" Product_Name = \"" + EscapeAttr(objSaveXML.Product_Name.Trim()) + "\"");
                sbSaveorder.Append(" Template_Sr_No = \"" + Convert.ToString(objSaveXML.Template_Sr_No) + "\"");
                sbSaveorder.Append(" Tenor = \"" + objSaveXML.Tenor + "\"");
                // YearBasis and Issue_Price are always written as the literal 0 and do not depend
                // on the input.
                sbSaveorder.Append(" YearBasis = \"0\"");
                // Commas are removed and the text is parsed as a double and printed again; for
                // example "1,250,000.50" becomes "1250000.50" and then 1250000.5. Both the parse
                // and the print use the current culture, and a null or empty No_Of_Shares throws.
                sbSaveorder.Append(" No_Of_Shares =  \"" + (Convert.ToDouble(objSaveXML.No_Of_Shares.Replace(",", "").ToString())).ToString() + "\"");
                sbSaveorder.Append(" Nominal_Amount =\"" + (Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "").ToString())).ToString() + "\"");
                sbSaveorder.Append(" Issue_Price = \"0\"");
                sbSaveorder.Append(" Settlement_Amt =\"" + (Convert.ToDouble(objSaveXML.Settlement_Amt.Replace(",", "").ToString())).ToString() + "\"");
                // Redemption_Amt is taken from the same cleaned Nominal_Amount as the line above,
                // not from a separate property.
                sbSaveorder.Append(" Redemption_Amt =\"" + (Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "").ToString())).ToString() + "\"");
                // The closing parenthesis falls after the quote here, but the result is the same
                // cleaned and printed number as on the neighbouring lines.
                sbSaveorder.Append(" Dealer_Cost_PA =\"" + (Convert.ToDouble(objSaveXML.Dealer_Cost_PA.Replace(",", "").ToString()).ToString() + "\""));
                sbSaveorder.Append(" RM_Addon_Info = \"" + EscapeAttr(objSaveXML.RM_Addon_Info) + "\"");
                sbSaveorder.Append(" Note_Issuer = \"" + EscapeAttr(objSaveXML.Note_Issuer) + "\"");
                sbSaveorder.Append(" Asset =\"" + EscapeAttr(objSaveXML.Asset) + "\"");
                // Exchange and Internal_Counterparty are always written as empty attributes.
                sbSaveorder.Append(" Exchange =\"\"");
                sbSaveorder.Append(" Internal_Counterparty =\"\"");
                sbSaveorder.Append(" Base_Equivalent_Amount = \"" + objSaveXML.Base_Equivalent_Amount + "\"");
                // Customer_Yield is left out entirely when it is empty, "NA" or "NC" (exact,
                // case-sensitive matches). A null yield does not match any of these, so it is
                // written as an empty attribute.
                if (!(objSaveXML.Customer_Yield == "" || objSaveXML.Customer_Yield == "NA" || objSaveXML.Customer_Yield == "NC"))
                {
                    sbSaveorder.Append(" Customer_Yield = \"" + objSaveXML.Customer_Yield + "\"");
                }
                // Trade_Date goes through PelroRioDateTime, while Start_Date and Maturity_Date
                // below go through PelroRioDate.
                sbSaveorder.Append(" Trade_Date = \"" + Core_Date.PelroRioDateTime(objSaveXML.Trade_Date) + "\"");
                sbSaveorder.Append(" Commission_PC = \"" + objSaveXML.Commission_PC + "\"");
                sbSaveorder.Append(" Start_Date = \"" + Core_Date.PelroRioDate(objSaveXML.Start_Date) + "\"");
                sbSaveorder.Append(" Maturity_Date = \"" + Core_Date.PelroRioDate(objSaveXML.Maturity_Date) + "\"");
                sbSaveorder.Append(" Dealer_Name = \"" + EscapeAttr(objSaveXML.Dealer_Name) + "\"");
                sbSaveorder.Append(" Customer_Name = \"" + EscapeAttr(objSaveXML.Customer_Name) + "\"");
                sbSaveorder.Append(" Customer_ID = \"" + EscapeAttr(objSaveXML.Customer_ID) + "\"");
                sbSaveorder.Append(" RM_Name = \"" + EscapeAttr(objSaveXML.RM_Name) + "\"");
                sbSaveorder.Append(" Book_Name = \"" + EscapeAttr(objSaveXML.Book_Name) + "\"");
                sbSaveorder.Append(" Note_Type = \"" + EscapeAttr(objSaveXML.Note_Type) + "\"");
                // A newly saved order is always marked OPEN, whatever the input says.
                sbSaveorder.Append(" Filled_Status = \"OPEN\"");
                // The pending nominal amount and pending share count start equal to the full
                // cleaned amounts, using the same parse as Nominal_Amount and No_Of_Shares above.
                sbSaveorder.Append(" NominalAmt_Pending=\"" + (Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "").ToString())).ToString() + "\"");
                sbSaveorder.Append(" NoOfShares_Pending =\"" + (Convert.ToDouble(objSaveXML.No_Of_Shares.Replace(",", "").ToString())).ToString() + "\"");
                // Soft_Margin is fixed at 0, while Hard_Margin is cleaned and parsed from the
                // input like the other amounts.
                sbSaveorder.Append(" Soft_Margin =\"0\"");
                sbSaveorder.Append(" Hard_Margin =\"" + (Convert.ToDouble(objSaveXML.Hard_Margin.Replace(",", "").ToString())).ToString() + "\"");
                sbSaveorder.Append(" Created_By = \"" + EscapeAttr(objSaveXML.Created_By) + "\"");
                // Created_At is taken from PelroRioCurrentDateTime at build time, not from the
                // order object.
                sbSaveorder.Append(" Created_At = \"" + Core_Date.PelroRioCurrentDateTime() + "\"");
                // Remark passes through Core_String.gFixSQLString first and then through
                // EscapeAttr, in that order.
                sbSaveorder.Append(" Remark = \"" + EscapeAttr(Core_String.gFixSQLString(objSaveXML.Remark)) + "\"");
                sbSaveorder.Append(" Active_YNFlag = \"Y\"");
                sbSaveorder.Append(" Template_ID  = \"" + objSaveXML.Template_ID + "\"");
                sbSaveorder.Append(" RM_Employee_ID = \"" + objSaveXML.RM_Employee_ID + "\"");
                sbSaveorder.Append(" TSM_Employee_Name = \"" + EscapeAttr(objSaveXML.TSM_Employee_Name) + "\"");
                sbSaveorder.Append(" TSM_Employee_ID = \"" + objSaveXML.TSM_Employee_ID + "\"");
                sbSaveorder.Append(" Tranche_YN_Flag = \"" + objSaveXML.Tranche_YN_Flag + "\"");
                sbSaveorder.Append(" Profit_PA = \"" + objSaveXML.Profit_PA + "\"");
                sbSaveorder.Append(" Order_Status_Flag = \"" + objSaveXML.Order_Status_Flag + "\"");
                sbSaveorder.Append(" Beneficiary_Book_Id = \"" + objSaveXML.Beneficiary_Book_Id + "\"");
                sbSaveorder.Append(" Entity_ID = \"" + objSaveXML.Entity_ID + "\"");
                // These size and price fields only have their commas removed and are not parsed.
                // "1,000.00" therefore stays "1000.00" with its trailing zeros, unlike the parsed
                // amounts above, and a null value throws.
                sbSaveorder.Append(" Customer_Price_NR = \"" + objSaveXML.Customer_Price_NR.Replace(",", "") + "\"");
                sbSaveorder.Append(" Minimum_Issue_Size = \"" + objSaveXML.Minimum_Issue_Size.Replace(",", "") + "\"");
                sbSaveorder.Append(" Maximum_Issue_Size = \"" + objSaveXML.Maximum_Issue_Size.Replace(",", "") + "\"");
                sbSaveorder.Append(" Minimum_Investment_Amount = \"" + objSaveXML.Minimum_Investment_Amount.Replace(",", "") + "\"");
                sbSaveorder.Append(" Trigger_Amount_Warning  = \"" + objSaveXML.Trigger_Amount_Warning.Replace(",", "") + "\"");
                sbSaveorder.Append(" Minimum_Tolerence_Amount = \"" + objSaveXML.Minimum_Tolerence_Amount.Replace(",", "") + "\"");
                sbSaveorder.Append(" Maximum_Tolerence_Amount = \"" + objSaveXML.Maximum_Tolerence_Amount.Replace(",", "") + "\"");

                // PerUnit_Equivalent_Amount and PreHedged_YN are always written as 0.
                sbSaveorder.Append(" PerUnit_Equivalent_Amount = \"0\"");
                sbSaveorder.Append(" PreHedged_YN = \"0\"");
                // From here on, most properties are copied as they are; only the name, remark and
                // description style fields are passed through EscapeAttr.
                sbSaveorder.Append(" Misc15 = \"" + objSaveXML.Misc15 + "\"");
                sbSaveorder.Append(" Verify_YN_Flag = \"" + objSaveXML.Verify_YN_Flag + "\"");
                sbSaveorder.Append(" NORM_Interface_StatusFlags = \"" + objSaveXML.NORM_Interface_StatusFlags + "\"");
                sbSaveorder.Append(" NORM_Interface_Field1 = \"" + objSaveXML.NORM_Interface_Field1 + "\"");
                sbSaveorder.Append(" NORM_Interface_Field2 = \"" + objSaveXML.NORM_Interface_Field2 + "\"");

                // The NA_ account block is copied as is; of these fields, only
                // NA_Customer_Acc_Name and NA_ACC_Remark_Primary go through EscapeAttr.
                sbSaveorder.Append(" AI_Per_Bond = \"" + objSaveXML.AI_Per_Bond + "\"");
                sbSaveorder.Append(" NA_Notes_Acc_No = \"" + objSaveXML.NA_Notes_Acc_No + "\"");
                sbSaveorder.Append(" NA_Customer_Acc_Name = \"" + EscapeAttr(objSaveXML.NA_Customer_Acc_Name) + "\"");
                sbSaveorder.Append(" NA_Acc_Type = \"" + objSaveXML.NA_Acc_Type + "\"");
                sbSaveorder.Append(" NA_Acc_No = \"" + objSaveXML.NA_Acc_No + "\"");
                sbSaveorder.Append(" NA_Customer_Type = \"" + objSaveXML.NA_Customer_Type + "\"");
                sbSaveorder.Append(" NA_CDP_No = \"" + objSaveXML.NA_CDP_No + "\"");
                sbSaveorder.Append(" NA_ACC_Type_Secondary = \"" + objSaveXML.NA_ACC_Type_Secondary + "\"");
                sbSaveorder.Append(" NA_ACC_No_Secondary = \"" + objSaveXML.NA_ACC_No_Secondary + "\"");
                sbSaveorder.Append(" NA_ACC_Amt_Secondary = \"" + objSaveXML.NA_ACC_Amt_Secondary + "\"");
                sbSaveorder.Append(" NA_ACC_Ccy_Secondary = \"" + objSaveXML.NA_ACC_Ccy_Secondary + "\"");
                sbSaveorder.Append(" NA_ACC_Type_Payout = \"" + objSaveXML.NA_ACC_Type_Payout + "\"");
                sbSaveorder.Append(" NA_ACC_No_Payout = \"" + objSaveXML.NA_ACC_No_Payout + "\"");
                sbSaveorder.Append(" NA_ACC_Amt_Payout = \"" + objSaveXML.NA_ACC_Amt_Payout + "\"");
                sbSaveorder.Append(" NA_ACC_CR_Type = \"" + objSaveXML.NA_ACC_CR_Type + "\"");
                sbSaveorder.Append(" NA_ACC_CR_No = \"" + objSaveXML.NA_ACC_CR_No + "\"");
                sbSaveorder.Append(" NA_ACC_CR_Amt = \"" + objSaveXML.NA_ACC_CR_Amt + "\"");
                sbSaveorder.Append(" NA_ACC_CR_Ccy = \"" + objSaveXML.NA_ACC_CR_Ccy + "\"");
                sbSaveorder.Append(" NA_ACC_Amt_Primary = \"" + objSaveXML.NA_ACC_Amt_Primary + "\"");
                sbSaveorder.Append(" NA_ACC_Ccy_Primary = \"" + objSaveXML.NA_ACC_Ccy_Primary + "\"");
                sbSaveorder.Append(" NA_ACC_Remark_Primary = \"" + EscapeAttr(objSaveXML.NA_ACC_Remark_Primary) + "\"");
                sbSaveorder.Append(" NA_ACC_Ccy_Payout = \"" + objSaveXML.NA_ACC_Ccy_Payout + "\"");

                // Some attributes in this block are filled from another property rather than a
                // same-named one, for example Product_Category from IPO_Order_Type and
                // PC_Product_ID from Asset_Class.
                sbSaveorder.Append(" Upfront = \"" + objSaveXML.Upfront + "\"");
                sbSaveorder.Append(" Order_Type = \"" + objSaveXML.Order_Type + "\"");
                sbSaveorder.Append(" IPO_Order_Type = \"" + objSaveXML.IPO_Order_Type + "\"");
                sbSaveorder.Append(" Product_Category = \"" + objSaveXML.IPO_Order_Type + "\"");
                sbSaveorder.Append(" BS_Direction = \"" + objSaveXML.BS_Direction + "\"");
                sbSaveorder.Append(" Note_Issuer_Type = \"" + objSaveXML.BS_Direction + "\"");
                sbSaveorder.Append(" Note_Product_Rating = \"" + objSaveXML.Note_Product_Rating + "\"");
                sbSaveorder.Append(" Order_Entered_By = \"" + objSaveXML.Order_Entered_By + "\"");
                sbSaveorder.Append(" Asset_Class = \"" + objSaveXML.Asset_Class + "\"");
                sbSaveorder.Append(" PC_Product_ID = \"" + objSaveXML.Asset_Class + "\"");
                sbSaveorder.Append(" NORM_Referral_RM_Margin = \"" + objSaveXML.NORM_Referral_RM_Margin + "\"");
                sbSaveorder.Append(" NORM_Main_RM_Margin = \"" + objSaveXML.NORM_Main_RM_Margin + "\"");
                sbSaveorder.Append(" NORM_Domicile_Branch_Name = \"" + objSaveXML.NORM_Domicile_Branch_Name + "\"");
                sbSaveorder.Append(" NORM_Domicile_Branch_ID = \"" + objSaveXML.NORM_Domicile_Branch_ID + "\"");
                sbSaveorder.Append(" NORM_Referral_Branch = \"" + objSaveXML.NORM_Referral_Branch + "\"");
                sbSaveorder.Append(" NORM_Referral_Branch_ID = \"" + objSaveXML.NORM_Referral_Branch_ID + "\"");
                sbSaveorder.Append(" NORM_Referral_Branch_Entity_ID = \"" + objSaveXML.NORM_Referral_Branch_Entity_ID + "\"");
                // NORM_Interface_Field3 is always the literal FUND, while Field4 comes from the
                // input.
                sbSaveorder.Append(" NORM_Interface_Field3 = \"FUND\"");
                sbSaveorder.Append(" NORM_Interface_Field4 = \"" + objSaveXML.NORM_Interface_Field4 + "\"");

                sbSaveorder.Append(" Soft_Tenor = \"" + objSaveXML.Soft_Tenor + "\"");
                sbSaveorder.Append(" Dealer_Price = \"" + objSaveXML.Dealer_Price + "\"");
                sbSaveorder.Append(" Misc17 = \"" + objSaveXML.Misc17 + "\"");
                sbSaveorder.Append(" NORM_Acc_Int = \"" + objSaveXML.NORM_Acc_Int + "\"");
                sbSaveorder.Append(" Misc18 = \"" + objSaveXML.Misc18 + "\"");
                sbSaveorder.Append(" Original_Dealer_Price = \"" + objSaveXML.Original_Dealer_Price + "\"");
                sbSaveorder.Append(" Original_Dealer_Cost = \"" + objSaveXML.Original_Dealer_Cost + "\"");
                sbSaveorder.Append(" Misc19 = \"" + objSaveXML.Misc19 + "\"");
                sbSaveorder.Append(" NORM_Main_RM_Margin_Amt = \"" + objSaveXML.NORM_Main_RM_Margin_Amt + "\"");
                sbSaveorder.Append(" Misc20 = \"" + objSaveXML.Misc20 + "\"");
                sbSaveorder.Append(" Exotic_Type = \"" + objSaveXML.Exotic_Type + "\"");

                sbSaveorder.Append(" Misc16 = \"" + objSaveXML.Misc16 + "\"");
                sbSaveorder.Append(" Misc14 = \"" + objSaveXML.Misc14 + "\"");
                sbSaveorder.Append(" Misc1 = \"" + objSaveXML.Misc1 + "\"");
                sbSaveorder.Append(" Interest_Amount = \"" + objSaveXML.Interest_Amount + "\"");
                sbSaveorder.Append(" Misc4 = \"" + objSaveXML.Misc4 + "\"");
                sbSaveorder.Append(" Order_Source = \"" + objSaveXML.Order_Source + "\"");
                sbSaveorder.Append(" PRICELIST_YN = \"" + objSaveXML.PRICELIST_YN + "\"");
                sbSaveorder.Append(" NORM_Tax_Amount  = \"" + objSaveXML.NORM_Tax_Amount + "\"");
                sbSaveorder.Append(" Denomination_Ccy = \"" + objSaveXML.Denomination_Ccy + "\"");
                sbSaveorder.Append(" Currency = \"" + objSaveXML.Currency + "\"");
                sbSaveorder.Append(" NORM_Customer_Tier = \"" + objSaveXML.NORM_Customer_Tier + "\"");
                // Deal_Customer_Type is always the literal Customer.
                sbSaveorder.Append(" Deal_Customer_Type  = \"Customer\"");
                sbSaveorder.Append(" Bond_Trade_Type = \"" + objSaveXML.Bond_Trade_Type + "\"");
                sbSaveorder.Append(" bond_inventoryYN_Flag = \"" + objSaveXML.bond_inventoryYN_Flag + "\"");
                sbSaveorder.Append(" duration = \"" + objSaveXML.duration + "\"");
                sbSaveorder.Append(" convexity = \"" + objSaveXML.convexity + "\"");
                sbSaveorder.Append(" discount_margin = \"" + objSaveXML.discount_margin + "\"");
                sbSaveorder.Append(" Current_yield = \"" + objSaveXML.Current_yield + "\"");
                sbSaveorder.Append(" Stripped_Yield = \"" + objSaveXML.Stripped_Yield + "\"");
                sbSaveorder.Append(" bond_RTD_flag = \"" + objSaveXML.bond_RTD_flag + "\"");
                sbSaveorder.Append(" suïtability_reason = \"" + objSaveXML.suïtability_reason + "\"");
                sbSaveorder.Append(" suïtability_override_YN = \"" + objSaveXML.suïtability_override_YN + "\"");
                sbSaveorder.Append(" TSOX_settlement_type = \"" + objSaveXML.TSOX_settlement_type + "\"");

                sbSaveorder.Append(" TSOX_Time_in_Force = \"" + objSaveXML.TSOX_Time_in_Force + "\"");
                // The TSOX expiry date goes through PelroRioDate, the same call used for the start
                // and maturity dates.
                sbSaveorder.Append(" TSOX_Expiry_date = \"" + Core_Date.PelroRioDate(objSaveXML.TSOX_Expiry_date) + "\"");
                // This normalises the flag on the caller's object itself: "yes" in any case
                // becomes "Y" and "no" becomes "N", while any other value such as "Y" passes
                // through unchanged. A null flag throws at ToUpper.
                if (objSaveXML.TSOX_Partial_YN.ToUpper() == "YES")
                {
                    objSaveXML.TSOX_Partial_YN = "Y";
                }
                else if (objSaveXML.TSOX_Partial_YN.ToUpper() == "NO")
                {
                    objSaveXML.TSOX_Partial_YN = "N";
                }
                sbSaveorder.Append(" TSOX_Partial_YN = \"" + objSaveXML.TSOX_Partial_YN + "\"");
                // Total_Proceeds gets the same comma-strip-and-parse treatment as the amounts
                // above, so it must be present and numeric.
                sbSaveorder.Append(" Total_Proceeds = \"" + Convert.ToDouble(objSaveXML.Total_Proceeds.Replace(",", "").ToString()).ToString() + "\"");
                if (objSaveXML.Ind_Fx_Rate != null)
                {
                    sbSaveorder.Append(" Ind_Fx_Rate = \"" + (Convert.ToDouble(objSaveXML.Ind_Fx_Rate)).ToString() + "\"");
                }

                // The limit price is added only for limit orders: Exotic_Type is trimmed and
                // upper-cased before the substring test, so " Limit Order" matches. Exotic_Type
                // must not be null, and for a match NORM_Limit_price must be a parseable number.
                if (objSaveXML.Exotic_Type.Trim().ToUpper().Contains("LIMIT"))
                {
                    sbSaveorder.Append(" NORM_Limit_price = \"" + Convert.ToDouble(objSaveXML.NORM_Limit_price.Replace(",", "").ToString()).ToString() + "\"");
                }

                // A non-null rejection remark brings in all three rejection attributes, so
                // Order_Rejected_At and Order_Rejected_By must also be non-null then; commas are
                // removed from each of the three.
                if (objSaveXML.Order_Rejection_Remark != null)
                {
                    sbSaveorder.Append(" Order_Rejection_Remark = \"" + EscapeAttr(objSaveXML.Order_Rejection_Remark.Replace(",", "").ToString()) + "\"");
                    sbSaveorder.Append(" Order_Rejected_At = \"" + objSaveXML.Order_Rejected_At.Replace(",", "").ToString() + "\"");
                    sbSaveorder.Append(" Order_Rejected_By = \"" + objSaveXML.Order_Rejected_By.Replace(",", "").ToString() + "\"");
                }

                // NORM_YieldToWorst is always written, and is empty when null.
                sbSaveorder.Append(" NORM_YieldToWorst = \"" + objSaveXML.NORM_YieldToWorst + "\"");

                // Portfolio and NORM_YieldToPut are left out when null, whereas the fields from
                // Order_placement_mode onward are written as empty attributes when null, so those
                // always appear.
                if (objSaveXML.Portfolio != null)
                {
                    sbSaveorder.Append(" Portfolio = \"" + objSaveXML.Portfolio + "\"");
                }
                if (objSaveXML.NORM_YieldToPut != null)
                {
                    sbSaveorder.Append(" NORM_YieldToPut = \"" + objSaveXML.NORM_YieldToPut + "\"");
                }
                sbSaveorder.Append(" Order_LTV = \"" + objSaveXML.Order_LTV + "\"");
                if (objSaveXML.Order_placement_mode != null)
                {
                    sbSaveorder.Append(" Order_placement_mode = \"" + objSaveXML.Order_placement_mode + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Order_placement_mode = \"\"");
                }
                if (objSaveXML.PlaceNumberEmail_value != null)
                {
                    sbSaveorder.Append(" PlaceNumberEmail_value = \"" + objSaveXML.PlaceNumberEmail_value + "\"");
                }
                else
                {
                    sbSaveorder.Append(" PlaceNumberEmail_value = \"\"");
                }
                // Call_timedata is formatted with PelroRioDateTime, the same call used for
                // Trade_Date.
                sbSaveorder.Append(" Call_timedata = \"" + Core_Date.PelroRioDateTime(objSaveXML.Call_timedata) + "\"");
                if (objSaveXML.Pre_Approved_FeeWaiver_YN != null)
                {
                    sbSaveorder.Append(" Pre_Approved_FeeWaiver_YN = \"" + objSaveXML.Pre_Approved_FeeWaiver_YN + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Pre_Approved_FeeWaiver_YN = \"\"");
                }
                if (objSaveXML.Pre_Signed_Disclaimer_YN != null)
                {
                    sbSaveorder.Append(" Pre_Signed_Disclaimer_YN = \"" + objSaveXML.Pre_Signed_Disclaimer_YN + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Pre_Signed_Disclaimer_YN = \"\"");
                }
                if (objSaveXML.Pre_Approved_KYC_YN != null)
                {
                    sbSaveorder.Append(" Pre_Approved_KYC_YN = \"" + objSaveXML.Pre_Approved_KYC_YN + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Pre_Approved_KYC_YN = \"\"");
                }
                if (objSaveXML.Client_contribution != null)
                {
                    sbSaveorder.Append(" Client_contribution = \"" + Convert.ToDouble(objSaveXML.Client_contribution.Replace(",", "").ToString()).ToString() + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Client_contribution = \"\"");
                }
                if (objSaveXML.Bank_contribution != null)
                {
                    sbSaveorder.Append(" Bank_contribution = \"" + Convert.ToDouble(objSaveXML.Bank_contribution.Replace(",", "").ToString()).ToString() + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Bank_contribution = \"\"");
                }
                if (objSaveXML.Loan_Tenor != null)
                {
                    sbSaveorder.Append(" Loan_Tenor = \"" + objSaveXML.Loan_Tenor + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Loan_Tenor = \"\"");
                }
                if (objSaveXML.Req_Special_rate != null)
                {
                    sbSaveorder.Append(" Req_Special_rate = \"" + objSaveXML.Req_Special_rate + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Req_Special_rate = \"\"");
                }
                // The funding rate and the freeze amount below are parsed in the same way as the
                // contributions, so a non-null value must be numeric once commas are removed.
                if (objSaveXML.Funding_Interest_rate != null)
                {
                    sbSaveorder.Append(" Funding_Interest_rate = \"" + Convert.ToDouble(objSaveXML.Funding_Interest_rate.Replace(",", "").ToString()).ToString() + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Funding_Interest_rate = \"\"");
                }
                if (objSaveXML.Auto_rollover != null)
                {
                    sbSaveorder.Append(" Auto_rollover = \"" + objSaveXML.Auto_rollover + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Auto_rollover = \"\"");
                }
                if (objSaveXML.Freeze_amount != null)
                {
                    sbSaveorder.Append(" Freeze_amount = \"" + Convert.ToDouble(objSaveXML.Freeze_amount.Replace(",", "").ToString()).ToString() + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Freeze_amount = \"\"");
                }
                if (objSaveXML.ExtensionNo != null)
                {
                    sbSaveorder.Append(" ExtensionNo = \"" + objSaveXML.ExtensionNo + "\"");
                }
                else
                {
                    sbSaveorder.Append(" ExtensionNo = \"\"");
                }
                if (objSaveXML.UnauthorisedNo_YN != null)
                {
                    sbSaveorder.Append(" UnauthorisedNo_YN = \"" + objSaveXML.UnauthorisedNo_YN + "\"");
                }
                else
                {
                    sbSaveorder.Append(" UnauthorisedNo_YN = \"\"");
                }
                if (objSaveXML.ContactNo != null)
                {
                    sbSaveorder.Append(" ContactNo = \"" + objSaveXML.ContactNo + "\"");
                }
                else
                {
                    sbSaveorder.Append(" ContactNo = \"\"");
                }
                // The VAT and loan fee fields only have their commas removed and are not parsed,
                // so their decimal text is kept as entered.
                if (objSaveXML.VAT != null)
                {
                    sbSaveorder.Append(" VAT = \"" + objSaveXML.VAT.Replace(",", "").ToString() + "\"");
                }
                else
                {
                    sbSaveorder.Append(" VAT = \"\"");
                }
                if (objSaveXML.VAT_PCT != null)
                {
                    sbSaveorder.Append(" VAT_PCT = \"" + objSaveXML.VAT_PCT.Replace(",", "").ToString() + "\"");
                }
                else
                {
                    sbSaveorder.Append(" VAT_PCT = \"\"");
                }
                if (objSaveXML.Loan_VAT != null)
                {
                    sbSaveorder.Append(" Loan_VAT = \"" + objSaveXML.Loan_VAT.Replace(",", "").ToString() + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Loan_VAT = \"\"");
                }
                if (objSaveXML.Loan_Processing_type != null)
                {
                    sbSaveorder.Append(" Loan_Processing_type = \"" + objSaveXML.Loan_Processing_type.Replace(",", "").ToString() + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Loan_Processing_type = \"\"");
                }
                if (objSaveXML.Loan_Fee_PCT != null)
                {
                    sbSaveorder.Append(" Loan_Fee_PCT = \"" + objSaveXML.Loan_Fee_PCT.Replace(",", "").ToString() + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Loan_Fee_PCT = \"\"");
                }
                if (objSaveXML.Loan_Fee_PCT_Amt != null)
                {
                    sbSaveorder.Append(" Loan_Fee_PCT_Amt = \"" + objSaveXML.Loan_Fee_PCT_Amt.Replace(",", "").ToString() + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Loan_Fee_PCT_Amt = \"\"");
                }
                if (objSaveXML.Loan_Amount_Alt_CCY != null)
                {
                    sbSaveorder.Append(" Loan_Amount_Alt_CCY = \"" + objSaveXML.Loan_Amount_Alt_CCY.Replace(",", "").ToString() + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Loan_Amount_Alt_CCY = \"\"");
                }
                if (objSaveXML.Loan_Alt_CCY != null)
                {
                    sbSaveorder.Append(" Loan_Alt_CCY = \"" + objSaveXML.Loan_Alt_CCY + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Loan_Alt_CCY = \"\"");
                }
                if (objSaveXML.Insufficient_Funds_YN != null)
                {
                    sbSaveorder.Append(" Insufficient_Funds_YN = \"" + objSaveXML.Insufficient_Funds_YN + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Insufficient_Funds_YN = \"\"");
                }
                if (objSaveXML.NORM_fxrate != null)
                {
                    sbSaveorder.Append(" NORM_fxrate = \"" + objSaveXML.NORM_fxrate + "\"");
                }
                else
                {
                    sbSaveorder.Append(" NORM_fxrate = \"\"");
                }
                // This is the only optional field with a non-empty default: a null suitability
                // rule count is written as 0 rather than as an empty value.
                if (objSaveXML.NORM_Suitability_Rule_Count != null)
                {
                    sbSaveorder.Append(" NORM_Suitability_Rule_Count = \"" + objSaveXML.NORM_Suitability_Rule_Count + "\"");
                }
                else
                {
                    sbSaveorder.Append(" NORM_Suitability_Rule_Count = \"0\"");
                }


                // The ownership, booking type, Shariah flag and channel fields follow the same
                // pattern: the value when present, an empty attribute when null.
                if (objSaveXML.Order_Onr != null)
                {
                    sbSaveorder.Append(" Order_Onr = \"" + objSaveXML.Order_Onr + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Order_Onr = \"\"");
                }
                if (objSaveXML.Order_BookingType != null)
                {
                    sbSaveorder.Append(" Order_BookingType = \"" + objSaveXML.Order_BookingType + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Order_BookingType = \"\"");
                }
                if (objSaveXML.NORM_Shariah_Compliant != null)
                {
                    sbSaveorder.Append(" NORM_Shariah_Compliant = \"" + objSaveXML.NORM_Shariah_Compliant + "\"");
                }
                else
                {
                    sbSaveorder.Append(" NORM_Shariah_Compliant = \"\"");
                }
                if (objSaveXML.Channel != null)
                {
                    sbSaveorder.Append(" Channel = \"" + objSaveXML.Channel + "\"");
                }
                else
                {
                    sbSaveorder.Append(" Channel = \"\"");
                }


                // The single element is self-closed before ROOT ends, so no attribute can be
                // appended after this point.
                sbSaveorder.Append(" />");
                sbSaveorder.Append(" </ROOT>");

                // The text is returned to the caller and nothing is stored here.
                return sbSaveorder.ToString();
            }
            catch (Exception oException)
            {
                // GetBaseException returns the innermost exception, so the client sees, for
                // example, the FormatException message rather than any wrapper around it.
                throw new FaultException(oException.GetBaseException().Message);
            }

        }
        /// <summary>
        /// Creates xml with static data to save Bulk Order.
        /// </summary>
        /// <param name="objStaticDataXML">Object rreference of PelroRio_Bonds_Staic_Data_bulk </param>
        /// <returns>String</returns>
        public string Get_Order_Bulk_Staic_Data_XML(PelroRio_Bonds_Staic_Data_bulk[] objStaticDataXML)
        {
            // As in the single-order builder, any failure while walking the rows is returned as a
            // FaultException with the innermost message; a null array fails at Length and ends up
            // here.
            try
            {
                StringBuilder sbSaveorder = new StringBuilder();
                sbSaveorder.Append("<ROOT>  ");
                // Rows are written in array order, and each non-null row produces exactly one
                // Static_Data_Details element.
                for (int i = 0; i < objStaticDataXML.Length; i++)
                {
                    // Null slots in the array are skipped without output, so the element count can
                    // be lower than the array length.
                    if (objStaticDataXML[i] != null)
                    {
                        sbSaveorder.Append(" <Static_Data_Details>");
                        sbSaveorder.Append(" <RM_Name>" + objStaticDataXML[i].RM_Name + "</RM_Name>");
                        // Customer_Name is trimmed, so a null name in any row throws and no XML is
                        // returned for the whole batch.
                        sbSaveorder.Append(" <Customer_Name>" + objStaticDataXML[i].Customer_Name.Trim() + "</Customer_Name>");
                        sbSaveorder.Append(" <Portfolio_ID>" + objStaticDataXML[i].Portfolio_ID + "</Portfolio_ID>");
                        sbSaveorder.Append(" <Cash_Settlement_AC_NO>" + objStaticDataXML[i].Cash_Settlement_AC_NO + "</Cash_Settlement_AC_NO>");
                        sbSaveorder.Append(" <Cash_Settlement_AC_Type>" + objStaticDataXML[i].Cash_Settlement_AC_Type + "</Cash_Settlement_AC_Type>");
                        sbSaveorder.Append(" <Currency>" + objStaticDataXML[i].CCY + "</Currency>");
                        // An FX rate of "NA" (whitespace trimmed, any case) becomes an empty
                        // FX_Rate element; any other value is copied as is. A null FX_Rate throws
                        // at Trim.
                        if (objStaticDataXML[i].FX_Rate.Trim().ToUpper() == "NA")
                        {
                            sbSaveorder.Append("<FX_Rate></FX_Rate>");
                        }
                        else
                        {
                            sbSaveorder.Append("<FX_Rate>" + objStaticDataXML[i].FX_Rate + "</FX_Rate>");
                        }
                        // Settlement and nominal amounts only have their commas removed here and
                        // are not parsed, unlike the single-order builder.
                        sbSaveorder.Append("<Settlement_Amt>" + objStaticDataXML[i].Settlement_Amt.Replace(",", "") + "</Settlement_Amt>");
                        sbSaveorder.Append("<Customer_ID>" + objStaticDataXML[i].Customer_ID + "</Customer_ID>");
                        sbSaveorder.Append("<Nominal_Amt>" + objStaticDataXML[i].Nominal_Amt.Replace(",", "") + "</Nominal_Amt>");
                        // A null or empty Units value becomes an element holding a single space,
                        // not an empty element.
                        if (String.IsNullOrEmpty(objStaticDataXML[i].Units))
                        {
                            sbSaveorder.Append("<Units> </Units>");
                        }
                        else
                        {
                            sbSaveorder.Append("<Units>" + objStaticDataXML[i].Units.Replace(",", "") + "</Units>");
                        }
                        sbSaveorder.Append("<RM_Employee_ID>" + objStaticDataXML[i].RM_Employee_ID + "</RM_Employee_ID>");
                        sbSaveorder.Append("<TSM_Employee_Name>" + objStaticDataXML[i].TSM_Employee_Name + "</TSM_Employee_Name>");
                        sbSaveorder.Append("<TSM_Employee_ID>" + objStaticDataXML[i].TSM_Employee_ID + "</TSM_Employee_ID>");
                        sbSaveorder.Append("<Total_Proceeds>" + objStaticDataXML[i].Total_Proceeds.Replace(",", "") + "</Total_Proceeds>");
                        // This mutates each row in the caller's array the same way as the
                        // single-order flag: YES or NO in any case becomes Y or N, and other
                        // values are kept as they are.
                        if (objStaticDataXML[i].TSOX_PartialFill_YN.ToUpper() == "YES")
                        {
                            objStaticDataXML[i].TSOX_PartialFill_YN = "Y";
                        }
                        else if (objStaticDataXML[i].TSOX_PartialFill_YN.ToUpper() == "NO")
                        {
                            objStaticDataXML[i].TSOX_PartialFill_YN = "N";
                        }
                        sbSaveorder.Append("<TSOX_Partial_YN>" + objStaticDataXML[i].TSOX_PartialFill_YN + "</TSOX_Partial_YN>");


                        // Accrued interest and profit are copied with commas removed, into
                        // elements named NORM_Acc_Int and Profit_PNL.
                        sbSaveorder.Append("<NORM_Acc_Int>" + objStaticDataXML[i].Accrued_Interest.Replace(",", "") + "</NORM_Acc_Int>");
                        sbSaveorder.Append("<Profit_PNL>" + objStaticDataXML[i].Profit_PNL.Replace(",", "") + "</Profit_PNL>");
                        // A missing trade type defaults to "Fully Funded"; any given value has its
                        // commas removed before it is written.
                        if (String.IsNullOrEmpty(objStaticDataXML[i].Bond_Trade_type))
                        {
                            sbSaveorder.Append("<Bond_Trade_Type>Fully Funded</Bond_Trade_Type>");
                        }
                        else
                        {
                            sbSaveorder.Append("<Bond_Trade_Type>" + objStaticDataXML[i].Bond_Trade_type.Replace(",", "") + "</Bond_Trade_Type>");
                        }
                        // Each row's element is closed inside the null check, so skipped rows
                        // leave no partial markup behind.
                        sbSaveorder.Append("</Static_Data_Details>");
                    }
                }
                // An empty array, or one holding only nulls, still yields a valid ROOT with no
                // children.
                sbSaveorder.Append(" </ROOT>");
                return sbSaveorder.ToString();
            }
            catch (Exception oException)
            {
                // The same wrapping as in the single-order builder, so callers handle one fault
                // type from both builders.
                throw new FaultException(oException.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To get Bool Value If order already is exist for that product
        /// </summary>
        public bool DB_Is_Order_Exist_For_Product(string I_strNoteMasterID)
        {
            // SQL and oConn are class-level members rather than locals; they are replaced here and
            // set to null in the finally block.
            SQL = new StringBuilder();
            // Two parameter slots are created, but the query below binds only the first.
            IDbDataParameter[] Parameters = new IDbDataParameter[2];
            DataTable dtData = new DataTable("DUMMY");

            try
            {
                // The connection accessor is chosen with DBN.CommonDBName, while the query text
                // below names the database through PELRORIO_DBN.Instance().CommonDBName.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The table is named with the database..table form; the text returned by
                // DB_Com_Methods.WNLC() is placed directly after the table name.
                SQL.AppendLine(" SELECT Order_Count FROM " + PELRORIO_DBN.Instance().CommonDBName + " ..Note_Order_Product " + (DB_Com_Methods.WNLC()));
                SQL.AppendLine(" WHERE Note_Master_ID=@Note_Master_ID");

                // The master ID is bound as a string parameter rather than concatenated into the
                // SQL text.
                Parameters[0] = oConn.GetINParameter("@Note_Master_ID", I_strNoteMasterID, DbType.String);

                dtData = oConn.GetDataTable(SQL.ToString(), Parameters);
                // Existence is decided by the row count alone. The Order_Count value read back is
                // not checked, so a row holding 0 still gives true, while no matching row gives
                // false.
                if (dtData.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                // Query or connection failures go to the caller as a FaultException with the
                // innermost message, as in the XML builders.
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                // This runs on success and on failure alike, leaving oConn and SQL null until the
                // next method that uses them assigns them again.
                oConn = null;
                SQL = null;
                Parameters = null;
            }

        }
    }
}
