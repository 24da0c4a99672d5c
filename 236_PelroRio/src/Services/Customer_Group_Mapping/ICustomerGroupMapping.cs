/*
 * Declares the WCF contract for customer group membership. It covers searching customers and
 * groups under an entity ID with filter enums, reading parent and child groups, duplicate checks,
 * and inserting customers into or deleting them from groups, either directly or through maker
 * tables. Mass-market and RM/TLT variants return Customer_GroupMassMarket instead of
 * CustomerGroupData. Many operations also take a ConfigVariable_Data, and several writes take the
 * acting user and IP address.
 */
using PelroRio.Services.DataContract.CommonDataMapping;
using PelroRio.DataContracts.Customer_Group_Mapping;
using System.ServiceModel;

namespace PelroRio.Services.Customer_Group_Mapping
{
    [ServiceContract]
    public interface ICustomerGroupMapping
    {       
        /// <summary>
        /// Takes no input and returns only a bool with no ref parameters, so whatever it reads
        /// never reaches a WCF client through this contract.
        /// </summary>
        [OperationContract]
        bool DB_Get_All_RMGroups();

        [OperationContract]
        bool Check_ColumnExist(string DBName, string TableName, string ColumnName);

        [OperationContract]
        int Get_isCustomerGroupMassMarket(string CustGrp);

        [OperationContract]
        bool Delete_From_CustomerGroup_Maker(CustomerGroupData[] oCust, string I_CustomerGroup, CustomerGroupData[] oCustomer1);

        /// <summary>
        /// The array is passed by value. WCF serializes it into the request only, so changes the
        /// service makes to its elements are not sent back, and the bool is the only reply.
        /// </summary>
        [OperationContract]
        bool ReadAllConfig(ConfigVariable_Data[] oConfig);

        [OperationContract]
        Customer_GroupMassMarket[] Get_Group_Customer_Mass_Market_RMIdandTLTId(CustomerGroup_Customer_Search_RMnTLTEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID);

        [OperationContract]
        CustomerGroupData[] Get_Group_Customer_Mass_Market(CustomerGroup_Customer_SearchEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID, ConfigVariable_Data oConfig);
        [OperationContract]
        CustomerGroupData[] Get_Group_Customer(CustomerGroup_Customer_SearchEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID, ConfigVariable_Data oConfig);

        [OperationContract]
        CustomerGroupData[] Get_Search_Result_New(string I_strSearchText, int I_Entity_ID, CustomerSearchFilter I_CustomerSearchFilter);

        [OperationContract]
        Customer_GroupMassMarket[] Get_Search_Result_UnMapRMandTLT_IXVITO(string I_strSearchText, int I_Entity_ID, CustomerSearchFilterRMandTLT I_CustomerSearchFilter, string Cust_Group_Name, bool Unmapp);

        [OperationContract]
        Customer_Segment_Data[] Get_Parent_Groups_Info(string I_strGroupNameSearchText, int I_EntityId);

        [OperationContract]
        bool Child_Groups_Exist(string I_GroupName);

        [OperationContract]
        Customer_Segment_Data[] Get_Child_Groups(string I_GroupName);

        [OperationContract]
        CustomerGroupData[] Read_Group_Customer(string I_GroupName, string CustName);

        [OperationContract]
        CustomerGroupData[] Get_All_Customer(string I_strCustomerGroup, int I_EntityId);

        [OperationContract]
        CustomerGroupData[] Get_Cust_Info_From_CustomerGroup(int customerID, string CustomerGroup);

        /// <summary>
        /// CustLongName is ref, so WCF sends it in the request and writes the service's value back
        /// into it from the reply. Callers get the account number as the return value and the name
        /// from that variable.
        /// </summary>
        [OperationContract]
        string Get_AIO_Account_No(int CustomerID, ref string CustLongName, ConfigVariable_Data oConfig);

