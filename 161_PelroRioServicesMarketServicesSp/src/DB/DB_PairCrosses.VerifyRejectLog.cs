/*
 * Writes audit-log rows and verified rows for cross-pair definitions in the definition database.
 * The first method copies the pending CrossDef_Checker row for an ID into CrossDef_Log. It stamps
 * that row with a new AuditID, a per-ID SequenceId, an action type, an old/new flag, the user, the
 * host address and a timestamp. The second method copies a checker row into the live CrossDef
 * table and marks it verified. Both methods share the class's oConn accessor, creating it on first
 * use, and build INSERT ... SELECT text whose optional columns follow the class's boolean column
 * flags.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    partial class DB_PairCrosses
    {
        /// <summary>
        /// Logs one snapshot of the checker row for ID into CrossDef_Log and returns the result of
        /// ExecuteSQL. strIUDType selects the action: "I" for insert, "UO"/"UN" for the old and new
        /// sides of an update, and "D" for delete. Only the "I" path applies strverify and
        /// strreject; every other path copies the verify and reject columns unchanged from the
        /// checker row. Any failure after the accessor exists is rethrown with the original
        /// exception as InnerException.
        /// </summary>
        public bool DB_UpdateCrossDefLog_EQC_Verify_Reject(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, DateTime StrNowDate, string strreject, string strverify)
        {
            // The accessor is created once and then reused by every later call on this instance.
            // This step sits outside the try, so a failure here reaches the caller without the
            // wrapping message.
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            try
            {
                IDbDataParameter[] oParams;
                string strSQL = "";
                string strSeq = "";
                DataTable oTable = new DataTable();
                int iSeq = 0;
                string strOldNewFlag = "";

                // The date and time are sent as strings, joined with a space into a "yyyy-MM-dd
                // HH:mm:ss.fff" value that fills the audit and verify/reject timestamp columns.
                string strDate2 = StrNowDate.ToString("yyyy-MM-dd");
                string strTime2 = StrNowDate.ToString("HH:mm:ss.fff");
                string sDateTime = strDate2 + " " + strTime2;

                // Only non-insert actions need the next sequence number. An untrimmed value such
                // as "I " still runs this query, but the trimmed "I" branch below overwrites the
                // result with 1.
                if (strIUDType != "I")
                {
                    DataTable oTemp = new DataTable();
                    DataTable oDtLogSeq = new DataTable();
                    // MAX over all log rows for this ID gives the highest sequence written so far.
                    // An aggregate without GROUP BY always yields exactly one row, so Rows[0]
                    // below exists even when the ID has no log rows.
                    strSeq = "SELECT max(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log with(nolock) WHERE ID= @ID";
                    oParams = new IDbDataParameter[1];
                    oParams[0] = oConn.GetINParameter("@ID", ID, DbType.String);

                    oTemp = oConn.GetDataTable(strSeq, oParams);

                    // The alias is 'Cnt' while the lookup uses "cnt". DataTable column lookup
                    // ignores case here, so both refer to the same column. A NULL result, meaning
                    // no earlier log rows, starts the sequence at 1.
                    if (!Microsoft.VisualBasic.Information.IsDBNull(oTemp.Rows[0]["cnt"]))
                    {
                        if (Convert.ToInt64(oTemp.Rows[0]["cnt"]) == 0)
                        {
                            iSeq = 1;
                        }
                        else
                        {
                            // For example, a stored maximum of 4 gives 5. A maximum beyond the
                            // Int32 range would make this conversion throw, and the catch below
                            // wraps that error.
                            iSeq = Convert.ToInt32(oTemp.Rows[0]["cnt"]) + 1;
                        }
                    }
                    else
                    {
                        iSeq = 1;
                    }
                }

                // The incoming code is trimmed and mapped to a one-letter IUDType plus an
                // Old_New_Flag. Any other code leaves strOldNewFlag empty, keeps strIUDType as
                // passed, and falls through to the non-insert SQL.
                if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "I")
                {
                    strIUDType = "I";
                    strOldNewFlag = "N";
                    iSeq = 1;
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
                    // Steps back one from MAX+1 so that the new side of an update reuses the
                    // sequence of the old side. For example, if "UO" has just logged sequence 5,
                    // the following "UN" call reads max 5, computes 6 and writes 5.
                    iSeq = Convert.ToInt32(iSeq) - 1;
                }
                else if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "D")
                {
                    strIUDType = "D";
                    strOldNewFlag = "O";
                }
                strSQL = "";
                // The insert path binds eleven parameters, including the verify and reject flags.
                // The update/delete path binds nine and never references them.
                if (strIUDType == "I")
                {
                    oParams = new IDbDataParameter[11];
                    oParams[0] = oConn.GetINParameter("@strIUDType", strIUDType, DbType.String);
                    oParams[1] = oConn.GetINParameter("@strUserID", strUserID, DbType.String);
                    oParams[2] = oConn.GetINParameter("@strDate2", strDate2, DbType.String);
                    oParams[3] = oConn.GetINParameter("@strTime2", strTime2, DbType.String);
                    oParams[4] = oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                    oParams[5] = oConn.GetINParameter("@strSequenceId", iSeq.ToString(), DbType.String);
                    oParams[6] = oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String);
                    oParams[7] = oConn.GetINParameter("@datetime", sDateTime, DbType.String);
                    oParams[8] = oConn.GetINParameter("@strreject", strreject, DbType.String);
                    oParams[9] = oConn.GetINParameter("@strverify", strverify, DbType.String);
                    oParams[10] = oConn.GetINParameter("@ID", ID, DbType.String);

                    // The column list and the SELECT list below are built in the same order, under
                    // the same flags, so column counts and positions line up. Any column added
                    // here needs a matching entry at the same position in the SELECT.
                    strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + DB_Com_Methods.WRLC();
                    strSQL = strSQL + " (AuditID,ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r";
                    strSQL = strSQL + " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r";
                    strSQL = strSQL + " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, ";
                    strSQL = strSQL + "\r Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    strSQL = strSQL + " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    strSQL = strSQL + " RateSave,QuoteType, \r";

                    strSQL = strSQL + " IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, \r";
                    strSQL = strSQL + " Old_New_Flag, SequenceId, AuditIp \r";

                    strSQL = strSQL + ", MakerActiveYN  \r";

                    // Each optional column is included only when the matching class flag is true.
                    // The identical checks in the SELECT list keep both lists the same length.
                    if (this.Delta_Reference_Ccy)
                        strSQL = strSQL + " , Delta_Reference_Ccy\r";

                    strSQL = strSQL + " , Spot_factor\r";

                    if (this.Spot_Factor_RevalRate)
                        strSQL = strSQL + " , spot_factor_revalrate\r";

                    if (this.Ext_Ref_location)
                        strSQL = strSQL + " , CD_Ext_Ref_Location\r";

                    if (this.Source_Delta_Type_Term)
                        strSQL = strSQL + " , Source_Delta_Type_Term \r";

                    if (this.Source_Smile_Input_Term)
                        strSQL = strSQL + " , Source_Smile_Input_Term \r";

                    if (this.Source_Atm_Type)
                        strSQL = strSQL + " , Source_Atm_Type \r";

                    if (this.FX_Spot_DecimalRate)
                        strSQL = strSQL + " , FX_Spot_DecimalRate  \r";

                    if (this.FX_Swap_DecimalRate)
                        strSQL = strSQL + " , FX_Swap_DecimalRate  \r";

                    if (this.FX_Spot_Factor)
                        strSQL = strSQL + " , FX_Spot_Factor  \r";

                    if (this.FX_Swap_Factor)
                        strSQL = strSQL + " , FX_Swap_Factor  \r";

                    strSQL = strSQL + " , IsVerify  \r";
                    strSQL = strSQL + " , Verified_By  \r";
                    strSQL = strSQL + " , Verified_At  \r";
                    strSQL = strSQL + " , Rejected_YN  \r";
                    strSQL = strSQL + " , Rejected_By  \r";
                    strSQL = strSQL + " , Rejected_At  \r";
                    strSQL = strSQL + " , IsPending  \r";
                    strSQL = strSQL + " ) \r";


                    strSQL = strSQL + "SELECT \r";
                    // The next AuditID is computed inside the statement as MAX(AuditID)+1 across
                    // the whole log, or 1 when the log is empty. For example, a current maximum of
                    // 41 gives 42.
                    strSQL = strSQL + "(SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log WITH(NOLOCK)) AuditID ,";
                    strSQL = strSQL + "\rID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,";
                    strSQL = strSQL + "\r YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r";
                    strSQL = strSQL + " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r";
                    strSQL = strSQL + " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    strSQL = strSQL + " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    strSQL = strSQL + " RateSave,QuoteType, \r";
                    // Fills IUDType, AuditActionBy and AuditActionAt from parameters, and
                    // AuditMisc1 through AuditMisc5 with empty strings, followed by Old_New_Flag.
                    // SequenceId and AuditIp come next.
                    strSQL = strSQL + " @strIUDType ,@strUserID,@datetime,'','','','','',@strOldNewFlag ,\r";
                    strSQL = strSQL + " @strSequenceId,@strCurrentHostIPAddress  ";

                    strSQL = strSQL + ", MakerActiveYN  \r";

                    if (this.Delta_Reference_Ccy)
                        strSQL = strSQL + " , Delta_Reference_Ccy \r";

                    strSQL = strSQL + " , Spot_factor\r";

                    if (this.Spot_Factor_RevalRate)
                        strSQL = strSQL + " , spot_factor_revalrate\r";

                    if (this.Ext_Ref_location)
                        strSQL = strSQL + " , CD_Ext_Ref_Location\r";

                    if (this.Source_Delta_Type_Term)
                        strSQL = strSQL + " , Source_Delta_Type_Term \r";

                    if (this.Source_Smile_Input_Term)
                        strSQL = strSQL + " , Source_Smile_Input_Term \r";

                    if (this.Source_Atm_Type)
                        strSQL = strSQL + " , Source_Atm_Type \r";

                    if (this.FX_Spot_DecimalRate)
                        strSQL = strSQL + " , FX_Spot_DecimalRate  \r";

                    if (this.FX_Swap_DecimalRate)
                        strSQL = strSQL + " , FX_Swap_DecimalRate  \r";

                    if (this.FX_Spot_Factor)
                        strSQL = strSQL + " , FX_Spot_Factor  \r";

                    if (this.FX_Swap_Factor)
                        strSQL = strSQL + " , FX_Swap_Factor  \r";

                    // When verifying, IsVerify takes the passed flag and Verified_By and
                    // Verified_At take the acting user and timestamp. Otherwise all three are
                    // blank.
                    if (strverify == "Y")
                    {
                        strSQL = strSQL + " , @strverify  \r";
                        strSQL = strSQL + " , @strUserID  \r";
                        strSQL = strSQL + " , @datetime  \r";
                    }
                    else
                    {
                        // In T-SQL's SELECT list, "name = expression" is alias syntax, so each of
                        // these lines yields an empty string in that column position rather than
                        // testing anything.
                        strSQL = strSQL + ",IsVerify = ''\r";
                        strSQL = strSQL + ",Verified_By = ''\r";
                        strSQL = strSQL + ",Verified_At = ''\r";
                    }

                    if (strreject == "Y")
                    {
                        strSQL = strSQL + " , @strreject \r";
                        strSQL = strSQL + " , @strUserID  \r";
                        strSQL = strSQL + " , @datetime  \r";
                    }
                    else
                    {
                        // A non-rejecting call records Rejected_YN as 'N' with blank reject user
                        // and time. Both trailing values are empty strings, so their alias order
                        // does not change what is stored.
                        strSQL = strSQL + ",Rejected_YN = 'N'\r";
                        strSQL = strSQL + ",Rejected_At = ''\r";
                        strSQL = strSQL + ",Rejected_By = ''\r";
                    }

                    strSQL = strSQL + " , IsPending  \r";

                    // Reads from CrossDef_Checker by ID, so one log row is written per matching
                    // checker row. Nothing is inserted when no checker row has this ID.
                    strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Checker with(nolock) WHERE Id=@ID";
                }
                else
                {
                    // Update and delete snapshots take their verify, reject and pending state
                    // straight from the checker row, so only identification and audit values are
                    // bound here.
                    oParams = new IDbDataParameter[9];
                    oParams[0] = oConn.GetINParameter("@strIUDType", strIUDType, DbType.String);
                    oParams[1] = oConn.GetINParameter("@strUserID", strUserID, DbType.String);
                    oParams[2] = oConn.GetINParameter("@strDate2", strDate2, DbType.String);
                    oParams[3] = oConn.GetINParameter("@strTime2", strTime2, DbType.String);
                    oParams[4] = oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                    oParams[5] = oConn.GetINParameter("@strSequenceId", iSeq.ToString(), DbType.String);
                    oParams[6] = oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String);
                    oParams[7] = oConn.GetINParameter("@ID", ID, DbType.String);
                    oParams[8] = oConn.GetINParameter("@datetime", sDateTime, DbType.String);


                    // Unlike the insert path, this list places MakerActiveYN last, after the
                    // verify/reject columns. The SELECT below mirrors that placement.
                    strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + DB_Com_Methods.WRLC()
                        + " (AuditID,ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r"
                        + " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r"
                        + " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r"
                        + " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r"
                        + " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r"
                        + " RateSave,QuoteType, \r"
                        + " IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, \r"
                        + " Old_New_Flag, SequenceId, AuditIp \r";

                    // The same flag-driven optional columns as the insert path, checked in the
                    // same order in both the column list and the SELECT list.
                    if (this.Delta_Reference_Ccy)
                        strSQL = strSQL + ",Delta_Reference_Ccy\r";

                    strSQL = strSQL + " , Spot_factor\r";

                    if (this.Spot_Factor_RevalRate)
                        strSQL = strSQL + " , spot_factor_revalrate\r";

                    if (this.Ext_Ref_location)
                        strSQL = strSQL + " , CD_Ext_Ref_Location\r";

                    if (this.Source_Delta_Type_Term)
                        strSQL = strSQL + " , Source_Delta_Type_Term \r";

                    if (this.Source_Smile_Input_Term)
                        strSQL = strSQL + " , Source_Smile_Input_Term \r";

                    if (this.Source_Atm_Type)
                        strSQL = strSQL + " , Source_Atm_Type \r";

                    if (this.FX_Spot_DecimalRate)
                        strSQL = strSQL + " , FX_Spot_DecimalRate  \r";

                    if (this.FX_Swap_DecimalRate)
                        strSQL = strSQL + " , FX_Swap_DecimalRate  \r";

                    if (this.FX_Spot_Factor)
                        strSQL = strSQL + " , FX_Spot_Factor  \r";

                    if (this.FX_Swap_Factor)
                        strSQL = strSQL + " , FX_Swap_Factor  \r";

                    strSQL = strSQL + " , IsVerify  \r";
                    strSQL = strSQL + " , Verified_By  \r";
                    strSQL = strSQL + " , Verified_At  \r";
                    strSQL = strSQL + " , Rejected_YN  \r";
                    strSQL = strSQL + " , Rejected_By  \r";
                    strSQL = strSQL + " , Rejected_At  \r";
                    strSQL = strSQL + " , IsPending  \r";
                    strSQL = strSQL + " , MakerActiveYN  \r";
                    strSQL = strSQL + " ) \r";

                    strSQL = strSQL + "Select  \r";
                    // The same MAX(AuditID)+1 numbering as the insert path, with the table hint
                    // supplied by DB_Com_Methods.WNLC().
                    strSQL = strSQL + "(SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + DB_Com_Methods.WNLC() + " ) AuditID ,\r";

                    strSQL = strSQL + "ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r";
                    strSQL = strSQL + " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, ";
                    strSQL = strSQL + "\r FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, ";
                    strSQL = strSQL + "\r Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    strSQL = strSQL + " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    strSQL = strSQL + " RateSave,QuoteType, \r";
                    // AuditMisc1 through AuditMisc5 are written as empty strings. Old_New_Flag
                    // carries "O" or "N" from the mapping above.
                    strSQL = strSQL + " @strIUDType,@strUserID,@datetime ,'','','','','',@strOldNewFlag,";
                    strSQL = strSQL + "\r @strSequenceId,@strCurrentHostIPAddress \r";

                    if (this.Delta_Reference_Ccy)
                        strSQL = strSQL + " , Delta_Reference_Ccy \r";

                    strSQL = strSQL + " , Spot_factor\r";

                    if (this.Spot_Factor_RevalRate)
                        strSQL = strSQL + " , spot_factor_revalrate\r";

                    if (this.Ext_Ref_location)
                        strSQL = strSQL + " , CD_Ext_Ref_Location\r";

                    if (this.Source_Delta_Type_Term)
                        strSQL = strSQL + " , Source_Delta_Type_Term \r";

                    if (this.Source_Smile_Input_Term)
                        strSQL = strSQL + " , Source_Smile_Input_Term \r";

                    if (this.Source_Atm_Type)
                        strSQL = strSQL + " , Source_Atm_Type \r";

                    if (this.FX_Spot_DecimalRate)
                        strSQL = strSQL + " , FX_Spot_DecimalRate  \r";

                    if (this.FX_Swap_DecimalRate)
                        strSQL = strSQL + " , FX_Swap_DecimalRate  \r";

                    if (this.FX_Spot_Factor)
                        strSQL = strSQL + " , FX_Spot_Factor  \r";

                    if (this.FX_Swap_Factor)
                        strSQL = strSQL + " , FX_Swap_Factor  \r";

                    // These columns are copied unchanged, so the log row keeps whatever verify,
                    // reject, pending and maker state the checker row held at this moment.
                    strSQL = strSQL + " , IsVerify  \r";
                    strSQL = strSQL + " , Verified_By  \r";
                    strSQL = strSQL + " , Verified_At  \r";
                    strSQL = strSQL + " , Rejected_YN  \r";
                    strSQL = strSQL + " , Rejected_By  \r";
                    strSQL = strSQL + " , Rejected_At  \r";
                    strSQL = strSQL + " , IsPending  \r";
                    strSQL = strSQL + " , MakerActiveYN  \r";

                    // Matches on ID only, like the insert path.
                    strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Checker with(nolock) WHERE Id = @ID";

                }
                // The boolean from ExecuteSQL is passed back unchanged.
                if (oConn.ExecuteSQL(strSQL, oParams))
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                // The database error is wrapped with a method-specific prefix, and the original
                // exception is kept as InnerException.
                throw new Exception("Error occurred at DB_Update_CrossDef_Log :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Copies the checker row matching both ID and Code into the live CrossDef table. The copy
        /// is stamped IsVerify 'Y' with the given user and timestamp, and its ActivationFlag is
        /// derived from strMakerActiveYN. Returns ExecuteSQL's result. Errors after the accessor is
        /// created are wrapped like those in the logging method.
        /// </summary>
        public bool DB_InsertCrossDef_Verified_Data(string ID, string Code, string strUserID, DateTime StrNowDate, string strMakerActiveYN)
        {
            // Uses the same lazily created shared accessor as the logging method, outside the try.
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            try
            {
                IDbDataParameter[] oParams;
                string strSQL = "";
                DataTable oTable = new DataTable();

                string strDate2 = StrNowDate.ToString("yyyy-MM-dd");
                string strTime2 = StrNowDate.ToString("HH:mm:ss.fff");
                string sDateTime = strDate2 + " " + strTime2;

                strSQL = "";

                // Only four values are bound. Every other column is copied from the checker row
                // within the statement.
                oParams = new IDbDataParameter[4];
                oParams[0] = oConn.GetINParameter("@ID", ID, DbType.String);
                oParams[1] = oConn.GetINParameter("@Code", Code, DbType.String);
                oParams[2] = oConn.GetINParameter("@UserID", strUserID, DbType.String);
                oParams[3] = oConn.GetINParameter("@DateTime", sDateTime, DbType.String);

                // The column list must stay position-aligned with the SELECT list below. In the
                // SELECT, ActivationFlag is replaced by a literal, and the verify and maker
                // columns are replaced by fixed values or parameters.
                strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC();
                strSQL = strSQL + " (ID,Code,LongName, Asset1, Asset2, Asset1ID, Asset2ID, DecimalAmount, DecimalRate, PointShift, YearBasisShortTerm,YearBasisLongTerm, AssetCross,  AssetOrder , GeoCity,GeoCountry,GeoRegion,FixedHolidayFriday, FixedHolidaySaturday, FixedHolidaySunday, SettlementCutoff,\r";
                strSQL = strSQL + " SettlementMode ,SettlementRealTime, Misc1,Misc2,Misc3, Remark,DisplayPriority,DisplayColor,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, TypeMarket,TypeAsset,CategoryRisk ,CategoryGroup, RiskIRVol, RiskFXVol, ActivationFlag, LotSize,Unit, \r";
                strSQL = strSQL + " RateSave, QuoteType,Left_USD_Pair, Right_USD_Pair, Bid_Calculation_Method, Ask_Calculation_Method, Spot_Factor, ExoticTradableYN,MinExoticPointsAllowed, MaxExoticPointsAllowed, Source_Delta_Type_Term, Delta_Reference_Ccy,OPPOS_STATICFILED1, FX_Swap_DecimalRate, ";
                strSQL = strSQL + "\r Delta_Hedge_Spot_Spread, CD_OP_Global_Portfolio,Source_Smile_Input_Term,Trade_Time_End,OPPDS_STATICFILD1, Asset_group,  Vol_Group,Trade_Time_Start,Source_ATM_Type_Term, CD_NDF_YN, OPPOS_STATICFIELD1,CDF_Ccy1_Basis_Ext_Code, CDF_Ccy2_Basis_Ext_Code, FX_Spot_DecimalRate,  \r";
                strSQL = strSQL + " OPPDS_STATICFIELD1, FX_Spot_Factor, CD_Docgen_Field1,CD_Docgen_Field2, CD_Docgen_Field3,CD_Docgen_Field4,CD_Docgen_NDFReceive,CD_Docgen_NDFPay,FX_Swap_Factor,CD_Docgen_FXOReceive,CD_Docgen_FXOPay,Source_Atm_Type,SP_RateFeedDownTimeThreshold, CD_Major_Pair_YN, LastRate,\r";
                strSQL = strSQL + " PerDiff,TolerancePer, ExternalRate_YN, OrderPriority, IsVerify, Verified_By,Verified_At,IsPending, MakerActiveYN, Rejected_At, Rejected_By ,Rejected_YN  \r";
                strSQL = strSQL + " ) \r";

                strSQL = strSQL + " Select ID,Code,LongName, Asset1, Asset2, Asset1ID, Asset2ID, DecimalAmount, DecimalRate, PointShift, YearBasisShortTerm,YearBasisLongTerm, AssetCross,  AssetOrder , GeoCity,GeoCountry,GeoRegion,FixedHolidayFriday, FixedHolidaySaturday, FixedHolidaySunday, SettlementCutoff,\r";
                strSQL = strSQL + " SettlementMode ,SettlementRealTime, Misc1,Misc2,Misc3, Remark,DisplayPriority,DisplayColor,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, TypeMarket,TypeAsset,CategoryRisk ,CategoryGroup, RiskIRVol, RiskFXVol, \r";
                // The literal here fills the ActivationFlag position. "N" gives 0, and "Y" or any
                // other value, including null, gives 1.
                if (strMakerActiveYN == "Y")
                {
                    strSQL = strSQL + "1\r";
                }
                else if (strMakerActiveYN == "N")
                {
                    strSQL = strSQL + "0\r";
                }
                else
                {
                    strSQL = strSQL + "1\r";
                }

                strSQL = strSQL + " , LotSize,Unit,RateSave, QuoteType,Left_USD_Pair, Right_USD_Pair, Bid_Calculation_Method, Ask_Calculation_Method, Spot_Factor, ExoticTradableYN,MinExoticPointsAllowed, MaxExoticPointsAllowed, Source_Delta_Type_Term, Delta_Reference_Ccy,OPPOS_STATICFILED1, FX_Swap_DecimalRate, ";
                strSQL = strSQL + "\r Delta_Hedge_Spot_Spread, CD_OP_Global_Portfolio,Source_Smile_Input_Term,Trade_Time_End,OPPDS_STATICFILD1, Asset_group,  Vol_Group,Trade_Time_Start,Source_ATM_Type_Term, CD_NDF_YN, OPPOS_STATICFIELD1,CDF_Ccy1_Basis_Ext_Code, CDF_Ccy2_Basis_Ext_Code, FX_Spot_DecimalRate,  \r";
                strSQL = strSQL + " OPPDS_STATICFIELD1, FX_Spot_Factor, CD_Docgen_Field1,CD_Docgen_Field2, CD_Docgen_Field3,CD_Docgen_Field4,CD_Docgen_NDFReceive,CD_Docgen_NDFPay,FX_Swap_Factor,CD_Docgen_FXOReceive,CD_Docgen_FXOPay,Source_Atm_Type,SP_RateFeedDownTimeThreshold, CD_Major_Pair_YN, LastRate,\r";
                strSQL = strSQL + " PerDiff,TolerancePer, ExternalRate_YN, OrderPriority  \r";


                // Fills IsVerify with 'Y', Verified_By with the user and Verified_At with the
                // timestamp. IsPending is copied from the checker row.
                strSQL = strSQL + ",'Y'\r";
                strSQL = strSQL + ",@UserID \r";
                strSQL = strSQL + ",@DateTime,IsPending, \r";

                // This empty string lands in the MakerActiveYN position of the column list.
                strSQL = strSQL + "  ''\r";

                // The reject columns are selected in the same At, By, YN order used in the column
                // list, so each value keeps its own column.
                strSQL = strSQL + "  , Rejected_At, Rejected_By ,Rejected_YN \r";

                // Both ID and Code must match. If no checker row matches, nothing is inserted.
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Checker with(nolock) WHERE Id=@ID AND Code =@Code";

                if (oConn.ExecuteSQL(strSQL, oParams))
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                // Rethrows with the same message prefix as the logging method, keeping the
                // original exception as InnerException.
                throw new Exception("Error occurred at DB_Update_CrossDef_Log :" + ex.Message, ex);
            }
        }
    }
}
