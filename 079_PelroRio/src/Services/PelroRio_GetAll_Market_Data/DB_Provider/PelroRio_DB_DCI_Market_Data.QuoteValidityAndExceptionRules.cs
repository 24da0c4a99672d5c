/*
 * Reads pricing rules, reference definitions, rate curves and deal status for the market-data
 * service from several databases. Each public method builds one parameterised SQL Server query,
 * runs it once, and returns either a DataTable or a single string. Every method follows the same
 * steps: it writes the text into the shared SQL builder field, gets an accessor for one named
 * database from the factory into the shared oConn field, binds all values as strings, and clears
 * both fields in finally. Several queries change shape at call time according to per-entity
 * configuration flags. Rule tables treat 'Default' and 'Ignore' as wildcards and rank rows by
 * manual priority, then system priority.
 */
using PelroRio.DataContracts.PelroRio_GetAll_Market_Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
    internal partial class PelroRio_DB_DCI_Market_Data
    {
        /// <summary>
        /// Finds the validity time of the highest-ranked Quote_Validity_Time rule that matches the
        /// request and returns it as a string, or "60" when no rule matches. Each band, customer,
        /// dealer, book, product and currency column must equal the request value or hold one of
        /// the wildcards 'Default' and 'Ignore'. Rows are sorted by ManualPriority, then
        /// SystemPriority, both descending, and only the first row is read. Example: matching rows
        /// with priorities (5,1) and (3,9) yield the first, because ManualPriority is compared
        /// before SystemPriority.
        /// </summary>
        public string DB_Get_Quote_Validity_Period(Request_Quote_Validity oRequestParam)
        {
            // The array length must equal the number of parameters bound below (indexes 0 to 13),
            // so a new parameter needs both a larger array and a new slot.
            IDbDataParameter[] oParams = new IDbDataParameter[14];
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL.AppendLine(" SELECT ValidityTime, ManualPriority, SystemPriority ");
                SQL.AppendLine(" FROM  Quote_Validity_Time with(nolock)");
                // Band inputs (Notional, Tenor, CalculatedYield, EnteredDelta) are compared as
                // exact strings, so the caller must pass the band code exactly as stored in the
                // table.
                SQL.AppendLine(" WHERE (NotionalBand IN ('Default', 'Ignore') OR NotionalBand = @sNotionalBand) ");
                SQL.AppendLine(" AND (MaturityBand IN ('Default', 'Ignore') OR MaturityBand = @sMaturityBand) ");
                SQL.AppendLine(" AND (YieldBand IN ('Default', 'Ignore') OR YieldBand = @sYieldBand) ");
                SQL.AppendLine(" AND (DeltaBand IN ('Default', 'Ignore') OR DeltaBand = @sDeltaBand) ");
                // The customer test accepts a wildcard row, or a row keyed at group, type or
                // customer level whose CustomerCode equals the matching request field. One request
                // can therefore match rules at several levels, and priority decides among them.
                SQL.AppendLine(" AND ((CustomerKey IN ('Default', 'Ignore') ");
                SQL.AppendLine(" OR (CustomerKey ='Group' AND CustomerCode = @CustomerGroup) ");
                SQL.AppendLine(" OR (CustomerKey ='Type' AND CustomerCode = @CustomerType) ");
                SQL.AppendLine(" OR (CustomerKey ='Customer' AND CustomerCode = @CustomerName))) ");
                SQL.AppendLine(" AND ((DealerKey IN ('Default', 'Ignore') ");
                SQL.AppendLine(" OR (DealerKey ='Dealer' AND DealerCode = @DealerName))) ");
                SQL.AppendLine(" AND ((BookKey IN ('Default', 'Ignore') ");
                SQL.AppendLine(" OR (BookKey ='Book' AND BookCode = @BookName))) ");
                SQL.AppendLine(" AND (Product IN ('Default', 'Ignore', @sProductCode )) ");
                SQL.AppendLine(" AND (DepositCurrency IN ('Default', 'Ignore', @DepoCcy )) ");
                // The pair is built in SQL as deposit currency, ' - ', alternate currency. For
                // example, DepoCcy EUR with AltCcy JPY matches CurrencyPair 'EUR - JPY' but not
                // 'JPY - EUR'.
                SQL.AppendLine(" AND (CurrencyPair IN ('Default', 'Ignore', @DepoCcy  + ' - ' +  @AltCcy  )) ");
                // The entity filter is appended only when the entity's EnableMultientity flag is
                // on; otherwise rules of every entity compete for first place. I_EntityId must
                // convert to Int32 for the flag lookup.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMultientity", Convert.ToInt32(oRequestParam.I_EntityId)))
                {
                    SQL.AppendLine("     AND QVT_Entity_Id =  @I_EntityID  ");
                }

                SQL.AppendLine(" ORDER BY ManualPriority DESC, SystemPriority DESC ");

                // All values are bound as DbType.String, so numeric request fields reach the
                // database as text and are compared as strings.
                oParams[0] = oConn.GetINParameter("@sNotionalBand", oRequestParam.Notional, DbType.String);
                oParams[1] = oConn.GetINParameter("@sMaturityBand", oRequestParam.Tenor, DbType.String);
                oParams[2] = oConn.GetINParameter("@sYieldBand", oRequestParam.CalculatedYield, DbType.String);
                oParams[3] = oConn.GetINParameter("@sDeltaBand", oRequestParam.EnteredDelta, DbType.String);
                oParams[4] = oConn.GetINParameter("@CustomerGroup", oRequestParam.sCustomerGroup, DbType.String);
                oParams[5] = oConn.GetINParameter("@CustomerType", oRequestParam.sCustomerType, DbType.String);
                oParams[6] = oConn.GetINParameter("@CustomerName", oRequestParam.CustomerName, DbType.String);
                oParams[7] = oConn.GetINParameter("@DealerName", oRequestParam.DealerName, DbType.String);
                oParams[8] = oConn.GetINParameter("@BookName", oRequestParam.BookName, DbType.String);
                oParams[9] = oConn.GetINParameter("@DepoCcy", oRequestParam.DepoCcy, DbType.String);
                oParams[10] = oConn.GetINParameter("@Pair", oRequestParam.DepoCcy + " - " + oRequestParam.AltCcy, DbType.String);
                oParams[11] = oConn.GetINParameter("@AltCcy", oRequestParam.AltCcy, DbType.String);
                oParams[12] = oConn.GetINParameter("@I_EntityID", oRequestParam.I_EntityId, DbType.String);
                oParams[13] = oConn.GetINParameter("@sProductCode", oRequestParam.sProductCode, DbType.String);


                DataTable oResult = oConn.GetDataTable(SQL.ToString(), oParams);
                if (oResult.Rows.Count > 0)
                {
                    // Only the top-ranked row is read. A DBNull ValidityTime becomes an empty
                    // string through ToString, not the "60" fallback.
                    return oResult.Rows[0]["ValidityTime"].ToString();
                }

                return "60";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Both shared fields are cleared whether the query succeeded or threw, so the next
                // method starts with a new builder and a new accessor.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns every Exception_Rules row that matches the request, ranked by ManualPriority,
        /// then SystemPriority, descending; the caller decides which rows apply. Matching uses the
        /// same wildcard scheme as the quote validity query but adds dealer-group, book-group and
        /// login levels. It also applies an entity filter on every call, plus optional
        /// accredited-investor, product and trade-date filters chosen by request flags and entity
        /// configuration.
        /// </summary>
        public DataTable DB_Exception_Rules(Request_Exception_Rules oRequestParam)
        {
            try
            {
                // Twenty slots, indexed 0 to 19 below; the array length and the indexes must stay
                // in step.
                IDbDataParameter[] oParams = new IDbDataParameter[20];
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL.AppendLine("SELECT ExceptionType, ManualPriority, SystemPriority,Remarks,PermissionMask, Root_to_Dealer FROM  Exception_Rules with (nolock)");
                // NotionalBand and MaturityBand are compared with the value column returned by
                // ParmsToList in the common database, called on the request band and a comma.
                // YieldBand and DeltaBand need an exact string match instead. The common database
                // name is concatenated into the text from configuration, not bound as a parameter.
                SQL.AppendLine(" WHERE (NotionalBand in ('Default', 'Ignore') OR NotionalBand in (select value from " + PELRORIO_DBN.Instance().CommonDBName + "..ParmsToList(@sNotionalBand,',') ))");
                SQL.AppendLine(" AND  (MaturityBand in ('Default', 'Ignore') OR MaturityBand in (select value from " + PELRORIO_DBN.Instance().CommonDBName + "..ParmsToList(@sMaturityBand,',') ))");
                SQL.AppendLine(" AND  (YieldBand in ('Default', 'Ignore') OR YieldBand =@sYieldBand)");
                SQL.AppendLine(" AND  (DeltaBand in ('Default', 'Ignore') OR DeltaBand =@sDeltaBand)");
                // The accredited-investor filter needs three things at once: the entity flag
                // ValidateAccreditedInvestorStatusDuringDealBooking, ColumnExists reporting
                // Accredited_Investor_YN on Exception_Rules, and a non-empty request value. If any
                // of these is missing, rules match regardless of investor status. EntityID must
                // convert to Int32.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ValidateAccreditedInvestorStatusDuringDealBooking", Convert.ToInt32(oRequestParam.EntityID)) && oConn.ColumnExists("Exception_Rules", "Accredited_Investor_YN") && oRequestParam.Accredited_Investor_YN != "")
                    SQL.AppendLine(" AND  (Accredited_Investor_YN in ('Default', 'Ignore') OR Accredited_Investor_YN =@Accredited_Investor_YN)");
                SQL.AppendLine(" AND  ((CustomerKey in ('Default', 'Ignore')");
                SQL.AppendLine(" OR   (CustomerKey ='Group'    and CustomerCode =@CustomerGroup)");
                SQL.AppendLine(" OR   (CustomerKey ='Type'     and CustomerCode =@CustomerType)");
                SQL.AppendLine(" OR   (CustomerKey ='Customer' and CustomerCode =@CustomerName)))");
                SQL.AppendLine(" AND  ((DealerKey in ('Default', 'Ignore')");
                SQL.AppendLine(" OR   (DealerKey ='Dealer Group'    and DealerCode =@DealerGroup)");
                SQL.AppendLine(" OR   (DealerKey ='Dealer' and DealerCode =@DealerName)))");
                SQL.AppendLine(" AND  ((BookKey in ('Default', 'Ignore')");
                SQL.AppendLine(" OR   (BookKey ='Group'    and BookCode =@BookGroup)");
                SQL.AppendLine(" OR   (BookKey ='Book' and BookCode =@BookName)))");
                // Login rules match on the user's LoginID or LoginUserGroup. As with customer,
                // dealer and book, a rule keyed at any other value never matches.
                SQL.AppendLine(" AND  ((LoginKey in ('Default', 'Ignore')");
                SQL.AppendLine(" OR   (LoginKey ='Login User'    and LoginCode =@LoginID)");
                SQL.AppendLine(" OR   (LoginKey ='Login User Group' and LoginCode =@LoginUserGroup)))");
                // With DCDDEN_CaptureExceptionsByProduct on, rules for the request's product
                // compete with the wildcards; otherwise only wildcard rules and rules for the
                // literal product 'DCD' are read.
                if (oRequestParam.DCDDEN_CaptureExceptionsByProduct)
                {
                    SQL.AppendLine(" AND (Product in ('Default', 'Ignore',@ProductCode))");
                }
                else
                {
                    SQL.AppendLine(" AND (Product in ('Default', 'Ignore','DCD'))");
                }
                SQL.AppendLine(" AND (DepositCurrency in ('Default', 'Ignore',@DepoCcy))");
                // @Pair is built in C# as DepoCcy, ' - ', AltCcy, so pair order matters here just
                // as in the quote validity query.
                SQL.AppendLine(" AND (CurrencyPair in ('Default', 'Ignore',@Pair))");
                SQL.AppendLine(" AND ER_Entity_Id = @EntityID");
                // With the valid-date-range flag on, each datetime is converted to NVARCHAR(11)
                // and back, which drops the time of day. The trade date is therefore compared by
                // calendar day against validfrom and validto, with both ends inclusive through
                // BETWEEN; for example, a trade at 15:30 on the validto day still matches.
                // TradeDate is bound as a string, so SQL Server must be able to convert it to
                // DATETIME or the query fails.
                if (oRequestParam.DCDDEN_CaptureExceptionsByValidDateRange)
                    SQL.AppendLine(" AND  CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, @TradeDate))) between CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, validfrom))) AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, validto))) ");

                // ALLRules adds no filter. Dealer-intervention mode keeps only rules routed to
                // the dealer that are warnings ('W' or 'WARNING', compared case-insensitively).
                // Non-dealer mode keeps every rule not routed to the dealer, whatever its type.
                if (oRequestParam.ReadExceptionRulesFor != ReadExceptionRulesMode.ALLRules)
                {
                    if (oRequestParam.ReadExceptionRulesFor == ReadExceptionRulesMode.DealerInterventionRules)
                    {
                        SQL.AppendLine(" AND Root_to_Dealer ='Y'");
                        SQL.AppendLine(" AND Upper(ExceptionType) in ('W','WARNING')");
                    }
                    else if (oRequestParam.ReadExceptionRulesFor == ReadExceptionRulesMode.NONDealerInterventionRules)
                    {
                        SQL.AppendLine(" AND Root_to_Dealer ='N'");
                    }
                }

                SQL.AppendLine(" order by ManualPriority desc,SystemPriority desc");

                oParams[0] = oConn.GetINParameter("@sNotionalBand", oRequestParam.I_NotionalBand, DbType.String);
                oParams[1] = oConn.GetINParameter("@sMaturityBand", oRequestParam.I_MaturityBand, DbType.String);
                oParams[2] = oConn.GetINParameter("@sYieldBand", oRequestParam.I_YieldBand, DbType.String);
                oParams[3] = oConn.GetINParameter("@sDeltaBand", oRequestParam.I_DeltaBand, DbType.String);
                oParams[4] = oConn.GetINParameter("@Accredited_Investor_YN", oRequestParam.Accredited_Investor_YN, DbType.String);
                oParams[5] = oConn.GetINParameter("@CustomerGroup", oRequestParam.CustomerGroup, DbType.String);
                oParams[6] = oConn.GetINParameter("@CustomerType", oRequestParam.CustomerType, DbType.String);
                oParams[7] = oConn.GetINParameter("@CustomerName", oRequestParam.CustomerName, DbType.String);
                oParams[8] = oConn.GetINParameter("@DealerName", oRequestParam.DealerName, DbType.String);
                oParams[9] = oConn.GetINParameter("@BookName", oRequestParam.BookName, DbType.String);
                oParams[10] = oConn.GetINParameter("@DepoCcy", oRequestParam.DepoCcy, DbType.String);
                oParams[11] = oConn.GetINParameter("@Pair", oRequestParam.DepoCcy + " - " + oRequestParam.AltCcy, DbType.String);
                oParams[12] = oConn.GetINParameter("@AltCcy", oRequestParam.AltCcy, DbType.String);
                oParams[13] = oConn.GetINParameter("@EntityID", oRequestParam.EntityID, DbType.String);
                oParams[14] = oConn.GetINParameter("@TradeDate", oRequestParam.TradeDate, DbType.String);
                oParams[15] = oConn.GetINParameter("@DealerGroup", oRequestParam.DealerGroup, DbType.String);
                oParams[16] = oConn.GetINParameter("@BookGroup", oRequestParam.BookGroup, DbType.String);
                oParams[17] = oConn.GetINParameter("@LoginID", oRequestParam.LoginID, DbType.String);
                oParams[18] = oConn.GetINParameter("@LoginUserGroup", oRequestParam.LoginUserGroup, DbType.String);
                // ProductCode must be non-null when the flag is on, because ToUpper and Trim are
                // called on it; for example, ' dcd ' becomes 'DCD'. With the flag off, the value
                // is the same literal 'DCD' that the text uses.
                oParams[19] = oConn.GetINParameter("@ProductCode", oRequestParam.DCDDEN_CaptureExceptionsByProduct ? oRequestParam.ProductCode.ToUpper().Trim() : "DCD", DbType.String);

                // The whole ranked table is returned, and it is empty when no rule matches.
                return oConn.GetDataTable(SQL.ToString(), oParams);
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
        /// Lists the upper-cased Member_Id values mapped to an entity for one member type, read
        /// from Entity_Member_Map in the common database. Types "T" and "VD" can be narrowed to a
        /// product and get a fixed ordering. Any other type gets neither the product filter nor an
        /// ORDER BY, and bEnableProductBasedTenorDefinition is then never parsed.
        /// </summary>
        public DataTable DB_GetDetailsFromEntityMemberMap(string MemberType, string EntityId, string bEnableProductBasedTenorDefinition, string sProductId)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("  SELECT UPPER(Member_Id) as [Member_Id] FROM Entity_Member_Map with (nolock)");
                SQL.AppendLine("   WHERE Member_Type = @MemberType ");
                SQL.AppendLine("   AND Entity_Id = @EntityId ");

                if (MemberType == "T")
                {
                    // bEnableProductBasedTenorDefinition must be "True" or "False" in any case, or
                    // bool.Parse throws. sProductId must be non-null because Trim is called on it.
                    // A blank product leaves the rows of every product in.
                    if ((bool.Parse(bEnableProductBasedTenorDefinition) && sProductId.Trim() != ""))
                    {
                        // COALESCE is used to retrieve non Null, if Misc5 is Null then '0' will be mapped
                        SQL.AppendLine("    AND COALESCE(Misc5, '0') = @sProductId ");
                    }

                    SQL.AppendLine("   ORDER BY ");
                    // Rows sort first by the id's last letter, in the order D, W, M, Y, then by a
                    // substring of the id, and finally by the full id, with both compared as text.
                    // For example, '1M', '1W' and '2D' come back as '2D', '1W', '1M'. An id ending
                    // in any other letter gets NULL from the CASE, which SQL Server sorts ahead of
                    // the four known letters.
                    SQL.AppendLine("   (CASE RIGHT(Member_Id,1) WHEN 'D' THEN 1 WHEN 'W' THEN 2 WHEN 'M' THEN 3 WHEN 'Y' THEN 4 END), ");
                    SQL.AppendLine("    SUBSTRING(Member_Id, 0, (LEN(Member_Id) - 1)), Member_Id ");
                }
                else if (MemberType == "VD")
                {
                    if ((bool.Parse(bEnableProductBasedTenorDefinition) && sProductId.Trim() != ""))
                    {
                        // COALESCE is used to retrieve non Null, if Misc5 is Null then '0' will be mapped
                        SQL.AppendLine("    AND COALESCE(Misc5, '0') = @sProductId ");
                    }

                    // Type "VD" rows are ordered only by Member_Id, as text.
                    SQL.AppendLine("    ORDER BY Member_Id ");
                }
                oParams[0] = oConn.GetINParameter("@MemberType", MemberType, DbType.String);
                oParams[1] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);
                // @sProductId is bound for every type but matters only when the product filter
                // above was appended.
                oParams[2] = oConn.GetINParameter("@sProductId", sProductId, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParams);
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
        ///This method will get the Base/Local Currency Definition details 
        /// </summary>
        /// <returns>Returns DataTable with Base/Local Currency Definition details</returns>
        public DataTable DB_GetBaseAndLocalCurrencyDefinitionDetails(string DepoCcy, string EntityId)
        {
            // Returns one row per definition found, each tagged in CodeIdentifier with its role.
            // The bank base, local and global currencies come from AssetDef with DecimalAmount.
            // The pairs formed by the deposit currency with each of them come from CrossDef with
            // DecimalRate and AssetOrder. A role whose code has no definition returns no row, so
            // callers must handle missing identifiers.
            IDbDataParameter[] oParams = new IDbDataParameter[4];
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL.AppendLine("  SELECT 'BankBaseCurrency' [CodeIdentifier], Code, DecimalAmount [RoundingDecimal], '' [GoodOrder] FROM AssetDef with (nolock)  WHERE CODE = @BankBaseCcy ");
                // UNION, unlike UNION ALL, removes identical rows. A currency configured as both
                // base and local still yields one row per role, because CodeIdentifier differs.
                SQL.AppendLine("  UNION ");
                SQL.AppendLine("  SELECT 'BankLocalCurrency' [CodeIdentifier], Code, DecimalAmount [RoundingDecimal], '' [GoodOrder] FROM AssetDef with (nolock)  WHERE CODE = @BankLocalCcy ");
                SQL.AppendLine("  UNION ");
                SQL.AppendLine("  SELECT 'BankBaseCurrency' [CodeIdentifier], Code, DecimalAmount [RoundingDecimal], '' [GoodOrder] FROM AssetDef with (nolock) WHERE CODE = @BankBaseCcy ");
                SQL.AppendLine("  UNION ");
                SQL.AppendLine("  SELECT 'BankLocalCurrency' [CodeIdentifier], Code, DecimalAmount [RoundingDecimal], '' [GoodOrder] FROM AssetDef with (nolock) WHERE CODE = @BankLocalCcy ");
                SQL.AppendLine("  UNION ");
                SQL.AppendLine("  SELECT 'BankGlobalCurrency' [CodeIdentifier], Code, DecimalAmount [RoundingDecimal], '' [GoodOrder] FROM AssetDef with (nolock) WHERE CODE = @BankGlobalCcy ");
                SQL.AppendLine("  UNION ");
                // Pair codes are built as deposit currency, ' - ', bank currency, so only CrossDef
                // rows stored in that order are found; for example, DepoCcy EUR with base JPY
                // looks up 'EUR - JPY'.
                SQL.AppendLine("  SELECT 'BankBaseCurrencyPair' [CodeIdentifier], Code, DecimalRate [RoundingDecimal], COALESCE(AssetOrder, '') [GoodOrder] FROM CrossDef with(nolock) WHERE CODE in ( @DepoCcy + ' - ' + @BankBaseCcy ) ");
                SQL.AppendLine("  UNION ");
                SQL.AppendLine("  SELECT 'BankLocalCurrencyPair' [CodeIdentifier], Code, DecimalRate [RoundingDecimal], COALESCE(AssetOrder, '') [GoodOrder] FROM CrossDef  with(nolock)  WHERE CODE in ( @DepoCcy + ' - ' + @BankLocalCcy ) ");
                SQL.AppendLine("  UNION ");
                // When the deposit currency equals the configured global currency, the global pair
                // row is read from AssetDef for that currency alone, with GoodOrder fixed to
                // 'Standard', instead of from CrossDef. EntityId must parse as Int64, both here
                // and for the three configuration reads below.
                if (DepoCcy == PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankGlobalCurrency", Int64.Parse(EntityId)))
                {
                    SQL.AppendLine("  SELECT 'BankGlobalCurrencyPair' [CodeIdentifier], Code, DecimalRate [RoundingDecimal], 'Standard' [GoodOrder] FROM AssetDef with(nolock) WHERE CODE in ( @DepoCcy ) ");
                }
                else
                {
                    SQL.AppendLine("  SELECT 'BankGlobalCurrencyPair' [CodeIdentifier], Code, DecimalRate [RoundingDecimal], COALESCE(AssetOrder, '') [GoodOrder] FROM CrossDef with(nolock) WHERE CODE in ( @DepoCcy + ' - ' + @BankGlobalCcy ) ");
                }
                oParams[0] = oConn.GetINParameter("@DepoCcy", DepoCcy, DbType.String);
                // The three bank currencies come from per-entity configuration, so the same
                // deposit currency can give different rows for different entities.
                oParams[1] = oConn.GetINParameter("@BankBaseCcy", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankBaseCurrency", Int64.Parse(EntityId)), DbType.String);
                oParams[2] = oConn.GetINParameter("@BankLocalCcy", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankLocalCurrency", Int64.Parse(EntityId)), DbType.String);
                oParams[3] = oConn.GetINParameter("@BankGlobalCcy", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankGlobalCurrency", Int64.Parse(EntityId)), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParams);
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
        /// Returns a deal's rollover date as text in CONVERT style 103 (dd/mm/yyyy) by joining
        /// Deals to Processing_Status on the option id. An empty table means either no such deal or
        /// no status row for it. A row whose Rollover_At is null holds DBNull.
        /// </summary>
        public DataTable DB_IsDealRolledOver(string sDealNumber)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL.AppendLine("   SELECT convert(varchar(10),PS.Rollover_At,103) as Rollover_At");
                SQL.AppendLine("   FROM Deals D with (nolock)  INNER JOIN Processing_Status PS with (nolock) ");
                SQL.AppendLine("    ON D.OptionId = PS.Deal_Num ");
                SQL.AppendLine("     WHERE D.OptionId = @sDealNumber ");

                oParams[0] = oConn.GetINParameter("@sDealNumber", sDealNumber, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParams);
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
        /// Reads the Fixdat rows of deal type 'D' for the deal number from the common database,
        /// returning amount, repayment currency and the Converted column; an empty table means no
        /// such row exists.
        /// </summary>
        public DataTable DB_IsDealExercised(string sDealNumber)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("    SELECT Amount, RepayCcy, Converted FROM Fixdat with (nolock) WHERE DealNum = @sDealNumber AND DealType = 'D' ");

                oParams[0] = oConn.GetINParameter("@sDealNumber", sDealNumber, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParams);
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
        /// Builds a maturity-to-rate table from MoneyYield for one rate set and deposit currency,
        /// sorted by ascending MoneyMaturity. Rows with a null yield or a zero maturity are left
        /// out. The columns are exposed as Period and Rate, the same names the other rate readers
        /// below use.
        /// </summary>
        public DataTable GetOtherInterestRates_FDRT(string sDepoCcy, string RateSetName)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                SQL.AppendLine("  SELECT MoneyMaturity [Period], MoneyYield [Rate] FROM RateSet_RatesMoney with(nolock) WHERE RMY_Entity_Name = @RateSetName and CurrencyMnemonic = @sDepoCcy " +
                    " AND MoneyYield IS NOT NULL AND MoneyMaturity <> 0 ORDER BY MoneyMaturity ");

                oParams[0] = oConn.GetINParameter("@RateSetName", RateSetName, DbType.String);
                oParams[1] = oConn.GetINParameter("@sDepoCcy", sDepoCcy, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParams);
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
        /// Same shape as GetOtherInterestRates_FDRT, but Rate comes from MoneySpread and the null
        /// test is on MoneySpread, so a maturity can appear in one result and not in the other.
        /// </summary>
        public DataTable GetOtherInterestRates_MMSP(string sDepoCcy, string RateSetName)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                SQL.AppendLine("  SELECT MoneyMaturity [Period], MoneySpread [Rate] FROM RateSet_RatesMoney with(nolock) WHERE RMY_Entity_Name = @RateSetName and CurrencyMnemonic = @sDepoCcy " +
                      " AND MoneySpread IS NOT NULL AND MoneyMaturity <> 0 ORDER BY MoneyMaturity ");

                oParams[0] = oConn.GetINParameter("@RateSetName", RateSetName, DbType.String);
                oParams[1] = oConn.GetINParameter("@sDepoCcy", sDepoCcy, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParams);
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
        /// Reads option spreads by maturity for an entity and currency pair from
        /// RateSet_OptionSpread, leaving out null spreads and zero maturities. It returns them
        /// ascending by OptionMaturity as Period and Rate.
        /// </summary>
        public DataTable GetOtherInterestRates_OPSP(string sDepoCcy, string RateSetName, string sCurrencyPair,
            string EntityId, string sProductID)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[5];
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                SQL.AppendLine("  SELECT OptionMaturity [Period], OptionSpread [Rate] FROM RateSet_OptionSpread with(nolock) WHERE ROS_Entity_ID = @EntityId and CurrencyPairMnemonic = @sCurrencyPair  " +
                    " AND OptionSpread IS NOT NULL AND OptionMaturity <> 0 ");
                // The product filter is added only when the entity's
                // DCDDEN_EnableOptionSpreadByProduct flag is on and sProductID is not blank;
                // without it, spreads of every product for the pair come back together. EntityId
                // must convert to Int32. sProductID must be non-null whenever the flag is on,
                // because Trim is then called on it.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_EnableOptionSpreadByProduct", Convert.ToInt32(EntityId)) && sProductID.Trim() != "")
                {
                    SQL.AppendLine("   AND ROS_Product_Id IN ( @sProductID) ");
                }
                // ORDER BY is appended after the optional filter, so any new condition must be
                // added before this line.
                SQL.AppendLine("  ORDER BY OptionMaturity ");
                oParams[0] = oConn.GetINParameter("@RateSetName", RateSetName, DbType.String);
                oParams[1] = oConn.GetINParameter("@sDepoCcy", sDepoCcy, DbType.String);
                oParams[2] = oConn.GetINParameter("@sCurrencyPair", sCurrencyPair, DbType.String);
                oParams[3] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);
                oParams[4] = oConn.GetINParameter("@sProductID", sProductID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParams);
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
        /// Reads sales spreads by maturity from RateSet_SalesSpread for an entity and an ordered
        /// deposit/alternate currency pair. Null spreads and zero maturities are excluded, and rows
        /// come back ascending by SalesMaturity as Period and Rate.
        /// </summary>
        public DataTable GetOtherInterestRates_RMSP(string sDepoCcy, string sAltCcy, string EntityId)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                SQL.AppendLine("  SELECT SalesMaturity [Period], SalesSpread [Rate] FROM RateSet_SalesSpread with(nolock) WHERE RSS_Entity_Id = @EntityId ");
                SQL.AppendLine("  AND DepositCurrency = @sDepoCcy AND AlternateCurrency = @sAltCcy AND SalesSpread IS NOT NULL AND SalesMaturity <> 0 ORDER BY SalesMaturity ");


                oParams[0] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);
                oParams[1] = oConn.GetINParameter("@sDepoCcy", sDepoCcy, DbType.String);
                oParams[2] = oConn.GetINParameter("@sAltCcy", sAltCcy, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParams);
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
        /// Returns the Online_YN_Flag of the first Pair_Online_Status row read for the currency
        /// pair, or "Y" when no row matches. The pair is accepted in either order; for example, EUR
        /// and JPY match both 'EUR - JPY' and 'JPY - EUR'.
        /// </summary>
        public string ValidatePairOnlineOffline(string sDepoCcy, string sAltCcy, string sProductCode, string sEntity_Id, string sProduct_Id)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[5];
            try
            {

                DataTable oResult = new DataTable();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL.AppendLine(" SELECT Online_YN_Flag");
                SQL.AppendLine(" FROM Pair_Online_Status with (nolock) ");
                // WHERE 1=1 lets both branches below start their conditions with AND.
                SQL.AppendLine(" WHERE 1=1  ");
                // With ENABLE_ModuleBasedPairOnlineOfflineValidation on for the entity, only rows
                // for the 'SALES' module are consulted, and entity and product are not filtered.
                // Otherwise the row must match sEntity_Id and sProduct_Id. sEntity_Id must convert
                // to Int32 for the flag lookup.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ENABLE_ModuleBasedPairOnlineOfflineValidation", Convert.ToInt32(sEntity_Id)))
                {
                    SQL.AppendLine(" AND Module_name='SALES'");
                    SQL.AppendLine(" AND Currency_Pair IN (@sDepoCcy + ' - ' + @sAltCcy , @sAltCcy + ' - ' + @sDepoCcy)");
                }
                else
                {
                    SQL.AppendLine(" AND Entity_Id=@sEntity_Id");
                    SQL.AppendLine(" AND Product_Id=@sProduct_Id");
                    SQL.AppendLine(" AND Currency_Pair IN (@sDepoCcy + ' - ' + @sAltCcy , @sAltCcy + ' - ' + @sDepoCcy)");
                }
                oParams[0] = oConn.GetINParameter("@sProductCode", sProductCode, DbType.String);
                oParams[1] = oConn.GetINParameter("@sDepoCcy", sDepoCcy, DbType.String);
                oParams[2] = oConn.GetINParameter("@sAltCcy", sAltCcy, DbType.String);
                oParams[3] = oConn.GetINParameter("@sProduct_Id", sProduct_Id, DbType.String);
                oParams[4] = oConn.GetINParameter("@sEntity_Id", sEntity_Id, DbType.String);

                oResult = oConn.GetDataTable(SQL.ToString(), oParams);

                if (oResult.Rows.Count > 0)
                {
                    // A DBNull flag comes back as an empty string rather than the "Y" default.
                    return oResult.Rows[0]["Online_YN_Flag"].ToString();
                }

                return "Y";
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
        /// Returns the Entity_System_State rows that apply to a pricing request, ranked by
        /// ManualPriority descending. These range from system-wide entries down to single-pair
        /// entries, with their current value, action type, prompt and update audit columns. Entity
        /// and product must both match exactly.
        /// </summary>
        public DataTable ValidateSystemState(string sCurrencyPair, string sAppMode, string Entity_Id, string sPricerMode, string sDepoCCY, string sALtCCY, string Product_ID)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[7];
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT Current_Value,Key_Value,Action_Type,Action_Prompt,Key_Field,Updated_By,Updated_At FROM Entity_System_State with(nolock) ");
                // System_Object matches the pricer mode, the same mode prefixed with 'DCD', the
                // application mode, or 'SYSTEM'; for example, a pricer mode 'P' matches objects
                // 'P' and 'DCDP'.
                SQL.AppendLine(" WHERE System_Object IN (@sPricerMode , 'DCD' +  @sPricerMode , @sAppMode , 'SYSTEM') AND ");
                SQL.AppendLine(" UPPER(Key_Field) IN ('SYSTEM', 'PAIR' , 'ANY - CCY' , 'CCY - ANY') AND ");
                // Key_Value covers four scopes: the exact pair, 'ALL - ALL', the deposit currency
                // against any currency, and any currency against the alternate currency. For
                // example, pair 'EUR - JPY' with DepoCCY EUR and ALtCCY JPY matches 'EUR - JPY',
                // 'ALL - ALL', 'EUR - ANY' and 'ANY - JPY'. Key_Field is compared
                // case-insensitively through UPPER, while Key_Value is compared as stored.
                SQL.AppendLine(" Key_Value IN (@sCurrencyPair , 'ALL - ALL' , @sDepoCCY + ' - ANY' , 'ANY - ' + @sALtCCY ) AND ");
                SQL.AppendLine(" Entity_Id = @Entity_Id ");
                SQL.AppendLine(" AND Product_ID = @Product_ID ");
                // ManualPriority is the only sort key, so rows with equal priority come back in no
                // fixed order.
                SQL.AppendLine("     ORDER BY ManualPriority DESC  ");

                oParams[0] = oConn.GetINParameter("@Entity_Id", Entity_Id, DbType.String);
                oParams[1] = oConn.GetINParameter("@sCurrencyPair", sCurrencyPair, DbType.String);
                oParams[2] = oConn.GetINParameter("@sPricerMode", sPricerMode, DbType.String);
                oParams[3] = oConn.GetINParameter("@sAppMode", sAppMode, DbType.String);
                oParams[4] = oConn.GetINParameter("@sDepoCCY", sDepoCCY, DbType.String);
                oParams[5] = oConn.GetINParameter("@sALtCCY", sALtCCY, DbType.String);
                oParams[6] = oConn.GetINParameter("@Product_ID", Product_ID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParams);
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
    }
}
