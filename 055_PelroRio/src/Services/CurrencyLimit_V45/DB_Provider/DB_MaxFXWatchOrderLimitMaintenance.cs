/*
 * Keeps one max-order-count setting for FX watch orders as a two-step change in the common
 * database's MaxFXWatchOrderLimitMaintenance table. It also reads that table's _Log audit table.
 * UpdateMaxOrderLimit proposes a count in VerifiedMaxOrderCount and resets the verification flags.
 * VerifyMaxOrderLimit then writes a count into MaxOrderCount and marks the row verified, or
 * rejectMaxOrderLimit marks it rejected. Every write, and every read except the report, targets
 * the row with the highest LimitID. Each method gets a database accessor into the oConn field when
 * it is null and clears oConn and SQL in its finally block, so calls on one instance share these
 * two fields.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.Services.CurrencyLimit_V45.DataContract;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.CurrencyLimit_V45.DB_Provider
{

    internal class DB_MaxFXWatchOrderLimitMaintenance
    {
        /// <summary>
        /// Rebuilt at the start of each method and set to null when the method ends.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Created from PELRORIO_DB_FACTORY for the common database when null; because every
        /// finally block nulls it, each call obtains a fresh accessor.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Returns every column of the newest live row, the one with the highest LimitID, so the
        /// caller sees both the verified MaxOrderCount and any pending VerifiedMaxOrderCount
        /// together with the flags; with no rows the table comes back empty.
        /// </summary>
        internal DataTable setDefaultMaxOrderLimit()
        {

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" Select [LimitID] ,[OrderType] ,[MaxOrderCount] ,[EntityId] ,[LastModifiedAt] ,[LastModifiedBy] ,[VerifiedYN] ,[VerifiedAt] ,[VerifiedBy] ,[VerifiedMaxOrderCount] ,[RejectedYN] ,[RejectedAt] ,[RejectedBy]");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..[MaxFXWatchOrderLimitMaintenance] ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("Where LimitID =(select max(LimitID) from MaxFXWatchOrderLimitMaintenance)");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception x)
            {
                // Rethrows with the original stack; the finally block still clears the shared
                // fields.
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Reads the audit log rather than the live table: it takes the newest entry (highest
        /// AuditID) that belongs to the live table's current LimitID and has VerifiedYN = 'Y'. The
        /// caller therefore gets the last verified state even while the live row carries an
        /// unverified change, or an empty table if that LimitID was never verified.
        /// </summary>
        internal DataTable viewerRecord()
        {

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" Select TOP 1 [LimitID] ,[OrderType] ,[MaxOrderCount] ,[EntityId] ,[LastModifiedAt] ,[LastModifiedBy] ,[VerifiedYN] ,[VerifiedAt] ,[VerifiedBy] ,[VerifiedMaxOrderCount] ,[RejectedYN] ,[RejectedAt] ,[RejectedBy]");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..[MaxFXWatchOrderLimitMaintenance_Log] ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("Where LimitID =(select max(LimitID) from MaxFXWatchOrderLimitMaintenance )");
                SQL.AppendLine("AND VerifiedYN = 'Y'");
                // TOP 1 together with this descending order picks the latest verified audit entry;
                // without the ORDER BY, TOP 1 could return any matching entry.
                SQL.AppendLine(" ORDER BY AuditID DESC");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception x)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Proposes a new count without touching the effective MaxOrderCount. With an empty table
        /// it inserts the first row; otherwise it rewrites the newest row. In both cases
        /// verification and rejection are reset to 'N' and null, so a checker must act again. Each
        /// write runs in its own transaction, committed when ExecuteSQL returns true and rolled
        /// back when it returns false, and that flag is returned.
        /// </summary>
        internal bool UpdateMaxOrderLimit(string VerifiedMaxOrderCount, string LastModifiedBy, int EntityId)
        {
            IDbDataParameter[] oParam = new IDbDataParameter[3];
            IDbDataParameter[] oParamUpdate = new IDbDataParameter[3];
            bool blnFlag = false;
            int result = 0;
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                SQL.AppendLine(" Select MaxOrderCount");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..[MaxFXWatchOrderLimitMaintenance] ").Append(DB_Com_Methods.WNLC());
                // Only the row count is used: for example, 0 rows selects the insert branch and 1
                // or more selects the update branch.
                result = oConn.GetDataTable(SQL.ToString()).Rows.Count;
                SQL.Clear();
                // This branch runs when the table has no rows yet.
                if (result == 0 || result < 0)
                {
                    SQL = new StringBuilder();
                    SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..[MaxFXWatchOrderLimitMaintenance]").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine("( [OrderType], [MaxOrderCount], [VerifiedMaxOrderCount],[EntityId],[LastModifiedAt],[LastModifiedBy],[VerifiedYN],[VerifiedAt],[VerifiedBy],[RejectedYN],[RejectedAt],[RejectedBy])");
                    SQL.AppendLine(" Values (");
                    SQL.AppendLine("'LIMIT',");
                    // A new row starts with MaxOrderCount 0 and the proposed count held only in
                    // VerifiedMaxOrderCount until a verify writes a count into MaxOrderCount.
                    SQL.AppendLine("0,");
                    SQL.AppendLine("@VerifiedMaxOrderCount,");
                    SQL.AppendLine("@EntityId,");
                    SQL.AppendLine("getdate(),");
                    SQL.AppendLine("@LastModifiedBy,");
                    SQL.AppendLine("'N',");
                    SQL.AppendLine("Null,");
                    SQL.AppendLine("Null,");
                    SQL.AppendLine("'N',");
                    SQL.AppendLine("Null,");
                    SQL.AppendLine("Null)");

                    // All three values are bound as DbType.String, EntityId included.
                    oParamUpdate[0] = oConn.GetINParameter("@VerifiedMaxOrderCount", VerifiedMaxOrderCount.ToString(), DbType.String);
                    oParamUpdate[1] = oConn.GetINParameter("@LastModifiedBy", LastModifiedBy.ToString(), DbType.String);
                    oParamUpdate[2] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                    oConn.BeginTransaction(OnErrorAction.DoNothing);
                    blnFlag = oConn.ExecuteSQL(SQL.ToString(), oParamUpdate);
                    if (blnFlag)
                    {
                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                    }
                    return blnFlag;
                }
                else if (result > 0)
                {
                    SQL = new StringBuilder();
                    // Rewrites only the pending fields and resets both flags; MaxOrderCount stays
                    // as last verified, so the old limit remains in effect until the next verify.
                    SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..[MaxFXWatchOrderLimitMaintenance] ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine("SET ");
                    SQL.AppendLine(" [VerifiedMaxOrderCount] = @VerifiedMaxOrderCount");
                    SQL.AppendLine(", [LastModifiedAt] =GETDATE()");
                    SQL.AppendLine(", [LastModifiedBy] = @LastModifiedBy");
                    SQL.AppendLine(", [VerifiedYN] = 'N'");
                    SQL.AppendLine(", [RejectedYN] = 'N'");
                    SQL.AppendLine(",VerifiedAt=Null");
                    SQL.AppendLine(",RejectedAt=Null");
                    SQL.AppendLine(",RejectedBy=Null");
                    SQL.AppendLine(",VerifiedBy=Null");
                    // The newest LimitID row is changed only when it also carries the caller's
                    // EntityId; for any other entity the WHERE clause matches no row.
                    SQL.AppendLine(" where EntityId = @EntityId");
                    SQL.AppendLine(" and  LimitID = (select max(LimitID) from MaxFXWatchOrderLimitMaintenance)");

                    oParam[0] = oConn.GetINParameter("@VerifiedMaxOrderCount", VerifiedMaxOrderCount.ToString(), DbType.String);
                    oParam[1] = oConn.GetINParameter("@LastModifiedBy", LastModifiedBy.ToString(), DbType.String);
                    oParam[2] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                    oConn.BeginTransaction(OnErrorAction.DoNothing);
                    blnFlag = oConn.ExecuteSQL(SQL.ToString(), oParam);
                    if (blnFlag)
                    {
                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                    }
                    return blnFlag;
                }
                else
                    return blnFlag;
            }
            catch (Exception x)
            {
                // An exception after the transaction began is rolled back here before being
                // rethrown.
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Checker approval of the newest row. It writes the DTO's MaxOrderCount into
        /// MaxOrderCount, sets VerifiedYN 'Y', VerifiedAt now and VerifiedBy, and clears the
        /// rejection fields. The written count comes from the DTO, not from the row's
        /// VerifiedMaxOrderCount: if the maker proposed 50, the caller must pass 50 for the row to
        /// hold 50. The statement runs without BeginTransaction, and ExecuteSQL's result is
        /// returned.
        /// </summary>
        internal bool VerifyMaxOrderLimit(CheckerMaxOrderLimit_DTO oVerifyMaxOrderLimit)
        {
            IDbDataParameter[] oParamUpdate = new IDbDataParameter[4];
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                // The rowlock hint applies to the updated row, while the subquery that finds the
                // highest LimitID reads with nolock.
                SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..MaxFXWatchOrderLimitMaintenance with (rowlock)");
                SQL.AppendLine(" set MaxOrderCount =@MaxOrderCount");
                SQL.AppendLine(",VerifiedYN= @VerifiedYN");
                SQL.AppendLine(",VerifiedAt=GETDATE()");
                SQL.AppendLine(",VerifiedBy=@VerifiedBy");
                SQL.AppendLine(",RejectedYN=@RejectedYN");
                SQL.AppendLine(",RejectedAt=Null");
                SQL.AppendLine(",RejectedBy=Null");
                SQL.AppendLine(" where LimitID = (select max(LimitID) from MaxFXWatchOrderLimitMaintenance with (nolock))");

                oParamUpdate[0] = oConn.GetINParameter("@VerifiedYN", "Y", DbType.String);
                oParamUpdate[1] = oConn.GetINParameter("@MaxOrderCount", oVerifyMaxOrderLimit.MaxOrderCount.ToString(), DbType.String);
                // A null VerifiedBy makes ToString throw a NullReferenceException, which the catch
                // rethrows.
                oParamUpdate[2] = oConn.GetINParameter("@VerifiedBy", oVerifyMaxOrderLimit.VerifiedBy.ToString(), DbType.String);
                oParamUpdate[3] = oConn.GetINParameter("@RejectedYN", "N", DbType.String);
                return oConn.ExecuteSQL(SQL.ToString(), oParamUpdate);
            }
            catch (Exception Ex)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Marks the newest row rejected, setting RejectedYN 'Y', RejectedAt now and RejectedBy,
        /// and clears the verification fields. MaxOrderCount and VerifiedMaxOrderCount are left as
        /// they were, so the previously verified count stays in MaxOrderCount.
        /// </summary>
        internal bool rejectMaxOrderLimit(CheckerMaxOrderLimit_DTO oVerifyMaxOrderLimit)
        {
            IDbDataParameter[] oParamUpdate = new IDbDataParameter[2];
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..MaxFXWatchOrderLimitMaintenance with (rowlock)");
                SQL.AppendLine(" set RejectedYN ='Y'");
                SQL.AppendLine(",RejectedAt=GETDATE()");
                SQL.AppendLine(",RejectedBy=@RejectedBy");
                SQL.AppendLine(",VerifiedYN= 'N'");
                SQL.AppendLine(",VerifiedAt=Null");
                SQL.AppendLine(",VerifiedBy=Null");
                SQL.AppendLine(" where LimitID = (select max(LimitID) from MaxFXWatchOrderLimitMaintenance with (nolock))");

                // The rejecting user comes from the DTO's RejecteBy property; a null value throws
                // here.
                oParamUpdate[0] = oConn.GetINParameter("@RejectedBy", oVerifyMaxOrderLimit.RejecteBy.ToString(), DbType.String);
                oParamUpdate[1] = oConn.GetINParameter("@VerifiedBy", oVerifyMaxOrderLimit.VerifiedBy.ToString(), DbType.String);

                return oConn.ExecuteSQL(SQL.ToString(), oParamUpdate);
            }
            catch (Exception Ex)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Builds an audit report over the _Log table for one entity. Optional filters cover an
        /// inclusive date range, the chosen insert, delete and update-old or update-new entries,
        /// and a login. It returns the matching rows, or null rather than an empty table when
        /// nothing matches.
        /// </summary>
        internal DataTable DB_MaxFXWatchOrderLimitMaintenance_rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag)
        {
            String strIUDType, strOldNew, strOne, strInsertFlag, strUpdateFlag, strDeleteFlag, strInsertRStr, strUpdateRStr, strDeleteRStr, strOldFlag, strNewFlag, strOldRStr, strNewRStr;
            DataTable oResultSet = null;
            IDbDataParameter[] oParam = new IDbDataParameter[14];
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The literal "All" turns the login filter off; any other value must equal
                // AuditActionBy exactly.
                if (I_strLogin == "All")
                {
                    strOne = "";
                }
                else
                {
                    strOne = " AND  AuditActionBy = @I_strLogin";
                }

                // Matches on IUDType joined with Old_New_Flag. For example, with only the insert
                // and update-new flags set, the clause becomes IUDType + Old_New_Flag in (' ',
                // 'IN','UN', ' '). The blank entries at both ends keep the list valid when no flag
                // or every flag is set.
                strIUDType = "  IUDType + Old_New_Flag in  (' ', ";
                if (I_blnInsertFlag)
                {
                    strIUDType = strIUDType + "'IN',";
                }
                if (I_blnDeleteFlag)
                {
                    strIUDType = strIUDType + "'DO',";
                }
                if (I_blnUpdateOldFlag)
                {
                    strIUDType = strIUDType + "'UO',";
                }
                if (I_blnUpdateNewFlag)
                {
                    strIUDType = strIUDType + "'UN',";
                }

                strIUDType = strIUDType + " ' ') ";

                // These codes and their labels are bound as parameters to the CASE expressions
                // below, which turn I, U and D into Insert, Update and Delete, and O and N into
                // Old and New.
                strInsertFlag = "I";
                strUpdateFlag = "U";
                strDeleteFlag = "D";

                strInsertRStr = "Insert";
                strUpdateRStr = "Update";
                strDeleteRStr = "Delete";

                strOldFlag = "O";
                strNewFlag = "N";
                strOldRStr = "Old";
                strNewRStr = "New";

                strOldNew = "";
                strOldNew += "SELECT [LimitID],[OrderType],[auditid],[IUDType],[SequenceId],[MaxOrderCount],[EntityId],[LastModifiedBy],[VerifiedYN],[VerifiedAt],[VerifiedBy],[VerifiedMaxOrderCount],[RejectedYN],[RejectedAt],[RejectedBy],";
                strOldNew += " Action = CASE iudtype";
                strOldNew += " WHEN @strInsertFlag THEN @strRInsertFlag ";
                strOldNew += " WHEN @strUpdateFlag  THEN @strRUpdateFlag ";
                strOldNew += " WHEN @strDeleteFlag  THEN @strRDeleteFlag  END, ";
                strOldNew += " AuditIP,";
                strOldNew += " Old_New_Flag = CASE old_new_flag ";
                strOldNew += " WHEN @strOldFlag THEN @strROldFlag";
                strOldNew += " WHEN @strNewFlag  THEN @strRNewFlag END, ";
                // Rebuilds the timestamp as day-mon-year text (style 13, first 11 characters) plus
                // the 12-hour time to the second and AM/PM (style 109), then converts it back.
                // This drops the milliseconds: a time of 14:05:09.123 becomes 02:05:09 PM and then
                // 14:05:09.000.
                strOldNew += "  LastModifiedAt= CONVERT(DATETIME,(Replace(CONVERT(Varchar(11) ,LastModifiedAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,LastModifiedAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,LastModifiedAt,109),8),2))),";
                strOldNew += " AuditActionAt = CONVERT(DATETIME,(Replace(CONVERT(Varchar(11) ,AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,AuditActionAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,AuditActionAt,109),8),2))),";
                strOldNew += " AuditActionBy";
                strOldNew += " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MaxFXWatchOrderLimitMaintenance_Log " + DB_Com_Methods.WNLC();
                strOldNew += " WHERE EntityID = @I_lngEntity AND";
                if (I_blnDateFlag)
                {
                    // LEFT(AuditActionAt,11) takes the date part of the default datetime-to-text
                    // form and compares it with both bounds parsed as style 106. Entries on the
                    // From and To days are therefore both included, whatever their time of day.
                    strOldNew += " CONVERT(SMALLDATETIME,LEFT(AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date,106) AND CONVERT(smalldatetime,@I_To_Date ,106) AND ";
                }
                strOldNew += strIUDType;
                strOldNew += strOne;
                // Ordering by sequence and then Old_New_Flag descending places an update's Old
                // image before its New image at the same moment.
                strOldNew += " ORDER BY AuditActionAt,SequenceId,AuditId,Old_New_Flag desc  ";

                oParam[0] = oConn.GetINParameter("@strInsertFlag", strInsertFlag.ToString(), DbType.String);
                oParam[1] = oConn.GetINParameter("@strUpdateFlag", strUpdateFlag.ToString(), DbType.String);
                oParam[2] = oConn.GetINParameter("@strDeleteFlag", strDeleteFlag.ToString(), DbType.String);
                oParam[3] = oConn.GetINParameter("@strRInsertFlag", strInsertRStr.ToString(), DbType.String);
                oParam[4] = oConn.GetINParameter("@strRUpdateFlag", strUpdateRStr.ToString(), DbType.String);
                oParam[5] = oConn.GetINParameter("@strRDeleteFlag", strDeleteRStr.ToString(), DbType.String);
                oParam[6] = oConn.GetINParameter("@strOldFlag", strOldFlag.ToString(), DbType.String);
                oParam[7] = oConn.GetINParameter("@strNewFlag", strNewFlag.ToString(), DbType.String);
                oParam[8] = oConn.GetINParameter("@strROldFlag", strOldRStr.ToString(), DbType.String);
                oParam[9] = oConn.GetINParameter("@strRNewFlag", strNewRStr.ToString(), DbType.String);
                // Both date parameters are bound even when the date filter is off, so null date
                // strings throw here either way.
                oParam[10] = oConn.GetINParameter("@I_From_Date", I_From_Date.ToString(), DbType.String);
                oParam[11] = oConn.GetINParameter("@I_To_Date", I_To_Date.ToString(), DbType.String);
                oParam[12] = oConn.GetINParameter("@I_strLogin", I_strLogin.ToString(), DbType.String);
                oParam[13] = oConn.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), DbType.String);
                oResultSet = oConn.GetDataTable(strOldNew, oParam);
                if (oResultSet.Rows.Count != 0)
                {
                    return oResultSet;
                }
                return null;
            }
            catch (Exception x)
            {
                // Only the original message is carried into the new exception; its stack trace and
                // type are not attached.
                throw new Exception("Exception During DB_MaxFXWatchOrderLimitMaintenance" + x.Message);
            }
            finally
            {
                strIUDType = null; strOldNew = null; strOne = null; strInsertFlag = null; strUpdateFlag = null; strDeleteFlag = null; strInsertRStr = null; strUpdateRStr = null; strDeleteRStr = null; strOldFlag = null; strNewFlag = null; strOldRStr = null; strNewRStr = null;
                oParam = null;
            }
        }

    }
}
