/*
 * Writes one asset definition row to the AssetDef table of the definition database, then mirrors
 * that asset into the collateral database. The caller picks insert or update with
 * I_InsertUpdateType, and the column list grows or shrinks with the feature flags, with columns
 * confirmed by DB_IsColumnExists and with the class fields FH_Mon to FH_Thr. The AssetDef
 * statement runs on the transactional accessor objAcc and is committed as soon as it succeeds.
 * Only after that commit does the class field oConn switch to the collateral database, where a
 * Coll_Security_Master row is refreshed or created and a Lending_Ratio_Master row is touched or
 * seeded. The method clears oConn on exit, so callers must not rely on it afterwards.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;

using System.Data.SqlClient;
using Microsoft.VisualBasic;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core;

using System.Data.Common;
using PelroRio.Services.MarketServices.DataContract;

namespace PelroRio.Services.MarketServices.DB
{
    internal partial class DB_AssetDef
    {
        /// <summary>
        /// Returns true once the AssetDef write is committed and the collateral statements have
        /// been issued, and false if the AssetDef statement reports failure. The flag strings
        /// accept "Y" or "YES" in any case, and a null flag throws before any SQL runs.
        /// Global_Server_Date supplies the audit timestamps. objAcc may carry a transaction that
        /// the caller already opened.
        /// </summary>
        internal bool DB_InsertUpdateAssetDefDetails_Collateral(string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_Temp_EQC IUdt_AssetDef, string Global_Server_Date, String userID, string strLendingRatioYN_HLBS, IFINIQDBAccess objAcc = null)
        {
            string strSQL = "";
            // The same 55-slot array is filled on both the insert and the update path and passed
            // whole to ExecuteSQL, whether or not each placeholder was appended to the SQL text.
            IDbDataParameter[] oParam = new IDbDataParameter[55];
            // Forced to "Y", so the ISIN_code, Asset_Group and AssetExemption columns further down
            // depend only on the TypeMarket and TypeAsset checks.
            strFXBOS_ShowAdditional_Fields_For_EQ_AssetType = "Y";
            // oConn is a class field. Here it points at the definition database and only builds
            // parameter objects. Statements on that database go through objAcc.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            strFXBOS_ShowAdditional_Fields_For_EQ_AssetType = "Y";

            try
            {

                // Both formatted parts come from the caller-supplied server date, not from the
                // database clock. For a time of 14:07:09.5 the time part is "14:07:09.500". A
                // string that cannot be parsed throws here, before any SQL is built.
                DateTime dtime = Convert.ToDateTime(Global_Server_Date);
                string date = dtime.ToString("yyyy-MM-dd");
                string time = dtime.ToString("HH:mm:ss.fff");
                // Only the exact string "I" inserts. Any other value, including "i" or null, takes
                // the update path.
                if (I_InsertUpdateType == "I")
                {
                    Boolean isSet = false;
                    // A new accessor with its own transaction is created only when the caller
                    // passed none. Either way this method commits or rolls back objAcc itself
                    // further down.
                    if (objAcc == null)
                    {
                        objAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        objAcc.BeginTransaction(OnErrorAction.RollBack);
                    }
                    // If ID is an identity column, the database assigns it and the column is left
                    // out. Otherwise the next value is fetched and bound as @lngID. The column
                    // list and the VALUES list both branch on isSet so that they stay aligned.
                    isSet = objAcc.IsIdentitySet("AssetDef", "ID");
                    if (isSet)
                    {
                        // Built in SQL Server database..table form, so the target database name
                        // comes from configuration at run time. With an identity ID the list
                        // starts at Code, with no leading comma.
                        strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  " + DB_Com_Methods.WRLC() + " (\r";
                        strSQL += "Code";
                    }
                    else
                    {
                        // Without an identity ID, the ID column is listed first so that it lines
                        // up with @lngID at the head of VALUES.
                        strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  " + DB_Com_Methods.WRLC() + " (\r";
                        strSQL += " ID\r";
                        strSQL += ", Code\r";
                    }
                    // These columns are always present, and their order must match the
                    // placeholders appended from the VALUES section onward, since values bind by
                    // position.
                    strSQL += ", LongName\r";
                    strSQL += ", QuotedAgainst\r";
                    strSQL += ", QuotationOrder\r";
                    strSQL += ", DecimalAmount\r";
                    strSQL += ", DecimalRate\r";
                    strSQL += ", YearBasisShortTerm\r";
                    strSQL += ", YearBasisLongTerm\r";
                    strSQL += ", GeoCity\r";
                    strSQL += ", GeoCountry\r";
                    strSQL += ", GeoRegion\r";
                    strSQL += ", FixedHolidayFriday\r";
                    strSQL += ", FixedHolidaySaturday\r";
                    strSQL += ", FixedHolidaySunday\r";
                    strSQL += ", SettlementCutoff\r";
                    strSQL += ", SettlementMode\r";
                    strSQL += ", SettlementRealTime\r";
                    strSQL += ", Misc1\r";
                    strSQL += ", Misc2\r";
                    strSQL += ", Misc3\r";
                    strSQL += ", Remark\r";
                    strSQL += ", DisplayPriority\r";
                    strSQL += ", DisplayColor\r";
                    strSQL += ", AlternateIdentifierAlias\r";
                    strSQL += ", AlternateIdentifierAmount\r";
                    strSQL += ", AlternateIdentifierNumeric\r";
                    strSQL += ", TypeMarket\r";
                    strSQL += ", TypeAsset\r";
                    strSQL += ", CategoryRisk\r";
                    strSQL += ", CategoryGroup\r";
                    strSQL += ", RiskIRVol\r";
                    strSQL += ", RiskFXVol\r";
                    strSQL += ", ActivationFlag\r";
                    strSQL += ", LotSize\r";
                    strSQL += ", Unit\r";
                    strSQL += ", QuoteType\r";
                    strSQL += ", Delisted\r";
                    // Each optional column is probed against the live schema, and the same probe
                    // is repeated when building VALUES. Both calls must agree, or the column and
                    // value counts differ.
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        strSQL += ", Restricted\r";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        strSQL += ", Equity_Asset_Class\r";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
                    {
                        strSQL += ", Equity_Risk_Score\r";
                    }
                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        strSQL += ", AlternateLongName\r";
                    }
                    // RateInterpolationBasis is unconditional, so its placeholder always follows
                    // whatever optional AssetDef columns were included before it.
                    strSQL += ", RateInterpolationBasis\r";
                    // The single | evaluates both comparisons, which is harmless here. A null
                    // strUseNDFField throws a NullReferenceException, which the catch wraps.
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        strSQL += ", AD_NDF_YN\r";
                    }
                    // One flag switches three columns at once. Their values come from the
                    // Denominationcurrency, Assetname and NewlyCreated properties, bound below
                    // under those parameter names.
                    if (ShowExtraFieldforChineasesupport.ToUpper() == "Y" | ShowExtraFieldforChineasesupport.ToUpper() == "YES")
                    {
                        strSQL += ", AlternateDenominationCurrency\r";

                        strSQL += ", AlternateAssetName\r";
                        strSQL += ", NEWLY_Listed_YN\r";
                    }

                    // An asset whose TypeMarket or TypeAsset is exactly "FX", or empty, skips the
                    // ISIN, group and exemption columns. The comparison is case-sensitive and
                    // untrimmed on insert, so " FX" or "fx" would still add them.
                    if (IUdt_AssetDef.TypeMarket != "FX" && IUdt_AssetDef.TypeAsset != "FX" && (!string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset) && !string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket)) && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y"))
                    {

                        strSQL += ", ISIN_code \r";
                        strSQL += ",Asset_Group \r";

                        strSQL += ",AssetExemption \r";
                    }

                    //EQC Integration
                    strSQL += ", Bloomberg_Code\r";
                    //If fields added, pls add in insert table also.
                    if (FH_Mon)
                    {
                        // FH_Mon to FH_Thr are class fields, read here and again for VALUES. Each
                        // one adds a weekday holiday column whose value comes from the matching
                        // FHMon to FHThr property.
                        strSQL += ", FixedHolidayMonday\r";
                    }
                    if (FH_Tue)
                    {
                        strSQL += ", FixedHolidayTuesday\r";
                    }
                    if (FH_Wed)
                    {
                        strSQL += ", FixedHolidayWednesday\r";
                    }
                    if (FH_Thr)
                    {
                        strSQL += ", FixedHolidayThursday\r";
                    }
                    // Closes the column list. The VALUES clause built next must produce the same
                    // count, in the same order.
                    strSQL += ")";

                    // Stays 0 when the database assigns the ID. It is still bound as @lngID with
                    // the value "0" even though no placeholder uses it then.
                    int lngID = 0;
                    if (isSet)
                    {
                        strSQL += " VALUES (\r";
                        strSQL += "@Code";
                    }
                    else
                    {
                        // The next ID is read through objAcc, so the lookup runs inside the same
                        // transaction as the insert that consumes it.
                        lngID = DB_Com_Methods.GetNextValue(objAcc, "AssetDef", "ID");
                        strSQL += " VALUES (\r";
                        strSQL += "@lngID";
                        strSQL += ",@Code";
                    }

                    // Placeholders follow the fixed column order from LongName through QuoteType.
                    // The trailing + "" adds nothing.
                    strSQL += ",@LongName" + "";
                    strSQL += ",@QuotedAgainst" + "";
                    strSQL += ",@QuotationOrder" + "";
                    strSQL += ",@DecimalAmount" + "";
                    strSQL += ",@DecimalRate" + "";
                    strSQL += ",@YearBasisShortTerm " + "";
                    strSQL += ",@YearBasisLongTerm" + "";
                    strSQL += ",@GeoCity" + "";
                    strSQL += ",@GeoCountry" + "";
                    strSQL += ",@GeoRegion" + "";
                    strSQL += ",@FixedHolidayFriday" + "";
                    strSQL += ",@FixedHolidaySaturday" + "";
                    strSQL += ",@FixedHolidaySunday" + "";
                    strSQL += ",@SettlementCutoff" + "";
                    strSQL += ",@SettlementMode" + "";
                    strSQL += ",@SettlementRealTime" + "";
                    strSQL += ", @Misc1 " + "";
                    strSQL += ", @Misc2 " + "";
                    strSQL += ", @Misc3 " + "";
                    strSQL += ", @Remark" + "";
                    strSQL += ", @DisplayPriority" + "";
                    strSQL += ", @DisplayColor" + "";
                    strSQL += ", @AlternateIdentifierAlias " + "";
                    strSQL += ", @AlternateIdentifierAmount " + "";
                    strSQL += ", @AlternateIdentifierNumeric" + "";
                    strSQL += ", @TypeMarket " + "";
                    strSQL += ", @TypeAsset " + "";
                    strSQL += ", @CategoryRisk " + "";
                    strSQL += ", @CategoryGroup " + "";
                    strSQL += ", @RiskIRVol" + "";
                    strSQL += ", @RiskFXVol" + "";
                    strSQL += ", @ActivationFlag" + "";
                    strSQL += ", @LotSize" + "";
                    strSQL += ", @Unit" + "";
                    strSQL += ", @QuoteType " + "";

                    // Slots 0 to 54 are always filled, with @Code at 0 and @lngID at 1. Their
                    // names, not their positions, tie them to the placeholders, so their order
                    // here does not need to follow the column order.
                    oParam[0] = oConn.GetINParameter("@Code", IUdt_AssetDef.Code, System.Data.DbType.String);
                    oParam[1] = oConn.GetINParameter("@lngID", lngID.ToString(), System.Data.DbType.String);

                    // LongName and Remark are bound unchanged, as on update.
                    oParam[2] = oConn.GetINParameter("@LongName", (IUdt_AssetDef.LongName == null) ? "" : IUdt_AssetDef.LongName, DbType.String);
                    oParam[3] = oConn.GetINParameter("@QuotedAgainst", (IUdt_AssetDef.QuotedAgainst == null) ? "" : IUdt_AssetDef.QuotedAgainst, DbType.String);
                    oParam[4] = oConn.GetINParameter("@QuotationOrder", (IUdt_AssetDef.QuotationOrder == null) ? "" : IUdt_AssetDef.QuotationOrder, DbType.String);
                    // Non-string properties are sent as text through ToString() with
                    // DbType.String, which leaves the conversion to the column type to the
                    // database.
                    oParam[5] = oConn.GetINParameter("@DecimalAmount", IUdt_AssetDef.DecimalAmount.ToString(), DbType.String);
                    oParam[6] = oConn.GetINParameter("@DecimalRate", IUdt_AssetDef.DecimalRate.ToString(), DbType.String);
                    oParam[7] = oConn.GetINParameter("@YearBasisShortTerm", IUdt_AssetDef.YearBasisShortTerm.ToString(), DbType.String);
                    oParam[8] = oConn.GetINParameter("@YearBasisLongTerm", IUdt_AssetDef.YearBasisLongTerm.ToString(), DbType.String);
                    oParam[9] = oConn.GetINParameter("@GeoCity", (IUdt_AssetDef.GeoCity == null) ? "" : IUdt_AssetDef.GeoCity, DbType.String);
                    oParam[10] = oConn.GetINParameter("@GeoCountry", (IUdt_AssetDef.GeoCountry == null) ? "" : IUdt_AssetDef.GeoCountry, DbType.String);
                    oParam[11] = oConn.GetINParameter("@GeoRegion", (IUdt_AssetDef.GeoRegion == null) ? "" : IUdt_AssetDef.GeoRegion, DbType.String);
                    // The Friday, Saturday and Sunday holiday values are always written. Monday to
                    // Thursday are written only when the matching FH_ class field is set.
                    oParam[12] = oConn.GetINParameter("@FixedHolidayFriday", IUdt_AssetDef.FixedHolidayFriday.ToString(), DbType.String);
                    oParam[13] = oConn.GetINParameter("@FixedHolidaySaturday", IUdt_AssetDef.FixedHolidaySaturday.ToString(), DbType.String);
                    oParam[14] = oConn.GetINParameter("@FixedHolidaySunday", IUdt_AssetDef.FixedHolidaySunday.ToString(), DbType.String);
                    oParam[15] = oConn.GetINParameter("@SettlementCutoff", (IUdt_AssetDef.SettlementCutoff == null) ? "" : IUdt_AssetDef.SettlementCutoff, DbType.String);
                    oParam[16] = oConn.GetINParameter("@SettlementMode", (IUdt_AssetDef.SettlementMode == null) ? "" : IUdt_AssetDef.SettlementMode, DbType.String);
                    oParam[17] = oConn.GetINParameter("@SettlementRealTime", IUdt_AssetDef.SettlementRealTime.ToString(), DbType.String);
                    oParam[18] = oConn.GetINParameter("@Misc1", (IUdt_AssetDef.Misc1 == null) ? "" : IUdt_AssetDef.Misc1, DbType.String);
                    oParam[19] = oConn.GetINParameter("@Misc2", (IUdt_AssetDef.Misc2 == null) ? "" : IUdt_AssetDef.Misc2, DbType.String);
                    oParam[20] = oConn.GetINParameter("@Misc3", (IUdt_AssetDef.Misc3 == null) ? "" : IUdt_AssetDef.Misc3, DbType.String);
                    oParam[21] = oConn.GetINParameter("@Remark", (IUdt_AssetDef.Remark == null) ? "" : IUdt_AssetDef.Remark, DbType.String);
                    oParam[22] = oConn.GetINParameter("@DisplayPriority", IUdt_AssetDef.DisplayPriority.ToString(), DbType.String);
                    oParam[23] = oConn.GetINParameter("@DisplayColor", IUdt_AssetDef.DisplayColor.ToString(), DbType.String);
                    oParam[24] = oConn.GetINParameter("@AlternateIdentifierAlias", (IUdt_AssetDef.AlternateIdentifierAlias == null) ? "" : IUdt_AssetDef.AlternateIdentifierAlias, DbType.String);
                    oParam[25] = oConn.GetINParameter("@AlternateIdentifierAmount", (IUdt_AssetDef.AlternateIdentifierAmount == null) ? "" : IUdt_AssetDef.AlternateIdentifierAmount, DbType.String);
                    oParam[26] = oConn.GetINParameter("@AlternateIdentifierNumeric", IUdt_AssetDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                    oParam[27] = oConn.GetINParameter("@TypeMarket", (IUdt_AssetDef.TypeMarket == null) ? "" : IUdt_AssetDef.TypeMarket, DbType.String);
                    oParam[28] = oConn.GetINParameter("@TypeAsset", (IUdt_AssetDef.TypeAsset == null) ? "" : IUdt_AssetDef.TypeAsset, DbType.String);
                    oParam[29] = oConn.GetINParameter("@CategoryRisk", (IUdt_AssetDef.CategoryRisk == null) ? "" : IUdt_AssetDef.CategoryRisk, DbType.String);
                    oParam[30] = oConn.GetINParameter("@CategoryGroup", (IUdt_AssetDef.CategoryGroup == null) ? "" : IUdt_AssetDef.CategoryGroup, DbType.String);
                    oParam[31] = oConn.GetINParameter("@RiskIRVol", IUdt_AssetDef.RiskIRVol.ToString(), DbType.String);
                    oParam[32] = oConn.GetINParameter("@RiskFXVol", IUdt_AssetDef.RiskFXVol.ToString(), DbType.String);
                    oParam[33] = oConn.GetINParameter("@ActivationFlag", IUdt_AssetDef.ActivationFlag.ToString(), DbType.String);
                    oParam[34] = oConn.GetINParameter("@LotSize", IUdt_AssetDef.LotSize.ToString(), DbType.String);
                    oParam[35] = oConn.GetINParameter("@Unit", IUdt_AssetDef.Unit.ToString(), DbType.String);
                    oParam[36] = oConn.GetINParameter("@QuoteType", (IUdt_AssetDef.QuoteType == null) ? "" : IUdt_AssetDef.QuoteType, DbType.String);
                    oParam[37] = oConn.GetINParameter("@Delisted", IUdt_AssetDef.Delisted.ToString(), DbType.String);
                    // Values for the optional columns are bound even when DB_IsColumnExists rules
                    // the column out, so a missing column never leaves a slot empty.
                    oParam[38] = oConn.GetINParameter("@Restricted", IUdt_AssetDef.Restricted.ToString(), DbType.String);
                    oParam[39] = oConn.GetINParameter("@Equity_Asset_Class", (IUdt_AssetDef.Equity_Asset_Class == null) ? "" : IUdt_AssetDef.Equity_Asset_Class, DbType.String);
                    oParam[40] = oConn.GetINParameter("@Equity_Risk_Score", IUdt_AssetDef.Equity_Risk_Score.ToString(), DbType.String);
                    oParam[41] = oConn.GetINParameter("@AlternateLongName", (IUdt_AssetDef.AlternateLongName == null) ? "" : IUdt_AssetDef.AlternateLongName, DbType.String);
                    oParam[42] = oConn.GetINParameter("@RateInterpolationBasis", (IUdt_AssetDef.RateInterpolationBasis == null) ? "" : IUdt_AssetDef.RateInterpolationBasis, DbType.String);
                    oParam[43] = oConn.GetINParameter("@NDF", (IUdt_AssetDef.NDF == null) ? "" : IUdt_AssetDef.NDF, DbType.String);


                    // These names differ from their target columns. @Denominationcurrency feeds
                    // AlternateDenominationCurrency, @Assetname feeds AlternateAssetName and
                    // @NewlyCreated feeds NEWLY_Listed_YN.
                    oParam[44] = oConn.GetINParameter("@Denominationcurrency", (IUdt_AssetDef.Denominationcurrency == null) ? "" : IUdt_AssetDef.Denominationcurrency, DbType.String);
                    oParam[45] = oConn.GetINParameter("@Assetname", (IUdt_AssetDef.Assetname == null) ? "" : IUdt_AssetDef.Assetname, DbType.String);
                    oParam[46] = oConn.GetINParameter("@NewlyCreated", (IUdt_AssetDef.NewlyCreated == null) ? "" : IUdt_AssetDef.NewlyCreated, DbType.String);

                    //EQC INTEGRATION
                    oParam[47] = oConn.GetINParameter("@BloombergCode ", (IUdt_AssetDef.BloombergCode == null) ? "" : IUdt_AssetDef.BloombergCode, DbType.String);
                    oParam[48] = oConn.GetINParameter("@ISINCode ", (IUdt_AssetDef.ISINCode == null) ? "" : IUdt_AssetDef.ISINCode, DbType.String);
                    oParam[49] = oConn.GetINParameter("@Asset_Group ", (IUdt_AssetDef.Asset_Group == null) ? "" : IUdt_AssetDef.Asset_Group, DbType.String);
                    oParam[50] = oConn.GetINParameter("@AssetExemption ", (IUdt_AssetDef.AssetExemption == null) ? "" : IUdt_AssetDef.AssetExemption, DbType.String);
                    // The FH_ flags choose whether each weekday column is written, while these
                    // properties supply the values.
                    oParam[51] = oConn.GetINParameter("@FHMon", IUdt_AssetDef.FHMon.ToString(), DbType.String);
                    oParam[52] = oConn.GetINParameter("@FHTue", IUdt_AssetDef.FHTue.ToString(), DbType.String);
                    oParam[53] = oConn.GetINParameter("@FHWed", IUdt_AssetDef.FHWed.ToString(), DbType.String);
                    oParam[54] = oConn.GetINParameter("@FHThr", IUdt_AssetDef.FHThr.ToString(), DbType.String);

                    // Placeholders from Delisted onward repeat the conditions used for the column
                    // list, in the same order, to keep the two lists the same length.
                    strSQL += ", @Delisted";
                    // This repeats the schema probe from the column list. If a column appeared or
                    // vanished between the two calls, the counts would no longer match.
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        strSQL += ",@Restricted ";
                    }

                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        strSQL += ", @Equity_Asset_Class ";
                    }

                    if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
                    {
                        strSQL += ",@Equity_Risk_Score ";
                    }

                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        strSQL += ",@AlternateLongName ";
                    }
                    // Like its column, this placeholder is unconditional, and it sits between the
                    // schema-probed fields and the flag-driven ones.
                    strSQL += ", @RateInterpolationBasis ";
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        strSQL += ", @NDF ";
                    }
                    if (ShowExtraFieldforChineasesupport.ToUpper() == "Y" | ShowExtraFieldforChineasesupport.ToUpper() == "YES")
                    {
                        strSQL += ", @Denominationcurrency ";
                        strSQL += ",@Assetname ";
                        strSQL += ", @NewlyCreated ";
                    }
                    // The same FX and empty test as the column list, with the two IsNullOrEmpty
                    // checks in swapped order. Because && short-circuits, the result is unchanged.
                    if (IUdt_AssetDef.TypeMarket != "FX" && IUdt_AssetDef.TypeAsset != "FX" && !string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket) && !string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset) && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y"))
                    {
                        strSQL += ", @ISINCode";
                        strSQL += ", @Asset_Group ";
                        strSQL += ", @AssetExemption ";
                    }
                    //EQC
                    strSQL += ", @BloombergCode ";
                    // Weekday placeholders must follow the Monday to Thursday order used for the
                    // columns.
                    if (FH_Mon)
                    {
                        strSQL += ", @FHMon ";
                    }
                    if (FH_Tue)
                    {
                        strSQL += ", @FHTue ";
                    }
                    if (FH_Wed)
                    {
                        strSQL += ", @FHWed ";
                    }
                    if (FH_Thr)
                    {
                        strSQL += ", @FHThr ";
                    }
                    // Closes VALUES. Execution is shared with the update path below.
                    strSQL += ")";
                }
                else
                {
                    // As on insert, a transaction is opened only for an accessor created here. A
                    // caller-supplied objAcc is used as it is.
                    if (objAcc == null)
                    {
                        objAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        objAcc.BeginTransaction(OnErrorAction.RollBack);
                    }


                    strSQL = "";
                    // The update edits the existing AssetDef row in place. Code and ID are matched
                    // in WHERE and are not changed.
                    strSQL = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WRLC() + "" + "\r";
                    // The SET list keeps no positional pairing with the parameters, because every
                    // column is tied to its own named placeholder.
                    strSQL += " SET LongName=@LongName";
                    strSQL += ", QuotedAgainst= @QuotedAgainst";
                    strSQL += ", QuotationOrder= @QuotationOrder";
                    strSQL += ", DecimalAmount= @DecimalAmount";
                    strSQL += ", DecimalRate= @DecimalRate";
                    strSQL += ", YearBasisShortTerm= @YearBasisShortTerm";
                    strSQL += ", YearBasisLongTerm= @YearBasisLongTerm";
                    strSQL += ", GeoCity= @GeoCity";
                    strSQL += ", GeoCountry= @GeoCountry";
                    strSQL += ", GeoRegion= @GeoRegion";
                    strSQL += ", FixedHolidayFriday= @FixedHolidayFriday";
                    strSQL += ", FixedHolidaySaturday= @FixedHolidaySaturday";
                    strSQL += ", FixedHolidaySunday= @FixedHolidaySunday";
                    strSQL += ", SettlementCutoff= @SettlementCutoff";
                    strSQL += ", SettlementMode= @SettlementMode";
                    strSQL += ", SettlementRealTime= @SettlementRealTime";
                    strSQL += ", Misc1= @Misc1";
                    strSQL += ", Misc2= @Misc2";
                    strSQL += ", Misc3= @Misc3";
                    strSQL += ", Remark= @Remark";
                    strSQL += ", DisplayPriority= @DisplayPriority ";
                    strSQL += ", DisplayColor= @DisplayColor ";
                    strSQL += ", AlternateIdentifierAlias= @AlternateIdentifierAlias ";
                    strSQL += ", AlternateIdentifierAmount= @AlternateIdentifierAmount ";
                    strSQL += ", AlternateIdentifierNumeric= @AlternateIdentifierNumeric ";
                    strSQL += ", TypeMarket= @TypeMarket ";
                    strSQL += ", TypeAsset= @TypeAsset ";
                    strSQL += ", CategoryRisk= @CategoryRisk ";
                    strSQL += ", CategoryGroup= @CategoryGroup ";
                    strSQL += ", RiskIRVol= @RiskIRVol ";
                    strSQL += ", RiskFXVol= @RiskFXVol ";
                    strSQL += ", ActivationFlag= @ActivationFlag ";
                    strSQL += ", LotSize= @LotSize ";
                    strSQL += ", Unit= @Unit ";
                    strSQL += ", QuoteType= @QuoteType                                     ";

                    // LongName and Remark are bound here without gFixSQLString, as in the insert
                    // branch.
                    oParam[0] = oConn.GetINParameter("@LongName", (IUdt_AssetDef.LongName == null) ? "" : IUdt_AssetDef.LongName, DbType.String);
                    oParam[1] = oConn.GetINParameter("@QuotedAgainst", (IUdt_AssetDef.QuotedAgainst == null) ? "" : IUdt_AssetDef.QuotedAgainst, DbType.String);
                    oParam[2] = oConn.GetINParameter("@QuotationOrder", (IUdt_AssetDef.QuotationOrder == null) ? "" : IUdt_AssetDef.QuotationOrder, DbType.String);
                    oParam[3] = oConn.GetINParameter("@DecimalAmount", IUdt_AssetDef.DecimalAmount.ToString(), DbType.String);
                    oParam[4] = oConn.GetINParameter("@DecimalRate", IUdt_AssetDef.DecimalRate.ToString(), DbType.String);
                    oParam[5] = oConn.GetINParameter("@YearBasisShortTerm", IUdt_AssetDef.YearBasisShortTerm.ToString(), DbType.String);
                    oParam[6] = oConn.GetINParameter("@YearBasisLongTerm", IUdt_AssetDef.YearBasisLongTerm.ToString(), DbType.String);
                    oParam[7] = oConn.GetINParameter("@GeoCity", (IUdt_AssetDef.GeoCity == null) ? "" : IUdt_AssetDef.GeoCity, DbType.String);
                    oParam[8] = oConn.GetINParameter("@GeoCountry", (IUdt_AssetDef.GeoCountry == null) ? "" : IUdt_AssetDef.GeoCountry, DbType.String);
                    oParam[9] = oConn.GetINParameter("@GeoRegion", (IUdt_AssetDef.GeoRegion == null) ? "" : IUdt_AssetDef.GeoRegion, DbType.String);
                    oParam[10] = oConn.GetINParameter("@FixedHolidayFriday", IUdt_AssetDef.FixedHolidayFriday.ToString(), DbType.String);
                    oParam[11] = oConn.GetINParameter("@FixedHolidaySaturday", IUdt_AssetDef.FixedHolidaySaturday.ToString(), DbType.String);
                    oParam[12] = oConn.GetINParameter("@FixedHolidaySunday", IUdt_AssetDef.FixedHolidaySunday.ToString(), DbType.String);
                    // SettlementCutoff and SettlementMode are bound as-is, without the
                    // empty-string substitution used for most string fields on this path.
                    oParam[13] = oConn.GetINParameter("@SettlementCutoff", IUdt_AssetDef.SettlementCutoff, DbType.String);
                    oParam[14] = oConn.GetINParameter("@SettlementMode", IUdt_AssetDef.SettlementMode, DbType.String);
                    oParam[15] = oConn.GetINParameter("@SettlementRealTime", IUdt_AssetDef.SettlementRealTime.ToString(), DbType.String);
                    oParam[16] = oConn.GetINParameter("@Misc1", (IUdt_AssetDef.Misc1 == null) ? "" : IUdt_AssetDef.Misc1, DbType.String);
                    oParam[17] = oConn.GetINParameter("@Misc2", (IUdt_AssetDef.Misc2 == null) ? "" : IUdt_AssetDef.Misc2, DbType.String);
                    oParam[18] = oConn.GetINParameter("@Misc3", (IUdt_AssetDef.Misc3 == null) ? "" : IUdt_AssetDef.Misc3, DbType.String);
                    oParam[19] = oConn.GetINParameter("@Remark", (IUdt_AssetDef.Remark == null) ? "" : IUdt_AssetDef.Remark, DbType.String);
                    oParam[20] = oConn.GetINParameter("@DisplayPriority", IUdt_AssetDef.DisplayPriority.ToString(), DbType.String);
                    oParam[21] = oConn.GetINParameter("@DisplayColor", IUdt_AssetDef.DisplayColor.ToString(), DbType.String);
                    oParam[22] = oConn.GetINParameter("@AlternateIdentifierAlias", (IUdt_AssetDef.AlternateIdentifierAlias == null) ? "" : IUdt_AssetDef.AlternateIdentifierAlias, DbType.String);
                    oParam[23] = oConn.GetINParameter("@AlternateIdentifierAmount", (IUdt_AssetDef.AlternateIdentifierAmount == null) ? "" : IUdt_AssetDef.AlternateIdentifierAmount, DbType.String);
                    oParam[24] = oConn.GetINParameter("@AlternateIdentifierNumeric", IUdt_AssetDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                    oParam[25] = oConn.GetINParameter("@TypeMarket", (IUdt_AssetDef.TypeMarket == null) ? "" : IUdt_AssetDef.TypeMarket, DbType.String);
                    oParam[26] = oConn.GetINParameter("@TypeAsset", (IUdt_AssetDef.TypeAsset == null) ? "" : IUdt_AssetDef.TypeAsset, DbType.String);
                    oParam[27] = oConn.GetINParameter("@CategoryRisk", (IUdt_AssetDef.CategoryRisk == null) ? "" : IUdt_AssetDef.CategoryRisk, DbType.String);
                    oParam[28] = oConn.GetINParameter("@CategoryGroup", (IUdt_AssetDef.CategoryGroup == null) ? "" : IUdt_AssetDef.CategoryGroup, DbType.String);
                    oParam[29] = oConn.GetINParameter("@RiskIRVol", IUdt_AssetDef.RiskIRVol.ToString(), DbType.String);
                    oParam[30] = oConn.GetINParameter("@RiskFXVol", IUdt_AssetDef.RiskFXVol.ToString(), DbType.String);
                    oParam[31] = oConn.GetINParameter("@ActivationFlag", IUdt_AssetDef.ActivationFlag.ToString(), DbType.String);
                    oParam[32] = oConn.GetINParameter("@LotSize", IUdt_AssetDef.LotSize.ToString(), DbType.String);
                    oParam[33] = oConn.GetINParameter("@Unit", IUdt_AssetDef.Unit.ToString(), DbType.String);
                    oParam[34] = oConn.GetINParameter("@QuoteType", (IUdt_AssetDef.QuoteType == null) ? "" : IUdt_AssetDef.QuoteType, DbType.String);
                    // Delisted is passed directly here, while the insert path passes
                    // Delisted.ToString().
                    oParam[35] = oConn.GetINParameter("@Delisted", IUdt_AssetDef.Delisted, DbType.String);
                    oParam[36] = oConn.GetINParameter("@Restricted", IUdt_AssetDef.Restricted.ToString(), DbType.String);
                    // These ToString() calls have no null check, so on update the caller must
                    // supply non-null values for Equity_Asset_Class, AlternateLongName,
                    // RateInterpolationBasis, Denominationcurrency and Assetname. A null throws,
                    // and the catch rolls back.
                    oParam[37] = oConn.GetINParameter("@Equity_Asset_Class", IUdt_AssetDef.Equity_Asset_Class.ToString(), DbType.String);
                    oParam[38] = oConn.GetINParameter("@Equity_Risk_Score", IUdt_AssetDef.Equity_Risk_Score.ToString(), DbType.String);
                    oParam[39] = oConn.GetINParameter("@AlternateLongName", IUdt_AssetDef.AlternateLongName.ToString(), DbType.String);
                    oParam[40] = oConn.GetINParameter("@RateInterpolationBasis", IUdt_AssetDef.RateInterpolationBasis.ToString(), DbType.String);
                    oParam[41] = oConn.GetINParameter("@NDF", (IUdt_AssetDef.NDF == null) ? "" : IUdt_AssetDef.NDF.ToString(), DbType.String);


                    oParam[42] = oConn.GetINParameter("@Denominationcurrency", IUdt_AssetDef.Denominationcurrency.ToString(), DbType.String);
                    oParam[43] = oConn.GetINParameter("@Assetname", IUdt_AssetDef.Assetname.ToString(), DbType.String);
                    oParam[44] = oConn.GetINParameter("@NewlyCreated", IUdt_AssetDef.NewlyCreated, DbType.String);

                    //EQC INTEGRATION
                    oParam[45] = oConn.GetINParameter("@ISINCode", (IUdt_AssetDef.ISINCode == null) ? "" : IUdt_AssetDef.ISINCode.ToString(), DbType.String);
                    oParam[46] = oConn.GetINParameter("@Asset_Group", (IUdt_AssetDef.Asset_Group == null) ? "" : IUdt_AssetDef.Asset_Group, DbType.String);

                    oParam[47] = oConn.GetINParameter("@AssetExemption", (IUdt_AssetDef.AssetExemption == null) ? "" : IUdt_AssetDef.AssetExemption, DbType.String);
                    oParam[48] = oConn.GetINParameter("@BloombergCode", IUdt_AssetDef.BloombergCode, DbType.String);
                    oParam[49] = oConn.GetINParameter("@FHMon", IUdt_AssetDef.FHMon.ToString(), DbType.String);
                    oParam[50] = oConn.GetINParameter("@FHTue", IUdt_AssetDef.FHTue.ToString(), DbType.String);
                    oParam[51] = oConn.GetINParameter("@FHWed", IUdt_AssetDef.FHWed.ToString(), DbType.String);
                    oParam[52] = oConn.GetINParameter("@FHThr", IUdt_AssetDef.FHThr.ToString(), DbType.String);

                    // ID and Code are converted to text and matched together in WHERE, so a row
                    // whose Code changed under the same ID is not updated.
                    oParam[53] = oConn.GetINParameter("@ID", (IUdt_AssetDef.ID.ToString()), DbType.String);
                    oParam[54] = oConn.GetINParameter("@Code", IUdt_AssetDef.Code.ToString(), DbType.String);


                    // From here the optional SET items follow the same flags and schema probes as
                    // on insert. Each adds a "column = @param" pair, so order does not matter for
                    // binding.
                    strSQL += ", Delisted=@Delisted";
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        strSQL += ", Restricted=@Restricted";
                    }

                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        strSQL += ", Equity_Asset_Class=@Equity_Asset_Class";
                    }

                    if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
                    {
                        strSQL += ", Equity_Risk_Score=@Equity_Risk_Score";
                    }

                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        strSQL += ", AlternateLongName= @AlternateLongName";
                    }
                    strSQL += ",RateInterpolationBasis = @RateInterpolationBasis ";
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        strSQL += ",AD_NDF_YN = @NDF";
                    }
                    if (ShowExtraFieldforChineasesupport.ToUpper() == "Y" | ShowExtraFieldforChineasesupport.ToUpper() == "YES")
                    {
                        strSQL += ",AlternateDenominationCurrency =@Denominationcurrency";
                        strSQL += ",AlternateAssetName =@Assetname";
                        strSQL += ",NEWLY_Listed_YN =@NewlyCreated";
                    }
                    // Unlike the insert branch, the types are trimmed and uppercased before the FX
                    // comparison, so "fx " also skips these columns here. The single & evaluates
                    // every test, and Strings.Trim and UCase turn null into an empty string rather
                    // than throwing.
                    if (Strings.UCase(Strings.Trim(IUdt_AssetDef.TypeMarket)) != "FX" & Strings.UCase(Strings.Trim(IUdt_AssetDef.TypeAsset)) != "FX" & !string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset) & !string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket) && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y"))
                    {
                        strSQL += ",ISIN_code = @ISINCode";
                        strSQL += ",Asset_Group = @Asset_Group";
                        strSQL += ",AssetExemption = @AssetExemption";
                    }

                    //EQC
                    strSQL += ",Bloomberg_Code = @BloombergCode";
                    if (FH_Mon)
                    {
                        strSQL += ",FixedHolidayMonday = @FHMon";
                    }
                    if (FH_Tue)
                    {
                        strSQL += ",FixedHolidayTuesday = @FHTue";
                    }
                    if (FH_Wed)
                    {
                        strSQL += ",FixedHolidayWednesday = @FHWed";
                    }
                    if (FH_Thr)
                    {
                        strSQL += ",FixedHolidayThursday = @FHThr";
                    }
                    // Rows are matched on both ID and Code from the incoming definition.
                    strSQL += " WHERE\r";
                    strSQL += " ID= @ID";
                    strSQL += " AND Code=@Code";
                }

                // A true result commits the AssetDef write and moves on to the collateral sync. A
                // false result falls through to the rollback below and returns false, with no
                // collateral changes.
                if (objAcc.ExecuteSQL(strSQL, oParam) == true)
                {
                    // The commit applies even when the caller passed objAcc in, so a caller-owned
                    // transaction is closed here. The collateral statements that follow are not
                    // part of it.
                    objAcc.CommitTransaction(OnErrorAction.RollBack, true);
                    // oConn is reassigned from the definition database to the collateral database.
                    // Every oConn call below targets the collateral database.
                    oConn = null;
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                    }
                    IDbDataParameter[] oParamupdate = new IDbDataParameter[8];
                    IDbDataParameter[] oParamSelect = new IDbDataParameter[1];
                    // Code is the only value needed to find an existing security master entry, via
                    // SCS_Code.
                    oParamSelect[0] = oConn.GetINParameter("@Code", IUdt_AssetDef.Code, DbType.String);
                    strSQL = "";
                    // Whether a row exists for SCS_Code decides between refreshing and creating
                    // the collateral security entry. The result cdt also chooses the lending-ratio
                    // path when no lending-ratio lookup is made.
                    strSQL = "SELECT * FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master " + DB_Com_Methods.WNLC() + " WHERE  SCS_Code = @Code ";
                    DataTable cdt = oConn.GetDataTable(strSQL.ToString(), oParamSelect);
                    // An existing entry gets its name, currency, identifiers and audit fields
                    // refreshed. Otherwise a new entry is created with fixed defaults.
                    if (cdt.Rows.Count > 0)
                    {
                        strSQL = "";
                        // Only descriptive and audit columns are overwritten. Classification
                        // columns such as Sec_Type and CM_CollateralType keep their stored values.
                        strSQL = "UPDATE " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master " + DB_Com_Methods.WRLC() + "" + "\r";
                        strSQL += " SET SecurityName=@LongName";
                        strSQL += ", CCY=@QuotedAgainst";
                        strSQL += ", ISIN=@ISINCode";
                        strSQL += ", BBTicker=@BloombergCode";
                        // Each refresh resets Old_New to 'O' and Verified_YN to 'Y', whatever they
                        // held before.
                        strSQL += ", Old_New='O' \r";
                        strSQL += ", Verified_YN='Y' \r";
                        // The timestamp is written as a quoted literal built from date and time,
                        // for example "...14:07:09.500", so it reflects Global_Server_Date.
                        strSQL += ", EditedAt='" + date + " " + time + "' \r";
                        strSQL += ", EditedBy=@userID";
                        strSQL += " WHERE\r";
                        strSQL += " SCS_Code=@Code";
                        // LongName, QuotedAgainst and BloombergCode go through ToString() with no
                        // null check, so they must be non-null when an entry already exists.
                        oParamupdate[0] = oConn.GetINParameter("@LongName", IUdt_AssetDef.LongName.ToString(), System.Data.DbType.String);
                        oParamupdate[1] = oConn.GetINParameter("@QuotedAgainst", IUdt_AssetDef.QuotedAgainst.ToString(), System.Data.DbType.String);
                        oParamupdate[2] = oConn.GetINParameter("@ISINCode", (IUdt_AssetDef.ISINCode == null) ? "" : IUdt_AssetDef.ISINCode.ToString(), System.Data.DbType.String);
                        oParamupdate[3] = oConn.GetINParameter("@BloombergCode", IUdt_AssetDef.BloombergCode.ToString(), System.Data.DbType.String);
                        oParamupdate[4] = oConn.GetINParameter("@userID", userID, System.Data.DbType.String);
                        oParamupdate[5] = oConn.GetINParameter("@ID", userID, System.Data.DbType.String);
                        oParamupdate[6] = oConn.GetINParameter("@Code", IUdt_AssetDef.Code, System.Data.DbType.String);

                        // The row count from this update is not checked, and the method goes on to
                        // the lending ratio step either way.
                        oConn.ExecuteSQL(strSQL, oParamupdate);
                    }
                    else
                    {
                        // This branch runs only when no Coll_Security_Master row had SCS_Code
                        // equal to this asset's Code.
                        IDbDataParameter[] oParamins = new IDbDataParameter[7];
                        Boolean isSetCMS = false;
                        if (oConn == null)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                        }
                        // As for AssetDef, SM_ID is left to the database when it is an identity
                        // column, and computed otherwise.
                        isSetCMS = oConn.IsIdentitySet("Coll_Security_Master", "SM_ID");
                        if (isSetCMS)
                        {
                            strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master  " + DB_Com_Methods.WRLC() + " (\r";
                            strSQL += "SCS_Code";

                        }
                        else
                        {
                            // With no identity, SM_ID leads the column list, matching the computed
                            // number placed first in VALUES.
                            strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master  " + DB_Com_Methods.WRLC() + " (\r";
                            strSQL += " SM_ID\r";
                            strSQL += ", SCS_Code\r";
                        }
                        strSQL += ", CCY\r";
                        strSQL += ", SecurityName\r";
                        strSQL += ", Sec_Type\r";
                        strSQL += ", CM_CollateralType\r";
                        strSQL += ", CM_CollateralID\r";
                        strSQL += ", Active_Sec\r";
                        strSQL += ", ISIN\r";
                        strSQL += ", BBTicker\r";
                        strSQL += ", Old_New\r";
                        strSQL += ", Verified_YN\r";
                        strSQL += ", CreatedAt\r";
                        strSQL += ", CreatedBy\r";
                        strSQL += ", Mid_Price1\r";
                        strSQL += ", Margin_YN\r";
                        strSQL += ")";



                        // The VALUES list must mirror the column list: Code, then CCY,
                        // SecurityName and the fixed classification columns.
                        if (isSetCMS)
                        {
                            strSQL += " VALUES (\r";
                            strSQL += "@Code\r";
                        }
                        else
                        {
                            // The next SM_ID is an integer written straight into the SQL text
                            // rather than bound as a parameter. The lookup runs on oConn, outside
                            // the committed AssetDef transaction.
                            int InsSMID = DB_Com_Methods.GetNextValue(oConn, "Coll_Security_Master", "SM_ID");
                            strSQL += " VALUES (\r";
                            strSQL += InsSMID + "\r";
                            strSQL += ",@Code";
                        }


                        // Positional pairing: CCY takes @QuotedAgainst and SecurityName takes
                        // @LongName, in the order of the column list.
                        strSQL += ",@QuotedAgainst";
                        strSQL += ",@LongName";
                        // New entries get fixed defaults: Sec_Type '01', CM_CollateralType 'STK',
                        // CM_CollateralID '1' and Active_Sec 'Y'.
                        strSQL += ", '01'\r";
                        strSQL += ", 'STK' \r";
                        strSQL += ", '1' \r";
                        strSQL += ", 'Y' \r";
                        strSQL += ", @ISINCode";
                        strSQL += ",@BloombergCode";
                        strSQL += ", 'O' \r";
                        strSQL += ", 'Y' \r";
                        // CreatedAt is a quoted literal from the caller's server date, in the same
                        // format used for EditedAt.
                        strSQL += ", '" + date + " " + time + "' \r";
                        strSQL += ",@userID";
                        // Mid_Price1 is seeded from the asset's RateCurrent, and Margin_YN starts
                        // at 'N'.
                        strSQL += ",@RateCurrent";
                        strSQL += ", 'N'\r";
                        strSQL += ")";

                        // gFixSQLString is applied to QuotedAgainst, ISINCode and BloombergCode
                        // before binding in this insert; LongName is bound unchanged, as on update.
                        oParamins[0] = oConn.GetINParameter("@Code", IUdt_AssetDef.Code.ToString(), DbType.String);
                        oParamins[1] = oConn.GetINParameter("@QuotedAgainst", Core_String.gFixSQLString(IUdt_AssetDef.QuotedAgainst), DbType.String);
                        oParamins[2] = oConn.GetINParameter("@LongName", (IUdt_AssetDef.LongName == null) ? "" : IUdt_AssetDef.LongName, DbType.String);
                        oParamins[3] = oConn.GetINParameter("@ISINCode", (IUdt_AssetDef.ISINCode == null) ? "" : Core_String.gFixSQLString(IUdt_AssetDef.ISINCode), DbType.String);
                        oParamins[4] = oConn.GetINParameter("@BloombergCode", Core_String.gFixSQLString(IUdt_AssetDef.BloombergCode), DbType.String);
                        oParamins[5] = oConn.GetINParameter("@userID", userID, DbType.String);
                        oParamins[6] = oConn.GetINParameter("@RateCurrent", IUdt_AssetDef.RateCurrent.ToString(), DbType.String);
                        oConn.ExecuteSQL(strSQL, oParamins);
                    }

                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                    }
                    // Both parameters serve the optional SELECT and the UPDATE below. The insert
                    // branch builds its own three-entry array instead.
                    IDbDataParameter[] oParamLendingRatio = new IDbDataParameter[2];
                    strSQL = "";
                    oParamLendingRatio[0] = oConn.GetINParameter("@userID", userID, DbType.String);
                    oParamLendingRatio[1] = oConn.GetINParameter("@Code", IUdt_AssetDef.Code.ToString(), DbType.String);

                    DataTable lrdt = null;
                    // The lookup runs only when the lending ratio flag is "Y" or "YES". Otherwise
                    // lrdt stays null and the next test falls back to cdt.
                    if (strLendingRatioYN_HLBS.ToString().ToUpper() == "Y" | strLendingRatioYN_HLBS.ToString().ToUpper() == "YES")
                    {
                        strSQL = "SELECT * FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Lending_Ratio_Master " + DB_Com_Methods.WNLC() + " WHERE  Code = @Code AND Customer_Level='DEFAULT' AND Security_Level ='SECURITY' ";
                        lrdt = oConn.GetDataTable(strSQL.ToString(), oParamLendingRatio);
                    }
                    // With the flag on, an existing DEFAULT/SECURITY row for this Code means
                    // update. With the flag off, the choice follows whether the security master
                    // row existed before this call. Example: flag "N" and a brand-new Code give an
                    // empty cdt, so a default lending ratio row is inserted.
                    if (lrdt != null ? lrdt.Rows.Count > 0 : cdt.Rows.Count > 0)
                    {
                        strSQL = "";
                        // Only the audit columns change. The WHERE clause matches on Code alone,
                        // so every Lending_Ratio_Master row with this Code is touched, not just
                        // the DEFAULT/SECURITY one.
                        strSQL = "UPDATE " + PELRORIO_DBN.Instance().CollateralDBName + "..Lending_Ratio_Master " + DB_Com_Methods.WRLC() + "" + "\r";
                        strSQL += " SET \r";
                        strSQL += " Update_at='" + date + " " + time + "' \r";
                        strSQL += ", Update_By=@userID";
                        strSQL += " WHERE\r";
                        strSQL += " Code=@Code";
                        oConn.ExecuteSQL(strSQL, oParamLendingRatio);
                    }
                    else
                    {
                        // Seeds one lending ratio row for the security, using fixed defaults and
                        // the asset's quote currency.
                        IDbDataParameter[] oParamLRins = new IDbDataParameter[3];
                        Boolean isSetLRM = false;
                        if (oConn == null)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                        }
                        // Identity handling follows the same pattern as AssetDef and
                        // Coll_Security_Master.
                        isSetLRM = oConn.IsIdentitySet("Lending_Ratio_Master", "LRM_Id");
                        if (isSetLRM)
                        {
                            strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Lending_Ratio_Master  " + DB_Com_Methods.WRLC() + " (\r";
                            strSQL += "Code";

                        }
                        else
                        {
                            // LRM_Id leads the list here, so the computed number must come first
                            // in VALUES.
                            strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Lending_Ratio_Master  " + DB_Com_Methods.WRLC() + " (\r";
                            strSQL += " LRM_Id\r";
                            strSQL += ", Code\r";
                        }
                        strSQL += ", Customer_Level\r";
                        strSQL += ", Security_Level\r";
                        strSQL += ", Cust_pool_ID\r";
                        strSQL += ", Customer_Pool_name\r";
                        strSQL += ", RMB_Backed_Loans\r";
                        strSQL += ", ActiveYN\r";
                        strSQL += ", Old_New\r";
                        strSQL += ", Currency\r";
                        strSQL += ", Verified_YN\r";
                        strSQL += ", Created_AT\r";
                        strSQL += ", Created_By\r";
                        strSQL += ", Initial\r";
                        strSQL += ", Maintenance\r";
                        strSQL += ", Closeout\r";
                        strSQL += ")";

                        // The VALUES list pairs by position with Code, Customer_Level,
                        // Security_Level and the rest of the column list.
                        if (isSetLRM)
                        {
                            strSQL += " VALUES (\r";
                            strSQL += "@Code\r";
                        }
                        else
                        {
                            // The computed key is concatenated into the SQL text, as for SM_ID.
                            int InsLRMID = DB_Com_Methods.GetNextValue(oConn, "Lending_Ratio_Master", "LRM_ID");
                            strSQL += " VALUES (\r";
                            strSQL += InsLRMID + "\r";
                            strSQL += ", @Code";
                        }
                        // The fixed defaults, in column order: Customer_Level 'DEFAULT',
                        // Security_Level 'SECURITY', Cust_pool_ID '0', Customer_Pool_name
                        // 'SYSTEM', RMB_Backed_Loans 'N', ActiveYN 'Y' and Old_New 'O'.
                        strSQL += ", 'DEFAULT'\r";
                        strSQL += ", 'SECURITY' \r";
                        strSQL += ", '0'\r";
                        strSQL += ", 'SYSTEM' \r";
                        strSQL += ", 'N'\r";
                        strSQL += ", 'Y' \r";
                        strSQL += ", 'O'\r";
                        // Currency is the asset's QuotedAgainst. Then come Verified_YN 'Y', the
                        // Created_AT literal and Created_By, the caller's userID.
                        strSQL += ", @QuotedAgainst";
                        strSQL += ", 'Y'\r";
                        strSQL += ", '" + date + " " + time + "' \r";
                        strSQL += ",@userID";
                        // Initial, Maintenance and Closeout each start at '100'.
                        strSQL += ", '100'\r";
                        strSQL += ", '100' \r";
                        strSQL += ", '100' \r";
                        strSQL += ")";

                        oParamLRins[0] = oConn.GetINParameter("@Code", IUdt_AssetDef.Code, DbType.String);
                        oParamLRins[1] = oConn.GetINParameter("@QuotedAgainst", Core_String.gFixSQLString(IUdt_AssetDef.QuotedAgainst), DbType.String);
                        oParamLRins[2] = oConn.GetINParameter("@userID", userID, DbType.String);

                        // The result is ignored, just as for the other collateral statements.
                        oConn.ExecuteSQL(strSQL, oParamLRins);
                    }

                    // true means the AssetDef write was committed. The outcome of the collateral
                    // statements is not reflected in this value.
                    return true;
                }

                // Reached only when ExecuteSQL returned false for the AssetDef statement, so
                // nothing has been committed and no collateral change was attempted.
                objAcc.RollBackTransaction(true);
                return false;
            }
            catch (Exception ex)
            {
                // Any exception, including one raised by the collateral statements after the
                // commit, lands here and is rethrown with a prefixed message and the original kept
                // as InnerException.
                objAcc.RollBackTransaction(true);
                objAcc = null;
                throw new Exception("Error occurred at DB_InsertUpdate_AssetDef :" + ex.Message, ex);
            }
            finally
            {
                // oConn is a class field, so clearing it affects any other member of this partial
                // class that reads it. Setting objAcc and strSQL to null only drops this method's
                // local references.
                objAcc = null;
                oConn = null;
                strSQL = null;
            }
        }
    }
}
