/*
 * Builds and runs SELECT queries for the screens that map relationship managers (RMs) to customers
 * and customer groups, and returns each result as a DataTable. Every method works the same way: it
 * puts a fresh accessor from the database factory into the class-level oConn field and composes
 * SQL text, either in the class-level SQL builder or in a local string. Table names are qualified
 * with database names from PELRORIO_DBN, values are bound as named parameters, and GetDataTable
 * runs the query. Per-entity settings from PELRORIO_ENTITY_CONFIG choose between name-based and
 * ID-based joins and columns, and add segment filters. Exceptions are rethrown, and each finally
 * block clears oConn so the field does not keep the accessor after a call.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.Customer_RM_Setup;

namespace PelroRio.DB_Provider.Customer_RM_Setup
{
    public partial class DB_CustomerRMSetup
    {
        #region method
        /// <summary>
        /// Lists RM ids and names in one RM group whose dealer record is active
        /// (DealerActivationFlag 0) in the given entity, filtered by a substring search on the name
        /// and sorted by name. The three tables are joined in the WHERE clause: group master to
        /// group details by key, and details to DealerDetails by RM_Id = DealerId.
        /// </summary>
        public DataTable DB_FindRM_Names_From_RMGroup(string I_strRMGroupName, string I_EntityId, string searchRMName)
        {
            SQL = new StringBuilder();
            // oConn is assigned before the SQL is built because the parameter objects below are
            // created from it.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            try
            {
                // The database-name prefixes let one statement reach both the definition database
                // and the DCD database.
                SQL.AppendLine("SELECT RMD.RM_Id,RMD.Rel_manager_name from " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGM,");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_details RMD,");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD");
                // Only the name is a LIKE match. The group name and the entity are exact matches.
                SQL.AppendLine(" where RMD.Rel_manager_name LIKE @searchRMName AND RGM.RM_Group_Key = RMD.RM_Group_Key");
                SQL.AppendLine(" And RGM.RM_Group_Name=@I_strRMGroupName");
                SQL.AppendLine(" And DD.DealerId=RMD.RM_Id");
                SQL.AppendLine(" And DD.DealerActivationFlag=0");
                SQL.AppendLine(" And DD.Dealer_Entity_Id=@I_EntityId");
                SQL.AppendLine(" Order by RMD.Rel_manager_name");

                IDbDataParameter[] oParam = new IDbDataParameter[3];
                // The cleaned search text is wrapped in % on both sides for a contains match. For
                // example "ram" is bound as "%ram%", and an empty search is bound as "%%", which
                // matches every non-null name.
                oParam[0] = oConn.GetINParameter("@searchRMName", "%" + Core_String.gFixSQLString(searchRMName) + "%", DbType.String);
                oParam[1] = oConn.GetINParameter("@I_strRMGroupName", Core_String.gFixSQLString(I_strRMGroupName), DbType.String);
                oParam[2] = oConn.GetINParameter("@I_EntityId", I_EntityId, DbType.String);
                
                return oConn.GetDataTable(SQL.ToString(), oParam);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally { oConn = null; }
        }
        /// <summary>
        /// Returns the customer groups and the single customers mapped with Access_Type 'Y' to an
        /// RM, an RM group, or both. Group rows carry Customer_Group_Name and a blank
        /// Customer_Name. Single rows carry Customer_Name and a blank group name. UNION joins the
        /// two halves, and UNION also drops duplicate rows.
        /// </summary>
        public DataTable DB_Find_Mapped_CustomerGroups_And_Single_Customers(string strSearchMCustomerGorup, string I_strRelManagerName, string I_strGroupName, long I_EntityId, string strOrderByColumnName)
        {
            string strSQL = "";
            string strSQLBase = "";
            string strSQLRC = "";
            // strWhereCondition is built once and appended to both halves of whichever branch
            // runs.
            string strWhereCondition = "";
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
            try
            {
                strSQL = "";
                strSQLBase = "";
                strSQLRC = "";
                // CUSTOMER GROUP
                // Selecting rows having customer_group_name
                strSQLBase = "SELECT DISTINCT Customer_Group_Name,'' As Customer_Name,RM_GS_Type,Customer_GS_Type  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map CGR, " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD";
                // The setting must be exactly "Y" or "YES" (a case-sensitive comparison). When it
                // is, Customer_Segment is added to the group half's FROM list. The matching join
                // conditions are appended inside each branch below. The same test must stay in
                // both places, or CS would be joined without any condition.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "YES")
                {
                    strSQLBase = strSQLBase + "," + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS";
                }


                // The single-customer half selects an empty string as Customer_Group_Name, so its
                // four columns line up with the group half for the UNION.
                strSQLRC = " SELECT '' AS Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map CGR, " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD";

                // Links each mapping row to CustomerDetails by customer name and keeps only
                // customers whose activation and disabled flags are both 0.
                strWhereCondition = " AND CGR.Customer_Name = CD.CustomerName  AND CD.CustomerActivationFlag=0 AND DisabledFlag=0";

                // Selecting rows having customer entity id
                if (Convert.ToDouble(I_EntityId) > 0)//FIN-3978
                {
                    strWhereCondition += " AND Customer_Entity_Id=@I_EntityId ";
                }

                // Relationship manger name and rm group selected will filter the mappings based on these values
                if (I_strRelManagerName.Length > 0 && I_strGroupName.Length > 0)
                {
                    strSQL = strSQLBase + " WHERE RM_Group_Name=@I_strGroupName AND Rel_Manager_Name=@I_strRelManagerName AND Access_Type='Y' AND Customer_GS_Type='G'" + strWhereCondition;
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "YES")
                    {
                        // Ties the segment row to the mapped group and applies the group-name
                        // search to both columns. It also drops segments whose Misc3 is '1'. The
                        // group search filters results only when this setting is on.
                        strSQL += " AND CS.Group_Name = Customer_Group_Name AND CS.Group_Name LIKE @strSearchMCustomerGorup AND  Customer_Group_Name LIKE @strSearchMCustomerGorup AND CS.Misc3 <> '1'";
                    }

                    strSQL += " GROUP BY Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type";
                    // GROUP BY over all four selected columns acts like DISTINCT. It has to be
                    // appended before UNION because it belongs to the first SELECT.
                    strSQL += " UNION";
                    strSQL = strSQL + strSQLRC + " WHERE RM_Group_Name=@I_strGroupName AND Rel_Manager_Name=@I_strRelManagerName AND Access_Type='Y' AND Customer_GS_Type='S'" + strWhereCondition + " GROUP BY Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type";
                }
                else if (I_strRelManagerName.Length > 0)
                {
                    strSQL = strSQLBase + " WHERE Rel_Manager_Name=@I_strRelManagerName AND Access_Type='Y' AND Customer_GS_Type='G'" + strWhereCondition;
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "YES")
                    {
                        strSQL += " AND CS.Group_Name = Customer_Group_Name AND CS.Group_Name LIKE @strSearchMCustomerGorup AND Customer_Group_Name LIKE @strSearchMCustomerGorup AND CS.Misc3 <> '1'";
                    }

                    strSQL += " GROUP BY Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type";
                    strSQL += " UNION ";
                    strSQL = strSQL + strSQLRC + " WHERE Rel_Manager_Name=@I_strRelManagerName AND Access_Type='Y'  AND Customer_GS_Type='S'" + strWhereCondition + " GROUP BY Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type";
                }
                else
                    if (I_strGroupName.Length > 0)
                    {
                        strSQL = strSQLBase + " WHERE RM_Group_Name=@I_strGroupName AND Access_Type='Y'  AND Customer_GS_Type='G'" + strWhereCondition;
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "YES")
                        {
                            strSQL += "AND CS.Group_Name = Customer_Group_Name AND CS.Group_Name LIKE @strSearchMCustomerGorup AND Customer_Group_Name LIKE @strSearchMCustomerGorup AND CS.Misc3 <> '1'";
                        }

                        strSQL += " GROUP BY Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type";
                        strSQL += " UNION ";
                        strSQL = strSQL + strSQLRC + " WHERE RM_Group_Name =@I_strGroupName AND Access_Type='Y' AND Customer_GS_Type='S'" + strWhereCondition + " GROUP BY Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type";
                    }
                // The caller's sort text is used only if it is non-empty and contains nothing but
                // letters, digits, underscores, dots, whitespace, commas and square brackets. For
                // example "Customer_Name DESC" passes, while "Customer_Name;" falls back to
                // Customer_Group_Name. Because ORDER BY comes after the UNION, it sorts the
                // combined result.
                if (strOrderByColumnName.Length > 0 && Regex.IsMatch(strOrderByColumnName, @"^[A-Za-z0-9_\.\s,\[\]]+$"))
                {
                    strSQL = strSQL + " Order by " + strOrderByColumnName;
                }
                else
                {
                    strSQL = strSQL + " Order by Customer_Group_Name";
                }
                // Every parameter name the text can contain is bound, even when the chosen branch
                // does not reference some of them.
                IDbDataParameter[] oParam = new IDbDataParameter[5];
                oParam[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                oParam[1] = oConn.GetINParameter("@I_strGroupName", Core_String.gFixSQLString(I_strGroupName), DbType.String);
                oParam[2] = oConn.GetINParameter("@I_strRelManagerName", I_strRelManagerName, DbType.String);
                // Both ends of the search text get a %, giving a contains match on the group name.
                oParam[3] = oConn.GetINParameter("@strSearchMCustomerGorup", "%" + Core_String.gFixSQLString(strSearchMCustomerGorup + "%"), DbType.String);
                return oConn.GetDataTable(strSQL, oParam);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally { oConn = null; }
        }

        /// <summary>
        /// This method retrieves Mapped Customers  in the Customer Group based on Relationship Manager and RM Group
        /// </summary>
        /// <param name="I_strRelManagerName">Relationship Manger Name</param>
        /// <param name="I_strRMGroupName">RM Group Name</param>
        /// <param name="I_strCustomerGroupName">Customer</param>
        /// <param name="I_EntityId">Entity</param>
        /// <param name="strOrderByColumnName">Order  By Column Name</param>
        /// <param name="strSearchCustomer">CustomerName</param>
        /// <returns>DataTable Object </returns>
        public DataTable DB_Find_Mapped_Customers_From_Customer_Group(string strSearchCustomer, string I_strRelManagerName, string I_strRMGroupName, string I_strCustomerGroupName, long I_EntityId, string strOrderByColumnName)
        {
            // This local SQL string hides the class-level SQL builder inside this method, so the
            // builder is left untouched here.
            string SQL = "";
            string strSQL = "";
            string EnableGroupBasedMapping = "";
            string storeCustomerId = "";
            RM_Customer_Group_Map_Data oRCGMData = new RM_Customer_Group_Map_Data();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParam = new IDbDataParameter[6];
            try
            {
                // Two entity settings are read once and passed on to
                // Get_Mapped_Group_Customers_SQL. One says whether ID fields are stored in the
                // mapping tables, the other whether group-based mapping is enabled.
                storeCustomerId = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "");
                EnableGroupBasedMapping = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "");
                // The three filter values reach the helper inside an RM_Customer_Group_Map_Data
                // object, not as separate arguments.
                oRCGMData.Rel_Manager_Name = I_strRelManagerName;
                oRCGMData.RM_Group_Name = I_strRMGroupName;
                oRCGMData.Customer_Group_Name = I_strCustomerGroupName;
                //check the configmaster value.ID to id mapping is Y use itnto the sql.
                if ((I_strRelManagerName.Length > 0 & I_strRMGroupName.Length > 0) | I_strRelManagerName.Length > 0)
                {
                    // This select list is handed to the helper. Customer_ID is added only when
                    // StoreIDFieldsInLRCMappingTables is exactly "Y" or "YES".
                    strSQL = " DISTINCT CD.CustomerName as Customer_Name,Customer_Group_Name ,RM_GS_Type,Customer_GS_Type";
                    if (storeCustomerId == "Y" || storeCustomerId == "YES")
                    {
                        strSQL += ",CD.CustomerId as Customer_ID";
                    }
                    SQL = Get_Mapped_Group_Customers_SQL(strSQL, oRCGMData, strOrderByColumnName, EnableGroupBasedMapping, storeCustomerId);
                }
                else
                    if (I_strRMGroupName.Length > 0)
                    {
                        // Same select list and same helper arguments as the first branch. Apart
                        // from whitespace in the text, the two branches produce the same call.
                        strSQL = "DISTINCT CD.CustomerName as Customer_Name,Customer_Group_Name ,RM_GS_Type,Customer_GS_Type";
                        if (storeCustomerId == "Y" || storeCustomerId == "YES")
                        {
                            strSQL += ",CD.CustomerId as Customer_ID ";
                        }
                        SQL = Get_Mapped_Group_Customers_SQL(strSQL, oRCGMData, strOrderByColumnName, EnableGroupBasedMapping, storeCustomerId);
                    }
                // The name filter is appended with AND after whatever text the helper returned.
                // Its parameter is bound only when a term is given, so a null or empty term leaves
                // names unfiltered.
                if (!string.IsNullOrEmpty(strSearchCustomer))
                {
                    SQL = SQL + " AND CD.CustomerName LIKE @strSearchCustomer";
                    oParam[0] = oConn.GetINParameter("@strSearchCustomer", "%" + strSearchCustomer + "%", DbType.String);
                }
                
                return oConn.GetDataTable(SQL, oParam);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally { oConn = null; }
        }

        /// <summary>
        /// This method retrieves UnMapped Customers  in the Customer Group based on Relationship Manager and RM Group
        /// </summary>
        /// <param name="I_strRelManagerName">Relationship Manger Name</param>
        /// <param name="I_strRMGroupName">RM Group Name</param>
        /// <param name="I_strCustomerGroupName">Customer Group</param>
        /// <param name="I_EntityId">Entity</param>
        /// <param name="strOrderByColumnName">Order By Column</param>
        /// <param name="strSearchUCustomer">Un mapped Customer Name</param>
        /// <returns></returns>
        public DataTable DB_Find_Unmapped_Customer_From_CUSGRP(string strSearchUCustomer, string I_strRelManagerName, string I_strRMGroupName, string I_strCustomerGroupName, long I_EntityId, string strOrderByColumnName, string strMappedYN = "N")
        {
            string SQL = "";
            string strSQL = "";
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
            IDbDataParameter[] oParam = new IDbDataParameter[7];
            RM_Customer_Group_Map_Data oRCGMData = new RM_Customer_Group_Map_Data();
            try
            {
                String storeCustomerId = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "");
                String EnableGroupBasedMapping = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "");
                oRCGMData.Rel_Manager_Name = I_strRelManagerName;
                oRCGMData.RM_Group_Name = I_strRMGroupName;
                oRCGMData.Customer_Group_Name = I_strCustomerGroupName;
                //Check configmaster whether id is yes,y.
                SQL = Get_Mapped_Group_Customers_SQL("DISTINCT CD.CustomerID", oRCGMData, "", EnableGroupBasedMapping, storeCustomerId);
                strSQL = "Select A.Customer_Name  ";
                // The optional CustomerId column is added to the outer select and to each half of
                // the UNION under the same test, which keeps all three column lists aligned. The
                // test accepts "Y" exactly and "YES" in any letter case.
                if (storeCustomerId == "Y" || storeCustomerId.ToUpper() == "YES")
                {
                    strSQL += ",A.CustomerId";
                }
                strSQL += " from (SELECT DISTINCT cd.CustomerName as Customer_Name,";
                // First half: a group member is tagged 'Y' when its CustomerID is in the helper's
                // list, and every row here is marked 'G'.
                strSQL = strSQL + "CASE WHEN CD.CustomerID IN(" + SQL + " ) THEN 'Y'ELSE 'N' END AS MAPPED_YN,'G' AS GS ";
                //Check configmaster whether id is yes,y. if condition satys does not satisfies then change the columnns according to customer name 
                if (storeCustomerId == "Y" || storeCustomerId.ToUpper() == "YES")
                {
                    strSQL += ",CD.CustomerId";
                }
                // Joins CustomerGroup to CustomerDetails by CustomerID. It keeps active, enabled
                // customers that match the search, limits groups to those listed in
                // Customer_Segment for the entity, and limits the group to the requested one. The
                // search always applies here.
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD Where CD.CustomerName LIKE @strSearchCustomer  AND CD.CustomerID=CG.CustomerID AND CD.CustomerActivationFlag='0' AND DisabledFlag = '0' AND CustomerGroup IN (SELECT Group_Name FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment WHERE CS_Entity_Id = @I_EntityId) AND CUstomerGroup=@I_strCustomerGroupName";
                strSQL += " Union ";
                strSQL+=" SELECT DISTINCT cd.CustomerName as Customer_Name,";
                // Second half: a customer counts as mapped when RM_Customer_Group_Map has an
                // Access_Type 'Y', type 'S' row for it under the RM group. This test does not use
                // the helper's text.
                strSQL += " CASE WHEN CD.CustomerID IN(SELECT DISTINCT CD.CustomerID FROM " + PELRORIO_DBN.Instance().DefinitionDBName
                + " ..RM_Customer_Group_Map CGR, " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD  WHERE RM_Group_Name=@I_strRMGroupName AND Access_Type='Y'  AND CGR.CustomerID=CD.CustomerID";
                strSQL += "  AND CD.CustomerName LIKE @strSearchCustomer AND CD.CustomerActivationFlag=0 AND DisabledFlag=0 AND Customer_Entity_Id=@I_EntityId";
                strSQL += " AND Customer_GS_Type='S'";
                strSQL += " ) THEN 'Y'ELSE 'N' END AS MAPPED_YN,";
                strSQL += " 'S' as GS ";//FIN-4962 =Display single consumers also while search the unmapped customer
                if (storeCustomerId == "Y" || storeCustomerId.ToUpper() == "YES")
                {
                    strSQL += ",CD.CustomerId";
                }
                // Only customers of the entity that belong to no customer group in the entity's
                // segments reach this half. A grouped customer therefore never shows up again here
                // marked 'S'.
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD Where CD.CustomerActivationFlag='0' AND DisabledFlag = '0' AND CUstomerID NOT IN(SELECT CustomerID from "
                                  + PELRORIO_DBN.Instance().DCDDBName + "..CUstomerGroup CG WHERE  CustomerGroup IN (SELECT Group_Name FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment  WHERE CS_Entity_Id = @I_EntityId) )";
                strSQL += " AND Customer_entity_id= @I_EntityId";
                // The extra name filter is added only for a non-empty term. The inner mapped test
                // above always applies the bound pattern.
                if (strSearchUCustomer.Length > 0)
                {
                    strSQL += " AND CD.CustomerName LIKE @strSearchCustomer";
                }
                // The derived table A holds both halves. The outer filter on MAPPED_YN picks
                // either mapped or unmapped rows from the combined set, then sorts them by name.
                strSQL += " )A Where A.MAPPED_YN=@strMappedYN ORDER BY Customer_Name ASC";
                oParam[0] = oConn.GetINParameter("@strSearchCustomer", "%" + Core_String.gFixSQLString(strSearchUCustomer) + "%", DbType.String);
                oParam[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                oParam[2] = oConn.GetINParameter("@I_strCustomerGroupName", Core_String.gFixSQLString(I_strCustomerGroupName), DbType.String);
                oParam[3] = oConn.GetINParameter("@I_strRMGroupName", Core_String.gFixSQLString(I_strRMGroupName), DbType.String);
                oParam[4] = oConn.GetINParameter("@strMappedYN", strMappedYN, DbType.String);
                oParam[5] = oConn.GetINParameter("@I_strRelManagerName", Core_String.gFixSQLString(I_strRelManagerName), DbType.String);
                return oConn.GetDataTable(strSQL, oParam);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally { oConn = null; }
        }

        /// <summary>
        /// This method retrives CustomerGroup names for Mapping based on filter criteria.
        /// </summary>
        /// <param name="strUCustomergroup">Search option for customer group,if sent empty bydefault it is empty string.</param>
        /// <param name="I_strRMGroup">RM Group</param>
        /// <param name="I_strRMName">Relationship Manager Name</param>
        /// <param name="I_lngEntityId">Entity</param>
        /// <returns>DataTable Object</returns>
        public DataTable DB_Find_UCustomerGroups_For_Mapping(string strUCustomergroup, string I_strRMGroup, string I_strRMName, long I_lngEntityId)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            try
            {
                SQL.AppendLine(" SELECT distinct CustomerGroup ");
                // WITH(NOLOCK) reads without taking shared locks, so rows may reflect uncommitted
                // changes.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG WITH(NOLOCK),"
                    + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK),"
                    + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE ");
                SQL.AppendLine(" Customer_Entity_Id = @I_lngEntityId ");
                SQL.AppendLine(" AND CD.CustomerActivationFlag='0'");
                SQL.AppendLine(" AND DisabledFlag = '0'");
                // When StoreIDFieldsInLRCMappingTables is on, customers are matched to group rows
                // by CustomerID; otherwise they are matched by CustomerName.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_lngEntityId, ""))
                {
                    SQL.AppendLine(" AND CD.CustomerID = CG.CustomerID");
                }
                else
                {
                    SQL.AppendLine(" AND CD.CustomerName = CG.CustomerName");
                }
                SQL.AppendLine(" AND  CS.Group_Name=CG.CustomerGroup AND CS.Group_Name LIKE @strUCustomergroup AND CG.CustomerGroup LIKE @strUCustomergroup");
                SQL.AppendLine(" AND CS.CS_Entity_ID = @I_lngEntityId");
                // The NOT IN subquery is correlated with CS.Group_Name, so a customer is excluded
                // only if it is mapped with Access_Type 'Y' within the same customer group. For
                // example, a customer in G1 that is mapped only under G2 still makes G1 appear.
                // This test compares customer names even in ID mode.
                SQL.AppendLine(" AND CD.CUSTOMERNAME NOT IN (SELECT Customer_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH(NOLOCK) ");
                SQL.AppendLine(" where RM_Group_Name = @I_strRMGroup");
                // The RM filter is optional. With an empty RM name, a mapping to any RM in the RM
                // group excludes the customer. @I_strRMName is bound either way.
                if (I_strRMName.Length > 0)
                {
                    SQL.AppendLine(" AND Rel_Manager_Name = @I_strRMName");
                }
                SQL.AppendLine(" AND Customer_Group_Name=CS.Group_Name AND Customer_Group_Name LIKE @strUCustomergroup AND  CS.Group_Name LIKE @strUCustomergroup AND Access_Type='Y')");
                // This text follows the subquery's closing parenthesis, so it filters the outer
                // rows. It drops segments whose Misc3 is '1' when the setting is exactly "Y" or
                // "YES".
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_lngEntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_lngEntityId, "") == "YES")
                {
                    SQL.AppendLine(" AND CS.Misc3 <> '1'");
                }
                SQL.AppendLine(" Order By CustomerGroup");
                IDbDataParameter[] oParam = new IDbDataParameter[5];
                oParam[0] = oConn.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(), DbType.String);
                // An empty search is bound as "%%", which matches every non-null group name.
                oParam[1] = oConn.GetINParameter("@strUCustomergroup", "%" + strUCustomergroup + "%", DbType.String);
                oParam[2] = oConn.GetINParameter("@I_strRMGroup", Core_String.gFixSQLString(I_strRMGroup), DbType.String);
                oParam[3] = oConn.GetINParameter("@I_strRMName", Core_String.gFixSQLString(I_strRMName), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParam);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally { oConn = null; }
        }

        /// <summary>
        /// This metho retrieves Relationship manger names for  mapping
        /// Based on Customer Name
        /// </summary>
        /// <param name="sCustomerName">Customer Name</param>
        /// <returns>Relationship Manager Names.</returns>
        public DataTable DB_Read_Mapped_RM_Names(string sCustomerName)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            IDbDataParameter[] oParam = new IDbDataParameter[1];
            try
            {
                SQL.AppendLine("SELECT DISTINCT Rel_Manager_Name ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map CGR " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Customer_Name= @Customer_Name ");
                SQL.AppendLine(" AND Access_Type='Y'");
                SQL.AppendLine(" Order by Rel_Manager_Name Asc");
                oParam[0] = oConn.GetINParameter("@Customer_Name", sCustomerName, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParam);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// This Method retrives the Relationship Manager Names for  mapping based on filter criteria
        /// </summary>
        /// <param name="I_lngEntityId">Entity</param>
        /// <returns>Relationship manager Names</returns>
        public DataTable DB_Read_RM_Names_FOR_Mapping(long I_lngEntityId)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] oParam = new IDbDataParameter[2];
            try
            {
                // DISTINCT turns an RM listed in several groups into one row per name and dealer
                // id.
                SQL.AppendLine(" SELECT DISTINCT RD.Rel_Manager_Name,DD.DealerId as RM_ID ");
                SQL.AppendLine(" FROM RM_Group_Details RD, " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE ");
                // ID mode joins on RM_Id = DealerId. Name mode joins Rel_Manager_Name to
                // DealerName, so every dealer with that name matches the group entry.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_lngEntityId, ""))
                {
                    SQL.AppendLine(" RD.RM_Id = DD.DealerId ");
                }
                else
                {
                    SQL.AppendLine(" RD.Rel_Manager_Name = DD.DealerName ");
                }
                SQL.AppendLine(" AND DD.Dealer_Entity_Id = @Dealer_Entity_Id ");
                SQL.AppendLine(" AND DD.DealerActivationFlag='0'");
                SQL.AppendLine(" ORDER BY Rel_Manager_Name ASC");
                oParam[0] = oConn.GetINParameter("@Dealer_Entity_Id", I_lngEntityId.ToString(), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParam);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// This method retrives the mapping information for selected Realtionship Manager and Customer.
        /// </summary>
        /// <param name="sRel_Manager_Names"> Relationship Manager Name</param>
        /// <param name="sCustomer_Names">Customer Name</param>
        /// <param name="I_lngEntityId">Entity</param>
        /// <returns>DataTable Object</returns>
        public DataTable DB_Read_All_Mapping_Info_For_Selected_RM_Customer(string sRel_Manager_Names, string sCustomer_Names, long I_lngEntityId)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParam = new IDbDataParameter[2];
            try
            {
                SQL.AppendLine(" SELECT RM_Group_Name , Rel_Manager_Name, RM_GS_Type, Customer_GS_Type, Customer_Group_Name,");
                SQL.AppendLine(" Customer_Name, Access_Type, Valid_From, Valid_To, Created_By, Created_At, RCM_Id, MainRM_YN");
                // RM_ID and CustomerID are added to the column list only in ID mode, so callers
                // get these columns only when the setting is on.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_lngEntityId, ""))
                {
                    SQL.AppendLine(",RM_ID,CustomerID ");
                }
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Rel_Manager_Name IN( SELECT dATA FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.split(@Rel_Manager_Name,',') )");
                SQL.AppendLine(" AND Customer_Name IN( SELECT dATA FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.split(@Customer_Name,',') )");
                oParam[0] = oConn.GetINParameter("@Rel_Manager_Name", sRel_Manager_Names, DbType.String);
                oParam[1] = oConn.GetINParameter("@Customer_Name", sCustomer_Names, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParam);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally { oConn = null; }
        }

        /// <summary>
        /// This Method retrives the RM group based on Relationship Manger Name and CustomerName (based on config value).
        /// </summary>
        /// <param name="I_DealerName">Relationship Manger Name</param>
        /// <param name="I_strCustomerName">Customer Name</param>
        /// <param name="I_lngEntityId">Entity</param>
        /// <returns>DataTable Obejct</returns>
        public DataTable DB_Get_RMGroups_For_Selected_RM(string I_DealerName, string I_strCustomerName, long I_lngEntityId)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            IDbDataParameter[] oParam = new IDbDataParameter[2];
            try
            {
                SQL.AppendLine(" SELECT RM_Key,RM.RM_Group_Key,Rel_Manager_Name,RM_Group_Name,RM_Parent_Group_Key,RM_Entity_Id ");
                // The same setting is read again below. Both reads must agree so that the RM_ID
                // column and the RM_ID filter appear together.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_lngEntityId, ""))
                {
                    SQL.AppendLine(" ,RD.RM_ID");
                }

                SQL.AppendLine(" FROM RM_GROUP_DETAILS RD,RM_Group_Master RM ");
                SQL.AppendLine(" WHERE RM.RM_Group_Key = RD.RM_Group_Key ");
                SQL.AppendLine(" AND Rel_Manager_Name= @Rel_Manager_Name ");
                // In ID mode each group row is dropped only if its own RM_ID is already mapped to
                // the customer. In name mode the NOT IN compares against the very name filtered
                // above. So if RM "A" has any active mapping to customer "C", no rows are
                // returned.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_lngEntityId, ""))
                {
                    SQL.AppendLine(" AND RM_ID NOT IN ");
                    SQL.AppendLine(" (SELECT RM_ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map");
                    SQL.AppendLine(" WHERE Customer_Name = @Customer_Name  AND Access_Type = 'Y')");
                }
                else
                {
                    SQL.AppendLine(" AND Rel_Manager_Name NOT IN ");
                    SQL.AppendLine(" (SELECT Rel_Manager_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map");
                    SQL.AppendLine(" WHERE Customer_Name = @Customer_Name AND Access_Type = 'Y')");
                }
                SQL.AppendLine(" ORDER BY Rel_Manager_Name DESC ");
                // The RM name goes through gFixSQLString before binding. The customer name is
                // bound as given and must match Customer_Name exactly.
                oParam[0] = oConn.GetINParameter("@Rel_Manager_Name", Core_String.gFixSQLString(I_DealerName), DbType.String);
                oParam[1] = oConn.GetINParameter("@Customer_Name", I_strCustomerName, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParam);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally { oConn = null; }
        }
        #endregion
    }
}
