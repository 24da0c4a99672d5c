/*
 * Reads FX deal dates and currency-pair settings from the configured databases for the market-data
 * service. DB_GetDates_List gathers per-entity config values and maps its inputs onto a fixed
 * 23-slot parameter array. It calls a stored procedure for the dates and turns the four returned
 * dates into a one-row table of dates and day counts. The other methods each run one parameterised
 * query against crossdef, AssetDef or the deal tables. Where nothing matches, they return a fixed
 * default. Every method sets the shared oConn and SQL fields at its start and clears them in
 * finally, so each call builds its own accessor and query.
 */
namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
    using System;
    using PelroRio.SVCLib.Core.DB;
    using System.Data;
    using PelroRio.SVCLib.Core.LSS;
    using System.Text;

    internal partial class PelroRio_DB_DCI_Market_Data
    {
        /// <summary>
        /// Returns a table named DATE with eight untyped columns, which default to string. The
        /// table holds one row when the stored procedure gives back usable dates and no rows
        /// otherwise. Callers must check Rows.Count before reading row 0. Slots 11, 15, 19 and 21
        /// are filled only under the conditions below and otherwise stay null in the array passed
        /// to ExecuteStoredProc. EntityID must be an integer string, or Convert.ToInt32 throws
        /// FormatException before any database work starts.
        /// </summary>
        public DataTable DB_GetDates_List(string DepoCcy, string AltCcy, string BaseCcy, string TradeDate, string Tenor, string DR_Settlement_Date, string CR_Settlement_Date,
           string DateCalculationLogic, string IsRollOverMode, string RollOver_ValueDate, string EntityID, string Tenor_Code, string Prem_Settlement_Days,
            string UseProductInDateMetadataDefinition, string ProductId, string sSpecialShortTermMaturityThresholdBasedOn, string sSpecialShortTermMaturityThreshold, String I_ProductCode, String I_Mode)
        {
            IDbDataParameter[] arrPara = new IDbDataParameter[23];
            DateTime dResult;
            DataTable dtBatch;
            string I_Mode_New;
            // All four settings are read per entity. Only the soft-tenor flag is given a default
            // below. The two lookup flags are later read by their first character, so an empty
            // value reaching those branches throws ArgumentOutOfRangeException from Substring.
            string DC_QUICK_ENTRY_DATE_LOOKUP = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDateLookupInDCDQuickEntry", Convert.ToInt32(EntityID));
            string DC_SOLVER_ENTRY_DATE_LOOKUP = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDateLookupInDCDSolverEntry", Convert.ToInt32(EntityID));
            string EnableMonthEndConcept = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableMonthEndConcept", Convert.ToInt32(EntityID));
            string UseSoftTenorForCalculation = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseSoftTenorForCalculation", Convert.ToInt32(EntityID));

            // Defaulting to "NO" keeps the Substring(0, 1) check at slot 19 from failing on an
            // empty config value.
            if (UseSoftTenorForCalculation.ToString().Equals("")) { UseSoftTenorForCalculation = "NO"; }
            
            I_Mode_New = I_Mode;
            try
            {
                // The columns are declared up front so the table keeps its shape even when no row
                // is added.
                dtBatch = new DataTable("DATE");
                dtBatch.Columns.Add("SpotDate");
                dtBatch.Columns.Add("ValueDate");
                dtBatch.Columns.Add("FixingDate");
                dtBatch.Columns.Add("MaturityDate");
                dtBatch.Columns.Add("ExpiryDays");
                dtBatch.Columns.Add("FwdDays");
                dtBatch.Columns.Add("DepositDays");
                dtBatch.Columns.Add("IsDateLookUpUsed");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrPara[0] = oConn.GetINParameter("@Deposit_Currency", DepoCcy, DbType.String);
                arrPara[1] = oConn.GetINParameter("@Alternate_Currency", AltCcy, DbType.String);
                arrPara[2] = oConn.GetINParameter("@BankLocalCurrency", BaseCcy, DbType.String);
                arrPara[3] = oConn.GetINParameter("@Trade_Date", TradeDate, DbType.String);
                arrPara[4] = oConn.GetINParameter("@Tenor", Tenor.ToString(), DbType.String);
                arrPara[5] = oConn.GetINParameter("@DR_Settlement_Days", DR_Settlement_Date.ToString(), DbType.String);
                arrPara[6] = oConn.GetINParameter("@CR_Settlement_Days", CR_Settlement_Date.ToString(), DbType.String);
                // Slots 7 to 10 are output parameters of size 25. After the call they are read
                // back as strings, so they must keep these indexes to line up with the
                // row-building code below.
                arrPara[7] = oConn.GetOUTParameter("@Spot_Date", 25, DbType.String);
                arrPara[8] = oConn.GetOUTParameter("@Value_Date", 25, DbType.String);
                arrPara[9] = oConn.GetOUTParameter("@Fixing_Date", 25, DbType.String);
                arrPara[10] = oConn.GetOUTParameter("@Maturity_Date ", 25, DbType.String);

                // Chooses the date-calculation logic for slot 11. With HARD and a threshold of
                // "7", a Tenor of "30" gives LONGDATED. A Tenor of "7" gives FIXINGFIRST, because
                // only a strictly greater tenor counts as long-dated. Under HARD, Tenor and the
                // threshold must both parse as integers. A blank threshold passes the caller's
                // DateCalculationLogic through unchanged.
                if (sSpecialShortTermMaturityThresholdBasedOn == "HARD")
                {
                    if (sSpecialShortTermMaturityThreshold.Trim() != "")
                    {
                        if (Convert.ToInt32(Tenor) > Convert.ToInt32(sSpecialShortTermMaturityThreshold))
                        {
                            arrPara[11] = oConn.GetINParameter("@DateCalculationLogic", "LONGDATED", DbType.String);
                        }
                        else
                        {
                            arrPara[11] = oConn.GetINParameter("@DateCalculationLogic", "FIXINGFIRST", DbType.String);
                        }
                    }
                    else
                    {
                        arrPara[11] = oConn.GetINParameter("@DateCalculationLogic", DateCalculationLogic, DbType.String);
                    }
                }
                else
                {
                    // A value other than HARD or SOFT leaves slot 11 null, so no
                    // @DateCalculationLogic parameter is set here.
                    if (sSpecialShortTermMaturityThresholdBasedOn == "SOFT")
                    {
                        // Uses only the last character of the trimmed, upper-cased tenor code.
                        // "3M" and "1Y" give LONGDATED, while "2W" or "1D" falls to FIXINGFIRST.
                        // An empty Tenor_Code makes the start index -1, and Substring then throws
                        // ArgumentOutOfRangeException.
                        switch (Tenor_Code.Trim().ToUpper().Substring(Tenor_Code.Trim().Length - 1, 1))
                        {
                            case "M":
                                arrPara[11] = oConn.GetINParameter("@DateCalculationLogic", "LONGDATED", DbType.String);
                                break;
                            case "Y":
                                arrPara[11] = oConn.GetINParameter("@DateCalculationLogic", "LONGDATED", DbType.String);
                                break;
                            default:
                                arrPara[11] = oConn.GetINParameter("@DateCalculationLogic", "FIXINGFIRST", DbType.String);
                                break;
                        }
                    }
                }
                arrPara[12] = oConn.GetINParameter("@IsRollOverMode", IsRollOverMode, DbType.String);
                arrPara[13] = oConn.GetINParameter("@RollOver_ValueDate", RollOver_ValueDate, DbType.String);
                arrPara[14] = oConn.GetOUTParameter("@RollOver_ValueDays ", 25, DbType.String);
                // Slot 15 is set only for the listed entry modes. The quick-entry modes read one
                // config flag and the solver modes read the other. Only the first letter is tested
                // for "Y", but the full config value is what gets passed. Any other mode, or a
                // flag not starting with Y, leaves @UseDateLookUp unset.
                switch (I_Mode_New)
                {
                    case "DCDQEN":
                    case "DCDQEC":
                    case "DCDTEN":
                    case "DCDREN":
                        if ((DC_QUICK_ENTRY_DATE_LOOKUP.Trim().ToUpper().Substring(0, 1)) == "Y") { arrPara[15] = oConn.GetINParameter("@UseDateLookUp", DC_QUICK_ENTRY_DATE_LOOKUP, DbType.String); }
                        break;
                    case "DCDSEN":
                        if ((DC_SOLVER_ENTRY_DATE_LOOKUP.Trim().ToUpper().Substring(0, 1)) == "Y") { arrPara[15] = oConn.GetINParameter("@UseDateLookUp", DC_SOLVER_ENTRY_DATE_LOOKUP, DbType.String); }
                        break;
                    case "DCDSEC":
                        if ((DC_SOLVER_ENTRY_DATE_LOOKUP.Trim().ToUpper().Substring(0, 1)) == "Y") { arrPara[15] = oConn.GetINParameter("@UseDateLookUp", DC_SOLVER_ENTRY_DATE_LOOKUP, DbType.String); }
                        break;
                    case "DCDSLN":
                        if ((DC_SOLVER_ENTRY_DATE_LOOKUP.Trim().ToUpper().Substring(0, 1)) == "Y") { arrPara[15] = oConn.GetINParameter("@UseDateLookUp", DC_SOLVER_ENTRY_DATE_LOOKUP, DbType.String); }
                        break;
                    case "DCDSRN":
                        if ((DC_SOLVER_ENTRY_DATE_LOOKUP.Trim().ToUpper().Substring(0, 1)) == "Y") { arrPara[15] = oConn.GetINParameter("@UseDateLookUp", DC_SOLVER_ENTRY_DATE_LOOKUP, DbType.String); }
                        break;
                    default:
                        break;
                }
                arrPara[16] = oConn.GetINParameter("@Tenor_Code", Tenor_Code.ToString(), DbType.String);
                arrPara[17] = oConn.GetINParameter("@EntityId", EntityID, DbType.String);
                arrPara[18] = oConn.GetINParameter("@EnableMonthEndConcept", EnableMonthEndConcept, DbType.String);
                // Soft-tenor calculation is requested when the caller asks for SOFT thresholds or
                // the entity setting starts with Y. Otherwise slot 19 stays null.
                if (sSpecialShortTermMaturityThresholdBasedOn == "SOFT" || (UseSoftTenorForCalculation.Trim().ToUpper().Substring(0, 1)) == "Y")
                {
                    arrPara[19] = oConn.GetINParameter("@UseSoftTenorForCalc", "Y", DbType.String);
                }
                arrPara[20] = oConn.GetINParameter("@Prem_Settlement_Days", Prem_Settlement_Days, DbType.String);
                // bool.Parse accepts only "true" or "false" in any letter case. Any other text
                // throws FormatException and null throws ArgumentNullException, so this flag must
                // always be supplied. When it is false, slot 21 stays null and no product id is
                // sent.
                if (bool.Parse(UseProductInDateMetadataDefinition))
                {
                    arrPara[21] = oConn.GetINParameter("@Product_Id", ProductId, DbType.String);
                }
                // This output reports whether a date lookup was used. It is copied into
                // IsDateLookUpUsed without further checks.
                arrPara[22] = oConn.GetOUTParameter("@DateLookUpUsedYN", 10, DbType.String);

                // All output parameters are read only after this call returns. If the procedure
                // raises an error, the exception propagates and no table is returned.
                oConn.ExecuteStoredProc("usp_PelroRio_Date_Calculation_Metadata_Based", arrPara);
                // A row is added only when all four output dates are non-empty and the value,
                // fixing and maturity dates parse as DateTime. Otherwise the empty table is
                // returned. The non-short-circuit | evaluates every empty-string test.
                if (!(((arrPara[7].Value.ToString() == "") | (arrPara[8].Value.ToString() == "") | (arrPara[9].Value.ToString() == "") | (arrPara[10].Value.ToString() == "")) ||
                    ((!DateTime.TryParse(arrPara[8].Value.ToString(), out dResult)) || (!DateTime.TryParse(arrPara[9].Value.ToString(), out dResult)) || (!DateTime.TryParse(arrPara[10].Value.ToString(), out dResult)))))
                {
                    DataRow dr = dtBatch.NewRow();
                    dr["SpotDate"] = arrPara[7].Value.ToString();
                    dr["ValueDate"] = arrPara[8].Value.ToString();
                    dr["FixingDate"] = arrPara[9].Value.ToString();
                    dr["MaturityDate"] = arrPara[10].Value.ToString();
                    // The day counts come from TimeSpan.TotalDays and are stored as text. For
                    // example, a fixing date 5 days after TradeDate gives ExpiryDays "5". FwdDays
                    // runs from the spot date to maturity, and DepositDays runs from the value
                    // date to maturity.
                    dr["ExpiryDays"] = (DateTime.Parse(arrPara[9].Value.ToString()) - DateTime.Parse(TradeDate.ToString())).TotalDays.ToString();
                    dr["FwdDays"] = (DateTime.Parse(arrPara[10].Value.ToString()) - DateTime.Parse(arrPara[7].Value.ToString())).TotalDays.ToString();
                    dr["DepositDays"] = (DateTime.Parse(arrPara[10].Value.ToString()) - DateTime.Parse(arrPara[8].Value.ToString())).TotalDays.ToString();
                    dr["IsDateLookUpUsed"] = arrPara[22].Value.ToString();
                    
                    dtBatch.Rows.Add(dr);
                }

                // The same table object is returned whether or not a row was added.
                return dtBatch;
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Looks up the rate precision for a pair given as two assets, in either order. The UNION
        /// covers a pair stored as Asset2/Asset1 and also removes duplicate rates, so two rows can
        /// come back only when the orderings hold different values. In that case the first row is
        /// used. With no Standard-order match the result is 4. A NULL decimalrate reaches
        /// double.Parse as an empty string and throws FormatException.
        /// </summary>
        public double DB_Get_Pair_Decimal_Rate(String I_Asset1, String I_Asset2, String I_ProductCode, String I_Mode)
        {
            IDbDataParameter[] arrPara = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // Only the database name is concatenated into the text. Both asset values travel
                // as parameters.
                SQL.AppendLine(" select decimalrate from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef (NOLOCK) where Asset1 = @I_Asset1 and Asset2 = @I_Asset2 and AssetOrder = 'Standard' ");
                SQL.AppendLine("  union ");
                SQL.AppendLine("  select decimalrate from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef (NOLOCK) where Asset1 = @I_Asset2 and Asset2 = @I_Asset1 and AssetOrder = 'Standard' ");

                arrPara[0] = oConn.GetINParameter("@I_Asset1", I_Asset1, DbType.String);
                arrPara[1] = oConn.GetINParameter("@I_Asset2", I_Asset2, DbType.String);
                DataTable MD = oConn.GetDataTable(SQL.ToString(), arrPara);
                if (MD.Rows.Count > 0) { return double.Parse(MD.Rows[0]["decimalrate"].ToString()); }
                else { return 4; }
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Same lookup as DB_Get_Pair_Decimal_Rate, but keyed on the crossdef code itself, with no
        /// asset-order filter. It uses the first row if several share the code and falls back to 4
        /// when none does.
        /// </summary>
        public double DB_Get_Actual_Pair_Decimal_Rate(string I_ActualPair, String I_ProductCode, String I_Mode)
        {
            IDbDataParameter[] arrPara = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine(" select decimalrate from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef (NOLOCK) where code = @I_ActualPair ");
                arrPara[0] = oConn.GetINParameter("@I_ActualPair", I_ActualPair, DbType.String);
                DataTable MD = oConn.GetDataTable(SQL.ToString(), arrPara);
                if (MD.Rows.Count > 0) { return double.Parse(MD.Rows[0]["decimalrate"].ToString()); }
                else { return 4; }
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Follows the same two-ordering UNION as DB_Get_Pair_Decimal_Rate but reads pointshift.
        /// The default is also 4 when no Standard-order row matches.
        /// </summary>
        public double DB_Get_Pair_Pointshift(String I_Asset1, String I_Asset2, String I_ProductCode, String I_Mode)
        {
            IDbDataParameter[] arrPara = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine(" select pointshift from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef (NOLOCK) where Asset1 = @I_Asset1 and Asset2 = @I_Asset2 and AssetOrder = 'Standard' ");
                SQL.AppendLine("  union ");
                SQL.AppendLine("  select pointshift from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef (NOLOCK) where Asset1 = @I_Asset2 and Asset2 = @I_Asset1 and AssetOrder = 'Standard' ");

                arrPara[0] = oConn.GetINParameter("@I_Asset1", I_Asset1, DbType.String);
                arrPara[1] = oConn.GetINParameter("@I_Asset2", I_Asset2, DbType.String);
                DataTable MD = oConn.GetDataTable(SQL.ToString(), arrPara);
                if (MD.Rows.Count > 0) { return double.Parse(MD.Rows[0]["pointshift"].ToString()); }
                else { return 4; }
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Reads pointshift by crossdef code. Like the other code-keyed lookups, it uses the first
        /// matching row, or 4 when there is none.
        /// </summary>
        public double DB_Get_Actual_Pair_Pointshift(string I_ActualPair, String I_ProductCode, String I_Mode)
        {
            IDbDataParameter[] arrPara = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine(" select pointshift from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef (NOLOCK)  where code = @I_ActualPair ");
                arrPara[0] = oConn.GetINParameter("@I_ActualPair", I_ActualPair, DbType.String);
                DataTable MD = oConn.GetDataTable(SQL.ToString(), arrPara);
                if (MD.Rows.Count > 0) { return double.Parse(MD.Rows[0]["pointshift"].ToString()); }
                else { return 4; }
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// The query itself turns a NULL Spot_Factor into 1, and a missing pair also yields 1. The
        /// result is therefore 1 in both cases, and the two cannot be told apart by the caller.
        /// </summary>
        public double DB_Get_Pair_SpotFactor(string I_ActualPair, String I_ProductCode, String I_Mode)
        {
            IDbDataParameter[] arrPara = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine("  select coalesce(Spot_Factor,1) as Spot_Factor from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef (NOLOCK) where code = @I_ActualPair ");
                arrPara[0] = oConn.GetINParameter("@I_ActualPair", I_ActualPair, DbType.String);
                DataTable MD = oConn.GetDataTable(SQL.ToString(), arrPara);
                if (MD.Rows.Count > 0) { return double.Parse(MD.Rows[0]["Spot_Factor"].ToString()); }
                else { return 1; }
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Reads the amount precision for a single asset from AssetDef and returns it as a string
        /// rather than a number. An unknown code gives "2". A NULL column value comes back as an
        /// empty string through DBNull.ToString.
        /// </summary>
        public string DB_Get_Pair_DecimalAmount(string Ccy, String I_ProductCode, String I_Mode)
        {
            IDbDataParameter[] arrPara = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine("  select DecimalAmount from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef (NOLOCK) where code = @Ccy ");
                arrPara[0] = oConn.GetINParameter("@Ccy", Ccy, DbType.String);
                DataTable MD = oConn.GetDataTable(SQL.ToString(), arrPara);
                if (MD.Rows.Count > 0) { return MD.Rows[0]["DecimalAmount"].ToString(); }
                else { return "2"; }
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        // Call/Put based on the underlying currency pair and deposit/alternate currency
        public string get_Call_Put(String I_Asset1, String I_Asset2, String I_ProductCode, String I_Mode)
        {
            // Finds Standard-order pairs whose code contains both assets as substrings. The result
            // is CALL when the pair's asset1 equals I_Asset1 and PUT otherwise. With no match the
            // result is CALL. The query has no ORDER BY, so if several codes contain both assets,
            // which row comes first is not fixed.
            IDbDataParameter[] arrPara = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine("  SELECT code, case asset1 when @I_Asset1 then 'CALL' else 'PUT' end as Call_Put FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef (NOLOCK) ");
                SQL.AppendLine("  WHERE code like '%' + @I_Asset1 + '%' ");
                SQL.AppendLine("  AND code like '%' + @I_Asset2 + '%' ");
                SQL.AppendLine("  AND upper(assetorder) = 'STANDARD' ");

                arrPara[0] = oConn.GetINParameter("@I_Asset1", I_Asset1, DbType.String);
                arrPara[1] = oConn.GetINParameter("@I_Asset2", I_Asset2, DbType.String);

                DataTable MD = oConn.GetDataTable(SQL.ToString(), arrPara);
                if (MD.Rows.Count > 0) { return MD.Rows[0]["Call_Put"].ToString(); }
                else { return "CALL"; }
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Returns the Rollover_At value for one deal number, or an empty string when the deal has
        /// no Processing_Status row. A NULL value also comes back empty. The accessor is opened on
        /// the common database, and the DCD table is reached through its database-qualified name.
        /// </summary>
        public String Get_Rollover_At(string I_DealNo, String I_ProductCode, String I_Mode)
        {
            IDbDataParameter[] arrPara = new IDbDataParameter[1];
            DataTable MD = new DataTable("RolloverAt");
            String Rollover_At = "";
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  select Rollover_At from " + PELRORIO_DBN.Instance().DCDDBName + "..Processing_Status (NOLOCK) where Deal_Num = @I_DealNo ");
                arrPara[0] = oConn.GetINParameter("@I_DealNo", I_DealNo.ToString(), DbType.String);
                MD = oConn.GetDataTable(SQL.ToString(), arrPara);
                if (MD.Rows.Count > 0) 
                {
                    Rollover_At = MD.Rows[0]["Rollover_At"].ToString();
                }
                else
                {
                    Rollover_At = "";
                }
                return Rollover_At;
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Returns true when at least one deal whose activation flag is 0 is already recorded as a
        /// Rollover or WebRollover child of the given parent deal number. Any other child deals are
        /// ignored, and parent must not be null because ToString is called on it.
        /// </summary>
        public bool DetectDuplicateRollover(string parent, String I_ProductCode, String I_Mode)
        {
            IDbDataParameter[] arrPara = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  select D.optionid from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsmisc DM (NOLOCK)  ");
                SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..deals D (NOLOCK) ");
                SQL.AppendLine("  ON d.optionid = dm.optionid ");
                SQL.AppendLine(" WHERE DM.parent_deal_num = @parent And D.optionactivationflag = 0 and DM.misc5 in ('Rollover','WebRollover') ");
                arrPara[0] = oConn.GetINParameter("@parent", parent.ToString(), DbType.String);
                DataTable MD = oConn.GetDataTable(SQL.ToString(), arrPara);
                if (MD.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Returns the joined deal, misc, info and customer columns for one deal. Because every
        /// join is inner, a deal missing any of the four rows yields an empty table rather than an
        /// exception.
        /// </summary>
        public DataTable get_Values_From_Deal(string DealNo, String I_ProductCode, String I_Mode)
        {
            IDbDataParameter[] arrPara = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  SELECT D.RM_Id,DM.Business_Unit,D.OptionId, OptionDate, D.CustomerId, Customer, CurrencyPairId, MktYield, ");
                SQL.AppendLine("  CurrencyPairMnemonic,  ");
                SQL.AppendLine("  OptionSpotRate, OptionStrikeRate, OptionValueDate, ");
                SQL.AppendLine("  MaturityDays, OptionMaturity, D.DealerId, D.DealerName, D.BookId, D.BookName,");
                SQL.AppendLine("  TotalPremium, AnnualPremium, OptionEnhancedYield, TotalYield, ");
                SQL.AppendLine("  DM.OptionFixingDate, DM.Repayment1, DM.Repayment2, DM.Business_Unit, "); 
                // patindex returns 0 when the option type has no "Call". The substring then starts
                // at 0 and yields at most three characters, which can never equal 'Call', so such
                // types map to PUT.
                SQL.AppendLine("  (case substring(DM.optiontype,patindex('%Call%',DM.optiontype),4) when 'Call' then 'CALL' else 'PUT' end) as opt_type, ");
                SQL.AppendLine("  DM.OriginalSpotRate, DM.OriginalDelta, DM.OriginalVol, DM.Profit_Centre, DM.Converted_FLag,DM.Misc3,D.RoundingFactor,DM.TotalMarginAmount,DI.Product_Type ");
                SQL.AppendLine("  ,DM.Suspend_YN ");
                // Converted_Flag '0' selects the deposit currency and Repayment1, and '1' selects
                // the alternate currency and Repayment2. Any other flag, including NULL, gives
                // NULL for both derived columns.
                SQL.AppendLine(" ,CASE CONVERT(NVARCHAR(4), Converted_Flag) WHEN '0' THEN D.DepositCurrency");
                SQL.AppendLine(" WHEN '1' THEN D.AlternateCurrency");
                SQL.AppendLine(" ELSE NULL END [DepositCurrency]");
                SQL.AppendLine(" , CASE CONVERT(NVARCHAR(4), Converted_Flag) WHEN '0' THEN DM.Repayment1");
                SQL.AppendLine(" WHEN '1' THEN DM.Repayment2");
                SQL.AppendLine(" ELSE NULL END [OptionNotional]");
                SQL.AppendLine(" , DM.Misc5, Remarks, CD.CustomerActivationFlag , CD.DisabledFlag");
                SQL.AppendLine(" ,D.DepositCurrency [ParentDeal_DepositCcy], D.AlternateCurrency [ParentDeal_AlternateCcy],LTRIM(RTRIM(UPPER(DM.OptionNotionalBasis))) OptionNotionalBasis");
                // Cust_Bank_Staff_YN is a constant empty string, so the column always exists in
                // the result even though no data lies behind it.
                SQL.AppendLine(" ,CD.BranchNo as CustGroup,CD.Contact1, '' as Cust_Bank_Staff_YN ");
                SQL.AppendLine("  From " + PELRORIO_DBN.Instance().DCDDBName + "..Deals D (NOLOCK) ");
                SQL.AppendLine("  Inner Join " + PELRORIO_DBN.Instance().DCDDBName + "..DealsMisc DM (NOLOCK) on D.OptionID = DM.OptionID ");
                SQL.AppendLine("  Inner Join " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info DI (NOLOCK) on D.OptionID = DI.OptionID AND  D.OptionID = @DealNo ");
                SQL.AppendLine("  Inner Join " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD (NOLOCK) on D.CustomerId = CD.CustomerId ");

                arrPara[0] = oConn.GetINParameter("@DealNo", DealNo.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), arrPara);
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Traces a deal back to the root of its rollover chain and reports the return from the
        /// root notional to the current repayment. The inner query picks the root RD and the outer
        /// query derives gain and ROI from those figures. The result is empty when either deal has
        /// a NULL Converted_Flag or the root's activation flag is not '0'.
        /// </summary>
        public System.Data.DataTable DB_FindDealRootDetails(String sDealNumber)
        {
            IDbDataParameter[] arrPara = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("   SELECT");
                SQL.AppendLine(" Deal_Root, Deal_Now,");
                SQL.AppendLine(" Ccy_Root, Amt_Root,");
                SQL.AppendLine(" Ccy_Now, Amt_Now,  End_Result, Eq_Amt_Now,");
                // These columns are numbers cut from fixed character positions in UnderlyingPair.
                // ISNULL turns a NULL result into 2.
                SQL.AppendLine(" ISNULL(CONVERT(FLOAT,SUBSTRING(UnderlyingPair,23,3)), 2) [DepoDecimalAmount], ");
                SQL.AppendLine(" ISNULL(CONVERT(FLOAT,SUBSTRING(UnderlyingPair,25,4)), 2) [DepoBasis], ");
                SQL.AppendLine(" ISNULL(CONVERT(FLOAT,SUBSTRING(UnderlyingPair,40,3)), 2) [AltDecimalAmount], ");
                SQL.AppendLine(" CONVERT(FLOAT,(Eq_Amt_Now - Amt_Root)) Int_Gain,");
                // Gives a simple annualised return on a 360-day basis. With Amt_Root 1000,
                // Eq_Amt_Now 1010 and Days 180, it computes 100 × 10 × 360 / (180 × 1000) = 2.
                // Basis is reported as the same constant 360.
                SQL.AppendLine(" CONVERT(FLOAT,(100.00 * (Eq_Amt_Now - CONVERT(FLOAT,Amt_Root)) * 360.0000) / (Days * Amt_Root)) Cumulative_ROI,");


                SQL.AppendLine(" Days,");
                SQL.AppendLine(" 360 Basis,");
                SQL.AppendLine(" Start_Date, End_Date,");
                SQL.AppendLine(" Customer");
                SQL.AppendLine(" ,[Depo Days] ");
                SQL.AppendLine(" ,[Deal P Amt] ");
                SQL.AppendLine(" ,[Deal Pair] ");
                SQL.AppendLine(" ,[Fixing Rate] ");
                SQL.AppendLine(" ,[Deal Yield] ");
                SQL.AppendLine(" ,[Repayment1] ");
                SQL.AppendLine(" ,[Repayment2] ");
                SQL.AppendLine(" ,[Deal Strike] ");
                SQL.AppendLine(" ,[Deal Spot] ");
                SQL.AppendLine(" ,[Deal Type] ");
                SQL.AppendLine(" FROM ");
                SQL.AppendLine(" ( ");
                SQL.AppendLine(" SELECT ");
                SQL.AppendLine(" RD.OptionID Deal_Root,D.optionid Deal_Now,DM.UnderlyingPair,");
                // The converted flag decides the current currency and amount. '0' keeps the
                // deposit currency with Repayment1, and any other value uses the alternate
                // currency with Repayment2. Amt_Now and Eq_Amt_Now are built from the same
                // expression.
                SQL.AppendLine(" CASE DM.converted_flag WHEN '0' THEN D.depositcurrency ELSE D.AlternateCurrency END Ccy_Now,");
                SQL.AppendLine(" CASE DM.converted_flag WHEN '0' THEN DM.Repayment1 ELSE DM.Repayment2 END Amt_Now,");
                SQL.AppendLine(" CASE DM.converted_flag WHEN '0' THEN DM.Repayment1 ELSE DM.Repayment2 END Eq_Amt_Now,");
                SQL.AppendLine(" CASE DM.converted_flag WHEN '0' THEN 'Not Conv' ELSE 'Converted' END End_Result,");
                SQL.AppendLine(" RD.DepositCurrency Ccy_Root,  CONVERT(FLOAT,RD.OptionNotional) Amt_Root, ");
                // Days runs from the root deal's value date to the current deal's maturity, so it
                // spans the whole rollover chain.
                SQL.AppendLine(" DateDiff(dd,  RD.OptionValueDate, D.OptionMaturity) Days,");
                SQL.AppendLine(" RD.OptionValueDate Start_Date,");
                SQL.AppendLine(" D.OptionMaturity End_Date,");
                SQL.AppendLine(" RD.Customer ");
                SQL.AppendLine(" ,D.MaturityDays [Depo Days] ");
                SQL.AppendLine(" ,D.OptionNotional [Deal P Amt] ");
                SQL.AppendLine(" ,D.CurrencyPairMnemonic [Deal Pair] ");
                SQL.AppendLine(" ,D.Fixing_Rate [Fixing Rate] ");
                SQL.AppendLine(" ,D.OptionEnhancedYield [Deal Yield] ");
                SQL.AppendLine(" ,DM.Repayment1 ");
                SQL.AppendLine(" ,DM.Repayment2 ");
                SQL.AppendLine(" ,DM.GoodorderStrikeRate [Deal Strike] ");
                SQL.AppendLine(" ,DM.GoodOrderSpotRate [Deal Spot] ");
                SQL.AppendLine(" ,DM.OptionType [Deal Type] ");
                SQL.AppendLine(" FROM  ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info DI (NOLOCK)   ,");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + ".. DealsMisc DM (NOLOCK)   ,");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + ".. Deals D (NOLOCK)   ,");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info RDI (NOLOCK)   ,");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + ".. DealsMisc RDM (NOLOCK)   ,");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + ".. Deals RD (NOLOCK) ");
                SQL.AppendLine(" WHERE ");
                SQL.AppendLine(" D.OptionID = DM.OptionID ");
                SQL.AppendLine(" AND ");
                SQL.AppendLine(" D.OptionID = DI.OptionID ");
                SQL.AppendLine(" AND ( ");
                // A non-zero Rollover_Root points at the chain's root deal. A NULL or zero
                // Rollover_Root means the deal is its own root, so RD is the same deal.
                SQL.AppendLine(" ( DI.Rollover_Root IS NOT NULL and DI.Rollover_Root <> 0 AND DI.Rollover_Root = RD.OptionID ) ");
                SQL.AppendLine(" OR ( ( DI.Rollover_Root IS NULL OR DI.Rollover_Root = 0 ) AND D.OptionID = RD.OptionID ) ");
                SQL.AppendLine(" ) ");
                SQL.AppendLine(" AND DM.Converted_Flag IS NOT NULL");
                SQL.AppendLine(" AND RD.OptionID = RDM.OptionID");
                SQL.AppendLine(" AND RD.OptionID = RDI.OptionID");
                SQL.AppendLine(" AND RDM.Converted_Flag IS NOT NULL");
                SQL.AppendLine(" AND RD.OptionActivationFlag = '0' ");
                SQL.AppendLine(" AND D.OptionID = @DealNo ");
                SQL.AppendLine("  ) ROL ");

                arrPara[0] = oConn.GetINParameter("@DealNo", sDealNumber.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), arrPara);
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }
    }
}
