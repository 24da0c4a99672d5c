/*
 * Builds and runs the SQL behind the currency-pair trader service: lookups of logins, entities,
 * currency pairs and existing mappings, writes that rewrite a trader's pair mappings, and an audit
 * report over the mapping log. Each method obtains a fresh accessor from the database factory for
 * either the common or the DCD database. It binds caller values as string parameters and returns a
 * DataTable or nothing. Database names come from PELRORIO_DBN and are concatenated into the query
 * text. Write methods commit each statement in its own transaction, so a delete and the inserts
 * after it are not atomic together.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Security.Cryptography;

namespace PelroRio.Services.CPT.DB_Provider
{
    /// <summary>
    /// Has no fields and caches nothing between calls, so its methods may be called in any order.
    /// </summary>
    internal class CurrencyPairTrader
    {
        internal DataTable DB_Get_Login(int Entity_Id)
        {
            StringBuilder strQuery = null;
            IFINIQDBAccess oDB = null;
            DataTable dt = new DataTable("dtlogin");
            oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] vcParms = new IDbDataParameter[1] { null };

            try
            {
                strQuery = new StringBuilder();

                strQuery.AppendLine(" Select LG.L_ID ");
                // All three tables are read from the common database, and WNLC() is appended after
                // each table name the same way throughout this class.
                strQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..login LG " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CommonDBName + "..Users UR  " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM  " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                // Only active logins that are members of the given entity are returned.
                strQuery.AppendLine(" Where LG.Active=1 AND EMM.entity_id=@Entity_Id ");
                strQuery.AppendLine(" AND LG.U_ID = UR.U_ID AND EMM.member_ID=LG.L_ID AND UR.Role  ");
                // Users whose role is any of these six are excluded, and the remaining logins come
                // back ordered by login id.
                strQuery.AppendLine(" NOT IN ( 'SysAdm', 'SysAut', 'SysReg', 'EntAut', 'EntAdm', 'EntReg' ) ORDER BY LG.L_ID ");

                // The integer id is sent as a string parameter and left to the database to compare
                // with entity_id.
                vcParms[0] = oDB.GetINParameter("@Entity_Id", Entity_Id.ToString(), DbType.String);

                dt = oDB.GetDataTable(strQuery.ToString(), vcParms);

                return dt;
            }
            catch (Exception ex)
            {
                // The caught exception object itself is rethrown, so the service wrapper still
                // reaches the original message through GetBaseException.
                throw ex;
            }
            finally
            {
                oDB = null;
                strQuery = null;
            }
        }

        internal DataTable DB_Get_Entity(string strEntityName, string strCSV_MappedEntities)
        {
            StringBuilder strQuery = null;
            IFINIQDBAccess oDB = null;
            DataTable dt = new DataTable("dtEntity");
            try
            {
                oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The comparison ignores case and surrounding spaces, so "SysAdm " and "sysadm"
                // both select the unrestricted list; a null name throws here and is rewrapped in
                // the catch below.
                if (strEntityName.ToUpper().Trim() == "SYSADM")
                {

                    strQuery = new StringBuilder();
                    // Only entities flagged both active and verified are listed.
                    strQuery.AppendLine(" select Entity_Id,Entity_Name,Entity_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master  " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + " where activeyn='y' and verifyyn='y' ");
                    // Entities whose names match these administrative roles are dropped from the
                    // unrestricted list.
                    strQuery.AppendLine(" AND Entity_Name NOT IN ('SysAdm','SysAut','EntAdm','EntAut','SupAdm','SupAut','SysReg') ");
                    strQuery.AppendLine(" order by entity_name");
                }
                else
                {
                    strQuery = new StringBuilder();
                    strQuery.AppendLine("Select Entity_Id,Entity_Code,Entity_Name ");
                    strQuery.AppendLine(" FROM ");
                    strQuery.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ");
                    strQuery.AppendLine(" WHERE ");
                    // ParmsToList splits the comma-separated id list, so "4,9" limits the result
                    // to entities 4 and 9; the function is taken from the dbo schema of the
                    // connected database.
                    strQuery.AppendLine(" Entity_ID in (  SELECT Value FROM [dbo].[ParmsToList](@strMappedEntities,',') ) order by entity_name");
                }
                IDbDataParameter[] vcParms = new IDbDataParameter[2];
                // Bound in both branches, though only the restricted query refers to it.
                vcParms[0] = oDB.GetINParameter("@strMappedEntities", strCSV_MappedEntities, DbType.String);


                dt = oDB.GetDataTable(strQuery.ToString(), vcParms);
                return dt;
            }
            catch (Exception ex)
            {
                // Replaces the exception with a new one that carries only this prefix plus the
                // message, so the original type and stack trace are not passed on.
                throw new Exception("Error while : DB_Get_Entity : " + ex.Message);
            }
            finally
            {
                oDB = null;
            }
        }

        internal DataTable DB_Get_CurrrencyPairs()
        {
            StringBuilder strQuery = null;
            IFINIQDBAccess oDB = null;
            DataTable dt = new DataTable("dtlogin");
            // Currency pairs are read through the DCD database accessor rather than the common
            // one, and CrossDef is left unqualified so it resolves in that database.
            oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);


            try
            {
                strQuery = new StringBuilder();
                strQuery.AppendLine(" Select CODE,ID ");
                strQuery.AppendLine(" FROM CrossDef" + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                // Only active FX entries of the Standard asset order are returned, as CODE and ID
                // sorted alphabetically by code.
                strQuery.AppendLine(" Where TypeAsset = 'FX' ");
                strQuery.AppendLine(" AND AssetOrder = 'Standard'  ");
                strQuery.AppendLine(" AND Activationflag = 1 ");
                strQuery.AppendLine(" ORDER BY Code ASC ");

                dt = oDB.GetDataTable(strQuery.ToString());
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                strQuery = null;
            }
        }

        internal DataTable DB_Get_Mapping(int Entity_Id, string strloginname)
        {
            StringBuilder strQuery = null;
            IFINIQDBAccess oDB = null;
            DataTable dt = new DataTable("dtlogin");
            oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] vcParms = new IDbDataParameter[2] { null, null };

            try
            {
                strQuery = new StringBuilder();
                strQuery.AppendLine(" Select AP_Pair_Id ");

                strQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Asset_Pair_Trader_Map " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strQuery.AppendLine(" Where AP_Trader_ID=@strloginname ");
                // Only active ('Y') rows for this trader and entity are returned, one AP_Pair_Id
                // per row.
                strQuery.AppendLine(" AND AP_Entity_ID =@Entity_Id AND AP_ActiveYN_Flag = 'Y'  ");
                vcParms[0] = oDB.GetINParameter("@Entity_Id", Entity_Id.ToString(), DbType.String);
                vcParms[1] = oDB.GetINParameter("@strloginname", strloginname, DbType.String);


                dt = oDB.GetDataTable(strQuery.ToString(), vcParms);

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                strQuery = null;
            }
        }


        internal void SaveCurrenyPairTraderMapping(string loginname, string PairID, string EntityID, string User)
        {
            StringBuilder strQuery = null;
            IFINIQDBAccess oDB;

            string[] arrRec = null;
            try
            {

                oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] vcParms = new IDbDataParameter[4] { null, null, null, null };

                // This first transaction covers only the delete.
                oDB.BeginTransaction(OnErrorAction.RollBack);

                strQuery = new StringBuilder();
                strQuery.AppendLine("DELETE From " + PELRORIO_DBN.Instance().CommonDBName + "..Asset_Pair_Trader_Map WITH(ROWLOCK) ");
                // The delete matches on trader only, so the login's mappings under every entity
                // are removed, not just those for EntityID.
                strQuery.AppendLine(" WHERE AP_Trader_ID=@loginname ");



                vcParms[0] = oDB.GetINParameter("@loginname", loginname, DbType.String);


                // ExecuteSQL's boolean result decides between commit and rollback; on rollback the
                // method still goes on to the inserts.
                if (oDB.ExecuteSQL(strQuery.ToString(), vcParms) == true)
                {
                    oDB.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    oDB.RollBackTransaction(true);
                }


                // An empty PairID leaves the trader with no mappings after the delete. Otherwise a
                // value such as "3,7" is split into "3" and "7", and each gets its own insert.
                if (PairID != "")
                {
                    arrRec = PairID.Split(',');
                    foreach (string recxx in arrRec)
                    {
                        // Each insert runs in its own transaction, so a failure on one pair does
                        // not undo pairs already committed.
                        oDB.BeginTransaction(OnErrorAction.RollBack);

                        strQuery = new StringBuilder();
                        strQuery.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Asset_Pair_Trader_Map with (ROWLOCK) ");
                        strQuery.AppendLine(" (\tAP_Id, ");
                        strQuery.AppendLine(" AP_Pair_ID,  ");
                        strQuery.AppendLine("AP_Trader_ID, ");
                        strQuery.AppendLine("AP_ActiveYN_Flag, ");
                        strQuery.AppendLine("AP_Entity_ID, ");
                        strQuery.AppendLine("AP_Created_At\t, ");
                        strQuery.AppendLine("AP_Created_By\t) ");
                        // The next AP_Id is computed inline as one more than the current maximum,
                        // or 1 for an empty table; with a highest id of 41 the new row gets 42.
                        // The maximum is read with NOLOCK.
                        strQuery.AppendLine(" VALUES ( ( SELECT CASE WHEN MAX(AP_Id) IS NULL THEN 1\tELSE MAX(AP_Id) + 1 END ");
                        strQuery.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Asset_Pair_Trader_Map WITH (NOLOCK) ), ");
                        // The pair id is bound under the name @tenor, and that value is what is
                        // stored in AP_Pair_ID.
                        strQuery.AppendLine(" @tenor, ");
                        strQuery.AppendLine(" @loginname,");
                        strQuery.AppendLine(" 'Y', ");
                        strQuery.AppendLine(" @EntityID, ");
                        // Creation time comes from the database clock, and new rows are always
                        // inserted as active.
                        strQuery.AppendLine(" GETDATE(), ");
                        strQuery.AppendLine(" @User )");
                        Array.Resize(ref vcParms, 4);

                        vcParms[0] = oDB.GetINParameter("@loginname", loginname, DbType.String);
                        vcParms[1] = oDB.GetINParameter("@tenor", recxx, DbType.String);
                        vcParms[2] = oDB.GetINParameter("@EntityID", EntityID, DbType.String);
                        vcParms[3] = oDB.GetINParameter("@User", User, DbType.String);

                        if (oDB.ExecuteSQL(strQuery.ToString(), vcParms) == true)
                        {
                            oDB.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            oDB.RollBackTransaction(true);
                        }

                    }
                }


               
                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                strQuery = null;
            }
        }

        internal void SaveFXUserCcyPairMapping(string loginname, string PairIDAdd, string PairIDRemove, string EntityID, string User)
        {
            StringBuilder strQuery = null;
            IFINIQDBAccess oDB;

            string[] arrRec = null;
            try
            {

                oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] vcParms = new IDbDataParameter[4] { null, null, null, null };

                oDB.BeginTransaction(OnErrorAction.RollBack);

                strQuery = new StringBuilder();

                // Unlike the full replace above, this delete is narrowed to the entity and to the
                // listed pairs, so the trader's other mappings stay.
                strQuery.AppendLine("DELETE From " + PELRORIO_DBN.Instance().CommonDBName + "..Asset_Pair_Trader_Map WITH(ROWLOCK) ");
                strQuery.AppendLine(" WHERE AP_Trader_ID=@loginname ");
                strQuery.AppendLine(" AND AP_Entity_ID = @EntityID ");
                // The removal list is split by ParmsToList from the DCD database; for example
                // "5,8" deletes the trader's rows for pairs 5 and 8 under this entity.
                strQuery.AppendLine(" AND AP_Pair_ID IN (SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..ParmsToList(@PairsToRemove,',') )");
          


                vcParms[0] = oDB.GetINParameter("@loginname", loginname, DbType.String);
                vcParms[1] = oDB.GetINParameter("@EntityID", EntityID, DbType.String);
                vcParms[2] = oDB.GetINParameter("@PairsToRemove", PairIDRemove, DbType.String);


                // The delete's result decides commit or rollback of the first transaction, and the
                // inserts follow either way.
                if (oDB.ExecuteSQL(strQuery.ToString(), vcParms) == true)
                {
                    oDB.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    oDB.RollBackTransaction(true);
                }


                // An empty PairIDAdd means removal only; otherwise each listed pair is inserted in
                // a separate transaction, as in the full save.
                if (PairIDAdd != "")
                {
                    arrRec = PairIDAdd.Split(',');
                    foreach (string recxx in arrRec)
                    {
                        oDB.BeginTransaction(OnErrorAction.RollBack);

                        strQuery = new StringBuilder();
                        strQuery.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Asset_Pair_Trader_Map with (ROWLOCK) ");
                        strQuery.AppendLine(" (\tAP_Id, ");
                        strQuery.AppendLine(" AP_Pair_ID,  ");
                        strQuery.AppendLine("AP_Trader_ID, ");
                        strQuery.AppendLine("AP_ActiveYN_Flag, ");
                        strQuery.AppendLine("AP_Entity_ID, ");
                        strQuery.AppendLine("AP_Created_At\t, ");
                        strQuery.AppendLine("AP_Created_By\t) ");
                        // Uses the same MAX(AP_Id)+1 numbering as the full save, so both methods
                        // draw ids from one sequence in the table.
                        strQuery.AppendLine(" VALUES ( ( SELECT CASE WHEN MAX(AP_Id) IS NULL THEN 1\tELSE MAX(AP_Id) + 1 END ");
                        strQuery.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Asset_Pair_Trader_Map WITH (NOLOCK) ), ");
                        strQuery.AppendLine(" @tenor, ");
                        strQuery.AppendLine(" @loginname,");
                        strQuery.AppendLine(" 'Y', ");
                        strQuery.AppendLine(" @EntityID, ");
                        strQuery.AppendLine(" GETDATE(), ");
                        strQuery.AppendLine(" @User )");
                        Array.Resize(ref vcParms, 4);

                        vcParms[0] = oDB.GetINParameter("@loginname", loginname, DbType.String);
                        vcParms[1] = oDB.GetINParameter("@tenor", recxx, DbType.String);
                        vcParms[2] = oDB.GetINParameter("@EntityID", EntityID, DbType.String);
                        vcParms[3] = oDB.GetINParameter("@User", User, DbType.String);

                        if (oDB.ExecuteSQL(strQuery.ToString(), vcParms) == true)
                        {
                            oDB.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            oDB.RollBackTransaction(true);
                        }

                    }
                }



                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                strQuery = null;
            }
        }
        internal DataTable DB_CurrencyPairTrader_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            IFINIQDBAccess oDB = null;
            string strSQLStmt = null;
            string strTmpSQL = null;
            string strLoginSQL = null;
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
            System.Data.DataTable dt = null;


            IDbDataParameter[] vcParms = new IDbDataParameter[14] { null, null, null, null, null, null, null, null, null, null, null, null, null, null };
            try
            {
                if (oDB == null)
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The exact, case-sensitive literal "All" drops the login filter; @I_strLogin is
                // still bound below but is then not referenced by the query.
                if (I_strLogin == "All")
                {
                    strLoginSQL = "";
                }
                else
                {
                    strLoginSQL = " AND  AL_Audit_By =  @I_strLogin ";
                }


                // Builds an IN list over the action code joined to the old/new flag; with only
                // Insert and Delete set it reads (' ', 'IN','DO', ' '). The blank entries at both
                // ends keep the list valid when no flag is set and absorb the trailing comma.
                strTmpSQL = "  AL_IUD_Flag + Old_New_Flag in  (' ', ";
                if (I_blnInsertFlag == true)//  InsertFlag
                {
                    strTmpSQL += "'IN',";
                }
                if (I_blnDeleteFlag == true)//  DeleteFlag
                {
                    strTmpSQL += "'DO',";
                }
                if (I_blnUpdateOldFlag == true)//  UpdateOldFlag
                {
                    strTmpSQL += "'UO',";
                }
                if (I_blnUpdateNewFlag == true)//  UpdateNewFlag
                {
                    strTmpSQL += "'UN',";
                }
                strTmpSQL += " ' ') ";

                // These single-letter codes and their display words are sent as parameters and
                // used by the CASE expressions to label each log row.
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
                strSQLStmt = strSQLStmt + "SELECT distinct [AL_Pair_ID], [Code],[AL_Trader_ID],[AL_ID],[AL_Sequence_No],[AL_AP_ID],[AL_ActiveYN_Flag],[AL_Time_Zone_ID],[AL_Entity_ID],[AL_Remark],[AL_Created_At],[AL_Created_By],[AL_Updated_At],[AL_Updated_By],[AL_Misc1],[AL_Misc2],[AL_Misc3],[AL_Misc4],[AL_Misc5],[AL_IUD_Flag],[AL_IP_Address],[AL_Audit_At],[AL_Audit_By],[Old_New_Flag],";
                // Maps AL_IUD_Flag I, U or D to Insert, Update or Delete; any other code yields
                // NULL.
                strSQLStmt = strSQLStmt + " Action = CASE AL_IUD_Flag";
                strSQLStmt = strSQLStmt + " WHEN  @strInsertFlag  THEN  @strRInsertFlag ";
                strSQLStmt = strSQLStmt + " WHEN  @strUpdateFlag  THEN  @strRUpdateFlag ";
                strSQLStmt = strSQLStmt + " WHEN  @strDeleteFlag  THEN  @strRDeleteFlag  END, ";
                strSQLStmt = strSQLStmt + " AL_IP_Address,";
                // Replaces the O or N flag with Old or New in an output column of the same name.
                strSQLStmt = strSQLStmt + " Old_New_Flag = CASE old_new_flag ";
                strSQLStmt = strSQLStmt + " WHEN  @strOldFlag  THEN  @strROldFlag ";
                strSQLStmt = strSQLStmt + " WHEN  @strNewFlag  THEN  @strRNewFlag END, ";
                // Formats the timestamp as the day-month-year part of CONVERT style 13, with
                // hyphens in place of spaces, followed by hh:mi:ss and the AM/PM marker taken from
                // style 109.
                strSQLStmt = strSQLStmt + "  AL_Created_At= Replace(CONVERT(Varchar(11) ,AL_Created_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,AL_Created_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,AL_Created_At,109),8),2),";
                strSQLStmt = strSQLStmt + " AL_Audit_At = Replace(CONVERT(Varchar(11) ,AL_Audit_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,AL_Audit_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,AL_Audit_At,109),8),2),";
                strSQLStmt = strSQLStmt + " AL_Audit_By";

                strSQLStmt = strSQLStmt + " from " + PELRORIO_DBN.Instance().CommonDBName + "..Asset_Pair_Trader_Map APTM ";
                // Pair codes come from CrossDef in the definition database, matched on the pair
                // id.
                strSQLStmt = strSQLStmt + " Join " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD on ";
                strSQLStmt += " CD.ID = APTM.AP_Pair_ID";
                strSQLStmt = strSQLStmt + " Join " + PELRORIO_DBN.Instance().CommonDBName + "..Asset_Pair_Trader_Map_Log APTML on";
                // Log rows are inner-joined to current mapping rows by pair id only, so a log row
                // appears only while some mapping exists for its pair; DISTINCT collapses the
                // duplicates produced by multiple mappings.
                strSQLStmt += " APTML.AL_Pair_ID = APTM.AP_Pair_ID";

                // The entity id is compared with the value of a string parameter.
                strSQLStmt += " WHERE AL_Entity_ID = @I_lngEntity ";
                if (I_blnDateFlag == true)
                {
                    strSQLStmt = strSQLStmt + " AND";
                    // When the date flag is set, the first 11 characters of the audit timestamp
                    // are compared inclusively against the From and To strings, which are parsed
                    // in style 106 (dd mon yyyy).
                    strSQLStmt = strSQLStmt + " CONVERT(SMALLDATETIME,LEFT(AL_Audit_At,11)) BETWEEN CONVERT(smalldatetime, @I_From_Date ,106) AND CONVERT(smalldatetime, @I_To_Date ,106)  ";
                }
                strSQLStmt = strSQLStmt + " AND";
                strSQLStmt = strSQLStmt + strTmpSQL;
                strSQLStmt = strSQLStmt + strLoginSQL;
                // Rows come in audit-time order, and within one change the descending flag puts
                // the Old row ('O') before the New row ('N').
                strSQLStmt = strSQLStmt + " ORDER BY APTML.AL_Audit_At, AL_Sequence_No, AL_ID, APTML.Old_New_Flag desc  ";


                // All fourteen parameters are bound on every call, even when the login or date
                // clauses are absent; a null login or date string throws at its ToString call.
                vcParms[0] = oDB.GetINParameter("@I_strLogin", I_strLogin.ToString(), DbType.String);
                vcParms[1] = oDB.GetINParameter("@strInsertFlag", strInsertFlag.ToString(), DbType.String);
                vcParms[2] = oDB.GetINParameter("@strRInsertFlag", strRInsertFlag.ToString(), DbType.String);
                vcParms[3] = oDB.GetINParameter("@strUpdateFlag", strUpdateFlag.ToString(), DbType.String);
                vcParms[4] = oDB.GetINParameter("@strRUpdateFlag", strRUpdateFlag.ToString(), DbType.String);
                vcParms[5] = oDB.GetINParameter("@strDeleteFlag", strDeleteFlag.ToString(), DbType.String);
                vcParms[6] = oDB.GetINParameter("@strRDeleteFlag", strRDeleteFlag.ToString(), DbType.String);
                vcParms[7] = oDB.GetINParameter("@strOldFlag", strOldFlag.ToString(), DbType.String);
                vcParms[8] = oDB.GetINParameter("@strROldFlag", strROldFlag.ToString(), DbType.String);
                vcParms[9] = oDB.GetINParameter("@strNewFlag", strNewFlag.ToString(), DbType.String);
                vcParms[10] = oDB.GetINParameter("@strRNewFlag", strRNewFlag.ToString(), DbType.String);
                vcParms[11] = oDB.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), DbType.String);
                vcParms[12] = oDB.GetINParameter("@I_From_Date", I_From_Date.ToString(), DbType.String);
                vcParms[13] = oDB.GetINParameter("@I_To_Date", I_To_Date.ToString(), DbType.String);

                dt = oDB.GetDataTable(strSQLStmt, vcParms);
                // Zero rows are returned as null rather than as an empty table.
                if (dt.Rows.Count != 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The new exception has no inner exception, so the service wrapper reports this
                // concatenated text as is.
                throw new System.Exception("Exception During Asset_Pair_Trader_Map" + ex.Message);
            }
            finally
            {

                strSQLStmt = null;
                strTmpSQL = null;
                strLoginSQL = null;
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
                vcParms = null;
            }
        }
    }

}