        [OperationContract]
        bool IsDuplicate(CustomerGroupData[] I_Selected_Cust, CustomerGroupData[] I_Selected_Cust2, string I_Selected_Group, string I_EnableCustomerGroupMakerChecker, string strDuplicateCust);

        [OperationContract]
        bool Insert_customer_into_CustomerGroup_Maker(CustomerGroupData[] I_ArrSelCustomer, CustomerGroupData[] I_ArrSelCust2, string I_CustomerGroup);

        /// <summary>
        /// The entity ID is a string here, while the search operations take an int and the insert
        /// operations take a long, so callers must convert it per operation.
        /// </summary>
        [OperationContract]
        bool Delete_Group_Customers(string I_EntityId, string I_GroupName, CustomerGroupData[] I_Customers, bool blnRemoveMap, bool blnSetLatest, CustomerGroupData[] I_CustomerGroup, string strUser, string IPAddress, ConfigVariable_Data objconfit);

        /// <summary>
        /// The signature matches Get_Group_Customer_New except for the trailing IsMass_Market flag,
        /// so both share the same filter enum and configuration inputs.
        /// </summary>
        [OperationContract]
        CustomerGroupData[] Get_Group_Customer_New_Mass_Market(CustomerGroup_Customer_SearchEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID, ConfigVariable_Data oConfig, bool IsMass_Market);

        [OperationContract]
        CustomerGroupData[] Get_Group_Customer_New(CustomerGroup_Customer_SearchEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID, ConfigVariable_Data oConfig);

        [OperationContract]
        Customer_GroupMassMarket[] Get_Group_Customer_New_RMIdandTLTId(CustomerGroup_Customer_Search_RMnTLTEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID);

        [OperationContract]
        Customer_GroupMassMarket[] Get_Group_Customer_New_Mass_Market_RMIdandTLTId(CustomerGroup_Customer_Search_RMnTLTEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID);

        [OperationContract]
        Customer_GroupMassMarket[] Get_Group_Customer_RMIdandTLTId(CustomerGroup_Customer_Search_RMnTLTEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID);

        /// <summary>
        /// O_strErrMsg is passed by value, so WCF carries it in the request only. Anything the
        /// service assigns to it is not returned, and the string result is the only text the caller
        /// gets back.
        /// </summary>
        [OperationContract]
        string DB_Insert_Customer_Into_Customer_Group(string I_strCustomerGroupName, string I_strSetLatest, string O_strErrMsg, CustomerGroupData[] I_CustomerGroup, long I_EntityId, string strAPUser, string strIPAddress, ConfigVariable_Data oConfig);


        /// <summary>
        /// Has the same parameter shape as DB_Insert_Customer_Into_Customer_Group, including the
        /// by-value O_strErrMsg, so the string result is again the only text returned.
        /// </summary>
        [OperationContract]
        string DB_Insert_Customer_Into_Customer_Group_Mass_Market(string I_strCustomerGroupName, string I_strSetLatest, string O_strErrMsg, CustomerGroupData[] I_CustomerGroup, long I_EntityId, string strAPUser, string strIPAddress, ConfigVariable_Data oConfig);

        [OperationContract]
        RM_Map[] DB_RM_Data_For_CustomerMap(string i_strCustomerGrpName, bool blnAccessType, ConfigVariable_Data oConfig);

        [OperationContract]
        Customer_Details[] Get_Customer_Groups_For_Customer(string I_strCustomerName);

        [OperationContract]
        bool Customer_Group_Amend_Delete(long I_lngCustomerID, string I_strCustomerName, string I_strCustomerGroup, string strAppUser, string strIPAddress, ConfigVariable_Data oConfig);

        /// <summary>
        /// Takes the customer ID as a string, whereas Get_Cust_Info_From_CustomerGroup takes it as
        /// an int.
        /// </summary>
        [OperationContract]
        bool IsDuplicateCheckCustomerGroupMapping(string CustomerID, string I_Selected_Group);
    }
}
