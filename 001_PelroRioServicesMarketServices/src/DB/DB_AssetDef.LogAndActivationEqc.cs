/*
 * Writes audit rows for asset definitions and switches an asset's maker-active flag. The log
 * method reads one AssetDef row, either by ID or the row with the highest ID, and copies its
 * values into a new AssetDef_Log row. That row also records the action type, an old/new flag, a
 * per-ID sequence number, the user, a timestamp and the host IP. The activation method updates
 * MakerActiveYN, resets IsVerify to 'N' on one AssetDef row, and commits its own transaction. Both
 * methods share the class fields oConn and SQL and set oConn to null when they finish, so each
 * later call gets its accessor afresh.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.MarketServices.DB
{
    partial class DB_AssetDef
    {
        #region DB_Methods
        #region AssetDef Methods
        /// <summary>
        /// Returns true only when the audit INSERT succeeds; a missing source row, a failed INSERT
        /// or any exception gives false. strIUDType selects both which row is read and how the
        /// action is recorded: "I", "UO", "UN" or "D". StrNowDate must parse as a date, because the
        /// default empty string throws inside the try and the method returns false. The method
        /// never begins or commits a transaction; it writes through whatever accessor oConn holds.
        /// </summary>
        internal bool DB_Update_AssetDef_Log_EQC(string ID, string strIUDType = "", string strCurrentHostIPAddress = "", string StrUserID = "", string StrNowDate = "")
        {
            // Sized for 66 parameters, but only slot 0 is filled below.
            IDbDataParameter[] objParams = new IDbDataParameter[65 + 1];
            DataTable dtDB_Role = null;
            try
            {
                string strSQL = null;

                // An accessor already held in oConn is reused, so a caller that set it up
                // beforehand has the log row written through the same accessor.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                // For an insert the ID argument is not used to find the row: the row with the
                // highest ID in AssetDef is read instead. This captures the new record only if
                // nothing else has been inserted since.
                if (strIUDType == "I")
                {
                    //Select Last Record
                    strSQL = "";
                    // Base columns are read by name later, so their order here does not have to
                    // match the INSERT column order.
                    strSQL = "SELECT ID,Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry" +
       " ,GeoRegion,FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime,Misc1" +
       " ,Misc2,Misc3,Remark,DisplayPriority,DisplayColor,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric" +
       " ,TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit,QuoteType,DisplayPriority,DisplayColor,Delisted" + "\r";

                    // Optional columns are added only when the schema has them, so the same code
                    // runs against databases with and without these columns.
                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        strSQL += " , Restricted ";
                    }

                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        strSQL += " , Equity_Asset_Class ";
                    }

                    if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
                    {
                        strSQL += " , Equity_Risk_Score ";
                    }

                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        strSQL += " , AlternateLongName ";
                    }

                    if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis"))
                    {
                        strSQL += ",RateInterpolationBasis";
                    }

                    // FH_Mon, FH_Tue, FH_Wed and FH_Thr are class fields. The same four flags
                    // guard the INSERT column names and the parameter values below, so all three
                    // places stay in step.
                    if (FH_Mon)
                    {
                        strSQL += ",FixedHolidayMonday";
                    }
                    if (FH_Tue)
                    {
                        strSQL += ",FixedHolidayTuesday";
                    }
                    if (FH_Wed)
                    {
                        strSQL += ",FixedHolidayWednesday";
                    }
                    if (FH_Thr)
                    {
                        strSQL += ",FixedHolidayThursday";
                    }
                    
                    // The bracketed name is needed because the column name contains a backslash;
                    // the C# "\\" produces a single backslash in the SQL text.
                    strSQL += " ,IsVerify,Verified_By,Verified_At,[Industry\\Sector],Asset_Group,Bloomberg_Code,ISIN_Code,Suspension_YN,AssetExemption,MakerActiveYN ";

                    // The subquery picks the largest id in the table, so exactly one row is
                    // returned unless the table is empty.
                    strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(nolock) WHERE ID = (select max(id) from " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef with(nolock))";

                }
                else
                {
                    // Every other action type reads the row identified by @ID, using the same
                    // column list as the insert branch.
                    strSQL = "SELECT ID,Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry" +
      " ,GeoRegion,FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime,Misc1" +
      " ,Misc2,Misc3,Remark,DisplayPriority,DisplayColor,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric" +
      " ,TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit,QuoteType,DisplayPriority,DisplayColor,Delisted " + "\r";

                    if (DB_IsColumnExists("Assetdef", "Restricted"))
                    {
                        strSQL += " , Restricted ";
                    }

                    if (DB_IsColumnExists("Assetdef", "Equity_Asset_Class"))
                    {
                        strSQL += " , Equity_Asset_Class ";
                    }

                    if (DB_IsColumnExists("Assetdef", "Equity_Risk_Score"))
                    {
                        strSQL += " , Equity_Risk_Score ";
                    }

                    if (DB_IsColumnExists("Assetdef", "AlternateLongName"))
                    {
                        strSQL += " , AlternateLongName ";
                    }

                    if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis"))
                    {
                        strSQL += ",RateInterpolationBasis";
                    }

                    if (FH_Mon)
                    {
                        strSQL += ",FixedHolidayMonday";
                    }
                    if (FH_Tue)
                    {
                        strSQL += ",FixedHolidayTuesday";
                    }
                    if (FH_Wed)
                    {
                        strSQL += ",FixedHolidayWednesday";
                    }
                    if (FH_Thr)
                    {
                        strSQL += ",FixedHolidayThursday";
                    }
                    
                    strSQL += " ,IsVerify,Verified_By,Verified_At,[Industry\\Sector],Asset_Group,Bloomberg_Code,ISIN_Code,Suspension_YN,AssetExemption,MakerActiveYN ";

                    strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(nolock) WHERE ID = @ID";
                  
                }
                // The parameter is bound in both branches, but only the by-ID query text refers to
                // @ID.
                objParams[0] = oConn.GetINParameter("@ID", ID);
                dtDB_Role = oConn.GetDataTable(strSQL, objParams);

                //Record Found
                if ((dtDB_Role.Rows.Count > 0))
                {
                    // From here on, every value comes from the first row of dtDB_Role.
                    string strAuditId = null;
                    string strSequenceId = null;
                    string StrOldNewFlag = null;
                    string strSQL_Log = null;
                    DataTable dtLog = null;
                    IDbDataParameter[] objParams2 = new IDbDataParameter[1];
                    //get max sequence id and increment 1

                    strSQL_Log = "";
                    // An aggregate without GROUP BY returns one row even when the ID has no log
                    // entries yet, with Cnt as NULL in that case.
                    strSQL_Log = " SELECT max(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef_Log WITH (NOLOCK) WHERE ID=@ID";

                    objParams2[0] = oConn.GetINParameter("@ID", ID);
                    dtLog = oConn.GetDataTable(strSQL_Log, objParams2);

                    strSequenceId = "";
                    // With no earlier log rows, Cnt is NULL and the sequence becomes "1"; with a
                    // maximum of 4 it becomes "5".
                    if (dtLog.Rows.Count > 0)
                    {
                        if (Information.IsDBNull(dtLog.Rows[0]["Cnt"]))
                        {
                            strSequenceId = "1";
                        }
                        else if (Convert.ToInt64(dtLog.Rows[0]["Cnt"]) == 0)
                        {
                            strSequenceId = "1";
                        }
                        else
                        {
                            strSequenceId = Convert.ToString((Convert.ToInt32(dtLog.Rows[0]["Cnt"]) + 1));
                        }
                    }

                    // A code other than the four listed keeps its text as IUDType, and
                    // Old_New_Flag is written as an empty string.
                    StrOldNewFlag = "";
                    // The codes are trimmed before comparison, and each one is normalised to a
                    // single-letter IUDType plus an old/new flag.
                    if ((Strings.Trim(strIUDType) == "I"))
                    {
                        strIUDType = "I";
                        StrOldNewFlag = "N";
                    }
                    else if ((Strings.Trim(strIUDType) == "UO"))
                    {
                        strIUDType = "U";
                        StrOldNewFlag = "O";
                    }
                    else if ((Strings.Trim(strIUDType) == "UN"))
                    {
                        strIUDType = "U";
                        StrOldNewFlag = "N";
                        // An "UN" call reuses the sequence number of the "UO" row written just
                        // before it for the same ID. For example, if the "UO" call wrote sequence
                        // 5, this call reads max 5, adds 1 to get 6, then subtracts 1 and writes 5
                        // again, pairing the old and new images.
                        strSequenceId = Convert.ToString(Convert.ToInt64(strSequenceId) - 1);
                    }
                    else if ((Strings.Trim(strIUDType) == "D"))
                    {
                        // A delete records the row's last state, so it is flagged as old.
                        strIUDType = "D";
                        StrOldNewFlag = "O";
                    }

                    strSQL_Log = "";

                    //Insert Audit Trail
                    strSQL_Log = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef_Log " + DB_Com_Methods.WRLC() + " (AuditID,ID,Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate," + "\r" +
                    "YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry,GeoRegion, " + "\r" +
                    "FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutOff,SettlementMode,SettlementRealTime, " + "\r" +
                    "Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, " + "\r" +
                    "TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, " + "\r" +
                    "QuoteType,DisplayPriority,DisplayColor, " + "\r" +
                    "IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, " + "\r" +
                    "Old_New_Flag, SequenceId, AuditIp,Delisted" + "\r";

                    // These optional-column checks look at AssetDef_Log, while
                    // RateInterpolationBasis below is checked against AssetDef, in both the column
                    // list and the value list.
                    if (DB_IsColumnExists("AssetDef_Log", "Restricted"))
                    {
                        strSQL_Log += " , Restricted ";
                    }

                    if (DB_IsColumnExists("AssetDef_Log", "Equity_Asset_Class"))
                    {
                        strSQL_Log += " , Equity_Asset_Class ";
                    }

                    if (DB_IsColumnExists("AssetDef_Log", "Equity_Risk_Score"))
                    {
                        strSQL_Log += " , Equity_Risk_Score ";
                    }

                    if (DB_IsColumnExists("AssetDef_Log", "AlternateLongName"))
                    {
                        strSQL_Log += " , AlternateLongName ";
                    }

                    if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis"))
                    {
                        strSQL_Log += ",RateInterpolationBasis";
                    }

                    if (FH_Mon)
                    {
                        strSQL_Log += ",FixedHolidayMonday";
                    }
                    if (FH_Tue)
                    {
                        strSQL_Log += ",FixedHolidayTuesday";
                    }
                    if (FH_Wed)
                    {
                        strSQL_Log += ",FixedHolidayWednesday";
                    }
                    if (FH_Thr)
                    {
                        strSQL_Log += ",FixedHolidayThursday";
                    }

                    
                    // This trailing order differs from the SELECT order, and the placeholders at
                    // the end follow this one.
                    strSQL_Log += " ,IsVerify,Verified_By,Verified_At,Asset_Group,ISIN_Code,Suspension_YN,Bloomberg_Code,AssetExemption,MakerActiveYN,[Industry\\Sector] ";

                    strSQL_Log += ") VALUES (";

                    // Each column has a fixed slot, so when an optional column is absent its slot
                    // stays null instead of shifting later parameters.
                    IDbDataParameter[] objParams_Log = new IDbDataParameter[64 + 1];

                    strSQL_Log += "  @AuditID";
                    strSQL_Log += ", @ID";
                    strSQL_Log += ", @Code";
                    strSQL_Log += ", @LongName";
                    strSQL_Log += ", @QuotedAgainst";
                    strSQL_Log += ", @QuotationOrder";
                    strSQL_Log += ", @DecimalAmount";
                    strSQL_Log += ", @DecimalRate";
                    strSQL_Log += ", @YearBasisShortTerm";
                    strSQL_Log += ", @YearBasisLongTerm";
                    strSQL_Log += ", @GeoCity";
                    strSQL_Log += ", @GeoCountry";
                    strSQL_Log += ", @GeoRegion";

                    strSQL_Log += ", @FixedHolidayFriday";
                    strSQL_Log += ", @FixedHolidaySaturday";
                    strSQL_Log += ", @FixedHolidaySunday";
                    strSQL_Log += ", @SettlementCutoff";
                    strSQL_Log += ", @SettlementMode";
                    strSQL_Log += ", @SettlementRealTime";
                    strSQL_Log += ", @Misc1";
                    strSQL_Log += ", @Misc2";

                    strSQL_Log += ", @Misc3";
                    strSQL_Log += ", @Remark";
                    strSQL_Log += ", @AlternateIdentifierAlias";
                    strSQL_Log += ", @AlternateIdentifierAmount";
                    strSQL_Log += ", @AlternateIdentifierNumeric";

                    strSQL_Log += ", @TypeMarket";
                    strSQL_Log += ", @TypeAsset";
                    strSQL_Log += ", @CategoryRisk";
                    strSQL_Log += ", @CategoryGroup";
                    strSQL_Log += ", @RiskIRVol";
                    strSQL_Log += ", @RiskFXVol";
                    strSQL_Log += ", @ActivationFlag";
                    strSQL_Log += ", @LotSize";
                    strSQL_Log += ", @Unit";
                    strSQL_Log += ", @QuoteType";
                    strSQL_Log += ", @DisplayPriority";
                    strSQL_Log += ", @DisplayColor";
                    // The normalised action code fills IUDType, and the user ID fills
                    // AuditActionBy.
                    strSQL_Log += ", @strIUDType";
                    strSQL_Log += ", @StrUserID ";

                    // The next AuditID is taken from DB_Com_Methods.GetNextValue for AssetDef_Log
                    // on the same accessor.
                    objParams_Log[0] = oConn.GetINParameter("@AuditID", DB_Com_Methods.GetNextValue(oConn, "AssetDef_Log", "AuditID").ToString());
                    objParams_Log[1] = oConn.GetINParameter("@ID", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "ID"));
                    // Only Code, LongName, QuotedAgainst, QuotationOrder and Remark pass through
                    // Core_String.gFixSQLString; the remaining columns are bound as read.
                    objParams_Log[2] = oConn.GetINParameter("@Code", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "Code")));
                    objParams_Log[3] = oConn.GetINParameter("@LongName", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "LongName")));
                    objParams_Log[4] = oConn.GetINParameter("@QuotedAgainst", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "QuotedAgainst")));
                    objParams_Log[5] = oConn.GetINParameter("@QuotationOrder", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "QuotationOrder")));
                    objParams_Log[6] = oConn.GetINParameter("@DecimalAmount", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "DecimalAmount"));
                    objParams_Log[7] = oConn.GetINParameter("@DecimalRate", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "DecimalRate"));
                    objParams_Log[8] = oConn.GetINParameter("@YearBasisShortTerm", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "YearBasisShortTerm"));
                    objParams_Log[9] = oConn.GetINParameter("@YearBasisLongTerm", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "YearBasisLongTerm"));
                    objParams_Log[10] = oConn.GetINParameter("@GeoCity", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "GeoCity"));
                    objParams_Log[11] = oConn.GetINParameter("@GeoCountry", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "GeoCountry"));
                    objParams_Log[12] = oConn.GetINParameter("@GeoRegion", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "GeoRegion"));
                    objParams_Log[13] = oConn.GetINParameter("@FixedHolidayFriday", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "FixedHolidayFriday"));
                    objParams_Log[14] = oConn.GetINParameter("@FixedHolidaySaturday", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "FixedHolidaySaturday"));
                    objParams_Log[15] = oConn.GetINParameter("@FixedHolidaySunday", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "FixedHolidaySunday"));
                    objParams_Log[16] = oConn.GetINParameter("@SettlementCutoff", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "SettlementCutoff"));
                    objParams_Log[17] = oConn.GetINParameter("@SettlementMode", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "SettlementMode"));
                    objParams_Log[18] = oConn.GetINParameter("@SettlementRealTime", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "SettlementRealTime"));
                    objParams_Log[19] = oConn.GetINParameter("@Misc1", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "Misc1"));
                    objParams_Log[20] = oConn.GetINParameter("@Misc2", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "Misc2"));
                    objParams_Log[21] = oConn.GetINParameter("@Misc3", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "Misc3"));
                    objParams_Log[22] = oConn.GetINParameter("@Remark", Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "Remark")));
                    objParams_Log[23] = oConn.GetINParameter("@AlternateIdentifierAlias", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "AlternateIdentifierAlias"));
                    objParams_Log[24] = oConn.GetINParameter("@AlternateIdentifierAmount", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "AlternateIdentifierAmount"));
                    objParams_Log[25] = oConn.GetINParameter("@AlternateIdentifierNumeric", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "AlternateIdentifierNumeric"));
                    objParams_Log[26] = oConn.GetINParameter("@TypeMarket", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "TypeMarket"));
                    objParams_Log[27] = oConn.GetINParameter("@TypeAsset", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "TypeAsset"));
                    objParams_Log[28] = oConn.GetINParameter("@CategoryRisk", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "CategoryRisk"));
                    objParams_Log[29] = oConn.GetINParameter("@CategoryGroup", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "CategoryGroup"));
                    objParams_Log[30] = oConn.GetINParameter("@RiskIRVol", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "RiskIRVol"));
                    objParams_Log[31] = oConn.GetINParameter("@RiskFXVol", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "RiskFXVol"));
                    objParams_Log[32] = oConn.GetINParameter("@ActivationFlag", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "ActivationFlag"));
                    objParams_Log[33] = oConn.GetINParameter("@LotSize", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "LotSize"));
                    objParams_Log[34] = oConn.GetINParameter("@Unit", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "Unit"));
                    objParams_Log[35] = oConn.GetINParameter("@QuoteType", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "QuoteType"));
                    objParams_Log[36] = oConn.GetINParameter("@DisplayPriority", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "DisplayPriority"));
                    objParams_Log[37] = oConn.GetINParameter("@DisplayColor", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "DisplayColor"));
                    // This binds the normalised code from the mapping above, not the text the
                    // caller passed in.
                    objParams_Log[38] = oConn.GetINParameter("@strIUDType", strIUDType);
                    objParams_Log[39] = oConn.GetINParameter("@StrUserID", StrUserID);

                    // Parsing uses the current culture, and an unparseable or empty string throws
                    // FormatException, which the catch turns into a false result.
                    DateTime dtdate = Convert.ToDateTime(StrNowDate);

                    // The date and time are bound as separate strings and joined in SQL below.
                    string sDate = dtdate.ToString("yyyy-MM-dd");
                    string sTime = dtdate.ToString("HH:mm:ss.fff");

                    // The SQL expression concatenates the two strings with a space to form the
                    // AuditActionAt value.
                    strSQL_Log += ", @strDate2 + ' ' + @strTime2";
                    // AuditMisc1 to AuditMisc5 are always written as empty string literals, not
                    // parameters.
                    strSQL_Log += ", ''";
                    strSQL_Log += ", ''";
                    strSQL_Log += ", ''";
                    strSQL_Log += ", ''";
                    strSQL_Log += ", ''";
                    // These three fill Old_New_Flag, SequenceId and AuditIp, followed by Delisted.
                    strSQL_Log += ", @strOldNewFlag ";
                    strSQL_Log += ", @strSequenceId ";
                    strSQL_Log += ", @strCurrentHostIPAddress ";
                    strSQL_Log += ", @Delisted ";

                    objParams_Log[40] = oConn.GetINParameter("@strDate2", sDate);
                    objParams_Log[41] = oConn.GetINParameter("@strTime2", sTime);

                    objParams_Log[42] = oConn.GetINParameter("@strOldNewFlag", StrOldNewFlag);
                    // The sequence is bound as text. It stays empty only if the max query returned
                    // no row.
                    objParams_Log[43] = oConn.GetINParameter("@strSequenceId", strSequenceId);
                    objParams_Log[44] = oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress);

                    objParams_Log[45] = oConn.GetINParameter("@Delisted", DB_Com_Methods.Get_Record_Value(dtDB_Role.Rows[0], "Delisted"));

                    // The placeholder is appended only when the column was listed above, keeping
                    // columns and values aligned. A DBNull source value is bound as the literal
                    // two-character string "''", not as a null parameter.
                    if (DB_IsColumnExists("AssetDef_Log", "Restricted"))
                    {
                        if (Information.IsDBNull(dtDB_Role.Rows[0]["Restricted"]))
                        {
                            objParams_Log[46] = oConn.GetINParameter("@Restricted", "''");
                        }
                        else
                        {
                            objParams_Log[46] = oConn.GetINParameter("@Restricted", dtDB_Role.Rows[0]["Restricted"].ToString());
                        }
                        strSQL_Log += " , @Restricted";
                    }

                    if (DB_IsColumnExists("AssetDef_Log", "Equity_Asset_Class"))
                    {
                        if (Information.IsDBNull(dtDB_Role.Rows[0]["Equity_Asset_Class"]))
                        {
                            objParams_Log[47] = oConn.GetINParameter("@Equity_Asset_Class", "''");
                        }
                        else
                        {
                            objParams_Log[47] = oConn.GetINParameter("@Equity_Asset_Class", dtDB_Role.Rows[0]["Equity_Asset_Class"].ToString());
                        }
                        strSQL_Log += " , @Equity_Asset_Class";
                    }

                    if (DB_IsColumnExists("AssetDef_Log", "Equity_Risk_Score"))
                    {
                        if (Information.IsDBNull(dtDB_Role.Rows[0]["Equity_Risk_Score"]))
                        {
                            objParams_Log[48] = oConn.GetINParameter("@Equity_Risk_Score", "''");
                        }
                        else
                        {
                            objParams_Log[48] = oConn.GetINParameter("@Equity_Risk_Score", dtDB_Role.Rows[0]["Equity_Risk_Score"].ToString());
                        }
                        strSQL_Log += " , @Equity_Risk_Score";
                    }

                    if (DB_IsColumnExists("AssetDef_Log", "AlternateLongName"))
                    {
                        if (Information.IsDBNull(dtDB_Role.Rows[0]["AlternateLongName"]))
                        {
                            objParams_Log[49] = oConn.GetINParameter("@AlternateLongName", "''");
                        }
                        else
                        {
                            objParams_Log[49] = oConn.GetINParameter("@AlternateLongName", dtDB_Role.Rows[0]["AlternateLongName"].ToString());
                        }
                        strSQL_Log += " , @AlternateLongName";
                    }

                    // No DBNull check here: DBNull.ToString() yields an empty string, so a null
                    // source value is logged as "".
                    if (DB_IsColumnExists("AssetDef", "RateInterpolationBasis"))
                    {
                        objParams_Log[50] = oConn.GetINParameter("@RateInterpolationBasis", dtDB_Role.Rows[0]["RateInterpolationBasis"].ToString());
                        strSQL_Log += ",@RateInterpolationBasis";
                    }

                    // The same FH flags that added these column names decide whether the
                    // placeholders are added.
                    if (FH_Mon)
                    {
                        objParams_Log[51] = oConn.GetINParameter("@FixedHolidayMonday", dtDB_Role.Rows[0]["FixedHolidayMonday"].ToString());
                        strSQL_Log += ", @FixedHolidayMonday";
                    }
                    if (FH_Tue)
                    {
                        objParams_Log[52] = oConn.GetINParameter("@FixedHolidayTuesday", dtDB_Role.Rows[0]["FixedHolidayTuesday"].ToString());
                        strSQL_Log += ",@FixedHolidayTuesday";
                    }
                    if (FH_Wed)
                    {
                        objParams_Log[53] = oConn.GetINParameter("@FixedHolidayWednesday", dtDB_Role.Rows[0]["FixedHolidayWednesday"].ToString());
                        strSQL_Log += ",@FixedHolidayWednesday";
                    }
                    if (FH_Thr)
                    {
                        objParams_Log[54] = oConn.GetINParameter("@FixedHolidayThursday", dtDB_Role.Rows[0]["FixedHolidayThursday"].ToString());
                        strSQL_Log += ",@FixedHolidayThursday";
                    }

                    // The verification columns are always present. Their values come from
                    // ToString(), so a DBNull becomes an empty string.
                    strSQL_Log += ",@IsVerify";
                    strSQL_Log += ",@Verified_By";
                    strSQL_Log += ",@Verified_At";

                    objParams_Log[55] = oConn.GetINParameter("@IsVerify", dtDB_Role.Rows[0]["IsVerify"].ToString());
                    objParams_Log[56] = oConn.GetINParameter("@Verified_By", dtDB_Role.Rows[0]["Verified_By"].ToString());
                    objParams_Log[57] = oConn.GetINParameter("@Verified_At", dtDB_Role.Rows[0]["Verified_At"].ToString());

                    // Asset_Group, ISIN_Code, Suspension_YN, Bloomberg_Code, AssetExemption and
                    // MakerActiveYN follow the same pattern as the optional columns: DBNull
                    // becomes "''", otherwise the value's string form is used.
                    if (Information.IsDBNull(dtDB_Role.Rows[0]["Asset_Group"]))
                    {
                        objParams_Log[58] = oConn.GetINParameter("@Asset_Group", "''");
                    }
                    else
                    {
                        objParams_Log[58] = oConn.GetINParameter("@Asset_Group", dtDB_Role.Rows[0]["Asset_Group"].ToString());
                    }
                    strSQL_Log += " , @Asset_Group ";

                    if (Information.IsDBNull(dtDB_Role.Rows[0]["ISIN_Code"]))
                    {
                        objParams_Log[59] = oConn.GetINParameter("@ISIN_Code", "''");
                    }
                    else
                    {
                        objParams_Log[59] = oConn.GetINParameter("@ISIN_Code", dtDB_Role.Rows[0]["ISIN_Code"].ToString());
                    }
                    strSQL_Log += " , @ISIN_Code";

                    if (Information.IsDBNull(dtDB_Role.Rows[0]["Suspension_YN"]))
                    {
                        objParams_Log[60] = oConn.GetINParameter("@Suspension_YN", "''");
                    }
                    else
                    {
                        objParams_Log[60] = oConn.GetINParameter("@Suspension_YN", dtDB_Role.Rows[0]["Suspension_YN"].ToString());
                    }
                    strSQL_Log += " , @Suspension_YN";

                    if (Information.IsDBNull(dtDB_Role.Rows[0]["Bloomberg_Code"]))
                    {
                        objParams_Log[61] = oConn.GetINParameter("@Bloomberg_Code", "''");
                    }
                    else
                    {
                        objParams_Log[61] = oConn.GetINParameter("@Bloomberg_Code", dtDB_Role.Rows[0]["Bloomberg_Code"].ToString());
                    }
                    strSQL_Log += " , @Bloomberg_Code";

                    if (Information.IsDBNull(dtDB_Role.Rows[0]["AssetExemption"]))
                    {
                        objParams_Log[62] = oConn.GetINParameter("@AssetExemption", "''");
                    }
                    else
                    {
                        objParams_Log[62] = oConn.GetINParameter("@AssetExemption", dtDB_Role.Rows[0]["AssetExemption"].ToString());
                    }
                    strSQL_Log += " , @AssetExemption";

                    if (Information.IsDBNull(dtDB_Role.Rows[0]["MakerActiveYN"]))
                    {
                        objParams_Log[63] = oConn.GetINParameter("@MakerActiveYN", "''");
                    }
                    else
                    {
                        objParams_Log[63] = oConn.GetINParameter("@MakerActiveYN", dtDB_Role.Rows[0]["MakerActiveYN"].ToString());
                    }
                    strSQL_Log += " , @MakerActiveYN";

                    // The row is indexed by the real column name with its backslash, but the
                    // parameter is named @Industry_Sector because a backslash cannot appear in a
                    // parameter name.
                    if (Information.IsDBNull(dtDB_Role.Rows[0]["Industry\\Sector"]))
                    {
                        objParams_Log[64] = oConn.GetINParameter("@Industry_Sector", "''");
                    }
                    else
                    {
                        objParams_Log[64] = oConn.GetINParameter("@Industry_Sector", dtDB_Role.Rows[0]["Industry\\Sector"].ToString());
                    }
                    strSQL_Log += " , @Industry_Sector";

                    // The closing parenthesis must come after the last placeholder,
                    // @Industry_Sector, which matches the last column in the header.
                    strSQL_Log += ")";

                    // Success returns without committing; any commit is left to whoever controls
                    // the accessor's transaction.
                    if ((oConn.ExecuteSQL(strSQL_Log, objParams_Log)))
                    {
                        return true;
                    }
                    else
                    {
                        // A failed INSERT rolls back the accessor's transaction, which also undoes
                        // any earlier work the caller did through it.
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                // No source row means nothing is written and nothing is rolled back.
                return false;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; the caller only sees false.
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                //Release Object 
                if ((dtDB_Role != null))
                {
                    // The source table is disposed; dtLog is left to the garbage collector.
                    dtDB_Role.Dispose();
                }
                // Clearing the shared field on every exit means the next call builds its own
                // accessor.
                oConn = null;
            }
        }

        /// <summary>
        /// Sets MakerActiveYN on the AssetDef row with the given ID to strADFlag and resets
        /// IsVerify to 'N', inside its own transaction. Returns the result of ExecuteSQL; an
        /// exception is rethrown after a rollback. Only intID and strADFlag reach the SQL.
        /// </summary>
        public bool DB_ActivateDeactivateAssetDef_EQC(int intID, string strADFlag, string strStanderdPair, string strReversePair, string strLendingRatioYN_HLBS, string StrCode = "")
        {
            try
            {
                IDbDataParameter[] objParams1 = new IDbDataParameter[2];
                // Unlike the log method, a new accessor is always created here, replacing whatever
                // oConn held.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // This transaction is opened here and committed in the finally block.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // SQL is a class field, rebuilt on each call.
                SQL = new StringBuilder();
                SQL.Append(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WRLC());
                // Changing the active flag also clears verification, so the row shows as
                // unverified after the update.
                SQL.Append(" SET MakerActiveYN =@strADFlag , IsVerify = 'N'");
                SQL.Append("WHERE ID =  @intID ");

                objParams1[0] = oConn.GetINParameter("@strADFlag", strADFlag);

                // The integer ID is bound as its string form.
                objParams1[1] = oConn.GetINParameter("@intID", intID.ToString());

                // The true result is decided here, before the finally block's commit runs.
                if ((oConn.ExecuteSQL(SQL.ToString(), objParams1)))
                {
                    return true;
                }
                else
                {
                    // After this rollback, the finally block still calls CommitTransaction before
                    // false reaches the caller.
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Unlike the log method, errors are rethrown after the rollback.
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                //Commit the connection
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                // Clearing oConn ends this accessor's use, so a later log call creates a fresh
                // one.
                oConn = null;

            }
        }

        #endregion
        #endregion
    }
}
