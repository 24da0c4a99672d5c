/*
 * Writes one asset definition to the AssetDef table of the definition database, either as a
 * parameterised INSERT or as an UPDATE that matches on ID and Code. One method builds the SQL text
 * piece by piece, binds each value as a string parameter, and then runs the statement on the class
 * field oConn. It opens an accessor and a transaction when oConn is null, then commits or rolls
 * back at the end. Optional columns join the statement only when a caller flag reads Y or YES, a
 * class field is set, or DB_IsColumnExists reports the column on AssetDef, so one build serves
 * AssetDef tables with different column sets. oConn is set to null on every exit, so each call
 * starts from a fresh accessor unless the caller assigns one first.
 */
using PelroRio.Services.MarketServices.DataContract;
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.MarketServices.DB
{
    internal partial class DB_AssetDef
    {
        #region  DB Methods - DB_InsertUpdateAssetDefDetails
        /// <summary>
        /// Takes the INSERT path only when I_InsertUpdateType is exactly "I". The comparison is
        /// case-sensitive, so "i", "U", an empty string and null all take the UPDATE path. Returns
        /// true after a commit and false after a rollback when ExecuteSQL reports failure. Any
        /// exception is rolled back and rethrown, wrapped with the method's name. The three flag
        /// strings are read through ToUpper, so each must be non-null.
        /// </summary>
        internal bool DB_InsertUpdateAssetDefDetails(string AssetDef_ShowAdditionalFieldsforSI, string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_Temp_EQC IUdt_AssetDef, string userID, IFINIQDBAccess objAcc = null)
        {
            // Statement text, assembled by concatenation across both branches and handed to
            // ExecuteSQL once, near the end.
            string sSQL = "";
            // Reset to "N" on every call, before any SQL is built. The conditions that add
            // ISIN_code, Asset_Group and AssetExemption for non-FX assets read this field, so the
            // value set here feeds into them.
            strFXBOS_ShowAdditional_Fields_For_EQ_AssetType = "N";
            // Sixty slots hold the largest parameter set either branch binds, indices 0 to 59. The
            // two branches fill the array in different orders; for example, @Code is slot 0 on
            // insert and slot 53 on update. The statement text refers to each value by its @ name.
            // Slots 54 to 57 are filled only when the SI flag reads Y or YES.
            IDbDataParameter[] sqlParameters = new IDbDataParameter[60];

            try
            {
                // Insert path. The column list and the VALUES list are built in two separate
                // passes. Each condition that adds a column must therefore be repeated, with the
                // same test and at the same position, when its @ parameter is added to VALUES.
                // Otherwise the two lists no longer have matching counts and positions.
                if (I_InsertUpdateType == "I")
                {
                    bool isIdentitySet = false;
                    // Opens the accessor and its transaction before the identity check, because
                    // IsIdentitySet and GetNextValue both run against oConn. If the caller has
                    // already set oConn, it is used as is, and this method still commits or rolls
                    // back on it.
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        oConn.BeginTransaction();
                    }

                    // Asks whether AssetDef.ID is an identity column. If it is, the database
                    // assigns ID and the statement leaves it out. If not, this method supplies the
                    // value itself.
                    isIdentitySet = oConn.IsIdentitySet("AssetDef", "ID");

                    if (isIdentitySet)

                    {
                        // The table is named in the T-SQL database..table form: the database name
                        // comes from PELRORIO_DBN and the schema is left to the default. The text
                        // returned by DB_Com_Methods.WRLC() sits between the table name and the
                        // opening parenthesis. The carriage returns are only whitespace inside the
                        // SQL.
                        sSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  " + DB_Com_Methods.WRLC() + " (\r";

                        sSQL += "Code";
                    }
                    else
                    {
                        // Without an identity column, ID leads the column list so that it lines up
                        // with @lngID at the head of VALUES.
                        sSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  " + DB_Com_Methods.WRLC() + " (\r";

                        sSQL += " ID\r";
                        sSQL += ", Code\r";
                    }
                    // The columns from LongName through QuoteType are always listed, in a fixed
                    // order. Their @ counterparts in VALUES must follow the same order.
                    sSQL += ", LongName\r";
                    sSQL += ", QuotedAgainst\r";
                    sSQL += ", QuotationOrder\r";
                    sSQL += ", DecimalAmount\r";
                    sSQL += ", DecimalRate\r";
                    sSQL += ", YearBasisShortTerm\r";
                    sSQL += ", YearBasisLongTerm\r";
                    sSQL += ", GeoCity\r";
                    sSQL += ", GeoCountry\r";
                    sSQL += ", GeoRegion\r";
                    sSQL += ", FixedHolidayFriday\r";
                    sSQL += ", FixedHolidaySaturday\r";
                    sSQL += ", FixedHolidaySunday\r";
                    sSQL += ", SettlementCutoff\r";
                    sSQL += ", SettlementMode\r";
                    sSQL += ", SettlementRealTime\r";
                    sSQL += ", Misc1\r";
                    sSQL += ", Misc2\r";
                    sSQL += ", Misc3\r";
                    sSQL += ", Remark\r";
                    sSQL += ", DisplayPriority\r";
                    sSQL += ", DisplayColor\r";
                    sSQL += ", AlternateIdentifierAlias\r";
                    sSQL += ", AlternateIdentifierAmount\r";
                    sSQL += ", AlternateIdentifierNumeric\r";
                    sSQL += ", TypeMarket\r";
                    sSQL += ", TypeAsset\r";
                    sSQL += ", CategoryRisk\r";
                    sSQL += ", CategoryGroup\r";
                    sSQL += ", RiskIRVol\r";
                    sSQL += ", RiskFXVol\r";
                    sSQL += ", ActivationFlag\r";
                    sSQL += ", LotSize\r";
                    sSQL += ", Unit\r";
                    sSQL += ", QuoteType\r";
                    // Each of these four columns is added only when DB_IsColumnExists finds it on
                    // AssetDef, so the same code runs against tables that lack them. The VALUES
                    // pass repeats each check, so both lookups must return the same answer within
                    // one call.
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        sSQL += ", Restricted\r";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        sSQL += ", Equity_Asset_Class\r";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
                    {
                        sSQL += ", Equity_Risk_Score\r";
                    }
                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        sSQL += ", AlternateLongName\r";
                    }
                    // RateInterpolationBasis is unconditional. It always follows whatever subset
                    // of Restricted through AlternateLongName was included.
                    sSQL += ", RateInterpolationBasis\r";
                    // AD_NDF_YN is included when strUseNDFField is "Y" or "YES" in any letter
                    // case, so "yes" and "Yes" qualify. "N", "" and " Y" with a leading space do
                    // not. The non-short-circuit | evaluates both comparisons.
                    if (strUseNDFField.ToString().ToUpper() == ("Y") | strUseNDFField.ToString().ToUpper() == ("YES"))
                    {
                        sSQL += ", AD_NDF_YN\r";
                    }
                    // These three columns are written when ShowExtraFieldforChineasesupport reads
                    // Y or YES. Their values come from the Denominationcurrency, Assetname and
                    // NewlyCreated members, so the column names and parameter names differ.
                    if (ShowExtraFieldforChineasesupport.ToUpper() == ("Y") | ShowExtraFieldforChineasesupport.ToUpper() == ("YES"))
                    {

                        sSQL += ", AlternateDenominationCurrency\r";
                        sSQL += ", AlternateAssetName\r";
                        sSQL += ", NEWLY_Listed_YN\r";
                    }
                    // Operator precedence: & binds tighter than |, and | binds tighter than &&.
                    // The test therefore reads as (TypeMarket and TypeAsset both non-empty and
                    // neither equal to "FX") && (the class field reads YES or Y). The comparison
                    // with "FX" is exact and case-sensitive.
                    if ((IUdt_AssetDef.TypeMarket != "FX") & (IUdt_AssetDef.TypeAsset != "FX") & (!string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset)) & (!string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket)) && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == ("YES")) | (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == ("Y")))
                    {
                        sSQL += ", ISIN_code \r";
                        sSQL += ",Asset_Group \r";
                        sSQL += ",AssetExemption \r";
                    }
                    // Under the SI flag, ISIN_code is always added. Each of the four columns that
                    // follow is added only if DB_IsColumnExists finds it on AssetDef.
                    if ((AssetDef_ShowAdditionalFieldsforSI.ToString().ToUpper() == ("YES")) | (AssetDef_ShowAdditionalFieldsforSI.ToString().ToUpper() == ("Y")))
                    {
                        sSQL += ", ISIN_code \r";
                        if (DB_IsColumnExists("Assetdef", "Sector"))
                        {
                            sSQL += ", Sector\r";
                        }
                        if (DB_IsColumnExists("Assetdef", "Listing_Status"))
                        {
                            sSQL += ", Listing_Status\r";
                        }
                        if (DB_IsColumnExists("Assetdef", "PlaceOfIncorporation"))
                        {
                            sSQL += ", PlaceOfIncorporation\r";
                        }
                        if (DB_IsColumnExists("Assetdef", "BNM_Purpose_Code"))
                        {
                            sSQL += ", BNM_Purpose_Code\r";
                        }
                    }
                    // Bloomberg_Code is always listed and is filled from the BloombergCode member.
                    sSQL += ", Bloomberg_Code\r";
                    // FH_Mon through FH_Thr are class fields that this method does not assign.
                    // Each one adds one weekday holiday column here, and the same field decides
                    // whether the matching @FH parameter is added to VALUES. Their values must not
                    // change between the two passes.
                    if (FH_Mon)
                    {
                        sSQL += ", FixedHolidayMonday\r";
                    }
                    if (FH_Tue)
                    {
                        sSQL += ", FixedHolidayTuesday\r";
                    }
                    if (FH_Wed)
                    {
                        sSQL += ", FixedHolidayWednesday\r";
                    }
                    if (FH_Thr)
                    {
                        sSQL += ", FixedHolidayThursday\r";
                    }
                    // GCC and BuddyCurrency close the column list, each behind its own
                    // column-existence check.
                    if (DB_IsColumnExists("Assetdef", "GCC"))
                    {
                        sSQL += ", GCC\r";
                    }
                    if (DB_IsColumnExists("Assetdef", "BuddyCurrency"))
                    {
                        sSQL += ", BuddyCurrency\r";
                    }
                    sSQL += ")";
                    // lID stays 0 on the identity path. In that case @lngID is still bound, but
                    // the statement text never names it.
                    int lID = 0;

                    // With an identity column, VALUES opens at @Code, matching a column list that
                    // opens at Code.
                    if (isIdentitySet)
                    {
                        sSQL += " VALUES (\r";
                        sSQL += "@Code";
                    }
                    else
                    {
                        // GetNextValue obtains the value for ID through oConn, so the lookup runs
                        // on the same connection and transaction as the insert that follows. The
                        // result is bound as text; for example, 1205 becomes "1205".
                        lID = DB_Com_Methods.GetNextValue(oConn, "AssetDef", "ID");
                        sSQL += " VALUES (\r";
                        sSQL += " @lngID";
                        sSQL += ", @Code";
                    }
                    // These fixed @ parameters mirror the fixed column list one for one. A column
                    // added to that list needs its parameter at the same position here.
                    sSQL += ",@LongName";
                    sSQL += ",@QuotedAgainst";
                    sSQL += ",@QuotationOrder";
                    sSQL += ",@DecimalAmount";
                    sSQL += ",@DecimalRate";
                    sSQL += ",@YearBasisShortTerm";
                    sSQL += ",@YearBasisLongTerm";
                    sSQL += ",@GeoCity";
                    sSQL += ",@GeoCountry";
                    sSQL += ",@GeoRegion";
                    sSQL += ",@FixedHolidayFriday";
                    sSQL += ",@FixedHolidaySaturday";
                    sSQL += ",@FixedHolidaySunday";
                    sSQL += ",@SettlementCutoff";
                    sSQL += ",@SettlementMode";
                    sSQL += ",@SettlementRealTime";
                    sSQL += ", @Misc1";
                    sSQL += ", @Misc2";
                    sSQL += ", @Misc3";
                    sSQL += ", @Remark";
                    sSQL += ", @DisplayPriority";
                    sSQL += ", @DisplayColor";
                    sSQL += ", @AlternateIdentifierAlias";
                    sSQL += ", @AlternateIdentifierAmount";
                    sSQL += ", @AlternateIdentifierNumeric";
                    sSQL += ", @TypeMarket";
                    sSQL += ", @TypeAsset";
                    sSQL += ", @CategoryRisk";
                    sSQL += ", @CategoryGroup";
                    sSQL += ", @RiskIRVol";
                    sSQL += ", @RiskFXVol";
                    sSQL += ", @ActivationFlag";
                    sSQL += ", @LotSize";
                    sSQL += ", @Unit";
                    sSQL += ", @QuoteType";

                    // GetINParameter is called on oConn, so an accessor must exist before any
                    // value is bound.
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        oConn.BeginTransaction();
                    }

                    // Each value is bound as DbType.String. Text members pass through with null
                    // replaced by "". Numeric and flag members are sent as their ToString() text;
                    // for example, a DecimalAmount of 4 is sent as "4".
                    sqlParameters[0] = oConn.GetINParameter("@Code", IUdt_AssetDef.Code, DbType.String);
                    // @lngID is bound in both identity cases. Only the non-identity statement
                    // refers to it.
                    sqlParameters[1] = oConn.GetINParameter("@lngID", lID.ToString(), DbType.String);
                    // LongName and Remark are bound unchanged, as on update.
                    sqlParameters[2] = oConn.GetINParameter("@LongName", IUdt_AssetDef.LongName == null ? "" : IUdt_AssetDef.LongName, DbType.String);
                    // The "== null ? """ pattern turns a missing member into an empty string, so
                    // the parameter carries "" rather than a null value.
                    sqlParameters[3] = oConn.GetINParameter("@QuotedAgainst", IUdt_AssetDef.QuotedAgainst == null ? "" : IUdt_AssetDef.QuotedAgainst, DbType.String);
                    sqlParameters[4] = oConn.GetINParameter("@QuotationOrder", IUdt_AssetDef.QuotationOrder == null ? "" : IUdt_AssetDef.QuotationOrder, DbType.String);
                    sqlParameters[5] = oConn.GetINParameter("@DecimalAmount", IUdt_AssetDef.DecimalAmount.ToString(), DbType.String);
                    sqlParameters[6] = oConn.GetINParameter("@DecimalRate", IUdt_AssetDef.DecimalRate.ToString(), DbType.String);
                    sqlParameters[7] = oConn.GetINParameter("@YearBasisShortTerm", IUdt_AssetDef.YearBasisShortTerm.ToString(), DbType.String);
                    sqlParameters[8] = oConn.GetINParameter("@YearBasisLongTerm", IUdt_AssetDef.YearBasisLongTerm.ToString(), DbType.String);
                    sqlParameters[9] = oConn.GetINParameter("@GeoCity", IUdt_AssetDef.GeoCity == null ? "" : IUdt_AssetDef.GeoCity, DbType.String);
                    sqlParameters[10] = oConn.GetINParameter("@GeoCountry", IUdt_AssetDef.GeoCountry == null ? "" : IUdt_AssetDef.GeoCountry, DbType.String);
                    sqlParameters[11] = oConn.GetINParameter("@GeoRegion", IUdt_AssetDef.GeoRegion == null ? "" : IUdt_AssetDef.GeoRegion, DbType.String);
                    sqlParameters[12] = oConn.GetINParameter("@FixedHolidayFriday", IUdt_AssetDef.FixedHolidayFriday.ToString(), DbType.String);
                    sqlParameters[13] = oConn.GetINParameter("@FixedHolidaySaturday", IUdt_AssetDef.FixedHolidaySaturday.ToString(), DbType.String);
                    sqlParameters[14] = oConn.GetINParameter("@FixedHolidaySunday", IUdt_AssetDef.FixedHolidaySunday.ToString(), DbType.String);
                    sqlParameters[15] = oConn.GetINParameter("@SettlementCutoff", IUdt_AssetDef.SettlementCutoff == null ? "" : IUdt_AssetDef.SettlementCutoff, DbType.String);
                    sqlParameters[16] = oConn.GetINParameter("@SettlementMode", IUdt_AssetDef.SettlementMode == null ? "" : IUdt_AssetDef.SettlementMode, DbType.String);
                    sqlParameters[17] = oConn.GetINParameter("@SettlementRealTime", IUdt_AssetDef.SettlementRealTime.ToString(), DbType.String);
                    sqlParameters[18] = oConn.GetINParameter("@Misc1", IUdt_AssetDef.Misc1 == null ? "" : IUdt_AssetDef.Misc1, DbType.String);
                    sqlParameters[19] = oConn.GetINParameter("@Misc2", IUdt_AssetDef.Misc2 == null ? "" : IUdt_AssetDef.Misc2, DbType.String);
                    sqlParameters[20] = oConn.GetINParameter("@Misc3", IUdt_AssetDef.Misc3 == null ? "" : IUdt_AssetDef.Misc3, DbType.String);
                    sqlParameters[21] = oConn.GetINParameter("@Remark", IUdt_AssetDef.Remark == null ? "" : IUdt_AssetDef.Remark, DbType.String);
                    sqlParameters[22] = oConn.GetINParameter("@DisplayPriority", IUdt_AssetDef.DisplayPriority.ToString(), DbType.String);
                    sqlParameters[23] = oConn.GetINParameter("@DisplayColor", IUdt_AssetDef.DisplayColor.ToString(), DbType.String);
                    sqlParameters[24] = oConn.GetINParameter("@AlternateIdentifierAlias", IUdt_AssetDef.AlternateIdentifierAlias == null ? "" : IUdt_AssetDef.AlternateIdentifierAlias, DbType.String);
                    sqlParameters[25] = oConn.GetINParameter("@AlternateIdentifierAmount", IUdt_AssetDef.AlternateIdentifierAmount == null ? "" : IUdt_AssetDef.AlternateIdentifierAmount, DbType.String);
                    sqlParameters[26] = oConn.GetINParameter("@AlternateIdentifierNumeric", IUdt_AssetDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                    sqlParameters[27] = oConn.GetINParameter("@TypeMarket", IUdt_AssetDef.TypeMarket == null ? "" : IUdt_AssetDef.TypeMarket, DbType.String);
                    sqlParameters[28] = oConn.GetINParameter("@TypeAsset", IUdt_AssetDef.TypeAsset == null ? "" : IUdt_AssetDef.TypeAsset, DbType.String);
                    sqlParameters[29] = oConn.GetINParameter("@CategoryRisk", IUdt_AssetDef.CategoryRisk == null ? "" : IUdt_AssetDef.CategoryRisk, DbType.String);
                    sqlParameters[30] = oConn.GetINParameter("@CategoryGroup", IUdt_AssetDef.CategoryGroup == null ? "" : IUdt_AssetDef.CategoryGroup, DbType.String);
                    sqlParameters[31] = oConn.GetINParameter("@RiskIRVol", IUdt_AssetDef.RiskIRVol.ToString(), DbType.String);
                    sqlParameters[32] = oConn.GetINParameter("@RiskFXVol", IUdt_AssetDef.RiskFXVol.ToString(), DbType.String);
                    sqlParameters[33] = oConn.GetINParameter("@ActivationFlag", IUdt_AssetDef.ActivationFlag.ToString(), DbType.String);
                    sqlParameters[34] = oConn.GetINParameter("@LotSize", IUdt_AssetDef.LotSize.ToString(), DbType.String);
                    sqlParameters[35] = oConn.GetINParameter("@Unit", IUdt_AssetDef.Unit.ToString(), DbType.String);
                    sqlParameters[36] = oConn.GetINParameter("@QuoteType", IUdt_AssetDef.QuoteType == null ? "" : IUdt_AssetDef.QuoteType, DbType.String);
                    // Restricted, Equity_Asset_Class, Equity_Risk_Score and AlternateLongName are
                    // bound unconditionally. The VALUES text names them only when
                    // DB_IsColumnExists finds their columns.
                    sqlParameters[37] = oConn.GetINParameter("@Restricted", IUdt_AssetDef.Restricted.ToString(), DbType.String);
                    sqlParameters[38] = oConn.GetINParameter("@Equity_Asset_Class", IUdt_AssetDef.Equity_Asset_Class == null ? "" : IUdt_AssetDef.Equity_Asset_Class, DbType.String);
                    sqlParameters[39] = oConn.GetINParameter("@Equity_Risk_Score", IUdt_AssetDef.Equity_Risk_Score.ToString(), DbType.String);
                    sqlParameters[40] = oConn.GetINParameter("@AlternateLongName", IUdt_AssetDef.AlternateLongName == null ? "" : IUdt_AssetDef.AlternateLongName, DbType.String);
                    sqlParameters[41] = oConn.GetINParameter("@RateInterpolationBasis", IUdt_AssetDef.RateInterpolationBasis == null ? "" : IUdt_AssetDef.RateInterpolationBasis, DbType.String);
                    // NDF and the three Chinese-support values are bound whatever their flags say.
                    // The flags decide only whether the statement text uses them.
                    sqlParameters[42] = oConn.GetINParameter("@NDF", IUdt_AssetDef.NDF == null ? "" : IUdt_AssetDef.NDF, DbType.String);
                    sqlParameters[43] = oConn.GetINParameter("@Denominationcurrency", IUdt_AssetDef.Denominationcurrency == null ? "" : IUdt_AssetDef.Denominationcurrency, DbType.String);
                    sqlParameters[44] = oConn.GetINParameter("@Assetname", IUdt_AssetDef.Assetname == null ? "" : IUdt_AssetDef.Assetname, DbType.String);
                    sqlParameters[45] = oConn.GetINParameter("@NewlyCreated", IUdt_AssetDef.NewlyCreated == null ? "" : IUdt_AssetDef.NewlyCreated, DbType.String);
                    sqlParameters[46] = oConn.GetINParameter("@BloombergCode", IUdt_AssetDef.BloombergCode == null ? "" : IUdt_AssetDef.BloombergCode, DbType.String);
                    // The equity group and the SI group share this single @ISINCode parameter, so
                    // both groups write the same ISINCode value.
                    sqlParameters[47] = oConn.GetINParameter("@ISINCode", IUdt_AssetDef.ISINCode == null ? "" : IUdt_AssetDef.ISINCode, DbType.String);
                    sqlParameters[48] = oConn.GetINParameter("@Asset_Group", IUdt_AssetDef.Asset_Group == null ? "" : IUdt_AssetDef.Asset_Group, DbType.String);
                    sqlParameters[49] = oConn.GetINParameter("@AssetExemption", IUdt_AssetDef.AssetExemption == null ? "" : IUdt_AssetDef.AssetExemption, DbType.String);
                    // All four FH values are always bound. FH_Mon through FH_Thr decide only
                    // whether the text refers to them.
                    sqlParameters[50] = oConn.GetINParameter("@FHMon", IUdt_AssetDef.FHMon.ToString(), DbType.String);
                    sqlParameters[51] = oConn.GetINParameter("@FHTue", IUdt_AssetDef.FHTue.ToString(), DbType.String);
                    sqlParameters[52] = oConn.GetINParameter("@FHWed", IUdt_AssetDef.FHWed.ToString(), DbType.String);
                    sqlParameters[53] = oConn.GetINParameter("@FHThr", IUdt_AssetDef.FHThr.ToString(), DbType.String);
                    // In the insert the purpose-code parameter is named @BNM_Purpose_Code, while
                    // the update path names it @BNMPurposeCode. Each name matches its own
                    // statement text, so a rename must change the binding and the text together.
                    if ((AssetDef_ShowAdditionalFieldsforSI.ToString().ToUpper() == ("YES")) | (AssetDef_ShowAdditionalFieldsforSI.ToString().ToUpper() == ("Y")))
                    {
                        sqlParameters[54] = oConn.GetINParameter("@Sector", IUdt_AssetDef.Sector.ToString(), DbType.String);
                        sqlParameters[55] = oConn.GetINParameter("@Listing_Status", IUdt_AssetDef.Listing_Status.ToString(), DbType.String);
                        sqlParameters[56] = oConn.GetINParameter("@PlaceOfIncorporation", IUdt_AssetDef.PlaceOfIncorporation.ToString(), DbType.String);
                        sqlParameters[57] = oConn.GetINParameter("@BNM_Purpose_Code", IUdt_AssetDef.BNMPurposeCode.ToString(), DbType.String);
                    }
                    // GCC and BuddyCurrency are always bound. The text refers to them only when
                    // their columns exist.
                    sqlParameters[58] = oConn.GetINParameter("@GCC", IUdt_AssetDef.GCC.ToString(), DbType.String);
                    sqlParameters[59] = oConn.GetINParameter("@BuddyCurrency", IUdt_AssetDef.BuddyCurrency.ToString(), DbType.String);

                    // Second pass. The VALUES tail repeats each column condition of the first pass
                    // in the same order: Restricted, Equity_Asset_Class, Equity_Risk_Score,
                    // AlternateLongName, RateInterpolationBasis, NDF, the three Chinese-support
                    // values, the equity group, the SI group, Bloomberg, the four weekdays, GCC
                    // and BuddyCurrency. For example, if AssetDef has Restricted and GCC but none
                    // of the other optional columns, each list gains exactly those two entries at
                    // matching positions.
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        sSQL += ",@Restricted ";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        sSQL += ", @Equity_Asset_Class ";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
                    {
                        sSQL += ",@Equity_Risk_Score ";
                    }
                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        sSQL += ", @AlternateLongName ";
                    }
                    sSQL += ", @RateInterpolationBasis ";
                    // Same test as in the column pass, so AD_NDF_YN and @NDF appear together or
                    // not at all.
                    if (strUseNDFField.ToString().ToUpper() == ("Y") | strUseNDFField.ToString().ToUpper() == ("YES"))
                    {
                        sSQL += ", @NDF";
                    }
                    // Order must match the column pass: AlternateDenominationCurrency,
                    // AlternateAssetName, then NEWLY_Listed_YN.
                    if (ShowExtraFieldforChineasesupport.ToUpper() == ("Y") | ShowExtraFieldforChineasesupport.ToUpper() == ("YES"))
                    {
                        sSQL += ", @Denominationcurrency";
                        sSQL += ",@Assetname";

                        sSQL += ", @NewlyCreated";
                    }

                    // Same condition as in the column pass, with the two IsNullOrEmpty terms
                    // swapped. Both are joined by &, so the result is unchanged and the three
                    // equity columns keep their partners.
                    if ((IUdt_AssetDef.TypeMarket != "FX") & (IUdt_AssetDef.TypeAsset != "FX") & (!string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket)) & (!string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset)) && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == ("YES")) | (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == ("Y")))
                    {
                        sSQL += ", @ISINCode";
                        sSQL += ", @Asset_Group ";
                        sSQL += ", @AssetExemption ";
                    }
                    // Mirrors the SI column group. @ISINCode comes first, then each of the four
                    // parameters under the same existence check used for its column.
                    if ((AssetDef_ShowAdditionalFieldsforSI.ToString().ToUpper() == ("YES")) | (AssetDef_ShowAdditionalFieldsforSI.ToString().ToUpper() == ("Y")))
                    {
                        sSQL += ", @ISINCode";
                        if (DB_IsColumnExists("Assetdef", "Sector"))
                        {
                            sSQL += ", @Sector";
                        }
                        if (DB_IsColumnExists("Assetdef", "Listing_Status"))
                        {
                            sSQL += ", @Listing_Status";
                        }
                        if (DB_IsColumnExists("Assetdef", "PlaceOfIncorporation"))
                        {
                            sSQL += ", @PlaceOfIncorporation";
                        }
                        if (DB_IsColumnExists("Assetdef", "BNM_Purpose_Code"))
                        {
                            sSQL += ", @BNM_Purpose_Code";
                        }
                    }
                    // @BloombergCode is always present, matching the unconditional Bloomberg_Code
                    // column.
                    sSQL += ", @BloombergCode ";
                    // Uses the same FH_ fields, in the same Monday-to-Thursday order, as the
                    // column pass.
                    if (FH_Mon)
                    {
                        sSQL += ", @FHMon ";
                    }
                    if (FH_Tue)
                    {
                        sSQL += ", @FHTue ";
                    }
                    if (FH_Wed)
                    {
                        sSQL += ", @FHWed ";
                    }
                    if (FH_Thr)
                    {
                        sSQL += ", @FHThr";
                    }
                    // GCC and BuddyCurrency end the VALUES list, as they end the column list.
                    if (DB_IsColumnExists("Assetdef", "GCC"))
                    {
                        sSQL += ", @GCC\r";
                    }
                    if (DB_IsColumnExists("Assetdef", "BuddyCurrency"))
                    {
                        sSQL += ", @BuddyCurrency\r";
                    }

                    // Closes VALUES, which completes the INSERT text.
                    sSQL += ")";
                }
                else
                {
                    // Update path. Each SET pair names its own column, so there is no positional
                    // list to keep aligned. The row is matched on both ID and Code, and this
                    // statement changes neither of them.
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        oConn.BeginTransaction();
                    }
                    sSQL = "";
                    // Uses the same database..AssetDef naming and WRLC() text as the insert. The
                    // first assignment carries the SET keyword, so every later piece starts with a
                    // comma.
                    sSQL = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WRLC() + "\r";
                    sSQL += " SET LongName=@LongName";
                    sSQL += ", QuotedAgainst= @QuotedAgainst";
                    sSQL += ", QuotationOrder= @QuotationOrder";
                    sSQL += ", DecimalAmount= @DecimalAmount";
                    sSQL += ", DecimalRate= @DecimalRate";
                    sSQL += ", YearBasisShortTerm= @YearBasisShortTerm";
                    sSQL += ", YearBasisLongTerm= @YearBasisLongTerm";
                    sSQL += ", GeoCity= @GeoCity";
                    sSQL += ", GeoCountry= @GeoCountry";
                    sSQL += ", GeoRegion= @GeoRegion";
                    sSQL += ", FixedHolidayFriday= @FixedHolidayFriday";
                    sSQL += ", FixedHolidaySaturday= @FixedHolidaySaturday";
                    sSQL += ", FixedHolidaySunday= @FixedHolidaySunday";
                    sSQL += ", SettlementCutoff= @SettlementCutoff";
                    sSQL += ", SettlementMode= @SettlementMode";
                    sSQL += ", SettlementRealTime= @SettlementRealTime";
                    sSQL += ", Misc1= @Misc1";
                    sSQL += ", Misc2= @Misc2";
                    sSQL += ", Misc3= @Misc3";
                    sSQL += ", Remark= @Remark";

                    // The fixed assignments continue through QuoteType, matching the fixed columns
                    // of the insert.
                    sSQL += ", DisplayPriority= @DisplayPriority";
                    sSQL += ", DisplayColor= @DisplayColor";
                    sSQL += ", AlternateIdentifierAlias= @AlternateIdentifierAlias";
                    sSQL += ", AlternateIdentifierAmount= @AlternateIdentifierAmount";
                    sSQL += ", AlternateIdentifierNumeric= @AlternateIdentifierNumeric";
                    sSQL += ", TypeMarket= @TypeMarket";
                    sSQL += ", TypeAsset= @TypeAsset";
                    sSQL += ", CategoryRisk= @CategoryRisk";
                    sSQL += ", CategoryGroup= @CategoryGroup ";
                    sSQL += ", RiskIRVol= @RiskIRVol";
                    sSQL += ", RiskFXVol= @RiskFXVol";
                    sSQL += ", ActivationFlag= @ActivationFlag";
                    sSQL += ", LotSize= @LotSize";
                    sSQL += ", Unit= @Unit";
                    sSQL += ", QuoteType= @QuoteType";

                    // An accessor is needed here for the GetINParameter calls that follow.
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        oConn.BeginTransaction();
                    }

                    // The update binds in its own order, starting with LongName. Slots 52 and 53
                    // hold the WHERE keys.
                    sqlParameters[0] = oConn.GetINParameter("@LongName", IUdt_AssetDef.LongName == null ? "" : IUdt_AssetDef.LongName, DbType.String);
                    sqlParameters[1] = oConn.GetINParameter("@QuotedAgainst", IUdt_AssetDef.QuotedAgainst == null ? "" : IUdt_AssetDef.QuotedAgainst, DbType.String);
                    sqlParameters[2] = oConn.GetINParameter("@QuotationOrder", IUdt_AssetDef.QuotationOrder == null ? "" : IUdt_AssetDef.QuotationOrder, DbType.String);
                    sqlParameters[3] = oConn.GetINParameter("@DecimalAmount", IUdt_AssetDef.DecimalAmount.ToString(), DbType.String);
                    sqlParameters[4] = oConn.GetINParameter("@DecimalRate", IUdt_AssetDef.DecimalRate.ToString(), DbType.String);
                    sqlParameters[5] = oConn.GetINParameter("@YearBasisShortTerm", IUdt_AssetDef.YearBasisShortTerm.ToString(), DbType.String);
                    sqlParameters[6] = oConn.GetINParameter("@YearBasisLongTerm", IUdt_AssetDef.YearBasisLongTerm.ToString(), DbType.String);
                    sqlParameters[7] = oConn.GetINParameter("@GeoCity", IUdt_AssetDef.GeoCity == null ? "" : IUdt_AssetDef.GeoCity, DbType.String);
                    sqlParameters[8] = oConn.GetINParameter("@GeoCountry", IUdt_AssetDef.GeoCountry == null ? "" : IUdt_AssetDef.GeoCountry, DbType.String);
                    sqlParameters[9] = oConn.GetINParameter("@GeoRegion", IUdt_AssetDef.GeoRegion == null ? "" : IUdt_AssetDef.GeoRegion, DbType.String);
                    sqlParameters[10] = oConn.GetINParameter("@FixedHolidayFriday", IUdt_AssetDef.FixedHolidayFriday.ToString(), DbType.String);
                    sqlParameters[11] = oConn.GetINParameter("@FixedHolidaySaturday", IUdt_AssetDef.FixedHolidaySaturday.ToString(), DbType.String);
                    sqlParameters[12] = oConn.GetINParameter("@FixedHolidaySunday", IUdt_AssetDef.FixedHolidaySunday.ToString(), DbType.String);
                    sqlParameters[13] = oConn.GetINParameter("@SettlementCutoff", IUdt_AssetDef.SettlementCutoff == null ? "" : IUdt_AssetDef.SettlementCutoff, DbType.String);
                    sqlParameters[14] = oConn.GetINParameter("@SettlementMode", IUdt_AssetDef.SettlementMode == null ? "" : IUdt_AssetDef.SettlementMode, DbType.String);
                    sqlParameters[15] = oConn.GetINParameter("@SettlementRealTime", IUdt_AssetDef.SettlementRealTime.ToString(), DbType.String);
                    sqlParameters[16] = oConn.GetINParameter("@Misc1", IUdt_AssetDef.Misc1 == null ? "" : IUdt_AssetDef.Misc1, DbType.String);
                    sqlParameters[17] = oConn.GetINParameter("@Misc2", IUdt_AssetDef.Misc2 == null ? "" : IUdt_AssetDef.Misc2, DbType.String);
                    sqlParameters[18] = oConn.GetINParameter("@Misc3", IUdt_AssetDef.Misc3 == null ? "" : IUdt_AssetDef.Misc3, DbType.String);
                    sqlParameters[19] = oConn.GetINParameter("@Remark", IUdt_AssetDef.Remark == null ? "" : IUdt_AssetDef.Remark, DbType.String);
                    sqlParameters[20] = oConn.GetINParameter("@DisplayPriority", IUdt_AssetDef.DisplayPriority.ToString(), DbType.String);
                    sqlParameters[21] = oConn.GetINParameter("@DisplayColor", IUdt_AssetDef.DisplayColor.ToString(), DbType.String);
                    sqlParameters[22] = oConn.GetINParameter("@AlternateIdentifierAlias", IUdt_AssetDef.AlternateIdentifierAlias == null ? "" : IUdt_AssetDef.AlternateIdentifierAlias, DbType.String);
                    sqlParameters[23] = oConn.GetINParameter("@AlternateIdentifierAmount", IUdt_AssetDef.AlternateIdentifierAmount == null ? "" : IUdt_AssetDef.AlternateIdentifierAmount, DbType.String);
                    sqlParameters[24] = oConn.GetINParameter("@AlternateIdentifierNumeric", IUdt_AssetDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                    sqlParameters[25] = oConn.GetINParameter("@TypeMarket", IUdt_AssetDef.TypeMarket == null ? "" : IUdt_AssetDef.TypeMarket, DbType.String);
                    sqlParameters[26] = oConn.GetINParameter("@TypeAsset", IUdt_AssetDef.TypeAsset == null ? "" : IUdt_AssetDef.TypeAsset, DbType.String);
                    sqlParameters[27] = oConn.GetINParameter("@CategoryRisk", IUdt_AssetDef.CategoryRisk == null ? "" : IUdt_AssetDef.CategoryRisk, DbType.String);
                    sqlParameters[28] = oConn.GetINParameter("@CategoryGroup", IUdt_AssetDef.CategoryGroup == null ? "" : IUdt_AssetDef.CategoryGroup, DbType.String);
                    sqlParameters[29] = oConn.GetINParameter("@RiskIRVol", IUdt_AssetDef.RiskIRVol.ToString(), DbType.String);
                    sqlParameters[30] = oConn.GetINParameter("@RiskFXVol", IUdt_AssetDef.RiskFXVol.ToString(), DbType.String);
                    sqlParameters[31] = oConn.GetINParameter("@ActivationFlag", IUdt_AssetDef.ActivationFlag.ToString(), DbType.String);
                    sqlParameters[32] = oConn.GetINParameter("@LotSize", IUdt_AssetDef.LotSize.ToString(), DbType.String);
                    sqlParameters[33] = oConn.GetINParameter("@Unit", IUdt_AssetDef.Unit.ToString(), DbType.String);
                    sqlParameters[34] = oConn.GetINParameter("@QuoteType", IUdt_AssetDef.QuoteType == null ? "" : IUdt_AssetDef.QuoteType, DbType.String);
                    // As on insert, these values are bound whether or not their columns exist.
                    // Only the SET text is conditional.
                    sqlParameters[35] = oConn.GetINParameter("@Restricted", IUdt_AssetDef.Restricted.ToString(), DbType.String);
                    sqlParameters[36] = oConn.GetINParameter("@Equity_Asset_Class", IUdt_AssetDef.Equity_Asset_Class == null ? "" : IUdt_AssetDef.Equity_Asset_Class.ToString(), DbType.String);
                    sqlParameters[37] = oConn.GetINParameter("@Equity_Risk_Score", IUdt_AssetDef.Equity_Risk_Score.ToString(), DbType.String);
                    sqlParameters[38] = oConn.GetINParameter("@AlternateLongName", IUdt_AssetDef.AlternateLongName == null ? "" : IUdt_AssetDef.AlternateLongName.ToString(), DbType.String);
                    sqlParameters[39] = oConn.GetINParameter("@RateInterpolationBasis", IUdt_AssetDef.RateInterpolationBasis == null ? "" : IUdt_AssetDef.RateInterpolationBasis.ToString(), DbType.String);
                    sqlParameters[40] = oConn.GetINParameter("@NDF", IUdt_AssetDef.NDF == null ? "" : IUdt_AssetDef.NDF.ToString(), DbType.String);
                    sqlParameters[41] = oConn.GetINParameter("@Denominationcurrency", IUdt_AssetDef.Denominationcurrency == null ? "" : IUdt_AssetDef.Denominationcurrency.ToString(), DbType.String);
                    sqlParameters[42] = oConn.GetINParameter("@Assetname", IUdt_AssetDef.Assetname == null ? "" : IUdt_AssetDef.Assetname.ToString(), DbType.String);
                    // NewlyCreated and AssetExemption are passed without ToString(). The
                    // neighbouring members call ToString() after the null check.
                    sqlParameters[43] = oConn.GetINParameter("@NewlyCreated", IUdt_AssetDef.NewlyCreated == null ? "" : IUdt_AssetDef.NewlyCreated, DbType.String);
                    sqlParameters[44] = oConn.GetINParameter("@ISINCode", IUdt_AssetDef.ISINCode == null ? "" : IUdt_AssetDef.ISINCode.ToString(), DbType.String);
                    sqlParameters[45] = oConn.GetINParameter("@Asset_Group", IUdt_AssetDef.Asset_Group == null ? "" : IUdt_AssetDef.Asset_Group.ToString(), DbType.String);
                    sqlParameters[46] = oConn.GetINParameter("@AssetExemption", IUdt_AssetDef.AssetExemption == null ? "" : IUdt_AssetDef.AssetExemption, DbType.String);
                    sqlParameters[47] = oConn.GetINParameter("@BloombergCode", IUdt_AssetDef.BloombergCode == null ? "" : IUdt_AssetDef.BloombergCode, DbType.String);
                    sqlParameters[48] = oConn.GetINParameter("@FHMon", IUdt_AssetDef.FHMon.ToString(), DbType.String);
                    sqlParameters[49] = oConn.GetINParameter("@FHTue", IUdt_AssetDef.FHTue.ToString(), DbType.String);
                    sqlParameters[50] = oConn.GetINParameter("@FHWed", IUdt_AssetDef.FHWed.ToString(), DbType.String);
                    sqlParameters[51] = oConn.GetINParameter("@FHThr", IUdt_AssetDef.FHThr.ToString(), DbType.String);

                    // @ID and @Code are the WHERE keys. ID is sent as text, so an ID of 1205
                    // becomes "1205". A null Code becomes "", which matches only a row whose Code
                    // is an empty string.
                    sqlParameters[52] = oConn.GetINParameter("@ID", IUdt_AssetDef.ID.ToString(), DbType.String);
                    sqlParameters[53] = oConn.GetINParameter("@Code", IUdt_AssetDef.Code == null ? "" : IUdt_AssetDef.Code.ToString(), DbType.String);

                    // Here the parameter is named @BNMPurposeCode, matching the BNM_Purpose_Code
                    // assignment below.
                    if ((AssetDef_ShowAdditionalFieldsforSI.ToString().ToUpper() == ("YES")) | (AssetDef_ShowAdditionalFieldsforSI.ToString().ToUpper() == ("Y")))
                    {
                        sqlParameters[54] = oConn.GetINParameter("@Sector", IUdt_AssetDef.Sector.ToString(), DbType.String);
                        sqlParameters[55] = oConn.GetINParameter("@Listing_Status", IUdt_AssetDef.Listing_Status.ToString(), DbType.String);
                        sqlParameters[56] = oConn.GetINParameter("@PlaceOfIncorporation", IUdt_AssetDef.PlaceOfIncorporation.ToString(), DbType.String);
                        sqlParameters[57] = oConn.GetINParameter("@BNMPurposeCode", IUdt_AssetDef.BNMPurposeCode.ToString(), DbType.String);
                    }
                    sqlParameters[58] = oConn.GetINParameter("@GCC", IUdt_AssetDef.GCC.ToString(), DbType.String);
                    sqlParameters[59] = oConn.GetINParameter("@BuddyCurrency", IUdt_AssetDef.BuddyCurrency.ToString(), DbType.String);

                    // The SET clauses are added after binding. Each test only has to agree between
                    // adding a pair and having its parameter bound, and every optional parameter
                    // except the SI four is bound unconditionally above.
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        sSQL += ", Restricted=@Restricted";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        sSQL += ", Equity_Asset_Class=@Equity_Asset_Class";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
                    {
                        sSQL += ", Equity_Risk_Score=@Equity_Risk_Score";
                    }
                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        sSQL += ", AlternateLongName= @AlternateLongName";
                    }
                    // RateInterpolationBasis is always assigned, as on insert.
                    sSQL += ",RateInterpolationBasis = @RateInterpolationBasis ";
                    // AD_NDF_YN is set only when strUseNDFField reads Y or YES in any case, the
                    // same rule as on insert.
                    if (strUseNDFField.ToString().ToUpper() == ("Y") | strUseNDFField.ToString().ToUpper() == ("YES"))
                    {
                        sSQL += ",AD_NDF_YN = @NDF";
                    }

                    // The Chinese-support columns receive the Denominationcurrency, Assetname and
                    // NewlyCreated values under the same flag test as on insert.
                    if (ShowExtraFieldforChineasesupport.ToUpper() == ("Y") | ShowExtraFieldforChineasesupport.ToUpper() == ("YES"))
                    {
                        sSQL += ",AlternateDenominationCurrency =@Denominationcurrency";
                        sSQL += ",AlternateAssetName =@Assetname";
                        sSQL += ",NEWLY_Listed_YN =@NewlyCreated";
                    }

                    // This test uses Strings.Trim and Strings.UCase from Microsoft.VisualBasic, so
                    // surrounding spaces and letter case are ignored and " fx " counts as FX. By
                    // precedence it groups as (first inequality | (second inequality & both
                    // IsNullOrEmpty terms)) && (the class field reads YES or Y).
                    if ((Strings.UCase(Strings.Trim(IUdt_AssetDef.TypeMarket)) != "FX") | (Strings.UCase(Strings.Trim(IUdt_AssetDef.TypeAsset)) != "FX") & (string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset)) & (string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket)) && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == ("YES")) | (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == ("Y")))
                    {
                        sSQL += ",ISIN_code = @ISINCode";
                        sSQL += ",Asset_Group = @Asset_Group";
                        sSQL += ",AssetExemption = @AssetExemption";
                    }
                    // Under the SI flag, ISIN_code is always set, and Sector, Listing_Status,
                    // PlaceOfIncorporation and BNM_Purpose_Code are each set only if present on
                    // AssetDef.
                    if ((AssetDef_ShowAdditionalFieldsforSI.ToString().ToUpper() == ("YES")) | (AssetDef_ShowAdditionalFieldsforSI.ToString().ToUpper() == ("Y")))
                    {
                        sSQL += ",ISIN_code = @ISINCode";
                        if (DB_IsColumnExists("Assetdef", "Sector"))
                        {
                            sSQL += ",Sector = @Sector";
                        }
                        if (DB_IsColumnExists("Assetdef", "Listing_Status"))
                        {
                            sSQL += ",Listing_Status = @Listing_Status";
                        }
                        if (DB_IsColumnExists("Assetdef", "PlaceOfIncorporation"))
                        {
                            sSQL += ", PlaceOfIncorporation = @PlaceOfIncorporation";
                        }
                        if (DB_IsColumnExists("Assetdef", "BNM_Purpose_Code"))
                        {
                            sSQL += ", BNM_Purpose_Code = @BNMPurposeCode";
                        }
                    }
                    // Bloomberg_Code is always overwritten, with "" when BloombergCode is null.
                    sSQL += ",Bloomberg_Code = @BloombergCode";
                    // The weekday holiday columns are updated only when the matching FH_ field is
                    // set. Otherwise those columns keep their stored values.
                    if (FH_Mon)
                    {
                        sSQL += ",FixedHolidayMonday = @FHMon";
                    }
                    if (FH_Tue)
                    {
                        sSQL += ",FixedHolidayTuesday = @FHTue";
                    }
                    if (FH_Wed)
                    {
                        sSQL += ",FixedHolidayWednesday = @FHWed";
                    }
                    if (FH_Thr)
                    {
                        sSQL += ",FixedHolidayThursday = @FHThr";
                    }
                    // GCC and BuddyCurrency are updated only when their columns exist.
                    if (DB_IsColumnExists("Assetdef", "GCC"))
                    {
                        sSQL += ", GCC=@GCC";
                    }
                    if (DB_IsColumnExists("Assetdef", "BuddyCurrency"))
                    {
                        sSQL += ", BuddyCurrency=@BuddyCurrency";
                    }
                    // The WHERE clause needs both keys. For example, ID "1205" with Code "ABC"
                    // updates only a row holding both values.
                    sSQL += " WHERE\r";
                    sSQL += " ID=@ID";
                    sSQL += " AND Code=@Code";

                }

                // Final guard before execution, using the same lazy open as the two branches, so a
                // statement is never run without an accessor and a transaction.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    oConn.BeginTransaction();
                }

                // ExecuteSQL receives the finished text and the full parameter array. Its boolean
                // result decides between commit and rollback.
                if (oConn.ExecuteSQL(sSQL, sqlParameters))
                {
                    // Commits on oConn whether this method opened the transaction or the caller
                    // had already set oConn.
                    oConn.CommitTransaction();

                    // Both modes return true after a successful commit, so the result does not
                    // tell the caller whether a row was inserted or updated.
                    if (I_InsertUpdateType == "I")
                    {
                        return true;
                    }
                    else
                    {
                        return true;
                    }

                }
                else
                {
                    // A false result from ExecuteSQL is undone and reported as false, without an
                    // exception.
                    oConn.RollBackTransaction();
                    return false;
                }

            }
            catch (Exception Ex)
            {
                // Rolls back, drops the accessor, then throws a new Exception. Its message
                // prefixes "Error occurred at DB_InsertUpdate_AssetDef :" to the original message,
                // and the original is kept as InnerException.
                oConn.RollBackTransaction();
                oConn = null;
                throw new Exception("Error occurred at DB_InsertUpdate_AssetDef :" + Ex.Message, Ex);
            }
            finally
            {
                // finally runs after every return or throw, so oConn is null whenever the method
                // exits and the next call opens its own accessor and transaction. Clearing sSQL
                // has no effect on the caller.
                oConn = null;
                sSQL = null;
            }
        }
        #endregion

    }
}
