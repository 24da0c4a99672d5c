/*
 * Writes audit rows to the CrossDef_Log table by copying a row of CrossDef with a single INSERT
 * ... SELECT and stamping it with an action type, user, time, host address, an old/new flag and a
 * per-ID sequence number. Both methods follow the same path. They get or create the shared oConn
 * accessor, then work out the next SequenceId from existing log rows for the ID unless the action
 * is an insert. They then map the action code (I, UO, UN, D) to the stored IUDType and
 * Old_New_Flag, and build and run one SQL statement. Inserts copy the CrossDef row with the
 * highest Id; other actions copy the row whose Id equals the ID argument. Optional columns are
 * appended to both the column list and the value list according to boolean flags on the class. The
 * EQC variant takes a DateTime instead of text and also copies the maker, verification and
 * rejection columns.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    partial class DB_PairCrosses
    {
        /// <summary>
        /// Logs one audit row for cross definition ID and returns what ExecuteSQL returns.
        /// strIUDType is compared after trimming against I, UO, UN and D. StrNowDate must be text
        /// that Convert.ToDateTime can parse. The default empty string makes it throw a
        /// FormatException, which the catch below rethrows wrapped, so callers effectively must
        /// always pass a date.
        /// </summary>
        public bool DB_UpdateCrossDefLog(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress,  string StrNowDate = "")
        {
            // oConn is created on the first call and then reused by every later call on this
            // instance. It is created outside the try, so a failure while creating the accessor
            // reaches the caller unwrapped.
            if (oConn == null)
            {
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
            }

            try
            {
                System.Data.IDbDataParameter[] pc_dp;
                string sql = "";
                string sqlSeq = "";
                DataTable pc_dtActionType = new System.Data.DataTable();
                int SequenceId = 0;
                string strOldNewFlag = "";

                // Joined in SQL further down, these two formats give AuditActionAt as text of the
                // form yyyy-MM-dd HH:mm:ss.fff, with time kept to the millisecond.
                const string DATETIMESTRING_FORMAT = "yyyy-MM-dd";
                const string TIMESTRING_FORMAT = "HH:mm:ss.fff";

                // Convert.ToDateTime parses with the current culture, so which input formats are
                // accepted depends on the host's culture settings.
                System.DateTime strNowDateTime = Convert.ToDateTime(StrNowDate);
                string strDate2 = strNowDateTime.ToString(DATETIMESTRING_FORMAT);
                string strTime2 = strNowDateTime.ToString(TIMESTRING_FORMAT);

                // The sequence lookup runs for every code except an exact "I". A padded " I" still
                // runs the query, but the trimmed match below then resets SequenceId to 1.
                if (strIUDType != "I")
                {
                    DataTable pc_dt = new System.Data.DataTable();

                    DataTable dtOrder = new System.Data.DataTable();
                    // MAX over the log rows for this ID always returns exactly one row, so Rows[0]
                    // exists. Its value is DBNull when the ID has no log rows yet.
                    sqlSeq = "SELECT max(SequenceId) AS 'Cnt' " +
                             "FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log with(nolock) WHERE ID= @ID";

                    pc_dp = new System.Data.IDbDataParameter[1];
                    pc_dp[0] = oConn.GetINParameter("@ID", ID, DbType.String);
                    pc_dt = oConn.GetDataTable(sqlSeq, pc_dp);
                    // Next SequenceId: no rows (DBNull) or a maximum of 0 gives 1, otherwise
                    // maximum + 1. Example: existing rows numbered 1 to 4 give 5. A maximum beyond
                    // Int32 range makes Convert.ToInt32 throw, and the catch wraps that.
                    if (Information.IsDBNull(pc_dt.Rows[0]["cnt"]) == false)
                    {
                        if (Convert.ToInt64(pc_dt.Rows[0]["cnt"]) == 0)
                        {
                            SequenceId = 1;
                        }
                        else
                        {
                            SequenceId = Convert.ToInt32(pc_dt.Rows[0]["cnt"]) + 1;
                        }
                    }
                    else
                    {
                        SequenceId = 1;
                    }
                }
                if (Strings.Trim(strIUDType) == "I")
                {
                    strIUDType = "I";
                    strOldNewFlag = "N";
                    SequenceId = 1;
                }
                else if (Strings.Trim(strIUDType) == "UO")
                {
                    strIUDType = "U";
                    strOldNewFlag = "O";
                }
                else if (Strings.Trim(strIUDType) == "UN")
                {
                    strIUDType = "U";
                    strOldNewFlag = "N";
                    // UN takes one off the computed next number, so it reuses the latest existing
                    // number. Example: a UO call on an ID whose maximum is 4 writes 5; a following
                    // UN reads maximum 5, computes 6 and writes 5, so both rows of one update
                    // share sequence 5. With no earlier rows, UN writes 0.
                    SequenceId = Convert.ToInt32(SequenceId) - 1;
                }
                else if (Strings.Trim(strIUDType) == "D")
                {
                    strIUDType = "D";
                    strOldNewFlag = "O";
                }

                // This array replaces the one-element array used by the sequence lookup and serves
                // whichever statement is built below. Every value, the sequence number included,
                // is bound as DbType.String.
                pc_dp = new System.Data.IDbDataParameter[9];
                pc_dp[0] = oConn.GetINParameter("@ID", ID, DbType.String);
                pc_dp[1] = oConn.GetINParameter("@strIUDType", strIUDType, DbType.String);
                pc_dp[2] = oConn.GetINParameter("@strUserID", strUserID, DbType.String);
                pc_dp[3] = oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String);
                pc_dp[4] = oConn.GetINParameter("@StrNowDate", StrNowDate, DbType.String);
                pc_dp[5] = oConn.GetINParameter("@strDate2", strDate2, DbType.String);
                pc_dp[6] = oConn.GetINParameter("@strTime2", strTime2, DbType.String);
                pc_dp[7] = oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                pc_dp[8] = oConn.GetINParameter("@strSequenceId", SequenceId.ToString(), DbType.String);

                sql = "";
                // Insert path: the row copied is the CrossDef row with the highest Id, not the row
                // named by the ID argument.
                if (strIUDType == "I")
                {
                    sql = "INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " (AuditID,ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r" +
                            " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r" +
                            " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r" +
                            " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r" +
                            " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r" +
                            " RateSave,QuoteType, \r" +
                            " IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, \r" +
                            " Old_New_Flag, SequenceId, AuditIp \r";

                    // Optional columns are appended only when the matching class flag is true. The
                    // same checks, in the same order, append the values in the SELECT below. A
                    // column added here must be added there at the same position, or the column
                    // and value counts of the INSERT will not match. Spot_factor is always
                    // included.
                    if (Delta_Reference_Ccy == true) sql = sql + " , Delta_Reference_Ccy\r";
                    sql = sql + " , Spot_factor\r";
                    if (Spot_Factor_RevalRate == true) sql = sql + " , spot_factor_revalrate\r";
                    if (Ext_Ref_location == true) sql = sql + " , CD_Ext_Ref_Location\r";
                    if (Source_Delta_Type_Term == true) sql = sql + " , Source_Delta_Type_Term \r";
                    if (Source_Smile_Input_Term == true) sql = sql + " , Source_Smile_Input_Term \r";
                    if (Source_Atm_Type) sql = sql + " , Source_Atm_Type \r";

                    if (FX_Spot_DecimalRate) sql = sql + " , FX_Spot_DecimalRate  \r";
                    if (FX_Swap_DecimalRate) sql = sql + " , FX_Swap_DecimalRate  \r";
                    if (FX_Spot_Factor) sql = sql + " , FX_Spot_Factor  \r";
                    if (FX_Swap_Factor) sql = sql + " , FX_Swap_Factor  \r";

                    sql = sql + " ) \r";
                    // AuditID is computed inside the statement as the current maximum plus one, or
                    // 1 when the log table is empty; for example, a maximum of 41 gives 42.
                    sql = sql + "SELECT \r" +
                    "(SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log WITH(NOLOCK)) AuditID ,\r" +
                     "ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r";
                    sql = sql + " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r" +
                            " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r";
                    sql = sql + " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    sql = sql + " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    sql = sql + " RateSave,QuoteType, \r";
                    // AuditActionAt is @strDate2 and @strTime2 joined with a space. The five
                    // AuditMisc columns get empty strings, and the sequence and host address
                    // follow in column order.
                    sql = sql + " @strIUDType ,@strUserID , @strDate2 + ' ' + @strTime2 ,'','','','','',@strOldNewFlag ,\r";
                    sql = sql + " @strSequenceId , @strCurrentHostIPAddress";
                    if (Delta_Reference_Ccy == true) sql = sql + " , Delta_Reference_Ccy \r";
                    sql = sql + " , Spot_factor\r";
                    if (Spot_Factor_RevalRate == true) sql = sql + " , spot_factor_revalrate\r";
                    if (Ext_Ref_location == true) sql = sql + " , CD_Ext_Ref_Location\r";
                    if (Source_Delta_Type_Term == true) sql = sql + " , Source_Delta_Type_Term \r";
                    if (Source_Smile_Input_Term == true) sql = sql + " , Source_Smile_Input_Term \r";
                    if (Source_Atm_Type) sql = sql + " , Source_Atm_Type \r";

                    if (FX_Spot_DecimalRate) sql = sql + " , FX_Spot_DecimalRate  \r";
                    if (FX_Swap_DecimalRate) sql = sql + " , FX_Swap_DecimalRate  \r";
                    if (FX_Spot_Factor) sql = sql + " , FX_Spot_Factor  \r";
                    if (FX_Swap_Factor) sql = sql + " , FX_Swap_Factor  \r";

                    // The inner MAX(ID) picks the row with the largest Id. If CrossDef is empty
                    // the SELECT yields no row and no log row is written.
                    sql = sql + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE Id=(Select MAX(ID) FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF with(nolock))";
                }
                else
                {
                    // Update/delete path: it uses the same column list as the insert path. The
                    // copied row is the CrossDef row whose Id equals @ID, and the AuditID subquery
                    // uses the hint text from DB_Com_Methods.WNLC() in place of WITH(NOLOCK).
                    sql = "INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " (AuditID,ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r";
                    sql = sql + " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r";
                    sql = sql + " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r";
                    sql = sql + " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    sql = sql + " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    sql = sql + " RateSave,QuoteType, \r";
                    sql = sql + " IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, \r";
                    sql = sql + " Old_New_Flag, SequenceId, AuditIp \r";

                    // The optional columns follow the same flags and order as in the insert path.
                    // This first one carries no leading space, which SQL does not need before a
                    // comma.
                    if (Delta_Reference_Ccy == true) sql = sql + ",Delta_Reference_Ccy\r";
                    sql = sql + " , Spot_factor\r";
                    if (Spot_Factor_RevalRate == true) sql = sql + " , spot_factor_revalrate\r";
                    if (Ext_Ref_location == true) sql = sql + " , CD_Ext_Ref_Location\r";
                    if (Source_Delta_Type_Term == true) sql = sql + " , Source_Delta_Type_Term \r";
                    if (Source_Smile_Input_Term == true) sql = sql + " , Source_Smile_Input_Term \r";
                    if (Source_Atm_Type) sql = sql + " , Source_Atm_Type \r";

                    if (FX_Spot_DecimalRate) sql = sql + " , FX_Spot_DecimalRate  \r";
                    if (FX_Swap_DecimalRate) sql = sql + " , FX_Swap_DecimalRate  \r";
                    if (FX_Spot_Factor) sql = sql + " , FX_Spot_Factor  \r";
                    if (FX_Swap_Factor) sql = sql + " , FX_Swap_Factor  \r";

                    sql = sql + " ) \r";
                    // AuditID is again the log's maximum plus one, or 1 on an empty log, worked
                    // out in the same statement that inserts the row.
                    sql = sql + "Select  \r(SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ) AuditID ,\r" +
                        "ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r";
                    sql = sql + " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r";
                    sql = sql + " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r";
                    sql = sql + " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    sql = sql + " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    sql = sql + " RateSave,QuoteType, \r";
                    // The stamped values sit in the same order as IUDType through AuditIp in the
                    // column list above.
                    sql = sql + " @strIUDType, @strUserID,@strDate2 + ' ' + @strTime2 ,'','','','','',@strOldNewFlag,\r";
                    sql = sql + " @strSequenceId , @strCurrentHostIPAddress \r";

                    if (Delta_Reference_Ccy == true) sql = sql + " , Delta_Reference_Ccy \r";
                    sql = sql + " , Spot_factor\r";
                    if (Spot_Factor_RevalRate == true) sql = sql + " , spot_factor_revalrate\r";
                    if (Ext_Ref_location == true) sql = sql + " , CD_Ext_Ref_Location\r";
                    if (Source_Delta_Type_Term == true) sql = sql + " , Source_Delta_Type_Term \r";
                    if (Source_Smile_Input_Term == true) sql = sql + " , Source_Smile_Input_Term \r";
                    if (Source_Atm_Type) sql = sql + " , Source_Atm_Type \r";

                    if (FX_Spot_DecimalRate) sql = sql + " , FX_Spot_DecimalRate  \r";
                    if (FX_Swap_DecimalRate) sql = sql + " , FX_Swap_DecimalRate  \r";
                    if (FX_Spot_Factor) sql = sql + " , FX_Spot_Factor  \r";
                    if (FX_Swap_Factor) sql = sql + " , FX_Swap_Factor  \r";

                    // Only a CrossDef row whose Id matches @ID is copied. With no match, nothing
                    // is written, so a D entry is only logged while the row still exists in
                    // CrossDef.
                    sql = sql + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE Id = @ID";
                }


                // Returns ExecuteSQL's result unchanged. Exceptions from any step inside the try
                // go to the catch below.
                if (oConn.ExecuteSQL(sql, pc_dp))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                // Wraps any failure with a fixed prefix and keeps the original as InnerException.
                // The EQC method uses the same prefix, so the message alone does not tell the two
                // methods apart.
                throw new Exception("Error occurred at DB_Update_CrossDef_Log :" + e.Message, e);
            }
        }



        /// <summary>
        /// Does the same audit logging as DB_UpdateCrossDefLog, but the time arrives as a DateTime,
        /// so there is no string parsing that could fail. The log row also carries MakerActiveYN
        /// and the IsVerify, Verified, Rejected and IsPending columns copied from CrossDef.
        /// </summary>
        public bool DB_UpdateCrossDefLog_EQC(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, System.DateTime StrNowDate)
        {
            // The oConn field is shared with the other method, so whichever runs first creates it.
            // As there, creation sits outside the try.
            if (oConn == null)
            {
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
            }

            try
            {
                System.Data.IDbDataParameter[] pc_dp;
                string sql = "";
                string sqlSeq = "";
                DataTable pc_dtActionType = new System.Data.DataTable();
                int SequenceId = 0;
                string strOldNewFlag = "";

                // The time is formatted once here. StrNowDate2 joins date and time with a space,
                // is bound as @datetime and becomes AuditActionAt.
                string strDate2 = StrNowDate.ToString("yyyy-MM-dd");
                string strTime2 = StrNowDate.ToString("HH:mm:ss.fff");
                string StrNowDate2 = strDate2 + " " + strTime2;

                // Uses the same next-sequence lookup as DB_UpdateCrossDefLog: DBNull or 0 gives 1,
                // otherwise maximum + 1. It is skipped only for an exact "I".
                if (strIUDType != "I")
                {
                    DataTable pc_dt = new System.Data.DataTable();

                    DataTable dtOrder = new System.Data.DataTable();
                    sqlSeq = "SELECT max(SequenceId) AS 'Cnt' " +
                             "FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log with(nolock) WHERE ID= @ID";

                    pc_dp = new System.Data.IDbDataParameter[1];
                    pc_dp[0] = oConn.GetINParameter("@ID", ID, DbType.String);
                    pc_dt = oConn.GetDataTable(sqlSeq, pc_dp);
                    // MAX returns one row even for an ID with no log entries, and that case reads
                    // as DBNull and starts the sequence at 1.
                    if (Information.IsDBNull(pc_dt.Rows[0]["cnt"]) == false)
                    {
                        if (Convert.ToInt64(pc_dt.Rows[0]["cnt"]) == 0)
                        {
                            SequenceId = 1;
                        }
                        else
                        {
                            SequenceId = Convert.ToInt32(pc_dt.Rows[0]["cnt"]) + 1;
                        }
                    }
                    else
                    {
                        SequenceId = 1;
                    }
                }
                // Uses the same code mapping as the other method. UN again subtracts one, so it
                // shares the sequence number written by the preceding UO.
                if (Strings.Trim(strIUDType) == "I")
                {
                    strIUDType = "I";
                    strOldNewFlag = "N";
                    SequenceId = 1;
                }
                else if (Strings.Trim(strIUDType) == "UO")
                {
                    strIUDType = "U";
                    strOldNewFlag = "O";
                }
                else if (Strings.Trim(strIUDType) == "UN")
                {
                    strIUDType = "U";
                    strOldNewFlag = "N";
                    SequenceId = Convert.ToInt32(SequenceId) - 1;
                }
                else if (Strings.Trim(strIUDType) == "D")
                {
                    strIUDType = "D";
                    strOldNewFlag = "O";
                }


                sql = "";
                if (strIUDType == "I")
                {
                    // Eight parameters: the insert statement selects by MAX(ID) and has no @ID
                    // placeholder, so ID is not bound on this path.
                    pc_dp = new System.Data.IDbDataParameter[8];
                    pc_dp[0] = oConn.GetINParameter("@strIUDType", strIUDType, DbType.String);
                    pc_dp[1] = oConn.GetINParameter("@strUserID", strUserID, DbType.String);
                    pc_dp[2] = oConn.GetINParameter("@strDate2", strDate2, DbType.String);
                    pc_dp[3] = oConn.GetINParameter("@strTime2", strTime2, DbType.String);
                    pc_dp[4] = oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                    pc_dp[5] = oConn.GetINParameter("@strSequenceId", SequenceId.ToString(), DbType.String);
                    pc_dp[6] = oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String);
                    pc_dp[7] = oConn.GetINParameter("@datetime", StrNowDate2, DbType.String);

                    sql = "INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC();

                    sql = sql + " (AuditID,ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r";
                    sql = sql + " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r";
                    sql = sql + " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, ";
                    sql = sql + "\r Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    sql = sql + " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    sql = sql + " RateSave,QuoteType, \r";
                    sql = sql + " IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, \r";
                    sql = sql + " Old_New_Flag, SequenceId, AuditIp \r";
                    // MakerActiveYN sits right after AuditIp in this statement but at the end in
                    // the update/delete statement. Each statement keeps its own column and value
                    // lists in matching order, so moving it means moving both.
                    sql = sql + ", MakerActiveYN  \r";

                    // These optional columns are driven by the same class flags as in
                    // DB_UpdateCrossDefLog and must stay in step with the value list below.
                    if (Delta_Reference_Ccy == true) sql = sql + " , Delta_Reference_Ccy\r";
                    sql = sql + " , Spot_factor\r";
                    if (Spot_Factor_RevalRate == true) sql = sql + " , spot_factor_revalrate\r";
                    if (Ext_Ref_location == true) sql = sql + " , CD_Ext_Ref_Location\r";
                    if (Source_Delta_Type_Term == true) sql = sql + " , Source_Delta_Type_Term \r";
                    if (Source_Smile_Input_Term == true) sql = sql + " , Source_Smile_Input_Term \r";
                    if (Source_Atm_Type) sql = sql + " , Source_Atm_Type \r";

                    if (FX_Spot_DecimalRate) sql = sql + " , FX_Spot_DecimalRate  \r";
                    if (FX_Swap_DecimalRate) sql = sql + " , FX_Swap_DecimalRate  \r";
                    if (FX_Spot_Factor) sql = sql + " , FX_Spot_Factor  \r";
                    if (FX_Swap_Factor) sql = sql + " , FX_Swap_Factor  \r";

                    // Verification, rejection and pending state are copied from the CrossDef row
                    // as they are, in the same order as their values in the SELECT.
                    sql = sql + " , IsVerify  \r";
                    sql = sql + " , Verified_By  \r";
                    sql = sql + " , Verified_At  \r";
                    sql = sql + " , Rejected_YN  \r";
                    sql = sql + " , Rejected_By  \r";
                    sql = sql + " , Rejected_At  \r";
                    sql = sql + " , IsPending  \r";

                    sql = sql + " ) \r";
                    // AuditID again comes from MAX(AuditID) + 1, or 1 on an empty log.
                    sql = sql + "SELECT \r" +
                    "(SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log WITH(NOLOCK)) AuditID ,";
                    sql = sql + "\rID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,";
                    sql = sql + "\r YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r" +
                            " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r";
                    sql = sql + " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    sql = sql + " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    sql = sql + " RateSave,QuoteType, \r";
                    // AuditActionAt takes the preformatted @datetime text rather than joining two
                    // parameters in SQL.
                    sql = sql + " @strIUDType ,@strUserID,@datetime,'','','','','',@strOldNewFlag ,\r";
                    sql = sql + " @strSequenceId,@strCurrentHostIPAddress  ";
                    // MakerActiveYN is read from the copied CrossDef row, matching its place right
                    // after AuditIp in the column list.
                    sql = sql + ", MakerActiveYN  \r";

                    if (Delta_Reference_Ccy == true) sql = sql + " , Delta_Reference_Ccy \r";
                    sql = sql + " , Spot_factor\r";
                    if (Spot_Factor_RevalRate == true) sql = sql + " , spot_factor_revalrate\r";
                    if (Ext_Ref_location == true) sql = sql + " , CD_Ext_Ref_Location\r";
                    if (Source_Delta_Type_Term == true) sql = sql + " , Source_Delta_Type_Term \r";
                    if (Source_Smile_Input_Term == true) sql = sql + " , Source_Smile_Input_Term \r";
                    if (Source_Atm_Type) sql = sql + " , Source_Atm_Type \r";

                    if (FX_Spot_DecimalRate) sql = sql + " , FX_Spot_DecimalRate  \r";
                    if (FX_Swap_DecimalRate) sql = sql + " , FX_Swap_DecimalRate  \r";
                    if (FX_Spot_Factor) sql = sql + " , FX_Spot_Factor  \r";
                    if (FX_Swap_Factor) sql = sql + " , FX_Swap_Factor  \r";

                    sql = sql + " , IsVerify  \r";
                    sql = sql + " , Verified_By  \r";
                    sql = sql + " , Verified_At  \r";
                    sql = sql + " , Rejected_YN  \r";
                    sql = sql + " , Rejected_By  \r";
                    sql = sql + " , Rejected_At  \r";
                    sql = sql + " , IsPending  \r";

                    // Copies the CrossDef row with the highest Id. An empty CrossDef yields no row
                    // and no log entry.
                    sql = sql + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE Id=(Select MAX(ID) FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF with(nolock))";
                }
                else
                {
                    // Nine parameters: the update/delete statement also binds @ID to pick the row
                    // to copy.
                    pc_dp = new System.Data.IDbDataParameter[9];
                    pc_dp[0] = oConn.GetINParameter("@strIUDType", strIUDType, DbType.String);
                    pc_dp[1] = oConn.GetINParameter("@strUserID", strUserID, DbType.String);
                    pc_dp[2] = oConn.GetINParameter("@strDate2", strDate2, DbType.String);
                    pc_dp[3] = oConn.GetINParameter("@strTime2", strTime2, DbType.String);
                    pc_dp[4] = oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                    pc_dp[5] = oConn.GetINParameter("@strSequenceId", SequenceId.ToString(), DbType.String);
                    pc_dp[6] = oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String);
                    pc_dp[7] = oConn.GetINParameter("@ID", ID, DbType.String);
                    pc_dp[8] = oConn.GetINParameter("@datetime", StrNowDate2, DbType.String);

                    sql = "INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " (AuditID,ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r";
                    sql = sql + " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r";
                    sql = sql + " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r";
                    sql = sql + " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    sql = sql + " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    sql = sql + " RateSave,QuoteType, \r";
                    sql = sql + " IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, \r";
                    sql = sql + " Old_New_Flag, SequenceId, AuditIp \r";

                    if (Delta_Reference_Ccy == true) sql = sql + ",Delta_Reference_Ccy\r";
                    sql = sql + " , Spot_factor\r";
                    if (Spot_Factor_RevalRate == true) sql = sql + " , spot_factor_revalrate\r";
                    if (Ext_Ref_location == true) sql = sql + " , CD_Ext_Ref_Location\r";
                    if (Source_Delta_Type_Term == true) sql = sql + " , Source_Delta_Type_Term \r";
                    if (Source_Smile_Input_Term == true) sql = sql + " , Source_Smile_Input_Term \r";
                    if (Source_Atm_Type) sql = sql + " , Source_Atm_Type \r";

                    if (FX_Spot_DecimalRate) sql = sql + " , FX_Spot_DecimalRate  \r";
                    if (FX_Swap_DecimalRate) sql = sql + " , FX_Swap_DecimalRate  \r";
                    if (FX_Spot_Factor) sql = sql + " , FX_Spot_Factor  \r";
                    if (FX_Swap_Factor) sql = sql + " , FX_Swap_Factor  \r";

                    sql = sql + " , IsVerify  \r";
                    sql = sql + " , Verified_By  \r";
                    sql = sql + " , Verified_At  \r";
                    sql = sql + " , Rejected_YN  \r";
                    sql = sql + " , Rejected_By  \r";
                    sql = sql + " , Rejected_At  \r";
                    sql = sql + " , IsPending  \r";
                    // MakerActiveYN closes the column list here, matched by the last value of the
                    // SELECT below.
                    sql = sql + " , MakerActiveYN  \r";
                    sql = sql + " ) \r";
                    // AuditID is computed the same way as on the insert path, with the
                    // DB_Com_Methods.WNLC() hint text on the subquery.
                    sql = sql + "Select  \r(SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ) AuditID ,\r" +
                        "ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r";
                    sql = sql + " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, ";
                    sql = sql + "\r FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, ";
                    sql = sql + "\r Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    sql = sql + " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    sql = sql + " RateSave,QuoteType, \r";
                    // The stamped values come in column order: IUDType, user, @datetime, five
                    // empty AuditMisc strings, flag, then sequence and host address.
                    sql = sql + " @strIUDType,@strUserID,@datetime ,'','','','','',@strOldNewFlag,";
                    sql = sql + "\r @strSequenceId,@strCurrentHostIPAddress \r";

                    if (Delta_Reference_Ccy == true) sql = sql + " , Delta_Reference_Ccy \r";
                    sql = sql + " , Spot_factor\r";
                    if (Spot_Factor_RevalRate == true) sql = sql + " , spot_factor_revalrate\r";
                    if (Ext_Ref_location == true) sql = sql + " , CD_Ext_Ref_Location\r";
                    if (Source_Delta_Type_Term == true) sql = sql + " , Source_Delta_Type_Term \r";
                    if (Source_Smile_Input_Term == true) sql = sql + " , Source_Smile_Input_Term \r";
                    if (Source_Atm_Type) sql = sql + " , Source_Atm_Type \r";

                    if (FX_Spot_DecimalRate) sql = sql + " , FX_Spot_DecimalRate  \r";
                    if (FX_Swap_DecimalRate) sql = sql + " , FX_Swap_DecimalRate  \r";
                    if (FX_Spot_Factor) sql = sql + " , FX_Spot_Factor  \r";
                    if (FX_Swap_Factor) sql = sql + " , FX_Swap_Factor  \r";

                    sql = sql + " , IsVerify  \r";
                    sql = sql + " , Verified_By  \r";
                    sql = sql + " , Verified_At  \r";
                    sql = sql + " , Rejected_YN  \r";
                    sql = sql + " , Rejected_By  \r";
                    sql = sql + " , Rejected_At  \r";
                    sql = sql + " , IsPending  \r";
                    sql = sql + " , MakerActiveYN  \r";
                    // Only the CrossDef row matching @ID is copied. With no match, nothing is
                    // written, so D must be logged before the row leaves CrossDef.
                    sql = sql + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE Id = @ID";
                }

                // Returns ExecuteSQL's result. Failures are wrapped by the catch with the same
                // message prefix as the other method.
                if (oConn.ExecuteSQL(sql, pc_dp))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                throw new Exception("Error occurred at DB_Update_CrossDef_Log :" + e.Message, e);
            }
        }
    }
}
