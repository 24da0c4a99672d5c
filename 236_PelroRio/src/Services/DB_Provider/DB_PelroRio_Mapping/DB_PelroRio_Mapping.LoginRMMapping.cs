/*
 * Builds and runs SQL for the tables that map logins to RM groups, and for RM_Group_Master and
 * related tables. Three readers return mapping rows at different levels: top-level groups plus
 * parent groups, child rows only, and raw rows with manager names. The other methods set group
 * profit targets and run existence and lookup checks. Each method puts an accessor from the
 * database factory into the shared oConn field, builds SQL text with named parameters, and returns
 * a DataTable, bool or int. Per-entity boolean config flags choose the extra columns, joins and
 * UNION branches, and most failures are rethrown as FaultException with the innermost exception's
 * message.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;
using System.ServiceModel;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.DB_Provider.DB_PelroRio_Mapping
{
    public partial class DB_PelroRio_Mapping
    {

        /// <summary>
        /// Returns each login's top-level groups (mapping rows with no parent key), united with the
        /// groups whose name equals a mapped row's parent key, ordered by LoginID. I_EntityId must
        /// parse as a single long, because every config lookup calls long.Parse on it; a null or
        /// non-numeric value throws, and the caller gets a FaultException. When I_strSelectedUser
        /// is null, the optional login filters are left out of the text.
        /// </summary>
        public DataTable DB_Read_1_Login_RM_Mapping(string I_strSelectedUser = null, string I_EntityId = null)
        {
            try
            {
                // strSQLMap0 is a class field, so a new builder is made here and no earlier query
                // text is carried into this one.
                strSQLMap0 = new StringBuilder();
                // The accessor targets the definition database, but every table name below is
                // still fully qualified: the mapping and group tables with DefinitionDBName, and
                // DealerDetails with DCDDBName.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQLMap0.Append("SELECT DISTINCT LoginID, LRM.RM_Group_Key, RM.RM_Group_Name ");
                // With EnableGroupBasedAutoLRMap on, adds an RM_GS_Type column from a correlated
                // subquery. It takes the first RM_GS_Type, by sort order, among mapping rows that
                // share this row's group key, limited to the selected login or, when there is
                // none, to the outer row's own login. A NULL type comes back as an empty string.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_EntityId), string.Empty) == true)
                {
                    strSQLMap0.Append(",(SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM1 ").Append(DB_Com_Methods.WNLC()).Append(" WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key) ");
                    if (I_strSelectedUser != null)
                    {
                        strSQLMap0.Append(" AND (LoginID = @I_strSelectedUser )");
                    }
                    else
                    {
                        strSQLMap0.Append(" AND (LoginID = LRM.LoginID)");
                    }
                    strSQLMap0.Append(" ORDER BY LRM1.RM_GS_Type ) AS RM_GS_Type ");
                }
                // Comma-style join: the tables are related only by conditions in the WHERE clause.
                // DealerDetails is added to the FROM list only when deactivated RMs are to be
                // hidden.
                strSQLMap0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(DB_Com_Methods.WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(DB_Com_Methods.WNLC());
                // This flag check must agree with the later check that adds the DD conditions. If
                // only the join were added, DD would be cross joined unfiltered; if only the
                // conditions were added, the text would refer to an alias that is not in FROM.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), string.Empty) == false)
                {
                    strSQLMap0.Append(",").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD ").Append(DB_Com_Methods.WNLC());
                }
                // First branch: groups that the login maps to directly, joined by group key.
                strSQLMap0.Append(" WHERE (RM.RM_Group_Key = LRM.RM_Group_Key) ");
                if (I_EntityId != null && I_EntityId.Trim().Length > 0)
                {
                    // The entity id goes into the SQL text as the IN list. For example, I_EntityId
                    // "5" gives AND (RM.RM_Entity_Id IN (5)).
                    strSQLMap0.Append(" AND (RM.RM_Entity_Id IN (").Append(I_EntityId).Append(")) ");
                }
                if (I_strSelectedUser != null)
                {
                    strSQLMap0.Append(" AND (LoginID = @I_strSelectedUser )");
                }
                // Keeps only mapping rows whose parent key is NULL or blank after trimming, which
                // are the rows that point at a top-level group.
                strSQLMap0.Append(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) = '')");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), string.Empty) == false)
                {
                    // Keeps only rows whose Rel_Manager_Name matches a dealer name in the same
                    // entity with DealerActivationFlag 0. Other mapping rows are dropped from this
                    // branch.
                    strSQLMap0.Append(" AND DD.DealerName = LRM.Rel_Manager_Name ");
                    strSQLMap0.Append(" AND DD.Dealer_Entity_Id IN(").Append(I_EntityId).Append(")");
                    strSQLMap0.Append(" AND DD.DealerActivationFlag = 0");
                }
                // UNION (not UNION ALL) also removes duplicate rows across branches, on top of
                // each branch's own DISTINCT.
                strSQLMap0.Append(" UNION ");
                // Second branch: for mapping rows that carry a parent key, returns the parent
                // group itself, matched by group name. For example, a row with RM_Parent_Group_Key
                // 'North' yields the key and name of the RM_Group_Master row named 'North'. The
                // key comes from RM here, not from LRM.
                strSQLMap0.Append("SELECT DISTINCT LoginID, RM.RM_Group_Key,  RM.RM_Group_Name ");
                // Mirrors the column added in the first branch. UNION needs the same number of
                // columns in every SELECT list, so this flag check must stay in step with the
                // earlier one.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_EntityId), string.Empty) == true)
                {
                    strSQLMap0.Append(",(SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM1 ").Append(DB_Com_Methods.WNLC()).Append(" WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key)");
                    if (I_strSelectedUser != null)
                    {
                        strSQLMap0.Append(" AND (LoginID = @I_strSelectedUser ) ");
                    }
                    else
                    {
                        strSQLMap0.Append(" AND (LoginID = LRM.LoginID)");
                    }
                    strSQLMap0.Append(" ORDER BY LRM1.RM_GS_Type ) AS RM_GS_Type ");
                }
                strSQLMap0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(DB_Com_Methods.WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(DB_Com_Methods.WNLC());
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), string.Empty) == false)
                {
                    strSQLMap0.Append(",").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD ").Append(DB_Com_Methods.WNLC());
                }
                strSQLMap0.Append(" WHERE (RM.RM_Group_Name = LRM.RM_Parent_Group_Key) ");
                if (I_EntityId != null && I_EntityId.Trim().Length > 0)
                {
                    strSQLMap0.Append(" AND (RM.RM_Entity_Id IN (").Append(I_EntityId).Append(")) ");
                }
                if (I_strSelectedUser != null)
                {
                    strSQLMap0.Append(" AND (LoginID = @I_strSelectedUser )");
                }
                // This is the opposite of the first branch's parent-key test, so each mapping row
                // feeds only one of the two branches.
                strSQLMap0.Append(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) <> '')");
                // Leaves out parent groups whose key the selected login already maps to directly,
                // so those groups come only from the first branch. Their RM_GS_Type value could
                // differ here, and UNION would then keep both rows.
                strSQLMap0.Append(" AND (RM.RM_Group_Key NOT IN (SELECT DISTINCT LRM2.RM_Group_Key FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM2 ").Append(DB_Com_Methods.WNLC()).Append(" WHERE (LoginID = @I_strSelectedUser)))");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), string.Empty) == false)
                {
                    strSQLMap0.Append(" AND DD.DealerName = LRM.Rel_Manager_Name ");
                    strSQLMap0.Append(" AND DD.Dealer_Entity_Id IN(").Append(I_EntityId).Append(")");
                    strSQLMap0.Append(" AND DD.DealerActivationFlag = 0");
                }
                // With EnableGroupBasedMapping on, adds two more branches. They repeat the first
                // two without the DealerDetails match, and the entity and login filters are always
                // applied. Groups linked to the selected login are then listed even when their
                // manager has no matching dealer row.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", long.Parse(I_EntityId), string.Empty))
                {
                    strSQLMap0.Append(" UNION ");
                    strSQLMap0.Append(" SELECT DISTINCT LoginID, LRM.RM_Group_Key, RM.RM_Group_Name ");
                    // These branches must return the same columns as the earlier ones, so they
                    // test the same EnableGroupBasedAutoLRMap flag.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_EntityId), string.Empty) == true)
                    {
                        strSQLMap0.Append(", (SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  ");
                        strSQLMap0.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM1 WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key)  ");
                        strSQLMap0.Append(" AND (LoginID =  @I_strSelectedUser ) ");
                        strSQLMap0.Append(" ORDER BY LRM1.RM_GS_Type ) AS RM_GS_Type  ");
                    }
                    strSQLMap0.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(DB_Com_Methods.WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(DB_Com_Methods.WNLC());
                    strSQLMap0.Append(" WHERE(RM.RM_Group_Key = LRM.RM_Group_Key)");
                    strSQLMap0.Append(" AND (RM.RM_Entity_Id IN (").Append(I_EntityId).Append(")) ");
                    strSQLMap0.Append(" AND (LoginID = @I_strSelectedUser )");
                    strSQLMap0.Append(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) = '')  ");
                    strSQLMap0.Append(" UNION ");
                    strSQLMap0.Append(" SELECT DISTINCT LoginID, RM.RM_Group_Key,  RM.RM_Group_Name ");
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_EntityId), string.Empty) == true)
                    {
                        strSQLMap0.Append(", (SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  ");
                        strSQLMap0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM1 WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key) ");
                        strSQLMap0.Append(" AND (LoginID =  @I_strSelectedUser)  ");
                        strSQLMap0.Append(" ORDER BY LRM1.RM_GS_Type ) AS RM_GS_Type  ");
                    }
                    strSQLMap0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(DB_Com_Methods.WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(DB_Com_Methods.WNLC());
                    strSQLMap0.Append(" WHERE(RM.RM_Group_Name = LRM.RM_Parent_Group_Key)");
                    strSQLMap0.Append(" AND (RM.RM_Entity_Id IN (").Append(I_EntityId).Append(")) ");
                    strSQLMap0.Append(" AND (LoginID =  @I_strSelectedUser )");
                    strSQLMap0.Append(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) <> '')");
                    strSQLMap0.Append(" AND (RM.RM_Group_Key NOT IN (");
                    strSQLMap0.Append(" SELECT DISTINCT LRM2.RM_Group_Key FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM2 ");
                    strSQLMap0.Append(" WHERE (LoginID =  @I_strSelectedUser)))  ");
                }
                // In a UNION query, this ORDER BY sorts the combined result of all branches, not
                // only the last one.
                strSQLMap0.Append(" ORDER BY LoginID");
                // The parameter names must match the @ placeholders written into the text above,
                // because the accessor binds them by name.
                IDbDataParameter[] arrParams = new IDbDataParameter[2];
                arrParams[0] = oConn.GetINParameter("@I_strSelectedUser", I_strSelectedUser, DbType.String);
                arrParams[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQLMap0.ToString(), arrParams);
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the caller gets only the
                // root cause's message text, not the outer wrappers or any stack trace.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns child-level mappings only: rows whose RM_Parent_Group_Key is set, with the
        /// parent key as a fourth column. I_EntityId has the same parse requirement as in the first
        /// reader, and a failure is again rethrown as FaultException.
        /// </summary>
        public DataTable DB_Read_2_Login_RM_Mapping(string I_strSelectedUser = null, string I_EntityId = null)
        {
            try
            {
                strSQLMap1 = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQLMap1.Append("SELECT DISTINCT LoginID, LRM.RM_Group_Key, RM.RM_Group_Name, LRM.RM_Parent_Group_Key");
                // Unlike the first reader, this subquery has no fallback to the outer row's login
                // when no user is selected. In that case it picks the first type among every
                // login's rows for that group.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_EntityId), string.Empty) == true)
                {
                    strSQLMap1.Append(",(SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM1 ").Append(DB_Com_Methods.WNLC()).Append(" WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key) ");
                    if (I_strSelectedUser != null)
                    {
                        strSQLMap1.Append(" AND (LoginID = @I_strSelectedUser )");
                    }
                    strSQLMap1.Append(" ORDER BY LRM1.RM_GS_Type) AS RM_GS_Type ");
                }
                strSQLMap1.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(DB_Com_Methods.WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(DB_Com_Methods.WNLC());
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), string.Empty) == false)
                {
                    strSQLMap1.Append(",").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD ").Append(DB_Com_Methods.WNLC());
                }
                strSQLMap1.Append(" WHERE (RM.RM_Group_Key = LRM.RM_Group_Key) ");
                if (I_EntityId != null && I_EntityId.Trim().Length > 0)
                {
                    strSQLMap1.Append(" AND (RM.RM_Entity_Id IN (").Append(I_EntityId).Append(")) ");
                }
                if (I_strSelectedUser != null)
                {
                    strSQLMap1.Append(" AND (LoginID= @I_strSelectedUser )");
                }
                // Keeps only rows with a non-blank parent key, so top-level mappings are excluded
                // from this result.
                strSQLMap1.Append(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) <> '')");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), string.Empty) == false)
                {
                    strSQLMap1.Append(" AND DD.DealerName = LRM.Rel_Manager_Name ");
                    strSQLMap1.Append(" AND DD.Dealer_Entity_Id IN(").Append(I_EntityId).Append(")");
                    strSQLMap1.Append(" AND DD.DealerActivationFlag = 0");
                }

                // With group-based mapping on, a second branch returns the selected login's child
                // rows in the entity without the DealerDetails match. UNION merges these with the
                // first set and drops exact duplicates.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", long.Parse(I_EntityId), string.Empty))
                {
                    strSQLMap1.Append(" UNION ");
                    strSQLMap1.Append(" SELECT DISTINCT LoginID, LRM.RM_Group_Key, RM.RM_Group_Name, LRM.RM_Parent_Group_Key");
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_EntityId), string.Empty) == true)
                    {
                        strSQLMap1.Append(", (SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM1 ");
                        strSQLMap1.Append(" WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key)  AND (LoginID = @I_strSelectedUser) ");
                        strSQLMap1.Append(" ORDER BY LRM1.RM_GS_Type) AS RM_GS_Type  ");
                    }
                    strSQLMap1.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(DB_Com_Methods.WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(DB_Com_Methods.WNLC());
                    strSQLMap1.Append(" WHERE(RM.RM_Group_Key = LRM.RM_Group_Key)");
                    strSQLMap1.Append(" AND (RM.RM_Entity_Id IN (").Append(I_EntityId).Append(")) ");
                    strSQLMap1.Append(" AND (LoginID= @I_strSelectedUser )");
                    strSQLMap1.Append(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) <> '') ");
                }

                // Sorting by parent key within each login puts all children of one parent next to
                // each other, for callers that walk the rows in order.
                strSQLMap1.Append(" ORDER BY LoginID, LRM.RM_Parent_Group_Key");
                IDbDataParameter[] arrParams = new IDbDataParameter[2];
                arrParams[0] = oConn.GetINParameter("@I_strSelectedUser", I_strSelectedUser, DbType.String);
                arrParams[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQLMap1.ToString(), arrParams);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns raw mapping rows for every level, with no parent-key filter, including
        /// Rel_Manager_Name. Rows are ordered by login, then parent key, then manager name.
        /// </summary>
        public DataTable DB_Read_3_Login_RM_Mapping(string I_strSelectedUser = null, string I_EntityId = null, long I_selectedEntity = 0)
        {
            try
            {
                strSQLMap2 = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQLMap2.Append("SELECT DISTINCT LoginID, LRM.RM_Group_Key, Rel_Manager_Name,").Append(" RM.RM_Group_Name, LRM.RM_Parent_Group_Key");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedAutoLRMap", long.Parse(I_EntityId), string.Empty) == true)
                {
                    // Here RM_GS_Type is each row's own column value, not the first-in-group value
                    // that the correlated subquery gives in the other readers.
                    strSQLMap2.Append(", RM_GS_Type");
                }
                strSQLMap2.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(DB_Com_Methods.WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(DB_Com_Methods.WNLC());

                // Same DealerDetails join-and-filter pair as in the other readers. Both checks
                // read the same flag and must stay in agreement.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), string.Empty) == false)
                {
                    strSQLMap2.Append(",").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD ").Append(DB_Com_Methods.WNLC());
                }
                strSQLMap2.Append(" WHERE RM.RM_Group_Key = LRM.RM_Group_Key");
                if (I_EntityId != null && I_EntityId.Trim().Length > 0)
                {
                    strSQLMap2.Append(" AND RM.RM_Entity_Id IN (").Append(I_EntityId).Append(")");
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), string.Empty) == false)
                {
                    strSQLMap2.Append(" AND DD.DealerName = LRM.Rel_Manager_Name ");
                    strSQLMap2.Append(" AND DD.Dealer_Entity_Id IN(").Append(I_EntityId).Append(")");
                    strSQLMap2.Append(" AND DD.DealerActivationFlag = 0");
                }
                // With no selected user, the result holds mappings for every login that pass the
                // entity and dealer filters.
                if (I_strSelectedUser != null)
                {
                    strSQLMap2.Append(" AND LoginID= @I_strSelectedUser ");
                }
                strSQLMap2.Append(" ORDER BY LoginID,LRM.RM_Parent_Group_Key,Rel_Manager_Name");
                IDbDataParameter[] arrParams = new IDbDataParameter[2];
                arrParams[0] = oConn.GetINParameter("@I_strSelectedUser", I_strSelectedUser, DbType.String);
                arrParams[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQLMap2.ToString(), arrParams);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Sets the profit target frequency and value on the RM_Group_Master row with the given
        /// key. Returns 1 when the accessor's ExecuteSQL reports true, and 0 otherwise. TargetValue
        /// is bound as a string, so 2500 is sent as "2500".
        /// </summary>
        public int DB_SetRMGroupTarget(string RMGroupKey, string TargetFrequency, long TargetValue)
        {
            strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL = new StringBuilder();
                // The UPDATE carries the WRLC() hint text, where the read queries use WNLC().
                strSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master ").Append(DB_Com_Methods.WRLC());
                strSQL.Append(" SET RGM_Target_Profit_Frequency =  @TargetFrequency ");
                strSQL.Append(" ,RGM_Target_Profit_Value =  @TargetValue ");
                strSQL.Append(" WHERE RM_Group_Key =  @RMGroupKey ");
                IDbDataParameter[] arrParams = new IDbDataParameter[3];
                arrParams[0] = oConn.GetINParameter("@RMGroupKey", RMGroupKey, DbType.String);
                arrParams[1] = oConn.GetINParameter("@TargetFrequency", TargetFrequency, DbType.String);
                arrParams[2] = oConn.GetINParameter("@TargetValue", TargetValue.ToString(), DbType.String);
                if (oConn.ExecuteSQL(strSQL.ToString(), arrParams) == true)
                { return 1; }
                else
                { return 0; }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Reports whether DealerMisc has both target-profit columns. The non-short-circuit &amp;
        /// runs both lookups, and the result is true only when each column exists.
        /// </summary>
        internal bool IsColumnExists()
        {
            try
            {
                // Keeps whatever accessor the shared oConn field already holds, which an earlier
                // call may have pointed at the definition database. Only a null field gets a new
                // common-database accessor.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                if (oConn.ColumnExists("DealerMisc", "DD_Target_Profit_Frequency") & oConn.ColumnExists("DealerMisc", "DD_Target_Profit_Value"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            catch (Exception Ex)
            {
                // Before the exception is rethrown, a rollback is requested on the accessor in
                // use.
                oConn.RollBackTransaction(true);
                throw Ex;
            }
        }

        /// <summary>
        /// Lists RM groups left-joined to the RM_GROUP_DETAILS rows of one manager, ordered by
        /// group name. Groups that lack that manager still appear, with empty detail columns. When
        /// I_Entity is 0 or negative, groups of every entity are listed.
        /// </summary>
        internal DataTable Get_RM_Mapped_Groups(string I_DealerName, string EnableMainRMGroupHistory, long I_Entity)
        {
            string strSQL = "";

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] arrParams = new IDbDataParameter[2];
                strSQL = "";
                strSQL = "SELECT RM_Key,RM.RM_Group_Key,Rel_Manager_Name,RM_Group_Name,RM_Parent_Group_Key,RM_Entity_Id ";
                // RMMainGroup_YN is added only for the exact string "Y". Any other value, such as
                // "y" or null, leaves the column out.
                if (EnableMainRMGroupHistory == "Y")
                {
                    strSQL = strSQL + ",RMMainGroup_YN";
                }
                strSQL = strSQL + " FROM ";
                strSQL = strSQL + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RM " + DB_Com_Methods.WNLC();
                strSQL = strSQL + " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_GROUP_DETAILS RD " + DB_Com_Methods.WNLC();
                strSQL = strSQL + " ON RM.RM_Group_Key = RD.RM_Group_Key ";
                // The manager condition sits in the ON clause rather than in WHERE. This keeps the
                // outer join from acting as an inner join and dropping groups that have no detail
                // row for that manager.
                strSQL = strSQL + " AND LTRIM(RTRIM(Rel_Manager_Name))= @I_DealerName ";
                if (I_Entity > 0)
                {
                    // The entity filter applies to the whole result and is added only for a
                    // positive I_Entity.
                    strSQL = strSQL + " WHERE RM_Entity_Id=@I_Entity ";
                }
                strSQL = strSQL + " ORDER BY RM_Group_Name ";

                // The name is passed through Core_String.gFixSQLString before binding. It is then
                // compared with the trimmed Rel_Manager_Name column, so stored leading or trailing
                // spaces still match.
                arrParams[0] = oConn.GetINParameter("@I_DealerName", Core_String.gFixSQLString(I_DealerName), DbType.String);
                arrParams[1] = oConn.GetINParameter("@I_Entity", I_Entity.ToString(), DbType.String);
                return oConn.GetDataTable(strSQL, arrParams);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the keys of the groups whose RM_Parent_Group_Key equals the given value. Only
        /// direct children are returned, not deeper descendants; an unmatched key gives an empty
        /// table.
        /// </summary>
        internal DataTable DB_Get_Children_Keys(string I_strParentKey)
        {
            string strSQL = "";
            IDbDataParameter[] arrParams = new IDbDataParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL = "SELECT RM_Group_Key FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master " + DB_Com_Methods.WNLC() + " WHERE RM_Parent_Group_Key= @I_strParentKey ";
                arrParams[0] = oConn.GetINParameter("@I_strParentKey", I_strParentKey, DbType.String);
                return oConn.GetDataTable(strSQL, arrParams);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Function for Check Rm Group ExistsRM Group Mapping
        /// </summary>       
        /// <param name="I_strGroupName"></param>        
        internal bool isRMGroupExist(string I_strGroupName, string I_strParentGroupKey, string EntityID)
        {
            DataTable dtRMGroupDetail = new DataTable("DataTable1");

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] arrParams = new IDbDataParameter[2];

                arrParams[0] = oConn.GetINParameter("@I_strGroupName", I_strGroupName, DbType.String);                
                arrParams[1] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);

                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT RM_Group_Name from ..RM_Group_Master WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE RM_Group_Name= @I_strGroupName ");

                // With UseUniqueRMGroupNameAcrossEntities on, the name is checked across all
                // entities; otherwise only within EntityID. EntityID must convert to a long for
                // this lookup even though the query binds it as a string.
                if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseUniqueRMGroupNameAcrossEntities", Convert.ToInt64(EntityID), string.Empty))
                {
                    strSQL.AppendLine(" AND RM_Entity_Id = @EntityID ");
                }

                dtRMGroupDetail = oConn.GetDataTable(strSQL.ToString(), arrParams);
                // Any matching row means the group name is already taken in the checked scope.
                if (dtRMGroupDetail.Rows.Count > 0)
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
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Clears the shared oConn and strSQL fields on every exit, including after a
                // fault. A later IsColumnExists call then sees a null oConn and creates a new
                // common-database accessor.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Function for Check whether Group is Mapped
        /// </summary>     
        /// <param name="I_strRMGroupName"></param>
        /// <param name="I_strRMName"></param>
        /// <param name="I_strGroupKey"></param>
        internal bool DB_IsRM_Group_Mapped(string I_strRMGroupName, string I_strGroupKey, string I_strRMName = "")
        {
            bool blRMMap;
            DataTable dtRMGroupMap = null;
            string strSQL =null;
            string strSQL1 = "";
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // With a manager name given, the login check also matches rows whose parent key
                // equals the group name, and both checks are narrowed to that trimmed manager
                // name. Without a name, only the group key and the group name are tested.
                if (I_strRMName.Trim() != "")
                {
                    strSQL1 = "SELECT LoginId FROM Login_RM_Map WHERE (RM_Group_Key= @I_strGroupKey OR RM_Parent_Group_Key=@I_strRMGroupName) AND LTRIM(RTRIM(Rel_Manager_Name)) =@I_strRMName";
                    strSQL = "SELECT CustomerID FROM RM_Customer_Group_Map WHERE RM_Group_Name=@I_strRMGroupName AND Access_Type='Y' AND LTRIM(RTRIM(Rel_Manager_Name))=@I_strRMName";
                }
                else
                {
                    strSQL1 = "SELECT LoginId FROM Login_RM_Map " +
                                           " WHERE RM_Group_Key= @I_strGroupKey ";
                    strSQL = "SELECT CustomerID FROM RM_Customer_Group_Map " +
                                           " WHERE RM_Group_Name=@I_strRMGroupName AND Access_Type='Y'";
                }
                // The login query and the customer query each get their own parameter array, sized
                // to the placeholders their text can contain.
                IDbDataParameter[] arrLoginParams = new IDbDataParameter[3];
                arrLoginParams[0] = oConn.GetINParameter("@I_strGroupKey", I_strGroupKey, DbType.String);
                arrLoginParams[1] = oConn.GetINParameter("@I_strRMGroupName", I_strRMGroupName, DbType.String);
                arrLoginParams[2] = oConn.GetINParameter("@I_strRMName", I_strRMName, DbType.String);
                IDbDataParameter[] arrGroupParams = new IDbDataParameter[2];
                arrGroupParams[0] = oConn.GetINParameter("@I_strRMGroupName", I_strRMGroupName, DbType.String);
                arrGroupParams[1] = oConn.GetINParameter("@I_strRMName", I_strRMName, DbType.String);
                DataTable dtLoginRMMap = oConn.GetDataTable(strSQL1, arrLoginParams);
                dtRMGroupMap = oConn.GetDataTable(strSQL, arrGroupParams);
                // The non-short-circuit | is used, and both queries have already run. The group
                // counts as mapped if either a login mapping or a customer mapping with
                // Access_Type 'Y' exists.
                if (dtLoginRMMap.Rows.Count > 0 | dtRMGroupMap.Rows.Count > 0)
                {
                    blRMMap = true;
                }
                else
                { blRMMap = false; }

                dtRMGroupMap = null;
                return blRMMap;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
