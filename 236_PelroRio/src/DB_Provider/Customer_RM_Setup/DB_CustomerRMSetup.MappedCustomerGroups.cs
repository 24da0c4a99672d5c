/*
 * Builds and runs T-SQL that lists the customer groups and single customers mapped to a
 * relationship manager or a manager group, using per-entity configuration flags to choose which
 * tables are joined and which rows are admitted. Get_Mapped_Group_Customers_SQL returns a SELECT
 * over the mapping table and customer details for a caller-supplied column list.
 * DB_Read_Mapped_CustomerGroups_And_Single_Customers assembles a UNION of group rows and single
 * rows, extends it to the parent manager group found by DB_Get_ParentRMGroup_Of_RMGroup, and
 * returns the resulting DataTable. Text values from the input and the parent group name pass
 * through EscapeSqlValue, and sort text passes through ValidateOrderByClause, before they are
 * concatenated. Every method replaces the class's shared oConn field with a fresh accessor, so the
 * order of calls decides which accessor a later query uses.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.DataContracts.Customer_RM_Setup;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.DB_Provider.Customer_RM_Setup
{
    public partial class DB_CustomerRMSetup
    {        

        //Returns SQL Statement String which has to be executed to fetch Mapped Customer Group and Customers details.

        private string Get_Mapped_Group_Customers_SQL(string I_strSelectColumns, RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, string EnableGroupBasedMapping, string StoreIDFieldsInLRCMappingTables)
        {
            try
            {
                // Resets the shared SQL builder so text from an earlier call does not carry over.
                // oConn is replaced as well, although this method only returns the statement and
                // does not run it.
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Both names present: select mapping rows for this manager group and this manager.
                // Length is tested untrimmed here, unlike the next branch, so a name made only of
                // spaces counts as present. A null name throws NullReferenceException, which the
                // catch below rewraps.
                if ((oInput.Rel_Manager_Name.Length > 0) & (oInput.RM_Group_Name.Length > 0))
                {
                    SQL.AppendLine("SELECT " + I_strSelectColumns + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map CGR WITH(NOLOCK), " + PELRORIO_DBN.Instance().CustomerDbName +"..CustomerDetails CD WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE RM_Group_Name='" + EscapeSqlValue(oInput.RM_Group_Name) + "' ");
                    // The flag must be exactly "YES" or "Y"; the comparison is case-sensitive, so
                    // "yes" switches group-based mapping off. When it is on, a mapping row whose
                    // manager name is null or empty also matches, which admits rows set up for the
                    // whole group.
                    if (EnableGroupBasedMapping == "YES" || EnableGroupBasedMapping == "Y")
                    {
                        SQL.AppendLine(" AND (LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlValue(oInput.Rel_Manager_Name) + "' OR COALESCE(Rel_Manager_Name,'') = '')");
                    }
                    else
                    {
                        SQL.AppendLine(" AND LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlValue(oInput.Rel_Manager_Name) + "'");
                    }
                    // Every branch requires Access_Type='Y' and an exact match on the customer
                    // group name, even when that name is empty.
                    SQL.AppendLine(" AND Access_Type='Y' AND Customer_Group_Name='" + EscapeSqlValue(oInput.Customer_Group_Name) + "'");
                }
                else if (oInput.Rel_Manager_Name.Trim().Length > 0)
                {
                    // Manager-only branch: the RM group name is not tested at all.
                    SQL.AppendLine("SELECT " + I_strSelectColumns + " FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map CGR WITH(NOLOCK), " + PELRORIO_DBN.Instance().CustomerDbName +"..CustomerDetails CD WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlValue(oInput.Rel_Manager_Name) + "' AND Access_Type='Y' AND Customer_Group_Name='" + EscapeSqlValue(oInput.Customer_Group_Name) + "'");  
                }
                else if (oInput.RM_Group_Name.Length > 0)
                {
                    // Group-only branch. Reaching it means the trimmed manager name is empty,
                    // because the branch above did not match.
                    SQL.AppendLine("SELECT " + I_strSelectColumns + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map CGR " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CustomerDbName +"..CustomerDetails CD " + DB_Com_Methods.WNLC());
                    if (EnableGroupBasedMapping == "YES" || EnableGroupBasedMapping == "Y")
                    {
                        // CustomerGroup is added as CG only when group-based mapping is on, so the
                        // CG joins below have a table to refer to.
                        SQL.AppendLine(" ," + PELRORIO_DBN.Instance().DCDDBName +"..CustomerGroup CG" + DB_Com_Methods.WNLC());
                    }
                    SQL.AppendLine(" WHERE RM_Group_Name='" + EscapeSqlValue(oInput.RM_Group_Name) + "' AND Access_Type='Y' AND Customer_Group_Name='" + EscapeSqlValue(oInput.Customer_Group_Name) + "'");                   
                    // In this branch the trimmed manager name is always empty, so this test
                    // depends only on the group-mapping flag.
                    if ((oInput.Rel_Manager_Name.Trim().Length < 1) && (EnableGroupBasedMapping == "YES" || EnableGroupBasedMapping == "Y"))
                    {
                        // Customer details are reached through membership of the mapped customer
                        // group rather than through the mapping row's own customer, and only
                        // group-type mapping rows (RM_GS_Type 'G') are kept.
                        SQL.AppendLine(" AND CG.CustomerGroup = Customer_Group_Name");
                        SQL.AppendLine(" AND CD.CustomerID = CG.CustomerId");
                        SQL.AppendLine(" AND RM_GS_Type = 'G'");
 
                    }
                }
                // The direct mapping-to-customer join is skipped in the one case where the CG
                // joins above already linked the tables. Otherwise one of the two joins below is
                // required; without it the comma-joined tables would return every pairing of
                // mapping rows and customers.
                if (!((oInput.Rel_Manager_Name.Trim().Length < 1) && (EnableGroupBasedMapping == "YES" || EnableGroupBasedMapping == "Y")))
                {
                    // With ID fields stored, the mapping row links to the customer by CustomerID.
                    // Otherwise it links by customer name.
                    if (StoreIDFieldsInLRCMappingTables == "YES" || StoreIDFieldsInLRCMappingTables == "Y")
                    {
                        SQL.AppendLine(" AND CGR.CustomerID = CD.CustomerID ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND CGR.Customer_Name = CD.CustomerName ");
                    }
                }
                // Applies to every branch: only customer rows whose CustomerActivationFlag and
                // DisabledFlag are both 0 are returned.
                SQL.AppendLine(" AND CD.CustomerActivationFlag=0 AND DisabledFlag=0");

                // An EntityID of 0 or less adds no entity filter. The value is numeric, so it is
                // appended without quotes.
                if (oInput.EntityID > 0)
                {
                    SQL.AppendLine(" AND Customer_Entity_Id=" + oInput.EntityID.ToString());
                }

                // Whitespace-only sort text adds no ORDER BY. A null value throws on Trim.
                if (strOrderByColumnName.Trim().Length > 0)
                {
                    SQL.AppendLine(" Order by " + ValidateOrderByClause(strOrderByColumnName));
                }
                return SQL.ToString();
            }
            catch (Exception e)
            {
                // Rewraps the error with the same message and keeps the original as
                // InnerException.
                throw new Exception(e.Message.ToString(), e);
            }
        }

        /// <summary>
        /// Returns one DataTable holding two kinds of rows: group rows (Customer_GS_Type 'G'),
        /// whose customers are reached through the mapped group, and single-customer rows
        /// (Customer_GS_Type 'S'). Configuration flags are read with I_EntityId, while the row
        /// filter uses oInput.EntityID.
        /// </summary>
        public DataTable DB_Read_Mapped_CustomerGroups_And_Single_Customers(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, Int64 I_EntityId)
        {
            string strQry = "";
            string colNames = "";
            string tableNames = "";
            string strCommon = "";
            // strJoinCGR holds the join conditions for the group-row parts, and strJoinCGC holds
            // those for the single-row parts. strCommon holds the filters shared by every part.
            string strJoinCGR = "";
            string strJoinCGC = "";
            try
            {
                // This accessor is the one used at the end only when
                // DB_Get_ParentRMGroup_Of_RMGroup is not called first, because that method
                // reassigns oConn.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                strQry = "";
                colNames = "";
                tableNames = "";

                // Despite its name, colNames holds the SELECT and FROM text that begins each
                // group-row part. DISTINCT and the later GROUP BY both collapse duplicate rows
                // within a part.
                colNames = "SELECT DISTINCT Customer_Group_Name,CD.CustomerName As Customer_Name,RM_GS_Type,Customer_GS_Type " +
                                " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map CGR " + DB_Com_Methods.WNLC() +
                                " , " + PELRORIO_DBN.Instance().CustomerDbName +"..CustomerDetails CD " + DB_Com_Methods.WNLC();
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "YES")
                {
                    // CG must be in the FROM list whenever group mapping is on, because strJoinCGR
                    // then refers to CG.
                    colNames = colNames + "," + PELRORIO_DBN.Instance().DCDDBName +"..CustomerGroup CG " + DB_Com_Methods.WNLC();
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId,"") == "YES")
                {
                    // Customer_Segment CS is added only with this flag. Each group-row part then
                    // adds its own CS.Group_Name join, and the single-row parts never reference
                    // CS.
                    colNames = colNames + "," + PELRORIO_DBN.Instance().CustomerDbName +"..Customer_Segment CS";
                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "YES")
                {
                    // Starts each single-row part. With group mapping off, the group name is
                    // returned as an empty string. The column count must stay equal to colNames'
                    // select list, or the UNION fails.
                    tableNames = " SELECT DISTINCT Customer_Group_Name,CD.CustomerName As Customer_Name,RM_GS_Type,Customer_GS_Type ";
                }
                else
                {
                    tableNames = " SELECT '' AS Customer_Group_Name,CD.CustomerName as Customer_Name,RM_GS_Type,Customer_GS_Type ";
                }

                tableNames = tableNames + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map CGR WITH(NOLOCK), " + PELRORIO_DBN.Instance().CustomerDbName +"..CustomerDetails CD WITH(NOLOCK)";
                // With group mapping on, a group row's customer is joined to CG by ID or name, and
                // CG is tied to the mapping row through the group name. A single row's customer is
                // joined directly to the mapping row.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "YES")
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId,"") == "YES")
                    {
                        strJoinCGR = strJoinCGR + " AND CD.CustomerID = CG.CustomerID";
                    }
                    else
                    {
                        strJoinCGR = strJoinCGR + " AND CD.CustomerName = CG.CustomerName";
                    }
                    strJoinCGR = strJoinCGR + " AND CG.CustomerGroup = CGR.Customer_Group_Name";

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId,"") == "YES")
                    {
                        strJoinCGC = strJoinCGC + " AND CD.CustomerID = CGR.CustomerID";
                    }
                    else
                    {
                        strJoinCGC = strJoinCGC + " AND CD.CustomerName = CGR.Customer_Name";
                    }
                }
                else
                {
                    // Without group mapping, both joins link the mapping row to customer details
                    // directly, by ID or by name.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId,"") == "YES")
                    {
                        strJoinCGR = strJoinCGR + " AND CGR.CustomerID = CD.CustomerID ";
                    }
                    else
                    {
                        strJoinCGR = strJoinCGR + " AND CGR.Customer_Name = CD.CustomerName ";
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId,"") == "YES")
                    {
                        strJoinCGC = strJoinCGC + " AND CGR.CustomerID = CD.CustomerID ";
                    }
                    else
                    {
                        strJoinCGC = strJoinCGC + " AND CGR.Customer_Name = CD.CustomerName ";
                    }
                }
                // strCommon starts empty, so every later part receives the same active-customer
                // and optional entity filters.
                strCommon = strCommon + " AND CD.CustomerActivationFlag=0 AND DisabledFlag=0";
                if (oInput.EntityID > 0)
                {
                    strCommon = strCommon + " AND Customer_Entity_Id=" + oInput.EntityID.ToString();
                }
               

                // Both manager and group given. A null Rel_Manager_Name throws here, before the
                // null check in the next branch is reached.
                if ((oInput.Rel_Manager_Name.Trim() != "") && (oInput.RM_Group_Name.Trim() != ""))
                {
                    strQry = colNames + " WHERE RM_Group_Name='" + EscapeSqlValue(oInput.RM_Group_Name) + "'";
                    strQry = strQry + " AND (LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlValue(oInput.Rel_Manager_Name) + "'";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "YES")
                    {
                        // This compares with '' and not COALESCE, so a NULL manager name does not
                        // match here, unlike in Get_Mapped_Group_Customers_SQL.
                        strQry = strQry + " OR Rel_Manager_Name = ''";
                    }
                    strQry = strQry + ")";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "YES")
                    {
                        // With group mapping on, group rows in this part are limited to mapping
                        // rows of RM_GS_Type 'S'.
                        strQry = strQry + " AND RM_GS_Type ='S' ";
                    }
                    strQry = strQry + " AND Access_Type='Y' AND Customer_GS_Type='G'" + strJoinCGR + strCommon;
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId,"") == "YES")
                    {
                        strQry = strQry + " AND CS.Group_Name = Customer_Group_Name AND ISNULL(CS.Misc3, '')<> '1'";
                    }
                    if (!string.IsNullOrEmpty(oInput.Customer_Group_Name))
                    {
                        // EscapeSqlValue only doubles quotes, so % and _ typed by the user still
                        // act as LIKE wildcards. For example, "A_1" also matches "AB1".
                        strQry = strQry + " AND Customer_Group_Name LIKE '%" + EscapeSqlValue(oInput.Customer_Group_Name) + "%'";
                    }
                    // GROUP BY closes the group-row part before UNION. UNION also removes rows
                    // that repeat across parts.
                    strQry = strQry + " GROUP BY Customer_Group_Name,CD.CustomerName,RM_GS_Type,Customer_GS_Type";
                    strQry = strQry + " UNION";
                    // The single-row part requires an exact manager match and has no allowance for
                    // a blank manager.
                    strQry = strQry + tableNames + " WHERE RM_Group_Name='" + EscapeSqlValue(oInput.RM_Group_Name) + "' AND LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlValue(oInput.Rel_Manager_Name) + "' AND Access_Type='Y' AND Customer_GS_Type='S'" + strCommon;
                    strQry = strQry + strJoinCGC;
                    if (!string.IsNullOrEmpty(oInput.Customer_Group_Name))
                    {
                        strQry = strQry + " AND Customer_Group_Name LIKE '%" + EscapeSqlValue(oInput.Customer_Group_Name) + "%'";
                    }

                    strQry = strQry + " GROUP BY Customer_Group_Name,CustomerName,RM_GS_Type,Customer_GS_Type";

                    // With group mapping on, the same two parts are repeated for the parent of the
                    // given manager group, still filtered by the same manager.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "YES")
                    {
                        // This call reassigns oConn to a DefinitionDBName accessor, which the
                        // final query then uses.
                        ParentChildRMGroup ParentRMGroup = DB_Get_ParentRMGroup_Of_RMGroup(oInput.RM_Group_Name, Convert.ToString(I_EntityId));
                        // The non-short-circuit & still evaluates both sides, and neither string
                        // comparison throws on null. The called method sets ParentGroup to "" when
                        // no parent exists, and that skips this block.
                        if (ParentRMGroup.ParentGroup != null & ParentRMGroup.ParentGroup != "")
                        {
                            strQry = strQry + " UNION ";

                            // The parent group-row part repeats the blank-manager allowance but
                            // not the RM_GS_Type 'S' limit applied to the given group.
                            strQry = strQry + colNames + " WHERE RM_Group_Name='" + EscapeSqlValue(ParentRMGroup.ParentGroup) + "'";
                            strQry = strQry + " AND (LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlValue(oInput.Rel_Manager_Name) + "'";
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "YES")
                            {
                                strQry = strQry + " OR Rel_Manager_Name = ''";
                            }
                            strQry = strQry + ")";
                            strQry = strQry + " AND Access_Type='Y' AND Customer_GS_Type='G'" + strJoinCGR + strCommon;
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId,"") == "YES")
                            {
                                strQry = strQry + " AND CS.Group_Name = Customer_Group_Name AND ISNULL(CS.Misc3,'') <> '1'";
                            }
                            if (!string.IsNullOrEmpty(oInput.Customer_Group_Name))
                            {
                                strQry = strQry + " AND Customer_Group_Name LIKE '%" + EscapeSqlValue(oInput.Customer_Group_Name) + "%'";
                            }

                            strQry = strQry + " GROUP BY Customer_Group_Name,CD.CustomerName,RM_GS_Type,Customer_GS_Type";
                            strQry = strQry + " UNION";
                            strQry = strQry + tableNames + " WHERE RM_Group_Name='" + EscapeSqlValue(ParentRMGroup.ParentGroup) + "' AND LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlValue(oInput.Rel_Manager_Name) + "' AND Access_Type='Y' AND Customer_GS_Type='S'" + strCommon;
                            strQry = strQry + strJoinCGC;
                            if (!string.IsNullOrEmpty(oInput.Customer_Group_Name))
                            {
                                strQry = strQry + " AND Customer_Group_Name LIKE '%" + EscapeSqlValue(oInput.Customer_Group_Name) + "%'";
                            }

                            strQry = strQry + " GROUP BY Customer_Group_Name,CD.CustomerName,RM_GS_Type,Customer_GS_Type";
                        }
                    }
                }
                else if ((oInput.Rel_Manager_Name != null) && (oInput.Rel_Manager_Name.Trim() != ""))
                {
                    // Manager-only branch: the group-row and single-row parts are built as in the
                    // branch above, but without an RM group filter and without a parent-group
                    // extension.
                    strQry = colNames + " WHERE (LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlValue(oInput.Rel_Manager_Name) + "'";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "YES")
                    {
                        strQry = strQry + " OR Rel_Manager_Name = ''";
                    }
                    strQry = strQry + ")";
                    strQry = strQry + " AND Access_Type='Y' AND Customer_GS_Type='G'" + strJoinCGR + strCommon;
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId,"") == "YES")
                    {
                        strQry = strQry + " AND CS.Group_Name = Customer_Group_Name AND ISNULL(CS.Misc3,'') <> '1'";
                    }
                    if (!string.IsNullOrEmpty(oInput.Customer_Group_Name))
                    {
                        strQry = strQry + " AND Customer_Group_Name LIKE '%" + EscapeSqlValue(oInput.Customer_Group_Name) + "%'";
                    }

                    strQry = strQry + " GROUP BY Customer_Group_Name,CD.CustomerName,RM_GS_Type,Customer_GS_Type";
                    strQry = strQry + " UNION ";
                    strQry = strQry + tableNames + " WHERE LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlValue(oInput.Rel_Manager_Name) + "' AND Access_Type='Y'  AND Customer_GS_Type='S'" + strCommon;
                    strQry = strQry + strJoinCGC;
                    if (!string.IsNullOrEmpty(oInput.Customer_Group_Name))
                    {
                        strQry = strQry + " AND Customer_Group_Name LIKE '%" + EscapeSqlValue(oInput.Customer_Group_Name) + "%'";
                    }

                    strQry = strQry + " GROUP BY Customer_Group_Name, CD.CustomerName,RM_GS_Type,Customer_GS_Type";
                }
                else if ((oInput.RM_Group_Name != null) && (oInput.RM_Group_Name.Trim() != ""))
                {
                    // Group-only branch. Without group mapping, the group-row part matches mapping
                    // rows for any manager of this group.
                    strQry = colNames + " WHERE RM_Group_Name='" + EscapeSqlValue(oInput.RM_Group_Name) + "' AND Access_Type='Y'  AND Customer_GS_Type='G'" + strJoinCGR + strCommon;
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId,"") == "YES")
                    {
                        strQry = strQry + " AND CS.Group_Name = Customer_Group_Name AND ISNULL(CS.Misc3,'') <> '1'";
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "YES")
                    {
                        // With group mapping on, only group-level mapping rows are kept:
                        // RM_GS_Type 'G' with an empty manager name.
                        strQry = strQry + " AND RM_GS_Type='G' AND Rel_Manager_Name = ''";
                    }
                    if (!string.IsNullOrEmpty(oInput.Customer_Group_Name))
                    {
                        strQry = strQry + " AND Customer_Group_Name LIKE '%" + EscapeSqlValue(oInput.Customer_Group_Name) + "%'";
                    }

                    strQry = strQry + " GROUP BY Customer_Group_Name,CD.CustomerName,RM_GS_Type,Customer_GS_Type";
                    strQry = strQry + " UNION ";
                    // This single-row part is left without its GROUP BY. The GROUP BY at the end
                    // of the branch closes whichever single-row part comes last.
                    strQry = strQry + tableNames + " WHERE RM_Group_Name='" + EscapeSqlValue(oInput.RM_Group_Name) + "' AND Access_Type='Y' AND Customer_GS_Type='S'" + strCommon;
                    strQry = strQry + strJoinCGC;
                    if (!string.IsNullOrEmpty(oInput.Customer_Group_Name))
                    {
                        strQry = strQry + " AND Customer_Group_Name LIKE '%" + EscapeSqlValue(oInput.Customer_Group_Name) + "%'";
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "YES")
                    {
                        // The group-level restriction is applied to the single-row part as well.
                        strQry = strQry + " AND RM_GS_Type='G' AND Rel_Manager_Name = ''";
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "YES")
                    {
                        // Also reassigns oConn before the final query runs.
                        ParentChildRMGroup ParentRMGroup = DB_Get_ParentRMGroup_Of_RMGroup(oInput.RM_Group_Name, Convert.ToString(I_EntityId));
                        if (ParentRMGroup.ParentGroup != null & ParentRMGroup.ParentGroup != "")
                        {
                            strQry = strQry + " UNION ";

                            // The parent group's parts mirror the two above, including the
                            // group-level restriction when group mapping is on.
                            strQry = strQry + colNames + " WHERE RM_Group_Name='" + EscapeSqlValue(ParentRMGroup.ParentGroup) + "' AND Access_Type='Y'  AND Customer_GS_Type='G'" + strJoinCGR + strCommon;
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId,"") == "YES")
                            {
                                strQry = strQry + " AND CS.Group_Name = Customer_Group_Name AND ISNULL(CS.Misc3,'') <> '1'";
                            }
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "YES")
                            {
                                strQry = strQry + " AND RM_GS_Type='G' AND Rel_Manager_Name = ''";
                            }
                            if (!string.IsNullOrEmpty(oInput.Customer_Group_Name))
                            {
                                strQry = strQry + " AND Customer_Group_Name LIKE '%" + EscapeSqlValue(oInput.Customer_Group_Name) + "%'";
                            }

                            strQry = strQry + " GROUP BY Customer_Group_Name,CD.CustomerName,RM_GS_Type,Customer_GS_Type";
                            strQry = strQry + " UNION ";
                            // This part is also left open and is closed by the GROUP BY that
                            // follows.
                            strQry = strQry + tableNames + " WHERE RM_Group_Name='" + EscapeSqlValue(ParentRMGroup.ParentGroup) + "' AND Access_Type='Y' AND Customer_GS_Type='S'" + strCommon;
                            strQry = strQry + strJoinCGC;
                            if (!string.IsNullOrEmpty(oInput.Customer_Group_Name))
                            {
                                strQry = strQry + " AND Customer_Group_Name LIKE '%" + EscapeSqlValue(oInput.Customer_Group_Name) + "%'";
                            }
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId,"") == "YES")
                            {
                                strQry = strQry + " AND RM_GS_Type='G' AND Rel_Manager_Name = ''";
                            }
                        }
                    }
                    // Closes the last single-row part: either the given group's part or its
                    // parent's part.
                    strQry = strQry + " GROUP BY Customer_Group_Name,CD.CustomerName,RM_GS_Type,Customer_GS_Type";
                }

                // Without a sort column, rows are ordered by group name. Caller text is accepted
                // only after ValidateOrderByClause.
                if ((strOrderByColumnName != null) && (strOrderByColumnName.Trim() != ""))
                {
                    strQry = strQry + " Order by " + ValidateOrderByClause(strOrderByColumnName);
                }
                else
                {
                    strQry = strQry + " Order by Customer_Group_Name";
                }

                // On paths that looked up a parent group, this runs on the accessor opened by that
                // lookup and not on the customer-database accessor created above.
                return oConn.GetDataTable(strQry);
            }
            catch (Exception e)
            {
                throw e;
            }
        }



     /// <summary>
     /// Added for getting Group Hierarchy
     /// </summary>
        public ParentChildRMGroup DB_Get_ParentRMGroup_Of_RMGroup(string strGroup, string EntityID)
        {
            // Looks up one parent and one child of a manager group with two self-joins on
            // RM_Group_Master, returning "" for whichever is not found.
            ParentChildRMGroup oRMGroup = new ParentChildRMGroup();
            string strSQL = "";
            DataTable dtResult = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL = "";
                // Parent lookup: RGC is the named group within the entity, and RGP is the row
                // whose key equals RGC's parent key.
                strSQL += " SELECT RGP.RM_Group_Name AS Parent";
                strSQL += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGC " + DB_Com_Methods.WNLC() + ",";
                strSQL += PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGP " + DB_Com_Methods.WNLC();
                strSQL += " WHERE RGC.RM_Group_Name = '" + EscapeSqlValue(strGroup) + "' AND RGC.RM_Entity_Id = '" + EscapeSqlValue(EntityID) + "' ";
                strSQL += " AND RGC.RM_Parent_Group_Key = RGP.RM_Group_Key ";
                dtResult = oConn.GetDataTable(strSQL.ToString());

                // Only the first row is used. With no ORDER BY, which row comes first is not fixed
                // if several match.
                if (dtResult.Rows.Count > 0)
                {
                    oRMGroup.ParentGroup = dtResult.Rows[0]["Parent"].ToString();
                }
                else
                {
                    oRMGroup.ParentGroup = "";
                }

                strSQL = "";
                // Child lookup: the roles of RGC and RGP are reversed. The entity filter still
                // applies to the child row, not to the named parent.
                strSQL += " SELECT  RGC.RM_Group_Name AS Child";
                strSQL += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGC " + DB_Com_Methods.WNLC() + ",";
                strSQL += PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGP " + DB_Com_Methods.WNLC();
                strSQL += " WHERE RGP.RM_Group_Name = '" + EscapeSqlValue(strGroup) + "' AND RGC.RM_Entity_Id = '" + EscapeSqlValue(EntityID) + "' ";
                strSQL += " AND RGC.RM_Parent_Group_Key = RGP.RM_Group_Key ";
                dtResult = oConn.GetDataTable(strSQL.ToString());

                if (dtResult.Rows.Count > 0)
                {
                    // Only one child is reported, even when the group has several.
                    oRMGroup.ChildGroup = dtResult.Rows[0]["Child"].ToString();
                }
                else
                {
                    oRMGroup.ChildGroup = "";
                }

                // Both fields are always non-null strings. A NULL database value becomes ""
                // through DBNull's ToString.
                return oRMGroup;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Null stays null, and when concatenated it becomes an empty
        /// literal ''.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string ValidateOrderByClause(string orderBy)
        {
            // Each comma-separated term is checked on its own. For example, "CD.CustomerName DESC,
            // [Customer Group]" gives two terms, and both pass.
            foreach (string term in orderBy.Split(','))
            {
                // A term must be a word or a bracketed name, optionally dotted into parts,
                // optionally followed by ASC or DESC, with surrounding spaces allowed. Anything
                // else fails, including parentheses, quotes, semicolons and an empty term such as
                // the one produced by "A,,B".
                if (!Regex.IsMatch(term, @"^\s*(?:\[[^\]]+\]|\w+)(?:\.(?:\[[^\]]+\]|\w+))*(?:\s+(?:ASC|DESC))?\s*$", RegexOptions.IgnoreCase))
                {
                    // The message reports the whole input, not the failing term.
                    throw new ArgumentException("Invalid sort column: " + orderBy, "strOrderByColumnName");
                }
            }
            // The text is returned unchanged; it is not trimmed or rebuilt.
            return orderBy;
        }
    }
}
