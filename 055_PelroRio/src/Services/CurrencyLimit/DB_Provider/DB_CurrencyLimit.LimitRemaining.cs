/*
 * Reads and changes rows of a currency limit table through a database accessor in a maker-checker
 * flow. Rows are saved through a stored procedure or flagged as deleted, then a checker verifies
 * or rejects them, and they are read back for grids, for an archive table and for an audit log
 * report. Each method keeps its SQL text and accessor in the shared fields SQL and oConn. If oConn
 * is null it creates the accessor from the factory, and its finally block sets both fields to
 * null, so each call from outside starts with a new accessor. The four write methods open one
 * transaction, run one statement per input item, stop at the first statement that returns false,
 * and commit only when the last one run succeeded. Calls on one instance must not overlap, because
 * they share and clear the same two fields; DB_verify_Data restores oConn after its inner
 * CheckDeleteYNflag call for that reason.
 */
#region --> USING DIRECTIVES
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.CurrencyLimit;
#endregion

namespace PelroRio.Services.CurrencyLimit.DB_Provider
{
    /// <summary>
    /// This class contain all database methods used in CurrencyLimit Services.
    /// This is internal class.
    /// </summary>
    class DB_CurrencyLimit
    {
        /// <summary>
        /// Declaring new SQL string.
        /// </summary>
        StringBuilder SQL;

        /// <summary>
        /// Declaring new database object.
        /// </summary>
        IFINIQDBAccess oConn;

        #region -->INTERNAL METHODS

        #region -> DisplayGridData - Used to DisplayGridData

