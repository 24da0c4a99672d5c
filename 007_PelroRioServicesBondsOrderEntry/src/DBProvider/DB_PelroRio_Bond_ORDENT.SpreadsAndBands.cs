/*
 * Looks up bond order-entry reference data from the common database: minimum nominal and increment
 * rules, special sales spreads, the notional, maturity, yield and delta band tables, and the
 * customer, dealer and book codes used to pick a spread. Every query method follows the same
 * pattern. It sets the shared oConn and SQL fields, builds parameterised SQL line by line, runs it
 * through the accessor's GetDataTable or ExecuteStoredProc, and clears the fields again in its
 * finally block. Several methods read per-entity flags from PELRORIO_ENTITY_CONFIG, or check
 * ColumnExists, to decide at run time which columns and filters go into the SQL.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    internal partial class DB_PelroRio_Bond_ORDENT
    {

        /// <summary>
        /// Resolves Min_Nominal and Min_Increment from Min_NominalIncrement_SetUp by trying four
        /// queries, each broader than the last, and returning the first result that has rows. The
        /// tiers are: an instrument exception, an exact currency match, the currency with 'ALL'
        /// allowed for the laddered and auction flags, and the 'DEFAULT' currency row. For example,
        /// a bond with no exception row whose currency has no set-up row falls through the first
        /// three tiers and gets the entity's DEFAULT row.
        /// </summary>
        public DataTable DB_Get_MinNominalAndIncrementAmount(string Entity_ID, string ccy, string ISIN, string BBG_ID, string IndustrySector, string LadderedYN ,string AuctionYN)
        {
            SQL = new System.Text.StringBuilder();
            // One array of seven slots is reused by every tier; the later tiers overwrite all
            // seven slots before each query runs.
            IDbDataParameter[] oParameters = new IDbDataParameter[7];
            // The table name is never used by callers, because each query replaces dt with its own
            // result table.
            DataTable dt = new DataTable("DUMMY");



            try
            {
                // The accessor is stored in the shared oConn field, and the finally block clears
                // it so no later call finds a stale connection object.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);  //UT_Bond


                SQL.AppendLine("SELECT Min_Nominal,Min_Increment FROM ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Min_NominalIncrement_SetUp " + DB_Com_Methods.WNLC());
                // Tier 1 matches on the BBG ID or the ISIN exception columns only, ignoring
                // currency and sector. The "<> ''" guards stop a blank input from matching rows
                // whose exception column is blank; for example, BBG_ID "" against BBGID_Exceptions
                // "" fails on BBGID_Exceptions <> ''.
                SQL.AppendLine("WHERE SetUp_Entity_ID = @Entity_ID and  ((BBGID_Exceptions=@BBG_ID and BBGID_Exceptions <> '') or (ISIN_Exceptions = @ISIN and ISIN_Exceptions <> '')) and LadderedYN = @LadderedYN and AuctionYN = @AuctionYN ");
                oParameters[0] = oConn.GetINParameter("@Entity_ID", Entity_ID, DbType.String);
                oParameters[1] = oConn.GetINParameter("@BBG_ID", BBG_ID, DbType.String);
                oParameters[2] = oConn.GetINParameter("@ISIN", ISIN, DbType.String);
                oParameters[3] = oConn.GetINParameter("@LadderedYN", LadderedYN, DbType.String);
                oParameters[4] = oConn.GetINParameter("@AuctionYN", AuctionYN, DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), oParameters);

                // If any row is found the lookup stops here, so an instrument exception always
                // overrides currency-level rules.
                if (dt.Rows.Count > 0)
                {                  
                    return dt;
                }

                SQL = new System.Text.StringBuilder();
                SQL.AppendLine("SELECT Min_Nominal,Min_Increment FROM ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Min_NominalIncrement_SetUp " + DB_Com_Methods.WNLC());
                // Tier 2 takes only general rows (both exception columns null or blank) for this
                // exact currency, with the industry sector or 'ALL', and the laddered and auction
                // flags matched exactly.
                SQL.AppendLine("WHERE SetUp_Entity_ID = @Entity_ID and Currency = @Currency and (Upper(BBGID_Exceptions) is null or BBGID_Exceptions = '') and (Upper(ISIN_Exceptions) is null or ISIN_Exceptions = '') and (Upper(Industry_Sector) = @IndustrySector or Upper(Industry_Sector) = 'ALL') and LadderedYN = @LadderedYN and AuctionYN = @AuctionYN ");
                oParameters[0] = oConn.GetINParameter("@Entity_ID", Entity_ID, DbType.String);
                oParameters[1] = oConn.GetINParameter("@Currency", ccy, DbType.String);
                oParameters[2] = oConn.GetINParameter("@BBG_ID", BBG_ID, DbType.String);
                oParameters[3] = oConn.GetINParameter("@ISIN", ISIN, DbType.String);
                oParameters[4] = oConn.GetINParameter("@IndustrySector", IndustrySector, DbType.String);
                oParameters[5] = oConn.GetINParameter("@LadderedYN", LadderedYN, DbType.String);
                oParameters[6] = oConn.GetINParameter("@AuctionYN", AuctionYN, DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), oParameters);

                if (dt.Rows.Count > 0)
                {
                    return dt;
                }

                SQL = new System.Text.StringBuilder();
                SQL.AppendLine("SELECT Min_Nominal,Min_Increment FROM ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Min_NominalIncrement_SetUp " + DB_Com_Methods.WNLC());
                // Tier 3 differs from tier 2 only in accepting 'ALL' for LadderedYN and AuctionYN,
                // so a currency row set up for all laddered or auction types is found once no
                // exact-flag row exists.
                SQL.AppendLine("WHERE SetUp_Entity_ID = @Entity_ID and (Upper(Currency) = @Currency ) and (Upper(BBGID_Exceptions) is null or BBGID_Exceptions = '') and (Upper(ISIN_Exceptions) is null or ISIN_Exceptions = '') and (Upper(Industry_Sector) = @IndustrySector or Upper(Industry_Sector) = 'ALL') and (LadderedYN = @LadderedYN or LadderedYN = 'ALL') and (AuctionYN = @AuctionYN or AuctionYN = 'ALL') ");
                oParameters[0] = oConn.GetINParameter("@Entity_ID", Entity_ID, DbType.String);
                oParameters[1] = oConn.GetINParameter("@Currency", ccy, DbType.String);
                oParameters[2] = oConn.GetINParameter("@BBG_ID", BBG_ID, DbType.String);
                oParameters[3] = oConn.GetINParameter("@ISIN", ISIN, DbType.String);
                oParameters[4] = oConn.GetINParameter("@IndustrySector", IndustrySector, DbType.String);
                oParameters[5] = oConn.GetINParameter("@LadderedYN", LadderedYN, DbType.String);
                oParameters[6] = oConn.GetINParameter("@AuctionYN", AuctionYN, DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), oParameters);

                if (dt.Rows.Count > 0)
                {
                    return dt;
                }

                SQL = new System.Text.StringBuilder();
                SQL.AppendLine("SELECT Min_Nominal,Min_Increment FROM ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Min_NominalIncrement_SetUp " + DB_Com_Methods.WNLC());
                // Tier 4 ignores the caller's currency and uses the entity's 'DEFAULT' currency
                // row, still filtered by sector and by the laddered and auction flags (or 'ALL').
                SQL.AppendLine("WHERE SetUp_Entity_ID = @Entity_ID and (Upper(Currency) = 'DEFAULT') and (Upper(BBGID_Exceptions) is null or BBGID_Exceptions = '') and (Upper(ISIN_Exceptions) is null or ISIN_Exceptions = '') and (Upper(Industry_Sector) = @IndustrySector or Upper(Industry_Sector) = 'ALL') and  (LadderedYN = @LadderedYN or LadderedYN = 'ALL') and (AuctionYN = @AuctionYN or AuctionYN = 'ALL') ");
                oParameters[0] = oConn.GetINParameter("@Entity_ID", Entity_ID, DbType.String);
                oParameters[1] = oConn.GetINParameter("@Currency", ccy, DbType.String);
                oParameters[2] = oConn.GetINParameter("@BBG_ID", BBG_ID, DbType.String);
                oParameters[3] = oConn.GetINParameter("@ISIN", ISIN, DbType.String);
                oParameters[4] = oConn.GetINParameter("@IndustrySector", IndustrySector, DbType.String);
                oParameters[5] = oConn.GetINParameter("@LadderedYN", LadderedYN, DbType.String);
                oParameters[6] = oConn.GetINParameter("@AuctionYN", AuctionYN, DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), oParameters);

                // The last tier's result is returned even when it is empty, so callers receive a
                // table with the two columns and zero rows when no rule applies at all.
                return dt;
            }
            catch (System.Exception ex)
            {
                // Failures go back to the service caller as a FaultException carrying only the
                // innermost exception's message.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParameters = null;
            }
        }

        /// <summary>
        /// Runs the stored procedure USP_TokenInsertion_Order_RM_Bonds_Inventory for one order and
        /// login, and returns the success flag that ExecuteStoredProc reports. Exceptions are
        /// turned into a FaultException in the same way as in the min-nominal lookup.
        /// </summary>
        public bool DB_TokenInsertion_Inventory(string Order_id, string login_id)
        {
            IDbDataParameter[] oParameters = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);  //UT_Bond

                oParameters[0] = oConn.GetINParameter("@Order_id", Order_id, DbType.String);
                oParameters[1] = oConn.GetINParameter("@login_id", login_id, DbType.String);


                if (oConn.ExecuteStoredProc("USP_TokenInsertion_Order_RM_Bonds_Inventory", oParameters))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParameters = null;
            }
        }



        #region "Moved From ND"

        /// <summary>
        /// Builds the special-spread query from many matching dimensions and returns every
        /// candidate row, highest priority first. In nearly every dimension a row stored as
        /// 'Default' or 'Ignore' matches any input. The per-entity flags decide which extra columns
        /// and filters are included, so the result's column set can differ between entities.
        /// I_EntityID is passed to Convert.ToInt32 for every flag lookup, so it must be numeric
        /// text. I_DepoCcy and I_Location have methods called on them directly, so neither may be
        /// null.
        /// </summary>
        public DataTable DB_Get_SpecialSpread(
            string I_EntityID,
            string I_NotionalBand,
            string I_MaturityBand,
            string I_YieldBand,
            string I_DeltaBand,
            string I_CustomerGroup,
            string I_CustomerType,
            string I_CustomerName,
            string I_DealerName,
            string I_BookName,
            bool bCaptureSpreadsByProduct,
            bool bCaptureSpreadsByValidDateRange,
            string TradeDate,
            string I_ProductCode,
            string I_DepoCcy,
            string I_AltCcy,
            string I_DealerGroup,
            string I_CustomerIdType,
            string I_CustomerRelPckCode,
            string I_CustomerStaffIndicator,
            string I_Location)
        {
            try
            {
                // All nineteen parameters are bound every time, whether or not the optional
                // clauses that use them were added to the SQL.
                IDbDataParameter[] oParameters = new IDbDataParameter[19];
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("   SELECT SalesSpread, ManualPriority, SystemPriority,Bid_Spread,Ask_Spread ");
                // With the advanced-rules flag on, the percentage limits and the maximum deal
                // notional are returned as well. The same flag is read again below to add the
                // matching dealer-group, ID-type and relationship filters, so the extra columns
                // and those filters always come together.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAdvancedSpreadRulesFeature", System.Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("   ,Max_Spread_Percentage, Min_Spread_Percentage, Max_Deal_Notional ");
                }
                // Spread_Type is returned only for entities with this flag, so callers must not
                // expect the column otherwise.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("SpecialSpreadBasedOnType", System.Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("   ,Spread_Type ");
                }
                SQL.AppendLine("     , Remarks ");
                SQL.AppendLine("     FROM  SpecialSpread with (nolock) ");
                // The notional and maturity inputs can be comma-separated lists, split into rows
                // by ParmsToList. For example, I_NotionalBand "N1,N2" matches rows banded N1, N2,
                // Default or Ignore.
                SQL.AppendLine(" WHERE (NotionalBand in ('Default', 'Ignore') OR NotionalBand in (select value from " + PELRORIO_DBN.Instance().CommonDBName + "..ParmsToList(@I_NotionalBand,',') ))");
                SQL.AppendLine(" AND  (MaturityBand in ('Default', 'Ignore') OR MaturityBand in (select value from " + PELRORIO_DBN.Instance().CommonDBName + "..ParmsToList(@I_MaturityBand,',') ))");
                // Yield and delta bands, by contrast, accept only a single band code each.
                SQL.AppendLine("     AND (YieldBand IN ('Default', 'Ignore') OR YieldBand = @I_YieldBand ) ");
                SQL.AppendLine("     AND (DeltaBand IN ('Default', 'Ignore') OR DeltaBand = @I_DeltaBand ) ");
                // CustomerKey says which customer attribute the row targets ('Group', 'Type' or
                // 'Customer'), and CustomerCode is compared against the matching input. A row
                // keyed 'Type' is therefore unaffected by the customer's name or group.
                SQL.AppendLine("     AND ((CustomerKey IN ('Default', 'Ignore')) OR (CustomerKey ='Group' AND CustomerCode = @I_CustomerGroup)  OR (CustomerKey ='Type' AND CustomerCode = @I_CustomerType )  OR (CustomerKey ='Customer' AND CustomerCode = @I_CustomerName ))  ");
                SQL.AppendLine("     AND ((DealerKey IN ('Default', 'Ignore'))  OR (DealerKey ='Dealer' AND DealerCode = @I_DealerName  ))  ");
                SQL.AppendLine("     AND ((BookKey IN ('Default', 'Ignore'))   OR (BookKey ='Book' AND BookCode = @I_BookName ))  ");

                // When spreads are not captured by product, only generic rows or rows for 'BOND'
                // qualify, and I_ProductCode is ignored.
                if (bCaptureSpreadsByProduct)
                {
                    SQL.AppendLine("   AND (Product IN ('Default', 'Ignore', @I_ProductCode  ) ) ");
                }
                else
                {
                    SQL.AppendLine("     AND (Product IN ('Default', 'Ignore','BOND') )   ");
                }

                // A non-blank deposit currency needs an exact DepositCurrency match with no
                // Default/Ignore wildcard. A blank one, after trimming, matches only rows stored
                // as 'Default'.
                if (I_DepoCcy.Trim() != "")
                {
                    SQL.AppendLine("     AND DepositCurrency = @I_DepoCcy   ");
                }
                else
                {
                    SQL.AppendLine("     AND DepositCurrency = 'Default'  ");
                }

                // The pair is built in SQL as deposit currency, " - ", alternate currency; for
                // example "USD" and "SGD" give "USD - SGD". The pair must be stored in exactly
                // that form, spaces included.
                SQL.AppendLine("     AND (CurrencyPair IN ('Default', 'Ignore',  @I_DepoCcy   + ' - ' +  @I_AltCcy  ) )   ");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAdvancedSpreadRulesFeature", System.Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("     AND (DealerGroup in ('Default', 'Ignore', @I_DealerGroup  ) )  ");
                    SQL.AppendLine("     AND (CustomerID_Type in ('Default', 'Ignore', @I_CustomerIdType ) ) ");
                    SQL.AppendLine("     AND (Relationship_Package_Code in ('Default', 'Ignore', @I_CustomerRelPckCode  ) ) ");
                }

                // The staff filter needs both the entity flag and the BANK_STAFF_YN column to be
                // present, so schemas without the column still run the query.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseSpecialSpreadForBankStaff", System.Convert.ToInt32(I_EntityID), "") && oConn.ColumnExists("SpecialSpread","BANK_STAFF_YN"))
                {
                     SQL.AppendLine("   AND ( (BANK_STAFF_YN IN ('Default', 'Ignore') ) OR ( BANK_STAFF_YN =  @I_CustomerStaffIndicator ) ) ");
                }

                // Without multi-entity mode, spreads are not filtered by entity at all.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMultientity", System.Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("     AND Spread_Entity_Id = @I_EntityID  ");
                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseLocationInSpecialSpread", System.Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("     AND (Booklocation in ('Default', 'Ignore', @I_Location  ) )  ");
                }

                
                if (bCaptureSpreadsByValidDateRange)
                {
                    // Nesting the date through NVARCHAR(11) and back drops the time of day on both
                    // sides. A trade at any time on the validto date therefore still falls inside
                    // the range.
                    SQL.AppendLine(" AND  CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, @TradeDate))) between CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, validfrom))) AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, validto))) ");
                }

                // Candidates are sorted by manual priority, then system priority, so a caller
                // reading the first row gets the most specific or most preferred rule.
                SQL.AppendLine("     ORDER BY ManualPriority DESC,SystemPriority DESC  ");

                oParameters[0] = oConn.GetINParameter("@I_NotionalBand", I_NotionalBand, DbType.String);
                oParameters[1] = oConn.GetINParameter("@I_MaturityBand", I_MaturityBand, DbType.String);
                oParameters[2] = oConn.GetINParameter("@I_YieldBand", I_YieldBand, DbType.String);
                oParameters[3] = oConn.GetINParameter("@I_DeltaBand", I_DeltaBand, DbType.String);
                oParameters[4] = oConn.GetINParameter("@I_CustomerGroup", I_CustomerGroup, DbType.String);
                oParameters[5] = oConn.GetINParameter("@I_CustomerType", I_CustomerType, DbType.String);
                oParameters[6] = oConn.GetINParameter("@I_CustomerName", Core_String.gFixSQLString(I_CustomerName), DbType.String);
                oParameters[7] = oConn.GetINParameter("@I_DealerName", I_DealerName, DbType.String);
                oParameters[8] = oConn.GetINParameter("@I_BookName", I_BookName, DbType.String);
                oParameters[9] = oConn.GetINParameter("@I_ProductCode", I_ProductCode, DbType.String);
                oParameters[10] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                oParameters[11] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);
                oParameters[12] = oConn.GetINParameter("@I_DealerGroup", I_DealerGroup, DbType.String);
                oParameters[13] = oConn.GetINParameter("@I_CustomerIdType", I_CustomerIdType, DbType.String);
                oParameters[14] = oConn.GetINParameter("@I_CustomerRelPckCode", I_CustomerRelPckCode, DbType.String);
                oParameters[15] = oConn.GetINParameter("@I_CustomerStaffIndicator", I_CustomerStaffIndicator, DbType.String);
                oParameters[16] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);
                oParameters[17] = oConn.GetINParameter("@I_Location", I_Location.ToString(), DbType.String);
                oParameters[18] = oConn.GetINParameter("@TradeDate", TradeDate, DbType.String);

                return (oConn.GetDataTable(SQL.ToString(), oParameters));
            }
            catch (System.Exception ex)
            {
                // Errors are rethrown as they are, not wrapped in a FaultException as in the first
                // two methods.
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the notional band definitions (code, bounds and currencies) for an entity,
        /// optionally limited to one product. The SQL does not choose a band for a given amount, so
        /// the caller compares against LowerBound and UpperBound itself.
        /// </summary>
        public DataTable DB_Get_NotionalBand(String I_Ccy, String I_EntityID,String I_ProductCode)
        {
            IDbDataParameter[] oParameters = new IDbDataParameter[3];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT BandCode,BandDescription,LowerBound,UpperBound,ProductCcy,DenominationCcy,BN_Entity_Id,Product_Code ");
                SQL.AppendLine(" FROM BandNotional (NOLOCK) ");
                // "1 = 1" lets each optional condition be appended as "AND ..." without tracking
                // whether it is the first condition.
                SQL.AppendLine(" WHERE 1 = 1 ");
                // The entity filter is added only when BN_Entity_Id exists in BandNotional;
                // without it, bands from all entities are returned.
                if (oConn.ColumnExists("BandNotional", "BN_Entity_Id"))
                {
                    SQL.AppendLine(" AND  BN_Entity_Id = @I_EntityID ");
                }

                // Product-specific notional tiers apply only when the entity enables them;
                // otherwise bands for every product come back.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseProductBasedNotionalTier", Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("  AND Product_Code = @I_ProductCode ");
                }

                oParameters[0] = oConn.GetINParameter("@I_Ccy", I_Ccy, DbType.String);
                oParameters[1] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);
                oParameters[2] = oConn.GetINParameter("@I_ProductCode", I_ProductCode, DbType.String);

                return (oConn.GetDataTable(SQL.ToString(), oParameters));
            }
            catch (System.Exception ex)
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
        /// Returns the maturity band definitions for an entity, built in the same way as the
        /// notional bands. The entity column is checked with ColumnExists, and the product filter
        /// depends on the UseProductBasedMaturityTier flag.
        /// </summary>
        public DataTable DB_Get_MaturityBand(String I_DepoCcy, String I_EntityID,String I_ProductCode)
        {
            IDbDataParameter[] oParameters = new IDbDataParameter[3];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("  SELECT ID,BandCode,BandDescription,LowerBound,UpperBound,ProductCcy,DenominationMat,BM_Entity_Id,ProductCcyPair,DenominationDelta,Product_Code ");
                SQL.AppendLine("  FROM BandMaturity (NOLOCK) ");
                SQL.AppendLine("  WHERE 1 = 1 ");
                // Same schema check as for notional bands; without BM_Entity_Id, rows from all
                // entities are returned.
                if (oConn.ColumnExists("BandMaturity", "BM_Entity_Id"))
                {
                    SQL.AppendLine(" AND BM_Entity_Id = @I_EntityID ");
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseProductBasedMaturityTier", Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine(" AND Product_Code = @I_ProductCode ");
                }

                oParameters[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                oParameters[1] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);
                oParameters[2] = oConn.GetINParameter("@I_ProductCode", I_ProductCode, DbType.String);

                return (oConn.GetDataTable(SQL.ToString(), oParameters));
            }
            catch (System.Exception ex)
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
        /// Returns the yield band definitions, filtered by entity only when bandyield has the
        /// BY_Entity_Id column. There is no product filter.
        /// </summary>
        public DataTable DB_Get_YieldBand(String I_DepoCcy, string I_EntityID)
        {
            IDbDataParameter[] oParameters = new IDbDataParameter[2];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("  SELECT ID,BandCode,BandDescription,LowerBound,UpperBound,ProductCcy,DenominationYield,BY_Entity_Id ");
                SQL.AppendLine("  FROM bandyield (NOLOCK) ");
                SQL.AppendLine("  WHERE 1 = 1 ");
                if (oConn.ColumnExists("bandyield", "BY_Entity_Id"))
                {
                    SQL.AppendLine(" AND BY_Entity_Id = @I_EntityID ");
                }
                oParameters[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                oParameters[1] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);

                return (oConn.GetDataTable(SQL.ToString(), oParameters));
            }
            catch (System.Exception ex)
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
        /// Returns the delta bands for one currency pair and product code, with the entity filter
        /// added only when banddelta has BD_Entity_Id.
        /// </summary>
        public DataTable DB_Get_DeltaBand(String I_CcyPair, string I_EntityID, string ProductCode, string ProductID)
        {
            IDbDataParameter[] oParameters = new IDbDataParameter[3];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("  SELECT ID,BandCode,BandDescription,LowerBound,UpperBound,ProductCcyPair,DenominationDelta,BD_Entity_Id,product_code ");
                SQL.AppendLine("  FROM banddelta (NOLOCK) ");
                // The currency-pair and product-code filters are always applied, unlike the
                // optional ones in the other band queries.
                SQL.AppendLine("  WHERE ProductCcyPair = @I_CcyPair ");
                if (oConn.ColumnExists("banddelta", "BD_Entity_Id"))
                {
                    SQL.AppendLine(" AND BD_Entity_Id = @I_EntityID ");
                }
                // This clause is appended after the optional entity clause; because both begin
                // with AND, their order does not change the result.
                SQL.AppendLine("  AND Product_Code=@ProductCode");

                oParameters[0] = oConn.GetINParameter("@I_CcyPair", I_CcyPair, DbType.String);
                oParameters[1] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);
                oParameters[2] = oConn.GetINParameter("@ProductCode", ProductCode, DbType.String);

                return (oConn.GetDataTable(SQL.ToString(), oParameters));
            }
            catch (System.Exception ex)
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
        /// Returns the CustomerType of the customer with this exact name, or an empty string when
        /// there is no row.
        /// </summary>
        public string DB_Get_CustomerType(String I_CustomerName)
        {
            DataTable dtResult;

            IDbDataParameter[] oParameters = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("  SELECT CustomerType FROM CustomerDetails (NOLOCK) ");
                SQL.AppendLine("  WHERE CustomerName = @I_CustomerName ");

                // The name goes through gFixSQLString before binding, the same treatment the
                // spread query gives I_CustomerName.
                oParameters[0] = oConn.GetINParameter("@I_CustomerName", Core_String.gFixSQLString(I_CustomerName), DbType.String);

                dtResult = oConn.GetDataTable(SQL.ToString(), oParameters);

                // With several matching rows the first one is used; there is no ORDER BY, so which
                // row comes first is not fixed.
                if (dtResult.Rows.Count > 0)
                {
                    // A DataRow value is never C# null. A database NULL arrives as DBNull, whose
                    // ToString returns an empty string, so the result is "" in that case too.
                    if (dtResult.Rows[0]["CustomerType"] != null)
                    {
                        return dtResult.Rows[0]["CustomerType"].ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
            catch (System.Exception ex)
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
        /// Returns the CustomerGroup for a customer, matched on CustomerId, or an empty string when
        /// none is found. The null and first-row handling is the same as in DB_Get_CustomerType.
        /// </summary>
        public string DB_Get_CustomerGroup(String I_CustomerCode)
        {
            DataTable dtResult;
            IDbDataParameter[] oParameters = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("  SELECT CustomerGroup FROM CustomerGroup (NOLOCK) ");
                SQL.AppendLine("  WHERE CustomerId = @I_CustomerCode ");

                oParameters[0] = oConn.GetINParameter("@I_CustomerCode", Core_String.gFixSQLString(I_CustomerCode), DbType.String);

                dtResult = oConn.GetDataTable(SQL.ToString(), oParameters);

                if (dtResult.Rows.Count > 0)
                {
                    if (dtResult.Rows[0]["CustomerGroup"] != null)
                    {
                        return dtResult.Rows[0]["CustomerGroup"].ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
            catch (System.Exception ex)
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
        /// Finds the relationship-manager group name for a dealer within one entity. The subquery
        /// collects the group keys the dealer belongs to; the outer query keeps the groups owned by
        /// the entity and takes the first row's name, or an empty string.
        /// </summary>
        public string DB_Get_DealerGroup(String I_DealerName, long I_EntityID)
        {
            DataTable dtResult;
            IDbDataParameter[] oParameters = new IDbDataParameter[2];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("  SELECT RM_Group_Name FROM RM_Group_Master (NOLOCK) ");
                SQL.AppendLine("  WHERE RM_Group_Key IN (SELECT RM_Group_Key ");
                SQL.AppendLine("  FROM RM_Group_Details (NOLOCK) ");
                // Trimming both the stored name and the bound parameter stops leading or trailing
                // spaces on either side from blocking a match; a null dealer name throws on Trim.
                SQL.AppendLine("  WHERE LTRIM(RTRIM(Rel_Manager_Name)) = @I_DealerName ");
                // When main-group history is enabled, only memberships flagged as the dealer's
                // main group count. The clause must be appended before the closing parenthesis
                // below so that it stays inside the subquery.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", I_EntityID, ""))
                {
                    SQL.AppendLine("  AND LTRIM(RTRIM(RMMainGroup_YN)) = 'Y' ");
                }
                SQL.AppendLine("   ) ");
                // The entity filter is applied to the group master outside the subquery, so
                // memberships in other entities' groups are dropped here.
                SQL.AppendLine("  AND rm_entity_id= @I_EntityID ");

                oParameters[0] = oConn.GetINParameter("@I_DealerName", Core_String.gFixSQLString(I_DealerName.Trim()), DbType.String);
                oParameters[1] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);

                dtResult = oConn.GetDataTable(SQL.ToString(), oParameters);

                if (dtResult.Rows.Count > 0)
                {
                    if (dtResult.Rows[0]["RM_Group_Name"] != null)
                    {
                        return dtResult.Rows[0]["RM_Group_Name"].ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
            catch (System.Exception ex)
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
        /// Returns the BookName stored for a dealer in DealerDetails, or an empty string when no
        /// row is found.
        /// </summary>
        public string DB_Get_Dealer_BookName(String I_DealerName)
        {
            DataTable dtResult;
            IDbDataParameter[] oParameters = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("  SELECT BookName FROM DealerDetails (NOLOCK) ");
                SQL.AppendLine("  WHERE DealerName = @I_DealerName ");

                oParameters[0] = oConn.GetINParameter("@I_DealerName", Core_String.gFixSQLString(I_DealerName), DbType.String);

                dtResult = oConn.GetDataTable(SQL.ToString(), oParameters);

                if (dtResult.Rows.Count > 0)
                {
                    if (dtResult.Rows[0]["BookName"] != null)
                    {
                        return dtResult.Rows[0]["BookName"].ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
            catch (System.Exception ex)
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
        /// Looks up the BookId for a book name in BookDetails, returning it as text or an empty
        /// string when no row is found.
        /// </summary>
        public string DB_Get_BookId(String I_BookName)
        {
            DataTable dtResult;
            IDbDataParameter[] oParameters = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("  SELECT BookId FROM BookDetails (NOLOCK) ");
                SQL.AppendLine("  WHERE BookName = @I_BookName ");

                oParameters[0] = oConn.GetINParameter("@I_BookName", Core_String.gFixSQLString(I_BookName), DbType.String);

                dtResult = oConn.GetDataTable(SQL.ToString(), oParameters);

                if (dtResult.Rows.Count > 0)
                {
                    if (dtResult.Rows[0]["BookId"] != null)
                    {
                        return dtResult.Rows[0]["BookId"].ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
            catch (System.Exception ex)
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
        /// Returns the DealerID for a dealer name from DealerDetails as text, with the same
        /// empty-string result for a missing row or a NULL value.
        /// </summary>
        public string DB_Get_DealerId(String I_DealerName)
        {
            DataTable dtResult;
            IDbDataParameter[] oParameters = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("  SELECT DealerID FROM DealerDetails (NOLOCK) ");
                SQL.AppendLine("  WHERE DealerName = @I_DealerName ");

                oParameters[0] = oConn.GetINParameter("@I_DealerName", Core_String.gFixSQLString(I_DealerName), DbType.String);

                dtResult = oConn.GetDataTable(SQL.ToString(), oParameters);


                if (dtResult.Rows.Count > 0)
                {
                    if (dtResult.Rows[0]["DealerID"] != null)
                    {
                        return dtResult.Rows[0]["DealerID"].ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
            catch (System.Exception ex)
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
    }
}
