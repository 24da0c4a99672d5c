/*
 * Builds and runs SQL against the common database for mappings between logins and entities. It
 * reads mapped logins, candidate logins and entities, and it inserts, updates or deletes rows of
 * Entity_Member_Map. Every write goes through Get_Audit_Trail_Entity_Login_Map, which copies the
 * affected map row into Entity_Member_Map_Log with an operation flag and an old/new flag. A write
 * is committed only when both the change and its audit insert report success. The two fields are
 * shared per instance: strSQL is rebuilt by each method, and objDBAccessor is created lazily and
 * cleared in most methods' finally blocks.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Data.OleDb;

using PelroRio.SVCLib.Core.DB;
using System.Text;

using PelroRio.SVCLib.Core;

namespace PelroRio.Services.EntityLoginMapping.DB_Provider
{
    internal class PelroRio_DB_EntityLoginMapping
    {
        /// <summary>
        /// Query text under construction; each method gives it a new builder before appending, so
        /// text from an earlier call is never run again.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Accessor for the common database; it is null between calls except after
        /// DB_Get_Entity_All, which does not clear it.
        /// </summary>
        private IFINIQDBAccess objDBAccessor;

        #region DB_Get_EntityLoginMap_Data
        /// <summary>
        /// Returns logins mapped to entities (member type 'L') with the entity name, plus a Flag of
        /// 'Home' when the mapped entity is the login's own login_entity_id and 'Other' otherwise.
        /// A query is built only when the non-admin flag is exactly 'YES' or 'Y' or EntityName is
        /// SysAdm in any case; otherwise null comes back without the database being queried.
        /// </summary>
        internal System.Data.DataTable DB_Get_EntityLoginMap_Data(PelroRio.DataContracts.LoginMappingContract.
                    NonAdmBasedEntityMaster AdmBasedEntityMaster, string I_Entity_Id = "0", string I_strSearch = "", string EntityName = "", string CSV_MappedEntities = "", string strENTMAP_EnableBackwardCompatibility = "")
        {
            try

            {
                // Created lazily; the finally block below clears it, so the next call creates a
                // fresh one.
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The comparison is exact, so 'yes' or a null flag value does not enable this
                // branch.
                if (AdmBasedEntityMaster.strNonAdmBasedEntityMaster == "YES" || AdmBasedEntityMaster.strNonAdmBasedEntityMaster == "Y")
                {

                    // SysAdm is skipped here because it gets its own query below; a null
                    // EntityName throws on ToUpper, and the catch then returns null.
                    if (EntityName.ToUpper() != "SysAdm".ToUpper())
                    {
                        strSQL = new System.Text.StringBuilder();
                        strSQL.Append("select d.l_id, a.entity_name, b.entity_id,b.member_id,b.entity_membermap_id, ");
                        strSQL.Append("case d.login_entity_id when b.entity_id then 'Home' else 'Other' end 'Flag' ");
                        strSQL.Append("from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_master a with (nolock) , ");
                        strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login d with (nolock) , ");
                        strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_member_map b  with (nolock) ");
                        // Member ids containing 'aut' or 'adm' are left out of both variants of
                        // this query.
                        strSQL.Append("where a.entity_id=b.entity_id and b.member_id=d.l_id and b.member_type='L' and b.member_id not like '%aut%' and b.member_id not like '%adm%' ");

                        // Only an all-digit id other than '0' adds the entity filter. For example,
                        // '12' filters to entity 12. '0' may instead apply the CSV list. A value
                        // such as 'abc' or '' adds no entity filter.
                        if (System.Text.RegularExpressions.Regex.IsMatch(I_Entity_Id, @"^\d+$") & I_Entity_Id != "0")
                        {
                            strSQL.Append(" And a.entity_id in (@I_Entity_Id) ");
                        }
                        else if (I_Entity_Id == "0")
                        {
                            // With I_Entity_Id '0', the CSV list restricts results only when
                            // backward compatibility is 'Y' or 'YES'; otherwise all mapped logins
                            // are returned.
                            if (strENTMAP_EnableBackwardCompatibility == "Y" || strENTMAP_EnableBackwardCompatibility == "YES")
                            {
                                // ParmsToList is a database function called with the
                                // comma-separated list and ',' as separator; its Value column
                                // feeds the IN list.
                                strSQL.Append(" And b.entity_id in (   SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',')) ");
                            }
                        }
                        if (!string.IsNullOrEmpty(I_strSearch))
                        {
                            // The search term is bound as a parameter and wrapped in % on the
                            // server, so it matches anywhere in the login id.
                            strSQL.Append(" And d.l_id like '%' + @I_strSearch + '%' ");
                        }
                        strSQL.Append("order by d.l_id");
                    }
                }
                // This check runs after the first block, so for SysAdm this query is the one that
                // runs whatever the non-admin flag says.
                if (EntityName.ToUpper() == "SysAdm".ToUpper())
                {
                    strSQL = new System.Text.StringBuilder();
                    strSQL.Append("select d.l_id, a.entity_name, b.entity_id,b.member_id,b.entity_membermap_id, ");
                    strSQL.Append("case d.login_entity_id when b.entity_id then 'Home' else 'Other' end 'Flag' ");
                    strSQL.Append("from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_master a with (nolock) , ");
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login d with (nolock) , ");
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_member_map b  with (nolock) ");
                    strSQL.Append("where a.entity_id=b.entity_id and b.member_id=d.l_id and b.member_type='L' and b.member_id not like '%aut%' and b.member_id not like '%adm%' ");

                    // For SysAdm, any value other than '0' filters by entity, with no digits
                    // check.
                    if (I_Entity_Id != "0")
                    {
                        strSQL.Append(" AND a.entity_id=@I_Entity_Id");
                    }
                    if (!string.IsNullOrEmpty(I_strSearch))
                    {
                        strSQL.Append(" And d.l_id like '%' + @I_strSearch + '%' ");
                    }
                    strSQL.Append("order by d.l_id");
                }

                // All four slots are passed although each query variant names only some of them;
                // slot 1 stays null when there is no search text, and the query then has no
                // @I_strSearch.
                System.Data.IDbDataParameter[] objParam = new System.Data.IDbDataParameter[4];

                objParam[0] = objDBAccessor.GetINParameter("@I_Entity_Id", I_Entity_Id, DbType.String);

                if (!string.IsNullOrEmpty(I_strSearch))
                {
                    objParam[1] = objDBAccessor.GetINParameter("@I_strSearch", I_strSearch, DbType.String);
                }
                objParam[2] = objDBAccessor.GetINParameter("@CSV_MappedEntities", CSV_MappedEntities, DbType.String);
                objParam[3] = objDBAccessor.GetINParameter("@EntityName", EntityName, DbType.String);

                // This is the same condition that decided whether strSQL was built above, so the
                // query runs only when one of the two blocks produced it.
                if (AdmBasedEntityMaster.strNonAdmBasedEntityMaster == "YES" ||
                    AdmBasedEntityMaster.strNonAdmBasedEntityMaster == "Y" ||
                    EntityName.ToUpper() == "SysAdm".ToUpper())
                {
                    return objDBAccessor.GetDataTable(strSQL.ToString(), objParam);
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {
                // Any failure yields null, the same value as the case where no query is built.
                return null;
            }

            finally
            {
                // Clearing the accessor here makes the next method create a new one.
                objDBAccessor = null;
            }

        }
        #endregion
        #region DB_Get_Login_Data
        /// <summary>
        /// Lists login ids available for mapping, excluding ids containing Adm, Aut or Reg. The
        /// filter on the login's home entity by CSV_MappedEntities applies only when EntityName is
        /// not SysAdm, the flag upper-cased is 'YES' and backward compatibility is not exactly 'Y'.
        /// The + "" turns a null flag into an empty string. A flag of 'Y' does not restrict here,
        /// although it enables the query in DB_Get_EntityLoginMap_Data.
        /// </summary>
        internal System.Data.DataTable DB_Get_Login_Data(PelroRio.DataContracts.LoginMappingContract.NonAdmBasedEntityMaster AdmBasedEntityMaster,
                                    string EntityName = "", string strENTMAP_EnableBackwardCompatibility = "", string CSV_MappedEntities = "")
        {
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new System.Text.StringBuilder();
                strSQL.Append("select l_id from ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..login  with (nolock) where l_id not like '%Adm%' and l_id not like '%Aut%' and l_id not like '%Reg%' ");
                if (EntityName.ToUpper() != "SysAdm".ToUpper() &&
                    (AdmBasedEntityMaster.strNonAdmBasedEntityMaster + "").ToUpper() == "YES" &&
                    EntityName.ToUpper() != "SysAdm".ToUpper() &&
                    strENTMAP_EnableBackwardCompatibility != "Y")
                {
                    strSQL.Append(" and login_entity_id in (   SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',')) ");
                }

                strSQL.Append(" Order by l_id");

                System.Data.IDbDataParameter[] objParam = new System.Data.IDbDataParameter[1];

                // The parameter is always supplied, even when the query text does not reference
                // it.
                objParam[0] = objDBAccessor.GetINParameter("@CSV_MappedEntities", CSV_MappedEntities, DbType.String);

                return objDBAccessor.GetDataTable(strSQL.ToString(), objParam);

            }

            catch (Exception ex)
            {
                return null;
            }

            finally
            {
                objDBAccessor = null;
            }

        }
        #endregion
        #region DB_Get_Entity_All
        /// <summary>
        /// Returns entity ids and names, leaving out names containing sys, aut or reg, plus an
        /// extra row (0, 'All') added by UNION ALL. SysAdm sees every such entity; any other caller
        /// sees only those whose id is in CSV_MappedEntities.
        /// </summary>
        internal System.Data.DataTable DB_Get_Entity_All(string EntityName = "", string strENTMAP_EnableBackwardCompatibility = "", string CSV_MappedEntities = "")
        {
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new System.Text.StringBuilder();
                if (EntityName.ToUpper() == "sysadm".ToUpper())
                {
                    strSQL = new System.Text.StringBuilder();
                    strSQL.Append("select ENTITY_ID,ENTITY_NAME from ").Append(PELRORIO_DBN.Instance().CommonDBName)
                            .Append("..entity_master  with (nolock) where entity_name not like '%sys%' and entity_name not like '%aut%' and entity_name not like '%reg%' ");
                   
                    strSQL.Append(" Union All Select 0,'All' ");
                    // Rows are ordered by column position: 2 sorts by name when backward
                    // compatibility is exactly 'Y'; otherwise 1 sorts by id, which puts the id-0
                    // 'All' row ahead of positive ids.
                    if (strENTMAP_EnableBackwardCompatibility == "Y")
                    {
                        strSQL.Append("Order by 2 ");
                    }
                    else
                    {
                        strSQL.Append("Order by 1 ");
                    }
                }
                else
                {
                    strSQL = new System.Text.StringBuilder();
                    strSQL.Append("select ENTITY_ID, ENTITY_NAME from ").Append(PELRORIO_DBN.Instance().CommonDBName)
                                .Append("..entity_master  with (nolock) where entity_name not like '%sys%' and entity_name not like '%aut%' and entity_name not like '%reg%' ");
                    // For callers other than SysAdm, the order is always by id.
                    strSQL.Append("And Entity_Id in (SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',')) Union All Select 0,'All' Order by 1 ");
                }

                System.Data.IDbDataParameter[] objParam = new System.Data.IDbDataParameter[1];

                objParam[0] = objDBAccessor.GetINParameter("@CSV_MappedEntities", CSV_MappedEntities, DbType.String);

                return objDBAccessor.GetDataTable(strSQL.ToString(), objParam);
            }

            catch (Exception ex)
            {
                // No finally block clears objDBAccessor in this method, so the accessor created
                // here stays on the instance and the next method reuses it.
                return null;
            }
        }
        #endregion
        #region DB_InsertUpdate_Entity_Login_Map
        /// <summary>
        /// Insert adds one mapping row from the first array element; update rewrites each element's
        /// row by Entity_MemberMap_Id. The method returns true only when every change and its audit
        /// succeeded. An empty array in update mode, or any mode without a case, returns false
        /// because Result starts as false. In insert mode an empty array throws on index 0, and the
        /// catch returns false.
        /// </summary>
        internal bool DB_InsertUpdate_Entity_Login_Map(PelroRio.DataContracts.EntityMaster.AppMode
                                    I_AppMode, string CurrentHostIPAddress, string UserID, PelroRio.DataContracts.LoginMappingContract.Entity_Login_Map[] I_udtEntity_Login_Map)
        {
            long l;
            int i;
            bool Result = false;

            try
            {
                int strIUD;
                // The enum is converted to its numeric value so the switch can compare it with the
                // cast enum members.
                strIUD = Convert.ToInt16(I_AppMode);
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                switch (strIUD)
                {
                    case (int)PelroRio.DataContracts.EntityMaster.AppMode.Insert:
                        {
                            // The transaction covers fetching the next id and the insert; every
                            // non-success path below rolls it back before returning false.
                            objDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                            // Next key for Entity_MemberMap_Id from the shared helper. It is
                            // written into the insert only when the column is not an identity, but
                            // it is always passed to the audit as the row id.
                            l = DB_Com_Methods.GetNextValue(objDBAccessor, PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map", "Entity_MemberMap_Id");
                            strSQL = new System.Text.StringBuilder();
                            strSQL.Append("Insert InTo ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map with (rowlock) ");
                            strSQL.Append("(");
                            // When the column is an identity, the database assigns the key, so
                            // both the column name and the value l are left out; the same test
                            // repeats for the VALUES list to keep the two aligned.
                            if (!objDBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map", "Entity_MemberMap_Id"))
                            {
                                strSQL.Append("Entity_MemberMap_Id,");
                            }
                            strSQL.Append("entity_id,member_id,member_type) Values ( ");
                            if (!objDBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map", "Entity_MemberMap_Id"))
                            {
                                strSQL.Append(l + ",");
                            }
                            // member_type is fixed to 'L', the value the read queries filter on.
                            strSQL.Append("").Append("@Entity_Id").Append(",").Append("@Login_Name").Append(", 'L')");

                            #region Query Parameters
                            System.Data.IDbDataParameter[] objParammeters = new System.Data.IDbDataParameter[2];
                            // Only element 0 is read; @Entity_Id is bound from its Entity_Name
                            // field, trimmed.
                            objParammeters[0] = objDBAccessor.GetINParameter("@Entity_Id", I_udtEntity_Login_Map[0].Entity_Name.ToString().Trim(), DbType.String);
                            objParammeters[1] = objDBAccessor.GetINParameter("@Login_Name", I_udtEntity_Login_Map[0].Login_Name, DbType.String);

                            #endregion

                            if (objDBAccessor.ExecuteSQL(strSQL.ToString(), objParammeters))
                            {
                                // The audit copies the row identified by l with flags I/N and
                                // sequence 1.
                                Result = Get_Audit_Trail_Entity_Login_Map("I", Convert.ToString(l), CurrentHostIPAddress, UserID);
                                if (Result)
                                {
                                    objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                                    // break leaves the switch, and the true Result is returned
                                    // below.
                                    break;
                                }
                                else
                                {
                                    objDBAccessor.RollBackTransaction(true);
                                    return false;
                                }
                            }
                            else
                            {
                                objDBAccessor.RollBackTransaction(true);
                                return false;
                            }
                        }
                    case (int)PelroRio.DataContracts.EntityMaster.AppMode.Update:
                        {
                            i = 0;
                            // Each element gets its own transaction, so if the third element
                            // fails, the first two stay committed and the method returns false.
                            for (i = 0; (i <= (I_udtEntity_Login_Map.Length - 1)); i++)
                            {
                                objDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                                strSQL = new System.Text.StringBuilder();
                                strSQL.Append("Update " + PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map with (rowlock) Set ");
                                strSQL.Append("Entity_Id = ").Append("@Entity_Id").Append(", ");
                                strSQL.Append("Member_Id = ").Append("@Login_Name").Append(" ");
                                strSQL.Append(" Where Entity_MemberMap_Id=").Append("@EntityMemberMap_Id");

                                System.Data.IDbDataParameter[] objUpdateParameters = new System.Data.IDbDataParameter[3];
                                objUpdateParameters[0] = objDBAccessor.GetINParameter("@Entity_Id", Convert.ToString(I_udtEntity_Login_Map[i].Entity_Id), DbType.String);
                                objUpdateParameters[1] = objDBAccessor.GetINParameter("@Login_Name", I_udtEntity_Login_Map[i].Login_Name, DbType.String);
                                objUpdateParameters[2] = objDBAccessor.GetINParameter("@EntityMemberMap_Id", I_udtEntity_Login_Map[i].EntityMemberMap_Id.ToString(), DbType.String);

                                // The old-value audit row is written before the update so that it
                                // captures the row as it was; a failure here rolls back and stops.
                                Result = Get_Audit_Trail_Entity_Login_Map("UO", I_udtEntity_Login_Map[i].EntityMemberMap_Id.ToString(), CurrentHostIPAddress, UserID);
                                if (Result)
                                {

                                    if (objDBAccessor.ExecuteSQL(strSQL.ToString(), objUpdateParameters))
                                    {
                                        // The new-value audit row is written after the update so
                                        // that it copies the changed values.
                                        Result = Get_Audit_Trail_Entity_Login_Map("UN", I_udtEntity_Login_Map[i].EntityMemberMap_Id.ToString(), CurrentHostIPAddress, UserID);
                                        if (Result)
                                        {
                                            objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                                        }
                                        else
                                        {
                                            objDBAccessor.RollBackTransaction(true);
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        objDBAccessor.RollBackTransaction(true);
                                        return false;
                                    }
                                }
                                else
                                {
                                    objDBAccessor.RollBackTransaction(true);
                                    return false;
                                }

                            }
                            break;
                        }
                }
                // In update mode, reaching this line with true means every element was committed.
                return Result;
            }
            catch (Exception ex)
            {
                // Any exception, including one from an audit or transaction call, becomes false.
                return false;
            }

            finally
            {

                objDBAccessor = null;
            }

        }
        #endregion
        #region DB_Delete_Entity_Login_Map
        /// <summary>
        /// Deletes mapping rows whose ids arrive as a comma-separated string, each in its own
        /// transaction. For example, '5,7' deletes 5 and then 7. A failure stops the loop and
        /// returns false, and earlier deletions stay committed.
        /// </summary>
        internal bool DB_Delete_Entity_Login_Map(
                                      string CurrentHostIPAddress, string UserID, string I_EntityMemberMap_Id)
        {
            // A null id string throws here, before the try, so the exception reaches the service
            // layer instead of becoming false.
            string[] m_array = new string[I_EntityMemberMap_Id.Split().Length];
            int i = 0;
            bool Result = false;

            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                m_array = I_EntityMemberMap_Id.Split(',');
                for (i = 0; (i <= (m_array.Length - 1)); i++)
                {
                    objDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                    strSQL = new System.Text.StringBuilder();
                    strSQL.Append("Delete From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map with (rowlock)");
                    strSQL.Append(" Where Entity_MemberMap_Id = ").Append("@myarray");
                    // The delete audit runs before the delete because it copies the row from
                    // Entity_Member_Map, which must still exist.
                    Result = Get_Audit_Trail_Entity_Login_Map("D", m_array[i].ToString(), CurrentHostIPAddress, UserID);


                    #region Query Parameters
                    System.Data.IDbDataParameter[] objParammeters = new System.Data.IDbDataParameter[1];
                    // Each id is bound as a string exactly as split, so spaces in a list such as
                    // '5, 7' are kept.
                    objParammeters[0] = objDBAccessor.GetINParameter("@myarray", m_array[i].ToString(), DbType.String);
                    #endregion

                    if (Result)
                    {

                        if (objDBAccessor.ExecuteSQL(strSQL.ToString(), objParammeters))
                        {
                            objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        objDBAccessor.RollBackTransaction(true);
                        return false;
                    }

                }
                // Split always yields at least one element, so the loop runs at least once, and
                // true here means every id was audited and deleted.
                return Result;
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {

                objDBAccessor = null;
            }
        }
        #endregion


        #region Get_Audit_Trail_Entity_Login_Map
        /// <summary>
        /// Inserts a copy of the current Entity_Member_Map row for the given id into
        /// Entity_Member_Map_Log. The copy is tagged with operation type, old/new flag, user,
        /// server time, a sequence number and the IP. The operation codes are I (insert, new), UO
        /// (update, old values), UN (update, new values) and D (delete, old values). Callers must
        /// invoke it while the map row exists.
        /// </summary>
        internal bool Get_Audit_Trail_Entity_Login_Map(string I_strOperation, string I_EntityMemberMap_Id
                                , string CurrentHostIPAddress, string UserID)
        {
            try
            {
                System.Text.StringBuilder strSQLAudit = null;
                string strIUDFlag = "";
                string strOldNewFlag = "";

                strSQLAudit = new System.Text.StringBuilder();
                IFINIQDBAccess objDBAccessorAudit;
                System.Data.IDbDataParameter[] objParam = new System.Data.IDbDataParameter[5];

                // A separate accessor is created for each audit instead of using objDBAccessor.
                objDBAccessorAudit = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // An unknown code leaves both flags empty and falls through to the branch that is
                // not UN.
                switch (I_strOperation.Trim().ToUpper())
                {
                    case "I":
                        strIUDFlag = "I";
                        strOldNewFlag = "N";
                        break;
                    case "UO":
                        strIUDFlag = "U";
                        strOldNewFlag = "O";
                        break;
                    case "D":
                        strIUDFlag = "D";
                        strOldNewFlag = "O";
                        break;
                    case "UN":
                        strIUDFlag = "U";
                        strOldNewFlag = "N";
                        break;
                }

                // Unlike the switch, this test does not trim, so a code such as ' UN' gets U/N
                // flags but the sequence logic of the other branch.
                if (I_strOperation.ToUpper() == "UN")
                {
                    strSQLAudit = new System.Text.StringBuilder();
                    strSQLAudit.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log with (rowlock) ");
                    // Audit_ID is computed inside the INSERT as the table's maximum plus one, or 1
                    // when the log is empty.
                    strSQLAudit.AppendLine(
                    @" (Audit_ID,
                    Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,
                    IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) 
                    SELECT
                    (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log with (nolock) ) Audit_ID,");
                    // UN reuses the highest Sequence_Id already logged for this map id, so it
                    // shares the number the preceding UO row received. For example, with a latest
                    // sequence of 3, UO writes 4 and UN then writes 4. With no log rows, UN writes
                    // 1.
                    strSQLAudit.AppendLine(
                    @" Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type,
                    @strIUDFlag ,@strOldNewFlag , @UserID, GetDate(),
                    (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END
                    FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log  with (nolock) Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id) )  , ");
                    strSQLAudit.AppendLine(@" @CurrentHostIPAddress ");
                    // The row is selected from Entity_Member_Map by id, so if the id matches
                    // nothing, no log row is inserted.
                    strSQLAudit.AppendLine(@" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  with (nolock) Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id)  ");
                }
                else
                {
                    strSQLAudit = new System.Text.StringBuilder();
                    strSQLAudit.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log  with (rowlock) ");
                    strSQLAudit.AppendLine(
                    @" (Audit_ID,
                    Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,
                    IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) 
                    SELECT
                    (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log with (nolock) ) Audit_ID,");
                    strSQLAudit.AppendLine(
                    @" Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type,
                    @strIUDFlag ,@strOldNewFlag , @UserID, GetDate(),");
                    // An insert starts the sequence at 1; UO and D take the Sequence_Id of the
                    // most recent entry by Audit_Action_At and add one.
                    if ((strIUDFlag == "I") & (strOldNewFlag == "N"))
                    {
                        strSQLAudit.AppendLine("1,");
                    }
                    else
                    {
                        strSQLAudit.AppendLine(" (SELECT Top 1 SEQ_ID = Sequence_ID + 1 ");
                        strSQLAudit.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log  with (nolock) Where Entity_MemberMap_Id  In (@I_EntityMemberMap_Id) Order By Audit_Action_At Desc )  , ");
                    }
                    strSQLAudit.AppendLine(@" @CurrentHostIPAddress ");
                    strSQLAudit.AppendLine(@" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  with (nolock) Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id)  ");
                }

                objParam[0] = objDBAccessorAudit.GetINParameter("@strIUDFlag", strIUDFlag, DbType.String);
                objParam[1] = objDBAccessorAudit.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                // The id is bound as a single string, so IN (@I_EntityMemberMap_Id) compares
                // against one value, not a list.
                objParam[2] = objDBAccessorAudit.GetINParameter("@I_EntityMemberMap_Id", I_EntityMemberMap_Id, DbType.String);
                objParam[3] = objDBAccessorAudit.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String);
                objParam[4] = objDBAccessorAudit.GetINParameter("@UserID", UserID, DbType.String);

                // The accessor's ExecuteSQL result is the audit result that callers use to decide
                // between commit and rollback.
                return objDBAccessorAudit.ExecuteSQL(strSQLAudit.ToString(), objParam);
            }

            catch (Exception ex)
            {
                // Errors become false, which makes the caller roll back.
                return false;
            }
        }
        #endregion

    }

}
