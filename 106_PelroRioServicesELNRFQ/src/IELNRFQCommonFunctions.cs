/*
 * Defines the WCF service contract for the ELN RFQ common operations. It covers lookups of common
 * data, logins, entities and departments, validity and suitability checks, cross-border user
 * mappings, post-order allocation and accrual day counts. Each member carries OperationContract,
 * so WCF exposes it as a request-reply call whose arguments and results are serialized across the
 * wire. The interface declares no shared state and no required call order.
 */
using PelroRio.Services.ELNRFQ;
using System;
using System.ComponentModel;
using System.ServiceModel;
namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// The ServiceContract attribute is what makes WCF publish this interface, and a method without
    /// OperationContract would not be callable by clients.
    /// </summary>
    [ServiceContract]
    public interface IELNRFQCommonFunctions
    {
        [OperationContract]
        CommonFunctionDC[] GetCommonData(string Data_Type);

        [OperationContract]
        CommonFunctionDC[] GetCommonData_Reason(string Data_Type, string Entity_ID);

        [OperationContract]
        string GetLoginByGUID(string strGUID);

        [OperationContract]
        DefaultPersonalSettingsInfoDC[] GetDefaultPersonalSettingsInfo(Int64 Entity_Id, string Login_Id, string Application_ID);

        [OperationContract]
        LoginEntityDC[] Get_Entity_List_From_Login(string LoginId);

        [OperationContract]
        LoginEntityDC[] Get_All_Entities_for_Adm();

        [OperationContract]
        Entities_DTO[] GetEntitiesOnRoleBasis(string sRole, string EntityID);

        /// <summary>
        /// DescriptionAttribute comes from System.ComponentModel and only adds descriptive
        /// metadata; it does not alter the operation's WCF signature.
        /// </summary>
        [OperationContract]
        [Description("Gets the all Department Names")]
        GetDeptNameDetails[] GetAllDeptName(string EntityID);

        [OperationContract]
        [Description("Saves all imported Department names.")]
        bool saveDeptName(DeptNameDetails[] DeptNameDetails, string EntityID);

        [OperationContract]
        CommonFunctionDC[] GetCommonDataEntityWise(string Data_Type, string Entity_ID, string Misc3);

        [OperationContract]
        int UpdateKIDRequestFlag(string strRFQID, string PP_Code, string strLoginId);

        [OperationContract]
        Boolean Check_Validity(string Booking_Center, string strLoginId, DateTime localTime);

        [OperationContract]
        Boolean insertCrossBorderUserMapping(RestrictOrderCaptureData_DTO[] struct_detail);

        [OperationContract]
        string Fill_DataGridCrossBorderUserMapping(string loginId, Int32 pageNo);

        [OperationContract]
        string Get_BookingCenter(string user);

        [OperationContract]
        Boolean Delete_CBUM(int id);

        [OperationContract]
        string getUID();

        [OperationContract]
        Boolean Delete_Allocated_orders(string sAlloOrder, string strLoginID);

        [OperationContract]
        Boolean Insert_PostOrderAllocation(string strXMLPostOrderAllocation, string strXMLPostOrderAllocationUpdate, string strFill_Source, string strAlloOrPool, string strPoolID, string strRMName);

        /// <summary>
        /// Tenor is sent as an Int32 and its type as a single Char, so callers must pass one
        /// character rather than a string.
        /// </summary>
        [OperationContract]
        Int64 Get_NoOfDaysAccrual(String strExchange, Int32 Tenor, Char strTenorType, String strBase_Ccy, String strEntityID, String strSettleFrequency);

        [OperationContract]
        Boolean Update_Validated_SuitabilityFlag(string strRFQID, string Flag, string Reason);
    }
}
