/*
 * Reads and writes currency pair groups and their currency mappings through a database accessor
 * that each method creates lazily into the shared oConn field. The write and mapping methods clear
 * that field in finally, while the plain reads keep it for later calls. Writes loop over the given
 * rows inside one transaction that commits only when every stored procedure call returns true, and
 * otherwise rolls back. Lookups call stored procedures or build SQL with database names from
 * PELRORIO_DBN, and the audit report assembles its filters from flags. Each method logs start and
 * end debug messages.
 */
using System;
using System.Linq;
using System.Text;
using Data = System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.CurrencyPairGroup.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;


using DC = PelroRio.Services.CurrencyPairGroup.DataContract;

using Dbmgr = PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.CurrencyPairGroup.DB_Provider
{
    /// <summary>
    /// Holds a logger and a cached accessor as instance state, so methods on one instance affect
    /// each other: when a method nulls oConn in finally, the next method opens a fresh accessor,
    /// which DB_InsertUpdateCurrrencyPairGroupMappingDetails depends on.
    /// </summary>
    public class DB_CurrencyPairGroup
    {
        #region --- Declaration ---
        /// <summary>
        /// DB_DisplayGridData and DB_GetMaxCurrencyPairIDGenerated reassign this shared builder,
        /// while DB_CheckDuplicate and DB_CurrencyPairGroupCurrencyPair declare a local of the same
        /// name that hides it.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Created on demand by whichever method finds it null. DB_CurrrencyPairGroupCcy opens it
        /// on the definition database and the others on the common database, so the target depends
        /// on which method created it.
        /// </summary>
        Dbmgr.IFINIQDBAccess oConn;
        Logger OLogger;
        #endregion

        /// <summary>
        /// Every method calls the logger in both try and finally, so a null logger throws on the
        /// first call.
        /// </summary>
        public DB_CurrencyPairGroup(Logger Olog)
        {
            OLogger = Olog;
        }

        /// <summary>
        /// Returns the table from USP_GetCurrencyPairGroup for one entity and mode, with both
        /// arguments trimmed. A null argument throws on ToString, and the exception is rethrown
        /// wrapped with the method name.
        /// </summary>
        internal Data.DataTable DB_DisplayGridData(string EntityID, string strMode)
        {
            Data.IDbDataParameter[] orParam = null;
            try
            {
                OLogger.LogDebugMessage("Start of method DB_DisplayGridData()");
                SQL = new StringBuilder();

                if (this.oConn == null)
                    this.oConn = Dbmgr.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(Dbmgr.DBN.CommonDBName);

                orParam = new Data.IDbDataParameter[2];
                orParam[0] = oConn.GetINParameter("@EntityID", EntityID.ToString().Trim(), Data.DbType.String);
                orParam[1] = oConn.GetINParameter("@strMode", strMode.ToString().Trim(), Data.DbType.String);
                return oConn.GetDataTableFromStProc("USP_GetCurrencyPairGroup", orParam);
            }
            catch (Exception ex)
            {
                // The wrapper's message carries the innermost cause's text, and the original
                // exception stays available as InnerException.
                throw new Exception("Error while : DB_DisplayGridData : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method DB_DisplayGridData()");
            }
        }
        /// <summary>
        /// Saves each queued group with USP_InsertUpdateCurrencyPairGroup inside one transaction
        /// and returns true only if every call succeeded. An empty array never sets bIsSaved, so it
        /// rolls back and returns false. Example: with three rows where the second call returns
        /// false, the loop stops, the first row is rolled back and the result is false.
        /// </summary>
        internal bool DB_InsertUpdateCurrencyPairGroup(DC.CurrencyPairGroup_DTO[] strAddQueue)
        {
            int i = 0;
            bool bIsSaved = false;
            Data.IDbDataParameter[] orParam = null;

            try
            {
                OLogger.LogDebugMessage("Start of method DB_InsertUpdateCurrencyPairGroup()");
                (strAddQueue).ToDataTable<DC.CurrencyPairGroup_DTO>();

                if (this.oConn == null)
                    this.oConn = Dbmgr.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(Dbmgr.DBN.CommonDBName);

                // The transaction spans every row, so either all rows commit or none do.
                oConn.BeginTransaction(Dbmgr.OnErrorAction.RollBack);
                for (i = 0; i <= strAddQueue.Length - 1; i++)
                {
                    orParam = new Data.IDbDataParameter[6];
                    orParam[0] = oConn.GetINParameter("@ID", strAddQueue[i].ID.ToString(), Data.DbType.String);
                    orParam[1] = oConn.GetINParameter("@CurrencyPairGroup", strAddQueue[i].CurrencyPairGroup.ToString(), Data.DbType.String);
                    // Created_By and Updated_By go through Convert.ToString, which gives an empty
                    // string for null instead of throwing; Priority is passed as is.
                    orParam[2] = oConn.GetINParameter("@EntityID", strAddQueue[i].Entity_Id.ToString(), Data.DbType.String);
                    orParam[3] = oConn.GetINParameter("@Created_By", Convert.ToString(strAddQueue[i].Created_By), Data.DbType.String);
                    orParam[4] = oConn.GetINParameter("@Updated_By", Convert.ToString(strAddQueue[i].Updated_By), Data.DbType.String);
                    orParam[5] = oConn.GetINParameter("@Priority", strAddQueue[i].Priority, Data.DbType.String);

                    if (oConn.ExecuteStoredProc("USP_InsertUpdateCurrencyPairGroup", orParam) == true)
                        bIsSaved = true;
                    else
                    {
                        bIsSaved = false;
                        // Leaving the loop with bIsSaved false is what triggers the rollback
                        // below.
                        break;
                    }
                }

                if (bIsSaved == true)
                {
                    oConn.CommitTransaction(Dbmgr.OnErrorAction.RollBack, true);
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
                // Rolls back any rows already executed, then rethrows with the method name.
                oConn.RollBackTransaction(true);
                throw new Exception("Error while : DB_InsertUpdateCurrencyPairGroup : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                // Clearing the cached accessor makes the next call on this instance open a new
                // one.
                oConn = null;
                OLogger.LogDebugMessage("End of method DB_InsertUpdateCurrencyPairGroup()");
            }
        }
        /// <summary>
        /// Applies verify, reject or delete to each queued group in one transaction, committed or
        /// rolled back at the end.
        /// </summary>
        internal bool DB_VerifyRejectDeleteCurrencyPairGroup(string strMode, string strVerifyReject, DC.CurrencyPairGroup_DTO[] strAddQueue)
        {
            int i = 0;
            bool bisSaved = false;
            Data.IDbDataParameter[] aParam = null;
            try
            {
                OLogger.LogDebugMessage("Start of method DB_VerifyRejectDeleteCurrencyPairGroup()");
                (strAddQueue).ToDataTable<DC.CurrencyPairGroup_DTO>();

                if (this.oConn == null)
                    this.oConn = Dbmgr.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(Dbmgr.DBN.CommonDBName);
                oConn.BeginTransaction(Dbmgr.OnErrorAction.RollBack);

                for (i = 0; i < strAddQueue.Length; i++)
                {
                    // strMode and strVerifyReject are the same for every row; only ID, Entity_Id,
                    // the user names and DeletePendingYN change per row.
                    aParam = new Data.IDbDataParameter[8];
                    aParam[0] = oConn.GetINParameter("@ID", strAddQueue[i].ID.ToString(), Data.DbType.String);
                    aParam[1] = oConn.GetINParameter("@Entity_Id", strAddQueue[i].Entity_Id.ToString(), Data.DbType.String);
                    aParam[2] = oConn.GetINParameter("@strMode", strMode.ToString(), Data.DbType.String);
                    aParam[3] = oConn.GetINParameter("@strVerifyReject", strVerifyReject.ToString(), Data.DbType.String);
                    aParam[4] = oConn.GetINParameter("@Verified_By", Convert.ToString(strAddQueue[i].Verified_By), Data.DbType.String);
                    aParam[5] = oConn.GetINParameter("@Rejected_By", Convert.ToString(strAddQueue[i].Rejected_By), Data.DbType.String);
                    aParam[6] = oConn.GetINParameter("@DeletePENDINGYN", strAddQueue[i].DeletePendingYN.ToString(), Data.DbType.String);
                    aParam[7] = oConn.GetINParameter("@Updated_By", strAddQueue[i].Updated_By.ToString(), Data.DbType.String);
                    if (oConn.ExecuteStoredProc("USP_VerifiedRejectedCurrencyPairGroup", aParam) == true)
                        bisSaved = true;
                    else
                    {
                        // The first false return stops the loop, and the whole batch is rolled
                        // back below.
                        bisSaved = false;
                        break;
                    }
                }

                if (bisSaved == true)
                {
                    this.oConn.CommitTransaction(Dbmgr.OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    this.oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                // Unlike the insert path, this rethrows the innermost exception itself rather than
                // a wrapper that names the method.
                throw ex.GetBaseException();
            }
            finally
            {
                aParam = null;
                this.oConn = null;
                OLogger.LogDebugMessage("End of method DB_VerifyRejectDeleteCurrencyPairGroup()");
            }
        }

        /// <summary>
        /// Returns true when another group of the same entity already uses this name. The row with
        /// the given ID is excluded, so an edited group does not match itself. Example: renaming ID
        /// 5 to a name held by ID 9 of the same entity returns true, while keeping its own name
        /// returns false.
        /// </summary>
        internal bool DB_CheckDuplicate(string ID, string EntityID, string CurrencyPairGroups)
        {
            Data.DataTable oDT = null;
            Data.IDbDataParameter[] orParam = null;
            StringBuilder SQL = null;
            try
            {
                OLogger.LogDebugMessage("Start of method DB_CheckDuplicate()");
                SQL = new StringBuilder();

                if (this.oConn == null)
                    this.oConn = Dbmgr.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(Dbmgr.DBN.CommonDBName);

                // The common database name and the WNLC() suffix are embedded in the text, and the
                // compared values go in as parameters.
                SQL.AppendLine(" select [CurrencyPairGroup] from " + Dbmgr.PELRORIO_DBN.Instance().CommonDBName + "..[CurrencyPairGroup] ").Append(Dbmgr.DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where CurrencyPairGroup = @CurrencyPairGroups");
                // NOT IN with a single parameter works as ID <> @ID.
                SQL.AppendLine(" AND ID NOT IN (@ID)  and Entity_Id = @EntityID ");

                orParam = new Data.IDbDataParameter[3];
                orParam[0] = oConn.GetINParameter("@ID", ID.ToString().Trim(), Data.DbType.String);
                orParam[1] = oConn.GetINParameter("@EntityID", EntityID.ToString().Trim(), Data.DbType.String);
                orParam[2] = oConn.GetINParameter("@CurrencyPairGroups", CurrencyPairGroups.ToString().Trim(), Data.DbType.String);

                oDT = oConn.GetDataTable(SQL.ToString(), orParam);

                // A null table and a table with zero rows both count as no duplicate.
                if (oDT != null && oDT.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_CheckDuplicate : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method DB_CheckDuplicate()");
            }
        }
        /// <summary>
        /// Lists active Standard FX pairs from CrossDef, distinct and ordered by Code. The accessor
        /// is opened on the common database, so the table is reached through its
        /// definition-database-qualified name.
        /// </summary>
        internal Data.DataTable DB_CurrencyPairGroupCurrencyPair()
        {
            StringBuilder SQL = null;
            try
            {
                OLogger.LogDebugMessage("Start of method DB_CurrencyPairGroupCurrencyPair()");

                SQL = new StringBuilder();

                if (this.oConn == null)
                    this.oConn = Dbmgr.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(Dbmgr.DBN.CommonDBName);

                SQL.AppendLine(" SELECT distinct ID ,Code ,AssetOrder ,TypeMarket ,ActivationFlag ,Asset2,Asset1 FROM " + Dbmgr.PELRORIO_DBN.Instance().DefinitionDBName + "..[CrossDef] ").Append(Dbmgr.DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE AssetOrder = 'Standard' AND TypeMarket = 'FX' AND ActivationFlag=1 Order By Code");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_CurrencyPairGroupCurrencyPair : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method DB_CurrencyPairGroupCurrencyPair()");
            }
        }
        #region CurrencyPairGroup Audit Report
        /// <summary>
        /// Returns audit rows from CurrencyPairGroup_Log for one entity, newest AuditID first, or
        /// null when none match. CASE expressions turn the action and old/new codes into words, and
        /// every code and label is passed as a parameter.
        /// </summary>
        internal Data.DataTable DB_CurrrencyPairGroup_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strSQL = null;
            string strIUD = null;
            string P_strSQL = null;
            string strInsertFlag = null;
            string P_strUpdateFlag = null;
            string strDeleteFlag = null;
            string strRInsertFlag = null;
            string strRUpdateFlag = null;
            string strRDeleteFlag = null;
            string strOldFlag = null;
            string strNewFlag = null;
            string strROldFlag = null;
            string strRNewFlag = null;
            Data.DataTable oAudit;
            Data.IDbDataParameter[] orParam = new Data.IDbDataParameter[14];

            try
            {
                OLogger.LogDebugMessage("Start of method DB_CurrrencyPairGroup_Rpt()");
                if (this.oConn == null)
                    this.oConn = Dbmgr.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(Dbmgr.DBN.CommonDBName);

                // 'All' leaves out the AuditActionBy filter, so in that case the login parameter
                // has no effect.
                if (I_strLogin == "All")
                {
                    P_strSQL = "";
                }
                else
                {
                    P_strSQL = " AND  AuditActionBy = @I_strLogin ";
                }
                // Builds the allowed IUDType plus Old_New_Flag pairs: IN for insert, DO for
                // delete, UO for update old and UN for update new. The ' ' entries at both ends
                // keep the list well formed when no flag is set and absorb the trailing comma.
                // Example: the insert and update-new flags give in  (' ', 'IN','UN', ' ').
                strIUD = " AND IUDType + Old_New_Flag in  (' ', ";
                if (I_blnInsertFlag == true)
                    strIUD = strIUD + "'IN',";
                if (I_blnDeleteFlag == true)
                    strIUD = strIUD + "'DO',";
                if (I_blnUpdateOldFlag == true)
                    strIUD = strIUD + "'UO',";
                if (I_blnUpdateNewFlag == true)
                    strIUD = strIUD + "'UN',";
                strIUD = strIUD + " ' ') ";

                // These are the codes and display labels the CASE expressions compare against and
                // return, passed as parameters rather than written into the SQL.
                strInsertFlag = "I";
                P_strUpdateFlag = "U";
                strDeleteFlag = "D";

                strRInsertFlag = "Insert";
                strRUpdateFlag = "Update";
                strRDeleteFlag = "Delete";

                strOldFlag = "O";
                strNewFlag = "N";
                strROldFlag = "Old";
                strRNewFlag = "New";

                strSQL = "";
                strSQL = strSQL + "SELECT [AuditID] ,[SequenceId],[ID] ,[Entity_Id] ,[CurrencyPairGroup] ,[Created_By]  ,[Updated_By] ,[Verify_YN]  ,[Verified_By] ,[Rejected_YN]  ,[Rejected_By] ,[DeletePendingYN] ,";
                strSQL = strSQL + " Action = CASE iudtype";
                strSQL = strSQL + " WHEN @strInsertFlag  THEN @strRInsertFlag ";
                strSQL = strSQL + " WHEN @strUpdateFlag  THEN @strRUpdateFlag ";
                strSQL = strSQL + " WHEN @strDeleteFlag  THEN @strRDeleteFlag END, ";
                strSQL = strSQL + " AuditIp,";

                strSQL = strSQL + " Old_New_Flag = CASE old_new_flag ";
                strSQL = strSQL + " WHEN @strOldFlag THEN @strROldFlag ";
                strSQL = strSQL + " WHEN @strNewFlag  THEN @strRNewFlag END, ";

                strSQL = strSQL + " Rejected_At,";
                strSQL = strSQL + " Verified_At,";
                strSQL = strSQL + " Created_At,Updated_At,";
                strSQL = strSQL + " AuditActionAt,";
                strSQL = strSQL + " AuditActionBy";

                strSQL = strSQL + " FROM " + Dbmgr.PELRORIO_DBN.Instance().CommonDBName + "..CurrencyPairGroup_Log " + Dbmgr.DB_Com_Methods.WNLC();
                strSQL = strSQL + " WHERE Entity_ID = @I_lngEntity ";
                // With the date flag, the first 11 characters of AuditActionAt are compared as a
                // date. Both bounds are parsed with style 106 (day, abbreviated month, year), so
                // callers must send that form. Without the flag, both dates still need non-null
                // values, because ToString is called on them.
                if (I_blnDateFlag == true)
                {
                    strSQL = strSQL + " AND";
                    strSQL = strSQL + " CONVERT(SMALLDATETIME,LEFT(AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date ,106) AND CONVERT(smalldatetime,@I_To_Date,106) ";
                }
                strSQL = strSQL + strIUD;

                strSQL = strSQL + P_strSQL;
                strSQL = strSQL + " ORDER BY AuditID desc  ";
                orParam[0] = oConn.GetINParameter("@strInsertFlag", strInsertFlag.ToString(), Data.DbType.String);
                orParam[1] = oConn.GetINParameter("@strUpdateFlag", P_strUpdateFlag.ToString(), Data.DbType.String);
                orParam[2] = oConn.GetINParameter("@strDeleteFlag", strDeleteFlag.ToString(), Data.DbType.String);
                orParam[3] = oConn.GetINParameter("@strRInsertFlag", strRInsertFlag.ToString(), Data.DbType.String);
                orParam[4] = oConn.GetINParameter("@strRUpdateFlag", strRUpdateFlag.ToString(), Data.DbType.String);
                orParam[5] = oConn.GetINParameter("@strRDeleteFlag", strRDeleteFlag.ToString(), Data.DbType.String);
                orParam[6] = oConn.GetINParameter("@strOldFlag", strOldFlag.ToString(), Data.DbType.String);
                orParam[7] = oConn.GetINParameter("@strNewFlag", strNewFlag.ToString(), Data.DbType.String);
                orParam[8] = oConn.GetINParameter("@strROldFlag", strROldFlag.ToString(), Data.DbType.String);
                orParam[9] = oConn.GetINParameter("@strRNewFlag", strRNewFlag.ToString(), Data.DbType.String);
                orParam[10] = oConn.GetINParameter("@I_From_Date", I_From_Date.ToString(), Data.DbType.String);
                orParam[11] = oConn.GetINParameter("@I_To_Date", I_To_Date.ToString(), Data.DbType.String);
                orParam[12] = oConn.GetINParameter("@I_strLogin", I_strLogin.ToString(), Data.DbType.String);
                // The entity id is sent as text, like every other parameter here.
                orParam[13] = oConn.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), Data.DbType.String);

                oAudit = oConn.GetDataTable(strSQL, orParam);
                // An empty result comes back as null rather than as an empty table, so callers
                // must check for null.
                if (oAudit.Rows.Count != 0)
                {
                    return oAudit;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_CurrrencyPairGroup_Rpt : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                strSQL = null;
                strIUD = null;
                P_strSQL = null;
                strInsertFlag = null;
                P_strUpdateFlag = null;
                strDeleteFlag = null;
                strRInsertFlag = null;
                strRUpdateFlag = null;
                strRDeleteFlag = null;
                strOldFlag = null;
                strNewFlag = null;
                strROldFlag = null;
                strRNewFlag = null;
                orParam = null;
                OLogger.LogDebugMessage("End of method DB_CurrrencyPairGroup_Rpt()");
            }
        }
        #endregion

        #region CurrencyPairGroupCcyMap
        /// <summary>
        /// Lists FX currencies (TypeMarket and TypeAsset both FX) from CrossDef, ordered by Code.
        /// It opens an accessor on the definition database only when oConn is null, and clears the
        /// field in finally.
        /// </summary>
        internal Data.DataTable DB_CurrrencyPairGroupCcy()
        {
            Data.DataTable dtCurrency = new Data.DataTable("DtCurrency");
            StringBuilder Sql = null;
            try
            {
                OLogger.LogDebugMessage("Start of method DB_CurrrencyPairGroupCcy()");
                Sql = new StringBuilder();
                if (this.oConn == null)
                    this.oConn = Dbmgr.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(Dbmgr.DBN.DefinitionDBName);

                Sql.AppendLine(" select [ID], [Code]  from " + Dbmgr.PELRORIO_DBN.Instance().DefinitionDBName + "..[CrossDef] ").Append(Dbmgr.DB_Com_Methods.WNLC());
                Sql.AppendLine(" Where TypeMarket = 'FX' ");
                Sql.AppendLine(" AND TypeAsset = 'FX' ");
                Sql.AppendLine(" Order by Code ");
                dtCurrency = oConn.GetDataTable(Sql.ToString());
                return dtCurrency;
            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                oConn = null;
                Sql = null;
                if (dtCurrency != null)
                    dtCurrency.Dispose();
                OLogger.LogDebugMessage("End of method DB_CurrrencyPairGroupCcy()");
            }
        }
        /// <summary>
        /// Returns mapping details from usp_GetCurrrencyPairGroupMappingDetails for a mode, entity
        /// and group ID. Arguments go in untrimmed, and the common database name is passed as an
        /// extra parameter.
        /// </summary>
        internal Data.DataTable DB_GetCurrrencyPairGroupMappingDetails(string Mode, string EntityID, string strID)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method DB_GetCurrrencyPairGroupMappingDetails()");

                if (this.oConn == null)
                    this.oConn = Dbmgr.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(Dbmgr.DBN.CommonDBName);

                Data.IDbDataParameter[] aParam = new Data.IDbDataParameter[4];
                aParam[0] = oConn.GetINParameter("@Mode", Mode, Data.DbType.String);
                aParam[1] = oConn.GetINParameter("@EntityID", EntityID, Data.DbType.String);
                aParam[2] = oConn.GetINParameter("@ID", strID, Data.DbType.String);
                aParam[3] = oConn.GetINParameter("@CommonDBName", Dbmgr.PELRORIO_DBN.Instance().CommonDBName, Data.DbType.String);

                return oConn.GetDataTableFromStProc("usp_GetCurrrencyPairGroupMappingDetails", aParam);

            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                oConn = null;
                OLogger.LogDebugMessage("End of method DB_GetCurrrencyPairGroupMappingDetails()");
            }

        }
        /// <summary>
        /// Saves currency mappings as maker entries through
        /// usp_InsertUpdateCurrrencyPairGroupMappingDetails_MAKER inside one transaction, and
        /// returns true only if every call succeeds. An empty array leaves ret false and rolls
        /// back. Rows without a group ID get the entity's highest existing group ID, which is
        /// written back into the caller's array.
        /// </summary>
        internal bool DB_InsertUpdateCurrrencyPairGroupMappingDetails(string Mode, string EntityID, string UserID, string IUDFlag, DC.DC_CurrencyPairGroup[] CurrencyPairGroupCcyMapData)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method DB_InsertUpdateCurrrencyPairGroupMappingDetails()");
                bool ret = false;
                Data.IDbDataParameter[] aParam;
                // This runs before the accessor is created and the transaction begins, because
                // DB_GetMaxCurrencyPairIDGenerated clears oConn in its finally. Called later, it
                // would drop the accessor that holds the open transaction.
                int ID = DB_GetMaxCurrencyPairIDGenerated(EntityID);

                if (this.oConn == null)
                    this.oConn = Dbmgr.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(Dbmgr.DBN.CommonDBName);

                oConn.BeginTransaction(Dbmgr.OnErrorAction.RollBack);

                for (int i = 0; i < CurrencyPairGroupCcyMapData.Length; i++)
                {
                    if ((CurrencyPairGroupCcyMapData[i].Mapping_ID == 0) && (IUDFlag == string.Empty))
                        IUDFlag = "I";
                    else if ((CurrencyPairGroupCcyMapData[i].Mapping_ID != 0) && (IUDFlag == string.Empty))
                        IUDFlag = "U";

                    // Rows with ID 0 all take the same value, the maximum read once before the
                    // loop.
                    if (CurrencyPairGroupCcyMapData[i].ID == 0)
                    {
                        CurrencyPairGroupCcyMapData[i].ID = ID;
                    }

                    aParam = new Data.IDbDataParameter[10];
                    aParam[0] = oConn.GetINParameter("@Mode", Mode, Data.DbType.String);
                    aParam[1] = oConn.GetINParameter("@UserID", UserID, Data.DbType.String);
                    aParam[2] = oConn.GetINParameter("@EntityID", EntityID, Data.DbType.String);
                    aParam[3] = oConn.GetINParameter("@IUD_Flag", IUDFlag, Data.DbType.String);
                    aParam[4] = oConn.GetINParameter("@Mapping_ID", CurrencyPairGroupCcyMapData[i].Mapping_ID.ToString(), Data.DbType.String);
                    aParam[5] = oConn.GetINParameter("@ID", CurrencyPairGroupCcyMapData[i].ID.ToString(), Data.DbType.String);
                    aParam[6] = oConn.GetINParameter("@Currency_ID", CurrencyPairGroupCcyMapData[i].Currency_ID.ToString(), Data.DbType.String);
                    aParam[7] = oConn.GetINParameter("@Verified_YN", CurrencyPairGroupCcyMapData[i].Verified_YN, Data.DbType.String);
                    aParam[8] = oConn.GetINParameter("@Rejected_YN", CurrencyPairGroupCcyMapData[i].Rejected_YN, Data.DbType.String);
                    aParam[9] = oConn.GetINParameter("@DeletePending_YN", CurrencyPairGroupCcyMapData[i].DeletePending_YN, Data.DbType.String);

                    ret = oConn.ExecuteStoredProc("usp_InsertUpdateCurrrencyPairGroupMappingDetails_MAKER", aParam);

                    if (ret == false)
                        break;
                    else
                    {
                        if (IUDFlag != "D")
                            IUDFlag = "";
                    }
                }

                if (ret == true)
                    oConn.CommitTransaction(Dbmgr.OnErrorAction.RollBack, true);
                else
                    oConn.RollBackTransaction(true);

                return ret;
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex.GetBaseException();
            }
            finally
            {
                oConn = null;
                OLogger.LogDebugMessage("End of method DB_InsertUpdateCurrrencyPairGroupMappingDetails()");
            }
        }
        /// <summary>
        /// Returns MAX(ID) from CurrencyPairGroup for the entity through ExecuteIntegerScalar. It
        /// reuses the shared SQL field and clears oConn in finally, so callers must obtain their
        /// accessor after calling it.
        /// </summary>
        private int DB_GetMaxCurrencyPairIDGenerated(string EntityID)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method DB_GetMaxCurrencyPairIDGenerated()");
                if (this.oConn == null)
                    this.oConn = Dbmgr.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(Dbmgr.DBN.CommonDBName);
                SQL = new StringBuilder();
                Data.IDbDataParameter[] parms;
                parms = new Data.IDbDataParameter[1];
                parms[0] = oConn.GetINParameter("@EntityID", EntityID, Data.DbType.String);

                SQL.AppendLine("SELECT MAX(ID) FROM ");
                SQL.AppendLine(Dbmgr.PELRORIO_DBN.Instance().CommonDBName + "..CurrencyPairGroup " + Dbmgr.DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE ");
                SQL.AppendLine("  Entity_ID  = @EntityID");

                return oConn.ExecuteIntegerScalar(SQL.ToString(), parms);
            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                oConn = null;
                OLogger.LogDebugMessage("End of method DB_GetMaxCurrencyPairIDGenerated()");
            }
        }

        /// <summary>
        /// Applies the checker action to each mapping ID with
        /// USP_VerifiedRejectedCurrencyPairGroupMapping_CHECKER inside one transaction, using the
        /// same mode, user and entity for every ID. It commits only if all calls return true, and
        /// an empty MappingID array rolls back and returns false.
        /// </summary>
        internal bool DB_VerifyRejectCurrencyPairGroupMappingDetails(string Mode, string VerifyRejectMode, string Entity_Id, string UserID, string[] MappingID)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method DB_VerifyRejectCurrencyPairGroupMappingDetails()");
                bool ret = false;

                if (this.oConn == null)
                    this.oConn = Dbmgr.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(Dbmgr.DBN.CommonDBName);
                oConn.BeginTransaction(Dbmgr.OnErrorAction.RollBack);
                
                Data.IDbDataParameter[] aParam;

                for (int iMapID = 0; iMapID < MappingID.Length; iMapID++)
                {
                    aParam = new Data.IDbDataParameter[5];
                    aParam[0] = oConn.GetINParameter("@Mode", Mode, Data.DbType.String);
                    aParam[1] = oConn.GetINParameter("@VerifyRejectMode", VerifyRejectMode, Data.DbType.String);
                    aParam[2] = oConn.GetINParameter("@UserID", UserID, Data.DbType.String);
                    aParam[3] = oConn.GetINParameter("@Entity_Id", Entity_Id, Data.DbType.String);
                    aParam[4] = oConn.GetINParameter("@Mapping_ID", MappingID[iMapID], Data.DbType.String);

                    ret = oConn.ExecuteStoredProc("USP_VerifiedRejectedCurrencyPairGroupMapping_CHECKER", aParam);

                    if (ret == false)
                        break;
                }

                if (ret == true)
                    oConn.CommitTransaction(Dbmgr.OnErrorAction.RollBack, true);
                else
                    oConn.RollBackTransaction(true);

                return ret;
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex.GetBaseException();
            }
            finally
            {
                oConn = null;
                OLogger.LogDebugMessage("End of method DB_VerifyRejectCurrencyPairGroupMappingDetails()");
            }
        }
        #endregion
    }
}
