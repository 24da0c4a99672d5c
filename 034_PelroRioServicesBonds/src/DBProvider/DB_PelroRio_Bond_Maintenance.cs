/*
 * Builds and runs SQL Server queries for a bond browser and for bond maker-checker approval,
 * returning each result as a DataTable. The two browser methods write a select statement into the
 * shared StringBuilder, add one AND clause for each filter that was supplied, and bind each filter
 * value to a fixed slot in a parameter array. They then run the finished text through an accessor
 * taken from the database factory. The third method reads pending approval data through a stored
 * procedure, and the fourth counts unapproved maker-checker rows. Each method creates its accessor
 * fresh, clears the shared fields in finally, and on failure logs the message and rethrows it
 * wrapped in PelroRioServiceException.
 */
using System;
using System.Data;
using System.Collections.Concurrent;
using System.Text;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;
using System.Linq;

namespace PelroRio.Services.Bonds.DBProvider
{
    /// <summary>
    /// Class to implement data access layer functionality
    /// </summary>
    internal partial class DB_PelroRio_Bond_Maintenance
    {
        /// <summary>
        /// Accessor for the common database. Each method gets a new one from the factory at its
        /// start and sets this field back to null in its finally block, so it holds nothing between
        /// calls.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Query text under construction. It follows the same lifecycle as oConn: it is created at
        /// the start of a method and set to null in finally.
        /// </summary>
        StringBuilder SQL;

