/*
 * Data access for customer group membership: it searches customers for mapping, reads a customer's
 * AIO account number, checks and records group membership, removes customers from a group, and
 * keeps CustomerDetails.BranchNo equal to the customer's latest ARM code. Every method reassigns
 * the shared SQL and oConn fields before using them, so calls on one instance must not overlap.
 * Removal runs inside one transaction. Per customer it writes an audit entry, deletes the RM map
 * and CustomerGroup rows, then calls Set_ARM_Code_Latest with the open connection. That call reads
 * the newest remaining group through DB_ARM_Code_Get_Latest and writes it through
 * DB_ARM_Code_Set_Latest, so all of these writes share the caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.Customer_Group_Mapping;

namespace PelroRio.DB_Provider.Customer_Group_Mapping
{
    public partial class DB_Customer_Group_Mapping
    {
        /// <summary>
        /// Returns customers matching I_strSearchText on the column chosen by
        /// I_CustomerSearchFilter. The four tables are listed comma-separated in FROM, and their
        /// join conditions are appended after the filter's WHERE clause. SELECT DISTINCT collapses
        /// the duplicate rows the joins can produce. When Unmapp is true, customers already in
        /// Cust_Group_Name are left out. A nonzero I_Entity_ID limits the result to that entity.
        /// </summary>
        public DataTable DB_Get_Search_Result_UnMapRMandTLT_IXVITO(string I_strSearchText, int I_Entity_ID, CustomerSearchFilterRMandTLT I_CustomerSearchFilter, string Cust_Group_Name, Boolean Unmapp)
        {
            SQL = new StringBuilder();          
            try
            {
                // The accessor is opened on the common database, but every table name carries its
                // database prefix, so the query also reaches the customer database tables through
                // this one connection.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT DISTINCT ");

                // The AIO account number column appears in the result only when searching by that
                // filter, so the result's columns vary with the filter.
                if (I_CustomerSearchFilter == CustomerSearchFilterRMandTLT.AIOAccountNo)
                {
                    SQL.AppendLine("CDM.CDM_AIO_Account_No [AIO_Account_No] ,");
                }
                SQL.AppendLine(" CD.CustomerId [BCFX_ID] ,CDM_TLT_Id [TLT_ID],CDM_External_id_1 [RM_ID] ");             
                // The allocation code column is selected only when Account_Holder actually has it,
                // which lets the same query run on schemas without that column.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Account_Holder", "AH_Allocation_Code"))
                {
                    SQL.AppendLine(" ,AH.AH_Allocation_Code [Allocation_Code] ");
                }
                SQL.AppendLine(" ,CD.CustomerName [Name] , CD.CustomerId ,CD.CustomerName ");
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD" + DB_Com_Methods.WNLC() + "  ," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM" + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder CAH " + DB_Com_Methods.WNLC());
              
                // Null search text is treated as empty, which gives the pattern "%%" and matches
                // every non-null value of the filtered column.
                string strSearchText = I_strSearchText ?? "";
                // Text with a '%' after the first character is used as typed. Any other text is
                // wrapped in '%'. For example, "AB%" stays "AB%", "AB" becomes "%AB%", and "%AB"
                // (the '%' is at index 0, which is not > 0) becomes "%%AB%".
                string strSearchPattern = strSearchText.IndexOf("%") > 0 ? strSearchText : "%" + strSearchText + "%";

                switch (I_CustomerSearchFilter)
                {
                    case CustomerSearchFilterRMandTLT.AIOAccountNo:
                        // Each case must supply the WHERE keyword itself, because the join
                        // conditions appended after the switch begin with "And".
                        SQL.AppendLine(" WHERE ");
                        SQL.AppendLine(" CD.CustomerId = CDM.CDM_Customer_ID");
                        SQL.AppendLine(" AND CDM.CDM_AIO_Account_No LIKE @SearchText");
                        break;

                    case CustomerSearchFilterRMandTLT.Name:
                        SQL.AppendLine(" WHERE CustomerName LIKE @SearchText");
                        break;

                    case CustomerSearchFilterRMandTLT.BCFXId:
                        SQL.AppendLine(" WHERE CustomerID LIKE @SearchText");
                        break;

                    case CustomerSearchFilterRMandTLT.TLTId:
                        SQL.AppendLine(" WHERE CDM.CDM_TLT_Id LIKE @SearchText");
                        break;

                    case CustomerSearchFilterRMandTLT.RMId:
                        SQL.AppendLine(" WHERE CDM.CDM_External_id_1 LIKE @SearchText");
                        break;

                    case CustomerSearchFilterRMandTLT.AllocCode:
                        SQL.AppendLine(" WHERE AH.AH_Allocation_Code LIKE @SearchText");
                        break;
                }
                // Every filter binds the same @SearchText parameter, so only one parameter is
                // needed whichever case was chosen.
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@SearchText", strSearchPattern, DbType.String));
                // Supplies the join conditions for the comma-separated FROM list. The customer is
                // kept only through its account-holder link whose sequence id is '1'.
                SQL.AppendLine(" And CD.CustomerId = CDM.CDM_Customer_ID AND CAH.CAH_Customer_ID = CD.CustomerID AND CAH.CAH_Account_Holder_Id = AH.AH_ID AND CAH.CAH_Sequence_Id ='1' ");   
                // The subquery holds the customers already in the named group, and NOT IN drops
                // them. @Cust_Group_Name is bound only here, because only this text refers to it.
                if (Unmapp)
                {
                    SQL.AppendLine(" And CD.CustomerId not in (SELECT CG.Customerid FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG " + DB_Com_Methods.WNLC() + " , " + PELRORIO_DBN.Instance().CustomerDbName + "..Customerdetails_Misc CDM " + DB_Com_Methods.WNLC() + "  WHERE CG.Customerid = CDM.CDM_Customer_ID AND CG.CustomerGroup=@Cust_Group_Name) ");
                    parameters.Add(oConn.GetINParameter("@Cust_Group_Name", Cust_Group_Name, DbType.String));
                }
                // Zero means no entity restriction. Any other value is compared with
                // Customer_Entity_Id as a quoted string.
                if (I_Entity_ID != 0)
                {
                    SQL.AppendLine(" AND Customer_Entity_Id ='" + I_Entity_ID.ToString() + "'");
                }
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       

        /// <summary>
        /// To get AIO Account NO for the selected customer
        /// </summary>
        /// <param name="CustomerID">CustomerID</param>
        /// <param name="CustLongName">Customer Long Name to show in error message</param>
        public string DB_Get_AIO_Account_No(int CustomerID, ref string CustLongName, ConfigVariable_Data oConfig)
        {
            // Returns the AIO account number for CustomerID and passes the customer's LongName
            // back through CustLongName. If no row matches, it returns "" and leaves CustLongName
            // unchanged.
            DataTable DtTemp = new DataTable("dtCust");
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine(" SELECT CD.LongName");

                // The AIO account column is added to the SELECT only when the config flag is
                // exactly "Y".
                if (oConfig.CaptureAIOAccountNoInCustomerSetup == "Y")
                {
                    SQL.AppendLine(",CDM.CDM_AIO_Account_No");
                }                
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM " + DB_Com_Methods.WNLC() + " , ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC());
                // CustomerID is an int, so its text is digits only before it is quoted into the
                // filter.
                SQL.AppendLine(" WHERE CDM_Customer_ID = '" + CustomerID.ToString() + "'");
                SQL.AppendLine(" AND CD.CustomerID =CDM.CDM_Customer_ID ");
                DtTemp = oConn.GetDataTable(SQL.ToString());

                if (DtTemp.Rows.Count > 0)
                {
                    // Only the first row is read, and the name reaches the caller through the ref
                    // parameter.
                    CustLongName = DB_Com_Methods.Get_Record_Value(DtTemp.Rows[0], "LongName");
                    return DB_Com_Methods.Get_Record_Value(DtTemp.Rows[0], "CDM_AIO_Account_No");
                }
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// to get the customer info from CustomerGroup
        /// </summary>
        public DataTable DB_Get_Cust_Info_From_CustomerGroup(int customerID, string CustomerGroup)
        {
            try
            {
                // Returns every column of the CustomerGroup rows for this customer and group. An
                // empty table means the customer is not in that group.
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup" + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE CustomerId ='" + customerID.ToString() + "'");
                SQL.AppendLine(" AND CustomerGroup =@CustomerGroup");

                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = oConn.GetINParameter("@CustomerGroup", CustomerGroup, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), parameters);      
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Queues one maker row per selected customer with Action_Type 'I' and runs all the INSERTs
        /// as one batch. I_ArrSelCust2 is read at the same index for PrimaryPool_YN, so it must be
        /// at least as long as the customer array. String values pass through gFixSQLString before
        /// they are quoted.
        /// </summary>
        public bool DB_insert_customer_into_CustomerGroup_Maker(CustomerGroupData[] I_ArrSelCustomer, CustomerGroupData[] I_ArrSelCust2, string I_CustomerGroup)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                // The loop stops at Length - 2, so the last array element is never inserted. With
                // 3 elements, indexes 0 and 1 are written. With 0 or 1 elements nothing is
                // appended and an empty batch is executed.
                for (int i = 0; i <= I_ArrSelCustomer.Length - 2; i++)
                {
                    SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_Maker ");
                    SQL.AppendLine("( ");
                    SQL.AppendLine(" CustomerId ,CustomerName ,CustomerGroup ,Action_Type ,Created_at,Created_by,PrimaryPool_YN");
                    SQL.AppendLine(" )");
                    SQL.AppendLine(" VALUES");
                    SQL.AppendLine(" ( ");
                    SQL.AppendLine(" '" + I_ArrSelCustomer[i].CustomerId.ToString() + "',");
                    SQL.AppendLine(" '" + Core_String.gFixSQLString(I_ArrSelCustomer[i].CustomerName) + "' ,");
                    SQL.AppendLine(" '" + Core_String.gFixSQLString(I_CustomerGroup) + "',");
                    SQL.AppendLine(" 'I','" + I_ArrSelCustomer[i].Created_At.ToString() + "',");
                    SQL.AppendLine(" '" + Core_String.gFixSQLString(I_ArrSelCustomer[i].Created_By) + "',");
                    SQL.AppendLine(" '" + Core_String.gFixSQLString(I_ArrSelCust2[i].PrimaryPool_YN) + "' ");
                    SQL.AppendLine(" ) ");
                }

                // Returns whatever ExecuteSQL reports for the whole batch. There is no per-row
                // result.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when any selected customer is already linked to I_Selected_Group.
        /// strDuplicateCust is a by-value string, so the comma-separated list built here is not
        /// seen by the caller. A non-empty value passed in makes the result true, and in
        /// maker-checker mode it also skips the live-table check.
        /// </summary>
        public bool IsDuplicate(CustomerGroupData[] I_Selected_Cust, CustomerGroupData[] I_Selected_Cust2, string I_Selected_Group,string I_EnableCustomerGroupMakerChecker,string strDuplicateCust)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // With maker-checker on ("Y"), pending maker rows are matched by CustomerName.
                // Only when none of them match is the live CustomerGroup table checked by
                // CustomerId. Otherwise only the live table is checked, using I_Selected_Cust.
                if (I_EnableCustomerGroupMakerChecker == "Y")
                {
                    // Like the insert loop, this stops at Length - 2 and skips the last element of
                    // the array.
                    for (int i = 0; i <= I_Selected_Cust2.Length - 2; i++)
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine("Select CustomerName,CustomerGroup FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_Maker " + DB_Com_Methods.WNLC());
                        SQL.AppendLine(" WHERE CustomerName=@CustomerName");
                        SQL.AppendLine(" AND CustomerGroup=@I_Selected_Group");
                        IDbDataParameter[] parameters = new IDbDataParameter[2];
                        parameters[0] = oConn.GetINParameter("@CustomerName", I_Selected_Cust2[i].CustomerName, DbType.String);
                        parameters[1] = oConn.GetINParameter("@I_Selected_Group", I_Selected_Group, DbType.String);
                        if (oConn.GetDataTable(SQL.ToString(), parameters).Rows.Count > 0)
                        {
                            // Builds a comma-separated list. For example, the first hit gives "A"
                            // and the next gives "A, B".
                            strDuplicateCust = (string.IsNullOrEmpty(strDuplicateCust) ? "" : strDuplicateCust + ", ") + I_Selected_Cust2[i].CustomerName;
                        }
                    }
                    if (string.IsNullOrEmpty(strDuplicateCust))
                    {
                        for (int count = 0; count <= I_Selected_Cust2.Length - 2; count++)
                        {
                            SQL = new StringBuilder();
                            // CustomerGroup has no database prefix here, so it resolves in the
                            // database the DCDDBName accessor connects to.
                            SQL.AppendLine(" Select CustomerId,CustomerGroup FROM CustomerGroup " + DB_Com_Methods.WNLC());
                            SQL.AppendLine(" WHERE CustomerId='" + Core_String.gFixSQLString(I_Selected_Cust2[count].CustomerId.ToString()) + "'");
                            SQL.AppendLine(" AND CustomerGroup=@I_Selected_Group");
                            IDbDataParameter[] parameters = new IDbDataParameter[1];
                            parameters[0] = oConn.GetINParameter("@I_Selected_Group", I_Selected_Group, DbType.String);
                            if (oConn.GetDataTable(SQL.ToString(), parameters).Rows.Count > 0)
                            {
                                strDuplicateCust = (string.IsNullOrEmpty(strDuplicateCust) ? "" : strDuplicateCust + ", ") + I_Selected_Cust2[count].CustomerId.ToString();
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i <= I_Selected_Cust.Length - 2; i++)
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" Select CustomerId,CustomerGroup FROM CustomerGroup " + DB_Com_Methods.WNLC());
                        SQL.AppendLine(" WHERE CustomerId='" + Core_String.gFixSQLString(I_Selected_Cust[i].CustomerId.ToString()) + "'");
                        SQL.AppendLine(" AND CustomerGroup=@I_Selected_Group");
                        IDbDataParameter[] parameters = new IDbDataParameter[1];
                        parameters[0] = oConn.GetINParameter("@I_Selected_Group", I_Selected_Group, DbType.String);
                        if (oConn.GetDataTable(SQL.ToString(), parameters).Rows.Count > 0)
                        {
                            strDuplicateCust = (string.IsNullOrEmpty(strDuplicateCust) ? "" : strDuplicateCust + ", ") + I_Selected_Cust[i].CustomerId.ToString();
                        }
                    }
                }
                if (!string.IsNullOrEmpty(strDuplicateCust))
                {
                    return true;
                }               
                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
          /// <summary>
          /// Returns true when CustomerID already has a row for I_Selected_Group. Both values are
          /// bound as string parameters. The table name is unprefixed and resolves through the
          /// common database accessor opened here.
          /// </summary>
          public bool IsDuplicateCheckCustomerGroupMapping(string CustomerID, string I_Selected_Group)
         {
             try
             {
                 SQL = new StringBuilder();
                 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                 IDbDataParameter[] parameters = new IDbDataParameter[2];
                 SQL.AppendLine(" Select CustomerId,CustomerGroup FROM CustomerGroup " + DB_Com_Methods.WNLC());
                 SQL.AppendLine(" WHERE CustomerId=@CustomerID ");
                 SQL.AppendLine(" AND CustomerGroup=@I_Selected_Group ");
                 parameters[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                 parameters[1] = oConn.GetINParameter("@I_Selected_Group",I_Selected_Group, DbType.String);
                 if (oConn.GetDataTable(SQL.ToString(), parameters).Rows.Count > 0)
                     return true;
                 return false;

             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

        /// <summary>
        /// Removes each customer in I_Customers from I_GroupName inside one transaction that rolls
        /// back on error. For each customer it writes an audit record, deletes the RM map rows when
        /// blnRemoveMap is true, deletes the CustomerGroup row, and, unless the config says "N",
        /// recomputes the customer's latest ARM code. Any failed step sets blnDeleted to false,
        /// leaves the loop and rolls everything back. I_CustomerGroup is read by the same index i
        /// as I_Customers.
        /// </summary>
        public bool DB_Delete_Group_Customers(string I_EntityID, string I_GroupName, CustomerGroupData[] I_Customers,
            bool blnRemoveMap, bool blnSetLatest, CustomerGroupData[] I_CustomerGroup, string strAppUser, string strIPAddress, ConfigVariable_Data objconfig)
        {
            bool blnSuccess = false;
            bool blnIsCollateralExists = false;
            DataTable dtRMCustomerGrpMap = new DataTable();
            // One RM_Map object is created before the loop and refilled for every customer whose
            // map row is found.
            RM_Map oRMMap;

            bool blnStoreIdFieldinArchive = false;
            bool blnEnableCustomerRMMapHistory = false;

            oRMMap = new RM_Map();
            bool blnDeleted = false;

            StringBuilder strRMGrpMapDelete = new StringBuilder();

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Every statement and helper call below uses this oConn, so all of them take part
                // in this one transaction.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // This archive flag is set only for exactly "Y", while the copy of the ID fields
                // further down also accepts any case of "YES".
                if (objconfig.sStoreIDFieldsInLRCMappingTables == "Y")
                    blnStoreIdFieldinArchive = true;
                if (objconfig.sEnableCustomerRMMapHistory == "Y")
                    blnEnableCustomerRMMapHistory = true;

                // The bound is Length - 1, so the last element is skipped. With a single element
                // the loop never runs, blnDeleted stays false, and the transaction is rolled back.
                for (int i = 0; i < I_Customers.Length - 1; i++)
                {
                    if (blnRemoveMap)
                    {
                        // The RM map DELETE is appended to a builder that is never cleared. Each
                        // later execution therefore re-runs the deletes for the earlier customers,
                        // which then find no rows.
                        strRMGrpMapDelete.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WHERE Customer_Group_Name='" + Core_String.gFixSQLString(I_GroupName) + "' AND CustomerID='" + I_Customers[i].CustomerId.ToString() + "'");
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DefinitionDBName, "RM_Customer_Group_Map", "EntityID"))
                        {
                            strRMGrpMapDelete.AppendLine(" AND EntityID ='" + Core_String.gFixSQLString(I_EntityID) + "'");
                        }
                    }
                    SQL = new StringBuilder();
                    // SQL is rebuilt on every pass. That matters because DB_ARM_Code_Set_Latest
                    // sets the shared SQL field to null when it finishes.
                    SQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup WHERE CustomerGroup='" + Core_String.gFixSQLString(I_GroupName) + "' AND CustomerID = '" + I_Customers[i].CustomerId.ToString() + "'");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "EntityID"))
                    {
                        SQL.AppendLine(" AND EntityID ='" + Core_String.gFixSQLString(I_EntityID) + "'");
                    }

                    if (blnRemoveMap)
                    {
                        StringBuilder strSql = new StringBuilder();
                        List<IDbDataParameter> selParameters = new List<IDbDataParameter>();
                        // Reads the RM map row before it is deleted, so its values can go into the
                        // audit trail.
                        strSql.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WHERE Customer_Group_Name=@GroupName AND CustomerID='" + I_Customers[i].CustomerId.ToString() + "'");
                        selParameters.Add(oConn.GetINParameter("@GroupName", I_GroupName, DbType.String));
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "EntityID"))
                        {
                            strSql.AppendLine(" AND EntityID =@EntityID");
                            selParameters.Add(oConn.GetINParameter("@EntityID", I_EntityID, DbType.String));
                        }
                        dtRMCustomerGrpMap = oConn.GetDataTable(strSql.ToString(), selParameters.ToArray());
                        // If a map row exists, its first row feeds the RM map audit trail. If not,
                        // the customer group audit trail is written instead, unless collateral
                        // audit is turned off with "N".
                        if (dtRMCustomerGrpMap.Rows.Count > 0)
                        {
                            oRMMap.Access_Type = dtRMCustomerGrpMap.Rows[0]["Access_Type"].ToString();
                            oRMMap.Created_At = Core_Date.PelroRioDateTime(dtRMCustomerGrpMap.Rows[0]["Created_At"].ToString());
                            oRMMap.Created_By = dtRMCustomerGrpMap.Rows[0]["Created_By"].ToString();
                            oRMMap.Customer_Group_Name = Core_String.gFixSQLString(dtRMCustomerGrpMap.Rows[0]["Customer_Group_Name"].ToString());
                            oRMMap.Customer_GS_Type = dtRMCustomerGrpMap.Rows[0]["Customer_GS_Type"].ToString();
                            oRMMap.RM_GS_Type = dtRMCustomerGrpMap.Rows[0]["RM_GS_Type"].ToString();
                            
                            oRMMap.Customer_Name = "";
                            oRMMap.RCM_Id = dtRMCustomerGrpMap.Rows[0]["RCM_Id"].ToString();
                            oRMMap.RM_Group_Name = Core_String.gFixSQLString(dtRMCustomerGrpMap.Rows[0]["RM_Group_Name"].ToString());
                            oRMMap.RM_Manager_Name = Core_String.gFixSQLString(dtRMCustomerGrpMap.Rows[0]["Rel_Manager_Name"].ToString());
                            // Valid_To and Valid_From must hold values Convert.ToDateTime accepts.
                            // A value it cannot convert throws, which rolls the transaction back
                            // through the catch.
                            oRMMap.Valid_To = Core_Date.PelroRioDate(System.Convert.ToDateTime(dtRMCustomerGrpMap.Rows[0]["Valid_To"]));
                            oRMMap.Valid_From = Core_Date.PelroRioDate(System.Convert.ToDateTime(dtRMCustomerGrpMap.Rows[0]["Valid_From"]));

                            if (objconfig.sStoreIDFieldsInLRCMappingTables == "Y" || objconfig.sStoreIDFieldsInLRCMappingTables.ToUpper() == "YES")
                            {
                                oRMMap.Customer_ID = DB_Com_Methods.Get_Record_Value(dtRMCustomerGrpMap.Rows[0], "CustomerId");
                                oRMMap.RM_ID = DB_Com_Methods.Get_Record_Value(dtRMCustomerGrpMap.Rows[0], "RM_Id");
                            }

                            if (objconfig.sEnableCustomerRMMapHistory == "Y")
                            {
                                oRMMap.MainRM_YN = DB_Com_Methods.Get_Record_Value(dtRMCustomerGrpMap.Rows[0], "MainRM_YN");
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DefinitionDBName, "RM_Customer_Group_Map", "EntityID"))
                            {
                                oRMMap.EntityID = Convert.ToInt64(dtRMCustomerGrpMap.Rows[0]["EntityID"]);
                            }

                            oCustomerRMMap = new Customer_RM_Setup.DB_CustomerRMSetup();
                            // The audit write gets the open oConn, so it goes through the accessor
                            // that holds this transaction. Action "D" marks the record as a
                            // deletion.
                            if (oCustomerRMMap.DB_RM_Customer_Group_Map_AuditTrail(oRMMap, oRMMap.RM_Group_Name, oRMMap.Customer_Name, "D", strAppUser, strIPAddress, blnEnableCustomerRMMapHistory, blnStoreIdFieldinArchive, oConn))
                                blnSuccess = true;
                            else
                            {
                                blnDeleted = false;
                                break;
                            }
                        }
                        else
                        {
                            blnIsCollateralExists = true;

                            if (objconfig.sCollateralEnableAuditTrail == "N")
                                blnSuccess = true;
                            else
                            {
                                // Index i selects the matching entry of I_CustomerGroup for the
                                // audit record.
                                if (DB_CustomerGroup_AuditTrail("D", I_GroupName, strAppUser, strIPAddress, I_CustomerGroup, objconfig, oConn, i))
                                    blnSuccess = true;
                                else
                                {
                                    blnDeleted = false;
                                    break;
                                }
                            }
                        }
                        // Execution order is RM map deletes, then the CustomerGroup delete, then
                        // the ARM code update. A failure at any step stops the loop before the
                        // next customer.
                        if (blnSuccess)
                        {
                            if (oConn.ExecuteSQL(strRMGrpMapDelete.ToString()))
                            {
                                if (oConn.ExecuteSQL(SQL.ToString()))
                                {
                                    if (objconfig.sUpdateLatestARMCodeInCustomerSetup == "N")
                                    {
                                        blnDeleted = true;
                                        continue;
                                    }

                                    // Runs after the CustomerGroup row is gone, so the recomputed
                                    // ARM code reflects the customer's remaining groups.
                                    if (Set_ARM_Code_Latest(I_Customers[i].CustomerId, oConn))
                                    {
                                        blnDeleted = true;
                                        continue;
                                    }
                                    else
                                    {
                                        blnDeleted = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    blnDeleted = false;
                                    break;
                                }
                            }
                            else
                            {
                                blnDeleted = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Without blnRemoveMap, the audit record is written before the
                        // CustomerGroup delete, and a failed audit write stops everything.
                        if (DB_CustomerGroup_AuditTrail("D", I_GroupName, strAppUser, strIPAddress, I_CustomerGroup,objconfig,oConn, i))
                        {
                            if (oConn.ExecuteSQL(SQL.ToString()))
                            {
                                if (objconfig.sUpdateLatestARMCodeInCustomerSetup == "N")
                                {
                                    blnDeleted = true;
                                    continue;
                                }

                                if (Set_ARM_Code_Latest(I_Customers[i].CustomerId, oConn))
                                {
                                    blnDeleted = true;
                                    continue;
                                }
                                else
                                {
                                    blnDeleted = false;
                                    break;

                                }
                            }
                            else
                            {
                                blnDeleted = false;
                                break;

                            }
                        }
                        else
                        {
                            blnDeleted = false;
                            break;

                        }

                    }

                }
             
                    // blnDeleted holds the outcome of the last customer processed. The loop breaks
                    // on every failure, so true here means every processed customer succeeded.
                    if (blnDeleted)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack,true);
                        blnSuccess = true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                    }
                

                return blnSuccess;
            }
            catch (Exception ex)
            {
                // Any exception rolls the transaction back before it is rethrown.
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }

        /// <summary>
        /// Recomputes the customer's latest ARM code and stores it. A non-null I_dbConn becomes
        /// oConn, so both steps run inside the caller's transaction. With no connection, a common
        /// database accessor is created and passed down. Because that accessor is then non-null,
        /// DB_ARM_Code_Set_Latest does not open its own transaction here.
        /// </summary>
        public bool Set_ARM_Code_Latest(long I_lngCustomerID, IFINIQDBAccess I_dbConn)
        {
            string strARMCode = "";
            try
            {
                if (I_dbConn != null)
                {
                    oConn = I_dbConn;

                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                }
                strARMCode = DB_ARM_Code_Get_Latest(I_lngCustomerID, oConn);
                // When the customer has no remaining group, the ARM code is "" and BranchNo is set
                // to an empty string.
                return DB_ARM_Code_Set_Latest(I_lngCustomerID, Core_String.gFixSQLString(strARMCode), oConn);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To get the latest customer group (ARM Code) of the customer
        /// </summary>
        public string DB_ARM_Code_Get_Latest(long I_lngCustomerID, IFINIQDBAccess I_dbConn = null)
        {
            // Returns the group of the most recent insert logged in CustomerGroup_Log, counting
            // only groups the customer still belongs to. Returns "" when there is none.
            string strARMCode;
            DataTable dtARMInfo = null;
            string sqlQry = null;

            try
            {
                strARMCode = "";

                if (I_dbConn != null)
                {
                    oConn = I_dbConn;

                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                }


                sqlQry = "";
                sqlQry = "SELECT DISTINCT CG1.CustomerGroup, CG1.Audit_Action_At";
                sqlQry += " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_Log CG1 " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().DCDDBName + ".. CustomerGroup_Log CG2 " + DB_Com_Methods.WNLC();
                // CG1 is self-joined to CG2 for the same customer and group. Because
                // CG1.Audit_Action_At >= CG2.Audit_Action_At, each CG1 row pairs with at least
                // itself, so every logged insert survives, and DISTINCT removes the repeats the
                // pairing produces.
                sqlQry += " WHERE CG1.Audit_Action_At >= CG2.Audit_Action_At";
                sqlQry += " AND CG1.CustomerID = '" + Core_String.gFixSQLString(I_lngCustomerID.ToString()) + "'";
                sqlQry += " AND CG1.CustomerID = CG2.CustomerID";
                sqlQry += " AND CG1.CustomerGroup = CG2.CustomerGroup";
                // Only insert ('I') log entries that carry new values ('N') are considered.
                sqlQry += " AND CG1.IUDType = 'I' AND CG2.IUDType = 'I'";
                sqlQry += " AND CG1.Old_New_Flag = 'N' AND CG2.Old_New_Flag = 'N'";
                // Limits the result to groups currently in CustomerGroup. For example, if G1 was
                // inserted at t1 and G2 at a later t2, the result is G2. After the customer is
                // removed from G2 in the same transaction, the result becomes G1.
                sqlQry += " AND CG1.CustomerGroup IN (SELECT DISTINCT CustomerGroup FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup " + DB_Com_Methods.WNLC() + " WHERE CustomerId='" + Core_String.gFixSQLString(I_lngCustomerID.ToString()) + "')";
                sqlQry += " ORDER BY CG1.Audit_Action_At DESC";

                dtARMInfo = oConn.GetDataTable(sqlQry);
                if (dtARMInfo.Rows.Count > 0)
                {
                    // Rows are ordered by time descending, so the first row holds the newest
                    // qualifying group.
                    strARMCode = DB_Com_Methods.Get_Record_Value(dtARMInfo.Rows[0], "CustomerGroup");

                }
                dtARMInfo = null;
                return strARMCode;

            }
            catch (Exception ex)
            {
                dtARMInfo = null;
                strARMCode = "";
                throw ex;
            }

        }

        /// <summary>
        /// Writes I_strCustomerGroup into CustomerDetails.BranchNo for the customer. It begins,
        /// commits and rolls back its own transaction only when no connection is passed in. With a
        /// caller's connection, it leaves transaction control to that caller.
        /// </summary>
        public bool DB_ARM_Code_Set_Latest(long I_lngCustomerID, string I_strCustomerGroup, IFINIQDBAccess I_dbConn)
        {
            bool blnInMyTransaction = false;

            try
            {
                if (I_dbConn != null)
                {
                    blnInMyTransaction = false;
                    oConn = I_dbConn;

                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    blnInMyTransaction = true;
                }

                if (blnInMyTransaction)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }


                SQL = new StringBuilder();
                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WRLC());
                // The group text is concatenated directly. Set_ARM_Code_Latest passes it through
                // gFixSQLString first.
                SQL.AppendLine(" SET BranchNo = '" + I_strCustomerGroup + "'");
                // The customer id is a long and is written unquoted, as a number.
                SQL.AppendLine(" WHERE CustomerID = " + I_lngCustomerID.ToString());


                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    if (blnInMyTransaction)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    return true;

                }
                else
                {
                    if (blnInMyTransaction)
                    {
                        oConn.RollBackTransaction(true);

                    }
                    // A false return from ExecuteSQL is reported as false. With a caller's
                    // connection, nothing is rolled back here.
                    return false;

                }
            }
            catch (Exception ex)
            {
                if (blnInMyTransaction)
                {
                    oConn.RollBackTransaction(true);

                }
                throw ex;
            }
            finally
            {
                // Clears the shared SQL field, so any caller that needs SQL after this call must
                // build a new one first.
                SQL = null;
            }
        }
    }
}
