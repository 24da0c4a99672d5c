/*
 * Writes one cross-definition row to the CrossDef table of the definition database, either as a
 * new row or as an update matched on ID and Code. The single method first binds request values as
 * string parameters. It then probes the live schema for optional columns. Finally it builds the
 * SQL text so that the column list, the VALUES list or the SET list hold only columns that exist
 * in the schema and that the caller's Y/YES flags switch on. Several schema checks store their
 * answers on the instance rather than in locals, so those values remain after the call returns.
 * The connection accessor is created when first needed and is set back to null after an exception,
 * so the next call builds a fresh one.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
	internal partial class DB_PairCrosses
	{
#region "DB_InsertUpdate_CrossDef"
		/// <summary>
		/// Returns whatever ExecuteSQL reports. An I_InsertUpdateType of exactly "I", null or empty
		/// inserts, and any other value updates. strUseNDFField and
		/// strCaptureExternalCodeForYearBasis are always dereferenced with ToString(), so a null in
		/// either throws inside the try and surfaces from the catch.
		/// strFXBOS_ShowAdditional_Fields_For_EQ_AssetType and strShowCutOffTimeOnCrodssDef are
		/// dereferenced only when their type test passes.
		/// </summary>
		public bool DB_InsertUpdateCrossDefDetails_EQC(String strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, String strCaptureExternalOptionPositionSystemStaticField1, String strShowCutOffTimeOnCrodssDef, String strUsePairLevelDeltaHedgeSpotSpread, String strCaptureExternalCodeForYearBasis, String I_InsertUpdateType, PelroRio.Services.MarketServices.DataContract.DCPairCrossesReq IUdt_CrossDef, Int64 lngCDId, String UseSpotTwoWayQuote, String strUseNDFField)
		{
			string SQL;
			int i;
			bool Bid_Calculation_Method_Flag;
			bool Ask_Calculation_Method_Flag;
			
			// Creates the accessor for the definition database when oConn is null. The catch block
			// resets oConn to null, so a call made after a failure comes through here again.
			if (oConn == null) oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
			
			try
			{
				// The array has 100 slots, but only indices 0 and 2 to 70 are filled below, plus
				// index 1 on the insert path without identity. The whole array goes to ExecuteSQL,
				// and the SQL text decides which parameter names are referenced.
				IDbDataParameter[] aParams = new IDbDataParameter[100];
				
				// @ID is referenced only in the WHERE clause of the UPDATE; the INSERT text never
				// names it.
				aParams[0] = oConn.GetINParameter("@ID",IUdt_CrossDef.ID.ToString(), DbType.String);
				//' Input params
				aParams[2] = oConn.GetINParameter("@Code",IUdt_CrossDef.Code == null?"":IUdt_CrossDef.Code.ToString(), DbType.String);
				// From here on, text properties follow one rule: null becomes an empty string and
				// any other value becomes its ToString(). Value-type properties are converted
				// directly.
				aParams[3] = oConn.GetINParameter("@LongName",IUdt_CrossDef.LongName == null?"":IUdt_CrossDef.LongName.ToString(), DbType.String);
				aParams[4] = oConn.GetINParameter("@Asset1",IUdt_CrossDef.Asset1 == null?"":IUdt_CrossDef.Asset1.ToString(), DbType.String);
				aParams[5] = oConn.GetINParameter("@Asset2",IUdt_CrossDef.Asset2 == null?"":IUdt_CrossDef.Asset2.ToString(), DbType.String);
				aParams[6] = oConn.GetINParameter("@Asset1ID",IUdt_CrossDef.Asset1ID.ToString(), DbType.String);
				aParams[7] = oConn.GetINParameter("@Asset2ID",IUdt_CrossDef.Asset2ID.ToString(), DbType.String);
				aParams[8] = oConn.GetINParameter("@DecimalAmount",IUdt_CrossDef.DecimalAmount.ToString(), DbType.String);
				aParams[9] = oConn.GetINParameter("@DecimalRate",IUdt_CrossDef.DecimalRate.ToString(), DbType.String);
				aParams[10] = oConn.GetINParameter("@PointShift",IUdt_CrossDef.PointShift.ToString(), DbType.String);
				aParams[11] = oConn.GetINParameter("@YearBasisShortTerm",IUdt_CrossDef.YearBasisShortTerm.ToString(), DbType.String);
				aParams[12] = oConn.GetINParameter("@YearBasisLongTerm",IUdt_CrossDef.YearBasisLongTerm.ToString(), DbType.String);
				aParams[13] = oConn.GetINParameter("@AssetCross",(IUdt_CrossDef.AssetCross == null)?"":IUdt_CrossDef.AssetCross.ToString(), DbType.String);
				aParams[14] = oConn.GetINParameter("@AssetOrder",(IUdt_CrossDef.AssetOrder == null)?"":IUdt_CrossDef.AssetOrder.ToString(), DbType.String);
				aParams[15] = oConn.GetINParameter("@GeoCity",(IUdt_CrossDef.GeoCity == null)?"":IUdt_CrossDef.GeoCity.ToString(), DbType.String);
				aParams[16] = oConn.GetINParameter("@GeoCountry",(IUdt_CrossDef.GeoCountry == null)?"":IUdt_CrossDef.GeoCountry.ToString(), DbType.String);
				aParams[17] = oConn.GetINParameter("@GeoRegion",(IUdt_CrossDef.GeoRegion == null)?"":IUdt_CrossDef.GeoRegion.ToString(), DbType.String);
				aParams[18] = oConn.GetINParameter("@FixedHolidayFriday",IUdt_CrossDef.FixedHolidayFriday.ToString(), DbType.String);
				aParams[19] = oConn.GetINParameter("@FixedHolidaySaturday",IUdt_CrossDef.FixedHolidaySaturday.ToString(), DbType.String);
				aParams[20] = oConn.GetINParameter("@FixedHolidaySunday",IUdt_CrossDef.FixedHolidaySunday.ToString(), DbType.String);
				aParams[21] = oConn.GetINParameter("@SettlementCutoff",(IUdt_CrossDef.SettlementCutoff == null)?"":IUdt_CrossDef.SettlementCutoff.ToString(), DbType.String);
				aParams[22] = oConn.GetINParameter("@SettlementMode",(IUdt_CrossDef.SettlementMode == null)?"":IUdt_CrossDef.SettlementMode.ToString(), DbType.String);
				aParams[23] = oConn.GetINParameter("@SettlementRealTime",IUdt_CrossDef.SettlementRealTime.ToString(), DbType.String);
				aParams[24] = oConn.GetINParameter("@Misc1",(IUdt_CrossDef.Misc1 == null)?"":IUdt_CrossDef.Misc1.ToString(), DbType.String);
				aParams[25] = oConn.GetINParameter("@Misc2",(IUdt_CrossDef.Misc2 == null)?"":IUdt_CrossDef.Misc2.ToString(), DbType.String);
				aParams[26] = oConn.GetINParameter("@Misc3",(IUdt_CrossDef.Misc3 == null)?"":IUdt_CrossDef.Misc3.ToString(), DbType.String);
				aParams[27] = oConn.GetINParameter("@Remark",(IUdt_CrossDef.Remark == null)?"":IUdt_CrossDef.Remark.ToString(), DbType.String);
				aParams[28] = oConn.GetINParameter("@DisplayPriority",IUdt_CrossDef.DisplayPriority.ToString(), DbType.String);
				aParams[29] = oConn.GetINParameter("@DisplayColor",IUdt_CrossDef.DisplayColor.ToString(), DbType.String);
				
				// Applies the same null-to-empty rule as the surrounding ternaries, written as an
				// if/else.
				if (IUdt_CrossDef.AlternateIdentifierAlias == null)
				{
					aParams[30] = oConn.GetINParameter("@AlternateIdentifierAlias", "", DbType.String);
				}
				else
				{
					aParams[30] = oConn.GetINParameter("@AlternateIdentifierAlias", IUdt_CrossDef.AlternateIdentifierAlias.ToString(), DbType.String);
				}
				
				aParams[31] = oConn.GetINParameter("@AlternateIdentifierAmount",(IUdt_CrossDef.AlternateIdentifierAmount == null)?"":IUdt_CrossDef.AlternateIdentifierAmount.ToString(), DbType.String);
				aParams[32] = oConn.GetINParameter("@AlternateIdentifierNumeric",IUdt_CrossDef.AlternateIdentifierNumeric.ToString(), DbType.String);
				aParams[33] = oConn.GetINParameter("@TypeMarket",(IUdt_CrossDef.TypeMarket == null)?"":IUdt_CrossDef.TypeMarket.ToString(), DbType.String);
				aParams[34] = oConn.GetINParameter("@TypeAsset",(IUdt_CrossDef.TypeAsset == null)?"":IUdt_CrossDef.TypeAsset.ToString(), DbType.String);
				aParams[35] = oConn.GetINParameter("@CategoryRisk",(IUdt_CrossDef.CategoryRisk == null)?"":IUdt_CrossDef.CategoryRisk.ToString(), DbType.String);
				aParams[36] = oConn.GetINParameter("@CategoryGroup",(IUdt_CrossDef.CategoryGroup == null)?"":IUdt_CrossDef.CategoryGroup.ToString(), DbType.String);
				aParams[37] = oConn.GetINParameter("@RiskIRVol",IUdt_CrossDef.RiskIRVol.ToString(), DbType.String);
				aParams[38] = oConn.GetINParameter("@RiskFXVol",IUdt_CrossDef.RiskFXVol.ToString(), DbType.String);
				aParams[39] = oConn.GetINParameter("@ActivationFlag",IUdt_CrossDef.ActivationFlag.ToString(), DbType.String);
				aParams[40] = oConn.GetINParameter("@LotSize",IUdt_CrossDef.LotSize.ToString(), DbType.String);
				aParams[41] = oConn.GetINParameter("@Unit",IUdt_CrossDef.Unit.ToString(), DbType.String);
				// Stores RateSave as a flag. Null gives "", "y" or "Y" gives "1" after UCase, and
				// any other text gives "0". For example, "Yes" upper-cases to "YES", which is not
				// "Y", so it yields "0".
				aParams[42] = oConn.GetINParameter("@RateSave",(IUdt_CrossDef.RateSave == null)?"":(((Strings.UCase(IUdt_CrossDef.RateSave)) == "Y"?1:0)).ToString(), DbType.String);
				aParams[43] = oConn.GetINParameter("@QuoteType",(IUdt_CrossDef.QuoteType == null)?"":IUdt_CrossDef.QuoteType.ToString(), DbType.String);
				// @TRDS_YN feeds the ExternalRate_YN column in both the INSERT and the UPDATE.
				aParams[44] = oConn.GetINParameter("@TRDS_YN",(IUdt_CrossDef.TRDS_YN == null)?"":IUdt_CrossDef.TRDS_YN.ToString(), DbType.String);
				aParams[45] = oConn.GetINParameter("@Bid_Calc_Method",(IUdt_CrossDef.Bid_Calc_Method == null)?"":IUdt_CrossDef.Bid_Calc_Method.ToString(), DbType.String);
				aParams[46] = oConn.GetINParameter("@Ask_Calc_Method",(IUdt_CrossDef.Ask_Calc_Method == null)?"":IUdt_CrossDef.Ask_Calc_Method.ToString(), DbType.String);
				aParams[47] = oConn.GetINParameter("@Left_USD_Pair",(IUdt_CrossDef.Left_USD_Pair == null)?"":IUdt_CrossDef.Left_USD_Pair.ToString(), DbType.String);
				aParams[48] = oConn.GetINParameter("@Right_USD_Pair",(IUdt_CrossDef.Right_USD_Pair == null)?"":IUdt_CrossDef.Right_USD_Pair.ToString(), DbType.String);
				aParams[49] = oConn.GetINParameter("@Delta_Reference_Ccy",(IUdt_CrossDef.Delta_Reference_Ccy == null)?"":IUdt_CrossDef.Delta_Reference_Ccy.ToString(), DbType.String);
				// @NDF is written to CD_NDF_YN, and only when strUseNDFField is Y or YES.
				aParams[50] = oConn.GetINParameter("@NDF",(IUdt_CrossDef.NDF == null)?"":IUdt_CrossDef.NDF.ToString(), DbType.String);
				aParams[51] = oConn.GetINParameter("@CCY1BasisExtCode",(IUdt_CrossDef.CCY1BasisExtCode == null)?"":IUdt_CrossDef.CCY1BasisExtCode.ToString(), DbType.String);
				aParams[52] = oConn.GetINParameter("@CCY2BasisExtCode",(IUdt_CrossDef.CCY2BasisExtCode == null)?"":IUdt_CrossDef.CCY2BasisExtCode.ToString(), DbType.String);
				aParams[53] = oConn.GetINParameter("@UsePairLevelDeltaHedgeSpotSpread",(IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread == null)?"":IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread.ToString(), DbType.String);
				aParams[54] = oConn.GetINParameter("@ExternalOptionPositionSystemStaticField1Value",(IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value == null)?"":IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value.ToString(), DbType.String);
				aParams[55] = oConn.GetINParameter("@Asset_group", (IUdt_CrossDef.Asset_group == null)?"":IUdt_CrossDef.Asset_group.ToString(), DbType.String);
				aParams[56] = oConn.GetINParameter("@Trade_Time_Start", (IUdt_CrossDef.Trade_Time_Start == null)?"":IUdt_CrossDef.Trade_Time_Start.ToString(), DbType.String);
				aParams[57] = oConn.GetINParameter("@Trade_Time_End", (IUdt_CrossDef.Trade_Time_End == null)?"":IUdt_CrossDef.Trade_Time_End.ToString(), DbType.String);
				aParams[58] = oConn.GetINParameter("@Spot_Factor", (IUdt_CrossDef.Spot_Factor == null)?"":IUdt_CrossDef.Spot_Factor.ToString(), DbType.String);
				aParams[59] = oConn.GetINParameter("@Spot_Factor_RevalRate", (IUdt_CrossDef.Spot_Factor_RevalRate == null)?"":IUdt_CrossDef.Spot_Factor_RevalRate.ToString(), DbType.String);
				aParams[60] = oConn.GetINParameter("@Ext_Ref_location", (IUdt_CrossDef.Ext_Ref_location == null)?"":IUdt_CrossDef.Ext_Ref_location.ToString(), DbType.String);
				aParams[61] = oConn.GetINParameter("@Source_Delta_Type_Term", (IUdt_CrossDef.Source_Delta_Type_Term == null)?"":IUdt_CrossDef.Source_Delta_Type_Term.ToString(), DbType.String);
				aParams[62] = oConn.GetINParameter("@Source_Smile_Input_Term", (IUdt_CrossDef.Source_Smile_Input_Term == null)?"":IUdt_CrossDef.Source_Smile_Input_Term.ToString(), DbType.String);
				aParams[63] = oConn.GetINParameter("@Source_ATM_Type", (IUdt_CrossDef.Source_ATM_Type == null)?"":IUdt_CrossDef.Source_ATM_Type.ToString(), DbType.String);
				aParams[64] = oConn.GetINParameter("@FX_Spot_DecimalRate", (IUdt_CrossDef.FX_Spot_DecimalRate == null)?"":IUdt_CrossDef.FX_Spot_DecimalRate.ToString(), DbType.String);
				aParams[65] = oConn.GetINParameter("@FX_Swap_DecimalRate", (IUdt_CrossDef.FX_Swap_DecimalRate == null)?"":IUdt_CrossDef.FX_Swap_DecimalRate.ToString(), DbType.String);
				aParams[66] = oConn.GetINParameter("@FX_Spot_Factor", (IUdt_CrossDef.FX_Spot_Factor == null)?"":IUdt_CrossDef.FX_Spot_Factor.ToString(), DbType.String);
				aParams[67] = oConn.GetINParameter("@FX_Swap_Factor", (IUdt_CrossDef.FX_Swap_Factor == null)?"":IUdt_CrossDef.FX_Swap_Factor.ToString(), DbType.String);
				aParams[68] = oConn.GetINParameter("@IsVerify", (IUdt_CrossDef.IsVerify == null)?"":IUdt_CrossDef.IsVerify.ToString(), DbType.String);
				aParams[69] = oConn.GetINParameter("@IsPending", (IUdt_CrossDef.IsPending == null)?"":IUdt_CrossDef.IsPending.ToString(), DbType.String);
				aParams[70] = oConn.GetINParameter("@Rejected_YN", (IUdt_CrossDef.Rejected_YN == null)?"":IUdt_CrossDef.Rejected_YN.ToString(), DbType.String);
							
				// The bid and ask flags start false and become true only when the column exists in
				// CrossDef. Unlike the flags further down, they do not check the log table.
				Bid_Calculation_Method_Flag = false;
				Ask_Calculation_Method_Flag = false;
				
				if (oConn.ColumnExists("CrossDef", "Bid_Calculation_Method"))
				{
					Bid_Calculation_Method_Flag = true;
				}
				
				// A null or empty mode defaults to insert. The later tests compare against exactly
				// "I", so "i", "U" or any other text takes the UPDATE branch.
				if (string.IsNullOrEmpty(I_InsertUpdateType))
				{
					I_InsertUpdateType = "I";
				}
				
				if (oConn.ColumnExists("CrossDef", "Ask_Calculation_Method"))
				{
					Ask_Calculation_Method_Flag = true;
				}
				
				// These flags are instance members, not locals, so their values outlive this call.
				// Each is true only when the column exists in both CrossDef and its log table. The
				// non-short-circuit & runs both ColumnExists probes every time.
				if (oConn.ColumnExists("CrossDef", "spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log", "spot_factor_revalrate"))
				{
					Spot_Factor_RevalRate = true;
				}
				else
				{
					Spot_Factor_RevalRate = false;
				}
				
				// The flag name does not match the column name: the schema column is
				// CD_Ext_Ref_Location, and its value is bound from @Ext_Ref_location.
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
				
				
				if (oConn == null) oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
				
				Boolean bIdentitySet = false;
				// Identity is probed only for inserts. On the update path bIdentitySet stays false
				// and is never read.
				if (I_InsertUpdateType == "I")
				{
					bIdentitySet = oConn.IsIdentitySet("CrossDef", "ID");
				}
				
				if (I_InsertUpdateType == "I")
				{
					if (bIdentitySet)
					{
						// With an identity ID the database assigns the key, so the column list
						// starts at Code and leaves ID out.
						SQL = "INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " (\r";
						SQL += " Code\r";
					}
					else
					{
						// Without identity, ID is listed first and filled from @lngID, which is
						// computed when the VALUES list is built.
						SQL = "INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " (\r";
						SQL += " ID\r";
						SQL += ", Code\r";
					}
					
					// The column list and the VALUES list below are matched by position. Each
					// optional column here has the same condition as its parameter in VALUES, so
					// any change must be made in both places, in the same order.
					SQL += ", LongName\r";
					SQL += ", Asset1\r";
					SQL += ", Asset2\r";
					SQL += ", Asset1ID\r";
					SQL += ", Asset2ID\r";
					SQL += ", DecimalAmount\r";
					SQL += ", DecimalRate\r";
					SQL += ", PointShift\r";
					SQL += ", YearBasisShortTerm\r";
					SQL += ", YearBasisLongTerm\r";
					SQL += ", AssetCross\r";
					SQL += ", AssetOrder\r";
					SQL += ", GeoCity\r";
					SQL += ", GeoCountry\r";
					SQL += ", GeoRegion\r";
					SQL += ", FixedHolidayFriday\r";
					SQL += ", FixedHolidaySaturday\r";
					SQL += ", FixedHolidaySunday\r";
					SQL += ", SettlementCutoff\r";
					SQL += ", SettlementMode\r";
					SQL += ", SettlementRealTime\r";
					SQL += ", Misc1\r";
					SQL += ", Misc2\r";
					SQL += ", Misc3\r";
					SQL += ", Remark\r";
					SQL += ", DisplayPriority\r";
					SQL += ", DisplayColor\r";
					SQL += ", AlternateIdentifierAlias\r";
					SQL += ", AlternateIdentifierAmount\r";
					SQL += ", AlternateIdentifierNumeric\r";
					SQL += ", TypeMarket\r";
					SQL += ", TypeAsset\r";
					SQL += ", CategoryRisk\r";
					SQL += ", CategoryGroup\r";
					SQL += ", RiskIRVol\r";
					SQL += ", RiskFXVol\r";
					SQL += ", ActivationFlag\r";
					SQL += ", LotSize\r";
					SQL += ", Unit\r";
					SQL += ", RateSave\r";
					SQL += ", QuoteType\r";
					// The database column is ExternalRate_YN, but the value comes from @TRDS_YN.
					SQL += ", ExternalRate_YN\r";
					
					if (Bid_Calculation_Method_Flag == true)
					{
						SQL += ", Bid_Calculation_Method\r";
					}
					
					if (Ask_Calculation_Method_Flag == true)
					{
						SQL += ", Ask_Calculation_Method\r";
					}
					
					// The left and right USD pair columns are added only when both
					// calculation-method columns exist and UseSpotTwoWayQuote starts with Y after
					// trimming and upper-casing. So "yes", " Y" and "Yup" all qualify.
					if ((Bid_Calculation_Method_Flag & Ask_Calculation_Method_Flag) && ((Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1)) == "Y"))
					{
						SQL += ",Left_USD_Pair,Right_USD_Pair";
					}
					
					SQL += ", Delta_Reference_Ccy\r";
					
					// The test is case-insensitive, so "y", "Yes" and "YES" all add CD_NDF_YN.
					if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
					{
						SQL += ", CD_NDF_YN\r";
					}
					
					// When this flag is Y or YES in any case, both basis external-code columns are
					// added together, and VALUES adds both matching parameters.
					if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES")
					{
						SQL += ", CDF_Ccy1_Basis_Ext_Code,CDF_Ccy2_Basis_Ext_Code \r";
					}
					
					// The flag is compared without upper-casing, so only exactly "Y" or "YES" adds
					// this column; "y" does not.
					if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
					{
						SQL += ", Delta_Hedge_Spot_Spread";
					}
					
					// Same exact-case rule: only "Y" or "YES" adds OPPOS_STATICFIELD1.
					if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
					{
						SQL += ", OPPOS_STATICFIELD1";
					}
					
					// Asset_Group is added only when neither TypeMarket nor TypeAsset equals "FX"
					// exactly (case-sensitive, not trimmed) and the EQ flag is Y or YES in any
					// case. For example, TypeMarket "EQ", TypeAsset "EQ" and flag "yes" qualify.
					if ((IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX") && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y"))
					{
						SQL += ",Asset_Group \r";
					}
					
					// The trade-time columns need both types to equal "FX" exactly, which is the
					// opposite of the Asset_Group test. So on insert the two groups are never
					// added together.
					if ((IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX") && (strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES"))
					{
						SQL += ",Trade_Time_Start \r";
						SQL += ",Trade_Time_End \r";
					}
					
					// Spot_Factor is always written; only the revaluation-rate variant after it
					// depends on the schema.
					SQL += ", Spot_Factor\r";
					
					if (Spot_Factor_RevalRate)
					{
						SQL += ", spot_factor_revalrate\r";
					}
					if (Ext_Ref_location)
					{
						SQL += " , CD_Ext_Ref_Location\r";
					}
					// The three source columns are always written, and their parameters are always
					// bound above.
					SQL += " , Source_Delta_Type_Term \r";
					SQL += " , Source_Smile_Input_Term \r";
					SQL += " , Source_Atm_Type \r";
					if (FX_Spot_DecimalRate)
					{
						SQL += ",FX_Spot_DecimalRate \r";
					}
					if (FX_Swap_DecimalRate)
					{
						SQL += ",FX_Swap_DecimalRate \r";
					}
					if (FX_Spot_Factor)
					{
						SQL += ",FX_Spot_Factor \r";
					}
					if (FX_Swap_Factor)
					{
						SQL += ",FX_Swap_Factor \r";
					}
					// The approval-status columns are always written from the request on insert.
					SQL += ", IsVerify\r";
					SQL += ", IsPending\r";
					SQL += ", Rejected_YN\r";
					
					SQL += ")\r";
					//' build up the VALUES list part
					i = 0;
					
					// On the identity path the VALUES list starts at @Code, matching the column
					// list that leaves out ID.
					if (bIdentitySet)
					{
						SQL += " VALUES (\r";
						SQL += "@Code\r";
					}
					else
					{
						//' Defind next ID
						i = DB_Com_Methods.GetNextValue(oConn, "CrossDef", "ID");
						//' set lngID to the next ID
						lngCDId = i;
						// The next ID comes from GetNextValue on CrossDef.ID. It is bound at index
						// 1, the slot left empty above, and is also copied into lngCDId.
						aParams[1] = oConn.GetINParameter("@lngID", i.ToString(), DbType.String);
						SQL += " VALUES (\r";
						SQL += "@lngID\r";
						SQL += ", @Code\r";
					}
					
					
					// From here the order must mirror the column list. For example, @TRDS_YN sits
					// where ExternalRate_YN sits, and @NDF sits where CD_NDF_YN sits.
					SQL += ", @LongName\r";
					SQL += ", @Asset1 \r";
					SQL += ", @Asset2 \r";
					SQL += ", @Asset1ID\r";
					SQL += ", @Asset2ID\r";
					SQL += ", @DecimalAmount\r";
					SQL += ", @DecimalRate\r";
					SQL += ", @PointShift\r";
					SQL += ", @YearBasisShortTerm\r";
					SQL += ", @YearBasisLongTerm\r";
					SQL += ", @AssetCross\r";
					SQL += ", @AssetOrder\r";
					SQL += ", @GeoCity\r";
					SQL += ", @GeoCountry\r";
					SQL += ", @GeoRegion\r";
					SQL += ", @FixedHolidayFriday\r";
					SQL += ", @FixedHolidaySaturday\r";
					SQL += ", @FixedHolidaySunday\r";
					SQL += ", @SettlementCutoff\r";
					SQL += ", @SettlementMode\r";
					SQL += ", @SettlementRealTime\r";
					SQL += ", @Misc1\r";
					SQL += ", @Misc2\r";
					SQL += ", @Misc3\r";
					SQL += ", @Remark\r";
					SQL += ", @DisplayPriority\r";
					SQL += ", @DisplayColor\r";
					SQL += ", @AlternateIdentifierAlias\r";
					SQL += ", @AlternateIdentifierAmount\r";
					SQL += ", @AlternateIdentifierNumeric\r";
					SQL += ", @TypeMarket\r";
					SQL += ", @TypeAsset\r";
					SQL += ", @CategoryRisk\r";
					SQL += ", @CategoryGroup\r";
					SQL += ", @RiskIRVol\r";
					SQL += ", @RiskFXVol\r";
					SQL += ", @ActivationFlag\r";
					SQL += ", @LotSize\r";
					SQL += ", @Unit\r";
					SQL += ", @RateSave\r";
					SQL += ", @QuoteType\r";
					// This parameter fills the ExternalRate_YN column named in the column list.
					SQL += ", @TRDS_YN\r";
					
					if (Bid_Calculation_Method_Flag == true)
					{
						SQL += ", @Bid_Calc_Method\r";
					}
					
					if (Ask_Calculation_Method_Flag == true)
					{
						SQL += ", @Ask_Calc_Method\r";
					}
					
					// Uses the same condition as the column-list test for the USD pair columns, so
					// both lists gain two entries or neither does.
					if ((Bid_Calculation_Method_Flag & Ask_Calculation_Method_Flag) && ((Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1)) == "Y"))
					{
						SQL += ",@Left_USD_Pair, @Right_USD_Pair";
					}
					
					SQL += ",@Delta_Reference_Ccy \r";
					
					// Uses the same case-insensitive test as the CD_NDF_YN column above.
					if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
					{
						SQL += ",@NDF\r";
					}
					
					if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES")
					{
						SQL += ",@CCY1BasisExtCode\r";
						SQL += ",@CCY2BasisExtCode \r";
					}
					
					// Uses the exact-case test that matches the Delta_Hedge_Spot_Spread column
					// above.
					if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
					{
						SQL += ", @UsePairLevelDeltaHedgeSpotSpread ";
					}
					
					if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
					{
						SQL += ", @ExternalOptionPositionSystemStaticField1Value ";
					}
					
					// Uses the same exact "FX" comparison as the column list, so Asset_Group and
					// its value stay paired.
					if ((IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX") && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y"))
					{
						SQL += ", @Asset_group \r";
					}
					
					if ((IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX") && (strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES"))
					{
						SQL += ", @Trade_Time_Start \r";
						
						SQL += ", @Trade_Time_End \r";
					}
					
					// @Spot_Factor is always present, matching the unconditional Spot_Factor
					// column.
					SQL += ",@Spot_Factor \r";
					
					// The schema flags checked here were set by the same probes that guarded the
					// column names, so both lists agree within one call.
					if (Spot_Factor_RevalRate)
					{
						SQL += ",@Spot_Factor_RevalRate \r";
					}
					if (Ext_Ref_location)
					{
						SQL += ",@Ext_Ref_location \r";
					}
					SQL += ",@Source_Delta_Type_Term \r";
					SQL += ",@Source_Smile_Input_Term \r";
					SQL += ",@Source_ATM_Type \r";
					if (FX_Spot_DecimalRate)
					{
						SQL += ",@FX_Spot_DecimalRate \r";
					}
					if (FX_Swap_DecimalRate)
					{
						SQL += ",@FX_Swap_DecimalRate \r";
					}
					if (FX_Spot_Factor)
					{
						SQL += ",@FX_Spot_Factor \r";
					}
					if (FX_Swap_Factor)
					{
						SQL += ",@FX_Swap_Factor \r";
					}
					SQL += ", @IsVerify \r";
					SQL += ", @IsPending \r";
					SQL += ", @Rejected_YN \r";
					
					SQL += ")";
				}
				else
				{
					// The update sets every column except ID and Code, because those two identify
					// the row in the WHERE clause.
					SQL = "UPDATE " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + "\r";
					SQL += " SET LongName=@LongName \r";
					SQL += ", Asset1=@Asset1 \r";
					SQL += ", Asset2=@Asset2 \r";
					SQL += ", Asset1ID=@Asset1ID \r";
					SQL += ", Asset2ID=@Asset2ID \r";
					SQL += ", DecimalAmount=@DecimalAmount \r";
					SQL += ", DecimalRate=@DecimalRate \r";
					SQL += ", PointShift=@PointShift \r";
					SQL += ", YearBasisShortTerm=@YearBasisShortTerm \r";
					SQL += ", YearBasisLongTerm=@YearBasisLongTerm \r";
					SQL += ", AssetCross=@AssetCross \r";
					SQL += ", AssetOrder=@AssetOrder \r";
					SQL += ", GeoCity=@GeoCity \r";
					SQL += ", GeoCountry=@GeoCountry \r";
					SQL += ", GeoRegion=@GeoRegion \r";
					SQL += ", FixedHolidayFriday=@FixedHolidayFriday \r";
					SQL += ", FixedHolidaySaturday=@FixedHolidaySaturday  \r";
					SQL += ", FixedHolidaySunday=@FixedHolidaySunday \r";
					SQL += ", SettlementCutoff=@SettlementCutoff \r";
					SQL += ", SettlementMode=@SettlementMode \r";
					SQL += ", SettlementRealTime=@SettlementRealTime \r";
					SQL += ", Misc1=@Misc1 \r";
					SQL += ", Misc2=@Misc2 \r";
					SQL += ", Misc3=@Misc3 \r";
					SQL += ", Remark=@Remark\r";
					SQL += ", DisplayPriority=@DisplayPriority \r";
					// DisplayColor is written into the SQL text as an Int32 through
					// Convert.ToInt32, not through the @DisplayColor parameter. A value that
					// cannot convert throws into the catch.
					SQL += ", DisplayColor=" + Convert.ToInt32(IUdt_CrossDef.DisplayColor) + "\r";
					SQL += ", AlternateIdentifierAlias=@AlternateIdentifierAlias \r";
					SQL += ", AlternateIdentifierAmount=@AlternateIdentifierAmount \r";
					SQL += ", AlternateIdentifierNumeric=@AlternateIdentifierNumeric \r";
					SQL += ", TypeMarket=@TypeMarket \r";
					SQL += ", TypeAsset=@TypeAsset \r";
					SQL += ", CategoryRisk=@CategoryRisk \r";
					SQL += ", CategoryGroup=@CategoryGroup \r";
					SQL += ", RiskIRVol=@RiskIRVol \r";
					SQL += ", RiskFXVol=@RiskFXVol \r";
					SQL += ", ActivationFlag=@ActivationFlag \r";
					SQL += ", LotSize=@LotSize \r";
					SQL += ", Unit = @Unit \r";
					SQL += ", RateSave = @RateSave\r";
					SQL += ", QuoteType = @QuoteType \r";
					// ExternalRate_YN is set from @TRDS_YN, the same mapping as on insert.
					SQL += ", ExternalRate_YN = @TRDS_YN \r";
					
					if (Bid_Calculation_Method_Flag == true)
					{
						SQL += ", Bid_Calculation_Method = @Bid_Calc_Method \r";
					}
					
					if (Ask_Calculation_Method_Flag == true)
					{
						SQL += ", Ask_Calculation_Method = @Ask_Calc_Method \r";
					}
					
					// Uses the same two-column and leading-Y test as the insert. Both pair columns
					// are set together or neither is.
					if ((Bid_Calculation_Method_Flag & Ask_Calculation_Method_Flag) && ((Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1)) == "Y"))
					{
						SQL += ", Left_USD_Pair = @Left_USD_Pair\r";
						SQL += ", Right_USD_Pair = @Right_USD_Pair\r";
					}
					
					SQL += ", Delta_Reference_Ccy = @Delta_Reference_Ccy\r";
					
					if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
					{
						SQL += ", CD_NDF_YN = @NDF\r";
					}
					
					// Same test as on insert with the alternatives swapped, so Y or YES in any
					// case sets both basis codes.
					if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y")
					{
						SQL += ", CDF_Ccy1_Basis_Ext_Code = @CCY1BasisExtCode\r";
						SQL += ", CDF_Ccy2_Basis_Ext_Code = @CCY2BasisExtCode\r";
					}
					
					if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
					{
						SQL += " , Delta_Hedge_Spot_Spread = @UsePairLevelDeltaHedgeSpotSpread";
					}
					
					if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
					{
						SQL += ", OPPOS_STATICFIELD1 = @ExternalOptionPositionSystemStaticField1Value";
					}
					
					
					// On update both types are trimmed and upper-cased and joined with |, so
					// Asset_Group is set when either type is not "FX". For example, TypeMarket
					// "FX" with TypeAsset "EQ" qualifies here.
					if ((Strings.UCase(Strings.Trim(IUdt_CrossDef.TypeMarket)) != "FX" | Strings.UCase(Strings.Trim(IUdt_CrossDef.TypeAsset)) != "FX") && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y"))
					{
						SQL += ",Asset_Group = @Asset_group\r";
					}
					
					// The trade times are set only when both types equal "FX" exactly, with no
					// trimming or case folding.
					if ((IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX") && (strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES"))
					{
						SQL += ",Trade_Time_Start = @Trade_Time_Start \r";
						
						SQL += ",Trade_Time_End = @Trade_Time_End \r";
					}
					
					SQL += ",Spot_Factor = @Spot_Factor\r";
					
					// Each optional column is set only when the schema probe earlier in this call
					// found it in both CrossDef and its log table.
					if (Spot_Factor_RevalRate)
					{
						SQL += ",spot_factor_revalrate = @Spot_Factor_RevalRate\r";
					}
					if (Ext_Ref_location)
					{
						SQL += ",CD_Ext_Ref_Location = @Ext_Ref_location\r";
					}
					// The source columns are always updated, as on insert.
					SQL += ",Source_Delta_Type_Term = @Source_Delta_Type_Term\r";
					SQL += ",Source_Smile_Input_Term = @Source_Smile_Input_Term\r";
					SQL += ",Source_Atm_Type = @Source_ATM_Type\r";
					if (FX_Spot_DecimalRate)
					{
						SQL += ",FX_Spot_DecimalRate = @FX_Spot_DecimalRate\r";
					}
					if (FX_Swap_DecimalRate)
					{
						SQL += ",FX_Swap_DecimalRate = @FX_Swap_DecimalRate\r";
					}
					if (FX_Spot_Factor)
					{
						SQL += ",FX_Spot_Factor = @FX_Spot_Factor\r";
					}
					if (FX_Swap_Factor)
					{
						SQL += ",FX_Swap_Factor = @FX_Swap_Factor\r";
					}
					SQL += ",IsVerify = @IsVerify\r";
					SQL += ",IsPending = @IsPending\r";
					SQL += ",Rejected_YN = @Rejected_YN\r";
					// Every update blanks the verify and reject stamps, while IsVerify, IsPending
					// and Rejected_YN come from the request.
					SQL += ",Verified_At = ''\r";
					SQL += ",Verified_By = ''\r";
					SQL += ",Rejected_At = ''\r";
					SQL += ",Rejected_By = ''\r";
					// Both ID and Code must match the stored row. A request whose Code differs
					// from the stored one updates nothing.
					SQL += " WHERE ID = @ID\r";
					SQL += " AND Code = @Code";
				}
				
				// The boolean result of ExecuteSQL is returned unchanged to the caller.
				if (oConn.ExecuteSQL(SQL, aParams) == true)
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
				// Any exception is handled here, including a null flag being dereferenced or a
				// failed ColumnExists probe. The handler rolls back the accessor's transaction and
				// discards oConn so the next call recreates it. It then rethrows with the original
				// exception as the inner exception.
				oConn.RollBackTransaction(true);
				oConn = null;
				throw new Exception("Error occurred at DB_InsertUpdate_CrossDef :" + ex.Message, ex);
			}
		}
		#endregion
	}
}
