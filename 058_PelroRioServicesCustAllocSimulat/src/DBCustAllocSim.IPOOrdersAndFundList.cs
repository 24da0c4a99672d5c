/*
 * Turns IPO fund order and counterparty deal data into XML, sends it to stored procedures, and
 * reads fund data for order entry. To insert an order, InsertIPOMarketOrder builds the XML with
 * Get_Order_Save_XML_IPO and then calls USPInsertIPOMarketOrderFunds. To create or amend a deal,
 * DB_CreateManualCounterpartyDeal and DB_AmendIPOMarketDeal build the XML with
 * CreateCounterpartyXML and then call their own procedures. The read helpers return order entry
 * parameters, a load charge, a fund search and extra fund details. All methods share the instance
 * fields objDBAcc, oparam and strSQL: a method creates the accessor when needed and clears it in
 * finally, so each call starts from a fresh accessor.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Security;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
namespace PelroRio.Services.CustAllocSimulation
{
    internal partial class DBCustAllocSim
    {
        internal string Get_Order_Save_XML_IPO(DC_IPOOrderDetails objSaveXML)
        {
            try
            {
                StringBuilder Order_Save_XML = new StringBuilder();
                Order_Save_XML.Append("<ROOT> <Note_Order_Details ");
                // EscapeXmlValue turns a null property into an empty string, so these attributes
                // are written as "" and never throw.
                Order_Save_XML.Append(" Note_Master_Id = \"" + EscapeXmlValue(objSaveXML.Note_Master_Id) + "\"");
                Order_Save_XML.Append(" YearBasis = \"0\"");
                Order_Save_XML.Append(" No_Of_Shares =  \"" + Convert.ToDouble(objSaveXML.No_Of_Shares.Replace(",", "")).ToString() + "\"");
                Order_Save_XML.Append(" Nominal_Amount =\"" + Convert.ToDouble((objSaveXML.Nominal_Amount).Replace(",", "")).ToString() + "\"");
                Order_Save_XML.Append(" Issue_Price = \"0\"");
                Order_Save_XML.Append(" Settlement_Amt =\"" + Convert.ToDouble((objSaveXML.Settlement_Amt).Replace(",", "")).ToString() + "\"");
                Order_Save_XML.Append(" Trade_Date = \"" + Core_Date.PelroRioDate(objSaveXML.Trade_Date) + "\"");
                Order_Save_XML.Append(" Commission_PC = \"" + EscapeXmlValue(objSaveXML.Commission_PC) + "\"");
                Order_Save_XML.Append(" Start_Date = \"" + Core_Date.PelroRioDate(objSaveXML.Start_Date) + "\"");
                Order_Save_XML.Append(" Maturity_Date = \"" + Core_Date.PelroRioDate(objSaveXML.Maturity_Date) + "\"");
                Order_Save_XML.Append(" Dealer_Name = \"" + EscapeXmlValue(objSaveXML.Dealer_Name) + "\"");
                Order_Save_XML.Append(" Customer_Name = \"" + EscapeXmlValue(objSaveXML.Customer_Name) + "\"");
                Order_Save_XML.Append(" Customer_ID = \"" + EscapeXmlValue(objSaveXML.Customer_ID) + "\"");
                Order_Save_XML.Append(" RM_Name = \"" + EscapeXmlValue(objSaveXML.RM_Name) + "\"");
                Order_Save_XML.Append(" Book_Name = \"" + EscapeXmlValue(objSaveXML.Book_Name) + "\"");
                Order_Save_XML.Append(" Filled_Status = \"" + EscapeXmlValue(objSaveXML.Filled_Status) + "\"");
                // The pending attributes are computed from the same inputs as Nominal_Amount and
                // No_Of_Shares. In the saved XML, the pending nominal and pending share count
                // therefore equal the ordered figures.
                Order_Save_XML.Append(" NominalAmt_Pending=\"" + Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "")).ToString() + "\"");
                Order_Save_XML.Append(" NoOfShares_Pending =\"" + Convert.ToDouble(objSaveXML.No_Of_Shares.Replace(",", "")).ToString() + "\"");
                Order_Save_XML.Append(" Created_By = \"" + EscapeXmlValue(objSaveXML.Created_By) + "\"");
                // The creation time is taken from the current clock and not from the input object.
                Order_Save_XML.Append(" Created_At = \"" + Core_Date.PelroRioCurrentDateTime() + "\"");
                // gFixSQLString runs before escaping, so the escaped text is the final form.
                // Reversing the order would let the SQL fix-up act on entity text such as &amp;.
                Order_Save_XML.Append(" Remark = \"" + EscapeXmlValue(Core_String.gFixSQLString(objSaveXML.Remark)) + "\"");
                Order_Save_XML.Append(" Active_YNFlag = \"Y\""); //force adding
                Order_Save_XML.Append(" RM_Employee_ID = \"" + EscapeXmlValue(objSaveXML.RM_Employee_ID) + "\"");
                Order_Save_XML.Append(" TSM_Employee_Name = \"" + EscapeXmlValue(objSaveXML.TSM_Employee_Name) + "\"");
                Order_Save_XML.Append(" TSM_Employee_ID = \"" + EscapeXmlValue(objSaveXML.TSM_Employee_ID) + "\"");
                Order_Save_XML.Append(" Tranche_YN_Flag = \"" + EscapeXmlValue(objSaveXML.Tranche_YN_Flag) + "\"");
                Order_Save_XML.Append(" Profit_PA = \"" + EscapeXmlValue(objSaveXML.Profit_PA) + "\"");
                Order_Save_XML.Append(" Order_Status_Flag = \"" + EscapeXmlValue(objSaveXML.Order_Status_Flag) + "\""); //force adding
                Order_Save_XML.Append(" Beneficiary_Book_Id = \"" + EscapeXmlValue(objSaveXML.Beneficiary_Book_Id) + "\"");
                // A null or empty Customer_Price becomes "0.00". Any other value only has its
                // commas removed and is not parsed, so "1,234.50" is written as the text "1234.50"
                // and a non-numeric value passes through unchanged.
                Order_Save_XML.Append(" Customer_Price = \"" + EscapeXmlValue((string.IsNullOrEmpty(objSaveXML.Customer_Price)) ? "0.00" : (objSaveXML.Customer_Price).Replace(",", "")) + "\"");
                // These amounts only have their commas removed and are never parsed, so they are
                // stored as text. Unlike Customer_Price, a null value here throws on Replace.
                Order_Save_XML.Append(" Trigger_Amount_Warning  = \"" + EscapeXmlValue((objSaveXML.Trigger_Amount_Warning).Replace(",", "")) + "\"");
                Order_Save_XML.Append(" Minimum_Tolerence_Amount = \"" + EscapeXmlValue((objSaveXML.Minimum_Tolerence_Amount).Replace(",", "")) + "\"");
                Order_Save_XML.Append(" Maximum_Tolerence_Amount = \"" + EscapeXmlValue((objSaveXML.Maximum_Tolerence_Amount).Replace(",", "")) + "\"");
                Order_Save_XML.Append(" PerUnit_Equivalent_Amount = \"0\"");
                Order_Save_XML.Append(" PreHedged_YN = \"0\"");
                Order_Save_XML.Append(" Misc15 = \"" + EscapeXmlValue(objSaveXML.Misc15) + "\"");
                Order_Save_XML.Append(" NORM_Interface_StatusFlags = \"" + EscapeXmlValue(objSaveXML.NORM_Interface_StatusFlags) + "\"");
                Order_Save_XML.Append(" NORM_Interface_Field1 = \"" + EscapeXmlValue(objSaveXML.NORM_Interface_Field1) + "\"");
                Order_Save_XML.Append(" NORM_Interface_Field2 = \"" + EscapeXmlValue(objSaveXML.NORM_Interface_Field2) + "\"");
                Order_Save_XML.Append(" AI_Per_Bond = \"" + EscapeXmlValue(objSaveXML.AI_Per_Bond) + "\"");
                Order_Save_XML.Append(" NA_Notes_Acc_No = \"" + EscapeXmlValue(objSaveXML.NA_Notes_Acc_No) + "\"");
                Order_Save_XML.Append(" NA_Customer_Acc_Name = \"" + EscapeXmlValue(objSaveXML.NA_Customer_Acc_Name) + "\"");
                Order_Save_XML.Append(" NA_Acc_Type = \"" + EscapeXmlValue(objSaveXML.NA_Acc_Type) + "\"");
                Order_Save_XML.Append(" NA_Acc_No = \"" + EscapeXmlValue(objSaveXML.NA_Acc_No) + "\"");
                Order_Save_XML.Append(" NA_Customer_Type = \"" + EscapeXmlValue(objSaveXML.NA_Customer_Type) + "\"");
                Order_Save_XML.Append(" NA_CDP_No = \"" + EscapeXmlValue(objSaveXML.NA_CDP_No) + "\"");
                Order_Save_XML.Append(" NA_ACC_Type_Secondary = \"" + EscapeXmlValue(objSaveXML.NA_ACC_Type_Secondary) + "\"");
                Order_Save_XML.Append(" NA_ACC_No_Secondary = \"" + EscapeXmlValue(objSaveXML.NA_ACC_No_Secondary) + "\"");
                Order_Save_XML.Append(" NA_ACC_Amt_Secondary = \"" + EscapeXmlValue(objSaveXML.NA_ACC_Amt_Secondary) + "\"");
                Order_Save_XML.Append(" NA_ACC_Ccy_Secondary = \"" + EscapeXmlValue(objSaveXML.NA_ACC_Ccy_Secondary) + "\"");
                Order_Save_XML.Append(" NA_ACC_Type_Payout = \"" + EscapeXmlValue(objSaveXML.NA_ACC_Type_Payout) + "\"");
                Order_Save_XML.Append(" NA_ACC_No_Payout = \"" + EscapeXmlValue(objSaveXML.NA_ACC_No_Payout) + "\"");
                Order_Save_XML.Append(" NA_ACC_Amt_Payout = \"" + EscapeXmlValue(objSaveXML.NA_ACC_Amt_Payout) + "\"");
                Order_Save_XML.Append(" NA_ACC_CR_Type = \"" + EscapeXmlValue(objSaveXML.NA_ACC_CR_Type) + "\"");
                Order_Save_XML.Append(" NA_ACC_CR_No = \"" + EscapeXmlValue(objSaveXML.NA_ACC_CR_No) + "\"");
                Order_Save_XML.Append(" NA_ACC_CR_Amt = \"" + EscapeXmlValue(objSaveXML.NA_ACC_CR_Amt) + "\"");
                Order_Save_XML.Append(" NA_ACC_CR_Ccy = \"" + EscapeXmlValue(objSaveXML.NA_ACC_CR_Ccy) + "\"");
                Order_Save_XML.Append(" NA_ACC_Amt_Primary = \"" + EscapeXmlValue(objSaveXML.NA_ACC_Amt_Primary) + "\"");
                Order_Save_XML.Append(" NA_ACC_Ccy_Primary = \"" + EscapeXmlValue(objSaveXML.NA_ACC_Ccy_Primary) + "\"");
                Order_Save_XML.Append(" NA_ACC_Remark_Primary = \"" + EscapeXmlValue(objSaveXML.NA_ACC_Remark_Primary) + "\"");
                Order_Save_XML.Append(" NA_ACC_Ccy_Payout = \"" + EscapeXmlValue(objSaveXML.NA_ACC_Ccy_Payout) + "\"");
                Order_Save_XML.Append(" Order_Type = \"" + EscapeXmlValue(objSaveXML.Order_Type) + "\"");
                Order_Save_XML.Append(" IPO_Order_Type = \"" + EscapeXmlValue(objSaveXML.IPO_Order_Type) + "\"");
                Order_Save_XML.Append(" BS_Direction = \"" + EscapeXmlValue(objSaveXML.BS_Direction) + "\"");
                Order_Save_XML.Append(" Note_Issuer_Type = \"" + EscapeXmlValue(objSaveXML.BS_Direction) + "\"");
                Order_Save_XML.Append(" Note_Product_Rating = \"" + EscapeXmlValue(objSaveXML.Note_Product_Rating) + "\"");
                Order_Save_XML.Append(" Order_Entered_By = \"" + EscapeXmlValue(objSaveXML.Order_Entered_By) + "\"");
                Order_Save_XML.Append(" Asset_Class = \"" + EscapeXmlValue(objSaveXML.Asset_Class) + "\"");
                Order_Save_XML.Append(" PC_Product_ID = \"" + EscapeXmlValue(objSaveXML.Asset_Class) + "\"");
                Order_Save_XML.Append(" NORM_Referral_RM_Margin = \"" + EscapeXmlValue(objSaveXML.NORM_Referral_RM_Margin) + "\"");
                Order_Save_XML.Append(" NORM_Main_RM_Margin = \"" + EscapeXmlValue(objSaveXML.NORM_Main_RM_Margin) + "\"");
                Order_Save_XML.Append(" NORM_Domicile_Branch_Name = \"" + EscapeXmlValue(objSaveXML.NORM_Domicile_Branch_Name) + "\"");
                Order_Save_XML.Append(" NORM_Domicile_Branch_ID = \"" + EscapeXmlValue(objSaveXML.NORM_Domicile_Branch_ID) + "\"");
                Order_Save_XML.Append(" NORM_Referral_Branch = \"" + EscapeXmlValue(objSaveXML.NORM_Referral_Branch) + "\"");
                Order_Save_XML.Append(" NORM_Referral_Branch_ID = \"" + EscapeXmlValue(objSaveXML.NORM_Referral_Branch_ID) + "\"");
                Order_Save_XML.Append(" NORM_Referral_Branch_Entity_ID = \"" + EscapeXmlValue(objSaveXML.NORM_Referral_Branch_Entity_ID) + "\"");
                // Always written as the literal "FUND", whatever the input object holds.
                Order_Save_XML.Append(" NORM_Interface_Field3 = \"FUND\"");
                Order_Save_XML.Append(" NORM_Interface_Field4 = \"" + EscapeXmlValue(objSaveXML.NORM_Interface_Field4) + "\"");
                Order_Save_XML.Append(" Soft_Tenor = \"" + EscapeXmlValue(objSaveXML.Soft_Tenor) + "\"");
                Order_Save_XML.Append(" Dealer_Price = \"" + EscapeXmlValue((objSaveXML.Dealer_Price).Replace(",", "")) + "\"");
                Order_Save_XML.Append(" Misc17 = \"" + EscapeXmlValue((objSaveXML.Misc17).Replace(",", "")) + "\"");
                Order_Save_XML.Append(" Original_Dealer_Price = \"" + EscapeXmlValue((string.IsNullOrEmpty(objSaveXML.Original_Dealer_Price)) ? "0.00" : (objSaveXML.Original_Dealer_Price).Replace(",", "")) + "\"");
                Order_Save_XML.Append(" Original_Dealer_Cost = \"" + EscapeXmlValue(objSaveXML.Original_Dealer_Cost) + "\"");
                Order_Save_XML.Append(" Misc19 = \"" + EscapeXmlValue(objSaveXML.Misc19) + "\"");
                Order_Save_XML.Append(" NORM_Main_RM_Margin_Amt = \"" + EscapeXmlValue(objSaveXML.NORM_Main_RM_Margin_Amt) + "\"");
                Order_Save_XML.Append(" Customer_Price_NR = \"" + EscapeXmlValue((objSaveXML.Customer_Price_NR).Replace(",", "")) + "\"");
                Order_Save_XML.Append(" Misc20 = \"" + EscapeXmlValue(objSaveXML.Misc20) + "\"");
                Order_Save_XML.Append(" Exotic_Type = \"" + EscapeXmlValue(objSaveXML.Exotic_Type) + "\"");

                Order_Save_XML.Append(" Order_Source = \"" + EscapeXmlValue(objSaveXML.Order_Source) + "\"");
                // The deal customer type is fixed to "Counterparty" for every order built here.
                Order_Save_XML.Append(" Deal_Customer_Type  = \"Counterparty\"");
                Order_Save_XML.Append(" Bond_Trade_Type = \"" + EscapeXmlValue(objSaveXML.Bond_Trade_Type) + "\"");
                Order_Save_XML.Append(" bond_inventoryYN_Flag = \"" + EscapeXmlValue(objSaveXML.bond_inventoryYN_Flag) + "\"");
                Order_Save_XML.Append(" bond_RTD_flag = \"" + EscapeXmlValue(objSaveXML.bond_RTD_flag) + "\"");
                // The attribute name is written exactly as spelled, including the ï, so any reader
                // of this XML has to match that spelling.
                Order_Save_XML.Append(" suïtability_reason = \"" + EscapeXmlValue(objSaveXML.suïtability_reason) + "\"");
                Order_Save_XML.Append(" suïtability_override_YN = \"" + EscapeXmlValue(objSaveXML.suïtability_override_YN) + "\"");
                Order_Save_XML.Append(" TSOX_settlement_type = \"" + EscapeXmlValue(objSaveXML.TSOX_settlement_type) + "\"");
                Order_Save_XML.Append(" TSOX_Time_in_Force = \"" + EscapeXmlValue(objSaveXML.TSOX_Time_in_Force) + "\"");
                Order_Save_XML.Append(" TSOX_Partial_YN = \"" + EscapeXmlValue(objSaveXML.TSOX_Partial_YN) + "\"");
                // Total_Proceeds and Ind_Fx_Rate are parsed to double like the share and nominal
                // figures. An empty string throws FormatException, which the catch below logs and
                // wraps.
                Order_Save_XML.Append(" Total_Proceeds = \"" + Convert.ToDouble((objSaveXML.Total_Proceeds).Replace(",", "")).ToString() + "\"");
                Order_Save_XML.Append(" Ind_Fx_Rate = \"" + Convert.ToDouble((objSaveXML.Ind_Fx_Rate).Replace(",", "")).ToString() + "\"");
                // The limit price is added only when Exotic_Type, trimmed and upper-cased,
                // contains "LIMIT". For example, " Limit order " includes it and "STOP" leaves it
                // out. A null Exotic_Type throws on Trim.
                if (objSaveXML.Exotic_Type.Trim().ToUpper().Contains("LIMIT"))
                {
                    // An empty limit price becomes "0.00", which parses to 0 and is written as
                    // "0". "1,050.25" becomes "1050.25".
                    Order_Save_XML.Append(" NORM_Limit_price = \"" + Convert.ToDouble(((string.IsNullOrEmpty(objSaveXML.NORM_Limit_price)) ? "0.00" : (objSaveXML.NORM_Limit_price).Replace(",", ""))).ToString() + "\"");
                }
                // When Portfolio is null, the attribute is left out entirely. An empty string
                // still writes Portfolio="".
                if (objSaveXML.Portfolio != null)
                {
                    Order_Save_XML.Append(" Portfolio = \"" + EscapeXmlValue(objSaveXML.Portfolio) + "\"");
                }
                Order_Save_XML.Append(" NORM_UNHW_YN = \"" + EscapeXmlValue(objSaveXML.NORM_UNHW_YN) + "\"");
                Order_Save_XML.Append(" rebate = \"" + EscapeXmlValue(objSaveXML.rebate) + "\"");
                Order_Save_XML.Append(" Reoffer_Price = \"" + EscapeXmlValue((objSaveXML.Reoffer_Price).Replace(",", "")) + "\"");
                Order_Save_XML.Append(" NORM_Benchmark_spread = \"" + EscapeXmlValue(objSaveXML.NORM_Benchmark_spread) + "\"");
                Order_Save_XML.Append(" NORM_minimum_issue_size = \"" + EscapeXmlValue(objSaveXML.NORM_minimum_issue_size) + "\"");
                Order_Save_XML.Append(" Ind_Yield_Type = \"" + EscapeXmlValue(objSaveXML.Ind_Yield_Type) + "\"");
                Order_Save_XML.Append(" Filled_At = \"" + EscapeXmlValue(objSaveXML.Filled_At) + "\"");
                Order_Save_XML.Append(" ExecOrderId = \"" + EscapeXmlValue(objSaveXML.ExecOrderId) + "\"");
                // Closes the single element and then the root, so the returned string holds
                // exactly one order.
                Order_Save_XML.Append(" />");
                Order_Save_XML.Append(" </ROOT>");
                return Order_Save_XML.ToString();
            }
            catch (Exception e)
            {
                // The message is logged before wrapping, so the log holds the original text even
                // if the caller only inspects PelroRioServiceException.
                oLogger.LogErrorMessage("Error in function 'Get_Order_Save_XML_IPO' " + e.Message);
                throw new PelroRioServiceException(e);
            }
        }



        /// <summary>
        /// Convert.ToString on a null object gives an empty string, so SecurityElement.Escape
        /// always receives text. It replaces &lt;, &gt;, &amp;, " and ' with entities, so a value
        /// cannot end the double-quoted attribute early. For example, A&amp;B "x" becomes
        /// A&amp;amp;B &amp;quot;x&amp;quot;.
        /// </summary>
        private static string EscapeXmlValue(object value)
        {
            return SecurityElement.Escape(Convert.ToString(value));
        }

        /// <summary>
        ///  Function to save the order in Order tables
        /// </summary>
        internal string InsertIPOMarketOrder(DC_IPOOrderDetails objOrderDetails, string UserID, int EntityID)
        {
            // Sends the order XML, the user and the entity to USPInsertIPOMarketOrderFunds, and
            // then reads the first row of the returned table. If ErrorMessage is empty, the method
            // returns InternalOrderID. If ErrorMessage has text, it throws with that text. If no
            // rows come back, it returns an empty string. The result is read from table columns,
            // not from the output parameters.
            try
            {
                if (objDBAcc == null)
                {
                    // The accessor is created only if the field is null. The finally block clears
                    // it, so the next method that runs creates a new one.
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                // The XML is built before any procedure call. If building fails, the
                // PelroRioServiceException from Get_Order_Save_XML_IPO is rethrown and the
                // database is not touched.
                string EntryXML = Get_Order_Save_XML_IPO(objOrderDetails);
                oparam.Add(objDBAcc.GetINParameter("@xmlReqOrderDetails", EntryXML, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@UserID", UserID, DbType.String));
                // EntityID is converted to a string and passed with DbType.String, like the other
                // inputs.
                oparam.Add(objDBAcc.GetINParameter("@EntityID", EntityID.ToString(), DbType.String));
                oparam.Add(objDBAcc.GetOUTParameter("@O_errOut", 500, DbType.String));
                oparam.Add(objDBAcc.GetOUTParameter("@InternalOrderID", 500, DbType.String));
                DataTable objdt = objDBAcc.GetDataTableFromStProc("USPInsertIPOMarketOrderFunds", oparam.ToArray());
                string OrderId = "";
                if (objdt.Rows.Count > 0)
                {
                    // DBNull.Value.ToString() returns "", so a null ErrorMessage counts as
                    // success, the same as an empty one.
                    if (objdt.Rows[0]["ErrorMessage"].ToString() == "")
                    {
                        OrderId = objdt.Rows[0]["InternalOrderID"].ToString();
                    }
                    else
                    {
                        throw new System.Exception("Error in InsertIPOMarketOrder : " + objdt.Rows[0]["ErrorMessage"].ToString());
                    }
                }
                return OrderId;
            }
            catch (System.Exception)
            {
                throw;
            }

            finally
            {
                // Both shared fields are cleared whether the call succeeds or throws.
                oparam = null;
                objDBAcc = null;
            }
        }



        /// <summary>
        /// Function to insert the Counterparty deal for an order in Deal Table
        /// </summary>
        internal string DB_CreateManualCounterpartyDeal(double Amount, string OrderNo, String I_strLogin, string Counterparty, Double AccIntrst, double SettleAMt, string ExecutionTime, string YTM, string FXRate, Double SettlAmtInAltCcy, string settlementDate, string TradeDate, double rebate, double reofferPrice, string ExecOrderID, double NoOfShares)
        {

            // Builds the deal XML from the fill figures, then passes it to
            // USPGenerateIPOMarketDealFunds with the order number and the login of the user who
            // filled it. If the first row has an empty ErrorMessage, the method returns DealID. If
            // ErrorMessage has text, it throws. If no rows come back, it returns an empty string.
            string strDealID = "";
            try
            {
                oparam = new List<System.Data.IDbDataParameter>();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The double arguments are turned into strings here, and CreateCounterpartyXML
                // parses them back with double.Parse, both in the current culture. settlementDate
                // is passed in the Start_Date position, which fills the SettlementDate element.
                string xmlDealResponse = CreateCounterpartyXML(Amount.ToString(), AccIntrst.ToString(), SettleAMt.ToString(), ExecutionTime, YTM, FXRate, SettlAmtInAltCcy.ToString(), settlementDate, TradeDate, rebate, reofferPrice, Counterparty, ExecOrderID, NoOfShares);
                oparam.Add(objDBAcc.GetINParameter("@RO_ID", OrderNo, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@filled_By", I_strLogin, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@xmlOrderResponse", xmlDealResponse, DbType.String));
                oparam.Add(objDBAcc.GetOUTParameter("@O_errOut", 500, DbType.String));
                oparam.Add(objDBAcc.GetOUTParameter("@DEAL_ID_Final", 500, DbType.String));
                DataTable objdt = objDBAcc.GetDataTableFromStProc("USPGenerateIPOMarketDealFunds", oparam.ToArray());
                if (objdt.Rows.Count > 0)
                {
                    if (objdt.Rows[0]["ErrorMessage"].ToString() == "")
                    {
                        // The deal id is read from the DealID column of the result table, not from
                        // the @DEAL_ID_Final output parameter.
                        strDealID = objdt.Rows[0]["DealID"].ToString();
                    }
                    else
                    {
                        throw new System.Exception("Error in DB_CreateManualCounterpartyDeal" + objdt.Rows[0]["ErrorMessage"].ToString());
                    }
                }
                return strDealID;

            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                // Only the accessor is cleared here. oparam keeps its list until the next method
                // replaces it.
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Function to generate XML for Counterparty deal creation
        /// </summary>
        /// <returns>XMl of type string</returns>
        internal string CreateCounterpartyXML(string Amount, string AccIntrst, string SettleAMt, string ExecutionTime, string YTM, string FXRate, string SettlAmtInAltCcy, string Start_Date, string TradeDate, double rebate, double reofferPrice, string counterparty, string ExecOrderID, double NoOfShares)
        {
            // Picks FxType by comparing the settlement amount, the alternate-currency amount and
            // the FX rate. It is "M" when the alternate amount is larger and the rate is above 1,
            // or when the alternate amount is smaller and the rate is below 1. Otherwise it is
            // "D". For example, settlement 100, alternate 150 and rate 1.5 give "M"; the same
            // amounts with rate 0.67 give "D"; equal amounts always give "D".
            try
            {
                string FxType = "";
                // double.Parse throws FormatException for an empty or non-numeric amount or rate,
                // and that exception is rethrown unchanged.
                if (double.Parse(SettlAmtInAltCcy) > double.Parse(SettleAMt) && double.Parse(FXRate) > 1)
                {
                    FxType = "M";
                }
                else if (double.Parse(SettlAmtInAltCcy) < double.Parse(SettleAMt) && double.Parse(FXRate) < 1)
                {
                    FxType = "M";
                }
                else
                { FxType = "D"; }
                string strXMLDealResponse = "";
                strXMLDealResponse = "<ROOT><OrderDetails><Amount>" + Convert.ToDouble(Amount) + "</Amount><TransactTime>" + EscapeXmlValue(ExecutionTime) + "</TransactTime><SettlementDate>" + Core_Date.PelroRioDate(Start_Date) + "</SettlementDate><TradeDate>" + Core_Date.PelroRioDate(TradeDate) + "</TradeDate><Yield>" + EscapeXmlValue(YTM) + "</Yield><counterparty>" + EscapeXmlValue(counterparty) + "</counterparty><rebate>" + Convert.ToString(rebate) + "</rebate><reofferPrice>" + Convert.ToString(reofferPrice) + "</reofferPrice><AccruedInterestAmt>" + EscapeXmlValue(AccIntrst) + "</AccruedInterestAmt><NetMoney>" + EscapeXmlValue(SettleAMt) + "</NetMoney><SettlCurrFxRate>" + EscapeXmlValue(FXRate) + "</SettlCurrFxRate><SettlCurrNetMoney>" + EscapeXmlValue(SettlAmtInAltCcy) + "</SettlCurrNetMoney><ExecOrderID>" + EscapeXmlValue(ExecOrderID) + "</ExecOrderID><No_Of_Shares>" + Convert.ToString(NoOfShares) + "</No_Of_Shares><FXType>" + FxType + "</FXType></OrderDetails></ROOT>";
                return strXMLDealResponse;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Function to amend the Counterparty deal in deal tables
        /// </summary>
        internal string DB_AmendIPOMarketDeal(double Amount, string OrderNo, String DealId, String I_strLogin, string Counterparty, Double AccIntrst, double SettleAMt, string ExecutionTime, string YTM, string FXRate, Double SettlAmtInAltCcy, string settlementDate, string TradeDate, double rebate, double reofferPrice, string ExecOrderID, double NoOfShares)
        {

            // Returns the string "true" when the first result row has an empty ErrorMessage, and
            // "false" when the procedure returns no rows. The deal XML comes from
            // CreateCounterpartyXML, exactly as it does when a deal is created.
            string strAmend = "false";
            // objdt starts as an empty table, so the catch block can read Rows.Count even when the
            // failure happens before the procedure returns.
            DataTable objdt = new DataTable();
            try
            {
                oparam = new List<System.Data.IDbDataParameter>();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                string xmlAmmendResponse = CreateCounterpartyXML(Amount.ToString(), AccIntrst.ToString(), SettleAMt.ToString(), ExecutionTime, YTM, FXRate, SettlAmtInAltCcy.ToString(), settlementDate, TradeDate, rebate, reofferPrice, Counterparty, ExecOrderID, NoOfShares);
                oparam.Add(objDBAcc.GetINParameter("@DealID", DealId, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@UserID", I_strLogin, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@xmlOrderResponse", xmlAmmendResponse, DbType.String));
                oparam.Add(objDBAcc.GetOUTParameter("@O_errOut", 500, DbType.String));
                // Unlike the create path, this procedure has no output parameter for an id.
                // Success is judged only by the ErrorMessage column.
                objdt = objDBAcc.GetDataTableFromStProc("USPAmendIPOMarketDealFunds", oparam.ToArray());
                if (objdt.Rows.Count > 0)
                {
                    if (objdt.Rows[0]["ErrorMessage"].ToString() == "")
                    {
                        strAmend = "true";
                    }
                    else
                    {
                        throw new System.Exception("Error in DB_AmendIPOMarketDeal" + objdt.Rows[0]["ErrorMessage"].ToString());
                    }
                }
                return strAmend;
            }
            catch (System.Exception)
            {
                // If the procedure returned rows, the exception is replaced by a new one that
                // carries the procedure's ErrorMessage. If it returned none, for example because
                // the XML build or the call itself failed, the original exception is rethrown.
                if (objdt.Rows.Count > 0)
                {
                    throw new System.Exception("Error in DB_AmendIPOMarketDeal" + objdt.Rows[0]["ErrorMessage"].ToString());
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                objDBAcc = null;
            }
        }
        #region GET DB PARAM

        internal DataTable DB_GetUTOrderEntryPara(string NoteMasterId)
        {
            try
            {
                // This method always creates a new accessor, where the others reuse a non-null
                // one. The query uses inner joins from the note master through scheme_template and
                // scheme_codes to template_master, so a note missing from any of those tables
                // gives an empty table.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                oparam = new List<System.Data.IDbDataParameter>();
                strSQL.AppendLine(" select sc.scheme_alias as scheme_code, tm.template_code ");
                strSQL.AppendLine(" , tm.Template_id from Note_Master nm with(nolock) ");
                strSQL.AppendLine(" inner join scheme_template STM with(nolock) on NM.template_id = STM.st_template_id  ");
                strSQL.AppendLine(" inner join scheme_codes SC with(nolock) on STM.st_scheme_code = sc.scheme_code  ");
                strSQL.AppendLine(" inner join template_master TM with(nolock) on nm.template_id = TM.template_id  ");
                // The note master id is bound as a parameter, not concatenated into the SQL text.
                strSQL.AppendLine(" where nm.Note_Master_Id = @NoteMasterId ");
                oparam.Add(objDBAcc.GetINParameter("@NoteMasterId", NoteMasterId, DbType.String));
                return objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());

            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        internal string DB_GetLoadCharge(string sFundCode, string sTransactionCode, string sToFundCode, string sTemplateCode)
        {
            try
            {
                // Runs the scalar SQL function dbo.GetLoadCharge and returns its result as a
                // string. Each of the four codes is trimmed and passed through gFixSQLString
                // before binding, so a null argument throws on Trim.
                strSQL = new StringBuilder();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<System.Data.IDbDataParameter>();
                // All four values are bound as parameters in the order the function expects: fund,
                // transaction, target fund and template.
                strSQL.AppendLine("SELECT [dbo].[GetLoadCharge] (@FundCode, @TransactionCode, @ToFundCode, @TemplateCode) ");
                oparam.Add(objDBAcc.GetINParameter("@FundCode", Core_String.gFixSQLString(sFundCode.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@TransactionCode", Core_String.gFixSQLString(sTransactionCode.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@ToFundCode", Core_String.gFixSQLString(sToFundCode.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@TemplateCode", Core_String.gFixSQLString(sTemplateCode.Trim()), DbType.String));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);

            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                // The finally block clears all three shared fields, so the next query method
                // starts with a new builder, accessor and parameter list.
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }

        /// <summary>
        /// Fetch Fund list. 
        /// </summary>
        /// <returns>Datatable containing list of funds</returns>
        internal DataTable DB_GetFundList(string inputFundName, string templatecode = "Fund_Setup")
        {
            try
            {
                // The template code names the table that holds fund setup rows. The query runs
                // only when the code matches ^\w+$ (letters, digits and underscore) and that table
                // exists. Otherwise the method returns an empty DataTable with no columns. A null
                // code becomes "" and fails the pattern. "Fund_Setup" passes, while "Fund-Setup"
                // does not.
                strSQL = new StringBuilder();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                if (Regex.IsMatch(templatecode ?? string.Empty, @"^\w+$") && objDBAcc.IsTableExists(templatecode))
                {
                    oparam = new List<System.Data.IDbDataParameter>();

                    // The table name is built into the SQL text because identifiers cannot be
                    // bound as parameters, so the pattern and existence check above are the only
                    // limits on it. The database names come from PELRORIO_DBN.
                    strSQL.AppendLine(" SELECT FPM.FundName as fundName, FPM.FundCode as fundCode, FPM.Fund_Currency as fundCcy, NM.Note_Master_Id AS NoteMasterId, FPM.ISIN FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + templatecode + " FPM WITH (NOLOCK) ");
                    strSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD WITH (NOLOCK) ON FPM.FundCode = AD.Code AND fpm.Fund_Currency = AD.QuotedAgainst and ad.ActivationFlag='1' ");
                    strSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD ");
                    // The CrossDef code is built by joining the fund code and currency with " - ".
                    // For example, fund "ABC" in "USD" must match a CrossDef code of "ABC - USD".
                    // Only active AssetDef and CrossDef rows join.
                    strSQL.AppendLine(" WITH (NOLOCK) ON fpm.FundCode + ' - ' + FPM.Fund_Currency = CD.Code and cd.ActivationFlag='1' ");
                    // The note master row is matched by template serial number and template id.
                    // WNLC() output is placed between the table name and the ON clause.
                    strSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MASTER NM ").Append(DB_Com_Methods.WNLC()).Append(" ON NM.TEMPLATE_SR_NO = FPM.SR_NO AND NM.TEMPLATE_ID = FPM.TEMPLATE_ID ");

                    // The name filter is a substring match with wildcards on both sides, so an
                    // empty search string returns every joined fund. Results are sorted by fund
                    // code.
                    strSQL.AppendLine(" WHERE FPM.FundName like '%'+@inputFundName+'%'");
                    strSQL.AppendLine(" ORDER BY fundCode ASC ");
                    // A null inputFundName throws on Trim before any query runs.
                    oparam.Add(objDBAcc.GetINParameter("@inputFundName", Core_String.gFixSQLString(inputFundName.Trim()), DbType.String));
                    return objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());
                }

                return new DataTable();

            }
            catch (System.Exception)
            {

                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Gets additional details about the fund of the given note master id
        /// </summary>
        /// <param name="sNoteMasterId"></param>
        /// <returns></returns>
        internal DataTable DB_GetFundExtraDetails(string sNoteMasterId)
        {
            try
            {
                // Runs in two steps. First it finds the note's template_code. That code then names
                // the table read by the second query, which returns up to one row with columns
                // Param1 onward.
                strSQL = new StringBuilder();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<System.Data.IDbDataParameter>();
                strSQL.AppendLine(" select tm.template_code from note_master nm with(nolock) inner join template_master tm with(nolock) ");
                strSQL.AppendLine(" on nm.template_id = tm.template_id where nm.note_master_id = @NoteMasterId ");
                oparam.Add(objDBAcc.GetINParameter("@NoteMasterId", Core_String.gFixSQLString(sNoteMasterId.Trim()), DbType.String));
                // The template code returned here is used directly as a table name in the second
                // query.
                var vTemplateCode = objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);

                // A new accessor, a cleared builder and a new parameter list are set up before the
                // second query, so nothing from the first lookup is carried over.
                objDBAcc = null;
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.Clear();
                oparam = new List<System.Data.IDbDataParameter>();

                strSQL.AppendLine(" SELECT top 1 APP.FundName as Param1, APP.ISIN as Param2, APP.Sales_Charges as Param3 ");
                strSQL.AppendLine(" , APP.FrontEndLoad as Param4 ");

                strSQL.AppendLine(" , APP.Redemption_Charges_perc as Param5, APP.Fund_Umbrella as Param6, APP.LTV as Param7 ");

                strSQL.AppendLine(" , NM.Note_Product_Rating AS Param8, APP.FundBankingType AS Param9, APP.OwnershipType AS Param10 ");
                strSQL.AppendLine(" , APP.RegulatoryCompliant AS Param11 ");
                // If the template table has no Only_for_Qualified_Investor column, an empty
                // literal takes its place, so Param12 is always present in the result.
                if (objDBAcc.ColumnExists(vTemplateCode, "Only_for_Qualified_Investor"))
                {
                    strSQL.AppendLine(" , APP.Only_for_Qualified_Investor AS Param12 ");
                }
                else
                {
                    strSQL.AppendLine(" , '' AS Param12 ");
                }
                // Param13 and Param14 are added only when the static dump table exists and has
                // each cutoff column. No placeholder is added, so callers may get a table without
                // these columns.
                if (objDBAcc.IsTableExists("ALLStaticDumpInstrumentTypeList"))
                {
                    if (objDBAcc.ColumnExists("ALLStaticDumpInstrumentTypeList", "estimatedSubscriptionCutoffTime"))
                    {
                        strSQL.AppendLine(" , ASDITL.estimatedSubscriptionCutoffTime AS Param13 ");
                    }
                    if (objDBAcc.ColumnExists("ALLStaticDumpInstrumentTypeList", "estimatedRedemptionCutoffTime"))
                    {
                        strSQL.AppendLine(" , ASDITL.estimatedRedemptionCutoffTime AS Param14 ");
                    }
                }

                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..").Append(vTemplateCode).Append(" APP WITH (NOLOCK)");
                // Here the note master is joined by strategy_code equal to FundCode and by
                // template id, not by template serial number as in DB_GetFundList.
                strSQL.AppendLine(" INNER JOIN NOTE_MASTER NM WITH(NOLOCK) ON NM.strategy_code = APP.FundCode AND NM.TEMPLATE_ID = APP.TEMPLATE_ID");
                if (objDBAcc.IsTableExists("ALLStaticDumpInstrumentTypeList"))
                {
                    // The left join on ISIN keeps funds with no matching static dump row; the
                    // cutoff columns are then null. The same existence check controls both this
                    // join and the select list, so the two always agree.
                    strSQL.AppendLine(" LEFT JOIN ALLSTATICDUMPINSTRUMENTTYPELIST ASDITL WITH(NOLOCK) ON APP.ISIN = ASDITL.IDENTIFIERVALUE AND ASDITL.IDENTIFIER = 'ISIN'");
                }
                strSQL.AppendLine(" WHERE NM.Note_Master_Id = @NoteMasterId");
                oparam.Add(objDBAcc.GetINParameter("@NoteMasterId", Core_String.gFixSQLString(sNoteMasterId.Trim()), DbType.String));
                return objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());

            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                // All shared fields are cleared after both queries, whether they succeed or throw.
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }

        #endregion
    }
}
