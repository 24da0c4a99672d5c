/*
 * Reads relationship-manager groups, login-to-manager mappings, customer groups and segments,
 * dealer rows and dealer references from several databases, and returns them as ADO.NET DataSets
 * or DataTables. Every method starts a new SQL builder and gets an accessor from
 * PELRORIO_DB_FACTORY for the database it needs, so no call order is required between methods.
 * Flags in ConfigVariable_Data turn optional columns, dealer-activation filters and sort orders on
 * or off, and they match only the exact strings "Y"/"YES" or "N"/"NO". Text from callers mostly
 * travels as SqlParameter values, while entity ids are written into the SQL as numbers. Every
 * catch block rethrows, and some wrap the error with the method name in the message.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;
using System.Collections.Generic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts;
using PelroRio.DB_Provider.Customer_RM_Setup;
using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.DB_Provider;

namespace PelroRio.DB_Provider.Customer_Group_Mapping
{
    public partial class DB_Customer_Group_Mapping
    {
        /// <summary>
        /// Replaced with a new StringBuilder at the start of each method and before each further
        /// query, so text from one statement never runs into the next one.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Replaced by a fresh accessor on every call, chosen per method for the database it reads:
        /// DCD, customer, common, definition, or whatever DBN the caller passes to IsValueExist.
        /// </summary>
        private IFINIQDBAccess oConn;
        protected String t;
       private DB_CustomerRMSetup oCustomerRMMap;
        /// <summary>
        /// Adds three tables for one entity to the caller's DataSet: top-level groups (parent key
        /// null or blank), child groups (parent key set), and every group joined to its manager
        /// detail rows. For the third table, config decides whether an RM_ID column is added,
        /// whether inactive-dealer rows are dropped, and how rows are sorted. Each table is named
        /// RMGroups plus the table count after adding. An empty DataSet therefore ends with
        /// RMGroups1, RMGroups2 and RMGroups3, while a DataSet that already held two tables gets
        /// RMGroups3 to RMGroups5.
        /// </summary>
        public bool DB_Get_All_RMGroups(ref DataSet DtSet, Int64 I_EntityId, PelroRio.DataContracts.Customer_Group_Mapping.ConfigVariable_Data oConfig )
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // RTRIM(LTRIM(...)) = '' treats a parent key made only of spaces the same as an
                // empty or null key, so a group keyed '   ' counts as top-level here and is left
                // out of the child query below.
                SQL.AppendLine("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key FROM RM_Group_Master RMM  WITH (NOLOCK) WHERE(RM_Entity_Id = " + I_EntityId.ToString() + ") AND ((RM_Parent_Group_Key IS NULL) OR (RTRIM(LTRIM(RM_Parent_Group_Key)) = '')) ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
                // The accessor names each table it reads alike, and a DataSet takes a name once: each is named on adding.
                DtSet.Tables.Add(oConn.GetDataTable(SQL.ToString()));
                DtSet.Tables[DtSet.Tables.Count - 1].TableName = "RMGroups" + DtSet.Tables.Count;
                SQL = new StringBuilder();
                // This parent-key test is the exact complement of the first query's test, so each
                // group of the entity lands in exactly one of the first two tables.
                SQL.AppendLine("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key FROM RM_Group_Master RMM  WITH (NOLOCK) WHERE (RM_Entity_Id = " + I_EntityId.ToString() + ") AND ((RM_Parent_Group_Key IS NOT NULL) AND (RTRIM(LTRIM(RM_Parent_Group_Key)) <> '')) ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
                DtSet.Tables.Add(oConn.GetDataTable(SQL.ToString()));
                DtSet.Tables[DtSet.Tables.Count - 1].TableName = "RMGroups" + DtSet.Tables.Count;
                SQL = new StringBuilder();
               
                
                // ISNULL turns the missing detail columns into empty strings, because the LEFT
                // OUTER JOIN below keeps groups that have no managers and fills those columns with
                // nulls.
                SQL.AppendLine("Select RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key, ISNULL(RMD.RM_Key, '') AS RM_Key, ISNULL(RMD.Rel_Manager_Name,'') AS Rel_Manager_Name ");
                
                    // Only the exact values "Y" and "YES" add the column; "y" or "Yes" do not. The
                    // leading comma is needed because this text follows the column list already
                    // appended.
                    if (oConfig.sStoreIDFieldsInLRCMappingTables == "Y" | oConfig.sStoreIDFieldsInLRCMappingTables == "YES")
                    {
                        SQL.AppendLine(",RM_ID");
                    }
                SQL.AppendLine(" From RM_Group_Master RMM  WITH (NOLOCK) ");
                SQL.AppendLine(" LEFT OUTER JOIN RM_Group_Details RMD  WITH (NOLOCK) on  RMM.RM_Group_Key = RMD.RM_Group_Key");
                // 1 = 1 lets every later condition begin with AND, whichever of them are added.
                SQL.AppendLine(" Where 1 = 1 ");
                // Unlike the two queries above, which always filter on the entity, this one
                // filters only for a positive id. An id of 0 or a negative id reads the groups of
                // every entity.
                if (I_EntityId != 0 && I_EntityId > 0)
                {
                    SQL.AppendLine(" AND RM_Entity_Id=" + I_EntityId.ToString() + "");
                }

                // With the flag exactly "N" or "NO", a row survives only if its Rel_Manager_Name
                // is a DealerName whose DealerActivationFlag is 0. A group with no detail rows has
                // a null Rel_Manager_Name, which fails the IN test, so this filter also removes
                // groups that have no managers.
                if (oConfig.sShowDeactivatedRMsInMappingList == "N" | oConfig.sShowDeactivatedRMsInMappingList == "NO")
                {
                    SQL.AppendLine(" AND Rel_Manager_Name IN");
                    SQL.AppendLine(" (");
                    SQL.AppendLine(" SELECT DealerName");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails  WITH (NOLOCK)");
                    SQL.AppendLine("   Where DealerActivationFlag = 0");
                    if (I_EntityId != 0 && I_EntityId > 0)
                    {
                        SQL.AppendLine(" AND Dealer_Entity_Id =" + I_EntityId.ToString() + "");
                    }
                    SQL.AppendLine(" )");
                }

                // Only the exact text "RM GROUP" sorts by group name and then manager. Any other
                // value sorts by parent key first; SQL Server places null keys, then '', before
                // non-empty keys, so top-level groups come first.
                if (oConfig.sRMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    SQL.AppendLine(" Order By RMM.RM_Group_Name,RMD.Rel_Manager_Name,RMM.RM_Group_Key,RMM.RM_Parent_Group_Key");
                }
                else
                {
                    SQL.AppendLine(" Order By RMM.RM_Parent_Group_key, RMM.RM_Group_Key , RMM.RM_Group_Name, RMD.Rel_Manager_Name");
                }
                DtSet.Tables.Add(oConn.GetDataTable(SQL.ToString()));
                DtSet.Tables[DtSet.Tables.Count - 1].TableName = "RMGroups" + DtSet.Tables.Count;

                if (DtSet != null && DtSet.Tables.Count != 0)
                    return true;
                else
                    return false;

               
            }
            catch (Exception Exc)
            {
                // Wraps the failure, keeping its message and carrying the original error as the
                // inner exception.
                throw new Exception(Exc.Message.ToString(), Exc);
            }
        }

        /// <summary>
        /// Adds four tables about logins mapped to RM groups, optionally narrowed to one login and
        /// one entity: the distinct logins, the top-level groups each login reaches, the
        /// child-group mappings, and the manager-level mapping rows. The last three reads share the
        /// same config switches: one adds a GS-type column, the other joins DealerDetails to keep
        /// only rows whose Rel_Manager_Name is a dealer with DealerActivationFlag = 0. The first
        /// three tables are named LoginRMMapping plus the table count after adding, for example
        /// LoginRMMapping1 to LoginRMMapping3 on an empty DataSet.
        /// </summary>
        public bool DB_Read_All_Login_RM_Mapping(ref DataSet DtSet, string I_strSelectedUser, Int64 I_EntityId, PelroRio.DataContracts.Customer_Group_Mapping.ConfigVariable_Data oConfig)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL.AppendLine("SELECT DISTINCT LoginID ");
                SQL.AppendLine(" FROM Login_RM_Map LRM, RM_Group_Master RM ");

                if (oConfig.sShowDeactivatedRMsInMappingList == "N" | oConfig.sShowDeactivatedRMsInMappingList == "NO")
                {
                    SQL.AppendLine("," + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD" + DB_Com_Methods.WNLC());
                }

                SQL.AppendLine(" WHERE (RM.RM_Group_Key = LRM.RM_Group_Key) ");

                if (I_EntityId != 0 && I_EntityId > 0)
                {
                    SQL.AppendLine(" AND (RM.RM_Entity_Id IN (" + I_EntityId.ToString() + ")) ");
                }
                // A null user leaves every login in the result. An empty string still adds the
                // filter and then matches only logins equal to ''.
                if (I_strSelectedUser != null)
                {
                    SQL.AppendLine(" AND (LoginID = @LoginID)");
                }

                SQL.AppendLine(" ORDER BY LoginID");

                // The accessor names each table it reads alike, and a DataSet takes a name once: each is named on adding.
                DtSet.Tables.Add(oConn.GetDataTable(SQL.ToString(), new IDbDataParameter[] { new SqlParameter("@LoginID", (object)I_strSelectedUser ?? string.Empty) }));
                DtSet.Tables[DtSet.Tables.Count - 1].TableName = "LoginRMMapping" + DtSet.Tables.Count;

                SQL = new StringBuilder();
                // For each login, the second table lists the groups mapped directly with no parent
                // key, followed, through the UNION below, by the parent groups of the child groups
                // the login maps.
                SQL.AppendLine("SELECT DISTINCT LoginID, LRM.RM_Group_Key, RM.RM_Group_Name ");
                if (oConfig.sEnableGroupBasedAutoLRMap == "Y" | oConfig.sEnableGroupBasedAutoLRMap == "YES")
                {
                    // The subquery picks one GS type per group: the TOP 1 row in ascending
                    // RM_GS_Type order, trimmed. A null sorts first and comes back as '', so a
                    // group with rows typed null and 'B' yields ''.
                    SQL.AppendLine(",(SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  FROM Login_RM_Map LRM1 WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key) AND (LoginID = @LoginID) ORDER BY LRM1.RM_GS_Type ) AS RM_GS_Type ");
                }
                SQL.AppendLine(" FROM Login_RM_Map LRM, RM_Group_Master RM ");
                
                if (oConfig.sShowDeactivatedRMsInMappingList == "N" | oConfig.sShowDeactivatedRMsInMappingList == "NO")
                {
                    // DealerDetails is joined with a comma, and it is tied to the mapping rows
                    // only by the DD conditions added further down under the same flag.
                    SQL.AppendLine("," + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD" + DB_Com_Methods.WNLC());
                }

                SQL.AppendLine(" WHERE (RM.RM_Group_Key = LRM.RM_Group_Key) ");

                if (I_EntityId != 0 && I_EntityId > 0)
                    SQL.AppendLine(" AND (RM.RM_Entity_Id IN (" + I_EntityId.ToString() + ")) ");
                if (I_strSelectedUser != null)
                    SQL.AppendLine(" AND (LoginID = @LoginID)");
                SQL.AppendLine(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) = '')");

                if (oConfig.sShowDeactivatedRMsInMappingList == "N" | oConfig.sShowDeactivatedRMsInMappingList == "NO")
                {
                    SQL.AppendLine(" AND DD.DealerName = LRM.Rel_Manager_Name ");
                    if (I_EntityId != 0 && I_EntityId > 0)
                        SQL.AppendLine(" AND DD.Dealer_Entity_Id IN(" + I_EntityId.ToString() + ")");
                    SQL.AppendLine(" AND DD.DealerActivationFlag = 0");
                }

                // Both halves of the UNION must return the same columns; that holds because each
                // half adds RM_GS_Type under the same flag. UNION also drops rows repeated across
                // the halves, and the final ORDER BY sorts the combined result.
                SQL.AppendLine(" UNION ");

                SQL.AppendLine("SELECT DISTINCT LoginID, RM.RM_Group_Key,  RM.RM_Group_Name ");

                if (oConfig.sEnableGroupBasedAutoLRMap == "Y" | oConfig.sEnableGroupBasedAutoLRMap == "YES")
                {
                    SQL.AppendLine(",(SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  FROM Login_RM_Map LRM1 WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key) AND (LoginID = @LoginID) ORDER BY LRM1.RM_GS_Type ) AS RM_GS_Type ");
                }

                SQL.AppendLine(" FROM Login_RM_Map LRM, RM_Group_Master RM ");
                

                if (oConfig.sShowDeactivatedRMsInMappingList == "N" | oConfig.sShowDeactivatedRMsInMappingList == "NO")
                {
                    SQL.AppendLine("," + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD" + DB_Com_Methods.WNLC());
                }

                // Here the parent key of a mapping row is compared with RM_Group_Name, not
                // RM_Group_Key, so this half returns the parent group that a mapped child group
                // names.
                SQL.AppendLine(" WHERE (RM.RM_Group_Name = LRM.RM_Parent_Group_Key) ");
                if (I_EntityId != 0 && I_EntityId > 0)
                    SQL.AppendLine(" AND (RM.RM_Entity_Id IN (" + I_EntityId.ToString() + ")) ");
                if (I_strSelectedUser != null)
                    SQL.AppendLine(" AND (LoginID = @LoginID)");
                SQL.AppendLine(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) <> '')");
                // Leaves out parent groups the login already maps directly, since the first half
                // has returned those. @LoginID is used here and in the GS-type subqueries even
                // when the login filter is left out, which is why the parameter is always
                // supplied, as '' when no user is given.
                SQL.AppendLine(" AND (RM.RM_Group_Key NOT IN (SELECT DISTINCT LRM2.RM_Group_Key FROM Login_RM_Map LRM2 WHERE (LoginID = @LoginID)))");

                if (oConfig.sShowDeactivatedRMsInMappingList == "N" | oConfig.sShowDeactivatedRMsInMappingList == "NO")
                {
                    SQL.AppendLine(" AND DD.DealerName = LRM.Rel_Manager_Name ");
                    if (I_EntityId != 0 && I_EntityId > 0)
                        SQL.AppendLine(" AND DD.Dealer_Entity_Id IN(" + I_EntityId.ToString() + ")");
                    SQL.AppendLine(" AND DD.DealerActivationFlag = 0");
                }

                SQL.AppendLine(" ORDER BY LoginID");

                DtSet.Tables.Add(oConn.GetDataTable(SQL.ToString(), new IDbDataParameter[] { new SqlParameter("@LoginID", (object)I_strSelectedUser ?? string.Empty) }));
                DtSet.Tables[DtSet.Tables.Count - 1].TableName = "LoginRMMapping" + DtSet.Tables.Count;
               
                SQL = new StringBuilder();
             
                // The third table holds the child-group mappings (parent key set) and returns the
                // parent key, so each login's rows sort together under their parent.
                SQL.AppendLine("SELECT DISTINCT LoginID, LRM.RM_Group_Key, RM.RM_Group_Name, LRM.RM_Parent_Group_Key");

               if (oConfig.sEnableGroupBasedAutoLRMap == "Y" | oConfig.sEnableGroupBasedAutoLRMap == "YES")
                {
                    SQL.AppendLine(",(SELECT TOP 1 RTRIM(LTRIM(ISNULL(LRM1.RM_GS_Type,'')))  FROM Login_RM_Map LRM1 WHERE(LRM.RM_Group_Key = LRM1.RM_Group_Key) AND (LoginID = @LoginID) ORDER BY LRM1.RM_GS_Type) AS RM_GS_Type ");
                }

                SQL.AppendLine(" FROM Login_RM_Map LRM, RM_Group_Master RM ");

                if (oConfig.sShowDeactivatedRMsInMappingList == "N" | oConfig.sShowDeactivatedRMsInMappingList == "NO")
                {
                    SQL.AppendLine("," + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD" + DB_Com_Methods.WNLC());
                }

                SQL.AppendLine(" WHERE (RM.RM_Group_Key = LRM.RM_Group_Key) ");

                if (I_EntityId != 0 && I_EntityId > 0)
                    SQL.AppendLine(" AND (RM.RM_Entity_Id IN (" + I_EntityId.ToString() + ")) ");
                if (I_strSelectedUser != null)
                    SQL.AppendLine(" AND (LoginID=@LoginID)");
                SQL.AppendLine(" AND (RTRIM(LTRIM(ISNULL(LRM.RM_Parent_Group_Key,''))) <> '')");

                if (oConfig.sShowDeactivatedRMsInMappingList == "N" | oConfig.sShowDeactivatedRMsInMappingList == "NO")
                {
                    SQL.AppendLine(" AND DD.DealerName = LRM.Rel_Manager_Name ");
                    if (I_EntityId != 0 && I_EntityId > 0)
                        SQL.AppendLine(" AND DD.Dealer_Entity_Id IN(" + I_EntityId.ToString() + ")");
                    SQL.AppendLine(" AND DD.DealerActivationFlag = 0");
                }

                SQL.AppendLine(" ORDER BY LoginID, LRM.RM_Parent_Group_Key");

                DtSet.Tables.Add(oConn.GetDataTable(SQL.ToString(), new IDbDataParameter[] { new SqlParameter("@LoginID", (object)I_strSelectedUser ?? string.Empty) }));
                DtSet.Tables[DtSet.Tables.Count - 1].TableName = "LoginRMMapping" + DtSet.Tables.Count;
               
                SQL = new StringBuilder();
                
                // The fourth table returns each mapping row down to its manager, sorted by login,
                // parent key and manager name. Here RM_GS_Type is read straight from the mapping
                // row, without the trimming and null-to-'' handling the earlier subqueries apply.
                SQL.AppendLine("SELECT DISTINCT LoginID, LRM.RM_Group_Key, Rel_Manager_Name, RM.RM_Group_Name, LRM.RM_Parent_Group_Key");
                if (oConfig.sEnableGroupBasedAutoLRMap == "Y" | oConfig.sEnableGroupBasedAutoLRMap == "YES")
                {
                    SQL.AppendLine(", RM_GS_Type");
                }

                SQL.AppendLine(" FROM Login_RM_Map LRM, RM_Group_Master RM");
               
                if (oConfig.sShowDeactivatedRMsInMappingList == "N" | oConfig.sShowDeactivatedRMsInMappingList == "NO")
                {
                    SQL.AppendLine("," + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD" + DB_Com_Methods.WNLC());
                }

                SQL.AppendLine(" WHERE RM.RM_Group_Key = LRM.RM_Group_Key");
                if (I_EntityId != 0 && I_EntityId > 0)
                {
                    SQL.AppendLine(" AND RM.RM_Entity_Id IN (" + I_EntityId.ToString() + ")");
                }
                if (oConfig.sShowDeactivatedRMsInMappingList == "N" | oConfig.sShowDeactivatedRMsInMappingList == "NO")
                {
                    SQL.AppendLine(" AND DD.DealerName = LRM.Rel_Manager_Name ");
                    if (I_EntityId != 0 && I_EntityId > 0)
                        SQL.AppendLine(" AND DD.Dealer_Entity_Id IN(" + I_EntityId.ToString() + ")");
                    SQL.AppendLine(" AND DD.DealerActivationFlag = 0");
                }
                if (I_strSelectedUser != null)
                {
                    SQL.AppendLine(" AND LoginID=@LoginID");
                }
                SQL.AppendLine(" ORDER BY LoginID,LRM.RM_Parent_Group_Key,Rel_Manager_Name");
                                    
                DtSet.Tables.Add(oConn.GetDataTable(SQL.ToString(), new IDbDataParameter[] { new SqlParameter("@LoginID", (object)I_strSelectedUser ?? string.Empty) }));
                if (DtSet != null && DtSet.Tables.Count != 0)
                    return true;
                else
                    return false;
             
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the Misc3 value of the named customer segment as an integer. No matching row, a
        /// null Misc3 or an empty Misc3 all give 0, "1" gives 1, and text that is not a whole
        /// number makes Convert.ToInt32 throw, which is then rethrown. If several rows share the
        /// Group_Name, only the first returned row counts.
        /// </summary>
        public int DB_Get_isCustomerGroupMassMarket(string CustGrp)
        {
            try
            {
                DataTable dtCust = new DataTable("Cust");

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine("SELECT Misc3 FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment  WITH (NOLOCK) Where Group_Name = @CustGrp ");
                IDbDataParameter[] iParams = new IDbDataParameter[1];
                iParams[0] = new SqlParameter("@CustGrp", CustGrp);
                dtCust = oConn.GetDataTable(SQL.ToString(), iParams);

                if (dtCust != null && dtCust.Rows.Count != 0)
                    return string.IsNullOrEmpty(dtCust.Rows[0]["Misc3"].ToString()) ? 0 : Convert.ToInt32(dtCust.Rows[0]["Misc3"].ToString());
                else
                    return 0;
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
        }

        /// <summary>
        /// Finds customers whose names match the search text with LIKE. Text with a % after its
        /// first character is used as typed, so "Tan%" matches names starting with Tan. Other text
        /// is wrapped in %, so "Tan" becomes "%Tan%" and "%Tan" becomes "%%Tan%". A null search
        /// text throws at IndexOf and is rethrown wrapped with the method name.
        /// </summary>
        public DataTable Get_Search_Result(string I_strSearchText)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] iParams = new IDbDataParameter[1];
                if (I_strSearchText.IndexOf("%")> 0)
                {
                    // The bracketed aliases give the result columns the names Customer Name and
                    // Customer Id, and callers must use those names when reading the table.
                    SQL.AppendLine("SELECT CustomerName [Customer Name],CustomerId [Customer Id] FROM CustomerDetails ");
                    SQL.AppendLine(" WHERE CustomerName LIKE @SearchText");
                    iParams[0] = new SqlParameter("@SearchText", I_strSearchText);
                }
                else
                {
                    SQL.AppendLine("SELECT CustomerName [Customer Name],CustomerId [Customer Id]  FROM CustomerDetails ");
                    SQL.AppendLine(" WHERE CustomerName LIKE @SearchText");
                    iParams[0] = new SqlParameter("@SearchText", "%" + I_strSearchText + "%");
                }
               return oConn.GetDataTable(SQL.ToString(), iParams);
                
            }
            catch(Exception Exc)
            { 
                throw new Exception("Error occurred  at Get_Search_Result : " + Exc.Message, Exc);
            }
        }

        /// <summary>
        /// Applies the same wildcard rule as Get_Search_Result, limited to CustomerGroup rows of
        /// one group and ordered by name. A null group name is sent as '', so it matches only rows
        /// whose group is empty.
        /// </summary>
        public DataTable Get_Group_Customer(string I_GroupName, string I_strSearchString)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] iParams = new IDbDataParameter[2];
                iParams[0] = new SqlParameter("@GroupName", (object)I_GroupName ?? string.Empty);
                
                if (I_strSearchString.IndexOf("%") > 0)
                {
                    SQL.AppendLine(" Select CustomerId,CustomerName FROM CustomerGroup ");
                    SQL.AppendLine(" WHERE CustomerGroup=@GroupName");
                    SQL.AppendLine(" AND CustomerName LIKE @SearchString");
                    iParams[1] = new SqlParameter("@SearchString", I_strSearchString);
                }
                else
                {
                    SQL.AppendLine(" Select CustomerId,CustomerName FROM CustomerGroup ");
                    SQL.AppendLine(" WHERE CustomerGroup=@GroupName");
                    SQL.AppendLine(" AND CustomerName LIKE @SearchString");
                    iParams[1] = new SqlParameter("@SearchString", "%" + I_strSearchString + "%");
                }
                SQL.AppendLine(" ORDER BY CustomerName");
                return oConn.GetDataTable(SQL.ToString(), iParams);
                
            }
            catch (Exception Exc)
            { throw new Exception("Error occurred  at Get_Group_Customer : " + Exc.Message, Exc); }
        }

        /// <summary>
        /// Lists the Customer_Segment rows of one entity whose Misc1 is null or empty, optionally
        /// narrowed by a name search with the same % rule as Get_Search_Result.
        /// DB_Child_Groups_Exist finds a group's children through Misc1 equal to the group's name,
        /// so an empty Misc1 marks a group that names no parent.
        /// </summary>
        public DataTable DB_Get_Parent_Groups_Info(string I_strGroupNameSearchText, int I_EntityId)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> iParams = new List<IDbDataParameter>();
                SQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment " + DB_Com_Methods.WNLC());
               
                SQL.AppendLine(" WHERE (Misc1='' OR Misc1 IS NULL)");
                // The entity id is written inside quotes, which leaves SQL Server to convert
                // between that text and the column's type when comparing.
                SQL.AppendLine(" AND CS_Entity_Id='" + I_EntityId.ToString() + "'");
                // Empty search text adds no name condition and no parameter, so every parent-level
                // group of the entity is returned; a null search text throws at Length.
                if (I_strGroupNameSearchText.Length > 0)
                {
                    if (I_strGroupNameSearchText.IndexOf("%") > 0)
                    {
                        SQL.AppendLine(" AND Group_Name LIKE @GroupName");
                        iParams.Add(new SqlParameter("@GroupName", I_strGroupNameSearchText));
                    }
                    else
                    {
                        SQL.AppendLine(" AND Group_Name LIKE @GroupName");
                        iParams.Add(new SqlParameter("@GroupName", "%" + I_strGroupNameSearchText + "%"));
                    }
                }
                SQL.AppendLine(" ORDER BY Group_Name");
                return oConn.GetDataTable(SQL.ToString(), iParams.ToArray());
                
            }
            catch (Exception Exc)
            {
                throw new Exception("Error occurred  at Get_Parent_Groups_Info : " + Exc.Message, Exc);
            }
        }
        /// <summary>
        /// Returns the Customer_Segment rows whose Misc1 holds the given group name, that is, its
        /// child groups. An empty table means the group has no children.
        /// </summary>
        public DataTable DB_Child_Groups_Exist(string I_GroupName)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment " + DB_Com_Methods.WNLC());
                SQL.AppendLine("  WHERE Misc1 ='" + Core_String.gFixSQLString(I_GroupName) + "'");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception Exc)
            { throw new Exception("Error occurred at DB_Child_Groups_Exist : " + Exc.Message, Exc); }
        }
        /// <summary>
        /// Lists the entity's customers ordered by name, with the entity id quoted in the SQL as in
        /// DB_Get_Parent_Groups_Info.
        /// </summary>
        public DataTable DB_Get_All_Customer(string I_strCustomerGroup,int I_EntityId)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT CustomerID,CustomerName FROM CustomerDetails " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Customer_Entity_Id= '" + I_EntityId.ToString() + "' ORDER BY CustomerName");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception Exc)
            { throw new Exception("Error occurred  at DB_Get_All_Customer : " + Exc.Message, Exc); }
        }

        /// <summary>
        /// Reads the customers of one group, narrowed to one exact name unless CustName is the
        /// empty string. A null CustName is not equal to string.Empty, so the name filter is still
        /// added and null is sent as '', matching only customers with an empty name.
        /// </summary>
        public DataTable DB_Read_Group_Customer(string I_GroupName, string CustName)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> iParams = new List<IDbDataParameter>();
                SQL.AppendLine("Select CustomerName ,CustomerId FROM CustomerGroup " + DB_Com_Methods.WNLC());
                
                SQL.AppendLine(" WHERE CustomerGroup=@GroupName");
                iParams.Add(new SqlParameter("@GroupName", (object)I_GroupName ?? string.Empty));
                if (CustName != string.Empty)
                {
                    SQL.AppendLine(" AND CustomerName=@CustName");
                    iParams.Add(new SqlParameter("@CustName", (object)CustName ?? string.Empty));
                }
                SQL.AppendLine("  ORDER BY CustomerName ");
                return oConn.GetDataTable(SQL.ToString(), iParams.ToArray());
            }
            catch (Exception Exc)
            { throw new Exception("Error occurred  at DB_Read_Group_Customer : " + Exc.Message, Exc); }
                        
        }

        /// <summary>
        /// Reports whether at least one row matches. With a non-empty where condition, that text is
        /// used as given, I_strFieldValue plays no part and the parameter array stays empty.
        /// Otherwise the field is compared with the value trimmed and upper-cased, so " abc " is
        /// searched as "ABC". A null where condition, or a null value in the second mode, throws
        /// and is rethrown.
        /// </summary>
        public bool IsValueExist(DBN I_DBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strWhereCond)
        {
            DataTable EntityList = new DataTable("Result");
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(I_DBName);
                IDbDataParameter[] iParams = new IDbDataParameter[0];
                if (I_strWhereCond.Length > 0)
                {
                    SQL.AppendLine("SELECT " + I_strFieldName + " FROM " + I_strTableName + " WHERE " + I_strWhereCond);
                }
                else
                {
                    SQL.AppendLine("SELECT " + I_strFieldName + " FROM " + I_strTableName + " WHERE " + I_strFieldName + " = @FieldValue");
                    iParams = new IDbDataParameter[] { new SqlParameter("@FieldValue", I_strFieldValue.Trim().ToUpper()) };
                }
                if (oConn.GetDataTable(SQL.ToString(), iParams).Rows.Count > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception Exc)
            {
                throw Exc;
            }           
        }

        /// <summary>
        /// Lists active classes (RCM_Active_YN = 'Y') sorted by name. An entity id of 0 lists every
        /// entity's classes, while any other id, negative ones included, filters on that id, unlike
        /// the &gt; 0 tests in the mapping reads.
        /// </summary>
        public DataTable DB_Read_RM_Class_Data(int I_EntityId)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                 SQL.AppendLine("SELECT RCM_ID, RCM_Name FROM RM_Class_Master WHERE RCM_Active_YN = 'Y'");
				if (I_EntityId != 0)
                {
                    SQL.AppendLine(" AND RCM_Entity_ID = " + I_EntityId.ToString());
                }
                SQL.AppendLine(" ORDER BY RCM_Name");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception Exc)
            { throw Exc; }
        }

        /// <summary>
        /// Lists dealers together with their DealerMisc columns under display names, optionally
        /// narrowed to an RM group or a single dealer, and to one entity. Extra columns depend on
        /// the SSD flag, which is trimmed and matched as Y or YES in any case, and on the licensee
        /// string, which must match exactly.
        /// </summary>
        public DataTable DB_Read_Dealers_Data(int I_EntityId, string I_EnableSSD, string I_strLicensee, int eDealerSetUpMode, string sRMGroup, string sRMGroupKey)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                List<IDbDataParameter> iParams = new List<IDbDataParameter>();
                SQL.AppendLine("SELECT DD.DealerId as [Id]," +
                                          "DD.DealerName," +
                                          "DD.PhoneNumber as [Ph. No]," +
                                          "DD.DealerActivationFlag as [Active]," +
                                          "DM.DealerType," +
                                          "DD.BookName," +
                                          "DM.Misc1 as [Long Name]," +
                                          "DM.Misc2 as [Address / Branch]," +
                                          "DM.Misc3 as [Fax No]," +
                                          "DM.Misc4 as [Email]," + 
                                          "DM.Misc5 as [Staff Id]");
                if (I_EnableSSD.Trim().ToUpper() == "YES" | I_EnableSSD.Trim().ToUpper() == "Y")
                {
                    SQL.AppendLine("," + "DM.Misc6 as [Sales Id]");
                }
                if (I_strLicensee == "CALDANO")
                {
                    SQL.AppendLine("," + "DM.Misc7 AS [RM_Class_ID]");
                }
                // *= is the Transact-SQL outer-join operator: every DealerDetails row is kept,
                // with nulls in the DealerMisc columns when no misc row exists.
                SQL.AppendLine(" " +
                                        "FROM DealerDetails DD,DealerMisc DM" +
                                        " WHERE DD.DealerId *= DM.DealerId");

                // selGroup keeps the dealers named in the group's RM_Group_Details rows, looked up
                // by key; selDealer keeps the one dealer named by sRMGroup; selall and any other
                // mode value add no condition.
                switch(eDealerSetUpMode)
                {
		            case (int)DealerSetUpMode.selGroup:
		                SQL.AppendLine(" AND DD.DealerName IN ( SELECT Rel_Manager_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details" + DB_Com_Methods.WNLC() + " WHERE RM_Group_Key=@RMGroupKey)");
                        iParams.Add(new SqlParameter("@RMGroupKey", (object)sRMGroupKey ?? string.Empty));
                        break;
                    case (int)DealerSetUpMode.selDealer:
                        SQL.AppendLine(" AND DD.DealerName ='" + Core_String.gFixSQLString(sRMGroup) + "'");
                        break;
                    case (int)DealerSetUpMode.selall:
                        break;
                }

                // An id of 0 reads the dealers of every entity; any other id, negative ones
                // included, filters on that id.
                if (I_EntityId != 0)
                {
                    SQL.AppendLine(" AND Dealer_Entity_id = " + I_EntityId.ToString());
                }
                SQL.AppendLine(" ORDER BY DD.DealerName");
                return oConn.GetDataTable(SQL.ToString(), iParams.ToArray());
            }
            catch (Exception Exc)
            { throw Exc; }
        }

        /// <summary>
        /// Checks in a fixed order whether a dealer is still referenced, and returns true only when
        /// O_strMsg ends up empty, meaning nothing blocks deleting or disabling the dealer. The
        /// order is: deals maturing after the server date, Login_RM_Map rows, RM_Group_Details
        /// rows, RM_Customer_Group_Map rows, then the tranche tables when the flag is exactly "Y".
        /// The message names the first reference found; for example, a dealer with only past deals
        /// and one Login_RM_Map row gets the login-mapping message and false.
        /// </summary>
        public bool Is_Dealer_Reference_Exist(string I_strDealerName, string I_strDealerID, ref string O_strMsg, string I_strCheckRMDealOrderReference)
        {
            DataTable oDeal_Dt = null;
            DataTable oRMGroup_Dt = null;
            DataTable oRMCusGrp_Dt = null;
            DataTable oRM_Dt = null;
            bool bFlag = false;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // Every lookup here matches on the dealer name. A null name is sent as '', so it
                // matches only rows with an empty name.
                SQL.AppendLine("SELECT DISTINCT DealerName as [RM],OptionMaturity FROM Deals WHERE DealerName =@DealerName");

                oDeal_Dt = oConn.GetDataTable(SQL.ToString(), new IDbDataParameter[] { new SqlParameter("@DealerName", (object)I_strDealerName ?? string.Empty) });

                SQL = new StringBuilder();
                SQL.AppendLine(" select DISTINCT Business_Unit as [RM] FROM DealsMisc where Business_Unit = @DealerName");
                oConn.GetDataTable(SQL.ToString(), new IDbDataParameter[] { new SqlParameter("@DealerName", (object)I_strDealerName ?? string.Empty) });

                SQL = new StringBuilder();
                SQL.AppendLine(" Select DISTINCT RGD.Rel_Manager_Name as [RM] FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD WHERE RGD.Rel_Manager_Name =@DealerName");

                oRMGroup_Dt = oConn.GetDataTable(SQL.ToString(), new IDbDataParameter[] { new SqlParameter("@DealerName", (object)I_strDealerName ?? string.Empty) });

                SQL = new StringBuilder();
                SQL.AppendLine(" Select DISTINCT CGM.Rel_Manager_Name as [RM] from " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map CGM WHERE CGM.Rel_Manager_Name =@DealerName");

                oRMCusGrp_Dt = oConn.GetDataTable(SQL.ToString(), new IDbDataParameter[] { new SqlParameter("@DealerName", (object)I_strDealerName ?? string.Empty) });

                SQL = new StringBuilder();
                SQL.AppendLine(" Select DISTINCT LRM.Rel_Manager_Name as [RM] from " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM WHERE LRM.Rel_Manager_Name =@DealerName");

                oRM_Dt = oConn.GetDataTable(SQL.ToString(), new IDbDataParameter[] { new SqlParameter("@DealerName", (object)I_strDealerName ?? string.Empty) });

                // Rows with a null OptionMaturity are skipped. The loop stops at the first
                // maturity later than the server's current date, with both dates passed through
                // Core_Date.PelroRioDate before the comparison, so a single live deal is enough to
                // block.
                if (oDeal_Dt.Rows.Count != 0)
                {
                    foreach (DataRow dRow in oDeal_Dt.Rows)
                    {
                        if (dRow["OptionMaturity"] != null && dRow["OptionMaturity"] != DBNull.Value)
                        {
                            if (Convert.ToDateTime(Core_Date.PelroRioDate(Convert.ToDateTime(dRow["OptionMaturity"]))) > Convert.ToDateTime(Core_Date.PelroRioDate(oConn.GetServerDateTime())))
                            {
                                bFlag = true;
                                break;
                            }
                            else
                            {
                                bFlag = false;
                            }
                        }
                    }
                    if (bFlag)
                    {
                        O_strMsg = "Active deals for Dealer/RM exists, can not delete/disable Dealer/RM";
                    }                    
                }
                else
                {
                    O_strMsg = "";
                }
                // The mapping tables are checked only when no live deal was found. Each later
                // check runs only when every earlier one found nothing, so O_strMsg ends up
                // holding a single reason.
                if (!bFlag)
                {
                    if (oRM_Dt.Rows.Count != 0)
                    {
                        O_strMsg = "Login RM Mapping exists, can not delete/disable Dealer/RM";

                    }
                    else
                    {
                        O_strMsg = "";
                        if (oRMGroup_Dt.Rows.Count != 0)
                        {
                            O_strMsg = "RM group exists, can not delete/disable Dealer/RM";

                        }
                        else
                        {
                            O_strMsg = "";
                            if (oRMCusGrp_Dt.Rows.Count != 0)
                            {
                                O_strMsg = "Customer(s) are mapped to RM, can not delete/disable Dealer/RM";

                            }
                            else
                            {
                                O_strMsg = "";
                                if (I_strCheckRMDealOrderReference == "Y")
                                {
                                    this.IS_Dealer_Reference_In_Tranche_Tables(I_strDealerName, I_strDealerID, O_strMsg);
                                }
                            }
                        }
                    }
                }

                if (O_strMsg.Length < 1)
                    return true;
                else
                    return false;

            }

            catch (Exception Exc)
            { throw Exc; }
        }
    }
}
