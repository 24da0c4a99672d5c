/*
 * Builds the XML payload that saves a new equity order. It also runs the database reads and stored
 * procedure calls used around order entry: Note_Master lookups, bond inventory updates, average
 * cost, on-screen notification counts, actions and clearing, and a user's default personal
 * settings. Most database methods assign the shared oConn and SQL fields at the start and set them
 * back to null in finally, so each instance serves one call at a time. Failures are handled in
 * three ways: the XML builder returns an empty string, some lookups rethrow, and the rest wrap the
 * innermost error message in a FaultException for service callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.Data;
using System.Security;
using System.Text;
using PelroRio.NDLib.Core.Com;
using System.ServiceModel;
using PelroRio.Services.Bonds.OrderEntry.DataContract;

namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    internal partial class DB_PelroRio_Bond_ORDENT
    {
        /// <summary>
        /// Shared database accessor field. Each method that uses it creates a new accessor from the
        /// factory and clears it in finally, so it is only valid during one call.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Shared query builder field. DB_getEquityDetails and CheckISINExist declare a local SQL
        /// that hides this field, so they neither read nor reset it.
        /// </summary>
        StringBuilder SQL = null;

        /// <summary>
        /// Turns any value into text that can go inside a double-quoted XML attribute. Null becomes
        /// empty; otherwise SecurityElement.Escape replaces &lt;, &gt;, &amp;, " and ' with
        /// entities, so A&amp;B "x" becomes A&amp;amp;B &amp;quot;x&amp;quot;. The ?? keeps the
        /// result non-null.
        /// </summary>
        private static string EscapeAttr(object value)
        {
            return value == null ? "" : (SecurityElement.Escape(value.ToString()) ?? "");
        }

        #region "Equity"
        /// <summary>
        /// Returns one ROOT element holding a single self-closing Note_Order_Details element. Its
        /// attributes mix values from objSaveXML with fixed literals, and the two id parameters are
        /// written as they are passed in. Any exception, for example a null or non-numeric
        /// Nominal_Amount, makes the method return an empty string, so callers must treat empty as
        /// failure.
        /// </summary>
        public string Get_Order_Save_XML_EQ(PelroRio_Bonds_Save_Order objSaveXML, string Note_master_id, string template_sr_no)
        {
            try
            {
                StringBuilder XMLresult = new StringBuilder();

                XMLresult.Append("<ROOT> <Note_Order_Details ");
                XMLresult.Append(" Note_Master_Id = \"" + EscapeAttr(Note_master_id) + "\"");
                XMLresult.Append(" Product_Name = \"" + EscapeAttr(objSaveXML.Product_Name) + "\"");
                XMLresult.Append(" Template_Sr_No = \"" + EscapeAttr(template_sr_no) + "\"");
                XMLresult.Append(" Tenor = \"\"");
                XMLresult.Append(" YearBasis = \"0\"");
                // Commas are removed before the amount is parsed as a double with the current
                // culture, so "1,500" becomes 1500. The result is written here and also to
                // Nominal_Amount, NominalAmt_Pending and NoOfShares_Pending, so all four always
                // match. Numbers printed by double.ToString skip EscapeAttr.
                XMLresult.Append(" No_Of_Shares =  \"" + Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "")).ToString() + "\"");
                XMLresult.Append(" Symbol =  \"" + EscapeAttr(objSaveXML.Product_Name) + "\"");
                XMLresult.Append(" OrderID =  \"" + "" + "\"");
                XMLresult.Append(" Order_TAP_ID =  \"" + "" + "\"");
                XMLresult.Append(" Nominal_Amount =\"" + Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "")).ToString() + "\"");
                XMLresult.Append(" Issue_Price = \"0\"");
                // Settlement_Amt goes through the same comma stripping and parsing. A null value
                // throws on Replace, which ends in the empty-string return.
                XMLresult.Append(" Settlement_Amt =\"" + Convert.ToDouble(objSaveXML.Settlement_Amt.Replace(",", "")).ToString() + "\"");
                XMLresult.Append(" Redemption_Amt =\"" + "" + "\"");
                XMLresult.Append(" CptyOrderType = \"" + "EMSX" + "\"");
                XMLresult.Append(" Dealer_Cost_PA =\"" + "" + "\"");
                // RM_Employee_ID fills this attribute and also Dealer_Name, RM_Name,
                // RM_Employee_ID and TSM_Employee_Name.
                XMLresult.Append(" RM_Addon_Info = \"" + EscapeAttr(objSaveXML.RM_Employee_ID) + "\"");
                XMLresult.Append(" Note_Issuer = \"" + "" + "\"");
                XMLresult.Append(" Asset =\"" + "" + "\"");
                XMLresult.Append(" Exchange =\"" + EscapeAttr(objSaveXML.Exchange) + "\"");
                XMLresult.Append(" Internal_Counterparty =\"" + "" + "\"");
                XMLresult.Append(" Base_Equivalent_Amount = \"" + "" + "\"");
                XMLresult.Append(" Underlying_Source =\"" + "" + "\"");
                XMLresult.Append(" Customer_Yield = \"" + "" + "\"");
                // The single Trade_Date input is formatted four times, so Trade_Date, Start_Date,
                // Fixing_Date and Maturity_Date always carry the same value.
                XMLresult.Append(" Trade_Date = \"" + Core_Date.PelroRioDate(objSaveXML.Trade_Date) + "\"");
                XMLresult.Append(" Commission_PC = \"" + EscapeAttr(objSaveXML.Commission_PC) + "\"");
                XMLresult.Append(" Start_Date = \"" + Core_Date.PelroRioDate(objSaveXML.Trade_Date) + "\"");
                XMLresult.Append(" Fixing_Date = \"" + Core_Date.PelroRioDate(objSaveXML.Trade_Date) + "\"");
                XMLresult.Append(" Maturity_Date = \"" + Core_Date.PelroRioDate(objSaveXML.Trade_Date) + "\"");
                XMLresult.Append(" Dealer_Name = \"" + EscapeAttr(objSaveXML.RM_Employee_ID) + "\"");
                // The customer name is written only when a customer id is present. With an empty
                // or null id, both attributes are blank even if a name was supplied.
                if (string.IsNullOrEmpty(objSaveXML.Customer_ID))
                {
                    XMLresult.Append(" Customer_Name = \"\"");
                    XMLresult.Append(" Customer_ID = \"\"");
                }
                else
                {
                    XMLresult.Append(" Customer_Name = \"" + EscapeAttr(objSaveXML.Customer_Name) + "\"");
                    XMLresult.Append(" Customer_ID = \"" + EscapeAttr(objSaveXML.Customer_ID) + "\"");
                }
                XMLresult.Append(" RM_Name = \"" + EscapeAttr(objSaveXML.RM_Employee_ID) + "\"");
                XMLresult.Append(" Book_Name = \"" + "" + "\"");
                XMLresult.Append(" Note_Type = \"" + "" + "\"");
                XMLresult.Append(" Filled_Status = \"OPEN\"");
                XMLresult.Append(" NominalAmt_Pending=\"" + Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "")).ToString() + "\"");
                XMLresult.Append(" NoOfShares_Pending =\"" + Convert.ToDouble(objSaveXML.Nominal_Amount.Replace(",", "")).ToString() + "\"");
                XMLresult.Append(" Soft_Margin =\"0\"");
                XMLresult.Append(" Hard_Margin =\"" + EscapeAttr(objSaveXML.Hard_Margin) + "\"");
                XMLresult.Append(" Created_By = \"" + "" + "\"");
                // Created_At is taken from the current date and time when the XML is built, not
                // from the order input.
                XMLresult.Append(" Created_At = \"" + Core_Date.PelroRioCurrentDateTime() + "\"");
                XMLresult.Append(" Remark = \"" + "" + "\"");
                XMLresult.Append(" Active_YNFlag = \"Y\"");
                // Template_ID here and Entity_ID below are fixed literals. They do not depend on
                // template_sr_no or on any field of objSaveXML.
                XMLresult.Append(" Template_ID  = \"" + "2" + "\"");

                XMLresult.Append(" RM_Employee_ID = \"" + EscapeAttr(objSaveXML.RM_Employee_ID) + "\"");
                XMLresult.Append(" TSM_Employee_Name = \"" + EscapeAttr(objSaveXML.RM_Employee_ID) + "\"");
                XMLresult.Append(" TSM_Employee_ID = \"" + "" + "\"");
                XMLresult.Append(" Tranche_YN_Flag = \"Y\"");
                XMLresult.Append(" Profit_PA = \"" + "" + "\"");
                XMLresult.Append(" Order_Status_Flag = \"" + "" + "\"");
                XMLresult.Append(" Beneficiary_Book_Id = \"" + "" + "\"");
                XMLresult.Append(" Entity_ID = \"" + "4" + "\"");
                XMLresult.Append(" Customer_Price_NR = \"" + "" + "\"");
                XMLresult.Append(" Minimum_Issue_Size = \"" + "" + "\"");
                XMLresult.Append(" Maximum_Issue_Size = \"" + "" + "\"");
                XMLresult.Append(" Minimum_Investment_Amount = \"" + "" + "\"");
                XMLresult.Append(" Trigger_Amount_Warning  = \"" + "" + "\"");
                XMLresult.Append(" Minimum_Tolerence_Amount = \"" + "" + "\"");
                XMLresult.Append(" Maximum_Tolerence_Amount = \"" + "" + "\"");
                XMLresult.Append(" PerUnit_Equivalent_Amount = \"" + "0" + "\"");
                XMLresult.Append(" PreHedged_YN = \"" + "0" + "\"");
                XMLresult.Append(" Misc15 = \"" + "" + "\"");

                XMLresult.Append(" Tsox_Price_type =\"" + "" + "\"");
                XMLresult.Append(" Verify_YN_Flag = \"Y\"");
                XMLresult.Append(" NORM_Interface_StatusFlags = \"" + "" + "\"");
                XMLresult.Append(" NORM_Interface_Field1 = \"" + "" + "\"");
                XMLresult.Append(" NORM_Interface_Field2 = \"" + "" + "\"");
                XMLresult.Append(" AI_Per_Bond = \"" + "" + "\"");

                // NA_Notes_Acc_No and NA_Acc_No are both filled from NA_ACC_No_Secondary. The
                // attribute named NA_ACC_No_Secondary is itself written empty further down.
                XMLresult.Append(" NA_Notes_Acc_No = \"" + EscapeAttr(objSaveXML.NA_ACC_No_Secondary) + "\"");
                XMLresult.Append(" NA_Customer_Acc_Name = \"" + "" + "\"");
                XMLresult.Append(" NA_Acc_Type = \"" + "" + "\"");
                XMLresult.Append(" NA_Acc_No = \"" + EscapeAttr(objSaveXML.NA_ACC_No_Secondary) + "\"");
                XMLresult.Append(" NA_Customer_Type = \"" + "" + "\"");
                XMLresult.Append(" NA_CDP_No = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_Type_Secondary = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_No_Secondary = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_Amt_Secondary = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_Ccy_Secondary = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_Type_Payout = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_No_Payout = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_Amt_Payout = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_CR_Type = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_CR_No = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_CR_Amt = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_CR_Ccy = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_Amt_Primary = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_Ccy_Primary = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_Remark_Primary = \"" + "" + "\"");
                XMLresult.Append(" NA_ACC_Ccy_Payout = \"" + "" + "\"");

                XMLresult.Append(" Upfront = \"" + "" + "\"");
                // Order_Type is copied into both Order_Type and IPO_Order_Type. It also decides
                // below whether NORM_Limit_price is emitted.
                XMLresult.Append(" Order_Type = \"" + EscapeAttr(objSaveXML.Order_Type) + "\"");
                XMLresult.Append(" IPO_Order_Type = \"" + EscapeAttr(objSaveXML.Order_Type) + "\"");
                XMLresult.Append(" Product_Category = \"" + "" + "\"");
                XMLresult.Append(" BS_Direction = \"" + EscapeAttr(objSaveXML.BS_Direction) + "\"");
                XMLresult.Append(" Note_Issuer_Type = \"" + "" + "\"");
                XMLresult.Append(" Note_Product_Rating = \"" + "" + "\"");
                XMLresult.Append(" Order_Entered_By = \"" + EscapeAttr(objSaveXML.Order_Entered_By) + "\"");
                XMLresult.Append(" Asset_Class = \"" + "" + "\"");
                XMLresult.Append(" PC_Product_ID = \"" + "" + "\"");
                XMLresult.Append(" NORM_Referral_RM_Margin = \"" + "" + "\"");
                XMLresult.Append(" NORM_Main_RM_Margin = \"" + "" + "\"");
                XMLresult.Append(" NORM_Domicile_Branch_Name = \"" + "" + "\"");
                XMLresult.Append(" NORM_Domicile_Branch_ID = \"" + "" + "\"");
                XMLresult.Append(" NORM_Referral_Branch = \"" + "" + "\"");
                XMLresult.Append(" NORM_Referral_Branch_ID = \"" + "" + "\"");
                XMLresult.Append(" NORM_Referral_Branch_Entity_ID = \"" + "" + "\"");
                XMLresult.Append(" NORM_Interface_Field3 = \"" + "FUND" + "\"");
                XMLresult.Append(" NORM_Interface_Field4 = \"" + "" + "\"");
                XMLresult.Append(" Soft_Tenor = \"" + "" + "\"");
                XMLresult.Append(" Dealer_Price = \"" + EscapeAttr(objSaveXML.Dealer_Price) + "\"");
                XMLresult.Append(" Misc17 = \"" + "" + "\"");
                XMLresult.Append(" NORM_Acc_Int = \"" + "" + "\"");
                XMLresult.Append(" Misc18 = \"" + "" + "\"");
                XMLresult.Append(" Original_Dealer_Price = \"" + "" + "\"");
                XMLresult.Append(" Original_Dealer_Cost = \"" + "" + "\"");
                XMLresult.Append(" Misc19 = \"" + "" + "\"");
                XMLresult.Append(" NORM_Main_RM_Margin_Amt = \"" + "" + "\"");
                XMLresult.Append(" Exotic_Type = \"" + "" + "\"");
                XMLresult.Append(" Misc20 = \"" + "" + "\"");
                XMLresult.Append(" Misc16 = \"" + "" + "\"");
                XMLresult.Append(" Misc14 = \"" + "" + "\"");
                XMLresult.Append(" Misc1 = \"" + "" + "\"");
                XMLresult.Append(" Interest_Amount = \"" + "" + "\"");
                XMLresult.Append(" Order_Source = \"" + "" + "\"");
                XMLresult.Append(" PRICELIST_YN = \"" + "" + "\"");
                XMLresult.Append(" NORM_Tax_Amount  = \"" + "" + "\"");
                // One Currency input fills both Denomination_Ccy and Currency.
                XMLresult.Append(" Denomination_Ccy = \"" + EscapeAttr(objSaveXML.Currency) + "\"");
                XMLresult.Append(" Currency = \"" + EscapeAttr(objSaveXML.Currency) + "\"");
                XMLresult.Append(" NORM_Customer_Tier = \"" + "" + "\"");
                XMLresult.Append(" Deal_Customer_Type  = \"" + "Customer" + "\"");
                XMLresult.Append(" Bond_Trade_Type = \"" + "" + "\"");
                XMLresult.Append(" bond_inventoryYN_Flag = \"" + "" + "\"");

                XMLresult.Append(" duration = \"" + "" + "\"");
                XMLresult.Append(" convexity = \"" + "" + "\"");
                XMLresult.Append(" discount_margin = \"" + "" + "\"");
                XMLresult.Append(" Current_yield = \"" + "" + "\"");
                XMLresult.Append(" Stripped_Yield = \"" + "" + "\"");
                XMLresult.Append(" bond_RTD_flag = \"" + "" + "\"");
                XMLresult.Append(" suïtability_reason = \"" + "" + "\"");
                XMLresult.Append(" suïtability_override_YN = \"" + "" + "\"");

                XMLresult.Append(" TSOX_settlement_type = \"" + EscapeAttr(objSaveXML.TSOX_settlement_type) + "\"");
                // A null or empty time in force produces an empty attribute. Any other value is
                // escaped.
                if (string.IsNullOrEmpty(objSaveXML.TSOX_Time_in_Force))
                {
                    XMLresult.Append(" TSOX_Time_in_Force = \"\"");
                }
                else
                {
                    XMLresult.Append(" TSOX_Time_in_Force = \"" + EscapeAttr(objSaveXML.TSOX_Time_in_Force) + "\"");
                }

                XMLresult.Append(" TSOX_Dealer = \"" + "" + "\"");

                // The expiry date is formatted only when its string form is not empty. Otherwise
                // the attribute is written with an empty value.
                if (string.IsNullOrEmpty(objSaveXML.TSOX_Expiry_date.ToString()))
                {
                    XMLresult.Append(" TSOX_Expiry_date = \"" + "" + "\"");
                }
                else
                {
                    XMLresult.Append(" TSOX_Expiry_date = \"" + Core_Date.PelroRioDate(objSaveXML.TSOX_Expiry_date) + "\"");
                }
                XMLresult.Append(" TSOX_Partial_YN = \"N\"");

                XMLresult.Append(" Total_Proceeds = \"" + "" + "\"");
                // Parsing and printing the literal "1" always produces the text 1.
                XMLresult.Append(" Ind_Fx_Rate = \"" + Convert.ToDouble("1").ToString() + "\"");

                // The order type is trimmed and upper-cased before the check, so " stop limit "
                // includes the limit price and "Market" leaves the attribute out completely rather
                // than writing it empty. A null Order_Type, or a null limit price on a limit
                // order, ends in the empty-string return.
                if (objSaveXML.Order_Type.Trim().ToUpper().Contains("LIMIT"))
                    XMLresult.Append(" NORM_Limit_price = \"" + Convert.ToDouble(objSaveXML.NORM_Limit_price.Replace(",", "")).ToString() + "\"");

                XMLresult.Append(" NORM_YieldToWorst = \"\"");
                XMLresult.Append(" Portfolio = \"" + EscapeAttr(objSaveXML.Portfolio) + "\"");

                // Unlike the parsed amount fields, this attribute uses the raw Nominal_Amount with
                // its commas kept. With "1,500" the leaves amount is 1,500 while Nominal_Amount is
                // 1500. Leaves start at the full nominal and the filled amount at 0.
                XMLresult.Append(" TSOX_Leaves_Amount  = \"" + EscapeAttr(objSaveXML.Nominal_Amount) + "\"");
                XMLresult.Append("  TSOX_Filled_Amount  = \"0\"");
                XMLresult.Append(" Misc5  = \"Acknowledged By XMS\"");
                // The order element closes itself before ROOT is closed, so the document has
                // exactly one child element.
                XMLresult.Append(" />");

                XMLresult.Append(" </ROOT>");
                return XMLresult.ToString();
            }
            catch (Exception ex)
            {
                // The exception is discarded. The empty string is the only failure signal this
                // method gives.
                return "";
            }


        }
        #endregion
        #region "Bonds Get Details from db"
        /// <summary>
        /// Looks up Note_Master_ID, Template_Sr_No, Currency and Template_ID. When source is "ISIN"
        /// (any case), it matches on ISIN and Exchange. When source is "TICKER", it matches on
        /// FeedCode, Exchange and Currency, and the ISIN argument carries the feed code. Any other
        /// source leaves SQL empty, and a null source throws on ToUpper and is rethrown.
        /// </summary>
        internal DataTable DB_getEquityDetails(string ISIN, string Exchange, string source, string currency)
        {
            // Uses a local accessor instead of the shared oConn field, so this method does not
            // disturb that field.
            IFINIQDBAccess o_conn = null;
            try
            {
                o_conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oSPParam = new IDbDataParameter[3];
                StringBuilder SQL = new StringBuilder();
                if (source.ToUpper() == "ISIN")
                {
                    SQL.AppendLine(" SELECT Note_Master_ID,Template_Sr_No,Currency, Template_ID ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master with (nolock) ");
                    SQL.AppendLine(" WHERE ISIN = @ISIN AND Exchange=@Exchange");
                }
                else if (source.ToUpper() == "TICKER")
                {
                    SQL.AppendLine(" SELECT Note_Master_ID,Template_Sr_No,Currency, Template_ID ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master with (nolock) ");
                    SQL.AppendLine(" WHERE FeedCode = @ISIN AND Exchange=@Exchange AND Currency=@currency");
                }
                // All three parameters are bound whichever query was chosen, although the ISIN
                // query does not reference @currency. A null argument is bound as an empty string.
                oSPParam[0] = o_conn.GetINParameter("@ISIN", ISIN ?? "", DbType.String);
                oSPParam[1] = o_conn.GetINParameter("@Exchange", Exchange ?? "", DbType.String);
                oSPParam[2] = o_conn.GetINParameter("@currency", currency ?? "", DbType.String);
                return o_conn.GetDataTable(SQL.ToString(), oSPParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                o_conn = null;
            }
        }

        /// <summary>
        /// Despite its name, this method matches the security id against Feedcode, together with
        /// Exchange and currency, all trimmed first. On a match it fills the three ref outputs from
        /// the first row and returns true. With no row it returns false and leaves the refs
        /// unchanged. A null security id, exchange or currency throws on Trim and is rethrown.
        /// </summary>
        public bool CheckISINExist(string securityid, string underlyingsource, string Exchange, string currency, ref string TemplateId, ref string template_Sr_no, ref string Note_master_id)
        {
            DataTable Note_master_Dt = new DataTable();
            StringBuilder SQL = null;
            List<IDbDataParameter> InParam = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // The output of DB_Com_Methods.WNLC() is placed right after the table name and
                // before the WHERE clause.
                SQL.Append("SELECT FeedCode,Exchange,currency,Note_Master_id,Template_id,Template_Sr_No from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master ").Append(DB_Com_Methods.WNLC())
                    .AppendLine(" WHERE Feedcode = @securityid AND Exchange=@Exchange AND currency=@currency");

                InParam = new List<IDbDataParameter>();
                InParam.Add(oConn.GetINParameter("@securityid", securityid.Trim(), DbType.String));
                InParam.Add(oConn.GetINParameter("@Exchange", Exchange.Trim(), DbType.String));
                InParam.Add(oConn.GetINParameter("@currency", currency.Trim(), DbType.String));


                Note_master_Dt = oConn.GetDataTable(SQL.ToString(), InParam.ToArray());


                // With no ORDER BY, the row chosen when several rows match is whichever one the
                // database returns first.
                if (Note_master_Dt.Rows.Count > 0)
                {
                    Note_master_id = Note_master_Dt.Rows[0]["Note_Master_id"].ToString();
                    TemplateId = Note_master_Dt.Rows[0]["Template_id"].ToString();
                    template_Sr_no = Note_master_Dt.Rows[0]["Template_Sr_No"].ToString();
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }



        }
        public double DB_UpdateInventoryAmt_Bonds(string NoteMaster_Id, string Entity_ID, string CurrentDate, string Book_ID, string BS_Direction = "")
        {
            SQL = new StringBuilder();
            // Six slots hold five inputs plus the output. The output is read back from index 5, so
            // that position must not change.
            IDbDataParameter[] oSpParams = new IDbDataParameter[6];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                double Branch_Inventory = 0;

                oSpParams[0] = oConn.GetINParameter("@NoteMaster_Id", NoteMaster_Id, DbType.String);
                oSpParams[1] = oConn.GetINParameter("@Entity_ID", Entity_ID, DbType.String);
                oSpParams[2] = oConn.GetINParameter("@I_Date", CurrentDate, DbType.String);
                oSpParams[3] = oConn.GetINParameter("@book_ID", Book_ID, DbType.String);
                oSpParams[4] = oConn.GetINParameter("@BS_Direction", BS_Direction, DbType.String);
                oSpParams[5] = oConn.GetOUTParameter("@Branch_Inventory", 500, DbType.Double);
                if (oConn.ExecuteStoredProc("Update_Remaining_Inventory_Bonds", oSpParams))
                {
                    if (string.IsNullOrEmpty(oSpParams[5].Value.ToString()))
                    {
                        Branch_Inventory = 0;
                    }
                    else
                    {
                        Branch_Inventory = Convert.ToDouble(oSpParams[5].Value);
                    }

                    return Branch_Inventory;
                }
                else
                {
                    return Branch_Inventory;
                }
            }
            catch (Exception ex)
            {
                // Only the innermost exception's message is passed to the fault, so callers see
                // the root cause without the outer wrappers.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oSpParams = null;
            }
        }
        /// <summary>
        /// Runs the scalar function Get_AverageCost_for_Security for the trimmed customer,
        /// portfolio and ISIN. isnull turns a SQL null into 0 before conversion to double. A null
        /// argument throws on Trim and surfaces as a FaultException.
        /// </summary>
        public double DB_Get_AverageCost_for_Bond(string Customer_id, string Portfolio, string ISIN)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] oSpParams = new IDbDataParameter[5];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.Append("select isnull(dbo.[Get_AverageCost_for_Security] (@Customer_id,@Portfolio,@ISIN),0) ");
                oSpParams[0] = oConn.GetINParameter("@Customer_id", Customer_id.Trim(), DbType.String);
                oSpParams[1] = oConn.GetINParameter("@Portfolio", Portfolio.Trim(), DbType.String);
                oSpParams[2] = oConn.GetINParameter("@ISIN", ISIN.Trim(), DbType.String);

                return Convert.ToDouble(oConn.ExecuteScalar(SQL.ToString(), oSpParams.ToArray(), "0"));
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oSpParams = null;
            }
        }
        /// <summary>
        /// Passes count, deal type and login to USP_Get_Onscreen_Notification_Action_Details_NEW
        /// and returns whatever table it produces. All three values are bound as strings.
        /// </summary>
        public DataTable DB_Onscreen_Notification_Action_Details(string count, string dealType, string LoginID)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] oSpParams = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oSpParams[0] = oConn.GetINParameter("@Count", count, DbType.String);
                oSpParams[1] = oConn.GetINParameter("@DealType", dealType, DbType.String);
                oSpParams[2] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                return oConn.GetDataTableFromStProc("USP_Get_Onscreen_Notification_Action_Details_NEW", oSpParams);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oSpParams = null;
            }
        }
        /// <summary>
        /// Reads the per-login notification counters for the order blotter, trade blotter, RFQ,
        /// primary market and market venue. The result is an empty table when the login has no row
        /// in OnScreenNotification_Master.
        /// </summary>
        public DataTable DB_Order_Alert_JSON_OnScreenNotification(string L_ID)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] oSpParams = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT L_Id,Order_Blotter_NotificationCount,Trade_Blotter_NotificationCount,RFQ_NotificationCount,Primary_Market_NotificationCount,Market_Venue_OB_NotificationCount  from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..OnScreenNotification_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE L_Id=@L_ID ");

                oSpParams[0] = oConn.GetINParameter("@L_ID", L_ID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oSpParams);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oSpParams = null;
            }
        }
        public bool DB_OnScreenNotification_ClearNotification(string WTM_ID, string L_ID)
        {
            IDbDataParameter[] oSpParams = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oSpParams[0] = oConn.GetINParameter("@Workflow_ID", WTM_ID, DbType.Int32);
                oSpParams[1] = oConn.GetINParameter("@L_ID", L_ID, DbType.String);
                oSpParams[2] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);

                if (oConn.ExecuteStoredProc("USP_OnScreenNotification_ClearNotification", oSpParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oSpParams = null;
            }
        }

        #endregion "Get Details from db"
       /// <summary>
       /// Reads a user's saved defaults for one object name from the DCD database, returning them
       /// as named columns. PersonalSettings is unqualified, so it resolves in the accessor's
       /// database. Null settings become empty strings, and a null CustomerId becomes 0 in the Pan
       /// column. RMID comes from the dealer whose name equals TextSetting6, or an empty string
       /// when no dealer matches.
       /// </summary>
       public DataTable DB_Get_DefaultPersonalSettingsInfo(string sObjectName, string I_UserID, string I_EntityID)
        {
            IDbDataParameter[] oSpParams = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("   SELECT ISNULL(PS.TextSetting1,'') [DepoCcy], ISNULL(PS.TextSetting2,'') [AltCcy], ISNULL(PS.TextSetting3,'') [Tenor],");
                SQL.AppendLine("   ISNULL(PS.TextSetting4,'') [Notional], ");
                SQL.AppendLine("   ISNULL(PS.TextSetting5,'') [CustomerName], ISNULL(PS.CustomerId,0) [Pan], ");
                SQL.AppendLine("   ISNULL(PS.TextSetting6,'')[Dealing_RM], ISNULL(PS.TextSetting7,'') [Book],ISNULL(DD.dealerid ,'') [RMID]  ");
                SQL.AppendLine("   FROM PersonalSettings PS with (NOLOCK) ");
                SQL.AppendLine("   LEFT JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..Dealerdetails DD with (nolock) ");
                // This ON clause, trailing space included, is the search text for the Replace
                // below. Both must be edited together, or the entity condition will silently not
                // be added to the join.
                SQL.AppendLine("   on DD.DealerName = PS.TextSetting6 ");
                SQL.AppendLine("   WHERE LoginName = @I_UserID ");
                SQL.AppendLine("   AND ObjectName = @sObjectName ");

                // The entity filter is applied only when EnableMultientity is on for this entity
                // and the PersonalSettings_Entity column exists. Because of &&, ColumnExists runs
                // only when the config check is true. A non-numeric I_EntityID makes long.Parse
                // throw, and the error is rethrown.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMultientity", long.Parse(I_EntityID), "") && oConn.ColumnExists("PersonalSettings", "PS_Entity_Id"))
                {
                    // This filter is appended after the ObjectName condition and limits the
                    // PersonalSettings rows to the given entity.
                    SQL.AppendLine("   and PS_Entity_Id = @I_EntityID ");
                    // The dealer entity condition is added to the LEFT JOIN, so rows without a
                    // matching dealer in the entity are still returned with an empty RMID.
                    SQL.Replace("on DD.DealerName = PS.TextSetting6 ", "on DD.DealerName = PS.TextSetting6 and DD.Dealer_Entity_Id = @I_EntityID ");
                }
                
                // All three parameters are bound on every call, although @I_EntityID is referenced
                // only when the multi-entity branch added it to the SQL.
                oSpParams[0] = oConn.GetINParameter("@sObjectName", Core_String.gFixSQLString(sObjectName), DbType.String);
                oSpParams[1] = oConn.GetINParameter("@I_UserID", Core_String.gFixSQLString(I_UserID), DbType.String);
                oSpParams[2] = oConn.GetINParameter("@I_EntityID", Core_String.gFixSQLString(I_EntityID), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oSpParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only the shared fields are cleared here. The local parameter array is simply
                // left for the garbage collector.
                oConn = null;
                SQL = null;
            }
        }
    }
}
