/*
 * Exposes customer group mapping operations as a service by forwarding each call to one
 * DB_Customer_Group_Mapping provider, created once per instance and held in oDB. Most query
 * methods take the DataTable the provider returns and map its rows into data contract arrays with
 * the ToList extension. They hand back null when that table is null or has no rows, so callers
 * must test for null rather than for an empty array. Write and check methods pass the provider's
 * bool, int or string result through unchanged. ReadAllConfig is the one method that does not call
 * the provider: it copies per-entity settings from the entity config singleton into the
 * ConfigVariable_Data objects that several other calls take as an argument. Every method catches
 * and rethrows, so provider errors reach the caller.
 */
using System;
using System.Data;
using System.Linq;
using System.Security;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DB_Provider.Customer_Group_Mapping;
using PelroRio.DataContracts.Customer_Group_Mapping;

namespace PelroRio.Services.Customer_Group_Mapping
{
    /// <summary>
    /// Implements ICustomerGroupMapping and holds no state besides the provider, so every data
    /// access of an instance goes through oDB.
    /// </summary>
    public class Customer_Group_Mapping : ICustomerGroupMapping
    {
        /// <summary>
        /// Provider behind every data call in this class; it is assigned in the constructor and
        /// never replaced.
        /// </summary>
        private DB_Customer_Group_Mapping oDB;
        public Customer_Group_Mapping()
        {
            // Created here so that all methods of one instance share the same provider object.
            this.oDB = new DB_Customer_Group_Mapping();
        }

