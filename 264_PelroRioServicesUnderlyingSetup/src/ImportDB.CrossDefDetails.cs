/*
 * Writes one row into the CrossDef table of the definition database, either as an INSERT or as an
 * UPDATE matched on Code. Every field of the DCPairCrossesReq is first bound as a named string
 * parameter. Then ColumnExists checks on the schema and the caller's Y/YES switches decide which
 * optional columns take part. The same decisions are repeated in the INSERT column list, the
 * VALUES list and the UPDATE SET list, so an optional column appears in all three or in none. The
 * accessor is kept in the shared objDBAcc field, which is cleared on failure but stays set after
 * success, and the schema checks are stored in class members that keep their values after the
 * call.
 */
using System;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core;
using Newtonsoft.Json;

namespace PelroRio.Services.UnderlyingSetup
{
    public partial class ImportDB
    {
        /// <summary>
        /// Inserts or updates one CrossDef row from IUdt_CrossDef and returns what ExecuteSQL
        /// returns. The string switches decide which optional columns go into the statement. Most
        /// are compared after ToUpper against "Y" or "YES", so a null switch throws before the
        /// statement runs.
        /// </summary>
        internal bool DB_InsertUpdateCrossDefDetails(string strShowCutOffTimeOnCrodssDef, string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
            string strCaptureExternalOptionPositionSystemStaticField1,string strCaptureExternalCodeForYearBasis,
            string strUsePairLevelDeltaHedgeSpotSpread, string I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote, string strUseNDFField)
        {
            // This local strSQL hides the class member of the same name that other methods clear
            // in their finally blocks, so building the statement here never touches that member.
            string strSQL = "";
            // The accessor is created only when the shared field is empty. A value left there by
            // an earlier successful call is reused as it is.
            if (objDBAcc == null)
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            // The accessor is created before the try, so a failure while creating it reaches the
            // caller directly, without the rollback and wrapping done in the catch below.
            try
            {
                // Slots 0 and 2 to 71 are filled just below. Slot 1 is kept for @lngID, which only
                // the insert path without an identity column fills.
                IDbDataParameter[] objDBParm = new IDbDataParameter[100];
                // Every value is sent as a string parameter, so the database converts it to the
                // column's type. A value that does not convert makes ExecuteSQL fail, and the
                // error is rethrown by the catch below.
                objDBParm[0] = objDBAcc.GetINParameter("@ID", IUdt_CrossDef.ID.ToString(), DbType.String);
                // Code is the match key for the update path (WHERE Code = @Code), so an empty Code
                // on update matches only rows whose Code is empty.
                objDBParm[2] = objDBAcc.GetINParameter("@Code", IUdt_CrossDef.Code == null ? "" : Core_String.gFixSQLString(IUdt_CrossDef.Code.ToString()), DbType.String);
                // LongName, Asset1 and Asset2 pass through the same gFixSQLString call as Code,
                // with a null field becoming an empty string first.
                objDBParm[3] = objDBAcc.GetINParameter("@LongName", IUdt_CrossDef.LongName == null ? "" : Core_String.gFixSQLString(IUdt_CrossDef.LongName.ToString()), DbType.String);
                objDBParm[4] = objDBAcc.GetINParameter("@Asset1", IUdt_CrossDef.Asset1 == null ? "" : Core_String.gFixSQLString(IUdt_CrossDef.Asset1.ToString()), DbType.String);
                objDBParm[5] = objDBAcc.GetINParameter("@Asset2", IUdt_CrossDef.Asset2 == null ? "" : Core_String.gFixSQLString(IUdt_CrossDef.Asset2.ToString()), DbType.String);
                // These numeric-looking fields are turned into text with ToString and no null
                // test. The database converts the text back when it assigns the column.
                objDBParm[6] = objDBAcc.GetINParameter("@Asset1ID", IUdt_CrossDef.Asset1ID.ToString(), DbType.String);
                objDBParm[7] = objDBAcc.GetINParameter("@Asset2ID", IUdt_CrossDef.Asset2ID.ToString(), DbType.String);
                objDBParm[8] = objDBAcc.GetINParameter("@DecimalAmount", IUdt_CrossDef.DecimalAmount.ToString(), DbType.String);
                objDBParm[9] = objDBAcc.GetINParameter("@DecimalRate", IUdt_CrossDef.DecimalRate.ToString(), DbType.String);
                objDBParm[10] = objDBAcc.GetINParameter("@PointShift", IUdt_CrossDef.PointShift.ToString(), DbType.String);
                objDBParm[11] = objDBAcc.GetINParameter("@YearBasisShortTerm", IUdt_CrossDef.YearBasisShortTerm.ToString(), DbType.String);
                objDBParm[12] = objDBAcc.GetINParameter("@YearBasisLongTerm", IUdt_CrossDef.YearBasisLongTerm.ToString(), DbType.String);
                // With this pattern a null field is sent as an empty string, not as a database
                // NULL, so the column receives whatever the database makes of empty text.
                objDBParm[13] = objDBAcc.GetINParameter("@AssetCross", IUdt_CrossDef.AssetCross == null ? "" : IUdt_CrossDef.AssetCross.ToString(), DbType.String);
                objDBParm[14] = objDBAcc.GetINParameter("@AssetOrder", IUdt_CrossDef.AssetOrder == null ? "" : IUdt_CrossDef.AssetOrder.ToString(), DbType.String);
                objDBParm[15] = objDBAcc.GetINParameter("@GeoCity", IUdt_CrossDef.GeoCity == null ? "" : IUdt_CrossDef.GeoCity.ToString(), DbType.String);
                objDBParm[16] = objDBAcc.GetINParameter("@GeoCountry", IUdt_CrossDef.GeoCountry == null ? "" : IUdt_CrossDef.GeoCountry.ToString(), DbType.String);
                objDBParm[17] = objDBAcc.GetINParameter("@GeoRegion", IUdt_CrossDef.GeoRegion == null ? "" : IUdt_CrossDef.GeoRegion.ToString(), DbType.String);
                objDBParm[18] = objDBAcc.GetINParameter("@FixedHolidayFriday", IUdt_CrossDef.FixedHolidayFriday.ToString(), DbType.String);
                objDBParm[19] = objDBAcc.GetINParameter("@FixedHolidaySaturday", IUdt_CrossDef.FixedHolidaySaturday.ToString(), DbType.String);
                objDBParm[20] = objDBAcc.GetINParameter("@FixedHolidaySunday", IUdt_CrossDef.FixedHolidaySunday.ToString(), DbType.String);
                objDBParm[21] = objDBAcc.GetINParameter("@SettlementCutoff", IUdt_CrossDef.SettlementCutoff == null ? "" : IUdt_CrossDef.SettlementCutoff.ToString(), DbType.String);
                objDBParm[22] = objDBAcc.GetINParameter("@SettlementMode", IUdt_CrossDef.SettlementMode == null ? "" : IUdt_CrossDef.SettlementMode.ToString(), DbType.String);
                objDBParm[23] = objDBAcc.GetINParameter("@SettlementRealTime", IUdt_CrossDef.SettlementRealTime.ToString(), DbType.String);
                objDBParm[24] = objDBAcc.GetINParameter("@Misc1", IUdt_CrossDef.Misc1 == null ? "" : IUdt_CrossDef.Misc1.ToString(), DbType.String);
                objDBParm[25] = objDBAcc.GetINParameter("@Misc2", IUdt_CrossDef.Misc2 == null ? "" : IUdt_CrossDef.Misc2.ToString(), DbType.String);
                objDBParm[26] = objDBAcc.GetINParameter("@Misc3", IUdt_CrossDef.Misc3 == null ? "" : IUdt_CrossDef.Misc3.ToString(), DbType.String);
                // Only Code, LongName, Asset1, Asset2 and Remark pass through gFixSQLString. All
                // the other string fields are bound unchanged.
                objDBParm[27] = objDBAcc.GetINParameter("@Remark", IUdt_CrossDef.Remark == null ? "" : Core_String.gFixSQLString(IUdt_CrossDef.Remark).ToString(), DbType.String);
                objDBParm[28] = objDBAcc.GetINParameter("@DisplayPriority", IUdt_CrossDef.DisplayPriority.ToString(), DbType.String);
                objDBParm[29] = objDBAcc.GetINParameter("@DisplayColor", IUdt_CrossDef.DisplayColor.ToString(), DbType.String);
                // The if and else here do the same as the ternary used on the other fields: a null
                // alias is sent as an empty string.
                if (IUdt_CrossDef.AlternateIdentifierAlias == null)
                {
                    objDBParm[30] = objDBAcc.GetINParameter("@AlternateIdentifierAlias", "", DbType.String);
                }
                else
                {
                    objDBParm[30] = objDBAcc.GetINParameter("@AlternateIdentifierAlias", IUdt_CrossDef.AlternateIdentifierAlias.ToString(), DbType.String);
                }
                objDBParm[31] = objDBAcc.GetINParameter("@AlternateIdentifierAmount", IUdt_CrossDef.AlternateIdentifierAmount == null ? "" : IUdt_CrossDef.AlternateIdentifierAmount.ToString(), DbType.String);
                objDBParm[32] = objDBAcc.GetINParameter("@AlternateIdentifierNumeric", IUdt_CrossDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                // TypeMarket and TypeAsset are bound here, and they are also read directly further
                // down to decide whether the Asset_Group and Trade_Time columns are written.
                objDBParm[33] = objDBAcc.GetINParameter("@TypeMarket", IUdt_CrossDef.TypeMarket == null ? "" : IUdt_CrossDef.TypeMarket.ToString(), DbType.String);
                objDBParm[34] = objDBAcc.GetINParameter("@TypeAsset", IUdt_CrossDef.TypeAsset == null ? "" : IUdt_CrossDef.TypeAsset.ToString(), DbType.String);
                objDBParm[35] = objDBAcc.GetINParameter("@CategoryRisk", IUdt_CrossDef.CategoryRisk == null ? "" : IUdt_CrossDef.CategoryRisk.ToString(), DbType.String);
                objDBParm[36] = objDBAcc.GetINParameter("@CategoryGroup", IUdt_CrossDef.CategoryGroup == null ? "" : IUdt_CrossDef.CategoryGroup.ToString(), DbType.String);
                objDBParm[37] = objDBAcc.GetINParameter("@RiskIRVol", IUdt_CrossDef.RiskIRVol.ToString(), DbType.String);
                objDBParm[38] = objDBAcc.GetINParameter("@RiskFXVol", IUdt_CrossDef.RiskFXVol.ToString(), DbType.String);
                objDBParm[39] = objDBAcc.GetINParameter("@ActivationFlag", IUdt_CrossDef.ActivationFlag.ToString(), DbType.String);
                objDBParm[40] = objDBAcc.GetINParameter("@LotSize", IUdt_CrossDef.LotSize.ToString(), DbType.String);
                objDBParm[41] = objDBAcc.GetINParameter("@Unit", IUdt_CrossDef.Unit.ToString(), DbType.String);
                // RateSave becomes "1" when its upper-cased value is "Y" and "0" for any other
                // non-null value, for example "y" gives 1 and "N" gives 0. A null value is sent as
                // an empty string.
                objDBParm[42] = objDBAcc.GetINParameter("@RateSave", IUdt_CrossDef.RateSave == null ? "" : (Strings.UCase(IUdt_CrossDef.RateSave) == "Y" ? 1 : 0).ToString(), DbType.String);
                objDBParm[43] = objDBAcc.GetINParameter("@QuoteType", IUdt_CrossDef.QuoteType == null ? "" : IUdt_CrossDef.QuoteType.ToString(), DbType.String);
                // This parameter is bound as @TRDS_YN but written to the ExternalRate_YN column in
                // both the insert and the update statements.
                objDBParm[44] = objDBAcc.GetINParameter("@TRDS_YN", IUdt_CrossDef.TRDS_YN == null ? "" : IUdt_CrossDef.TRDS_YN.ToString(), DbType.String);
                objDBParm[45] = objDBAcc.GetINParameter("@Bid_Calc_Method", IUdt_CrossDef.Bid_Calc_Method == null ? "" : IUdt_CrossDef.Bid_Calc_Method.ToString(), DbType.String);
                objDBParm[46] = objDBAcc.GetINParameter("@Ask_Calc_Method", IUdt_CrossDef.Ask_Calc_Method == null ? "" : IUdt_CrossDef.Ask_Calc_Method.ToString(), DbType.String);
                objDBParm[47] = objDBAcc.GetINParameter("@Left_USD_Pair", IUdt_CrossDef.Left_USD_Pair == null ? "" : IUdt_CrossDef.Left_USD_Pair.ToString(), DbType.String);
                objDBParm[48] = objDBAcc.GetINParameter("@Right_USD_Pair", IUdt_CrossDef.Right_USD_Pair == null ? "" : IUdt_CrossDef.Right_USD_Pair.ToString(), DbType.String);
                objDBParm[49] = objDBAcc.GetINParameter("@Delta_Reference_Ccy", IUdt_CrossDef.Delta_Reference_Ccy == null ? "" : IUdt_CrossDef.Delta_Reference_Ccy.ToString(), DbType.String);
                // @NDF and the parameters that follow are bound on every call, even when the
                // switches below leave their placeholders out of the statement text.
                objDBParm[50] = objDBAcc.GetINParameter("@NDF", IUdt_CrossDef.NDF == null ? "" : IUdt_CrossDef.NDF.ToString(), DbType.String);
                objDBParm[51] = objDBAcc.GetINParameter("@CCY1BasisExtCode", IUdt_CrossDef.CCY1BasisExtCode == null ? "" : IUdt_CrossDef.CCY1BasisExtCode.ToString(), DbType.String);
                objDBParm[52] = objDBAcc.GetINParameter("@CCY2BasisExtCode", IUdt_CrossDef.CCY2BasisExtCode == null ? "" : IUdt_CrossDef.CCY2BasisExtCode.ToString(), DbType.String);
                objDBParm[53] = objDBAcc.GetINParameter("@UsePairLevelDeltaHedgeSpotSpread", IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread == null ? "" : IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread.ToString(), DbType.String);
                objDBParm[54] = objDBAcc.GetINParameter("@ExternalOptionPositionSystemStaticField1Value", IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value == null ? "" : IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value.ToString(), DbType.String);
                objDBParm[55] = objDBAcc.GetINParameter("@Asset_group", IUdt_CrossDef.Asset_group == null ? "" : IUdt_CrossDef.Asset_group.ToString(), DbType.String);
                objDBParm[56] = objDBAcc.GetINParameter("@Trade_Time_Start", IUdt_CrossDef.Trade_Time_Start == null ? "" : IUdt_CrossDef.Trade_Time_Start.ToString(), DbType.String);
                objDBParm[57] = objDBAcc.GetINParameter("@Trade_Time_End", IUdt_CrossDef.Trade_Time_End == null ? "" : IUdt_CrossDef.Trade_Time_End.ToString(), DbType.String);
                objDBParm[58] = objDBAcc.GetINParameter("@Spot_Factor", IUdt_CrossDef.Spot_Factor == null ? "" : IUdt_CrossDef.Spot_Factor.ToString(), DbType.String);
                objDBParm[59] = objDBAcc.GetINParameter("@Spot_Factor_RevalRate", IUdt_CrossDef.Spot_Factor_RevalRate == null ? "" : IUdt_CrossDef.Spot_Factor_RevalRate.ToString(), DbType.String);
                objDBParm[60] = objDBAcc.GetINParameter("@Ext_Ref_location", IUdt_CrossDef.Ext_Ref_location == null ? "" : IUdt_CrossDef.Ext_Ref_location.ToString(), DbType.String);
                objDBParm[61] = objDBAcc.GetINParameter("@Source_Delta_Type_Term", IUdt_CrossDef.Source_Delta_Type_Term == null ? "" : IUdt_CrossDef.Source_Delta_Type_Term.ToString(), DbType.String);
                objDBParm[62] = objDBAcc.GetINParameter("@Source_Smile_Input_Term", IUdt_CrossDef.Source_Smile_Input_Term == null ? "" : IUdt_CrossDef.Source_Smile_Input_Term.ToString(), DbType.String);
                objDBParm[63] = objDBAcc.GetINParameter("@Source_ATM_Type", IUdt_CrossDef.Source_ATM_Type == null ? "" : IUdt_CrossDef.Source_ATM_Type.ToString(), DbType.String);
                objDBParm[64] = objDBAcc.GetINParameter("@FX_Spot_DecimalRate", IUdt_CrossDef.FX_Spot_DecimalRate == null ? "" : IUdt_CrossDef.FX_Spot_DecimalRate.ToString(), DbType.String);
                objDBParm[65] = objDBAcc.GetINParameter("@FX_Swap_DecimalRate", IUdt_CrossDef.FX_Swap_DecimalRate == null ? "" : IUdt_CrossDef.FX_Swap_DecimalRate.ToString(), DbType.String);
                objDBParm[66] = objDBAcc.GetINParameter("@FX_Spot_Factor", IUdt_CrossDef.FX_Spot_Factor == null ? "" : IUdt_CrossDef.FX_Spot_Factor.ToString(), DbType.String);
                objDBParm[67] = objDBAcc.GetINParameter("@FX_Swap_Factor", IUdt_CrossDef.FX_Swap_Factor == null ? "" : IUdt_CrossDef.FX_Swap_Factor.ToString(), DbType.String);
                objDBParm[68] = objDBAcc.GetINParameter("@IsVerify", IUdt_CrossDef.IsVerify == null ? "" : IUdt_CrossDef.IsVerify.ToString(), DbType.String);
                objDBParm[69] = objDBAcc.GetINParameter("@IsPending", IUdt_CrossDef.IsPending == null ? "" : IUdt_CrossDef.IsPending.ToString(), DbType.String);
                // The request property is CD_OP_Global_Portfolio, but the parameter is named
                // @CDOPGlobalPortfolio. The statement must use that parameter name.
                objDBParm[70] = objDBAcc.GetINParameter("@CDOPGlobalPortfolio", IUdt_CrossDef.CD_OP_Global_Portfolio == null ? "" : IUdt_CrossDef.CD_OP_Global_Portfolio.ToString(), DbType.String);
                // Divide_Factor takes the last slot, although its column comes right after Unit.
                // The statement refers to each value by its @ name, so the slot order does not
                // have to follow the column order.
                objDBParm[71] = objDBAcc.GetINParameter("@Divide_Factor", IUdt_CrossDef.Divide_Factor.ToString(), DbType.String);

                // bIsNeed and bIsNeedAsk record whether the Bid and Ask calculation method columns
                // exist. The insert column list, the VALUES list and the SET list must all test
                // the same flags, or the counts stop matching.
                bool bIsNeed = false;
                // bIsNeedAsk does for Ask_Calculation_Method what bIsNeed does for
                // Bid_Calculation_Method, and both stay false when the column is absent.
                bool bIsNeedAsk = false;

                // The columns are checked on every call, so a column added to CrossDef later is
                // picked up by the next call without any change here.
                if (objDBAcc.ColumnExists("CrossDef", "Bid_Calculation_Method"))
                {
                    bIsNeed = true; //If column exists then true and execute sql
                }
                // An empty or null type is treated as an insert. Any other value that is not "I"
                // takes the update path.
                if (string.IsNullOrEmpty(I_InsertUpdateType)){
                    I_InsertUpdateType = "I";
                }

                // This check runs after the insert/update type is defaulted, but the two steps do
                // not depend on each other.
                if (objDBAcc.ColumnExists("CrossDef", "Ask_Calculation_Method"))
                {
                    bIsNeedAsk = true; //If column exists then true and execute sql
                }
                // The flags below are assigned to members of the class, not to locals, so their
                // values stay set after this call returns. An optional column is written only when
                // it exists in both CrossDef and CrossDef_log.
                if (objDBAcc.ColumnExists("CrossDef", "spot_factor_revalrate") & objDBAcc.ColumnExists("Crossdef_Log", "spot_factor_revalrate"))
                {
                    // Spot_Factor_RevalRate is the class flag here, not the request property of
                    // the same name. The single & evaluates both ColumnExists calls even when the
                    // first one returns false.
                    Spot_Factor_RevalRate = true;
                }
                else
                {
                    Spot_Factor_RevalRate = false;
                }

                if (objDBAcc.ColumnExists("CrossDef", "CD_Ext_Ref_Location") & objDBAcc.ColumnExists("CrossDef_log", "CD_Ext_Ref_Location"))
                {
                    // Ext_Ref_location is also a class flag that shares its name with a request
                    // property. When true, the CD_Ext_Ref_Location column is written from
                    // @Ext_Ref_location.
                    Ext_Ref_location = true;
                }
                else
                {
                    Ext_Ref_location = false;
                }

                if (objDBAcc.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & objDBAcc.ColumnExists("CrossDef_log", "FX_Spot_DecimalRate"))
                {
                    // Each of the four FX flags in this block controls one optional column in the
                    // column list, the VALUES list and the SET list.
                    FX_Spot_DecimalRate = true;
                }
                else
                {
                    FX_Spot_DecimalRate = false;
                }

                if (objDBAcc.ColumnExists("CrossDef", "FX_Swap_DecimalRate") & objDBAcc.ColumnExists("CrossDef_log", "FX_Swap_DecimalRate"))
                {
                    FX_Swap_DecimalRate = true;
                }
                else
                {
                    FX_Swap_DecimalRate = false;
                }

                if (objDBAcc.ColumnExists("CrossDef", "FX_Spot_Factor") & objDBAcc.ColumnExists("CrossDef_log", "FX_Spot_Factor"))
                {
                    // FX_Spot_Factor and FX_Swap_Factor follow the same rule as the decimal-rate
                    // flags above: the column has to exist in both tables.
                    FX_Spot_Factor = true;
                }
                else
                {
                    FX_Spot_Factor = false;
                }

                if (objDBAcc.ColumnExists("CrossDef", "FX_Swap_Factor") & objDBAcc.ColumnExists("CrossDef_log", "FX_Swap_Factor"))
                {
                    FX_Swap_Factor = true;
                }
                else
                {
                    FX_Swap_Factor = false;
                }


                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                // Is_Identity is set only on the insert path and is read only there. On update it
                // stays false.
                bool Is_Identity = false;

                // On insert, the ID column is left out when it is an identity column. Otherwise
                // the next value is fetched and bound as @lngID in slot 1, which stays empty on
                // update.
                if (I_InsertUpdateType == "I")
                {
                    // When CrossDef.ID is an identity column, the database assigns the ID, and
                    // both ID and @lngID are left out of the statement.
                    Is_Identity = objDBAcc.IsIdentitySet("CrossDef", "ID");
                    if (Is_Identity)
                    {
                        // The empty schema part between the two dots makes the table resolve in
                        // the database's default schema. The carriage returns only split the text
                        // into lines, and SQL treats them as whitespace.
                        strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + " (" + "\r";
                        strSQL = strSQL + " Code" + "\r";
                    }
                    else
                    {
                        strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + " (" + "\r";
                        // Without identity, ID comes first and Code second, matching @lngID and
                        // @Code at the start of the VALUES list below.
                        strSQL = strSQL + " ID" + "\r";
                        strSQL = strSQL + ", Code" + "\r";
                    }

                    // The columns from LongName to QuoteType are always written. Each one pairs
                    // with the placeholder at the same position in the VALUES list.
                    strSQL = strSQL + ", LongName" + "\r";
                    strSQL = strSQL + ", Asset1" + "\r";
                    strSQL = strSQL + ", Asset2" + "\r";
                    strSQL = strSQL + ", Asset1ID" + "\r";
                    strSQL = strSQL + ", Asset2ID" + "\r";
                    strSQL = strSQL + ", DecimalAmount" + "\r";
                    strSQL = strSQL + ", DecimalRate" + "\r";
                    strSQL = strSQL + ", PointShift" + "\r";
                    strSQL = strSQL + ", YearBasisShortTerm" + "\r";
                    strSQL = strSQL + ", YearBasisLongTerm" + "\r";
                    strSQL = strSQL + ", AssetCross" + "\r";
                    strSQL = strSQL + ", AssetOrder" + "\r";
                    strSQL = strSQL + ", GeoCity" + "\r";
                    strSQL = strSQL + ", GeoCountry" + "\r";
                    strSQL = strSQL + ", GeoRegion" + "\r";
                    strSQL = strSQL + ", FixedHolidayFriday" + "\r";
                    strSQL = strSQL + ", FixedHolidaySaturday" + "\r";
                    strSQL = strSQL + ", FixedHolidaySunday" + "\r";
                    strSQL = strSQL + ", SettlementCutoff" + "\r";
                    strSQL = strSQL + ", SettlementMode" + "\r";
                    strSQL = strSQL + ", SettlementRealTime" + "\r";
                    strSQL = strSQL + ", Misc1" + "\r";
                    strSQL = strSQL + ", Misc2" + "\r";
                    strSQL = strSQL + ", Misc3" + "\r";
                    strSQL = strSQL + ", Remark" + "\r";
                    strSQL = strSQL + ", DisplayPriority" + "\r";
                    strSQL = strSQL + ", DisplayColor" + "\r";
                    strSQL = strSQL + ", AlternateIdentifierAlias" + "\r";
                    strSQL = strSQL + ", AlternateIdentifierAmount" + "\r";
                    strSQL = strSQL + ", AlternateIdentifierNumeric" + "\r";
                    strSQL = strSQL + ", TypeMarket" + "\r";
                    strSQL = strSQL + ", TypeAsset" + "\r";
                    strSQL = strSQL + ", CategoryRisk" + "\r";
                    strSQL = strSQL + ", CategoryGroup" + "\r";
                    strSQL = strSQL + ", RiskIRVol" + "\r";
                    strSQL = strSQL + ", RiskFXVol" + "\r";
                    strSQL = strSQL + ", ActivationFlag" + "\r";
                    strSQL = strSQL + ", LotSize" + "\r";
                    strSQL = strSQL + ", Unit" + "\r";
                    // Divide_Factor sits between Unit and RateSave, and @Divide_Factor holds the
                    // same position in the VALUES list.
                    strSQL = strSQL + ", Divide_Factor" + "\r";
                    strSQL = strSQL + ", RateSave" + "\r";
                    strSQL = strSQL + ", QuoteType" + "\r";

                    // This column is filled from @TRDS_YN in the VALUES list. The column list and
                    // the VALUES list must stay in the same order.
                    strSQL = strSQL + ", ExternalRate_YN" + "\r";
                    if (bIsNeed)
                    {
                        // This column is listed only when bIsNeed is true, and @Bid_Calc_Method is
                        // added to the VALUES list under the same test.
                        strSQL = strSQL + ", Bid_Calculation_Method" + "\r";
                    }
                    if (bIsNeedAsk)
                    {
                        strSQL = strSQL + ", Ask_Calculation_Method" + "\r";
                    }
                    // The Left and Right USD pair columns are written only when both calculation
                    // method columns exist and UseSpotTwoWayQuote starts with "Y" after trimming,
                    // for example " yes" counts. The VALUES and SET branches repeat this same
                    // test.
                    if (bIsNeed & bIsNeedAsk)
                    {
                        if (Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
                        {
                            // Both pair columns are added in one fragment with no line break. The
                            // fragment that follows starts with its own comma, so the list stays
                            // valid.
                            strSQL = strSQL + ",Left_USD_Pair,Right_USD_Pair";
                        }
                    }
                    // Delta_Reference_Ccy is written on every insert, whatever the switches are.
                    strSQL = strSQL + ", Delta_Reference_Ccy" + "\r";
                    // This switch accepts only "Y" or "YES" in any case. A value such as "y " with
                    // a trailing space does not match.
                    if(strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        // CD_NDF_YN is filled from @NDF, the request's NDF value.
                        strSQL = strSQL + ", CD_NDF_YN" + "\r";
                    }
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES")
                    {
                        // One switch adds both basis code columns, and the VALUES list adds
                        // @CCY1BasisExtCode and @CCY2BasisExtCode in the same order.
                        strSQL = strSQL + ", CDF_Ccy1_Basis_Ext_Code,CDF_Ccy2_Basis_Ext_Code " + "\r";
                    }
                    // These two switches are compared without case folding, so "y" or "yes" leaves
                    // their columns out.
                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
                    {
                        // Delta_Hedge_Spot_Spread is filled from
                        // @UsePairLevelDeltaHedgeSpotSpread, the request property, not from the
                        // switch argument of the same meaning.
                        strSQL = strSQL + ", Delta_Hedge_Spot_Spread";
                    }
                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 =="YES")
                    {
                        // OPPOS_STATICFIELD1 is filled from
                        // @ExternalOptionPositionSystemStaticField1Value.
                        strSQL = strSQL + ", OPPOS_STATICFIELD1";
                    }

                    //'Asset_group Starts
                    if (((IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX") && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES") | (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")))
                    {
                        // strFXBOS_ShowAdditional_Fields_For_EQ_AssetType in this test is the
                        // method argument. It hides the static field of the same name in the
                        // class, so the static value is not read here. TypeMarket and TypeAsset
                        // are compared with the exact text FX.
                        strSQL = strSQL + ",Asset_Group " + "\r";
                    }

                    //'Trade_Time_Start,Trade_Time_End
                    if (((IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX") && (strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y") | (strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")))
                    {
                        // Both trade time columns are added together, so @Trade_Time_Start and
                        // @Trade_Time_End must be added together under the same test in the VALUES
                        // list.
                        strSQL = strSQL + ",Trade_Time_Start " + "\r";
                        strSQL = strSQL + ",Trade_Time_End " + "\r";
                    }
                    // Spot_Factor is always written. Only its reval-rate companion depends on the
                    // schema flag.
                    strSQL = strSQL + ", Spot_Factor" + "\r";
                    // spot_factor_revalrate is listed only when the Spot_Factor_RevalRate flag set
                    // above is true, that is when the column exists in both tables.
                    if (Spot_Factor_RevalRate)
                    {
                        strSQL = strSQL + ", spot_factor_revalrate" + "\r";
                    }
                    if (Ext_Ref_location)
                    {
                        // The column is CD_Ext_Ref_Location, while the VALUES list supplies it as
                        // @Ext_Ref_location.
                        strSQL = strSQL + " , CD_Ext_Ref_Location" + "\r";
                    }
                    // The three Source columns are always written. Source_Atm_Type receives
                    // @Source_ATM_Type.
                    strSQL = strSQL + " , Source_Delta_Type_Term " + "\r";
                    strSQL = strSQL + " , Source_Smile_Input_Term " + "\r";
                    strSQL = strSQL + " , Source_Atm_Type " + "\r";
                    if (FX_Spot_DecimalRate)
                    {
                        strSQL = strSQL + ",FX_Spot_DecimalRate " + "\r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        strSQL = strSQL + ",FX_Swap_DecimalRate " + "\r";
                    }
                    if (FX_Spot_Factor)
                    {
                        strSQL = strSQL + ",FX_Spot_Factor " + "\r";
                    }
                    if (FX_Swap_Factor)
                    {
                        strSQL = strSQL + ",FX_Swap_Factor " + "\r";
                    }
                    // CD_OP_Global_Portfolio always closes the column list, and
                    // @CDOPGlobalPortfolio closes the VALUES list to match.
                    strSQL = strSQL + ",CD_OP_Global_Portfolio " + "\r";
                    strSQL = strSQL + ")" + "\r";
                    // i holds the ID fetched for an insert without identity. On the identity path
                    // it stays 0 and is not used.
                    int i = 0;
                    if (Is_Identity)
                    {
                        // On the identity path VALUES opens with @Code, which lines up with Code
                        // as the first column.
                        strSQL = strSQL + " VALUES (" + "\r";
                        strSQL = strSQL + "@Code" + "\r";
                    }
                    else
                    {
                        // lngCDId is a by-value parameter, so the new ID assigned here is not seen
                        // by the caller.
                        i = DB_Com_Methods.GetNextValue(objDBAcc, "CrossDef", "ID");
                        lngCDId = i;
                        // The fetched ID is bound as text in slot 1. For example, if GetNextValue
                        // returns 57, @lngID is "57" and the new row's ID is 57.
                        objDBParm[1] = objDBAcc.GetINParameter("@lngID", i.ToString(), DbType.String);
                        strSQL = strSQL + " VALUES (" + "\r";
                        strSQL = strSQL + "@lngID" + "\r";
                        strSQL = strSQL + ", @Code" + "\r";
                    }
                    // From here each placeholder matches the column at the same position in the
                    // list above. Adding a column in one list without the other makes the counts
                    // differ and the insert fail.
                    strSQL = strSQL + ", @LongName" + "\r";
                    strSQL = strSQL + ", @Asset1 " + "\r";
                    strSQL = strSQL + ", @Asset2 " + "\r";
                    strSQL = strSQL + ", @Asset1ID" + "\r";
                    strSQL = strSQL + ", @Asset2ID" + "\r";
                    strSQL = strSQL + ", @DecimalAmount" + "\r";
                    strSQL = strSQL + ", @DecimalRate" + "\r";
                    strSQL = strSQL + ", @PointShift" + "\r";
                    strSQL = strSQL + ", @YearBasisShortTerm" + "\r";
                    strSQL = strSQL + ", @YearBasisLongTerm" + "\r";
                    strSQL = strSQL + ", @AssetCross" + "\r";
                    strSQL = strSQL + ", @AssetOrder" + "\r";
                    strSQL = strSQL + ", @GeoCity" + "\r";
                    strSQL = strSQL + ", @GeoCountry" + "\r";
                    strSQL = strSQL + ", @GeoRegion" + "\r";
                    strSQL = strSQL + ", @FixedHolidayFriday" + "\r";
                    strSQL = strSQL + ", @FixedHolidaySaturday" + "\r";
                    strSQL = strSQL + ", @FixedHolidaySunday" + "\r";
                    strSQL = strSQL + ", @SettlementCutoff" + "\r";
                    strSQL = strSQL + ", @SettlementMode" + "\r";
                    strSQL = strSQL + ", @SettlementRealTime" + "\r";
                    strSQL = strSQL + ", @Misc1" + "\r";
                    strSQL = strSQL + ", @Misc2" + "\r";
                    strSQL = strSQL + ", @Misc3" + "\r";
                    strSQL = strSQL + ", @Remark" + "\r";
                    strSQL = strSQL + ", @DisplayPriority" + "\r";
                    strSQL = strSQL + ", @DisplayColor" + "\r";
                    strSQL = strSQL + ", @AlternateIdentifierAlias" + "\r";
                    strSQL = strSQL + ", @AlternateIdentifierAmount" + "\r";
                    strSQL = strSQL + ", @AlternateIdentifierNumeric" + "\r";
                    strSQL = strSQL + ", @TypeMarket" + "\r";
                    strSQL = strSQL + ", @TypeAsset" + "\r";
                    strSQL = strSQL + ", @CategoryRisk" + "\r";
                    strSQL = strSQL + ", @CategoryGroup" + "\r";
                    strSQL = strSQL + ", @RiskIRVol" + "\r";
                    strSQL = strSQL + ", @RiskFXVol" + "\r";
                    strSQL = strSQL + ", @ActivationFlag" + "\r";
                    strSQL = strSQL + ", @LotSize" + "\r";
                    strSQL = strSQL + ", @Unit" + "\r";
                    strSQL = strSQL + ", @Divide_Factor" + "\r";
                    strSQL = strSQL + ", @RateSave" + "\r";
                    strSQL = strSQL + ", @QuoteType" + "\r";
                    // @TRDS_YN holds the same position as ExternalRate_YN in the column list.
                    strSQL = strSQL + ", @TRDS_YN" + "\r";
                    if (bIsNeed)
                    {
                        // bIsNeed and bIsNeedAsk are the same locals used for the column list, so
                        // the placeholders appear exactly when their columns do.
                        strSQL = strSQL + ", @Bid_Calc_Method" + "\r";
                    }
                    if (bIsNeedAsk)
                    {
                        strSQL = strSQL + ", @Ask_Calc_Method" + "\r";
                    }
                    if (bIsNeed & bIsNeedAsk)
                    {
                        if (Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
                        {
                            // This repeats the trimmed first-letter Y test on UseSpotTwoWayQuote
                            // that was used for the column list, so both pair placeholders appear
                            // together with their columns.
                            strSQL = strSQL + ",@Left_USD_Pair, @Right_USD_Pair";
                        }
                    }
                    // @Delta_Reference_Ccy is always present, matching the column that is always
                    // listed.
                    strSQL = strSQL + ",@Delta_Reference_Ccy " + "\r";
                    if(strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        // The NDF placeholder uses the same case-folded Y/YES test as CD_NDF_YN in
                        // the column list.
                        strSQL = strSQL + ",@NDF" + "\r";
                    }
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES")
                    {
                        // These two placeholders pair with the two basis code columns added
                        // together in one fragment above.
                        strSQL = strSQL + ",@CCY1BasisExtCode" + "\r";
                        strSQL = strSQL + ",@CCY2BasisExtCode " + "\r";
                    }
                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
                    {
                        // Like its column, this placeholder depends on an exact, case-sensitive Y
                        // or YES.
                        strSQL = strSQL + ", @UsePairLevelDeltaHedgeSpotSpread ";
                    }
                    if (strCaptureExternalOptionPositionSystemStaticField1 =="Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                    {
                        strSQL = strSQL + ", @ExternalOptionPositionSystemStaticField1Value ";
                    }

                    //'Asset_group Starts
                    if ((IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX") && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES") | (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y"))
                    {
                        // This test must produce the same result as the Asset_Group test in the
                        // column list, or the VALUES list gets one entry too many or too few.
                        strSQL = strSQL + ", @Asset_group " + "\r";
                    }

                    //'Trade_Time_Start,Trade_Time_End
                    if ((IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX") && strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")
                    {
                        // The trade time placeholders are tied to the cut-off time switch and the
                        // FX types, the same as their columns.
                        strSQL = strSQL + ", @Trade_Time_Start " + "\r";
                        strSQL = strSQL + ", @Trade_Time_End " + "\r";
                    }
                    // @Spot_Factor is always present, matching the Spot_Factor column.
                    strSQL = strSQL + ",@Spot_Factor " + "\r";
                    if (Spot_Factor_RevalRate)
                    {
                        // Here Spot_Factor_RevalRate in the if is the class flag, and
                        // @Spot_Factor_RevalRate in the text is the parameter bound from the
                        // request.
                        strSQL = strSQL + ",@Spot_Factor_RevalRate " + "\r";
                    }

                    if (Ext_Ref_location)
                    {
                        // @Ext_Ref_location fills CD_Ext_Ref_Location when the flag is set.
                        strSQL = strSQL + ",@Ext_Ref_location " + "\r";
                    }

                    strSQL = strSQL + ",@Source_Delta_Type_Term " + "\r";
                    strSQL = strSQL + ",@Source_Smile_Input_Term " + "\r";
                    // @Source_ATM_Type fills the Source_Atm_Type column.
                    strSQL = strSQL + ",@Source_ATM_Type " + "\r";
                    if (FX_Spot_DecimalRate)
                    {
                        // Each FX placeholder here is tested with the same class flag as its
                        // column above.
                        strSQL = strSQL + ",@FX_Spot_DecimalRate " + "\r";
                    }

                    if (FX_Swap_DecimalRate)
                    {
                        strSQL = strSQL + ",@FX_Swap_DecimalRate " + "\r";
                    }

                    if (FX_Spot_Factor)
                    {
                        strSQL = strSQL + ",@FX_Spot_Factor " + "\r";
                    }

                    if (FX_Swap_Factor)
                    {
                        strSQL = strSQL + ",@FX_Swap_Factor " + "\r";
                    }

                    // The closing parenthesis ends the VALUES list, so the statement holds one
                    // row.
                    strSQL = strSQL + ",@CDOPGlobalPortfolio" + "\r";
                    strSQL = strSQL + ")";
                }
                else// 'Update
                {
                    // The update branch never writes Code or ID. Code is only the match key, and
                    // the ID of an existing row stays as it is.
                    strSQL = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + "" + "\r";

                    // The SET list starts with LongName because Code is left out. Each following
                    // entry begins with a comma.
                    strSQL = strSQL + " SET LongName=@LongName " + "\r";
                    strSQL = strSQL + ", Asset1=@Asset1 " + "\r";
                    strSQL = strSQL + ", Asset2=@Asset2 " + "\r";
                    strSQL = strSQL + ", Asset1ID=@Asset1ID " + "\r";
                    strSQL = strSQL + ", Asset2ID=@Asset2ID " + "\r";
                    strSQL = strSQL + ", DecimalAmount=@DecimalAmount " + "\r";
                    strSQL = strSQL + ", DecimalRate=@DecimalRate " + "\r";
                    strSQL = strSQL + ", PointShift=@PointShift " + "\r";
                    strSQL = strSQL + ", YearBasisShortTerm=@YearBasisShortTerm " + "\r";
                    strSQL = strSQL + ", YearBasisLongTerm=@YearBasisLongTerm " + "\r";
                    strSQL = strSQL + ", AssetCross=@AssetCross " + "\r";
                    strSQL = strSQL + ", AssetOrder=@AssetOrder " + "\r";
                    strSQL = strSQL + ", GeoCity=@GeoCity " + "\r";
                    strSQL = strSQL + ", GeoCountry=@GeoCountry " + "\r";
                    strSQL = strSQL + ", GeoRegion=@GeoRegion " + "\r";
                    strSQL = strSQL + ", FixedHolidayFriday=@FixedHolidayFriday " + "\r";
                    strSQL = strSQL + ", FixedHolidaySaturday=@FixedHolidaySaturday  " + "\r";
                    strSQL = strSQL + ", FixedHolidaySunday=@FixedHolidaySunday " + "\r";
                    strSQL = strSQL + ", SettlementCutoff=@SettlementCutoff " + "\r";
                    strSQL = strSQL + ", SettlementMode=@SettlementMode " + "\r";
                    strSQL = strSQL + ", SettlementRealTime=@SettlementRealTime " + "\r";
                    strSQL = strSQL + ", Misc1=@Misc1 " + "\r";
                    strSQL = strSQL + ", Misc2=@Misc2 " + "\r";
                    strSQL = strSQL + ", Misc3=@Misc3 " + "\r";
                    strSQL = strSQL + ", Remark=@Remark" + "\r";
                    strSQL = strSQL + ", DisplayPriority=@DisplayPriority " + "\r";
                    // DisplayColor is put into the SQL text as an integer instead of using
                    // @DisplayColor. Convert.ToInt32 throws for a value that cannot be converted.
                    strSQL = strSQL + ", DisplayColor=" + Convert.ToInt32(IUdt_CrossDef.DisplayColor).ToString() + "\r";
                    // The remaining entries use bound parameters, unlike the DisplayColor line
                    // above.
                    strSQL = strSQL + ", AlternateIdentifierAlias=@AlternateIdentifierAlias " + "\r";
                    strSQL = strSQL + ", AlternateIdentifierAmount=@AlternateIdentifierAmount " + "\r";
                    strSQL = strSQL + ", AlternateIdentifierNumeric=@AlternateIdentifierNumeric " + "\r";
                    strSQL = strSQL + ", TypeMarket=@TypeMarket " + "\r";
                    strSQL = strSQL + ", TypeAsset=@TypeAsset " + "\r";
                    strSQL = strSQL + ", CategoryRisk=@CategoryRisk " + "\r";
                    strSQL = strSQL + ", CategoryGroup=@CategoryGroup " + "\r";
                    strSQL = strSQL + ", RiskIRVol=@RiskIRVol " + "\r";
                    strSQL = strSQL + ", RiskFXVol=@RiskFXVol " + "\r";
                    strSQL = strSQL + ", ActivationFlag=@ActivationFlag " + "\r";
                    strSQL = strSQL + ", LotSize=@LotSize " + "\r";
                    strSQL = strSQL + ", Unit = @Unit " + "\r";
                    strSQL = strSQL + ", Divide_Factor = @Divide_Factor " + "\r";
                    strSQL = strSQL + ", RateSave = @RateSave" + "\r";
                    strSQL = strSQL + ", QuoteType = @QuoteType " + "\r";

                    strSQL = strSQL + ", ExternalRate_YN = @TRDS_YN " + "\r";

                    // The Bid and Ask method columns are set only when they exist, using the same
                    // flags as the insert path.
                    if (bIsNeed)
                    {
                        strSQL = strSQL + ", Bid_Calculation_Method = @Bid_Calc_Method " + "\r";
                    }
                    if (bIsNeedAsk)
                    {
                        strSQL = strSQL + ", Ask_Calculation_Method = @Ask_Calc_Method " + "\r";
                    }
                    if (bIsNeed & bIsNeedAsk)
                    {
                        // The pair columns are updated under the same trimmed first-letter test on
                        // UseSpotTwoWayQuote as on insert.
                        if (Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
                        {
                            strSQL = strSQL + ", Left_USD_Pair = @Left_USD_Pair" + "\r";
                            strSQL = strSQL + ", Right_USD_Pair = @Right_USD_Pair" + "\r";
                        }
                    }

                    // Delta_Reference_Ccy is always updated.
                    strSQL = strSQL + ", Delta_Reference_Ccy = @Delta_Reference_Ccy" + "\r";
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        // CD_NDF_YN is updated from @NDF when the case-folded switch is Y or YES.
                        strSQL = strSQL + ", CD_NDF_YN = @NDF" + "\r";
                    }
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper()=="YES" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y")
                    {
                        // The two basis code columns are set together, using the same switch as
                        // the insert path.
                        strSQL = strSQL + ", CDF_Ccy1_Basis_Ext_Code = @CCY1BasisExtCode" + "\r";
                        strSQL = strSQL + ", CDF_Ccy2_Basis_Ext_Code = @CCY2BasisExtCode" + "\r";
                    }
                    if (strUsePairLevelDeltaHedgeSpotSpread =="Y" | strUsePairLevelDeltaHedgeSpotSpread =="YES")
                    {
                        // This switch, like the static-field switch below, is compared with exact,
                        // case-sensitive Y or YES.
                        strSQL = strSQL + " , Delta_Hedge_Spot_Spread = @UsePairLevelDeltaHedgeSpotSpread";
                    }
                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                    {
                        strSQL = strSQL + ", OPPOS_STATICFIELD1 = @ExternalOptionPositionSystemStaticField1Value";
                    }
                    //'Asset_group Starts
                    if (((Strings.UCase(Strings.Trim(IUdt_CrossDef.TypeMarket)) != "FX" | Strings.UCase(Strings.Trim(IUdt_CrossDef.TypeAsset)) != "FX") && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES") | (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")))
                    {
                        // On this path TypeMarket and TypeAsset are trimmed and upper-cased before
                        // they are compared with FX, and either one differing from FX satisfies
                        // the type part of the test.
                        strSQL = strSQL + ",Asset_Group = @Asset_group" + "\r";
                    }

                    //'Trade_Time_Start,Trade_Time_End
                    if ((IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX") && strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")
                    {
                        // The trade time columns are updated under the same test as on insert,
                        // which compares the FX types without trimming or case folding.
                        strSQL = strSQL + ",Trade_Time_Start = @Trade_Time_Start " + "\r";
                        strSQL = strSQL + ",Trade_Time_End = @Trade_Time_End " + "\r";
                    }
                    // Spot_Factor is always updated, and its reval-rate companion only when the
                    // class flag is true.
                    strSQL = strSQL + ",Spot_Factor = @Spot_Factor" + "\r";
                    if (Spot_Factor_RevalRate)
                    {
                        strSQL = strSQL + ",spot_factor_revalrate = @Spot_Factor_RevalRate" + "\r";
                    }
                    if (Ext_Ref_location)
                    {
                        strSQL = strSQL + ",CD_Ext_Ref_Location = @Ext_Ref_location" + "\r";
                    }
                    strSQL = strSQL + ",Source_Delta_Type_Term = @Source_Delta_Type_Term" + "\r";
                    strSQL = strSQL + ",Source_Smile_Input_Term = @Source_Smile_Input_Term" + "\r";
                    // Source_Atm_Type is set from @Source_ATM_Type, as on insert.
                    strSQL = strSQL + ",Source_Atm_Type = @Source_ATM_Type" + "\r";
                    if (FX_Spot_DecimalRate)
                    {
                        // The four FX columns are updated only when the flags set at the start of
                        // the call are true.
                        strSQL = strSQL + ",FX_Spot_DecimalRate = @FX_Spot_DecimalRate" + "\r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        strSQL = strSQL + ",FX_Swap_DecimalRate = @FX_Swap_DecimalRate" + "\r";
                    }
                    if (FX_Spot_Factor)
                    {
                        strSQL = strSQL + ",FX_Spot_Factor = @FX_Spot_Factor" + "\r";
                    }
                    if (FX_Swap_Factor)
                    {
                        strSQL = strSQL + ",FX_Swap_Factor = @FX_Swap_Factor" + "\r";
                    }
                    // This entry has no trailing comma, so the WHERE clause can follow right after
                    // it.
                    strSQL = strSQL + ",CD_OP_Global_Portfolio =  @CDOPGlobalPortfolio" + "\r";
                    strSQL = strSQL + " WHERE " + "\r";
                    // Every row whose Code equals @Code is updated. Code comes from slot 2,
                    // already passed through gFixSQLString, for example " EURUSD" stays as it is
                    // apart from gFixSQLString's own changes.
                    strSQL = strSQL + " Code = @Code";
                }
                // The parameter array has 100 slots and only the ones filled above are set. The
                // unused slots stay null, along with slot 1 on the update path.
                if (objDBAcc.ExecuteSQL(strSQL, objDBParm))
                {
                    // The result of ExecuteSQL is passed through unchanged as true or false.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // On any failure the transaction is rolled back and the accessor is dropped, so
                // the next call creates a new one. The original exception is kept as the inner
                // exception.
                objDBAcc.RollBackTransaction(true);
                objDBAcc = null;
                // The wrapped message begins with a fixed prefix naming the operation, followed by
                // the original message.
                throw new Exception("Error occurred at DB_InsertUpdate_CrossDef :" + ex.Message, ex);
            }
        }
    }
}
