/*
 * Writes one underlying asset to the AssetDef table in the Definition database, then mirrors it
 * into the collateral database. The caller chooses insert or update. The SQL text is built column
 * by column, adding optional columns only when the table has them or when caller flags and
 * instance fields (FH_Mon to FH_Thr and strFXBOS_ShowAdditional_Fields_For_EQ_AssetType) allow,
 * while a fixed 66-slot parameter array is filled regardless. Once the AssetDef statement succeeds
 * and is committed, Coll_Security_Master is updated or inserted by SCS_Code, Lending_Ratio_Master
 * follows the same existing-or-new choice, and USPAssetAdditionalDetails receives the asset as a
 * table-valued parameter. Each later step runs on a newly obtained accessor, and only the AssetDef
 * write sits inside a transaction this method begins.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;

namespace PelroRio.Services.UnderlyingSetup
{
    public partial class ImportDB
    {
        #region DB_InsertUpdate_AssetDef

        /// <summary>
        /// Saves one AssetDef row (I_InsertUpdateType "I" inserts, any other value updates) and
        /// then brings Coll_Security_Master, Lending_Ratio_Master and the additional-details
        /// procedure into line with it. It returns false only when the AssetDef statement itself
        /// reports failure; errors in any step are rethrown wrapped.
        /// </summary>
        internal bool DB_InsertUpdateAssetDefDetails_Collateral(string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef, string Global_Server_Date, string userID, string strLendingRatioYN_VALBETRO, IFINIQDBAccess objDBAcc = null, int? EntityId = null)
        {
            // strFXBOS_ShowAdditional_Fields_For_EQ_AssetType is an instance field, so this
            // assignment outlasts the call. All three FX tests below end by checking this flag for
            // "YES" or "Y". That check therefore always passes, and the outcome of those tests
            // turns on TypeMarket and TypeAsset alone.
            strFXBOS_ShowAdditional_Fields_For_EQ_AssetType = "Y";

            // This Core accessor is replaced by a Definition accessor in both branches before any
            // SQL runs, so the objDBAcc argument is never used.
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            strFXBOS_ShowAdditional_Fields_For_EQ_AssetType = "Y";

            // The 66 slots have fixed meanings within each branch, and both branches fill every
            // slot whatever optional columns the SQL text names. If you add a parameter, grow this
            // size and give it a free index in both branches.
            IDbDataParameter[] strParams = new IDbDataParameter[66];
            // Any exception raised from here on, including a Global_Server_Date that does not
            // parse or a null flag string, goes to the catch below and is rethrown wrapped. The
            // false return is kept for a failed AssetDef statement only.
            try
            {
                // Global_Server_Date must parse as a date, or Convert throws before any
                // transaction starts. For example, a time of 14:05:09.25 becomes "14:05:09.250" in
                // strgServerTime, with three fraction digits always written.
                DateTime gServerdate = Convert.ToDateTime(Global_Server_Date);
                // strDate and strgServerTime are later joined by one space into a quoted literal:
                // 10 characters of date, 1 space and 12 of time, giving 23 for a four-digit year.
                // The collateral statements write this literal as text into their date columns.
                string strDate = gServerdate.ToString("yyyy-MM-dd");
                string strgServerTime = gServerdate.ToString("HH:mm:ss.fff");


                string sqlStr;
                // The comparison is exact and case-sensitive, so only "I" inserts. "i", an empty
                // string or null all take the update branch, which then depends on
                // IUdt_AssetDef.ID and Code naming an existing row.
                if (I_InsertUpdateType == "I")
                {
                    bool blnIdentity = false;
                    // Start the insert code
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    // The insert and its ID lookup share one transaction on the Definition
                    // database. It is committed or rolled back depending on what ExecuteSQL
                    // returns.
                    objDBAcc.BeginTransaction(OnErrorAction.RollBack);

                    blnIdentity = objDBAcc.IsIdentitySet("AssetDef", "ID");

                    // When AssetDef.ID is an identity column, the database assigns it and ID is
                    // left out of the list. Otherwise the next ID is fetched below and written
                    // explicitly.
                    if (blnIdentity)
                    {
                        // The text from DB_Com_Methods.WRLC() is spliced between the table name
                        // and the opening parenthesis, so whatever it returns must be valid SQL in
                        // that position. The SELECTs on the collateral tables put WNLC() in the
                        // same place instead.
                        sqlStr = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  " + DB_Com_Methods.WRLC() + " (\r";
                        // Code has no leading comma here, and every column added after it starts
                        // with one, so the list is well formed whichever of the two openings runs.
                        sqlStr += "Code";
                    }
                    else
                    {
                        // Without an identity column, ID leads the list, and its value is the
                        // number GetNextValue returns further down. That value is fetched only in
                        // this case.
                        sqlStr = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  " + DB_Com_Methods.WRLC() + " (\r";
                        sqlStr += " ID\r";
                        sqlStr += ", Code\r";
                    }
                    // From LongName through Suspension_YN there are 40 unconditional columns. They
                    // pair one-for-one with the 40 unconditional VALUES entries from @LongName
                    // through @Suspension_YN, where CreatedAt pairs with GetDate() and CreatedBy
                    // with @UserID.
                    sqlStr += ", LongName\r";
                    sqlStr += ", QuotedAgainst\r";
                    sqlStr += ", QuotationOrder\r";
                    sqlStr += ", DecimalAmount\r";
                    sqlStr += ", DecimalRate\r";
                    sqlStr += ", YearBasisShortTerm\r";
                    sqlStr += ", YearBasisLongTerm\r";
                    sqlStr += ", GeoCity\r";
                    sqlStr += ", GeoCountry\r";
                    sqlStr += ", GeoRegion\r";
                    sqlStr += ", FixedHolidayFriday\r";
                    sqlStr += ", FixedHolidaySaturday\r";
                    sqlStr += ", FixedHolidaySunday\r";
                    sqlStr += ", SettlementCutoff\r";
                    sqlStr += ", SettlementMode\r";
                    sqlStr += ", SettlementRealTime\r";
                    sqlStr += ", Misc1\r";
                    sqlStr += ", Misc2\r";
                    sqlStr += ", Misc3\r";
                    sqlStr += ", Remark\r";
                    sqlStr += ", DisplayPriority\r";
                    sqlStr += ", DisplayColor\r";
                    sqlStr += ", AlternateIdentifierAlias\r";
                    sqlStr += ", AlternateIdentifierAmount\r";
                    sqlStr += ", AlternateIdentifierNumeric\r";
                    sqlStr += ", TypeMarket\r";
                    sqlStr += ", TypeAsset\r";
                    sqlStr += ", CategoryRisk\r";
                    sqlStr += ", CategoryGroup\r";
                    sqlStr += ", RiskIRVol\r";
                    sqlStr += ", RiskFXVol\r";
                    sqlStr += ", ActivationFlag\r";
                    sqlStr += ", LotSize\r";
                    sqlStr += ", Unit\r";
                    sqlStr += ", Divide_Factor\r";
                    sqlStr += ", CreatedAt\r";
                    sqlStr += ", CreatedBy\r";
                    sqlStr += ", QuoteType\r";
                    sqlStr += ", Delisted\r";
                    sqlStr += ", Suspension_YN\r";
                    // Each optional column here must be guarded by the same test, in the same
                    // position, as its value in the VALUES list below. The column list and the
                    // value list are paired only by position.
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        sqlStr += ", Restricted\r";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        sqlStr += ", Equity_Asset_Class\r";
                    }
                    if (DB_IsColumnExists("Assetdef", "Underlying_Risk_Rating"))
                    {
                        sqlStr += ", Underlying_Risk_Rating\r";
                    }
                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        sqlStr += ", AlternateLongName\r";
                    }
                    // RateInterpolationBasis is written without any probe, so AssetDef must have
                    // this column even though the columns just before it are checked first. The
                    // same holds for Bloomberg_Code and [Industry\Sector] further down.
                    sqlStr += ", RateInterpolationBasis\r";
                    // The flag is matched case-insensitively against "Y" or "YES"; any other value
                    // omits AD_NDF_YN. A null flag string throws at ToUpper.
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        sqlStr += ", AD_NDF_YN\r";
                    }
                    // Same Y/YES rule. When it holds, three columns are added together, and the
                    // VALUES list must add the matching three parameters in the same order.
                    if (ShowExtraFieldforChineasesupport.ToUpper() == "Y" | ShowExtraFieldforChineasesupport.ToUpper() == "YES")
                    {
                        sqlStr += ", AlternateDenominationCurrency\r";
                        sqlStr += ", AlternateAssetName\r";
                        sqlStr += ", NEWLY_Listed_YN\r";
                    }
                    // Because && binds tighter than | and the flag is set to "Y" at the top of
                    // this method, this condition is true whatever TypeMarket and TypeAsset hold.
                    // The VALUES list at the matching test must follow the same outcome, or the
                    // column and value counts differ.
                    if (IUdt_AssetDef.TypeMarket != "FX" & IUdt_AssetDef.TypeAsset != "FX" & !string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset) & !string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket) && strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                    {
                        // Because | binds tighter than && in C#, the test reads as (all four type
                        // checks) && (flag is YES or Y). With the flag fixed at "Y", these three
                        // columns are written only when TypeMarket and TypeAsset are both
                        // non-empty and neither equals "FX" exactly, case-sensitively. For
                        // example, TypeMarket "EQ" with TypeAsset "FX" leaves them out.
                        sqlStr += ", ISIN_code \r";
                        sqlStr += ",Asset_Group \r";
                        sqlStr += ",AssetExemption \r";
                    }

                    sqlStr += ", Bloomberg_Code\r";

                    // FH_Mon through FH_Thr are instance fields, so the weekday columns written
                    // depend on the object's state and not on the asset passed in.
                    if (FH_Mon)
                    {
                        sqlStr += ", FixedHolidayMonday\r";
                    }
                    if (FH_Tue)
                    {
                        sqlStr += ", FixedHolidayTuesday\r";
                    }
                    if (FH_Wed)
                    {
                        sqlStr += ", FixedHolidayWednesday\r";
                    }
                    if (FH_Thr)
                    {
                        sqlStr += ", FixedHolidayThursday\r";
                    }

                    // The doubled backslash in the C# string yields the column name
                    // [Industry\Sector]. The brackets are required because of the backslash.
                    sqlStr += ", [Industry\\Sector]\r";
                    // These checks use objDBAcc.ColumnExists on the Definition accessor, while the
                    // ones above use DB_IsColumnExists. Both lists must still make the same choice
                    // for each column.
                    if (objDBAcc.ColumnExists("Assetdef", "PublishToSales"))
                    {
                        sqlStr += ", PublishToSales\r";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "ExecutionVenue"))
                    {
                        sqlStr += ", ExecutionVenue\r";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "LTV"))
                    {
                        // The LTV stored in AssetDef is the same asset value that is later written
                        // to Coll_Security_Master.Initial_LR and Lending_Ratio_Master.Initial,
                        // each with its own default when it is null.
                        sqlStr += ", LTV\r";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "Restricted_Nations"))
                    {
                        sqlStr += ", Restricted_Nations\r";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "ETF_English_Name"))
                    {
                        sqlStr += ", ETF_English_Name\r";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "Suspended_At"))
                    {
                        sqlStr += ", Suspended_At\r";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "SecurityType"))
                    {
                        sqlStr += ", SecurityType \r";
                    }
                    // The VALUES list must produce exactly as many entries as the column tests
                    // chose. Example: an identity ID, both Y/YES flags set, none of the probed
                    // table columns present, no FH flags, and types "EQ"/"EQ". That gives Code +
                    // 40 + RateInterpolationBasis + AD_NDF_YN + 3 alternate columns + 3 ISIN
                    // columns + Bloomberg_Code + [Industry\Sector] = 51 columns, and the values
                    // must also number 51.
                    sqlStr += ")";


                    int Present_ID = 0;
                    if (blnIdentity)
                    {
                        // In the identity case @Code opens the VALUES list, matching Code as the
                        // first column. @lngID then never appears in the text.
                        sqlStr += " VALUES (\r";
                        sqlStr += "@Code";
                    }
                    else
                    {
                        // Present_ID is only fetched when there is no identity column. In the
                        // identity case it stays 0, and slot 1 still carries "0", but the
                        // statement text never names @lngID.
                        Present_ID = DB_Com_Methods.GetNextValue(objDBAcc, "AssetDef", "ID");
                        sqlStr += " VALUES (\r";
                        sqlStr += "@lngID";
                        sqlStr += ",@Code";
                    }

                    // The unconditional values from here through @Suspension_YN follow the exact
                    // order of the unconditional columns. Inserting or moving one value here
                    // shifts every later column/value pairing by one.
                    sqlStr += ",@LongName";
                    sqlStr += ",@QuotedAgainst";
                    sqlStr += ",@QuotationOrder";
                    sqlStr += ",@DecimalAmount";
                    sqlStr += ",@DecimalRate";
                    sqlStr += ",@YearBasisShortTerm ";
                    sqlStr += ",@YearBasisLongTerm";
                    sqlStr += ",@GeoCity";
                    sqlStr += ",@GeoCountry";
                    sqlStr += ",@GeoRegion";
                    sqlStr += ",@FixedHolidayFriday";
                    sqlStr += ",@FixedHolidaySaturday";
                    sqlStr += ",@FixedHolidaySunday";
                    sqlStr += ",@SettlementCutoff";
                    sqlStr += ",@SettlementMode";
                    sqlStr += ",@SettlementRealTime";
                    sqlStr += ", @Misc1 ";
                    sqlStr += ", @Misc2 ";
                    sqlStr += ", @Misc3 ";
                    sqlStr += ", @Remark";
                    sqlStr += ", @DisplayPriority";
                    sqlStr += ", @DisplayColor";
                    sqlStr += ", @AlternateIdentifierAlias ";
                    sqlStr += ", @AlternateIdentifierAmount ";
                    sqlStr += ", @AlternateIdentifierNumeric";
                    sqlStr += ", @TypeMarket ";
                    sqlStr += ", @TypeAsset ";
                    sqlStr += ", @CategoryRisk ";
                    sqlStr += ", @CategoryGroup ";
                    sqlStr += ", @RiskIRVol";
                    sqlStr += ", @RiskFXVol";
                    sqlStr += ", @ActivationFlag";
                    sqlStr += ", @LotSize";
                    sqlStr += ", @Unit";
                    sqlStr += ", @Divide_Factor";
                    // CreatedAt takes the database server's clock. The collateral tables below
                    // instead stamp the text built from Global_Server_Date, so the two times can
                    // differ.
                    sqlStr += ", GetDate()";
                    sqlStr += ", @UserID";
                    sqlStr += ", @QuoteType ";
                    sqlStr += ", @Delisted";
                    sqlStr += ", @Suspension_YN";
                    // This mirrors the DB_IsColumnExists checks in the column list above. Keep
                    // both lists in the same order and under the same conditions.
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        sqlStr += ",@Restricted ";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {

                        sqlStr += ", @Equity_Asset_Class ";
                    }
                    if (DB_IsColumnExists("Assetdef", "Underlying_Risk_Rating"))
                    {
                        sqlStr += ",@Underlying_Risk_Rating ";
                    }
                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        sqlStr += ",@AlternateLongName ";
                    }
                    // @RateInterpolationBasis sits between the DB_IsColumnExists block and the
                    // flag blocks in both lists, which keeps the pairing aligned.
                    sqlStr += ", @RateInterpolationBasis ";
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        sqlStr += ", @NDF ";
                    }
                    if (ShowExtraFieldforChineasesupport.ToUpper() == "Y" | ShowExtraFieldforChineasesupport.ToUpper() == "YES")
                    {
                        sqlStr += ", @Denominationcurrency ";
                        sqlStr += ",@Assetname ";
                        sqlStr += ", @NewlyCreated ";
                    }
                    // The two null checks appear in the opposite order from the column-list test.
                    // & evaluates every operand either way, so both tests give the same result,
                    // and the three ISIN values appear exactly when their columns do.
                    if (IUdt_AssetDef.TypeMarket != "FX" & IUdt_AssetDef.TypeAsset != "FX" & !string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket) & !string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset) && strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                    {
                        sqlStr += ", @ISINCode";
                        sqlStr += ", @Asset_Group ";
                        sqlStr += ", @AssetExemption ";
                    }

                    sqlStr += ", @BloombergCode ";

                    if (FH_Mon)
                    {
                        // Each @FH value is guarded by the same instance flag as its column, so
                        // FH_Mon being true adds one column and one value together.
                        sqlStr += ", @FHMon ";
                    }
                    if (FH_Tue)
                    {
                        sqlStr += ", @FHTue ";
                    }
                    if (FH_Wed)
                    {
                        sqlStr += ", @FHWed ";
                    }
                    if (FH_Thr)
                    {
                        sqlStr += ", @FHThr ";
                    }

                    // @Sector pairs with [Industry\Sector]. Moving either one relative to the
                    // weekday and ColumnExists blocks would misalign every value that follows.
                    sqlStr += ", @Sector ";
                    if (objDBAcc.ColumnExists("Assetdef", "PublishToSales"))
                    {
                        sqlStr += ",@PublishToSales ";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "ExecutionVenue"))
                    {
                        sqlStr += ",@ExecutionVenue ";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "LTV"))
                    {
                        sqlStr += ",@LTV ";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "Restricted_Nations"))
                    {
                        sqlStr += ",@Restricted_Nations ";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "ETF_English_Name"))
                    {
                        // The ETF_English_Name column takes its value from the
                        // MarketCapitalisation field through @MarketCapitalisation. The update
                        // branch uses the same pairing.
                        sqlStr += ",@MarketCapitalisation ";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "Suspended_At"))
                    {
                        // An empty or null suspension time writes SQL NULL in place of a
                        // parameter, so no empty string is stored. Slot 62 is still filled but
                        // goes unreferenced in that case.
                        if (string.IsNullOrEmpty(IUdt_AssetDef.Suspendedat))
                        {
                            sqlStr += ",NULL ";
                        }
                        else
                        {
                            sqlStr += ",@SuspendedAt ";
                        }
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "SecurityType"))
                    {
                        sqlStr += ",@SecurityType ";
                    }

                    sqlStr += ")";
                    // Slots are filled by fixed index regardless of which names the statement text
                    // uses, and all 66 go to ExecuteSQL. Slot numbers therefore need not follow
                    // column order, and the update branch uses a different layout, with @Code at
                    // slot 55 instead of 0.
                    strParams[0] = objDBAcc.GetINParameter("@Code", IUdt_AssetDef.Code, DbType.String);
                    // Present_ID is bound as text with DbType.String. In the identity case it is
                    // "0" and unreferenced, as noted above.
                    strParams[1] = objDBAcc.GetINParameter("@lngID", Present_ID.ToString(), DbType.String);
                    // On insert, LongName and Remark go through gFixSQLString. The update branch
                    // passes them unchanged.
                    strParams[2] = objDBAcc.GetINParameter("@LongName", IUdt_AssetDef.LongName == null ? "" : PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(IUdt_AssetDef.LongName), DbType.String);
                    // A null string field becomes "" rather than a database null, so text columns
                    // receive empty strings for missing values. The same rule applies to the other
                    // "== null ? """ slots.
                    strParams[3] = objDBAcc.GetINParameter("@QuotedAgainst", IUdt_AssetDef.QuotedAgainst == null ? "" : IUdt_AssetDef.QuotedAgainst, DbType.String);
                    strParams[4] = objDBAcc.GetINParameter("@QuotationOrder", IUdt_AssetDef.QuotationOrder == null ? "" : IUdt_AssetDef.QuotationOrder, DbType.String);
                    // Non-string fields are turned into text with ToString() and bound as
                    // DbType.String, so the database converts the text to each column's own type.
                    strParams[5] = objDBAcc.GetINParameter("@DecimalAmount", IUdt_AssetDef.DecimalAmount.ToString(), DbType.String);
                    strParams[6] = objDBAcc.GetINParameter("@DecimalRate", IUdt_AssetDef.DecimalRate.ToString(), DbType.String);
                    strParams[7] = objDBAcc.GetINParameter("@YearBasisShortTerm", IUdt_AssetDef.YearBasisShortTerm.ToString(), DbType.String);
                    strParams[8] = objDBAcc.GetINParameter("@YearBasisLongTerm", IUdt_AssetDef.YearBasisLongTerm.ToString(), DbType.String);
                    strParams[9] = objDBAcc.GetINParameter("@GeoCity", IUdt_AssetDef.GeoCity == null ? "" : IUdt_AssetDef.GeoCity, DbType.String);
                    strParams[10] = objDBAcc.GetINParameter("@GeoCountry", IUdt_AssetDef.GeoCountry == null ? "" : IUdt_AssetDef.GeoCountry, DbType.String);
                    strParams[11] = objDBAcc.GetINParameter("@GeoRegion", IUdt_AssetDef.GeoRegion == null ? "" : IUdt_AssetDef.GeoRegion, DbType.String);
                    strParams[12] = objDBAcc.GetINParameter("@FixedHolidayFriday", IUdt_AssetDef.FixedHolidayFriday.ToString(), DbType.String);
                    strParams[13] = objDBAcc.GetINParameter("@FixedHolidaySaturday", IUdt_AssetDef.FixedHolidaySaturday.ToString(), DbType.String);
                    strParams[14] = objDBAcc.GetINParameter("@FixedHolidaySunday", IUdt_AssetDef.FixedHolidaySunday.ToString(), DbType.String);
                    strParams[15] = objDBAcc.GetINParameter("@SettlementCutoff", IUdt_AssetDef.SettlementCutoff == null ? "" : IUdt_AssetDef.SettlementCutoff, DbType.String);
                    strParams[16] = objDBAcc.GetINParameter("@SettlementMode", IUdt_AssetDef.SettlementMode == null ? "" : IUdt_AssetDef.SettlementMode, DbType.String);
                    strParams[17] = objDBAcc.GetINParameter("@SettlementRealTime", IUdt_AssetDef.SettlementRealTime.ToString(), DbType.String);
                    strParams[18] = objDBAcc.GetINParameter("@Misc1", IUdt_AssetDef.Misc1 == null ? "" : IUdt_AssetDef.Misc1, DbType.String);
                    strParams[19] = objDBAcc.GetINParameter("@Misc2", IUdt_AssetDef.Misc2 == null ? "" : IUdt_AssetDef.Misc2, DbType.String);
                    strParams[20] = objDBAcc.GetINParameter("@Misc3", IUdt_AssetDef.Misc3 == null ? "" : IUdt_AssetDef.Misc3, DbType.String);
                    strParams[21] = objDBAcc.GetINParameter("@Remark", IUdt_AssetDef.Remark == null ? "" : PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(IUdt_AssetDef.Remark), DbType.String);
                    strParams[22] = objDBAcc.GetINParameter("@DisplayPriority", IUdt_AssetDef.DisplayPriority.ToString(), DbType.String);
                    strParams[23] = objDBAcc.GetINParameter("@DisplayColor", IUdt_AssetDef.DisplayColor.ToString(), DbType.String);
                    strParams[24] = objDBAcc.GetINParameter("@AlternateIdentifierAlias", IUdt_AssetDef.AlternateIdentifierAlias == null ? "" : IUdt_AssetDef.AlternateIdentifierAlias, DbType.String);
                    strParams[25] = objDBAcc.GetINParameter("@AlternateIdentifierAmount", IUdt_AssetDef.AlternateIdentifierAmount == null ? "" : IUdt_AssetDef.AlternateIdentifierAmount, DbType.String);
                    strParams[26] = objDBAcc.GetINParameter("@AlternateIdentifierNumeric", IUdt_AssetDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                    strParams[27] = objDBAcc.GetINParameter("@TypeMarket", IUdt_AssetDef.TypeMarket == null ? "" : IUdt_AssetDef.TypeMarket, DbType.String);
                    strParams[28] = objDBAcc.GetINParameter("@TypeAsset", IUdt_AssetDef.TypeAsset == null ? "" : IUdt_AssetDef.TypeAsset, DbType.String);
                    strParams[29] = objDBAcc.GetINParameter("@CategoryRisk", IUdt_AssetDef.CategoryRisk == null ? "" : IUdt_AssetDef.CategoryRisk, DbType.String);
                    strParams[30] = objDBAcc.GetINParameter("@CategoryGroup", IUdt_AssetDef.CategoryGroup == null ? "" : IUdt_AssetDef.CategoryGroup, DbType.String);
                    strParams[31] = objDBAcc.GetINParameter("@RiskIRVol", IUdt_AssetDef.RiskIRVol.ToString(), DbType.String);
                    strParams[32] = objDBAcc.GetINParameter("@RiskFXVol", IUdt_AssetDef.RiskFXVol.ToString(), DbType.String);
                    strParams[33] = objDBAcc.GetINParameter("@ActivationFlag", IUdt_AssetDef.ActivationFlag.ToString(), DbType.String);
                    strParams[34] = objDBAcc.GetINParameter("@LotSize", IUdt_AssetDef.LotSize.ToString(), DbType.String);
                    strParams[35] = objDBAcc.GetINParameter("@Unit", IUdt_AssetDef.Unit.ToString(), DbType.String);
                    strParams[36] = objDBAcc.GetINParameter("@QuoteType", IUdt_AssetDef.QuoteType == null ? "" : IUdt_AssetDef.QuoteType, DbType.String);
                    // A null Delisted or Suspended is stored as an empty string rather than NULL.
                    if (IUdt_AssetDef.Delisted == null)
                    {
                        strParams[37] = objDBAcc.GetINParameter("@Delisted", "", DbType.String);
                    }
                    else
                    {
                        strParams[37] = objDBAcc.GetINParameter("@Delisted", IUdt_AssetDef.Delisted.ToString(), DbType.String);
                    }
                    if (IUdt_AssetDef.Suspended == null)
                    {
                        strParams[38] = objDBAcc.GetINParameter("@Suspension_YN", "", DbType.String);
                    }
                    else
                    {
                        strParams[38] = objDBAcc.GetINParameter("@Suspension_YN", IUdt_AssetDef.Suspended.ToString(), DbType.String);
                    }

                    strParams[39] = objDBAcc.GetINParameter("@Restricted", IUdt_AssetDef.Restricted.ToString(), DbType.String);
                    strParams[40] = objDBAcc.GetINParameter("@Equity_Asset_Class", IUdt_AssetDef.Equity_Asset_Class == null ? "" : IUdt_AssetDef.Equity_Asset_Class, DbType.String);
                    // Underlying_Risk_Rating takes its value from Equity_Risk_Score, in both the
                    // insert and the update branch.
                    strParams[41] = objDBAcc.GetINParameter("@Underlying_Risk_Rating", IUdt_AssetDef.Equity_Risk_Score.ToString(), DbType.String);
                    strParams[42] = objDBAcc.GetINParameter("@AlternateLongName", IUdt_AssetDef.AlternateLongName == null ? "" : IUdt_AssetDef.AlternateLongName, DbType.String);
                    strParams[43] = objDBAcc.GetINParameter("@RateInterpolationBasis", IUdt_AssetDef.RateInterpolationBasis == null ? "" : IUdt_AssetDef.RateInterpolationBasis, DbType.String);
                    // Slots 44 to 47 are filled even when the NDF and alternate-name flags leave
                    // @NDF, @Denominationcurrency, @Assetname and @NewlyCreated out of the
                    // statement.
                    strParams[44] = objDBAcc.GetINParameter("@NDF", IUdt_AssetDef.NDF == null ? "" : IUdt_AssetDef.NDF, DbType.String);
                    strParams[45] = objDBAcc.GetINParameter("@Denominationcurrency", IUdt_AssetDef.Denominationcurrency == null ? "" : IUdt_AssetDef.Denominationcurrency, DbType.String);
                    strParams[46] = objDBAcc.GetINParameter("@Assetname", IUdt_AssetDef.Assetname == null ? "" : IUdt_AssetDef.Assetname, DbType.String);
                    strParams[47] = objDBAcc.GetINParameter("@NewlyCreated", IUdt_AssetDef.NewlyCreated == null ? "" : IUdt_AssetDef.NewlyCreated, DbType.String);
                    strParams[48] = objDBAcc.GetINParameter("@BloombergCode ", IUdt_AssetDef.BloombergCode == null ? "" : IUdt_AssetDef.BloombergCode, DbType.String);
                    strParams[49] = objDBAcc.GetINParameter("@ISINCode ", IUdt_AssetDef.ISINCode == null ? "" : IUdt_AssetDef.ISINCode, DbType.String);
                    strParams[50] = objDBAcc.GetINParameter("@Asset_Group ", IUdt_AssetDef.Asset_Group == null ? "" : IUdt_AssetDef.Asset_Group, DbType.String);
                    strParams[51] = objDBAcc.GetINParameter("@AssetExemption ", IUdt_AssetDef.AssetExemption == null ? "" : IUdt_AssetDef.AssetExemption, DbType.String);
                    strParams[52] = objDBAcc.GetINParameter("@FHMon", IUdt_AssetDef.FHMon.ToString(), DbType.String);
                    strParams[53] = objDBAcc.GetINParameter("@FHTue", IUdt_AssetDef.FHTue.ToString(), DbType.String);
                    strParams[54] = objDBAcc.GetINParameter("@FHWed", IUdt_AssetDef.FHWed.ToString(), DbType.String);
                    strParams[55] = objDBAcc.GetINParameter("@FHThr", IUdt_AssetDef.FHThr.ToString(), DbType.String);
                    // Sector follows the same null-to-empty rule as Delisted and Suspended, and
                    // feeds the [Industry\Sector] column.
                    if (IUdt_AssetDef.Sector == null)
                    {
                        strParams[56] = objDBAcc.GetINParameter("@Sector", "", DbType.String);
                    }
                    else
                    {
                        strParams[56] = objDBAcc.GetINParameter("@Sector", IUdt_AssetDef.Sector.ToString(), DbType.String);
                    }
                    // Slots 57 to 62 and 65 are filled whether or not AssetDef has the matching
                    // optional columns. The text names only those whose ColumnExists check passed.
                    strParams[57] = objDBAcc.GetINParameter("@PublishToSales", IUdt_AssetDef.PublishToSales == null ? "" : IUdt_AssetDef.PublishToSales, DbType.String);
                    strParams[58] = objDBAcc.GetINParameter("@ExecutionVenue", IUdt_AssetDef.ExecutionVenue == null ? "" : IUdt_AssetDef.ExecutionVenue, DbType.String);
                    strParams[59] = objDBAcc.GetINParameter("@LTV", IUdt_AssetDef.LTV == null ? "" : IUdt_AssetDef.LTV, DbType.String);
                    strParams[60] = objDBAcc.GetINParameter("@Restricted_Nations", IUdt_AssetDef.Restricted_Nations == null ? "" : IUdt_AssetDef.Restricted_Nations, DbType.String);
                    strParams[61] = objDBAcc.GetINParameter("@MarketCapitalisation", IUdt_AssetDef.MarketCapitalisation == null ? "" : IUdt_AssetDef.MarketCapitalisation, DbType.String);
                    strParams[62] = objDBAcc.GetINParameter("@SuspendedAt", IUdt_AssetDef.Suspendedat == null ? "" : IUdt_AssetDef.Suspendedat, DbType.String);
                    // Divide_Factor sits in slot 63 even though its column is among the
                    // unconditional ones near the top. Slot numbers here follow no column order.
                    strParams[63] = objDBAcc.GetINParameter("@Divide_Factor", IUdt_AssetDef.Divide_Factor.ToString(), DbType.String);
                    strParams[64] = objDBAcc.GetINParameter("@UserId", userID, DbType.String);
                    strParams[65] = objDBAcc.GetINParameter("@SecurityType", IUdt_AssetDef.SecurityType == null ? "" : IUdt_AssetDef.SecurityType, DbType.String);
                }
                else
                {
                    // Start the update code
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    // The update opens its own transaction on a fresh Definition accessor. It
                    // never calls IsIdentitySet or GetNextValue, because the row is identified by
                    // the caller's ID and Code.
                    objDBAcc.BeginTransaction(OnErrorAction.RollBack);
                    sqlStr = "";
                    sqlStr = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WRLC() + "\r";
                    // LongName is the first SET item and the only one without a leading comma, so
                    // any reordering must keep an unconditional item first.
                    sqlStr += " SET LongName=@LongName";
                    sqlStr += ", QuotedAgainst= @QuotedAgainst";
                    sqlStr += ", QuotationOrder= @QuotationOrder";
                    sqlStr += ", DecimalAmount= @DecimalAmount";
                    sqlStr += ", DecimalRate= @DecimalRate";
                    sqlStr += ", YearBasisShortTerm= @YearBasisShortTerm";
                    sqlStr += ", YearBasisLongTerm= @YearBasisLongTerm";
                    sqlStr += ", GeoCity= @GeoCity";
                    sqlStr += ", GeoCountry= @GeoCountry";
                    sqlStr += ", GeoRegion= @GeoRegion";
                    sqlStr += ", FixedHolidayFriday= @FixedHolidayFriday";
                    sqlStr += ", FixedHolidaySaturday= @FixedHolidaySaturday";
                    sqlStr += ", FixedHolidaySunday= @FixedHolidaySunday";
                    sqlStr += ", SettlementCutoff= @SettlementCutoff";
                    sqlStr += ", SettlementMode= @SettlementMode";
                    sqlStr += ", SettlementRealTime= @SettlementRealTime";
                    sqlStr += ", Misc1= @Misc1";
                    sqlStr += ", Misc2= @Misc2";
                    sqlStr += ", Misc3= @Misc3";
                    sqlStr += ", Remark= @Remark";
                    sqlStr += ", DisplayPriority= @DisplayPriority ";
                    sqlStr += ", DisplayColor= @DisplayColor ";
                    sqlStr += ", AlternateIdentifierAlias= @AlternateIdentifierAlias ";
                    sqlStr += ", AlternateIdentifierAmount= @AlternateIdentifierAmount ";
                    sqlStr += ", AlternateIdentifierNumeric= @AlternateIdentifierNumeric ";
                    sqlStr += ", TypeMarket= @TypeMarket ";
                    sqlStr += ", TypeAsset= @TypeAsset ";
                    sqlStr += ", CategoryRisk= @CategoryRisk ";
                    sqlStr += ", CategoryGroup= @CategoryGroup ";
                    sqlStr += ", RiskIRVol= @RiskIRVol ";
                    sqlStr += ", RiskFXVol= @RiskFXVol ";
                    sqlStr += ", ActivationFlag= @ActivationFlag ";
                    sqlStr += ", LotSize= @LotSize ";
                    sqlStr += ", Unit= @Unit ";
                    sqlStr += ", Divide_Factor= @Divide_Factor";
                    // Updated_At takes the database clock, just as CreatedAt does on insert.
                    // Updated_By takes @userID from slot 64.
                    sqlStr += ", Updated_At= getdate()";
                    sqlStr += ", Updated_By= @userID";
                    sqlStr += ", QuoteType= @QuoteType                                     ";
                    // The update sets Sector next to QuoteType, while the insert places it after
                    // the weekday columns. Each SET item names its own column, so position in this
                    // list does not matter.
                    sqlStr += ", [Industry\\Sector] = @Sector                                     ";
                    sqlStr += ", Delisted=@Delisted";
                    sqlStr += ", Suspension_YN=@Suspension_YN";
                    // Optional items in the SET list need no partner list, because each one is
                    // written as column = parameter. Only the named parameter's slot must exist,
                    // and all 66 slots are filled.
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        sqlStr += ", Restricted=@Restricted";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        sqlStr += ", Equity_Asset_Class=@Equity_Asset_Class";
                    }
                    if (DB_IsColumnExists("Assetdef", "Underlying_Risk_Rating"))
                    {
                        sqlStr += ", Underlying_Risk_Rating = @Underlying_Risk_Rating";
                    }
                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        sqlStr += ", AlternateLongName= @AlternateLongName";
                    }
                    // RateInterpolationBasis is always set, as on insert, so the column must
                    // exist.
                    sqlStr += ",RateInterpolationBasis = @RateInterpolationBasis ";

                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        sqlStr += ",AD_NDF_YN = @NDF";
                    }
                    if (ShowExtraFieldforChineasesupport.ToUpper() == "Y" | ShowExtraFieldforChineasesupport.ToUpper() == "YES")
                    {
                        sqlStr += ",AlternateDenominationCurrency =@Denominationcurrency";
                        sqlStr += ",AlternateAssetName =@Assetname";
                        sqlStr += ",NEWLY_Listed_YN =@NewlyCreated";
                    }
                    // This test is worded differently from the insert one, but it still ends in "|
                    // flag == \"Y\"". With the flag forced to "Y", it is true for every asset
                    // type.
                    if (Strings.UCase(Strings.Trim(IUdt_AssetDef.TypeMarket)) != "FX" | Strings.UCase(Strings.Trim(IUdt_AssetDef.TypeAsset)) != "FX" & string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset) & string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket) && strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                    {
                        // By the same precedence, this test reads as (TypeMarket check |
                        // (TypeAsset check & both empty)) && flag check. With the flag at "Y", it
                        // holds whenever TypeMarket, trimmed and upper-cased, is not "FX".
                        // Strings.Trim turns null into "", so a null TypeMarket counts as not FX.
                        // For TypeMarket "EQ" with TypeAsset "FX", the update sets these columns,
                        // although the insert test leaves them out.
                        sqlStr += ",ISIN_code = @ISINCode";
                        sqlStr += ",Asset_Group = @Asset_Group";
                        sqlStr += ",AssetExemption = @AssetExemption";
                    }
                    sqlStr += ",Bloomberg_Code = @BloombergCode";

                    if (FH_Mon)
                    {
                        sqlStr += ",FixedHolidayMonday = @FHMon";
                    }
                    if (FH_Tue)
                    {
                        sqlStr += ",FixedHolidayTuesday = @FHTue";
                    }
                    if (FH_Wed)
                    {
                        sqlStr += ",FixedHolidayWednesday = @FHWed";
                    }
                    if (FH_Thr)
                    {
                        sqlStr += ",FixedHolidayThursday = @FHThr";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "PublishToSales"))
                    {
                        sqlStr += ", PublishToSales= @PublishToSales";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "ExecutionVenue"))
                    {
                        sqlStr += ", ExecutionVenue= @ExecutionVenue";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "LTV"))
                    {
                        sqlStr += ", LTV = @LTV";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "Restricted_Nations"))
                    {
                        sqlStr += ", Restricted_Nations = @Restricted_Nations";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "ETF_English_Name"))
                    {
                        sqlStr += ", ETF_English_Name = @MarketCapitalisation";
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "Suspended_At"))
                    {
                        // Same rule as on insert: a blank Suspendedat clears the column to NULL
                        // rather than storing an empty string.
                        if (string.IsNullOrEmpty(IUdt_AssetDef.Suspendedat))
                        {
                            sqlStr += ", Suspended_At = NULL";
                        }
                        else
                        {
                            sqlStr += ", Suspended_At = @SuspendedAt";
                        }
                    }
                    if (objDBAcc.ColumnExists("Assetdef", "SecurityType"))
                    {
                        sqlStr += ", SecurityType = @SecurityType";
                    }
                    // The update matches on both ID and Code. If either differs from the stored
                    // row, no row changes, and ExecuteSQL's result decides what happens next.
                    sqlStr += " WHERE\r";
                    sqlStr += " ID= @ID";
                    sqlStr += " AND Code=@Code";
                    // The text refers to parameters by name, so this slot order need not match the
                    // SET order or the insert layout, where @LongName is slot 2 and @Code slot 0.
                    strParams[0] = objDBAcc.GetINParameter("@LongName", IUdt_AssetDef.LongName == null ? "" : IUdt_AssetDef.LongName, DbType.String);
                    strParams[1] = objDBAcc.GetINParameter("@QuotedAgainst", IUdt_AssetDef.QuotedAgainst == null ? "" : IUdt_AssetDef.QuotedAgainst, DbType.String);
                    strParams[2] = objDBAcc.GetINParameter("@QuotationOrder", IUdt_AssetDef.QuotationOrder == null ? "" : IUdt_AssetDef.QuotationOrder, DbType.String);
                    strParams[3] = objDBAcc.GetINParameter("@DecimalAmount", IUdt_AssetDef.DecimalAmount.ToString(), DbType.String);
                    strParams[4] = objDBAcc.GetINParameter("@DecimalRate", IUdt_AssetDef.DecimalRate.ToString(), DbType.String);
                    strParams[5] = objDBAcc.GetINParameter("@YearBasisShortTerm", IUdt_AssetDef.YearBasisShortTerm.ToString(), DbType.String);
                    strParams[6] = objDBAcc.GetINParameter("@YearBasisLongTerm", IUdt_AssetDef.YearBasisLongTerm.ToString(), DbType.String);
                    strParams[7] = objDBAcc.GetINParameter("@GeoCity", IUdt_AssetDef.GeoCity == null ? "" : IUdt_AssetDef.GeoCity, DbType.String);
                    strParams[8] = objDBAcc.GetINParameter("@GeoCountry", IUdt_AssetDef.GeoCountry == null ? "" : IUdt_AssetDef.GeoCountry, DbType.String);
                    strParams[9] = objDBAcc.GetINParameter("@GeoRegion", IUdt_AssetDef.GeoRegion == null ? "" : IUdt_AssetDef.GeoRegion, DbType.String);
                    strParams[10] = objDBAcc.GetINParameter("@FixedHolidayFriday", IUdt_AssetDef.FixedHolidayFriday.ToString(), DbType.String);
                    strParams[11] = objDBAcc.GetINParameter("@FixedHolidaySaturday", IUdt_AssetDef.FixedHolidaySaturday.ToString(), DbType.String);
                    strParams[12] = objDBAcc.GetINParameter("@FixedHolidaySunday", IUdt_AssetDef.FixedHolidaySunday.ToString(), DbType.String);
                    // ?? string.Empty has the same effect as the == null ? "" tests around it.
                    strParams[13] = objDBAcc.GetINParameter("@SettlementCutoff", IUdt_AssetDef.SettlementCutoff ?? string.Empty, DbType.String);
                    // Unlike the insert, this branch passes some values without turning null into
                    // "": SettlementMode here, Delisted (slot 35), Suspended (slot 36),
                    // NewlyCreated (slot 45) and BloombergCode (slot 49).
                    strParams[14] = objDBAcc.GetINParameter("@SettlementMode", IUdt_AssetDef.SettlementMode, DbType.String);
                    strParams[15] = objDBAcc.GetINParameter("@SettlementRealTime", IUdt_AssetDef.SettlementRealTime.ToString(), DbType.String);
                    strParams[16] = objDBAcc.GetINParameter("@Misc1", IUdt_AssetDef.Misc1 == null ? "" : IUdt_AssetDef.Misc1, DbType.String);
                    strParams[17] = objDBAcc.GetINParameter("@Misc2", IUdt_AssetDef.Misc2 == null ? "" : IUdt_AssetDef.Misc2, DbType.String);
                    strParams[18] = objDBAcc.GetINParameter("@Misc3", IUdt_AssetDef.Misc3 == null ? "" : IUdt_AssetDef.Misc3, DbType.String);
                    strParams[19] = objDBAcc.GetINParameter("@Remark", IUdt_AssetDef.Remark == null ? "" : IUdt_AssetDef.Remark, DbType.String);
                    strParams[20] = objDBAcc.GetINParameter("@DisplayPriority", IUdt_AssetDef.DisplayPriority.ToString(), DbType.String);
                    strParams[21] = objDBAcc.GetINParameter("@DisplayColor", IUdt_AssetDef.DisplayColor.ToString(), DbType.String);
                    strParams[22] = objDBAcc.GetINParameter("@AlternateIdentifierAlias", IUdt_AssetDef.AlternateIdentifierAlias == null ? "" : IUdt_AssetDef.AlternateIdentifierAlias, DbType.String);
                    strParams[23] = objDBAcc.GetINParameter("@AlternateIdentifierAmount", IUdt_AssetDef.AlternateIdentifierAmount == null ? "" : IUdt_AssetDef.AlternateIdentifierAmount, DbType.String);
                    strParams[24] = objDBAcc.GetINParameter("@AlternateIdentifierNumeric", IUdt_AssetDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                    strParams[25] = objDBAcc.GetINParameter("@TypeMarket", IUdt_AssetDef.TypeMarket == null ? "" : IUdt_AssetDef.TypeMarket, DbType.String);
                    strParams[26] = objDBAcc.GetINParameter("@TypeAsset", IUdt_AssetDef.TypeAsset == null ? "" : IUdt_AssetDef.TypeAsset, DbType.String);
                    strParams[27] = objDBAcc.GetINParameter("@CategoryRisk", IUdt_AssetDef.CategoryRisk == null ? "" : IUdt_AssetDef.CategoryRisk, DbType.String);
                    strParams[28] = objDBAcc.GetINParameter("@CategoryGroup", IUdt_AssetDef.CategoryGroup == null ? "" : IUdt_AssetDef.CategoryGroup, DbType.String);
                    strParams[29] = objDBAcc.GetINParameter("@RiskIRVol", IUdt_AssetDef.RiskIRVol.ToString(), DbType.String);
                    strParams[30] = objDBAcc.GetINParameter("@RiskFXVol", IUdt_AssetDef.RiskFXVol.ToString(), DbType.String);
                    strParams[31] = objDBAcc.GetINParameter("@ActivationFlag", IUdt_AssetDef.ActivationFlag.ToString(), DbType.String);
                    strParams[32] = objDBAcc.GetINParameter("@LotSize", IUdt_AssetDef.LotSize.ToString(), DbType.String);
                    strParams[33] = objDBAcc.GetINParameter("@Unit", IUdt_AssetDef.Unit.ToString(), DbType.String);
                    strParams[34] = objDBAcc.GetINParameter("@QuoteType", IUdt_AssetDef.QuoteType == null ? "" : IUdt_AssetDef.QuoteType, DbType.String);
                    strParams[35] = objDBAcc.GetINParameter("@Delisted", IUdt_AssetDef.Delisted, DbType.String);
                    strParams[36] = objDBAcc.GetINParameter("@Suspension_YN", IUdt_AssetDef.Suspended, DbType.String);
                    strParams[37] = objDBAcc.GetINParameter("@Restricted", IUdt_AssetDef.Restricted.ToString(), DbType.String);
                    strParams[38] = objDBAcc.GetINParameter("@Equity_Asset_Class", IUdt_AssetDef.Equity_Asset_Class == null ? "" : IUdt_AssetDef.Equity_Asset_Class.ToString(), DbType.String);
                    strParams[39] = objDBAcc.GetINParameter("@Underlying_Risk_Rating", IUdt_AssetDef.Equity_Risk_Score.ToString(), DbType.String);
                    strParams[40] = objDBAcc.GetINParameter("@AlternateLongName", IUdt_AssetDef.AlternateLongName == null ? "" : IUdt_AssetDef.AlternateLongName.ToString(), DbType.String);
                    strParams[41] = objDBAcc.GetINParameter("@RateInterpolationBasis", IUdt_AssetDef.RateInterpolationBasis == null ? string.Empty : IUdt_AssetDef.RateInterpolationBasis, DbType.String);
                    strParams[42] = objDBAcc.GetINParameter("@NDF", IUdt_AssetDef.NDF == null ? "" : IUdt_AssetDef.NDF, DbType.String);
                    strParams[43] = objDBAcc.GetINParameter("@Denominationcurrency", IUdt_AssetDef.Denominationcurrency == null ? "" : IUdt_AssetDef.Denominationcurrency, DbType.String);
                    strParams[44] = objDBAcc.GetINParameter("@Assetname", IUdt_AssetDef.Assetname == null ? "" : IUdt_AssetDef.Assetname, DbType.String);
                    strParams[45] = objDBAcc.GetINParameter("@NewlyCreated", IUdt_AssetDef.NewlyCreated, DbType.String);
                    strParams[46] = objDBAcc.GetINParameter("@ISINCode", IUdt_AssetDef.ISINCode == null ? "" : IUdt_AssetDef.ISINCode, DbType.String);
                    strParams[47] = objDBAcc.GetINParameter("@Asset_Group", IUdt_AssetDef.Asset_Group == null ? "" : IUdt_AssetDef.Asset_Group, DbType.String);
                    strParams[48] = objDBAcc.GetINParameter("@AssetExemption", IUdt_AssetDef.AssetExemption == null ? "" : IUdt_AssetDef.AssetExemption, DbType.String);
                    strParams[49] = objDBAcc.GetINParameter("@BloombergCode", IUdt_AssetDef.BloombergCode, DbType.String);
                    strParams[50] = objDBAcc.GetINParameter("@FHMon", IUdt_AssetDef.FHMon.ToString(), DbType.String);
                    strParams[51] = objDBAcc.GetINParameter("@FHTue", IUdt_AssetDef.FHTue.ToString(), DbType.String);
                    strParams[52] = objDBAcc.GetINParameter("@FHWed", IUdt_AssetDef.FHWed.ToString(), DbType.String);
                    strParams[53] = objDBAcc.GetINParameter("@FHThr", IUdt_AssetDef.FHThr.ToString(), DbType.String);
                    // ID is the caller's value converted to text for the WHERE match. The insert
                    // branch ignores it and takes the database identity or GetNextValue instead.
                    strParams[54] = objDBAcc.GetINParameter("@ID", IUdt_AssetDef.ID.ToString(), DbType.String);
                    // Code is only used in the WHERE clause, so this branch cannot rename an
                    // asset.
                    strParams[55] = objDBAcc.GetINParameter("@Code", IUdt_AssetDef.Code.ToString(), DbType.String);
                    strParams[56] = objDBAcc.GetINParameter("@Sector", IUdt_AssetDef.Sector == null ? "" : IUdt_AssetDef.Sector.ToString(), DbType.String);
                    strParams[57] = objDBAcc.GetINParameter("@PublishToSales", IUdt_AssetDef.PublishToSales == null ? "" : IUdt_AssetDef.PublishToSales, DbType.String);
                    strParams[58] = objDBAcc.GetINParameter("@ExecutionVenue", IUdt_AssetDef.ExecutionVenue == null ? "" : IUdt_AssetDef.ExecutionVenue, DbType.String);
                    strParams[59] = objDBAcc.GetINParameter("@LTV", IUdt_AssetDef.LTV == null ? "" : IUdt_AssetDef.LTV, DbType.String);
                    strParams[60] = objDBAcc.GetINParameter("@Restricted_Nations", IUdt_AssetDef.Restricted_Nations == null ? "" : IUdt_AssetDef.Restricted_Nations, DbType.String);
                    strParams[61] = objDBAcc.GetINParameter("@MarketCapitalisation", IUdt_AssetDef.MarketCapitalisation == null ? "" : IUdt_AssetDef.MarketCapitalisation, DbType.String);
                    strParams[62] = objDBAcc.GetINParameter("@SuspendedAt", IUdt_AssetDef.Suspendedat == null ? "" : IUdt_AssetDef.Suspendedat, DbType.String);
                    strParams[63] = objDBAcc.GetINParameter("@Divide_Factor", IUdt_AssetDef.Divide_Factor.ToString(), DbType.String);
                    strParams[64] = objDBAcc.GetINParameter("@userID", userID, DbType.String);
                    strParams[65] = objDBAcc.GetINParameter("@SecurityType", IUdt_AssetDef.SecurityType == null ? "" : IUdt_AssetDef.SecurityType, DbType.String);
                }

                // If the AssetDef statement reports failure, its transaction is rolled back and
                // the method returns false without touching collateral data.
                if (objDBAcc.ExecuteSQL(sqlStr, strParams))
                {
                    // The AssetDef change is committed here, before any collateral or procedure
                    // work starts. A failure after this point rolls back only the accessor current
                    // at that moment, so the committed definition row stays in place.
                    objDBAcc.CommitTransaction(OnErrorAction.RollBack, true);
                    objDBAcc = null;
                    // The collateral tables are reached through the Core accessor, outside the
                    // transaction just committed.
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);


                    // The array is replaced by an 8-slot one for the security-master update. The
                    // insert path below builds its own 9-slot array instead.
                    strParams = new IDbDataParameter[8];

                    // The Code lookup gets a one-slot array of its own, built on the collateral
                    // accessor that runs the SELECT.
                    IDbDataParameter[] _codeParams = new IDbDataParameter[1];
                    _codeParams[0] = objDBAcc.GetINParameter("@Code", IUdt_AssetDef.Code, DbType.String);

                    sqlStr = "";
                    // The row count found here decides between update and insert for
                    // Coll_Security_Master. It is also reused further down for
                    // Lending_Ratio_Master.
                    sqlStr = "SELECT * FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master " + DB_Com_Methods.WNLC() + " WHERE  SCS_Code = @Code ";

                    // Only whether any row came back matters; the DataTable's contents are never
                    // read. The lending-ratio step tests the same table again, so both decisions
                    // reflect Coll_Security_Master as it was before this method wrote to it.
                    DataTable dtSecMaster = objDBAcc.GetDataTable(sqlStr.ToString(), _codeParams);

                    if (dtSecMaster.Rows.Count > 0)
                    {
                        sqlStr = "";
                        sqlStr = "UPDATE " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master " + DB_Com_Methods.WRLC() + "\r";
                        // On every save, the existing row's name, currency, ISIN and ticker are
                        // replaced from the asset, and Old_New and Verified_YN are reset to the
                        // literals 'O' and 'Y' in the text.
                        sqlStr += " SET SecurityName=@LongName";
                        sqlStr += ", CCY=@QuotedAgainst";
                        sqlStr += ", ISIN=@ISINCode";
                        sqlStr += ", BBTicker=@BloombergCode";
                        sqlStr += ", Old_New='O' \r";
                        sqlStr += ", Verified_YN='Y' \r";
                        // EditedAt is written as literal text "yyyy-MM-dd HH:mm:ss.fff" from the
                        // caller-supplied server date, not from the database clock.
                        sqlStr += ", EditedAt='" + strDate + " " + strgServerTime + "' \r";
                        sqlStr += ", EditedBy=@userID";
                        // Mid_PriceDt is set to the database clock, but Mid_Price1 is left as it
                        // is. Only the insert path below seeds a price from RateCurrent.
                        sqlStr += ", Mid_PriceDt = GETDATE()\r";
                        // Misc1 "B" marks the collateral type as NB; every other value, including
                        // null, gives STK. The insert below applies the same rule.
                        if (IUdt_AssetDef.Misc1 == "B")
                        {
                            sqlStr += ", CM_CollateralType = 'NB'\r";
                        }
                        else
                        {
                            sqlStr += ", CM_CollateralType = 'STK'\r";
                        }
                        // Initial_LR follows the asset's LTV. A null LTV is written as "0" here,
                        // whereas the lending-ratio steps below default it to "100".
                        sqlStr += ", Initial_LR = @LTV\r";
                        sqlStr += " WHERE\r";
                        // SCS_Code alone identifies the row, so every Coll_Security_Master row
                        // with this code receives the same values.
                        sqlStr += " SCS_Code=@Code";
                        // Here a null value becomes "" before ToString(). The insert path below
                        // passes QuotedAgainst, LongName and BloombergCode to gFixSQLString with
                        // no null check, and checks only ISINCode.
                        strParams[0] = objDBAcc.GetINParameter("@LongName", IUdt_AssetDef.LongName == null ? "" : IUdt_AssetDef.LongName.ToString(), DbType.String);
                        strParams[1] = objDBAcc.GetINParameter("@QuotedAgainst", IUdt_AssetDef.QuotedAgainst == null ? "" : IUdt_AssetDef.QuotedAgainst.ToString(), DbType.String);
                        strParams[2] = objDBAcc.GetINParameter("@ISINCode", IUdt_AssetDef.ISINCode == null ? "" : IUdt_AssetDef.ISINCode.ToString(), DbType.String);
                        strParams[3] = objDBAcc.GetINParameter("@BloombergCode", IUdt_AssetDef.BloombergCode == null ? "" : IUdt_AssetDef.BloombergCode.ToString(), DbType.String);
                        strParams[4] = objDBAcc.GetINParameter("@userID", userID, DbType.String);
                        // The statement text never names @ID; the parameter is only carried along
                        // in the array.
                        strParams[5] = objDBAcc.GetINParameter("@ID", userID, DbType.String);
                        strParams[6] = objDBAcc.GetINParameter("@Code", IUdt_AssetDef.Code, DbType.String);
                        // A null LTV becomes "0" for the security master's Initial_LR.
                        strParams[7] = objDBAcc.GetINParameter("@LTV", IUdt_AssetDef.LTV == null ? "0" : IUdt_AssetDef.LTV, DbType.String);
                        // Its bool result is not read. The same is true of the security-master
                        // insert and both lending-ratio statements below, so only an exception
                        // stops the method before it reaches the procedure call.
                        objDBAcc.ExecuteSQL(sqlStr, strParams);
                    }
                    else
                    {
                        // Slot 8 carries Present_SM_ID. It stays 0 and goes unreferenced when
                        // SM_ID is an identity column.
                        IDbDataParameter[] _sqlParams = new IDbDataParameter[9];
                        int Present_SM_ID = 0;

                        bool blnIdentity = false;
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                        // This mirrors the AssetDef insert on the collateral accessor just
                        // obtained. With an identity column, SCS_Code opens both lists; otherwise
                        // SM_ID from GetNextValue leads them.
                        blnIdentity = objDBAcc.IsIdentitySet("Coll_Security_Master", "SM_ID");
                        if (blnIdentity)
                        {
                            sqlStr = "INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master  " + DB_Com_Methods.WRLC() + " (\r";
                            sqlStr += "SCS_Code";
                        }
                        else
                        {
                            sqlStr = "INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master  " + DB_Com_Methods.WRLC() + " (\r";
                            sqlStr += " SM_ID\r";
                            sqlStr += ", SCS_Code\r";
                        }
                        sqlStr += ", CCY\r";
                        sqlStr += ", SecurityName\r";
                        sqlStr += ", Sec_Type\r";
                        sqlStr += ", CM_CollateralType\r";
                        sqlStr += ", CM_CollateralID\r";
                        sqlStr += ", Active_Sec\r";
                        sqlStr += ", ISIN\r";
                        sqlStr += ", BBTicker\r";
                        sqlStr += ", Old_New\r";
                        sqlStr += ", Verified_YN\r";
                        sqlStr += ", CreatedAt\r";
                        sqlStr += ", CreatedBy\r";
                        sqlStr += ", Mid_Price1\r";
                        sqlStr += ", Mid_PriceDt\r";
                        sqlStr += ", Margin_YN\r";
                        sqlStr += ", Initial_LR\r";
                        // Without SM_ID the list has 17 columns, or 18 with it. The VALUES text
                        // below must produce the same count in the same order, because the two are
                        // paired only by position.
                        sqlStr += ")";
                        if (blnIdentity)
                        {
                            sqlStr += " VALUES (\r";
                            sqlStr += "@Code\r";
                        }
                        else
                        {
                            Present_SM_ID = DB_Com_Methods.GetNextValue(objDBAcc, "Coll_Security_Master", "SM_ID");
                            sqlStr += " VALUES (\r";
                            sqlStr += "@SM_ID";
                            sqlStr += ",@Code";
                        }
                        // CCY takes @QuotedAgainst and SecurityName takes @LongName, in the same
                        // order as the column list.
                        sqlStr += ",@QuotedAgainst";
                        sqlStr += ",@LongName";
                        // A new security master row always gets Sec_Type '01', Active_Sec '1',
                        // Verified_YN 'Y', Old_New 'O' and Margin_YN 'N'. Only the code, currency,
                        // names, identifiers, price and LTV come from the asset.
                        sqlStr += ", '01'\r";

                        if (IUdt_AssetDef.Misc1 == "B")
                        {
                            sqlStr += ", 'NB' \r";
                        }
                        else
                        {
                            sqlStr += ", 'STK' \r";
                        }
                        // By position, CM_CollateralID receives this '1' and Active_Sec receives
                        // the 'Y' that follows. The next four entries fill ISIN, BBTicker, Old_New
                        // ('O') and Verified_YN ('Y').
                        sqlStr += ", '1' \r";
                        sqlStr += ", 'Y' \r";
                        sqlStr += ", @ISINCode";
                        sqlStr += ",@BloombergCode";
                        sqlStr += ", 'O' \r";
                        sqlStr += ", 'Y' \r";
                        // CreatedAt receives the same literal stamp built from Global_Server_Date
                        // that the update path writes to EditedAt.
                        sqlStr += ", '" + strDate + " " + strgServerTime + "' \r";
                        sqlStr += ",@userID";
                        // Mid_Price1 is seeded from the asset's RateCurrent, and Mid_PriceDt from
                        // the database clock.
                        sqlStr += ",@RateCurrent";
                        sqlStr += ", GETDATE()\r";
                        sqlStr += ", 'N'\r";
                        sqlStr += ", @LTV\r";
                        sqlStr += ")";
                        _sqlParams[0] = objDBAcc.GetINParameter("@Code", IUdt_AssetDef.Code.ToString(), DbType.String);
                        // gFixSQLString is applied to the text values for the new collateral row,
                        // and its output is what gets stored.
                        _sqlParams[1] = objDBAcc.GetINParameter("@QuotedAgainst", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(IUdt_AssetDef.QuotedAgainst), DbType.String);
                        _sqlParams[2] = objDBAcc.GetINParameter("@LongName", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(IUdt_AssetDef.LongName), DbType.String);
                        _sqlParams[3] = objDBAcc.GetINParameter("@ISINCode", IUdt_AssetDef.ISINCode == null ? "" : PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(IUdt_AssetDef.ISINCode), DbType.String);
                        _sqlParams[4] = objDBAcc.GetINParameter("@BloombergCode", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(IUdt_AssetDef.BloombergCode), DbType.String);
                        _sqlParams[5] = objDBAcc.GetINParameter("@userID", userID, DbType.String);
                        _sqlParams[6] = objDBAcc.GetINParameter("@RateCurrent", IUdt_AssetDef.RateCurrent.ToString(), DbType.String);
                        // As in the update path, a null LTV is stored as "0" in Initial_LR.
                        _sqlParams[7] = objDBAcc.GetINParameter("@LTV", IUdt_AssetDef.LTV == null ? "0" : IUdt_AssetDef.LTV, DbType.String);
                        _sqlParams[8] = objDBAcc.GetINParameter("@SM_ID", Present_SM_ID.ToString(), DbType.String);
                        objDBAcc.ExecuteSQL(sqlStr, _sqlParams);
                    }
                    // The same Y/YES rule applies. A null strLendingRatioYN_VALBETRO throws at
                    // ToString here, which sends the method to the catch after AssetDef is
                    // committed and the security master is already written.
                    if (strLendingRatioYN_VALBETRO.ToString().ToUpper() == "Y" | strLendingRatioYN_VALBETRO.ToString().ToUpper() == "YES")
                    {
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);

                        IDbDataParameter[] _PARMAMS = new IDbDataParameter[2];
                        _PARMAMS[0] = objDBAcc.GetINParameter("@userID", userID, DbType.String);
                        _PARMAMS[1] = objDBAcc.GetINParameter("@Code", IUdt_AssetDef.Code.ToString(), DbType.String);


                        sqlStr = "";
                        sqlStr = "SELECT * FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Lending_Ratio_Master " + DB_Com_Methods.WNLC() + " WHERE  Code = @Code AND Customer_Level='DEFAULT' AND Security_Level ='SECURITY' ";

                        DataTable dtSecMaster1 = objDBAcc.GetDataTable(sqlStr.ToString(), _PARMAMS);
                    }


                    // This reuses the Coll_Security_Master lookup from above. An existing security
                    // master row leads to an update of the lending ratio, and a missing one leads
                    // to an insert.
                    if (dtSecMaster.Rows.Count > 0)
                    {
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                        IDbDataParameter[] _PARMAMS = new IDbDataParameter[3];
                        _PARMAMS[0] = objDBAcc.GetINParameter("@userID", userID, DbType.String);
                        _PARMAMS[1] = objDBAcc.GetINParameter("@Code", IUdt_AssetDef.Code.ToString(), DbType.String);
                        // A null LTV becomes "100" for the lending ratio's Initial value.
                        _PARMAMS[2] = objDBAcc.GetINParameter("@LTV", IUdt_AssetDef.LTV == null ? "100" : IUdt_AssetDef.LTV , DbType.String);

                        sqlStr = "";
                        // This update runs whenever the earlier Coll_Security_Master lookup found
                        // a row, whether or not a Lending_Ratio_Master row exists for the code. A
                        // code with a security-master row but no lending-ratio row therefore gets
                        // no lending-ratio row from this method.
                        sqlStr = "UPDATE " + PELRORIO_DBN.Instance().CollateralDBName + "..Lending_Ratio_Master " + DB_Com_Methods.WRLC() + "\r";
                        sqlStr += " SET \r";
                        // Update_at is the literal Global_Server_Date stamp, not the database
                        // clock.
                        sqlStr += " Update_at='" + strDate + " " + strgServerTime + "' \r";
                        sqlStr += ", Update_By=@userID";
                        sqlStr += ", Initial = @LTV";
                        sqlStr += " WHERE\r";
                        // The update filters on Code alone, so every Lending_Ratio_Master row for
                        // this code gets the new Initial value and stamp, whatever its customer or
                        // security level.
                        sqlStr += " Code=@Code";
                        objDBAcc.ExecuteSQL(sqlStr, _PARMAMS);

                    }
                    else
                    {
                        // Slot 4 carries Present_LRM_ID. It stays 0 and goes unreferenced when
                        // LRM_Id is an identity column.
                        IDbDataParameter[] _NEWPARMAMS = new IDbDataParameter[5];
                        int Present_LRM_ID = 0;
                        bool blnIdentity = false;
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                        blnIdentity = objDBAcc.IsIdentitySet("Lending_Ratio_Master", "LRM_Id");
                        if (blnIdentity)
                        {
                            sqlStr = "INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Lending_Ratio_Master  " + DB_Com_Methods.WRLC() + " (\r";
                            sqlStr += "Code";
                        }
                        else
                        {
                            sqlStr = "INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Lending_Ratio_Master  " + DB_Com_Methods.WRLC() + " (\r";
                            sqlStr += " LRM_ID\r";
                            sqlStr += ", Code\r";
                        }
                        sqlStr += ", Customer_Level\r";
                        sqlStr += ", Security_Level\r";
                        sqlStr += ", Cust_pool_ID\r";
                        sqlStr += ", Customer_Pool_name\r"; ;
                        sqlStr += ", RMB_Backed_Loans\r";
                        sqlStr += ", ActiveYN\r";
                        sqlStr += ", Old_New\r";
                        sqlStr += ", Currency\r";
                        sqlStr += ", Verified_YN\r";
                        sqlStr += ", Created_AT\r";
                        sqlStr += ", Created_By\r";
                        sqlStr += ", Initial\r";
                        sqlStr += ", Maintenance\r";
                        sqlStr += ", Closeout\r";
                        // The list has 15 columns without LRM_ID, or 16 with it. The VALUES text
                        // must match them one-for-one by position.
                        sqlStr += ")";
                        if (blnIdentity)
                        {
                            sqlStr += " VALUES (\r";
                            sqlStr += "@Code\r";
                        }
                        else
                        {
                            Present_LRM_ID = DB_Com_Methods.GetNextValue(objDBAcc, "Lending_Ratio_Master", "LRM_ID");
                            sqlStr += " VALUES (\r";
                            sqlStr += "@LRM_ID";
                            sqlStr += ",@Code";
                        }
                        // A new lending ratio row is the DEFAULT/SECURITY entry for pool '0' named
                        // 'SYSTEM', active and verified. Maintenance and Closeout are fixed at
                        // 100, and Initial takes the LTV, or 100 when LTV is null.
                        sqlStr += ", 'DEFAULT'\r";
                        sqlStr += ", 'SECURITY' \r";
                        sqlStr += ", '0'\r";
                        sqlStr += ", 'SYSTEM' \r";
                        // By position, RMB_Backed_Loans takes 'N', ActiveYN 'Y' and Old_New 'O'.
                        // The Currency column takes @QuotedAgainst, which slot 1 fills through
                        // gFixSQLString with no null check.
                        sqlStr += ", 'N'\r";
                        sqlStr += ", 'Y' \r";
                        sqlStr += ", 'O'\r";
                        sqlStr += ", @QuotedAgainst";
                        sqlStr += ", 'Y'\r";
                        sqlStr += ", '" + strDate + " " + strgServerTime + "' \r";
                        sqlStr += ",@userID";
                        sqlStr += ", @LTV\r";
                        sqlStr += ", '100' \r";
                        sqlStr += ", '100' \r";
                        sqlStr += ")";
                        _NEWPARMAMS[0] = objDBAcc.GetINParameter("@Code", IUdt_AssetDef.Code, DbType.String);
                        _NEWPARMAMS[1] = objDBAcc.GetINParameter("@QuotedAgainst", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(IUdt_AssetDef.QuotedAgainst), DbType.String);
                        _NEWPARMAMS[2] = objDBAcc.GetINParameter("@userID", userID, DbType.String);
                        _NEWPARMAMS[3] = objDBAcc.GetINParameter("@LTV", IUdt_AssetDef.LTV == null ? "100" : IUdt_AssetDef.LTV, DbType.String);
                        _NEWPARMAMS[4] = objDBAcc.GetINParameter("@LRM_ID", Present_LRM_ID.ToString(), DbType.String);
                        objDBAcc.ExecuteSQL(sqlStr, _NEWPARMAMS);

                    }
                    System.Data.DataTable udtSecurity = new System.Data.DataTable();
                    // The asset is reshaped into a DataTable and passed as the table-valued
                    // parameter @UDTUnderlyingSetup. Its column layout must match the type the
                    // procedure declares.
                    udtSecurity = GetUDTUnderlyingSetup(IUdt_AssetDef);

                    // The procedure call runs on a new Definition accessor, and this method begins
                    // no transaction on it.
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    strParams = new IDbDataParameter[3];
                    // The DataTable built from the asset goes in as an input table-valued
                    // parameter, so its columns are fixed by what GetUDTUnderlyingSetup produces.
                    strParams[0] = objDBAcc.GetUdtParameter("@UDTUnderlyingSetup", udtSecurity, ParameterDirection.Input);
                    // userID passes through gFixSQLString only for this procedure call. The
                    // earlier statements bind it unchanged.
                    strParams[1] = objDBAcc.GetINParameter("@UserId", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(userID), DbType.String);
                    // With no EntityId given, the procedure receives "4".
                    strParams[2] = objDBAcc.GetINParameter("@EntityId", (EntityId == null) ? "4" : EntityId.ToString(), DbType.String);

                    // The method's result on the success path is the procedure's result, so a
                    // false here reports failure even though AssetDef and the collateral rows are
                    // already written.
                    return objDBAcc.ExecuteStoredProc("USPAssetAdditionalDetails", strParams);

                }
                else
                {
                    objDBAcc.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // This rolls back through whichever accessor objDBAcc refers to when the error
                // occurs. The rethrown exception prefixes the message and keeps the original as
                // InnerException.
                objDBAcc.RollBackTransaction(true);
                throw new Exception("Error occurred at DB_InsertUpdate_AssetDef :" + ex.Message, ex);
            }
        }
        #endregion
    }
}
