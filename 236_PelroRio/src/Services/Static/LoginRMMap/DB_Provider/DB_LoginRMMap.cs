using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using static PelroRio.NDLib.Core.Com.Core_String;
using static PelroRio.NDLib.Core.Com.Core_Date;
using static PelroRio.SVCLib.Core.DB.DB_Com_Methods;
using System.ServiceModel;
using PelroRio.DataContracts.Static.LoginRMMap;

namespace PelroRio.Services.Static.LoginRMMap.DB_Provider
{
    /// <summary>
    /// Holds no state between calls apart from the builders and the accessor kept in its fields.
    /// Each method rebuilds its SQL from scratch, so an instance can be reused for calls made one
    /// after another.
    /// </summary>
    public class DB_LoginRMMap
    {
        #region Variable declaration
        /// <summary>
        /// Builder shared by the simpler query methods. Each of them assigns a new StringBuilder
        /// before appending, so text from an earlier call is never carried over.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Accessor used by the current call. Nearly every method overwrites it at the start, and
        /// several set it back to null in a finally block. GetAuditLogParams reads this field
        /// rather than taking an accessor argument, so it relies on the caller having assigned
        /// oConn first.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// strSQLMap and the three numbered builders after it each belong to one reader (the level
        /// 0, 1 and 2 login mapping reads and the flat read). Some of those readers set their
        /// builder to null in finally once the query has run.
        /// </summary>
        StringBuilder strSQLMap;
        StringBuilder strSQLMap0;
        StringBuilder strSQLMap1;
        StringBuilder strSQLMap2;
        /// <summary>
        /// One builder per tree level. The level methods and the "Of_Selected" variants for the
        /// same level write into the same field and always reinitialise it first.
        /// </summary>
        StringBuilder strSQl_Level0;
        StringBuilder strSQl_Level1;
        StringBuilder strSQl_Level2;
        #endregion

        #region Method to check Identity is Set  in Login_RM_Map  — bool DB_Get_Identity( DBN I_strDBName,string I_strTableName,string I_strColName)
        /// <summary>
        /// Asks the accessor for the named database whether the column is an identity column. The
        /// result tells callers whether an INSERT must leave the key out (identity) or supply one
        /// taken from GetNextValue.
        /// </summary>
        internal bool DB_Get_Identity(DBN I_strDBName,string I_strTableName,string I_strColName)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(I_strDBName);

