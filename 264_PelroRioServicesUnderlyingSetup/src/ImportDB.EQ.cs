/*
 * Writes one equity asset definition row to the AssetDef table of the definition database, either
 * as an INSERT or as an UPDATE keyed on ID and Code, and then passes the same asset on to a stored
 * procedure in the common database. The SQL text is built piece by piece: a fixed core of columns,
 * plus optional columns switched on by caller flags, by class-level day flags and by checks on
 * whether each column exists. Values are always bound as named string parameters in a fixed
 * 67-slot array, whichever columns the text names. A successful write is committed before the
 * follow-up stored procedure runs, and the method returns that procedure's result.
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
         /// <summary>
         /// Inserts when I_InsertUpdateType is "I" and updates otherwise, using objDBAcc if the
         /// caller passes one or opening its own transaction on the definition database if not. The
         /// two string flags switch on the NDF column and the three alternate-name columns when
         /// they upper-case to "Y" or "YES". The maker-checker flag is compared as given, so only
         /// exactly "Y" or "YES" match. Returns false if the AssetDef statement fails, otherwise
         /// the result of USPAssetAdditionalDetails. Any exception is rolled back and rethrown
         /// wrapped.
         /// </summary>
         internal bool DB_InsertUpdateAssetDefDetails_EQC(string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef, string StrUseMakerCheckerInAssetDef, string userID, IFINIQDBAccess objDBAcc = null, int? EntityId = null)
        {
            // Grows through many concatenations; in the insert branch the column list and the
            // VALUES list are appended to this same string one after the other.
            string strSQL = "";
            // The additional-fields switch is set to "Y" on every call, so later tests of it
            // always pass and the Bloomberg, ISIN, Asset_Group and AssetExemption columns depend
            // only on the asset's market and asset types.
            strFXBOS_ShowAdditional_Fields_For_EQ_AssetType = "Y";
            // Both branches fill all 67 slots, indexes 0 to 66, whether or not the SQL text names
            // each placeholder. The slot a parameter uses differs between the two branches, so
            // only its name ties it to the SQL text.
            IDbDataParameter[] objparams = new IDbDataParameter[67];
            try
            {

                // Only an exact, case-sensitive "I" selects the insert path. Any other value,
                // including null or lower-case "i", falls through to the UPDATE branch.
                if (I_InsertUpdateType == "I")
                {
                    var blnIdentitySeed = false;
                    // With no accessor supplied, the method opens one on the definition database
                    // and begins a transaction that rolls back on error. A caller-supplied
                    // accessor is used as given, and no transaction is begun here.
                    if (objDBAcc == null)
                    {
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        objDBAcc.BeginTransaction(OnErrorAction.RollBack);
                    }
                    // Decides whether the ID column is written. If AssetDef.ID is an identity
                    // column, the database assigns it and ID is left out of both lists. Otherwise
                    // the next value is computed below and bound as @lngID.
                    blnIdentitySeed = objDBAcc.IsIdentitySet("AssetDef", "ID");
                    if (blnIdentitySeed)
                    {
                        // The database name comes from the PELRORIO_DBN singleton and is joined
                        // with ".." into a three-part table name. The WRLC() result is placed
                        // between the table name and the opening parenthesis of the column list.
                        strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  " + DB_Com_Methods.WRLC() + " (" + Constants.vbCr;
                        strSQL = strSQL + "Code";
                    }
                    else
                    {
                        strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  " + DB_Com_Methods.WRLC() + " (" + Constants.vbCr;
                        strSQL = strSQL + " ID" + Constants.vbCr;
                        strSQL = strSQL + ", Code" + Constants.vbCr;
                    }
                    // Every column appended from here to the closing parenthesis must have a
                    // matching placeholder, at the same position and under the same condition, in
                    // the VALUES list built below. Adding, removing or reordering a column on one
                    // side only makes the column and value counts or meanings disagree.
                    strSQL = strSQL + ", LongName" + Constants.vbCr;
                    strSQL = strSQL + ", QuotedAgainst" + Constants.vbCr;
                    strSQL = strSQL + ", QuotationOrder" + Constants.vbCr;
                    strSQL = strSQL + ", DecimalAmount" + Constants.vbCr;
                    strSQL = strSQL + ", DecimalRate" + Constants.vbCr;
                    strSQL = strSQL + ", YearBasisShortTerm" + Constants.vbCr;
                    strSQL = strSQL + ", YearBasisLongTerm" + Constants.vbCr;
                    strSQL = strSQL + ", GeoCity" + Constants.vbCr;
                    strSQL = strSQL + ", GeoCountry" + Constants.vbCr;
                    strSQL = strSQL + ", GeoRegion" + Constants.vbCr;
                    strSQL = strSQL + ", FixedHolidayFriday" + Constants.vbCr;
                    strSQL = strSQL + ", FixedHolidaySaturday" + Constants.vbCr;
                    strSQL = strSQL + ", FixedHolidaySunday" + Constants.vbCr;
                    strSQL = strSQL + ", SettlementCutoff" + Constants.vbCr;
                    strSQL = strSQL + ", SettlementMode" + Constants.vbCr;
                    strSQL = strSQL + ", SettlementRealTime" + Constants.vbCr;
                    strSQL = strSQL + ", Misc1" + Constants.vbCr;
                    strSQL = strSQL + ", Misc2" + Constants.vbCr;
                    strSQL = strSQL + ", Misc3" + Constants.vbCr;
                    strSQL = strSQL + ", Remark" + Constants.vbCr;
                    strSQL = strSQL + ", DisplayPriority" + Constants.vbCr;
                    strSQL = strSQL + ", DisplayColor" + Constants.vbCr;
                    strSQL = strSQL + ", AlternateIdentifierAlias" + Constants.vbCr;
                    strSQL = strSQL + ", AlternateIdentifierAmount" + Constants.vbCr;
                    strSQL = strSQL + ", AlternateIdentifierNumeric" + Constants.vbCr;
                    strSQL = strSQL + ", TypeMarket" + Constants.vbCr;
                    strSQL = strSQL + ", TypeAsset" + Constants.vbCr;
                    strSQL = strSQL + ", CategoryRisk" + Constants.vbCr;
                    strSQL = strSQL + ", CategoryGroup" + Constants.vbCr;
                    strSQL = strSQL + ", RiskIRVol" + Constants.vbCr;
                    strSQL = strSQL + ", RiskFXVol" + Constants.vbCr;
                    strSQL = strSQL + ", ActivationFlag" + Constants.vbCr;
                    strSQL = strSQL + ", LotSize" + Constants.vbCr;
                    strSQL = strSQL + ", Unit" + Constants.vbCr;
                    strSQL = strSQL + ", Divide_Factor" + Constants.vbCr;
                    // The creation audit columns are filled by getdate() on the database server
                    // and by the @userID parameter, not by fields of the asset object.
                    strSQL = strSQL + ", CreatedAt" + Constants.vbCr;
                    strSQL = strSQL + ", CreatedBy" + Constants.vbCr;
                    strSQL = strSQL + ", QuoteType" + Constants.vbCr;
                    strSQL = strSQL + ", Suspension_YN" + Constants.vbCr;
                    // Suspended_At and draft_Suspended_At take @Suspendedat and @MaturityDate in
                    // the VALUES list, so draft_Suspended_At stores the object's MaturityDate
                    // value.
                    strSQL = strSQL + ", Suspended_At" + Constants.vbCr;
                    strSQL = strSQL + ", draft_Suspended_At" + Constants.vbCr;
                    // These four columns are added only when DB_IsColumnExists reports them. The
                    // VALUES list repeats the same four checks, in the same order, so both lists
                    // stay aligned on a given schema.
                    if ((DB_IsColumnExists("Assetdef", "Restricted")))
                    {
                        strSQL = strSQL + ", Restricted" + Constants.vbCr;
                    }
                    if ((DB_IsColumnExists("Assetdef", "Equity_Asset_Class")))
                    {
                        strSQL = strSQL + ", Equity_Asset_Class" + Constants.vbCr;
                    }
                    if ((DB_IsColumnExists("Assetdef", "Underlying_Risk_Rating")))
                    {
                        strSQL = strSQL + ", Underlying_Risk_Rating" + Constants.vbCr;
                    }
                    if ((DB_IsColumnExists("Assetdef", "AlternateLongName")))
                    {
                        strSQL = strSQL + ", AlternateLongName" + Constants.vbCr;
                    }
                    strSQL = strSQL + ", RateInterpolationBasis" + Constants.vbCr;

                    // The flag is upper-cased before comparing, so "y", "Yes" and "YES" all add
                    // AD_NDF_YN. The non-short-circuit | evaluates both comparisons.
                    if ((strUseNDFField.ToString().ToUpper() == "Y") | (strUseNDFField.ToString().ToUpper() == "YES"))
                    {
                        strSQL = strSQL + ", AD_NDF_YN" + Constants.vbCr;
                    }

                    //ChineaseSupport
                    if (ShowExtraFieldforChineasesupport.ToUpper() == "Y" | ShowExtraFieldforChineasesupport.ToUpper() == "YES")
                    {
                        strSQL = strSQL + ", AlternateDenominationCurrency" + Constants.vbCr;
                        strSQL = strSQL + ", AlternateAssetName" + Constants.vbCr;
                        strSQL = strSQL + ", NEWLY_Listed_YN" + Constants.vbCr;
                    }
                    // Operator precedence makes this (not FX and not FX and both types non-empty)
                    // && (flag is YES or Y). Example: TypeMarket "EQ" and TypeAsset "STOCK" pass,
                    // and the flag was forced to "Y", so the four columns are added. TypeAsset
                    // "FX", or an empty TypeMarket, leaves them out. The single & evaluates every
                    // test, which is harmless on null because != and IsNullOrEmpty accept null.
                    if ((IUdt_AssetDef.TypeMarket != "FX" & IUdt_AssetDef.TypeAsset != "FX" & !string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset) & !string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket) && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES") | (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")))
                    {
                        strSQL = strSQL + ", Bloomberg_Code" + Constants.vbCr;

                        strSQL = strSQL + ", ISIN_code " + Constants.vbCr;
                        strSQL = strSQL + ",Asset_Group " + Constants.vbCr;
                        strSQL = strSQL + ",AssetExemption " + Constants.vbCr;
                    }
                    // FH_Mon to FH_Thr are members of the class, not of the asset object. They
                    // decide whether the weekday holiday columns are written, while the values
                    // themselves come from FHMon to FHThr on the asset.
                    if (FH_Mon)
                        strSQL = strSQL + ", FixedHolidayMonday" + Constants.vbCr;
                    if (FH_Tue)
                        strSQL = strSQL + ", FixedHolidayTuesday" + Constants.vbCr;
                    if (FH_Wed)
                        strSQL = strSQL + ", FixedHolidayWednesday" + Constants.vbCr;
                    if (FH_Thr)
                        strSQL = strSQL + ", FixedHolidayThursday" + Constants.vbCr;

                    // When maker-checker is on, four approval columns are added together. The
                    // VALUES list supplies literals and server time for them instead of fields
                    // from the asset.
                    if ((StrUseMakerCheckerInAssetDef == "Y" || StrUseMakerCheckerInAssetDef == "YES"))
                    {
                        strSQL = strSQL + ",IsVerify, Verified_By, Verified_At, IsPending " + Constants.vbCr;
                    }

                    // The doubled backslash is a C# escape, so SQL receives [Industry\Sector]. The
                    // square brackets are what let a column name containing a backslash be used.
                    strSQL = strSQL + ",[Industry\\Sector]" + Constants.vbCr;
                    strSQL = strSQL + ",Delisted" + Constants.vbCr;

                    // These six optional columns use the accessor's own ColumnExists check rather
                    // than DB_IsColumnExists. The VALUES list repeats the same checks in the same
                    // order.
                    if ((objDBAcc.ColumnExists("Assetdef", "PublishToSales") == true))
                    {
                        strSQL = strSQL + ", PublishToSales" + Constants.vbCr;
                    }

                    if ((objDBAcc.ColumnExists("Assetdef", "ExecutionVenue") == true))
                    {
                        strSQL = strSQL + ", ExecutionVenue" + Constants.vbCr;
                    }
                    if ((objDBAcc.ColumnExists("Assetdef", "LTV") == true))
                    {
                        strSQL = strSQL + ", LTV" + Constants.vbCr;
                    }
                    if ((objDBAcc.ColumnExists("Assetdef", "Restricted_Nations") == true))
                    {
                        strSQL = strSQL + ", Restricted_Nations" + Constants.vbCr;
                    }
                    if ((objDBAcc.ColumnExists("Assetdef", "ETF_English_Name") == true))
                    {
                        strSQL = strSQL + ", ETF_English_Name" + Constants.vbCr;
                    }
                    if ((objDBAcc.ColumnExists("Assetdef", "SecurityType") == true))
                    {
                        strSQL = strSQL + ", SecurityType" + Constants.vbCr;
                    }
                    // Closes the column list. The VALUES clause is appended directly to the same
                    // string.
                    strSQL = strSQL + ")";

                    // Stays 0 when the identity column is used. @lngID is still bound with "0"
                    // then, but the SQL text does not name it.
                    int maxid = 0;
                    if (blnIdentitySeed)
                    {
                        strSQL = strSQL + " VALUES (" + Constants.vbCr;
                        strSQL = strSQL + "@Code ";
                    }
                    else
                    {
                        // The next ID is read through the accessor, so it is computed inside the
                        // same transaction as the insert.
                        maxid = DB_Com_Methods.GetNextValue(objDBAcc, "AssetDef", "ID");
                        strSQL = strSQL + " VALUES (" + Constants.vbCr;
                        strSQL = strSQL + "@lngID ";
                        strSQL = strSQL + ", @Code";
                    }
                    strSQL = strSQL + ", @LongName";
                    strSQL = strSQL + ", @QuotedAgainst ";
                    strSQL = strSQL + ", @QuotationOrder";
                    strSQL = strSQL + ", @DecimalAmount ";
                    strSQL = strSQL + ", @DecimalRate";
                    strSQL = strSQL + ", @YearBasisShortTerm";
                    strSQL = strSQL + ", @YearBasisLongTerm";
                    strSQL = strSQL + ", @GeoCity ";
                    strSQL = strSQL + ", @GeoCountry ";
                    strSQL = strSQL + ", @GeoRegion ";
                    strSQL = strSQL + ", @FixedHolidayFriday";
                    strSQL = strSQL + ", @FixedHolidaySaturday";
                    strSQL = strSQL + ", @FixedHolidaySunday";
                    strSQL = strSQL + ", @SettlementCutoff ";
                    strSQL = strSQL + ", @SettlementMode ";
                    strSQL = strSQL + ", @SettlementRealTime";
                    strSQL = strSQL + ", @Misc1 ";
                    strSQL = strSQL + ", @Misc2 ";
                    strSQL = strSQL + ", @Misc3 ";
                    strSQL = strSQL + ", @Remark";
                    strSQL = strSQL + ", @DisplayPriority";
                    strSQL = strSQL + ", @DisplayColor";
                    strSQL = strSQL + ", @AlternateIdentifierAlias ";
                    strSQL = strSQL + ", @AlternateIdentifierAmount ";
                    strSQL = strSQL + ", @AlternateIdentifierNumeric";
                    strSQL = strSQL + ", @TypeMarket ";
                    strSQL = strSQL + ", @TypeAsset ";
                    strSQL = strSQL + ", @CategoryRisk ";
                    strSQL = strSQL + ", @CategoryGroup ";
                    strSQL = strSQL + ", @RiskIRVol";
                    strSQL = strSQL + ", @RiskFXVol";
                    strSQL = strSQL + ", @ActivationFlag";
                    strSQL = strSQL + ", @LotSize";
                    strSQL = strSQL + ", @Unit";
                    strSQL = strSQL + ", @Divide_Factor";
                    // CreatedAt is set from the database server clock. @userID is used again later
                    // for Verified_By, and a single named parameter can serve both places.
                    strSQL = strSQL + ", getdate() ";
                    strSQL = strSQL + ", @userID";
                    strSQL = strSQL + ", @QuoteType ";
                    strSQL = strSQL + ", @Suspended ";
                    strSQL = strSQL + ", @Suspendedat ";
                    strSQL = strSQL + ", @MaturityDate ";

                    // Must mirror the column-list checks above, one for one. Example: with
                    // Restricted and AlternateLongName present and the other two absent, both
                    // lists gain exactly those two entries, in that order.
                    if ((DB_IsColumnExists("Assetdef", "Restricted")))
                    {
                        strSQL = strSQL + ",@Restricted ";
                    }
                    if ((DB_IsColumnExists("Assetdef", "Equity_Asset_Class")))
                    {
                        strSQL = strSQL + ", @Equity_Asset_Class ";
                    }
                    if ((DB_IsColumnExists("Assetdef", "Underlying_Risk_Rating")))
                    {
                        strSQL = strSQL + ",@Underlying_Risk_Rating ";
                    }
                    if ((DB_IsColumnExists("Assetdef", "AlternateLongName")))
                    {
                        strSQL = strSQL + ", @AlternateLongName ";
                    }
                    strSQL = strSQL + ", @RateInterpolationBasis ";
                    // Same upper-cased Y/YES test as the column list, so AD_NDF_YN and @NDF are
                    // added together or not at all.
                    if ((strUseNDFField.ToString().ToUpper() == "Y") | (strUseNDFField.ToString().ToUpper() == "YES"))
                    {
                        strSQL = strSQL + ", @NDF ";
                    }
                    //ChineaseSupport

                    if (ShowExtraFieldforChineasesupport.ToUpper() == "Y" | ShowExtraFieldforChineasesupport.ToUpper() == "YES")
                    {
                        strSQL = strSQL + ", @Denominationcurrency";
                        strSQL = strSQL + ",@Assetname";
                        strSQL = strSQL + ", @NewlyCreated";
                    }
                    // Same test as the column-list condition, with the two IsNullOrEmpty checks in
                    // the other order. Because & evaluates every operand, that order change does
                    // not alter the result.
                    if ((IUdt_AssetDef.TypeMarket != "FX" & IUdt_AssetDef.TypeAsset != "FX" & !string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket) & !string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset) && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES") | (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")))
                    {
                        strSQL = strSQL + ", @BloombergCode ";
                        strSQL = strSQL + ", @ISINCode ";
                        strSQL = strSQL + ", @Asset_Group ";
                        strSQL = strSQL + ", @AssetExemption ";
                    }
                    if (FH_Mon)
                        strSQL = strSQL + ", @FHMon ";
                    if (FH_Tue)
                        strSQL = strSQL + ", @FHTue ";
                    if (FH_Wed)
                        strSQL = strSQL + ", @FHWed ";
                    if (FH_Thr)
                        strSQL = strSQL + ", @FHThr ";

                    if ((StrUseMakerCheckerInAssetDef == "Y" || StrUseMakerCheckerInAssetDef == "YES"))
                    {
                        // Maker-checker values for the insert: IsVerify 'N', Verified_By the
                        // calling user, Verified_At server time, and IsPending 'P'.
                        strSQL = strSQL + ", 'N' " + Constants.vbCr;
                        strSQL = strSQL + ",@userID ";
                        strSQL = strSQL + ",getdate() " + Constants.vbCr;
                        strSQL = strSQL + ", 'P' " + Constants.vbCr;
                    }

                    // Sector and Delisted are always written, matching the two unconditional
                    // columns [Industry\Sector] and Delisted.
                    strSQL = strSQL + ", @Sector   ";
                    strSQL = strSQL + ", @Delisted ";

                    if ((objDBAcc.ColumnExists("Assetdef", "PublishToSales") == true))
                    {
                        strSQL = strSQL + ", @PublishToSales ";
                    }

                    if ((objDBAcc.ColumnExists("Assetdef", "ExecutionVenue") == true))
                    {
                        strSQL = strSQL + ", @ExecutionVenue ";
                    }
                    if ((objDBAcc.ColumnExists("Assetdef", "LTV") == true))
                    {
                        strSQL = strSQL + ", @LTV ";
                    }
                    if ((objDBAcc.ColumnExists("Assetdef", "Restricted_Nations") == true))
                    {
                        strSQL = strSQL + ", @Restricted_Nations ";
                    }
                    if ((objDBAcc.ColumnExists("Assetdef", "ETF_English_Name") == true))
                    {
                        // The ETF_English_Name column receives the value bound as
                        // @MarketCapitalisation, which comes from the object's
                        // MarketCapitalisation property.
                        strSQL = strSQL + ", @MarketCapitalisation ";
                    }
                    if ((objDBAcc.ColumnExists("Assetdef", "SecurityType") == true))
                    {
                        strSQL = strSQL + ", @SecurityType ";
                    }
                    // Closes the VALUES list. The statement is complete here, and execution
                    // happens after the branch.
                    strSQL = strSQL + ")";

                    // Every value is bound as DbType.String. Numeric and boolean fields are turned
                    // into text with ToString, and the database converts them to the column types.
                    // Many nullable string fields are replaced with "" when null, so those columns
                    // get an empty string rather than NULL.
                    objparams[0] = objDBAcc.GetINParameter("@LongName", (IUdt_AssetDef.LongName == null) ? "" : Core_String.gFixSQLString(IUdt_AssetDef.LongName), DbType.String);
                    objparams[1] = objDBAcc.GetINParameter("@QuotedAgainst", (IUdt_AssetDef.QuotedAgainst == null) ? "" : IUdt_AssetDef.QuotedAgainst, DbType.String);
                    objparams[2] = objDBAcc.GetINParameter("@QuotationOrder", (IUdt_AssetDef.QuotationOrder == null) ? "" : IUdt_AssetDef.QuotationOrder, DbType.String);
                    objparams[3] = objDBAcc.GetINParameter("@DecimalAmount", IUdt_AssetDef.DecimalAmount.ToString(), DbType.String);
                    objparams[4] = objDBAcc.GetINParameter("@DecimalRate", IUdt_AssetDef.DecimalRate.ToString(), DbType.String);
                    objparams[5] = objDBAcc.GetINParameter("@YearBasisShortTerm", IUdt_AssetDef.YearBasisShortTerm.ToString(), DbType.String);
                    objparams[6] = objDBAcc.GetINParameter("@YearBasisLongTerm", IUdt_AssetDef.YearBasisLongTerm.ToString(), DbType.String);
                    objparams[7] = objDBAcc.GetINParameter("@GeoCity", (IUdt_AssetDef.GeoCity == null) ? "" : IUdt_AssetDef.GeoCity, DbType.String);
                    objparams[8] = objDBAcc.GetINParameter("@GeoCountry", (IUdt_AssetDef.GeoCountry == null) ? "" : IUdt_AssetDef.GeoCountry, DbType.String);
                    objparams[9] = objDBAcc.GetINParameter("@GeoRegion", (IUdt_AssetDef.GeoRegion == null) ? "" : IUdt_AssetDef.GeoRegion, DbType.String);
                    objparams[10] = objDBAcc.GetINParameter("@FixedHolidayFriday", IUdt_AssetDef.FixedHolidayFriday.ToString(), DbType.String);
                    objparams[11] = objDBAcc.GetINParameter("@FixedHolidaySaturday", IUdt_AssetDef.FixedHolidaySaturday.ToString(), DbType.String);
                    objparams[12] = objDBAcc.GetINParameter("@FixedHolidaySunday", IUdt_AssetDef.FixedHolidaySunday.ToString(), DbType.String);
                    objparams[13] = objDBAcc.GetINParameter("@SettlementCutoff", (IUdt_AssetDef.SettlementCutoff == null) ? "" : IUdt_AssetDef.SettlementCutoff, DbType.String);
                    objparams[14] = objDBAcc.GetINParameter("@SettlementMode", (IUdt_AssetDef.SettlementMode == null) ? "" : IUdt_AssetDef.SettlementMode, DbType.String);
                    objparams[15] = objDBAcc.GetINParameter("@SettlementRealTime", IUdt_AssetDef.SettlementRealTime.ToString(), DbType.String);
                    objparams[16] = objDBAcc.GetINParameter("@Misc1", (IUdt_AssetDef.Misc1 == null) ? "" : IUdt_AssetDef.Misc1, DbType.String);
                    objparams[17] = objDBAcc.GetINParameter("@Misc2", (IUdt_AssetDef.Misc2 == null) ? "" : IUdt_AssetDef.Misc2, DbType.String);
                    objparams[18] = objDBAcc.GetINParameter("@Misc3", (IUdt_AssetDef.Misc3 == null) ? "" : IUdt_AssetDef.Misc3, DbType.String);
                    objparams[19] = objDBAcc.GetINParameter("@Remark", (IUdt_AssetDef.Remark == null) ? "" : Core_String.gFixSQLString(IUdt_AssetDef.Remark), DbType.String);
                    objparams[20] = objDBAcc.GetINParameter("@DisplayPriority", IUdt_AssetDef.DisplayPriority.ToString(), DbType.String);
                    objparams[21] = objDBAcc.GetINParameter("@DisplayColor", IUdt_AssetDef.DisplayColor.ToString(), DbType.String);
                    objparams[22] = objDBAcc.GetINParameter("@AlternateIdentifierAlias", (IUdt_AssetDef.AlternateIdentifierAlias == null) ? "" : IUdt_AssetDef.AlternateIdentifierAlias, DbType.String);
                    objparams[23] = objDBAcc.GetINParameter("@AlternateIdentifierAmount", (IUdt_AssetDef.AlternateIdentifierAmount == null) ? "" : IUdt_AssetDef.AlternateIdentifierAmount, DbType.String);
                    objparams[24] = objDBAcc.GetINParameter("@AlternateIdentifierNumeric", IUdt_AssetDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                    objparams[25] = objDBAcc.GetINParameter("@TypeMarket", (IUdt_AssetDef.TypeMarket == null) ? "" : IUdt_AssetDef.TypeMarket, DbType.String);
                    objparams[26] = objDBAcc.GetINParameter("@TypeAsset", (IUdt_AssetDef.TypeAsset == null) ? "" : IUdt_AssetDef.TypeAsset, DbType.String);
                    objparams[27] = objDBAcc.GetINParameter("@CategoryRisk", (IUdt_AssetDef.CategoryRisk == null) ? "" : IUdt_AssetDef.CategoryRisk, DbType.String);
                    objparams[28] = objDBAcc.GetINParameter("@CategoryGroup", (IUdt_AssetDef.CategoryGroup == null) ? "" : IUdt_AssetDef.CategoryGroup, DbType.String);
                    objparams[29] = objDBAcc.GetINParameter("@RiskIRVol", IUdt_AssetDef.RiskIRVol.ToString(), DbType.String);
                    objparams[30] = objDBAcc.GetINParameter("@RiskFXVol", IUdt_AssetDef.RiskFXVol.ToString(), DbType.String);
                    objparams[31] = objDBAcc.GetINParameter("@ActivationFlag", IUdt_AssetDef.ActivationFlag.ToString(), DbType.String);
                    objparams[32] = objDBAcc.GetINParameter("@LotSize", IUdt_AssetDef.LotSize.ToString(), DbType.String);
                    objparams[33] = objDBAcc.GetINParameter("@Unit", IUdt_AssetDef.Unit.ToString(), DbType.String);
                    objparams[34] = objDBAcc.GetINParameter("@QuoteType", (IUdt_AssetDef.QuoteType == null) ? "" : IUdt_AssetDef.QuoteType, DbType.String);
                    // These three values are bound without a null check, so whatever the object
                    // holds is passed straight to the accessor.
                    objparams[35] = objDBAcc.GetINParameter("@Suspended", IUdt_AssetDef.Suspended, DbType.String);
                    objparams[36] = objDBAcc.GetINParameter("@Suspendedat", IUdt_AssetDef.Suspendedat, DbType.String);
                    objparams[37] = objDBAcc.GetINParameter("@MaturityDate", IUdt_AssetDef.MaturityDate, DbType.String);
                    objparams[38] = objDBAcc.GetINParameter("@Restricted", IUdt_AssetDef.Restricted.ToString(), DbType.String);
                    objparams[39] = objDBAcc.GetINParameter("@Equity_Asset_Class", IUdt_AssetDef.Equity_Asset_Class, DbType.String);
                    // The Underlying_Risk_Rating placeholder is filled from the object's
                    // Equity_Risk_Score property.
                    objparams[40] = objDBAcc.GetINParameter("@Underlying_Risk_Rating", IUdt_AssetDef.Equity_Risk_Score.ToString(), DbType.String);
                    objparams[41] = objDBAcc.GetINParameter("@AlternateLongName", IUdt_AssetDef.AlternateLongName, DbType.String);
                    objparams[42] = objDBAcc.GetINParameter("@RateInterpolationBasis", IUdt_AssetDef.RateInterpolationBasis, DbType.String);
                    objparams[43] = objDBAcc.GetINParameter("@NDF", (IUdt_AssetDef.NDF == null) ? "" : IUdt_AssetDef.NDF, DbType.String);

                    objparams[44] = objDBAcc.GetINParameter("@Denominationcurrency", (IUdt_AssetDef.Denominationcurrency == null) ? "" : IUdt_AssetDef.Denominationcurrency, DbType.String);
                    objparams[45] = objDBAcc.GetINParameter("@Assetname", (IUdt_AssetDef.Assetname == null) ? "" : IUdt_AssetDef.Assetname, DbType.String);
                    objparams[46] = objDBAcc.GetINParameter("@NewlyCreated", IUdt_AssetDef.NewlyCreated, DbType.String);

                    objparams[47] = objDBAcc.GetINParameter("@BloombergCode", (IUdt_AssetDef.BloombergCode == null) ? "" : IUdt_AssetDef.BloombergCode, DbType.String);
                    objparams[48] = objDBAcc.GetINParameter("@ISINCode", (IUdt_AssetDef.ISINCode == null) ? "" : IUdt_AssetDef.ISINCode, DbType.String);
                    objparams[49] = objDBAcc.GetINParameter("@Asset_Group", (IUdt_AssetDef.Asset_Group == null) ? "" : IUdt_AssetDef.Asset_Group, DbType.String);
                    objparams[50] = objDBAcc.GetINParameter("@AssetExemption", (IUdt_AssetDef.AssetExemption == null) ? "" : IUdt_AssetDef.AssetExemption, DbType.String);
                    objparams[51] = objDBAcc.GetINParameter("@FHMon", IUdt_AssetDef.FHMon.ToString(), DbType.String);
                    objparams[52] = objDBAcc.GetINParameter("@FHTue", IUdt_AssetDef.FHTue.ToString(), DbType.String);
                    objparams[53] = objDBAcc.GetINParameter("@FHWed", IUdt_AssetDef.FHWed.ToString(), DbType.String);
                    objparams[54] = objDBAcc.GetINParameter("@FHThr", IUdt_AssetDef.FHThr.ToString(), DbType.String);

                    // One parameter serves both @userID occurrences in the insert text, CreatedBy
                    // and, under maker-checker, Verified_By.
                    objparams[55] = objDBAcc.GetINParameter("@userID", userID, DbType.String);

                    objparams[56] = objDBAcc.GetINParameter("@Sector", (IUdt_AssetDef.Sector == null) ? "" : IUdt_AssetDef.Sector, DbType.String);
                    objparams[57] = objDBAcc.GetINParameter("@Delisted", IUdt_AssetDef.Delisted, DbType.String);

                    // maxid is bound as text, as "0" when the identity column is used. Slot 58 is
                    // @lngID here, while in the update branch the same slot holds @Code.
                    objparams[58] = objDBAcc.GetINParameter("@lngID", maxid.ToString(), DbType.String);
                    objparams[59] = objDBAcc.GetINParameter("@Code", IUdt_AssetDef.Code, DbType.String);
                    // Null-coalescing gives these optional columns an empty string when the object
                    // has no value.
                    objparams[60] = objDBAcc.GetINParameter("@PublishToSales", IUdt_AssetDef.PublishToSales ?? "", DbType.String);
                    objparams[61] = objDBAcc.GetINParameter("@ExecutionVenue", IUdt_AssetDef.ExecutionVenue ?? "", DbType.String);
                    objparams[62] = objDBAcc.GetINParameter("@LTV", IUdt_AssetDef.LTV ?? "", DbType.String);
                    objparams[63] = objDBAcc.GetINParameter("@Restricted_Nations", IUdt_AssetDef.Restricted_Nations ?? "", DbType.String);
                    objparams[64] = objDBAcc.GetINParameter("@MarketCapitalisation", IUdt_AssetDef.MarketCapitalisation ?? "", DbType.String);
                    objparams[65] = objDBAcc.GetINParameter("@Divide_Factor", IUdt_AssetDef.Divide_Factor.ToString(), DbType.String);
                    objparams[66] = objDBAcc.GetINParameter("@SecurityType", IUdt_AssetDef.SecurityType ?? "", DbType.String);
                }
                else
                {
                    // The update path opens its own accessor and transaction when none is
                    // supplied, on the same terms as the insert path.
                    if (objDBAcc == null)
                    {
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        objDBAcc.BeginTransaction(OnErrorAction.RollBack);
                    }
                    strSQL = "";
                    // The UPDATE text has one fixed SET list and several conditional assignments.
                    // Unlike the insert, each assignment names its own column, so the order of
                    // appends does not have to match any other list.
                    strSQL = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WRLC() + Constants.vbCr;
                    strSQL = strSQL + " SET LongName= @LongName ";
                    strSQL = strSQL + ", QuotedAgainst= @QuotedAgainst ";
                    strSQL = strSQL + ", QuotationOrder= @QuotationOrder  ";
                    strSQL = strSQL + ", DecimalAmount= @DecimalAmount ";
                    strSQL = strSQL + ", DecimalRate= @DecimalRate ";
                    strSQL = strSQL + ", YearBasisShortTerm= @YearBasisShortTerm ";
                    strSQL = strSQL + ", YearBasisLongTerm= @YearBasisLongTerm ";
                    strSQL = strSQL + ", GeoCity= @GeoCity ";
                    strSQL = strSQL + ", GeoCountry= @GeoCountry ";
                    strSQL = strSQL + ", GeoRegion= @GeoRegion ";
                    strSQL = strSQL + ", FixedHolidayFriday= @FixedHolidayFriday ";
                    strSQL = strSQL + ", FixedHolidaySaturday= @FixedHolidaySaturday ";
                    strSQL = strSQL + ", FixedHolidaySunday= @FixedHolidaySunday ";
                    strSQL = strSQL + ", SettlementCutoff= @SettlementCutoff ";
                    strSQL = strSQL + ", SettlementMode= @SettlementMode ";
                    strSQL = strSQL + ", SettlementRealTime= @SettlementRealTime ";
                    strSQL = strSQL + ", Misc1= @Misc1";
                    strSQL = strSQL + ", Misc2= @Misc2";
                    strSQL = strSQL + ", Misc3= @Misc3";
                    strSQL = strSQL + ", Remark= @Remark";
                    strSQL = strSQL + ", DisplayPriority= @DisplayPriority";
                    strSQL = strSQL + ", DisplayColor=  @DisplayColor";
                    strSQL = strSQL + ", AlternateIdentifierAlias= @AlternateIdentifierAlias";
                    strSQL = strSQL + ", AlternateIdentifierAmount= @AlternateIdentifierAmount";
                    strSQL = strSQL + ", AlternateIdentifierNumeric= @AlternateIdentifierNumeric";
                    strSQL = strSQL + ", TypeMarket= @TypeMarket";
                    strSQL = strSQL + ", TypeAsset= @TypeAsset";
                    strSQL = strSQL + ", CategoryRisk= @CategoryRisk";
                    strSQL = strSQL + ", CategoryGroup= @CategoryGroup";
                    strSQL = strSQL + ", RiskIRVol= @RiskIRVol";
                    strSQL = strSQL + ", RiskFXVol= @RiskFXVol";
                    strSQL = strSQL + ", ActivationFlag= @ActivationFlag";
                    strSQL = strSQL + ", LotSize= @LotSize";
                    strSQL = strSQL + ", Unit= @Unit";
                    strSQL = strSQL + ", Divide_Factor= @Divide_Factor";
                    // Updated_At uses server time and Updated_By uses @user, a different parameter
                    // name from the insert's @userID. It is bound in slot 65 below.
                    strSQL = strSQL + ", Updated_At= getDate()";
                    strSQL = strSQL + ", Updated_By= @user";
                    strSQL = strSQL + ", QuoteType= @QuoteType";
                    if ((DB_IsColumnExists("Assetdef", "Restricted")))
                    {
                        strSQL = strSQL + ", Restricted=@Restricted ";
                    }
                    if ((DB_IsColumnExists("Assetdef", "Equity_Asset_Class")))
                    {
                        strSQL = strSQL + ", Equity_Asset_Class=@Equity_Asset_Class ";
                    }
                    if ((DB_IsColumnExists("Assetdef", "Underlying_Risk_Rating")))
                    {
                        strSQL = strSQL + ", Underlying_Risk_Rating = @Underlying_Risk_Rating ";
                    }
                    if ((DB_IsColumnExists("Assetdef", "AlternateLongName")))
                    {
                        strSQL = strSQL + ", AlternateLongName= @AlternateLongName ";
                    }
                    // RateInterpolationBasis is always assigned. The NDF and alternate-name
                    // assignments follow the same Y/YES flag tests as the insert.
                    strSQL = strSQL + ",RateInterpolationBasis =@RateInterpolationBasis ";

                    if ((strUseNDFField.ToString().ToUpper() == "Y") | (strUseNDFField.ToString().ToUpper() == "YES"))
                    {
                        strSQL = strSQL + ",AD_NDF_YN = @NDF";
                    }

                    //ChineaseSupport
                    if (ShowExtraFieldforChineasesupport.ToUpper() == "Y" | ShowExtraFieldforChineasesupport.ToUpper() == "YES")
                    {
                        strSQL = strSQL + ",AlternateDenominationCurrency =@Denominationcurrency ";
                        strSQL = strSQL + ",AlternateAssetName = @Assetname ";
                        strSQL = strSQL + ",NEWLY_Listed_YN = @NewlyCreated";
                    }

                    // In the update, TypeMarket and TypeAsset are trimmed and upper-cased before
                    // comparing with "FX", so " fx " is also treated as FX here. The precedence is
                    // the same as in the insert, and the forced "Y" flag makes the last part
                    // always true.
                    if ((Strings.UCase(Strings.Trim(IUdt_AssetDef.TypeMarket)) != "FX" & Strings.UCase(Strings.Trim(IUdt_AssetDef.TypeAsset)) != "FX" & !string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset) & !string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket) && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES") | (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")))
                    {
                        strSQL = strSQL + ",Bloomberg_Code =  @BloombergCode ";
                        strSQL = strSQL + ",ISIN_code =       @ISINCode ";
                        strSQL = strSQL + ",Asset_Group =     @Asset_Group ";
                        strSQL = strSQL + ",AssetExemption =  @AssetExemption ";
                    }
                    if (FH_Mon)
                        strSQL = strSQL + ",FixedHolidayMonday = @FHMon ";
                    if (FH_Tue)
                        strSQL = strSQL + ",FixedHolidayTuesday = @FHTue ";
                    if (FH_Wed)
                        strSQL = strSQL + ",FixedHolidayWednesday =@FHWed ";
                    if (FH_Thr)
                        strSQL = strSQL + ",FixedHolidayThursday =@FHThr ";
                    // The update resets IsVerify to 'N' and IsPending to 'P', but it does not
                    // touch Verified_By or Verified_At.
                    if ((StrUseMakerCheckerInAssetDef == "Y" || StrUseMakerCheckerInAssetDef == "YES"))
                    {
                        strSQL = strSQL + ",IsVerify = 'N' " + Constants.vbCr;
                        strSQL = strSQL + ",IsPending = 'P' " + Constants.vbCr;
                    }
                    // The suspension, delisting and sector columns are always assigned in the
                    // update. draft_Suspended_At again takes @MaturityDate.
                    strSQL = strSQL + ",Suspension_YN =@Suspended ";
                    strSQL = strSQL + ",Suspended_At =@Suspendedat";
                    strSQL = strSQL + ",draft_Suspended_At =@MaturityDate ";
                    strSQL = strSQL + ",Delisted =@Delisted ";
                    strSQL = strSQL + ",[Industry\\Sector] =@Sector ";

                    // The table name is spelled "AssetDef" here and "Assetdef" in the insert
                    // branch, and both are passed to the same ColumnExists method.
                    if ((objDBAcc.ColumnExists("AssetDef", "PublishToSales") == true))
                    {
                        strSQL = strSQL + ",PublishToSales = @PublishToSales ";
                    }
                    if ((objDBAcc.ColumnExists("AssetDef", "ExecutionVenue") == true))
                    {
                        strSQL = strSQL + ",ExecutionVenue = @ExecutionVenue ";
                    }
                    if ((objDBAcc.ColumnExists("AssetDef", "LTV") == true))
                    {
                        strSQL = strSQL + ",LTV = @LTV ";
                    }
                    if ((objDBAcc.ColumnExists("AssetDef", "Restricted_Nations") == true))
                    {
                        strSQL = strSQL + ",Restricted_Nations = @Restricted_Nations ";
                    }
                    if ((objDBAcc.ColumnExists("AssetDef", "ETF_English_Name") == true))
                    {
                        // As in the insert, ETF_English_Name is set from @MarketCapitalisation.
                        strSQL = strSQL + ", ETF_English_Name = @MarketCapitalisation ";
                    }
                    if ((objDBAcc.ColumnExists("AssetDef", "SecurityType") == true))
                    {
                        strSQL = strSQL + ", SecurityType = @SecurityType ";
                    }
                    // The row must match both the object's ID and its Code. A row whose code
                    // differs from IUdt_AssetDef.Code is not changed even when the ID matches.
                    strSQL = strSQL + " WHERE" + Constants.vbCr;
                    strSQL = strSQL + " ID=@ID";
                    strSQL = strSQL + " AND Code=@Code";

                    // LongName and Remark are bound here without gFixSQLString. Several fields,
                    // such as GeoCity, TypeMarket and SettlementMode, are passed without the
                    // null-to-empty replacement used on insert.
                    objparams[0] = objDBAcc.GetINParameter("@LongName", (IUdt_AssetDef.LongName == null) ? "" : IUdt_AssetDef.LongName, DbType.String);
                    objparams[1] = objDBAcc.GetINParameter("@QuotedAgainst", (IUdt_AssetDef.QuotedAgainst == null) ? "" : IUdt_AssetDef.QuotedAgainst, DbType.String);
                    objparams[2] = objDBAcc.GetINParameter("@QuotationOrder", (IUdt_AssetDef.QuotationOrder == null) ? "" : IUdt_AssetDef.QuotationOrder, DbType.String);
                    objparams[3] = objDBAcc.GetINParameter("@DecimalAmount", IUdt_AssetDef.DecimalAmount.ToString(), DbType.String);
                    objparams[4] = objDBAcc.GetINParameter("@DecimalRate", IUdt_AssetDef.DecimalRate.ToString(), DbType.String);
                    objparams[5] = objDBAcc.GetINParameter("@YearBasisShortTerm", IUdt_AssetDef.YearBasisShortTerm.ToString(), DbType.String);
                    objparams[6] = objDBAcc.GetINParameter("@YearBasisLongTerm", IUdt_AssetDef.YearBasisLongTerm.ToString(), DbType.String);
                    objparams[7] = objDBAcc.GetINParameter("@GeoCity", IUdt_AssetDef.GeoCity, DbType.String);
                    objparams[8] = objDBAcc.GetINParameter("@GeoCountry", IUdt_AssetDef.GeoCountry, DbType.String);
                    objparams[9] = objDBAcc.GetINParameter("@GeoRegion", IUdt_AssetDef.GeoRegion, DbType.String);
                    objparams[10] = objDBAcc.GetINParameter("@FixedHolidayFriday", IUdt_AssetDef.FixedHolidayFriday.ToString(), DbType.String);
                    objparams[11] = objDBAcc.GetINParameter("@FixedHolidaySaturday", IUdt_AssetDef.FixedHolidaySaturday.ToString(), DbType.String);
                    objparams[12] = objDBAcc.GetINParameter("@FixedHolidaySunday", IUdt_AssetDef.FixedHolidaySunday.ToString(), DbType.String);
                    objparams[13] = objDBAcc.GetINParameter("@SettlementCutoff", IUdt_AssetDef.SettlementCutoff, DbType.String);
                    objparams[14] = objDBAcc.GetINParameter("@SettlementMode", IUdt_AssetDef.SettlementMode, DbType.String);
                    objparams[15] = objDBAcc.GetINParameter("@SettlementRealTime", IUdt_AssetDef.SettlementRealTime.ToString(), DbType.String);
                    objparams[16] = objDBAcc.GetINParameter("@Misc1", (IUdt_AssetDef.Misc1 == null) ? "" : IUdt_AssetDef.Misc1, DbType.String);
                    objparams[17] = objDBAcc.GetINParameter("@Misc2", (IUdt_AssetDef.Misc2 == null) ? "" : IUdt_AssetDef.Misc2, DbType.String);
                    objparams[18] = objDBAcc.GetINParameter("@Misc3", (IUdt_AssetDef.Misc3 == null) ? "" : IUdt_AssetDef.Misc3, DbType.String);
                    objparams[19] = objDBAcc.GetINParameter("@Remark", IUdt_AssetDef.Remark, DbType.String);
                    objparams[20] = objDBAcc.GetINParameter("@DisplayPriority", IUdt_AssetDef.DisplayPriority.ToString(), DbType.String);
                    objparams[21] = objDBAcc.GetINParameter("@DisplayColor", IUdt_AssetDef.DisplayColor.ToString(), DbType.String);
                    objparams[22] = objDBAcc.GetINParameter("@AlternateIdentifierAlias", (IUdt_AssetDef.AlternateIdentifierAlias == null) ? "" : IUdt_AssetDef.AlternateIdentifierAlias, DbType.String);
                    objparams[23] = objDBAcc.GetINParameter("@AlternateIdentifierAmount", (IUdt_AssetDef.AlternateIdentifierAmount == null) ? "" : IUdt_AssetDef.AlternateIdentifierAmount, DbType.String);
                    objparams[24] = objDBAcc.GetINParameter("@AlternateIdentifierNumeric", IUdt_AssetDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                    objparams[25] = objDBAcc.GetINParameter("@TypeMarket", IUdt_AssetDef.TypeMarket, DbType.String);
                    objparams[26] = objDBAcc.GetINParameter("@TypeAsset", IUdt_AssetDef.TypeAsset, DbType.String);
                    objparams[27] = objDBAcc.GetINParameter("@CategoryRisk", IUdt_AssetDef.CategoryRisk, DbType.String);
                    objparams[28] = objDBAcc.GetINParameter("@CategoryGroup", IUdt_AssetDef.CategoryGroup, DbType.String);
                    objparams[29] = objDBAcc.GetINParameter("@RiskIRVol", IUdt_AssetDef.RiskIRVol.ToString(), DbType.String);
                    objparams[30] = objDBAcc.GetINParameter("@RiskFXVol", IUdt_AssetDef.RiskFXVol.ToString(), DbType.String);
                    objparams[31] = objDBAcc.GetINParameter("@ActivationFlag", IUdt_AssetDef.ActivationFlag.ToString(), DbType.String);
                    objparams[32] = objDBAcc.GetINParameter("@LotSize", IUdt_AssetDef.LotSize.ToString(), DbType.String);
                    objparams[33] = objDBAcc.GetINParameter("@Unit", IUdt_AssetDef.Unit.ToString(), DbType.String);
                    objparams[34] = objDBAcc.GetINParameter("@QuoteType", (IUdt_AssetDef.QuoteType == null) ? "" : IUdt_AssetDef.QuoteType, DbType.String);
                    objparams[35] = objDBAcc.GetINParameter("@Restricted", IUdt_AssetDef.Restricted.ToString(), DbType.String);
                    objparams[36] = objDBAcc.GetINParameter("@Equity_Asset_Class", IUdt_AssetDef.Equity_Asset_Class, DbType.String);
                    objparams[37] = objDBAcc.GetINParameter("@Underlying_Risk_Rating", IUdt_AssetDef.Equity_Risk_Score.ToString(), DbType.String);
                    objparams[38] = objDBAcc.GetINParameter("@AlternateLongName", IUdt_AssetDef.AlternateLongName, DbType.String);
                    objparams[39] = objDBAcc.GetINParameter("@RateInterpolationBasis", IUdt_AssetDef.RateInterpolationBasis, DbType.String);
                    objparams[40] = objDBAcc.GetINParameter("@NDF", IUdt_AssetDef.NDF, DbType.String);

                    objparams[41] = objDBAcc.GetINParameter("@Denominationcurrency", (IUdt_AssetDef.Denominationcurrency == null) ? "" : IUdt_AssetDef.Denominationcurrency, DbType.String);
                    objparams[42] = objDBAcc.GetINParameter("@Assetname", (IUdt_AssetDef.Assetname == null) ? "" : IUdt_AssetDef.Assetname, DbType.String);
                    objparams[43] = objDBAcc.GetINParameter("@NewlyCreated", IUdt_AssetDef.NewlyCreated, DbType.String);

                    objparams[44] = objDBAcc.GetINParameter("@BloombergCode", (IUdt_AssetDef.BloombergCode == null) ? "" : IUdt_AssetDef.BloombergCode, DbType.String);
                    objparams[45] = objDBAcc.GetINParameter("@ISINCode", (IUdt_AssetDef.ISINCode == null) ? "" : IUdt_AssetDef.ISINCode, DbType.String);
                    objparams[46] = objDBAcc.GetINParameter("@Asset_Group", (IUdt_AssetDef.Asset_Group == null) ? "" : IUdt_AssetDef.Asset_Group, DbType.String);
                    objparams[47] = objDBAcc.GetINParameter("@AssetExemption", (IUdt_AssetDef.AssetExemption == null) ? "" : IUdt_AssetDef.AssetExemption, DbType.String);
                    objparams[48] = objDBAcc.GetINParameter("@FHMon", IUdt_AssetDef.FHMon.ToString(), DbType.String);
                    objparams[49] = objDBAcc.GetINParameter("@FHTue", IUdt_AssetDef.FHTue.ToString(), DbType.String);
                    objparams[50] = objDBAcc.GetINParameter("@FHWed", IUdt_AssetDef.FHWed.ToString(), DbType.String);
                    objparams[51] = objDBAcc.GetINParameter("@FHThr", IUdt_AssetDef.FHThr.ToString(), DbType.String);

                    objparams[52] = objDBAcc.GetINParameter("@Suspended", IUdt_AssetDef.Suspended, DbType.String);
                    objparams[53] = objDBAcc.GetINParameter("@Suspendedat", IUdt_AssetDef.Suspendedat, DbType.String);
                    objparams[54] = objDBAcc.GetINParameter("@MaturityDate", IUdt_AssetDef.MaturityDate, DbType.String);

                    objparams[55] = objDBAcc.GetINParameter("@Delisted", IUdt_AssetDef.Delisted, DbType.String);
                    objparams[56] = objDBAcc.GetINParameter("@Sector", (IUdt_AssetDef.Sector == null) ? "" : IUdt_AssetDef.Sector, DbType.String);

                    // The key values for the WHERE clause: ID is turned into text and Code is
                    // passed as is.
                    objparams[57] = objDBAcc.GetINParameter("@ID", IUdt_AssetDef.ID.ToString(), DbType.String);
                    objparams[58] = objDBAcc.GetINParameter("@Code", IUdt_AssetDef.Code, DbType.String);
                    objparams[59] = objDBAcc.GetINParameter("@PublishToSales", IUdt_AssetDef.PublishToSales ?? "", DbType.String);
                    objparams[60] = objDBAcc.GetINParameter("@ExecutionVenue", IUdt_AssetDef.ExecutionVenue ?? "", DbType.String);
                    objparams[61] = objDBAcc.GetINParameter("@LTV", IUdt_AssetDef.LTV ?? "", DbType.String);
                    objparams[62] = objDBAcc.GetINParameter("@Restricted_Nations", IUdt_AssetDef.Restricted_Nations ?? "", DbType.String);
                    objparams[63] = objDBAcc.GetINParameter("@MarketCapitalisation", IUdt_AssetDef.MarketCapitalisation ?? "", DbType.String);
                    objparams[64] = objDBAcc.GetINParameter("@Divide_Factor", IUdt_AssetDef.Divide_Factor.ToString(), DbType.String);
                    // Supplies @user for Updated_By. Slot 65 in the insert branch holds
                    // @Divide_Factor instead, which shows again that only parameter names link the
                    // values to the SQL text.
                    objparams[65] = objDBAcc.GetINParameter("@user", userID, DbType.String);
                    objparams[66] = objDBAcc.GetINParameter("@SecurityType", IUdt_AssetDef.SecurityType ?? "", DbType.String);

                }

                // Runs the single INSERT or UPDATE with the full 67-parameter array. A false
                // result takes the rollback branch.
                if (objDBAcc.ExecuteSQL(strSQL, objparams))
                {
                    // The AssetDef change is committed before the follow-up procedure runs. If
                    // USPAssetAdditionalDetails later returns false or throws, the committed row
                    // stays.
                    objDBAcc.CommitTransaction(OnErrorAction.RollBack, true);

                    // GetUDTUnderlyingSetup builds a table from the same asset object to send as a
                    // table-valued parameter.
                    var dataTable = GetUDTUnderlyingSetup(IUdt_AssetDef);
                    // The accessor variable is replaced by one on the common database, and a new
                    // three-slot parameter array replaces the 67-slot one. From here on, objDBAcc
                    // no longer refers to the definition-database accessor.
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    objparams = new IDbDataParameter[3];
                    objparams[0] = objDBAcc.GetUdtParameter("@UDTUnderlyingSetup", dataTable, ParameterDirection.Input);
                    objparams[1] = objDBAcc.GetINParameter("@UserId", Core_String.gFixSQLString(userID), DbType.String);
                    // A null EntityId is sent as "4"; otherwise its value is turned into text.
                    // Example: EntityId 7 gives "7".
                    objparams[2] = objDBAcc.GetINParameter("@EntityId", (EntityId == null) ? "4" : EntityId.ToString(), DbType.String);
                    // The method returns the stored procedure's boolean result, so a committed
                    // AssetDef write can still give false here.
                    return objDBAcc.ExecuteStoredProc("USPAssetAdditionalDetails", objparams);
                }
                else
                {
                    // The AssetDef statement reported failure, so its transaction is rolled back
                    // and the method returns false without calling the stored procedure.
                    objDBAcc.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception ex)
            {
                objDBAcc.RollBackTransaction(true);
                // The original exception is kept as InnerException, and its message is repeated
                // after a fixed prefix naming the operation.
                throw new Exception("Error occurred at DB_InsertUpdate_AssetDef :" + ex.Message, ex);
            }
        }

    }
}
