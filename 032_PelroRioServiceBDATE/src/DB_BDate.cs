/*
 * Reads, changes and logs an entity's business-date settings in the common database.
 * SetBusinessDate either hands the whole change to the USP_Rollover_BusinessDate stored procedure
 * or routes it through DB_InsertUpdate_PelroRio_Trade_Date, which updates or inserts the row and
 * then calls get_AuditTrail_SQL to copy it into the log. DB_Update_Next_Business_Date changes only
 * the next transaction date, and it also writes a log copy through get_AuditTrail_SQL.
 * DB_GET_BDate and DB_GET_BDate_LogCount only read. Each log copy is taken after the data
 * statement succeeds, so it holds the row as it stands after the change.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace PelroRio.Service.BDATE
{
    /// <summary>
    /// Data access for the per-entity business date row in Pelrorio_Trade_Date, its log table and
    /// the entity's timezone row. Every method opens its own accessor on the common database, so
    /// writes in one method are not part of another method's transaction.
    /// </summary>
    class DB_BDate
    {
        /// <summary>
        /// Only the constructor that takes a logger sets this. The catch blocks of
        /// DB_update_Next_Local_Rollover_DateTime and DB_Update_Next_Business_Date call it
        /// directly, so an instance built with the parameterless constructor cannot log there.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Shared by the first three methods. Each one replaces it with a new builder on entry and
        /// sets it to null in its finally block, so no SQL text carries over from one call to the
        /// next. The later methods declare their own local builders instead.
        /// </summary>
        private StringBuilder strSQL = new StringBuilder();
        public DB_BDate()
        {
        }
        /// <summary>
        /// Use this constructor whenever the update methods may fail and their errors need to be
        /// logged.
        /// </summary>
        public DB_BDate(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        /// <summary>
        /// Returns a one-row table whose Cnt1 column counts the entity's log rows stamped with the
        /// server's current calendar date. For example, a log row updated today at 14:30 is
        /// counted, and one from yesterday is not.
        /// </summary>
        public DataTable DB_GET_BDate_LogCount(string I_Entity_ID)
        {
            DataTable dt = new DataTable();
            strSQL = new StringBuilder();
            IFINIQDBAccess odbaccess = null;
            IDbDataParameter[] parameter = new IDbDataParameter[1];
            try
            {
                odbaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The value appended after the table name comes from DB_Com_Methods.WNLC(). The
                // same helper is used for every read in this class, while writes use WRLC().
                strSQL.AppendLine(@" SELECT COUNT(FTD_ID) as Cnt1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Pelrorio_Trade_Date_Log " + DB_Com_Methods.WNLC());
                // Converting with style 101 and back to DateTime removes the time of day on both
                // sides. The two values then compare equal for any time within the same day.
                strSQL.AppendLine(@" Where Convert(DateTime, Convert(VarChar, FTD_Updated_At, 101)) = Convert(DateTime, Convert(VarChar, getdate(), 101))");
                strSQL.AppendLine(" AND FTD_Entity_ID= @FTD_Entity_ID");


                parameter[0] = odbaccess.GetINParameter("@FTD_Entity_ID", I_Entity_ID, System.Data.DbType.Int64);

                return odbaccess.GetDataTable(strSQL.ToString(), parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                odbaccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Callers always read the date from the column aliased Transaction_Date. The mode decides
        /// which stored date fills it.
        /// </summary>
        public DataTable DB_GET_BDate(string I_Entity_ID, string g_AP_Mode)
        {
            DataTable dt = new DataTable();
            IDbDataParameter[] parameter = new IDbDataParameter[1];
            strSQL = new StringBuilder();

            IFINIQDBAccess odbaccess = null;
            try
            {
                odbaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // In this mode the unverified date is the one returned as Transaction_Date. The
                // verified transaction date is not selected at all.
                if (g_AP_Mode == "BZDTVY")
                {
                    strSQL.AppendLine(@"SELECT FTD_Unverifiedtransaction_Date  as Transaction_Date,FTD_Updated_By,FTD_Verified_By ,FTD_Verified_At,FTD_Next_Transaction_Date FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..Pelrorio_Trade_Date " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE FTD_Entity_ID= @FTD_Entity_ID");
                }
                else
                {
                    // In every other mode Transaction_Date is the current transaction date. The
                    // unverified date is returned in its own column beside it.
                    strSQL.AppendLine(@"SELECT FTD_Transaction_Date as  Transaction_Date,FTD_Updated_By,FTD_Verified_By,FTD_Verified_At,FTD_Unverifiedtransaction_Date,FTD_Next_Transaction_Date FROM  " + PELRORIO_DBN.Instance().CommonDBName + @"..Pelrorio_Trade_Date " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE FTD_Entity_ID= @FTD_Entity_ID");
                }


                parameter[0] = odbaccess.GetINParameter("@FTD_Entity_ID", I_Entity_ID, System.Data.DbType.Int64);

                return odbaccess.GetDataTable(strSQL.ToString(), parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                odbaccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns true when the change is stored. The stored-procedure path and the direct path
        /// both return false when their write reports failure, and errors are rethrown after a
        /// rollback.
        /// </summary>
        public bool SetBusinessDate(
            int I_lngEntityId,
            string I_strActionMode,
            string sUseStoredProcedureForTimezone,
           DC_GET_BDate i_udtPelroRio_Trade_Date,
            string sAutoVerifyBusinessDateRollover
         )
        {

            strSQL = new StringBuilder();

            IDbDataParameter[] parameter = new IDbDataParameter[7];

            IFINIQDBAccess odbaccess = null;
            try
            {

                odbaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // This transaction wraps the stored-procedure call. On the direct path nothing is
                // written through this accessor.
                odbaccess.BeginTransaction(OnErrorAction.RollBack);

                // This check matches only the exact strings "Y" and "YES", with no change of case,
                // so "y" takes the direct path. DB_InsertUpdate_PelroRio_Trade_Date upper-cases
                // its own auto-verify flag before comparing it.
                if (sUseStoredProcedureForTimezone == "Y" || sUseStoredProcedureForTimezone == "YES")
                {
                    // The login and remark come from the verifier fields in BZDTVY mode and from
                    // the updater fields in BZDTMT mode. In any other mode slots 2 and 3 of the
                    // array stay null when the procedure is called.
                    if (I_strActionMode == "BZDTVY")
                    {
                        parameter[2] = odbaccess.GetINParameter("@LoginId", i_udtPelroRio_Trade_Date.FTD_Verified_By, DbType.String);
                        parameter[3] = odbaccess.GetINParameter("@Remark", i_udtPelroRio_Trade_Date.FTD_Verifed_Remark, DbType.String);
                    }
                    else if (I_strActionMode == "BZDTMT")
                    {
                        parameter[2] = odbaccess.GetINParameter("@LoginId", i_udtPelroRio_Trade_Date.FTD_Updated_By, DbType.String);
                        parameter[3] = odbaccess.GetINParameter("@Remark", i_udtPelroRio_Trade_Date.FTD_Remark, DbType.String);
                    }


                    // The entity id is passed as a string but typed Int32. Slot 1 carries the
                    // transaction date as text produced by the DateTime's ToString.
                    parameter[0] = odbaccess.GetINParameter("@EntityId", I_lngEntityId.ToString(), System.Data.DbType.Int32);
                    parameter[1] = odbaccess.GetINParameter("@Transaction_Date", i_udtPelroRio_Trade_Date.Transaction_Date.ToString(), System.Data.DbType.String);
                    parameter[4] = odbaccess.GetINParameter("@AutoVerifyYN", sAutoVerifyBusinessDateRollover, System.Data.DbType.String);
                    parameter[5] = odbaccess.GetINParameter("@VerifyYN", i_udtPelroRio_Trade_Date.FTD_VerifiedYN, DbType.String);
                    parameter[6] = odbaccess.GetINParameter("@ActionMode", I_strActionMode, System.Data.DbType.String);
                    // A false result from the procedure undoes everything it did inside this
                    // transaction. A true result commits it.
                    if (odbaccess.ExecuteStoredProc("USP_Rollover_BusinessDate", parameter) == true)
                    {
                        odbaccess.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        odbaccess.RollBackTransaction(true);
                        return false;
                    }

                }
                else
                {
                    // Nothing is written on this accessor on this path, so the transaction opened
                    // above is rolled back once the update returns. The update runs on a separate
                    // accessor that commits by itself.
                    bool blnDirectResult = DB_InsertUpdate_PelroRio_Trade_Date(I_strActionMode, i_udtPelroRio_Trade_Date, sAutoVerifyBusinessDateRollover, I_lngEntityId);
                    // The direct path's result depends only on the update and audit done by
                    // DB_InsertUpdate_PelroRio_Trade_Date.
                    odbaccess.RollBackTransaction(true);
                    if (blnDirectResult)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from either path lands here. The transaction on this accessor is
                // rolled back before the exception is rethrown.
                odbaccess.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                odbaccess = null;
                strSQL = null;
            }
        }


        #region DB_update_Next_Local_Rollover_DateTime


        /// <summary>
        /// Writes the next local rollover moment into the entity's timezone row in one committed
        /// statement. It returns false when the statement reports failure.
        /// </summary>
        public bool DB_update_Next_Local_Rollover_DateTime(long I_lngEntityId, String I_strNext_Local_Rollover_DateTime)
        {
            bool blnResult = false;
            StringBuilder strSQL1 = new StringBuilder();
            IFINIQDBAccess oDBe = null;

            // Getting the accessor and opening the transaction happen outside the try block. A
            // failure in either one therefore propagates without being logged or wrapped.
            oDBe = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] sParm = new IDbDataParameter[2];

            oDBe.BeginTransaction(OnErrorAction.RollBack);
            try
            {
                strSQL1.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + @"..Entity_Timezone_Master " + DB_Com_Methods.WRLC());
                strSQL1.AppendLine(" SET ");
                strSQL1.AppendLine(" Next_Local_Rollover_Date=@I_strNext_Local_Rollover_DateTime");
                strSQL1.AppendLine(" WHERE ETM_EntityID =@FTD_Entity_ID");

                // The entity id is bound as Double, and the rollover value is bound as DateTime
                // from its string form. The text must therefore be parseable as a date and time.
                sParm[0] = oDBe.GetINParameter("@FTD_Entity_ID", I_lngEntityId.ToString(), System.Data.DbType.Double);
                sParm[1] = oDBe.GetINParameter("@I_strNext_Local_Rollover_DateTime", I_strNext_Local_Rollover_DateTime, System.Data.DbType.DateTime);

                if (oDBe.ExecuteSQL(strSQL1.ToString(), sParm))
                {
                    oDBe.CommitTransaction(OnErrorAction.RollBack, true);
                    blnResult = true;
                }
                else
                {
                    oDBe.RollBackTransaction(true);
                    blnResult = false;
                }

                return blnResult;
            }
            catch (Exception ex)
            {
                oDBe.RollBackTransaction(true);
                // The full inner exception, or the exception itself when there is none, goes to
                // the log. The rethrown exception wraps the original as its inner exception.
                oLogger.LogErrorMessage("Error in function 'DB_Update_Next_Business_Date' " + (ex.InnerException ?? ex).ToString());
                throw new Exception("Error occurred at Db_update_Next_Local_Rollover_DateTime : " + ex.Message, ex);
            }
            finally
            {
                oDBe = null;
                strSQL1 = null;

            }
        }

        #endregion

        /// <summary>
        /// Sets the entity's next transaction date and then writes a "U" log copy under userID. The
        /// date update is committed only if both steps succeed.
        /// </summary>
        public bool DB_Update_Next_Business_Date(Int64 iEntityId, string userID, String sGlobal_NextBusiness_Date)
        {
            bool blnResult;
            StringBuilder strSQL = new StringBuilder();

            IFINIQDBAccess oDBe = null;

            oDBe = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


            IDbDataParameter[] sParm = new IDbDataParameter[2];



            oDBe.BeginTransaction(OnErrorAction.RollBack);

            try
            {
                strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + @"..PelroRio_Trade_Date " + DB_Com_Methods.WRLC());
                strSQL.AppendLine(" SET FTD_Next_Transaction_Date=@sGlobal_NextBusiness_Date");
                strSQL.AppendLine(" WHERE FTD_Entity_ID = @FTD_Entity_ID");


                // The entity id is bound as Double, matching how the other updates in this class
                // bind it.
                sParm[0] = oDBe.GetINParameter("@FTD_Entity_ID", iEntityId.ToString(), System.Data.DbType.Double);
                // The incoming string is normalised by Core_Date.PelroRioDate before being stored
                // as text.
                sParm[1] = oDBe.GetINParameter("@sGlobal_NextBusiness_Date", Core_Date.PelroRioDate(sGlobal_NextBusiness_Date), System.Data.DbType.String);

                if (oDBe.ExecuteSQL(strSQL.ToString(), sParm))
                {
                    // get_AuditTrail_SQL runs on its own accessor and commits by itself. Its log
                    // copy is therefore stored before this update commits, and it reads the row
                    // through WNLC() while this transaction is still open. If the log insert
                    // fails, the date update is rolled back and the method returns false.
                    if (get_AuditTrail_SQL("U", iEntityId, userID) == true)
                    {
                        oDBe.CommitTransaction(OnErrorAction.RollBack, true);
                        blnResult = true;
                    }
                    else
                    {
                        oDBe.RollBackTransaction(true);
                        blnResult = false;
                    }

                }
                else
                {
                    oDBe.RollBackTransaction(true);
                    blnResult = false;
                }
                return blnResult;
            }
            catch (Exception ex)
            {
                oDBe.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Update_Next_Business_Date' " + (ex.InnerException ?? ex).ToString());
                // Unlike the rollover update above, the new exception carries only the message
                // text and not the original exception.
                throw new Exception("Error occurred at DB_Update_Next_Business_Date : " + ex.Message);
            }
            finally
            {
                oDBe = null;
                strSQL = null;

            }
        }

        /// <summary>
        /// Copies the entity's current Pelrorio_Trade_Date row into the log table with a new audit
        /// id, the acting user and the action flag ("I" or "U"). Returns true even when no row
        /// exists, provided the statement itself succeeds.
        /// </summary>
        public bool get_AuditTrail_SQL(string I_strIUDFlag, long I_strEntityId, string userID)
        {
            StringBuilder strSQL = new StringBuilder();

            IFINIQDBAccess oDBe = null;

            oDBe = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            // The three parameters are the entity id, the acting user and the action flag. The
            // flag is stored as given, and callers in this class pass "I" after an insert and "U"
            // after an update.
            IDbDataParameter[] sParm = new IDbDataParameter[3];

            oDBe.BeginTransaction(OnErrorAction.RollBack);

            try
            {
                strSQL.AppendLine(@" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date_Log" + DB_Com_Methods.WRLC());
                strSQL.AppendLine("( ");
                strSQL.AppendLine(" FTD_AuditId,");
                strSQL.AppendLine(" FTD_SequenceID,");
                strSQL.AppendLine(" FTD_ActionDoneAt,");
                strSQL.AppendLine(" FTD_ActionDoneBy,");
                strSQL.AppendLine(" FTD_IUDType,");
                strSQL.AppendLine(" FTD_ID,");
                strSQL.AppendLine(" FTD_Product_ID,");
                strSQL.AppendLine(" FTD_Entity_ID,");
                strSQL.AppendLine(" FTD_Sub_Entity_ID,");
                strSQL.AppendLine(" FTD_UnverifiedTransaction_Date,");
                strSQL.AppendLine(" FTD_Transaction_Date,");
                strSQL.AppendLine(" FTD_Previous_Date,");
                strSQL.AppendLine(" FTD_Remark,");
                strSQL.AppendLine(" FTD_Verified_Remark,");
                strSQL.AppendLine(" FTD_ActiveYN,");
                strSQL.AppendLine(" FTD_VerifiedYN,");
                strSQL.AppendLine(" FTD_Created_By,");
                strSQL.AppendLine(" FTD_Created_At,");
                strSQL.AppendLine(" FTD_Updated_By,");
                strSQL.AppendLine(" FTD_Updated_At,");
                strSQL.AppendLine(" FTD_Verified_By,");
                strSQL.AppendLine(" FTD_Verified_At");
                // FTD_Next_Transaction_Date is added only when the source table has that column.
                // The log table must then have it as well, or the insert fails.
                if (oDBe.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "PelroRio_Trade_Date", "FTD_Next_Transaction_Date"))
                {
                    strSQL.AppendLine(" ,FTD_Next_Transaction_Date");
                }
                strSQL.AppendLine(") ");
                // A new audit id is computed as the largest existing id plus one, or 1 when the
                // log is empty. For example, with a highest id of 41 the copy gets 42.
                strSQL.AppendLine(" SELECT (SELECT CASE WHEN MAX(FTD_AuditID) IS NULL THEN 1 ELSE MAX(FTD_AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..PelroRio_Trade_Date_Log " + DB_Com_Methods.WNLC() + " ) Audit_ID,");
                // The sequence id is stored as an empty string. The action time is the server's
                // current time at the moment of the insert.
                strSQL.AppendLine(" '' as FTD_Sequence_ID,getdate(),@FTD_ActionDoneBy,@FTD_IUDType,");
                strSQL.AppendLine(" FTD_ID, FTD_Product_ID, FTD_Entity_ID, FTD_Sub_Entity_ID, FTD_UnverifiedTransaction_Date, FTD_Transaction_Date, FTD_Previous_Date, FTD_Remark, ");
                strSQL.AppendLine(" FTD_Verified_Remark, FTD_ActiveYN, FTD_VerifiedYN, FTD_Created_By, FTD_Created_At, FTD_Updated_By, FTD_Updated_At, FTD_Verified_By, FTD_Verified_At ");
                // The same column check runs again so that the select list lines up with the
                // column list built above. Both checks must give the same answer.
                if (oDBe.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "PelroRio_Trade_Date", "FTD_Next_Transaction_Date"))
                {
                    strSQL.AppendLine(" ,FTD_Next_Transaction_Date");
                }
                strSQL.AppendLine("  FROM  " + PELRORIO_DBN.Instance().CommonDBName + @"..PelroRio_Trade_Date " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("  WHERE FTD_Entity_ID=@FTD_Entity_ID");
                sParm[0] = oDBe.GetINParameter("@FTD_Entity_ID", I_strEntityId.ToString(), System.Data.DbType.Double);
                sParm[1] = oDBe.GetINParameter("@FTD_ActionDoneBy", userID, System.Data.DbType.String);
                sParm[2] = oDBe.GetINParameter("@FTD_IUDType", I_strIUDFlag, System.Data.DbType.String);

                // The copy has its own transaction, separate from any transaction held by the
                // caller. A reported failure rolls back only this insert.
                if (oDBe.ExecuteSQL(strSQL.ToString(), sParm))
                {
                    oDBe.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBe.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other write methods, this catch does not roll back. It wraps the
                // original exception and rethrows it.
                throw new Exception("Error occurred at get_AuditTrail_SQL : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Applies a business-date change directly to the table and then writes a log copy. The
        /// choice depends on whether the entity already has a row and on the mode: BZDTMT, BZDTVY
        /// or BZDTMS. The auto-verify flag is upper-cased here, so it must not be null in any
        /// branch that tests it.
        /// </summary>
        public bool DB_InsertUpdate_PelroRio_Trade_Date(string I_strMode, DC_GET_BDate i_udtPelroRio_Trade_Date, string sAutoVerifyBusinessDateRollover, int EntityId)
        {
            StringBuilder strSQL = new StringBuilder();
            StringBuilder sQuery = new StringBuilder();
            bool blnResult = true;
            bool blnAuditResult = true;

            IFINIQDBAccess odbaccess = null;
            try
            {
                odbaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Whether a row exists is decided by this read, which runs before the transaction
                // opens. The entity id is taken from the data object, not from the EntityId
                // argument.
                DataTable dt = odbaccess.GetDataTable("SELECT FTD_Transaction_Date FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date " + DB_Com_Methods.WNLC() + " WHERE FTD_Entity_ID='" + i_udtPelroRio_Trade_Date.FTD_Entity_ID.ToString() + "'");
                // Each branch below commits or rolls back this transaction itself. The log copy is
                // then written afterwards on a separate accessor.
                odbaccess.BeginTransaction(OnErrorAction.RollBack);
                if (dt.Rows.Count > 0)
                {
                    // The input date is taken from FTD_Unverifiedtransaction_Date and normalised
                    // by Core_Date.PelroRioDate before binding.
                    if (I_strMode == "BZDTMT")
                    {
                        IDbDataParameter[] parameter = new IDbDataParameter[4];
                        strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date " + DB_Com_Methods.WRLC());
                        // Every right-hand side in one UPDATE sees the row's old values. So
                        // FTD_Previous_date receives the transaction date as it was before this
                        // statement, even when the same statement also sets FTD_Transaction_date.
                        // For example, old date the 10th and new date the 11th with auto-verify
                        // gives previous the 10th, transaction the 11th and unverified the 11th.
                        strSQL.AppendLine(" SET FTD_Previous_date= FTD_Transaction_date");
                        strSQL.AppendLine(" ,FTD_UnverifiedTransaction_Date=@FTD_Unverifiedtransaction_Date");
                        strSQL.AppendLine(" ,FTD_Remark=@FTD_Remark");
                        strSQL.AppendLine(" ,FTD_ActiveYN='Y'");
                        strSQL.AppendLine(" ,FTD_Updated_By=@FTD_Updated_By");
                        strSQL.AppendLine(" ,FTD_Updated_At=getdate()");
                        // With auto-verify the new date also becomes the transaction date at once.
                        // The updater is then recorded as the verifier, with the remark
                        // 'Autoverified'.
                        if (sAutoVerifyBusinessDateRollover.ToUpper().ToString() == "Y" || sAutoVerifyBusinessDateRollover.ToUpper().ToString() == "YES")
                        {
                            strSQL.AppendLine(" ,FTD_Transaction_date = @FTD_Unverifiedtransaction_Date");
                            strSQL.AppendLine(" ,FTD_VerifiedYN= 'Y'");
                            strSQL.AppendLine(",FTD_Verified_Remark='Autoverified',");
                            strSQL.AppendLine(" FTD_Verified_By=@FTD_Updated_By,");
                            strSQL.AppendLine(" FTD_Verified_At=getdate()");
                        }
                        else
                        {
                            // Without auto-verify only the unverified date moves. Any earlier
                            // verification is cleared: flag 'N', empty remark and verifier, and no
                            // verification time.
                            strSQL.AppendLine(" ,FTD_VerifiedYN= 'N',");
                            strSQL.AppendLine(" FTD_Verified_Remark='',");
                            strSQL.AppendLine(" FTD_Verified_By='',");
                            strSQL.AppendLine(" FTD_Verified_At=NULL");
                        }
                        strSQL.AppendLine(" WHERE FTD_Entity_ID=@FTD_Entity_ID");

                        parameter[0] = odbaccess.GetINParameter("@FTD_Entity_ID", i_udtPelroRio_Trade_Date.FTD_Entity_ID.ToString(), System.Data.DbType.Double);
                        parameter[1] = odbaccess.GetINParameter("@FTD_Unverifiedtransaction_Date", Core_Date.PelroRioDate(i_udtPelroRio_Trade_Date.FTD_Unverifiedtransaction_Date).ToString(), System.Data.DbType.String);
                        parameter[2] = odbaccess.GetINParameter("@FTD_Remark", i_udtPelroRio_Trade_Date.FTD_Remark, System.Data.DbType.String);
                        parameter[3] = odbaccess.GetINParameter("@FTD_Updated_By", i_udtPelroRio_Trade_Date.FTD_Updated_By, System.Data.DbType.String);

                        if (odbaccess.ExecuteSQL(strSQL.ToString(), parameter))
                        {
                            blnResult = true;
                            odbaccess.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            blnResult = false;
                            odbaccess.RollBackTransaction(true);
                        }
                    }
                    else if (I_strMode == "BZDTVY")
                    {
                        IDbDataParameter[] parameter = new IDbDataParameter[4];
                        strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date " + DB_Com_Methods.WRLC());
                        strSQL.AppendLine(" SET FTD_VerifiedYN =@FTD_VerifiedYN,");
                        // Here the stored unverified date is promoted to the transaction date, and
                        // the old transaction date becomes the previous date. No date is taken
                        // from the input in this mode.
                        strSQL.AppendLine(" FTD_Previous_date = FTD_Transaction_date,");
                        strSQL.AppendLine(" FTD_Transaction_date = FTD_UnverifiedTransaction_Date,");
                        strSQL.AppendLine(" FTD_Verified_Remark=@FTD_Remark,");
                        strSQL.AppendLine(" FTD_Verified_By=@FTD_Verified_By,");
                        strSQL.AppendLine(" FTD_Verified_At=getdate()");
                        strSQL.AppendLine(" WHERE FTD_Entity_ID=@FTD_Entity_ID");

                        parameter[0] = odbaccess.GetINParameter("@FTD_Entity_ID", i_udtPelroRio_Trade_Date.FTD_Entity_ID.ToString(), System.Data.DbType.Double);
                        // The verified flag is written exactly as supplied. The remark comes from
                        // FTD_Verifed_Remark, and the verifier from FTD_Verified_By.
                        parameter[1] = odbaccess.GetINParameter("@FTD_VerifiedYN", i_udtPelroRio_Trade_Date.FTD_VerifiedYN, System.Data.DbType.String);
                        parameter[2] = odbaccess.GetINParameter("@FTD_Remark", i_udtPelroRio_Trade_Date.FTD_Verifed_Remark, System.Data.DbType.String);
                        parameter[3] = odbaccess.GetINParameter("@FTD_Verified_By", i_udtPelroRio_Trade_Date.FTD_Verified_By, System.Data.DbType.String);


                        if (odbaccess.ExecuteSQL(strSQL.ToString(), parameter))
                        {
                            blnResult = true;
                            odbaccess.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            blnResult = false;
                            odbaccess.RollBackTransaction(true);
                        }
                    }
                    else if (I_strMode == "BZDTMS")
                    {
                        // In this mode the date comes from Transaction_Date through
                        // Convert.ToString, without Core_Date normalisation.
                        IDbDataParameter[] parameter = new IDbDataParameter[3];
                        strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date " + DB_Com_Methods.WRLC());
                        // With auto-verify the input replaces the transaction date and the old one
                        // shifts to the previous date. Without it, only the unverified date is set
                        // and the transaction and previous dates stay as they are.
                        if (sAutoVerifyBusinessDateRollover.ToUpper().ToString() == "Y" || sAutoVerifyBusinessDateRollover.ToUpper().ToString() == "YES")
                        {
                            strSQL.AppendLine(" SET FTD_Previous_date= FTD_Transaction_date,");
                            strSQL.AppendLine(" FTD_Transaction_date=@Transaction_Date,");
                        }
                        else
                        {
                            strSQL.AppendLine(" SET FTD_UnverifiedTransaction_Date=@Transaction_Date,");
                        }
                        strSQL.AppendLine(" FTD_Remark=@FTD_Remark,");
                        strSQL.AppendLine(" FTD_ActiveYN='Y',");
                        strSQL.AppendLine(" FTD_Updated_By=@FTD_Updated_By,");
                        strSQL.AppendLine(" FTD_Updated_At=getdate()");
                        if (sAutoVerifyBusinessDateRollover.ToUpper().ToString() == "Y" || sAutoVerifyBusinessDateRollover.ToUpper().ToString() == "YES")
                        {
                            strSQL.AppendLine(" ,FTD_VerifiedYN= 'Y'");
                            strSQL.AppendLine(",FTD_Verified_Remark='Autoverified',");
                            strSQL.AppendLine(" FTD_Verified_By=@FTD_Updated_By,");
                            strSQL.AppendLine(" FTD_Verified_At=getdate()");
                        }
                        else
                        {
                            strSQL.AppendLine(" ,FTD_VerifiedYN= 'N',");
                            strSQL.AppendLine(" FTD_Verified_Remark='',");
                            strSQL.AppendLine(" FTD_Verified_By='',");
                            strSQL.AppendLine(" FTD_Verified_At=NULL");
                        }
                        strSQL.AppendLine(" WHERE FTD_Entity_ID='" + i_udtPelroRio_Trade_Date.FTD_Entity_ID.ToString() + "'");

                        // Only three values are bound as parameters here. The entity id is written
                        // into the WHERE text above.
                        parameter[0] = odbaccess.GetINParameter("@Transaction_Date", Convert.ToString(i_udtPelroRio_Trade_Date.Transaction_Date), System.Data.DbType.String);
                        parameter[1] = odbaccess.GetINParameter("@FTD_Remark", i_udtPelroRio_Trade_Date.FTD_Remark, System.Data.DbType.String);
                        parameter[2] = odbaccess.GetINParameter("@FTD_Updated_By", i_udtPelroRio_Trade_Date.FTD_Updated_By, System.Data.DbType.String);

                        if (odbaccess.ExecuteSQL(strSQL.ToString(), parameter))
                        {
                            blnResult = true;
                            odbaccess.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            blnResult = false;
                            odbaccess.RollBackTransaction(true);
                        }
                    }
                    // The log copy is always written with action "U" and the updater's id, even in
                    // BZDTVY mode, where the verifier is stored separately. A mode other than the
                    // three leaves blnResult true, so only the log copy is written and true is
                    // returned.
                    if (blnResult)
                    {
                        if (blnAuditResult)
                        {
                            if (get_AuditTrail_SQL("U", i_udtPelroRio_Trade_Date.FTD_Entity_ID, i_udtPelroRio_Trade_Date.FTD_Updated_By) == true)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (get_AuditTrail_SQL("U", i_udtPelroRio_Trade_Date.FTD_Entity_ID, i_udtPelroRio_Trade_Date.FTD_Updated_By) == true)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        return blnResult;
                    }
                }
                else
                {
                    // With no row yet, only BZDTMT creates one. BZDTVY returns false, and any
                    // other mode returns true without writing.
                    if (I_strMode == "BZDTMT")
                    {
                        // This branch checks the flag in the opposite order from the branches
                        // above. "YES" and "Y" are accepted either way.
                        if (sAutoVerifyBusinessDateRollover.ToUpper().ToString() == "YES" || sAutoVerifyBusinessDateRollover.ToUpper().ToString() == "Y")
                        {
                            IDbDataParameter[] parameter = new IDbDataParameter[4];
                            strSQL.AppendLine(" INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date " + DB_Com_Methods.WRLC());
                            strSQL.AppendLine(" (FTD_Transaction_date,FTD_UnverifiedTransaction_Date,FTD_Remark,FTD_ActiveYN,FTD_Created_By,FTD_Created_At,FTD_Updated_By, FTD_Updated_At,FTD_Entity_ID ");
                            strSQL.AppendLine(" ,FTD_VerifiedYN");
                            strSQL.AppendLine(" ,FTD_Verified_Remark");
                            strSQL.AppendLine(" ,FTD_Verified_By");
                            strSQL.AppendLine(" ,FTD_Verified_At");
                            strSQL.AppendLine(" )");
                            strSQL.AppendLine(" VALUES ");
                            strSQL.AppendLine(" (");
                            // With auto-verify the input date fills both the transaction and the
                            // unverified columns. The row is marked verified by the creating user.
                            strSQL.AppendLine(" @Transaction_Date,");
                            strSQL.AppendLine(" @Transaction_Date,");
                            strSQL.AppendLine(" @FTD_Remark,");
                            strSQL.AppendLine(" 'Y',");
                            strSQL.AppendLine(" @FTD_Updated_By,");
                            strSQL.AppendLine(" getdate(),");
                            strSQL.AppendLine(" @FTD_Updated_By,");
                            strSQL.AppendLine(" getdate()");
                            strSQL.AppendLine(",@FTD_Entity_ID");
                            strSQL.AppendLine(",'Y'");
                            strSQL.AppendLine(",'Autoverified'");
                            strSQL.AppendLine(",@FTD_Updated_By");
                            strSQL.AppendLine(",getdate()");
                            strSQL.AppendLine(" )");

                            parameter[0] = odbaccess.GetINParameter("@FTD_Entity_ID", i_udtPelroRio_Trade_Date.FTD_Entity_ID.ToString(), System.Data.DbType.Double);
                            parameter[1] = odbaccess.GetINParameter("@Transaction_Date", i_udtPelroRio_Trade_Date.Transaction_Date.ToString(), System.Data.DbType.String);
                            // On the insert path the remark and the user id are passed through
                            // Core_String.gFixSQLString before being bound. The update paths above
                            // bind them unchanged.
                            parameter[2] = odbaccess.GetINParameter("@FTD_Remark", Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Remark), System.Data.DbType.String);
                            parameter[3] = odbaccess.GetINParameter("@FTD_Updated_By", Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Updated_By), System.Data.DbType.String);
                            if (odbaccess.ExecuteSQL(strSQL.ToString(), parameter))
                            {
                                blnResult = true;
                                odbaccess.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            else
                            {
                                blnResult = false;
                                odbaccess.RollBackTransaction(true);
                            }
                        }
                        else
                        {
                            IDbDataParameter[] parameter = new IDbDataParameter[4];
                            strSQL.AppendLine(" INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date " + DB_Com_Methods.WRLC());
                            strSQL.AppendLine(" (FTD_Transaction_date,FTD_UnverifiedTransaction_Date,FTD_Remark,FTD_ActiveYN,FTD_Created_By,FTD_Created_At,FTD_Updated_By, FTD_Updated_At,FTD_Entity_ID ");
                            strSQL.AppendLine(" ,FTD_VerifiedYN");
                            strSQL.AppendLine(" ,FTD_Verified_Remark");
                            strSQL.AppendLine(" ,FTD_Verified_By");
                            strSQL.AppendLine(" ,FTD_Verified_At");
                            strSQL.AppendLine(" )");
                            strSQL.AppendLine(" VALUES ");
                            strSQL.AppendLine(" (");
                            // Without auto-verify a new row has no transaction date yet. The input
                            // exists only as the unverified date until it is verified.
                            strSQL.AppendLine(" NULL,");
                            strSQL.AppendLine(" @Transaction_Date,");
                            strSQL.AppendLine(" @FTD_Remark,");
                            strSQL.AppendLine(" 'Y',");
                            strSQL.AppendLine(" @FTD_Updated_By,");
                            strSQL.AppendLine(" getdate(),");
                            strSQL.AppendLine(" @FTD_Updated_By,");
                            strSQL.AppendLine(" getdate()");
                            strSQL.AppendLine(",@FTD_Entity_ID");
                            strSQL.AppendLine(" ,'N'");
                            strSQL.AppendLine(" ,''");
                            strSQL.AppendLine(" ,''");
                            strSQL.AppendLine(" ,NULL");
                            strSQL.AppendLine(" )");

                            parameter[0] = odbaccess.GetINParameter("@FTD_Entity_ID", i_udtPelroRio_Trade_Date.FTD_Entity_ID.ToString(), System.Data.DbType.Double);
                            parameter[1] = odbaccess.GetINParameter("@Transaction_Date", i_udtPelroRio_Trade_Date.Transaction_Date.ToString(), System.Data.DbType.String);
                            parameter[2] = odbaccess.GetINParameter("@FTD_Remark", Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Remark), System.Data.DbType.String);
                            parameter[3] = odbaccess.GetINParameter("@FTD_Updated_By", Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Updated_By), System.Data.DbType.String);

                            if (odbaccess.ExecuteSQL(strSQL.ToString(), parameter))
                            {
                                blnResult = true;
                                odbaccess.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            else
                            {
                                blnResult = false;
                                odbaccess.RollBackTransaction(true);
                            }
                        }
                        // After an insert the log copy is tagged "I". A failed log write makes the
                        // method return false, although the insert has already been committed.
                        if (blnResult)
                        {
                            if (get_AuditTrail_SQL("I", i_udtPelroRio_Trade_Date.FTD_Entity_ID, i_udtPelroRio_Trade_Date.FTD_Updated_By) == true)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }

                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (I_strMode == "BZDTVY")
                    {
                        return false;
                    }
                    else
                    {
                        // blnResult is still at its initial value of true here, so this mode
                        // reports success without writing anything.
                        return blnResult;
                    }
                }
            }
            catch (Exception ex)
            {
                // This rolls back only the accessor's own transaction. Work already committed,
                // including a log copy written by get_AuditTrail_SQL, stays in place.
                odbaccess.RollBackTransaction(true);
                throw ex;
            }
        }
    }
}
