/*
 * Inserts one AssetDef row or updates an existing one from a DCAssetDef_EQC object, as a single
 * parameterized SQL statement run inside a transaction on the definition database. The statement
 * is assembled piece by piece: a fixed core of columns, then optional columns added only when
 * DB_IsColumnExists reports them, when a flag string reads "Y" or "YES", when both asset types are
 * present and not FX, or when the class-level FH_Mon to FH_Thr flags are true. On insert, the
 * column list and the VALUES list are built separately with the same tests in the same order, so
 * the two must stay in step. Parameters are bound by position into a fixed array whether or not
 * the statement uses them. The statement then runs, and the transaction is committed when
 * ExecuteSQL returns true, rolled back when it returns false, and rolled back with the exception
 * wrapped and rethrown on failure.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.Services.MarketServices.DB
{
    internal partial class DB_AssetDef
    {
        // Insert update AssetDef
        internal bool DB_InsertUpdateAssetDefDetails_EQC(string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef, string StrUseMakerCheckerInAssetDef, string userID, IFINIQDBAccess objAcc = null)
        {
            // Local text of the statement. It shadows the class member of the same name, which is
            // reached only as this.SQL in the finally block.
            string SQL = "";
            // This class-level flag is forced to "Y" on every call. The inner equity-column tests
            // below read it again, so unless something changes it in the meantime, adding
            // Bloomberg_Code, ISIN_code, Asset_Group and AssetExemption depends only on the
            // asset-type test around them.
            strFXBOS_ShowAdditional_Fields_For_EQ_AssetType = "Y";
            // One array serves both branches. Insert fills slots 0 to 59 and update fills 0 to 58,
            // so the last slot or two stay null. Each name is bound by its own slot, and the slot
            // numbers differ between branches: @Restricted is slot 38 on insert but 35 on update.
            // A new parameter must be placed in each branch separately.
            IDbDataParameter[] Parameters = new IDbDataParameter[61];
            try
            {
                // Only an exact "I" selects insert. Any other value, including "i", "U", empty or
                // null, falls through to the update branch.
                if (I_InsertUpdateType == "I")
                {
                    bool Identity = false;
                    // With no accessor from the caller, a new one is opened on the definition
                    // database and a rollback-on-error transaction is begun. A caller-supplied
                    // accessor is used as it is, with no new transaction begun here, but the
                    // commit or rollback at the end of the method still runs on it.
                    if (objAcc == null)
                    {
                        objAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        objAcc.BeginTransaction(OnErrorAction.RollBack);
                    }

                    // Decides how the ID column is filled. When the accessor reports ID as an
                    // identity column, ID is left out of both lists. Otherwise the next value is
                    // fetched with GetNextValue and inserted explicitly.
                    Identity = objAcc.IsIdentitySet("AssetDef", "ID");
                    if (Identity)
                    {
                        // Column list for the identity case: Code comes first and ID is omitted,
                        // matching the VALUES list that starts with @Code.
                        SQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  " + DB_Com_Methods.WRLC() + " (" + '\r';
                        SQL += "Code";
                    }
                    else
                    {
                        // Column list for the non-identity case: ID comes first, then Code,
                        // matching "@lngID, @Code" at the start of VALUES.
                        SQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  " + DB_Com_Methods.WRLC() + " (" + '\r';
                        SQL += " ID" + '\r';
                        SQL += ", Code" + '\r';
                    }

                    // Fixed core columns. Their order must match the @LongName to @MaturityDate
                    // values appended after VALUES. Note that Suspension_YN, Suspended_At and
                    // draft_Suspended_At receive @Suspended, @Suspendedat and @MaturityDate in
                    // that order.
                    SQL += ", LongName" + '\r';
                    SQL += ", QuotedAgainst" + '\r';
                    SQL += ", QuotationOrder" + '\r';
                    SQL += ", DecimalAmount" + '\r';
                    SQL += ", DecimalRate" + '\r';
                    SQL += ", YearBasisShortTerm" + '\r';
                    SQL += ", YearBasisLongTerm" + '\r';
                    SQL += ", GeoCity" + '\r';
                    SQL += ", GeoCountry" + '\r';
                    SQL += ", GeoRegion" + '\r';
                    SQL += ", FixedHolidayFriday" + '\r';
                    SQL += ", FixedHolidaySaturday" + '\r';
                    SQL += ", FixedHolidaySunday" + '\r';
                    SQL += ", SettlementCutoff" + '\r';
                    SQL += ", SettlementMode" + '\r';
                    SQL += ", SettlementRealTime" + '\r';
                    SQL += ", Misc1" + '\r';
                    SQL += ", Misc2" + '\r';
                    SQL += ", Misc3" + '\r';
                    SQL += ", Remark" + '\r';
                    SQL += ", DisplayPriority" + '\r';
                    SQL += ", DisplayColor" + '\r';
                    SQL += ", AlternateIdentifierAlias" + '\r';
                    SQL += ", AlternateIdentifierAmount" + '\r';
                    SQL += ", AlternateIdentifierNumeric" + '\r';
                    SQL += ", TypeMarket" + '\r';
                    SQL += ", TypeAsset" + '\r';
                    SQL += ", CategoryRisk" + '\r';
                    SQL += ", CategoryGroup" + '\r';
                    SQL += ", RiskIRVol" + '\r';
                    SQL += ", RiskFXVol" + '\r';
                    SQL += ", ActivationFlag" + '\r';
                    SQL += ", LotSize" + '\r';
                    SQL += ", Unit" + '\r';
                    SQL += ", QuoteType" + '\r';
                    SQL += ", Suspension_YN" + '\r';
                    SQL += ", Suspended_At" + '\r';
                    SQL += ", draft_Suspended_At" + '\r';
                    // Each of these four columns is listed only if the table has it. The same
                    // DB_IsColumnExists checks run again when the VALUES list is built, and both
                    // answers must agree. Otherwise the column and value counts differ and the
                    // statement fails.
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        SQL += ", Restricted" + '\r';
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        SQL += ", Equity_Asset_Class" + '\r';
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
                    {
                        SQL += ", Equity_Risk_Score" + '\r';
                    }
                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        SQL += ", AlternateLongName" + '\r';
                    }
                    // RateInterpolationBasis is always listed and sits after the optional
                    // column-existence group. Its value, @RateInterpolationBasis, is placed at the
                    // same point in VALUES.
                    SQL += ", RateInterpolationBasis" + '\r';
                    // The test is case-insensitive: "y", "Yes" and "YES" all add AD_NDF_YN. A null
                    // strUseNDFField throws at ToUpper, and the catch block wraps the error.
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        SQL += ", AD_NDF_YN" + '\r';
                    }
                    // The three alternate-name columns are added together under one flag, checked
                    // case-insensitively like the NDF flag. They take @Denominationcurrency,
                    // @Assetname and @NewlyCreated on the values side.
                    if (ShowExtraFieldforChineasesupport.ToUpper() == "Y" | ShowExtraFieldforChineasesupport.ToUpper() == "YES")
                    {
                        SQL += ", AlternateDenominationCurrency" + '\r';
                        SQL += ", AlternateAssetName" + '\r';
                        SQL += ", NEWLY_Listed_YN" + '\r';
                    }

                    // The equity columns need both types non-empty and neither exactly "FX". The
                    // comparison here is case-sensitive and untrimmed. For example, TypeMarket
                    // "EQ" with TypeAsset "STOCK" passes, "FX" fails, and " fx " passes because it
                    // is not equal to "FX".
                    if (IUdt_AssetDef.TypeMarket != "FX" & IUdt_AssetDef.TypeAsset != "FX" & !string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset) & !string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket))
                    {
                        // The same "YES"/"Y" test is repeated in the VALUES section. Changing one
                        // without the other breaks the column and value alignment.
                        if (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                        {
                            SQL += ", Bloomberg_Code" + '\r';
                            SQL += ", ISIN_code " + '\r';
                            SQL += ",Asset_Group " + '\r';
                            SQL += ",AssetExemption " + '\r';
                        }
                    }

                    // Each weekday column is added only when its class-level flag is true. The
                    // same flags are read again for the VALUES list, so they must not change
                    // between the two reads.
                    if (FH_Mon == true)
                    {
                        SQL += ", FixedHolidayMonday" + '\r';
                    }
                    if (FH_Tue == true)
                    {
                        SQL += ", FixedHolidayTuesday" + '\r';
                    }
                    if (FH_Wed == true)
                    {
                        SQL += ", FixedHolidayWednesday" + '\r';
                    }
                    if (FH_Thr == true)
                    {
                        SQL += ", FixedHolidayThursday" + '\r';
                    }
                    // Unlike the NDF and alternate-name flags, this compares without upper-casing,
                    // so only exactly "Y" or "YES" adds the four verification columns. For
                    // example, "yes" adds nothing here.
                    if ((StrUseMakerCheckerInAssetDef == "Y" || StrUseMakerCheckerInAssetDef == "YES"))
                    {
                        SQL += ",IsVerify,Verified_By,Verified_At,IsPending " + '\r';
                    }
                    // The bracketed name is a single column whose name contains a backslash. The
                    // C# escape "\\" puts one backslash in the SQL, and the square brackets keep
                    // it a single identifier.
                    SQL += ",[Industry\\Sector]" + '\r';
                    SQL += ",Delisted" + '\r';
                    SQL += ")";

                    // Stays 0 in the identity case. @lngID is still bound in slot 58 with "0", but
                    // it is not named in the statement then.
                    long lngID = 0;
                    if (Identity == true)
                    {
                        SQL += " VALUES (" + '\r';
                        SQL += "@Code ";
                    }
                    else
                    {
                        // Fetches the next ID only in the non-identity case, after the accessor
                        // and its transaction exist, so the value is read through the same
                        // accessor that will run the insert.
                        lngID = DB_Com_Methods.GetNextValue(objAcc, "AssetDef", "ID");
                        SQL += " VALUES (" + '\r';
                        SQL += "@lngID ";
                        SQL += ", @Code";
                    }

                    // Fixed values in the same order as the fixed columns above. The trailing
                    // spaces on some names are harmless inside the comma-separated list.
                    SQL += ", @LongName";
                    SQL += ", @QuotedAgainst ";
                    SQL += ", @QuotationOrder";
                    SQL += ", @DecimalAmount ";
                    SQL += ", @DecimalRate";
                    SQL += ", @YearBasisShortTerm";
                    SQL += ", @YearBasisLongTerm";
                    SQL += ", @GeoCity ";
                    SQL += ", @GeoCountry ";
                    SQL += ", @GeoRegion ";
                    SQL += ", @FixedHolidayFriday";
                    SQL += ", @FixedHolidaySaturday";
                    SQL += ", @FixedHolidaySunday";
                    SQL += ", @SettlementCutoff ";
                    SQL += ", @SettlementMode ";
                    SQL += ", @SettlementRealTime";
                    SQL += ", @Misc1 ";
                    SQL += ", @Misc2 ";
                    SQL += ", @Misc3 ";
                    SQL += ", @Remark";
                    SQL += ", @DisplayPriority";
                    SQL += ", @DisplayColor";
                    SQL += ", @AlternateIdentifierAlias ";
                    SQL += ", @AlternateIdentifierAmount ";
                    SQL += ", @AlternateIdentifierNumeric";
                    SQL += ", @TypeMarket ";
                    SQL += ", @TypeAsset ";
                    SQL += ", @CategoryRisk ";
                    SQL += ", @CategoryGroup ";
                    SQL += ", @RiskIRVol";
                    SQL += ", @RiskFXVol";
                    SQL += ", @ActivationFlag";
                    SQL += ", @LotSize";
                    SQL += ", @Unit";
                    SQL += ", @QuoteType ";
                    SQL += ", @Suspended ";
                    SQL += ", @Suspendedat ";
                    SQL += ", @MaturityDate ";
                    // On insert, null strings become "" so optional text columns get empty values.
                    // LongName and Remark are passed as they are, like the other fields.
                    Parameters[0] = oConn.GetINParameter("@LongName", IUdt_AssetDef.LongName == null ? "" : IUdt_AssetDef.LongName, DbType.String);
                    // Text fields that may be null are replaced with "". For example, a null
                    // GeoCity is inserted as an empty string.
                    Parameters[1] = oConn.GetINParameter("@QuotedAgainst", IUdt_AssetDef.QuotedAgainst == null ? "" : IUdt_AssetDef.QuotedAgainst, DbType.String);
                    Parameters[2] = oConn.GetINParameter("@QuotationOrder", IUdt_AssetDef.QuotationOrder == null ? "" : IUdt_AssetDef.QuotationOrder, DbType.String);
                    // Non-text fields are turned into strings with ToString() and bound as
                    // DbType.String. The database then converts each one to the column's type.
                    Parameters[3] = oConn.GetINParameter("@DecimalAmount", IUdt_AssetDef.DecimalAmount.ToString(), DbType.String);
                    Parameters[4] = oConn.GetINParameter("@DecimalRate", IUdt_AssetDef.DecimalRate.ToString(), DbType.String);
                    Parameters[5] = oConn.GetINParameter("@YearBasisShortTerm", IUdt_AssetDef.YearBasisShortTerm.ToString(), DbType.String);
                    Parameters[6] = oConn.GetINParameter("@YearBasisLongTerm", IUdt_AssetDef.YearBasisLongTerm.ToString(), DbType.String);
                    Parameters[7] = oConn.GetINParameter("@GeoCity", IUdt_AssetDef.GeoCity == null ? "" : IUdt_AssetDef.GeoCity, DbType.String);
                    Parameters[8] = oConn.GetINParameter("@GeoCountry", IUdt_AssetDef.GeoCountry == null ? "" : IUdt_AssetDef.GeoCountry, DbType.String);
                    Parameters[9] = oConn.GetINParameter("@GeoRegion", IUdt_AssetDef.GeoRegion == null ? "" : IUdt_AssetDef.GeoRegion, DbType.String);
                    Parameters[10] = oConn.GetINParameter("@FixedHolidayFriday", IUdt_AssetDef.FixedHolidayFriday.ToString(), DbType.String);
                    Parameters[11] = oConn.GetINParameter("@FixedHolidaySaturday", IUdt_AssetDef.FixedHolidaySaturday.ToString(), DbType.String);
                    Parameters[12] = oConn.GetINParameter("@FixedHolidaySunday", IUdt_AssetDef.FixedHolidaySunday.ToString(), DbType.String);
                    Parameters[13] = oConn.GetINParameter("@SettlementCutoff", IUdt_AssetDef.SettlementCutoff == null ? "" : IUdt_AssetDef.SettlementCutoff, DbType.String);
                    Parameters[14] = oConn.GetINParameter("@SettlementMode", IUdt_AssetDef.SettlementMode == null ? "" : IUdt_AssetDef.SettlementMode, DbType.String);
                    Parameters[15] = oConn.GetINParameter("@SettlementRealTime", IUdt_AssetDef.SettlementRealTime.ToString(), DbType.String);
                    Parameters[16] = oConn.GetINParameter("@Misc1", IUdt_AssetDef.Misc1 == null ? "" : IUdt_AssetDef.Misc1, DbType.String);
                    Parameters[17] = oConn.GetINParameter("@Misc2", IUdt_AssetDef.Misc2 == null ? "" : IUdt_AssetDef.Misc2, DbType.String);
                    Parameters[18] = oConn.GetINParameter("@Misc3", IUdt_AssetDef.Misc3 == null ? "" : IUdt_AssetDef.Misc3, DbType.String);
                    Parameters[19] = oConn.GetINParameter("@Remark", IUdt_AssetDef.Remark == null ? "" : IUdt_AssetDef.Remark, DbType.String);
                    Parameters[20] = oConn.GetINParameter("@DisplayPriority", IUdt_AssetDef.DisplayPriority.ToString(), DbType.String);
                    Parameters[21] = oConn.GetINParameter("@DisplayColor", IUdt_AssetDef.DisplayColor.ToString(), DbType.String);
                    Parameters[22] = oConn.GetINParameter("@AlternateIdentifierAlias", IUdt_AssetDef.AlternateIdentifierAlias == null ? "" : IUdt_AssetDef.AlternateIdentifierAlias, DbType.String);
                    Parameters[23] = oConn.GetINParameter("@AlternateIdentifierAmount", IUdt_AssetDef.AlternateIdentifierAmount == null ? "" : IUdt_AssetDef.AlternateIdentifierAmount, DbType.String);
                    Parameters[24] = oConn.GetINParameter("@AlternateIdentifierNumeric", IUdt_AssetDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                    Parameters[25] = oConn.GetINParameter("@TypeMarket", IUdt_AssetDef.TypeMarket == null ? "" : IUdt_AssetDef.TypeMarket, DbType.String);
                    Parameters[26] = oConn.GetINParameter("@TypeAsset", IUdt_AssetDef.TypeAsset == null ? "" : IUdt_AssetDef.TypeAsset, DbType.String);
                    Parameters[27] = oConn.GetINParameter("@CategoryRisk", IUdt_AssetDef.CategoryRisk == null ? "" : IUdt_AssetDef.CategoryRisk, DbType.String);
                    Parameters[28] = oConn.GetINParameter("@CategoryGroup", IUdt_AssetDef.CategoryGroup == null ? "" : IUdt_AssetDef.CategoryGroup, DbType.String);
                    Parameters[29] = oConn.GetINParameter("@RiskIRVol", IUdt_AssetDef.RiskIRVol.ToString(), DbType.String);
                    Parameters[30] = oConn.GetINParameter("@RiskFXVol", IUdt_AssetDef.RiskFXVol.ToString(), DbType.String);
                    Parameters[31] = oConn.GetINParameter("@ActivationFlag", IUdt_AssetDef.ActivationFlag.ToString(), DbType.String);
                    Parameters[32] = oConn.GetINParameter("@LotSize", IUdt_AssetDef.LotSize.ToString(), DbType.String);
                    Parameters[33] = oConn.GetINParameter("@Unit", IUdt_AssetDef.Unit.ToString(), DbType.String);
                    Parameters[34] = oConn.GetINParameter("@QuoteType", IUdt_AssetDef.QuoteType == null ? "" : IUdt_AssetDef.QuoteType, DbType.String);
                    // The suspension and maturity values, the asset-class value, the alternate
                    // names and the delisting value are passed without the null-to-"" substitution
                    // used for the other text fields.
                    Parameters[35] = oConn.GetINParameter("@Suspended", IUdt_AssetDef.Suspended, DbType.String);
                    Parameters[36] = oConn.GetINParameter("@Suspendedat", IUdt_AssetDef.Suspendedat, DbType.String);
                    Parameters[37] = oConn.GetINParameter("@MaturityDate", IUdt_AssetDef.MaturityDate, DbType.String);
                    // The optional-column parameters are bound whether or not their column exists.
                    // Only the SQL text decides which ones the statement actually references.
                    Parameters[38] = oConn.GetINParameter("@Restricted", IUdt_AssetDef.Restricted.ToString(), DbType.String);
                    Parameters[39] = oConn.GetINParameter("@Equity_Asset_Class", IUdt_AssetDef.Equity_Asset_Class, DbType.String);
                    Parameters[40] = oConn.GetINParameter("@Equity_Risk_Score", IUdt_AssetDef.Equity_Risk_Score.ToString(), DbType.String);
                    Parameters[41] = oConn.GetINParameter("@AlternateLongName", IUdt_AssetDef.AlternateLongName, DbType.String);
                    Parameters[42] = oConn.GetINParameter("@RateInterpolationBasis", IUdt_AssetDef.RateInterpolationBasis, DbType.String);
                    Parameters[43] = oConn.GetINParameter("@NDF", IUdt_AssetDef.NDF == null ? "" : IUdt_AssetDef.NDF, DbType.String);
                    Parameters[44] = oConn.GetINParameter("@Denominationcurrency", IUdt_AssetDef.Denominationcurrency, DbType.String);
                    Parameters[45] = oConn.GetINParameter("@Assetname", IUdt_AssetDef.Assetname, DbType.String);
                    Parameters[46] = oConn.GetINParameter("@NewlyCreated", IUdt_AssetDef.NewlyCreated, DbType.String);
                    Parameters[47] = oConn.GetINParameter("@BloombergCode", IUdt_AssetDef.BloombergCode == null ? "" : IUdt_AssetDef.BloombergCode, DbType.String);
                    Parameters[48] = oConn.GetINParameter("@ISINCode", IUdt_AssetDef.ISINCode == null ? "" : IUdt_AssetDef.ISINCode, DbType.String);
                    Parameters[49] = oConn.GetINParameter("@Asset_Group", IUdt_AssetDef.Asset_Group == null ? "" : IUdt_AssetDef.Asset_Group, DbType.String);
                    Parameters[50] = oConn.GetINParameter("@AssetExemption", IUdt_AssetDef.AssetExemption == null ? "" : IUdt_AssetDef.AssetExemption, DbType.String);
                    Parameters[51] = oConn.GetINParameter("@FHMon", IUdt_AssetDef.FHMon.ToString(), DbType.String);
                    Parameters[52] = oConn.GetINParameter("@FHTue", IUdt_AssetDef.FHTue.ToString(), DbType.String);
                    Parameters[53] = oConn.GetINParameter("@FHWed", IUdt_AssetDef.FHWed.ToString(), DbType.String);
                    Parameters[54] = oConn.GetINParameter("@FHThr", IUdt_AssetDef.FHThr.ToString(), DbType.String);
                    // Bound for the verification columns. It is named in the statement only when
                    // the verification flag is set.
                    Parameters[55] = oConn.GetINParameter("@userID", userID, DbType.String);
                    // The Sector value goes to the [Industry\Sector] column. A null Sector is
                    // stored as "".
                    Parameters[56] = oConn.GetINParameter("@Sector", IUdt_AssetDef.Sector == null ? "" : IUdt_AssetDef.Sector, DbType.String);
                    Parameters[57] = oConn.GetINParameter("@Delisted", IUdt_AssetDef.Delisted, DbType.String);
                    // Slot 58 holds the explicit ID as a string for the non-identity insert. It is
                    // referenced only by "@lngID" in that case.
                    Parameters[58] = oConn.GetINParameter("@lngID", lngID.ToString(), DbType.String);
                    Parameters[59] = oConn.GetINParameter("@Code", IUdt_AssetDef.Code, DbType.String);
                    // Repeats the column-existence checks made for the column list, in the same
                    // order, so each optional value lines up with its column.
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        SQL += ",@Restricted ";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        SQL += ", @Equity_Asset_Class ";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
                    {
                        SQL += ",@Equity_Risk_Score ";
                    }
                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        SQL += ", @AlternateLongName ";
                    }

                    // The values side goes on in the same order as the column list: rate basis,
                    // then NDF, then the alternate names, the equity fields, the weekday flags,
                    // the verification values, and finally Sector and Delisted.
                    SQL += ", @RateInterpolationBasis ";
                    // Uses the same case-insensitive test as the column list, so AD_NDF_YN and
                    // @NDF are added or left out together.
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        SQL += ", @NDF ";

                    }
                    if (ShowExtraFieldforChineasesupport.ToUpper() == "Y" | ShowExtraFieldforChineasesupport.ToUpper() == "YES")
                    {
                        SQL += ", @Denominationcurrency";
                        SQL += ",@Assetname";
                        SQL += ", @NewlyCreated";
                    }
                    // The operands are in a different order from the column-list test, but with &
                    // every operand is evaluated and the result is the same. Both tests accept or
                    // reject the same TypeMarket and TypeAsset values.
                    if (IUdt_AssetDef.TypeMarket != "FX" & IUdt_AssetDef.TypeAsset != "FX" & !string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket) & !string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset))
                    {
                        if (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                        {
                            SQL += ", @BloombergCode ";
                            SQL += ", @ISINCode ";
                            SQL += ", @Asset_Group ";
                            SQL += ", @AssetExemption ";
                        }
                    }

                    if (FH_Mon == true)
                    {
                        SQL += ", @FHMon ";
                    }
                    if (FH_Tue == true)
                    {
                        SQL += ", @FHTue ";
                    }
                    if (FH_Wed == true)
                    {
                        SQL += ", @FHWed ";
                    }
                    if (FH_Thr == true)
                    {
                        SQL += ", @FHThr ";
                    }
                    // Four values fill IsVerify, Verified_By, Verified_At and IsPending in that
                    // order: the literal 'N', the caller's userID, the server time from getdate(),
                    // and the literal 'P'.
                    if (StrUseMakerCheckerInAssetDef == "Y" || StrUseMakerCheckerInAssetDef == "YES")
                    {
                        SQL += ", 'N' " + '\r';
                        SQL += ",@userID ";
                        SQL += ",getdate() " + '\r';
                        SQL += ", 'P' " + '\r';
                    }
                    // These two close the VALUES list to match the last two columns,
                    // [Industry\Sector] and Delisted.
                    SQL += ", @Sector   ";
                    SQL += ", @Delisted ";
                    SQL += ")";
                }
                else
                {
                    // Same accessor rule as the insert branch: a new accessor and transaction are
                    // opened only when none was passed in.
                    if (objAcc == null)
                    {
                        objAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        objAcc.BeginTransaction(OnErrorAction.RollBack);
                    }

                    SQL = "";
                    // The update always sets the core columns and never sets ID or Code. Those two
                    // only pick the row in the WHERE clause.
                    SQL = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WRLC() + '\r';
                    SQL += " SET LongName= @LongName ";
                    SQL += ", QuotedAgainst= @QuotedAgainst ";
                    SQL += ", QuotationOrder= @QuotationOrder  ";
                    SQL += ", DecimalAmount= @DecimalAmount ";
                    SQL += ", DecimalRate= @DecimalRate ";
                    SQL += ", YearBasisShortTerm= @YearBasisShortTerm ";
                    SQL += ", YearBasisLongTerm= @YearBasisLongTerm ";
                    SQL += ", GeoCity= @GeoCity ";
                    SQL += ", GeoCountry= @GeoCountry ";
                    SQL += ", GeoRegion= @GeoRegion ";
                    SQL += ", FixedHolidayFriday= @FixedHolidayFriday ";
                    SQL += ", FixedHolidaySaturday= @FixedHolidaySaturday ";
                    SQL += ", FixedHolidaySunday= @FixedHolidaySunday ";
                    SQL += ", SettlementCutoff= @SettlementCutoff ";
                    SQL += ", SettlementMode= @SettlementMode ";
                    SQL += ", SettlementRealTime= @SettlementRealTime ";
                    SQL += ", Misc1= @Misc1";
                    SQL += ", Misc2= @Misc2";
                    SQL += ", Misc3= @Misc3";
                    SQL += ", Remark= @Remark";
                    SQL += ", DisplayPriority= @DisplayPriority";
                    SQL += ", DisplayColor=  @DisplayColor";
                    SQL += ", AlternateIdentifierAlias= @AlternateIdentifierAlias";
                    SQL += ", AlternateIdentifierAmount= @AlternateIdentifierAmount";
                    SQL += ", AlternateIdentifierNumeric= @AlternateIdentifierNumeric";
                    SQL += ", TypeMarket= @TypeMarket";
                    SQL += ", TypeAsset= @TypeAsset";
                    SQL += ", CategoryRisk= @CategoryRisk";
                    SQL += ", CategoryGroup= @CategoryGroup";
                    SQL += ", RiskIRVol= @RiskIRVol";
                    SQL += ", RiskFXVol= @RiskFXVol";
                    SQL += ", ActivationFlag= @ActivationFlag";
                    SQL += ", LotSize= @LotSize";
                    SQL += ", Unit= @Unit";
                    SQL += ", QuoteType= @QuoteType";
                    // The update binds its own sequence of parameters. Slots from 35 onward hold
                    // different names than on insert, so each branch's array is self-contained.
                    Parameters[0] = oConn.GetINParameter("@LongName", IUdt_AssetDef.LongName == null ? "" : IUdt_AssetDef.LongName, DbType.String);
                    Parameters[1] = oConn.GetINParameter("@QuotedAgainst", IUdt_AssetDef.QuotedAgainst == null ? "" : IUdt_AssetDef.QuotedAgainst, DbType.String);
                    Parameters[2] = oConn.GetINParameter("@QuotationOrder", IUdt_AssetDef.QuotationOrder == null ? "" : IUdt_AssetDef.QuotationOrder, DbType.String);
                    Parameters[3] = oConn.GetINParameter("@DecimalAmount", IUdt_AssetDef.DecimalAmount.ToString(), DbType.String);
                    Parameters[4] = oConn.GetINParameter("@DecimalRate", IUdt_AssetDef.DecimalRate.ToString(), DbType.String);
                    Parameters[5] = oConn.GetINParameter("@YearBasisShortTerm", IUdt_AssetDef.YearBasisShortTerm.ToString(), DbType.String);
                    Parameters[6] = oConn.GetINParameter("@YearBasisLongTerm", IUdt_AssetDef.YearBasisLongTerm.ToString(), DbType.String);
                    // On update, GeoCity, GeoCountry, GeoRegion, SettlementCutoff, SettlementMode,
                    // Remark, TypeMarket, TypeAsset, CategoryRisk and CategoryGroup are passed
                    // without the null-to-"" substitution the insert applies.
                    Parameters[7] = oConn.GetINParameter("@GeoCity", IUdt_AssetDef.GeoCity, DbType.String);
                    Parameters[8] = oConn.GetINParameter("@GeoCountry", IUdt_AssetDef.GeoCountry, DbType.String);
                    Parameters[9] = oConn.GetINParameter("@GeoRegion", IUdt_AssetDef.GeoRegion, DbType.String);
                    Parameters[10] = oConn.GetINParameter("@FixedHolidayFriday", IUdt_AssetDef.FixedHolidayFriday.ToString(), DbType.String);
                    Parameters[11] = oConn.GetINParameter("@FixedHolidaySaturday", IUdt_AssetDef.FixedHolidaySaturday.ToString(), DbType.String);
                    Parameters[12] = oConn.GetINParameter("@FixedHolidaySunday", IUdt_AssetDef.FixedHolidaySunday.ToString(), DbType.String);
                    Parameters[13] = oConn.GetINParameter("@SettlementCutoff", IUdt_AssetDef.SettlementCutoff, DbType.String);
                    Parameters[14] = oConn.GetINParameter("@SettlementMode", IUdt_AssetDef.SettlementMode, DbType.String);
                    Parameters[15] = oConn.GetINParameter("@SettlementRealTime", IUdt_AssetDef.SettlementRealTime.ToString(), DbType.String);
                    Parameters[16] = oConn.GetINParameter("@Misc1", IUdt_AssetDef.Misc1 == null ? "" : IUdt_AssetDef.Misc1, DbType.String);
                    Parameters[17] = oConn.GetINParameter("@Misc2", IUdt_AssetDef.Misc2 == null ? "" : IUdt_AssetDef.Misc2, DbType.String);
                    Parameters[18] = oConn.GetINParameter("@Misc3", IUdt_AssetDef.Misc3 == null ? "" : IUdt_AssetDef.Misc3, DbType.String);
                    Parameters[19] = oConn.GetINParameter("@Remark", IUdt_AssetDef.Remark, DbType.String);
                    Parameters[20] = oConn.GetINParameter("@DisplayPriority", IUdt_AssetDef.DisplayPriority.ToString(), DbType.String);
                    Parameters[21] = oConn.GetINParameter("@DisplayColor", IUdt_AssetDef.DisplayColor.ToString(), DbType.String);
                    Parameters[22] = oConn.GetINParameter("@AlternateIdentifierAlias", IUdt_AssetDef.AlternateIdentifierAlias == null ? "" : IUdt_AssetDef.AlternateIdentifierAlias, DbType.String);
                    Parameters[23] = oConn.GetINParameter("@AlternateIdentifierAmount", IUdt_AssetDef.AlternateIdentifierAmount == null ? "" : IUdt_AssetDef.AlternateIdentifierAmount, DbType.String);
                    Parameters[24] = oConn.GetINParameter("@AlternateIdentifierNumeric", IUdt_AssetDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                    Parameters[25] = oConn.GetINParameter("@TypeMarket", IUdt_AssetDef.TypeMarket, DbType.String);
                    Parameters[26] = oConn.GetINParameter("@TypeAsset", IUdt_AssetDef.TypeAsset, DbType.String);
                    Parameters[27] = oConn.GetINParameter("@CategoryRisk", IUdt_AssetDef.CategoryRisk, DbType.String);
                    Parameters[28] = oConn.GetINParameter("@CategoryGroup", IUdt_AssetDef.CategoryGroup, DbType.String);
                    Parameters[29] = oConn.GetINParameter("@RiskIRVol", IUdt_AssetDef.RiskIRVol.ToString(), DbType.String);
                    Parameters[30] = oConn.GetINParameter("@RiskFXVol", IUdt_AssetDef.RiskFXVol.ToString(), DbType.String);
                    Parameters[31] = oConn.GetINParameter("@ActivationFlag", IUdt_AssetDef.ActivationFlag.ToString(), DbType.String);
                    Parameters[32] = oConn.GetINParameter("@LotSize", IUdt_AssetDef.LotSize.ToString(), DbType.String);
                    Parameters[33] = oConn.GetINParameter("@Unit", IUdt_AssetDef.Unit.ToString(), DbType.String);
                    Parameters[34] = oConn.GetINParameter("@QuoteType", IUdt_AssetDef.QuoteType == null ? "" : IUdt_AssetDef.QuoteType, DbType.String);
                    Parameters[35] = oConn.GetINParameter("@Restricted", IUdt_AssetDef.Restricted.ToString(), DbType.String);
                    Parameters[36] = oConn.GetINParameter("@Equity_Asset_Class", IUdt_AssetDef.Equity_Asset_Class, DbType.String);
                    Parameters[37] = oConn.GetINParameter("@Equity_Risk_Score", IUdt_AssetDef.Equity_Risk_Score.ToString(), DbType.String);
                    Parameters[38] = oConn.GetINParameter("@AlternateLongName", IUdt_AssetDef.AlternateLongName, DbType.String);
                    Parameters[39] = oConn.GetINParameter("@RateInterpolationBasis", IUdt_AssetDef.RateInterpolationBasis, DbType.String);
                    Parameters[40] = oConn.GetINParameter("@NDF", IUdt_AssetDef.NDF, DbType.String);
                    Parameters[41] = oConn.GetINParameter("@Denominationcurrency", IUdt_AssetDef.Denominationcurrency, DbType.String);
                    Parameters[42] = oConn.GetINParameter("@Assetname", IUdt_AssetDef.Assetname, DbType.String);
                    Parameters[43] = oConn.GetINParameter("@NewlyCreated", IUdt_AssetDef.NewlyCreated, DbType.String);
                    Parameters[44] = oConn.GetINParameter("@BloombergCode", IUdt_AssetDef.BloombergCode == null ? "" : IUdt_AssetDef.BloombergCode, DbType.String);
                    Parameters[45] = oConn.GetINParameter("@ISINCode", IUdt_AssetDef.ISINCode == null ? "" : IUdt_AssetDef.ISINCode, DbType.String);
                    Parameters[46] = oConn.GetINParameter("@Asset_Group", IUdt_AssetDef.Asset_Group == null ? "" : IUdt_AssetDef.Asset_Group, DbType.String);
                    Parameters[47] = oConn.GetINParameter("@AssetExemption", IUdt_AssetDef.AssetExemption == null ? "" : IUdt_AssetDef.AssetExemption, DbType.String);
                    Parameters[48] = oConn.GetINParameter("@FHMon", IUdt_AssetDef.FHMon.ToString(), DbType.String);
                    Parameters[49] = oConn.GetINParameter("@FHTue", IUdt_AssetDef.FHTue.ToString(), DbType.String);
                    Parameters[50] = oConn.GetINParameter("@FHWed", IUdt_AssetDef.FHWed.ToString(), DbType.String);
                    Parameters[51] = oConn.GetINParameter("@FHThr", IUdt_AssetDef.FHThr.ToString(), DbType.String);
                    Parameters[52] = oConn.GetINParameter("@Suspended", IUdt_AssetDef.Suspended, DbType.String);
                    Parameters[53] = oConn.GetINParameter("@Suspendedat", IUdt_AssetDef.Suspendedat, DbType.String);
                    Parameters[54] = oConn.GetINParameter("@MaturityDate", IUdt_AssetDef.MaturityDate, DbType.String);
                    Parameters[55] = oConn.GetINParameter("@Delisted", IUdt_AssetDef.Delisted, DbType.String);
                    Parameters[56] = oConn.GetINParameter("@Sector", IUdt_AssetDef.Sector == null ? "" : IUdt_AssetDef.Sector, DbType.String);
                    // The row's existing ID is bound as a string for the WHERE clause. It is not
                    // among the SET assignments.
                    Parameters[57] = oConn.GetINParameter("@ID", IUdt_AssetDef.ID.ToString(), DbType.String);
                    Parameters[58] = oConn.GetINParameter("@Code", IUdt_AssetDef.Code, DbType.String);

                    // On update, each optional column is assigned only if the table has it. Unlike
                    // the insert, there is no separate values list to keep in step.
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        SQL += ", Restricted=@Restricted ";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        SQL += ", Equity_Asset_Class=@Equity_Asset_Class ";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
                    {
                        SQL = SQL + ", Equity_Risk_Score=@Equity_Risk_Score ";
                    }
                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        SQL += ", AlternateLongName= @AlternateLongName ";
                    }
                    // Always assigned, even when RateInterpolationBasis is null on the object.
                    SQL = SQL + ",RateInterpolationBasis =@RateInterpolationBasis ";
                    // Same case-insensitive "Y"/"YES" test as the insert. When the flag is off,
                    // AD_NDF_YN keeps its stored value.
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        SQL = SQL + ",AD_NDF_YN = @NDF";
                    }
                    if (ShowExtraFieldforChineasesupport.ToUpper() == "Y" | ShowExtraFieldforChineasesupport.ToUpper() == "YES")
                    {
                        SQL = SQL + ",AlternateDenominationCurrency =@Denominationcurrency ";
                        SQL = SQL + ",AlternateAssetName = @Assetname ";
                        SQL = SQL + ",NEWLY_Listed_YN = @NewlyCreated";
                    }
                    // The equity columns are set only when both types are present and neither is
                    // FX. Here the types are trimmed and upper-cased before comparing, unlike the
                    // insert condition.
                    if (Strings.UCase(Strings.Trim(IUdt_AssetDef.TypeMarket)) != "FX" & Strings.UCase(Strings.Trim(IUdt_AssetDef.TypeAsset)) != "FX" & !string.IsNullOrEmpty(IUdt_AssetDef.TypeAsset) & !string.IsNullOrEmpty(IUdt_AssetDef.TypeMarket))
                    {
                        // For example, TypeMarket " fx " becomes "FX" after trimming and
                        // upper-casing, so this update skips the equity columns, while an insert
                        // with the same value would include them.
                        if (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                        {
                            SQL += ",Bloomberg_Code =  @BloombergCode ";
                            SQL += ",ISIN_code =       @ISINCode ";
                            SQL += ",Asset_Group =     @Asset_Group ";
                            SQL += ",AssetExemption =  @AssetExemption ";
                        }
                    }

                    // The weekday columns are assigned only when the class-level flags are true.
                    // Otherwise their stored values stay unchanged.
                    if (FH_Mon == true)
                    {
                        SQL += ",FixedHolidayMonday = @FHMon ";
                    }
                    if (FH_Tue == true)
                    {
                        SQL += ",FixedHolidayTuesday = @FHTue ";
                    }
                    if (FH_Wed == true)
                    {
                        SQL += ",FixedHolidayWednesday =@FHWed ";
                    }
                    if (FH_Thr == true)
                    {
                        SQL += ",FixedHolidayThursday =@FHThr ";
                    }
                    // Any update made with the flag set puts IsVerify back to 'N' and IsPending
                    // back to 'P'. Verified_By and Verified_At are left as they were. The match is
                    // exact, as on insert.
                    if ((StrUseMakerCheckerInAssetDef == "Y" || StrUseMakerCheckerInAssetDef == "YES"))
                    {
                        SQL += ",IsVerify = 'N' " + '\r';
                        SQL += ",IsPending = 'P' " + '\r';
                    }

                    // Suspension, delisting and sector are always overwritten on update, using the
                    // same parameter names the insert binds.
                    SQL += ",Suspension_YN =@Suspended ";
                    SQL += ",Suspended_At =@Suspendedat";
                    SQL += ",draft_Suspended_At =@MaturityDate ";
                    SQL += ",Delisted =@Delisted ";
                    SQL += ",[Industry\\Sector] =@Sector ";
                    // Both ID and Code must match the stored row. A changed Code on the object
                    // therefore targets no row instead of renaming the asset.
                    SQL += " WHERE" + '\r';
                    SQL += " ID=@ID";
                    SQL += " AND Code=@Code";
                }

                // A true result commits and returns true. A false result rolls back and returns
                // false. An exception goes to the catch block.
                if (objAcc.ExecuteSQL(SQL, Parameters) == true)
                {
                    // The commit runs on the accessor in use, whether it was opened here or passed
                    // in by the caller.
                    objAcc.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    // Rolling back on a false result undoes any work done earlier on the same
                    // accessor, including a caller's work when the caller supplied the accessor.
                    objAcc.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception exc)
            {
                // Rolls back before rethrowing, then drops the local accessor reference. The new
                // exception keeps the original as its inner exception, and its message starts with
                // the fixed "Error occurred at DB_InsertUpdate_AssetDef :" prefix.
                objAcc.RollBackTransaction(true);
                objAcc = null;
                throw new Exception("Error occurred at DB_InsertUpdate_AssetDef :" + exc.Message, exc);

            }
            finally
            {
                // Runs after success, failure and exceptions alike. It clears the class-level
                // oConn and SQL members, while the local SQL text simply goes out of scope.
                oConn = null;
                this.SQL = null;

            }
        }
    }
}
