/*
 * Reads market-data settings from SQL Server and returns each result as a DataTable: decimal
 * precisions for the entity's configured base and local currencies and their USD pairs, per-pair
 * settlement-day rules, and the list of currency pairs an entity may trade. Every method follows
 * the same path: build SQL text in the shared SQL field, get an accessor for one database into the
 * shared oConn field, bind parameters, run GetDataTable, then clear both fields in finally. The
 * methods use those two fields one call at a time, since each one overwrites them on entry. The
 * tradable-pairs query is put together from reusable fragments, staged in a temp table and
 * filtered in the same batch.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
	internal partial class PelroRio_DB_DCI_Market_Data
	{
		
		// SQL and oConn are declared in PelroRio_DB_DCI_Market_Data.PublishDetails.cs.

        public DataTable GetBankBaseCurrencyDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode)
		{
			// One parameter slot is enough because the currency code is the only value the query
			// takes; the entity ID is used only to pick that code from entity config.
			IDbDataParameter[] parameters = new IDbDataParameter[1];

			try
			{
				SQL = new StringBuilder();
                // The accessor points at the definition database, so the query names assetdef with
                // an explicit database prefix built from PELRORIO_DBN.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				// The database name is joined to the table with "..", the SQL Server three-part
				// form that uses the default schema; NOLOCK reads without taking shared locks, so
				// uncommitted rows may be seen.
				SQL.AppendLine("select DecimalRate as BankBaseCurrencyDecimalRate from " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef with (NOLOCK)");
				SQL.AppendLine(" where Code = @I_BankBaseCurrency ");

				// The currency code comes from the entity's "BankBaseCurrency" config value, not
				// from a caller argument. Convert.ToInt32 throws FormatException on a non-numeric
				// entity ID and turns null into 0.
				parameters[0] = oConn.GetINParameter("@I_BankBaseCurrency", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankBaseCurrency", Convert.ToInt32(I_EntityID)).ToString(), DbType.String);

				// If the configured code has no assetdef row, the table comes back with the column
				// and no rows; callers have to handle that case.
				return oConn.GetDataTable(SQL.ToString(), parameters);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Clearing the shared fields ensures the next call never reuses a builder or
				// accessor left over from this one.
				oConn = null;
				SQL = null;
			}
		}

        /// <summary>
        /// Same lookup as GetBankBaseCurrencyDecimalRate but reads DecimalAmount, the amount
        /// precision, for the entity's base currency.
        /// </summary>
        public DataTable GetBankBaseCurrencyDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];

			try
			{
				SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				SQL.AppendLine("select DecimalAmount as BankBaseCurrencyDecimalAmount from " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef  with (NOLOCK) ");
				SQL.AppendLine(" where Code = @I_BankBaseCurrency ");

                // Same config key as the rate lookup, so for one entity the base rate and base
                // amount precisions always describe the same assetdef row.
                parameters[0] = oConn.GetINParameter("@I_BankBaseCurrency", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankBaseCurrency", Convert.ToInt32(I_EntityID)).ToString(), DbType.String);

				return oConn.GetDataTable(SQL.ToString(), parameters);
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
        /// Mirrors the base-currency rate lookup but keys on the entity's "BankLocalCurrency"
        /// config value.
        /// </summary>
        public DataTable GetBankLocalCurrencyDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];

			try
			{
				SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				SQL.AppendLine("select DecimalRate as BankLocalCurrencyDecimalRate from " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef  with (NOLOCK)");
				SQL.AppendLine(" where Code = @I_BankLocalCurrency ");

                // Only the config key changes; the SQL parameter name follows it so the WHERE
                // clause and the binding stay matched.
                parameters[0] = oConn.GetINParameter("@I_BankLocalCurrency", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankLocalCurrency", Convert.ToInt32(I_EntityID)).ToString(), DbType.String);

				return oConn.GetDataTable(SQL.ToString(), parameters);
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
        /// Returns the amount precision for the entity's local currency, read from assetdef like
        /// the three lookups above.
        /// </summary>
        public DataTable GetBankLocalCurrencyDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];

			try
			{
				SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				SQL.AppendLine("select DecimalAmount as BankLocalCurrencyDecimalAmount from " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef with (NOLOCK)");
				SQL.AppendLine(" where Code = @I_BankLocalCurrency ");

                parameters[0] = oConn.GetINParameter("@I_BankLocalCurrency", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankLocalCurrency", Convert.ToInt32(I_EntityID)).ToString(), DbType.String);

				return oConn.GetDataTable(SQL.ToString(), parameters);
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
        /// Reads the rate precision of the pair that links the base currency with USD, taken from
        /// crossdef rather than assetdef.
        /// </summary>
        public DataTable GetBankBaseCurrencyPairDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];

			try
			{
				SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				SQL.AppendLine("select DecimalRate as BankBaseCurrencyPairDecimalRate from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef with (NOLOCK)");
				// Both orientations are tried because crossdef may store the pair either way; with
				// base currency EUR the candidates are 'USD - EUR' and 'EUR - USD'. The assetorder
				// filter keeps only rows with standard order. If the base currency is USD itself,
				// the candidates become 'USD - USD'.
				SQL.AppendLine(" where Code in ( 'USD - ' + @I_BankBaseCurrency,@I_BankBaseCurrency + ' - USD') AND assetorder='Standard' ");

                parameters[0] = oConn.GetINParameter("@I_BankBaseCurrency", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankBaseCurrency", Convert.ToInt32(I_EntityID)).ToString(), DbType.String);

				return oConn.GetDataTable(SQL.ToString(), parameters);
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
        /// Same pair search as GetBankBaseCurrencyPairDecimalRate, returning the amount precision
        /// column instead.
        /// </summary>
        public DataTable GetBankBaseCurrencyPairDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];

			try
			{
				SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				SQL.AppendLine("select DecimalAmount as BankBaseCurrencyPairDecimalAmount from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef with (NOLOCK)");
				// The spacing in ' - ' must match the Code format in crossdef exactly; a code
				// without the spaces would match no row.
				SQL.AppendLine(" where Code in ( 'USD - ' + @I_BankBaseCurrency,@I_BankBaseCurrency + ' - USD') AND assetorder='Standard' ");

                parameters[0] = oConn.GetINParameter("@I_BankBaseCurrency", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankBaseCurrency", Convert.ToInt32(I_EntityID)).ToString(), DbType.String);

				return oConn.GetDataTable(SQL.ToString(), parameters);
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
        /// Rate precision of the local currency's USD pair, found with the same two-orientation
        /// search.
        /// </summary>
        public DataTable GetBankLocalCurrencyPairDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];

			try
			{
				SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				SQL.AppendLine("select DecimalRate as BankLocalCurrencyPairDecimalRate from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef with (NOLOCK)");
				// With local currency JPY this checks 'USD - JPY' and 'JPY - USD', then keeps the
				// standard-order row.
				SQL.AppendLine(" where Code in ( 'USD - ' + @I_BankLocalCurrency,@I_BankLocalCurrency + ' - USD') AND assetorder='Standard' ");

                parameters[0] = oConn.GetINParameter("@I_BankLocalCurrency", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankLocalCurrency", Convert.ToInt32(I_EntityID)).ToString(), DbType.String);

				return oConn.GetDataTable(SQL.ToString(), parameters);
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
        /// Amount precision of the local currency's USD pair; the result shape is one column, named
        /// after the method.
        /// </summary>
        public DataTable GetBankLocalCurrencyPairDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];

			try
			{
				SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				SQL.AppendLine("select DecimalAmount as BankLocalCurrencyPairDecimalAmount from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef with (NOLOCK)");
				SQL.AppendLine(" where Code in ( 'USD - ' + @I_BankLocalCurrency,@I_BankLocalCurrency + ' - USD') AND assetorder='Standard' ");

                parameters[0] = oConn.GetINParameter("@I_BankLocalCurrency", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankLocalCurrency", Convert.ToInt32(I_EntityID)).ToString(), DbType.String);

				return oConn.GetDataTable(SQL.ToString(), parameters);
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
        /// Lists the active settlement-day rules for each pair of one entity and product class:
        /// default debit and credit days, T+0 to T+7 and M-0 to M-2 flags, and the option cut.
        /// </summary>
        public DataTable DB_Get_Entity_Pair_Settlement_Details(string I_EntityID, string I_ProductCode, string I_Mode)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[2];

			try
			{
				SQL = new StringBuilder();
                // This accessor points at the common database, so Entity_Tradable_Settlement_Days
                // and Product_Class need no prefix; only crossdef is reached through the
                // definition database name.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				SQL.AppendLine(" SELECT cd.code [Pair_Name], cd.id [Pair_ID], etsd.etsd_default_dr_days, etsd.etsd_default_cr_days,");
				SQL.AppendLine("  ETSD_TPlus0_Allowed_YN,");
				SQL.AppendLine("  ETSD_TPlus1_Allowed_YN,");
				SQL.AppendLine("   ETSD_TPlus2_Allowed_YN,");
				SQL.AppendLine("   ETSD_TPlus3_Allowed_YN,");
				SQL.AppendLine("  ETSD_TPlus4_Allowed_YN,");
				SQL.AppendLine("   ETSD_TPlus5_Allowed_YN,");
				SQL.AppendLine("   ETSD_TPlus6_Allowed_YN,");
				SQL.AppendLine("   ETSD_TPlus7_Allowed_YN,");
				SQL.AppendLine("   etsd.etsd_mminus0_allowed_YN , etsd.etsd_mminus1_allowed_YN, etsd.etsd_mminus2_allowed_YN");
				SQL.AppendLine("    ,etsd.etsd_Option_Cut ");
				// The inner join to Product_Class turns the product code into product IDs, so
				// rules for other product classes are left out.
				SQL.AppendLine("    FROM Entity_Tradable_Settlement_Days ETSD with (NOLOCK) INNER JOIN Product_Class PC with (NOLOCK) ");
				SQL.AppendLine("    ON etsd.etsd_product_id = pc.product_id ");
				SQL.AppendLine("    INNER JOIN  " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef cd with (NOLOCK) ");
				SQL.AppendLine("    ON etsd.etsd_pair_id = cd.id ");
				// Only active rows ('Y') for this entity are returned; an entity or product with
				// no rules gives an empty table.
				SQL.AppendLine("    Where etsd.etsd_entity_id = @I_EntityID ");
				SQL.AppendLine("    AND etsd.etsd_active_yn = 'Y' ");
				SQL.AppendLine("     AND PC.internal_product_class=@I_ProductCode ");

				// The entity ID is bound as a string here even though other methods treat it as an
				// integer for config lookups.
				parameters[0] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);
				parameters[1] = oConn.GetINParameter("@I_ProductCode", I_ProductCode.ToString(), DbType.String);

				return oConn.GetDataTable(SQL.ToString(), parameters);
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
        /// Builds one SQL batch that gathers every FX pair the entity's tradable-pair rules allow
        /// into #Temp_Entity_Pairs, keeps the highest-priority rule per pair, then returns either
        /// full pair rows or only distinct first assets. I_Asset_Identifier picks the mode:
        /// "DEPOSIT" returns assets only, "ALTERNATE" narrows to pairs of the deposit currency, and
        /// any other value returns full rows. A null I_Asset_Identifier throws on Trim.
        /// </summary>
        public DataTable DB_GetEntity_Tradable_Pairs(string I_Asset_Identifier, string I_EntityID, string I_ProductID, string I_EntityName, string I_DepoCcy, string I_AlternateCcy, bool bFetchOnlyStandardPairs, string I_ProductCode, string I_Mode)
		{
			// Six slots, one for each placeholder name bound below; every slot is filled on every
			// call, whichever clauses were added.
			IDbDataParameter[] parameters = new IDbDataParameter[6];

			StringBuilder ANYANYPairSQL = null;
			StringBuilder CCYCCYPairSQL = null;
			StringBuilder CCYANYPairSQL = null;
			StringBuilder ANYCCYPairSQL = null;
			StringBuilder CrossPairSQLGenericPart1 = null;
			StringBuilder IntoTablePartIfNeeded = null;
			StringBuilder CrossPairSQLCommonWhereClause = null;
			StringBuilder CommonJoinClause = null;
			StringBuilder OptionalInnerSelectForFilteringSystemPairs = null;

			try
			{
				SQL = new StringBuilder();
                // The definition database is the connection default, so CrossDef and AssetDef are
                // unqualified in the fragments while common-database tables carry the CommonDBName
                // prefix.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				// This select list is shared by all four UNION branches, so any optional column
				// added below appears in every branch and the column counts stay equal, as UNION
				// requires.
				CrossPairSQLGenericPart1 = new StringBuilder();
				CrossPairSQLGenericPart1.AppendLine("  SELECT DISTINCT Entity_Name, CD.Code [Asset_Pair], CD.Asset1 [Pair_Asset1], CD.Asset2 [Pair_Asset2],");
				CrossPairSQLGenericPart1.AppendLine("  CASE CD.AssetOrder WHEN 'Standard' THEN 'Y' ELSE 'N' END [Pair_GoodorderYN],");
				CrossPairSQLGenericPart1.AppendLine("  CD.DecimalAmount [Pair_DecimalAmount], CD.DecimalRate [Pair_DecimalRate], CD.PointShift [Pair_PointShift],");
				CrossPairSQLGenericPart1.AppendLine("  CD.AssetCross [Pair_Cross_YN],");
				CrossPairSQLGenericPart1.AppendLine("  CD.TypeMarket [Pair_Market_Type], CD.TypeAsset [Pair_Asset_Type],");
				CrossPairSQLGenericPart1.AppendLine("  CD.ActivationFlag [Pair_Activation_Flag], CD.LotSize [Pair_LotSize], CD.Unit [Pair_Unit],");
				CrossPairSQLGenericPart1.AppendLine("  CD.QuoteType [Pair_Quote_Type], ETP.Priority [Entity_Priority], ETP.Allowed_YN,ETP.Product_ID,");
				CrossPairSQLGenericPart1.AppendLine("    AD1.DecimalAmount [Asset1_DecimalAmount], AD1.DecimalRate [Asset1_DecimalRate], AD1.Code [Asset1], AD1.YearBasisShortTerm [Asset1_Year_Basis],AD1.YearBasisShortTerm [Asset1_LeapYear_Basis],");
				CrossPairSQLGenericPart1.AppendLine("    AD2.DecimalAmount [Asset2_DecimalAmount], AD2.DecimalRate [Asset2_DecimalRate], AD2.Code [Asset2], AD2.YearBasisShortTerm [Asset2_Year_Basis], AD2.YearBasisShortTerm [Asset2_LeapYear_Basis]");

				// The entity's own day-count basis wins when set; a missing or 0 ECB1.Basis falls
				// back to the asset's short-term year basis. For example, ECB1.Basis 365 gives
				// 365, and NULL gives AD1's value.
				CrossPairSQLGenericPart1.AppendLine("    ,(CASE WHEN COALESCE(ECB1.Basis, 0) = 0 THEN AD1.yearbasisshortterm ELSE ECB1.Basis END) [Entity_Asset1_Year_Basis], ");
				CrossPairSQLGenericPart1.AppendLine("    (CASE WHEN COALESCE(ECB1.LeapYear_Basis, 0) = 0 THEN AD1.yearbasisshortterm ELSE ECB1.LeapYear_Basis END) [Entity_Asset1_LeapYear_Basis],");
				CrossPairSQLGenericPart1.AppendLine("    (CASE WHEN COALESCE(ECB2.Basis, 0) = 0 THEN AD2.yearbasisshortterm ELSE ECB2.Basis END) [Entity_Asset2_Year_Basis], ");
				CrossPairSQLGenericPart1.AppendLine("    (CASE WHEN COALESCE(ECB2.LeapYear_Basis, 0) = 0 THEN AD2.yearbasisshortterm ELSE ECB2.LeapYear_Basis END) [Entity_Asset2_LeapYear_Basis]");

				CrossPairSQLGenericPart1.AppendLine("    ,CD.ID [Pair_Id] , CD.Left_USD_Pair, CD.Right_USD_Pair ");
				// NULL and empty string both normalise to 'N', so callers see only 'N' or the
				// stored flag.
				CrossPairSQLGenericPart1.AppendLine("    ,(case COALESCE(CD.CD_NDF_YN, 'N') when '' then 'N' else COALESCE(CD.CD_NDF_YN, 'N') END) as [NDFPair_YN] ");
				CrossPairSQLGenericPart1.AppendLine("    ,ECB1.Basis [Entity_Asset1_Basis], ECB2.Basis [Entity_Asset2_Basis]");

				// Config flags decide whether extra columns are present, so the shape of the
				// returned table changes per entity.
				if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UsePairLevelDeltaHedgeSpotSpread ", Convert.ToInt32(I_EntityID)))
				{
					// NULL, '0' and '' all become '0'; any other stored text is passed through
					// unchanged.
					CrossPairSQLGenericPart1.AppendLine("    , (CASE COALESCE(CD.Delta_Hedge_Spot_Spread, '0') WHEN '0' THEN '0' WHEN '' THEN '0' ELSE CD.Delta_Hedge_Spot_Spread END) Delta_Hedge_Spot_Spread ");
				}

				if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureExternalOptionPositionSystemStaticField1  ", Convert.ToInt32(I_EntityID)))
				{
					CrossPairSQLGenericPart1.AppendLine("   , COALESCE(CD.OPPOS_StaticField1, '') OPPOS_StaticField1 ");
				}

				CrossPairSQLGenericPart1.AppendLine("  ,AD1.RateInterpolationBasis [Asset1_RateInterpolationBasis] ");
				CrossPairSQLGenericPart1.AppendLine("  ,AD2.RateInterpolationBasis [Asset2_RateInterpolationBasis] ");
				CrossPairSQLGenericPart1.AppendLine("   ,COALESCE(AD1.Misc1, '') [LCY_Type] ");
				CrossPairSQLGenericPart1.AppendLine("   ,COALESCE(AD2.Misc1, '') [RCY_Type] ");

				// Only the first UNION branch gets the INTO clause. In SQL Server, SELECT INTO on
				// the first branch of a UNION creates the temp table from the result of the whole
				// union.
				IntoTablePartIfNeeded = new StringBuilder();
				IntoTablePartIfNeeded.AppendLine(CrossPairSQLGenericPart1.ToString());
				// This test and the one at 413 read the same key and must agree: non-SIMPLE puts
				// INTO here, and SIMPLE puts it in the outer wrapper instead, so the temp table is
				// created exactly once.
				if (!(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EntityTradablePairType", Convert.ToInt32(I_EntityID)).ToString().ToUpper() == "SIMPLE"))
				{
					IntoTablePartIfNeeded.AppendLine(" INTO #Temp_Entity_Pairs");
				}

				// FROM and the asset joins come before the ETP join fragment, because the WHERE
				// clause refers to ETP.Product_ID and needs that join in place.
				CommonJoinClause = new StringBuilder();
				CommonJoinClause.AppendLine(" FROM CrossDef CD (NOLOCK) ");
				CommonJoinClause.AppendLine(" INNER JOIN AssetDef AD1  (NOLOCK)  ON CD.Asset1 = AD1.Code ");
				CommonJoinClause.AppendLine("  INNER JOIN AssetDef AD2  (NOLOCK)  ON CD.Asset2 = AD2.Code ");
				// Left joins keep a pair even when the entity has no basis row for a currency; the
				// CASE expressions above then fall back to the asset basis.
				CommonJoinClause.AppendLine("  LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_CCY_Basis ECB1  (NOLOCK) ");
				CommonJoinClause.AppendLine("  ON AD1.ID = ECB1.CCY_Id AND ECB1.Entity_Id = @I_EntityID ");
				CommonJoinClause.AppendLine("  LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_CCY_Basis ECB2  (NOLOCK) ");
				CommonJoinClause.AppendLine("  ON AD2.ID = ECB2.CCY_Id AND ECB2.Entity_Id = @I_EntityID ");

				// An 'ANY - ANY' rule has no pair condition, so it matches every crossdef row that
				// passes the common filters.
				ANYANYPairSQL = new StringBuilder();
				ANYANYPairSQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair ETP ");
				ANYANYPairSQL.AppendLine("  ON UPPER(RTRIM(LTRIM(ETP.Pair_Type)))='ANY - ANY' ");
				ANYANYPairSQL.AppendLine("  AND ETP.Entity_Id = @I_EntityID ");

				// 'CCY - CCY' rules name one exact pair in Cross_Pair, which must equal the
				// crossdef code.
				CCYCCYPairSQL = new StringBuilder();
				CCYCCYPairSQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair ETP ");
				CCYCCYPairSQL.AppendLine("  ON UPPER(RTRIM(LTRIM(ETP.Pair_Type)))='CCY - CCY' AND CD.Code=ETP.Cross_Pair ");
				CCYCCYPairSQL.AppendLine("  AND ETP.Entity_Id = @I_EntityID ");

				// 'CCY - ANY' matches on the left asset only; for a pair with Asset1 EUR, the
				// rule's Cross_Pair must be 'EUR - ANY'.
				CCYANYPairSQL = new StringBuilder();
				CCYANYPairSQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair ETP ");
				CCYANYPairSQL.AppendLine("  ON UPPER(RTRIM(LTRIM(ETP.Pair_Type)))='CCY - ANY' AND (Asset1 + ' - ANY')  = Cross_Pair ");
				CCYANYPairSQL.AppendLine("  AND ETP.Entity_Id = @I_EntityID ");

				// 'ANY - CCY' matches on the right asset only; for a pair with Asset2 JPY, the
				// rule's Cross_Pair must be 'ANY - JPY'.
				ANYCCYPairSQL = new StringBuilder();
				ANYCCYPairSQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair ETP ");
				ANYCCYPairSQL.AppendLine("  ON UPPER(RTRIM(LTRIM(ETP.Pair_Type)))='ANY - CCY' AND ('ANY - ' + Asset2)  = Cross_Pair ");
				ANYCCYPairSQL.AppendLine("  AND ETP.Entity_Id = @I_EntityID ");

				// Only active FX pairs are ever returned; the later clauses narrow this set
				// further.
				CrossPairSQLCommonWhereClause = new StringBuilder();
				CrossPairSQLCommonWhereClause.AppendLine("  WHERE CD.TypeAsset = 'FX' AND CD.ActivationFlag = 1 ");

				// NDF pairs are excluded unless the entity enables them, using the same
				// NULL-or-empty-means-'N' rule as the NDFPair_YN column.
				if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_IncludeNDFPairs", Convert.ToInt32(I_EntityID)))
				{
					CrossPairSQLCommonWhereClause.AppendLine("  AND  (case COALESCE(CD.CD_NDF_YN, 'N') when '' then 'N' else COALESCE(CD.CD_NDF_YN, 'N') END) = 'N' ");
				}

				if (bFetchOnlyStandardPairs)
				{
					CrossPairSQLCommonWhereClause.AppendLine(" AND CD.AssetOrder = 'STANDARD' ");
				}

				// In ALTERNATE mode only pairs whose left asset is the deposit currency are kept.
				// NOT IN with one parameter acts as inequality, so the alternate currency itself
				// is dropped as the right asset.
				if (I_Asset_Identifier.Trim().ToUpper() == "ALTERNATE")
				{
					CrossPairSQLCommonWhereClause.AppendLine(" AND CD.Asset1 = @I_DepoCcy ");
					CrossPairSQLCommonWhereClause.AppendLine(" AND CD.Asset2 NOT IN ( @I_AlternateCcy ) ");
				}

                // Metal pairs are dropped unless the entity config allows them; a NULL Misc1
                // counts as non-metal.
                if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_ShowMetalPairs", Convert.ToInt32(I_EntityID)))
				{
					CrossPairSQLCommonWhereClause.AppendLine("  And UPPER(ISNULL(CD.Misc1,'')) <> 'METAL' ");
				}

				CrossPairSQLCommonWhereClause.AppendLine("  And ETP.Product_ID = @I_ProductID  ");

				// The four rule branches are joined with UNION, which removes rows identical in
				// every column. The same pair matched by two rules with different priorities still
				// gives two rows, and the priority filter further down resolves them.
				SQL.AppendLine(IntoTablePartIfNeeded.ToString() +
								 CommonJoinClause.ToString() +
								 ANYANYPairSQL.ToString() +
								 CrossPairSQLCommonWhereClause.ToString());
				SQL.AppendLine(" UNION ");
				SQL.AppendLine(CrossPairSQLGenericPart1.ToString() +
								 CommonJoinClause.ToString() +
								 CCYCCYPairSQL.ToString() +
								 CrossPairSQLCommonWhereClause.ToString());
				SQL.AppendLine(" UNION ");
				SQL.AppendLine(CrossPairSQLGenericPart1.ToString() +
								 CommonJoinClause.ToString() +
								 CCYANYPairSQL.ToString() +
								 CrossPairSQLCommonWhereClause.ToString());
				SQL.AppendLine(" UNION ");
				SQL.AppendLine(CrossPairSQLGenericPart1.ToString() +
								 CommonJoinClause.ToString() +
								 ANYCCYPairSQL.ToString() +
								 CrossPairSQLCommonWhereClause.ToString());

				// For SIMPLE entities the union becomes a derived table joined to
				// System_Tradable_Pair. A pair is kept only if the system table marks it possible
				// (value 1) for this entity.
				OptionalInnerSelectForFilteringSystemPairs = new StringBuilder();
				if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EntityTradablePairType", Convert.ToInt32(I_EntityID)).ToString().ToUpper() == "SIMPLE")
				{
					OptionalInnerSelectForFilteringSystemPairs.AppendLine(" SELECT * ");
					OptionalInnerSelectForFilteringSystemPairs.AppendLine(" INTO #Temp_Entity_Pairs ");
					OptionalInnerSelectForFilteringSystemPairs.AppendLine("  FROM ");
					OptionalInnerSelectForFilteringSystemPairs.AppendLine("  ( ");
					OptionalInnerSelectForFilteringSystemPairs.AppendLine(SQL.ToString());
					// The alias AD1 here names the derived table, not the AssetDef alias used
					// inside it; STP is joined on its Pair_Id column.
					OptionalInnerSelectForFilteringSystemPairs.AppendLine(" ) AS AD1 ");
					OptionalInnerSelectForFilteringSystemPairs.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..System_Tradable_Pair STP (NOLOCK) ");
					OptionalInnerSelectForFilteringSystemPairs.AppendLine(" ON AD1.Pair_ID = STP.STP_Asset_ID ");
					OptionalInnerSelectForFilteringSystemPairs.AppendLine(" WHERE STP.STP_Possible_Value = 1 ");
					OptionalInnerSelectForFilteringSystemPairs.AppendLine(" AND STP.STP_Entity_ID = @I_EntityID ");

                    // The product filter on system pairs applies only when this flag is on;
                    // otherwise a system pair allowed for any product passes.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseProductBasedSystemTradablePairs", Convert.ToInt32(I_EntityID)))
					{
						OptionalInnerSelectForFilteringSystemPairs.AppendLine("  AND STP.ProductId = @I_ProductID ");
					}
				}
				else
				{
					// In the non-SIMPLE case the union already carries INTO, so this text both
					// creates and fills the temp table.
					OptionalInnerSelectForFilteringSystemPairs.AppendLine(SQL.ToString() + "  ORDER BY Entity_Priority DESC, Pair_Asset1, Pair_Asset2 ");
				}

				// SQL is reused for the second statement of the batch, which reads the temp table
				// just filled.
				SQL = null;
				SQL = new StringBuilder();

				// DEPOSIT mode returns only distinct left assets, for example EUR once even if
				// EUR/USD and EUR/JPY both qualify.
				if (I_Asset_Identifier.Trim().ToUpper() == "DEPOSIT")
				{
					SQL.AppendLine(" SELECT DISTINCT EN1.PAIR_ASSET1 ");
				}
				else
				{
					SQL.AppendLine(" SELECT DISTINCT EN1.* ");
				}

				SQL.AppendLine("  FROM #Temp_Entity_Pairs EN1 ");
				// The NOT EXISTS keeps, for each Asset_Pair, only rows with no higher
				// Entity_Priority for the same pair. If priority 5 and priority 2 rules both
				// match, only the priority-5 row survives, and a tie keeps both.
				SQL.AppendLine(" WHERE NOT EXISTS (");
				SQL.AppendLine("  SELECT Asset_Pair FROM #Temp_Entity_Pairs EN2 ");
				SQL.AppendLine("  Where EN1.Asset_Pair = EN2.Asset_Pair ");
				SQL.AppendLine("  AND EN1.Entity_Priority < EN2.Entity_Priority) ");
				// The first branch returns allowed pairs in standard order.
				SQL.AppendLine("  AND Allowed_YN = 'YES' ");
				SQL.AppendLine("  AND EN1.Pair_GoodorderYN = 'Y' ");

				SQL.AppendLine("  UNION  ");

				// The second branch returns allowed non-standard pairs, but only where crossdef
				// also holds the reversed pair.
				if (I_Asset_Identifier.Trim().ToUpper() == "DEPOSIT")
				{
					SQL.AppendLine("SELECT DISTINCT EN1.PAIR_ASSET1 ");
				}
				else
				{
					SQL.AppendLine("SELECT DISTINCT EN1.* ");
				}

				SQL.AppendLine(" FROM #Temp_Entity_Pairs EN1," + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD1 (NOLOCK) ");
				SQL.AppendLine(" ," + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD2 (NOLOCK) ");
				SQL.AppendLine(" ," + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CDS (NOLOCK) ");
				SQL.AppendLine(" WHERE NOT EXISTS ( SELECT Asset_Pair ");
				SQL.AppendLine(" FROM #Temp_Entity_Pairs EN2 ");
				SQL.AppendLine(" Where EN1.Asset_Pair = EN2.Asset_Pair ");
				SQL.AppendLine(" AND EN1.Entity_Priority < EN2.Entity_Priority) ");
				SQL.AppendLine(" AND EN1.Allowed_YN = 'YES' ");
				SQL.AppendLine(" AND AD1.Code=EN1.Pair_Asset1 ");
				SQL.AppendLine(" AND AD2.Code=EN1.Pair_Asset2 ");
				SQL.AppendLine(" AND EN1.Pair_GoodorderYN = 'N' ");
				// The reversed-pair test: a row with Pair_Asset1 JPY and Pair_Asset2 EUR is kept
				// only if a CrossDef row has Asset1 EUR and Asset2 JPY.
				SQL.AppendLine(" AND CDS.Asset1=EN1.Pair_Asset2 ");
				SQL.AppendLine(" AND CDS.Asset2=EN1.Pair_Asset1 ");

				// This ORDER BY applies to the whole union. ALTERNATE sorts by the right asset
				// because the left asset is fixed to the deposit currency.
				if (I_Asset_Identifier.Trim().ToUpper() == "ALTERNATE")
				{
					SQL.AppendLine(" ORDER BY Pair_Asset2 ASC ");
				}
				else
				{
					SQL.AppendLine(" ORDER BY Pair_Asset1 ASC ");
				}

				parameters[0] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);
				parameters[1] = oConn.GetINParameter("@I_ProductID", I_ProductID.ToString(), DbType.String);
				parameters[2] = oConn.GetINParameter("@I_EntityName", I_EntityName, DbType.String);
				parameters[3] = oConn.GetINParameter("@I_Asset_Identifier", I_Asset_Identifier, DbType.String);
				parameters[4] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
				parameters[5] = oConn.GetINParameter("@I_AlternateCcy", I_AlternateCcy, DbType.String);

				// Both statements go in one command, so the temp table created by the first is
				// visible to the second.
				return oConn.GetDataTable(OptionalInnerSelectForFilteringSystemPairs.ToString() + SQL.ToString(), parameters);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Every builder and the shared fields are cleared whether the query succeeded or
				// threw.
				oConn = null;
				SQL = null;
				ANYANYPairSQL = null;
				CCYCCYPairSQL = null;
				CCYANYPairSQL = null;
				ANYCCYPairSQL = null;
				CrossPairSQLGenericPart1 = null;
				IntoTablePartIfNeeded = null;
				CrossPairSQLCommonWhereClause = null;
				CommonJoinClause = null;
				OptionalInnerSelectForFilteringSystemPairs = null;
			}
		}
	}
}
