/*
 * Reads published market data, notional bands and FX spot rates from several databases. Each
 * method builds its SQL text in the shared SQL field and gets an accessor from the factory into
 * the shared oConn field. It then binds named parameters, runs the query and sets both fields back
 * to null in its finally block. The publish lookup sends six SELECT statements in one batch and
 * names the resulting tables by position. The two rate methods first try a direct pair and then a
 * reversed pair, or a route through a third currency, and each signals "not found" with its own
 * value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using PelroRio.SVCLib.Core.DB;              // For Database Connection and Templates

using PelroRio.SVCLib.Core.LSS; 


namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
    internal partial class PelroRio_DB_DCI_Market_Data
    {
        /// <summary>
        /// Returns today's published rows for the entity (matched on Call_Put) as a DataSet of six
        /// named tables: standard pairs, reverse pairs, and four pick lists for pairs, spreads,
        /// notional tiers and triggers. The login tier and product filters are added to all six
        /// statements in the same way. The yield column is rounded inside SQL according to
        /// CustomerYieldRoundingMethod.
        /// </summary>
        public DataSet DB_Get_TodayPublishedDetailsForLoginTier_WithDates(string EntityId, string sTenor, string sLoginTier, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals, bool bEnableBookBasedPublish)
        {
            // Holds the yield CASE expression built once below and pasted as text into both the
            // standard and reverse pair SELECTs.
            StringBuilder I_RoundingQuery = new StringBuilder();

            try
            {
                SQL = new StringBuilder();
                // Publish_Details is read through the common database accessor, and the same
                // accessor is used below for the Product_ID column check.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string sHalfFractionDecimal = "";

                // sHalfFractionDecimal is still empty here, so its length is 0 and the result is
                // "0." followed by CustomerYieldRoundingDecimals zeros and then "5". With 2
                // decimals this gives "0.005", half of the last kept digit. A negative decimal
                // count makes the string constructor throw.
                sHalfFractionDecimal = "0." + new string(Convert.ToChar("0"), CustomerYieldRoundingDecimals - Convert.ToInt32(sHalfFractionDecimal.ToString().Trim().Length)) + Convert.ToString(sHalfFractionDecimal) + "5";

                I_RoundingQuery.AppendLine(" ");

                // Rows whose Rounded_Yield is 'N/A' keep that text. Every other row gets the
                // expression chosen below, and the END appended afterwards closes this CASE.
                I_RoundingQuery.AppendLine(" (CASE WHEN LTRIM(RTRIM(Rounded_Yield)) = 'N/A' THEN Rounded_Yield ELSE ");
                // The method is trimmed and upper-cased before matching, so either the full name
                // or its single letter is accepted in any case. A null method throws a
                // NullReferenceException.
                if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND NORMAL" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "R")
                {
                    // Plain SQL ROUND of the numeric Computed_Yield to the configured number of
                    // decimals.
                    I_RoundingQuery.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield), " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND UP" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "U")
                {
                    // Adding half a unit before rounding pushes values up. With 2 decimals, 3.421
                    // + 0.005 = 3.426, which rounds to 3.43.
                    I_RoundingQuery.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield) + " + sHalfFractionDecimal + ", " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND DOWN" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "D")
                {
                    // Subtracting half a unit before rounding pushes values down. With 2 decimals,
                    // 3.429 - 0.005 = 3.424, which rounds to 3.42.
                    I_RoundingQuery.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield) - " + sHalfFractionDecimal + ", " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "TRUNCATE" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "T")
                {
                    // Truncation works on the text of Computed_Yield: it keeps everything up to
                    // the dot plus N more characters, or the whole string if there is no dot. For
                    // '3.4567' with 2 decimals, the dot is at 2, so SUBSTRING(…,1,4) gives '3.45'.
                    I_RoundingQuery.AppendLine(" CONVERT(NVARCHAR, ( SUBSTRING(Computed_Yield, 1, (CASE WHEN CHARINDEX('.', Computed_Yield, 0) = 0 THEN LEN(Computed_Yield) ELSE CHARINDEX('.', Computed_Yield, 0) + " + CustomerYieldRoundingDecimals.ToString() + " END) ) ) )");
                }
                else
                {
                    // Any unrecognised method falls back to the stored Rounded_Yield unchanged.
                    I_RoundingQuery.AppendLine(" CONVERT(NVARCHAR, ( Rounded_Yield ) )");
                }
                I_RoundingQuery.AppendLine(" END) ");

                // First result set: rows where the booked pair equals GO_Pair. It becomes the
                // StandardPair table.
                SQL.AppendLine(" SELECT BS_Pair [Pair],Soft_Tenor [Tenor],Deposit_Days [Number of Days],Value_Date [Value Date],Fixing_Date [Fixing Date],Maturity_Date [Maturity Date],GO_Spot [Spot Rate],GO_Points [Strike Points],GO_Strike [Strike Rate],Published_Spread [Spread],COALESCE(Publish_Notional_Tier, '') [Notional Tier],Strike_Type [Triggers],CONVERT(NVARCHAR, " + I_RoundingQuery + ") [Yield ( % p.a. )] ");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                // Day-level match: converting to NVARCHAR(11) keeps only the "Mon dd yyyy" part of
                // the default datetime text. Converting that back gives midnight, so any
                // Published_At on the server's current date qualifies.
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                SQL.AppendLine(" AND BS_Pair = GO_Pair ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                // The tier filter is applied only when book-based publishing is on and a non-blank
                // tier is given; otherwise rows from every Publish_Note are returned. A null
                // sLoginTier throws here.
                if (bEnableBookBasedPublish && sLoginTier.Trim() != "")
                {
                    SQL.AppendLine(" AND Publish_Note = @LoginTier ");
                }
                
                // The Product_ID filter is added only if the column exists in this database. Rows
                // with a null or empty Product_ID always pass; others must equal @ProductID.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }

                // Grouping on every selected column, plus the two yield columns the CASE reads,
                // collapses duplicate published rows.
                SQL.AppendLine(" GROUP BY BS_Pair ,Soft_Tenor,Deposit_Days,Value_Date,Fixing_Date,Maturity_Date,GO_Spot ,GO_Points ,GO_Strike ,Published_Spread,Publish_Notional_Tier,Rounded_Yield,Computed_Yield,Strike_Type  ");
                // Rows are sorted by pair, then tenor unit in the order D, W, M, Y, then leading
                // tenor characters, full tenor, spread and points. N/A points sort after numeric
                // points, because the first points key is null for numeric rows. Numeric points
                // are then ordered by absolute value.
                SQL.AppendLine(" ORDER BY BS_Pair,(CASE RIGHT(Soft_Tenor,1) WHEN 'D' THEN 1 WHEN 'W' THEN 2 WHEN 'M' THEN 3 WHEN 'Y' THEN 4 END),SUBSTRING(Soft_Tenor, 0, (LEN(Soft_Tenor) - 1)), Soft_Tenor,Published_Spread,case when GO_Points = 'N/A' then GO_Points end ,case when GO_Points <> 'N/A' then Abs(CONVERT(FLOAT, GO_Points)) end");

                // Second result set: rows where the booked pair differs from GO_Pair, with the
                // same columns, filters, grouping and ordering as the first. It becomes the
                // ReversePair table.
                SQL.AppendLine(" SELECT BS_Pair [Pair],Soft_Tenor [Tenor],Deposit_Days [Number of Days],Value_Date [Value Date],Fixing_Date [Fixing Date],Maturity_Date [Maturity Date],GO_Spot [Spot Rate],GO_Points [Strike Points],GO_Strike [Strike Rate],Published_Spread [Spread],COALESCE(Publish_Notional_Tier, '') [Notional Tier],Strike_Type [Triggers],CONVERT(NVARCHAR, " + I_RoundingQuery + ") [Yield ( % p.a. )]");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                SQL.AppendLine(" AND BS_Pair <> GO_Pair ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (bEnableBookBasedPublish && sLoginTier.Trim() != "")
                {
                    SQL.AppendLine(" AND Publish_Note = @LoginTier ");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }

                SQL.AppendLine(" GROUP BY BS_Pair ,Soft_Tenor,Deposit_Days,Value_Date,Fixing_Date,Maturity_Date,GO_Spot ,GO_Points ,GO_Strike ,Published_Spread,Publish_Notional_Tier,Rounded_Yield,Computed_Yield,Strike_Type  ");
                SQL.AppendLine(" ORDER BY BS_Pair,(CASE RIGHT(Soft_Tenor,1) WHEN 'D' THEN 1 WHEN 'W' THEN 2 WHEN 'M' THEN 3 WHEN 'Y' THEN 4 END),SUBSTRING(Soft_Tenor, 0, (LEN(Soft_Tenor) - 1)), Soft_Tenor,Published_Spread,case when GO_Points = 'N/A' then GO_Points end ,case when GO_Points <> 'N/A' then Abs(CONVERT(FLOAT, GO_Points)) end");

                // Pair list: one 'ALL' row combined by UNION with each distinct GO_Pair. UNION
                // also drops duplicates, and the ORDER BY sorts the combined list, so 'ALL' takes
                // its alphabetical place.
                SQL.AppendLine(" SELECT 'ALL' DataType, 'ALL' DataValue UNION");
                SQL.AppendLine(" SELECT DISTINCT '' DataType, GO_Pair AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (bEnableBookBasedPublish && sLoginTier.Trim() != "")
                {
                    SQL.AppendLine(" AND Publish_Note = @LoginTier ");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }
                SQL.AppendLine(" ORDER BY DataValue");

                //For Spread Data
                SQL.AppendLine(" SELECT 'ALL' DataType, 'ALL' DataValue UNION");
                // Spread list: DataType is Publish_Note with the 'Publish_Spread_' prefix removed,
                // and DataValue is the spread. The list is ordered by DataType.
                SQL.AppendLine(" SELECT DISTINCT REPLACE(Publish_Note, 'Publish_Spread_', '') DataType, Published_Spread AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (bEnableBookBasedPublish && sLoginTier.Trim() != "")
                {
                    SQL.AppendLine(" AND Publish_Note = @LoginTier ");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }
                SQL.AppendLine(" ORDER BY DataType");

                //For Notional Tier List
                SQL.AppendLine(" SELECT 'ALL' DataType, 'ALL' DataValue UNION");
                // Notional tier list: the 'Publish_Notional_' prefix is removed from each tier,
                // and the result is sorted by value, alphabetical position of 'ALL' included.
                SQL.AppendLine(" SELECT DISTINCT '' DataType, REPLACE(Publish_Notional_Tier, 'Publish_Notional_', '') AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (bEnableBookBasedPublish && sLoginTier.Trim() != "")
                {
                    SQL.AppendLine(" AND Publish_Note = @LoginTier ");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }
                SQL.AppendLine(" ORDER BY DataValue");

                //For Trigger which is Barrier Percentage and Strike Type
                SQL.AppendLine(" SELECT '1','ALL' DataType, 'ALL' DataValue UNION");
                SQL.AppendLine(" SELECT DISTINCT  '2', Barrier_Percentage AS DataType, Strike_Type AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (bEnableBookBasedPublish && sLoginTier.Trim() != "")
                {
                    SQL.AppendLine(" AND Publish_Note = @LoginTier ");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }
                SQL.AppendLine(" ");

                // All six statements share one parameter set, bound by name. @LoginTier and
                // @ProductID are bound even when none of the statements references them.
                IDbDataParameter[] oDbParams = new IDbDataParameter[5];
                oDbParams[0] = oConn.GetINParameter("@EntityID", EntityId, DbType.String);
                oDbParams[1] = oConn.GetINParameter("@LoginTier", sLoginTier, DbType.String);
                oDbParams[2] = oConn.GetINParameter("@ProductID", sProductId, DbType.String);

                DataSet ds = new DataSet("PublishDetails");
                ds.Tables.Add("StandardPair");
                // The whole six-statement batch runs in one call. The renaming below relies on
                // result sets arriving in statement order, so adding, removing or reordering a
                // SELECT shifts every table name after it. Fewer than six results makes Tables[5]
                // throw.
                oConn.FillDataSet(ds, SQL.ToString(), oDbParams, "StandardPair");
                ds.Tables[0].TableName = "StandardPair";
                ds.Tables[1].TableName = "ReversePair";
                ds.Tables[2].TableName = "PairList";
                ds.Tables[3].TableName = "SpreadList";
                ds.Tables[4].TableName = "NotionalList";
                ds.Tables[5].TableName = "TriggerList";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, dropping the references to the shared accessor
                // and builder so the next method starts fresh.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns notional bands from the DCD database. It filters by entity when BandNotional has
        /// a BN_Entity_Id column, and by product code when the entity's UseProductBasedNotionalTier
        /// flag is set.
        /// </summary>
        public DataTable DB_Get_NotionalBand(string I_Ccy, string I_EntityID,string I_ProductCode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL.AppendLine(" SELECT BandCode,BandDescription,LowerBound,UpperBound,ProductCcy,DenominationCcy,BN_Entity_Id,Product_Code ");
                SQL.AppendLine(" FROM BandNotional (NOLOCK) ");
                // The always-true condition lets each optional filter below start with AND.
                SQL.AppendLine(" WHERE 1 = 1 ");
                if(oConn.ColumnExists("BandNotional", "BN_Entity_Id"))
                {
                    SQL.AppendLine(" AND  BN_Entity_Id = @I_EntityID ");                
                }
                // The flag is read per entity, so I_EntityID must parse as an integer. A
                // non-numeric id throws a FormatException before any query runs.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseProductBasedNotionalTier", Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("  AND Product_Code = @I_ProductCode ");                
                }

                // All three parameters are bound whichever optional filters were added to the
                // text.
                IDbDataParameter[] oDbParams = new IDbDataParameter[3];
                oDbParams[0] = oConn.GetINParameter("@I_Ccy", I_Ccy, DbType.String);
                oDbParams[1] = oConn.GetINParameter("@I_EntityID", I_EntityID, DbType.String);
                oDbParams[2] = oConn.GetINParameter("@I_ProductCode", I_ProductCode, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oDbParams);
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
        /// Returns the latest spot rate for DepoCcy to AltCcy from the rates database. If only the
        /// reverse pair is stored, it returns the reciprocal of that rate, and -1 when neither
        /// direction exists.
        /// </summary>
        public double DB_Get_FXRate(string I_DepoCcy, string I_AltCcy)
        {
           
            try
            {

            
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            SQL.AppendLine(" SELECT CurrencySpotRate FROM  RatesSpotRates (NOLOCK) ");
            // Sorting by descending SpotRateId puts the most recently inserted rate in row 0.
            SQL.AppendLine(" WHERE DepositCurrency = @I_DepoCcy AND AlternateCurrency = @I_AltCcy Order By SpotRateId DESC ");

            IDbDataParameter[] oDbParams = new IDbDataParameter[2];
            oDbParams[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
            oDbParams[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);
            DataTable dtDetails = new DataTable();
            dtDetails = oConn.GetDataTable(SQL.ToString(), oDbParams);
            if (dtDetails.Rows.Count > 0)
            {
                // double.Parse on the cell text uses the current culture's number format.
                return double.Parse(dtDetails.Rows[0]["CurrencySpotRate"].ToString());
            }
            else
            {
                SQL = null;
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT CurrencySpotRate FROM  RatesSpotRates (NOLOCK) ");
                SQL.AppendLine(" WHERE DepositCurrency = @I_DepoCcy AND AlternateCurrency = @I_AltCcy Order By SpotRateId DESC ");

                IDbDataParameter[] oDbParams1 = new IDbDataParameter[2];
                // The values are swapped while the names stay the same, so this looks up the
                // reverse pair. If AltCcy to DepoCcy is stored as 0.8, the method returns 1 / 0.8
                // = 1.25.
                oDbParams1[0] = oConn.GetINParameter("@I_DepoCcy", I_AltCcy, DbType.String);
                oDbParams1[1] = oConn.GetINParameter("@I_AltCcy", I_DepoCcy, DbType.String);
                DataTable dtDetails1 = new DataTable();
                dtDetails1 = oConn.GetDataTable(SQL.ToString(), oDbParams1);
                if (dtDetails1.Rows.Count > 0)
                {
                    // A stored rate of 0 yields positive infinity here, because double division
                    // does not throw.
                    return (1 / double.Parse(dtDetails1.Rows[0]["CurrencySpotRate"].ToString()));
                }
                else
                {
                    // -1 is the not-found value for this method; callers must check for it rather
                    // than treating it as a rate.
                    return -1;
                }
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
        /// Builds a cross rate through an intermediate currency, trying three routes in turn. The
        /// first route is Depo→X with X→Alt, the second Depo→X with Alt→X, and the third X→Depo
        /// with X→Alt. Each route runs an existence query and then one query per leg. It returns
        /// 0.0 when no route exists or the needed divisor is zero.
        /// </summary>
        public double GetSimpleCrossRate(string I_DepoCcy,string I_AltCcy)
        {
            // Both rates start at MinValue but are always overwritten before any return uses them.
            double dAspotrate = double.MinValue, dbSPotrate = double.MinValue;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                // Route one chains two legs: A quotes DepoCcy against some currency X, and B
                // quotes that X against AltCcy.
                SQL.AppendLine(" SELECT A.SpotRateId,A.CurrencyPairId,A.CurrencySpotRate,A.CurrencyDate,A.CurrencyTime,A.DepositCurrency,A.AlternateCurrency,A.CurrencyPairMnemonic,A.Retail_Mid,A.LastRate,A.PerDiff ");
                SQL.AppendLine(" FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                SQL.AppendLine("  ON A.AlternateCurrency = B.DepositCurrency ");
                SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");


                IDbDataParameter[] oDbParams = new IDbDataParameter[2];
                oDbParams[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                oDbParams[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);
                DataTable dtDetails = new DataTable();
                dtDetails = oConn.GetDataTable(SQL.ToString(), oDbParams);
                // The first query only tests whether a route exists. The following queries take
                // the A leg with the highest SpotRateId over the joined rows and the B leg from
                // that same joined row, so both legs share one intermediate currency.
                if (dtDetails.Rows.Count > 0)
                {
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT A.CurrencySpotRate AS ASpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                    SQL.AppendLine("  ON A.AlternateCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    SQL.AppendLine("  ORDER BY (A.spotRateId) Desc ");

                    IDbDataParameter[] oDbParamsA = new IDbDataParameter[2];
                    oDbParamsA[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oDbParamsA[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String); ;
                  
                    // Rows[0] is safe here because the existence query above already returned rows
                    // for the same join.
                    dAspotrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDbParamsA).Rows[0]["ASpotRate"].ToString());

                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT B.CurrencySpotRate AS BSpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                    SQL.AppendLine("  ON A.AlternateCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    SQL.AppendLine("  ORDER BY (A.spotRateId) Desc, (B.spotRateId) Desc ");


                    IDbDataParameter[] oDbParamsB = new IDbDataParameter[2];
                    oDbParamsB[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oDbParamsB[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String); ;

                    dbSPotrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDbParamsB).Rows[0]["BSpotRate"].ToString());

                    // Chained legs multiply. If Depo→X is 1.5 and X→Alt is 2, then Depo→Alt is 3.
                    return dAspotrate * dbSPotrate;
                }
                else
                {
                    SQL = null;
                    SQL = new StringBuilder();
                    // A fresh accessor replaces the one in oConn before the second route is tried.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                    SQL.AppendLine(" SELECT A.SpotRateId,A.CurrencyPairId,A.CurrencySpotRate,A.CurrencyDate,A.CurrencyTime,A.DepositCurrency,A.AlternateCurrency,A.CurrencyPairMnemonic,A.Retail_Mid,A.LastRate,A.PerDiff ");
                    SQL.AppendLine(" FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                    // Route two: both rows quote against a shared alternate currency X, with A as
                    // Depo→X and B as Alt→X.
                    SQL.AppendLine("  ON A.AlternateCurrency = B.AlternateCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.DepositCurrency = @I_AltCcy ");

                    IDbDataParameter[] oDbParams1 = new IDbDataParameter[2];
                    oDbParams1[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oDbParams1[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);
                    DataTable dtDetails1 = new DataTable();
                    dtDetails1 = oConn.GetDataTable(SQL.ToString(), oDbParams1);
                    if (dtDetails1.Rows.Count > 0)
                    {
                         SQL = null;
                         SQL = new StringBuilder();
                        SQL.AppendLine(" SELECT A.CurrencySpotRate AS ASpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                         SQL.AppendLine("  ON A.AlternateCurrency = B.AlternateCurrency ");
                         SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                         SQL.AppendLine("  AND B.DepositCurrency = @I_AltCcy ");
                         SQL.AppendLine("  ORDER BY (A.spotRateId) Desc ");

                         IDbDataParameter[] oDbParams1A = new IDbDataParameter[2];
                         oDbParams1A[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                         oDbParams1A[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String); ;

                         dAspotrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDbParams1A).Rows[0]["ASpotRate"].ToString());

                         SQL = null;
                         SQL = new StringBuilder();
                         SQL.AppendLine(" SELECT B.CurrencySpotRate AS BSpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                         SQL.AppendLine("  ON A.AlternateCurrency = B.AlternateCurrency ");
                         SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                         SQL.AppendLine("  AND B.DepositCurrency = @I_AltCcy ");
                         SQL.AppendLine("  ORDER BY (A.spotRateId) Desc, (B.spotRateId) Desc ");


                         IDbDataParameter[] oDbParams1B = new IDbDataParameter[2];
                         oDbParams1B[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                         oDbParams1B[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String); ;

                         dbSPotrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDbParams1B).Rows[0]["BSpotRate"].ToString());
                        
                        if(dbSPotrate!=0)
                        {
                         // Dividing the legs cancels X. If Depo→X is 1.5 and Alt→X is 3, then
                         // Depo→Alt is 1.5 / 3 = 0.5.
                         return dAspotrate * (1 / dbSPotrate);
                        }
                        else
                        {
                         // A zero second leg returns 0.0 instead of dividing.
                         return 0.0;
                        }

                    }
                    else
                    {
                        SQL = null;
                        SQL = new StringBuilder();
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        SQL.AppendLine(" SELECT A.SpotRateId,A.CurrencyPairId,A.CurrencySpotRate,A.CurrencyDate,A.CurrencyTime,A.DepositCurrency,A.AlternateCurrency,A.CurrencyPairMnemonic,A.Retail_Mid,A.LastRate,A.PerDiff ");
                        SQL.AppendLine(" FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                        // Route three: both rows share a deposit currency X, with A as X→Depo and
                        // B as X→Alt.
                        SQL.AppendLine("  ON A.DepositCurrency = B.DepositCurrency ");
                        SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                        SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");

                        IDbDataParameter[] oDbParams2 = new IDbDataParameter[2];
                        oDbParams2[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                        oDbParams2[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);
                        DataTable dtDetails2 = new DataTable();
                        dtDetails2 = oConn.GetDataTable(SQL.ToString(), oDbParams2);
                        if (dtDetails2.Rows.Count > 0)
                        {
                            SQL = null;
                            SQL = new StringBuilder();
                            SQL.AppendLine(" SELECT A.CurrencySpotRate AS ASpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                            SQL.AppendLine("  ON A.DepositCurrency = B.DepositCurrency ");
                            SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                            SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                            SQL.AppendLine("  ORDER BY (A.spotRateId) Desc ");

                            IDbDataParameter[] oDbParams2A = new IDbDataParameter[2];
                            oDbParams2A[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                            oDbParams2A[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String); ;

                            dAspotrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDbParams2A).Rows[0]["ASpotRate"].ToString());

                            SQL = null;
                            SQL = new StringBuilder();
                            SQL.AppendLine(" SELECT B.CurrencySpotRate AS BSpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                            SQL.AppendLine("  ON A.DepositCurrency = B.DepositCurrency ");
                            SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                            SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                            SQL.AppendLine("  ORDER BY (A.spotRateId) Desc, (B.spotRateId) Desc ");


                            IDbDataParameter[] oDbParams2B = new IDbDataParameter[2];
                            oDbParams2B[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                            oDbParams2B[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String); ;

                            dbSPotrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDbParams2B).Rows[0]["BSpotRate"].ToString());
                            if (dAspotrate != 0)
                            {
                                // Inverting the first leg cancels X. If X→Depo is 2 and X→Alt is
                                // 3, then Depo→Alt is 3 / 2 = 1.5.
                                return (1 / dAspotrate) * dbSPotrate;
                            }
                            else
                            {
                                return 0.0;
                            }
                        }
                        else
                        {
                            // No route in any of the three shapes returns 0.0. This differs from
                            // the -1 used by DB_Get_FXRate.
                            return 0.0;
                        }
            }

                    }
            
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears the shared fields on every exit, including the early returns inside the
                // try block.
                oConn = null;
                SQL = null;
            }
        }
    }
}
