/*
 * Declares the WCF service contract for the EQD interface traffic monitor. It offers lookup
 * operations that return template, entity and product arrays, filtered grid queries that return
 * monitor rows, and boolean operations for resending, manually processing, checking and validating
 * deals. Operation names default to the method names, so renaming a method changes the contract
 * that clients call.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.InterfaceTrafficMonitor.DataContract;

namespace PelroRio.Services.InterfaceTrafficMonitor.ServiceContract
{
    /// <summary>
    /// PelroRio EQD Interface Traffic Monitor Service Contract - Interface
    /// </summary>
    [ServiceContract]
    interface IEQDInterfaceTrafficMonitor
    {
        /// <summary>
        /// GetTemplateDetails function is meant to return the details of Template Id, Name and Code
        /// </summary>
        [OperationContract]
        TemplateDetails[] GetTemplateDetailsBond();

        /// <summary>
        /// Same TemplateDetails shape as the Bond and MIFID variants; only the operation name
        /// differs.
        /// </summary>
        [OperationContract]
        TemplateDetails[] GetTemplateDetails();

        [OperationContract]
        EntityDetails[] GetEntityDetails(string loginid);

        [OperationContract]
        EntityDetails[] GetAllEntityDetails();

        [OperationContract]
        EntityDetails[] GetSingleEntityDetails(string entityID);
        
        [OperationContract]
        ProductDetails[] GetProductDetails();
       
        /// <summary>
        /// All filters, dates and IDs are plain strings, so parsing and validation happen in the
        /// implementing service, not in the contract.
        /// </summary>
        [OperationContract]
        EQO_Traffic_Monitor_Instrument[] DB_Get_EQOTrafficMonitor_Data_Instrument(string DateType, string intEntityID, string fromDate, string toDate, string Interface_ID, string intProductID, string strStatus, string sDealFilter, string sDealNo, string RejectionFilter);

        /// <summary>
        /// Returns EQD_Traffic_Monitor rows and adds PageNumber and PageSize to the same ten
        /// filters as the instrument query.
        /// </summary>
        [OperationContract]
        EQD_Traffic_Monitor[] DB_Get_MIFIDTrafficMonitor_Data(string DateType, string intEntityID, string fromDate, string toDate, string Interface_ID, string intProductID, string strStatus, string sDealFilter, string sDealNo, string RejectionFilter, int PageNumber, int PageSize);

        /// <summary>
        /// Here entityid is a long, whereas the entity lookup operations take their IDs as strings.
        /// </summary>
        [OperationContract]
        bool DB_Update_Resend_Flag(string FIMID, string noteDealId, string vardate, string product_id, string template_code, string userid, string businessdate, long entityid);

        [OperationContract]
        bool DB_Update_ProcessTrade(string FIMID, string remark, string UserID, string DealBookID);


        [OperationContract]
        TemplateDetails[] GetTemplateDeatils_Mifid();

        [OperationContract]
        bool Check_Deal_Booking(string FIMID);

        [OperationContract]
        bool ValidateBulkDeal(string FIMID, string templateCode);

    }
}
