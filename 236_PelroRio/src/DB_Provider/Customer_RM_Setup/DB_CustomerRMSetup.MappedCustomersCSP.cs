/*
 * Builds T-SQL text by concatenating strings for customer-to-RM mapping lookups, then runs it
 * through a database accessor that returns a DataTable. DB_LRCAMD_Read_Mapped_Customer_Names lists
 * the customers mapped to a manager. DB_Get_Map_UnMapped_Customers_From_Group_For_Mapping_CSP
 * lists every active customer of one customer group with a Y/N mapped flag, and it embeds the
 * subquery text built by Get_Mapped_Group_Customers_SQL_CSP. Per-entity settings read from
 * PELRORIO_ENTITY_CONFIG turn joins and filters on and off. Text values pass through
 * EscapeSqlLiteral and order-by text through SanitizeOrderBy before they are concatenated. The
 * methods share the instance fields oConn and SQL and reassign them on each call.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using PelroRio.DataContracts;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.Customer_RM_Setup;
using PelroRio.DataContracts.Customer_Group_Mapping;

namespace PelroRio.DB_Provider.Customer_RM_Setup
{
    public partial class DB_CustomerRMSetup
    {
        /// <summary>
        /// Returns distinct customer names and IDs from RM_Customer_Group_Map rows joined by name
        /// to active CustomerDetails rows. The result can be narrowed to one trimmed
        /// Rel_Manager_Name and to one entity. When DisableMMCustomerToRMMapping is on and a group
        /// name is given, it is also narrowed to segments whose Misc3 is not '1'. A null or blank
        /// strOrderByColumnName falls back to the default ordering.
        /// </summary>
        public DataTable DB_LRCAMD_Read_Mapped_Customer_Names(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_EntityId)
        {
            string l_strsql;
            l_strsql = "";
            try
            {
                // Tables below carry database-name prefixes, so one accessor can read from both
                // the definition and the customer databases.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                l_strsql = "SELECT DISTINCT Customer_Name,CGR.CustomerId " +
                  "  FROM ";

                l_strsql += PELRORIO_DBN.Instance().DefinitionDBName +
                   "..RM_Customer_Group_Map CGR WITH(NOLOCK), " +
                   PELRORIO_DBN.Instance().CustomerDbName +
                   "..CustomerDetails CD WITH(NOLOCK)";

                // This test must match the one before the segment filters below: this one adds
                // Customer_Segment to the FROM list and the later one joins it, so if only one
                // fired CS would be either unknown or cross-joined.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DisableMMCustomerToRMMapping", I_EntityId) && oInput.Customer_Group_Name != null && oInput.Customer_Group_Name.Trim() != "")
                {
                    l_strsql += "," + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS " + DB_Com_Methods.WNLC();
                }
                if (oInput.Rel_Manager_Name != null && oInput.Rel_Manager_Name.Trim() != "")
                {
                    // Only the stored name is trimmed on the SQL side; the input is compared as
                    // given, so leading or trailing spaces in Rel_Manager_Name make the match
                    // fail.
                    l_strsql += " WHERE LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlLiteral(oInput.Rel_Manager_Name) + "' AND Access_Type='Y' ";
                }
                else
                {
                    // WHERE 1=1 lets every later clause be a plain " AND ..." append, whichever
                    // branch ran.
                    l_strsql += " WHERE 1=1 ";
                }

                // Without this condition the comma-separated FROM list would pair every mapping
                // row with every customer.
                l_strsql += " AND CGR.Customer_Name = CD.CustomerName ";
                l_strsql += " AND CD.CustomerActivationFlag=0 AND DisabledFlag=0";

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DisableMMCustomerToRMMapping", I_EntityId) && oInput.Customer_Group_Name != null && oInput.Customer_Group_Name.Trim() != "")
                {
                    // ISNULL makes a NULL Misc3 count as not '1', so segments with no value stay
                    // in the result.
                    l_strsql += " AND ISNULL(CS.Misc3,'') <> '1'";
                    l_strsql += " AND CS.Group_Name = Customer_Group_Name";
                }

                if (oInput.EntityID > 0)
                {
                    // Runs only for an EntityID above zero; zero or a negative value applies no
                    // entity filter.
                    l_strsql += " AND Customer_Entity_Id=" + oInput.EntityID.ToString();
                }
                if (strOrderByColumnName != null && strOrderByColumnName.Trim() != "")
                {
                    // The column text is filtered first; for example "CD.[CustomerName] DESC"
                    // passes unchanged and "Customer_Name;" becomes "Customer_Name".
                    l_strsql += " Order by " + SanitizeOrderBy(strOrderByColumnName);
                }
                else
                {
                    l_strsql += " Order by Customer_Group_Name,Customer_Name";
                }
                return oConn.GetDataTable(l_strsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears the shared connection field once the DataTable has been returned or an
                // exception has left the method.
                oConn = null;
            }

        }
        /// <summary>
        /// Lists each active customer whose CustomerGroup is oInput.Customer_Group_Name and is
        /// assigned to oInput.EntityID in Customer_Segment. MAPPED_YN is 'Y' when the customer is
        /// mapped directly through the helper's subquery, or, with group-based mapping on, when the
        /// whole group is mapped for the RM group or its parent; otherwise it is 'N'.
        /// Rel_Manager_Name and RM_Group_Name must not be null, because they are trimmed without a
        /// check.
        /// </summary>
        public DataTable DB_Get_Map_UnMapped_Customers_From_Group_For_Mapping_CSP(RM_Customer_Group_Map_Data_CSP oInput, string strOrderByColumnName, long I_EntityId)
        {
            string l_strColumns;
            string l_strsql;
            ParentChildRMGroup groupdetails = new ParentChildRMGroup();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // An empty order column is passed, so the helper returns a bare SELECT of
                // CGR.CustomerID with no ORDER BY that can sit inside IN(...).
                l_strColumns = Get_Mapped_Group_Customers_SQL_CSP("DISTINCT CGR.CustomerID", oInput, "", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId), PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId));

                l_strsql = "SELECT DISTINCT cd.CustomerName as Customer_Name,";
                // The CASE tries its WHEN branches in order, and the first match yields 'Y'.
                l_strsql += "CASE WHEN CD.CustomerID IN(" + l_strColumns + " ) THEN 'Y'";

                //Group Mapping
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId) == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId) == "YES")
                {
                    // Group-level mapping rows are those with an empty Customer_Name and
                    // Customer_GS_Type 'G'; a match marks every customer whose CustomerGroup is
                    // that group.
                    l_strsql += " WHEN CG.CustomerGroup IN (SELECT Customer_Group_Name ";

                    l_strsql = l_strsql + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH(NOLOCK)";
                    l_strsql += " WHERE COALESCE(Customer_Name ,'') = '' ";
                    l_strsql = l_strsql + " AND Customer_Group_Name = '" + EscapeSqlLiteral(oInput.Customer_Group_Name) + "'";
                    l_strsql += " AND Access_Type = 'Y' AND Customer_GS_Type = 'G'";
                    // Length > 1 treats a one-character trimmed name like an empty one, so only
                    // manager-less group rows match; a name such as "R1" (length 2) also matches
                    // the rows for R1.
                    if (oInput.Rel_Manager_Name.Trim().Length > 1)
                    {
                        l_strsql = l_strsql + " AND (Rel_Manager_Name = '" + EscapeSqlLiteral(oInput.Rel_Manager_Name) + "' OR COALESCE(Rel_Manager_Name,'') = '') ";

                    }
                    else
                    {
                        l_strsql += " AND (COALESCE(Rel_Manager_Name,'') = '') ";
                    }
                    if (oInput.RM_Group_Name.Trim().Length > 0)
                    {
                        l_strsql = l_strsql + " AND RM_Group_Name = '" + EscapeSqlLiteral(oInput.RM_Group_Name) + "'";
                    }
                    l_strsql += ") THEN 'Y'";

                    // Looks up the parent of the RM group so that a group mapping made at the
                    // parent level also counts as mapped.
                    groupdetails = DB_Get_ParentRMGroup_Of_RMGroup(oInput.RM_Group_Name, I_EntityId.ToString());
                    // A null and an empty ParentGroup both skip the parent clause; the
                    // non-short-circuit & evaluates both comparisons, and neither of them
                    // dereferences the value.
                    if (groupdetails.ParentGroup != null & groupdetails.ParentGroup != "")
                    {
                        l_strsql += " WHEN CG.CustomerGroup IN (SELECT Customer_Group_Name ";

                        l_strsql = l_strsql + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH(NOLOCK)";
                        l_strsql += " WHERE COALESCE(Customer_Name ,'') = '' ";
                        l_strsql = l_strsql + " AND Customer_Group_Name = '" + EscapeSqlLiteral(oInput.Customer_Group_Name) + "'";
                        l_strsql += " AND Access_Type = 'Y' AND Customer_GS_Type = 'G'";
                        if (oInput.Rel_Manager_Name.Trim().Length > 1)
                        {
                            l_strsql = l_strsql + " AND (Rel_Manager_Name = '" + EscapeSqlLiteral(oInput.Rel_Manager_Name) + "' OR COALESCE(Rel_Manager_Name,'') = '') ";
                        }
                        else
                        {
                            l_strsql += " AND (COALESCE(Rel_Manager_Name,'') = '') ";
                        }
                        if (oInput.RM_Group_Name.Trim().Length > 0)
                        {
                            // Same clause as above, except the RM group filter uses the parent
                            // name; it is still gated on the child RM_Group_Name being non-blank.
                            l_strsql = l_strsql + " AND RM_Group_Name = '" + EscapeSqlLiteral(groupdetails.ParentGroup) + "'";
                        }
                        l_strsql += ") THEN 'Y'";

                    }
                }
                // Every row gets Customer_GS_Type 'G', a column the ORDER BY below also names.
                l_strsql += "ELSE 'N' END AS MAPPED_YN,'G' AS Customer_GS_Type ";
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId) == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId) == "YES")
                {
                    l_strsql += ",CD.CustomerId";
                }
                // CG and CD are comma-joined; the branch below picks the join key (ID or name) to
                // match how the mapping tables store customers.
                l_strsql = l_strsql + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD Where ";
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId) == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId) == "YES")
                {
                    l_strsql += " CD.CustomerId = CG.CustomerId ";
                }
                else
                {
                    l_strsql += " CD.CustomerName = CG.CustomerName ";
                }
                // Unlike the helper, this applies the entity filter even when EntityID is zero, so
                // 0 matches only segments whose CS_Entity_Id is 0.
                l_strsql = l_strsql + " AND CD.CustomerActivationFlag='0' AND DisabledFlag = '0' AND CustomerGroup IN (SELECT Group_Name FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment WHERE CS_Entity_Id = " + oInput.EntityID.ToString() + ") AND CUstomerGroup='" + EscapeSqlLiteral(oInput.Customer_Group_Name) + "'";
                l_strsql += " ORDER BY Customer_Name,Customer_GS_Type ";

                return oConn.GetDataTable(l_strsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds, without running it, a SELECT of I_strSelectColumns over mapping rows joined to
        /// active customers. The first of three fitting branches writes the head: manager and RM
        /// group both set, manager only, or RM group only. For example, Rel_Manager_Name "R1" with
        /// RM_Group_Name "G1" takes the first branch, and a blank manager with "G1" takes the
        /// third. When neither is set, no SELECT head is written and only the trailing AND
        /// conditions are returned. Config flags count as on only when they are "Y" or "YES".
        /// </summary>
        private string Get_Mapped_Group_Customers_SQL_CSP(string I_strSelectColumns, RM_Customer_Group_Map_Data_CSP oInput, string strOrderByColumnName, string EnableGroupBasedMapping, string StoreIDFieldsInLRCMappingTables)
        {

            try
            {
                SQL = new System.Text.StringBuilder();
                // Points the shared connection field at the same definition database the caller
                // uses; this method itself only builds text.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // The first branch tests the raw Length, so a whitespace-only manager name still
                // enters it, while the second branch trims.
                if ((oInput.Rel_Manager_Name.Length > 0) & (oInput.RM_Group_Name.Length > 0))
                {
                    SQL.AppendLine("SELECT " + I_strSelectColumns + " FROM " +
                       PELRORIO_DBN.Instance().DefinitionDBName +
                       "..RM_Customer_Group_Map CGR WITH(NOLOCK), " +
                       PELRORIO_DBN.Instance().CustomerDbName +
                       "..CustomerDetails CD WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE RM_Group_Name='" + EscapeSqlLiteral(oInput.RM_Group_Name) + "' ");

                    if (EnableGroupBasedMapping == "YES" || EnableGroupBasedMapping == "Y")
                    {
                        // With group-based mapping, rows without a manager also qualify, so
                        // group-wide mappings count for every manager.
                        SQL.AppendLine(" AND (LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlLiteral(oInput.Rel_Manager_Name) + "' OR COALESCE(Rel_Manager_Name,'') = '')");
                    }
                    else
                    {
                        SQL.AppendLine(" AND LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlLiteral(oInput.Rel_Manager_Name) + "'");
                    }
                    SQL.AppendLine(" AND Access_Type='Y' AND Customer_Group_Name='" + EscapeSqlLiteral(oInput.Customer_Group_Name) + "'");
                }
                else if (oInput.Rel_Manager_Name.Trim().Length > 0)
                {
                    SQL.AppendLine("SELECT " + I_strSelectColumns + " FROM  " +
                         PELRORIO_DBN.Instance().DefinitionDBName +
                         "..RM_Customer_Group_Map CGR WITH(NOLOCK), " +
                         PELRORIO_DBN.Instance().CustomerDbName +
                         "..CustomerDetails CD WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlLiteral(oInput.Rel_Manager_Name) + "' AND Access_Type='Y' AND Customer_Group_Name='" + EscapeSqlLiteral(oInput.Customer_Group_Name) + "'");
                }
                else if (oInput.RM_Group_Name.Length > 0)
                {
                    SQL.AppendLine("SELECT " + I_strSelectColumns + " FROM " +
                        PELRORIO_DBN.Instance().DefinitionDBName +
                        "..RM_Customer_Group_Map CGR " + DB_Com_Methods.WNLC() + ", " +
                        PELRORIO_DBN.Instance().CustomerDbName +
                        "..CustomerDetails CD " + DB_Com_Methods.WNLC());

                    // Only this branch adds CustomerGroup, and only in group mode, because the
                    // joins at the end of the branch reference CG.
                    if (EnableGroupBasedMapping == "YES" || EnableGroupBasedMapping == "Y")
                    {
                        SQL.AppendLine(" ," + PELRORIO_DBN.Instance().DCDDBName +
                            "..CustomerGroup CG" + DB_Com_Methods.WNLC());
                    }

                    SQL.AppendLine(" WHERE RM_Group_Name='" + EscapeSqlLiteral(oInput.RM_Group_Name) + "' AND Access_Type='Y' AND Customer_Group_Name='" + EscapeSqlLiteral(oInput.Customer_Group_Name) + "'");
                    // For a blank manager in group mode, CD is reached through CG's CustomerId and
                    // only RM_GS_Type 'G' rows are kept, so the mapping row is not joined to CD
                    // directly.
                    if (oInput.Rel_Manager_Name.Trim().Length < 1 & (EnableGroupBasedMapping == "YES" || EnableGroupBasedMapping == "Y"))
                    {
                        SQL.AppendLine(" AND CG.CustomerGroup = Customer_Group_Name");
                        SQL.AppendLine(" AND CD.CustomerID = CG.CustomerId");
                        SQL.AppendLine(" AND RM_GS_Type = 'G'");
                    }
                }
                // This is the exact negation of the test above: every other case gets the direct
                // CGR-to-CD join, by ID or by name according to StoreIDFieldsInLRCMappingTables.
                if (!(oInput.Rel_Manager_Name.Trim().Length < 1 & (EnableGroupBasedMapping == "YES" || EnableGroupBasedMapping == "Y")))
                {
                    if (StoreIDFieldsInLRCMappingTables == "YES" || StoreIDFieldsInLRCMappingTables == "Y")
                    {
                        SQL.AppendLine(" AND CGR.CustomerID = CD.CustomerID ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND CGR.Customer_Name = CD.CustomerName ");
                    }
                }
                SQL.AppendLine(" AND CD.CustomerActivationFlag=0 AND DisabledFlag=0");
                if (oInput.EntityID > 0)
                {
                    SQL.AppendLine(" AND Customer_Entity_Id=" + oInput.EntityID.ToString());
                }
                // The order argument must be non-null. The caller passes an empty string, so no
                // ORDER BY lands inside its IN subquery, which SQL Server rejects without TOP.
                if (strOrderByColumnName.Trim().Length > 0)
                {
                    SQL.AppendLine(" Order by " + SanitizeOrderBy(strOrderByColumnName));
                }
                return SQL.ToString();
            }
            catch (Exception ex)
            {
                // Wraps the exception with the same message and keeps the original as
                // InnerException.
                throw new Exception(ex.Message.ToString(), ex);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays one T-SQL string literal; for example a'b
        /// becomes a''b. A null stays null, and C# string concatenation then inserts nothing
        /// between the quotes.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only letters and digits (Unicode ones included, via char.IsLetterOrDigit),
        /// underscore, space, comma, dot and square brackets, and drops every other character. A
        /// null input returns null.
        /// </summary>
        private static string SanitizeOrderBy(string value)
        {
            if (value == null)
            {
                return null;
            }
            System.Text.StringBuilder l_sbResult = new System.Text.StringBuilder();
            foreach (char c in value)
            {
                if (char.IsLetterOrDigit(c) || c == '_' || c == ' ' || c == ',' || c == '.' || c == '[' || c == ']')
                {
                    l_sbResult.Append(c);
                }
            }
            return l_sbResult.ToString();
        }

    }
}