        /// <summary>
        /// The contract passes no entity and no settings, so the provider gets entity 0 and empty
        /// settings: the RM group tables in its default order, true when they were read.
        /// </summary>
        public bool DB_Get_All_RMGroups()
        {
            DataSet ds = new DataSet();
            try
            {
                return this.oDB.DB_Get_All_RMGroups(ref ds, 0, new ConfigVariable_Data());
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Asks the provider whether the named column is present in the given table of the given
        /// database, and returns its answer as is.
        /// </summary>
        public bool Check_ColumnExist(string DBName, string TableName, string ColumnName)
        {
            try
            {
                return this.oDB.DB_Check_ColumnExist(DBName, TableName, ColumnName);
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Returns the provider's int for the group unchanged; this layer gives the value no
        /// meaning of its own.
        /// </summary>
        public int Get_isCustomerGroupMassMarket(string CustGrp)
        {
            try
            {
                return this.oDB.DB_Get_isCustomerGroupMassMarket(CustGrp);
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Both customer arrays and the group name are forwarded unchanged; the provider decides
        /// which maker rows go and returns whether it succeeded.
        /// </summary>
        public bool Delete_From_CustomerGroup_Maker(PelroRio.DataContracts.Customer_Group_Mapping.CustomerGroupData[] oCust, string I_CustomerGroup, PelroRio.DataContracts.Customer_Group_Mapping.CustomerGroupData[] oCustomer1)
        {
            try
            {
                return this.oDB.DB_Delete_From_CustomerGroup_Maker(oCust, I_CustomerGroup, oCustomer1);
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Fills each settings object with the entity settings this service's provider reads, for
        /// its CurrentEntityId: switches as "Y"/"N", the display order key as its text.
        /// </summary>
        public bool ReadAllConfig(ConfigVariable_Data[] oConfig)
        {
            // The singleton is fetched once and reused for every element of the array.
            try
            {
                PELRORIO_ENTITY_CONFIG oEntityConfig = PELRORIO_ENTITY_CONFIG.Instance();
                // Each element is read for its own CurrentEntityId, so one call can fill settings
                // for several entities. An empty array does no reads and still returns true.
                foreach (ConfigVariable_Data c in oConfig)
                {
                    long lngEntityId = c.CurrentEntityId;
                    // Boolean settings become the strings "Y" or "N". For example, a true
                    // StoreIDFieldsInLRCMappingTables sets sStoreIDFieldsInLRCMappingTables to
                    // "Y".
                    c.sStoreIDFieldsInLRCMappingTables = oEntityConfig.GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", lngEntityId) ? "Y" : "N";
                    c.sShowDeactivatedRMsInMappingList = oEntityConfig.GetBoolConfigValue("ShowDeactivatedRMsInMappingList", lngEntityId) ? "Y" : "N";
                    // Unlike the switches, the display order key is copied as raw text from the
                    // config store, with no Y/N conversion.
                    c.sRMGroupSetupDisplayOrderKey = oEntityConfig.GetConfigValue("RMGroupSetupDisplayOrderKey", lngEntityId);
                    c.sAutoRefreshLRCForNewCustomer = oEntityConfig.GetBoolConfigValue("AutoRefreshLRCForNewCustomer", lngEntityId) ? "Y" : "N";
                    c.sAutoCreateCustomerGroupOnAccountCreation = oEntityConfig.GetBoolConfigValue("AutoCreateCustomerGroupOnAccountCreation", lngEntityId) ? "Y" : "N";
                    c.sCaptureAIOAccountNoInCustomerSetup = oEntityConfig.GetBoolConfigValue("CaptureAIOAccountNoInCustomerSetup", lngEntityId) ? "Y" : "N";
                    c.sCollateralCaptureDeleteAction = oEntityConfig.GetBoolConfigValue("CollateralCaptureDeleteAction", lngEntityId) ? "Y" : "N";
                    c.sCollateralEnableAuditTrail = oEntityConfig.GetBoolConfigValue("CollateralEnableAuditTrail", lngEntityId) ? "Y" : "N";
                    c.sEnableCustomerGroupMakerChecker = oEntityConfig.GetBoolConfigValue("EnableCustomerGroupMakerChecker", lngEntityId) ? "Y" : "N";
                    c.sEnableCustomerRMMapHistory = oEntityConfig.GetBoolConfigValue("EnableCustomerRMMapHistory", lngEntityId) ? "Y" : "N";
                    c.sEnableGroupBasedAutoLRMap = oEntityConfig.GetBoolConfigValue("EnableGroupBasedAutoLRMap", lngEntityId) ? "Y" : "N";
                    c.sEnableGroupBasedMapping = oEntityConfig.GetBoolConfigValue("EnableGroupBasedMapping", lngEntityId) ? "Y" : "N";
                    c.sUpdateLatestARMCodeInCustomerSetup = oEntityConfig.GetBoolConfigValue("UpdateLatestARMCodeInCustomerSetup", lngEntityId) ? "Y" : "N";
                }
                // True only means the loop finished; a failed read throws instead of returning
                // false.
                return true;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Mass market lookup of RM and TLT ids for a group, filtered by the search enum and search
        /// text within one entity; its rows become Customer_GroupMassMarket items.
        /// </summary>
        public Customer_GroupMassMarket[] Get_Group_Customer_Mass_Market_RMIdandTLTId(CustomerGroup_Customer_Search_RMnTLTEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID)
        {
            // Only a placeholder; the provider's result replaces it before anything reads it.
            System.Data.DataTable dt = new DataTable("dtRM_TLT");
            try
            {
                dt = this.oDB.DB_Get_Group_Customer_Mass_Market_RMIdandTLTId(I_optFilter, I_GroupName, I_strSearchString, I_EntityID);
                // A null result and a zero-row result both map to null, so a search with no
                // matches never yields an empty array.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<Customer_GroupMassMarket>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Mass market customers of a group, returned as CustomerGroupData; the settings object is
        /// passed to the provider unchanged.
        /// </summary>
        public CustomerGroupData[] Get_Group_Customer_Mass_Market(CustomerGroup_Customer_SearchEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID, ConfigVariable_Data oConfig)
        {
            System.Data.DataTable dt = new DataTable("dtMass_Market");
            try
            {
                dt = this.oDB.DB_Get_Group_Customer_Mass_Market(I_optFilter, I_GroupName, I_strSearchString, I_EntityID, oConfig);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<CustomerGroupData>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Same row mapping and null rules as Get_Group_Customer_Mass_Market, but served by the
        /// provider's DB_Get_Group_Customer query.
        /// </summary>
        public CustomerGroupData[] Get_Group_Customer(CustomerGroup_Customer_SearchEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID, ConfigVariable_Data oConfig)
        {
            DataTable dt = new DataTable("dtMass_Market");
            try
            {
                dt = this.oDB.DB_Get_Group_Customer(I_optFilter, I_GroupName, I_strSearchString, I_EntityID, oConfig);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<CustomerGroupData >().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Free-text customer search within one entity, narrowed by the CustomerSearchFilter value;
        /// matches map to CustomerGroupData, and no matches give null.
        /// </summary>
        public CustomerGroupData[] Get_Search_Result_New(string I_strSearchText, int I_Entity_ID, CustomerSearchFilter I_CustomerSearchFilter)
        {
            DataTable dt = new DataTable("dtResult");
            try
            {
                dt = this.oDB.DB_Get_Search_Result_New(I_strSearchText, I_Entity_ID, I_CustomerSearchFilter);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<CustomerGroupData>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Forwards the search text, filter, group name and the Unmapp flag to the provider, then
        /// maps the rows to Customer_GroupMassMarket.
        /// </summary>
        public Customer_GroupMassMarket[] Get_Search_Result_UnMapRMandTLT_IXVITO(string I_strSearchText, int I_Entity_ID, CustomerSearchFilterRMandTLT I_CustomerSearchFilter, string Cust_Group_Name, bool Unmapp)
        {
            DataTable dt = new DataTable("dtResult");
            try
            {
                dt = this.oDB.DB_Get_Search_Result_UnMapRMandTLT_IXVITO(I_strSearchText, I_Entity_ID, I_CustomerSearchFilter, Cust_Group_Name, Unmapp);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<Customer_GroupMassMarket>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Looks up parent groups matching the name search text in one entity and returns them as
        /// Customer_Segment_Data.
        /// </summary>
        public Customer_Segment_Data[] Get_Parent_Groups_Info(string I_strGroupNameSearchText, int I_EntityId)
        {
            DataTable dt = new DataTable("dtGroup");
            try
            {
                dt = this.oDB.DB_Get_Parent_Groups_Info(I_strGroupNameSearchText, I_EntityId);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<Customer_Segment_Data>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Calls the same provider query as Child_Groups_Exist, DB_Child_Groups_Exist, but returns
        /// the rows themselves as Customer_Segment_Data instead of a yes/no answer.
        /// </summary>
        public Customer_Segment_Data[] Get_Child_Groups(string I_GroupName)
        {
            DataTable dt = new DataTable("dtGroup");
            try
            {
                dt = this.oDB.DB_Child_Groups_Exist(I_GroupName);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<Customer_Segment_Data>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Explicit interface member, so it can only be called through an ICustomerGroupMapping
        /// reference, not through a Customer_Group_Mapping variable.
        /// </summary>
        bool ICustomerGroupMapping.Child_Groups_Exist(string I_GroupName)
        {
            DataTable dt = new DataTable("dtGroup");
            try
            {
                dt = this.oDB.DB_Child_Groups_Exist(I_GroupName);

                // Any row at all counts as having children. For example, two child rows give true
                // and zero rows give false.
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                { return false; }

            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Reads a group's customers filtered by customer name; rows map to CustomerGroupData, and
        /// none give null.
        /// </summary>
        public CustomerGroupData[] Read_Group_Customer(string I_GroupName, string CustName)
        {
            DataTable dt = new DataTable("dtGroup");
            try
            {
                dt = this.oDB.DB_Read_Group_Customer(I_GroupName, CustName);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<CustomerGroupData>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Returns all customers linked to the group within the entity as CustomerGroupData, or
        /// null when there are none.
        /// </summary>
        public CustomerGroupData[] Get_All_Customer(string I_strCustomerGroup, int I_EntityId)
        {
            DataTable dt = new DataTable("dtCust");
            try
            {
                dt = this.oDB.DB_Get_All_Customer(I_strCustomerGroup, I_EntityId);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<CustomerGroupData>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Fetches one customer's rows for the given group, keyed by the numeric customer id.
        /// </summary>
        public CustomerGroupData[] Get_Cust_Info_From_CustomerGroup(int customerID, string CustomerGroup)
        {
            DataTable dt = new DataTable("dtGroup");
            try
            {
                dt = this.oDB.DB_Get_Cust_Info_From_CustomerGroup(customerID, CustomerGroup);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<CustomerGroupData>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// CustLongName is passed by reference, so the provider can hand a long name back alongside
        /// the returned account number string.
        /// </summary>
        public string Get_AIO_Account_No(int CustomerID,ref string CustLongName, ConfigVariable_Data oConfig)
        {
            try
            {
                return this.oDB.DB_Get_AIO_Account_No(CustomerID,ref CustLongName, oConfig);
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// The duplicate decision belongs wholly to the provider. The maker-checker setting travels
        /// as a string, such as the "Y"/"N" sEnableCustomerGroupMakerChecker that ReadAllConfig
        /// fills.
        /// </summary>
        public bool IsDuplicate(CustomerGroupData[] I_Selected_Cust, CustomerGroupData[] I_Selected_Cust2, string I_Selected_Group, string I_EnableCustomerGroupMakerChecker, string strDuplicateCust)
        {
            try
            {
               return this.oDB.IsDuplicate(I_Selected_Cust, I_Selected_Cust2, I_Selected_Group, I_EnableCustomerGroupMakerChecker, strDuplicateCust);
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Passes both selected customer arrays and the group name to the provider's maker insert,
        /// and returns its success flag.
        /// </summary>
        public bool Insert_customer_into_CustomerGroup_Maker(CustomerGroupData[] I_ArrSelCustomer, CustomerGroupData[] I_ArrSelCust2, string I_CustomerGroup)
        {
            try
            {
                return this.oDB.DB_insert_customer_into_CustomerGroup_Maker(I_ArrSelCustomer, I_ArrSelCust2, I_CustomerGroup);
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// The entity id is a string here, unlike the numeric ids elsewhere; all nine arguments
        /// reach the provider exactly as received.
        /// </summary>
        public bool Delete_Group_Customers(string I_EntityId, string I_GroupName, CustomerGroupData[] I_Customers, bool blnRemoveMap, bool blnSetLatest, CustomerGroupData[] I_CustomerGroup, string strUser, string IPAddress, ConfigVariable_Data objconfit)
        {
            try
            {
                return this.oDB.DB_Delete_Group_Customers(I_EntityId, I_GroupName, I_Customers, blnRemoveMap, blnSetLatest, I_CustomerGroup, strUser, IPAddress, objconfit);
            }
            catch (Exception error)
            {
                throw error;
            }
        }


        /// <summary>
        /// The IsMass_Market flag is forwarded with the other search arguments; a null or empty
        /// result gives null.
        /// </summary>
        public CustomerGroupData[] Get_Group_Customer_New_Mass_Market(CustomerGroup_Customer_SearchEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID, ConfigVariable_Data oConfig, Boolean IsMass_Market)
        {
            System.Data.DataTable dt = new DataTable("dtCust");
            try
            {
                dt = this.oDB.DB_Get_Group_Customer_New_Mass_Market(I_optFilter, I_GroupName, I_strSearchString, I_EntityID, oConfig, IsMass_Market);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<CustomerGroupData>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }


        /// <summary>
        /// Uses the provider's DB_Get_Group_Customer_New query, mapped to CustomerGroupData under
        /// the same null-on-empty rule.
        /// </summary>
        public CustomerGroupData[] Get_Group_Customer_New(CustomerGroup_Customer_SearchEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID, PelroRio.DataContracts.Customer_Group_Mapping.ConfigVariable_Data oConfig)
        {
            System.Data.DataTable dt = new DataTable("dtCust");
            try
            {
                dt = this.oDB.DB_Get_Group_Customer_New(I_optFilter, I_GroupName, I_strSearchString, I_EntityID, oConfig);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<CustomerGroupData>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }


        /// <summary>
        /// RM and TLT id variant of Get_Group_Customer_New; rows map to Customer_GroupMassMarket.
        /// </summary>
        public Customer_GroupMassMarket[] Get_Group_Customer_New_RMIdandTLTId(CustomerGroup_Customer_Search_RMnTLTEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID)
        {
            System.Data.DataTable dt = new DataTable("dtCust");
            try
            {
                dt = this.oDB.DB_Get_Group_Customer_New_RMIdandTLTId(I_optFilter, I_GroupName, I_strSearchString, I_EntityID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<Customer_GroupMassMarket>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Combines the mass market and RM/TLT variants through the provider's
        /// DB_Get_Group_Customer_New_Mass_Market_RMIdandTLTId query.
        /// </summary>
        public Customer_GroupMassMarket[] Get_Group_Customer_New_Mass_Market_RMIdandTLTId(CustomerGroup_Customer_Search_RMnTLTEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID)
        {
            System.Data.DataTable dt = new DataTable("dtCust");
            try
            {
                dt = this.oDB.DB_Get_Group_Customer_New_Mass_Market_RMIdandTLTId(I_optFilter, I_GroupName, I_strSearchString, I_EntityID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<Customer_GroupMassMarket>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }


        /// <summary>
        /// RM and TLT id variant of Get_Group_Customer, with the same mapping and null rule.
        /// </summary>
        public Customer_GroupMassMarket[] Get_Group_Customer_RMIdandTLTId(CustomerGroup_Customer_Search_RMnTLTEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID)
        {
            System.Data.DataTable dt = new DataTable("dtCust");
            try
            {
                dt = this.oDB.DB_Get_Group_Customer_RMIdandTLTId(I_optFilter, I_GroupName, I_strSearchString, I_EntityID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<Customer_GroupMassMarket>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Returns the provider's string unchanged; the set-latest switch is passed as text, and
        /// user and IP address go along with the settings.
        /// </summary>
        public string DB_Insert_Customer_Into_Customer_Group(string I_strCustomerGroupName, string I_strSetLatest, string O_strErrMsg, CustomerGroupData[] I_CustomerGroup, long I_EntityId, string strAPUser, string strIPAddress, ConfigVariable_Data oConfig)
        {
            try
            {
                return this.oDB.DB_Insert_Customer_Into_Customer_Group(I_strCustomerGroupName, I_strSetLatest, O_strErrMsg, I_CustomerGroup, I_EntityId, strAPUser, strIPAddress, oConfig);
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Mass market counterpart of the insert above; the same eight arguments go to the
        /// provider's mass market insert.
        /// </summary>
        public string DB_Insert_Customer_Into_Customer_Group_Mass_Market(string I_strCustomerGroupName, string I_strSetLatest, string O_strErrMsg, CustomerGroupData[] I_CustomerGroup, long I_EntityId, string strAPUser, string strIPAddress, ConfigVariable_Data oConfig)
        {
            try
            {
                return this.oDB.DB_Insert_Customer_Into_Customer_Group_Mass_Market(I_strCustomerGroupName, I_strSetLatest, O_strErrMsg, I_CustomerGroup, I_EntityId, strAPUser, strIPAddress, oConfig);
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// The provider fills dt by reference and reports success with its bool; null is passed as
        /// its last argument.
        /// </summary>
        public RM_Map[] DB_RM_Data_For_CustomerMap(string i_strCustomerGrpName, bool blnAccessType, ConfigVariable_Data oConfig)
        {
            System.Data.DataTable dt = new DataTable("dtCust");
            try
            {
                if (this.oDB.DB_RM_Data_For_CustomerMap(i_strCustomerGrpName, blnAccessType, oConfig, ref dt, null))
                {
                    // Unlike the other queries, a successful fill is converted even when it has no
                    // rows, so this can return an empty array; only a false result gives null.
                    return dt.ToList<RM_Map>().ToArray();
                }
                return null;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Lists the groups that a named customer belongs to, as Customer_Details.
        /// </summary>
        public Customer_Details[] Get_Customer_Groups_For_Customer(string I_strCustomerName)
        {
            try
            {
                DataTable dt = this.oDB.DB_Get_Customer_Groups_For_Customer(I_strCustomerName);

                // There is no null or row-count check here: the table is converted as is, so zero
                // rows give an empty array rather than null.
                return dt.ToList<Customer_Details>().ToArray();
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Forwards customer id and name, group, user, IP address and settings to the provider's
        /// amend/delete routine, and returns its flag.
        /// </summary>
        public bool Customer_Group_Amend_Delete(long I_lngCustomerID, string I_strCustomerName, string I_strCustomerGroup, string strAppUser, string strIPAddress, ConfigVariable_Data oConfig)
        {
            try
            {
                return this.oDB.DB_Customer_Group_Amend_Delete(I_lngCustomerID, I_strCustomerName, I_strCustomerGroup, strAppUser, strIPAddress, oConfig);
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Duplicate check of one customer id, passed as a string, against one group; the provider
        /// decides the result.
        /// </summary>
        public bool IsDuplicateCheckCustomerGroupMapping(  string CustomerID, string I_Selected_Group)
        {
            try
            {
                return this.oDB.IsDuplicateCheckCustomerGroupMapping( CustomerID, I_Selected_Group);
            }
            catch (Exception error)
            {
                throw error;
            }
        }
    }
}
