/*
 * Reads and maintains the rows of RM_Customer_Group_Map, which link an RM group and RM name to a
 * customer group and customer. Each method builds SQL text in the shared SQL field, and each
 * public method fetches a database accessor into the shared oConn field and runs that text through
 * it, so two calls running at once on one instance would overwrite each other's state. Entity
 * configuration values decide the shape of each query: StoreIDFieldsInLRCMappingTables switches
 * joins between id columns and name columns, EnableGroupBasedMapping brings in group-level ('G')
 * mappings, and other flags hide deactivated RMs or certain segments. The read methods return a
 * DataTable, the update method deletes mappings inside one transaction with an audit entry per
 * row, and the RM group search is the only query that binds parameters.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.DB_Provider.Customer_RM_Setup
{
    public partial class DB_CustomerRMSetup
    {
        #region Read Customer Group
        /// <summary>
        /// Lists active, enabled customers of the entity with their customer group, leaving out
        /// those already mapped with access 'Y' to I_strRMGroup (and to I_strRMName when that is
        /// non-empty), ordered by customer group then customer name; I_strRMName must not be null
        /// because its Length is read.
        /// </summary>
        public DataTable DB_Get_CustomerGroups_For_Mapping(string I_strRMGroup, string I_strRMName, long lngEntityId)
        {
            try
            {
                // Every table in the query is named with its database, so this one accessor can
                // join tables from the DCD, customer and definition databases.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL = new StringBuilder();

                SQL.AppendLine("SELECT CustomerGroup,CD.CustomerName,CD.CustomerId ");

                // Comma-separated tables form an inner join, and the join conditions follow in the
                // WHERE clause.
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD," + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS");
                SQL.AppendLine("WHERE ");
                // Customer_Entity_Id and DisabledFlag are unqualified, so each must exist in only
                // one of the joined tables or SQL Server rejects the column as ambiguous.
                SQL.AppendLine("Customer_Entity_Id = " + lngEntityId.ToString());
                SQL.AppendLine("AND CD.CustomerActivationFlag='0'");

                SQL.AppendLine("AND DisabledFlag = '0'");

                // The setting is compared exactly with "Y" or "YES", so any other value, lower
                // case included, falls back to linking CustomerDetails and CustomerGroup by name
                // instead of by id.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", lngEntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", lngEntityId, "") == "YES")
                {
                    SQL.AppendLine("AND CD.CustomerId = CG.CustomerId");
                }
                else
                {
                    SQL.AppendLine("AND CD.CustomerName = CG.CustomerName");
                }

                // The segment row must carry the customer's group name for this entity; its Misc3
                // column is tested further down.
                SQL.AppendLine("AND CS.Group_Name = CG.CustomerGroup");
                SQL.AppendLine("AND CS.CS_Entity_ID = " + lngEntityId.ToString());
                // Opens a NOT IN subquery that drops customers whose id already appears in a
                // mapping row for this RM group.
                SQL.AppendLine("AND CD.CustomerId NOT IN (SELECT CustomerId FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH(NOLOCK)");
                SQL.AppendLine("where RM_Group_Name = '" + SqlLiteral(I_strRMGroup) + "'");

                if (I_strRMName.Length > 0)
                {
                    SQL.AppendLine("AND LTRIM(RTRIM(Rel_Manager_Name)) = '" + SqlLiteral(I_strRMName) + "'");
                }

                // Customer_Group_Name = CS.Group_Name refers to the outer segment row, so the
                // subquery is correlated: a customer mapped under a different customer group, or
                // mapped with an Access_Type other than 'Y', is still listed.
                SQL.AppendLine(" AND Customer_Group_Name = CS.Group_Name AND Access_Type='Y' ");
                //R8.5 - STP - RM level customer mapping 
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", lngEntityId, ""))
                {
                    // With group-based mapping on, the UNION also excludes every customer
                    // belonging to any customer group mapped to this RM group as a 'G' row with
                    // access 'Y'. This part ignores I_strRMName and always joins on CustomerId,
                    // whatever the StoreID flag says.
                    SQL.AppendLine(" Union ");
                    SQL.AppendLine(" SELECT CD.CustomerId FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCGM WITH(NOLOCK) ");
                    SQL.AppendLine(" , " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS WITH(NOLOCK) ");
                    SQL.AppendLine(" , " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK) , " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG WITH(NOLOCK) ");
                    SQL.AppendLine("   WHERE RCGM.RM_Group_Name = '" + SqlLiteral(I_strRMGroup) + "'  ");
                    SQL.AppendLine("   AND RCGM.Customer_Group_Name = CS.Group_Name AND Access_Type='Y'  ");
                    SQL.AppendLine("   AND RCGM.Customer_GS_Type ='G' AND CG.CustomerGroup = RCGM.Customer_Group_Name ");
                    SQL.AppendLine("   AND CD.CustomerID = CG.CustomerId ");
                }
                // Closes the NOT IN subquery in both cases, so the Misc3 filter and ORDER BY below
                // apply to the outer query.
                SQL.AppendLine("   )");


                // When DisableMMCustomerToRMMapping is Y or YES, customers whose segment has Misc3
                // = '1' are dropped; ISNULL keeps segments whose Misc3 is null.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", lngEntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", lngEntityId, "") == "YES")
                {
                    SQL.AppendLine("AND ISNULL(CS.Misc3 ,'') <> '1'");
                }
                SQL.AppendLine(" Order By CustomerGroup,CD.CustomerName");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Read Customer Group

        #region Read All Customer RM Map Data
        /// <summary>
        /// Returns mapping rows, optionally narrowed by RM group and RM name, where a null or blank
        /// filter is ignored; an entity id of 0 or below skips the entity limits on RM groups and
        /// customers.
        /// </summary>
        public DataTable DB_Read_All_Customer_RM_Map_Data(long I_EntityId, string I_strRMGroupName, string I_strRMName)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Group-based mode hands query building to the helper, which replaces the shared
                // SQL field with its own builder; the text still runs because the SQL.ToString()
                // call further down reads that helper builder, which holds the same text.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "YES")
                {
                    //R8.5 - STP - RM level customer mapping
                    SQL.AppendLine(Get_All_Customer_RM_Map_Data_GroupBased_SQL(I_strRMName, I_strRMGroupName, I_EntityId, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "")));
                }
                else
                {
                    // bln_Access_Type turns Access_Type into a number: 'Y' gives 1, while 'N',
                    // NULL (made '' by ISNULL) or any other value gives 0.
                    SQL.AppendLine("SELECT *, ");
                    SQL.AppendLine("CASE WHEN ISNULL(Access_Type, '') = 'Y' THEN 1 ELSE (CASE WHEN ISNULL(Access_Type, '') = 'N' THEN 0 ELSE 0 END) END AS bln_Access_Type ");
                    SQL.AppendLine(" from " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCM " + DB_Com_Methods.WNLC());

                    // With ShowDeactivatedRMsInMappingList set to N or NO, DealerDetails is joined
                    // so only mappings whose RM is an active dealer of the entity remain; any
                    // other value, empty included, also shows mappings of deactivated RMs.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowDeactivatedRMsInMappingList", I_EntityId, "") == "N" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowDeactivatedRMsInMappingList", I_EntityId, "") == "NO")
                    {
                        SQL.AppendLine("," + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + DB_Com_Methods.WNLC());
                    }

                    SQL.AppendLine(" WHERE ");
                    // This first condition always applies and lets every later filter begin with
                    // AND. LTRIM plus LEN drops group names that are empty, only spaces or NULL,
                    // because LEN ignores trailing spaces and LEN(NULL) fails the comparison.
                    SQL.AppendLine(" Len(LTRIM(RM_Group_Name)) > 0");

                    //RM Group
                    if (I_strRMGroupName != null && I_strRMGroupName.Trim() != "")
                    {
                        SQL.AppendLine(" AND RM_Group_Name='" + SqlLiteral(I_strRMGroupName) + "'");
                    }

                    //Entity 
                    if (I_EntityId > 0)
                    {
                        // The RM group must belong to the entity according to RM_Group_Master.
                        SQL.AppendLine(" AND RM_Group_Name IN(");
                        SQL.AppendLine(" SELECT RM_Group_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master " + DB_Com_Methods.WNLC());
                        SQL.AppendLine(" WHERE RM_Entity_Id = " + I_EntityId.ToString() + ")");

                    }

                    //RM Name
                    if (I_strRMName != null && I_strRMName.Trim() != "")
                    {
                        // The stored RM name is trimmed before the comparison, so padded names in
                        // the table still match the argument as given.
                        SQL.AppendLine(" AND LTRIM(RTRIM(Rel_Manager_Name)) ='" + SqlLiteral(I_strRMName) + "'");
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowDeactivatedRMsInMappingList", I_EntityId, "") == "N" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowDeactivatedRMsInMappingList", I_EntityId, "") == "NO")
                    {
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "YES")
                        {
                            // RM_Id or Rel_Manager_Name links each mapping to its dealer row,
                            // chosen by the same Y/YES rule used for customers, with both sides
                            // trimmed.
                            SQL.AppendLine(" AND LTRIM(RTRIM(RCM.RM_Id)) = LTRIM(RTRIM(DD.DealerId))");
                        }
                        else
                        {
                            SQL.AppendLine(" AND LTRIM(RTRIM(RCM.Rel_Manager_Name)) = LTRIM(RTRIM(DD.DealerName))");
                        }
                        SQL.AppendLine(" AND DD.DealerActivationFlag = 0");
                        SQL.AppendLine(" AND DD.Dealer_Entity_ID = " + I_EntityId.ToString());
                    }

                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "Y") || (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "YES"))
                    {
                        // Keeps only mappings whose customer, matched by id or by name according
                        // to the flag, is active and enabled. Only the selected column differs
                        // between the branches, and the FROM clause that follows is shared.
                        SQL.AppendLine(" AND RCM.CustomerID IN ");
                        SQL.AppendLine(" (");
                        SQL.AppendLine(" SELECT CustomerID");
                    }
                    else
                    {
                        SQL.AppendLine(" AND RCM.Customer_Name IN ");
                        SQL.AppendLine(" (");
                        SQL.AppendLine(" SELECT CustomerName");
                    }
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC());
                    SQL.AppendLine(" Where ");

                    //Entity 
                    if (I_EntityId > 0)
                    {
                        // The entity condition ends with AND so it chains onto the activation
                        // test; without an entity the WHERE clause starts directly at
                        // CustomerActivationFlag.
                        SQL.AppendLine(" CD.Customer_Entity_Id = " + I_EntityId.ToString() + " AND ");
                    }
                    SQL.AppendLine(" CD.CustomerActivationFlag = 0");
                    SQL.AppendLine(" AND CD.DisabledFlag = 0");
                    SQL.AppendLine(" )");
                    SQL.AppendLine(" ORDER BY RM_Group_Name,Rel_Manager_Name,Customer_Group_Name,Customer_Name");
                }


                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //R8.5 - STP - RM level customer mapping
        private string Get_All_Customer_RM_Map_Data_GroupBased_SQL(string I_sRMName, string I_sRMGroupName, long I_lEntityId, string StoreIDFieldsInLRCMappingTables)
        {
            try
            {
                SQL = new StringBuilder();
                //Added to Load Only Customers Of Selected RM on load Of Update Customer To RM
                if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("LoadCustomersOfSelectedRMOnUpdateCustomerRM", I_lEntityId, ""))
                {
                    SQL.AppendLine(" SELECT RCM.RCM_ID,RCM.RM_Group_Name,RCM.Rel_Manager_Name, RCM.Customer_group_name,RCM.Customer_Name,RM_GS_Type,Customer_GS_Type ");
                    SQL.AppendLine(" ,CASE WHEN ISNULL(Access_Type, '') = 'Y' THEN 1 ELSE (CASE WHEN ISNULL(Access_Type, '') = 'N' THEN 0 ELSE 0 END) END AS bln_Access_Type  ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCM WITH (NOLOCK)");
                    if (I_sRMName != null && I_sRMName.Length > 0)
                    {
                        // DealerDetails is added to the FROM list only when an RM name is given,
                        // the same case in which its join conditions are appended below.
                        SQL.AppendLine(" , " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD WITH (NOLOCK)");
                    }
                    // WHERE 1=1 lets every optional condition that follows begin with AND.
                    SQL.AppendLine(" WHERE 1=1");

                    //RM Group
                    if (I_sRMGroupName != null && I_sRMGroupName.Length > 0)
                    {
                        SQL.AppendLine(" AND RCM.RM_Group_Name='" + SqlLiteral(I_sRMGroupName) + "'");
                    }

                    //RM Name
                    if (I_sRMName != null && I_sRMName.Length > 0)
                    {
                        SQL.AppendLine(" AND LTRIM(RTRIM(RCM.Rel_Manager_Name)) ='" + SqlLiteral(I_sRMName) + "'");
                        SQL.AppendLine(" AND DD.DealerName = RCM.Rel_Manager_Name");
                        SQL.AppendLine(" AND DD.DealerActivationFlag = 0");
                        SQL.AppendLine(" AND DD.Dealer_Entity_ID = " + I_lEntityId);
                    }

                    // The 'G' filter comes after the optional conditions, so it applies whether or
                    // not any of them were added.
                    SQL.AppendLine(" and Customer_GS_Type = 'G'");

                    SQL.AppendLine(" UNION ");

                    SQL.AppendLine(" SELECT ");
                    SQL.AppendLine(" DISTINCT RCM.RCM_ID, RCM.RM_Group_Name, RCM.Rel_Manager_Name, RCM.Customer_Group_Name, RCM.Customer_Name, RM_GS_Type, Customer_GS_Type");
                    SQL.AppendLine(" ,CASE WHEN ISNULL(Access_Type, '') = 'Y' THEN 1 ELSE (CASE WHEN ISNULL(Access_Type, '') = 'N' THEN 0 ELSE 0 END) END AS bln_Acces_Type   ");
                    // The 'S' part joins mappings to CustomerDetails, and the link column is
                    // chosen below from the flag passed in as a string.
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCM WITH(NOLOCK), " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK) ");
                    SQL.AppendLine(" WHERE 1 = 1 ");
                    //RM Group
                    if (I_sRMGroupName != null && I_sRMGroupName.Length > 0)
                    {
                        SQL.AppendLine(" AND RCM.RM_Group_Name='" + SqlLiteral(I_sRMGroupName) + "'");
                    }
                    // The flag is compared with "Y" or "YES" here as well, matching the rule the
                    // callers use.
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                    {
                        SQL.AppendLine(" AND CD.CustomerId = RCM.CustomerId ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND CD.Customername = RCM.Customer_Name ");
                    }
                    SQL.AppendLine(" AND Access_Type='Y' ");
                    SQL.AppendLine(" AND Customer_GS_Type='S' ");
                    SQL.AppendLine(" AND CD.CustomerActivationFlag=0 ");
                    SQL.AppendLine(" AND DisabledFlag=0 ");
                    SQL.AppendLine(" AND Customer_Entity_Id= " + I_lEntityId);
                    // An ORDER BY placed after the last SELECT of a UNION sorts the whole combined
                    // result.
                    SQL.AppendLine(" Order by RCM.RCM_ID,RCM.RM_Group_Name,RCM.Rel_Manager_Name ");
                }
                else
                {
                    // The first SELECT is the same as in the branch above.
                    SQL.AppendLine(" SELECT RCM.RCM_ID,RCM.RM_Group_Name,RCM.Rel_Manager_Name, RCM.Customer_group_name,RCM.Customer_Name,RM_GS_Type,Customer_GS_Type ");
                    SQL.AppendLine(" ,CASE WHEN ISNULL(Access_Type, '') = 'Y' THEN 1 ELSE (CASE WHEN ISNULL(Access_Type, '') = 'N' THEN 0 ELSE 0 END) END AS bln_Access_Type  ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCM WITH (NOLOCK)");
                    if (I_sRMName != null && I_sRMName.Length > 0)
                    {
                        SQL.AppendLine(" , " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD WITH (NOLOCK)");
                    }
                    SQL.AppendLine(" WHERE 1=1");

                    //RM Group
                    if (I_sRMGroupName != null && I_sRMGroupName.Length > 0)
                    {
                        SQL.AppendLine(" AND RCM.RM_Group_Name='" + SqlLiteral(I_sRMGroupName) + "'");
                    }

                    //RM Name
                    if (I_sRMName != null && I_sRMName.Length > 0)
                    {
                        SQL.AppendLine(" AND LTRIM(RTRIM(RCM.Rel_Manager_Name)) ='" + SqlLiteral(I_sRMName) + "'");
                        SQL.AppendLine(" AND DD.DealerName = RCM.Rel_Manager_Name");
                        SQL.AppendLine(" AND DD.DealerActivationFlag = 0");
                        SQL.AppendLine(" AND DD.Dealer_Entity_ID = " + I_lEntityId);
                    }

                    SQL.AppendLine(" and Customer_GS_Type = 'G'");

                    SQL.AppendLine(" UNION ");

                    SQL.AppendLine(" SELECT ");
                    SQL.AppendLine(" DISTINCT RCM.RCM_ID, RCM.RM_Group_Name, RCM.Rel_Manager_Name, RCM.Customer_Group_Name, RCM.Customer_Name, RM_GS_Type, Customer_GS_Type");
                    SQL.AppendLine(" ,CASE WHEN ISNULL(Access_Type, '') = 'Y' THEN 1 ELSE (CASE WHEN ISNULL(Access_Type, '') = 'N' THEN 0 ELSE 0 END) END AS bln_Acces_Type   ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCM WITH(NOLOCK), " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK) ");
                    SQL.AppendLine(" WHERE 1 = 1 ");
                    //RM Group
                    if (I_sRMGroupName != null && I_sRMGroupName.Length > 0)
                    {
                        SQL.AppendLine(" AND RCM.RM_Group_Name='" + SqlLiteral(I_sRMGroupName) + "'");
                    }
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                    {
                        SQL.AppendLine(" AND CD.CustomerId = RCM.CustomerId ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND CD.Customername = RCM.Customer_Name ");
                    }
                    // Keeps 'S' rows of the selected RM after trimming, or rows whose
                    // Rel_Manager_Name is empty: for RM "A", rows for "A" and for '' stay and rows
                    // for "B" go. Rows with a NULL name fail both tests.
                    SQL.AppendLine("  AND (LTRIM(RTRIM(RCM.Rel_Manager_Name)) ='" + SqlLiteral(I_sRMName) + "' OR RCM.Rel_Manager_Name ='') ");
                    SQL.AppendLine(" AND Access_Type='Y' ");
                    SQL.AppendLine(" AND Customer_GS_Type='S' ");
                    SQL.AppendLine(" AND CD.CustomerActivationFlag=0 ");
                    SQL.AppendLine(" AND DisabledFlag=0 ");
                    SQL.AppendLine(" AND Customer_Entity_Id= " + I_lEntityId);
                    SQL.AppendLine(" Order by RCM.RCM_ID,RCM.RM_Group_Name,RCM.Rel_Manager_Name ");
                }

                return SQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //R8.5 - STP - RM level customer mapping
        private string Get_All_Customer_RsM_Map_Data_GroupBased_SQL(string I_sRMName, string I_sRMGroupName, long I_lEntityId, string StoreIDFieldsInLRCMappingTables)
        {
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT RCM.RCM_ID,RCM.RM_Group_Name,RCM.Rel_Manager_Name, RCM.Customer_group_name,RCM.Customer_Name,RM_GS_Type,Customer_GS_Type ");
                SQL.AppendLine(" ,CASE WHEN ISNULL(Access_Type, '') = 'Y' THEN 1 ELSE (CASE WHEN ISNULL(Access_Type, '') = 'N' THEN 0 ELSE 0 END) END AS bln_Access_Type  ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCM WITH (NOLOCK)");
                if (I_sRMName.Length > 0)
                {
                    SQL.AppendLine(" , " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD WITH (NOLOCK)");
                }
                SQL.AppendLine(" WHERE 1=1");

                //RM Group
                if (I_sRMGroupName.Length > 0)
                {
                    SQL.AppendLine(" AND RCM.RM_Group_Name='" + SqlLiteral(I_sRMGroupName) + "'");
                }

                //RM Name
                if (I_sRMName.Length > 0)
                {
                    SQL.AppendLine(" AND LTRIM(RTRIM(RCM.Rel_Manager_Name)) ='" + SqlLiteral(I_sRMName) + "'");
                    SQL.AppendLine(" AND DD.DealerName = RCM.Rel_Manager_Name");
                    SQL.AppendLine(" AND DD.DealerActivationFlag = 0");
                    SQL.AppendLine(" AND DD.Dealer_Entity_ID = " + I_lEntityId);
                }

                SQL.AppendLine(" and Customer_GS_Type = 'G'");

                SQL.AppendLine(" UNION ");

                SQL.AppendLine(" SELECT ");
                SQL.AppendLine(" DISTINCT RCM.RCM_ID, RCM.RM_Group_Name, RCM.Rel_Manager_Name, RCM.Customer_Group_Name, RCM.Customer_Name, RM_GS_Type, Customer_GS_Type");
                SQL.AppendLine(" ,CASE WHEN ISNULL(Access_Type, '') = 'Y' THEN 1 ELSE (CASE WHEN ISNULL(Access_Type, '') = 'N' THEN 0 ELSE 0 END) END AS bln_Acces_Type   ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCM WITH(NOLOCK), " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE 1 = 1 ");
                //RM Group
                if (I_sRMGroupName.Length > 0)
                {
                    SQL.AppendLine(" AND RCM.RM_Group_Name='" + SqlLiteral(I_sRMGroupName) + "'");
                }
                if (StoreIDFieldsInLRCMappingTables == "YES")
                {
                    SQL.AppendLine(" AND CD.CustomerId = RCM.CustomerId ");
                }
                else
                {
                    SQL.AppendLine(" AND CD.Customername = RCM.Customer_Name ");
                }
                SQL.AppendLine(" AND Access_Type='Y' ");
                SQL.AppendLine(" AND Customer_GS_Type='S' ");
                SQL.AppendLine(" AND CD.CustomerActivationFlag=0 ");
                SQL.AppendLine(" AND DisabledFlag=0 ");
                SQL.AppendLine(" AND Customer_Entity_Id= " + I_lEntityId);
                SQL.AppendLine(" Order by RCM.RCM_ID,RCM.RM_Group_Name,RCM.Rel_Manager_Name ");

                return SQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Read All Customer RM Map Data

        #region Update Customer RM Map
        /// <summary>
        /// Deletes the mapping row that matches each entry's RM group, trimmed RM name, customer
        /// group and customer name, writing a "D" audit entry before each delete, all inside one
        /// transaction. It returns true only when the transaction commits, and an empty array
        /// returns false without opening a transaction.
        /// </summary>
        public bool DB_Update_Customer_RM_Map(RM_Map[] IA_CustomerMap, string strIPAddress, long I_EntityId)
        {
            long i = 0;
            bool blnresult = false;

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                if (IA_CustomerMap.Length > 0)
                {
                    // The audit call below is handed this same accessor while its transaction is
                    // open.
                    oConn.BeginTransaction(OnErrorAction.RollBack);

                    for (i = 0; i <= IA_CustomerMap.Length - 2; i++)
                    {
                        SQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map ");

                        SQL.AppendLine(" WHERE RM_Group_Name = '" + SqlLiteral(IA_CustomerMap[i].RM_Group_Name) + "' AND ");
                        SQL.AppendLine(" LTRIM(RTRIM(Rel_Manager_Name)) = '" + SqlLiteral(IA_CustomerMap[i].RM_Manager_Name) + "' AND");
                        SQL.AppendLine(" Customer_Group_Name = '" + SqlLiteral(IA_CustomerMap[i].Customer_Group_Name) + "' AND");
                        SQL.AppendLine(" Customer_Name = '" + SqlLiteral(IA_CustomerMap[i].Customer_Name) + "'");

                        // The audit entry is written first, and the delete runs only if that call
                        // returns true. The history and ID-field flags are read as booleans for
                        // the entity on every pass.
                        if (DB_RM_Customer_Group_Map_AuditTrail(IA_CustomerMap[i], IA_CustomerMap[i].RM_Group_Name, IA_CustomerMap[i].Customer_Name, "D", IA_CustomerMap[i].Created_By, strIPAddress, PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerRMMapHistory", I_EntityId, ""), PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, ""), oConn))
                        {
                            // A failed delete sets the result to false and stops the loop, so no
                            // further entries are processed.
                            if (oConn.ExecuteSQL(SQL.ToString()))
                            {
                                blnresult = true;
                                continue;
                            }
                            else
                            {
                                blnresult = false;
                                break;
                            }
                        }
                        else
                        {
                            blnresult = false;
                            break;
                        }
                    }
                    // Each failure breaks out at once, so a true result here means every step that
                    // ran succeeded; anything else rolls the whole transaction back.
                    if (blnresult)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                    }
                }
                return blnresult;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Read Customer RM Groups
        /// <summary>
        /// Returns the distinct RM group names used in mappings; an entity id above 0 limits them
        /// to groups of that entity in RM_Group_Master.
        /// </summary>
        public DataTable DB_Get_Mapped_Customer_RM_Groups( long I_EntityId)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine("SELECT DISTINCT RM_Group_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map " + DB_Com_Methods.WNLC());
                //Entity 
                if (I_EntityId > 0)
                {
                    SQL.AppendLine(" WHERE");
                    SQL.AppendLine(" RM_Group_Name IN(");
                    SQL.AppendLine(" SELECT RM_Group_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master " + DB_Com_Methods.WNLC());
                    SQL.AppendLine(" WHERE RM_Entity_Id = " + I_EntityId.ToString()+ ")");

                }

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Read Customer RM Groups

        #region Read RM Names From RMGroup
        /// <summary>
        /// Returns the distinct RM names mapped under the RM group given in I_strRMName, which is
        /// compared with RM_Group_Name. Names that are empty after trimming are left out.
        /// </summary>
        public DataTable DB_Read_RM_Names_From_RMGroup(string I_strRMName, long I_EntityId)
        {
            try
            {

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine("SELECT DISTINCT Rel_Manager_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map" + DB_Com_Methods.WNLC());

                SQL.AppendLine(" WHERE RM_Group_Name = '" + SqlLiteral(I_strRMName) + "' AND LTRIM(RTRIM(Rel_Manager_Name)) <> '' ");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Read RM Names From RMGroup

        #region Find RM Group
        /// <summary>
        /// Searches the entity's RM groups for names containing str and returns key, name and
        /// parent key ordered by name. The entity id and pattern are bound as parameters rather
        /// than joined into the text.
        /// </summary>
        public DataTable DB_Find_RMGroups(string I_EntityID, String str)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            try
            {
                SQL.AppendLine("SELECT RM_Group_Key,RM_Group_Name,RM_Parent_Group_Key FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master with(NOLOCK) WHERE RM_Entity_Id=@I_EntityID and RM_Group_Name LIKE @str ORDER BY RM_Group_Name");
                IDbDataParameter[] args = new IDbDataParameter[3];
                args[0] = oConn.GetINParameter("@I_EntityID", I_EntityID, DbType.String);
                // The value is wrapped in % wildcards so LIKE matches anywhere in the name:
                // "North" becomes "%North%".
                args[1] = oConn.GetINParameter("@str", "%" + Core_String.gFixSQLString(str) + "%", DbType.String);
                return oConn.GetDataTable(SQL.ToString(), args);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Clears the shared accessor whether the query returns or throws, so later code
                // must fetch a new one, as the other methods do at their start.
                oConn = null;
            }
        }
        #endregion Find RM Group

    }

}
