/*
 * Builds the XML payload for one bond order save from a PelroRio_Bonds_Save_Order. All values go
 * as attributes of a single Note_Order_Details element inside a ROOT wrapper, and the string is
 * returned for a later save step. Attributes come in three kinds: values copied from the input,
 * often with commas removed or parsed as numbers; dates passed through Core_Date helpers; and
 * constants. Some attributes are left out when their input is null or a marker such as "NA" or
 * "NC". Any failure while building is rethrown as a WCF FaultException.
 */
using PelroRio.Services.Bonds.OrderEntry.DataContract;
using PelroRio.NDLib.Core.Com;
using System;
using System.Linq;
using System.Text;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    internal partial class DB_PelroRio_Bond_ORDENT
    {       
        /// <summary>
        /// Returns the full XML text as one string. The caller must supply a populated object:
        /// several properties are dereferenced without a null check (Product_Name, No_Of_Shares,
        /// Nominal_Amount, Hard_Margin, the issue-size and tolerance fields, TSOX_Partial_YN,
        /// Exotic_Type). A null there raises NullReferenceException, which the catch block turns
        /// into a FaultException. The method also writes back to TSOX_Partial_YN on the input
        /// object, so the caller sees the normalised value after the call.
        /// </summary>
        public string Get_Order_Save_XML_BULK(PelroRio_Bonds_Save_Order objSaveXML)
        {          
            // Every parse or null failure below stops the build as a whole, so the caller gets
            // either the full XML or a fault, never a partial string.
            try
            {
                // Built by appending text, not through an XML API, so each attribute must supply
                // its own leading space, equals sign and quotes to keep the element well formed.
                StringBuilder XML = new StringBuilder();
                // Opens the wrapper and the single order element; the element is self-closed at
                // the end before ROOT is closed, so every attribute appended between here and
                // there belongs to this one element.
                XML.Append("<ROOT> <Note_Order_Details ");
                XML.Append(" Note_Master_Id = \""+ objSaveXML.Note_Master_Id + "\"");
                // Product_Name is trimmed before it goes through EscapeAttr; Trim throws on null,
                // so a product name is required.
                XML.Append(" Product_Name = \"" + EscapeAttr(objSaveXML.Product_Name.Trim()) + "\"");
                XML.Append(" Template_Sr_No = \"" + Convert.ToString(objSaveXML.Template_Sr_No) + "\"");
                XML.Append(" Tenor = \"" + objSaveXML.Tenor + "\"");
                // YearBasis, Issue_Price, Exchange and Internal_Counterparty are fixed values here
                // and do not come from the input object.
                XML.Append(" YearBasis = \"0\"");                
                XML.Append(" No_Of_Shares =  \"" + Convert.ToDouble(objSaveXML.No_Of_Shares.Replace(",", "")).ToString() + "\"");
                XML.Append(" Nominal_Amount =\"" + Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "")).ToString() + "\"");
                XML.Append(" Issue_Price = \"0\"");
                // Redemption_Amt is filled from Nominal_Amount, with the same comma removal and
                // numeric round trip, not from a separate redemption input.
                XML.Append(" Redemption_Amt =\"" + Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "")).ToString() + "\"");
                // Dealer_Cost_PA is only written when it holds a number. The exact strings "",
                // "NC" and "NA" leave the attribute out. The comparison is case-sensitive, so "na"
                // still reaches the parse below and fails. A null value passes this test and then
                // throws on Replace.
                if (objSaveXML.Dealer_Cost_PA != "" && objSaveXML.Dealer_Cost_PA != "NC" && objSaveXML.Dealer_Cost_PA != "NA")
                {
                    // Same comma removal and parse as the quantities above; for example,
                    // "1,250.75" becomes "1250.75".
                    XML.Append(" Dealer_Cost_PA =\"" + Convert.ToDouble(objSaveXML.Dealer_Cost_PA.Replace(",", "")).ToString() + "\"");
                }
                // These free-text fields go through EscapeAttr before being placed inside the
                // quoted attribute; fields appended without it are written exactly as received.
                XML.Append(" RM_Addon_Info = \"" + EscapeAttr(objSaveXML.RM_Addon_Info) + "\"");
                XML.Append(" Note_Issuer = \"" + EscapeAttr(objSaveXML.Note_Issuer) + "\"");
                XML.Append(" Asset =\"" + EscapeAttr(objSaveXML.Asset) + "\"");
                XML.Append(" Exchange =\"\"");
                XML.Append(" Internal_Counterparty =\"\"");

                // Base_Equivalent_Amount is copied as given, with no comma removal or parsing, so
                // any separators in the input reach the XML unchanged.
                XML.Append(" Base_Equivalent_Amount = \"" + objSaveXML.Base_Equivalent_Amount + "\"");

                // Customer_Yield uses the same omit-on-marker rule as Dealer_Cost_PA, but its
                // marker set is "", "NA" and "NC". It is copied as text, not parsed, so a
                // formatted value is not normalised.
                if (objSaveXML.Customer_Yield != "" && objSaveXML.Customer_Yield != "NA" && objSaveXML.Customer_Yield != "NC")
                {
                    XML.Append(" Customer_Yield = \"" + objSaveXML.Customer_Yield + "\"");
                }
                // Trade_Date is formatted with the date-time helper, while Start_Date and
                // Maturity_Date below use the date-only helper, so the two kinds of attribute can
                // differ in format.
                XML.Append(" Trade_Date = \"" + Core_Date.PelroRioDateTime(objSaveXML.Trade_Date) + "\"");
                XML.Append(" Commission_PC = \"" + objSaveXML.Commission_PC + "\"");
                XML.Append(" Start_Date = \"" + Core_Date.PelroRioDate(objSaveXML.Start_Date) + "\"");
                XML.Append(" Maturity_Date = \"" + Core_Date.PelroRioDate(objSaveXML.Maturity_Date) + "\"");
                XML.Append(" Book_Name = \"" + EscapeAttr(objSaveXML.Book_Name) + "\"");
                XML.Append(" Note_Type = \""+ EscapeAttr(objSaveXML.Note_Type) + "\"");
                // A new order is always written with Filled_Status "OPEN".
                XML.Append(" Filled_Status = \"OPEN\"");
                // The pending amounts start equal to the full nominal amount and share count,
                // using the same parsing as above. A new order therefore has nothing filled yet;
                // for example, Nominal_Amount "500,000" gives both Nominal_Amount and
                // NominalAmt_Pending "500000".
                XML.Append(" NominalAmt_Pending=\"" + Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "")).ToString() + "\"");
                XML.Append(" NoOfShares_Pending =\"" + Convert.ToDouble(objSaveXML.No_Of_Shares.Replace(",", "")).ToString() + "\"");
                XML.Append(" Soft_Margin =\"0\"");
                XML.Append(" Hard_Margin =\"" + Convert.ToDouble(objSaveXML.Hard_Margin.Replace(",", "")).ToString() + "\"");
                XML.Append(" Created_By = \"" + EscapeAttr(objSaveXML.Created_By) + "\"");
                // Created_At is stamped from the current time when the XML is built, not taken
                // from the input, so two builds of the same object give different values here.
                XML.Append(" Created_At = \"" + Core_Date.PelroRioCurrentDateTime() + "\"");
                // Remark goes through Core_String.gFixSQLString first and then through EscapeAttr;
                // the two are applied in that order.
                XML.Append(" Remark = \"" + EscapeAttr(Core_String.gFixSQLString(objSaveXML.Remark)) + "\"");
                XML.Append(" Active_YNFlag = \"Y\"");
                XML.Append(" Template_ID  = \"" + objSaveXML.Template_ID + "\"");
                XML.Append(" Tranche_YN_Flag = \"" + objSaveXML.Tranche_YN_Flag + "\"");
                XML.Append(" Profit_PA = \"" + objSaveXML.Profit_PA + "\"");
                XML.Append(" Order_Status_Flag = \"" + objSaveXML.Order_Status_Flag + "\"");
                XML.Append(" Beneficiary_Book_Id = \"" + objSaveXML.Beneficiary_Book_Id + "\"");
                XML.Append(" Entity_ID = \"" + objSaveXML.Entity_ID + "\"");
                // These issue-size, investment and tolerance amounts only have commas removed and
                // are not parsed. The text stays as entered otherwise; for example, "10,000.00"
                // becomes "10000.00" with the trailing zeros kept. Each of these properties must
                // be non-null because Replace is called directly.
                XML.Append(" Customer_Price_NR = \"" + objSaveXML.Customer_Price_NR.Replace(",", "") + "\"");
                XML.Append(" Minimum_Issue_Size = \"" + objSaveXML.Minimum_Issue_Size.Replace(",", "") + "\"");
                XML.Append(" Maximum_Issue_Size = \"" + objSaveXML.Maximum_Issue_Size.Replace(",", "") + "\"");
                XML.Append(" Minimum_Investment_Amount = \"" + objSaveXML.Minimum_Investment_Amount.Replace(",", "") + "\"");
                XML.Append(" Trigger_Amount_Warning  = \"" + objSaveXML.Trigger_Amount_Warning.Replace(",", "") + "\"");
                XML.Append(" Minimum_Tolerence_Amount = \"" + objSaveXML.Minimum_Tolerence_Amount.Replace(",", "") + "\"");
                XML.Append(" Maximum_Tolerence_Amount = \"" + objSaveXML.Maximum_Tolerence_Amount.Replace(",", "") + "\"");

                // PerUnit_Equivalent_Amount and PreHedged_YN are fixed at "0" for every order
                // built here.
                XML.Append(" PerUnit_Equivalent_Amount = \"0\"");
                XML.Append(" PreHedged_YN = \"0\"");
                XML.Append(" Misc15 = \"" + objSaveXML.Misc15 + "\"");
                XML.Append(" Verify_YN_Flag = \"" + objSaveXML.Verify_YN_Flag + "\"");
                XML.Append(" NORM_Interface_StatusFlags = \"" + objSaveXML.NORM_Interface_StatusFlags + "\"");
                XML.Append(" NORM_Interface_Field1 = \"" + objSaveXML.NORM_Interface_Field1 + "\"");
                XML.Append(" NORM_Interface_Field2 = \"" + objSaveXML.NORM_Interface_Field2 + "\"");

                XML.Append(" AI_Per_Bond = \"" + objSaveXML.AI_Per_Bond + "\"");
                XML.Append(" NA_Acc_Type = \"" + objSaveXML.NA_Acc_Type + "\"");
                XML.Append(" NA_Customer_Type = \"" + objSaveXML.NA_Customer_Type + "\"");
                XML.Append(" NA_CDP_No = \"" + objSaveXML.NA_CDP_No + "\"");
                XML.Append(" NA_ACC_Type_Secondary = \"" + objSaveXML.NA_ACC_Type_Secondary + "\"");
                XML.Append(" NA_ACC_No_Secondary = \"" + objSaveXML.NA_ACC_No_Secondary + "\"");
                XML.Append(" NA_ACC_Amt_Secondary = \"" + objSaveXML.NA_ACC_Amt_Secondary + "\"");
                XML.Append(" NA_ACC_Ccy_Secondary = \"" + objSaveXML.NA_ACC_Ccy_Secondary + "\"");
                XML.Append(" NA_ACC_Type_Payout = \"" + objSaveXML.NA_ACC_Type_Payout + "\"");
                XML.Append(" NA_ACC_No_Payout = \"" + objSaveXML.NA_ACC_No_Payout + "\"");
                XML.Append(" NA_ACC_Amt_Payout = \"" + objSaveXML.NA_ACC_Amt_Payout + "\"");
                XML.Append(" NA_ACC_CR_Type = \"" + objSaveXML.NA_ACC_CR_Type + "\"");
                XML.Append(" NA_ACC_CR_No = \"" + objSaveXML.NA_ACC_CR_No + "\"");
                XML.Append(" NA_ACC_CR_Amt = \"" + objSaveXML.NA_ACC_CR_Amt + "\"");
                XML.Append(" NA_ACC_CR_Ccy = \"" + objSaveXML.NA_ACC_CR_Ccy + "\"");
                XML.Append(" NA_ACC_Amt_Primary = \"" + objSaveXML.NA_ACC_Amt_Primary + "\"");
                XML.Append(" NA_ACC_Ccy_Primary = \"" + objSaveXML.NA_ACC_Ccy_Primary + "\"");
                XML.Append(" NA_ACC_Remark_Primary = \"" + EscapeAttr(objSaveXML.NA_ACC_Remark_Primary) + "\"");
                XML.Append(" NA_ACC_Ccy_Payout = \"" + objSaveXML.NA_ACC_Ccy_Payout + "\"");
                XML.Append(" Upfront = \"" + objSaveXML.Upfront + "\"");
                XML.Append(" Order_Type = \"" + objSaveXML.Order_Type + "\"");
                XML.Append(" IPO_Order_Type = \"" + objSaveXML.IPO_Order_Type + "\"");
                XML.Append(" Product_Category = \"" + objSaveXML.IPO_Order_Type + "\"");
                XML.Append(" BS_Direction = \"" + objSaveXML.BS_Direction + "\"");
                XML.Append(" Note_Issuer_Type = \"" + objSaveXML.BS_Direction + "\"");
                XML.Append(" Note_Product_Rating = \"" + objSaveXML.Note_Product_Rating + "\"");
                XML.Append(" Order_Entered_By = \"" + objSaveXML.Order_Entered_By + "\"");
                XML.Append(" Asset_Class = \"" + objSaveXML.Asset_Class + "\"");
                XML.Append(" PC_Product_ID = \"" + objSaveXML.Asset_Class + "\"");
                XML.Append(" NORM_Referral_RM_Margin = \"" + objSaveXML.NORM_Referral_RM_Margin + "\"");
                XML.Append(" NORM_Main_RM_Margin = \"" + objSaveXML.NORM_Main_RM_Margin + "\"");
                XML.Append(" NORM_Domicile_Branch_Name = \"" + objSaveXML.NORM_Domicile_Branch_Name + "\"");
                XML.Append(" NORM_Domicile_Branch_ID = \"" + objSaveXML.NORM_Domicile_Branch_ID + "\"");
                XML.Append(" NORM_Referral_Branch = \"" + objSaveXML.NORM_Referral_Branch + "\"");
                XML.Append(" NORM_Referral_Branch_ID = \"" + objSaveXML.NORM_Referral_Branch_ID + "\"");
                XML.Append(" NORM_Referral_Branch_Entity_ID = \"" + objSaveXML.NORM_Referral_Branch_Entity_ID + "\"");
                // NORM_Interface_Field3 is always the constant "FUND", whatever the input holds.
                XML.Append(" NORM_Interface_Field3 = \"FUND\"");
                XML.Append(" NORM_Interface_Field4 = \"" + objSaveXML.NORM_Interface_Field4 + "\"");
                XML.Append(" Soft_Tenor = \"" + objSaveXML.Soft_Tenor + "\"");
                XML.Append(" Dealer_Price = \"" + objSaveXML.Dealer_Price + "\"");
                XML.Append(" Misc17 = \"" + objSaveXML.Misc17 + "\"");
                XML.Append(" NORM_Acc_Int = \"" + objSaveXML.NORM_Acc_Int + "\"");
                XML.Append(" Misc18 = \"" + objSaveXML.Misc18 + "\"");
                XML.Append(" Original_Dealer_Price = \"" + objSaveXML.Original_Dealer_Price + "\"");
                XML.Append(" Original_Dealer_Cost = \"" + objSaveXML.Original_Dealer_Cost + "\"");
                XML.Append(" Misc19 = \"" + objSaveXML.Misc19 + "\"");
                // NORM_Main_RM_Margin_Amt is left out only for "NC" and "NA". Unlike
                // Dealer_Cost_PA, an empty string is still written as an empty attribute, and a
                // null is written as an empty value through string concatenation.
                if (objSaveXML.NORM_Main_RM_Margin_Amt != "NC" && objSaveXML.NORM_Main_RM_Margin_Amt != "NA")
                {
                    XML.Append(" NORM_Main_RM_Margin_Amt = \"" + objSaveXML.NORM_Main_RM_Margin_Amt + "\"");
                }
                XML.Append(" Misc20 = \"" + objSaveXML.Misc20 + "\"");
                XML.Append(" Exotic_Type = \"" + objSaveXML.Exotic_Type + "\"");
                XML.Append(" Misc16 = \"" + objSaveXML.Misc16 + "\"");
                XML.Append(" Misc14 = \"" + objSaveXML.Misc14 + "\"");
                XML.Append(" Misc1 = \"" + objSaveXML.Misc1 + "\"");
                XML.Append(" Interest_Amount = \"" + objSaveXML.Interest_Amount + "\"");
                XML.Append(" Misc4 = \"" + objSaveXML.Misc4 + "\"");
                XML.Append(" Order_Source = \"" + objSaveXML.Order_Source + "\"");
                XML.Append(" PRICELIST_YN = \"" + objSaveXML.PRICELIST_YN + "\"");
                XML.Append(" NORM_Tax_Amount  = \"" + objSaveXML.NORM_Tax_Amount + "\"");
                XML.Append(" Denomination_Ccy = \"" + objSaveXML.Denomination_Ccy + "\"");
                XML.Append(" Currency = \"" + objSaveXML.Currency + "\"");
                XML.Append(" NORM_Customer_Tier = \"" + objSaveXML.NORM_Customer_Tier + "\"");
                // Deal_Customer_Type is the constant "Customer" for all orders from this method.
                XML.Append(" Deal_Customer_Type  = \"Customer\"");
                XML.Append(" Bond_Trade_Type = \"" + objSaveXML.Bond_Trade_Type + "\"");
                XML.Append(" bond_inventoryYN_Flag = \"" + objSaveXML.bond_inventoryYN_Flag + "\"");
                XML.Append(" duration = \"" + objSaveXML.duration + "\"");
                XML.Append(" convexity = \"" + objSaveXML.convexity + "\"");
                XML.Append(" discount_margin = \"" + objSaveXML.discount_margin + "\"");
                XML.Append(" Current_yield = \"" + objSaveXML.Current_yield + "\"");
                XML.Append(" Stripped_Yield = \"" + objSaveXML.Stripped_Yield + "\"");
                XML.Append(" bond_RTD_flag = \"" + objSaveXML.bond_RTD_flag + "\"");
                XML.Append(" suïtability_reason = \"" + objSaveXML.suïtability_reason + "\"");
                XML.Append(" suïtability_override_YN = \"" + objSaveXML.suïtability_override_YN + "\"");
                XML.Append(" TSOX_settlement_type = \"" + objSaveXML.TSOX_settlement_type + "\"");
                XML.Append(" TSOX_Time_in_Force = \"" + objSaveXML.TSOX_Time_in_Force + "\"");
                // TSOX_Expiry_date uses the date-only helper, like Start_Date and Maturity_Date.
                XML.Append(" TSOX_Expiry_date = \"" + Core_Date.PelroRioDate(objSaveXML.TSOX_Expiry_date) + "\"");
                // Maps the words "YES" and "NO" to "Y" and "N", ignoring case. For example, "yes"
                // becomes "Y" and "No" becomes "N"; "Y", "N" or any other text passes through
                // unchanged. ToUpper throws if the value is null. The mapped value is stored back
                // on the input object before it is appended.
                if (objSaveXML.TSOX_Partial_YN.ToUpper() == "YES")
                {
                    objSaveXML.TSOX_Partial_YN = "Y";
                }
                else if (objSaveXML.TSOX_Partial_YN.ToUpper() == "NO")
                {
                    objSaveXML.TSOX_Partial_YN = "N";
                }
                XML.Append(" TSOX_Partial_YN = \"" + objSaveXML.TSOX_Partial_YN + "\"");
                // A limit price is only written when Exotic_Type, trimmed and upper-cased,
                // contains "LIMIT" anywhere. For example, " Stop Limit " qualifies, while "MARKET"
                // does not and leaves the attribute out. When it qualifies, NORM_Limit_price must
                // be numeric text, because it is parsed like the quantities above.
                if (objSaveXML.Exotic_Type.Trim().ToUpper().Contains("LIMIT"))
                {
                    XML.Append(" NORM_Limit_price = \"" + Convert.ToDouble(objSaveXML.NORM_Limit_price.Replace(",", "")).ToString() + "\"");
                }


                // The rejection group is written only when Order_Rejection_Remark is non-null. In
                // that case Order_Rejected_At and Order_Rejected_By must also be non-null, because
                // Replace is called on both without a check. Commas are removed from all three
                // values, including the free-text remark.
                if (objSaveXML.Order_Rejection_Remark != null)
                {
                    XML.Append(" Order_Rejection_Remark = \""+ EscapeAttr(objSaveXML.Order_Rejection_Remark.Replace(",","")) + "\"");
                    XML.Append(" Order_Rejected_At = \"" + objSaveXML.Order_Rejected_At.Replace(",", "") + "\"");
                    XML.Append(" Order_Rejected_By = \"" + objSaveXML.Order_Rejected_By.Replace(",", "") + "\"");
                }
                // NORM_YieldToPut is left out entirely when null, while NORM_YieldToWorst below is
                // always written; a null there becomes an empty attribute value.
                if (objSaveXML.NORM_YieldToPut != null)
                {
                    XML.Append(" NORM_YieldToPut = \"" + objSaveXML.NORM_YieldToPut +"\"");
                }

                XML.Append(" NORM_YieldToWorst = \"" + objSaveXML.NORM_YieldToWorst + "\"");

                XML.Append(" Order_LTV = \"" + objSaveXML.Order_LTV + "\"");

                XML.Append(" collateral_id = \"" + objSaveXML.collateral_id + "\"");


                // For this and the following null-checked text fields, a null input gives an empty
                // attribute rather than a missing one. The attribute is therefore always present
                // in the XML. Plain concatenation of a null string would also give an empty value,
                // so the checks matter mainly where Replace or a parse is applied.
                if(objSaveXML.Order_placement_mode != null)
                {
                    XML.Append(" Order_placement_mode = \"" + objSaveXML.Order_placement_mode+ "\"");
                }
                else
                {
                    XML.Append(" Order_placement_mode = \"\"");
                }

                if (objSaveXML.PlaceNumberEmail_value != null)
                {
                    XML.Append(" PlaceNumberEmail_value = \"" + objSaveXML.PlaceNumberEmail_value + "\"");
                }
                else
                {
                    XML.Append(" PlaceNumberEmail_value = \"\"");
                }

                if(objSaveXML.Call_timedata!=null )
                {
                    XML.Append(" Call_timedata = \"" + Core_Date.PelroRioDateTime(objSaveXML.Call_timedata) + "\"");
                }
                else
                {
                    XML.Append(" Call_timedata = \"" + Core_Date.PelroRioDateTime(objSaveXML.Call_timedata) + "\"");
                }

                if (objSaveXML.Freeze_amount != null)
                {
                    XML.Append(" Freeze_amount = \"" + Convert.ToDouble(objSaveXML.Freeze_amount.Replace(",","")).ToString() + "\"");
                }
                else
                {
                    XML.Append(" Freeze_amount = \"" + "" + "\"");
                }

                // Order_Onr through BackDatedYN follow one pattern: the value is copied unchanged
                // when present, and null gives an empty attribute.
                if(objSaveXML.Order_Onr !=null)
                {
                    XML.Append(" Order_Onr = \"" + objSaveXML.Order_Onr + "\"");
                }
                else
                {
                    XML.Append(" Order_Onr = \"" + "" + "\"");
                }

                if(objSaveXML.Order_BookingType!=null)
                {
                    XML.Append(" Order_BookingType = \"" + objSaveXML.Order_BookingType + "\"");
                }
                else
                {
                    XML.Append(" Order_BookingType = \"" + "" + "\"");
                }

                if(objSaveXML.Legacy_Order_No !=null)
                {
                    XML.Append(" Legacy_Order_No = \"" + objSaveXML.Legacy_Order_No + "\"");
                }
                else
                {
                    XML.Append(" Legacy_Order_No = \"" + "" + "\"");
                }

                if (objSaveXML.Pre_Approved_FeeWaiver_YN !=null)
                {
                    XML.Append(" Pre_Approved_FeeWaiver_YN = \"" + objSaveXML.Pre_Approved_FeeWaiver_YN + "\"");
                }
                else
                {
                    XML.Append(" Pre_Approved_FeeWaiver_YN = \"" + "" + "\"");
                }

                if (objSaveXML.Pre_Signed_Disclaimer_YN != null)
                {
                    XML.Append(" Pre_Signed_Disclaimer_YN = \"" + objSaveXML.Pre_Signed_Disclaimer_YN+ "\"");
                }
                else
                {
                    XML.Append(" Pre_Signed_Disclaimer_YN = \"" + "" + "\"");
                }

                if (objSaveXML.Pre_Approved_KYC_YN != null)
                {
                    XML.Append(" Pre_Approved_KYC_YN = \"" + objSaveXML.Pre_Approved_KYC_YN + "\"");
                }
                else
                {
                    XML.Append(" Pre_Approved_KYC_YN = \"" + "" + "\"");
                }

                if (objSaveXML.DealerRef_ID != null)
                {
                    XML.Append(" DealerRef_ID = \"" + objSaveXML.DealerRef_ID + "\"");
                }
                else
                {
                    XML.Append(" DealerRef_ID = \"" + "" + "\"");
                }
                if (objSaveXML.DealerRef_Name != null)
                {
                    XML.Append(" DealerRef_Name = \"" + objSaveXML.DealerRef_Name + "\"");
                }
                else
                {
                    XML.Append(" DealerRef_Name = \"" + "" + "\"");
                }
                if (objSaveXML.ExtensionNo != null)
                {
                    XML.Append(" ExtensionNo = \"" + objSaveXML.ExtensionNo + "\"");
                }
                else
                {
                    XML.Append(" ExtensionNo = \"" + "" + "\"");
                }
                if (objSaveXML.UnauthorisedNo_YN != null)
                {
                    XML.Append(" UnauthorisedNo_YN = \"" + objSaveXML.UnauthorisedNo_YN + "\"");
                }
                else
                {
                    XML.Append(" UnauthorisedNo_YN = \"" + "" + "\"");
                }
                if (objSaveXML.ContactNo != null)
                {
                    XML.Append(" ContactNo = \"" + objSaveXML.ContactNo + "\"");
                }
                else
                {
                    XML.Append(" ContactNo = \"" + "" + "\"");
                }
                if (objSaveXML.BackDatedYN != null)
                {
                    XML.Append(" BackDatedYN = \"" + objSaveXML.BackDatedYN + "\"");
                }
                else
                {
                    XML.Append(" BackDatedYN = \"" + "" + "\"");
                }


                // The VAT and loan fields have commas removed when present but are not parsed, so
                // "1,234.50" is written as "1234.50" and any non-numeric text passes through.
                if (objSaveXML.VAT != null)
                {
                    XML.Append(" VAT = \"" + objSaveXML.VAT.Replace(",","") + "\"");
                }
                else
                {
                    XML.Append(" VAT = \"" + "" + "\"");
                }
                if (objSaveXML.VAT_PCT != null)
                {
                    XML.Append(" VAT_PCT = \"" + objSaveXML.VAT_PCT.Replace(",", "") + "\"");
                }
                else
                {
                    XML.Append(" VAT_PCT = \"" + "" + "\"");
                }
                if (objSaveXML.Loan_VAT != null)
                {
                    XML.Append(" Loan_VAT = \"" + objSaveXML.Loan_VAT.Replace(",", "") + "\"");
                }
                else
                {
                    XML.Append(" Loan_VAT = \"" + "" + "\"");
                }
                if (objSaveXML.Loan_Processing_type != null)
                {
                    XML.Append(" Loan_Processing_type = \"" + objSaveXML.Loan_Processing_type.Replace(",", "") + "\"");
                }
                else
                {
                    XML.Append(" Loan_Processing_type = \"" + "" + "\"");
                }
                if (objSaveXML.Loan_Fee_PCT != null)
                {
                    XML.Append(" Loan_Fee_PCT = \"" + objSaveXML.Loan_Fee_PCT.Replace(",", "") + "\"");
                }
                else
                {
                    XML.Append(" Loan_Fee_PCT = \"" + "" + "\"");
                }
                if (objSaveXML.Loan_Fee_PCT_Amt != null)
                {
                    XML.Append(" Loan_Fee_PCT_Amt = \"" + objSaveXML.Loan_Fee_PCT_Amt.Replace(",", "") + "\"");
                }
                else
                {
                    XML.Append(" Loan_Fee_PCT_Amt = \"" + "" + "\"");
                }
                if (objSaveXML.Loan_Amount_Alt_CCY != null)
                {
                    XML.Append(" Loan_Amount_Alt_CCY = \"" + objSaveXML.Loan_Amount_Alt_CCY.Replace(",", "") + "\"");
                }
                else
                {
                    XML.Append(" Loan_Amount_Alt_CCY = \"" + "" + "\"");
                }
                if (objSaveXML.Loan_Alt_CCY != null)
                {
                    XML.Append(" Loan_Alt_CCY = \"" + objSaveXML.Loan_Alt_CCY + "\"");
                }
                else
                {
                    XML.Append(" Loan_Alt_CCY = \"" + "" + "\"");
                }
                if (objSaveXML.Insufficient_Funds_YN != null)
                {
                    XML.Append(" Insufficient_Funds_YN = \"" + objSaveXML.Insufficient_Funds_YN + "\"");
                }
                else
                {
                    XML.Append(" Insufficient_Funds_YN = \"" + "" + "\"");
                }
                


                if (objSaveXML.NORM_fxrate != null)
                {
                    XML.Append(" NORM_fxrate = \"" + objSaveXML.NORM_fxrate + "\"");
                }
                else
                {
                    XML.Append(" NORM_fxrate = \"" + "" + "\"");
                }
                // NORM_Suitability_Rule_Count is the only null-checked field here whose null
                // default is "0" rather than an empty value.
                if (objSaveXML.NORM_Suitability_Rule_Count != null)
                {
                    XML.Append(" NORM_Suitability_Rule_Count = \"" + objSaveXML.NORM_Suitability_Rule_Count + "\"");
                }
                else
                {
                    XML.Append(" NORM_Suitability_Rule_Count = \"" + "0" + "\"");
                }
                if (objSaveXML.Redemption_Reason != null)
                {
                    XML.Append(" Redemption_Reason = \"" + objSaveXML.Redemption_Reason + "\"");
                }
                else
                {
                    XML.Append(" Redemption_Reason = \"" + "" + "\"");
                }
                // Client_contribution, Bank_contribution and Funding_Interest_rate are parsed as
                // numbers when non-null, with the same FormatException risk for empty or
                // non-numeric text as Freeze_amount.
                if (objSaveXML.Client_contribution != null)
                {
                    XML.Append(" Client_contribution = \"" + Convert.ToDouble(objSaveXML.Client_contribution.Replace(",", "")).ToString() + "\"");
                }
                else
                {
                    XML.Append(" Client_contribution = \"" + "" + "\"");
                }
                if (objSaveXML.Bank_contribution != null)
                {
                    XML.Append(" Bank_contribution = \"" + Convert.ToDouble(objSaveXML.Bank_contribution.Replace(",", "")).ToString() + "\"");
                }
                else
                {
                    XML.Append(" Bank_contribution = \"" + "" + "\"");
                }
                if (objSaveXML.Loan_Tenor != null)
                {
                    XML.Append(" Loan_Tenor = \"" + objSaveXML.Loan_Tenor + "\"");
                }
                else
                {
                    XML.Append(" Loan_Tenor = \"" + "" + "\"");
                }
                if (objSaveXML.Req_Special_rate != null)
                {
                    XML.Append(" Req_Special_rate = \"" + objSaveXML.Req_Special_rate + "\"");
                }
                else
                {
                    XML.Append(" Req_Special_rate = \"" + "" + "\"");
                }
                if (objSaveXML.Funding_Interest_rate != null)
                {
                    XML.Append(" Funding_Interest_rate = \"" + Convert.ToDouble(objSaveXML.Funding_Interest_rate.Replace(",", "")).ToString() + "\"");
                }
                else
                {
                    XML.Append(" Funding_Interest_rate = \"" + "" + "\"");
                }
                if (objSaveXML.Auto_rollover != null)
                {
                    XML.Append(" Auto_rollover = \"" + objSaveXML.Auto_rollover + "\"");
                }
                else
                {
                    XML.Append(" Auto_rollover = \"" + "" + "\"");
                }
                if (objSaveXML.Cust_Tax_Amt != null)
                {
                    XML.Append(" Cust_Tax_Amt = \"" + objSaveXML.Cust_Tax_Amt + "\"");
                }
                else
                {
                    XML.Append(" Cust_Tax_Amt = \"" + "" + "\"");
                }
                if (objSaveXML.NORM_Shariah_Compliant != null)
                {
                    XML.Append(" NORM_Shariah_Compliant = \"" + objSaveXML.NORM_Shariah_Compliant + "\"");
                }
                else
                {
                    XML.Append(" NORM_Shariah_Compliant = \"" + "" + "\"");
                }
                if (objSaveXML.Channel != null)
                {
                    XML.Append(" Channel = \"" + objSaveXML.Channel + "\"");
                }
                else
                {
                    XML.Append(" Channel = \"" + "" + "\"");
                }
                // CoolingOffDate and WaiveCoolOffRightsYN go back to the omit-on-null rule: a null
                // leaves the attribute out of the element rather than writing an empty one.
                if (objSaveXML.CoolingOffDate != null)
                {
                    XML.Append(" CoolingOffDate = \"" + objSaveXML.CoolingOffDate + "\"");
                }
                if (objSaveXML.WaiveCoolOffRightsYN != null)
                {
                    XML.Append(" WaiveCoolOffRightsYN = \"" + objSaveXML.WaiveCoolOffRightsYN + "\"");
                }
                // Self-closes Note_Order_Details; nothing may be appended to the element after
                // this point.
                XML.Append(" />");
                XML.Append(" </ROOT>");

                // The result is one string holding a single order element, with the whitespace
                // written by the appends above left as is.
                return XML.ToString();
            }
            catch (Exception ex)
            {
                // Any exception, such as a FormatException from a parse or a
                // NullReferenceException from a required field, is reduced to the message of its
                // innermost exception and rethrown as a FaultException for the service caller. The
                // original exception type and stack trace are not carried into the fault.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
