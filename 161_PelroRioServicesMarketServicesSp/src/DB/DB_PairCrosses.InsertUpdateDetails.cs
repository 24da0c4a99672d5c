/*
 * Inserts or updates one row of the CrossDef table from a DCPairCrossesReq request, using a single
 * parameterised SQL statement. Every request field is first bound to a fixed slot in a parameter
 * array. The database schema is then probed to see which optional columns exist, and those probes
 * are combined with several Y/YES switch arguments to decide which columns the statement names.
 * The insert path builds a column list and a VALUES list that must stay in the same order; the
 * update path builds a SET list and locates the row by ID and Code. The connection field oConn is
 * created on demand, kept across calls and dropped after a failure so the next call builds a fresh
 * one.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    internal partial class DB_PairCrosses
    {
        /// <summary>
        /// Returns the boolean that ExecuteSQL reports for the built statement. I_InsertUpdateType
        /// chooses the branch: null or empty is treated as "I" (insert), and any other value,
        /// including lowercase "i", takes the update branch because the test is case-sensitive. The
        /// switch arguments strUseNDFField, strCaptureExternalCodeForYearBasis,
        /// strFXBOS_ShowAdditional_Fields_For_EQ_AssetType and strShowCutOffTimeOnCrodssDef have
        /// ToString() called on them. A null in any of them therefore throws inside the try and
        /// surfaces as the wrapped exception. strUsePairLevelDeltaHedgeSpotSpread and
        /// strCaptureExternalOptionPositionSystemStaticField1 are compared directly, so a null
        /// there simply leaves their column out.
        /// </summary>
        public bool DB_InsertUpdateCrossDefDetails(string strShowCutOffTimeOnCrodssDef, string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string strCaptureExternalOptionPositionSystemStaticField1, string strCaptureExternalCodeForYearBasis, string strUsePairLevelDeltaHedgeSpotSpread, string I_InsertUpdateType, PelroRio.Services.MarketServices.DataContract.DCPairCrossesReq IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote, string strUseNDFField)
        {
            // Stays empty until the insert or update branch is chosen; only one complete statement
            // is ever built per call.
            string strQuery = "";
            // oConn is a member of the class shared by every call on this object. It is created
            // lazily against the definition database and reused afterwards. The catch block sets
            // it back to null, so the call after a failure comes through here and gets a new
            // accessor.
            if (((oConn == null)))
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            try
            {
                // The array has 100 slots, and each field has a fixed index. Slot 0 and slots 2 to
                // 69 are filled up front, whether or not the statement ends up naming that
                // parameter. Slot 1 is reserved for @lngID and is only filled on the insert path
                // when the table does not generate IDs itself. The parameter names given here must
                // match the @names written into the SQL text below.
                System.Data.IDbDataParameter[] strParams = new System.Data.IDbDataParameter[100];
                // @ID is only referenced by the update's WHERE clause. An insert either lets the
                // database generate the ID or supplies @lngID instead.
                strParams[0] = oConn.GetINParameter("@ID", IUdt_CrossDef.ID.ToString(), DbType.String);

                // A null text field is sent as an empty string, never as a database NULL. Text
                // fields are passed as they come.
                strParams[2] = oConn.GetINParameter("@Code", (IUdt_CrossDef.Code == null) ? "" : IUdt_CrossDef.Code.ToString(), DbType.String);
                strParams[3] = oConn.GetINParameter("@LongName", (IUdt_CrossDef.LongName == null) ? "" : IUdt_CrossDef.LongName.ToString(), DbType.String);
                strParams[4] = oConn.GetINParameter("@Asset1", (IUdt_CrossDef.Asset1 == null) ? "" : IUdt_CrossDef.Asset1.ToString(), DbType.String);
                strParams[5] = oConn.GetINParameter("@Asset2", (IUdt_CrossDef.Asset2 == null) ? "" : IUdt_CrossDef.Asset2.ToString(), DbType.String);
                // Fields like this one get no null substitution: their ToString() text is bound as
                // a string (a value of 4 is sent as "4"), and the database converts it to the
                // column's type.
                strParams[6] = oConn.GetINParameter("@Asset1ID", IUdt_CrossDef.Asset1ID.ToString(), DbType.String);
                strParams[7] = oConn.GetINParameter("@Asset2ID", IUdt_CrossDef.Asset2ID.ToString(), DbType.String);
                strParams[8] = oConn.GetINParameter("@DecimalAmount", IUdt_CrossDef.DecimalAmount.ToString(), DbType.String);
                strParams[9] = oConn.GetINParameter("@DecimalRate", IUdt_CrossDef.DecimalRate.ToString(), DbType.String);
                strParams[10] = oConn.GetINParameter("@PointShift", IUdt_CrossDef.PointShift.ToString(), DbType.String);
                strParams[11] = oConn.GetINParameter("@YearBasisShortTerm", IUdt_CrossDef.YearBasisShortTerm.ToString(), DbType.String);
                strParams[12] = oConn.GetINParameter("@YearBasisLongTerm", IUdt_CrossDef.YearBasisLongTerm.ToString(), DbType.String);
                strParams[13] = oConn.GetINParameter("@AssetCross", (IUdt_CrossDef.AssetCross == null) ? "" : IUdt_CrossDef.AssetCross.ToString(), DbType.String);
                strParams[14] = oConn.GetINParameter("@AssetOrder", (IUdt_CrossDef.AssetOrder == null) ? "" : IUdt_CrossDef.AssetOrder.ToString(), DbType.String);
                strParams[15] = oConn.GetINParameter("@GeoCity", (IUdt_CrossDef.GeoCity == null) ? "" : IUdt_CrossDef.GeoCity.ToString(), DbType.String);
                strParams[16] = oConn.GetINParameter("@GeoCountry", (IUdt_CrossDef.GeoCountry == null) ? "" : IUdt_CrossDef.GeoCountry.ToString(), DbType.String);
                strParams[17] = oConn.GetINParameter("@GeoRegion", (IUdt_CrossDef.GeoRegion == null) ? "" : IUdt_CrossDef.GeoRegion.ToString(), DbType.String);
                // The three fixed-holiday weekday values are bound the same way, as the text of
                // the request values, with no null check.
                strParams[18] = oConn.GetINParameter("@FixedHolidayFriday", IUdt_CrossDef.FixedHolidayFriday.ToString(), DbType.String);
                strParams[19] = oConn.GetINParameter("@FixedHolidaySaturday", IUdt_CrossDef.FixedHolidaySaturday.ToString(), DbType.String);
                strParams[20] = oConn.GetINParameter("@FixedHolidaySunday", IUdt_CrossDef.FixedHolidaySunday.ToString(), DbType.String);
                strParams[21] = oConn.GetINParameter("@SettlementCutoff", (IUdt_CrossDef.SettlementCutoff == null) ? "" : IUdt_CrossDef.SettlementCutoff.ToString(), DbType.String);
                strParams[22] = oConn.GetINParameter("@SettlementMode", (IUdt_CrossDef.SettlementMode == null) ? "" : IUdt_CrossDef.SettlementMode.ToString(), DbType.String);
                strParams[23] = oConn.GetINParameter("@SettlementRealTime", IUdt_CrossDef.SettlementRealTime.ToString(), DbType.String);
                strParams[24] = oConn.GetINParameter("@Misc1", (IUdt_CrossDef.Misc1 == null) ? "" : IUdt_CrossDef.Misc1.ToString(), DbType.String);
                strParams[25] = oConn.GetINParameter("@Misc2", (IUdt_CrossDef.Misc2 == null) ? "" : IUdt_CrossDef.Misc2.ToString(), DbType.String);
                strParams[26] = oConn.GetINParameter("@Misc3", (IUdt_CrossDef.Misc3 == null) ? "" : IUdt_CrossDef.Misc3.ToString(), DbType.String);
                strParams[27] = oConn.GetINParameter("@Remark", (IUdt_CrossDef.Remark == null) ? "" : IUdt_CrossDef.Remark.ToString(), DbType.String);
                strParams[28] = oConn.GetINParameter("@DisplayPriority", IUdt_CrossDef.DisplayPriority.ToString(), DbType.String);
                strParams[29] = oConn.GetINParameter("@DisplayColor", IUdt_CrossDef.DisplayColor.ToString(), DbType.String);
                // Same null-to-empty rule as the neighbouring text fields, written as an if/else
                // instead of a conditional expression.
                if ((IUdt_CrossDef.AlternateIdentifierAlias == null))
                {
                    strParams[30] = oConn.GetINParameter("@AlternateIdentifierAlias", "", DbType.String);
                }
                else
                {
                    {
                        strParams[30] = oConn.GetINParameter("@AlternateIdentifierAlias", IUdt_CrossDef.AlternateIdentifierAlias.ToString(), DbType.String);
                    }
                }
                strParams[31] = oConn.GetINParameter("@AlternateIdentifierAmount", (IUdt_CrossDef.AlternateIdentifierAmount == null) ? "" : IUdt_CrossDef.AlternateIdentifierAmount.ToString(), DbType.String);
                strParams[32] = oConn.GetINParameter("@AlternateIdentifierNumeric", IUdt_CrossDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                strParams[33] = oConn.GetINParameter("@TypeMarket", (IUdt_CrossDef.TypeMarket == null) ? "" : IUdt_CrossDef.TypeMarket.ToString(), DbType.String);
                strParams[34] = oConn.GetINParameter("@TypeAsset", (IUdt_CrossDef.TypeAsset == null) ? "" : IUdt_CrossDef.TypeAsset.ToString(), DbType.String);
                strParams[35] = oConn.GetINParameter("@CategoryRisk", (IUdt_CrossDef.CategoryRisk == null) ? "" : IUdt_CrossDef.CategoryRisk.ToString(), DbType.String);
                strParams[36] = oConn.GetINParameter("@CategoryGroup", (IUdt_CrossDef.CategoryGroup == null) ? "" : IUdt_CrossDef.CategoryGroup.ToString(), DbType.String);
                strParams[37] = oConn.GetINParameter("@RiskIRVol", IUdt_CrossDef.RiskIRVol.ToString(), DbType.String);
                strParams[38] = oConn.GetINParameter("@RiskFXVol", IUdt_CrossDef.RiskFXVol.ToString(), DbType.String);
                strParams[39] = oConn.GetINParameter("@ActivationFlag", IUdt_CrossDef.ActivationFlag.ToString(), DbType.String);
                strParams[40] = oConn.GetINParameter("@LotSize", IUdt_CrossDef.LotSize.ToString(), DbType.String);
                strParams[41] = oConn.GetINParameter("@Unit", IUdt_CrossDef.Unit.ToString(), DbType.String);
                // RateSave is reduced to a flag. A null value sends "", a value that upper-cases
                // to "Y" sends "1", and anything else sends "0". For example, "y" gives "1", while
                // "N" or "yes" give "0".
                strParams[42] = oConn.GetINParameter("@RateSave", (IUdt_CrossDef.RateSave == null) ? "" : (Strings.UCase(IUdt_CrossDef.RateSave) == "Y" ? 1 : 0).ToString(), DbType.String);
                strParams[43] = oConn.GetINParameter("@QuoteType", (IUdt_CrossDef.QuoteType == null) ? "" : IUdt_CrossDef.QuoteType.ToString(), DbType.String);
                // @TRDS_YN is the value stored in the ExternalRate_YN column by both the insert
                // and the update; the parameter and column names differ.
                strParams[44] = oConn.GetINParameter("@TRDS_YN", (IUdt_CrossDef.TRDS_YN == null) ? "" : IUdt_CrossDef.TRDS_YN.ToString(), DbType.String);
                strParams[45] = oConn.GetINParameter("@Bid_Calc_Method", (IUdt_CrossDef.Bid_Calc_Method == null) ? "" : IUdt_CrossDef.Bid_Calc_Method.ToString(), DbType.String);
                strParams[46] = oConn.GetINParameter("@Ask_Calc_Method", (IUdt_CrossDef.Ask_Calc_Method == null) ? "" : IUdt_CrossDef.Ask_Calc_Method.ToString(), DbType.String);
                strParams[47] = oConn.GetINParameter("@Left_USD_Pair", (IUdt_CrossDef.Left_USD_Pair == null) ? "" : IUdt_CrossDef.Left_USD_Pair.ToString(), DbType.String);
                strParams[48] = oConn.GetINParameter("@Right_USD_Pair", (IUdt_CrossDef.Right_USD_Pair == null) ? "" : IUdt_CrossDef.Right_USD_Pair.ToString(), DbType.String);
                strParams[49] = oConn.GetINParameter("@Delta_Reference_Ccy", (IUdt_CrossDef.Delta_Reference_Ccy == null) ? "" : IUdt_CrossDef.Delta_Reference_Ccy.ToString(), DbType.String);
                // @NDF is bound on every call but only reaches the SQL when strUseNDFField is Y or
                // YES, where it fills CD_NDF_YN.
                strParams[50] = oConn.GetINParameter("@NDF", (IUdt_CrossDef.NDF == null) ? "" : IUdt_CrossDef.NDF.ToString(), DbType.String);
                strParams[51] = oConn.GetINParameter("@CCY1BasisExtCode", (IUdt_CrossDef.CCY1BasisExtCode == null) ? "" : IUdt_CrossDef.CCY1BasisExtCode.ToString(), DbType.String);
                strParams[52] = oConn.GetINParameter("@CCY2BasisExtCode", (IUdt_CrossDef.CCY2BasisExtCode == null) ? "" : IUdt_CrossDef.CCY2BasisExtCode.ToString(), DbType.String);
                // This is the request's own delta-hedge spread value. The method argument
                // strUsePairLevelDeltaHedgeSpotSpread only decides whether the
                // Delta_Hedge_Spot_Spread column is written.
                strParams[53] = oConn.GetINParameter("@UsePairLevelDeltaHedgeSpotSpread", (IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread == null) ? "" : IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread.ToString(), DbType.String);
                strParams[54] = oConn.GetINParameter("@ExternalOptionPositionSystemStaticField1Value", (IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value == null) ? "" : IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value.ToString(), DbType.String);
                // Asset_group and the two trade-time values are bound here, but whether they
                // appear in the statement depends on the market/asset type tests and the switch
                // arguments further down.
                strParams[55] = oConn.GetINParameter("@Asset_group", (IUdt_CrossDef.Asset_group == null) ? "" : IUdt_CrossDef.Asset_group.ToString(), DbType.String);
                strParams[56] = oConn.GetINParameter("@Trade_Time_Start", (IUdt_CrossDef.Trade_Time_Start == null) ? "" : IUdt_CrossDef.Trade_Time_Start.ToString(), DbType.String);
                strParams[57] = oConn.GetINParameter("@Trade_Time_End", (IUdt_CrossDef.Trade_Time_End == null) ? "" : IUdt_CrossDef.Trade_Time_End.ToString(), DbType.String);
                strParams[58] = oConn.GetINParameter("@Spot_Factor", (IUdt_CrossDef.Spot_Factor == null) ? "" : IUdt_CrossDef.Spot_Factor.ToString(), DbType.String);
                // These two parameters are only used when the schema probes below set the
                // Spot_Factor_RevalRate and Ext_Ref_location members to true.
                strParams[59] = oConn.GetINParameter("@Spot_Factor_RevalRate", (IUdt_CrossDef.Spot_Factor_RevalRate == null) ? "" : IUdt_CrossDef.Spot_Factor_RevalRate.ToString(), DbType.String);
                strParams[60] = oConn.GetINParameter("@Ext_Ref_location", (IUdt_CrossDef.Ext_Ref_location == null) ? "" : IUdt_CrossDef.Ext_Ref_location.ToString(), DbType.String);
                strParams[61] = oConn.GetINParameter("@Source_Delta_Type_Term", (IUdt_CrossDef.Source_Delta_Type_Term == null) ? "" : IUdt_CrossDef.Source_Delta_Type_Term.ToString(), DbType.String);
                strParams[62] = oConn.GetINParameter("@Source_Smile_Input_Term", (IUdt_CrossDef.Source_Smile_Input_Term == null) ? "" : IUdt_CrossDef.Source_Smile_Input_Term.ToString(), DbType.String);
                strParams[63] = oConn.GetINParameter("@Source_ATM_Type", (IUdt_CrossDef.Source_ATM_Type == null) ? "" : IUdt_CrossDef.Source_ATM_Type.ToString(), DbType.String);

                // The four FX decimal/factor values are only used when their columns exist in both
                // CrossDef and its log table, as probed below.
                strParams[64] = oConn.GetINParameter("@FX_Spot_DecimalRate", (IUdt_CrossDef.FX_Spot_DecimalRate == null) ? "" : IUdt_CrossDef.FX_Spot_DecimalRate.ToString(), DbType.String);
                strParams[65] = oConn.GetINParameter("@FX_Swap_DecimalRate", (IUdt_CrossDef.FX_Swap_DecimalRate == null) ? "" : IUdt_CrossDef.FX_Swap_DecimalRate.ToString(), DbType.String);
                strParams[66] = oConn.GetINParameter("@FX_Spot_Factor", (IUdt_CrossDef.FX_Spot_Factor == null) ? "" : IUdt_CrossDef.FX_Spot_Factor.ToString(), DbType.String);
                strParams[67] = oConn.GetINParameter("@FX_Swap_Factor", (IUdt_CrossDef.FX_Swap_Factor == null) ? "" : IUdt_CrossDef.FX_Swap_Factor.ToString(), DbType.String);

                strParams[68] = oConn.GetINParameter("@IsVerify", (IUdt_CrossDef.IsVerify == null) ? "" : IUdt_CrossDef.IsVerify.ToString(), DbType.String);
                strParams[69] = oConn.GetINParameter("@IsPending", (IUdt_CrossDef.IsPending == null) ? "" : IUdt_CrossDef.IsPending.ToString(), DbType.String);

                // Unlike the probes further down, the bid and ask calculation-method checks only
                // look at CrossDef, not at its log table.
                bool SP_isBidFieldAvailableForColumn = false;
                bool SP_isAskFieldAvailableForColumn = false;

                if (oConn.ColumnExists("CrossDef", "Bid_Calculation_Method"))
                {
                    SP_isBidFieldAvailableForColumn = true;
                }
                // Defaulting here means a caller that passes nothing gets an insert. Any non-empty
                // value other than exactly "I" is handled as an update.
                if (string.IsNullOrEmpty(I_InsertUpdateType))
                {
                    I_InsertUpdateType = "I";
                }
                if (oConn.ColumnExists("CrossDef", "Ask_Calculation_Method"))
                {
                    SP_isAskFieldAvailableForColumn = true;
                }

                // This flag and the five below are members of the class, not locals, so each probe
                // result stays on the object after the call. Each flag is true only when the
                // column exists in both CrossDef and its log table. The non-short-circuit & runs
                // both ColumnExists calls even when the first returns false.
                if (oConn.ColumnExists("CrossDef", "spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log", "spot_factor_revalrate"))
                    Spot_Factor_RevalRate = true;
                else
                    Spot_Factor_RevalRate = false;

                if (oConn.ColumnExists("CrossDef", "CD_Ext_Ref_Location") & oConn.ColumnExists("CrossDef_log", "CD_Ext_Ref_Location"))
                    Ext_Ref_location = true;
                else
                    Ext_Ref_location = false;
                if (oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Spot_DecimalRate"))
                    FX_Spot_DecimalRate = true;
                else
                    FX_Spot_DecimalRate = false;
                if (oConn.ColumnExists("CrossDef", "FX_Swap_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Swap_DecimalRate"))
                    FX_Swap_DecimalRate = true;
                else
                    FX_Swap_DecimalRate = false;
                if (oConn.ColumnExists("CrossDef", "FX_Spot_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Spot_Factor"))
                    FX_Spot_Factor = true;
                else
                    FX_Spot_Factor = false;

                if (oConn.ColumnExists("CrossDef", "FX_Swap_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Swap_Factor"))
                    FX_Swap_Factor = true;
                else
                    FX_Swap_Factor = false;

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                // Identity is probed only for inserts; on the update path bIsIdentity stays false
                // and is not used.
                bool bIsIdentity = false;
                // Case-sensitive comparison: only an uppercase "I" builds an INSERT.
                if (I_InsertUpdateType == "I")
                {
                    bIsIdentity = oConn.IsIdentitySet("CrossDef", "ID");
                    if ((bIsIdentity))
                    {
                        // When ID is an identity column, the database assigns it, so the column
                        // list starts at Code and ID is omitted. The DefinitionDBName..CrossDef
                        // form names the table inside that database under its default schema.
                        strQuery = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + " (\r";
                        strQuery += " Code\r";
                    }
                    else
                    {
                        {
                            // Without identity, the statement must supply ID itself, so ID comes
                            // first and its value is fetched further down.
                            strQuery = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + " (\r";
                            strQuery += " ID\r";
                            strQuery += ", Code\r";
                        }
                    }
                    // The column list from here to the closing parenthesis must match the VALUES
                    // list built after it, entry for entry and in the same order. Each optional
                    // column below is guarded by the same test as its placeholder in the VALUES
                    // part.
                    strQuery += ", LongName\r";
                    strQuery += ", Asset1\r";
                    strQuery += ", Asset2\r";
                    strQuery += ", Asset1ID\r";
                    strQuery += ", Asset2ID\r";
                    strQuery += ", DecimalAmount\r";
                    strQuery += ", DecimalRate\r";
                    strQuery += ", PointShift\r";
                    strQuery += ", YearBasisShortTerm\r";
                    strQuery += ", YearBasisLongTerm\r";
                    strQuery += ", AssetCross\r";
                    strQuery += ", AssetOrder\r";
                    strQuery += ", GeoCity\r";
                    strQuery += ", GeoCountry\r";
                    strQuery += ", GeoRegion\r";
                    strQuery += ", FixedHolidayFriday\r";
                    strQuery += ", FixedHolidaySaturday\r";
                    strQuery += ", FixedHolidaySunday\r";
                    strQuery += ", SettlementCutoff\r";
                    strQuery += ", SettlementMode\r";
                    strQuery += ", SettlementRealTime\r";
                    strQuery += ", Misc1\r";
                    strQuery += ", Misc2\r";
                    strQuery += ", Misc3\r";
                    strQuery += ", Remark\r";
                    strQuery += ", DisplayPriority\r";
                    strQuery += ", DisplayColor\r";
                    strQuery += ", AlternateIdentifierAlias\r";
                    strQuery += ", AlternateIdentifierAmount\r";
                    strQuery += ", AlternateIdentifierNumeric\r";
                    strQuery += ", TypeMarket\r";
                    strQuery += ", TypeAsset\r";
                    strQuery += ", CategoryRisk\r";
                    strQuery += ", CategoryGroup\r";
                    strQuery += ", RiskIRVol\r";
                    strQuery += ", RiskFXVol\r";
                    strQuery += ", ActivationFlag\r";
                    strQuery += ", LotSize\r";
                    strQuery += ", Unit\r";
                    strQuery += ", RateSave\r";
                    strQuery += ", QuoteType\r";
                    // ExternalRate_YN is paired with @TRDS_YN in the VALUES list.
                    strQuery += ", ExternalRate_YN\r";
                    if ((SP_isBidFieldAvailableForColumn))
                    {
                        strQuery += ", Bid_Calculation_Method\r";
                    }
                    if ((SP_isAskFieldAvailableForColumn))
                    {
                        strQuery += ", Ask_Calculation_Method\r";
                    }
                    // Both the bid and ask columns must exist, and UseSpotTwoWayQuote must start
                    // with Y after trimming and upper-casing. For example, " yes" becomes "YES",
                    // its first letter is "Y", and both USD pair columns are added.
                    if (SP_isBidFieldAvailableForColumn & SP_isAskFieldAvailableForColumn && Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
                    {
                        strQuery += ",Left_USD_Pair,Right_USD_Pair";
                    }
                    strQuery += ", Delta_Reference_Ccy\r";

                    // Case-insensitive: "y", "Y", "yes" and "YES" all add the NDF column.
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                        strQuery += ", CD_NDF_YN\r";

                    // Both basis external-code columns are added together under one switch.
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES")
                        strQuery += ", CDF_Ccy1_Basis_Ext_Code,CDF_Ccy2_Basis_Ext_Code \r";

                    // Case-sensitive: only "Y" or "YES" add the column, so "yes" leaves it out.
                    // Since no line break follows, the next clause relies on its leading comma to
                    // separate it.
                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
                        strQuery += ", Delta_Hedge_Spot_Spread";

                    // Same case-sensitive Y/YES rule as the delta-hedge switch above.
                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                        strQuery += ", OPPOS_STATICFIELD1";

                    if (IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX" && strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                        strQuery += ",Asset_Group \r";

                    if (IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX" && strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")
                    {
                        strQuery += ",Trade_Time_Start \r";
                        strQuery += ",Trade_Time_End \r";
                    }

                    // Spot_Factor is always written, whatever the switches are.
                    strQuery += ", Spot_Factor\r";
                    // These flags are the member values set by the schema probes at the top of
                    // this call.
                    if (Spot_Factor_RevalRate)
                    {
                        strQuery += ", spot_factor_revalrate\r";
                    }

                    if (Ext_Ref_location)
                        strQuery += " , CD_Ext_Ref_Location\r";

                    // The three source columns are always included; note that the column name
                    // Source_Atm_Type and the parameter @Source_ATM_Type differ only in case.
                    strQuery += " , Source_Delta_Type_Term \r";
                    strQuery += " , Source_Smile_Input_Term \r";
                    strQuery += " , Source_Atm_Type \r";

                    // Each FX column is added only when its probe found it in both tables,
                    // matching the placeholders added after VALUES.
                    if (FX_Spot_DecimalRate)
                    {
                        strQuery += ",FX_Spot_DecimalRate \r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        strQuery += ",FX_Swap_DecimalRate \r";
                    }
                    if (FX_Spot_Factor)
                    {
                        strQuery += ",FX_Spot_Factor \r";
                    }
                    if (FX_Swap_Factor)
                    {
                        strQuery += ",FX_Swap_Factor \r";
                    }
                    // Closes the column list; the VALUES clause is appended next.
                    strQuery += ")\r";
                    int iNextVal = 0;
                    // Identity case: the value list starts at @Code, mirroring the column list
                    // that omitted ID.
                    if ((bIsIdentity))
                    {
                        strQuery += " VALUES (\r";
                        strQuery += "@Code\r";

                    }
                    else
                    {
                        {
                            // GetNextValue returns the ID to use for CrossDef. It is bound as
                            // @lngID in the reserved slot 1, so the parameter exists before
                            // ExecuteSQL runs the statement that names it.
                            iNextVal = DB_Com_Methods.GetNextValue(oConn, "CrossDef", "ID");
                            lngCDId = iNextVal;
                            strParams[1] = oConn.GetINParameter("@lngID", iNextVal.ToString(), DbType.String);
                            strQuery += " VALUES (\r";
                            strQuery += "@lngID\r";
                            strQuery += ", @Code\r";
                        }
                    }

                    // Placeholders from here on must mirror the column list above, one for one.
                    // Adding a column in one list without the other makes the column and value
                    // counts differ.
                    strQuery += ", @LongName\r";
                    strQuery += ", @Asset1 \r";
                    strQuery += ", @Asset2 \r";
                    strQuery += ", @Asset1ID\r";
                    strQuery += ", @Asset2ID\r";
                    strQuery += ", @DecimalAmount\r";
                    strQuery += ", @DecimalRate\r";
                    strQuery += ", @PointShift\r";
                    strQuery += ", @YearBasisShortTerm\r";
                    strQuery += ", @YearBasisLongTerm\r";
                    strQuery += ", @AssetCross\r";
                    strQuery += ", @AssetOrder\r";
                    strQuery += ", @GeoCity\r";
                    strQuery += ", @GeoCountry\r";
                    strQuery += ", @GeoRegion\r";
                    strQuery += ", @FixedHolidayFriday\r";
                    strQuery += ", @FixedHolidaySaturday\r";
                    strQuery += ", @FixedHolidaySunday\r";
                    strQuery += ", @SettlementCutoff\r";
                    strQuery += ", @SettlementMode\r";
                    strQuery += ", @SettlementRealTime\r";
                    strQuery += ", @Misc1\r";
                    strQuery += ", @Misc2\r";
                    strQuery += ", @Misc3\r";
                    strQuery += ", @Remark\r";
                    strQuery += ", @DisplayPriority\r";
                    strQuery += ", @DisplayColor\r";
                    strQuery += ", @AlternateIdentifierAlias\r";
                    strQuery += ", @AlternateIdentifierAmount\r";
                    strQuery += ", @AlternateIdentifierNumeric\r";
                    strQuery += ", @TypeMarket\r";
                    strQuery += ", @TypeAsset\r";
                    strQuery += ", @CategoryRisk\r";
                    strQuery += ", @CategoryGroup\r";
                    strQuery += ", @RiskIRVol\r";
                    strQuery += ", @RiskFXVol\r";
                    strQuery += ", @ActivationFlag\r";
                    strQuery += ", @LotSize\r";
                    strQuery += ", @Unit\r";
                    strQuery += ", @RateSave\r";
                    strQuery += ", @QuoteType\r";
                    // This placeholder fills the ExternalRate_YN column.
                    strQuery += ", @TRDS_YN\r";
                    if ((SP_isBidFieldAvailableForColumn))
                    {
                        strQuery += ", @Bid_Calc_Method\r";
                    }
                    if ((SP_isAskFieldAvailableForColumn))
                    {
                        strQuery += ", @Ask_Calc_Method\r";
                    }
                    // Same three-part test as in the column list, so both lists gain or lose the
                    // two USD pair entries together.
                    if (SP_isBidFieldAvailableForColumn & SP_isAskFieldAvailableForColumn && Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
                    {
                        strQuery += ",@Left_USD_Pair, @Right_USD_Pair";
                    }
                    strQuery += ",@Delta_Reference_Ccy \r";

                    // Same case-insensitive NDF test as in the column list.
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                        strQuery += ",@NDF\r";

                    // Both basis code placeholders are added together, matching the two columns
                    // added above.
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES")
                    {
                        strQuery += ",@CCY1BasisExtCode\r";
                        strQuery += ",@CCY2BasisExtCode \r";
                    }

                    // Same case-sensitive test as for the Delta_Hedge_Spot_Spread column.
                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
                        strQuery += ", @UsePairLevelDeltaHedgeSpotSpread ";

                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                        strQuery += ", @ExternalOptionPositionSystemStaticField1Value ";

                    if (IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX" && strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                        strQuery += ", @Asset_group \r";

                    if (IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX" && strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")
                    {
                        strQuery += ", @Trade_Time_Start \r";
                        strQuery += ", @Trade_Time_End \r";

                    }
                    // Always present, matching the unconditional Spot_Factor column.
                    strQuery += ",@Spot_Factor \r";

                    // Uses the same member flags as the column list, so each column and its value
                    // appear or are skipped together.
                    if (Spot_Factor_RevalRate)
                    {
                        strQuery += ",@Spot_Factor_RevalRate \r";
                    }
                    if (Ext_Ref_location)
                    {
                        strQuery += ",@Ext_Ref_location \r";
                    }
                    // The three source placeholders are unconditional, like their columns.
                    strQuery += ",@Source_Delta_Type_Term \r";
                    strQuery += ",@Source_Smile_Input_Term \r";
                    strQuery += ",@Source_ATM_Type \r";

                    // FX placeholders follow the same order and flags as the FX columns in the
                    // column list.
                    if (FX_Spot_DecimalRate)
                    {
                        strQuery += ",@FX_Spot_DecimalRate \r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        strQuery += ",@FX_Swap_DecimalRate \r";
                    }
                    if (FX_Spot_Factor)
                    {
                        strQuery += ",@FX_Spot_Factor \r";
                    }
                    if (FX_Swap_Factor)
                    {
                        strQuery += ",@FX_Swap_Factor \r";
                    }
                    // Closes the VALUES list; the finished INSERT is run below.
                    strQuery += ")";
                }
                else
                {
                    // Update path: any type other than exactly "I" ends up here.
                    strQuery = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + "\r";
                    // ID and Code are never assigned in the SET list; they only locate the row in
                    // the WHERE clause.
                    strQuery += " SET LongName=@LongName \r";
                    strQuery += ", Asset1=@Asset1 \r";
                    strQuery += ", Asset2=@Asset2 \r";
                    strQuery += ", Asset1ID=@Asset1ID \r";
                    strQuery += ", Asset2ID=@Asset2ID \r";
                    strQuery += ", DecimalAmount=@DecimalAmount \r";
                    strQuery += ", DecimalRate=@DecimalRate \r";
                    strQuery += ", PointShift=@PointShift \r";
                    strQuery += ", YearBasisShortTerm=@YearBasisShortTerm \r";
                    strQuery += ", YearBasisLongTerm=@YearBasisLongTerm \r";
                    strQuery += ", AssetCross=@AssetCross \r";
                    strQuery += ", AssetOrder=@AssetOrder \r";
                    strQuery += ", GeoCity=@GeoCity \r";
                    strQuery += ", GeoCountry=@GeoCountry \r";
                    strQuery += ", GeoRegion=@GeoRegion \r";
                    strQuery += ", FixedHolidayFriday=@FixedHolidayFriday \r";
                    strQuery += ", FixedHolidaySaturday=@FixedHolidaySaturday  \r";
                    strQuery += ", FixedHolidaySunday=@FixedHolidaySunday \r";
                    strQuery += ", SettlementCutoff=@SettlementCutoff \r";
                    strQuery += ", SettlementMode=@SettlementMode \r";
                    strQuery += ", SettlementRealTime=@SettlementRealTime \r";
                    strQuery += ", Misc1=@Misc1 \r";
                    strQuery += ", Misc2=@Misc2 \r";
                    strQuery += ", Misc3=@Misc3 \r";
                    strQuery += ", Remark=@Remark\r";
                    strQuery += ", DisplayPriority=@DisplayPriority \r";
                    // DisplayColor is written into the SQL text as an integer literal instead of
                    // through the bound @DisplayColor parameter. Convert.ToInt32 must be able to
                    // convert the request value; if it cannot, it throws and the call ends in the
                    // catch block.
                    strQuery += ", DisplayColor=" + Convert.ToInt32(IUdt_CrossDef.DisplayColor).ToString() + "\r";
                    strQuery += ", AlternateIdentifierAlias=@AlternateIdentifierAlias \r";
                    strQuery += ", AlternateIdentifierAmount=@AlternateIdentifierAmount \r";
                    strQuery += ", AlternateIdentifierNumeric=@AlternateIdentifierNumeric \r";
                    strQuery += ", TypeMarket=@TypeMarket \r";
                    strQuery += ", TypeAsset=@TypeAsset \r";
                    strQuery += ", CategoryRisk=@CategoryRisk \r";
                    strQuery += ", CategoryGroup=@CategoryGroup \r";
                    strQuery += ", RiskIRVol=@RiskIRVol \r";
                    strQuery += ", RiskFXVol=@RiskFXVol \r";
                    strQuery += ", ActivationFlag=@ActivationFlag \r";
                    strQuery += ", LotSize=@LotSize \r";
                    strQuery += ", Unit = @Unit \r";
                    strQuery += ", RateSave = @RateSave\r";
                    strQuery += ", QuoteType = @QuoteType \r";
                    // ExternalRate_YN takes @TRDS_YN here as well, the same pairing the insert
                    // uses.
                    strQuery += ", ExternalRate_YN = @TRDS_YN \r";
                    if ((SP_isBidFieldAvailableForColumn))
                    {
                        // Bid and ask methods are updated only when their columns exist in
                        // CrossDef.
                        strQuery += ", Bid_Calculation_Method = @Bid_Calc_Method \r";
                    }
                    if ((SP_isAskFieldAvailableForColumn))
                    {
                        strQuery += ", Ask_Calculation_Method = @Ask_Calc_Method \r";
                    }
                    // Same condition as the insert: both calculation-method columns exist and
                    // UseSpotTwoWayQuote starts with Y.
                    if (SP_isBidFieldAvailableForColumn & SP_isAskFieldAvailableForColumn && Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
                    {
                        strQuery += ", Left_USD_Pair = @Left_USD_Pair\r";
                        strQuery += ", Right_USD_Pair = @Right_USD_Pair\r";
                    }
                    strQuery += ", Delta_Reference_Ccy = @Delta_Reference_Ccy\r";

                    // Case-insensitive Y/YES, as in the insert.
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                        strQuery += ", CD_NDF_YN = @NDF\r";

                    // The order of the tests is reversed but the result is the same: "YES" or "Y"
                    // in any case updates both basis code columns.
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y")
                    {
                        strQuery += ", CDF_Ccy1_Basis_Ext_Code = @CCY1BasisExtCode\r";
                        strQuery += ", CDF_Ccy2_Basis_Ext_Code = @CCY2BasisExtCode\r";
                    }

                    // Case-sensitive Y/YES. The leading space and comma keep the SET items
                    // separated because the previous clause may have ended without a line break.
                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
                        strQuery += " , Delta_Hedge_Spot_Spread = @UsePairLevelDeltaHedgeSpotSpread";

                    // Same case-sensitive rule; this is the last SET item that ends without a line
                    // break.
                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                        strQuery += ", OPPOS_STATICFIELD1 = @ExternalOptionPositionSystemStaticField1Value";

                    if (Strings.UCase(Strings.Trim(IUdt_CrossDef.TypeMarket)) != "FX" | Strings.UCase(Strings.Trim(IUdt_CrossDef.TypeAsset)) != "FX" && strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                        strQuery += ",Asset_Group = @Asset_group\r";


                    if (IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX" && strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")
                    {
                        strQuery += ",Trade_Time_Start = @Trade_Time_Start \r";
                        strQuery += ",Trade_Time_End = @Trade_Time_End \r";
                    }

                    // Always updated, like in the insert.
                    strQuery += ",Spot_Factor = @Spot_Factor\r";
                    // Uses the member flags set by this call's probes.
                    if (Spot_Factor_RevalRate)
                    {
                        strQuery += ",spot_factor_revalrate = @Spot_Factor_RevalRate\r";
                    }

                    if (Ext_Ref_location)
                        strQuery += ",CD_Ext_Ref_Location = @Ext_Ref_location\r";

                    // The three source columns are always updated.
                    strQuery += ",Source_Delta_Type_Term = @Source_Delta_Type_Term\r";
                    strQuery += ",Source_Smile_Input_Term = @Source_Smile_Input_Term\r";
                    strQuery += ",Source_Atm_Type = @Source_ATM_Type\r";


                    // Each FX column is updated only when it exists in both CrossDef and its log
                    // table.
                    if (FX_Spot_DecimalRate)
                    {
                        strQuery += ",FX_Spot_DecimalRate = @FX_Spot_DecimalRate\r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        strQuery += ",FX_Swap_DecimalRate = @FX_Swap_DecimalRate\r";
                    }
                    if (FX_Spot_Factor)
                    {
                        strQuery += ",FX_Spot_Factor = @FX_Spot_Factor\r";
                    }
                    if (FX_Swap_Factor)
                    {
                        strQuery += ",FX_Swap_Factor = @FX_Swap_Factor\r";
                    }
                    // The row is matched on both ID and Code. An update finds its row only when
                    // the stored Code equals the request's Code, so this statement cannot change a
                    // row's Code.
                    strQuery += " WHERE ID = @ID\r";
                    strQuery += " AND Code = @Code";
                }
                // The result is whatever ExecuteSQL returns for the statement and the whole
                // parameter array.
                if (oConn.ExecuteSQL(strQuery, strParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // On any failure, the transaction held by the accessor is rolled back first. oConn
                // is then cleared so the next call creates a new accessor through the null check
                // at the top.
                oConn.RollBackTransaction(true);
                oConn = null;
                // The message prefix names the operation. The original exception is kept as the
                // inner exception, so its stack trace is not lost.
                throw new Exception("Error occurred at DB_InsertUpdate_CrossDef :" + ex.Message, ex);
            }

        }
    }
}
