/*
 * Serves the customer and relationship-manager mapping operations by forwarding each call to one
 * DB_CustomerRMSetup provider that the constructor builds. Most read methods take the DataTable
 * the provider returns and convert it with the ToList extension into an array of the matching data
 * contract. They return null when that table is null or has no rows. Several reads and all of the
 * write methods instead return the provider's result directly, with no such check. Each method
 * catches any exception and throws the same exception object on, so this class never wraps an
 * error in a service fault. Most calls carry an entity id, which passes through to the provider
 * unchanged.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using PelroRio.DataContracts.Customer_RM_Setup;
using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.NDLib.Core.ExtendedMethods;


namespace PelroRio.Services.Customer_RM_Setup
{
    public class CustomerRMSetup : ICustomerRMSetup
    {
        /// <summary>
        /// The provider is assigned once in the constructor and then used by every method, so each
        /// instance of this service holds its own provider.
        /// </summary>
        PelroRio.DB_Provider.Customer_RM_Setup.DB_CustomerRMSetup oDB;
        public CustomerRMSetup()
        {
            oDB = new PelroRio.DB_Provider.Customer_RM_Setup.DB_CustomerRMSetup();
        }

        /// <summary>
        ///   Get_Identity
        ///   Method to get Identity Status of Given Table
        /// </summary>
        public bool Get_Identity(string Tablename, string ColumnName)
        {
            try
            {
                // Returns the provider's flag as is; what true means for the given table and
                // column is decided entirely inside the provider.
                return oDB.DB_Get_Identity(Tablename, ColumnName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///   Get_RM
        ///   Method to get RMs
        /// </summary>
        public DealerData[] Get_RM(long I_EntityId)
        {
            DataTable dtRM_Group = new DataTable("RM");

            try
            {
                // The provider's result replaces the table created above, so a null result reaches
                // the check below as null and becomes a null return.
                dtRM_Group = oDB.DB_Get_RM(I_EntityId);

                if (dtRM_Group != null && dtRM_Group.Rows.Count > 0)
                {
                    return dtRM_Group.ToList<DealerData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        ///   Get_All_RMGroups
        ///   Method to get all RM Groups
        /// </summary>
        public bool Get_All_RMGroups(ref RM_Map[] oRMoutput1, ref RM_Map[] oRMoutput2, ref RM_Map[] oRMoutput3, long I_EntityId)
        {
            // Three empty tables are created up front because the provider fills them through ref
            // parameters rather than returning them.
            DataTable dtRMDetails1 = new DataTable("dtRMDetails1");
            DataTable dtRMDetails2 = new DataTable("dtRMDetails2");
            DataTable dtRMDetails3 = new DataTable("dtRMDetails3");
            try
            {
                // If the provider reports false, none of the three output arrays is assigned, and
                // the caller keeps whatever arrays it passed in.
                if (oDB.DB_Get_All_RMGroups(ref dtRMDetails1, ref dtRMDetails2, ref dtRMDetails3, I_EntityId) == true)
                {
                    // Each output array is set only when its own table has rows, so an empty table
                    // also leaves the caller's array untouched. For example, row counts of 3, 0
                    // and 5 fill the first and third arrays and leave the second as passed.
                    if (dtRMDetails1.Rows.Count > 0)
                    {
                        oRMoutput1 = dtRMDetails1.ToList<RM_Map>().ToArray();
                    }

                    if (dtRMDetails2.Rows.Count > 0)
                    {
                        oRMoutput2 = dtRMDetails2.ToList<RM_Map>().ToArray();
                    }

                    if (dtRMDetails3.Rows.Count > 0)
                    {
                        oRMoutput3 = dtRMDetails3.ToList<RM_Map>().ToArray();
                    }
                }

                // True is returned whenever no exception occurs, even when the provider returned
                // false, so the arrays and not this flag show whether any data came back.
                return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Method to read customers mapped to customer group
        /// </summary>
        public RM_Customer_Group_Map_Data[] Read_Mapped_Customers_From_Customer_Group(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_Entity_Id)
        {
            DataTable dtRM_Cus = new DataTable("RM_Customer");

            try
            {
                // The input object and the order-by column name go to the provider untouched; how
                // the column name affects the query is decided there.
                dtRM_Cus = oDB.DB_Read_Mapped_Customers_From_Customer_Group(oInput, strOrderByColumnName, I_Entity_Id);

                if (dtRM_Cus != null && dtRM_Cus.Rows.Count > 0)
                {
                    return dtRM_Cus.ToList<RM_Customer_Group_Map_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Purpose     : Method to Read RM CustomerGroups Under Mapped RM Group and Single Customers for Selected CustomerGroup
        /// </summary>
        public RM_Customer_Group_Map_Data[] Read_Mapped_CustomerGroups_And_Single_Customers(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_Entity_Id)
        {
            DataTable dtRM_Cus = new DataTable("RM_Customer");

            try
            {
                // Same conversion and null-on-empty rule as the method above, but the provider
                // call returns customer groups together with single customers.
                dtRM_Cus = oDB.DB_Read_Mapped_CustomerGroups_And_Single_Customers(oInput, strOrderByColumnName, I_Entity_Id);

                if (dtRM_Cus != null && dtRM_Cus.Rows.Count > 0)
                {
                    return dtRM_Cus.ToList<RM_Customer_Group_Map_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Purpose     : Method to Get Parent RM Group of RM Group
        /// </summary>
        public ParentChildRMGroup Get_ParentRMGroup_Of_RMGroup(string strGroup, string I_Entity_Id)
        {
            try
            {
                // Unlike most methods here, the entity id arrives as a string, and the provider's
                // ParentChildRMGroup object is returned without any conversion.
                return oDB.DB_Get_ParentRMGroup_Of_RMGroup(strGroup, I_Entity_Id);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Purpose     : Method to Find RM CustomerGroups &amp; Customers Under Mapped RM Group for Selected CustomerGroup
        /// </summary>
        public RM_Customer_Group_Map_Data[] Read_Mapped_Customer_Names(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_Entity_Id)
        {
            DataTable dtRM_Cus = new DataTable("RM_Customer");

            try
            {
                // The provider's table is converted to RM_Customer_Group_Map_Data rows only when
                // it has at least one row; otherwise the caller gets null.
                dtRM_Cus = oDB.DB_Read_Mapped_Customer_Names(oInput, strOrderByColumnName, I_Entity_Id);
                if (dtRM_Cus != null && dtRM_Cus.Rows.Count > 0)
                {
                    return dtRM_Cus.ToList<RM_Customer_Group_Map_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public bool Bulk_Insert_CustomerGroup_RM_Mapping(string[] I_strCustGroupName, RM_Customer_Group_Map_Data oInput, long I_EntityId)
        {
            try
            {
                // The whole list of customer group names goes to the provider in one call,
                // together with the mapping details in oInput, and the provider's success flag is
                // returned unchanged.
                return oDB.DB_Bulk_Insert_CustomerGroup_RM_Mapping(I_strCustGroupName, oInput, I_EntityId);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Method to Insert Mapping Of Customer/CustomerGroup with RM Group
        /// </summary>
        public bool Insert_CustomerRM_Map(RM_Map[] IA_CustomerMap, RM_Customer_Group_Map_Data oInput, long I_EntityId)
        {
            try
            {
                // The provider takes a fourth argument, which this service always passes as null.
                return oDB.DB_Insert_CustomerRM_Map(IA_CustomerMap, oInput, I_EntityId, null);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Deletes the customers selected of a particilar cus grp
        /// </summary>
        public bool DB_Update_DeleteSelected_Customer(RM_Customer_Group_Map_Data oInput, long I_EntityId)
        {
            try
            {
                // Forwards the selected customers held in oInput to the provider and returns its
                // flag; the name carries a DB_ prefix even though it is a service method.
                return oDB.DB_Update_DeleteSelected_Customer(oInput, I_EntityId);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public RM_Customer_Group_Map_Data[] Get_Map_UnMapped_Customers_From_Group_For_Mapping(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_EntityId)
        {
            DataTable dtRM_Cus = new DataTable("RM_Customer");

            try
            {
                // Returns both mapped and unmapped customers of the group as one array, in the
                // order the provider's table gives after applying the order-by column.
                dtRM_Cus = oDB.DB_Get_Map_UnMapped_Customers_From_Group_For_Mapping(oInput, strOrderByColumnName, I_EntityId);

                if (dtRM_Cus != null && dtRM_Cus.Rows.Count > 0)
                {
                    return dtRM_Cus.ToList<RM_Customer_Group_Map_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// The entity id here is an int rather than the long used elsewhere, and it passes to the
        /// provider as is.
        /// </summary>
        public RM_Customer_Group_Map_Data[] Get_All_GS_Customer_Names_For_Mapping(int lngEntityId)
        {
            DataTable dtCustomer_Names = new DataTable("Customer_Names");

            try
            {
                dtCustomer_Names = oDB.DB_Get_All_GS_Customer_Names_For_Mapping(lngEntityId);

                if (dtCustomer_Names != null && dtCustomer_Names.Rows.Count > 0)
                {
                    return dtCustomer_Names.ToList<RM_Customer_Group_Map_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public CustomerGroupData[] Get_CustomerNames_For_Mapping(RM_Customer_Group_Map_Data oInput)
        {
            DataTable dtCustomer_Names = new DataTable("Customer_Names");

            try
            {
                // Only three fields of oInput are sent: RM_Group_Name, Rel_Manager_Name and
                // EntityID. A null oInput throws a NullReferenceException here, and that exception
                // is rethrown.
                dtCustomer_Names = oDB.DB_Get_CustomerNames_For_Mapping(oInput.RM_Group_Name, oInput.Rel_Manager_Name, oInput.EntityID);

                if (dtCustomer_Names != null && dtCustomer_Names.Rows.Count > 0)
                {
                    return dtCustomer_Names.ToList<CustomerGroupData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }


        public CustomerGroupData[] Get_CustomerGroups_For_Mapping(RM_Customer_Group_Map_Data oInput)
        {
            DataTable dtCustomer_Names = new DataTable("Customer_Names");

            try
            {
                // There is no null or row-count check here, so whatever the conversion yields for
                // the provider's table is returned, unlike the null that
                // Get_CustomerNames_For_Mapping gives for an empty table.
                return oDB.DB_Get_CustomerGroups_For_Mapping(oInput.RM_Group_Name, oInput.Rel_Manager_Name, oInput.EntityID).ToList<CustomerGroupData>().ToArray();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Method to Update Mapping Of Customer/CustomerGroup with RM Group
        /// </summary>
        public bool Update_Customer_RM_Map(RM_Map[] IA_CustomerMap, string IPAdress, long I_EntityId)
        {
            try
            {
                // The client's IP address is passed along with the map array for the provider to
                // use in the update.
                return oDB.DB_Update_Customer_RM_Map(IA_CustomerMap,IPAdress, I_EntityId);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public RM_Customer_Group_Map_Data[] Read_All_Customer_RM_Map_Data(RM_Map oInput)
        {
            DataTable dtRM_Map = new DataTable("RM_Map");

            try
            {
                // Only EntityID, RM_Group_Name and RM_Manager_Name are read from oInput; its other
                // fields play no part in the query.
                dtRM_Map = oDB.DB_Read_All_Customer_RM_Map_Data(oInput.EntityID,oInput.RM_Group_Name, oInput.RM_Manager_Name);
                if (dtRM_Map != null && dtRM_Map.Rows.Count > 0)
                {
                    return dtRM_Map.ToList<RM_Customer_Group_Map_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public RM_Map[] Get_Mapped_Customer_RM_Groups(long I_EntityId)
        {
            DataTable dtRM_Group = new DataTable("RM");

            try
            {
                // Returns the RM groups that already have customer mappings for the entity, or
                // null when the provider returns none.
                dtRM_Group = oDB.DB_Get_Mapped_Customer_RM_Groups(I_EntityId);

                if (dtRM_Group != null && dtRM_Group.Rows.Count > 0)
                {
                    return dtRM_Group.ToList<RM_Map>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public RM_Customer_Group_Map_Data[] Read_RM_Names_From_RMGroup(string I_strRMName, long I_EntityId)
        {
            DataTable dtRM = new DataTable("RM");

            try
            {
                // The RM group name selects the rows, and the result is converted to
                // RM_Customer_Group_Map_Data, or null when the table is empty.
                dtRM = oDB.DB_Read_RM_Names_From_RMGroup(I_strRMName, I_EntityId);

                if (dtRM != null && dtRM.Rows.Count > 0)
                {
                    return dtRM.ToList<RM_Customer_Group_Map_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public RM_Customer_Group_Map_Data_ang_valdanix[] Read_RM_Names_From_RMGroup_ang_valdanix(string I_strRMName, long I_EntityId)
        {
            DataTable dtRM = new DataTable("RM");

            try
            {
                // Runs the same provider query as Read_RM_Names_From_RMGroup; only the contract
                // type that the rows are converted into differs.
                dtRM = oDB.DB_Read_RM_Names_From_RMGroup(I_strRMName, I_EntityId);

                if (dtRM != null && dtRM.Rows.Count > 0)
                {
                    return dtRM.ToList<RM_Customer_Group_Map_Data_ang_valdanix>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public PelroRio.DataContracts.Customer_Group_Mapping.RM_Group_Master[] Find_RMGroups(string I_EntityID, string str)
        {
            DataTable dtRMGroup = new DataTable("RMGROUP");

            try
            {
                // The search text str and the string entity id go to the provider, and matching
                // groups come back as Customer_Group_Mapping RM_Group_Master rows, or null when
                // none match.
                dtRMGroup = oDB.DB_Find_RMGroups(I_EntityID, str);

                if (dtRMGroup != null && dtRMGroup.Rows.Count > 0)
                {
                    return dtRMGroup.ToList<PelroRio.DataContracts.Customer_Group_Mapping.RM_Group_Master>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public FindRMName[] FindRM_Names_From_RMGroup(string I_strRMGroupName, string I_EntityId, string searchRMName)
        {
            DataTable dtRM = new DataTable("RMNAME");

            try
            {
                // The RM group name, entity id and search text are passed in that order, and
                // matches are converted to FindRMName rows.
                dtRM = oDB.DB_FindRM_Names_From_RMGroup(I_strRMGroupName, I_EntityId, searchRMName);

                if (dtRM != null && dtRM.Rows.Count > 0)
                {
                    return dtRM.ToList<FindRMName>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public RM_Map[] Find_Mapped_CustomerGroups_And_Single_Customers(string strSearchMCustomerGorup, string I_strRelManagerName, string I_strGroupName, long I_EntityId, string strOrderByColumnName)
        {
            DataTable dtRM = new DataTable("RMNAME");

            try
            {
                // The search text, manager name, group name, entity id and order-by column are
                // passed to the provider in that order, and the rows are converted to RM_Map.
                dtRM = oDB.DB_Find_Mapped_CustomerGroups_And_Single_Customers(strSearchMCustomerGorup, I_strRelManagerName, I_strGroupName, I_EntityId, strOrderByColumnName);

                if (dtRM != null && dtRM.Rows.Count > 0)
                {
                    return dtRM.ToList<PelroRio.DataContracts.Customer_Group_Mapping.RM_Map>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        public RM_Map[] Find_Mapped_Customers_From_Customer_Group(string strSearchCustomer, string I_strRelManagerName, string I_strRMGroupName, string I_strCustomerGroupName, long I_EntityId, string strOrderByColumnName)
        {
            DataTable dtRM = new DataTable("RMNAME");

            try
            {
                // The customer group name narrows the search to one group, and the result uses the
                // same RM_Map conversion and null-on-empty rule.
                dtRM = oDB.DB_Find_Mapped_Customers_From_Customer_Group(strSearchCustomer, I_strRelManagerName, I_strRMGroupName, I_strCustomerGroupName, I_EntityId, strOrderByColumnName);
                if (dtRM != null && dtRM.Rows.Count > 0)
                {
                    return dtRM.ToList<PelroRio.DataContracts.Customer_Group_Mapping.RM_Map>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// strMappedYN defaults to "N", so a caller that leaves it out sends "N" to the provider;
        /// any other value is forwarded unchanged for the provider to filter on.
        /// </summary>
        public Customer_Details[] Find_Unmapped_Customer_From_CUSGRP(string strSearchUCustomer, string I_strRelManagerName, string I_strRMGroupName, string I_strCustomerGroupName, long I_EntityId, string strOrderByColumnName, string strMappedYN="N")
        {
            DataTable dtRM = new DataTable("RMNAME");

            try
            {
                dtRM = oDB.DB_Find_Unmapped_Customer_From_CUSGRP(strSearchUCustomer, I_strRelManagerName, I_strRMGroupName, I_strCustomerGroupName, I_EntityId, strOrderByColumnName, strMappedYN);

                if (dtRM != null && dtRM.Rows.Count > 0)
                {
                    return dtRM.ToList<PelroRio.DataContracts.Customer_Group_Mapping.Customer_Details>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public Customer_Details[] Find_UCustomerGroups_For_Mapping(string strUCustomergroup, string I_strRMGroup, string I_strRMName, long I_lngEntityId)
        {
            DataTable dtRM = new DataTable("RMNAME");

            try
            {
                // Customer group search for mapping; matches are converted to Customer_Details, or
                // null when the table is empty.
                dtRM = oDB.DB_Find_UCustomerGroups_For_Mapping(strUCustomergroup, I_strRMGroup, I_strRMName, I_lngEntityId);

                if (dtRM != null && dtRM.Rows.Count > 0)
                {
                    return dtRM.ToList<Customer_Details>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public MappedRM[] Read_Mapped_RM_Names(string sCustomerName)
        {
            try
            {
                // Keyed by customer name alone, with no entity id. The provider's table is
                // converted with no null or row-count check, as are the reads that follow up to
                // LRCAMD_Read_Mapped_Customer_Names.
                return oDB.DB_Read_Mapped_RM_Names(sCustomerName).ToList<MappedRM>().ToArray();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// To read all RM Names For Mapping
        /// </summary>
        public MappedRM[] Read_RM_Names_FOR_Mapping(long I_lngEntityId)
        {
            try
            {
                return oDB.DB_Read_RM_Names_FOR_Mapping(I_lngEntityId).ToList<MappedRM>().ToArray();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// To read all Mapping Information For Selected RM ans Customer
        /// </summary>
        public RM_Customer_Group_Map_Data[] Read_All_Mapping_Info_For_Selected_RM_Customer(string sRel_Manager_Names, string sCustomer_Names, long I_lngEntityId)
        {
            try
            {
                // Both the manager names and the customer names are passed as single strings, and
                // their format is whatever the provider expects.
                return oDB.DB_Read_All_Mapping_Info_For_Selected_RM_Customer(sRel_Manager_Names, sCustomer_Names, I_lngEntityId).ToList<RM_Customer_Group_Map_Data>().ToArray();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// To Get RMGroups For Selected RM
        /// </summary>
        public PelroRio.DataContracts.Static.RM_Group[] Get_RMGroups_For_Selected_RM(string I_DealerName, string I_strCustomerName, long I_lngEntityId)
        {
            try
            {
                // The result is converted to the RM_Group type from the Static contracts
                // namespace, not to a Customer_Group_Mapping type.
                return oDB.DB_Get_RMGroups_For_Selected_RM(I_DealerName, I_strCustomerName, I_lngEntityId).ToList<PelroRio.DataContracts.Static.RM_Group>().ToArray();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public RM_Customer_Group_Map_Data[] LRCAMD_Read_Mapped_Customer_Names(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_EntityId)
        {
            try
            {
                // Forwards the same arguments as Read_Mapped_Customer_Names, but to a different
                // provider query, and returns the converted rows with no empty-table check.
                return oDB.DB_LRCAMD_Read_Mapped_Customer_Names(oInput, strOrderByColumnName, I_EntityId).ToList<RM_Customer_Group_Map_Data>().ToArray();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Follows the same flow as Get_Map_UnMapped_Customers_From_Group_For_Mapping, but uses the
        /// CSP contract type for both the input and the output rows.
        /// </summary>
        public RM_Customer_Group_Map_Data_CSP[] Get_Map_UnMapped_Customers_From_Group_For_Mapping_CSP(RM_Customer_Group_Map_Data_CSP oInput, string strOrderByColumnName, long I_EntityId)
        {
            DataTable dtRM_Cus = new DataTable("RM_Customer");

            try
            {
                dtRM_Cus = oDB.DB_Get_Map_UnMapped_Customers_From_Group_For_Mapping_CSP(oInput, strOrderByColumnName, I_EntityId);

                if (dtRM_Cus != null && dtRM_Cus.Rows.Count > 0)
                {
                    return dtRM_Cus.ToList<RM_Customer_Group_Map_Data_CSP>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
    }
}
