/*
 * Builds and runs the T-SQL that lists, searches and fills customer groups for this partial
 * data-access class. The three read methods build one query string, run it through an accessor
 * taken from PELRORIO_DB_FACTORY and return the resulting DataTable. The first two escape their
 * string inputs and may add a LIKE filter chosen by CustomerGroup_Customer_Search_RMnTLTEnum; the
 * third escapes only the group name. The two insert methods begin a transaction on oConn and add
 * the customers to the group through a helper. Then, depending on configuration flags, they build
 * relationship-manager mapping rows and end with a commit or a rollback. The oConn, SQL and
 * oCustomerRMMap fields are instance state that each call overwrites.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts;
using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.DataContracts.Customer_RM_Setup;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System.Text;

namespace PelroRio.DB_Provider.Customer_Group_Mapping
{
    public partial class DB_Customer_Group_Mapping
    {

        #region "Customer Group"

        /// <summary>
        /// Doubles every single quote so the value can sit between the quotes of a SQL string
        /// literal. For example, O'Neil becomes O''Neil. A null input comes back as null.
        /// </summary>
        private static string EscapeSqlLiteral(string I_strValue)
        {
            return I_strValue == null ? null : I_strValue.Replace("'", "''");
        }

        /// <summary>
        /// Lists the customers of one group with their BCFX, TLT, RM and allocation identifiers,
        /// optionally narrowed by one column chosen by I_optFilter. For optName, optTLTId and
        /// optAllocId, a blank or whitespace-only search string adds no filter, so the whole group
        /// is returned. For optBCFXId and optRMId there is no blank check, so an empty string gives
        /// LIKE '%%'. For the five listed options the search string must not be null, because each
        /// branch calls Trim or Contains on it. I_EntityID is not read.
        /// </summary>
        public DataTable DB_Get_Group_Customer_New_RMIdandTLTId(CustomerGroup_Customer_Search_RMnTLTEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID)
        {
            try
            {
                I_GroupName = EscapeSqlLiteral(I_GroupName);
                I_strSearchString = EscapeSqlLiteral(I_strSearchString);
                SQL = new StringBuilder();
                // The connection is opened on CommonDBName, but every table below is named as
                // database..table, so one query can join tables from several databases.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // These column aliases are the names callers read from the returned DataTable, and
                // all three read methods use the same ones.
                SQL.AppendLine("SELECT CG.Customerid [BCFX_ID],CDM.CDM_TLT_Id [TLT_ID],CDM.CDM_External_Id_1 [RM_ID],AH.AH_Allocation_Code [Allocation_Code],CG.CustomerName [Name] ");
                // NOLOCK hints make SQL Server read without shared locks, so rows that another
                // transaction is still changing can appear in the result.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG WITH (NOLOCK), ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..Customerdetails_Misc CDM WITH (NOLOCK), ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH WITH (NOLOCK) ");
                SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder CAH WITH (NOLOCK) ");
                // Comma joins with the conditions written here. CAH_Sequence_Id = 1 links each
                // customer only through its account-holder rows with sequence 1, which picks the
                // allocation code shown. The group name is compared exactly, after quote escaping.
                SQL.AppendLine(" WHERE CG.Customerid = CDM.CDM_Customer_ID AND CAH.CAH_Customer_ID = CDM.CDM_Customer_ID AND CAH.CAH_Sequence_Id = 1 AND CAH.CAH_Account_Holder_Id = AH.AH_ID AND CG.CustomerGroup='" + I_GroupName + "'");

                // An enum value outside the five cases adds neither a filter nor the ORDER BY
                // clause, so the rows come back in server order.
                switch (I_optFilter) 
                {
                    case CustomerGroup_Customer_Search_RMnTLTEnum.optName:
                        if (I_strSearchString.Trim().Length > 0)
                        {
                          // A search string that already holds % is used as the user's own
                          // pattern. Otherwise it is wrapped for a contains match. For example,
                          // Smi becomes LIKE '%Smi%', while Smi% stays LIKE 'Smi%' and matches
                          // only names starting with Smi.
                          if (I_strSearchString.Contains("%")== true)
                            {
                                SQL.AppendLine(" AND CG.CustomerName LIKE '" + I_strSearchString + "'");
                            }
                          else
                            {
                                SQL.AppendLine(" AND CG.CustomerName LIKE '%" + I_strSearchString + "%'");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                        break;
                    // Unlike the name branch, this branch runs even for an empty search string,
                    // which yields LIKE '%%' on CustomerID.
                    case CustomerGroup_Customer_Search_RMnTLTEnum.optBCFXId:
                      if (I_strSearchString.Contains("%") == true)
                        {
                            SQL.AppendLine(" AND CG.CustomerID LIKE '" + I_strSearchString + "'");
                        }
                      else
                        {
                            SQL.AppendLine(" AND CG.CustomerID LIKE '%" + I_strSearchString + "%'");
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                        break;
                    // Filters on CDM_External_Id_1, the column returned as RM_ID. As with the BCFX
                    // branch, there is no blank-string check here.
                    case CustomerGroup_Customer_Search_RMnTLTEnum.optRMId:
                       if (I_strSearchString.Contains("%") == true)
                        {
                            SQL.AppendLine(" AND CDM.CDM_External_Id_1 LIKE '" + I_strSearchString + "'");
                        }
                       else
                        {
                            SQL.AppendLine(" AND CDM.CDM_External_Id_1 LIKE '%" + I_strSearchString + "%'");
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                        break;
                    // Filters on CDM_TLT_Id, which is returned as TLT_ID. A blank search string
                    // skips the filter and keeps only the ordering.
                    case CustomerGroup_Customer_Search_RMnTLTEnum.optTLTId:
                        if (I_strSearchString.Trim().Length > 0)
                        {
                            if (I_strSearchString.Contains("%") == true)
                            {
                                SQL.AppendLine(" AND CDM.CDM_TLT_Id LIKE '" + I_strSearchString + "'");
                            }
                            else
                            {
                                SQL.AppendLine(" AND CDM.CDM_TLT_Id LIKE '%" + I_strSearchString + "%'");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                        break;
                    // Filters on the allocation code from the account holder reached through the
                    // sequence-1 link in the WHERE clause above.
                    case CustomerGroup_Customer_Search_RMnTLTEnum.optAllocId:
                        if (I_strSearchString.Trim().Length > 0)
                        {
                            if (I_strSearchString.Contains("%") == true)
                            {
                                SQL.AppendLine(" AND AH.AH_Allocation_Code LIKE '" + I_strSearchString + "'");
                            }
                            else
                            {
                                SQL.AppendLine(" AND AH.AH_Allocation_Code LIKE '%" + I_strSearchString + "%'");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                        break;
                }
               
                // AppendLine puts a newline between the pieces, and T-SQL treats it as whitespace,
                // so the joined text forms one statement.
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception objErr)
            {
                throw objErr;
            }
            finally
            {

            }

        }

        /// <summary>
        /// Same search as the method above, but over CustomerGroup_MassMarket, with the accessor
        /// opened on DCDDBName. The filter branches and their blank-string and % rules match the
        /// method above exactly. I_EntityID is not read here either.
        /// </summary>
        public DataTable DB_Get_Group_Customer_New_Mass_Market_RMIdandTLTId(CustomerGroup_Customer_Search_RMnTLTEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID)
        {
            try
            {
                I_GroupName = EscapeSqlLiteral(I_GroupName);
                I_strSearchString = EscapeSqlLiteral(I_strSearchString);
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("SELECT CG.Customerid [BCFX_ID],CDM.CDM_TLT_Id [TLT_ID],CDM.CDM_External_Id_1 [RM_ID],AH.AH_Allocation_Code [Allocation_Code],CG.CustomerName [Name] ");
                // This query has no Customer_Account_Holder table. Account holders are reached
                // through the name join in the WHERE clause instead.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_MassMarket CG WITH (NOLOCK), " + PELRORIO_DBN.Instance().CustomerDbName + "..Customerdetails_Misc CDM WITH (NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH WITH (NOLOCK)  ");
                // Account holders are matched by name, so a customer whose name equals several
                // AH_Name values yields one row per match, each with its own allocation code.
                SQL.AppendLine(" WHERE CG.Customerid = CDM.CDM_Customer_ID AND CG.CustomerName = AH.AH_Name AND CG.CustomerGroup='" + I_GroupName + "'");

                switch (I_optFilter)
                {
                    case CustomerGroup_Customer_Search_RMnTLTEnum.optName:
                        if (I_strSearchString.Trim().Length > 0)
                        {
                            if (I_strSearchString.Contains("%") == true)
                            {
                                SQL.AppendLine(" AND CG.CustomerName LIKE '" + I_strSearchString + "'");
                            }
                            else
                            {
                                SQL.AppendLine(" AND CG.CustomerName LIKE '%" + I_strSearchString + "%'");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                        break;
                    case CustomerGroup_Customer_Search_RMnTLTEnum.optBCFXId:
                        if (I_strSearchString.Contains("%") == true)
                        {
                            SQL.AppendLine(" AND CG.CustomerID LIKE '" + I_strSearchString + "'");
                        }
                        else
                        {
                            SQL.AppendLine(" AND CG.CustomerID LIKE '%" + I_strSearchString + "%'");
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                        break;
                    case CustomerGroup_Customer_Search_RMnTLTEnum.optRMId:
                        if (I_strSearchString.Contains("%") == true)
                        {
                            SQL.AppendLine(" AND CDM.CDM_External_Id_1 LIKE '" + I_strSearchString + "'");
                        }
                        else
                        {
                            SQL.AppendLine(" AND CDM.CDM_External_Id_1 LIKE '%" + I_strSearchString + "%'");
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                        break;
                    case CustomerGroup_Customer_Search_RMnTLTEnum.optTLTId:
                        if (I_strSearchString.Trim().Length > 0)
                        {
                            if (I_strSearchString.Contains("%") == true)
                            {
                                SQL.AppendLine(" AND CDM.CDM_TLT_Id LIKE '" + I_strSearchString + "'");
                            }
                            else
                            {
                                SQL.AppendLine(" AND CDM.CDM_TLT_Id LIKE '%" + I_strSearchString + "%'");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                        break;
                    case CustomerGroup_Customer_Search_RMnTLTEnum.optAllocId:
                        if (I_strSearchString.Trim().Length > 0)
                        {
                            if (I_strSearchString.Contains("%") == true)
                            {
                                SQL.AppendLine(" AND AH.AH_Allocation_Code LIKE '" + I_strSearchString + "'");
                            }
                            else
                            {
                                SQL.AppendLine(" AND AH.AH_Allocation_Code LIKE '%" + I_strSearchString + "%'");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                        break;
                }

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception objErr)
            {
                throw objErr;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns every customer of a group with the same five columns as the searches and applies
        /// no filter. I_optFilter, I_strSearchString and I_EntityID are not read. There is no ORDER
        /// BY, so row order is whatever the server returns.
        /// </summary>
        public DataTable DB_Get_Group_Customer_RMIdandTLTId(CustomerGroup_Customer_Search_RMnTLTEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID)
        {
            string l_strSQLQuery = "";
            try
            {
                I_GroupName = EscapeSqlLiteral(I_GroupName);
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                l_strSQLQuery = "SELECT CG.Customerid [BCFX_ID],CDM.CDM_TLT_Id [TLT_ID],CDM.CDM_External_Id_1 [RM_ID],AH.AH_Allocation_Code [Allocation_Code],CG.CustomerName [Name] ";
                l_strSQLQuery = l_strSQLQuery + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG  WITH (NOLOCK), " + PELRORIO_DBN.Instance().CustomerDbName + "..Customerdetails_Misc CDM WITH (NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH WITH (NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder CAH WITH (NOLOCK) ";
                // These joins match the first search method, including the sequence-1
                // account-holder link, so both return the same rows for a group when no filter
                // applies.
                l_strSQLQuery = l_strSQLQuery + " WHERE CG.Customerid = CDM.CDM_Customer_ID AND CAH.CAH_Customer_ID = CDM.CDM_Customer_ID AND CAH.CAH_Account_Holder_Id = AH.AH_ID AND CAH.CAH_Sequence_Id = 1 AND  CG.CustomerGroup='" + I_GroupName + "'";

                return oConn.GetDataTable(l_strSQLQuery);

            }
            catch (Exception objErr)
            {
                throw objErr;
            }
            finally
            {
            }

        }

        /// <summary>
        /// Adds the given customers to a group and, if configured, creates their RM mappings, all
        /// in one transaction. O_strErrMsg is an ordinary parameter, so the message reaches the
        /// caller only as the return value. If the group insert returns false, the transaction
        /// rolls back and the passed-in O_strErrMsg comes back unchanged. Once that insert
        /// succeeds, the mapping outcome only sets the returned message and the work is still
        /// committed.
        /// </summary>
        public string DB_Insert_Customer_Into_Customer_Group(string I_strCustomerGroupName, string I_strSetLatest, string O_strErrMsg, CustomerGroupData[] I_CustomerGroup, long I_EntityId, string strAPUser, string strIPAddress, PelroRio.DataContracts.Customer_Group_Mapping.ConfigVariable_Data oConfig)
        {
            DataTable objDt = null;
            int i = 0;
            int l_intDetailsCnt = 0;
            RM_Map[] RM_Details = null;
            bool blnCommitTransaction = false;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Begins the transaction that every later write shares, because oConn is passed to
                // each helper below.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                if (DB_Insert_Group_Customers(I_strCustomerGroupName, strAPUser, strIPAddress, I_strSetLatest, I_CustomerGroup, oConfig, oConn, System.Convert.ToString(I_EntityId)))
                {
                    // The commit is decided here. Both branches below keep it true, so a failed RM
                    // mapping step changes only the message.
                    blnCommitTransaction = true;
                    // With group-based mapping on, no per-customer RM rows are written here.
                    if(oConfig.sEnableGroupBasedMapping == "Y")
                    {
                        blnCommitTransaction = true;
                    }
                    else
                    {
                        if (oConfig.sAutoRefreshLRCForNewCustomer == "Y")
                        {
                            // The bulk path is taken when the accessor reports RCM_ID as an
                            // identity column and the array has more than one element. It passes
                            // only the first element's id and name, together with the group name.
                            if (oConn.IsIdentitySet("RM_Customer_Group_Map", "RCM_ID") && I_CustomerGroup.Length > 1)
                            {
                                if(DB_Blk_CustomerGroup_RM_Mapping_Insert(I_strCustomerGroupName, System.Convert.ToString(I_CustomerGroup[0].CustomerId), System.Convert.ToString(I_CustomerGroup[0].CustomerName), I_EntityId, strAPUser, oConfig, oConn))
                                {
                                    O_strErrMsg = "";
                                }
                                else
                                {
                                    O_strErrMsg = "No data found for customer RM mapping";
                                }

                            }
                            else if (DB_RM_Data_For_CustomerMap(I_strCustomerGroupName, true, oConfig, ref objDt, oConn))
                            {
                                l_intDetailsCnt = 0;

                                // i runs from 0 to Length - 2, so the array's last element gets no
                                // mappings. Each processed customer gets one mapping per RM row.
                                // For example, three customers and two RM rows give i = 0 and 1
                                // and four mappings.
                                for (i = 0; i <= I_CustomerGroup.Length - 2; i++)
                                {
                                    foreach (DataRow dr in objDt.Rows)
                                    {
                                        l_intDetailsCnt = l_intDetailsCnt + 1;
                                        // The array is resized to count + 1 on every row, so it
                                        // always ends with one unfilled slot. After four mappings
                                        // its length is five and RM_Details[4] is null.
                                        Array.Resize(ref RM_Details, l_intDetailsCnt + 1);
                                        RM_Details[l_intDetailsCnt - 1] = new RM_Map();
                                        RM_Details[l_intDetailsCnt - 1].Access_Type = DB_Com_Methods.Get_Record_Value(dr, "Access_Type");
                                        RM_Details[l_intDetailsCnt - 1].Created_By = strAPUser;
                                        RM_Details[l_intDetailsCnt - 1].Customer_Group_Name = I_strCustomerGroupName;
                                        RM_Details[l_intDetailsCnt - 1].Customer_GS_Type = DB_Com_Methods.Get_Record_Value(dr, "Customer_GS_Type");
                                        RM_Details[l_intDetailsCnt - 1].Customer_Name = Core_String.gFixSQLString(I_CustomerGroup[i].CustomerName);
                                        RM_Details[l_intDetailsCnt - 1].RM_Group_Name = Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(dr, "RM_Group_Name"));
                                        RM_Details[l_intDetailsCnt - 1].RM_GS_Type = DB_Com_Methods.Get_Record_Value(dr, "RM_GS_Type");
                                        RM_Details[l_intDetailsCnt - 1].RM_Manager_Name = Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(dr, "Rel_Manager_Name"));
                                        // Convert.ToDateTime throws on a DBNull value. That
                                        // exception goes to the catch below, which rolls back the
                                        // whole transaction.
                                        RM_Details[l_intDetailsCnt - 1].Valid_From = Core_Date.PelroRioDate(Convert.ToDateTime(dr["Valid_From"]));
                                        RM_Details[l_intDetailsCnt - 1].Valid_To = Core_Date.PelroRioDate(Convert.ToDateTime(dr["Valid_To"]));

                                        // This accepts Y exactly, or YES in any letter case. A
                                        // lowercase y alone does not store the ids.
                                        if(oConfig.sStoreIDFieldsInLRCMappingTables == "Y" || oConfig.sStoreIDFieldsInLRCMappingTables.ToUpper() == "YES")
                                        {
                                            RM_Details[l_intDetailsCnt - 1].Customer_ID = I_CustomerGroup[i].CustomerId.ToString();
                                            RM_Details[l_intDetailsCnt - 1].RM_ID = DB_Com_Methods.Get_Record_Value(dr, "RM_Id");
                                        }

                                    }

                                }

                                // The header record carries empty group and manager names, plus
                                // the acting user and IP address that go with the batch insert.
                                RM_Customer_Group_Map_Data objIBData = new RM_Customer_Group_Map_Data();
                                objIBData.RM_Group_Name = "";
                                objIBData.Rel_Manager_Name = "";
                                objIBData.UserID = strAPUser;
                                objIBData.IPAddress = strIPAddress;

                                oCustomerRMMap = new DB_Provider.Customer_RM_Setup.DB_CustomerRMSetup();
                                // The insert runs on the same oConn, so its rows commit or roll
                                // back together with the group insert.
                                if(oCustomerRMMap.DB_Insert_CustomerRM_Map(RM_Details, objIBData, I_EntityId, oConn))
                                {
                                    O_strErrMsg = "";
                                }
                                else
                                {
                                    O_strErrMsg = "No data found for customer RM mapping";
                                }
                                

                            }
                            else
                            {
                                O_strErrMsg = "No data found for customer RM mapping";
                            }

                        }

                    }

                    

                }

                // This is the single place where the transaction ends on the normal path.
                if (blnCommitTransaction == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    oConn.RollBackTransaction(true);
                }

                return O_strErrMsg;
            }
            catch (Exception objErr)
            {
                // Any exception, including one thrown inside a helper, rolls back everything done
                // on oConn before it is rethrown.
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
                throw objErr;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Mass-market counterpart of the method above. Here the group insert helper is called
        /// without oConn, and the switch that skips RM mapping is sEnableGroupBasedAutoLRMap. The
        /// message is returned the same way, and a false result from the group insert rolls back
        /// and returns the passed-in O_strErrMsg.
        /// </summary>
        public string DB_Insert_Customer_Into_Customer_Group_Mass_Market(string I_strCustomerGroupName, string I_strSetLatest, string O_strErrMsg, CustomerGroupData[] I_CustomerGroup, long I_EntityId, string strAPUser, string strIPAddress, PelroRio.DataContracts.Customer_Group_Mapping.ConfigVariable_Data oConfig)
        {
            RM_Map[] dtMCustomers = null;
            // This empty table is passed by reference to DB_RM_Data_For_CustomerMap, which can
            // fill or replace it before its rows are turned into RM_Map objects.
            DataTable dtMCustomersTable = new DataTable("test");
            DataTable objDt = null;
            int i = 0;
            
            int l_intDetailsCnt = 0;
            RM_Map[] RM_Details = null;
            bool blnCommitTransaction = false;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // The commit decision rests on this helper's result, just as in the method above.
                if (DB_Insert_Group_Customers_Mass_Market(I_strCustomerGroupName, I_strSetLatest, I_CustomerGroup, strAPUser, strIPAddress, oConfig))
                {
                    blnCommitTransaction = true;
                    if (oConfig.sEnableGroupBasedAutoLRMap == "Y")
                    {
                        blnCommitTransaction = true;
                    }
                    else
                    {
                        if (oConfig.sAutoRefreshLRCForNewCustomer == "Y")
                        {
                            if (oConn.IsIdentitySet("RM_Customer_Group_Map", "RCM_ID"))
                            {

                                for (i = 0; i <= dtMCustomers.Length - 2; i++)
                                {
                                    if(DB_Blk_CustomerGroup_RM_Mapping_Insert(I_strCustomerGroupName, System.Convert.ToString(dtMCustomers[i].Customer_ID), System.Convert.ToString(dtMCustomers[i].Customer_Name), I_EntityId, strAPUser, oConfig, oConn))
                                    {
                                       O_strErrMsg = "";
                                        if (blnCommitTransaction == true)
                                        {
                                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                        }
                                        else
                                        {
                                            oConn.RollBackTransaction(true);
                                        }



                                    }
                                    else
                                    {
                                        O_strErrMsg = "No data found for customer RM mapping";
                                        if (blnCommitTransaction == true)
                                        {
                                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                        }
                                        else
                                        {
                                            oConn.RollBackTransaction(true);
                                        }
                                    }


                                }

                            }
                           // The boolean result of this call is ignored. Whether to build mappings
                           // is decided by the row count of the converted array instead.
                           DB_RM_Data_For_CustomerMap(I_strCustomerGroupName, true, oConfig, ref dtMCustomersTable, oConn);
                            // The ToList<RM_Map> extension turns the table's rows into RM_Map
                            // objects, and the array of these drives the loop below.
                            dtMCustomers = dtMCustomersTable.ToList<RM_Map>().ToArray();
                            if (dtMCustomers.Length!=0)
                            {
                                l_intDetailsCnt = 0;

                                // As in the method above, the loop stops at Length - 2, so the
                                // last loaded row gets no mappings.
                                for (i = 0; i <= dtMCustomers.Length - 2; i++)
                                {
                                    foreach (DataRow dr in objDt.Rows)
                                    {
                                        l_intDetailsCnt = l_intDetailsCnt + 1;
                                        Array.Resize(ref RM_Details, l_intDetailsCnt + 1);
                                        RM_Details[l_intDetailsCnt - 1].Access_Type = dr["Access_Type"].ToString();
                                        RM_Details[l_intDetailsCnt - 1].Created_By = strAPUser;
                                        RM_Details[l_intDetailsCnt - 1].Customer_Group_Name = I_strCustomerGroupName;
                                        RM_Details[l_intDetailsCnt - 1].Customer_GS_Type = dr["Customer_GS_Type"].ToString();
                                        RM_Details[l_intDetailsCnt - 1].Customer_Name = Core_String.gFixSQLString(dtMCustomers[i].Customer_Name);
                                        RM_Details[l_intDetailsCnt - 1].RM_Group_Name = Core_String.gFixSQLString(dr["RM_Group_Name"].ToString());
                                        RM_Details[l_intDetailsCnt - 1].RM_GS_Type = dr["RM_GS_Type"].ToString();
                                        RM_Details[l_intDetailsCnt - 1].RM_Manager_Name = Core_String.gFixSQLString(dr["Rel_Manager_Name"].ToString());
                                        RM_Details[l_intDetailsCnt - 1].Valid_From = Core_Date.PelroRioDate(Convert.ToDateTime(dr["Valid_From"].ToString()));
                                        RM_Details[l_intDetailsCnt - 1].Valid_To = Core_Date.PelroRioDate(Convert.ToDateTime(dr["Valid_To"].ToString()));

                                        // Unlike the method above, only an exact Y stores the ids
                                        // here. YES in any case does not.
                                        if (oConfig.sStoreIDFieldsInLRCMappingTables == "Y")
                                        {
                                            RM_Details[l_intDetailsCnt - 1].Customer_ID = dtMCustomers[i].Customer_ID;
                                            RM_Details[l_intDetailsCnt - 1].RM_ID = DB_Com_Methods.Get_Record_Value(dr, "RM_Id");
                                        }

                                    }

                                }

                                // Same header setup as the method above: empty names plus the
                                // acting user and IP.
                                RM_Customer_Group_Map_Data objIBData = new RM_Customer_Group_Map_Data();
                                objIBData.RM_Group_Name = "";
                                objIBData.Rel_Manager_Name = "";
                                objIBData.UserID = strAPUser;
                                objIBData.IPAddress = strIPAddress;

                                oCustomerRMMap = new DB_Provider.Customer_RM_Setup.DB_CustomerRMSetup();
                                if(oCustomerRMMap.DB_Insert_CustomerRM_Map(RM_Details, objIBData, I_EntityId, oConn))
                                {
                                    O_strErrMsg = "";
                                }
                                else
                                {
                                    O_strErrMsg = "No data found for customer RM mapping";
                                }
                                
                                

                            }
                            else
                            {
                                // An empty result from the RM data load ends up here. The
                                // transaction is still committed below, because the commit flag
                                // was set when the group insert succeeded.
                                O_strErrMsg = "No data found for customer RM mapping";
                            }

                        }

                    }
                    



                }

                // The end of the normal path, using the flag set after the group insert.
                if (blnCommitTransaction == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    oConn.RollBackTransaction(true);
                }

                return O_strErrMsg;
            }
            catch (Exception objErr)
            {
                // Rolls back and rethrows on any exception, as the method above does.
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
                throw objErr;
            }
            finally
            {

            }

        }
        #endregion
    }
}
