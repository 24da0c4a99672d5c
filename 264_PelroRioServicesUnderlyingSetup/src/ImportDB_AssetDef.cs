/*
 * Copies one asset definition row from the AssetDef table into the AssetDef_Log audit table for
 * the partial ImportDB class. It first creates a database accessor in the shared objDBAcc field if
 * none exists. It then builds a SELECT whose optional columns depend on DB_IsColumnExists checks
 * and on the FH_Mon, FH_Tue, FH_Wed and FH_Thr flags, reads the next SequenceId for that ID from
 * the log, and maps the strIUDType code to an IUD type and an old/new flag. It builds a
 * parameterized INSERT whose column list and VALUES list are added in the same order and runs it
 * through the accessor. A failed insert or any exception rolls back the accessor's transaction,
 * and the finally block clears objDBAcc so the next call gets a fresh accessor.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using PelroRio.DataContracts;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UnderlyingSetup
{
	public partial class ImportDB
	{
		
		/// <summary>
		/// Returns true when the log row is inserted. Returns false when no source row is found or
		/// when ExecuteSQL reports failure. strIUDType selects the audit kind ("I", "UO", "UN" or
		/// "D"). StrNowDate must be text that Convert.ToDateTime can parse, because it becomes the
		/// audit timestamp.
		/// </summary>
		internal bool DB_Update_AssetDef_Log_EQC(string ID, string strIUDType = "", string strCurrentHostIPAddress = "", string StrUserID = "", string StrNowDate = "")
		{
			// Only slot 0 is filled, for @ID; the other slots stay null.
			IDbDataParameter[] oDbParam = new IDbDataParameter[66];
			DataTable oDT = null;
			try
			{
				
				
				string StrSql = null;
				
				// objDBAcc is a field shared with the rest of the partial class. It is created
				// here on demand and set back to null in the finally block, so each call starts
				// with a new accessor unless another method set one first.
				if (objDBAcc == null) {
					objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}
				
				// The comparison uses the untrimmed value. " I" with spaces takes the by-ID branch
				// below, yet the trimmed check further down still logs it as an insert.
				if (strIUDType == "I") {
					StrSql = "";
					// For an insert, the row with the highest id in AssetDef is logged, not the
					// row named by the ID argument.
					StrSql = "SELECT ID,Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry\r";
					StrSql += " ,GeoRegion,FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime,Misc1\r";
					StrSql += " ,Misc2,Misc3,Remark,DisplayPriority,DisplayColor,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric\r";
					StrSql += " ,TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit,Divide_Factor,QuoteType,DisplayPriority,DisplayColor,Delisted\r";
					
					// Optional columns are selected only when DB_IsColumnExists reports them on
					// the table. The insert later reads them from this row, so the checks here and
					// the ones on the log table must agree.
					if (DB_IsColumnExists("Assetdef", "Restricted")) {
						StrSql += " , Restricted ";
					}
					
					if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class")) {
						StrSql += " , Equity_Asset_Class ";
					}
					
					if (DB_IsColumnExists("Assetdef", "Underlying_Risk_Rating")) {
						StrSql += " , Underlying_Risk_Rating ";
					}
					if (DB_IsColumnExists("Assetdef", "AlternateLongName")) {
						StrSql += " , AlternateLongName ";
					}
					
					
					
					if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis")) {
						StrSql += ",RateInterpolationBasis";
					}
					
					// The same four day flags control the SELECT, the log column list and the
					// VALUES list. All three places must change together or the column and value
					// counts drift apart.
					if (FH_Mon)
						StrSql += ",FixedHolidayMonday";
					if (FH_Tue)
						StrSql += ",FixedHolidayTuesday";
					if (FH_Wed)
						StrSql += ",FixedHolidayWednesday";
					if (FH_Thr)
						StrSql += ",FixedHolidayThursday";
					
					// The brackets are needed because the column name Industry\Sector contains a
					// backslash. The C# escape "\\" produces a single backslash in the SQL.
					StrSql += " ,IsVerify,Verified_By,Verified_At,[Industry\\Sector],Asset_Group,Bloomberg_Code,ISIN_Code,Suspension_YN,AssetExemption,MakerActiveYN ";
					
					if (DB_IsColumnExists("AssetDef", "SecurityType")) {
						StrSql += ",SecurityType";
					}
					
					// The two dots give a database-qualified name without a schema, and
					// with(nolock) reads without taking shared locks.
					StrSql += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "AssetDef with(nolock) WHERE ID = (select max(id) from " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "assetdef with(nolock))";
				} else {
					// For update and delete codes, the row is fetched by the @ID parameter bound
					// below.
					StrSql = "SELECT ID,Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry\r";
					StrSql += " ,GeoRegion,FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime,Misc1\r";
					StrSql += " ,Misc2,Misc3,Remark,DisplayPriority,DisplayColor,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric\r";
					StrSql += " ,TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit,Divide_Factor,QuoteType,DisplayPriority,DisplayColor,Delisted \r";
					
					if (DB_IsColumnExists("Assetdef", "Restricted")) {
						StrSql += " , Restricted ";
					}
					
					if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class")) {
						StrSql += " , Equity_Asset_Class ";
					}
					if (DB_IsColumnExists("Assetdef", "Underlying_Risk_Rating")) {
						StrSql += " , Underlying_Risk_Rating ";
					}
					
					if (DB_IsColumnExists("Assetdef", "AlternateLongName")) {
						StrSql += " , AlternateLongName ";
					}
					
					
					if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis")) {
						StrSql += ",RateInterpolationBasis";
					}
					
					if (FH_Mon)
						StrSql += ",FixedHolidayMonday";
					if (FH_Tue)
						StrSql += ",FixedHolidayTuesday";
					if (FH_Wed)
						StrSql += ",FixedHolidayWednesday";
					if (FH_Thr)
						StrSql += ",FixedHolidayThursday";
					
					StrSql += " ,IsVerify,Verified_By,Verified_At,[Industry\\Sector],Asset_Group,Bloomberg_Code,ISIN_Code,Suspension_YN,AssetExemption,MakerActiveYN ";
					
					if (DB_IsColumnExists("AssetDef", "SecurityType")) {
						StrSql += ",SecurityType";
					}
					
					
					StrSql += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "AssetDef with(nolock) WHERE ID = @ID";
				}
				
				// @ID is bound in both branches. The insert query does not reference it.
				oDbParam[0] = objDBAcc.GetINParameter("@ID", ID, DbType.String);
				oDT = objDBAcc.GetDataTable(StrSql, oDbParam);
				
				// With no matching row, the method returns false without rolling back.
				if (oDT.Rows.Count > 0) {
					string StrNow = null;
					string StrSequenceId = null;
					string StrOldNewFlag = null;
					string StrSql_Log = null;
					
					DataTable objMaxAssetDEF_Log = null;
					IDbDataParameter[] oDbParam_SequenceId = new IDbDataParameter[1];
					
					StrSql = "";
					// SequenceId is numbered per ID, so each asset has its own sequence in the
					// log.
					StrSql = " SELECT max(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "AssetDef_Log WITH (NOLOCK) WHERE ID=@ID";
					oDbParam_SequenceId[0] = objDBAcc.GetINParameter("@ID", ID, DbType.String);
					objMaxAssetDEF_Log = objDBAcc.GetDataTable(StrSql, oDbParam_SequenceId);
					
					
					StrSequenceId = "";
					// A NULL maximum (no log rows yet for this ID) or 0 starts the sequence at
					// "1". Otherwise the next number is max + 1, so an existing maximum of 4 gives
					// "5".
					if (objMaxAssetDEF_Log.Rows.Count > 0) {
						if (Information.IsDBNull(objMaxAssetDEF_Log.Rows[0]["Cnt"])) {
							StrSequenceId = "1";
						} else if (Convert.ToInt64(objMaxAssetDEF_Log.Rows[0]["Cnt"]) == 0L) {
							StrSequenceId = "1";
						} else {
							StrSequenceId = Convert.ToString(Convert.ToInt32(objMaxAssetDEF_Log.Rows[0]["Cnt"]) + 1);
						}
					}
					
					StrOldNewFlag = "";
					// Maps the caller's code to the stored IUDType and Old_New_Flag: "I" gives
					// I/N, "UO" gives U/O, "UN" gives U/N, and "D" gives D/O. Any other code
					// leaves the flag empty and writes strIUDType unchanged.
					if (Strings.Trim(strIUDType) == "I") {
						strIUDType = "I";
						StrOldNewFlag = "N";
					} else if (Strings.Trim(strIUDType) == "UO") {
						strIUDType = "U";
						StrOldNewFlag = "O";
					} else if (Strings.Trim(strIUDType) == "UN") {
						strIUDType = "U";
						StrOldNewFlag = "N";
						// The "UN" case steps back by one so the new image shares a number with
						// the latest entry. For example, if a "UO" call already wrote sequence 5,
						// this call sees max 5, computes 6 and stores 5. If StrSequenceId is still
						// empty, Convert.ToInt64 throws FormatException.
						StrSequenceId = (Convert.ToInt64(StrSequenceId) - 1L).ToString();
					} else if (Strings.Trim(strIUDType) == "D") {
						strIUDType = "D";
						StrOldNewFlag = "O";
					}
					
					
					StrSql_Log = "";
					// The INSERT text is built from the same pieces as the SELECT: a fixed column
					// list, then optional columns and day columns in a set order. The VALUES list
					// that follows must match it position by position.
					StrSql_Log = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "AssetDef_Log " + DB_Com_Methods.WRLC() + " (AuditID,ID,Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,\r";
					StrSql_Log += " YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry,GeoRegion, \r";
					StrSql_Log += " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutOff,SettlementMode,SettlementRealTime, \r";
					StrSql_Log += " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
					StrSql_Log += " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
					StrSql_Log += " QuoteType,DisplayPriority,DisplayColor, \r";
					StrSql_Log += " IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, \r";
					// AuditActionBy, AuditActionAt, the five AuditMisc columns, Old_New_Flag,
					// SequenceId and AuditIp are filled from the method's arguments and computed
					// values, not from the source row.
					StrSql_Log += " Old_New_Flag, SequenceId, AuditIp,Delisted\r";
					
					if (DB_IsColumnExists("AssetDef_Log", "Restricted")) {
						StrSql_Log += " , Restricted ";
					}
					
					if (DB_IsColumnExists("AssetDef_Log", "Equity_Asset_Class")) {
						StrSql_Log += " , Equity_Asset_Class ";
					}
					
					if (DB_IsColumnExists("AssetDef_Log", "Underlying_Risk_Rating")) {
						StrSql_Log += " , Underlying_Risk_Rating ";
					}
					
					if (DB_IsColumnExists("AssetDef_Log", "AlternateLongName")) {
						StrSql_Log += " , AlternateLongName ";
					}
					
					
					// The check here is against AssetDef, matching the value check further down,
					// while the other optional log columns are checked on AssetDef_Log.
					if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis")) {
						StrSql_Log += ",RateInterpolationBasis";
					}
					
					if (FH_Mon)
						StrSql_Log += ",FixedHolidayMonday";
					if (FH_Tue)
						StrSql_Log += ",FixedHolidayTuesday";
					if (FH_Wed)
						StrSql_Log += ",FixedHolidayWednesday";
					if (FH_Thr)
						StrSql_Log += ",FixedHolidayThursday";
					
					// This tail has a different order than the SELECT. Values are bound by name,
					// so the SELECT order does not matter, but the VALUES tail added below follows
					// this exact sequence.
					StrSql_Log += " ,IsVerify,Verified_By,Verified_At,Asset_Group,ISIN_Code,Suspension_YN,Bloomberg_Code,AssetExemption,MakerActiveYN,[Industry\\Sector],Divide_Factor";
					
					if (DB_IsColumnExists("AssetDef_Log", "SecurityType")) {
						StrSql_Log += ",SecurityType";
					}
					
					StrSql_Log += ") VALUES (";
					
					// There are 67 slots, one for each possible parameter. Slots for columns that
					// are absent or skipped stay null.
					IDbDataParameter[] oDbParam_Insert = new IDbDataParameter[67];
					
					StrSql_Log += "  @AuditID";
					StrSql_Log += ", @ID";
					StrSql_Log += ", @Code";
					StrSql_Log += ", @LongName";
					StrSql_Log += ", @QuotedAgainst";
					StrSql_Log += ", @QuotationOrder";
					StrSql_Log += ", @DecimalAmount";
					StrSql_Log += ", @DecimalRate";
					StrSql_Log += ", @YearBasisShortTerm";
					StrSql_Log += ", @YearBasisLongTerm";
					StrSql_Log += ", @GeoCity";
					StrSql_Log += ", @GeoCountry";
					StrSql_Log += ", @GeoRegion";
					StrSql_Log += ", @FixedHolidayFriday";
					StrSql_Log += ", @FixedHolidaySaturday";
					StrSql_Log += ", @FixedHolidaySunday";
					StrSql_Log += ", @SettlementCutoff";
					StrSql_Log += ", @SettlementMode";
					// A DBNull converts to "" through ToString. In that case the SQL gets a
					// literal null instead of the parameter, although the parameter is still bound
					// at slot 18. The same pattern applies to AlternateIdentifierNumeric,
					// DisplayPriority and DisplayColor.
					if (oDT.Rows[0]["SettlementRealTime"].ToString() != "") {
						StrSql_Log += ", @SettlementRealTime";
					} else {
						StrSql_Log += ", null";
					}
					StrSql_Log += ", @Misc1";
					StrSql_Log += ", @Misc2";
					StrSql_Log += ", @Misc3";
					StrSql_Log += ", @Remark";
					StrSql_Log += ", @AlternateIdentifierAlias";
					StrSql_Log += ", @AlternateIdentifierAmount";
					if (oDT.Rows[0]["AlternateIdentifierNumeric"].ToString() != "") {
						StrSql_Log += ", @AlternateIdentifierNumeric";
					} else {
						StrSql_Log += ", null";
					}
					StrSql_Log += ", @TypeMarket";
					StrSql_Log += ", @TypeAsset";
					StrSql_Log += ", @CategoryRisk";
					StrSql_Log += ", @CategoryGroup";
					StrSql_Log += ", @RiskIRVol";
					StrSql_Log += ", @RiskFXVol";
					StrSql_Log += ", @ActivationFlag";
					StrSql_Log += ", @LotSize";
					StrSql_Log += ", @Unit";
					StrSql_Log += ", @QuoteType";
					if (oDT.Rows[0]["DisplayPriority"].ToString() != "") {
						StrSql_Log += ", @DisplayPriority";
					} else {
						StrSql_Log += ", null";
					}
					if (oDT.Rows[0]["DisplayColor"].ToString() != "") {
						StrSql_Log += ", @DisplayColor";
					} else {
						StrSql_Log += ", null";
					}
					
					
					 
					 
					// These two placeholders fill the IUDType and AuditActionBy columns, using the
					// mapped type and the caller's user id.
					StrSql_Log += ", @strIUDType";
					StrSql_Log += ", @StrUserID ";
					
					// AuditID comes from DB_Com_Methods.GetNextValue for the AssetDef_Log AuditID
					// column. It is passed as text like every other value here.
					oDbParam_Insert[0] = objDBAcc.GetINParameter("@AuditID", DB_Com_Methods.GetNextValue(objDBAcc, "AssetDef_Log", "AuditID").ToString(), DbType.String);
					
					oDbParam_Insert[1] = objDBAcc.GetINParameter("@ID", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "ID"), DbType.String);
					// Core_String.gFixSQLString is applied only to Code, LongName, QuotedAgainst,
					// QuotationOrder and Remark. The other row values are passed as
					// Get_Record_Value returns them.
					oDbParam_Insert[2] = objDBAcc.GetINParameter("@Code", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "Code")), DbType.String);
					oDbParam_Insert[3] = objDBAcc.GetINParameter("@LongName", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "LongName")), DbType.String);
					oDbParam_Insert[4] = objDBAcc.GetINParameter("@QuotedAgainst", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "QuotedAgainst")), DbType.String);
					oDbParam_Insert[5] = objDBAcc.GetINParameter("@QuotationOrder", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "QuotationOrder")), DbType.String);
					oDbParam_Insert[6] = objDBAcc.GetINParameter("@DecimalAmount", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "DecimalAmount"), DbType.String);
					oDbParam_Insert[7] = objDBAcc.GetINParameter("@DecimalRate", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "DecimalRate"), DbType.String);
					oDbParam_Insert[8] = objDBAcc.GetINParameter("@YearBasisShortTerm", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "YearBasisShortTerm"), DbType.String);
					oDbParam_Insert[9] = objDBAcc.GetINParameter("@YearBasisLongTerm", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "YearBasisLongTerm"), DbType.String);
					oDbParam_Insert[10] = objDBAcc.GetINParameter("@GeoCity", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "GeoCity"), DbType.String);
					oDbParam_Insert[11] = objDBAcc.GetINParameter("@GeoCountry", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "GeoCountry"), DbType.String);
					oDbParam_Insert[12] = objDBAcc.GetINParameter("@GeoRegion", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "GeoRegion"), DbType.String);
					oDbParam_Insert[13] = objDBAcc.GetINParameter("@FixedHolidayFriday", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "FixedHolidayFriday"), DbType.String);
					oDbParam_Insert[14] = objDBAcc.GetINParameter("@FixedHolidaySaturday", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "FixedHolidaySaturday"), DbType.String);
					oDbParam_Insert[15] = objDBAcc.GetINParameter("@FixedHolidaySunday", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "FixedHolidaySunday"), DbType.String);
					oDbParam_Insert[16] = objDBAcc.GetINParameter("@SettlementCutoff", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "SettlementCutoff"), DbType.String);
					oDbParam_Insert[17] = objDBAcc.GetINParameter("@SettlementMode", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "SettlementMode"), DbType.String);
					oDbParam_Insert[18] = objDBAcc.GetINParameter("@SettlementRealTime", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "SettlementRealTime"), DbType.String);
					oDbParam_Insert[19] = objDBAcc.GetINParameter("@Misc1", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "Misc1"), DbType.String);
					oDbParam_Insert[20] = objDBAcc.GetINParameter("@Misc2", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "Misc2"), DbType.String);
					oDbParam_Insert[21] = objDBAcc.GetINParameter("@Misc3", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "Misc3"), DbType.String);
					oDbParam_Insert[22] = objDBAcc.GetINParameter("@Remark", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "Remark")), DbType.String);
					oDbParam_Insert[23] = objDBAcc.GetINParameter("@AlternateIdentifierAlias", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "AlternateIdentifierAlias"), DbType.String);
					oDbParam_Insert[24] = objDBAcc.GetINParameter("@AlternateIdentifierAmount", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "AlternateIdentifierAmount"), DbType.String);
					oDbParam_Insert[25] = objDBAcc.GetINParameter("@AlternateIdentifierNumeric", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "AlternateIdentifierNumeric"), DbType.String);
					oDbParam_Insert[26] = objDBAcc.GetINParameter("@TypeMarket", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "TypeMarket"), DbType.String);
					oDbParam_Insert[27] = objDBAcc.GetINParameter("@TypeAsset", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "TypeAsset"), DbType.String);
					oDbParam_Insert[28] = objDBAcc.GetINParameter("@CategoryRisk", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "CategoryRisk"), DbType.String);
					oDbParam_Insert[29] = objDBAcc.GetINParameter("@CategoryGroup", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "CategoryGroup"), DbType.String);
					oDbParam_Insert[30] = objDBAcc.GetINParameter("@RiskIRVol", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "RiskIRVol"), DbType.String);
					oDbParam_Insert[31] = objDBAcc.GetINParameter("@RiskFXVol", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "RiskFXVol"), DbType.String);
					oDbParam_Insert[32] = objDBAcc.GetINParameter("@ActivationFlag", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "ActivationFlag"), DbType.String);
					oDbParam_Insert[33] = objDBAcc.GetINParameter("@LotSize", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "LotSize"), DbType.String);
					oDbParam_Insert[34] = objDBAcc.GetINParameter("@Unit", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "Unit"), DbType.String);
					oDbParam_Insert[35] = objDBAcc.GetINParameter("@QuoteType", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "QuoteType"), DbType.String);
					oDbParam_Insert[36] = objDBAcc.GetINParameter("@DisplayPriority", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "DisplayPriority"), DbType.String);
					oDbParam_Insert[37] = objDBAcc.GetINParameter("@DisplayColor", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "DisplayColor"), DbType.String);
					
					
					
					// strIUDType now holds the mapped value ("I", "U" or "D"), not the caller's
					// original code.
					oDbParam_Insert[38] = objDBAcc.GetINParameter("@strIUDType", strIUDType, DbType.String);
					oDbParam_Insert[39] = objDBAcc.GetINParameter("@StrUserID", StrUserID, DbType.String);
					
					
					// Convert.ToDateTime parses with the current culture. With the default empty
					// StrNowDate, it throws FormatException, which the catch block handles by
					// rolling back and rethrowing.
					DateTime dtToday = Convert.ToDateTime(StrNowDate);
					
					// Date and time are formatted separately and joined in SQL with a space, so
					// AuditActionAt receives text of the form yyyy-MM-dd HH:mm:ss.fff with
					// millisecond precision.
					string xDateMiddleware_DD = dtToday.ToString("yyyy-MM-dd");
					string xDateMiddleware_TT = dtToday.ToString("HH:mm:ss.fff");
					
					
					StrSql_Log += ", @strDate2 + ' ' + @strTime2";
					
					
					// These five empty-string literals fill AuditMisc1 through AuditMisc5 in
					// column order.
					StrSql_Log += ", ''";
					StrSql_Log += ", ''";
					StrSql_Log += ", ''";
					StrSql_Log += ", ''";
					StrSql_Log += ", ''";
					
					 
					 
					StrSql_Log += ", @strOldNewFlag ";
					StrSql_Log += ", @strSequenceId ";
					StrSql_Log += ", @strCurrentHostIPAddress ";
					// Delisted is read from the source row selected above.
					StrSql_Log += ", @Delisted ";
					oDbParam_Insert[40] = objDBAcc.GetINParameter("@strDate2", xDateMiddleware_DD, DbType.String);
					oDbParam_Insert[41] = objDBAcc.GetINParameter("@strTime2", xDateMiddleware_TT, DbType.String);
					oDbParam_Insert[42] = objDBAcc.GetINParameter("@strOldNewFlag", StrOldNewFlag, DbType.String);
					oDbParam_Insert[43] = objDBAcc.GetINParameter("@strSequenceId", StrSequenceId, DbType.String);
					oDbParam_Insert[44] = objDBAcc.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String);
					oDbParam_Insert[45] = objDBAcc.GetINParameter("@Delisted", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "Delisted"), DbType.String);
					
					// This block reads Restricted from the source row, so it relies on AssetDef
					// having that column too. A NULL source value binds the two-character text of
					// two single quotes but writes a SQL null. Otherwise the value is passed on.
					if (DB_IsColumnExists("AssetDef_Log", "Restricted")) {
						
						if (Information.IsDBNull(oDT.Rows[0]["Restricted"])) {
							oDbParam_Insert[46] = objDBAcc.GetINParameter("@Restricted", "''", DbType.String);
							StrSql_Log += " , null";
						} else {
							oDbParam_Insert[46] = objDBAcc.GetINParameter("@Restricted", oDT.Rows[0]["Restricted"].ToString(), DbType.String);
							StrSql_Log += " , @Restricted";
						}
					}
					
					
					
					// Unlike Restricted, a NULL here still uses the parameter, so the log column
					// receives the two-quote text rather than a null.
					if (DB_IsColumnExists("AssetDef_Log", "Equity_Asset_Class")) {
						
						if (Information.IsDBNull(oDT.Rows[0]["Equity_Asset_Class"])) {
							oDbParam_Insert[47] = objDBAcc.GetINParameter("@Equity_Asset_Class", "''", DbType.String);
						} else {
							oDbParam_Insert[47] = objDBAcc.GetINParameter("@Equity_Asset_Class", oDT.Rows[0]["Equity_Asset_Class"].ToString(), DbType.String);
						}
						StrSql_Log += " , @Equity_Asset_Class";
					}
					
					
					if (DB_IsColumnExists("AssetDef_Log", "Underlying_Risk_Rating")) {
						
						// Same handling as Restricted: a NULL source value writes a SQL null in
						// place of the bound parameter.
						if (Information.IsDBNull(oDT.Rows[0]["Underlying_Risk_Rating"])) {
							oDbParam_Insert[48] = objDBAcc.GetINParameter("@Underlying_Risk_Rating", "''", DbType.String);
							StrSql_Log += " , null";
						} else {
							oDbParam_Insert[48] = objDBAcc.GetINParameter("@Underlying_Risk_Rating", oDT.Rows[0]["Underlying_Risk_Rating"].ToString(), DbType.String);
							StrSql_Log += " , @Underlying_Risk_Rating";
						}
					}
					
					
					if (DB_IsColumnExists("AssetDef_Log", "AlternateLongName")) {
						
						if (Information.IsDBNull(oDT.Rows[0]["AlternateLongName"])) {
							oDbParam_Insert[49] = objDBAcc.GetINParameter("@AlternateLongName", "''", DbType.String);
						} else {
							oDbParam_Insert[49] = objDBAcc.GetINParameter("@AlternateLongName", oDT.Rows[0]["AlternateLongName"].ToString(), DbType.String);
						}
						StrSql_Log += " , @AlternateLongName";
					}
					
					
					// The value is read straight from the row with ToString, so a NULL becomes an
					// empty string rather than a SQL null.
					if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis")) {
						oDbParam_Insert[50] = objDBAcc.GetINParameter("@RateInterpolationBasis", oDT.Rows[0]["RateInterpolationBasis"].ToString(), DbType.String);
						StrSql_Log += ",@RateInterpolationBasis";
					}
					
					// Each enabled day column is bound from the row. An empty value, including
					// DBNull, is written as a SQL null instead.
					if (FH_Mon) {
						oDbParam_Insert[51] = objDBAcc.GetINParameter("@FixedHolidayMonday", oDT.Rows[0]["FixedHolidayMonday"].ToString(), DbType.String);
						if (oDT.Rows[0]["FixedHolidayMonday"].ToString() == "") {
							StrSql_Log += ", null";
						} else {
							StrSql_Log += ", @FixedHolidayMonday";
						}
					}
					
					if (FH_Tue) {
						oDbParam_Insert[52] = objDBAcc.GetINParameter("@FixedHolidayTuesday", oDT.Rows[0]["FixedHolidayTuesday"].ToString(), DbType.String);
						if (oDT.Rows[0]["FixedHolidayTuesday"].ToString() == "") {
							StrSql_Log += ", null";
						} else {
							StrSql_Log += ", @FixedHolidayTuesday";
						}
					}
					
					if (FH_Wed) {
						oDbParam_Insert[53] = objDBAcc.GetINParameter("@FixedHolidayWednesday", oDT.Rows[0]["FixedHolidayWednesday"].ToString(), DbType.String);
						if (oDT.Rows[0]["FixedHolidayWednesday"].ToString() == "") {
							StrSql_Log += ", null";
						} else {
							StrSql_Log += ", @FixedHolidayWednesday";
						}
					}
					
					if (FH_Thr) {
						oDbParam_Insert[54] = objDBAcc.GetINParameter("@FixedHolidayThursday", oDT.Rows[0]["FixedHolidayThursday"].ToString(), DbType.String);
						if (oDT.Rows[0]["FixedHolidayThursday"].ToString() == "") {
							StrSql_Log += ", null";
						} else {
							StrSql_Log += ", @FixedHolidayThursday";
						}
					}
					
					StrSql_Log += ",@IsVerify";
					StrSql_Log += ",@Verified_By";
					StrSql_Log += ",@Verified_At";
					// The Verified fields are bound through ToString without a null check, so
					// NULLs arrive as empty strings.
					oDbParam_Insert[55] = objDBAcc.GetINParameter("@IsVerify", oDT.Rows[0]["IsVerify"].ToString(), DbType.String);
					oDbParam_Insert[56] = objDBAcc.GetINParameter("@Verified_By", oDT.Rows[0]["Verified_By"].ToString(), DbType.String);
					oDbParam_Insert[57] = objDBAcc.GetINParameter("@Verified_At", oDT.Rows[0]["Verified_At"].ToString(), DbType.String);
					
					
					// For these text columns, a NULL in the source binds the two-character text of
					// two single quotes. The placeholder is always added, so the column count
					// stays fixed.
					if (Information.IsDBNull(oDT.Rows[0]["Asset_Group"])) {
						oDbParam_Insert[58] = objDBAcc.GetINParameter("@Asset_Group", "''", DbType.String);
					} else {
						oDbParam_Insert[58] = objDBAcc.GetINParameter("@Asset_Group", oDT.Rows[0]["Asset_Group"].ToString(), DbType.String);
					}
					StrSql_Log += " , @Asset_Group ";
					
					
					if (Information.IsDBNull(oDT.Rows[0]["ISIN_Code"])) {
						oDbParam_Insert[59] = objDBAcc.GetINParameter("@ISIN_Code", "''", DbType.String);
					} else {
						oDbParam_Insert[59] = objDBAcc.GetINParameter("@ISIN_Code", oDT.Rows[0]["ISIN_Code"].ToString(), DbType.String);
					}
					StrSql_Log += " , @ISIN_Code";
					
					if (Information.IsDBNull(oDT.Rows[0]["Suspension_YN"])) {
						oDbParam_Insert[60] = objDBAcc.GetINParameter("@Suspension_YN", "''", DbType.String);
					} else {
						oDbParam_Insert[60] = objDBAcc.GetINParameter("@Suspension_YN", oDT.Rows[0]["Suspension_YN"].ToString(), DbType.String);
					}
					StrSql_Log += " , @Suspension_YN";
					
					if (Information.IsDBNull(oDT.Rows[0]["Bloomberg_Code"])) {
						oDbParam_Insert[61] = objDBAcc.GetINParameter("@Bloomberg_Code", "''", DbType.String);
					} else {
						oDbParam_Insert[61] = objDBAcc.GetINParameter("@Bloomberg_Code", oDT.Rows[0]["Bloomberg_Code"].ToString(), DbType.String);
					}
					StrSql_Log += " , @Bloomberg_Code";
					
					if (Information.IsDBNull(oDT.Rows[0]["AssetExemption"])) {
						oDbParam_Insert[62] = objDBAcc.GetINParameter("@AssetExemption", "''", DbType.String);
					} else {
						oDbParam_Insert[62] = objDBAcc.GetINParameter("@AssetExemption", oDT.Rows[0]["AssetExemption"].ToString(), DbType.String);
					}
					StrSql_Log += " , @AssetExemption";
					
					if (Information.IsDBNull(oDT.Rows[0]["MakerActiveYN"])) {
						// MakerActiveYN differs from the columns around it: a NULL binds an empty
						// string rather than the two-quote text.
						oDbParam_Insert[63] = objDBAcc.GetINParameter("@MakerActiveYN", "", DbType.String);
					} else {
						oDbParam_Insert[63] = objDBAcc.GetINParameter("@MakerActiveYN", oDT.Rows[0]["MakerActiveYN"].ToString(), DbType.String);
					}
					StrSql_Log += " , @MakerActiveYN";
					
					
					// The DataTable column keeps the backslash name from the SELECT. The parameter
					// is named @IndustrySector and lines up with the [Industry\Sector] log column.
					if (Information.IsDBNull(oDT.Rows[0]["Industry\\Sector"])) {
						oDbParam_Insert[64] = objDBAcc.GetINParameter("@IndustrySector", "''", DbType.String);
					} else {
						oDbParam_Insert[64] = objDBAcc.GetINParameter("@IndustrySector", oDT.Rows[0]["Industry\\Sector"].ToString(), DbType.String);
					}
					StrSql_Log += " , @IndustrySector";
					
					
					// Divide_Factor closes the fixed tail, matching its position at the end of the
					// column list.
					StrSql_Log += ", @Divide_Factor";
					oDbParam_Insert[65] = objDBAcc.GetINParameter("@Divide_Factor", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "Divide_Factor"), DbType.String);
					
					
					// SecurityType comes last in both lists when present. It is read with
					// Get_Record_Value, so it also depends on the source SELECT having included
					// it.
					if (DB_IsColumnExists("AssetDef_Log", "SecurityType")) {
						StrSql_Log += ",@SecurityType";
						oDbParam_Insert[66] = objDBAcc.GetINParameter("@SecurityType", DB_Com_Methods.Get_Record_Value(oDT.Rows[0], "SecurityType"), DbType.String);
					}
					
					StrSql_Log += ")";
					
					// Only a false result from ExecuteSQL is handled here. It rolls back the
					// accessor's transaction and returns false; exceptions go to the catch block.
					if (objDBAcc.ExecuteSQL(StrSql_Log,  oDbParam_Insert)) {
						return true;
					} else {
						objDBAcc.RollBackTransaction(true);
						return false;
					}
					
					
				} else {
					return false;
				}
				
			} catch (Exception ex) {
				// The rollback runs before the exception is rethrown, so a caller sees the
				// original error with any pending transaction already rolled back.
				objDBAcc.RollBackTransaction(true);
				throw ex;
			} finally {
				if (oDT != null)
					oDT.Dispose();
				oDT = null;
				
				// The shared accessor field is cleared on every exit path. A later call that
				// reaches the null check creates a new accessor from the factory.
				objDBAcc = null;
			}
			
		}
	}
	
}