                return oConn.IsIdentitySet(I_strTableName, I_strColName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Method to DB_Check_Login_Mapped_To_RMGroup — bool DB_Check_Login_Mapped_To_RMGroup(string strL_Id)
        /// <summary>
        /// Returns true when the login has at least one Login_RM_Map row in the definition
        /// database, whatever group it points to.
        /// </summary>
        internal bool DB_Check_Login_Mapped_To_RMGroup(string strL_Id)
        {

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[1];

                DataTable dtbl = new DataTable();
                SQL = new StringBuilder();

                // Only the row count is used, so SELECT * just tests whether a row exists. The
                // login id is bound as a parameter.
                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM " + WNLC());
                SQL.AppendLine(" WHERE LoginID = @strL_Id ");

                sqlParam[0] = oConn.GetINParameter("@strL_Id", strL_Id, DbType.String);
                if (oConn.GetDataTable(SQL.ToString(), sqlParam).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Method to All Users for Combobox — DataTable DB_Read_All_Users(string I_EntityId, string strSearch = "")
        /// <summary>
        /// Lists active logins whose owning user has role APPLICATION (the comparison uses Upper,
        /// so case is ignored), sorted by L_Id, for filling a combo box.
        /// </summary>
        internal DataTable DB_Read_All_Users(string I_EntityId, string strSearch = "")
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[2];

                SQL = new StringBuilder();

                SQL.AppendLine("SELECT L_Id AS [Users] ,Host FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + WNLC());
                SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Users U " + WNLC() + " ");
                SQL.AppendLine(" where Active = 1 AND Upper(Role) ='APPLICATION' AND L.U_Id = U.U_Id");

                // A null entity id leaves the entity filter out and returns logins of every
                // entity. An empty string is not null, so it still adds the filter and compares
                // against ''.
                if (I_EntityId != null)
                    SQL.AppendLine(" AND Login_Entity_Id=@I_EntityId");
                // With the default "" no LIKE clause is added. Any other text becomes a contains
                // match: "adm" is bound as "%adm%" after gFixSQLString.
                if (strSearch != "")
                    SQL.AppendLine(" AND L_Id LIKE @strSearch ");
                SQL.AppendLine(" ORDER BY L_Id");

                // Both parameters are always bound, even when the SQL text does not reference
                // them, so the array length never changes with the filters.
                sqlParam[0] = oConn.GetINParameter("@I_EntityId", I_EntityId, DbType.String);
                sqlParam[1] = oConn.GetINParameter("@strSearch", "%" + gFixSQLString(strSearch) + "%", DbType.String);

                return oConn.GetDataTable(SQL.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Method to get All UserGroups for Combobox — DataTable DB_Read_All_UserGroups(string I_EntityName, string strSearch = "")
        /// <summary>
        /// Returns the APPLICATION-role users of the entity named I_EntityName, joined to
        /// Entity_Master through Users_Entity_Id. The U_ID column is aliased as LoginUsers for the
        /// caller.
        /// </summary>
        internal DataTable DB_Read_All_UserGroups(string I_EntityName, string strSearch = "")
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[2];
                SQL = new StringBuilder();

                SQL.AppendLine(" SELECT  U.U_ID As[LoginUsers], U.U_Status, U.Name, U.[Group], U.Address, U.Mobile, U.Phone, U.Fax, U.Email, U.Role, ");
                SQL.AppendLine(" U.Users_Entity_ID, EM.Entity_Name  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Users U " + WNLC() + ", ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM " + WNLC() + " WHERE  Upper(Role) ='APPLICATION' ");
                // The entity is matched by name, not id, so a name that matches no Entity_Master
                // row gives an empty table.
                SQL.AppendLine(" AND entity_ID =Users_Entity_Id and entity_name=@I_EntityName");
                if (strSearch != "")
                    SQL.AppendLine(" AND U.U_ID LIKE @strSearch ");
                SQL.AppendLine("ORDER  BY U_id ");

                sqlParam[0] = oConn.GetINParameter("@I_EntityName", I_EntityName, DbType.String);
                sqlParam[1] = oConn.GetINParameter("@strSearch", "%" + gFixSQLString(strSearch) + "%", DbType.String);
                return oConn.GetDataTable(SQL.ToString(), sqlParam);


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Method to Read only the Login through UserGroup — DataTable DB_Read_Group_Mapped_logins(string L_Id, string I_EntityId, string strSearch = "")
        /// <summary>
        /// Same query as DB_Read_All_Users, narrowed to logins whose U_Id equals L_Id. The result
        /// is the logins that belong to one user group.
        /// </summary>
        internal DataTable DB_Read_Group_Mapped_logins(string L_Id, string I_EntityId, string strSearch = "")
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[3];

                SQL = new StringBuilder();

                SQL.AppendLine("SELECT L_Id AS [Users] FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + WNLC() + ",");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Users U " + WNLC() + " WHERE Active = 1 AND ");
                // L.U_Id = @L_Id filters on the owning user, so every returned L_Id is a login
                // under that group.
                SQL.AppendLine(" Upper(Role) ='APPLICATION' AND L.U_Id = U.U_Id AND L.U_Id = @L_Id");
                if (I_EntityId != null)
                    SQL.AppendLine(" AND Login_Entity_Id=@I_EntityId");
                if (strSearch != "")
                    SQL.AppendLine(" AND L_Id LIKE @strSearch ");
                SQL.AppendLine(" ORDER BY L_Id");

                sqlParam[0] = oConn.GetINParameter("@I_EntityId", I_EntityId, DbType.String);
                sqlParam[1] = oConn.GetINParameter("@L_Id", L_Id, DbType.String);
                sqlParam[2] = oConn.GetINParameter("@strSearch", "%" + gFixSQLString(strSearch) + "%", DbType.String);
                return oConn.GetDataTable(SQL.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Method to DB_Delete_UserGroup_Dealer_RM — bool DB_Delete_UserGroup_Dealer_RM(string UsrGrp, string I_EntityId)
        /// <summary>
        /// Deletes the Login_RM_Map rows of every login that belongs to user UsrGrp in entity
        /// I_EntityId. The login list comes from a subquery over Users and Login in the common
        /// database.
        /// </summary>
        internal bool DB_Delete_UserGroup_Dealer_RM(string UsrGrp, string I_EntityId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[2];

                SQL = new StringBuilder();

                // The outer DELETE runs on the definition database accessor. The subquery names
                // the common database explicitly, so both databases are reached in one statement.
                // No transaction is opened here.
                SQL.AppendLine("Delete From " + PELRORIO_DBN.Instance().DefinitionDBName + "..login_rm_map" + WRLC() + " where loginid in(select l_id from ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Users U WITH(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..login L WITH(NOLOCK) ");
                SQL.AppendLine(" Where  U.u_id= L.u_id and L.u_id = @UsrGrp AND Users_entity_id=@I_EntityId)");

                sqlParam[0] = oConn.GetINParameter("@UsrGrp", UsrGrp, DbType.String);
                sqlParam[1] = oConn.GetINParameter("@I_EntityId", I_EntityId, DbType.String);

                return oConn.ExecuteSQL(SQL.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Method to change DB_Check_RMGroup_Mapped_To_Login  — bool DB_Check_RMGroup_Mapped_To_Login(string I_strLoginID, string I_strRMGroupKey, RM_Map I_udtLoginRMMap, string StoreIDFieldsInLRCMappingTables, bool blnBulkInsert = false)
        /// <summary>
        /// Decides whether an equivalent mapping already exists for the login and RM group, so
        /// callers can skip a duplicate insert. The WHERE clause is a chain of OR branches: some
        /// match single-RM rows (RM_GS_Type 'S') and some match whole-group rows (RM_GS_Type 'G').
        /// blnBulkInsert selects a second set of branches used when a whole group is being added.
        /// </summary>
        internal bool DB_Check_RMGroup_Mapped_To_Login(string I_strLoginID, string I_strRMGroupKey, RM_Map I_udtLoginRMMap, string StoreIDFieldsInLRCMappingTables,bool blnBulkInsert = false)
        {
            System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[5];

            SQL = new StringBuilder();
            Boolean blnStatus = false;
            DataTable dtbl = new DataTable();
                try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // Non-bulk path: five parameters are bound, in the same order as the placeholders
                // used below.
                if (!blnBulkInsert)
                {
                    sqlParam[0] = oConn.GetINParameter("@I_strLoginID", I_strLoginID, DbType.String);
                    sqlParam[1] = oConn.GetINParameter("@I_strRMGroupKey", I_strRMGroupKey, DbType.String);
                    sqlParam[2] = oConn.GetINParameter("@RM_ID", I_udtLoginRMMap.RM_ID, DbType.String);
                    sqlParam[3] = oConn.GetINParameter("@RM_Manager_Name", I_udtLoginRMMap.RM_Manager_Name, DbType.String);
                    sqlParam[4] = oConn.GetINParameter("@RM_Parent_Group_key", I_udtLoginRMMap.RM_Parent_Group_key, DbType.String);

                    SQL.AppendLine("SELECT LRM.RM_Group_Key FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM " + WNLC());
                    SQL.AppendLine("," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGM " + WNLC());
                    // First S branch: a top-level mapping with no parent key. RM_Group_Master is
                    // joined on the group key itself.
                    SQL.AppendLine(" WHERE ");
                    //When Parent Group doesnot exist
                    SQL.AppendLine(" (RM_GS_Type='S' AND LoginID = @I_strLoginID ");
                    SQL.AppendLine(" AND LRM.RM_Group_Key =@I_strRMGroupKey ");
                    SQL.AppendLine(" AND RGM.RM_Group_Key = LRM.RM_Group_Key ");
                    // The flag string must be exactly "Y" or "YES" (C# == is case-sensitive). With
                    // it, the RM is identified by RM_ID. Otherwise it is identified by
                    // Rel_Manager_Name. ISNULL turns a stored NULL into '' before comparing.
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        SQL.AppendLine(" AND ISNULL(LRM.RM_ID, '') = @RM_ID ");
                    else
                        SQL.AppendLine(" AND ISNULL(LRM.Rel_Manager_Name, '') = @RM_Manager_Name ");
                    SQL.AppendLine(" AND ISNULL(LRM.RM_Parent_Group_Key, '') = ''");
                    SQL.AppendLine(" )");
                    
                    // Second S branch: a child-level mapping. Here the master row is joined by
                    // group name against LRM.RM_Parent_Group_Key, because the parent is stored as
                    // a group name, not a key.
                    SQL.AppendLine(" OR ");//When Parent Group  exist
                    SQL.AppendLine(" (RM_GS_Type='S' AND LoginID =@I_strLoginID ");
                    SQL.AppendLine(" AND LRM.RM_Group_Key =@I_strRMGroupKey ");
                    SQL.AppendLine(" AND RGM.RM_Group_Name = LRM.RM_Parent_Group_Key ");
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        SQL.AppendLine(" AND ISNULL(LRM.RM_ID, '') = @RM_ID  ");
                    else
                        SQL.AppendLine(" AND ISNULL(LRM.Rel_Manager_Name, '') = @RM_Manager_Name ");
                    SQL.AppendLine(" AND ISNULL(LRM.RM_Parent_Group_Key, '') <> ''");
                    SQL.AppendLine(" )");
                    //If the record is not existing with Type as 'S', Then checking the record exists with Type as 'G'
                    if (!string.IsNullOrEmpty(I_udtLoginRMMap.RM_Parent_Group_key))
                    {
                        
                        // When a parent is given, a 'G' row mapping the whole parent group (found
                        // by name through @RM_Parent_Group_key, with no parent of its own) also
                        // counts as already mapped, because it covers the child.
                        SQL.AppendLine(" OR (RM_GS_Type='G' AND LoginID =@I_strLoginID ");
                        SQL.AppendLine(" AND RGM.RM_Group_Name =@RM_Parent_Group_key ");
                        SQL.AppendLine(" AND RGM.RM_Group_Key = LRM.RM_Group_Key ");
                        SQL.AppendLine(" AND ISNULL(LRM.RM_Parent_Group_Key, '') = ''");
                        SQL.AppendLine(" )");

                        // A 'G' row for the requested child group itself, stored with a parent
                        // key, is also treated as an existing mapping.
                        SQL.AppendLine(" OR (RM_GS_Type='G' AND LoginID =@I_strLoginID ");
                        SQL.AppendLine(" AND LRM.RM_Group_Key =@I_strRMGroupKey ");
                        SQL.AppendLine(" AND RGM.RM_Group_Key = LRM.RM_Group_Key ");
                        SQL.AppendLine(" AND ISNULL(LRM.RM_Parent_Group_Key, '') <> ''");
                        SQL.AppendLine(" )");

                    }
                    else 
                    {
                        
                        // Without a parent, only a top-level 'G' row for the same group key
                        // counts.
                        SQL.AppendLine(" OR (RM_GS_Type='G' AND LoginID =@I_strLoginID ");
                        SQL.AppendLine(" AND LRM.RM_Group_Key =@I_strRMGroupKey ");
                        SQL.AppendLine(" AND RGM.RM_Group_Key = LRM.RM_Group_Key ");
                        SQL.AppendLine(" AND ISNULL(LRM.RM_Parent_Group_Key, '') = ''");
                        SQL.AppendLine(" )");

                    }
                }
                else
                {
                    // Bulk path rebinds a three-parameter array. Only whole-group rows are
                    // matched, and those have an empty RM_ID or Rel_Manager_Name, because bulk
                    // inserts write no RM.
                    sqlParam = new System.Data.IDbDataParameter[3];
                    sqlParam[0] = oConn.GetINParameter("@I_strLoginID", I_strLoginID, DbType.String);
                    sqlParam[1] = oConn.GetINParameter("@I_strRMGroupKey", I_strRMGroupKey, DbType.String);
                    sqlParam[2] = oConn.GetINParameter("@RM_Parent_Group_key", I_udtLoginRMMap.RM_Parent_Group_key, DbType.String);

                    SQL.AppendLine("SELECT LRM.RM_Group_Key FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM " + WNLC());
                    SQL.AppendLine("," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGM " + WNLC());
                    SQL.AppendLine(" WHERE ");
                    SQL.AppendLine(" (RM_GS_Type='G' AND LoginID =@I_strLoginID ");
                    SQL.AppendLine(" AND LRM.RM_Group_Key =@I_strRMGroupKey ");
                    SQL.AppendLine(" AND RGM.RM_Group_Key = LRM.RM_Group_Key ");
                    // Bulk rows carry no RM, so the test is for an empty RM_ID or RM name rather
                    // than a match against a given value.
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        SQL.AppendLine(" AND ISNULL(LRM.RM_ID, '') ='' ");
                    else
                        SQL.AppendLine(" AND ISNULL(LRM.Rel_Manager_Name, '') = ''");
                    SQL.AppendLine(" AND ISNULL(LRM.RM_Parent_Group_Key, '') = ''");
                    SQL.AppendLine(" )");
                    // Child-level bulk row: the master row is again found by name through the
                    // stored parent key.
                    SQL.AppendLine(" OR ");// When Mapping Type is Direct 
                    SQL.AppendLine(" (RM_GS_Type='G' AND LoginID =@I_strLoginID ");
                    SQL.AppendLine(" AND LRM.RM_Group_Key =@I_strRMGroupKey ");
                    SQL.AppendLine(" AND RGM.RM_Group_Name = LRM.RM_Parent_Group_Key ");
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        SQL.AppendLine(" AND ISNULL(LRM.RM_ID, '') = ''");
                    else
                        SQL.AppendLine(" AND ISNULL(LRM.Rel_Manager_Name, '') = ''");
                    SQL.AppendLine(" AND ISNULL(LRM.RM_Parent_Group_Key, '') <> ''");
                    SQL.AppendLine(" )");
                    //If the record is not existing with Type as 'S', Then checking the record exists with Type as 'G'
                    if (!string.IsNullOrEmpty(I_udtLoginRMMap.RM_Parent_Group_key))
                    {

                        // As in the non-bulk path, an existing 'G' mapping of the named parent
                        // group also means the child is already covered.
                        SQL.AppendLine(" OR (RM_GS_Type='G' AND LoginID =@I_strLoginID ");
                        SQL.AppendLine(" AND RGM.RM_Group_Name =@RM_Parent_Group_key ");
                        SQL.AppendLine(" AND RGM.RM_Group_Key = LRM.RM_Group_Key ");
                        SQL.AppendLine(" AND ISNULL(LRM.RM_Parent_Group_Key, '') = ''");
                        SQL.AppendLine(" )");
                    }

                }

                // Any matching row from any branch makes the result true.
                if (oConn.GetDataTable(SQL.ToString(), sqlParam).Rows.Count > 0)
                {
                    blnStatus = true;
                    
                }
                else
                {
                    blnStatus = false;
                }
                return blnStatus;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Method to Read Rm  from DealerDetails — DataTable DB_Get_RM(int I_EntityId)
        /// <summary>
        /// Returns active dealers (dealerActivationflag '0') that are not yet listed as an RM name
        /// in any group, sorted by name, for choosing RMs to add.
        /// </summary>
        internal DataTable DB_Get_RM(int I_EntityId)
        {
            SQL = new StringBuilder();
            System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("select DealerId,DealerName from " + PELRORIO_DBN.Instance().DCDDBName
                    + "..dealerDetails " + WNLC() + "Where dealerActivationflag='0'");

                // An entity id of 0 or less adds no entity filter and returns dealers of all
                // entities.
                if (I_EntityId > 0)
                {
                    SQL.AppendLine(" AND Dealer_Entity_Id= @I_EntityId");
                }
                // RM_Group_Details is written without a database prefix, so SQL Server resolves it
                // in the database the DCD accessor is connected to. A dealer is excluded when its
                // DealerName appears as any group's Rel_Manager_Name.
                SQL.AppendLine(" And DealerName NOT IN(Select Distinct Rel_Manager_name from RM_Group_Details WITH (NOLOCK)) ");
                SQL.AppendLine(" Order by DealerName");

                sqlParam[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Method to get RM Groups based on Level for Tree View  — DataTable DB_Get_RMGroups_0(long I_EntityId = 0, bool I_blnGetTargetDetails = false, string I_sRMName = "", string RMGroupSetupDisplayOrderKey = "")
        /// <summary>
        /// This Function retrieves All the RM Group names and ID's from RM_Group_Master table for Level 0
        /// </summary>
        internal DataTable DB_Get_RMGroups_0(long I_EntityId = 0, bool I_blnGetTargetDetails = false, string I_sRMName = "", string RMGroupSetupDisplayOrderKey = "")
        {
            try
            {
                // Level 0 of the group tree: groups of the entity with a NULL or blank parent key.
                // The entity id is a long and is appended straight into the text as a number.
                strSQl_Level0 = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQl_Level0.Append("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key");
                
                // When target details are requested, two more columns are added. ISNULL defaults
                // frequency to '' and value to 0, so callers never see DBNull in them.
                if (I_blnGetTargetDetails == true)
                {
                    strSQl_Level0.Append(",ISNULL(RMM.RGM_Target_Profit_Frequency,'') RGM_Target_Profit_Frequency, ISNULL(RMM.RGM_Target_Profit_Value,0) RGM_Target_Profit_Value");
                }
                // RTRIM(LTRIM()) makes a parent key of spaces count as blank, so such a group is
                // still treated as a top-level group.
                strSQl_Level0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMM ").Append(WNLC()).Append(" WHERE(RM_Entity_Id = ").Append(I_EntityId).Append(") AND ((RM_Parent_Group_Key IS NULL) OR (RTRIM(LTRIM(RM_Parent_Group_Key)) = ''))");
                // Only the exact string "RM GROUP" sorts by group name first. Any other value,
                // including the default "", sorts by parent key, then key, then name.
                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    strSQl_Level0.Append(" ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
                }
                else
                {
                    strSQl_Level0.Append(" ORDER BY RMM.RM_Parent_Group_Key, RMM.RM_Group_Key, RMM.RM_Group_Name");
                }

                IDbDataParameter[] sqlParam = new IDbDataParameter[1];
                sqlParam[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                return oConn.GetDataTable(strSQl_Level0.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Method to get RM Groups based on Level for Tree View  — DataTable DB_Get_RMGroups_1(long I_EntityId = 0, bool I_blnGetTargetDetails = false, string I_sRMName = "", string RMGroupSetupDisplayOrderKey = "")
        /// <summary>
        /// This Function retrieves All the RM Group names and ID's from RM_Group_Master table for Level 1
        /// </summary>
        internal DataTable DB_Get_RMGroups_1(long I_EntityId = 0, bool I_blnGetTargetDetails = false, string I_sRMName = "", string RMGroupSetupDisplayOrderKey = "")
        {
            try
            {
                // Level 1 of the tree: the complement of level 0, namely groups whose trimmed
                // parent key is non-empty. Columns and sort options are the same as for level 0.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQl_Level1 = new StringBuilder();
                strSQl_Level1.Append("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key");
                if (I_blnGetTargetDetails == true)
                {
                    strSQl_Level1.Append(",ISNULL(RMM.RGM_Target_Profit_Frequency,'') RGM_Target_Profit_Frequency, ISNULL(RMM.RGM_Target_Profit_Value,0) RGM_Target_Profit_Value");
                }
                strSQl_Level1.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMM ").Append(WNLC()).Append(" WHERE (RM_Entity_Id = ").Append(I_EntityId).Append(") AND ((RM_Parent_Group_Key IS NOT NULL) AND (RTRIM(LTRIM(RM_Parent_Group_Key)) <> ''))");
                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    strSQl_Level1.Append(" ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
                }
                else
                {
                    strSQl_Level1.Append(" ORDER BY RMM.RM_Parent_Group_Key, RMM.RM_Group_Key, RMM.RM_Group_Name");
                }

                IDbDataParameter[] sqlParam = new IDbDataParameter[1];
                sqlParam[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                return oConn.GetDataTable(strSQl_Level1.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Method to get RM Groups based on Level for Tree View — DataTable DB_Get_RMGroups_2(long I_EntityId = 0, bool I_blnGetTargetDetails = false, string I_sRMName = "", string RMGroupSetupDisplayOrderKey = "")
        /// <summary>
        /// This Function retrieves All the RM Group names and ID's from RM_Group_Master table for Level 2
        /// </summary>
        internal DataTable DB_Get_RMGroups_2(long I_EntityId = 0, bool I_blnGetTargetDetails = false, string I_sRMName = "", string RMGroupSetupDisplayOrderKey = "")
        {
            try
            {
                // Level 2 of the tree: every group LEFT JOINed to its RM detail rows. A group with
                // no details still returns one row, with RM_Key and Rel_Manager_Name set to '' by
                // ISNULL.
                strSQl_Level2 = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQl_Level2.Append("Select RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key, ISNULL(RMD.RM_Key, '') AS RM_Key, ISNULL(RMD.Rel_Manager_Name,'') AS Rel_Manager_Name ");
                // The StoreIDFieldsInLRCMappingTables flag decides whether RM_ID is the real
                // detail column or a constant 0. Either way the result has the same column names.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == true)
                {
                    strSQl_Level2.Append(",RM_ID");
                }
                else
                {
                    strSQl_Level2.Append(", 0 AS RM_ID");
                }
                strSQl_Level2.Append(" From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMM ").Append(WNLC());
                // The join condition is extended below. Because this is a LEFT JOIN, extra ON
                // conditions hide detail rows without dropping the group row.
                strSQl_Level2.Append(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details RMD ").Append(WNLC());
                strSQl_Level2.Append(" ON RMM.RM_Group_Key = RMD.RM_Group_Key");
                // Unless deactivated RMs should be shown, only details whose RM name is an active
                // DealerName join. Groups whose RMs are all inactive still appear, with empty RM
                // columns.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", I_EntityId, "") == false)
                {
                    strSQl_Level2.Append(" AND Rel_Manager_Name IN");
                    strSQl_Level2.Append(" (");
                    strSQl_Level2.Append(" SELECT DealerName");
                    strSQl_Level2.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails ").Append(WNLC());
                    strSQl_Level2.Append("   Where DealerActivationFlag = 0");
                    // A long always has a non-empty string form, so this test reduces to
                    // I_EntityId != 0. For example, 5 appends "AND Dealer_Entity_Id =5", while 0
                    // appends nothing.
                    if (!((I_EntityId == 0)) & I_EntityId.ToString().Trim().Length > 0)
                    {
                        strSQl_Level2.Append(" AND Dealer_Entity_Id =").Append(I_EntityId);
                    }
                    strSQl_Level2.Append(" )");
                }
                // With a nonzero id the groups are limited to that entity. With 0 there is no
                // WHERE, and groups of every entity are returned.
                if (!((I_EntityId == 0)) & I_EntityId.ToString().Trim().Length > 0)
                {
                    strSQl_Level2.Append(" WHERE RM_Entity_Id=").Append(I_EntityId);
                }
                // "RM GROUP" orders by group name and then RM name. Otherwise rows are ordered by
                // parent key, so a caller can build the tree by walking parents first.
                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    strSQl_Level2.Append(" Order By RMM.RM_Group_Name,RMD.Rel_Manager_Name,").Append("RMM.RM_Group_Key,RMM.RM_Parent_Group_Key");
                }
                else
                {
                    strSQl_Level2.Append(" Order By RMM.RM_Parent_Group_key, RMM.RM_Group_Key , RMM.RM_Group_Name, RMD.Rel_Manager_Name");
                }

                IDbDataParameter[] sqlParam = new IDbDataParameter[1];
                sqlParam[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQl_Level2.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Method for Get 0 Level RMGroup of Selected RM — DataTable DB_Get_0_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId = 0, bool I_blnGetTargetDetails = false, string RMGroupSetupDisplayOrderKey = "")
        /// <summary>
        /// This Function retrieves selected RM Name subsequent RM Groups for Level 0
        /// </summary>
        internal DataTable DB_Get_0_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId = 0, bool I_blnGetTargetDetails = false, string RMGroupSetupDisplayOrderKey = "")
        {
            try
            {
                // Level 0 groups filtered by an RM name. The first SELECT returns top-level groups
                // that list a matching RM directly. The UNION then adds top-level parents of child
                // groups that list a matching RM, so the tree keeps the path down to the RM.
                strSQl_Level0 = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQl_Level0.Append("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key");
                if (I_blnGetTargetDetails == true)
                {
                    strSQl_Level0.Append(",ISNULL(RMM.RGM_Target_Profit_Frequency,'') RGM_Target_Profit_Frequency, ISNULL(RMM.RGM_Target_Profit_Value,0) RGM_Target_Profit_Value");
                }
                strSQl_Level0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMM ").Append(WNLC()).Append(" WHERE (RM_Entity_Id = ").Append(I_EntityId.ToString() + ") ");
                strSQl_Level0.Append(" AND ((RM_Parent_Group_Key IS NULL) OR (RTRIM(LTRIM(RM_Parent_Group_Key)) = ''))");
                // A null or empty I_SRMName drops the RM filter, so the first part returns every
                // top-level group.
                if (!string.IsNullOrEmpty(I_SRMName))
                {
                    strSQl_Level0.Append(" AND RMM.RM_Group_Key IN (SELECT RM_Group_Key FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details ").Append(WNLC());
                    // The LIKE wraps the parameter in %, so it is a contains match: "Ann" matches
                    // "Joanne".
                    strSQl_Level0.Append(" WHERE Rel_Manager_Name LIKE '%' + @I_SRMName + '%')");
                }
                // The second part self-joins RM_Group_Master: RMMP is the parent and RMMC the
                // child whose RM_Parent_Group_Key equals the parent's key. UNION removes rows
                // already returned by the first part.
                strSQl_Level0.Append(" UNION SELECT RMMP.RM_Group_Key, RMMP.RM_Group_Name, RMMP.RM_Parent_Group_key ");
                if (I_blnGetTargetDetails == true)
                {
                    strSQl_Level0.Append(",ISNULL(RMMP.RGM_Target_Profit_Frequency,'') RGM_Target_Profit_Frequency, ISNULL(RMMP.RGM_Target_Profit_Value,0) RGM_Target_Profit_Value");
                }
                strSQl_Level0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMMP ").Append(WNLC());
                strSQl_Level0.Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMMC ").Append(WNLC());
                strSQl_Level0.Append(" WHERE (RMMP.RM_Entity_Id = ").Append(I_EntityId).Append(")");
                strSQl_Level0.Append(" AND RMMP.RM_Group_Key = RMMC.RM_Parent_Group_Key ");
                strSQl_Level0.Append(" AND ((RMMC.RM_Parent_Group_Key IS NOT NULL) OR (RTRIM(LTRIM(RMMC.RM_Parent_Group_Key)) <> ''))");
                // The RM-name filter is applied to the child group here, so a parent is returned
                // because of what its children contain.
                if (!string.IsNullOrEmpty(I_SRMName))
                {
                    strSQl_Level0.Append(" AND RMMC.RM_Group_Key IN (SELECT RM_Group_Key FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details ").Append(WNLC());
                    strSQl_Level0.Append(" WHERE Rel_Manager_Name LIKE '%' + @I_SRMName + '%')");
                }

                // The ORDER BY follows the whole UNION and uses the same "RM GROUP" switch as the
                // other level methods.
                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    strSQl_Level0.Append(" ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
                }
                else
                {
                    strSQl_Level0.Append(" ORDER BY RMM.RM_Parent_Group_Key, RMM.RM_Group_Key, RMM.RM_Group_Name");
                }

                IDbDataParameter[] sqlParam = new IDbDataParameter[2];
                sqlParam[0] = oConn.GetINParameter("@I_SRMName", gFixSQLString(I_SRMName), DbType.String);
                sqlParam[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQl_Level0.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Method to Get 0 Level RMGroup of Selected RM Group — DataTable DB_Get_0_RMGroups_Of_Selected_RM_Group(string I_SRMName, long I_EntityId = 0, bool I_blnGetTargetDetails = false, string RMGroupSetupDisplayOrderKey = "")
        /// <summary>
        /// This Function retrieves selected RM Group subsequent RM Groups for Level 0
        /// </summary>
        internal DataTable DB_Get_0_RMGroups_Of_Selected_RM_Group(string I_SRMName, long I_EntityId = 0, bool I_blnGetTargetDetails = false, string RMGroupSetupDisplayOrderKey = "")
        {
            try
            {
                // Level 0 groups whose own name contains I_SRMName, for searching the tree by
                // group name rather than by RM name.
                strSQl_Level0 = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQl_Level0.Append("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key");
                if (I_blnGetTargetDetails == true)
                {
                    strSQl_Level0.Append(",ISNULL(RMM.RGM_Target_Profit_Frequency,'') RGM_Target_Profit_Frequency, ISNULL(RMM.RGM_Target_Profit_Value,0) RGM_Target_Profit_Value");
                }
                strSQl_Level0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMM ").Append(WNLC()).Append(" WHERE (RM_Entity_Id = ").Append(I_EntityId.ToString() + ") ");
                // ISNULL(...,'') = '' treats a NULL parent the same as an empty one, but unlike
                // the trimmed test used elsewhere, a parent of spaces is not treated as blank.
                strSQl_Level0.Append(" AND ISNULL(RM_Parent_Group_Key,'') = '' ");
                if (!string.IsNullOrEmpty(I_SRMName))
                {
                    strSQl_Level0.Append(" AND RMM.RM_Group_Name LIKE '%' + @I_SRMName + '%'");
                }
                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    strSQl_Level0.Append(" ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
                }
                else
                {
                    strSQl_Level0.Append(" ORDER BY RMM.RM_Parent_Group_Key, RMM.RM_Group_Key, RMM.RM_Group_Name");
                }

                IDbDataParameter[] sqlParam = new IDbDataParameter[2];
                sqlParam[0] = oConn.GetINParameter("@I_SRMName", gFixSQLString(I_SRMName), DbType.String);
                sqlParam[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                return oConn.GetDataTable(strSQl_Level0.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Method to Get 1 Level RMGroup of Selected RM — DataTable DB_Get_1_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId = 0, bool I_blnGetTargetDetails = false, string RMGroupSetupDisplayOrderKey = "")
        /// <summary>
        /// This Function retrieves selected RM Name subsequent RM Groups for Level 1
        /// </summary>
        internal DataTable DB_Get_1_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId = 0, bool I_blnGetTargetDetails = false, string RMGroupSetupDisplayOrderKey = "")
        {

            try
            {
                // Level 1 child groups that list an RM whose name contains I_SRMName. An empty
                // name returns every child group of the entity.
                strSQl_Level1 = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQl_Level1.Append("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key");
                if (I_blnGetTargetDetails == true)
                {
                    strSQl_Level1.Append(",ISNULL(RMM.RGM_Target_Profit_Frequency,'') RGM_Target_Profit_Frequency, ISNULL(RMM.RGM_Target_Profit_Value,0) RGM_Target_Profit_Value");
                }
                // Child groups are those whose trimmed parent key is non-empty, matching
                // DB_Get_RMGroups_1.
                strSQl_Level1.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMM ").Append(WNLC()).Append(" WHERE (RM_Entity_Id = ").Append(I_EntityId).Append(") AND ((RM_Parent_Group_Key IS NOT NULL) AND (RTRIM(LTRIM(RM_Parent_Group_Key)) <> ''))");
                if (!string.IsNullOrEmpty(I_SRMName))
                {
                    strSQl_Level1.Append(" AND RMM.RM_Group_Key IN (SELECT RM_Group_Key FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details ").Append(WNLC()).Append(" WHERE Rel_Manager_Name LIKE '%' + @I_SRMName + '%')");
                }
                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    strSQl_Level1.Append(" ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
                }
                else
                {
                    strSQl_Level1.Append(" ORDER BY RMM.RM_Parent_Group_Key, RMM.RM_Group_Key, RMM.RM_Group_Name");
                }
                IDbDataParameter[] sqlParam = new IDbDataParameter[2];
                sqlParam[0] = oConn.GetINParameter("@I_SRMName", gFixSQLString(I_SRMName), DbType.String);
                sqlParam[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQl_Level1.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Method for Get 2 Level RMGroup of Selected RM — DataTable DB_Get_2_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId = 0, bool I_blnGetTargetDetails = false, string StoreIDFieldsInLRCMappingTables = "", string RMGroupSetupDisplayOrderKey = "", string ShowDeactivatedRMsInMappingList = "")
        /// <summary>
        /// This Function retrieves All the RM Group names and ID's from RM_Group_Details table for Level 2
        /// </summary>
        internal DataTable DB_Get_2_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId = 0, bool I_blnGetTargetDetails = false, string StoreIDFieldsInLRCMappingTables = "", string RMGroupSetupDisplayOrderKey = "", string ShowDeactivatedRMsInMappingList = "")
        {
            try
            {
                // Level 2 rows filtered by RM name. The three flags arrive as strings instead of
                // being read from entity config, so the caller decides them.
                strSQl_Level2 = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQl_Level2.Append("Select RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key, ISNULL(RMD.RM_Key, '') AS RM_Key, ").Append("ISNULL(RMD.Rel_Manager_Name,'') AS Rel_Manager_Name ");
                // "Y" or "YES" exposes the real RM_ID column. Any other value returns a constant
                // 0.
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    strSQl_Level2.Append(",RM_ID");
                }
                else
                {
                    strSQl_Level2.Append(", 0 AS RM_ID");
                }
                strSQl_Level2.Append(" From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMM ").Append(WNLC());
                strSQl_Level2.Append(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details RMD ").Append(WNLC());
                strSQl_Level2.Append(" ON RMM.RM_Group_Key = RMD.RM_Group_Key");
                // Only the exact value "N" adds the active-dealer condition to the LEFT JOIN. The
                // name search is nested inside that condition, so with any other value I_SRMName
                // filters nothing and all details are returned.
                if (ShowDeactivatedRMsInMappingList == "N")
                {
                    strSQl_Level2.Append(" AND Rel_Manager_Name IN");
                    strSQl_Level2.Append(" (");
                    strSQl_Level2.Append(" SELECT DealerName");
                    strSQl_Level2.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails ").Append(WNLC());
                    strSQl_Level2.Append("   Where DealerActivationFlag = 0");
                    // Inside the active-dealer subquery, the RM name is matched as a contains
                    // match against DealerName.
                    if (!string.IsNullOrEmpty(I_SRMName))
                    {
                        strSQl_Level2.Append("  AND DealerName LIKE '%' + @I_SRMName + '%'");
                    }
                    if (!((I_EntityId == 0)) & I_EntityId.ToString().Trim().Length > 0)
                    {
                        strSQl_Level2.Append(" AND Dealer_Entity_Id =").Append(I_EntityId);
                    }
                    strSQl_Level2.Append(" )");
                }
                // As in DB_Get_RMGroups_2, the entity WHERE is added for any nonzero id.
                if (!((I_EntityId == 0)) & I_EntityId.ToString().Trim().Length > 0)
                {
                    strSQl_Level2.Append(" WHERE RM_Entity_Id=" + I_EntityId.ToString());
                }
                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    strSQl_Level2.Append(" Order By RMM.RM_Group_Name,RMD.Rel_Manager_Name,").Append("RMM.RM_Group_Key,RMM.RM_Parent_Group_Key");
                }
                else
                {
                    strSQl_Level2.Append(" Order By RMM.RM_Parent_Group_key, RMM.RM_Group_Key , RMM.RM_Group_Name, RMD.Rel_Manager_Name");
                }

                IDbDataParameter[] sqlParam = new IDbDataParameter[2];
                sqlParam[0] = oConn.GetINParameter("@I_SRMName", gFixSQLString(I_SRMName), DbType.String);
                sqlParam[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQl_Level2.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Method to Read Login RM Mapping  — DataTable DB_Read_0_Login_RM_Mapping(string I_strSelectedUser = null, string I_EntityId = null)
        /// <summary>
        /// Returns the distinct logins that have a mapping to any group of the entity. It feeds the
        /// first level of the login mapping view.
        /// </summary>
        internal DataTable DB_Read_0_Login_RM_Mapping(string I_strSelectedUser = null, string I_EntityId = null)
        {
            try
            {
                strSQLMap = new StringBuilder();
                IDbDataParameter[] sqlParam = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQLMap.Append("SELECT DISTINCT LoginID ");
                strSQLMap.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM " + WNLC() + ",");
                strSQLMap.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RM " + WNLC());

                // long.Parse needs I_EntityId to be a number. The default null or a value such as
                // "1,2" throws, and the exception is rethrown as a FaultException.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), "") == false)
                {
                    strSQLMap.Append("," + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + WNLC());
                }
                strSQLMap.Append(" WHERE (RM.RM_Group_Key = LRM.RM_Group_Key) ");
                // The entity id text is put inside IN (...). Because it has already passed
                // long.Parse, it holds a single number here.
                if (I_EntityId != null && I_EntityId.Trim().Length > 0)
                {
                    strSQLMap.Append(" AND (RM.RM_Entity_Id IN (" + I_EntityId + ")) ");
                }
                // When no user is given, @I_strSelectedUser is still bound (to an empty string) so
                // that the two-slot array is always filled.
                if (I_strSelectedUser != null)
                {
                    strSQLMap.Append(" AND (LoginID = @I_strSelectedUser)");
                    sqlParam[0] = oConn.GetINParameter("@I_strSelectedUser", I_strSelectedUser, DbType.String);
                }
                else
                {
                    sqlParam[0] = oConn.GetINParameter("@I_strSelectedUser", string.Empty, DbType.String);
                }
                strSQLMap.Append(" ORDER BY LoginID");
                sqlParam[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQLMap.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Clearing oConn and the builder after the call keeps a finished accessor from
                // being picked up by a later method that forgets to assign one.
                oConn = null;
                strSQLMap = null;
            }
        }
        #endregion

        #region Method to Read Login RM Mapping  — DataTable DB_Read_1_Login_RM_Mapping(string I_strSelectedUser = null, string I_EntityId = null)
        internal DataTable DB_Read_1_Login_RM_Mapping(string I_strSelectedUser = null, string I_EntityId = null)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQLMap0 = new StringBuilder();
                strSQLMap0.Append("SELECT DISTINCT LoginID, LRM.RM_Group_Key, RM.RM_Group_Name ");

                // With group-based auto mapping enabled, each row gets an RM_GS_Type from a TOP 1
                // subquery over that login's rows for the group.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_EntityId), "") == true)
                {
                    strSQLMap0.Append(",(SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM1 ").Append(WNLC()).Append(" WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key) ");
                    if (I_strSelectedUser != null)
                    {
                        strSQLMap0.Append(" AND (LoginID = @I_strSelectedUser)");
                    }
                    else
                    {
                        strSQLMap0.Append(" AND (LoginID = LRM.LoginID)");
                    }
                    // Ordering by RM_GS_Type ascending means that when a login has both 'G' and
                    // 'S' rows for a group, 'G' sorts first and is reported.
                    strSQLMap0.Append(" ORDER BY LRM1.RM_GS_Type ) AS RM_GS_Type ");
                }

                strSQLMap0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), "") == false)
                {
                    strSQLMap0.Append(",").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD ").Append(WNLC());
                }

                strSQLMap0.Append(" WHERE (RM.RM_Group_Key = LRM.RM_Group_Key) ");
                if (I_EntityId != null && I_EntityId.Trim().Length > 0)
                {
                    strSQLMap0.Append(" AND (RM.RM_Entity_Id IN (").Append(I_EntityId).Append(")) ");
                }
                if (I_strSelectedUser != null)
                {
                    strSQLMap0.Append(" AND (LoginID = @I_strSelectedUser)");
                }

                // This first SELECT keeps only rows with no parent key, which are direct mappings
                // of a top-level group.
                strSQLMap0.Append(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) = '')");

                // When deactivated RMs are hidden, the row's RM name must equal an active
                // DealerName of the entity. This also drops rows with an empty RM name.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), "") == false)
                {
                    strSQLMap0.Append(" AND DD.DealerName = LRM.Rel_Manager_Name ");
                    strSQLMap0.Append(" AND DD.Dealer_Entity_Id IN(").Append(I_EntityId).Append(")");
                    strSQLMap0.Append(" AND DD.DealerActivationFlag = 0");
                }
                //Part - I                              
                strSQLMap0.Append(" UNION ");
                // Second SELECT of Part I: rows stored under a parent are lifted to the parent
                // group. RM_Group_Master is matched by RM_Group_Name = RM_Parent_Group_Key.
                strSQLMap0.Append("SELECT DISTINCT LoginID, RM.RM_Group_Key,  RM.RM_Group_Name ");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_EntityId), "") == true)
                {
                    strSQLMap0.Append(",(SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM1 ").Append(WNLC()).Append(" WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key)");
                    if (I_strSelectedUser != null)
                    {
                        strSQLMap0.Append(" AND (LoginID = @I_strSelectedUser) ");
                    }
                    else
                    {
                        strSQLMap0.Append(" AND (LoginID = LRM.LoginID)");
                    }
                    strSQLMap0.Append(" ORDER BY LRM1.RM_GS_Type ) AS RM_GS_Type ");
                }

                strSQLMap0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), "") == false)
                {
                    strSQLMap0.Append(",").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD ").Append(WNLC());
                }

                // The join by name assumes group names are unique within the entities being read.
                // Two groups with the same name would each be returned as the parent.
                strSQLMap0.Append(" WHERE (RM.RM_Group_Name = LRM.RM_Parent_Group_Key) ");
                if (I_EntityId != null && I_EntityId.Trim().Length > 0)
                {
                    strSQLMap0.Append(" AND (RM.RM_Entity_Id IN (").Append(I_EntityId).Append(")) ");

                }

                if (I_strSelectedUser != null)
                {
                    strSQLMap0.Append(" AND (LoginID = @I_strSelectedUser)");
                }
                strSQLMap0.Append(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) <> '')");
                // A parent group that the login already maps directly is left out here, because
                // the first SELECT has already returned it. When no user is selected the parameter
                // is '', so this exclusion finds no rows.
                strSQLMap0.Append(" AND (RM.RM_Group_Key NOT IN (SELECT DISTINCT LRM2.RM_Group_Key FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM2 ").Append(WNLC()).Append(" WHERE (LoginID = @I_strSelectedUser)))");


                // The dealer filter is repeated for the child rows, so a parent appears only
                // through an active RM.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), "") == false)
                {
                    strSQLMap0.Append(" AND DD.DealerName = LRM.Rel_Manager_Name ");
                    strSQLMap0.Append(" AND DD.Dealer_Entity_Id IN(").Append(I_EntityId).Append(")");
                    strSQLMap0.Append(" AND DD.DealerActivationFlag = 0");
                }

                //Part - II
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", long.Parse(I_EntityId), "") == true)
                {

                    // Part II returns the same two shapes for the selected login without the
                    // DealerDetails join. Whole-group mappings stored with an empty RM name are
                    // therefore still listed when deactivated RMs are hidden.
                    strSQLMap0.Append(" UNION ");
                    strSQLMap0.Append(" SELECT DISTINCT LoginID, LRM.RM_Group_Key, RM.RM_Group_Name ");

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_EntityId), "") == true)
                    {
                        strSQLMap0.Append(", (SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  ");
                        strSQLMap0.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM1 WITH(NOLOCK) WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key)  ");
                        strSQLMap0.Append(" AND (LoginID = @I_strSelectedUser) ");
                        strSQLMap0.Append(" ORDER BY LRM1.RM_GS_Type ) AS RM_GS_Type  ");
                    }

                    // Unlike Part I, the entity and login conditions are always added here, so
                    // this part relies on a selected user being passed.
                    strSQLMap0.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM ").Append(WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(WNLC());
                    strSQLMap0.Append(" WHERE(RM.RM_Group_Key = LRM.RM_Group_Key)");
                    strSQLMap0.Append(" AND (RM.RM_Entity_Id IN (").Append(I_EntityId).Append(")) ");
                    strSQLMap0.Append(" AND (LoginID = @I_strSelectedUser)");
                    // Direct top-level mappings only. The next SELECT handles rows under a parent.
                    strSQLMap0.Append(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) = '')  ");

                    strSQLMap0.Append(" UNION ");
                    strSQLMap0.Append(" SELECT DISTINCT LoginID, RM.RM_Group_Key,  RM.RM_Group_Name ");
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_EntityId), "") == true)
                    {
                        strSQLMap0.Append(", (SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  ");
                        strSQLMap0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM1 WITH(NOLOCK) WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key) ");
                        strSQLMap0.Append(" AND (LoginID = @I_strSelectedUser)  ");
                        strSQLMap0.Append(" ORDER BY LRM1.RM_GS_Type ) AS RM_GS_Type  ");
                    }

                    strSQLMap0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(WNLC());
                    // Parent groups derived from child rows, again leaving out parents the login
                    // already maps directly.
                    strSQLMap0.Append(" WHERE(RM.RM_Group_Name = LRM.RM_Parent_Group_Key)");
                    strSQLMap0.Append(" AND (RM.RM_Entity_Id IN (").Append(I_EntityId).Append(")) ");
                    strSQLMap0.Append(" AND (LoginID = @I_strSelectedUser)");
                    strSQLMap0.Append(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) <> '')");
                    strSQLMap0.Append(" AND (RM.RM_Group_Key NOT IN (");
                    strSQLMap0.Append(" SELECT DISTINCT LRM2.RM_Group_Key FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM2 WITH(NOLOCK) ");
                    strSQLMap0.Append(" WHERE (LoginID = @I_strSelectedUser)))  "); 
                }

                strSQLMap0.Append(" ORDER BY LoginID");

                IDbDataParameter[] sqlParam = new IDbDataParameter[2];
                // A missing user is bound as an empty string. Every part that tests LoginID =
                // @I_strSelectedUser then matches nothing.
                if (I_strSelectedUser != null)
                {
                    sqlParam[0] = oConn.GetINParameter("@I_strSelectedUser", I_strSelectedUser, DbType.String);
                }
                else
                {
                    sqlParam[0] = oConn.GetINParameter("@I_strSelectedUser", string.Empty, DbType.String);
                }
                sqlParam[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQLMap0.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQLMap0 = null;
            }
        }
        #endregion

        #region Method to Read Login RM Mapping  — DataTable DB_Read_2_Login_RM_Mapping(string I_strSelectedUser = null, string I_EntityId = null)
        internal DataTable DB_Read_2_Login_RM_Mapping(string I_strSelectedUser = null, string I_EntityId = null)
        {

            try
            {
                // Child-level mappings: rows whose trimmed parent key is non-empty, each returned
                // with its own group key and the parent key, for the second tree level.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQLMap1 = new StringBuilder();
                strSQLMap1.Append("SELECT DISTINCT LoginID, LRM.RM_Group_Key, RM.RM_Group_Name, LRM.RM_Parent_Group_Key");
                // Without a selected user this subquery has no login condition, so RM_GS_Type is
                // taken from any login's row for the group.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_EntityId), "") == true)
                {
                    strSQLMap1.Append(",(SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM1 ").Append(WNLC()).Append(" WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key) ");
                    if (I_strSelectedUser != null)
                    {
                        strSQLMap1.Append(" AND (LoginID = @I_strSelectedUser)");
                    }
                    strSQLMap1.Append(" ORDER BY LRM1.RM_GS_Type) AS RM_GS_Type ");

                }

                strSQLMap1.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(WNLC());
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), "") == false)
                {
                    strSQLMap1.Append(",").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD ").Append(WNLC());
                }

                strSQLMap1.Append(" WHERE (RM.RM_Group_Key = LRM.RM_Group_Key) ");
                if (I_EntityId != null && I_EntityId.Trim().Length > 0)
                {
                    strSQLMap1.Append(" AND (RM.RM_Entity_Id IN (").Append(I_EntityId).Append(")) ");
                }
                if (I_strSelectedUser != null)
                {
                    strSQLMap1.Append(" AND (LoginID=@I_strSelectedUser)");
                }
                // Keeps only rows stored under a parent. This is the complement of the first
                // SELECT in DB_Read_1_Login_RM_Mapping.
                strSQLMap1.Append(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) <> '')");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), "") == false)
                {
                    strSQLMap1.Append(" AND DD.DealerName = LRM.Rel_Manager_Name ");
                    strSQLMap1.Append(" AND DD.Dealer_Entity_Id IN(").Append(I_EntityId).Append(")");
                    strSQLMap1.Append(" AND DD.DealerActivationFlag = 0");
                }


                // As in the level 1 read, group-based mapping adds the same rows for the selected
                // login without the active-dealer join, so whole-group child rows with no RM name
                // still appear.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", long.Parse(I_EntityId), "") == true)
                {
                    strSQLMap1.Append(" UNION ");
                    strSQLMap1.Append(" SELECT DISTINCT LoginID, LRM.RM_Group_Key, RM.RM_Group_Name, LRM.RM_Parent_Group_Key ");
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_EntityId), "") == true)
                    {
                        strSQLMap1.Append(", (SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM1 WITH(NOLOCK) ");
                        strSQLMap1.Append(" WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key)  AND (LoginID = @I_strSelectedUser) ");
                        strSQLMap1.Append(" ORDER BY LRM1.RM_GS_Type) AS RM_GS_Type  ");
                    }
                    strSQLMap1.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(WNLC());

                    strSQLMap1.Append(" WHERE(RM.RM_Group_Key = LRM.RM_Group_Key)");
                    strSQLMap1.Append(" AND (RM.RM_Entity_Id IN (").Append(I_EntityId).Append(")) ");
                    strSQLMap1.Append(" AND (LoginID=@I_strSelectedUser)");
                    strSQLMap1.Append(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) <> '') ");
                }


                // Sorting by login and then parent key groups the children under their parent for
                // the caller.
                strSQLMap1.Append(" ORDER BY LoginID, LRM.RM_Parent_Group_Key");
                IDbDataParameter[] sqlParam = new IDbDataParameter[2];
                if (I_strSelectedUser != null)
                {
                    sqlParam[0] = oConn.GetINParameter("@I_strSelectedUser", I_strSelectedUser, DbType.String);
                }
                else
                {
                    sqlParam[0] = oConn.GetINParameter("@I_strSelectedUser", string.Empty, DbType.String);
                }
                sqlParam[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQLMap1.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Method to Read Login RM Mapping   — DataTable DB_Read_3_Login_RM_Mapping(string I_strSelectedUser = null,string I_HomeEntityId = null,string I_MappedEntityId = null)
        /// <summary>
        /// Flat list of every mapped RM name with its group, parent and login. The home entity's
        /// config decides the columns and the dealer filter. The mapped entity list decides which
        /// groups are included.
        /// </summary>
        internal DataTable DB_Read_3_Login_RM_Mapping(string I_strSelectedUser = null, string I_HomeEntityId = null,string I_MappedEntityId = null)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQLMap2 = new StringBuilder();
                strSQLMap2.Append("SELECT DISTINCT LoginID, LRM.RM_Group_Key, Rel_Manager_Name,")
                    .Append(" RM.RM_Group_Name, LRM.RM_Parent_Group_Key");
                
                // Home-entity flags are read with long.Parse, so I_HomeEntityId must be a single
                // number even though the mapped ids may be a list.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_HomeEntityId), "") == true)
                {
                    strSQLMap2.Append(", RM_GS_Type");
                }
                strSQLMap2.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(WNLC());
                strSQLMap2.Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_HomeEntityId), "") == false)
                {
                    strSQLMap2.Append(",").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD ").Append(WNLC());
                }

                strSQLMap2.Append(" WHERE RM.RM_Group_Key = LRM.RM_Group_Key");
                if (!String.IsNullOrEmpty(I_MappedEntityId))
                {
                    // The mapped ids are passed as one string to parmstolist with ',' as the
                    // separator, so "3,7" limits RM_Entity_Id to those entities without building
                    // the IN list by hand.
                    strSQLMap2.Append(" AND RM.RM_Entity_Id IN (SELECT VALUE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..parmstolist (@I_MappedEntityId, ','))");
                }

                // When deactivated RMs are hidden, DealerDetails is restricted to active rows and,
                // if given, to the mapped entities.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_HomeEntityId), "") == false)
                {
                    if (!String.IsNullOrEmpty(I_MappedEntityId))
                    {
                        strSQLMap2.Append(" AND DD.Dealer_Entity_Id IN (SELECT VALUE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..parmstolist (@I_MappedEntityId, ','))");
                    }
                    strSQLMap2.Append(" AND DD.DealerActivationFlag = 0");
                }

                if (I_strSelectedUser != null)
                {
                    strSQLMap2.Append(" AND LoginID=@I_strSelectedUser");
                }
                // Ordering by login, parent key and RM name yields rows in tree order.
                strSQLMap2.Append(" ORDER BY LoginID,LRM.RM_Parent_Group_Key,Rel_Manager_Name");
                IDbDataParameter[] sqlParam = new IDbDataParameter[2];

                if (I_strSelectedUser != null)
                {
                    sqlParam[0] = oConn.GetINParameter("@I_strSelectedUser", I_strSelectedUser, DbType.String);
                }
                else
                {
                    sqlParam[0] = oConn.GetINParameter("@I_strSelectedUser", string.Empty, DbType.String);
                }
                // The mapped entity list is bound even when null. The SQL references it only when
                // it was non-empty.
                sqlParam[1] = oConn.GetINParameter("@I_MappedEntityId", I_MappedEntityId, DbType.String);
                return oConn.GetDataTable(strSQLMap2.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Method to Insert/Update Login RM Mapping  — bool DB_Insert_Update_LoginRM_Map(string I_strInsertAuditTrail, string I_strLoginId, int I_EntityId, string strIPAddress, string strAPUser, RM_Map[] I_udtLoginRMMap)
        /// <summary>
        /// Saves a login's mappings in one transaction. For each RM_Map element it looks for an
        /// existing row with the same login, trimmed RM name and group key. If one exists it may
        /// update RM_GS_Type, and otherwise it inserts a new row. Every change is paired with a
        /// Login_RM_Map_Log row. Returns true only after a commit, and false when the array is
        /// empty or the batch was rolled back.
        /// </summary>
        internal bool DB_Insert_Update_LoginRM_Map(string I_strInsertAuditTrail, string I_strLoginId, int I_EntityId, string strIPAddress, string strAPUser, RM_Map[] I_udtLoginRMMap)
        {
            long Jsndx = 0;
            bool blnStatus = false;
            DataTable dtblResult = new DataTable();
            string strAuditID = "";
            bool blnIdentityStatus = false;
            DataTable dtblResult1 = new DataTable();
            string strLoginMap_SQL = "";
            bool blnGroupBasedMapping = false;
            bool blnAutoLRMap = false;
            bool StoreIDFieldsInLRCMappingTables = false;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[4];

                // Config is read once per call. Group-based mapping forces auto mapping on, so
                // RM_GS_Type is written whenever either flag is set.
                blnGroupBasedMapping = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", I_EntityId,"");
                blnAutoLRMap = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", I_EntityId,"");
                if (blnGroupBasedMapping)
                {
                    blnAutoLRMap = true;
                }
                StoreIDFieldsInLRCMappingTables = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId,"");
                strLoginMap_SQL = "";

                // An empty array returns false before any transaction is opened.
                if (I_udtLoginRMMap.Length != 0)
                {
                    // The transaction is opened on oConn. The audit calls below receive the same
                    // oConn, so their log rows commit or roll back together with the mapping rows.
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    // When LRM_Id is an identity column the INSERT leaves it out. Otherwise a
                    // value is taken from GetNextValue and written into the statement.
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName).IsIdentitySet("Login_RM_Map", "LRM_Id"))
                    {
                        blnIdentityStatus = true;
                    }
                    else
                    {
                        blnIdentityStatus = false;
                    }

                    // Only indexes 0 to Length-2 are processed and the final element is not read.
                    // With 3 elements, 0 and 1 are saved. With 1 element the loop body never runs,
                    // blnStatus stays false and the transaction is rolled back.
                    for (Jsndx = 0; Jsndx <= I_udtLoginRMMap.Length - 2; Jsndx++)
                    {
                        sqlParam = new IDbDataParameter[3];
                        sqlParam[0] = oConn.GetINParameter("@RM_Manager_Name", I_udtLoginRMMap[Jsndx].RM_Manager_Name, DbType.String);
                        sqlParam[1] = oConn.GetINParameter("@RM_Group_Key", I_udtLoginRMMap[Jsndx].RM_Group_Key, DbType.String);
                        sqlParam[2] = oConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String);
                        // The lookup identifies an existing row by login, trimmed RM name and
                        // group key, and reads LRM_Id for the audit row.
                        strLoginMap_SQL = "SELECT LRM_Id,LoginID";

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", I_EntityId,"") == true)
                        {
                            strLoginMap_SQL += ",RM_GS_Type";
                        }
                        if (StoreIDFieldsInLRCMappingTables)
                        {
                            strLoginMap_SQL += ",RM_Id";
                        }
                        strLoginMap_SQL += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map " + WNLC();
                        strLoginMap_SQL += " WHERE LoginiD=@I_strLoginId";
                        strLoginMap_SQL += " AND LTRIM(RTRIM(Rel_Manager_Name)) = @RM_Manager_Name ";
                        strLoginMap_SQL += " AND RM_Group_Key=@RM_Group_Key ";

                        dtblResult = oConn.GetDataTable(strLoginMap_SQL, sqlParam);
                        // A match counts as success even when nothing is changed: only a differing
                        // RM_GS_Type under auto mapping leads to an UPDATE.
                        if (dtblResult.Rows.Count > 0)
                        {
                            blnStatus = true;
                            if ((blnAutoLRMap))
                            {
                                sqlParam = new IDbDataParameter[6];
                                sqlParam[0] = oConn.GetINParameter("@RM_GS_Type", I_udtLoginRMMap[Jsndx].RM_GS_Type, DbType.String);
                                sqlParam[1] = oConn.GetINParameter("@RM_ID", I_udtLoginRMMap[Jsndx].RM_ID, DbType.String);
                                sqlParam[2] = oConn.GetINParameter("@strAPUser", strAPUser, DbType.String);
                                sqlParam[3] = oConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String);
                                sqlParam[4] = oConn.GetINParameter("@RM_Manager_Name", I_udtLoginRMMap[Jsndx].RM_Manager_Name, DbType.String);
                                sqlParam[5] = oConn.GetINParameter("@RM_Group_Key", I_udtLoginRMMap[Jsndx].RM_Group_Key, DbType.String);

                                // The UPDATE is built only when the requested type differs from
                                // the stored one. For example, stored 'S' and requested 'G' gives
                                // an update, while 'G' and 'G' leaves the row alone.
                                if (!(I_udtLoginRMMap[Jsndx].RM_GS_Type == (Get_Record_Value(dtblResult.Rows[0], "RM_GS_Type"))))
                                {
                                    strLoginMap_SQL = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map With(ROWLOCK)";
                                    strLoginMap_SQL += " SET RM_GS_Type =@RM_GS_Type ";
                                    if (StoreIDFieldsInLRCMappingTables)
                                    {
                                        strLoginMap_SQL += ",RM_ID=@RM_ID ";
                                    }
                                    if (blnGroupBasedMapping == true)
                                    {
                                        if (oConn.ColumnExists("Login_RM_Map", "New_Mapping"))
                                        {
                                            strLoginMap_SQL += ",New_Mapping='N'";
                                        }
                                        if (oConn.ColumnExists("Login_RM_Map", "Mapping_Date"))
                                        {
                                            // The update writes Mapping_Date as a quoted literal
                                            // holding the server time formatted by
                                            // PelroRioDateTime. The INSERT below uses
                                            // DBServerDateFunction() instead. New_Mapping and
                                            // Mapping_By are also written only when ColumnExists
                                            // finds them.
                                            strLoginMap_SQL += ",Mapping_Date= '" + PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "'";
                                        }
                                        if (oConn.ColumnExists("Login_RM_Map", "Mapping_By"))
                                        {
                                            strLoginMap_SQL += ",Mapping_By= @strAPUser ";
                                        }
                                    }
                                    strLoginMap_SQL += " WHERE LoginiD=@I_strLoginId ";
                                    strLoginMap_SQL += " AND LTRIM(RTRIM(Rel_Manager_Name)) =@RM_Manager_Name ";
                                    strLoginMap_SQL += " AND RM_Group_Key=@RM_Group_Key ";
                                    // The existing row's LRM_Id keys the audit entry, which lets
                                    // the audit method re-read the current values of that row.
                                    strAuditID = dtblResult.Rows[0]["LRM_Id"].ToString();

                                    // The audit runs before the UPDATE on purpose: for "U" it
                                    // reads the row by LRM_Id and logs the old values before
                                    // logging the new ones. Reversing the order would log the new
                                    // values twice. An audit failure stops the loop with blnStatus
                                    // false, which leads to rollback.
                                    if (DB_Login_RM_Map_AuditTrail(I_udtLoginRMMap[Jsndx], strAuditID, I_strLoginId, "U", I_EntityId, strAPUser, strIPAddress, blnAutoLRMap, StoreIDFieldsInLRCMappingTables, oConn))
                                    {
                                        if (oConn.ExecuteSQL(strLoginMap_SQL, sqlParam))
                                        {
                                            blnStatus = true;
                                        }
                                    }
                                    else
                                    {
                                        blnStatus = false;
                                        break;
                                    }
                                    blnStatus = true;
                                }
                            }
                        }
                        else
                        {
                            // Insert path: seven parameters, including the parent key, which the
                            // lookup above did not use.
                            sqlParam = new IDbDataParameter[7];
                            sqlParam[0] = oConn.GetINParameter("@RM_GS_Type", I_udtLoginRMMap[Jsndx].RM_GS_Type, DbType.String);
                            sqlParam[1] = oConn.GetINParameter("@RM_ID", I_udtLoginRMMap[Jsndx].RM_ID, DbType.String);
                            sqlParam[2] = oConn.GetINParameter("@strAPUser", strAPUser, DbType.String);
                            sqlParam[3] = oConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String);
                            sqlParam[4] = oConn.GetINParameter("@RM_Manager_Name", I_udtLoginRMMap[Jsndx].RM_Manager_Name, DbType.String);
                            sqlParam[5] = oConn.GetINParameter("@RM_Group_Key", I_udtLoginRMMap[Jsndx].RM_Group_Key, DbType.String);
                            sqlParam[6] = oConn.GetINParameter("@RM_Parent_Group_key", I_udtLoginRMMap[Jsndx].RM_Parent_Group_key, DbType.String);

