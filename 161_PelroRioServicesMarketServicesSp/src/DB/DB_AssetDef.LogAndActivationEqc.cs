/*
 * Writes one audit row into AssetDef_Log that copies an AssetDef record, and separately switches
 * an asset's MakerActiveYN flag while clearing its verification and rejection state. The logging
 * method first selects the source row, then finds the next SequenceId for that ID. It maps the
 * caller's action code to an IUDType and old/new flag, and builds a parameterised INSERT whose
 * column and value lists grow in step with optional columns. Those optional columns are chosen by
 * DB_IsColumnExists and the FH_Mon..FH_Thr flags. Both methods share the class fields oConn and
 * SQL: the activation method always opens its own accessor and transaction, commits in finally,
 * and then sets oConn to null, while the logging method reuses whatever oConn already holds.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.Common;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Microsoft.VisualBasic;




namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
   internal partial class DB_AssetDef
   {
      /// <summary>
      /// Returns true only when the audit INSERT succeeds; a missing source row, a false result
      /// from ExecuteSQL or any exception gives false. strIUDType selects both the source query and
      /// the log flags, and StrNowDate must parse as a DateTime or the catch block handles it.
      /// </summary>
      internal Boolean DB_Update_AssetDef_Log_EQC(string ID, string strIUDType = "", string strCurrentHostIPAddress = "", string StrUserID = "", string StrNowDate = "")
      {
         try
         {
            //Get Existing One 
            String StrSQL = null;

            // Only slot 0 of this array is used, for the @ID parameter of the source SELECT.
            IDbDataParameter[] oSQLParam = new IDbDataParameter[66];
            DataTable dt = null;

            // A connection already held in oConn is reused, so a caller that opened a transaction
            // on it has this insert and its rollbacks run inside that transaction; only a null
            // field gets a fresh accessor.
            if (oConn == null)
               oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);

            // The exact "I" is compared here without trimming, unlike the mapping further down,
            // which trims before comparing.
            if (strIUDType == "I")
            {
               StrSQL = "";
               // For an insert the source row is the one with the highest ID in AssetDef, not the
               // one matching the ID argument. This relies on the newly inserted asset holding the
               // maximum ID when the log is written.
               StrSQL = "SELECT ID,Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry\r";
               StrSQL += " ,GeoRegion,FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime,Misc1\r";
               StrSQL += " ,Misc2,Misc3,Remark,DisplayPriority,DisplayColor,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric\r";
               StrSQL += " ,TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit,QuoteType,DisplayPriority,DisplayColor,Delisted\r";
               // Each optional column is appended only if DB_IsColumnExists reports it on
               // AssetDef, so the DataRow read later can find it. The same checks are repeated in
               // the else branch, so both queries return the same column set.
               if (DB_IsColumnExists("Assetdef", "Restricted"))
               {
                  StrSQL += " , Restricted ";
               }
               if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
               {
                  StrSQL += " , Equity_Asset_Class ";
               }
               if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
               {
                  StrSQL += " , Equity_Risk_Score ";
               }
               if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
               {
                  StrSQL += " , AlternateLongName ";
               }
               if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis"))
               {
                  StrSQL += ",RateInterpolationBasis";
               }
               // FH_Mon..FH_Thr are class fields set outside this method; the same flags later
               // decide whether these columns appear in the INSERT, so they must not change
               // between the SELECT and the insert.
               if (FH_Mon)
               {
                  StrSQL += ",FixedHolidayMonday";
               }
               if (FH_Tue)
               {
                  StrSQL += ",FixedHolidayTuesday";
               }
               if (FH_Wed)
               {
                  StrSQL += ",FixedHolidayWednesday";
               }
               if (FH_Thr)
               {
                  StrSQL += ",FixedHolidayThursday";
               }
               // Industry\Sector is bracketed because the backslash would otherwise split the
               // identifier. The C# escape gives a single backslash in the SQL text.
               StrSQL = StrSQL + " ,IsVerify,Verified_By,Verified_At,Rejected_YN,Rejected_By,Rejected_At,[Industry\\Sector],Asset_Group,Bloomberg_Code,ISIN_Code,Suspension_YN,AssetExemption,MakerActiveYN ";
               // The DefinitionDBName..AssetDef form names the table through the database and its
               // default schema, and WITH (NOLOCK) reads without taking shared locks.
               StrSQL = StrSQL + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(nolock) WHERE ID = (select max(id) from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef with(nolock))";
            }
            else
            {
               // Every non-"I" code (UO, UN, D or anything else) reads the row whose ID equals the
               // argument, giving the row's state at the moment of the call.
               StrSQL = "SELECT ID,Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry\r";
               StrSQL += " ,GeoRegion,FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime,Misc1\r";
               StrSQL += " ,Misc2,Misc3,Remark,DisplayPriority,DisplayColor,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric\r";
               StrSQL += " ,TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit,QuoteType,DisplayPriority,DisplayColor,Delisted \r";
               if (DB_IsColumnExists("Assetdef", "Restricted"))
               {
                  StrSQL += " , Restricted ";
               }
               if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
               {
                  StrSQL += " , Equity_Asset_Class ";
               }
               if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
               {
                  StrSQL += " , Equity_Risk_Score ";
               }
               if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
               {
                  StrSQL += " , AlternateLongName ";
               }
               if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis"))
               {
                  StrSQL += ",RateInterpolationBasis";
               }
               if (FH_Mon)
               {
                  StrSQL += ",FixedHolidayMonday";
               }
               if (FH_Tue)
               {
                  StrSQL += ",FixedHolidayTuesday";
               }
               if (FH_Wed)
               {
                  StrSQL += ",FixedHolidayWednesday";
               }
               if (FH_Thr)
               {
                  StrSQL += ",FixedHolidayThursday";
               }
               StrSQL = StrSQL + " ,IsVerify,Verified_By,Verified_At,Rejected_YN,Rejected_By,Rejected_At,[Industry\\Sector],Asset_Group,Bloomberg_Code,ISIN_Code,Suspension_YN,AssetExemption,MakerActiveYN ";
               // @ID is bound below for both branches, even though the insert query text never
               // refers to it.
               StrSQL = StrSQL + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(nolock) WHERE ID = @ID";
            }
            // ID is passed as a string parameter, so the database converts it for the comparison
            // with the ID column.
            oSQLParam[0] = oConn.GetINParameter("@ID", ID, DbType.String);
            dt = oConn.GetDataTable(StrSQL, oSQLParam);
            // With no matching row nothing is written and the method returns false without rolling
            // back.
            if (dt.Rows.Count > 0)
            {
               string StrSequenceId;
               string StrOldNewFlag;
               string StrSQL1;
               string StrSQL2;
               DataTable oTempDS = null;
               IDbDataParameter[] oSQLParam2 = new IDbDataParameter[1];

               StrSQL1 = "";
               // MAX over no matching rows still returns one row holding NULL, which the check
               // below turns into sequence 1.
               StrSQL1 = " SELECT max(SequenceId) AS 'Cnt' FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef_Log WITH (NOLOCK) WHERE ID=@ID";

               oSQLParam2[0] = oConn.GetINParameter("@ID", ID, DbType.String);
               oTempDS = oConn.GetDataTable(StrSQL1, oSQLParam2);

               StrSequenceId = "";
               // Sequence numbering: NULL or 0 gives "1", otherwise max+1. For example, existing
               // entries up to SequenceId 4 give "5". The value is kept as text because it is
               // bound as a string parameter.
               if (oTempDS.Rows.Count > 0)
               {
                  if (Microsoft.VisualBasic.Information.IsDBNull(oTempDS.Rows[0]["Cnt"]))
                  { StrSequenceId = "1"; }
                  else if ((Convert.ToInt64(oTempDS.Rows[0]["Cnt"]) == 0))
                  { StrSequenceId = "1"; }
                  else
                  { StrSequenceId = System.Convert.ToString(Convert.ToInt32(oTempDS.Rows[0]["Cnt"]) + 1); }
               }

               StrOldNewFlag = "";
               // The trimmed action code is normalised into the IUDType stored in the log plus an
               // Old_New_Flag. Codes other than these four keep their original text and get an
               // empty flag.
               if ((Strings.Trim(strIUDType) == "I"))
               {
                  strIUDType = "I";
                  // An insert is logged as a single new ("N") image of the row.
                  StrOldNewFlag = "N";
               }
               else if ((Strings.Trim(strIUDType) == "UO"))
               {
                  strIUDType = "U";
                  // "UO" records the before-image of an update, so it is expected to be logged
                  // while the row still holds its old values.
                  StrOldNewFlag = "O";
               }
               else if ((Strings.Trim(strIUDType) == "UN"))
               {
                  strIUDType = "U";
                  // "UN" records the after-image of the same update.
                  StrOldNewFlag = "N";
                  // Decrementing by one makes the after-image share the SequenceId of the latest
                  // entry, which is normally the "UO" row just written. For example, max 5 gives
                  // max+1 = 6, then 5 here. If the sequence text were empty, the conversion would
                  // throw and the catch would return false.
                  StrSequenceId = (Convert.ToInt64(StrSequenceId) - 1).ToString();
               }
               else if ((Strings.Trim(strIUDType) == "D"))
               {
                  strIUDType = "D";
                  // A delete logs only the old image of the row.
                  StrOldNewFlag = "O";
               }

               StrSQL2 = "";
               // The output of WRLC is placed between the table name and the column list. Column
               // order here must match the order of the VALUES list built below, one value per
               // column.
               StrSQL2 = "INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef_Log " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " (AuditID,ID,Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,\r";
               StrSQL2 += " YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry,GeoRegion, \r";
               StrSQL2 += " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutOff,SettlementMode,SettlementRealTime, \r";
               StrSQL2 += " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
               StrSQL2 += " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
               StrSQL2 += " QuoteType,DisplayPriority,DisplayColor, \r";
               StrSQL2 += " IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, \r";
               StrSQL2 += " Old_New_Flag, SequenceId, AuditIp,Delisted\r";
               // These checks look at AssetDef_Log, while the value code reads the same names from
               // the source row. A column present in the log table but absent from AssetDef would
               // make that read throw, and the catch would then return false.
               if (DB_IsColumnExists("AssetDef_Log", "Restricted"))
               {
                  StrSQL2 += " , Restricted ";
               }
               if (DB_IsColumnExists("AssetDef_Log", "Equity_Asset_Class"))
               {
                  StrSQL2 += " , Equity_Asset_Class ";
               }
               if (DB_IsColumnExists("AssetDef_Log", "Equity_Risk_Score"))
               {
                  StrSQL2 += " , Equity_Risk_Score ";
               }
               if (DB_IsColumnExists("AssetDef_Log", "AlternateLongName"))
               {
                  StrSQL2 += " , AlternateLongName ";
               }
               // This check tests AssetDef, not AssetDef_Log, and the matching value block below
               // uses the same test, so the column and value lists stay the same length.
               if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis"))
               {
                  StrSQL2 += ",RateInterpolationBasis";
               }
               // The weekday columns use the same FH_ flags as the source SELECT, so a column
               // present in the insert was also read from the source row.
               if (FH_Mon)
               {
                  StrSQL2 += ",FixedHolidayMonday";
               }
               if (FH_Tue)
               {
                  StrSQL2 += ",FixedHolidayTuesday";
               }
               if (FH_Wed)
               {
                  StrSQL2 += ",FixedHolidayWednesday";
               }
               if (FH_Thr)
               {
                  StrSQL2 += ",FixedHolidayThursday";
               }
               // This tail fixes the order of the remaining values: IsVerify, Verified_By and
               // Verified_At first, then the group from Asset_Group through Industry\Sector, then
               // the rejection fields. The VALUES code appends them in exactly this order.
               StrSQL2 += " ,IsVerify,Verified_By,Verified_At,Asset_Group,ISIN_Code,Suspension_YN,Bloomberg_Code,AssetExemption,MakerActiveYN,[Industry\\Sector],Rejected_At,Rejected_YN,Rejected_By ";
               StrSQL2 += ") VALUES (";

               // Parameters sit in fixed slots, 0 to 67. A slot whose optional column is absent is
               // left null, and slots 68 and 69 are never assigned.
               IDbDataParameter[] oSQLParam3 = new IDbDataParameter[70];
               StrSQL2 += "  @AuditID";
               StrSQL2 += ", @ID";
               StrSQL2 += ", @Code";
               StrSQL2 += ", @LongName";
               StrSQL2 += ", @QuotedAgainst";
               StrSQL2 += ", @QuotationOrder";
               StrSQL2 += ", @DecimalAmount";
               StrSQL2 += ", @DecimalRate";
               StrSQL2 += ", @YearBasisShortTerm";
               StrSQL2 += ", @YearBasisLongTerm";
               StrSQL2 += ", @GeoCity";
               StrSQL2 += ", @GeoCountry";
               StrSQL2 += ", @GeoRegion";
               StrSQL2 += ", @FixedHolidayFriday";
               StrSQL2 += ", @FixedHolidaySaturday";
               StrSQL2 += ", @FixedHolidaySunday";
               StrSQL2 += ", @SettlementCutoff";
               StrSQL2 += ", @SettlementMode";
               StrSQL2 += ", @SettlementRealTime";
               StrSQL2 += ", @Misc1";
               StrSQL2 += ", @Misc2";
               StrSQL2 += ", @Misc3";
               StrSQL2 += ", @Remark";
               StrSQL2 += ", @AlternateIdentifierAlias";
               StrSQL2 += ", @AlternateIdentifierAmount";
               StrSQL2 += ", @AlternateIdentifierNumeric";
               StrSQL2 += ", @TypeMarket";
               StrSQL2 += ", @TypeAsset";
               StrSQL2 += ", @CategoryRisk";
               StrSQL2 += ", @CategoryGroup";
               StrSQL2 += ", @RiskIRVol";
               StrSQL2 += ", @RiskFXVol";
               StrSQL2 += ", @ActivationFlag";
               StrSQL2 += ", @LotSize";
               StrSQL2 += ", @Unit";
               StrSQL2 += ", @QuoteType";
               StrSQL2 += ", @DisplayPriority";
               StrSQL2 += ", @DisplayColor";
               // The first forty placeholders are written in the same order as the first forty
               // columns, ending with IUDType and AuditActionBy.
               StrSQL2 += ", @strIUDType";
               StrSQL2 += ", @StrUserID ";
               // The next AuditID comes from GetNextValue on AssetDef_Log at this moment, before
               // the INSERT runs, and is bound as text.
               oSQLParam3[0] = oConn.GetINParameter("@AuditID", PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, "AssetDef_Log", "AuditID").ToString(), DbType.String);
               oSQLParam3[1] = oConn.GetINParameter("@ID", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "ID"), DbType.String);
               // Code, LongName, QuotedAgainst, QuotationOrder and Remark pass through
               // gFixSQLString before binding; the other copied columns are bound as
               // Get_Record_Value returns them.
               oSQLParam3[2] = oConn.GetINParameter("@Code", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Code")), DbType.String);
               oSQLParam3[3] = oConn.GetINParameter("@LongName", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "LongName")), DbType.String);
               oSQLParam3[4] = oConn.GetINParameter("@QuotedAgainst", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "QuotedAgainst")), DbType.String);
               oSQLParam3[5] = oConn.GetINParameter("@QuotationOrder", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "QuotationOrder")), DbType.String);
               // Every copied value is bound as DbType.String whatever its column type, leaving
               // any conversion to the database.
               oSQLParam3[6] = oConn.GetINParameter("@DecimalAmount", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "DecimalAmount"), DbType.String);
               oSQLParam3[7] = oConn.GetINParameter("@DecimalRate", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "DecimalRate"), DbType.String);
               oSQLParam3[8] = oConn.GetINParameter("@YearBasisShortTerm", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "YearBasisShortTerm"), DbType.String);
               oSQLParam3[9] = oConn.GetINParameter("@YearBasisLongTerm", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "YearBasisLongTerm"), DbType.String);
               oSQLParam3[10] = oConn.GetINParameter("@GeoCity", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "GeoCity"), DbType.String);
               oSQLParam3[11] = oConn.GetINParameter("@GeoCountry", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "GeoCountry"), DbType.String);
               oSQLParam3[12] = oConn.GetINParameter("@GeoRegion", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "GeoRegion"), DbType.String);
               oSQLParam3[13] = oConn.GetINParameter("@FixedHolidayFriday", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "FixedHolidayFriday"), DbType.String);
               oSQLParam3[14] = oConn.GetINParameter("@FixedHolidaySaturday", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "FixedHolidaySaturday"), DbType.String);
               oSQLParam3[15] = oConn.GetINParameter("@FixedHolidaySunday", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "FixedHolidaySunday"), DbType.String);
               oSQLParam3[16] = oConn.GetINParameter("@SettlementCutoff", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "SettlementCutoff"), DbType.String);
               oSQLParam3[17] = oConn.GetINParameter("@SettlementMode", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "SettlementMode"), DbType.String);
               oSQLParam3[18] = oConn.GetINParameter("@SettlementRealTime", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "SettlementRealTime"), DbType.String);
               oSQLParam3[19] = oConn.GetINParameter("@Misc1", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Misc1"), DbType.String);
               oSQLParam3[20] = oConn.GetINParameter("@Misc2", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Misc2"), DbType.String);
               oSQLParam3[21] = oConn.GetINParameter("@Misc3", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Misc3"), DbType.String);
               oSQLParam3[22] = oConn.GetINParameter("@Remark", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Remark")), DbType.String);
               oSQLParam3[23] = oConn.GetINParameter("@AlternateIdentifierAlias", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "AlternateIdentifierAlias"), DbType.String);
               oSQLParam3[24] = oConn.GetINParameter("@AlternateIdentifierAmount", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "AlternateIdentifierAmount"), DbType.String);
               oSQLParam3[25] = oConn.GetINParameter("@AlternateIdentifierNumeric", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "AlternateIdentifierNumeric"), DbType.String);
               oSQLParam3[26] = oConn.GetINParameter("@TypeMarket", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "TypeMarket"), DbType.String);
               oSQLParam3[27] = oConn.GetINParameter("@TypeAsset", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "TypeAsset"), DbType.String);
               oSQLParam3[28] = oConn.GetINParameter("@CategoryRisk", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "CategoryRisk"), DbType.String);
               oSQLParam3[29] = oConn.GetINParameter("@CategoryGroup", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "CategoryGroup"), DbType.String);
               oSQLParam3[30] = oConn.GetINParameter("@RiskIRVol", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "RiskIRVol"), DbType.String);
               oSQLParam3[31] = oConn.GetINParameter("@RiskFXVol", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "RiskFXVol"), DbType.String);
               oSQLParam3[32] = oConn.GetINParameter("@ActivationFlag", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "ActivationFlag"), DbType.String);
               oSQLParam3[33] = oConn.GetINParameter("@LotSize", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "LotSize"), DbType.String);
               oSQLParam3[34] = oConn.GetINParameter("@Unit", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Unit"), DbType.String);
               oSQLParam3[35] = oConn.GetINParameter("@QuoteType", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "QuoteType"), DbType.String);
               oSQLParam3[36] = oConn.GetINParameter("@DisplayPriority", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "DisplayPriority"), DbType.String);
               oSQLParam3[37] = oConn.GetINParameter("@DisplayColor", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "DisplayColor"), DbType.String);
               // This is the normalised code from the mapping above, so "UO" and "UN" are both
               // stored as "U".
               oSQLParam3[38] = oConn.GetINParameter("@strIUDType", strIUDType, DbType.String);
               // The caller-supplied user ID is stored in AuditActionBy.
               oSQLParam3[39] = oConn.GetINParameter("@StrUserID", StrUserID, DbType.String);

               // StrNowDate is parsed with Convert.ToDateTime using the current culture; text that
               // cannot be parsed throws, so nothing is inserted and the catch returns false.
               DateTime NowDateTime = Convert.ToDateTime(StrNowDate);
               string StrDate2 = NowDateTime.ToString("yyyy-MM-dd");
               // The time keeps milliseconds through the "fff" format, and the 24-hour "HH" avoids
               // any AM/PM marker.
               string StrTime2 = NowDateTime.ToString("HH:mm:ss.fff");

               // AuditActionAt is built in SQL by joining the two strings with a space, giving
               // text of the form yyyy-MM-dd HH:mm:ss.fff.
               StrSQL2 += ", @strDate2 + ' ' + @strTime2";
               // These five empty literals fill AuditMisc1 to AuditMisc5, which take no caller
               // input.
               StrSQL2 += ", ''";
               StrSQL2 += ", ''";
               StrSQL2 += ", ''";
               StrSQL2 += ", ''";
               StrSQL2 += ", ''";
               // The old/new flag, sequence number, host IP and Delisted complete the fixed part
               // of the list, matching Old_New_Flag, SequenceId, AuditIp and Delisted in the
               // column list.
               StrSQL2 += ", @strOldNewFlag ";
               StrSQL2 += ", @strSequenceId ";
               StrSQL2 += ", @strCurrentHostIPAddress ";
               StrSQL2 += ", @Delisted ";
               oSQLParam3[40] = oConn.GetINParameter("@strDate2", StrDate2, DbType.String);
               oSQLParam3[41] = oConn.GetINParameter("@strTime2", StrTime2, DbType.String);
               oSQLParam3[42] = oConn.GetINParameter("@strOldNewFlag", StrOldNewFlag, DbType.String);
               oSQLParam3[43] = oConn.GetINParameter("@strSequenceId", StrSequenceId, DbType.String);
               oSQLParam3[44] = oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String);
               // Delisted is read from the source row, whose SELECT lists it.
               oSQLParam3[45] = oConn.GetINParameter("@Delisted", PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Delisted"), DbType.String);
               // Each optional value is added under the same condition as its column, so the two
               // lists stay aligned. A DBNull source value is bound as the two-character text ''
               // rather than an empty string or NULL.
               if (DB_IsColumnExists("AssetDef_Log", "Restricted"))
               {
                  if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["Restricted"]))
                  {
                     oSQLParam3[46] = oConn.GetINParameter("@Restricted", "''", DbType.String);
                  }
                  else
                  {
                     oSQLParam3[46] = oConn.GetINParameter("@Restricted", dt.Rows[0]["Restricted"].ToString(), DbType.String);
                  }
                  StrSQL2 += " , @Restricted";
               }
               if (DB_IsColumnExists("AssetDef_Log", "Equity_Asset_Class"))
               {
                  if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["Equity_Asset_Class"]))
                  {
                     oSQLParam3[47] = oConn.GetINParameter("@Equity_Asset_Class", "''", DbType.String);
                  }
                  else
                  {
                     oSQLParam3[47] = oConn.GetINParameter("@Equity_Asset_Class", dt.Rows[0]["Equity_Asset_Class"].ToString(), DbType.String);
                  }
                  StrSQL2 += " , @Equity_Asset_Class";
               }
               if (DB_IsColumnExists("AssetDef_Log", "Equity_Risk_Score"))
               {
                  if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["Equity_Risk_Score"]))
                  {
                     oSQLParam3[48] = oConn.GetINParameter("@Equity_Risk_Score", "''", DbType.String);
                  }
                  else
                  {
                     oSQLParam3[48] = oConn.GetINParameter("@Equity_Risk_Score", dt.Rows[0]["Equity_Risk_Score"].ToString(), DbType.String);
                  }
                  StrSQL2 += " , @Equity_Risk_Score";
               }
               if (DB_IsColumnExists("AssetDef_Log", "AlternateLongName"))
               {
                  if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["AlternateLongName"]))
                  {
                     oSQLParam3[49] = oConn.GetINParameter("@AlternateLongName", "''", DbType.String);
                  }
                  else
                  {
                     oSQLParam3[49] = oConn.GetINParameter("@AlternateLongName", dt.Rows[0]["AlternateLongName"].ToString(), DbType.String);
                  }
                  StrSQL2 += " , @AlternateLongName";
               }
               // RateInterpolationBasis is read with ToString() without a DBNull test, and
               // DBNull.ToString() gives an empty string.
               if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis"))
               {
                  oSQLParam3[50] = oConn.GetINParameter("@RateInterpolationBasis", dt.Rows[0]["RateInterpolationBasis"].ToString(), DbType.String);
                  StrSQL2 += ",@RateInterpolationBasis";
               }
               // The spacing before the weekday placeholders varies, but the order Monday,
               // Tuesday, Wednesday, Thursday matches the column list.
               if (FH_Mon)
               {
                  oSQLParam3[51] = oConn.GetINParameter("@FixedHolidayMonday", dt.Rows[0]["FixedHolidayMonday"].ToString(), DbType.String);
                  StrSQL2 += ", @FixedHolidayMonday";
               }
               if (FH_Tue)
               {
                  oSQLParam3[52] = oConn.GetINParameter("@FixedHolidayTuesday", dt.Rows[0]["FixedHolidayTuesday"].ToString(), DbType.String);
                  StrSQL2 += ",@FixedHolidayTuesday";
               }
               if (FH_Wed)
               {
                  oSQLParam3[53] = oConn.GetINParameter("@FixedHolidayWednesday", dt.Rows[0]["FixedHolidayWednesday"].ToString(), DbType.String);
                  StrSQL2 += ",@FixedHolidayWednesday";
               }
               if (FH_Thr)
               {
                  oSQLParam3[54] = oConn.GetINParameter("@FixedHolidayThursday", dt.Rows[0]["FixedHolidayThursday"].ToString(), DbType.String);
                  StrSQL2 += ",@FixedHolidayThursday";

               }
               // The three verification placeholders come first in the tail, matching IsVerify,
               // Verified_By and Verified_At in the column list.
               StrSQL2 += ",@IsVerify";
               StrSQL2 += ",@Verified_By";
               StrSQL2 += ",@Verified_At";
               string verifyat;
               string rejectedat;
               // Either branch yields the column's text: a set value passes through, and DBNull
               // fails both tests, which leaves an empty string.
               if (dt.Rows[0]["Verified_At"].ToString() != "" || dt.Rows[0]["Verified_At"] != DBNull.Value)
               {
                  verifyat = dt.Rows[0]["Verified_At"].ToString();
               }
               else
               {
                  verifyat = "";
               }
               if (dt.Rows[0]["Rejected_At"].ToString() != "" || dt.Rows[0]["Rejected_At"] != DBNull.Value)
               {
                  rejectedat = dt.Rows[0]["Rejected_At"].ToString();
               }
               else
               {
                  rejectedat = "";
               }
               oSQLParam3[55] = oConn.GetINParameter("@IsVerify", dt.Rows[0]["IsVerify"].ToString(), DbType.String);
               // The DataRow indexer returns DBNull rather than null for a missing value, and
               // DBNull.ToString() is empty, so a null Verified_By is stored as "".
               oSQLParam3[56] = oConn.GetINParameter("@Verified_By", dt.Rows[0]["Verified_By"] == null ? "" : dt.Rows[0]["Verified_By"].ToString(), DbType.String);
               oSQLParam3[57] = oConn.GetINParameter("@Verified_At", verifyat, DbType.String);

               // Asset_Group, ISIN_Code and AssetExemption store the text '' for DBNull, while
               // Suspension_YN, Bloomberg_Code, MakerActiveYN and Industry\Sector store an empty
               // string.
               if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["Asset_Group"]))
               {
                  oSQLParam3[58] = oConn.GetINParameter("@Asset_Group", "''", DbType.String);
               }
               else
               {
                  oSQLParam3[58] = oConn.GetINParameter("@Asset_Group", dt.Rows[0]["Asset_Group"].ToString(), DbType.String);
               }
               StrSQL2 += " , @Asset_Group ";
               if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["ISIN_Code"]))
               {
                  oSQLParam3[59] = oConn.GetINParameter("@ISIN_Code", "''", DbType.String);
               }
               else
               {
                  oSQLParam3[59] = oConn.GetINParameter("@ISIN_Code", dt.Rows[0]["ISIN_Code"].ToString(), DbType.String);
               }
               StrSQL2 += " , @ISIN_Code";
               if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["Suspension_YN"]))
               {
                  oSQLParam3[60] = oConn.GetINParameter("@Suspension_YN", "", DbType.String);
               }
               else
               {
                  oSQLParam3[60] = oConn.GetINParameter("@Suspension_YN", dt.Rows[0]["Suspension_YN"].ToString(), DbType.String);
               }
               StrSQL2 += " , @Suspension_YN";
               if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["Bloomberg_Code"]))
               {
                  oSQLParam3[61] = oConn.GetINParameter("@Bloomberg_Code", "", DbType.String);
               }
               else
               {
                  oSQLParam3[61] = oConn.GetINParameter("@Bloomberg_Code", dt.Rows[0]["Bloomberg_Code"].ToString(), DbType.String);
               }
               StrSQL2 += " , @Bloomberg_Code";

               if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["AssetExemption"]))
               {
                  oSQLParam3[62] = oConn.GetINParameter("@AssetExemption", "''", DbType.String);
               }
               else
               {
                  oSQLParam3[62] = oConn.GetINParameter("@AssetExemption", dt.Rows[0]["AssetExemption"].ToString(), DbType.String);
               }
               StrSQL2 += " , @AssetExemption";
               if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["MakerActiveYN"]))
               {
                  oSQLParam3[63] = oConn.GetINParameter("@MakerActiveYN", "", DbType.String);
               }
               else
               {
                  oSQLParam3[63] = oConn.GetINParameter("@MakerActiveYN", dt.Rows[0]["MakerActiveYN"].ToString(), DbType.String);
               }
               StrSQL2 += " , @MakerActiveYN";
               // The placeholder is named @IndustrySector because a backslash cannot appear in a
               // parameter name, but it still lines up with the bracketed [Industry\Sector]
               // column.
               if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["Industry\\Sector"]))
               {
                  oSQLParam3[64] = oConn.GetINParameter("@IndustrySector", "", DbType.String);
               }
               else
               {
                  oSQLParam3[64] = oConn.GetINParameter("@IndustrySector", dt.Rows[0]["Industry\\Sector"].ToString(), DbType.String);
               }
               StrSQL2 += " , @IndustrySector";

               // The rejection placeholders come last, in the order Rejected_At, Rejected_YN,
               // Rejected_By, matching the end of the column list.
               StrSQL2 += ",@Rejected_At";
               StrSQL2 += ",@Rejected_YN";
               StrSQL2 += ",@Rejected_By";
               oSQLParam3[65] = oConn.GetINParameter("@Rejected_At", rejectedat, DbType.String);
               oSQLParam3[66] = oConn.GetINParameter("@Rejected_YN", dt.Rows[0]["Rejected_YN"].ToString(), DbType.String);
               oSQLParam3[67] = oConn.GetINParameter("@Rejected_By", dt.Rows[0]["Rejected_By"] == null ? "" : dt.Rows[0]["Rejected_By"].ToString(), DbType.String);
               // This closes the VALUES list. Its length depends on the same optional-column
               // checks and FH_ flags that built the column list.
               StrSQL2 += ")";


               // There is no commit here; committing is left to whoever owns the transaction on
               // oConn.
               if (oConn.ExecuteSQL(StrSQL2, oSQLParam3))
               {
                  return true;
               }
               else
               {
                  // A failed insert rolls back the transaction on oConn, which also discards any
                  // earlier work the caller did on that transaction.
                  oConn.RollBackTransaction(true);
                  return false;
               }

            }
            else
            {
               // Reaching here means the source SELECT found no row for this ID, or no row at all
               // for "I".
               return false;
            }
         }
         catch (Exception ex)
         {
            // Any exception (a parse failure, a missing column or a database error) is absorbed
            // after rolling back, so callers see only false.
            oConn.RollBackTransaction(true);
            return false;
         }



      }


      /// <summary>
      /// Sets MakerActiveYN on the AssetDef row with the given ID to strADFlag. It also sends the
      /// row back to an unverified, unrejected state by clearing IsVerify, the Verified_ and
      /// Rejected_ fields. It returns the result of ExecuteSQL, and an exception is passed on to
      /// the caller after rollback.
      /// </summary>
      public bool DB_ActivateDeactivateAssetDef_EQC(int intID, string strADFlag, string strStanderdPair, string strReversePair, string strLendingRatioYN_HLBS, string StrCode = "")
      {
         try
         {
            IDbDataParameter[] oSQLParam = new IDbDataParameter[2];
            // A new accessor always replaces any existing oConn, so this update never joins a
            // caller's transaction.
            oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
            // The transaction opened here is closed in finally, and oConn is then set to null, so
            // a logging call made afterwards will create its own accessor.
            oConn.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);

            // SQL is a class-level StringBuilder rebuilt on every call, so concurrent calls on one
            // instance would share it.
            SQL = new StringBuilder();
            SQL.Append(" Update ").Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC());
            // Verification and rejection are reset to 'N' with empty by/at fields, so the changed
            // row has to go through verification again before it counts as verified.
            SQL.Append(" SET MakerActiveYN = @strADFlag , IsVerify = 'N',Verified_At='', Verified_By = '', Rejected_YN= 'N', Rejected_By = '', Rejected_At=''");
            SQL.Append("WHERE ID =  @intID ");

            oSQLParam[0] = oConn.GetINParameter("@strADFlag", strADFlag, DbType.String);
            // intID is bound as text, and the database converts it for the ID comparison.
            oSQLParam[1] = oConn.GetINParameter("@intID", intID.ToString(), DbType.String);

            // true is returned only when ExecuteSQL reports success. The commit in finally still
            // runs after this return statement.
            if (oConn.ExecuteSQL(SQL.ToString(), oSQLParam))
            {
               return true;
            }
            else
            {
               oConn.RollBackTransaction(true);
               return false;
            }

         }
         catch (Exception ex)
         {
            // The exception is passed on after rollback, and finally still runs before it reaches
            // the caller.
            oConn.RollBackTransaction(true);
            throw ex;
         }
         finally
         {
            // Runs on every path: after success, after a failed update that has already been
            // rolled back, and after an exception. The commit is therefore attempted even when a
            // rollback has happened.
            oConn.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
            // Setting oConn to null after the commit means the next database call on this instance
            // has to obtain a new accessor.
            oConn = null;
         }
      }

   }
}
