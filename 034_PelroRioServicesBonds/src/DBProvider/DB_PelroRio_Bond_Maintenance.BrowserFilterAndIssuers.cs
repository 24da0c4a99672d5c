/*
 * Runs read-only SQL queries against the common database: browser rows from VW_Bond_Browser, plus
 * lookup lists of schemes, templates, issuers, countries, guarantors and their ratings. Every
 * public method follows one pattern. It puts a fresh StringBuilder in the shared SQL field and a
 * new accessor in the shared oConn field, builds the statement, runs it through oConn.GetDataTable
 * with string IN parameters, and returns the DataTable. Errors are logged through oLogger and
 * rethrown wrapped in PelroRioServiceException, and each finally block clears SQL and oConn. Only
 * the filter method builds its WHERE clause piece by piece, storing values in a dictionary that
 * Get_Filter_Parameters turns into parameters, and it may run the partial query several times
 * before the final ordered execution whose table it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.Bonds.DBProvider
{
   internal partial class DB_PelroRio_Bond_Maintenance
   {
        /// <summary>
        /// Returns one row per matching VW_Bond_Browser row, holding only Last_Updated_At converted
        /// by ConvertDateToEntitySpecificDate for EntityID, ordered by Note_Master_Id descending. A
        /// filter applies only when its inputs are filled; empty strings switch it off. A null
        /// input that reaches a Trim or ToUpper call throws inside the try, so it surfaces as
        /// PelroRioServiceException.
        /// </summary>
        public DataTable DB_Get_Bond_Browser_Data_Filter_Total_Count(string Searchby, string I_Coupon_to, string I_Coupon_From, string I_Date_From, string I_Date_to, string I_Ccy, string I_other, string I_ISIN_Name, string I_Product_Name, string product_type, string strCommandId, int EntityID, string I_BidPrice_From, string I_BidPrice_to, string I_AskPrice_From, string I_AskPrice_to, string I_BidYield_From, string I_BidYield_to, string I_AskYield_From, string I_AskYield_to, string I_Tenor_From, string I_Tenor_to, string I_LTV1_From, string I_LTV1_to, string I_PublishtoSales, string I_prrfilter, string I_Coupontype,string I_CouponFrequency,string I_Ytmfrom,string I_Ytmto)
        {
            SQL = new System.Text.StringBuilder();        
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[4];
            // Holds every parameter value keyed by its SQL name. Each filter adds to it, and
            // Get_Filter_Parameters rebuilds the whole array from it before each execution, so the
            // parameters always match the text built so far.
            Dictionary<string, string> oValues = new Dictionary<string, string>();
            
            try
            {   
                // The accessor must be assigned before Get_Filter_Parameters is first called,
                // because that helper creates its parameters through oConn.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // EntityID is sent as a string like every other value and is used only inside the
                // date conversion in the select list.
                oValues["@EntityID"] = EntityID.ToString();
           
                SQL.AppendLine("select "+PELRORIO_DBN.Instance().CommonDBName+".dbo.ConvertDateToEntitySpecificDate(Last_Updated_At,@EntityID,'N') AS Last_Updated_At");
                SQL.AppendLine(" from "+PELRORIO_DBN.Instance().CommonDBName+"..VW_Bond_Browser " + DB_Com_Methods.WNLC() + "   ");
                SQL.AppendLine(" where ");
                // These base rules match DB_Get_Bond_Browser_Data_Count. An issuer name must be
                // present, and the maturity must be 1 January 1900 or no earlier than today,
                // compared as dates so the time of day is ignored. Every later clause is joined
                // with AND, so it can only narrow this set.
                SQL.AppendLine("(Issuer_Name <> '' and Issuer_Name is not null)");
                SQL.AppendLine("AND");        
                SQL.AppendLine("( CONVERT(date,Maturity_Date) = '01-01-1900' or  CONVERT(date,Maturity_Date)>=CONVERT(date,GETDATE()) ");
                SQL.AppendLine(")");

                // Range filters apply only when both bounds are given; a single bound is ignored.
                // Bounds are inclusive and are sent as text, then converted to float on the
                // server. Non-numeric input makes the query fail, and the caller sees a
                // PelroRioServiceException.
                if (I_Coupon_From.Trim() != "" && I_Coupon_to.Trim() != "")
                {
                   SQL.AppendLine(" And ( Coupon_Rate >=CONVERT(float,@Coupon_From)  and Coupon_Rate <=CONVERT(float,@Coupon_to))");
                   oValues["@Coupon_From"] = I_Coupon_From.Trim();
                   oValues["@Coupon_to"] = I_Coupon_to.Trim();
                }

                // The date filter needs both dates and a Searchby value. After trimming, Searchby
                // must be exactly 'Issue Date' (filters Value_Date) or 'Maturity Date' (filters
                // Maturity_Date); any other value adds no clause and no parameters. The dates are
                // passed untrimmed.
                if (I_Date_From.Trim() != "" && I_Date_to.Trim() != "" && Searchby.Trim() != "")
                {
                        if (Searchby.Trim() == "Issue Date")
                         {
                              // The column side is formatted as dd Mon yyyy and read back as a
                              // date, which drops any time part. The parameters are strings, so
                              // the inner conversion leaves them as text and the server parses
                              // them to dates; text it cannot parse fails the query. BETWEEN keeps
                              // both end days, so 01 Jan 2030 to 31 Jan 2030 keeps a Value_Date of
                              // 31 Jan 2030 at any hour.
                              SQL.AppendLine(" And Convert(date, Convert(nvarchar, Value_Date, 106)) Between ");
                              SQL.AppendLine(" Convert(date,Convert(nvarchar,@Date_From,106)) AND ");
                              SQL.AppendLine(" Convert(date,Convert(nvarchar,@Date_to,106)) ");           
                              oValues["@Date_From"] = I_Date_From;
                              oValues["@Date_to"] = I_Date_to;
                        }

                         else if (Searchby.Trim() == "Maturity Date")
                         {
                              SQL.AppendLine(" And Convert(date, Convert(nvarchar, Maturity_Date, 106)) Between ");
                              SQL.AppendLine(" Convert(date,Convert(nvarchar,@Date_From,106)) AND ");
                              SQL.AppendLine(" Convert(date,Convert(nvarchar,@Date_to,106)) ");
                              oValues["@Date_From"] = I_Date_From;
                              oValues["@Date_to"] = I_Date_to;
                         }
                
                }
             
                // Matches the ISIN text anywhere in the column. The partial query is executed
                // right away; the final execution replaces that table, but a failing statement
                // here already ends the call.
                if (I_ISIN_Name.Trim() != "")
                {
                       SQL.AppendLine(" And ISIN Like   '%' + @ISIN_Name + '%' ");      
                       oValues["@ISIN_Name"] = I_ISIN_Name;
                       oPara = Get_Filter_Parameters(oValues);
                       oDT =oConn.GetDataTable(SQL.ToString(), oPara);
                }


                 // Exact match on Fixing_Frequency, unlike the LIKE used on the same column by the
                 // FREQUENCY branch below. Like the ISIN branch, it executes the partial query
                 // immediately.
                 if (I_CouponFrequency.Trim() != "")
                {
                    SQL.AppendLine(" And Fixing_Frequency = @CouponFrequency ");
                    oValues["@CouponFrequency"] = I_CouponFrequency;
                    oPara = Get_Filter_Parameters(oValues);
                    oDT = oConn.GetDataTable(SQL.ToString(), oPara);
                }




                // Product name substring match; it also runs the partial query immediately, and
                // its table is replaced later.
                if (I_Product_Name.Trim() != "")
                {
                        SQL.AppendLine(" And Product_Name Like '%' + @Product_Name + '%' ");
                        oValues["@Product_Name"] = I_Product_Name;
                        oPara = Get_Filter_Parameters(oValues);
                        oDT =oConn.GetDataTable(SQL.ToString(), oPara);
                }

                if (I_BidPrice_From.Trim() != "" && I_BidPrice_to.Trim() != "")
                {
                    SQL.AppendLine(" And ( Bid_Price >=CONVERT(float,@BidPrice_From)  and Bid_Price <=CONVERT(float,@BidPrice_to))");
                    oValues["@BidPrice_From"] = I_BidPrice_From.Trim();
                    oValues["@BidPrice_to"] = I_BidPrice_to.Trim();
                }

                if (I_AskPrice_From.Trim() != "" && I_AskPrice_to.Trim() != "")
                {
                    SQL.AppendLine(" And ( Ask_Price >=CONVERT(float,@AskPrice_From)  and Ask_Price <=CONVERT(float,@AskPrice_to))");
                    oValues["@AskPrice_From"] = I_AskPrice_From.Trim();
                    oValues["@AskPrice_to"] = I_AskPrice_to.Trim();
                }

                if (I_BidYield_From.Trim() != "" && I_BidYield_to.Trim() !="")
                {
                    SQL.AppendLine(" And ( Bid_Yield >=CONVERT(float,@BidYield_From)  and Bid_Yield <=CONVERT(float,@BidYield_to))");
                    oValues["@BidYield_From"] = I_BidYield_From.Trim();
                    oValues["@BidYield_to"] = I_BidYield_to.Trim();
                }

                if (I_AskYield_From.Trim() != "" && I_AskYield_to.Trim() !="")
                {
                    SQL.AppendLine(" And ( Ask_Yield >=CONVERT(float,@AskYield_From)  and Ask_Yield <=CONVERT(float,@AskYield_to))");
                    oValues["@AskYield_From"] = I_AskYield_From.Trim();
                    oValues["@AskYield_to"] = I_AskYield_to.Trim();
                }

                // Tenor is measured in years of 365 days: from today to maturity once the value
                // date has passed, otherwise from value date to maturity. Example: with the value
                // date passed and maturity 730 days away, 730/365.0 = 2.0, which a range of 1 to 3
                // keeps and 2.5 to 3 drops.
                if (I_Tenor_From.Trim() != "" && I_Tenor_to.Trim() !="")
                {
                    SQL.AppendLine(" AND ( case when getdate()> Value_Date then DateDiff(DAY,GETDATE(),Maturity_Date)/365.0 else DateDiff(DAY,Value_Date,Maturity_Date)/365.0 end BETWEEN CONVERT(float,@Tenor_From) AND CONVERT(float,@Tenor_to))");
                    oValues["@Tenor_From"] = I_Tenor_From.Trim();
                    oValues["@Tenor_to"] = I_Tenor_to.Trim();
                 }

                if (I_LTV1_From.Trim() != "" && I_LTV1_to.Trim() != "")
                {
                    SQL.AppendLine(" And ( NM_Bonds_LTV >=CONVERT(float,@LTV1_From)  and NM_Bonds_LTV <=CONVERT(float,@LTV1_to))");
                    oValues["@LTV1_From"] = I_LTV1_From.Trim();
                    oValues["@LTV1_to"] = I_LTV1_to.Trim();
                }

                // These three filters test the raw value against "", not the trimmed one. A value
                // of only spaces still adds the clause and is then sent as an empty string, while
                // a null passes the test and fails at Trim. Each is an exact match.
                if (I_PublishtoSales != "")
                {
                    SQL.AppendLine(" And ( C_YN_Order_Input =@PublishtoSales)");
                    oValues["@PublishtoSales"] = I_PublishtoSales.Trim();
                }

                if (I_Coupontype != "")
                {
                    SQL.AppendLine(" And ( Coupon_PaymentType =@Coupontype)");
                    oValues["@Coupontype"] = I_Coupontype.Trim();
                }
               

                if (I_prrfilter != "")
                {
                    SQL.AppendLine(" And ( Note_Product_Rating =@prrfilter)");
                    oValues["@prrfilter"] = I_prrfilter.Trim();
                }

                // I_other chooses which columns the free-text term in I_Ccy is matched against:
                // ALL, CURRENCY, ISSUER or FREQUENCY, compared case-insensitively. Every mode uses
                // the @Ccy parameter name for the term. Any other value adds no text filter and
                // leaves I_Ccy unused.
                if (I_other.ToUpper().Trim() == "ALL")
                {
                    // ALL opens a parenthesised group that later steps widen with OR. Each probe
                    // adds a closing parenthesis only to the string it sends, so the builder stays
                    // open for more OR terms.
                    SQL.AppendLine("And  ( Product_Name Like '%' + @Ccy + '%' ");
                    oValues["@Ccy"] = I_Ccy;
                    oPara = Get_Filter_Parameters(oValues);
                    oDT =oConn.GetDataTable(SQL.ToString() + ")", oPara);
                    // If Product_Name alone finds no rows, ISIN is added, then denomination_Ccy
                    // whatever the ISIN probe returned. After that, Remarks, Issuer_Name and
                    // Fixing_frequency are each added only while the probe is still empty.
                    // Example: a term found only in an issuer name ends with Product_Name OR ISIN
                    // OR denomination_Ccy OR Remarks OR Issuer_Name. The probes include filters
                    // appended so far, but not the Note_master_ID filter or the ORDER BY added
                    // later.
                    if (oDT.Rows.Count == 0)
                    {
                        oDT.Rows.Clear();
                        oDT.AcceptChanges();
                       SQL.AppendLine(" OR ISIN Like '%' + @Ccy + '%' ");
                       oPara = Get_Filter_Parameters(oValues);
                       oDT =oConn.GetDataTable(SQL.ToString() + ")", oPara);
                        if (oDT.Rows.Count == 0)
                        {
                            oDT.Rows.Clear();
                        }
                        oDT.AcceptChanges();


                       SQL.AppendLine(" OR denomination_Ccy Like '%' + @Ccy + '%' ");
                       oPara = Get_Filter_Parameters(oValues);
                        oDT = oConn.GetDataTable(SQL.ToString() + ")", oPara);
                       if (oDT.Rows.Count == 0)
                       {
                            oDT.Rows.Clear();
                            oDT.AcceptChanges();

                           SQL.AppendLine(" OR Remarks Like '%' + @Ccy + '%' ");
                           oPara = Get_Filter_Parameters(oValues);
                            oDT = oConn.GetDataTable(SQL.ToString() + ")", oPara);
                            if (oDT.Rows.Count == 0)
                            {
                                oDT.Rows.Clear();
                                oDT.AcceptChanges();

                                SQL.AppendLine(" OR Issuer_Name Like '%' + @Ccy + '%' ");
                                oPara = Get_Filter_Parameters(oValues);
                                oDT = oConn.GetDataTable(SQL.ToString() + ")", oPara);
                            }
                            if (oDT.Rows.Count == 0)
                            {
                                oDT.Rows.Clear();
                                oDT.AcceptChanges();


                               SQL.AppendLine(" OR Fixing_frequency Like '%' + @Ccy + '%' ");
                               oPara = Get_Filter_Parameters(oValues);
                               oDT =oConn.GetDataTable(SQL.ToString() + ")", oPara);
                            }
            
                       }



 
            }
                    // Closes the group in the builder itself, so the clauses that follow sit
                    // outside the OR group and apply to every alternative.
                    SQL.AppendLine(")");
                }
                else if (I_other.ToUpper().Trim() == "CURRENCY")
                {
                    // CURRENCY and FREQUENCY only append their clause; the term takes effect in
                    // the final execution, with no probe.
                    SQL.AppendLine(" And denomination_Ccy Like '%' + @Ccy + '%' ");
                    oValues["@Ccy"] = I_Ccy;


                }
                else if (I_other.ToUpper().Trim() == "ISSUER")
                {
                    // ISSUER runs the partial query at once; as with the other probes, the final
                    // execution replaces its table.
                    SQL.AppendLine(" And Issuer_Name Like '%' + @Ccy + '%' ");
                    oValues["@Ccy"] = I_Ccy;
                    oPara = Get_Filter_Parameters(oValues);
                    oDT =oConn.GetDataTable(SQL.ToString(), oPara);
                }
                else if (I_other.ToUpper().Trim() == "FREQUENCY")
                {
                    SQL.AppendLine(" And Fixing_frequency Like '%' + @Ccy + '%' ");
                    oValues["@Ccy"] = I_Ccy;
                }

                // The Note_master_ID filter is gated on whether any of these seven inputs is
                // non-empty, compared untrimmed; Searchby counts even without dates. If any is,
                // strCommandId is trimmed first, so spaces add no clause and a null throws.
                // Otherwise only null and "" are skipped, so spaces still add the clause. In both
                // cases the untrimmed value is sent.
                if (I_Coupon_to != "" || I_Coupon_From != "" || I_Date_From != "" || I_Date_to != "" || Searchby !=""|| I_ISIN_Name !=""|| I_Product_Name !="")
                {
                    if (strCommandId.Trim() != "")
                    {

                        SQL.AppendLine(" And Note_master_ID = @strCommandId ");
                        oValues["@strCommandId"] = strCommandId;
                    }
                
                }
                else
                {
                    if (strCommandId != null && strCommandId != "")
                    {
                        SQL.AppendLine(" And Note_master_ID = @strCommandId ");
                        oValues["@strCommandId"] = strCommandId;
                    }
                }
                


                // The ordering is added only for the final execution; the probe executions above
                // run without it.
                SQL.AppendLine("  ORDER BY Note_Master_Id  desc  ");



                // The parameters are rebuilt from the complete dictionary. This execution's table
                // is the one returned, whatever an earlier probe produced.
                oPara = Get_Filter_Parameters(oValues);
                oDT =oConn.GetDataTable(SQL.ToString(), oPara);

                return oDT; 
            
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Bond_Browser_Data_Filter_Total_Count' " + ex.Message);
                // The message is logged before wrapping. Callers receive PelroRioServiceException,
                // not the underlying data exception.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Runs after the returned table has been produced and on failure too, clearing the
                // shared fields so the next method starts with its own builder and accessor.
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Turns each dictionary entry into a string IN parameter named by its key and created
        /// through the current oConn, so it must run after oConn is assigned. The array is sized to
        /// the entry count, so every stored value gets one parameter. Numeric and date meaning
        /// comes from CONVERT in the SQL text, not from here.
        /// </summary>
        private IDbDataParameter[] Get_Filter_Parameters(Dictionary<string, string> oValues)
        {
            IDbDataParameter[] oPara = new IDbDataParameter[oValues.Count];
            int iIndex = 0;
            foreach (KeyValuePair<string, string> oValue in oValues)
            {
                oPara[iIndex] = oConn.GetINParameter(oValue.Key, oValue.Value, DbType.String);
                iIndex++;
            }
            return oPara;
        }

        #region Get Bond Browser Data
        /// <summary>
        /// Counts the VW_Bond_Browser rows that pass the same base rules as the filter method, with
        /// no user filters. The result is a one-row table with the column TotalCount.
        /// </summary>
        public DataTable DB_Get_Bond_Browser_Data_Count()
        {
            SQL = new System.Text.StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[2];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select COUNT(*) As TotalCount from "+PELRORIO_DBN.Instance().CommonDBName+"..VW_Bond_Browser " + DB_Com_Methods.WNLC() + " ");
                SQL.AppendLine(" where ");
                SQL.AppendLine("(Issuer_Name <> '' and Issuer_Name is not null)");
                SQL.AppendLine("AND");
                SQL.AppendLine("( CONVERT(date,Maturity_Date) = '01-01-1900' or  CONVERT(date,Maturity_Date)>=CONVERT(date,GETDATE())");
                SQL.AppendLine(")");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Bond_Browser_Data_Count' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region Get Bond Browswer Data
        /// <summary>
        /// Loads the browser columns for one Note_Master_Id, which is passed as a string; an
        /// unknown id gives an empty table.
        /// </summary>
        public DataTable DB_Get_VW_Bond_Browser_Data(string Note_Master_Id)
        {
            SQL = new System.Text.StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[2];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // No_Of_Orders is derived from Template_Name: Corporate Bond gives 10, Callable
                // Bond 5, Government Bond 4, and any other name, including null, gives 2.
                // Coupon_Rate is cast to DECIMAL(10,4), so 5.123456 comes back as 5.1235.
                SQL.AppendLine("select Bond_Contingent_Condition,case when Template_Name='Corporate Bond' then 10 when Template_Name='Callable Bond' then 5 when Template_Name='Government Bond' then 4 else 2 end  as No_Of_Orders, currency,Strategy_Code,Secret_Key1,Note_Product_Rating,CUSIP,Recommandation_Direction,Discrete_YN,Note_Issuer_Date_Offset,Misc3,Misc4,VariablePriceYN,Misc5,Remarks,Note_master_ID,ISIN,Product_Name, Issuer_Name, Denomination_CCY,Fixing_frequency,Bid_Yield,Ask_Yield,Bid_Price,Ask_Price,CONVERT(DECIMAL(10,4),Coupon_Rate) as Coupon_Rate, ");
                SQL.AppendLine(" Nominal_Amount ,Last_Active_YN_Flag ,Guarantor,Issuer_ID,NM_Custodian,NM_Country,Holiday_CCY , ");

                // Maturity_Date, value_date, Open_Date and Close_Date are formatted with style 106
                // and have their spaces swapped for hyphens. With an English session language, a
                // maturity of 15 March 2030 comes back as the text 15-Mar-2030 rather than a date.
                // The other date columns keep their stored type.
                SQL.AppendLine("  Last_Coupon_Date,Next_Coupon_Date, REPLACE(CONVERT(VARCHAR(11),Maturity_Date,106), ' ','-') as Maturity_Date ,Restructured_YN,Limit_Amt,trade_date,REPLACE(CONVERT(VARCHAR(11),value_date,106), ' ','-') as value_date,Active_YN_Flag,PreHedged_YN,Record_date,Tenor,Curve_Code, Credit_Spread,Misc1,");
                // This Append has no line break, but the next fragment starts with a space and a
                // comma, so the column list still joins correctly.
                SQL.Append("Last_Updated_By,Misc6,NM_FACE_VALUE ");
                SQL.AppendLine(" ,Asset,Bond_Fitch_Rating,Bond_Primary_Rating,Bond_Local_Rating,Bond_Trader_Inventory,NMP_Price_Provider,PromotionYN, REPLACE(CONVERT(VARCHAR(11),Open_Date,106), ' ','-') as Open_Date, REPLACE(CONVERT(VARCHAR(11),Close_Date,106), ' ','-') as Close_Date  ");
                SQL.AppendLine(" ,Valuation_Date,YearBasis,WITHHOLDING_TAX_YN,Last_Offer_Price,last_bid_Price,CutOff_Time,SoftLimit,Denomination,type,Template_ID,Template_Sr_No  ");
                SQL.AppendLine(" ,Minimum_Investment_Amount,Maximum_Issue_Size,Minimum_Issue_Size,Minimum_Subsequent_Amount, Coupon_PaymentType, Index_Name, Curve_Name, Spread_bps, Template_Name, Number_Of_Units,Bond_Cust_Buy_Limit,Bond_Cust_Sell_Limit,HK_On_Shelf_YN,Subordinated_YN,Note_Product_Rating");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..VW_Bond_Browser " + DB_Com_Methods.WNLC() + "   ");
                SQL.AppendLine(" where Note_Master_Id = @Note_Master_Id");
                oPara[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oPara);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_VW_Bond_Browser_Data' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oDT = null;
                oPara = null;
            }
        }

        #endregion
        /// <summary>
        /// Checks the ISIN by exact match directly in Note_Master rather than VW_Bond_Browser, so
        /// none of the browser rules above apply. An empty table means no row has that ISIN.
        /// </summary>
        public DataTable DB_get_ISIN_Validation(string Isin)
        {
            SQL = new System.Text.StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[2];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select ISIN from "+PELRORIO_DBN.Instance().CommonDBName+"..Note_Master " + DB_Com_Methods.WNLC() + " where ISIN = @ISIN");
                oPara[0] = oConn.GetINParameter("@ISIN", Isin, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oPara);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_get_ISIN_Validation' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oDT = null;
                oPara = null;
            }
        }

        /// <summary>
        /// Joins Scheme_Codes to Product_Class with a comma join on SC.Misc2 = PC.Product_Id,
        /// keeping active schemes whose product name contains BOND. The select list puts
        /// Scheme_Alias first and then every column of both tables, so Scheme_Alias appears twice
        /// in the result.
        /// </summary>
        public DataTable DB_Get_SchemeCode()
        {
            SQL = new System.Text.StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select SC.Scheme_Alias , * from "+PELRORIO_DBN.Instance().CommonDBName+"..Scheme_Codes SC " + DB_Com_Methods.WNLC() + " , "+PELRORIO_DBN.Instance().CommonDBName+"..Product_Class PC " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where SC.Misc2=PC.Product_Id and PC.Product_Name like '%BOND%' AND SC.Active_YN = 'Y' ");
   
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_SchemeCode' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oDT = null;
            }
        }

        
        /// <summary>
        /// Returns the name and code of the template with this id only if it is active; an inactive
        /// or unknown id gives an empty table.
        /// </summary>
        public DataTable DB_Get_Selected_TemplateName(string Template_id)
        {
            SQL = new System.Text.StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[2];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select template_Name,Template_Code from "+PELRORIO_DBN.Instance().CommonDBName+"..Template_Master " + DB_Com_Methods.WNLC() + " where Template_Id = @Template_id");
                SQL.AppendLine(" And Active_YN ='Y' ");
                oPara[0] = oConn.GetINParameter("@Template_id", Template_id, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oPara);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Selected_TemplateName' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oDT = null;
                oPara = null;
            }
        }


        /// <summary>
        /// Links a scheme to its templates through Scheme_Template. The argument is compared with
        /// SC.Scheme_Alias, not Scheme_Code, and only templates whose Template_Code equals 'Bonds'
        /// are returned.
        /// </summary>
        public DataTable DB_Get_TemplateNames(string SchemeCode)
        {
            SQL = new System.Text.StringBuilder();
               DataTable oDT = new DataTable("DUMMY");
           IDbDataParameter[] oPara = new IDbDataParameter[2];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select sc.Scheme_Code,TM.Template_Id,sc.Scheme_Alias,TM.Template_Name, TM.Template_Code from "+PELRORIO_DBN.Instance().CommonDBName+"..Scheme_Codes SC " + DB_Com_Methods.WNLC() + " , "+PELRORIO_DBN.Instance().CommonDBName+"..Template_Master TM " + DB_Com_Methods.WNLC() + ",");
                SQL.AppendLine(" "+PELRORIO_DBN.Instance().CommonDBName+"..Scheme_Template ST " + DB_Com_Methods.WNLC() + " ");
                SQL.AppendLine(" where SC.Scheme_Code = ST.ST_Scheme_Code AND TM.Template_Id = ST.ST_Template_ID And SC.Scheme_Alias=@SchemeCode ");
                SQL.AppendLine(" and TM.Template_Code = 'Bonds'");
                
                oPara[0] = oConn.GetINParameter("@SchemeCode", SchemeCode, DbType.String);

                 return oConn.GetDataTable(SQL.ToString(), oPara);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_TemplateNames' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oDT = null;
                oPara = null;
            }
        }


        /// <summary>
        /// Reads the three rating columns of each active guarantor whose name equals the trimmed
        /// argument; several active rows with that name all come back.
        /// </summary>
        public DataTable DB_Get_Guarantor_Rating(string guarantor_Name)
        {
            SQL = new System.Text.StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[2];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Guarantor_Id,Guarantor_Code,Credit_Rating,Credit_Rating1,Credit_Rating2 from "+PELRORIO_DBN.Instance().CommonDBName+"..Guarantor_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Active_YN ='Y' and Guarantor_Name =@guarantor_Name ");
                oPara[0] = oConn.GetINParameter("@guarantor_Name", guarantor_Name.Trim(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oPara);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Guarantor_Rating' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oDT = null;
                oPara = null;
            }            
        }


        /// <summary>
        /// Returns id, code and name of active issuers, sorted by Issuer_code.
        /// </summary>
        public DataTable DB_Get_Issuer()
        {
            SQL = new System.Text.StringBuilder();
                DataTable oDT = new DataTable("DUMMY");
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Issuer_Id,Issuer_code ,Issuer_Name from "+PELRORIO_DBN.Instance().CommonDBName+"..Issuer_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Active_YN ='Y' order by Issuer_code asc ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Issuer' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oDT = null;
            }
        }

        /// <summary>
        /// Returns active countries with trailing spaces stripped from code and name, sorted by
        /// name.
        /// </summary>
        public DataTable DB_Get_IssuerCountry()
        {
            SQL = new System.Text.StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select  rtrim(Country_Code) as Country_Code, rtrim(Country_Name) as Country_Name from "+PELRORIO_DBN.Instance().CommonDBName+"..Country_Master " + DB_Com_Methods.WNLC() + "where ");
                SQL.AppendLine(" Active_YN_Flag ='Y' order by Country_Name asc  ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_IssuerCountry' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oDT = null;
            }
        }

        /// <summary>
        /// Maps an exact, trimmed country name to its code with trailing spaces stripped. There is
        /// no Active_YN_Flag condition, so inactive countries resolve too. Failures are logged
        /// under the text 'DB_Get_Selected_TemplateName'.
        /// </summary>
        public DataTable DB_Get_CountryCode(string Country_Name)
        {
            SQL = new System.Text.StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[1];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select rtrim(Country_Code) as Country_Code from "+PELRORIO_DBN.Instance().CommonDBName+"..Country_Master " + DB_Com_Methods.WNLC() + "where ");
                SQL.AppendLine(" Country_Name = @Country_Name");
                oPara[0] = oConn.GetINParameter("@Country_Name", Country_Name.Trim(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oPara);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Selected_TemplateName' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oDT = null;
                oPara = null;
            }
        }

        /// <summary>
        /// The reverse of DB_Get_CountryCode: a trimmed code maps to its name with trailing spaces
        /// stripped, also with no active-flag condition.
        /// </summary>
        public DataTable DB_Get_CountryMaster(string Country_Code)
        {
            SQL = new System.Text.StringBuilder();
                DataTable oDT = new DataTable("DUMMY");
                IDbDataParameter[] oPara = new IDbDataParameter[1];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select  rtrim(Country_Name) as Country_Name from "+PELRORIO_DBN.Instance().CommonDBName+"..Country_Master " + DB_Com_Methods.WNLC() + "where ");
                SQL.AppendLine(" Country_Code = @Country_Code");
                oPara[0] = oConn.GetINParameter("@Country_Code", Country_Code.Trim(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oPara);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_CountryMaster' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oDT = null;
                oPara = null;
            }
        }
        /// <summary>
        /// Names are upper-cased before DISTINCT, so names that differ only in case, such as 'abc'
        /// and 'ABC', come back as the single row ABC, sorted by that upper-cased alias.
        /// </summary>
        public DataTable DB_Get_Guarantor()
        {
            SQL = new System.Text.StringBuilder();
                DataTable oDT = new DataTable("DUMMY");
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select distinct upper(Guarantor_Name) as Guarantor_Name  from "+PELRORIO_DBN.Instance().CommonDBName+"..Guarantor_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Active_YN ='Y' order by Guarantor_Name asc  ");
                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Guarantor' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oDT = null;
            }
        }

        /// <summary>
        /// Returns distinct non-empty Credit_Rating values over all guarantors, active or not. The
        /// &lt;&gt; '' test also drops NULL ratings, because a comparison with NULL is never true.
        /// </summary>
        public DataTable DB_Get_GuarantorRating()
        {
            SQL = new System.Text.StringBuilder();
                DataTable oDT = new DataTable("DUMMY");
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select distinct Credit_Rating from "+PELRORIO_DBN.Instance().CommonDBName+"..Guarantor_Master " + DB_Com_Methods.WNLC() + "where Credit_Rating <> '' ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_GuarantorRating' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oDT = null;
            }
        }

        /// <summary>
        /// Same as DB_Get_GuarantorRating, but for Credit_Rating1: distinct, non-empty, non-null
        /// values, with no active-flag condition.
        /// </summary>
        public DataTable DB_Get_GuarantorRating1()
        {
            SQL = new System.Text.StringBuilder();
                DataTable oDT = new DataTable("DUMMY");
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select distinct Credit_Rating1 from "+PELRORIO_DBN.Instance().CommonDBName+"..Guarantor_Master " + DB_Com_Methods.WNLC() + "where Credit_Rating1 <> '' ");
                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_GuarantorRating1' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oDT = null;
            }
        }


   }
}