        /// <summary>
        /// The logger takes its settings from the LOG section of the INI reader: the directory part
        /// of ServiceLogPath, plus the LogLevel and WriteLogFileFormat values.
        /// </summary>
        Logger oLogger = new Logger("Auto", "Bonds", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true,
            PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

        /// <summary>
        /// This Function is used to retrieve the top bond proposals matching the search filters
        /// </summary>
        /// <returns>Data Table</returns>
        public DataTable DB_Get_Bond_Browser_Data_JSON(string Searchby, string I_Coupon_to, string I_Coupon_From, string I_Date_From, string I_Date_to, string I_Ccy, string I_other, string I_ISIN_Name, string I_Product_Name, string product_type, string strCommandId)
        {
            SQL = new StringBuilder();
            // Placeholder only. On success the method returns the table fetched at the end, so
            // this empty table is returned by no path.
            DataTable oResponse = new DataTable("DUMMY");

            // Each filter has a fixed slot: 0–1 hold the coupon range, 2 the note id, 3–4 the date
            // range, 5 the ISIN, 6 the product name and 7 the free-text value. Slots for filters
            // that were not supplied stay null.
            IDbDataParameter[] oParamArray = new IDbDataParameter[8];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //Query to Fetch data from table Temp_Bond_Proposal_bonds
                SQL.AppendLine(" select Top 10 Bond_Contingent_Condition,case when Template_Name='Corporate Bond' then 10 when Template_Name='Callable Bond' then 5 when Template_Name='Government Bond' then 4 else 2 end  as No_Of_Orders, currency,Strategy_Code,Secret_Key1,Note_Product_Rating,CUSIP,Recommandation_Direction,Discrete_YN,Note_Issuer_Date_Offset,Misc3,Misc4,VariablePriceYN,Misc5,Remarks,Note_master_ID,ISIN,Product_Name, Issuer_Name, Denomination_CCY,Fixing_frequency,Bid_Yield,Ask_Yield,Bid_Price,Ask_Price,CONVERT(DECIMAL(10,4),Coupon_Rate) as Coupon_Rate, ");
                SQL.AppendLine(" Nominal_Amount ,Last_Active_YN_Flag ,Guarantor,Issuer_ID,NM_Custodian,NM_Country,Holiday_CCY , ");
                // Style 106 renders a date as "dd mon yyyy", and the REPLACE turns its spaces into
                // dashes, so "15 Mar 2030" becomes "15-Mar-2030". Open_Date and Close_Date on the
                // next line are formatted the same way.
                SQL.AppendLine("  Last_Coupon_Date,Next_Coupon_Date, REPLACE(CONVERT(VARCHAR(11),Maturity_Date,106), ' ','-') as Maturity_Date ,Restructured_YN,Limit_Amt,trade_date,value_date,Active_YN_Flag,PreHedged_YN,Record_date,Tenor,Curve_Code, Credit_Spread,Misc1,Last_Updated_At,Last_Updated_By,Misc6  ");
                SQL.AppendLine(" ,Bond_Fitch_Rating,Bond_Primary_Rating,Bond_Local_Rating,Bond_Trader_Inventory,NMP_Price_Provider,PromotionYN, REPLACE(CONVERT(VARCHAR(11),Open_Date,106), ' ','-') as Open_Date, REPLACE(CONVERT(VARCHAR(11),Close_Date,106), ' ','-') as Close_Date  ");
                SQL.AppendLine(" ,Valuation_Date,YearBasis,WITHHOLDING_TAX_YN,Last_Offer_Price,last_bid_Price,CutOff_Time,SoftLimit,Denomination,type,Template_ID,Template_Sr_No  ");
                SQL.AppendLine(" ,Minimum_Investment_Amount,Maximum_Issue_Size,Minimum_Issue_Size,Minimum_Subsequent_Amount, Coupon_PaymentType, Index_Name, Curve_Name, Spread_bps, Template_Name, Number_Of_Units,Bond_Cust_Buy_Limit,Bond_Cust_Sell_Limit ");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Temp_Bond_Proposal_bonds " + DB_Com_Methods.WNLC() + "   ");
                // The base filter keeps bonds that mature today or later, or that have no maturity
                // date, and requires a non-empty ISIN and issuer name. Every later clause starts
                // with And, so each one depends on this WHERE being present.
                SQL.AppendLine(" where (CONVERT(date,Maturity_Date)>=CONVERT(date,GETDATE()) or Maturity_Date IS NULL) and  ISIN  <> '' and ISIN is not null and Issuer_Name <> '' and Issuer_Name is not null ");
                // The coupon range is applied only when both bounds are non-empty after trimming;
                // a single bound adds nothing. Both ends are inclusive.
                if (I_Coupon_From.Trim() != "" && I_Coupon_to.Trim() != "")
                {
                    //for coupon rate
                    SQL.AppendLine(" And ( Coupon_Rate >= @CouponFrom  and Coupon_Rate <= @CouponTo)");
                    oParamArray[0] = oConn.GetINParameter("@CouponFrom", I_Coupon_From.Trim(), DbType.Decimal);
                    oParamArray[1] = oConn.GetINParameter("@CouponTo", I_Coupon_to.Trim(), DbType.Decimal);
                }


                // The date filter needs both bounds and a Searchby value. The parameters are bound
                // even when Searchby matches neither label, and in that case no date clause is
                // added.
                if (I_Date_From.Trim() != "" && I_Date_to.Trim() != "" && Searchby.Trim() != "")
                {
                    oParamArray[3] = oConn.GetINParameter("@DateFrom", I_Date_From, DbType.String);
                    oParamArray[4] = oConn.GetINParameter("@DateTo", I_Date_to, DbType.String);
                    // In this method "Issue Date" filters on Open_Date.
                    if (Searchby.Trim() == "Issue Date")
                    {
                        //for issue date
                        SQL.AppendLine(" And Convert(date, Convert(nvarchar, Open_Date, 106)) Between ");
                        SQL.AppendLine(" Convert(date,Convert(nvarchar,@DateFrom,106)) AND ");
                        SQL.AppendLine(" Convert(date,Convert(nvarchar,@DateTo,106)) ");
                    }
                    else if (Searchby.Trim() == "Maturity Date")
                    {
                        //for maturity date
                        SQL.AppendLine(" And Convert(date, Convert(nvarchar, Maturity_Date, 106)) Between ");
                        SQL.AppendLine(" Convert(date,Convert(nvarchar,@DateFrom,106)) AND ");
                        SQL.AppendLine(" Convert(date,Convert(nvarchar,@DateTo,106)) ");
                    }
                }
                
                if (I_ISIN_Name.Trim()  != "")
                {
                    // Substring match. The wildcards are concatenated in SQL, so the user text
                    // stays a bound parameter; for example, "XS12" matches any ISIN that contains
                    // XS12.
                    SQL.AppendLine(" And ISIN Like   '%' + @ISIN_Name + '%' ");
                    oParamArray[5] = oConn.GetINParameter("@ISIN_Name", I_ISIN_Name, DbType.String);
                    // This table is replaced later, because the method returns the result of the
                    // full query run at the end, which includes every later clause.
                    oResponse = oConn.GetDataTable(SQL.ToString(), oParamArray);
                }
                
                if (I_Product_Name.Trim()  != "")
                {
                    SQL.AppendLine(" And Product_Name Like '%' + @Product_Name + '%' ");
                    oParamArray[6] = oConn.GetINParameter("@Product_Name", I_Product_Name, DbType.String);
                    oResponse = oConn.GetDataTable(SQL.ToString(), oParamArray);
                }

                // I_other selects which column I_Ccy is matched against. A null I_Ccy is bound as
                // an empty string, which gives the pattern '%%' and matches any non-null value.
                if (I_other.ToUpper().Trim() == "ALL")
                {
                    oParamArray[7] = oConn.GetINParameter("@I_Ccy", I_Ccy ?? "", DbType.String);
                    // "ALL" opens a parenthesised OR group that starts with Product_Name. Each
                    // trial query closes the group by adding ")" to the text it sends, without
                    // writing that into SQL, so more OR terms can still be appended.
                    SQL.AppendLine("And ( Product_Name Like '%' + @I_Ccy + '%' ");
                    oResponse = oConn.GetDataTable(SQL.ToString() + ")", oParamArray);
                    // This is a widening cascade. When the Product_Name match finds nothing, the
                    // ISIN and denomination_Ccy terms are both added. The Remarks term is added
                    // only if that query is still empty, and the Issuer_Name and Fixing_frequency
                    // terms are each added only if the previous attempt is still empty. For
                    // example, "USD" with no product-name hits but a currency hit stops after the
                    // denomination term.
                    if (oResponse.Rows.Count == 0)
                    {
                        oResponse.Rows.Clear();
                        oResponse.AcceptChanges();
                        SQL.AppendLine(" OR ISIN Like '%' + @I_Ccy + '%' ");
                        oResponse = oConn.GetDataTable(SQL.ToString() + ")", oParamArray);
                        if (oResponse.Rows.Count == 0)
                        {
                            oResponse.Rows.Clear();
                        }
                        oResponse.AcceptChanges();
                        SQL.AppendLine(" OR denomination_Ccy Like '%' + @I_Ccy + '%' ");
                        oResponse = oConn.GetDataTable(SQL.ToString() + ")", oParamArray);
                        if (oResponse.Rows.Count == 0)
                        {
                            oResponse.Rows.Clear();
                            oResponse.AcceptChanges();
                            SQL.AppendLine(" OR Remarks Like '%' + @I_Ccy + '%' ");
                            oResponse = oConn.GetDataTable(SQL.ToString() + ")", oParamArray);
                            if (oResponse.Rows.Count == 0)
                            {
                                oResponse.Rows.Clear();
                                oResponse.AcceptChanges();
                                SQL.AppendLine(" OR Issuer_Name Like '%' + @I_Ccy + '%' ");
                                oResponse = oConn.GetDataTable(SQL.ToString() + ")", oParamArray);
                            }
                            if (oResponse.Rows.Count == 0)
                            {
                                oResponse.Rows.Clear();
                                oResponse.AcceptChanges();
                                SQL.AppendLine(" OR Fixing_frequency Like '%' + @I_Ccy + '%' ");
                                oResponse = oConn.GetDataTable(SQL.ToString() + ")", oParamArray);
                            }
                        }
                    }
                    // Closes the OR group in the builder itself, so the final query contains the
                    // same widened condition that the last trial used.
                    SQL.AppendLine(")");
                }
                else if (I_other.ToUpper().Trim() == "CURRENCY")
                {
                    oParamArray[7] = oConn.GetINParameter("@I_Ccy", I_Ccy ?? "", DbType.String);
                    SQL.AppendLine(" And denomination_Ccy Like '%' + @I_Ccy + '%' ");
                }
                else if (I_other.ToUpper().Trim() == "ISSUER")
                {
                    //for issuer
                    oParamArray[7] = oConn.GetINParameter("@I_Ccy", I_Ccy ?? "", DbType.String);
                    SQL.AppendLine(" And Issuer_Name Like '%' + @I_Ccy + '%' ");
                    oResponse = oConn.GetDataTable(SQL.ToString(), oParamArray);
                }
                else if (I_other.ToUpper().Trim() == "FREQUENCY")
                {
                    //for frequency
                    oParamArray[7] = oConn.GetINParameter("@I_Ccy", I_Ccy ?? "", DbType.String);
                    SQL.AppendLine(" And Fixing_frequency Like '%' + @I_Ccy + '%' ");
                }

                // Either branch adds the Note_master_ID filter when an id is given. The first
                // branch runs when any of these inputs is non-empty without trimming; the second
                // branch also tests for null.
                if (I_Coupon_to != "" || I_Coupon_From != "" || I_Date_From != "" || I_Date_to != "" || Searchby != "" || I_ISIN_Name != "" || I_Product_Name != "")
                {
                    if (strCommandId.Trim() != "")
                    {
                        SQL.AppendLine(" And Note_master_ID = @strCommandId ");
                        oParamArray[2] = oConn.GetINParameter("@strCommandId", strCommandId, DbType.String);
                    }
                }
                else
                {
                    if (strCommandId != "" && strCommandId != null)
                    {
                        SQL.AppendLine(" And Note_master_ID = @strCommandId ");
                        oParamArray[2] = oConn.GetINParameter("@strCommandId", strCommandId, DbType.String);
                    }
                }

                // Sorts by the highest Note_Master_Id first, which decides which ten rows Top 10
                // keeps.
                SQL.AppendLine("  ORDER BY Note_Master_Id  desc  ");

                // This is the result the method returns: the complete text, with every slot of the
                // parameter array.
                oResponse = oConn.GetDataTable(SQL.ToString(), oParamArray);
               
                return oResponse;

            }
            catch (Exception ex)
            {
                // Logs the message, then passes the original exception inside
                // PelroRioServiceException to the caller.
                oLogger.LogErrorMessage("Error in function 'DB_Get_Bond_Browser_Data_JSON' " + ex.Message);
                throw new PelroRioServiceException(ex); 
            }
            finally
            {
                // Cleared so the next call starts from a fresh accessor and builder.
                oConn = null;
                SQL = null;
            }
        }