        /// <summary>
        /// This Method is used to DisplayGridData.
        /// </summary>
        internal DataTable DisplayGridData(string EntityID, string strmode)
        {
            // Returns one entity's rows in a view chosen by strmode, which is upper-cased before
            // it is compared: "VIEWER", "CHECKER", or any other value. A null strmode throws at
            // the first ToUpper call.
            IDbDataParameter[] InParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();


                if (oConn == null)
                {
                    // The accessor is created for DBN.DefinitionDBName, while the query text names
                    // its database through PELRORIO_DBN.Instance().DefinitionDBName with a
                    // three-part table name.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                if (strmode.ToUpper() == "VIEWER")
                {

                    // In viewer mode the CASE reports Verify_YN as 'Y' for a row still marked 'N'
                    // whose Limit is non-zero, so such a row shows as verified. getDate() stamps
                    // every returned row with the time of the read as RefreshAt.
                    SQL.AppendLine(" SELECT [ID],[Currency] , [Limit], [Actual_Utilised] , [LimitUtilized], [LimitRemaining],[Buy_LimitRemaining],[Sell_LimitRemaining],[LimitLastUtilizedAt],[ActiveYN],[BankCcyEqvt], [CreatedBy], [CreatedAt],[Highest_Utilized_Limit],getDate() as [RefreshAt], ( case  when ([Verify_YN]='N'   and limit <> 0) THEN 'Y'Else [Verify_YN] END )as [Verify_YN] , [Verified_At], [Verified_By], [Rejected_YN], [Rejected_At], [Rejected_By],[DeletedYN]");

                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".dbo.[Currencylimit] ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine("WHERE EntityID = @EntityID");
                    // A row is kept only when that same CASE yields 'Y'. A row with Verify_YN 'Y'
                    // passes, as does one with Verify_YN 'N' and Limit 500. One with 'N' and Limit
                    // 0 fails. A null Verify_YN gives a null CASE and fails whatever its Limit is.
                    SQL.AppendLine("AND (Verify_YN = 'Y' or Limit <> 0 )  and 'Y' =( case  when ([Verify_YN]='N' and limit <> 0) THEN 'Y' Else [Verify_YN] END )");
                }
                else
                {
                    //Unverified
                    SQL.AppendLine(" SELECT [ID],[Currency] , ISNULL([Unverfied_Limit],Limit) [Limit], [Actual_Utilised] , [LimitUtilized], ISNULL([LimitRemaining],[Unverfied_LimitRemaining]) [LimitRemaining] ,ISNULL([Buy_LimitRemaining],[Unverfied_Buy_LimitRemaining]) [Buy_LimitRemaining],ISNULL([Sell_LimitRemaining],[Unverfied_Sell_LimitRemaining]) [Sell_LimitRemaining]");

                    // The non-viewer modes show pending values. Limit is taken from
                    // Unverfied_Limit when that is not null, and from Limit otherwise. The three
                    // remaining amounts work the other way: they take the live column first and
                    // fall back to their Unverfied_ column only when the live one is null.
                    SQL.AppendLine(",[LimitLastUtilizedAt],[ActiveYN],[BankCcyEqvt], [CreatedBy], [CreatedAt],[Highest_Utilized_Limit],GETDATE() as [RefreshAt], [Verify_YN], [Verified_At], [Verified_By], [Rejected_YN], [Rejected_At], [Rejected_By],[DeletedYN]");

                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".dbo.[Currencylimit] ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine("WHERE EntityID = @EntityID");
                    // Only "CHECKER" narrows the rows. Any other non-viewer mode returns every row
                    // of the entity, whatever its flags.
                    if (strmode.ToUpper() == "CHECKER")
                    {
                        // AND binds tighter than OR, so this keeps rows that are neither verified
                        // nor rejected, counting null as 'N', plus every row flagged DeletedYN 'Y'
                        // whatever its other flags. The second group is the set of rows that
                        // DeleteCurrencyLimit leaves for a checker.
                        SQL.AppendLine("AND ((Verify_YN = 'N' OR Verify_YN is null)  and (Rejected_YN ='N'  OR Rejected_YN is null) or (DeletedYN ='Y'))");
                    }
                }

                // The same @EntityID parameter serves all three query texts. EntityID must be
                // non-null, because ToString() is called on it.
                InParam[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), InParam);
            }
            catch (Exception Exp)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                // Clearing both fields means the next call on this instance gets a new accessor
                // from the factory.
                oConn = null;
                SQL = null;
            }

        }

        #endregion

        #region -> CheckDuplicate - Used to CheckDuplicate

        /// <summary>
        /// This Method is used to CheckDuplicate.
        /// </summary>
        internal bool CheckDuplicate(string strCurrency, string ID)
        {
            // Returns true when another row already uses strCurrency, meaning a row with the same
            // Currency and a different ID. For example, saving "USD" with ID "7" returns true if a
            // row with ID "3" holds "USD", and false if the only "USD" row is ID "7" itself.
            DataTable dtData = null;
            try
            {
                IDbDataParameter[] InParam = new IDbDataParameter[3];
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                SQL.AppendLine(" select [Currency] from " + PELRORIO_DBN.Instance().DefinitionDBName + "..[Currencylimit] ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Currency = @strCurrency");
                // With one bound value, NOT IN (@ID) acts as ID <> @ID, so the row being edited
                // does not count as its own duplicate.
                SQL.AppendLine(" AND ID NOT IN (@ID) ");

                // strCurrency and ID must both be non-null, since ToString() on null throws before
                // any query runs.
                InParam[0] = oConn.GetINParameter("@strCurrency", strCurrency.ToString(), DbType.String);
                InParam[1] = oConn.GetINParameter("@ID", ID.ToString(), DbType.String);

                dtData = oConn.GetDataTable(SQL.ToString(), InParam);

                // Any returned row counts as a duplicate; a null table is treated the same as no
                // rows.
                if (dtData != null && dtData.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception Exp)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        #endregion


        #region -> DeleteCurrencyLimit

        /// <summary>
        ///  This Method is used to mark the currency limits as deleted.
        /// </summary>
        /// <param name="ip_address"></param>
        /// <param name="strAddQueue"></param>
        internal bool DeleteCurrencyLimit(string ip_address, CurrencyLimitSave[] strAddQueue)
        {
            // Flags each listed row as deleted and does not remove it. The row is removed later,
            // when DB_verify_Data finds DeletedYN 'Y' on it.
            int intidx = 0;
            bool blnSuccess = false;
            IDbDataParameter[] InParam = new IDbDataParameter[1];

            try
            {
                #region " Insert "

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                // One transaction covers all items, so either every update is committed or all of
                // them are rolled back together.
                oConn.BeginTransaction(OnErrorAction.DoNothing);
                // An empty array never enters the loop. blnSuccess stays false, so the method
                // rolls back and returns false.
                for (intidx = 0; intidx <= strAddQueue.Length - 1; intidx++)
                {
                    SQL = new StringBuilder();

                    SQL.AppendLine("Update " + PELRORIO_DBN.Instance().DefinitionDBName + "..[Currencylimit] ").Append(DB_Com_Methods.WRLC());
                    // Setting DeletedYN 'Y' and clearing the verify and reject fields puts the row
                    // into the CHECKER view of DisplayGridData as a pending deletion. The row
                    // stays in the viewer view only while its Limit is non-zero, because Verify_YN
                    // is now 'N'.
                    SQL.AppendLine("Set [DeletedYN] ='Y', [Verify_YN]='N',[Verified_At]=Null ,[Verified_By]='',[Rejected_YN]='N',[Rejected_At]=Null,[Rejected_By]=''");
                    SQL.AppendLine(" where ID=@ID");

                    InParam[0] = oConn.GetINParameter("@ID", strAddQueue[intidx].ID.ToString(), DbType.String);

                    // A false result from ExecuteSQL ends the loop, so items after it are never
                    // attempted. For example, with three items and the second one failing, only
                    // the first update ran, and it is rolled back.
                    if (oConn.ExecuteSQL(SQL.ToString(), InParam))
                    {
                        blnSuccess = true;
                    }
                    else
                    {
                        blnSuccess = false;
                        break;
                    }
                }

                #endregion
                // blnSuccess reflects only the last statement executed, which after a break is the
                // one that failed.
                if (blnSuccess)
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Exp)
            {
                // A thrown error rolls back the open transaction, and the original exception is
                // then passed on unchanged.
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion

        #region -> CheckCurrencyLimit - Used to CheckCurrencyLimit

        /// <summary>
        /// This Method is used to CheckCurrencyLimit.
        /// </summary>
        internal bool CheckCurrencyLimit(string CL_Id)
        {
            // Returns true when a row with ID CL_Id exists, whatever its flags. A null table or
            // zero rows give false.
            DataTable dtData = null;
            IDbDataParameter[] InParam = new IDbDataParameter[1];

            try
            {

                SQL = new StringBuilder();


                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                SQL.AppendLine(" select [ID] from " + PELRORIO_DBN.Instance().DefinitionDBName + "..[Currencylimit] ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where ID = @CL_Id");


                // CL_Id must be non-null, because ToString() is called on it.
                InParam[0] = oConn.GetINParameter("@CL_Id", CL_Id.ToString(), DbType.String);

                dtData = oConn.GetDataTable(SQL.ToString(), InParam);

                if (dtData != null && dtData.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception Exp)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion


        #region -> DB_GetBankBaseCurrency - Used to DB_GetBankBaseCurrency

        /// <summary>
        /// This Method is used to DB_GetBankBaseCurrency.
        /// </summary>
        internal string DB_GetBankBaseCurrency(string UserID)
        {
            // Reads the 'BankBaseCurrency' configuration value for UserID through
            // udf_GetConfigValue in the common database. No parameter is bound here.
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                // UserID is written into the text itself. A null becomes an empty string, and each
                // single quote is doubled so the value stays inside its SQL string literal; for
                // example ab'c is written as ab''c.
                SQL.AppendLine(" select " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.[udf_GetConfigValue]('BankBaseCurrency','" + (UserID ?? "").Replace("'", "''") + "') As BankEqvtCcy");
                // The query and the literal "SGD" are both handed to the accessor's
                // ExecuteStringScalar, and the string it returns is the method's result.
                return oConn.ExecuteStringScalar(SQL.ToString(), "SGD");
            }
            catch (Exception Exp)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion


        #region -> InsertUpdateCurrencylimit

        /// <summary>
        ///  This Method is used to Save the data.
        /// </summary>
        /// <param name="ip_address"></param>
        /// <param name="strAddQueue"></param>
        internal bool InsertUpdateCurrencylimit(string ip_address, CurrencyLimitSave[] strAddQueue)
        {
            // Saves each item through the stored procedure USP_InsertUpdateCurrencylimit, all
            // inside one transaction. Whether a row is inserted or updated is decided inside that
            // procedure, not in this code.
            int intidx = 0;
            bool blnSuccess = false;
            IDbDataParameter[] InParam = null;

            try
            {
                #region " Insert "

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                oConn.BeginTransaction(OnErrorAction.DoNothing);

                for (intidx = 0; intidx <= strAddQueue.Length - 1; intidx++)
                {

                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    }


                    // A new 11-element array is built for each item, since the parameter objects
                    // are created from that item's own values.
                    InParam = new IDbDataParameter[11];

                    // Every value is sent as DbType.String through ToString(), whatever the
                    // property type, so its text form is what the procedure receives. A null
                    // property makes ToString() throw; the catch then rolls back the whole batch.
                    InParam[0] = oConn.GetINParameter("@ID", strAddQueue[intidx].ID.ToString(), DbType.String);
                    InParam[1] = oConn.GetINParameter("@Currency", strAddQueue[intidx].Currency.ToString(), DbType.String);
                    InParam[2] = oConn.GetINParameter("@Limit", strAddQueue[intidx].Limit.ToString(), DbType.String);
                    InParam[3] = oConn.GetINParameter("@LimitRemaining", strAddQueue[intidx].LimitRemaining.ToString(), DbType.String);
                    InParam[4] = oConn.GetINParameter("@Buy_LimitRemaining", strAddQueue[intidx].Buy_LimitRemaining.ToString(), DbType.String);
                    InParam[5] = oConn.GetINParameter("@Sell_LimitRemaining", strAddQueue[intidx].Sell_LimitRemaining.ToString(), DbType.String);
                    InParam[6] = oConn.GetINParameter("@LimitLastUtilizedAt", strAddQueue[intidx].LimitLastUtilizedAt.ToString(), DbType.String);
                    InParam[7] = oConn.GetINParameter("@ActiveYN", strAddQueue[intidx].ActiveYN.ToString(), DbType.String);
                    InParam[8] = oConn.GetINParameter("@BankCcyEqvt", strAddQueue[intidx].BankCcyEqvt.ToString(), DbType.String);
                    InParam[9] = oConn.GetINParameter("@EntityID", strAddQueue[intidx].EntityID.ToString(), DbType.String);
                    InParam[10] = oConn.GetINParameter("@CreatedBy", strAddQueue[intidx].CreatedBy.ToString(), DbType.String);

                    // A false result from the procedure call ends the loop, and the remaining
                    // items are skipped.
                    if (oConn.ExecuteStoredProc("USP_InsertUpdateCurrencylimit", InParam))
                    {
                        blnSuccess = true;
                    }
                    else
                    {
                        blnSuccess = false;
                        break;
                    }
                }

                #endregion
                // The commit rule is the same as in DeleteCurrencyLimit: commit only when the last
                // call succeeded. An empty array therefore rolls back and returns false.
                if (blnSuccess)
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Exp)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion

        #region -> DisplayGridData_Archive - Used to DisplayGridData_Archive

        /// <summary>
        /// This Method is used to DisplayGridData_Archive.
        /// </summary>
        internal DataTable DisplayGridData_Archive(String EntityID)
        {
            // Returns all archived rows of one entity from CurrencyLimit_Archive, including when
            // and by whom each was archived. It applies no mode filter and uses no transaction.
            IDbDataParameter[] InParam = new IDbDataParameter[1];

            try
            {
                SQL = new StringBuilder();


                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                SQL.AppendLine(" Select [ID],[Currency] , [Limit], [LimitUtilized], [LimitRemaining],[LimitLastUtilizedAt],[ActiveYN],[BankCcyEqvt], [CreatedBy], [CreatedAt],[Highest_Utilized_Limit],[Archived_at],[Archived_by]");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().DefinitionDBName + "..[CurrencyLimit_Archive] ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("Where EntityID =@EntityID");

                // EntityID must be non-null, because ToString() is called on it.
                InParam[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), InParam);
            }
            catch (Exception Exp)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        #endregion

        #region -> DB_Currencylimit_Rpt - Used to DB_Currencylimit_Rpt

        /// <summary>
        /// This method is used to DB_Currencylimit_Rpt
        /// </summary>
        internal DataTable DB_Currencylimit_Rpt(Int64 I_lngEntity
            , String I_strLogin
            , String I_From_Date
            , String I_To_Date
            , Boolean I_blnDateFlag
            , Boolean I_blnInsertFlag
            , Boolean I_blnDeleteFlag
            , Boolean I_blnUpdateOldFlag
            , Boolean I_blnUpdateNewFlag
            )
        {
            // Builds an audit report from CurrencyLimit_Log for one entity, optionally filtered by
            // user, by date range and by kind of change. It returns null instead of an empty
            // table.
            string strSQLStmt = null;
            string strLoginSQL = null;
            string strSQLClause1 = null;
            string strInsertFlag = null;
            string strUpdateFlag = null;
            string strDeleteFlag = null;
            string strRInsertFlag = null;
            string strRUpdateFlag = null;
            string strRDeleteFlag = null;
            string strOldFlag = null;
            string strNewFlag = null;
            string strROldFlag = null;
            string strRNewFlag = null;
            DataTable dtblHistoryData = null;
            IDbDataParameter[] InParam = new IDbDataParameter[14];


            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                // Only the exact, case-sensitive text "All" turns off the user filter; any other
                // value must equal AuditActionBy.
                if (I_strLogin == "All")
                {
                    strLoginSQL = "";
                }
                else
                {
                    strLoginSQL = " AND  AuditActionBy = @I_strLogin ";
                }

                // Each log row is matched on its IUDType followed by its Old_New_Flag. The flags
                // add 'IN' for insert rows, 'DO' for delete rows, and 'UO' and 'UN' for the old
                // and new rows of an update.
                strSQLClause1 = " AND IUDType + Old_New_Flag in  (' ', ";

                if (I_blnInsertFlag)
                {
                    strSQLClause1 += "'IN',";
                }
                if (I_blnDeleteFlag)
                {
                    strSQLClause1 += "'DO',";
                }
                if (I_blnUpdateOldFlag)
                {
                    strSQLClause1 += "'UO',";
                }
                if (I_blnUpdateNewFlag)
                {
                    strSQLClause1 += "'UN',";
                }

                // The ' ' entries at both ends keep the list valid around the trailing comma. With
                // only the insert and update-new flags set, the list is (' ', 'IN','UN', ' ').
                // With no flags set it is (' ',  ' '), and no IN, DO, UO or UN row is returned.
                strSQLClause1 += " ' ') ";

                // These codes and labels are bound as parameters. The CASE expressions below use
                // them to turn IUDType I, U and D into Insert, Update and Delete, and Old_New_Flag
                // O and N into Old and New. Any other code gives null.
                strInsertFlag = "I";
                strUpdateFlag = "U";
                strDeleteFlag = "D";
                strRInsertFlag = "Insert";
                strRUpdateFlag = "Update";
                strRDeleteFlag = "Delete";
                strOldFlag = "O";
                strNewFlag = "N";
                strROldFlag = "Old";
                strRNewFlag = "New";

                strSQLStmt = "";

                strSQLStmt += "SELECT [ID] ,[Currency],[Limit],[LimitUtilized],[Actual_Utilised],[LimitRemaining],[Buy_LimitRemaining],[Sell_LimitRemaining],[ActiveYN],[BankCcyEqvt],[EntityID],[CreatedBy],[Highest_Utilized_Limit],[Highest_Utilized_Limit_at],[Highest_Utilized_Limit_by],[Verify_YN], [Verified_By], [Rejected_YN], [Rejected_By],[DeletedYN],AuditID,";
                strSQLStmt += " Action = CASE iudtype";
                strSQLStmt += " WHEN @strInsertFlag  THEN @strRInsertFlag ";
                strSQLStmt += " WHEN @strUpdateFlag  THEN @strRUpdateFlag ";
                strSQLStmt += " WHEN @strDeleteFlag  THEN @strRDeleteFlag END, ";


                strSQLStmt += " AuditIP,";

                // The output column keeps the name Old_New_Flag, but it holds the Old or New label
                // rather than the code.
                strSQLStmt += " Old_New_Flag = CASE old_new_flag ";
                strSQLStmt += " WHEN @strOldFlag THEN @strROldFlag ";
                strSQLStmt += " WHEN @strNewFlag  THEN @strRNewFlag END, ";

                strSQLStmt += " LimitLastUtilizedAt, ";
                strSQLStmt += " Rejected_At,";
                strSQLStmt += " Verified_At,";
                strSQLStmt += " CreatedAt,";
                

                strSQLStmt += " AuditActionAt,";
                strSQLStmt += " AuditActionBy";
                

                strSQLStmt += " AuditActionBy";


                strSQLStmt += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName  + "..CurrencyLimit_Log " + DB_Com_Methods.WNLC();
                // I_lngEntity is compared through a string parameter, because the Int64 is
                // converted with ToString() when it is bound.
                strSQLStmt += " WHERE EntityID = @I_lngEntity ";

                if (I_blnDateFlag)
                {
                    strSQLStmt += " AND";
                    // Style 106 tells CONVERT to read the bound From and To texts in the dd mon
                    // yyyy form, and BETWEEN includes both ends. Only the first 11 characters of
                    // AuditActionAt are converted, so the comparison is made on that leading text
                    // rather than on the full value.
                    strSQLStmt += " CONVERT(SMALLDATETIME,LEFT(AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date ,106) AND CONVERT(smalldatetime,@I_To_Date,106) ";
                }

                strSQLStmt += strSQLClause1;

                strSQLStmt += strLoginSQL;

                // Rows are sorted by action time, then by SequenceId and AuditId. Within one audit
                // entry the descending flag order puts the old row before the new one.
                strSQLStmt += " ORDER BY AuditActionAt,SequenceId,AuditId,Old_New_Flag desc  ";

                InParam[0] = oConn.GetINParameter("@strInsertFlag", strInsertFlag.ToString(), DbType.String);
                InParam[1] = oConn.GetINParameter("@strUpdateFlag", strUpdateFlag.ToString(), DbType.String);
                InParam[2] = oConn.GetINParameter("@strDeleteFlag", strDeleteFlag.ToString(), DbType.String);
                InParam[3] = oConn.GetINParameter("@strRInsertFlag", strRInsertFlag.ToString(), DbType.String);
                InParam[4] = oConn.GetINParameter("@strRUpdateFlag", strRUpdateFlag.ToString(), DbType.String);
                InParam[5] = oConn.GetINParameter("@strRDeleteFlag", strRDeleteFlag.ToString(), DbType.String);
                InParam[6] = oConn.GetINParameter("@strOldFlag", strOldFlag.ToString(), DbType.String);
                InParam[7] = oConn.GetINParameter("@strNewFlag", strNewFlag.ToString(), DbType.String);
                InParam[8] = oConn.GetINParameter("@strROldFlag", strROldFlag.ToString(), DbType.String);
                InParam[9] = oConn.GetINParameter("@strRNewFlag", strRNewFlag.ToString(), DbType.String);

                // All 14 parameters are bound on every call, including the dates and the login
                // when their filters are off. None of these inputs may therefore be null.
                InParam[10] = oConn.GetINParameter("@I_From_Date", I_From_Date.ToString(), DbType.String);
                InParam[11] = oConn.GetINParameter("@I_To_Date", I_To_Date.ToString(), DbType.String);
                InParam[12] = oConn.GetINParameter("@I_strLogin", I_strLogin.ToString(), DbType.String);
                InParam[13] = oConn.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), DbType.String);

                dtblHistoryData = oConn.GetDataTable(strSQLStmt, InParam);

                // Zero rows give null, so callers must test for null rather than for an empty
                // table.
                if (dtblHistoryData.Rows.Count != 0)
                {
                    return dtblHistoryData;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Exp)
            {
                // Any failure is rethrown as a plain Exception whose message is the prefix
                // followed directly by the original message. The original exception is not
                // attached as an inner exception.
                throw new Exception("Exception During DB_Currencylimit_Rpt" + Exp.Message);
            }
            finally
            {

                strSQLStmt = null;
                strLoginSQL = null;
                strSQLClause1 = null;
                strInsertFlag = null;
                strUpdateFlag = null;
                strDeleteFlag = null;
                strRInsertFlag = null;
                strRUpdateFlag = null;
                strRDeleteFlag = null;
                strOldFlag = null;
                strNewFlag = null;
                strROldFlag = null;
                strRNewFlag = null;
                InParam = null;
            }
        }

        #endregion


        #region -> DB_verify_Data

        /// <summary>
        ///  This Method is used to verify the data.
        /// </summary>
        /// <param name="strAddQueue"></param>
        internal bool DB_verify_Data(CurrencyLimitSave[] strAddQueue)
        {
            // Approves each item inside one transaction. A row flagged DeletedYN 'Y' is removed
            // for good. Any other row has its Unverfied_ values copied into the live columns and
            // receives the verifier details from the item.
            int intidx = 0;
            bool blnSuccess = false;
            IDbDataParameter[] InParam = new IDbDataParameter[4];
            try
            {
                #region " Insert "

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                oConn.BeginTransaction(OnErrorAction.DoNothing);
                for (intidx = 0; intidx <= strAddQueue.Length - 1; intidx++)
                {
                    // Because oConn is already set when CheckDeleteYNflag runs, that method
                    // queries through this same accessor instead of creating its own.
                    IFINIQDBAccess oTranConn = oConn;
                    bool blnDeleted;
                    try
                    {
                        blnDeleted = CheckDeleteYNflag(strAddQueue[intidx].ID);
                    }
                    finally
                    {
                        // CheckDeleteYNflag clears the shared oConn field, so the accessor that
                        // holds the open transaction is put back.
                        oConn = oTranConn;
                    }
                    if (blnDeleted)
                    {
                        // CheckDeleteYNflag sets the shared oConn field to null in its finally
                        // block, and it is restored above. The accessor is obtained here only if still null.
                        if (oConn == null)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        }
                        IDbDataParameter[] DelParam = new IDbDataParameter[1];
                        SQL = new StringBuilder();
                        SQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().DefinitionDBName + "..[Currencylimit] ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine(" where ID=@ID");

                        // The deleting branch binds only the ID, and no live or Unverfied_ values
                        // are consulted before the row is removed.
                        DelParam[0] = oConn.GetINParameter("@ID", strAddQueue[intidx].ID, DbType.String);

                        if (oConn.ExecuteSQL(SQL.ToString(), DelParam))
                        {
                            blnSuccess = true;
                        }
                        else
                        {
                            blnSuccess = false;
                            break;
                        }
                    }
                    else
                    {

                        // This is the same re-check as above, in case oConn is still null on
                        // this path too.
                        if (oConn == null)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        }
                        SQL = new StringBuilder();

                        SQL.AppendLine("Update " + PELRORIO_DBN.Instance().DefinitionDBName + "..[Currencylimit] ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine("SET ");
                        // Copying the Unverfied_ columns makes the pending values live. If an
                        // Unverfied_ column is null, the live column it feeds becomes null too.
                        SQL.AppendLine("Limit = Unverfied_Limit ");
                        SQL.AppendLine(",LimitRemaining = Unverfied_LimitRemaining");
                        SQL.AppendLine(",Buy_LimitRemaining = Unverfied_Buy_LimitRemaining");
                        SQL.AppendLine(",Sell_LimitRemaining = Unverfied_Sell_LimitRemaining");
                        // Verify_YN, Verified_At and Verified_By come from the item as text, and
                        // DeletedYN is reset to 'N' so the row leaves the pending-deletion state.
                        SQL.AppendLine(",Verify_YN = @Verify_YN ");
                        SQL.AppendLine(",Verified_At = @Verified_At ");
                        SQL.AppendLine(",Verified_By = @Verified_By ");
                        SQL.AppendLine(",DeletedYN = 'N' ");
                        SQL.AppendLine(" WHERE ID=@ID");

                        // InParam is reused for every item; its four slots are overwritten each
                        // time, and a null property throws and rolls back the batch.
                        InParam[0] = oConn.GetINParameter("@ID", strAddQueue[intidx].ID.ToString(), DbType.String);
                        InParam[1] = oConn.GetINParameter("@Verify_YN", strAddQueue[intidx].Verify_YN.ToString(), DbType.String);
                        InParam[2] = oConn.GetINParameter("@Verified_At", strAddQueue[intidx].Verified_At.ToString(), DbType.String);
                        InParam[3] = oConn.GetINParameter("@Verified_By", strAddQueue[intidx].Verified_By.ToString(), DbType.String);

                        if (oConn.ExecuteSQL(SQL.ToString(), InParam))
                        {
                            blnSuccess = true;
                        }
                        else
                        {
                            blnSuccess = false;
                            break;
                        }
                    }
                }

                #endregion
                // The commit depends only on the last statement run, and an empty array rolls back
                // and returns false.
                if (blnSuccess)
                {

                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Exp)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region -> CheckDeleteYNflag - Used to CheckDeleteYNflag

        /// <summary>
        /// This Method is used to CheckDeleteYNflag.
        /// </summary>
        internal bool CheckDeleteYNflag(string Curr_Id)
        {
            // Returns true only when the row with ID Curr_Id exists and is flagged DeletedYN 'Y'.
            // A missing row and a row with any other flag both give false. It builds its query in
            // the local sbSQL rather than the shared SQL field, so a caller's SQL text is left
            // alone.
            DataTable dtData = null;
            StringBuilder sbSQL;
            IDbDataParameter[] InParam = new IDbDataParameter[1];

            try
            {
                sbSQL = new StringBuilder();

                // When called from DB_verify_Data, oConn is already set, so the query runs through
                // the caller's accessor rather than a new one.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                sbSQL.AppendLine(" select [ID] from " + PELRORIO_DBN.Instance().DefinitionDBName + "..[Currencylimit] ").Append(DB_Com_Methods.WNLC());
                sbSQL.AppendLine(" Where ID = @Curr_Id AND DeletedYN = 'Y'");

                InParam[0] = oConn.GetINParameter("@Curr_Id", Curr_Id, DbType.String);

                dtData = oConn.GetDataTable(sbSQL.ToString(), InParam);
                // A null table is treated as no match.
                if (dtData != null && dtData.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception Exp)
            {
                throw;
            }
            finally
            {
                // Clearing oConn here also clears it for a caller in the middle of a loop, which
                // is why DB_verify_Data restores it after the call.
                oConn = null;
                sbSQL = null;
            }
        }

        #endregion

        #region -> DB_Reject_Data

        /// <summary>
        ///  This Method is used to reject the data.
        /// </summary>
        /// <param name="strAddQueue"></param>
        internal bool DB_Reject_Data(CurrencyLimitSave[] strAddQueue)
        {
            // Records a rejection on each item's row inside one transaction, taking Rejected_YN,
            // Rejected_At and Rejected_By from the item.
            int intidx = 0;
            bool blnSuccess = false;
            // The four-slot array is allocated once and its slots are overwritten for each item.
            IDbDataParameter[] InParam = new IDbDataParameter[4];
            try
            {
                #region " Insert "

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                oConn.BeginTransaction(OnErrorAction.DoNothing);
                for (intidx = 0; intidx <= strAddQueue.Length - 1; intidx++)
                {

                    SQL = new StringBuilder();

                    SQL.AppendLine("Update " + PELRORIO_DBN.Instance().DefinitionDBName + "..[Currencylimit] ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine("set ");
                    SQL.AppendLine("Rejected_YN = @Rejected_YN ");
                    SQL.AppendLine(",Rejected_At = @Rejected_At ");
                    SQL.AppendLine(",Rejected_By = @Rejected_By ");
                    // Resetting DeletedYN to 'N' means rejecting a row that DeleteCurrencyLimit
                    // had flagged cancels the pending deletion. The live and Unverfied_ columns
                    // are left as they are.
                    SQL.AppendLine(",DeletedYN = 'N' ");
                    SQL.AppendLine(" where ID=@ID");

                    // Every value is passed through ToString(), so a null property throws; the
                    // catch then rolls back all items.
                    InParam[0] = oConn.GetINParameter("@ID", strAddQueue[intidx].ID.ToString(), DbType.String);
                    InParam[1] = oConn.GetINParameter("@Rejected_YN", strAddQueue[intidx].Rejected_YN.ToString(), DbType.String);
                    InParam[2] = oConn.GetINParameter("@Rejected_At", strAddQueue[intidx].Rejected_At.ToString(), DbType.String);
                    InParam[3] = oConn.GetINParameter("@Rejected_By", strAddQueue[intidx].Rejected_By.ToString(), DbType.String);

                    if (oConn.ExecuteSQL(SQL.ToString(), InParam))
                    {
                        blnSuccess = true;
                    }
                    else
                    {
                        blnSuccess = false;
                        break;
                    }
                }

                #endregion
                // The commit rule is the same as in the other write methods: commit only when the
                // last update succeeded, and an empty array rolls back and returns false.
                if (blnSuccess)
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Exp)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion
        #endregion

        #region -->PRIVATE METHODS


        #endregion


    }
}
