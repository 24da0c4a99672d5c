/*
 * Declares the WCF contract for mapping RMs and RM groups to customers and customer groups under
 * an entity ID. It covers reading and finding mapped and unmapped customers, groups and RM names,
 * plus bulk and single inserts, updates and deletes. Operations marked with WebInvoke also accept
 * JSON POST bodies on an endpoint using WCF's web HTTP behaviour, with body wrapping set per
 * operation. Get_All_RMGroups returns its three RM lists through ref parameters rather than a
 * return value.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.DataContract.CommonDataMapping;
using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.DataContracts.Customer_RM_Setup;

namespace PelroRio.Services.Customer_RM_Setup
{
    [ServiceContract]
    public interface ICustomerRMSetup
    {
        [OperationContract]
        bool Get_Identity(string Tablename, string ColumnName);

        [OperationContract]
        DealerData[] Get_RM(long I_EntityId);

        /// <summary>
        /// Each ref array is sent in the request and replaced by the service's value in the reply.
        /// Callers read the three results from those variables, and the bool is the only other
        /// result.
        /// </summary>
        [OperationContract]
        bool Get_All_RMGroups(ref RM_Map[] oRMoutput1, ref RM_Map[] oRMoutput2, ref RM_Map[] oRMoutput3, long I_EntityId);

        /// <summary>
        /// With WrappedRequest and no UriTemplate, the POST path is the method name. The JSON body
        /// must be an object keyed by the parameter names oInput, strOrderByColumnName and
        /// I_Entity_Id, and the reply array comes back unwrapped.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RM_Customer_Group_Map_Data[] Read_Mapped_Customers_From_Customer_Group(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_Entity_Id);

        /// <summary>
        /// The UriTemplate gives this operation the path "Read_Mapped_CustomerGroups", so JSON
        /// clients post there and not to the method name. The body is keyed by parameter name, as
        /// in the operation above.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest, UriTemplate = "Read_Mapped_CustomerGroups")]
        RM_Customer_Group_Map_Data[] Read_Mapped_CustomerGroups_And_Single_Customers(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_Entity_Id);

        [OperationContract]
        ParentChildRMGroup Get_ParentRMGroup_Of_RMGroup(string strGroup, string I_Entity_Id);

        [OperationContract]
        RM_Customer_Group_Map_Data[] Read_Mapped_Customer_Names(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_Entity_Id);

        [OperationContract]
        bool Bulk_Insert_CustomerGroup_RM_Mapping(string[] I_strCustGroupName, RM_Customer_Group_Map_Data oInput, long I_EntityId);

        /// <summary>
        /// Wrapped applies in both directions. The request object is keyed by IA_CustomerMap,
        /// oInput and I_EntityId, and the bool reply arrives inside an object under
        /// "Insert_CustomerRM_MapResult".
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "Insert_CustomerRM_Map")]
        bool Insert_CustomerRM_Map(RM_Map[] IA_CustomerMap, RM_Customer_Group_Map_Data oInput, long I_EntityId);

        [OperationContract]
        bool DB_Update_DeleteSelected_Customer(RM_Customer_Group_Map_Data oInput, long I_EntityId);

        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        RM_Customer_Group_Map_Data[] Get_Map_UnMapped_Customers_From_Group_For_Mapping(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_EntityId);

        /// <summary>
        /// lngEntityId is an int here, while most operations in this contract take a long entity
        /// ID. With Wrapped style the body is {"lngEntityId": n}, and the array comes back under
        /// "Get_All_GS_Customer_Names_For_MappingResult".
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "Get_All_GS_Customer_Names_For_Mapping")]
        RM_Customer_Group_Map_Data[] Get_All_GS_Customer_Names_For_Mapping(int lngEntityId);

        /// <summary>
        /// WrappedRequest means the body must be {"oInput": {...}} and not the bare object, even
        /// though there is only one parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomerGroupData[] Get_CustomerNames_For_Mapping(RM_Customer_Group_Map_Data oInput);

        /// <summary>
        /// Bare style allows only one body parameter, so the JSON body is the
        /// RM_Customer_Group_Map_Data object itself with no "oInput" key, unlike the operation
        /// above. The reply array is also unwrapped.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CustomerGroupData[] Get_CustomerGroups_For_Mapping(RM_Customer_Group_Map_Data oInput);

        /// <summary>
        /// This is the only operation in this contract that takes an IP address. It is not
        /// web-invokable, so it is reached through a SOAP-style call.
        /// </summary>
        [OperationContract]
        bool Update_Customer_RM_Map(RM_Map[] IA_CustomerMap, string IPAdress, long I_EntityId);

        [OperationContract]
        RM_Customer_Group_Map_Data[] Read_All_Customer_RM_Map_Data(RM_Map oInput);

        [OperationContract]
        RM_Map[] Get_Mapped_Customer_RM_Groups(long I_EntityId);

        [OperationContract]
        RM_Customer_Group_Map_Data[] Read_RM_Names_From_RMGroup(string I_strRMName, long I_EntityId);

        /// <summary>
        /// The UriTemplate names an insert path, but the method reads RM names. JSON clients must
        /// post to "Insert_CustomerRM_Map_valdanix_ang" to reach it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest, UriTemplate = "Insert_CustomerRM_Map_valdanix_ang")]
        RM_Customer_Group_Map_Data_ang_valdanix[] Read_RM_Names_From_RMGroup_ang_valdanix(string I_strRMName, long I_EntityId);

        [OperationContract]
        RM_Group_Master[] Find_RMGroups(string I_EntityID, string str);

        [OperationContract]
        FindRMName[] FindRM_Names_From_RMGroup(string I_strRMGroupName, string I_EntityId, string searchRMName);

        [OperationContract]
        RM_Map[] Find_Mapped_CustomerGroups_And_Single_Customers(string strSearchMCustomerGorup, string I_strRelManagerName, string I_strGroupName, long I_EntityId, string strOrderByColumnName);

        [OperationContract]
        RM_Map[] Find_Mapped_Customers_From_Customer_Group(string strSearchCustomer, string I_strRelManagerName, string I_strRMGroupName, string I_strCustomerGroupName, long I_EntityId, string strOrderByColumnName);

        /// <summary>
        /// The default "N" for strMappedYN applies only to C# code calling this interface directly.
        /// A service description carries no default values, so clients generated from it must
        /// supply the flag themselves.
        /// </summary>
        [OperationContract]
        Customer_Details[] Find_Unmapped_Customer_From_CUSGRP(string strSearchUCustomer, string I_strRelManagerName, string I_strRMGroupName, string I_strCustomerGroupName, long I_EntityId, string strOrderByColumnName, string strMappedYN = "N");

        [OperationContract]
        Customer_Details[] Find_UCustomerGroups_For_Mapping(string strUCustomergroup, string I_strRMGroup, string I_strRMName, long I_lngEntityId);
        
        [OperationContract]
        MappedRM[] Read_Mapped_RM_Names(string sCustomerName);

        [OperationContract]
        MappedRM[] Read_RM_Names_FOR_Mapping(long I_lngEntityId);

        [OperationContract]
        RM_Customer_Group_Map_Data[] Read_All_Mapping_Info_For_Selected_RM_Customer(string sRel_Manager_Names, string sCustomer_Names, long I_lngEntityId);

        [OperationContract]
        PelroRio.DataContracts.Static.RM_Group[] Get_RMGroups_For_Selected_RM(string I_DealerName, string I_strCustomerName, long I_lngEntityId);

        [OperationContract]
        RM_Customer_Group_Map_Data[] LRCAMD_Read_Mapped_Customer_Names(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_EntityId);

        /// <summary>
        /// Has the same Wrapped JSON shape as Get_Map_UnMapped_Customers_From_Group_For_Mapping but
        /// uses the _CSP data types in both directions. With no UriTemplate, its path is its own
        /// method name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        RM_Customer_Group_Map_Data_CSP[] Get_Map_UnMapped_Customers_From_Group_For_Mapping_CSP(RM_Customer_Group_Map_Data_CSP oInput, string strOrderByColumnName, long I_EntityId);
    }
}
