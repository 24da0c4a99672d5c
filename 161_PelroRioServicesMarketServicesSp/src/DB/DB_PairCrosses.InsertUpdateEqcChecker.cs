/*
 * Saves one pair cross definition from a DCPairCrossesReq into the definition database. It either
 * inserts a row into CrossDef or updates the matching row in CrossDef_Checker. The single method
 * first binds each request field as a string parameter. It then probes the schema with
 * ColumnExists to learn which optional columns exist. Finally it builds the SQL text column by
 * column, so that only columns that exist and features that are switched on appear. Some probe
 * results are kept in class-level flags (Spot_Factor_RevalRate, Ext_Ref_location and the four FX_
 * ones), and oConn is a shared accessor that is created when missing and dropped after a failure.
 */
using System;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using Microsoft.VisualBasic;
namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
	internal partial class DB_PairCrosses
	{
		/// <summary>
		/// Returns the bool from ExecuteSQL, and errors surface as a wrapped Exception rather than
		/// as false. I_InsertUpdateType picks the statement: null or empty is treated as "I",
		/// exactly "I" inserts, and any other value updates. A string switch counts as on when it
		/// equals "Y" or "YES". strUseNDFField, strCaptureExternalCodeForYearBasis,
		/// strFXBOS_ShowAdditional_Fields_For_EQ_AssetType and strShowCutOffTimeOnCrodssDef are
		/// upper-cased before the test. strUsePairLevelDeltaHedgeSpotSpread and
		/// strCaptureExternalOptionPositionSystemStaticField1 are compared exactly as given.
		/// </summary>
		public bool DB_InsertUpdateCrossDefDetails_EQC_Checker(string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string strCaptureExternalOptionPositionSystemStaticField1, string strShowCutOffTimeOnCrodssDef, string strUsePairLevelDeltaHedgeSpotSpread, string strCaptureExternalCodeForYearBasis, string I_InsertUpdateType, PelroRio.Services.MarketServices.DataContract.DCPairCrossesReq IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote, string strUseNDFField)
		{
			string strSql = "";
			// oConn is reused across calls and is built here only when absent. This also covers
			// the case where the catch block below cleared it after a failure.
			if (oConn == null)
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
			try {
				// The array has 100 slots, more than the indexes 0 to 71 used, and slots never
				// filled stay null. Index 1 is left empty here and is set only on the non-identity
				// insert path, which needs @lngID.
				IDbDataParameter[] commandParameters = new IDbDataParameter[100];
				// Each value, text or not, goes through ToString and is bound as DbType.String, so
				// the database does the conversion to the column type. The update path uses @ID
				// and @Code to find its row.
				commandParameters[0] = oConn.GetINParameter("@ID", IUdt_CrossDef.ID.ToString(), DbType.String);

				// Text fields are bound as they are. A null string field becomes an empty string
				// rather than a database NULL.
				commandParameters[2] = oConn.GetINParameter("@Code", IUdt_CrossDef.Code == null ? "" : IUdt_CrossDef.Code.ToString(), DbType.String);
				commandParameters[3] = oConn.GetINParameter("@LongName", IUdt_CrossDef.LongName == null ? "" : IUdt_CrossDef.LongName.ToString(), DbType.String);
				commandParameters[4] = oConn.GetINParameter("@Asset1", IUdt_CrossDef.Asset1 == null ? "" : IUdt_CrossDef.Asset1.ToString(), DbType.String);
				commandParameters[5] = oConn.GetINParameter("@Asset2", IUdt_CrossDef.Asset2 == null ? "" : IUdt_CrossDef.Asset2.ToString(), DbType.String);
				// Asset1ID and the other fields bound without a null test are turned into text
				// directly with ToString.
				commandParameters[6] = oConn.GetINParameter("@Asset1ID", IUdt_CrossDef.Asset1ID.ToString(), DbType.String);
				commandParameters[7] = oConn.GetINParameter("@Asset2ID", IUdt_CrossDef.Asset2ID.ToString(), DbType.String);
				commandParameters[8] = oConn.GetINParameter("@DecimalAmount", IUdt_CrossDef.DecimalAmount.ToString(), DbType.String);
				commandParameters[9] = oConn.GetINParameter("@DecimalRate", IUdt_CrossDef.DecimalRate.ToString(), DbType.String);
				commandParameters[10] = oConn.GetINParameter("@PointShift", IUdt_CrossDef.PointShift.ToString(), DbType.String);
				commandParameters[11] = oConn.GetINParameter("@YearBasisShortTerm", IUdt_CrossDef.YearBasisShortTerm.ToString(), DbType.String);
				commandParameters[12] = oConn.GetINParameter("@YearBasisLongTerm", IUdt_CrossDef.YearBasisLongTerm.ToString(), DbType.String);
				commandParameters[13] = oConn.GetINParameter("@AssetCross", IUdt_CrossDef.AssetCross == null ? "" : IUdt_CrossDef.AssetCross.ToString(), DbType.String);
				commandParameters[14] = oConn.GetINParameter("@AssetOrder", IUdt_CrossDef.AssetOrder == null ? "" : IUdt_CrossDef.AssetOrder.ToString(), DbType.String);
				commandParameters[15] = oConn.GetINParameter("@GeoCity", IUdt_CrossDef.GeoCity == null ? "" : IUdt_CrossDef.GeoCity.ToString(), DbType.String);
				commandParameters[16] = oConn.GetINParameter("@GeoCountry", IUdt_CrossDef.GeoCountry == null ? "" : IUdt_CrossDef.GeoCountry.ToString(), DbType.String);
				commandParameters[17] = oConn.GetINParameter("@GeoRegion", IUdt_CrossDef.GeoRegion == null ? "" : IUdt_CrossDef.GeoRegion.ToString(), DbType.String);
				commandParameters[18] = oConn.GetINParameter("@FixedHolidayFriday", IUdt_CrossDef.FixedHolidayFriday.ToString(), DbType.String);
				commandParameters[19] = oConn.GetINParameter("@FixedHolidaySaturday", IUdt_CrossDef.FixedHolidaySaturday.ToString(), DbType.String);
				commandParameters[20] = oConn.GetINParameter("@FixedHolidaySunday", IUdt_CrossDef.FixedHolidaySunday.ToString(), DbType.String);
				commandParameters[21] = oConn.GetINParameter("@SettlementCutoff", IUdt_CrossDef.SettlementCutoff == null ? "" : IUdt_CrossDef.SettlementCutoff.ToString(), DbType.String);
				commandParameters[22] = oConn.GetINParameter("@SettlementMode", IUdt_CrossDef.SettlementMode == null ? "" : IUdt_CrossDef.SettlementMode.ToString(), DbType.String);
				commandParameters[23] = oConn.GetINParameter("@SettlementRealTime", IUdt_CrossDef.SettlementRealTime.ToString(), DbType.String);
				commandParameters[24] = oConn.GetINParameter("@Misc1", IUdt_CrossDef.Misc1 == null ? "" : IUdt_CrossDef.Misc1.ToString(), DbType.String);
				commandParameters[25] = oConn.GetINParameter("@Misc2", IUdt_CrossDef.Misc2 == null ? "" : IUdt_CrossDef.Misc2.ToString(), DbType.String);
				commandParameters[26] = oConn.GetINParameter("@Misc3", IUdt_CrossDef.Misc3 == null ? "" : IUdt_CrossDef.Misc3.ToString(), DbType.String);
				commandParameters[27] = oConn.GetINParameter("@Remark", IUdt_CrossDef.Remark == null ? "" : IUdt_CrossDef.Remark.ToString(), DbType.String);
				commandParameters[28] = oConn.GetINParameter("@DisplayPriority", IUdt_CrossDef.DisplayPriority.ToString(), DbType.String);
				commandParameters[29] = oConn.GetINParameter("@DisplayColor", IUdt_CrossDef.DisplayColor.ToString(), DbType.String);
				// Applies the same null-to-empty rule as the other text fields, written as an
				// if/else.
				if (IUdt_CrossDef.AlternateIdentifierAlias == null) {
					commandParameters[30] = oConn.GetINParameter("@AlternateIdentifierAlias", "", DbType.String);
				}
				else {
					commandParameters[30] = oConn.GetINParameter("@AlternateIdentifierAlias", IUdt_CrossDef.AlternateIdentifierAlias.ToString(), DbType.String);
				}
				commandParameters[31] = oConn.GetINParameter("@AlternateIdentifierAmount", IUdt_CrossDef.AlternateIdentifierAmount == null ? "" : IUdt_CrossDef.AlternateIdentifierAmount.ToString(), DbType.String);
				commandParameters[32] = oConn.GetINParameter("@AlternateIdentifierNumeric", IUdt_CrossDef.AlternateIdentifierNumeric.ToString(), DbType.String);
				commandParameters[33] = oConn.GetINParameter("@TypeMarket", IUdt_CrossDef.TypeMarket == null ? "" : IUdt_CrossDef.TypeMarket.ToString(), DbType.String);
				commandParameters[34] = oConn.GetINParameter("@TypeAsset", IUdt_CrossDef.TypeAsset == null ? "" : IUdt_CrossDef.TypeAsset.ToString(), DbType.String);
				commandParameters[35] = oConn.GetINParameter("@CategoryRisk", IUdt_CrossDef.CategoryRisk == null ? "" : IUdt_CrossDef.CategoryRisk.ToString(), DbType.String);
				commandParameters[36] = oConn.GetINParameter("@CategoryGroup", IUdt_CrossDef.CategoryGroup == null ? "" : IUdt_CrossDef.CategoryGroup.ToString(), DbType.String);
				commandParameters[37] = oConn.GetINParameter("@RiskIRVol", IUdt_CrossDef.RiskIRVol.ToString(), DbType.String);
				commandParameters[38] = oConn.GetINParameter("@RiskFXVol", IUdt_CrossDef.RiskFXVol.ToString(), DbType.String);
				commandParameters[39] = oConn.GetINParameter("@ActivationFlag", IUdt_CrossDef.ActivationFlag.ToString(), DbType.String);
				commandParameters[40] = oConn.GetINParameter("@LotSize", IUdt_CrossDef.LotSize.ToString(), DbType.String);
				commandParameters[41] = oConn.GetINParameter("@Unit", IUdt_CrossDef.Unit.ToString(), DbType.String);
				// RateSave is stored as a flag. Null gives "", "Y" in any case (via UCase) gives
				// "1", and any other text, such as "N" or "yes", gives "0".
				commandParameters[42] = oConn.GetINParameter("@RateSave", IUdt_CrossDef.RateSave == null ? "" : (Strings.UCase(IUdt_CrossDef.RateSave) == "Y" ? "1" : "0").ToString(), DbType.String);
				commandParameters[43] = oConn.GetINParameter("@QuoteType", IUdt_CrossDef.QuoteType == null ? "" : IUdt_CrossDef.QuoteType.ToString(), DbType.String);
				// @TRDS_YN feeds the ExternalRate_YN column in both statements, and @NDF below
				// feeds CD_NDF_YN, so these parameter names differ from their column names.
				commandParameters[44] = oConn.GetINParameter("@TRDS_YN", IUdt_CrossDef.TRDS_YN == null ? "" : IUdt_CrossDef.TRDS_YN.ToString(), DbType.String);
				commandParameters[45] = oConn.GetINParameter("@Bid_Calc_Method", IUdt_CrossDef.Bid_Calc_Method == null ? "" : IUdt_CrossDef.Bid_Calc_Method.ToString(), DbType.String);
				commandParameters[46] = oConn.GetINParameter("@Ask_Calc_Method", IUdt_CrossDef.Ask_Calc_Method == null ? "" : IUdt_CrossDef.Ask_Calc_Method.ToString(), DbType.String);
				commandParameters[47] = oConn.GetINParameter("@Left_USD_Pair", IUdt_CrossDef.Left_USD_Pair == null ? "" : IUdt_CrossDef.Left_USD_Pair.ToString(), DbType.String);
				commandParameters[48] = oConn.GetINParameter("@Right_USD_Pair", IUdt_CrossDef.Right_USD_Pair == null ? "" : IUdt_CrossDef.Right_USD_Pair.ToString(), DbType.String);
				commandParameters[49] = oConn.GetINParameter("@Delta_Reference_Ccy", IUdt_CrossDef.Delta_Reference_Ccy == null ? "" : IUdt_CrossDef.Delta_Reference_Ccy.ToString(), DbType.String);
				commandParameters[50] = oConn.GetINParameter("@NDF", IUdt_CrossDef.NDF == null ? "" : IUdt_CrossDef.NDF.ToString(), DbType.String);
				commandParameters[51] = oConn.GetINParameter("@CCY1BasisExtCode", IUdt_CrossDef.CCY1BasisExtCode == null ? "" : IUdt_CrossDef.CCY1BasisExtCode.ToString(), DbType.String);
				commandParameters[52] = oConn.GetINParameter("@CCY2BasisExtCode", IUdt_CrossDef.CCY2BasisExtCode == null ? "" : IUdt_CrossDef.CCY2BasisExtCode.ToString(), DbType.String);
				// These two values reach Delta_Hedge_Spot_Spread and OPPOS_STATICFIELD1 only when
				// the matching method switches are on; otherwise they are bound but never
				// referenced in the SQL.
				commandParameters[53] = oConn.GetINParameter("@UsePairLevelDeltaHedgeSpotSpread", IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread == null ? "" : IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread.ToString(), DbType.String);
				commandParameters[54] = oConn.GetINParameter("@ExternalOptionPositionSystemStaticField1Value", IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value == null ? "" : IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value.ToString(), DbType.String);
				commandParameters[55] = oConn.GetINParameter("@Asset_group", IUdt_CrossDef.Asset_group == null ? "" : IUdt_CrossDef.Asset_group.ToString(), DbType.String);
				commandParameters[56] = oConn.GetINParameter("@Trade_Time_Start", IUdt_CrossDef.Trade_Time_Start == null ? "" : IUdt_CrossDef.Trade_Time_Start.ToString(), DbType.String);
				commandParameters[57] = oConn.GetINParameter("@Trade_Time_End", IUdt_CrossDef.Trade_Time_End == null ? "" : IUdt_CrossDef.Trade_Time_End.ToString(), DbType.String);
				commandParameters[58] = oConn.GetINParameter("@Spot_Factor", IUdt_CrossDef.Spot_Factor == null ? "" : IUdt_CrossDef.Spot_Factor.ToString(), DbType.String);
				commandParameters[59] = oConn.GetINParameter("@Spot_Factor_RevalRate", IUdt_CrossDef.Spot_Factor_RevalRate == null ? "" : IUdt_CrossDef.Spot_Factor_RevalRate.ToString(), DbType.String);
				commandParameters[60] = oConn.GetINParameter("@Ext_Ref_location", IUdt_CrossDef.Ext_Ref_location == null ? "" : IUdt_CrossDef.Ext_Ref_location.ToString(), DbType.String);
				commandParameters[61] = oConn.GetINParameter("@Source_Delta_Type_Term", IUdt_CrossDef.Source_Delta_Type_Term == null ? "" : IUdt_CrossDef.Source_Delta_Type_Term.ToString(), DbType.String);
				commandParameters[62] = oConn.GetINParameter("@Source_Smile_Input_Term", IUdt_CrossDef.Source_Smile_Input_Term == null ? "" : IUdt_CrossDef.Source_Smile_Input_Term.ToString(), DbType.String);
				commandParameters[63] = oConn.GetINParameter("@Source_ATM_Type", IUdt_CrossDef.Source_ATM_Type == null ? "" : IUdt_CrossDef.Source_ATM_Type.ToString(), DbType.String);
				commandParameters[64] = oConn.GetINParameter("@FX_Spot_DecimalRate", IUdt_CrossDef.FX_Spot_DecimalRate == null ? "" : IUdt_CrossDef.FX_Spot_DecimalRate.ToString(), DbType.String);
				commandParameters[65] = oConn.GetINParameter("@FX_Swap_DecimalRate", IUdt_CrossDef.FX_Swap_DecimalRate == null ? "" : IUdt_CrossDef.FX_Swap_DecimalRate.ToString(), DbType.String);
				commandParameters[66] = oConn.GetINParameter("@FX_Spot_Factor", IUdt_CrossDef.FX_Spot_Factor == null ? "" : IUdt_CrossDef.FX_Spot_Factor.ToString(), DbType.String);
				commandParameters[67] = oConn.GetINParameter("@FX_Swap_Factor", IUdt_CrossDef.FX_Swap_Factor == null ? "" : IUdt_CrossDef.FX_Swap_Factor.ToString(), DbType.String);
				commandParameters[68] = oConn.GetINParameter("@IsVerify", IUdt_CrossDef.IsVerify == null ? "" : IUdt_CrossDef.IsVerify.ToString(), DbType.String);
				commandParameters[69] = oConn.GetINParameter("@IsPending", IUdt_CrossDef.IsPending == null ? "" : IUdt_CrossDef.IsPending.ToString(), DbType.String);
				commandParameters[70] = oConn.GetINParameter("@Rejected_YN", IUdt_CrossDef.Rejected_YN == null ? "" : IUdt_CrossDef.Rejected_YN.ToString(), DbType.String);
				// @IUDFlag appears only in the UPDATE. The INSERT column list has no IUDFlag
				// column.
				commandParameters[71] = oConn.GetINParameter("@IUDFlag", IUdt_CrossDef.IUDFlag == null ? "" : IUdt_CrossDef.IUDFlag.ToString(), DbType.String);

				
				// The calculation-method columns may be missing from the schema. These locals
				// record whether CrossDef has them, and both must be true before Left_USD_Pair and
				// Right_USD_Pair are added.
				bool has_Bid_Calc_Method = false;
				bool has_Ask_Calc_Method = false;
				if (oConn.ColumnExists("CrossDef", "Bid_Calculation_Method")) {
					has_Bid_Calc_Method = true;
				}
				// A caller passing null or "" gets an insert. Only the exact upper-case "I" is an
				// insert, so "i" runs the update.
				if (string.IsNullOrEmpty(I_InsertUpdateType)) {
					I_InsertUpdateType = "I";
				}
				if (oConn.ColumnExists("CrossDef", "Ask_Calculation_Method")) {
					has_Ask_Calc_Method = true;
				}
				
				// These probes set class-level flags, not locals, so the values stay on the
				// instance after the call. Each flag needs the column in both CrossDef and its log
				// table, and & runs both ColumnExists calls even when the first is false. Example:
				// spot_factor_revalrate present in CrossDef but absent from Crossdef_Log gives
				// false, and the column is left out of the SQL.
				if (oConn.ColumnExists("CrossDef", "spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log", "spot_factor_revalrate"))
				{
					Spot_Factor_RevalRate = true;
				}
				else
				{
					Spot_Factor_RevalRate = false;
				}
				
				if (oConn.ColumnExists("CrossDef", "CD_Ext_Ref_Location") & oConn.ColumnExists("CrossDef_log", "CD_Ext_Ref_Location"))
				{
					Ext_Ref_location = true;
				}
				else
				{
					Ext_Ref_location = false;
				}

				if (oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Spot_DecimalRate"))
				{
					FX_Spot_DecimalRate = true;
				}
				else
				{
					FX_Spot_DecimalRate = false;
				}

				if (oConn.ColumnExists("CrossDef", "FX_Swap_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Swap_DecimalRate"))
				{
					FX_Swap_DecimalRate = true;
				}
				else
				{
					FX_Swap_DecimalRate = false;
				}

				if (oConn.ColumnExists("CrossDef", "FX_Spot_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Spot_Factor"))
				{
					FX_Spot_Factor = true;
				}
				else
				{
					FX_Spot_Factor = false;
				}

				if (oConn.ColumnExists("CrossDef", "FX_Swap_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Swap_Factor"))
				{
					FX_Swap_Factor = true;
				}
				else
				{
					FX_Swap_Factor = false;
				}

				if (oConn == null)
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				// IsIdentitySet decides the shape of the insert. With an identity on CrossDef.ID,
				// the row starts with ID and Code. Without one, a Checker_ID is drawn and written
				// to ID_checker ahead of ID.
				bool isIdentity = false;
				if (I_InsertUpdateType == "I") {
					isIdentity = oConn.IsIdentitySet("CrossDef", "ID");
					if (isIdentity) {
						// The database name is joined to the table with "..", the SQL Server form
						// that uses the default schema. The text from WRLC() is appended right
						// after the table name.
						strSql = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + " (\r";
						strSql += " ID\r";
						strSql += " ,Code\r";
					}
					else {
						// Without an identity, ID_checker leads the column list, and the VALUES
						// list mirrors this by starting with @lngID.
						strSql = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + " (\r";
						strSql += " ID_checker\r";
						strSql += " , ID\r";
						strSql += ", Code\r";
					}
					// From here on, the column list and the VALUES list below must stay in step.
					// Each column added under a condition needs its parameter added under the same
					// condition and in the same position, or the columns and values would no
					// longer pair up.
					strSql += ", LongName\r";
					strSql += ", Asset1\r";
					strSql += ", Asset2\r";
					strSql += ", Asset1ID\r";
					strSql += ", Asset2ID\r";
					strSql += ", DecimalAmount\r";
					strSql += ", DecimalRate\r";
					strSql += ", PointShift\r";
					strSql += ", YearBasisShortTerm\r";
					strSql += ", YearBasisLongTerm\r";
					strSql += ", AssetCross\r";
					strSql += ", AssetOrder\r";
					strSql += ", GeoCity\r";
					strSql += ", GeoCountry\r";
					strSql += ", GeoRegion\r";
					strSql += ", FixedHolidayFriday\r";
					strSql += ", FixedHolidaySaturday\r";
					strSql += ", FixedHolidaySunday\r";
					strSql += ", SettlementCutoff\r";
					strSql += ", SettlementMode\r";
					strSql += ", SettlementRealTime\r";
					strSql += ", Misc1\r";
					strSql += ", Misc2\r";
					strSql += ", Misc3\r";
					strSql += ", Remark\r";
					strSql += ", DisplayPriority\r";
					strSql += ", DisplayColor\r";
					strSql += ", AlternateIdentifierAlias\r";
					strSql += ", AlternateIdentifierAmount\r";
					strSql += ", AlternateIdentifierNumeric\r";
					strSql += ", TypeMarket\r";
					strSql += ", TypeAsset\r";
					strSql += ", CategoryRisk\r";
					strSql += ", CategoryGroup\r";
					strSql += ", RiskIRVol\r";
					strSql += ", RiskFXVol\r";
					strSql += ", ActivationFlag\r";
					strSql += ", LotSize\r";
					strSql += ", Unit\r";
					strSql += ", RateSave\r";
					strSql += ", QuoteType\r";
					strSql += ", ExternalRate_YN\r";
					if (has_Bid_Calc_Method) {
						strSql += ", Bid_Calculation_Method\r";
					}
					if (has_Ask_Calc_Method) {
						strSql += ", Ask_Calculation_Method\r";
					}
					//FX Two way Changes
					if (has_Bid_Calc_Method & has_Ask_Calc_Method && Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
					{
						// The two-way quote columns go in only when both calculation-method
						// columns exist and UseSpotTwoWayQuote, trimmed and upper-cased, starts
						// with "Y". So "y", "Y" and "yes" all turn it on.
						strSql += ",Left_USD_Pair,Right_USD_Pair";
					}
					// END FX Two way Changes
					strSql += ", Delta_Reference_Ccy\r";
					// The NDF and year-basis switches ignore case: "y", "Yes" and "YES" all match,
					// but "true" does not. ToString is called on the argument, so a null switch
					// throws and ends in the catch block.
					if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES") {
						strSql += ", CD_NDF_YN\r";
					}
					if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES") {
						strSql += ", CDF_Ccy1_Basis_Ext_Code,CDF_Ccy2_Basis_Ext_Code \r";
					}
					// These two switches are not upper-cased, so only an exact "Y" or "YES" adds
					// the column, and "y" leaves it out.
					if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES") {
						strSql += ", Delta_Hedge_Spot_Spread";
					}
					if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES") {
						strSql += ", OPPOS_STATICFIELD1";
					}
					// On insert, Asset_Group is added only when neither TypeMarket nor TypeAsset
					// is exactly "FX" (case-sensitive, untrimmed) and the switch is on. The update
					// path tests this differently. Example: TypeMarket "FX" with TypeAsset "EQ"
					// skips Asset_Group here but sets it on update.
					if ((IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX") && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")) {
						strSql += ",Asset_Group \r";
					}
					// Trade start and end times are added only when both type fields are exactly
					// "FX" and the cut-off switch is Y or YES.
					if ((IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX") && (strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")) {
						strSql += ",Trade_Time_Start \r";
						strSql += ",Trade_Time_End \r";
					}
					// Spot_Factor is always included; only its reval-rate companion depends on the
					// schema probe.
					strSql += ", Spot_Factor\r";
					// The class-level flags set by the column probes above decide each of these
					// optional columns.
					if (Spot_Factor_RevalRate)
					{
						strSql += ", spot_factor_revalrate\r";
					}
					if (Ext_Ref_location)
					{
						strSql += " , CD_Ext_Ref_Location\r";
					}
					// The three Source_ columns are part of every insert, whatever the switches
					// say.
					strSql += " , Source_Delta_Type_Term \r";
					strSql += " , Source_Smile_Input_Term \r";
					strSql += " , Source_Atm_Type \r";
					
					if (FX_Spot_DecimalRate)
					{
						strSql += ",FX_Spot_DecimalRate \r";
					}
					if (FX_Swap_DecimalRate)
					{
						strSql += ",FX_Swap_DecimalRate \r";
					}
					if (FX_Spot_Factor)
					{
						strSql += ",FX_Spot_Factor \r";
					}
					if (FX_Swap_Factor)
					{
						strSql += ",FX_Swap_Factor \r";
					}

					strSql += ", IsVerify\r";
					strSql += ", IsPending\r";
					strSql += ", Rejected_YN\r";
					strSql += ")\r";
					// Checker_ID stays 0 on the identity path, where nothing reads it.
					int Checker_ID = 0;
					if (isIdentity) {
						strSql += " VALUES (\r";
						strSql += "@ID \r";
						strSql += ", @Code\r";
					}
					else {
						// GetNextValue supplies the next number for CrossDef_Checker.Checker_ID.
						// It is bound to slot 1 as @lngID and becomes the value of ID_checker, the
						// first column in the non-identity list.
						Checker_ID = DB_Com_Methods.GetNextValue(oConn, "CrossDef_Checker", "Checker_ID");
						lngCDId = Checker_ID;
						commandParameters[1] = oConn.GetINParameter("@lngID", Checker_ID.ToString(), DbType.String);
						strSql += " VALUES (\r";
						strSql += "@lngID \r";
						strSql += ", @ID\r";
						strSql += ", @Code\r";
					}

					// The placeholders from here follow the column list above one for one, in the
					// same order.
					strSql += ", @LongName\r";
					strSql += ", @Asset1 \r";
					strSql += ", @Asset2 \r";
					strSql += ", @Asset1ID\r";
					strSql += ", @Asset2ID\r";
					strSql += ", @DecimalAmount\r";
					strSql += ", @DecimalRate\r";
					strSql += ", @PointShift\r";
					strSql += ", @YearBasisShortTerm\r";
					strSql += ", @YearBasisLongTerm\r";
					strSql += ", @AssetCross\r";
					strSql += ", @AssetOrder\r";
					strSql += ", @GeoCity\r";
					strSql += ", @GeoCountry\r";
					strSql += ", @GeoRegion\r";
					strSql += ", @FixedHolidayFriday\r";
					strSql += ", @FixedHolidaySaturday\r";
					strSql += ", @FixedHolidaySunday\r";
					strSql += ", @SettlementCutoff\r";
					strSql += ", @SettlementMode\r";
					strSql += ", @SettlementRealTime\r";
					strSql += ", @Misc1\r";
					strSql += ", @Misc2\r";
					strSql += ", @Misc3\r";
					strSql += ", @Remark\r";
					strSql += ", @DisplayPriority\r";
					strSql += ", @DisplayColor\r";
					strSql += ", @AlternateIdentifierAlias\r";
					strSql += ", @AlternateIdentifierAmount\r";
					strSql += ", @AlternateIdentifierNumeric\r";
					strSql += ", @TypeMarket\r";
					strSql += ", @TypeAsset\r";
					strSql += ", @CategoryRisk\r";
					strSql += ", @CategoryGroup\r";
					strSql += ", @RiskIRVol\r";
					strSql += ", @RiskFXVol\r";
					strSql += ", @ActivationFlag\r";
					strSql += ", @LotSize\r";
					strSql += ", @Unit\r";
					strSql += ", @RateSave\r";
					strSql += ", @QuoteType\r";
					// @TRDS_YN sits in the position of ExternalRate_YN in the column list.
					strSql += ", @TRDS_YN\r";
					if (has_Bid_Calc_Method) {
						strSql += ", @Bid_Calc_Method\r";
					}
					if (has_Ask_Calc_Method) {
						strSql += ", @Ask_Calc_Method\r";
					}
					//FX Two way Changes
					if (has_Bid_Calc_Method & has_Ask_Calc_Method && Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
					{
                        // This uses the same test as the column list, so the two-way pair appears
                        // in both lists or in neither.
                        strSql += ",@Left_USD_Pair, @Right_USD_Pair";
					}
                    // END FX Two way Changes
                    strSql += ",@Delta_Reference_Ccy \r";
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES") {
                        strSql += ",@NDF\r";
                    }
					if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES") {
						strSql += ",@CCY1BasisExtCode\r";
						strSql += ",@CCY2BasisExtCode \r";
					}
					if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES") {
						strSql += ", @UsePairLevelDeltaHedgeSpotSpread ";
					}
					if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES") {
						strSql += ", @ExternalOptionPositionSystemStaticField1Value ";
					}
					// This must repeat the insert-side condition from the column list, not the
					// update-side one, to keep the number of values equal to the number of
					// columns.
					if ((IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX") && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")) {
						strSql += ", @Asset_group \r";
					}
					if ((IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX") && (strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")) {
						strSql += ", @Trade_Time_Start \r";
						strSql += ", @Trade_Time_End \r";
					}
					strSql += ",@Spot_Factor \r";
					if (Spot_Factor_RevalRate)
					{
						strSql += ",@Spot_Factor_RevalRate \r";
					}
					if (Ext_Ref_location)
					{
						strSql += ",@Ext_Ref_location \r";
					}

					strSql += ",@Source_Delta_Type_Term \r";
					strSql += ",@Source_Smile_Input_Term \r";
					strSql += ",@Source_ATM_Type \r";

					if (FX_Spot_DecimalRate)
					{
						strSql += ",@FX_Spot_DecimalRate \r";
					}
					if (FX_Swap_DecimalRate)
					{
						strSql += ",@FX_Swap_DecimalRate \r";
					}
					if (FX_Spot_Factor)
					{
						strSql += ",@FX_Spot_Factor \r";
					}
					if (FX_Swap_Factor)
					{
						strSql += ",@FX_Swap_Factor \r";
					}


					strSql += ", @IsVerify \r";
					strSql += ", @IsPending \r";
					strSql += ", @Rejected_YN \r";
					// The VALUES list ends with the three verification-state parameters, matching
					// IsVerify, IsPending and Rejected_YN at the end of the column list.
					strSql += ")";
				}
				else {
					// Every type other than "I" lands here and rewrites the matching row of
					// CrossDef_Checker, not CrossDef. ID and Code appear only in the WHERE clause
					// and are never changed.
					strSql = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Checker " + DB_Com_Methods.WRLC() + "\r";
					strSql += " SET LongName=@LongName \r";
					strSql += ", Asset1=@Asset1 \r";
					strSql += ", Asset2=@Asset2 \r";
					strSql += ", Asset1ID=@Asset1ID \r";
					strSql += ", Asset2ID=@Asset2ID \r";
					strSql += ", DecimalAmount=@DecimalAmount \r";
					strSql += ", DecimalRate=@DecimalRate \r";
					strSql += ", PointShift=@PointShift \r";
					strSql += ", YearBasisShortTerm=@YearBasisShortTerm \r";
					strSql += ", YearBasisLongTerm=@YearBasisLongTerm \r";
					strSql += ", AssetCross=@AssetCross \r";
					strSql += ", AssetOrder=@AssetOrder \r";
					strSql += ", GeoCity=@GeoCity \r";
					strSql += ", GeoCountry=@GeoCountry \r";
					strSql += ", GeoRegion=@GeoRegion \r";
					strSql += ", FixedHolidayFriday=@FixedHolidayFriday \r";
					strSql += ", FixedHolidaySaturday=@FixedHolidaySaturday  \r";
					strSql += ", FixedHolidaySunday=@FixedHolidaySunday \r";
					strSql += ", SettlementCutoff=@SettlementCutoff \r";
					strSql += ", SettlementMode=@SettlementMode \r";
					strSql += ", SettlementRealTime=@SettlementRealTime \r";
					strSql += ", Misc1=@Misc1 \r";
					strSql += ", Misc2=@Misc2 \r";
					strSql += ", Misc3=@Misc3 \r";
					strSql += ", Remark=@Remark\r";
					strSql += ", DisplayPriority=@DisplayPriority \r";
					// DisplayColor is written into the SQL text as an integer from Convert.ToInt32
					// instead of through the bound @DisplayColor. A value that cannot convert
					// throws before the statement runs.
					strSql += ", DisplayColor=" + Convert.ToInt32(IUdt_CrossDef.DisplayColor) + "\r";
					strSql += ", AlternateIdentifierAlias=@AlternateIdentifierAlias \r";
					strSql += ", AlternateIdentifierAmount=@AlternateIdentifierAmount \r";
					strSql += ", AlternateIdentifierNumeric=@AlternateIdentifierNumeric \r";
					strSql += ", TypeMarket=@TypeMarket \r";
					strSql += ", TypeAsset=@TypeAsset \r";
					strSql += ", CategoryRisk=@CategoryRisk \r";
					strSql += ", CategoryGroup=@CategoryGroup \r";
					strSql += ", RiskIRVol=@RiskIRVol \r";
					strSql += ", RiskFXVol=@RiskFXVol \r";
					strSql += ", ActivationFlag=@ActivationFlag \r";
					strSql += ", LotSize=@LotSize \r";
					strSql += ", Unit = @Unit \r";
					strSql += ", RateSave = @RateSave\r";
					strSql += ", QuoteType = @QuoteType \r";
					strSql += ", ExternalRate_YN = @TRDS_YN \r";
					if (has_Bid_Calc_Method) {
						strSql += ", Bid_Calculation_Method = @Bid_Calc_Method \r";
					}

					if (has_Ask_Calc_Method) {
						strSql += ", Ask_Calculation_Method = @Ask_Calc_Method \r";
					}
					//FX Two way Changes
					if (has_Bid_Calc_Method & has_Ask_Calc_Method && Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
					{
						strSql += ", Left_USD_Pair = @Left_USD_Pair\r";
						strSql += ", Right_USD_Pair = @Right_USD_Pair\r";
					}
					//END FX Two way Changes
					
					strSql += ", Delta_Reference_Ccy = @Delta_Reference_Ccy\r";
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES") {
                        strSql += ", CD_NDF_YN = @NDF\r";
                    }

					// This accepts the same values as on insert, checked in the other order.
					if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y") {
						strSql += ", CDF_Ccy1_Basis_Ext_Code = @CCY1BasisExtCode\r";
						strSql += ", CDF_Ccy2_Basis_Ext_Code = @CCY2BasisExtCode\r";
					}

					if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES") {
						strSql += " , Delta_Hedge_Spot_Spread = @UsePairLevelDeltaHedgeSpotSpread";
					}

					if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES") {
						strSql += ", OPPOS_STATICFIELD1 = @ExternalOptionPositionSystemStaticField1Value";
					}

					// Unlike the insert, the type fields are trimmed and upper-cased here. Because
					// of |, Asset_Group is set when at least one of them is not "FX".
					if ((Strings.UCase(Strings.Trim(IUdt_CrossDef.TypeMarket)) != "FX" | Strings.UCase(Strings.Trim(IUdt_CrossDef.TypeAsset)) != "FX") && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")) {
						strSql += ",Asset_Group = @Asset_group\r";
					}
					if ((IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX") && (strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")) {
						strSql += ",Trade_Time_Start = @Trade_Time_Start \r";
						strSql += ",Trade_Time_End = @Trade_Time_End \r";
					}
					strSql += ",Spot_Factor = @Spot_Factor\r";
					if (Spot_Factor_RevalRate)
					{
						strSql += ",spot_factor_revalrate = @Spot_Factor_RevalRate\r";
					}
					if (Ext_Ref_location)
					{
						strSql += ",CD_Ext_Ref_Location = @Ext_Ref_location\r";
					}
					
					strSql += ",Source_Delta_Type_Term = @Source_Delta_Type_Term\r";
					strSql += ",Source_Smile_Input_Term = @Source_Smile_Input_Term\r";
					strSql += ",Source_Atm_Type = @Source_ATM_Type\r";

					if (FX_Spot_DecimalRate)
					{
						strSql += ",FX_Spot_DecimalRate = @FX_Spot_DecimalRate\r";
					}
					if (FX_Swap_DecimalRate)
					{
						strSql += ",FX_Swap_DecimalRate = @FX_Swap_DecimalRate\r";
					}
					if (FX_Spot_Factor)
					{
						strSql += ",FX_Spot_Factor = @FX_Spot_Factor\r";
					}
					if (FX_Swap_Factor)
					{
						strSql += ",FX_Swap_Factor = @FX_Swap_Factor\r";
					}

					strSql += ",IsVerify = @IsVerify\r";
					strSql += ",IsPending = @IsPending\r";
					strSql += ",Rejected_YN = @Rejected_YN\r";
					// Each update clears the verification and rejection stamps to empty strings
					// and stores the incoming IUDFlag, so earlier stamps do not survive an edit.
					strSql += ",Verified_At = ''\r";
					strSql += ",Verified_By = ''\r";
					strSql += ",Rejected_At = ''\r";
					strSql += ",Rejected_By = ''\r";
					strSql += ",IUDFlag =@IUDFlag \r";

					// The row is matched on both ID and Code. If no row matches, the UPDATE
					// changes nothing, and the result depends on what ExecuteSQL reports.
					strSql += " WHERE ID = @ID\r";
					strSql += " AND Code = @Code";
				}

				// The accessor's bool is passed back unchanged.
				if (oConn.ExecuteSQL(strSql, commandParameters))
					return true;
				return false;

			}
			catch (Exception ex) {
				// On any failure, the transaction is rolled back and oConn is cleared, so the next
				// call builds a fresh accessor at the top of the method. The original exception is
				// kept as the inner exception, and its message is appended to the new one.
				oConn.RollBackTransaction(true);
				oConn = null;
				throw new Exception("Error occurred at DB_InsertUpdate_CrossDef :" + ex.Message, ex);
			}
		}
	}
}