                            if (blnIdentityStatus)
                            {
                                strLoginMap_SQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map With(ROWLOCK) (";
                            }
                            else
                            {
                                strLoginMap_SQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map With(ROWLOCK) (LRM_Id,";
                            }

                            strLoginMap_SQL += "LoginId,RM_Group_Key,RM_Parent_Group_Key,Rel_Manager_Name";
                            if (blnAutoLRMap == true)
                            {
                                strLoginMap_SQL += ",RM_GS_Type";
                            }
                            if (StoreIDFieldsInLRCMappingTables)
                            {
                                strLoginMap_SQL += ",RM_Id";
                            }
                            if (blnGroupBasedMapping == true)
                            {
                                if (oConn.ColumnExists("Login_RM_Map", "New_Mapping"))
                                {
                                    strLoginMap_SQL += ",New_Mapping";
                                }
                                if (oConn.ColumnExists("Login_RM_Map", "Mapping_Date"))
                                {
                                    strLoginMap_SQL += ",Mapping_Date";
                                }
                                if (oConn.ColumnExists("Login_RM_Map", "Mapping_By"))
                                {
                                    strLoginMap_SQL += ",Mapping_By";
                                }
                            }
                            strLoginMap_SQL += ") VALUES (";

                            if (blnIdentityStatus == false)
                            {
                                // GetNextValue is read inside the open transaction on the same
                                // accessor, and its value also becomes the audit id for this row.
                                strAuditID = Convert.ToString(GetNextValue(oConn, "Login_RM_Map", "LRM_Id"));
                                strLoginMap_SQL = strLoginMap_SQL + strAuditID + ",";
                            }
                            strLoginMap_SQL += " @I_strLoginId ,@RM_Group_Key ,@RM_Parent_Group_key,@RM_Manager_Name ";

                            if (blnAutoLRMap == true)
                            {
                                strLoginMap_SQL += ",@RM_GS_Type ";
                            }
                            if (StoreIDFieldsInLRCMappingTables)
                            {
                                strLoginMap_SQL += ",@RM_ID ";
                            }

                            if (blnGroupBasedMapping == true)
                            {
                                if (oConn.ColumnExists("Login_RM_Map", "New_Mapping"))
                                {
                                    strLoginMap_SQL += ",'N'";
                                }
                                if (oConn.ColumnExists("Login_RM_Map", "Mapping_Date"))
                                {
                                    // Mapping_Date gets the database server's date expression from
                                    // DBServerDateFunction(), so the date is taken on the server
                                    // rather than passed in.
                                    strLoginMap_SQL = strLoginMap_SQL + "," + DBServerDateFunction();
                                }
                                if (oConn.ColumnExists("Login_RM_Map", "Mapping_By"))
                                {
                                    strLoginMap_SQL += ",@strAPUser ";
                                }
                            }
                            strLoginMap_SQL += ")";

                            if (oConn.ExecuteSQL(strLoginMap_SQL, sqlParam))
                            {
                                // "N" or "NO" skips the audit for inserts. Any other value,
                                // including an empty string, writes it.
                                if (I_strInsertAuditTrail == "N" | I_strInsertAuditTrail == "NO")
                                {
                                    blnStatus = true;
                                }
                                else
                                {
                                    System.Data.IDbDataParameter[] sqlParam1 = new System.Data.IDbDataParameter[3];
                                    sqlParam1[0] = oConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String);
                                    sqlParam1[1] = oConn.GetINParameter("@RM_Group_Key", I_udtLoginRMMap[Jsndx].RM_Group_Key, DbType.String);
                                    sqlParam1[2] = oConn.GetINParameter("@RM_Manager_Name", I_udtLoginRMMap[Jsndx].RM_Manager_Name, DbType.String);
                                    // The new row is read back by login, group key and trimmed RM
                                    // name to get its LRM_Id, which an identity column would
                                    // otherwise keep hidden.
                                    dtblResult1 = oConn.GetDataTable("SELECT LRM_Id FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map WITH(NOLOCK)"
                                        +"  WHERE LoginID = @I_strLoginId AND RM_Group_Key=@RM_Group_Key AND LTRIM(RTRIM(Rel_Manager_Name)) =@RM_Manager_Name", sqlParam1);
                                    if (dtblResult1.Rows.Count > 0)
                                    {
                                        // The id is written back into the caller's array element,
                                        // so the caller sees the LRM_Id of each inserted mapping.
                                        I_udtLoginRMMap[Jsndx].LRM_Id = dtblResult1.Rows[0]["LRM_Id"].ToString();
                                        strAuditID = I_udtLoginRMMap[Jsndx].LRM_Id;
                                    }
                                    dtblResult1 = null;


                                    // Audit type "I" writes one log row with old_new_flag 'N'. A
                                    // false result stops the loop and rolls back the whole batch.
                                    if (DB_Login_RM_Map_AuditTrail(I_udtLoginRMMap[Jsndx], strAuditID, I_strLoginId, "I", I_EntityId, strAPUser, strIPAddress, blnAutoLRMap, StoreIDFieldsInLRCMappingTables, oConn))
                                    {
                                        blnStatus = true;
                                    }
                                    else
                                    {
                                        blnStatus = false;
                                        break;
                                    }
                                    blnStatus = true;
                                }
                            }
                        }


                    }
                    dtblResult = null;
                    // blnStatus reflects the elements processed in the loop. Commit happens only
                    // when it is true. Otherwise everything written since BeginTransaction is
                    // rolled back.
                    if (blnStatus)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                    }
                }
                else
                {
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any exception rolls back the transaction opened above and is rethrown as a
                // FaultException carrying the innermost exception's message.
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Method to Delete Login RM Mapping  — bool DB_Delete_Login_Dealer_RM(int I_EntityId, string I_strTableName, string I_strFieldName, string I_strLoginORDealerName, string I_strRMName, string I_strGroupKeyName, string I_strParentGroup, string I_strAPUser, string I_strIPAddress, IFINIQDBAccess I_dbConn = null)
        /// <summary>
        /// Deletes mapping rows from the named table for one login or dealer, optionally narrowed
        /// by RM name, group key and parent group. Each matching row is audited as "D" before the
        /// DELETE runs. When a connection is passed in, the caller owns the transaction. Otherwise
        /// the method opens and ends its own transaction on a common database accessor.
        /// </summary>
        internal bool DB_Delete_Login_Dealer_RM(int I_EntityId, string I_strTableName, string I_strFieldName, string I_strLoginORDealerName, string I_strRMName, string I_strGroupKeyName, string I_strParentGroup, string I_strAPUser, string I_strIPAddress, IFINIQDBAccess I_dbConn = null)
        {

            Boolean blnStatus = false;
            string strWhereCon = "";
            string strSQL = null;
            System.Data.DataTable dtbl = null;
            RM_Map udtRMMap = null;
            Boolean blnAFF = false, isOwnConection = false;
            string strDel_SQL = "";
            bool blnAutoLRMap = false;
            bool StoreIDFieldsInLRCMappingTables = false;

            try
            {
                // With a caller's accessor, no transaction is started, committed or rolled back
                // here, so the caller can delete many mappings as one unit (see
                // Remove_Multiple_RMs_Login_Mapping).
                if (I_dbConn != null)
                {
                    isOwnConection = false;
                    oConn = I_dbConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    isOwnConection = true;
                }

                if (isOwnConection)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                // The flags decide which optional columns are copied from each row into the RM_Map
                // sent to the audit.
                blnAutoLRMap = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", I_EntityId,"");
                StoreIDFieldsInLRCMappingTables = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId,"");
                System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[4];
                sqlParam[0] = oConn.GetINParameter("@I_strLoginORDealerName", I_strLoginORDealerName, DbType.String);
                sqlParam[1] = oConn.GetINParameter("@I_strParentGroup", I_strParentGroup, DbType.String);
                sqlParam[2] = oConn.GetINParameter("@I_strRMName", I_strRMName, DbType.String);
                sqlParam[3] = oConn.GetINParameter("@I_strGroupKeyName", I_strGroupKeyName, DbType.String);

                // The conditions call Trim on I_strRMName, I_strGroupKeyName and I_strParentGroup,
                // so all three must be non-null strings. A null makes Trim throw, and the error is
                // returned as a FaultException.
                if ((I_strRMName.Trim().Length < 1 & I_strGroupKeyName.Trim().Length < 1 & I_strParentGroup.Trim().Length < 1))
                {
                    strWhereCon = I_strFieldName + "=@I_strLoginORDealerName ";
                }
                else if ((I_strRMName.Trim().Length < 1 & I_strGroupKeyName.Trim().Length < 1) && I_strParentGroup.Trim().Length > 0)
                {
                    strWhereCon = I_strFieldName + "=@I_strLoginORDealerName AND RM_Parent_Group_Key=@I_strParentGroup ";
                }
                else if ((I_strRMName.Trim().Length > 0 & I_strGroupKeyName.Trim().Length > 0))
                {

                    // With an RM name and a group key, rows must match the trimmed RM name and
                    // either the group key or, if given, the parent group. For example, RM "R1",
                    // group "K", parent "P" matches R1 rows in group K or under parent P.
                    strWhereCon = I_strFieldName + "=@I_strLoginORDealerName AND LTRIM(RTRIM(Rel_Manager_Name)) =@I_strRMName " +
                        " AND (RM_Group_Key=@I_strGroupKeyName ";
                    if (I_strParentGroup.Trim().Length > 0)
                    {
                        strWhereCon += " OR RM_Parent_Group_Key=@I_strParentGroup )";
                    }
                    else
                    {
                        strWhereCon += ")";
                    }
                }
                else if ((I_strRMName.Trim().Length < 1 & I_strGroupKeyName.Trim().Length > 0))
                {
                    // With only a group key, every RM row in that group is selected, plus rows
                    // under the parent group when one is given.
                    strWhereCon = I_strFieldName + "=@I_strLoginORDealerName AND (RM_Group_Key=@I_strGroupKeyName ";
                    if (I_strParentGroup.Trim().Length > 0)
                    {
                        strWhereCon += " OR RM_Parent_Group_Key=@I_strParentGroup )";
                    }
                    else
                    {
                        strWhereCon += ")";
                    }
                }
                // I_strTableName and I_strFieldName go into the SQL text as identifiers, not
                // parameters, so callers must pass real table and column names.
                strSQL = "SELECT * FROM " + I_strTableName + WNLC() + " WHERE " + strWhereCon;

                dtbl = oConn.GetDataTable(strSQL, sqlParam);

                // The rows to be deleted are read first so that each one can be audited with its
                // own stored values.
                if (dtbl.Rows.Count > 0)
                {
                    foreach (DataRow drow in dtbl.Rows)
                    {
                        udtRMMap = new RM_Map();
                        // The RM_Map for the audit is built from the stored row rather than from
                        // the arguments, so the log records exactly what is removed.
                        udtRMMap.RM_Manager_Name = drow["Rel_Manager_Name"].ToString();
                        udtRMMap.RM_Group_Key = drow["RM_Group_Key"].ToString();
                        udtRMMap.RM_Parent_Group_key = Get_Record_Value(drow, "RM_Parent_Group_key");
                        if ((blnAutoLRMap == true))
                            udtRMMap.RM_GS_Type = Get_Record_Value(drow, "RM_GS_Type");
                        if (StoreIDFieldsInLRCMappingTables == true)
                        {
                            udtRMMap.RM_ID = Get_Record_Value(drow, "RM_Id");
                        }
                        // The first audit failure stops the loop with blnAFF false. The DELETE is
                        // then skipped and, on an own connection, the transaction is rolled back.
                        if (DB_Login_RM_Map_AuditTrail(udtRMMap, drow["LRM_ID"].ToString(), drow["LoginID"].ToString(), "D", I_EntityId, I_strAPUser, I_strIPAddress, blnAutoLRMap, StoreIDFieldsInLRCMappingTables, oConn))
                        {
                            blnAFF = true;
                        }
                        else
                        {
                            blnAFF = false;
                            break;
                        }
                        blnAFF = true;
                    }
                }
                else
                {
                    // When nothing matches, blnAFF is still true, so the DELETE runs, removes
                    // nothing, and the method returns true when ExecuteSQL reports success.
                    blnAFF = true;
                }
                dtbl = null;
                if (blnAFF)
                {
                    // The DELETE gets a fresh parameter array with names ending in 1, and its
                    // WHERE is rebuilt with the same branches, so it removes the same rows that
                    // were just audited.
                    System.Data.IDbDataParameter[] sqlParam1 = new System.Data.IDbDataParameter[4];
                    sqlParam1[0] = oConn.GetINParameter("@I_strLoginORDealerName1", I_strLoginORDealerName, DbType.String);
                    sqlParam1[1] = oConn.GetINParameter("@I_strParentGroup1", I_strParentGroup, DbType.String);
                    sqlParam1[2] = oConn.GetINParameter("@I_strRMName1", I_strRMName, DbType.String);
                    sqlParam1[3] = oConn.GetINParameter("@I_strGroupKeyName1", I_strGroupKeyName, DbType.String);

                    if ((I_strRMName.Trim().Length < 1 & I_strGroupKeyName.Trim().Length < 1 & I_strParentGroup.Trim().Length < 1))
                    {
                        strWhereCon = I_strFieldName + "=@I_strLoginORDealerName1 ";
                    }
                    else if ((I_strRMName.Trim().Length < 1 & I_strGroupKeyName.Trim().Length < 1) && I_strParentGroup.Trim().Length > 0)
                    {
                        strWhereCon = I_strFieldName + "=@I_strLoginORDealerName1 AND RM_Parent_Group_Key=@I_strParentGroup1 ";
                    }
                    else if ((I_strRMName.Trim().Length > 0 & I_strGroupKeyName.Trim().Length > 0))
                    {

                        strWhereCon = I_strFieldName + "=@I_strLoginORDealerName1 AND LTRIM(RTRIM(Rel_Manager_Name)) =@I_strRMName1 " +
                            " AND (RM_Group_Key=@I_strGroupKeyName1 ";
                        if (I_strParentGroup.Trim().Length > 0)
                        {
                            strWhereCon += " OR RM_Parent_Group_Key=@I_strParentGroup1 )";
                        }
                        else
                        {
                            strWhereCon += ")";
                        }
                    }
                    else if ((I_strRMName.Trim().Length < 1 & I_strGroupKeyName.Trim().Length > 0))
                    {
                        strWhereCon = I_strFieldName + "=@I_strLoginORDealerName1 AND (RM_Group_Key=@I_strGroupKeyName1 ";
                        if (I_strParentGroup.Trim().Length > 0)
                        {
                            strWhereCon += " OR RM_Parent_Group_Key=@I_strParentGroup1 )";
                        }
                        else
                        {
                            strWhereCon += ")";
                        }
                    }
                    strDel_SQL = "DELETE FROM " + I_strTableName + WRLC() + " WHERE " + strWhereCon;

                    // On success an own transaction is committed here. With a caller's accessor
                    // the commit is left to the caller.
                    if (oConn.ExecuteSQL(strDel_SQL, sqlParam1))
                    {
                        if (isOwnConection)
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        blnStatus = true;
                    }
                }
                else if (isOwnConection)
                {
                    // An audit failure on an own connection rolls back any log rows already
                    // written. With a caller's accessor the method only returns false.
                    oConn.RollBackTransaction(true);
                }
                return blnStatus;
            }
            catch (Exception ex)
            {
                if (isOwnConection)
                {
                    oConn.RollBackTransaction(true);
                }
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Only an accessor this method created is cleared. A caller's accessor, which is
                // also the field, is left in place for the caller to keep using.
                if (isOwnConection)
                {
                    oConn = null;
                }
            }

        }
        #endregion

        #region Method to Bulk Insert Mapping from Login_RM_Screen  — bool DB_Bulk_Insert_From_LR_Mapping_Screen(string I_strRMGrpKey, string I_strParentGrpKey, string I_strLoginId, long I_EntityId)
        /// <summary>
        /// Function to Bulk Insert Mapping from Login_RM_Mapping Screen Based on Login Name
        /// </summary>
        internal bool DB_Bulk_Insert_From_LR_Mapping_Screen(string I_strRMGrpKey, string I_strParentGrpKey, string I_strLoginId, long I_EntityId)
        {
            bool blnStatus = false;
            bool blnTranStatus;
            bool blnInsStatus = false;
            string SQLSelect = "";

            try
            {
                // Maps an RM group to a login in one INSERT...SELECT inside its own transaction.
                // With group-based mapping it first removes the rows the new whole-group row
                // replaces. Otherwise it copies each RM of the group and of its child groups that
                // the login does not already have.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                blnTranStatus = true;
                oConn.BeginTransaction(OnErrorAction.RollBack);
                System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[3];
                sqlParam[0] = oConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String);
                sqlParam[1] = oConn.GetINParameter("@I_strRMGrpKey", I_strRMGrpKey, DbType.String);
                sqlParam[2] = oConn.GetINParameter("@I_strParentGrpKey", I_strParentGrpKey, DbType.String);

                SQLSelect = "";
                // Group-based path: conflicting rows are deleted first, and a false result rolls
                // back and returns false before anything is inserted.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", I_EntityId, "") == true)
                {
                    // The check-and-delete method uses its own local accessor, not oConn, so the
                    // oConn field the transaction was opened on stays unchanged.
                    if (!DB_Check_LR_Mapping_And_Delete_For_GroupBasedMapping(I_strRMGrpKey, I_strParentGrpKey, I_strLoginId))
                    {
                        blnStatus = false;
                        if (blnTranStatus == true)
                        {
                            oConn.RollBackTransaction(true);
                        }
                        return false;
                    }
                    // A single whole-group row is inserted with an empty Rel_Manager_Name.
                    // Group-based readers return such rows without the DealerDetails join.
                    SQLSelect = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map " + WRLC() + "(LoginID,Rel_Manager_Name,RM_Group_Key,RM_Parent_Group_Key";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", I_EntityId, "") == true)
                    {
                        SQLSelect += ",RM_GS_Type";
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == true)
                    {
                        SQLSelect += ",RM_ID";
                    }
                    if (oConn.ColumnExists("Login_RM_Map", "New_Mapping"))
                    {
                        SQLSelect += ",New_Mapping";
                    }
                    if (oConn.ColumnExists("Login_RM_Map", "Mapping_Date"))
                    {
                        SQLSelect += ",Mapping_Date";
                    }
                    if (oConn.ColumnExists("Login_RM_Map", "Mapping_By"))
                    {
                        SQLSelect += ",Mapping_By";
                    }
                    SQLSelect += ")";
                    SQLSelect += "SELECT @I_strLoginId as LoginID";
                    // The parent key is stored as passed in, and the row is tagged 'G' and RM_ID
                    // '0' when those columns are enabled.
                    SQLSelect += ",'' as Rel_Manager_Name,@I_strRMGrpKey as RM_Group_Key,@I_strParentGrpKey as Parent_Name";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", I_EntityId, "") == true)
                    {
                        SQLSelect += ",'G' as RM_GS_Type";
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == true)
                    {
                        SQLSelect += ",'0' as RM_ID";
                    }
                    if (oConn.ColumnExists("Login_RM_Map", "New_Mapping"))
                    {
                        SQLSelect += ",'N' as New_Mapping";
                    }
                    if (oConn.ColumnExists("Login_RM_Map", "Mapping_Date"))
                    {
                        SQLSelect += ",'" + PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "' as Mapping_Date";
                    }
                    if (oConn.ColumnExists("Login_RM_Map", "Mapping_By"))
                    {
                        // Mapping_By is filled with the login id itself, as no separate acting
                        // user is passed to this method.
                        SQLSelect += ",@I_strLoginId as Mapping_By";
                    }
                }
                else
                {
                    // Non-group-based path: one row per RM, taken from RM_Group_Details.
                    SQLSelect = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map " + WRLC() + "(LoginID,Rel_Manager_Name,RM_Group_Key,RM_Parent_Group_Key";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", I_EntityId, "") == true)
                    {
                        SQLSelect += ",RM_GS_Type";
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == true)
                    {
                        SQLSelect += ",RM_ID";
                    }
                    SQLSelect += ")";
                    SQLSelect += "SELECT @I_strLoginId as LoginID";
                    // First SELECT: RMs listed directly under the group, stored with the given
                    // parent key.
                    SQLSelect += ",RGD.Rel_Manager_Name,RGD.RM_Group_Key,@I_strParentGrpKey as Parent_Name";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", I_EntityId, "") == true)
                    {
                        SQLSelect += ",'G' as RM_GS_Type";
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == true)
                    {
                        SQLSelect += ",RM_ID";
                    }
                    SQLSelect += " From " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD " + WNLC();
                    SQLSelect += " WHERE RGD.RM_Group_key = @I_strRMGrpKey ";
                    // An RM already mapped to this login in the same group is skipped, with names
                    // compared after trimming, so rerunning the bulk insert adds nothing new.
                    SQLSelect += " AND LTRIM(RTRIM(Rel_Manager_Name)) NOT IN";
                    SQLSelect += "   (SELECT DISTINCT LTRIM(RTRIM(Rel_Manager_Name)) FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map " + WNLC() + " WHERE RM_Group_Key = @I_strRMGrpKey AND LoginID=@I_strLoginId)";
                    // The literal "UNION" joins the two SELECTs. The text before it ends with ')',
                    // so no space is needed.
                    SQLSelect += "UNION";
                    // Second SELECT: RMs of each child group R1 whose parent is the selected
                    // group, stored under that child group's key with the parent's name
                    // (R2.RM_Group_Name) as parent key.
                    SQLSelect += " SELECT @I_strLoginId as LoginID,RGD.Rel_Manager_Name,RGD.RM_Group_Key,R2.RM_Group_Name Parent_Name";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", I_EntityId, "") == true)
                    {
                        SQLSelect += ",'G' as RM_GS_Type";
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == true)
                    {
                        SQLSelect += ",RGD.RM_ID";
                    }
                    SQLSelect += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master R1 " + WNLC() + "," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master R2 " + WNLC() + "," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD " + WNLC();
                    // R1's parent key must equal the selected key, and R2 is that parent row,
                    // which supplies the name stored as parent.
                    SQLSelect += " WHERE R1.RM_Parent_Group_Key = @I_strRMGrpKey ";
                    SQLSelect += " AND R2.RM_group_Key = R1.RM_Parent_Group_Key";
                    SQLSelect += " AND RGD.RM_Group_Key = R1.RM_Group_Key";
                    SQLSelect += " AND LTRIM(RTRIM(RGD.Rel_Manager_Name)) NOT IN";
                    SQLSelect += "       ( SELECT DISTINCT LTRIM(RTRIM(Rel_Manager_Name)) FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map " + WNLC();
                    SQLSelect += "             WHERE RM_Group_Key = R1.RM_Group_Key AND LoginId = @I_strLoginId)";
                    // GROUP BY removes duplicate RM rows within a child group. RGD.RM_ID is added
                    // to it when that column is selected.
                    SQLSelect += " GROUP BY RGD.Rel_Manager_Name, RGD.RM_Group_key, R2.RM_Group_Name";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == true)
                    {
                        SQLSelect += ",RGD.RM_ID";
                    }
                }

                // The whole INSERT...SELECT is a single statement, so either every selected RM row
                // is inserted or none are.
                if (oConn.ExecuteSQL(SQLSelect, sqlParam))
                {
                    blnInsStatus = true;
                }
                else
                {
                    blnInsStatus = false;
                }

                // blnTranStatus is set to true at the start, so this branch always runs: commit on
                // a successful insert, otherwise roll back.
                if (blnTranStatus == true)
                {
                    if (blnInsStatus == true)
                    {
                        blnStatus = true;
                        if (blnTranStatus == true)
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                    }
                    else
                    {
                        if (blnTranStatus == true)
                        {
                            oConn.RollBackTransaction(true);
                        }
                    }
                    blnTranStatus = false;
                }
                else
                {
                    if (blnInsStatus == true)
                    {
                        blnStatus = true;
                    }
                }
                return blnStatus;
            }
            catch (Exception ex)
            {
                blnStatus = false;
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Method to Check & Delete Records in Login_RM_Mapping for Group Based Mapping  — bool DB_Check_LR_Mapping_And_Delete_For_GroupBasedMapping(string I_strRMGrpKey, string I_strParentGrpKey, string I_strLoginId)
        /// <summary>
        /// Function to Check Records in Login_RM_Mapping for Group Based Mapping
        /// </summary>
        internal bool DB_Check_LR_Mapping_And_Delete_For_GroupBasedMapping(string I_strRMGrpKey, string I_strParentGrpKey, string I_strLoginId)
        {
            bool blnStatus = false;
            string SQLSelect = "";
            string strWhCon = "";

            try
            {
                // Finds the login's rows that a whole-group mapping of I_strRMGrpKey would
                // replace, and deletes them. Returns true when nothing matched or the delete
                // succeeded.
                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] sqlParam = new IDbDataParameter[2];
                sqlParam[0] = oConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String);
                sqlParam[1] = oConn.GetINParameter("@I_strRMGrpKey", I_strRMGrpKey, DbType.String);

                // The column list is used only for the existence check. The WHERE text is kept
                // separately in strWhCon so the DELETE can reuse it unchanged.
                SQLSelect = "SELECT LoginID,LRM.RM_Group_Key,LRM.RM_Parent_Group_Key,Rel_Manager_Name,RM_GS_Type  ";
                strWhCon = "";
                strWhCon = strWhCon + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM " + WNLC();
                strWhCon = strWhCon + " , " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGM " + WNLC();
                strWhCon += " WHERE";
                // Branch 1: single-RM ('S') rows of the group at top level, with a non-empty RM
                // name.
                strWhCon = strWhCon + " (RM_GS_Type='S'  AND LoginID =@I_strLoginId ";
                strWhCon = strWhCon + " AND LRM.RM_Group_Key =@I_strRMGrpKey";
                strWhCon += " AND RGM.RM_Group_Key = LRM.RM_Group_Key ";
                strWhCon += " AND ISNULL(LRM.Rel_Manager_Name,'') <> ''";
                strWhCon += " AND ISNULL(LRM.RM_Parent_Group_Key,'') = '')";
                // Branch 2: rows of the same group key stored under a parent, of any type, matched
                // to a master row through the parent name.
                strWhCon = strWhCon + " OR (LoginID =@I_strLoginId ";
                strWhCon = strWhCon + " AND LRM.RM_Group_Key =@I_strRMGrpKey";
                strWhCon += " AND RGM.RM_Group_Name = LRM.RM_Parent_Group_Key ";
                strWhCon += " AND ISNULL(LRM.RM_Parent_Group_Key,'') <> '')";
                // Branch 3: rows stored under this group, whose parent key equals this group's
                // name, i.e. mappings of its child groups.
                strWhCon = strWhCon + " OR (LoginID =@I_strLoginId ";
                strWhCon = strWhCon + " AND RGM.RM_Group_Key =@I_strRMGrpKey";
                strWhCon += " AND RGM.RM_Group_Name = LRM.RM_Parent_Group_Key ";
                strWhCon += " AND ISNULL(LRM.RM_Parent_Group_Key,'') <> '')";
                SQLSelect += strWhCon;

                // The delete runs only when at least one row matched, which saves a DELETE when
                // nothing would be removed.
                if (oConn.GetDataTable(SQLSelect, sqlParam).Rows.Count > 0)
                {
                    IDbDataParameter[] sqlParamDel = new IDbDataParameter[2];
                    sqlParamDel[0] = oConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String);
                    sqlParamDel[1] = oConn.GetINParameter("@I_strRMGrpKey", I_strRMGrpKey, DbType.String);

                    SQLSelect = "";
                    // "DELETE LRM" followed by the same FROM ... WHERE text is the T-SQL
                    // delete-with-join form. It removes the matched Login_RM_Map rows and leaves
                    // RM_Group_Master untouched.
                    SQLSelect += " DELETE LRM ";
                    SQLSelect += strWhCon;
                    if (!oConn.ExecuteSQL(SQLSelect, sqlParamDel))
                    {
                        blnStatus = false;
                        return blnStatus;
                    }
                }
                // No matching rows also counts as success, so the caller goes on with the insert.
                blnStatus = true;
            }
            catch (Exception ex)
            {
                blnStatus = false;
                throw new FaultException(ex.GetBaseException().Message);
            }
            return blnStatus;
        }
        #endregion

        #region  Login_RM_Map AuditTrail  — bool DB_Login_RM_Map_AuditTrail(RM_Map I_udtLoginRMMap, string I_LRMId, string I_strLoginId, string I_IUDType, int I_EntityId, string strAPUser, string strIPAddress, bool EnableGroupBasedAutoLRMap, bool StoreIDFieldsInLRCMappingTables, IFINIQDBAccess I_dbConn)
        /// <summary>
        /// Writes Login_RM_Map_Log rows for one mapping change: one 'N' row for "I", an 'O' row
        /// followed by an 'N' row for "U", and one 'O' row for "D". Sequence_Id counts the login's
        /// audit entries. A passed accessor joins the caller's transaction, and otherwise the
        /// method opens and ends its own.
        /// </summary>
        internal bool DB_Login_RM_Map_AuditTrail(RM_Map I_udtLoginRMMap, string I_LRMId, string I_strLoginId, string I_IUDType, int I_EntityId, string strAPUser, string strIPAddress, bool EnableGroupBasedAutoLRMap, bool StoreIDFieldsInLRCMappingTables, IFINIQDBAccess I_dbConn)
        {

            Boolean blnRetStatus = false;
            DataTable dtblResult = null;
            string seqNo = string.Empty;
            string strSQL, strSQLLog;
            bool blnCheckIdentitySet;
            Boolean isOwnConnection = false; string strSQLNew = "";
            IDbDataParameter[] logParam = null;

            try
            {
                // The given accessor is also stored in the oConn field, so GetAuditLogParams below
                // binds parameters through the caller's accessor.
                if (I_dbConn != null)
                {
                    isOwnConnection = false;
                    oConn = I_dbConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    isOwnConnection = true;
                }
                if (isOwnConnection)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                // As with Login_RM_Map, Audit_Id is omitted when it is an identity column and
                // taken from GetNextValue when it is not.
                if (oConn.IsIdentitySet("Login_RM_Map_Log", "Audit_Id"))
                {
                    blnCheckIdentitySet = true;
                }
                else
                {
                    blnCheckIdentitySet = false;
                }

                // An insert always starts the sequence at "1". Updates and deletes continue from
                // the login's highest Sequence_Id in the log.
                if (I_IUDType.Trim() == "I")
                {
                    seqNo = "1";
                }
                else if (I_IUDType.Trim() == "U" | I_IUDType.Trim() == "D")
                {

                    IDbDataParameter[] sqlParam = new IDbDataParameter[1];
                    sqlParam[0] = oConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String);
                    // MAX over the login's log rows returns one row. With no earlier rows the
                    // value is NULL, which the next test treats as a start.
                    strSQL = "SELECT MAX(Sequence_Id) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map_Log " + WNLC() + " WHERE LoginId=@I_strLoginId";
                    dtblResult = oConn.GetDataTable(strSQL, sqlParam);

                    if (dtblResult != null && dtblResult.Rows.Count != 0)
                    {

                        // A NULL, "0" or empty maximum gives "1". A DBNull value's ToString() is
                        // "", so that case is covered by the empty-string test.
                        if (dtblResult.Rows[0]["Cnt"] == null | dtblResult.Rows[0]["Cnt"].ToString() == "0" | dtblResult.Rows[0]["Cnt"].ToString() == "")
                        {
                            seqNo = "1";
                        }
                        else
                        {
                            // Otherwise the next number is max + 1: with a maximum of 4, seqNo
                            // becomes "5".
                            seqNo = Convert.ToString(Convert.ToInt64(dtblResult.Rows[0]["Cnt"]) + 1);
                        }
                    }
                }
                strSQLNew = "";
                // The column list is built once and shared by each INSERT variant below, so the
                // column order must match every VALUES list.
                strSQLLog = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map_Log WITH(ROWLOCK) (";
                if (!(blnCheckIdentitySet))
                {
                    strSQLLog += " Audit_Id ,";
                }
                // The five audit_misc columns are always written as empty strings, and
                // audit_action_at is set by the server date function.
                strSQLLog += "LRM_Id, LoginID, RM_Group_Key,RM_Parent_Group_Key,Rel_Manager_Name,iudtype,audit_action_by,audit_action_at,audit_misc1,audit_misc2,audit_misc3,audit_misc4,audit_misc5,audit_Ip,old_new_flag,Sequence_Id";

                if (EnableGroupBasedAutoLRMap == true)
                {
                    strSQLLog += ",RM_GS_Type";
                }
                if (StoreIDFieldsInLRCMappingTables == true)
                {
                    strSQLLog += ",RM_Id";
                }
                strSQLLog += ")";

                // Insert audit: one row holding the new values with old_new_flag 'N'.
                if (I_IUDType == "I")
                {
                    strSQLNew = strSQLLog + " VALUES (";
                    if (!(blnCheckIdentitySet))
                    {
                        strSQLNew = strSQLNew + GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map_Log", "Audit_Id") + ",";
                    }
                    // The literal 'I' is iudtype, 'N' is old_new_flag, and the rest come from the
                    // bound parameters.
                    strSQLNew = strSQLNew + " @LRM_Id,@LoginID,@RM_Group_Key,@RM_Parent_Group_Key,@Rel_Manager_Name,'I',@Audit_Action_By, " + DBServerDateFunction() + ",'','','','','',@Audit_Ip,'N',@Sequence_Id";
                    if (EnableGroupBasedAutoLRMap == true)
                    {
                        strSQLNew = strSQLNew + ",@RM_GS_Type";
                    }
                    if (StoreIDFieldsInLRCMappingTables == true)
                    {
                        strSQLNew = strSQLNew + ",@RM_Id";
                    }
                    strSQLNew += ")";
                    logParam = GetAuditLogParams(I_LRMId, I_strLoginId, I_udtLoginRMMap.RM_Group_Key, I_udtLoginRMMap.RM_Parent_Group_key, I_udtLoginRMMap.RM_Manager_Name, strAPUser, strIPAddress, seqNo, I_udtLoginRMMap.RM_GS_Type, I_udtLoginRMMap.RM_ID);
                }
                else if (I_IUDType == "U")
                {
                    // For updates, logParam holds the new values from I_udtLoginRMMap. It also
                    // supplies @LRM_Id to the read of the current row just below.
                    logParam = GetAuditLogParams(I_LRMId, I_strLoginId, I_udtLoginRMMap.RM_Group_Key, I_udtLoginRMMap.RM_Parent_Group_key, I_udtLoginRMMap.RM_Manager_Name, strAPUser, strIPAddress, seqNo, I_udtLoginRMMap.RM_GS_Type, I_udtLoginRMMap.RM_ID);
                    // RM_GS_Type is always selected here because the old-value row needs it,
                    // whichever flags are set.
                    strSQLNew = "SELECT LRM_Id,LoginID,RM_Group_Key,Rel_Manager_Name,RM_Parent_Group_Key,RM_GS_Type";
                    if (StoreIDFieldsInLRCMappingTables == true)
                    {
                        strSQLNew += ",RM_ID";
                    }
                    strSQLNew = strSQLNew + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map " + WNLC();
                    strSQLNew = strSQLNew + " WHERE LRM_Id = @LRM_Id";
                    // The read happens before the caller's UPDATE runs, so it returns the values
                    // as they are before the change.
                    dtblResult = oConn.GetDataTable(strSQLNew, logParam);

                    if (dtblResult.Rows.Count > 0)
                    {
                        // oldParam carries the stored values. RM_ID is read only when the flag
                        // says the column was selected, and null otherwise.
                        IDbDataParameter[] oldParam = GetAuditLogParams(I_LRMId, I_strLoginId, dtblResult.Rows[0]["RM_Group_Key"], dtblResult.Rows[0]["RM_Parent_Group_key"], dtblResult.Rows[0]["Rel_Manager_Name"], strAPUser, strIPAddress, seqNo,
                            dtblResult.Rows[0]["RM_GS_Type"], StoreIDFieldsInLRCMappingTables ? dtblResult.Rows[0]["RM_ID"] : null);
                        // First update row: stored values with old_new_flag 'O'.
                        strSQLNew = strSQLLog + " VALUES (";
                        if (!(blnCheckIdentitySet))
                        {
                            strSQLNew = strSQLNew + GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map_Log", "Audit_Id") + ",";
                        }
                        strSQLNew = strSQLNew + " @LRM_Id,@LoginID,@RM_Group_Key,@RM_Parent_Group_Key,@Rel_Manager_Name,'U',@Audit_Action_By, " + DBServerDateFunction() + ",'','','','','',@Audit_Ip,'O',@Sequence_Id";
                        if (EnableGroupBasedAutoLRMap == true)
                        {
                            strSQLNew += ",@RM_GS_Type";
                        }
                        if (StoreIDFieldsInLRCMappingTables == true)
                        {
                            strSQLNew += ",@RM_Id";
                        }
                        strSQLNew += ")";
                        // Only after the old row is written is the statement replaced by the 'N'
                        // row, which the final ExecuteSQL runs with the new values in logParam.
                        if (oConn.ExecuteSQL(strSQLNew, oldParam))
                        {
                            strSQLNew = strSQLLog + " VALUES (";
                            if (!(blnCheckIdentitySet))
                            {
                                strSQLNew = strSQLNew + GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map_Log", "Audit_Id") + ",";
                            }
                            strSQLNew = strSQLNew + " @LRM_Id,@LoginID,@RM_Group_Key,@RM_Parent_Group_Key,@Rel_Manager_Name,'U',@Audit_Action_By, " + DBServerDateFunction() + ",'','','','','',@Audit_Ip,'N',@Sequence_Id";
                            if (EnableGroupBasedAutoLRMap == true)
                            {
                                strSQLNew += ",@RM_GS_Type";
                            }
                            if (StoreIDFieldsInLRCMappingTables == true)
                            {
                                strSQLNew += ",@RM_Id";
                            }
                            strSQLNew += ")";
                        }
                        else
                        {
                            logParam = oldParam;
                        }
                    }
                }
                else if (I_IUDType == "D")
                {
                    // Delete audit: one row with the values being removed and old_new_flag 'O'.
                    strSQLNew = "";
                    strSQLNew = strSQLLog + " VALUES (";
                    if (!(blnCheckIdentitySet))
                    {
                        strSQLNew = strSQLNew + GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map_Log", "Audit_Id") + ",";
                    }
                    strSQLNew = strSQLNew + " @LRM_Id,@LoginID,@RM_Group_Key,@RM_Parent_Group_Key,@Rel_Manager_Name,'D',@Audit_Action_By, " + DBServerDateFunction() + ",'','','','','',@Audit_Ip,'O',@Sequence_Id";
                    if (EnableGroupBasedAutoLRMap == true)
                    {
                        strSQLNew = strSQLNew + ",@RM_GS_Type";
                    }
                    if (StoreIDFieldsInLRCMappingTables == true)
                    {
                        strSQLNew = strSQLNew + ",@RM_Id";
                    }
                    strSQLNew += ")";
                    // For deletes the caller builds I_udtLoginRMMap from the stored row, so these
                    // are the removed values.
                    logParam = GetAuditLogParams(I_LRMId, I_strLoginId, I_udtLoginRMMap.RM_Group_Key, I_udtLoginRMMap.RM_Parent_Group_key, I_udtLoginRMMap.RM_Manager_Name, strAPUser, strIPAddress, seqNo, I_udtLoginRMMap.RM_GS_Type, I_udtLoginRMMap.RM_ID);
                }


                // The one remaining statement runs here. Its result decides commit or rollback for
                // an own connection and the value returned to the caller.
                if (oConn.ExecuteSQL(strSQLNew, logParam))
                {
                    if (isOwnConnection)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    blnRetStatus = true;
                }
                else
                {
                    if (isOwnConnection)
                    {
                        oConn.RollBackTransaction(true);
                    }
                }

                return blnRetStatus;
            }
            catch (Exception ex)
            {
                if (isOwnConnection)
                {
                    oConn.RollBackTransaction(true);
                }
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Builds the ten named parameters shared by all audit statements through the oConn field,
        /// so it must be called after oConn has been assigned. Each statement uses the names it
        /// needs.
        /// </summary>
        private IDbDataParameter[] GetAuditLogParams(string I_LRMId, string I_strLoginId, object groupKey, object parentGroupKey, object rmName, string strAPUser, string strIPAddress, string seqNo, object gsType, object rmId)
        {
            IDbDataParameter[] sqlParam = new IDbDataParameter[10];
            // String inputs that are null become empty strings, so no parameter is bound with a
            // null value.
            sqlParam[0] = oConn.GetINParameter("@LRM_Id", I_LRMId ?? string.Empty, DbType.String);
            sqlParam[1] = oConn.GetINParameter("@LoginID", I_strLoginId ?? string.Empty, DbType.String);
            // The object inputs may be DataRow values. Convert.ToString turns DBNull into "" and
            // null into an empty string, so old-value rows from the table bind the same way as new
            // values.
            sqlParam[2] = oConn.GetINParameter("@RM_Group_Key", Convert.ToString(groupKey), DbType.String);
            sqlParam[3] = oConn.GetINParameter("@RM_Parent_Group_Key", Convert.ToString(parentGroupKey), DbType.String);
            sqlParam[4] = oConn.GetINParameter("@Rel_Manager_Name", Convert.ToString(rmName), DbType.String);
            sqlParam[5] = oConn.GetINParameter("@Audit_Action_By", strAPUser ?? string.Empty, DbType.String);
            sqlParam[6] = oConn.GetINParameter("@Audit_Ip", strIPAddress ?? string.Empty, DbType.String);
            sqlParam[7] = oConn.GetINParameter("@Sequence_Id", seqNo ?? string.Empty, DbType.String);
            sqlParam[8] = oConn.GetINParameter("@RM_GS_Type", Convert.ToString(gsType), DbType.String);
            sqlParam[9] = oConn.GetINParameter("@RM_Id", Convert.ToString(rmId), DbType.String);
            return sqlParam;
        }
        #endregion

        #region Method  to Get all Login RMName Map    — DataTable DB_Read_All_Login_Maping_RMName(string strShowDeactivatedRMsInMappingList, string strGroupName, string I_strSelectedUser,string I_HomeEntityId,string I_MappedEntity)
        /// <summary>
        /// This Function retrieves RMName Based On GroupName And Login Name
        /// </summary>
        internal DataTable DB_Read_All_Login_Maping_RMName(string strShowDeactivatedRMsInMappingList, string strGroupName, string I_strSelectedUser,string I_HomeEntityId,string I_MappedEntity)
        {
            try
            {
                string strSQL = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL = "";

                // First part: mapped rows of group strGroupName whose RM name equals a DealerName
                // in the group's entity, each with its DealerId.
                strSQL = "SELECT DISTINCT LoginID,LRM.RM_Group_Key,Rel_Manager_Name, RM_Group_Name,LRM.RM_Parent_Group_Key";

                // I_HomeEntityId must parse as a long because it is used only to read config.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_HomeEntityId), "") == true)
                {
                    strSQL += ",RM_GS_Type";
                }
                strSQL += ",DD.DealerId";
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM WITH(NOLOCK)," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RM WITH(NOLOCK)";
                strSQL = strSQL + "," + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD";
                strSQL += " Where RM.RM_Group_Key = LRM.RM_Group_Key";
                strSQL += " AND RM_Group_Name =@strGroupName ";
                // The @I_EntityId parameter holds I_MappedEntity, a comma-separated list expanded
                // by parmstolist. The same string is used by every entity filter in this query.
                if (!string.IsNullOrEmpty(Convert.ToString(I_MappedEntity)) && I_MappedEntity.ToString().Trim().Length > 0)
                {
                    strSQL = strSQL + " AND RM_Entity_Id in (SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@I_EntityId, ',')) ";
                }
                // DealerDetails is joined on both entity and name, so an RM name that exists in
                // another entity does not match.
                strSQL += " AND DD.Dealer_Entity_Id=RM_Entity_Id";
                strSQL += " AND DD.DealerName =LRM.Rel_Manager_Name ";
                // "N" or "NO" also requires the dealer to be active and in the mapped entities.
                // Other values allow inactive dealers.
                if (strShowDeactivatedRMsInMappingList == "N" | strShowDeactivatedRMsInMappingList == "NO")
                {
                    strSQL = strSQL + " AND DD.Dealer_Entity_Id in (SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@I_EntityId, ',')) ";
                    strSQL += " AND DD.DealerActivationFlag=0";
                }
                if (!string.IsNullOrEmpty(Convert.ToString(I_strSelectedUser)))
                {
                    strSQL += " AND LoginID= @I_strSelectedUser ";
                }
                // Second part: whole-group rows are expanded into their dealers. RM_Group_Details
                // is joined to DealerDetails by RM_ID = DealerId, and DealerName is reported as
                // Rel_Manager_Name.
                strSQL += " UNION ";
                strSQL += " SELECT DISTINCT LoginID,LRM.RM_Group_Key,DealerName as Rel_Manager_Name, RM_Group_Name,LRM.RM_Parent_Group_Key";

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_HomeEntityId), "") == true)
                {
                    strSQL += ",RM_GS_Type";
                }
                strSQL += ",DD.DealerId";
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM WITH(NOLOCK)," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RM WITH(NOLOCK)";
                strSQL = strSQL + "," + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD WITH(NOLOCK) ," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD WITH(NOLOCK) ";
                strSQL += " Where RM.RM_Group_Key = LRM.RM_Group_Key";
                strSQL += " AND RM_Group_Name =@strGroupName ";
                // This part finds dealers through the group's detail rows, not through the login
                // row's own RM name, which is empty for whole-group rows.
                strSQL += " AND RGD.RM_ID = DD.DealerId AND RM.RM_Group_Key = RGD.RM_Group_Key ";
                if (!string.IsNullOrEmpty(Convert.ToString(I_MappedEntity)) && I_MappedEntity.ToString().Trim().Length > 0)
                {
                    strSQL = strSQL + " AND RM_Entity_Id in (SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@I_EntityId, ',')) ";
                }
                strSQL += " AND DD.Dealer_Entity_Id=RM_Entity_Id";
                if (strShowDeactivatedRMsInMappingList == "N" | strShowDeactivatedRMsInMappingList == "NO")
                {
                    strSQL = strSQL + " AND DD.Dealer_Entity_Id in (SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@I_EntityId, ',')) ";
                    strSQL += " AND DD.DealerActivationFlag=0";
                }
                if (!string.IsNullOrEmpty(Convert.ToString(I_strSelectedUser)))
                {
                    strSQL += " AND LoginID= @I_strSelectedUser ";
                }

                // This condition is appended after the second part's WHERE, so only that part is
                // limited to 'G' rows.
                strSQL += " AND LRM.RM_GS_Type='G' ";
                strSQL += " ORDER BY Rel_Manager_Name,LRM.RM_Parent_Group_Key,LoginID";
                IDbDataParameter[] sqlParam = new IDbDataParameter[4];
                // I_MappedEntity.ToString() requires a non-null value.
                sqlParam[0] = oConn.GetINParameter("@I_EntityId", I_MappedEntity.ToString(), DbType.String);
                sqlParam[1] = oConn.GetINParameter("@I_strSelectedUser", I_strSelectedUser, DbType.String);
                sqlParam[2] = oConn.GetINParameter("@strGroupName", gFixSQLString(strGroupName).ToString(), DbType.String);

                return oConn.GetDataTable(strSQL, sqlParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }

        }
        #endregion

        #region Method to  get all Login RMName UnMap  DataTable  — DB_Read_All_Login_UnMaping_RMName(string strShowDeactivatedRMsInMappingList, string strGroupName, string I_strSelectedUser, string I_EntityId)
        /// <summary>
        /// This Function retrieves RMName Based On UnMap  GroupName And Login Name 
        /// </summary>
        internal DataTable DB_Read_All_Login_UnMaping_RMName(string strShowDeactivatedRMsInMappingList, string strGroupName, string I_strSelectedUser, string I_EntityId)
        {
            try
            {
                string strSQL = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL = "";
                // Lists the RMs of group strGroupName that are active dealers of the entity and
                // that the selected login has not yet mapped in that group. It is the counterpart
                // of DB_Read_All_Login_Maping_RMName.
                strSQL = "SELECT RM_Entity_Id,DD.DealerActivationFlag,Rel_Manager_Name,RMM.RM_Group_Name,RMM.RM_Group_Key,RMM.RM_Parent_Group_Key,DD.DealerId";
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RMM " + WNLC() + "," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RMD " + WNLC();
                strSQL = strSQL + "," + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD";
                strSQL += " Where RMM.RM_Group_Key = RMD.RM_Group_Key";
                // The group is chosen by name, so a name shared by groups in several of the listed
                // entities returns RMs from each of them.
                strSQL += " AND RMM.RM_Group_Name =@strGroupName ";
                if (!string.IsNullOrEmpty(Convert.ToString(I_EntityId)) && I_EntityId.ToString().Trim().Length > 0)
                {
                    strSQL = strSQL + " AND RMM.RM_Entity_Id IN (SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@I_EntityId, ',')) ";
                }
                strSQL += " AND DD.Dealer_Entity_Id= RMM.RM_Entity_Id";
                strSQL += " AND DD.DealerName =RMD.Rel_Manager_Name ";
                // "N" or "NO" restricts dealers to the listed entities. The active flag is
                // required in any case by the condition at the end.
                if (strShowDeactivatedRMsInMappingList == "N" | strShowDeactivatedRMsInMappingList == "NO")
                {
                    strSQL = strSQL + " AND DD.Dealer_Entity_Id IN (SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@I_EntityId, ',')) ";
                    strSQL += " AND DD.DealerActivationFlag=0";
                }
                // The NOT IN subquery collects the RM names this login already maps in the same
                // group, counting only active dealers. Only RMs outside that set are returned.
                strSQL += " AND Rel_Manager_Name NOT IN";
                strSQL += " (";
                strSQL = strSQL + " select DISTINCT Rel_Manager_Name From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM " + WNLC() + "," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RM " + WNLC() + "," + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + WNLC();
                strSQL += " Where RM.RM_Group_Key = LRM.RM_Group_Key";
                strSQL += " AND LoginID =@I_strSelectedUser ";
                strSQL += " AND RM_Group_Name =@strGroupName ";
                strSQL += " AND DD.Dealer_Entity_Id=RM_Entity_Id ";
                strSQL += " AND DD.DealerActivationFlag=0 ";
                strSQL += " AND DD.DealerName = LRM.Rel_Manager_Name ";
                strSQL = strSQL + " AND RM.RM_Entity_Id IN (SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@I_EntityId, ',')) ";
                strSQL += " )";
                // The outer active-dealer condition applies whatever the deactivation setting is,
                // so inactive RMs never appear in this unmapped list.
                strSQL += " AND DD.DealerActivationFlag=0 ";
                strSQL += " ORDER BY Rel_Manager_Name,RMM.RM_Group_Key,RM_Parent_Group_Key  ";
                IDbDataParameter[] sqlParam = new IDbDataParameter[4];
                // I_EntityId is bound as the raw comma-separated string that parmstolist splits.
                sqlParam[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                sqlParam[1] = oConn.GetINParameter("@I_strSelectedUser", I_strSelectedUser, DbType.String);
                sqlParam[2] = oConn.GetINParameter("@strGroupName", gFixSQLString(strGroupName).ToString(), DbType.String);
                return oConn.GetDataTable(strSQL, sqlParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }

        }
        #endregion

        #region Method to get all Login Maped Records DataTable — DB_Get_Login_Mapped_Records(string I_strSelectedUser)
        /// <summary>
        /// Get all the Login Mapped RM Details
        /// </summary>
        internal DataTable DB_Get_Login_Mapped_Records(string I_strSelectedUser)
        {
            try
            {
                string strSQL = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL = "";
                // Returns every column of every Login_RM_Map row for the login, with no entity or
                // dealer filter.
                strSQL = "SELECT * ";
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM  " + WNLC();
                strSQL += " Where LoginID = @I_strSelectedUser";
           
                IDbDataParameter[] sqlParam = new IDbDataParameter[1];

                sqlParam[0] = oConn.GetINParameter("@I_strSelectedUser", I_strSelectedUser, DbType.String);
                return oConn.GetDataTable(strSQL, sqlParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }

        }
        #endregion

        #region Get ALL the RMGroup Name for  —  DataTable DB_Get_RMGroupsName(string grpKey, string strShowDeactivatedRMsInMappingList, long I_EntityId, bool flag)
        /// <summary>
        ///  Get ALL the RMGroup Name 
        /// </summary>
        internal DataTable DB_Get_RMGroupsName(string grpKey, string strShowDeactivatedRMsInMappingList, long I_EntityId, bool flag)
        {
            try
            {
                string strSQL = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL = "";
                // Lists distinct groups with their keys and parents. The LEFT JOIN to details
                // exists only so that the RM-name filter below can be applied.
                strSQL = "select DISTINCT RMM.RM_Group_Name,RMM.RM_Group_Key,RMM.RM_Parent_Group_Key " + " From " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RMM  " + WNLC() +
                         " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RMD " + WNLC() + " ON RMM.RM_Group_Key = RMD.RM_Group_Key WHERE";
                // With flag true the result is narrowed to grpKey, and the trailing "AND" is
                // completed by the entity condition that follows.
                if (flag)
                    strSQL += " RMM.RM_Group_Key = @grpKey AND";
                // The text of a long is never empty, so the entity condition is always added,
                // including "RM_Entity_Id=@I_EntityId" with a value of 0.
                if (!string.IsNullOrEmpty(Convert.ToString(I_EntityId)) && I_EntityId.ToString().Trim().Length > 0)
                {
                    strSQL += " RM_Entity_Id=@I_EntityId";
                }
                // Here the active-dealer test is in the WHERE clause rather than the join, so
                // groups with no active RM are left out instead of being returned with empty
                // columns.
                if (strShowDeactivatedRMsInMappingList == "N" | strShowDeactivatedRMsInMappingList == "NO")
                {
                    strSQL += " AND Rel_Manager_Name IN";
                    strSQL += " (";
                    strSQL += " SELECT DealerName";
                    strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails";
                    strSQL += "   Where DealerActivationFlag = 0";
                    if (!string.IsNullOrEmpty(Convert.ToString(I_EntityId)) && I_EntityId.ToString().Trim().Length > 0)
                    {
                        strSQL += " AND Dealer_Entity_Id =@I_EntityId";
                    }
                    strSQL += " )";
                }


                strSQL += " Order By RMM.RM_Group_Name ";


                IDbDataParameter[] sqlParam = new IDbDataParameter[3];
                // The entity id is bound as a string and grpKey is bound even when flag is false
                // and the SQL does not use it.
                sqlParam[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                sqlParam[1] = oConn.GetINParameter("@grpKey", grpKey, DbType.String);
                return oConn.GetDataTable(strSQL, sqlParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion

        #region Get RM's For Selected Login  — DataTable DB_Read_RMs_For_Login(string I_strLoginName, long lCurrentEntityId)
        /// <summary>
        /// Returns the active dealers (name and DealerId) mapped to a login. The
        /// StoreIDFieldsInLRCMappingTables flag decides whether Login_RM_Map is joined to
        /// DealerDetails by id or by name.
        /// </summary>
        public DataTable DB_Read_RMs_For_Login(string I_strLoginName, long lCurrentEntityId)
        {
            strSQLMap = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[2];
            try
            {
                strSQLMap.AppendLine(" SELECT Rel_Manager_Name,DealerId ");
                strSQLMap.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map, " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + WNLC());
                strSQLMap.AppendLine(" WHERE loginID = @loginID ");
                // With stored ids, RM_Id is matched to DealerId, so a renamed dealer still
                // matches. Otherwise RM names are compared to dealer names.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", lCurrentEntityId, "") == true)
                {
                    strSQLMap.AppendLine(" AND DealerId= RM_Id ");
                }
                else
                {
                    strSQLMap.AppendLine(" AND DealerName=Rel_Manager_Name ");
                }

                // Only with EnableCrossEntityStaticSetup are dealers limited to the current
                // entity. Without it, a login's RMs from every entity are returned.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCrossEntityStaticSetup", lCurrentEntityId, "") == true)
                {
                    strSQLMap.AppendLine(" AND Dealer_Entity_Id= @Dealer_Entity_Id ");
                }
                strSQLMap.AppendLine(" AND DealerActivationFlag=0 ");
                // A login that maps the same RM in several groups would give repeated rows. GROUP
                // BY returns each name and id once.
                strSQLMap.AppendLine(" GROUP BY Rel_Manager_Name,DealerId ");
                strSQLMap.AppendLine(" ORDER BY Rel_Manager_Name ");

                sqlParam[0] = oConn.GetINParameter("@loginID", I_strLoginName, DbType.String);
                sqlParam[1] = oConn.GetINParameter("@Dealer_Entity_Id", lCurrentEntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQLMap.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion

        #region To delete the Multiple Login RM Mapping — bool Remove_Multiple_RMs_Login_Mapping(RM_Map[] I_udtRMMap, int i_EntityID, string strUser,string strIp_Address)
        /// <summary>
        /// Removes several mappings as one transaction by calling DB_Delete_Login_Dealer_RM for
        /// each element with this method's accessor. Any single failure rolls back all of them,
        /// audit rows included.
        /// </summary>
        public bool Remove_Multiple_RMs_Login_Mapping(RM_Map[] I_udtRMMap,int i_EntityID,string strUser,string strIp_Address)
        {
            long Jsndx = 0;
            bool blnStatus = false;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                // Because oConn is passed down, the delete method skips its own transaction
                // handling and its audits join this transaction.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // As in the insert method, only indexes 0 to Length-2 are used. An array of 1
                // element deletes nothing, leaves blnStatus false and rolls back.
                for (Jsndx = 0; Jsndx <= I_udtRMMap.Length - 2; Jsndx++)
                {
                    // Each element supplies its own LoginID, and the delete runs against
                    // Login_RM_Map matched on the LoginID column. Empty RM name, group and parent
                    // values select the wider WHERE branches of the delete method.
                    if (!DB_Delete_Login_Dealer_RM(i_EntityID, "Login_RM_Map", "LoginID", I_udtRMMap[Jsndx].LoginID, I_udtRMMap[Jsndx].RM_Manager_Name, I_udtRMMap[Jsndx].RM_Group_Key,
                        I_udtRMMap[Jsndx].RM_Parent_Group_key, strUser, strIp_Address, oConn))
                    {
                        blnStatus = false;
                        break;
                    }
                    blnStatus = true;
                }

                // Committing only when every delete returned true keeps a partial batch from being
                // saved.
                if (blnStatus)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    oConn.RollBackTransaction(true);
                }

                return blnStatus;
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion

        #region Get Entity ID from Selected RM  — DataTable DB_Read_RM_Details_FOR_Mapping(string I_strRMName, string I_strLoginName, long l_EntityId)
        /// <summary>
        /// Returns RMs of the entity's groups that are active dealers of the same entity, with
        /// group name, key and DealerId. Optionally it is narrowed to one RM and to RMs not yet
        /// mapped to a login.
        /// </summary>
        public DataTable DB_Read_RM_Details_FOR_Mapping(string I_strRMName, string I_strLoginName, long l_EntityId)
        {
            strSQLMap = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[3];
            try
            {
                strSQLMap.AppendLine(" SELECT RD.Rel_Manager_Name,RM.RM_Group_Name,RM.RM_Group_Key,DD.DealerId ");
                strSQLMap.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RD " + WNLC() + "," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RM " + WNLC()
                    + "," + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + WNLC());
                strSQLMap.AppendLine(" WHERE RD.RM_Group_Key = RM.RM_Group_Key ");
                strSQLMap.AppendLine(" AND RM.RM_Entity_Id = @l_EntityId ");
                strSQLMap.AppendLine(" AND DD.Dealer_Entity_Id = @l_EntityId ");
                // The detail row is linked to its dealer by id when the flag is on, otherwise by
                // name.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", l_EntityId, "") == true)
                {
                    strSQLMap.AppendLine(" AND DD.DealerId = RD.RM_Id ");
                }
                else
                {
                    strSQLMap.AppendLine(" AND DD.DealerName = RD.Rel_Manager_Name");
                }
                strSQLMap.AppendLine(" AND DD.DealerActivationFlag='0'");
                // An empty or blank RM name returns all RMs. A null value would make Trim throw.
                if (I_strRMName.Trim().Length > 0)
                {
                    strSQLMap.AppendLine(" AND RD.Rel_Manager_Name= @Rel_Manager_Name ");
                }
                // For a login, RMs already in any of its mapping rows are removed, by RM_Id or by
                // name to match the join chosen above.
                if (I_strLoginName.Trim().Length > 0)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", l_EntityId, "") == true)
                    {
                        strSQLMap.AppendLine(" AND RM_Id NOT IN ");
                        strSQLMap.AppendLine(" (SELECT RM_Id FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map " + WNLC());
                        strSQLMap.AppendLine("    WHERE LoginID = @LoginID )");
                    }
                    else
                    {
                        strSQLMap.AppendLine(" AND Rel_Manager_Name NOT IN");
                        strSQLMap.AppendLine(" (SELECT Rel_Manager_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map " + WNLC());
                        strSQLMap.AppendLine("    WHERE LoginID = @LoginID )");
                    }
                }
                strSQLMap.AppendLine(" ORDER BY Rel_Manager_Name ASC");


                // The parameter name contains a trailing space inside the quotes, and the SQL
                // placeholder is written without it.
                sqlParam[0] = oConn.GetINParameter("@l_EntityId ", l_EntityId.ToString(), DbType.String);
                sqlParam[1] = oConn.GetINParameter("@Rel_Manager_Name", I_strRMName, DbType.String);
                sqlParam[2] = oConn.GetINParameter("@LoginID", I_strLoginName, DbType.String);

                return oConn.GetDataTable(strSQLMap.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQLMap = null;
            }
        }
        #endregion

        #region Get Login's for selected RM  — DataTable DB_Read_Logins_For_RM(string I_strRMName)
        /// <summary>
        /// Returns the distinct logins whose mapping rows name the given RM, in login order, across
        /// all groups and entities.
        /// </summary>
        public DataTable DB_Read_Logins_For_RM(string I_strRMName)
        {
            strSQLMap = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[1];
            try
            {
                strSQLMap.AppendLine(" SELECT DISTINCT LoginID ");
                strSQLMap.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map " + WNLC());
                // The name is compared exactly, with no trimming, so stored names with surrounding
                // spaces do not match.
                strSQLMap.AppendLine(" WHERE Rel_Manager_Name = @Rel_Manager_Name ");
                strSQLMap.AppendLine(" ORDER BY LoginID ");

                sqlParam[0] = oConn.GetINParameter("@Rel_Manager_Name ", I_strRMName, DbType.String);

                return oConn.GetDataTable(strSQLMap.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQLMap = null;
            }
        }
        #endregion

        #region Get selected RM's is mapped with other Login's — DataTable DB_Read_All_Mapping_Info_For_Selected_Login_RM(string strRel_Manager_Names, string strLoginID, long lCurrentEntityId)
        /// <summary>
        /// Returns the mapping rows for several RM names and several logins at once. Both lists are
        /// comma-separated strings that the split function expands.
        /// </summary>
        public DataTable DB_Read_All_Mapping_Info_For_Selected_Login_RM(string strRel_Manager_Names, string strLoginID, long lCurrentEntityId)
        {
            strSQLMap = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            System.Data.IDbDataParameter[] sqlParam = new System.Data.IDbDataParameter[2];
            try
            {
                strSQLMap.AppendLine(" SELECT RM_Group_Key , Rel_Manager_Name [RM_Manager_Name], LoginID ");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", lCurrentEntityId, "") == true)
                {
                    strSQLMap.AppendLine(" ,RM_ID");
                }
                // Login_RM_Map has no database prefix here, so it is read from the database the
                // CommonDBName accessor is connected to.
                strSQLMap.AppendLine(" FROM Login_RM_Map ");
                // split returns the pieces in a column named Data. For example, "R1,R2" becomes
                // two values for the IN list, and the login list is handled the same way.
                strSQLMap.AppendLine(" WHERE Rel_Manager_Name IN (SELECT dATA FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.split(@Rel_Manager_Name,',') ) ");
                strSQLMap.AppendLine(" AND LoginID IN (SELECT dATA FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.split(@LoginID,',') ) ");
                sqlParam[0] = oConn.GetINParameter("@LoginID ",strLoginID , DbType.String);
                sqlParam[1] = oConn.GetINParameter("@Rel_Manager_Name", strRel_Manager_Names, DbType.String);

        
                return oConn.GetDataTable(strSQLMap.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion
    }
}
