/*
 * Reads and writes the links between login ids and entities that are stored as member_type 'SELA'
 * rows in the common database's Entity_Member_Map table. It also lists candidate logins and
 * entities and writes audit rows to Entity_Member_Map_Log. Each method gets its own accessor from
 * PELRORIO_DB_FACTORY for DBN.CommonDBName. Each builds SQL in a StringBuilder, with table names
 * prefixed by PELRORIO_DBN.Instance().CommonDBName, and runs it through GetDataTable or
 * ExecuteSQL. Insert, update and delete commit each row in its own transaction and do not call the
 * audit method, so a caller that wants an audit trail must call Get_Audit_Trail_Entity_Login_Map
 * separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core;
using System.Data;
using PelroRio.DataContracts.EntityMaster;
using PelroRio.SVCLib.Core.DB;
//./SuperEntity/Pelrorio_SuperEntityLoginMapping_CoreClasses.cs
namespace PelroRio.Services.SuperEntity.DB_Provider
{
    /// <summary>
    /// Keeps no state between calls; every method opens its own accessor and clears its local
    /// reference in finally.
    /// </summary>
    internal class Pelrorio_SuperEntityLoginMapping
    {
        /// <summary>
        /// Returns one row per SELA mapping, with the login id, the entity name, the ids and a
        /// Home/Other flag, ordered by login id. With the defaults it lists every entity except the
        /// four excluded system names and applies no search filter.
        /// </summary>
        internal DataTable DB_Get_SuperEntityLoginMap_Data(int I_Entity_Id = 0, string I_strSearch = "")
        {
            DataTable dtSuperEntityLoginMapData = new DataTable("I_dsData");
            IFINIQDBAccess oSDB = null;
            StringBuilder oSQ = null;
            IDbDataParameter[] oP = new IDbDataParameter[2];
            try
            {
                oSDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oSQ = new StringBuilder();
                oSQ.AppendLine("select d.l_id, a.entity_name, b.entity_id,b.member_id,b.entity_membermap_id, ");
                // The flag is 'Home' when the login's own login_entity_id equals the mapped
                // entity, and 'Other' otherwise.
                oSQ.AppendLine("case d.login_entity_id when b.entity_id then 'Home' else 'Other' end 'Flag' ");
                oSQ.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master a ").Append(DB_Com_Methods.WNLC());
                oSQ.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..login d ").Append(DB_Com_Methods.WNLC()).Append(" ,");
                oSQ.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map b  ").Append(DB_Com_Methods.WNLC());
                oSQ.AppendLine("where a.entity_id=b.entity_id and b.member_id=d.l_id and b.member_type='SELA'");
                // An entity id of 0 means no entity filter, and in that case the system entities
                // are hidden instead.
                if (I_Entity_Id == 0)
                {
                    oSQ.AppendLine(" AND Entity_Name NOT IN ('SysAdm','SysAut','EntAdm','EntAut') ");
                }
                else
                {
                    // The id is bound as a string parameter. The IN list holds only that one
                    // value.
                    oSQ.AppendLine(" And a.entity_Id in (@I_Entity_Id) ");
                }
                if (!string.IsNullOrEmpty(I_strSearch))
                {
                    // Matches any login id that contains the search text as a substring. For
                    // example, "adm" matches "sysadm1".
                    oSQ.AppendLine(" And d.l_id like '%' + @I_strSearch + '%' ");
                }
                oSQ.AppendLine("order by d.l_id");


                // Both parameters are always passed, even when the SQL built above does not
                // reference one of them.
                oP[0] = oSDB.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), DbType.String);
                oP[1] = oSDB.GetINParameter("@I_strSearch", I_strSearch, DbType.String);
                dtSuperEntityLoginMapData = oSDB.GetDataTable(oSQ.ToString(), oP);
                return dtSuperEntityLoginMapData;
            }
            catch (Exception ex)
            {
                // Wraps the error in a plain Exception that carries only the message text, so the
                // original exception type and stack trace are not kept.
                throw new Exception("Error while : DB_Get_EntityLoginMap_Data : " + ex.Message);
            }
            finally
            {
                oSDB = null;
            }
        }

        /// <summary>
        /// For selecting SuperLogin Users 
        /// </summary>
        /// <returns>Login Data</returns>
        internal DataTable DB_Get_SuperLogin_Data()
        {
            // The named DataTable is replaced by the one GetDataTable returns.
            DataTable dtLoginData = new DataTable("I_dsData");
            IFINIQDBAccess oSDB = null;
            StringBuilder oSQ = new StringBuilder();
            try
            {
                oSDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oSQ.AppendLine(" select L.L_Id " );
                oSQ.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Login L ").Append(DB_Com_Methods.WNLC()).Append(" , " + PELRORIO_DBN.Instance().CommonDBName + "..Users U  ").Append(DB_Com_Methods.WNLC());
                // Only logins whose user role is one of these four roles are returned.
                oSQ.AppendLine(" Where L.U_Id=U.U_Id And U.Role IN ('SupAdm','SupAut','SysAdm','SysAut') ");
                oSQ.AppendLine(" Order by l_id");
                dtLoginData = oSDB.GetDataTable(oSQ.ToString());
                return dtLoginData;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_Login_Data : " + ex.Message);
            }
            finally
            {
                oSDB = null;
            }
        }

        /// <summary>
        /// For fetching Super Entity from Entity Master Table
        /// </summary>
        /// <returns>Entity Data</returns>
        internal DataTable DB_Get_SuperEntity_All()
        {
            // Returns entity ids and names for entities that are both active and verified ('y'),
            // leaving out seven system entity names, sorted by name.
            DataTable dtEntityData = new DataTable("I_recECData");
            IFINIQDBAccess oSDB = null;
            StringBuilder oSQ = new StringBuilder();
            try
            {
                oSDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oSQ.AppendLine(" select entity_id,entity_name from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master ").Append(DB_Com_Methods.WNLC());
                oSQ.AppendLine("  where activeyn='y' and verifyyn='y' ");
                oSQ.AppendLine(" AND Entity_Name NOT IN ('SysAdm','SysAut','EntAdm','EntAut','SupAdm','SupAut','SysReg') ");
                oSQ.AppendLine(" order by entity_name");
                dtEntityData = oSDB.GetDataTable(oSQ.ToString());
                return dtEntityData;
            }
            catch (Exception)
            {
                // A bare throw rethrows the error with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Deletes every mapping in a comma-separated id list, such as "12,15", with one DELETE and
        /// one transaction per id. An empty string still produces a single empty id.
        /// </summary>
        internal bool DB_Delete_SuperEntity_Login_Map(string I_EntityMemberMap_Id, string ip_address, string UserID)
        {
            DataTable dtEntityMemMapId = new DataTable();
            string[] lst = new string[I_EntityMemberMap_Id.Split().Length];
            int i = 0;
            IFINIQDBAccess oDB = null;
            StringBuilder oQry = new StringBuilder();
            IDbDataParameter[] oParam = new IDbDataParameter[1];
            bool ISAudit = false;
            try
            {
                oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The earlier array sized from the whitespace split is replaced here by the comma
                // split.
                lst = I_EntityMemberMap_Id.Split(',');
                // Ids already deleted stay committed when a later id fails, because each id is
                // committed on its own.
                for (i = 0; i <= lst.Length - 1; i++)
                {
                    oDB.BeginTransaction(OnErrorAction.RollBack);
                    oQry = new StringBuilder();
                    oQry.AppendLine(" Delete From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map ");
                    oQry.AppendLine(" Where Entity_MemberMap_Id = @Entity_MemberMap_Id ");
                    oParam[0] = oDB.GetINParameter("@Entity_MemberMap_Id", lst[i].ToString(), DbType.String);

                    ISAudit = true;
                    if (ISAudit)
                    {
                        // ExecuteSQL's boolean decides whether this id's transaction is committed
                        // or rolled back.
                        if (oDB.ExecuteSQL(oQry.ToString(), oParam))
                        {
                            oDB.CommitTransaction(OnErrorAction.RollBack, true);
                            ISAudit = true;
                        }
                        else
                        {
                            oDB.RollBackTransaction(true);
                            ISAudit = false;
                        }
                    }
                    else
                    {
                        oDB.RollBackTransaction(true);
                        ISAudit = false;

                    }
                }
                // The result reflects only the last id processed, and any exception returns false
                // instead of propagating.
                return ISAudit;

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Copies the current Entity_Member_Map rows for the given comma-separated ids into
        /// Entity_Member_Map_Log. Each copy is tagged with an operation type, an old/new flag, the
        /// user, the time and the IP address.
        /// </summary>
        internal bool Get_Audit_Trail_Entity_Login_Map(string I_strOperation, string I_EntityMemberMap_Id, string ip_address, string UserID)
        {
            StringBuilder oQry = new StringBuilder();
            IFINIQDBAccess oDB;
            IDbDataParameter[] oP = new IDbDataParameter[6];
            try
            {
                oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string IUDType = "";
                string Old_New_Flag = "";
                // Maps the case-insensitive, trimmed operation code. "I" is an insert with a new
                // image, "UO" and "UN" are the old and new images of an update, and "D" is a
                // delete with an old image. Any other code leaves both values empty, and empty
                // literals are then written.
                switch (I_strOperation.ToUpper().Trim())
                {
                    case "I":
                        IUDType = "I";
                        Old_New_Flag = "N";
                        break;
                    case "UO":
                        IUDType = "U";
                        Old_New_Flag = "O";
                        break;
                    case "D":
                        IUDType = "D";
                        Old_New_Flag = "O";
                        break;
                    case "UN":
                        IUDType = "U";
                        Old_New_Flag = "N";
                        break;
                }
                // Each id becomes its own parameter. For example, "12, 15" produces the
                // placeholder list "@Id0,@Id1", bound to "12" and "15" after trimming.
                string[] arrIds = I_EntityMemberMap_Id.Split(',');
                List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
                StringBuilder sbIds = new StringBuilder();
                for (int k = 0; k < arrIds.Length; k++)
                {
                    sbIds.Append((k > 0 ? "," : "") + "@Id" + k);
                    lstParam.Add(oDB.GetINParameter("@Id" + k, arrIds[k].Trim(), DbType.String));
                }
                lstParam.Add(oDB.GetINParameter("@UserID", UserID, DbType.String));
                lstParam.Add(oDB.GetINParameter("@ip_address", ip_address, DbType.String));
                string strIds = sbIds.ToString();
                // The UN form differs from the others in how Sequence_Id is chosen.
                if (I_strOperation.ToUpper().Trim() == "UN")
                {
                    oQry.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log ").Append(DB_Com_Methods.WRLC());
                    oQry.AppendLine(" (Audit_ID,");
                    oQry.AppendLine(" Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,");
                    oQry.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                    oQry.AppendLine(" SELECT");
                    // Audit_ID is one more than the current maximum in the log, or 1 when the log
                    // is empty.
                    oQry.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log with (nolock) ) Audit_ID,");
                    oQry.AppendLine(" Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type,");
                    oQry.AppendLine(" '" + IUDType + "','" + Old_New_Flag + "',@UserID, GetDate(),");
                    // For UN, Sequence_Id reuses the highest existing Sequence_ID logged for these
                    // ids, or '1' when none is logged.
                    oQry.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");
                    oQry.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log  ").Append(DB_Com_Methods.WNLC()).Append(" Where Entity_MemberMap_Id In (" + strIds + ") )  , ");
                    oQry.AppendLine("  @ip_address ");
                    oQry.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map ").Append(DB_Com_Methods.WNLC()).Append(" Where Entity_MemberMap_Id In (" + strIds + ")  ");
                }
                else
                {
                    oQry.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log ").Append(DB_Com_Methods.WRLC());
                    oQry.AppendLine(" (Audit_ID,");
                    oQry.AppendLine(" Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,");
                    oQry.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                    oQry.AppendLine(" SELECT");
                    // Same Audit_ID rule as the UN branch, but this subquery reads the log without
                    // the nolock hint.
                    oQry.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log) Audit_ID,");
                    oQry.AppendLine(" Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type,");
                    // IUDType and Old_New_Flag are inserted as literals. They can only hold the
                    // fixed values set by the switch above.
                    oQry.AppendLine(" '" + IUDType + "','" + Old_New_Flag + "',@UserID, GetDate(),");
                    // An insert always starts its sequence at 1.
                    if (IUDType == "I" & Old_New_Flag == "N")
                    {
                        oQry.AppendLine("1,");
                    }
                    else
                    {
                        // Other operations take the most recently logged Sequence_ID for these
                        // ids, by Audit_Action_At, and add one. When no earlier log row exists,
                        // this subquery yields NULL.
                        oQry.AppendLine(" (SELECT Top 1 SEQ_ID = Sequence_ID + 1 ");
                        oQry.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log  with (nolock) Where Entity_MemberMap_Id  In (" + strIds + ") Order By Audit_Action_At Desc )  , ");
                    }
                    oQry.AppendLine(" @ip_address  ");
                    oQry.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  with (nolock) Where Entity_MemberMap_Id In (" + strIds + ")  ");
                }
                // Returns ExecuteSQL's result. Errors are rethrown with the method name in the
                // message.
                return oDB.ExecuteSQL(oQry.ToString(), lstParam.ToArray());
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : Get_Audit_Trail_Entity_Login_Map : " + ex.Message);
            }
        }

        /// <summary>
        /// For Inserting and Updating SuperEntity_Login_Mapping
        /// </summary>
        /// <param name="I_AppMode">Add,Update</param>
        /// <param name="I_udtSuperEntity_Login_Map">Entity_MemberMump_Id,Entity_Id,Login_Id</param>
        /// <param name="ip_address">Ip address for audit trail</param>
        /// <param name="UserID">UserId for audit trail</param>
        /// <returns>True or False</returns>
        internal bool DB_InsertUpdate_SuperEntity_Login_Map(AppMode I_AppMode, SuperEntity_Login_Map[] I_udtSuperEntity_Login_Map, string ip_address, string UserID)
        {
            // In Insert mode only the first array element is used. In Update mode every element is
            // processed. Any other mode, and any exception, returns false.
            StringBuilder oQry = null;
            StringBuilder oQry1 = null;
            long lEntityMemMapID = 0;
            int v = 0;
            IFINIQDBAccess oDB;
            IDbDataParameter[] oParam = new IDbDataParameter[2];
            try
            {
                oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //For Insertion : Add
                if (I_AppMode == AppMode.Insert)
                {
                    oDB.BeginTransaction(OnErrorAction.RollBack);

                    // Computes the next key value. It is used only when the column is not an
                    // identity column.
                    lEntityMemMapID = DB_Com_Methods.GetNextValue(oDB, PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map", "Entity_MemberMap_Id");
                    oQry1 = new StringBuilder();
                    oQry1.AppendLine("Insert InTo " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map ").Append(" ( ");
                    // The same identity check appears twice, once for the column list and once for
                    // the values list. Both must agree so that the column count matches the value
                    // count.
                    if (!oDB.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map", "Entity_MemberMap_Id"))
                    {
                         oQry1.AppendLine("Entity_MemberMap_Id,");
                    }
                    oQry1.AppendLine("entity_id,member_id,member_type) Values ( ");
                    if (!oDB.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map", "Entity_MemberMap_Id"))
                    {
                        oQry1.AppendLine(lEntityMemMapID.ToString() + " ,");
                    }
                    // member_type 'SELA' is the value every read in this class filters on.
                    oQry1.AppendLine(" @Entity_Id,@Login_Name,'SELA')");

                    // The element's Entity_Name is what gets bound to entity_id, and Login_Id is
                    // bound to member_id.
                    oParam[0] = oDB.GetINParameter("@Entity_Id", I_udtSuperEntity_Login_Map[0].Entity_Name.ToString().Trim(), DbType.String);
                    oParam[1] = oDB.GetINParameter("@Login_Name", I_udtSuperEntity_Login_Map[0].Login_Id, DbType.String);


                    // A successful insert is committed at once. A failed insert is rolled back and
                    // returns false.
                    if (oDB.ExecuteSQL(oQry1.ToString(), oParam))
                    {
                        bool isAudit = true;
                        if (isAudit)
                        {
                            oDB.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            oDB.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        oDB.RollBackTransaction(true);
                        return false;
                    }
                }
                 //For Updation
                if (I_AppMode == AppMode.Update)
                {
                    bool isAudit = false;
                    // Each element is updated and committed in its own transaction. A failure
                    // rolls back only that element, and earlier elements stay committed.
                    for (v = 0; v <= I_udtSuperEntity_Login_Map.Length - 1; v++)
                    {
                        oDB.BeginTransaction(OnErrorAction.RollBack);

                        oQry1 = new StringBuilder();
                        IDbDataParameter[] oUpdParam = new IDbDataParameter[3];
                        oQry1.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map with (rowlock) Set ");
                        oQry1.AppendLine("Entity_Id = @Entity_Id , ");
                        oQry1.AppendLine("Member_Id = @Member_Id ");
                        oQry1.AppendLine(" Where Entity_MemberMap_Id=@EntityMemberMap_Id ");
                        // Each element's Entity_Name is bound to Entity_Id, as in the insert path,
                        // and its EntityMemberMap_Id selects the row.
                        oUpdParam[0] = oDB.GetINParameter("@Entity_Id", I_udtSuperEntity_Login_Map[v].Entity_Name.ToString(), DbType.String);
                        oUpdParam[1] = oDB.GetINParameter("@Member_Id", I_udtSuperEntity_Login_Map[v].Login_Id, DbType.String);
                        oUpdParam[2] = oDB.GetINParameter("@EntityMemberMap_Id", I_udtSuperEntity_Login_Map[v].EntityMemberMap_Id.ToString(), DbType.String);

                        isAudit = true;

                        if (isAudit)
                        {
                            if (oDB.ExecuteSQL(oQry1.ToString(), oUpdParam))
                            {
                                oQry = new StringBuilder();
                                if (isAudit)
                                {
                                    oDB.CommitTransaction(OnErrorAction.RollBack, true);
                                    isAudit = true;
                                }
                                else
                                {
                                    oDB.RollBackTransaction(true);
                                    isAudit = false;
                                }
                            }
                            else
                            {
                                oDB.RollBackTransaction(true);
                                isAudit = false;
                            }
                        }
                        else
                        {
                            oDB.RollBackTransaction(true);
                            isAudit = false;
                        }
                    }
                    // Returns the outcome of the last element only. An empty array returns false
                    // because isAudit starts as false.
                    return isAudit;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                oDB = null;
            }


        }

        /// <summary>
        /// Returns true when at least one SELA mapping matches the first element's Login_Id and
        /// Entity_Name. Each filter is added only when its value is non-empty, so when both are
        /// empty, any SELA row makes the result true.
        /// </summary>
        internal bool DB_GetDuplicateEntityLogin_Data(AppMode I_AppMode, SuperEntity_Login_Map[] I_udtSuperEntity_Login_Map, string ip_address, string UserID)
        {
            DataTable dtEntityLogin = new DataTable("I_dsData");
            IFINIQDBAccess oSDB = null;
            StringBuilder oSQ = null;
            IDbDataParameter[] oP = new IDbDataParameter[2];
            try
            {
                oSDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oSQ = new StringBuilder();
                oSQ.AppendLine("SELECT b.entity_id,b.member_id,b.entity_membermap_id from");
                oSQ.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map b  ").Append(DB_Com_Methods.WNLC());
                oSQ.AppendLine(" where b.member_type='SELA'");
                if (!string.IsNullOrEmpty(I_udtSuperEntity_Login_Map[0].Login_Id))
                {
                    oSQ.AppendLine(" And b.member_id = @Login_Id ");
                    // Parameters are stored in fixed slots, and a slot stays null when its filter
                    // is skipped.
                    oP[0] = oSDB.GetINParameter("@Login_Id", I_udtSuperEntity_Login_Map[0].Login_Id, DbType.String);
                }
                if (!string.IsNullOrEmpty(I_udtSuperEntity_Login_Map[0].Entity_Name))
                {
                    oSQ.AppendLine(" And b.entity_id = @Entity_Id ");
                    oP[1] = oSDB.GetINParameter("@Entity_Id", I_udtSuperEntity_Login_Map[0].Entity_Name, DbType.String);
                }
                oSQ.AppendLine("order by b.member_id");
                // Null slots are removed, so only parameters the SQL actually references are
                // passed.
                dtEntityLogin = oSDB.GetDataTable(oSQ.ToString(), oP.Where(p => p != null).ToArray());
                if (dtEntityLogin.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // The error message names DB_Get_EntityLoginMap_Data, the same text used by the
                // mapping read above.
                throw new Exception("Error while : DB_Get_EntityLoginMap_Data : " + ex.Message);
            }
            finally
            {
                oSDB = null;
            }
        }
    }



}
