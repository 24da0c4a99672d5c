/*
 * Copies a single AssetDef row into the AssetDef_Log audit table, and looks up asset and cross ids
 * and vol theme codes from the definition and common databases. The log method reads the source
 * row, works out the next SequenceId and an old/new flag from the requested IUD type, then builds
 * one parameterised INSERT whose column list and VALUES list grow in step as optional columns are
 * found. All methods share the oConn field. Most of them create a definition-database accessor
 * when it is null; the two vol theme readers set it back to null in finally, so later callers
 * build a fresh accessor. On failure the log method rolls back the transaction on oConn and
 * returns false. The id lookups return null when nothing matches or on error.
 */
using System;
using System.Data;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.MarketServices.DB
{

    internal partial class DB_AssetDef
    {
        /// <summary>
        /// Writes one audit row for an AssetDef record and returns true only when the INSERT
        /// succeeds. strIUDType selects the source row and the logged action: "I", "UO", "UN" or
        /// "D". StrNowDate must parse as a date, because its default empty value makes the
        /// conversion throw and leads to the catch path.
        /// </summary>
        internal bool DB_Update_AssetDef_Log(string ID, string strIUDType = "", string strCurrentHostIPAddress="",string StrUserID="",string StrNowDate="")
        {
            // Only slot 0 of this array is filled, with @ID. The size of the array plays no part
            // in the query.
            IDbDataParameter[] strParam = new IDbDataParameter[56];
            DataTable dt = null;
            try
            {
                string sql = null;

                // The accessor is created lazily on the definition database and kept in the shared
                // field, so a transaction the caller opened on oConn stays in use.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }


                // This test compares the raw value with no trimming, while the flag mapping
                // further down trims it first. A value of " I " therefore reads the row by @ID
                // here but is still logged as an insert.
                if (strIUDType == "I")
                {
                    sql = "";
                    // The select column list must contain every column that is read from
                    // dt.Rows[0] below. DisplayPriority and DisplayColor appear twice in this
                    // list.
                    sql = "SELECT ID,Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry\r " +
                        " ,GeoRegion,FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime,Misc1\r " +
                        " ,Misc2,Misc3,Remark,DisplayPriority,DisplayColor,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric\r " +
                        " ,TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit,QuoteType,DisplayPriority,DisplayColor\r";
                    // Optional columns are added only when the database has them, so the same code
                    // runs against schemas with or without these columns.
                    if (DB_IsColumnExists("Assetdef","Restricted"))
                    {
                        sql = sql + " , Restricted ";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        sql = sql + " , Equity_Asset_Class ";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
                    {
                        sql = sql + " , Equity_Risk_Score ";
                    }
                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        sql = sql + " , AlternateLongName ";
                    }
                    if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis")) { sql = sql + ",RateInterpolationBasis"; }
                    // The FixedHoliday weekday columns are controlled by the FH_ flags and not by
                    // a schema check. The same four flags later decide the log insert columns and
                    // the parameters, so all three places stay in agreement.
                    if (FH_Mon) { sql = sql + ",FixedHolidayMonday"; }
                    if (FH_Tue) { sql = sql + ",FixedHolidayTuesday"; }
                    if (FH_Wed) { sql = sql + ",FixedHolidayWednesday"; }
                    if (FH_Thr) { sql = sql + ",FixedHolidayThursday"; }

                    // For an insert the ID argument is not used to find the row. The row with the
                    // highest ID is taken, which assumes the new record holds the maximum ID.
                    sql = sql + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(nolock) WHERE ID = (select max(id) from " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef with(nolock))";
                }
                else
                {
                    sql = "SELECT ID,Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry\r " +
                       " ,GeoRegion,FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime,Misc1\r " +
                       " ,Misc2,Misc3,Remark,DisplayPriority,DisplayColor,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric\r " +
                       " ,TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit,QuoteType,DisplayPriority,DisplayColor \r";
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        sql = sql + " , Restricted ";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        sql = sql + " , Equity_Asset_Class ";
                    }
                    if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
                    {
                        sql = sql + " , Equity_Risk_Score ";
                    }
                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        sql = sql + " , AlternateLongName ";
                    }
                    if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis")) { sql = sql + ",RateInterpolationBasis"; }
                    if (FH_Mon) { sql = sql + ",FixedHolidayMonday"; }
                    if (FH_Tue) { sql = sql + ",FixedHolidayTuesday"; }
                    if (FH_Wed) { sql = sql + ",FixedHolidayWednesday"; }
                    if (FH_Thr) { sql = sql + ",FixedHolidayThursday"; }

                    // For every other IUD type the row is looked up by the caller's ID.
                    sql = sql + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(nolock) WHERE ID = @ID";
                }

                // @ID is supplied for both queries. The insert-path query does not reference it.
                strParam[0] = oConn.GetINParameter("@ID", ID, DbType.String);

                dt = oConn.GetDataTable(sql, strParam);

                // When no source row is found, the method returns false without rolling back,
                // unlike the failure paths below.
                if (dt.Rows.Count > 0)
                {
                    string strOldNewFlag;
                    string strSequenceId;

                    string strSQLInsert;
                    string countSql;

                    countSql = "";
                    DataTable dt1;
                    IDbDataParameter[] paramaterArray = new IDbDataParameter[1];

                    // Finds the highest SequenceId already logged for this ID, so that each audit
                    // event for an asset gets the next number.
                    countSql = " SELECT max(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef_Log WITH (NOLOCK) WHERE ID=@ID";

                    paramaterArray[0] = oConn.GetINParameter("@ID", ID, DbType.String);
                    dt1 = oConn.GetDataTable(countSql, paramaterArray);

                    strSequenceId = "";
                    // MAX over no rows still returns one row holding NULL, so the first log entry
                    // for an ID takes the IsDBNull branch and gets sequence "1".
                    if (dt1.Rows.Count > 0)
                    {
                        if (Microsoft.VisualBasic.Information.IsDBNull(dt1.Rows[0]["Cnt"]))
                        {
                            strSequenceId = "1";
                        }
                        else if (Convert.ToInt64(dt1.Rows[0]["Cnt"]) == 0)
                        {
                            strSequenceId = "1";
                        }
                        else
                        {
                            // Example: when the existing maximum is 4, this row gets sequence 5.
                            strSequenceId = (Convert.ToInt64(dt1.Rows[0]["Cnt"]) + 1).ToString();
                        }
                    }

                    strOldNewFlag = "";
                    // Maps the request onto the stored IUDType and Old_New_Flag. "I" gives I/N,
                    // "UO" gives U/O, "UN" gives U/N and "D" gives D/O. Any other value leaves the
                    // flag empty and keeps strIUDType as passed.
                    if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "I")
                    {
                        strIUDType = "I";
                        strOldNewFlag = "N";
                    }
                    else if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "UO")
                    {
                        strIUDType = "U";
                        strOldNewFlag = "O";
                    }
                    else if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "UN")
                    {
                        strIUDType = "U";
                        strOldNewFlag = "N";
                        // "UN" reuses the sequence of the "UO" row written just before it, so the
                        // old and new images of one update share a number. Example: UO sees
                        // maximum 4 and writes 5; UN then sees maximum 5, computes 6 and stores 5.
                        // A UN call with no earlier log rows stores 0.
                        strSequenceId = (Convert.ToInt64(strSequenceId) - 1).ToString();

                    }
                    else if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "D")
                    {
                        strIUDType = "D";
                        strOldNewFlag = "O";
                    }

                    strSQLInsert = "";
                    // The column order here has to match the order of the VALUES placeholders
                    // appended below, one for one. WRLC() is placed between the table name and the
                    // column list.
                    strSQLInsert = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef_Log " + DB_Com_Methods.WRLC() + " (AuditID,ID,Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,\r " +
                    " YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry,GeoRegion, \r " +
                    " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutOff,SettlementMode,SettlementRealTime, \r " +
                    " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r " +
                    " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r " +
                    " QuoteType,DisplayPriority,DisplayColor, \r " +
                    " IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, \r " +
                    " Old_New_Flag, SequenceId, AuditIp\r";

                    // For the log table, these four optional columns are checked against
                    // AssetDef_Log itself.
                    if (DB_IsColumnExists("AssetDef_Log", "Restricted"))
                    {
                        strSQLInsert = strSQLInsert + " , Restricted ";
                    }
                    if (DB_IsColumnExists("AssetDef_Log", "Equity_Asset_Class"))
                    {
                        strSQLInsert = strSQLInsert + " , Equity_Asset_Class ";
                    }
                    if (DB_IsColumnExists("AssetDef_Log", "Equity_Risk_Score"))
                    {
                        strSQLInsert = strSQLInsert + " , Equity_Risk_Score ";
                    }
                    if (DB_IsColumnExists("AssetDef_Log", "AlternateLongName"))
                    {
                        strSQLInsert = strSQLInsert + " , AlternateLongName ";
                    }
                    // This test checks AssetDef, not AssetDef_Log. The column is listed in the
                    // insert whenever the source table has it, and the same test guards the
                    // matching parameter further down.
                    if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis")) { strSQLInsert = strSQLInsert + ",RateInterpolationBasis"; }
                    if (FH_Mon) { strSQLInsert = strSQLInsert + ",FixedHolidayMonday"; }
                    if (FH_Tue) { strSQLInsert = strSQLInsert + ",FixedHolidayTuesday"; }
                    if (FH_Wed) { strSQLInsert = strSQLInsert + ",FixedHolidayWednesday"; }
                    if (FH_Thr) { strSQLInsert = strSQLInsert + ",FixedHolidayThursday"; }

                    // From here on, placeholders are appended in the same order as the column list
                    // above. The optional placeholders come last, in the same order as the
                    // optional columns.
                    strSQLInsert = strSQLInsert + ") VALUES (";
                    // The parameter slots are fixed by position. Optional slots 45–53 are filled
                    // only when their column is included, so unused slots are left null.
                    IDbDataParameter[] strParam1 = new IDbDataParameter[55];

                    //AuditID

                    strSQLInsert = strSQLInsert + "  @AuditID";
                    strSQLInsert = strSQLInsert + ", @ID";
                    strSQLInsert = strSQLInsert + ", @Code";
                    strSQLInsert = strSQLInsert + ", @LongName";
                    strSQLInsert = strSQLInsert + ", @QuotedAgainst";
                    strSQLInsert = strSQLInsert + ", @QuotationOrder";
                    strSQLInsert = strSQLInsert + ", @DecimalAmount";
                    strSQLInsert = strSQLInsert + ", @DecimalRate";

                    strSQLInsert = strSQLInsert + ", @YearBasisShortTerm";
                    strSQLInsert = strSQLInsert + ", @YearBasisLongTerm";
                    strSQLInsert = strSQLInsert + ", @GeoCity";
                    strSQLInsert = strSQLInsert + ", @GeoCountry";
                    strSQLInsert = strSQLInsert + ", @GeoRegion";

                    strSQLInsert = strSQLInsert + ", @FixedHolidayFriday";
                    strSQLInsert = strSQLInsert + ", @FixedHolidaySaturday";
                    strSQLInsert = strSQLInsert + ", @FixedHolidaySunday";
                    strSQLInsert = strSQLInsert + ", @SettlementCutoff";
                    strSQLInsert = strSQLInsert + ", @SettlementMode";
                    strSQLInsert = strSQLInsert + ", @SettlementRealTime";

                    strSQLInsert = strSQLInsert + ", @Misc1";
                    strSQLInsert = strSQLInsert + ", @Misc2";
                    strSQLInsert = strSQLInsert + ", @Misc3";
                    strSQLInsert = strSQLInsert + ", @Remark";

                    strSQLInsert = strSQLInsert + ", @AlternateIdentifierAlias";
                    strSQLInsert = strSQLInsert + ", @AlternateIdentifierAmount";
                    strSQLInsert = strSQLInsert + ", @AlternateIdentifierNumeric";

                    strSQLInsert = strSQLInsert + ", @TypeMarket";
                    strSQLInsert = strSQLInsert + ", @TypeAsset";
                    strSQLInsert = strSQLInsert + ", @CategoryRisk";
                    strSQLInsert = strSQLInsert + ", @CategoryGroup";
                    strSQLInsert = strSQLInsert + ", @RiskIRVol";
                    strSQLInsert = strSQLInsert + ", @RiskFXVol";
                    strSQLInsert = strSQLInsert + ", @ActivationFlag";
                    strSQLInsert = strSQLInsert + ", @LotSize";
                    strSQLInsert = strSQLInsert + ", @Unit";

                    strSQLInsert = strSQLInsert + ", @QuoteType";
                    strSQLInsert = strSQLInsert + ", @DisplayPriority";
                    strSQLInsert = strSQLInsert + ", @DisplayColor";

                    strSQLInsert = strSQLInsert + ", @strIUDType";
                    strSQLInsert = strSQLInsert + ", @StrUserID ";

                    // The AuditID value comes from DB_Com_Methods.GetNextValue on
                    // AssetDef_Log.AuditID and is passed as a string.
                    strParam1[0] = oConn.GetINParameter("@AuditID", DB_Com_Methods.GetNextValue(oConn, "AssetDef_Log", "AuditID").ToString(), DbType.String);
                    strParam1[1] = oConn.GetINParameter("@ID", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "ID"), DbType.String);
                    // Code, LongName, QuotedAgainst, QuotationOrder and Remark go through
                    // Core_String.gFixSQLString before binding. The other copied fields are bound
                    // exactly as Get_Record_Value returns them.
                    strParam1[2] = oConn.GetINParameter("@Code", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Code")), DbType.String);
                    strParam1[3] = oConn.GetINParameter("@LongName", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "LongName")), DbType.String);
                    strParam1[4] = oConn.GetINParameter("@QuotedAgainst", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "QuotedAgainst")), DbType.String);
                    strParam1[5] = oConn.GetINParameter("@QuotationOrder", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "QuotationOrder")), DbType.String);
                    strParam1[6] = oConn.GetINParameter("@DecimalAmount", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "DecimalAmount"), DbType.String);
                    strParam1[7] = oConn.GetINParameter("@DecimalRate", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "DecimalRate"), DbType.String);

                    strParam1[8] = oConn.GetINParameter("@YearBasisShortTerm", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "YearBasisShortTerm"), DbType.String);
                    strParam1[9] = oConn.GetINParameter("@YearBasisLongTerm", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "YearBasisLongTerm"), DbType.String);
                    strParam1[10] = oConn.GetINParameter("@GeoCity", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "GeoCity"), DbType.String);
                    strParam1[11] = oConn.GetINParameter("@GeoCountry", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "GeoCountry"), DbType.String);
                    strParam1[12] = oConn.GetINParameter("@GeoRegion", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "GeoRegion"), DbType.String);

                    strParam1[13] = oConn.GetINParameter("@FixedHolidayFriday", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "FixedHolidayFriday"), DbType.String);
                    strParam1[14] = oConn.GetINParameter("@FixedHolidaySaturday", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "FixedHolidaySaturday"), DbType.String);
                    strParam1[15] = oConn.GetINParameter("@FixedHolidaySunday", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "FixedHolidaySunday"), DbType.String);
                    strParam1[16] = oConn.GetINParameter("@SettlementCutoff", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "SettlementCutoff"), DbType.String);
                    strParam1[17] = oConn.GetINParameter("@SettlementMode", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "SettlementMode"), DbType.String);
                    strParam1[18] = oConn.GetINParameter("@SettlementRealTime", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "SettlementRealTime"), DbType.String);

                    strParam1[19] = oConn.GetINParameter("@Misc1", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Misc1"), DbType.String);
                    strParam1[20] = oConn.GetINParameter("@Misc2", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Misc2"), DbType.String);
                    strParam1[21] = oConn.GetINParameter("@Misc3", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Misc3"), DbType.String);
                    strParam1[22] = oConn.GetINParameter("@Remark", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Remark")), DbType.String);

                    strParam1[23] = oConn.GetINParameter("@AlternateIdentifierAlias", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "AlternateIdentifierAlias"), DbType.String);
                    strParam1[24] = oConn.GetINParameter("@AlternateIdentifierAmount", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "AlternateIdentifierAmount"), DbType.String);
                    strParam1[25] = oConn.GetINParameter("@AlternateIdentifierNumeric", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "AlternateIdentifierNumeric"), DbType.String);

                    strParam1[26] = oConn.GetINParameter("@TypeMarket", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "TypeMarket"), DbType.String);
                    strParam1[27] = oConn.GetINParameter("@TypeAsset", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "TypeAsset"), DbType.String);
                    strParam1[28] = oConn.GetINParameter("@CategoryRisk", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "CategoryRisk"), DbType.String);
                    strParam1[29] = oConn.GetINParameter("@CategoryGroup", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "CategoryGroup"), DbType.String);
                    strParam1[30] = oConn.GetINParameter("@RiskIRVol", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "RiskIRVol"), DbType.String);
                    strParam1[31] = oConn.GetINParameter("@RiskFXVol", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "RiskFXVol"), DbType.String);
                    strParam1[32] = oConn.GetINParameter("@ActivationFlag", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "ActivationFlag"), DbType.String);
                    strParam1[33] = oConn.GetINParameter("@LotSize", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "LotSize"), DbType.String);
                    strParam1[34] = oConn.GetINParameter("@Unit", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Unit"), DbType.String);

                    strParam1[35] = oConn.GetINParameter("@QuoteType", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "QuoteType"), DbType.String);
                    strParam1[36] = oConn.GetINParameter("@DisplayPriority", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "DisplayPriority"), DbType.String);
                    strParam1[37] = oConn.GetINParameter("@DisplayColor", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "DisplayColor"), DbType.String);

                    // This binds the mapped action letter ("I", "U" or "D"), not the "UO" or "UN"
                    // request.
                    strParam1[38] = oConn.GetINParameter("@strIUDType", strIUDType, DbType.String);
                    strParam1[39] = oConn.GetINParameter("@StrUserID", StrUserID, DbType.String);

                    // The audit timestamp comes from the caller's StrNowDate, not from the server
                    // clock. If StrNowDate does not parse, an exception is thrown and the catch
                    // block rolls back.
                    DateTime dt2 = Convert.ToDateTime(StrNowDate);
                    string StrNowDate2 = dt2.ToString("yyyy-MM-dd");
                    string StrNowTime2 = dt2.ToString("HH:mm:ss.fff");

                    // The SQL joins date and time into one value in the form yyyy-MM-dd
                    // HH:mm:ss.fff for AuditActionAt. It is built from the caller's date and has
                    // no server time-zone conversion.
                    strSQLInsert = strSQLInsert + ", @strDate2 + ' ' + @strTime2";
                    // The five empty literals fill AuditMisc1 through AuditMisc5, in the
                    // column-list order.
                    strSQLInsert = strSQLInsert + ", ''";
                    strSQLInsert = strSQLInsert + ", ''";
                    strSQLInsert = strSQLInsert + ", ''";
                    strSQLInsert = strSQLInsert + ", ''";
                    strSQLInsert = strSQLInsert + ", ''";
                    //AuditMisc5
                    strSQLInsert = strSQLInsert + ", @strOldNewFlag ";
                    strSQLInsert = strSQLInsert + ", @strSequenceId ";
                    strSQLInsert = strSQLInsert + ", @strCurrentHostIPAddress ";

                    strParam1[40] = oConn.GetINParameter("@strDate2", StrNowDate2, DbType.String);
                    strParam1[41] = oConn.GetINParameter("@strTime2", StrNowTime2, DbType.String);

                    strParam1[42] = oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                    strParam1[43] = oConn.GetINParameter("@strSequenceId", strSequenceId, DbType.String);
                    strParam1[44] = oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String);


                    // The same column check used for the column list decides the placeholder, so
                    // the two lists stay equal in length.
                    if (DB_IsColumnExists("AssetDef_Log", "Restricted"))
                    {
                        if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["Restricted"]))
                        {
                            // When the source value is DBNull, the bound value is the
                            // two-character text made of two single quotes, not an empty string or
                            // NULL.
                            strParam1[45] = oConn.GetINParameter("@Restricted", "''", DbType.String);
                        }
                        else
                        {
                            strParam1[45] = oConn.GetINParameter("@Restricted", dt.Rows[0]["Restricted"].ToString(), DbType.String);
                        }
                        strSQLInsert = strSQLInsert + " , @Restricted";
                    }
                    if (DB_IsColumnExists("AssetDef_Log", "Equity_Asset_Class"))
                    {
                        if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["Equity_Asset_Class"]))
                        {
                            strParam1[46] = oConn.GetINParameter("@Equity_Asset_Class", "''", DbType.String);
                        }
                        else
                        {
                            strParam1[46] = oConn.GetINParameter("@Equity_Asset_Class", dt.Rows[0]["Equity_Asset_Class"].ToString(), DbType.String);
                        }
                        strSQLInsert = strSQLInsert + " , @Equity_Asset_Class";
                    }
                    if (DB_IsColumnExists("AssetDef_Log", "Equity_Risk_Score"))
                    {
                        if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["Equity_Risk_Score"]))
                        {
                            strParam1[47] = oConn.GetINParameter("@Equity_Risk_Score", "''", DbType.String);
                        }
                        else
                        {
                            strParam1[47] = oConn.GetINParameter("@Equity_Risk_Score", dt.Rows[0]["Equity_Risk_Score"].ToString(), DbType.String);
                        }
                        strSQLInsert = strSQLInsert + " , @Equity_Risk_Score";
                    }
                    if (DB_IsColumnExists("AssetDef_Log", "AlternateLongName"))
                    {
                        if (Microsoft.VisualBasic.Information.IsDBNull(dt.Rows[0]["AlternateLongName"]))
                        {
                            strParam1[48] = oConn.GetINParameter("@AlternateLongName", "''", DbType.String);
                        }
                        else
                        {
                            strParam1[48] = oConn.GetINParameter("@AlternateLongName", dt.Rows[0]["AlternateLongName"].ToString(), DbType.String);
                        }
                        strSQLInsert = strSQLInsert + " , @AlternateLongName";
                    }
                    // There is no DBNull check here. DBNull.ToString() gives an empty string, so a
                    // null source value is logged as empty text.
                    if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis"))
                    {
                        strParam1[49] = oConn.GetINParameter("@RateInterpolationBasis", dt.Rows[0]["RateInterpolationBasis"].ToString(), DbType.String);
                        strSQLInsert += ",@RateInterpolationBasis";
                    }

                    // Each FH_ flag adds both the parameter and its placeholder, matching the
                    // columns that the same flag added to the select and insert lists.
                    if(FH_Mon)
                    {
                        strParam1[50] = oConn.GetINParameter("@FixedHolidayMonday", dt.Rows[0]["FixedHolidayMonday"].ToString(), DbType.String);
                        strSQLInsert += ", @FixedHolidayMonday";
                    }

                    if(FH_Tue)
                    {
                        strParam1[51] = oConn.GetINParameter("@FixedHolidayTuesday", dt.Rows[0]["FixedHolidayTuesday"].ToString(), DbType.String);
                        strSQLInsert += ",@FixedHolidayTuesday";
                    }

                    if (FH_Wed)
                    {
                        strParam1[52] = oConn.GetINParameter("@FixedHolidayWednesday", dt.Rows[0]["FixedHolidayWednesday"].ToString(), DbType.String);
                        strSQLInsert += ",@FixedHolidayWednesday";
                    }

                    if (FH_Thr)
                    {
                        strParam1[53] = oConn.GetINParameter("@FixedHolidayThursday", dt.Rows[0]["FixedHolidayThursday"].ToString(), DbType.String);
                        strSQLInsert += ",@FixedHolidayThursday";
                    }

                    // Closes the VALUES list. Any difference in count between columns and
                    // placeholders only shows up when the statement runs.
                    strSQLInsert = strSQLInsert + ")";
                    // The statement runs on the shared oConn, so it belongs to whatever
                    // transaction the caller has open there.
                    if (oConn.ExecuteSQL(strSQLInsert, strParam1) == true)
                    {
                        return true;
                    }
                    else
                    {
                        // A false result from ExecuteSQL rolls back the caller's transaction on
                        // oConn, so earlier work in that transaction is undone as well.
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    // The source row was not found. Nothing is written and no rollback is done.
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception, such as a bad StrNowDate or a failed query, rolls back the shared
                // transaction and is turned into a false return value.
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {

                // Releases the source DataTable on every exit path. The dt1 table from the
                // sequence query is not disposed here.
                if (dt != null) dt.Dispose();
            }
        }

        /// <summary>
        /// Looks up the Id of the AssetDef row with the given Code and returns it in a column
        /// aliased "value". It returns null when there is no match or when any exception occurs.
        /// </summary>
        internal DataTable DB_Get_AssetDef_CcyPair_Id(string strAssetDef)
        {
            DataTable dt = null;
            string sql = "";

            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            IDbDataParameter[] paramArry = new IDbDataParameter[1];
            try
            {
                sql = "";
                // WNLC() is added after the table name. The code is bound as a parameter and is
                // not concatenated into the SQL.
                sql = " SELECT Id as value FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC() + " WHERE Code = @strAssetDef  ";

                paramArry[0] = oConn.GetINParameter("@strAssetDef", strAssetDef, System.Data.DbType.String);

                dt = oConn.GetDataTable(sql, paramArry);

                // Callers tell "not found" from "found" by null, never by an empty table.
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {

                if (dt != null) dt.Dispose();
            }
        }

        /// <summary>
        /// Same lookup pattern as DB_Get_AssetDef_CcyPair_Id, run against CrossDef. The Id here is
        /// aliased "Code" rather than "value".
        /// </summary>
        internal DataTable DB_Get_CrossDef_CcyPair_Id(string I_strCcyPair)
        {
            DataTable dt = null;
            string sql = "";

            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            IDbDataParameter[] paramArry = new IDbDataParameter[1];
            try
            {
                sql = "";
                // The cross is matched by its Code. Every matching row is returned, because
                // nothing restricts the result to one row.
                sql = " SELECT Id as Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC() + " WHERE Code = @I_strCcyPair ";

                paramArry[0] = oConn.GetINParameter("@I_strCcyPair", I_strCcyPair, System.Data.DbType.String);

                dt = oConn.GetDataTable(sql, paramArry);

                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {

                if (dt != null) dt.Dispose();
            }
        }
        /// <summary>
        /// Returns the CategoryRisk values of the given asset codes in a column aliased "Code". If
        /// the AssetDef table is absent, it returns an empty table named "Code".
        /// </summary>
        internal DataTable DB_GetVolThemeCodeForCrossdef(string strAsset1, string StrAsset2)
        {

            // The table is created up front, so the branch where the table is missing still
            // returns a non-null DataTable to the caller.
            DataTable dt = new DataTable("Code");
            string sql = "";

            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            IDbDataParameter[] paraArry = new IDbDataParameter[2];
            try
            {
                // The table-existence check goes through oConn, which at this point is the
                // definition-database accessor created just above when oConn was null.
                if (oConn.IsTableExists("AssetDef") == true)
                {
                    sql = "";

                    // The rows come from the definition database's AssetDef table. With two codes,
                    // up to one row per matching asset can be returned.
                    sql = "select CategoryRisk as Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with (nolock)\r\n";
                    sql += " where Code= @strAsset1  or  Code= @StrAsset2 ";
                    sql += " and ActivationFlag=1";

                    paraArry[0] = oConn.GetINParameter("@strAsset1", strAsset1, System.Data.DbType.String);
                    paraArry[1] = oConn.GetINParameter("@strAsset2", StrAsset2, System.Data.DbType.String);

                    // The query result replaces the pre-built table, so the returned table takes
                    // the shape of the SELECT.
                    dt = oConn.GetDataTable(sql, paraArry);

                    return dt;
                }
                else
                    return dt;
            }
            catch (Exception ex)
            {
                // Unlike the other lookups, this method does not return null on error. It wraps
                // the message and rethrows, keeping the original exception as the inner exception.
                throw new Exception("Error occurred at DB_GetVolTheme :" + ex.Message, ex);
            }
            finally
            {
                if (dt != null) dt.Dispose();

                // Clearing the shared accessor forces the next method that uses oConn to create a
                // fresh one.
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the active vol themes of one entity from the common database as value/Code
        /// pairs, led by a blank row. It returns null when VolTheme_Master is missing or on any
        /// error.
        /// </summary>
        internal DataTable DB_GetVolTheme(string StrEntityID)
        {

            DataTable dt = new DataTable("Code");
            string sql = "";

            // oConn may still point at the definition database. Setting it to null first makes the
            // next lines always connect to CommonDBName.
            oConn = null;
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }

            IDbDataParameter[] paraArry = new IDbDataParameter[1];
            try
            {
                if (oConn.IsTableExists("VolTheme_Master") == true)
                {
                    sql = "";

                    // The blank row gives lists bound to this result an empty first choice. UNION,
                    // rather than UNION ALL, removes duplicate value/code pairs, and the ordering
                    // is left to the database.
                    sql = " select  '' as value ,'' as Code union";
                    sql = sql + " select VolTheme_ID as value,InvTheme_Name as code  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..VolTheme_Master with(nolock)";
                    sql += " where ActiveYN='Y'  and VTM_Entity_Id= @StrEntityID";

                    paraArry[0] = oConn.GetINParameter("@StrEntityID", StrEntityID, System.Data.DbType.String);

                    dt = oConn.GetDataTable(sql, paraArry);

                    // The UNION always contributes the blank row, so this count is above zero
                    // whenever the query runs. A null return therefore comes from the other two
                    // paths.
                    if (dt.Rows.Count > 0)
                    {

                        return dt;

                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();

                // Resetting oConn keeps this common-database accessor from being reused by methods
                // that expect the definition database. Those methods then create their own
                // accessor lazily.
                oConn = null;
            }
        }

    }

}