        /// <summary>
        /// This Function is used to retrieve a page of bonds from the bond browser matching the search filters
        /// </summary>
        /// <returns>Data Table</returns>
        public DataTable DB_Get_Bond_Browser_Data(string Searchby, string I_Coupon_to, string I_Coupon_From, string I_Date_From, string I_Date_to, string I_Ccy, string I_other, string I_ISIN_Name, string I_Product_Name, string product_type, string strCommandId, int EntityID  ,int PageNo,int RowsPerPage,string sortingStr,string I_BidPrice_From,string I_BidPrice_to,string I_AskPrice_From,string I_AskPrice_to,string I_BidYield_From,string I_BidYield_to,string I_AskYield_From,string I_AskYield_to,string I_Tenor_From,string I_Tenor_to,string I_LTV1_From,string I_LTV1_to, string I_PublishtoSales, string I_prrfilter , string I_Coupontype , string I_CouponFrequency, string I_Ytmfrom , string I_Ytmto)
        {
            SQL = new StringBuilder();
            DataTable oResponse = new DataTable("DUMMY");

            // Fixed slots: 0–1 coupon range, 2 note id, 3 entity id, 4 page number, 5 rows per
            // page, 6–7 dates, 8 ISIN, 9 coupon frequency, 10 product name, 11–24 the price,
            // yield, tenor, LTV and YTM ranges, 25 publish-to-sales, 26 coupon type, 27 rating, 28
            // free text.
            IDbDataParameter[] oParamArray = new IDbDataParameter[29];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The select list calls ConvertDateToEntitySpecificDate with @EntityID, so slot 3
                // must be filled before any query in this method runs, including the intermediate
                // ones. The later lines bind the same value again.
                oParamArray[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                //Query to Fetch data from table VW_Bond_Browser
                SQL.AppendLine("select Bond_Contingent_Condition,case when Template_Name='Corporate Bond' then 10 when Template_Name='Callable Bond' then 5 when Template_Name='Government Bond' then 4 else 2 end  as No_Of_Orders, currency,Strategy_Code,Secret_Key1,Note_Product_Rating,CUSIP,Recommandation_Direction,Discrete_YN,Note_Issuer_Date_Offset,Misc3,Misc4,VariablePriceYN,Misc5,Remarks,Note_master_ID,ISIN,Product_Name, Issuer_Name, Denomination_CCY,Fixing_frequency,Bid_Yield,Ask_Yield,Bid_Price,Ask_Price,CONVERT(DECIMAL(10,4),Coupon_Rate) as Coupon_Rate, ");
                SQL.AppendLine(" Nominal_Amount ,Last_Active_YN_Flag ,Guarantor,Issuer_ID,NM_Custodian,NM_Country,Holiday_CCY , ");
                // isnull with convert(datetime,'') turns a missing date into 1900-01-01, which is
                // SQL Server's value for an empty string, so these output columns are never null.
                SQL.AppendLine(" isnull(Last_Coupon_Date,convert(datetime,'')) as Last_Coupon_Date , isnull(Next_Coupon_Date,convert(datetime,'')) as Next_Coupon_Date, isnull(Maturity_Date,convert(datetime,'')) as  Maturity_Date ,Restructured_YN,Limit_Amt,isnull(trade_date,convert(datetime,'')) as trade_date,isnull(value_date,convert(datetime,'')) as  value_date,Active_YN_Flag,PreHedged_YN,isnull(Record_date,convert(datetime,'')) as Record_date,Tenor,Curve_Code, Credit_Spread,Misc1,");
                // Uses Append rather than AppendLine. The next line begins with a space and a
                // comma, so the column list still joins correctly. Last_Updated_At is returned
                // converted for the given entity.
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName + ".dbo.ConvertDateToEntitySpecificDate( isnull(Last_Updated_At,convert(datetime,'')) ,@EntityID,'N') AS Last_Updated_At,Last_Updated_By,Misc6,NM_FACE_VALUE ");
                SQL.AppendLine(" ,Asset,Bond_Fitch_Rating,Bond_Primary_Rating,Bond_Local_Rating,Bond_Trader_Inventory,NMP_Price_Provider,PromotionYN, isnull(Open_Date,convert(datetime,'')) as Open_Date, isnull(Close_Date,convert(datetime,'')) as Close_Date  ");
                SQL.AppendLine(" , isnull(Valuation_Date,convert(datetime,'')) as Valuation_Date,YearBasis,WITHHOLDING_TAX_YN,Last_Offer_Price,last_bid_Price,CutOff_Time,SoftLimit,Denomination,type,Template_ID,Template_Sr_No  ");
                
                SQL.AppendLine(" ,Minimum_Investment_Amount,Maximum_Issue_Size,Minimum_Issue_Size,Minimum_Subsequent_Amount, Coupon_PaymentType, Index_Name, Curve_Name, Spread_bps, Template_Name, Number_Of_Units,Bond_Cust_Buy_Limit,Bond_Cust_Sell_Limit,HK_On_Shelf_YN,Subordinated_YN,Note_Product_Rating,isnull(Created_At,convert(datetime,'')) as Created_At ,BBID,Exotic_Misc3");
                SQL.AppendLine(" ,Trader_Inventory, Sales_Inventory , Remaining_Trader_Inventory , Remaining_Sales_Inventory,Sales_Inventory_Sell,Trader_Inventory_Sell ");
                SQL.AppendLine(" ,NM_Bond_Type,C_YN_Order_Input,Coupon_PaymentType,Exotic_Misc4,IPT,Restricted_Nations ,Accrued_Int ,Prematured_YN,C_YN_Auto_Rules,Exotic_Misc7,IR_Callable_YN,Product_Bundle_Code,Exotic_Misc1,Exotic_Misc2,Misc2  ");
                SQL.AppendLine(" , Accrued_Int_IND, Dirty_price");


                // Reads from the VW_Bond_Browser view rather than the proposal table used by the
                // method above.
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..VW_Bond_Browser " + DB_Com_Methods.WNLC() + "   ");
                SQL.AppendLine(" where ");
                SQL.AppendLine("(Issuer_Name <> '' and Issuer_Name is not null)");
                SQL.AppendLine("AND");
                // Keeps rows whose maturity is the 1900-01-01 empty-date value, or today or later.
                // '01-01-1900' reads the same whether the day or the month comes first.
                SQL.AppendLine("( CONVERT(date,Maturity_Date) = '01-01-1900' or  CONVERT(date,Maturity_Date)>=CONVERT(date,GETDATE())");
                SQL.AppendLine(")");
                if (I_Coupon_From.Trim() != "" && I_Coupon_to.Trim() != "")
                {
                    //for coupon rate
                    SQL.AppendLine(" And ( Coupon_Rate >= @CouponFrom  and Coupon_Rate <= @CouponTo)");
                    oParamArray[0] = oConn.GetINParameter("@CouponFrom", I_Coupon_From.Trim(), DbType.Decimal);
                    oParamArray[1] = oConn.GetINParameter("@CouponTo", I_Coupon_to.Trim(), DbType.Decimal);
                }


                // Same rules as the date filter above, except that in this method "Issue Date"
                // compares Value_Date instead of Open_Date.
                if (I_Date_From.Trim() != "" && I_Date_to.Trim() != "" && Searchby.Trim() != "")
                {
                    oParamArray[6] = oConn.GetINParameter("@DateFrom", I_Date_From, DbType.String);
                    oParamArray[7] = oConn.GetINParameter("@DateTo", I_Date_to, DbType.String);
                    if (Searchby.Trim() == "Issue Date")
                    {
                        //for issue date
                        SQL.AppendLine(" And Convert(date, Convert(nvarchar, Value_Date, 106)) Between ");
                        SQL.AppendLine(" Convert(date,Convert(nvarchar,@DateFrom,106)) AND ");
                        SQL.AppendLine(" Convert(date,Convert(nvarchar,@DateTo,106)) ");
                    }
                    else if (Searchby.Trim() == "Maturity Date")
                    {
                        //for maturity date
                        SQL.AppendLine(" And Convert(date, Convert(nvarchar, Maturity_Date, 106)) Between ");
                        SQL.AppendLine(" Convert(date,Convert(nvarchar,@DateFrom,106)) AND ");
                        SQL.AppendLine(" Convert(date,Convert(nvarchar,@DateTo,106)) ");
                    }
                }




                if (I_ISIN_Name.Trim() != "")
                {
                    SQL.AppendLine(" And ISIN Like   '%' + @ISIN_Name + '%' ");
                    oParamArray[8] = oConn.GetINParameter("@ISIN_Name", I_ISIN_Name, DbType.String);
                    oParamArray[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                    // Intermediate result that is replaced later; the returned table comes from
                    // the paged query at the end.
                    oResponse = oConn.GetDataTable(SQL.ToString(), oParamArray);
                }

                // Exact equality rather than LIKE. The null test comes first because Trim on a
                // null string would throw.
                if (I_CouponFrequency != null && I_CouponFrequency.Trim() != "")
                {
                    SQL.AppendLine(" And Fixing_Frequency = @CouponFrequency ");
                    oParamArray[9] = oConn.GetINParameter("@CouponFrequency", I_CouponFrequency, DbType.String);
                    oParamArray[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                    oResponse = oConn.GetDataTable(SQL.ToString(), oParamArray);
                } 

                if (I_Product_Name.Trim() != "")
                {
                    SQL.AppendLine(" And Product_Name Like '%' + @Product_Name + '%' ");
                    oParamArray[10] = oConn.GetINParameter("@Product_Name", I_Product_Name, DbType.String);
                    oParamArray[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                    oResponse = oConn.GetDataTable(SQL.ToString(), oParamArray);
                }

                // Each range pair below is applied only when both bounds are non-empty, and both
                // ends are inclusive. For example, a bid range of 95 to 100 keeps prices of 95.00
                // and 100.00.
                if (I_BidPrice_From.Trim() != "" && I_BidPrice_to.Trim() != "")
                {
                    //for Bid Price
                    SQL.AppendLine(" And ( Bid_Price >= @BidPriceFrom  and Bid_Price <= @BidPriceTo)");
                    oParamArray[11] = oConn.GetINParameter("@BidPriceFrom", I_BidPrice_From.Trim(), DbType.Decimal);
                    oParamArray[12] = oConn.GetINParameter("@BidPriceTo", I_BidPrice_to.Trim(), DbType.Decimal);
                }
                if (I_AskPrice_From.Trim() != "" && I_AskPrice_to.Trim() != "")
                {
                    //for Ask_Price
                    SQL.AppendLine(" And ( Ask_Price >= @AskPriceFrom  and Ask_Price <= @AskPriceTo)");
                    oParamArray[13] = oConn.GetINParameter("@AskPriceFrom", I_AskPrice_From.Trim(), DbType.Decimal);
                    oParamArray[14] = oConn.GetINParameter("@AskPriceTo", I_AskPrice_to.Trim(), DbType.Decimal);
                }
                if (I_BidYield_From.Trim() != "" && I_BidYield_to.Trim() != "")
                {
                    //for Bid Yield
                    SQL.AppendLine(" And ( Bid_Yield >= @BidYieldFrom  and Bid_Yield <= @BidYieldTo)");
                    oParamArray[15] = oConn.GetINParameter("@BidYieldFrom", I_BidYield_From.Trim(), DbType.Decimal);
                    oParamArray[16] = oConn.GetINParameter("@BidYieldTo", I_BidYield_to.Trim(), DbType.Decimal);
                }
                if (I_AskYield_From.Trim() != "" && I_AskYield_to.Trim() != "")
                {
                    //for Ask Yield
                    SQL.AppendLine(" And ( Ask_Yield >= @AskYieldFrom  and Ask_Yield <= @AskYieldTo)");
                    oParamArray[17] = oConn.GetINParameter("@AskYieldFrom", I_AskYield_From.Trim(), DbType.Decimal);
                    oParamArray[18] = oConn.GetINParameter("@AskYieldTo", I_AskYield_to.Trim(), DbType.Decimal);
                }
                if (I_Tenor_From.Trim() != "" && I_Tenor_to.Trim() != "")
                {
                    //for Tenor
                    SQL.AppendLine(" AND ( case when getdate()> Value_Date then DateDiff(DAY,GETDATE(),Maturity_Date)/365.0 else DateDiff(DAY,Value_Date,Maturity_Date)/365.0 end BETWEEN @TenorFrom AND @TenorTo)");
                    oParamArray[19] = oConn.GetINParameter("@TenorFrom", I_Tenor_From.Trim(), DbType.Decimal);
                    oParamArray[20] = oConn.GetINParameter("@TenorTo", I_Tenor_to.Trim(), DbType.Decimal);
                }
                if (I_LTV1_From.Trim() != "" && I_LTV1_to.Trim() != "")
                {
                    //for NM_BOND_LTV
                    SQL.AppendLine(" And ( NM_Bonds_LTV >= @LTVFrom  and NM_Bonds_LTV <= @LTVTo)");
                    oParamArray[21] = oConn.GetINParameter("@LTVFrom", I_LTV1_From.Trim(), DbType.Decimal);
                    oParamArray[22] = oConn.GetINParameter("@LTVTo", I_LTV1_to.Trim(), DbType.Decimal);
                }
                if (I_Ytmfrom.Trim() != "" && I_Ytmto.Trim() != "")
                {
                    //for YTM
                    SQL.AppendLine(" And ( Ask_Yield >= @YtmFrom  and Ask_Yield <= @YtmTo)");
                    oParamArray[23] = oConn.GetINParameter("@YtmFrom", I_Ytmfrom.Trim(), DbType.Decimal);
                    oParamArray[24] = oConn.GetINParameter("@YtmTo", I_Ytmto.Trim(), DbType.Decimal);
                }
                // Tests for non-empty on the untrimmed value, then binds the trimmed value for an
                // exact match. The coupon type and rating filters below follow the same rule.
                if (I_PublishtoSales != "")
                {
                    //Publish to Sales 
                    SQL.AppendLine(" And ( C_YN_Order_Input = @PublishtoSales)");
                    oParamArray[25] = oConn.GetINParameter("@PublishtoSales", I_PublishtoSales.Trim(), DbType.String);
                }
                if (I_Coupontype != "")
                {
                    //Coupon type
                    SQL.AppendLine(" And ( Coupon_PaymentType = @Coupontype)");
                    oParamArray[26] = oConn.GetINParameter("@Coupontype", I_Coupontype.Trim(), DbType.String);
                }
                if (I_prrfilter != "")
                {
                    //Note_Product_Rating
                    SQL.AppendLine(" And ( Note_Product_Rating = @prrfilter)");
                    oParamArray[27] = oConn.GetINParameter("@prrfilter", I_prrfilter.Trim(), DbType.String);
                }

                //Bond maintenance maker checker
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableBondMaintenance_MakerChecker", long.Parse(EntityID.ToString()), "").Contains("Y"))
                {
                   SQL.AppendLine(" And ( isnull(ApproveYN,'Y') = 'Y')");
                }

                //Different combination of filters
                if (I_other.ToUpper().Trim() == "ALL")
                {
                    oParamArray[28] = oConn.GetINParameter("@I_Ccy", I_Ccy ?? "", DbType.String);
                    SQL.AppendLine("And  ( Product_Name Like '%' + @I_Ccy + '%' ");
                    oParamArray[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                    oResponse = oConn.GetDataTable(SQL.ToString() + ")", oParamArray);
                    if (oResponse.Rows.Count == 0)
                    {
                        oResponse.Rows.Clear();
                        oResponse.AcceptChanges();

                        SQL.AppendLine(" OR ISIN Like '%' + @I_Ccy + '%' ");
                        oParamArray[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                        oResponse = oConn.GetDataTable(SQL.ToString() + ")", oParamArray);
                        if (oResponse.Rows.Count == 0)
                        {
                            oResponse.Rows.Clear();
                        }
                        oResponse.AcceptChanges();

                        SQL.AppendLine(" OR denomination_Ccy Like '%' + @I_Ccy + '%' ");
                        oParamArray[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                        oResponse = oConn.GetDataTable(SQL.ToString() + ")", oParamArray);
                        if (oResponse.Rows.Count == 0)
                        {
                            oResponse.Rows.Clear();
                            oResponse.AcceptChanges();

                            SQL.AppendLine(" OR Remarks Like '%' + @I_Ccy + '%' ");
                            oParamArray[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                            oResponse = oConn.GetDataTable(SQL.ToString() + ")", oParamArray);

                            if (oResponse.Rows.Count == 0)
                            {
                                oResponse.Rows.Clear();
                                oResponse.AcceptChanges();

                                SQL.AppendLine(" OR Issuer_Name Like '%' + @I_Ccy + '%' ");
                                oParamArray[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                                oResponse = oConn.GetDataTable(SQL.ToString() + ")", oParamArray);
                            }
                            if (oResponse.Rows.Count == 0)
                            {
                                oResponse.Rows.Clear();
                                oResponse.AcceptChanges();

                                SQL.AppendLine(" OR Fixing_frequency Like '%' + @I_Ccy + '%' ");
                                oParamArray[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                                oResponse = oConn.GetDataTable(SQL.ToString() + ")", oParamArray);
                            }
                        }
                    }
                    // Closes the OR group in the builder so the paged query at the end carries the
                    // widened condition.
                    SQL.AppendLine(")");
                }
                else if (I_other.ToUpper().Trim() == "CURRENCY")
                {
                    oParamArray[28] = oConn.GetINParameter("@I_Ccy", I_Ccy ?? "", DbType.String);
                    SQL.AppendLine(" And denomination_Ccy Like '%' + @I_Ccy + '%' ");
                }
                else if (I_other.ToUpper().Trim() == "ISSUER")
                {
                    //for issuer
                    oParamArray[28] = oConn.GetINParameter("@I_Ccy", I_Ccy ?? "", DbType.String);
                    SQL.AppendLine(" And Issuer_Name Like '%' + @I_Ccy + '%' ");
                    oParamArray[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                    oResponse = oConn.GetDataTable(SQL.ToString(), oParamArray);
                }
                else if (I_other.ToUpper().Trim() == "FREQUENCY")
                {
                    //for frequency
                    oParamArray[28] = oConn.GetINParameter("@I_Ccy", I_Ccy ?? "", DbType.String);
                    SQL.AppendLine(" And Fixing_frequency Like '%' + @I_Ccy + '%' ");
                }
                
                // Either branch adds the Note_master_ID filter when an id is given; the second
                // branch also tests for null.
                if (I_Coupon_to != "" || I_Coupon_From != "" || I_Date_From != "" || I_Date_to != "" || Searchby != "" || I_ISIN_Name != "" || I_Product_Name != "")
                {
                    if (strCommandId.Trim() != "")
                    {
                        SQL.AppendLine(" And Note_master_ID = @strCommandId ");
                        oParamArray[2] = oConn.GetINParameter("@strCommandId", strCommandId, DbType.String);
                    }
                }
                else
                {
                    if (strCommandId != "" && strCommandId != null)
                    {
                        SQL.AppendLine(" And Note_master_ID = @strCommandId ");
                        oParamArray[2] = oConn.GetINParameter("@strCommandId", strCommandId, DbType.String);
                    }
                }
                // Sort order: with no sort given, the highest Note_Master_Id comes first.
                // Created_At sorts descending, Maturity_Date and Value_Date sort ascending by
                // their date part, and any other name sorts ascending on that column.
                if (sortingStr == "" || sortingStr == null)
                {
                    SQL.AppendLine("  ORDER BY Note_Master_Id  desc  ");
                }
                else if (sortingStr == "Created_At")
                {

                    // Doubling ']' keeps the name a single bracketed identifier; for example,
                    // "a]b" becomes [a]]b].
                    SQL.AppendLine("  ORDER BY [" + sortingStr.Replace("]", "]]") + "]  desc  ");
                }
                else if (sortingStr == "Maturity_Date" || sortingStr == "Value_Date")
                {
                    // Reached only for the two fixed names, so only those names are inserted into
                    // the text unquoted.
                    SQL.AppendLine("  ORDER BY Convert(date," + sortingStr + ")  asc  ");
                }
                else
                {

                    SQL.AppendLine("  ORDER BY [" + sortingStr.Replace("]", "]]") + "]  asc  ");
                }
                // OFFSET needs the ORDER BY above. PageNo counts from 1, so PageNo 3 with
                // RowsPerPage 20 skips 40 rows and returns rows 41–60, while PageNo 1 gives an
                // offset of 0.
                SQL.AppendLine(" OFFSET(( @PageNo - 1) *  @RowsPerPage) ROWS FETCH NEXT @RowsPerPage ROWS ONLY ");
                
                oParamArray[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                // Page values are bound as Int32 parameters, so the paging arithmetic is done by
                // the database.
                oParamArray[4] = oConn.GetINParameter("@PageNo", PageNo.ToString(), DbType.Int32);
                oParamArray[5] = oConn.GetINParameter("@RowsPerPage", RowsPerPage.ToString(), DbType.Int32);
                // This is the table the method returns: one page of rows that match every clause
                // added above.
                oResponse = oConn.GetDataTable(SQL.ToString(), oParamArray);

                return oResponse;
                

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Bond_Browser_Data' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// This Function is used to retrieve bond maintenance data pending approval for a note
        /// </summary>
        /// <param name="strCommandId">Note master id</param>
        /// <param name="EntityID">Entity id</param>
        /// <param name="login">Login of the user</param>
        /// <returns>Data Table</returns>
        public DataTable DB_Get_Bonds_Checkerdata(string strCommandId, int  EntityID,string login)
        {
            SQL = new StringBuilder();
            DataTable oResponse = new DataTable("DUMMY");
            IDbDataParameter[] oParamArray = new IDbDataParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Only the note master id is sent to the procedure, and its result is returned as
                // is; EntityID and login are not used in this method.
                oParamArray[0] = oConn.GetINParameter("@NoteMasterID", strCommandId, DbType.String);
                oResponse = oConn.GetDataTableFromStProc("USP_GetBondMaintanenceDataForApprove", oParamArray);
                return oResponse;
                

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Bond_Browser_Data' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// This Function is used to count bond maintenance records awaiting approval
        /// </summary>
        /// <returns>Data Table</returns>
        public DataTable DB_Get_Bonds_Checkerdata_Count()
        {
            SQL = new StringBuilder();
            DataTable oResponse = new DataTable("DUMMY");
            
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Returns a single row with a TotalCount column. Rows whose ApprovedYN is null are
                // not counted, because = 'N' is not true for null.
                SQL.AppendLine("select COUNT(*) As TotalCount from " + PELRORIO_DBN.Instance().CommonDBName + "..BondMaintenanceMakerChecker " + DB_Com_Methods.WNLC() + " ");
                SQL.AppendLine(" where ApprovedYN = 'N'");
                // Runs without parameters, since the query takes no input.
                oResponse = oConn.GetDataTable(SQL.ToString());
                return oResponse;


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Bonds_Checkerdata_Count' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }

}
