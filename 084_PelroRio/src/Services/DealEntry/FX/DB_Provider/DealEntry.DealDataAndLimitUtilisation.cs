/*
 * Reads FX deal rows, rate-board values and product and currency-pair reference data, and calls
 * the credit-limit stored procedures for the DealEntry class. Each method opens an accessor from
 * PELRORIO_DB_FACTORY into the shared field oConn, builds T-SQL text in the shared StringBuilder
 * SQL or in a local builder, binds input values as parameters, and returns a DataTable, a decimal,
 * a string or a response object. The deal readers continue the text returned by GetUDTFXDeal with
 * their own FROM and WHERE clauses, then select the table variable @UDT_FXDeal back out as the
 * result. DB_utilizelimits takes a limit id as input, while GetLimitID and GenerateDynamicLimitID
 * are the methods here that look one up or set one up; both procedure callers use
 * IsNullEmptyNothing to skip unset outputs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PelroRio.DataContracts.DealEntry.FX;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
    partial class DealEntry
    {
        #region GetData

        /// <summary>
        /// Returns the deal rows for one or more deal numbers, ordered by Deal_No ascending. The
        /// builder from GetUDTFXDeal is continued with a FROM clause that inner-joins DealsFX to
        /// DealsfX_Misc on the deal number, so a deal with no misc row is not returned.
        /// </summary>
        internal DataTable GetDealData(string DealID)
        {
            DataTable odt = null;
            try
            {
                IDbDataParameter[] oDBParams = new IDbDataParameter[1];

                // oConn and SQL are fields shared with the other methods of this partial class;
                // they are set here and cleared in the finally block, so they hold a value only
                // while this call runs.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                SQL = GetUDTFXDeal();

                SQL.Append(" FROM ")
                .Append(PELRORIO_DBN.Instance().DCDDBName)
                .Append("..DealsFX DF ")
                .Append(DB_Com_Methods.WNLC())
                .Append(" inner join ")
                .Append(PELRORIO_DBN.Instance().DCDDBName)
                .Append("..DealsfX_Misc DFM ")
                .Append(DB_Com_Methods.WNLC())
                .AppendLine(" on DF.Deal_No = DFM.DFM_Deal_No ");
                // ParmsToList is given a comma as separator, so DealID may hold several deal
                // numbers: for "1001,1002" the IN list matches both deals, and a single number
                // matches just that one.
                SQL.Append(" WHERE DF.Deal_No IN (SELECT Value from ").Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".[dbo].ParmsToList(@Deal_No,','))");
                // The second statement of the batch reads the table variable filled by the first
                // one, and those rows become the returned DataTable.
                SQL.AppendLine("SELECT * FROM @UDT_FXDeal ORDER BY Deal_No ASC");

                // The whole deal list is bound as one string parameter rather than written into
                // the SQL text.
                oDBParams[0] = oConn.GetINParameter("@Deal_No", DealID, DbType.String);
                odt = oConn.GetDataTable(SQL.ToString(), oDBParams);

                return odt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the buy and sell deals ('B' or 'S' in Deal_Dir) of one customer in one currency
        /// pair, leaving out rows whose Deal_Product is 'TOD'; no ORDER BY is added, so the row
        /// order is up to the server.
        /// </summary>
        internal DataTable GetDealData(long CustId, string DealPair)
        {
            DataTable odt = null;
            try
            {
                IDbDataParameter[] oDBParams = new IDbDataParameter[2];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                SQL = GetUDTFXDeal();

                SQL.Append(" FROM ")
                .Append(PELRORIO_DBN.Instance().DCDDBName)
                .Append("..DealsFX DF ")
                .Append(DB_Com_Methods.WNLC())
                .Append(" inner join ")
                .Append(PELRORIO_DBN.Instance().DCDDBName)
                .Append("..DealsfX_Misc DFM ")
                .Append(DB_Com_Methods.WNLC())
                .AppendLine(" on DF.Deal_No = DFM.DFM_Deal_No ");
                SQL.Append(" WHERE DF.Cust_Pan = @CustId AND DF.Deal_Dir IN ('B','S') AND DF.Deal_Pair = @Deal_Pair and Deal_Product <> 'TOD'");
                SQL.AppendLine(" SELECT * FROM @UDT_FXDeal");
                // The numeric customer id is sent as text, e.g. 12345 becomes "12345", for the
                // comparison with Cust_Pan.
                oDBParams[0] = oConn.GetINParameter("@CustId", CustId.ToString(), DbType.String);
                oDBParams[1] = oConn.GetINParameter("@Deal_Pair", DealPair, DbType.String);

                odt = oConn.GetDataTable(SQL.ToString(), oDBParams);
                return odt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the open deals of one customer for one trade date as plain columns from DealsFX
        /// and DealsfX_Misc, without the UDT table variable, with the highest BCFX_Deal_ID first.
        /// </summary>
        internal DataTable Get_Deal_Details(string TradeDate, string CustID, bool IsReleased = false)
        {
            DataTable odt = null;
            try
            {
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                SQL = new StringBuilder();

                SQL.Append(" SELECT DF.Deal_No,DF.Deal_Dir,DF.Deal_Pair,DF.Ccy1_Amt,DF.Ccy2_Amt,DF.Deal_Rate,DF.Trade_Date,DF.Value_Date,DF.Entered_By,DF.Book_Name,DF.Cust_PAN,  ");
                SQL.Append(" DFM.Product_Acronym,DFM.Promo_Code_Name,DFM.Duplicate_YN ");
                SQL.Append(" FROM ")
                    .Append(PELRORIO_DBN.Instance().DCDDBName)
                    .Append("..DealsFX DF ")
                    .Append(DB_Com_Methods.WNLC())
                    .Append(" INNER JOIN ")
                    .Append(PELRORIO_DBN.Instance().DCDDBName)
                    .Append("..DealsfX_Misc DFM ")
                    .Append(DB_Com_Methods.WNLC())
                    .AppendLine(" on DF.Deal_No = DFM.DFM_Deal_No ");
                // Kept rows are active ('Y'), not settled (a null DFM_SettledYN counts as 'N'),
                // and do not have reason COMPOUND or SPLIT.
                SQL.Append(" WHERE Trade_Date = @I_Date and Cust_pan = @Cust_ID AND Reason_Code NOT IN ('COMPOUND','SPLIT') AND DF.ActiveYN_Flag = 'Y' AND COALESCE(DFM.DFM_SettledYN,'N') = 'N' ");
                if (IsReleased)
                {
                    // With IsReleased, rows whose Reason_Code is 'Advance Entry' must have
                    // Released_YN 'Y', a null counting as 'N'; for any other reason the CASE
                    // returns the row's own value, so the test always holds and the row stays.
                    // Example: an advance entry with Released_YN null compares 'N' = 'Y' and is
                    // dropped.
                    SQL.Append(" AND COALESCE(DFM.Released_YN,'N') = CASE WHEN DF.Reason_Code = 'Advance Entry' THEN 'Y' ELSE COALESCE(DFM.Released_YN,'N') END ");
                }
                SQL.Append("ORDER BY DFM.BCFX_Deal_ID desc");
                // TradeDate is passed as a string, so its text must be in a form the server can
                // compare with Trade_Date.
                oDBParams.Add(oConn.GetINParameter("@I_Date", TradeDate, DbType.String));
                oDBParams.Add(oConn.GetINParameter("@Cust_ID", CustID, DbType.String));
                odt = oConn.GetDataTable(SQL.ToString(), oDBParams.ToArray());

                return odt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Returns the deals whose column named by RelatedField equals DealID, from DealsFX joined
        /// to DealsfX_Misc, highest Deal_No first.
        /// </summary>
        internal DataTable GetRelatedDealsData(string DealID, string RelatedField)
        {
            DataTable odt = null;
            try
            {
                IDbDataParameter[] oDBParams = new IDbDataParameter[1];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                // A column name cannot be bound as a parameter, so it is checked against both
                // joined tables first; a name found in neither makes the method throw before any
                // query runs.
                if (!oConn.ColumnExists("DealsFX", RelatedField) && !oConn.ColumnExists("DealsFX_Misc", RelatedField)) throw new Exception("provided field does not exist");


                SQL = GetUDTFXDeal();

                SQL.Append(" FROM ")
                .Append(PELRORIO_DBN.Instance().DCDDBName)
                .Append(".dbo.DealsFX DF ")
                .Append(DB_Com_Methods.WNLC())
                .Append(" inner join ")
                .Append(PELRORIO_DBN.Instance().DCDDBName)
                .Append("..DealsfX_Misc DFM ")
                .Append(DB_Com_Methods.WNLC())
                .AppendLine(" on DF.Deal_No = DFM.DFM_Deal_No ");
                // Only the compared value goes in as @DealID; the column name is written into the
                // text as given.
                SQL.Append(" WHERE ").Append(RelatedField).AppendLine(" = @DealID");
                SQL.AppendLine(" SELECT * FROM @UDT_FXDeal ORDER BY Deal_No DESC");
                oDBParams[0] = oConn.GetINParameter("@DealID", DealID, DbType.String);
                odt = oConn.GetDataTable(SQL.ToString(), oDBParams);

                return odt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the active rows ('Y' in ActiveYN_Flag) of DealsFX_Request for one deal number,
        /// using the same UDT_FXDeal builder; unlike GetDealData, no misc table is joined here.
        /// </summary>
        internal DataTable GetAmendRequestDealData(string Deal_No)
        {
            DataTable odt = new DataTable();
            try { 
                IDbDataParameter[] oDBParams = new IDbDataParameter[1];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                SQL = GetUDTFXDeal();

                SQL.Append(" FROM ")
                .Append(PELRORIO_DBN.Instance().DCDDBName)
                .Append("..DealsFX_Request DF ")
                .Append(DB_Com_Methods.WNLC());
                SQL.Append(" WHERE Deal_No = @Deal_No AND ActiveYN_Flag ='Y'");
                SQL.AppendLine("SELECT * FROM @UDT_FXDeal");
                oDBParams[0] = oConn.GetINParameter("@Deal_No", Deal_No, DbType.String);
                odt = oConn.GetDataTable(SQL.ToString(), oDBParams);
                return odt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the trader spread for a currency pair from the rate set 'FXTP', read on an
        /// accessor for the rates database; a missing or null value comes back as 0.
        /// </summary>
        internal decimal DB_Get_Trader_Spreads(string Pair, string Dir)
        {
            IDbDataParameter[] oDBParams = new IDbDataParameter[3];
            string Rates = string.Empty;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                SQL = new StringBuilder();
                // The rate-set name is fixed to 'FXTP' here, so callers choose only the pair and
                // the direction.
                oDBParams[1] = oConn.GetINParameter("@RateSet_Name", "FXTP", DbType.String);
                SQL.AppendLine("SELECT ISNULL(");
                // Dir picks the column in any letter case: BUY reads TraderBidSpread and SELL
                // reads TraderAskSpread; only these two values place a column inside ISNULL.
                if (Dir.ToUpper() == "BUY")
                {
                    SQL.AppendLine(" TraderBidSpread ");
                }
                else if (Dir.ToUpper() == "SELL")
                {
                    SQL.AppendLine(" TraderAskSpread ");
                }


                SQL.Append(",0.0) FROM ")
                    .Append(PELRORIO_DBN.Instance().RatesDBName)
                    .Append("..RatesBoardRates RBR ")
                    .Append(DB_Com_Methods.WNLC())
                 .Append(" WHERE CurrencyPairMnemonic = @Pair and RBR_RateSetName = @RateSet_Name ");

                oDBParams[0] = oConn.GetINParameter("@Pair", Pair, DbType.String);
                // ExecuteStringScalar is given "" as its third argument, and its result is handled
                // as text before any conversion.
                Rates = oConn.ExecuteStringScalar(SQL.ToString(), oDBParams, "");
                // The texts "0", "" and "0.00" all map to 0 without conversion; any other text
                // goes through Convert.ToDecimal, e.g. "0.0025" gives 0.0025 and "0.000" is
                // converted to 0 the same way.
                if (Rates == "0" || Rates == "" || Rates == "0.00")
                {
                    return 0;
                }
                else
                {
                    return Convert.ToDecimal(Rates);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns a bid or ask rate for a pair from a named rate set, joining RatesBoardRates to
        /// FX_RateSet_Master to find the set by name; a missing or null value comes back as 0.
        /// </summary>
        internal decimal DB_Get_Currency_Rates(string RateSet, string Dir, string Pair, string RateSet_Name)
        {
            IDbDataParameter[] oDBParams = new IDbDataParameter[3];
            string Rates = string.Empty;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                SQL = new StringBuilder();
                // RateSet_Name is reduced to a fixed name when it contains COUNTER, COVER or FXTP
                // in any letter case, tested in that order: "Bank Counter Rates" becomes
                // "COUNTER", and a name holding both COUNTER and COVER also becomes "COUNTER". Any
                // other name is sent unchanged and compared with FXRateSet_Name as given.
                if (RateSet_Name.ToUpper().Contains("COUNTER"))
                {
                    oDBParams[1] = oConn.GetINParameter("@RateSet_Name", "COUNTER", DbType.String);
                }
                else if (RateSet_Name.ToUpper().Contains("COVER"))
                {
                    oDBParams[1] = oConn.GetINParameter("@RateSet_Name", "COVER", DbType.String);
                }
                else if (RateSet_Name.ToUpper().Contains("FXTP"))
                {
                    oDBParams[1] = oConn.GetINParameter("@RateSet_Name", "FXTP", DbType.String);
                }
                else
                {
                    oDBParams[1] = oConn.GetINParameter("@RateSet_Name", RateSet_Name, DbType.String);
                }
                SQL.AppendLine("SELECT ISNULL(");
                // Dir and RateSet are each upper-cased and together choose the column: BUY with SB
                // reads RBR_Bid, BUY with TT reads RBR_Bid_2, SELL with SB reads RBR_Ask and SELL
                // with TT reads RBR_Ask_2. The & operator evaluates both comparisons every time.
                if (Dir.ToUpper() == "BUY" & RateSet.ToUpper() == "SB")
                {
                    SQL.AppendLine(" RBR_Bid ");
                }
                else if (Dir.ToUpper() == "BUY" & RateSet.ToUpper() == "TT")
                {
                    SQL.AppendLine(" RBR_Bid_2 ");
                }
                else if (Dir.ToUpper() == "SELL" & RateSet.ToUpper() == "SB")
                {
                    SQL.AppendLine(" RBR_Ask ");
                }
                else if (Dir.ToUpper() == "SELL" & RateSet.ToUpper() == "TT")
                {
                    SQL.AppendLine(" RBR_Ask_2 ");
                }


                // The rate row is found through the rate-set id: FX_RateSet_Master in the common
                // database gives FXRateSet_Id for the name, and the RatesBoardRates row with that
                // RBR_RateSetID and the pair is read.
                SQL.Append(",0.0) FROM ")
                     .Append(PELRORIO_DBN.Instance().RatesDBName)
                     .Append("..RatesBoardRates RBR ")
                     .Append(DB_Com_Methods.WNLC())
                     .Append(" INNER JOIN ")
                     .Append(PELRORIO_DBN.Instance().CommonDBName)
                     .Append("..FX_RateSet_Master FRM ")
                     .Append(DB_Com_Methods.WNLC())
                     .Append(" ON RBR.RBR_RateSetID = FRM.FXRateSet_Id WHERE CurrencyPairMnemonic = @Pair and FXRateSet_Name = @RateSet_Name ");


                oDBParams[0] = oConn.GetINParameter("@Pair", Pair, DbType.String);
                oDBParams[2] = oConn.GetINParameter("@RateSet", RateSet, DbType.String);

                Rates = oConn.ExecuteStringScalar(SQL.ToString(), oDBParams, "");
                // Same zero handling as in DB_Get_Trader_Spreads: "0", "" and "0.00" return 0, and
                // anything else is converted to decimal.
                if (Rates == "0" || Rates == "" || Rates == "0.00")
                {
                    return 0;
                }
                else
                {
                    return Convert.ToDecimal(Rates);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the RBR_Mid_2 mid rate for a pair from the named rate set. Unlike
        /// DB_Get_Currency_Rates, the name is not reduced to a fixed value, and UPPER on both sides
        /// makes the match ignore letter case, so "fxtp" finds a set stored as "FXTP".
        /// </summary>
        internal decimal DB_Get_Currency_Mid_Rate(string Pair, string RateSet_Name)
        {
            IDbDataParameter[] oDBParams = new IDbDataParameter[2];
            string Rates = string.Empty;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                SQL = new StringBuilder();
                oDBParams[1] = oConn.GetINParameter("@RateSet_Name", RateSet_Name, DbType.String);

                SQL.AppendLine("SELECT ISNULL(");

                SQL.AppendLine(" RBR_Mid_2 ");

                SQL.Append(",0.0) FROM ")
                    .Append(PELRORIO_DBN.Instance().RatesDBName)
                    .Append("..RatesBoardRates RBR ")
                    .Append(DB_Com_Methods.WNLC())
                    .Append(" INNER JOIN ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..FX_RateSet_Master FRM ")
                    .Append(DB_Com_Methods.WNLC())
                .Append(" ON RBR.RBR_RateSetID = FRM.FXRateSet_Id WHERE CurrencyPairMnemonic = @Pair and UPPER(FXRateSet_Name) = UPPER(@RateSet_Name) ");

                oDBParams[0] = oConn.GetINParameter("@Pair", Pair, DbType.String);
                Rates = oConn.ExecuteStringScalar(SQL.ToString(), oDBParams, "");
                if (Rates == "0" || Rates == "" || Rates == "0.00")
                {
                    return 0;
                }
                else
                {
                    return Convert.ToDecimal(Rates);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion

        #region UDT 
        /// <summary>
        /// Returns an empty DataTable with the columns of the UDT_FXDeal table type: the batch
        /// declares a variable of that type and selects it straight away, so the result has no
        /// rows, only the type's column layout.
        /// </summary>
        internal DataTable GetUDTDealsFx()
        {
            DataTable odt = null;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                SQL.Append("declare @UDT_FXDeal UDT_FXDeal;SELECT * FROM @UDT_FXDeal");
                
                odt = oConn.GetDataTable(SQL.ToString());
                int Cnt = odt.Rows.Count;
                return odt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Same as GetUDTDealsFx, but for the UDFT_DealsFX_Drawdown table type: the returned table
        /// has that type's columns and no rows.
        /// </summary>
        internal DataTable GetUDFTDealsFXDrawdown()
        {
            DataTable odt = null;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                SQL.Append("declare @UDFT_DealsFX_Drawdown UDFT_DealsFX_Drawdown;SELECT * FROM @UDFT_DealsFX_Drawdown");

                odt = oConn.GetDataTable(SQL.ToString());
                int Cnt = odt.Rows.Count;
                return odt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns every active, standard-order FX currency pair with the decimal places and year
        /// bases of both of its currencies, ordered by pair code. The query runs on an accessor for
        /// the definition database, so CrossDef and AssetDef carry no database prefix, and the text
        /// is built in a local StringBuilder instead of the shared SQL field.
        /// </summary>
        internal DataTable GetCcyPairDetails(string EntityID)
        {
            try
            {
                 StringBuilder sb = new StringBuilder();
                 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                 sb.AppendLine(" SELECT DISTINCT CD.Code [Pair], CD.Asset1 [Pair_Asset1], CD.Asset2 [Pair_Asset2],");
                 sb.AppendLine(" CASE CD.AssetOrder WHEN 'Standard' THEN 'Y' ELSE 'N' END [Pair_GoodorderYN], CD.DecimalRate, CD.PointShift,");
                 sb.AppendLine(" CD.AssetCross [Pair_Cross_YN], CD.TypeMarket [Pair_Market_Type], CD.TypeAsset [Pair_Asset_Type],");
                 sb.AppendLine(" CD.ActivationFlag [Pair_Activation_Flag], CD.LotSize [Pair_LotSize], CD.Unit [Pair_Unit], CD.QuoteType [Pair_Quote_Type],");
                 sb.AppendLine(" AD1.DecimalAmount [Asset1_DecimalAmount], AD1.DecimalRate [Asset1_DecimalRate], CD.Asset1, ad1.yearbasisshortterm [Asset1_Year_Basis], ad1.yearbasislongterm [Asset1_LeapYear_Basis],");
                 sb.AppendLine(" AD2.DecimalAmount [Asset2_DecimalAmount], AD2.DecimalRate [Asset2_DecimalRate], CD.Asset2, AD2.yearbasisshortterm [Asset2_Year_Basis], AD2.yearbasislongterm [Asset2_LeapYear_Basis],");
                 sb.AppendLine(" CD.ID [Pair_Id] ");
                 // A null FX_Spot_Factor is returned as 1.
                 sb.AppendLine(" ,COALESCE(CD.[FX_Spot_Factor],1) AS [FX_Spot_Factor]");
                 // AssetDef is joined twice, as AD1 for the pair's first currency and AD2 for its
                 // second, so each output row carries the settings of both sides.
                 sb.AppendLine(" FROM CrossDef CD (NOLOCK) INNER JOIN AssetDef AD1 (NOLOCK)");
                 sb.AppendLine(" ON CD.Asset1 = AD1.Code");
                 sb.AppendLine(" INNER JOIN AssetDef AD2 (NOLOCK)");
                 sb.AppendLine(" ON CD.Asset2 = AD2.Code");
                 // Only pairs with TypeAsset 'FX', ActivationFlag 1 and AssetOrder 'STANDARD' are
                 // kept.
                 sb.AppendLine(" WHERE ");
                 sb.AppendLine(" CD.TypeAsset = 'FX'");
                 sb.AppendLine(" AND CD.ActivationFlag = 1");
                 sb.AppendLine(" AND CD.AssetOrder = 'STANDARD'");
                 sb.AppendLine(" ORDER BY Pair ASC");
                
                return oConn.GetDataTable(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the products of internal class FX from product_class: Product_Code FXC first,
        /// then FXSwap, then FXW, then all other codes, which share rank 4 and have no set order
        /// among themselves.
        /// </summary>
        internal DataTable GetFXType()
        {
            try
            {
                 StringBuilder sb = new StringBuilder();
                 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                 sb.AppendLine("SELECT Product_name,Product_Code,Product_Id ");
                 sb.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..product_class ");
                 sb.AppendLine("WHERE Internal_Product_Class = 'FX'");
                 sb.AppendLine("ORDER BY case Product_Code when 'FXC' then 1 WHEN 'FXSwap' THEN 2 WHEN 'FXW' THEN 3 ELSE 4 END");
                return oConn.GetDataTable(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up a limit id by calling the stored procedure usp_Get_LimitId in the common
        /// database, and returns its result set as it comes back.
        /// </summary>
        internal DataTable GetLimitID(LimitDetailsReq LimitInputs )
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The thirteen parameters are built as SqlParameter objects straight from the
                // request fields, so each takes its database type from the value's own type rather
                // than from a DbType chosen here.
                IDbDataParameter[] oDBParams = new IDbDataParameter[13];
                oDBParams[0] = new SqlParameter("@Bank_Direction", LimitInputs.BankDirection);
                oDBParams[1] = new SqlParameter("@CCY1", LimitInputs.FirstCurrency);
                oDBParams[2] = new SqlParameter("@CCY2", LimitInputs.SecondCurrency);
                oDBParams[3] = new SqlParameter("@Customer_Id", LimitInputs.CustomerID);
                oDBParams[4] = new SqlParameter("@Product", LimitInputs.Product);
                oDBParams[5] = new SqlParameter("@Trade_Date", LimitInputs.TradeDate);
                oDBParams[6] = new SqlParameter("@Spot_Date", LimitInputs.SpotDate);
                oDBParams[7] = new SqlParameter("@Maturity_Date", LimitInputs.MaturityDate);
                oDBParams[8] = new SqlParameter("@Entity_Id", LimitInputs.EntityID);
                oDBParams[9] = new SqlParameter("@Login_Id", LimitInputs.LoginID);
                oDBParams[10] = new SqlParameter("@BizDate", LimitInputs.BizDate);
                oDBParams[11] = new SqlParameter("@SoftTenor", LimitInputs.SoftTenor);
                oDBParams[12] = new SqlParameter("@Tenor_Days", LimitInputs.Tenor_Days);
                return oConn.GetDataTableFromStProc("usp_Get_LimitId", oDBParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls usp_Check_Update_Credit_Limit with the limit id, both legs of the deal, its dates
        /// and ids, and maps the procedure's output parameters into a UtiliseLimitResp: limit,
        /// amounts before and after the deal, success flag and failure reason.
        /// </summary>
        internal UtiliseLimitResp DB_utilizelimits(UtiliseLimitReq UtiliseInputs, char OrderYN)
        {
            UtiliseLimitResp oUtiliseresp = new UtiliseLimitResp();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The order of the Add calls matters because outputs are read back by position:
                // the first fifteen inputs fill indexes 0 to 14, so THB_Limit must stay at 15,
                // THB_Pre_Deal at 16, THB_Post_Deal at 17, SuccessfulYN at 18 and FailedReason at
                // 19. The optional parameters are added after these, which keeps those positions
                // fixed.
                List<IDbDataParameter> OParameter = new List<IDbDataParameter>();

                OParameter.Add(oConn.GetINParameter("@Limit_Id", UtiliseInputs.LimitID, DbType.String));
                OParameter.Add(oConn.GetINParameter("@Bank_Direction", UtiliseInputs.BankDirection, DbType.String));
                OParameter.Add(oConn.GetINParameter("@Buy_Ccy", UtiliseInputs.BuyCurrency, DbType.String));
                OParameter.Add(oConn.GetINParameter("@Buy_Notional", UtiliseInputs.BuyNotional, DbType.String));
                OParameter.Add(oConn.GetINParameter("@Sell_CCY", UtiliseInputs.SellCurrency, DbType.String));
                OParameter.Add(oConn.GetINParameter("@Sell_Notional", UtiliseInputs.SellNotional, DbType.String));
                OParameter.Add(oConn.GetINParameter("@Customer_Id", UtiliseInputs.CustomerID, DbType.String));
                OParameter.Add(oConn.GetINParameter("@Product", UtiliseInputs.Product, DbType.String));
                OParameter.Add(oConn.GetINParameter("@Trade_Date", UtiliseInputs.TradeDate, DbType.String));
                OParameter.Add(oConn.GetINParameter("@Maturity_Date", UtiliseInputs.MaturityDate, DbType.String));
                OParameter.Add(oConn.GetINParameter("@Entity_Id", UtiliseInputs.EntityID, DbType.String));
                OParameter.Add(oConn.GetINParameter("@TransactionId", UtiliseInputs.TransactionID, DbType.String));
                // UpdateDeal is sent as the text "Y" or "N".
                if (UtiliseInputs.UpdateDeal)
                {
                    OParameter.Add(oConn.GetINParameter("@UpdateYN", "Y", DbType.String));
                }
                else
                {
                    OParameter.Add(oConn.GetINParameter("@UpdateYN", "N", DbType.String));
                }
                OParameter.Add(oConn.GetINParameter("@Login_Id", UtiliseInputs.LoginID, DbType.String));
                OParameter.Add(oConn.GetINParameter("@BizDate", UtiliseInputs.BizDate, DbType.String));
                OParameter.Add(oConn.GetOUTParameter("@THB_Limit", 100, DbType.Double));
                OParameter.Add(oConn.GetOUTParameter("@THB_Pre_Deal", 100, DbType.Double));
                OParameter.Add(oConn.GetOUTParameter("@THB_Post_Deal", 100, DbType.Double));
                OParameter.Add(oConn.GetOUTParameter("@SuccessfulYN", 1, DbType.String));
                OParameter.Add(oConn.GetOUTParameter("@FailedReason ", 100, DbType.String));
                // OrderYN is sent as a one-character string, e.g. 'Y' becomes "Y".
                OParameter.Add(oConn.GetINParameter("@Order_YN", OrderYN.ToString(), DbType.String));
                // When Mode converts to the string "\0", that is, it holds the null character,
                // @Mode is left out of the call.
                if (UtiliseInputs.Mode.ToString() != "\0")
                {
                    OParameter.Add(oConn.GetINParameter("@Mode", UtiliseInputs.Mode.ToString(), DbType.String));
                }
                // The NL_ currency and notional values are sent only when UpdateDeal is false.
                if (!UtiliseInputs.UpdateDeal)
                {
                    OParameter.Add(oConn.GetINParameter("@NL_Buy_Ccy", UtiliseInputs.NL_Buy_Ccy, DbType.String));
                    OParameter.Add(oConn.GetINParameter("@NL_Buy_Notional", UtiliseInputs.NL_Buy_Notional, DbType.String));
                    OParameter.Add(oConn.GetINParameter("@NL_Sell_Ccy", UtiliseInputs.NL_Sell_Ccy, DbType.String));
                    OParameter.Add(oConn.GetINParameter("@NL_Sell_Notional", UtiliseInputs.NL_Sell_Notional, DbType.String));
                }
                // As with Mode, @NL_TOD_YN is sent only when its value does not convert to "\0".
                if (UtiliseInputs.NL_TOD_YN.ToString() != "\0")
                {
                    OParameter.Add(oConn.GetINParameter("@NL_TOD_YN", UtiliseInputs.NL_TOD_YN.ToString(), DbType.String));
                }


                // When ExecuteStoredProc reports success, each output is copied only if it is
                // neither null nor DBNull, so an output the procedure leaves unset keeps whatever
                // the new response object already holds.
                if (oConn.ExecuteStoredProc("usp_Check_Update_Credit_Limit", OParameter.ToArray()))
                {
                    if (IsNullEmptyNothing(OParameter[15].Value) == false)
                    { 
                    oUtiliseresp.Limit = Convert.ToDouble(OParameter[15].Value);
                    }
                    if (IsNullEmptyNothing(OParameter[16].Value) == false)
                    {
                        oUtiliseresp.PreDealAmt = Convert.ToDouble(OParameter[16].Value);
                    }
                    if (IsNullEmptyNothing(OParameter[17].Value) == false)
                    {
                        oUtiliseresp.PostDealAmt = Convert.ToDouble(OParameter[17].Value);
                    }
                    if (IsNullEmptyNothing(OParameter[18].Value) == false)
                    {
                        // Success is true only for the text "Y" in any letter case; any other
                        // value gives false.
                        oUtiliseresp.Success= (OParameter[18].Value.ToString().ToUpper() == "Y" ? true : false);
                    }
                    if (IsNullEmptyNothing(OParameter[19].Value) == false)
                    {
                        oUtiliseresp.FailReason = Convert.ToString(OParameter[19].Value);
                    }
                }
                else
                {
                    // A failed call gives Success false and an empty FailReason; the limit and
                    // amount fields are not set.
                    oUtiliseresp.Success = false;
                    oUtiliseresp.FailReason =  string.Empty;
                }
                return oUtiliseresp;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion

        internal string GenerateDynamicLimitID(UtiliseLimitReq UtiliseInputs)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@Bank_Direction", UtiliseInputs.BankDirection, DbType.String));
                // BuyCurrency goes in as CCY1 and SellCurrency as CCY2, and only BuyNotional is
                // passed as @Notional_Amt.
                param.Add(oConn.GetINParameter("@CCY1", UtiliseInputs.BuyCurrency, DbType.String));
                param.Add(oConn.GetINParameter("@CCY2", UtiliseInputs.SellCurrency, DbType.String));
                param.Add(oConn.GetINParameter("@Customer_Id", UtiliseInputs.CustomerID, DbType.String));
                param.Add(oConn.GetINParameter("@Product", UtiliseInputs.Product, DbType.String));
                param.Add(oConn.GetINParameter("@Notional_CCY", UtiliseInputs.NotionalCurrency, DbType.String));
                param.Add(oConn.GetINParameter("@Notional_Amt", UtiliseInputs.BuyNotional, DbType.String));
                param.Add(oConn.GetINParameter("@Trade_Date", UtiliseInputs.TradeDate, DbType.String));
                param.Add(oConn.GetINParameter("@Spot_Date", UtiliseInputs.SpotDate, DbType.String));
                param.Add(oConn.GetINParameter("@Maturity_Date", UtiliseInputs.MaturityDate, DbType.String));
                param.Add(oConn.GetINParameter("@Entity_Id", UtiliseInputs.EntityID, DbType.String));
                param.Add(oConn.GetINParameter("@Login_Id", UtiliseInputs.LoginID, DbType.String));
                param.Add(oConn.GetINParameter("@BizDate", UtiliseInputs.BizDate, DbType.String));
                // @LimitId is the fourteenth parameter added, so its value is read back at index
                // 13; adding a parameter before it would shift that index.
                param.Add(oConn.GetOUTParameter("@LimitId", 100, DbType.String));
                if (oConn.ExecuteStoredProc("usp_OTP_LimitSetup", param.ToArray()))
                {
                    if (IsNullEmptyNothing(param[13].Value) == false)
                    {
                        return Convert.ToString(param[13].Value);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
               
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// This function is Used to check if object is "null" or "DBNull" or "Nothing"
        /// </summary>
        public bool IsNullEmptyNothing(object o)
        {
            // Only null and DBNull.Value return true; an empty string, zero or any other object
            // returns false.
            try
            {
                if (o == null) //Nothing
                {
                    return true;
                }
                else if (o == System.DBNull.Value) //DBNull
                {
                    return true;
                }

                return false;
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
