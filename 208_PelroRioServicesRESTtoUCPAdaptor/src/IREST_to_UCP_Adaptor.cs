/*
 * Declares a WCF service contract of eleven operations that each take the same eleven string
 * arguments and return a single string, so clients tell the operations apart by name alone. No
 * behaviour lives here. The contract only fixes the operation names, parameter names and their
 * order, which the hosting service and its clients must agree on.
 */
using System.ServiceModel;
using System.Xml.Serialization;

namespace PelroRio.Services.REST_to_UCP_Adaptor
{
    #region Service Contract

    /// <summary>
    /// The service contract defines the operations that are available to clients.
    /// Note that service operations must be tagged with the OperationContract attribute.
    /// </summary>
    [ServiceContract]
    public interface IREST_to_UCP_Adaptor
    {

        /// <summary>
        /// Every operation below repeats this exact parameter list. WCF uses parameter names and
        /// order to build the message elements, so renaming or reordering one here changes what
        /// callers already built against the contract must send.
        /// </summary>
        [OperationContract]
        string RestToUCPAdaptor(
            string responseJSON, string DealRef, string Product_Code, string Template_Code,
            string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId,
            string responseTemplateContent);


        /// <summary>
        /// WCF contract operations cannot be overloaded without an explicit Name on the attribute.
        /// A new operation with this same signature therefore needs its own distinct method name,
        /// as each one here has.
        /// </summary>
        [OperationContract]
        string GetQuoteResponse(
           string responseJSON, string DealRef, string Product_Code, string Template_Code,
           string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId,
           string responseTemplateContent);

        [OperationContract]
        string DocRequest(
           string responseJSON, string DealRef, string Product_Code, string Template_Code,
           string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId,
           string responseTemplateContent);

        [OperationContract]
        string DocRequestKID(
           string responseJSON, string DealRef, string Product_Code, string Template_Code,
           string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId,
           string responseTemplateContent);

        [OperationContract]
        string PlaceOrder(
           string responseJSON, string DealRef, string Product_Code, string Template_Code,
           string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId,
           string responseTemplateContent);

        [OperationContract]
        string TicketRequestStatus(
           string responseJSON, string DealRef, string Product_Code, string Template_Code,
           string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId,
           string responseTemplateContent);

        [OperationContract]
        string TicketRequestCancel(
           string responseJSON, string DealRef, string Product_Code, string Template_Code,
           string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId,
           string responseTemplateContent);

        [OperationContract]
        string DocRequestFinal(
           string responseJSON, string DealRef, string Product_Code, string Template_Code,
           string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId,
           string responseTemplateContent);
        
        /// <summary>
        /// Its argument list starts on the declaring line, unlike its neighbours, but the names,
        /// types and order match the others exactly.
        /// </summary>
        [OperationContract]
        string DocRequestIndFile(string responseJSON, string DealRef, string Product_Code, string Template_Code,
           string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId,
           string responseTemplateContent);

        [OperationContract]
        string RestToUCPAdaptorDummy(
           string responseJSON, string DealRef, string Product_Code, string Template_Code,
           string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId,
           string responseTemplateContent);

        /// <summary>
        /// Each operation returns a plain string, so any structured result has to be encoded into
        /// that string by the implementation. The contract itself puts no format on it.
        /// </summary>
        [OperationContract]
        string ExternalAPIFormatRequest(
           string responseJSON, string DealRef, string Product_Code, string Template_Code,
           string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId,
           string responseTemplateContent);
    }
    #endregion
}
