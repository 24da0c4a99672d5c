/*
 * Declares a WCF service contract with one operation for client document generation, which takes a
 * JSON response, deal, template and UCP identifiers, and template content.
 */
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;


namespace PelroRio.Service.QuotepadAPIWrapper
{
    [ServiceContract]
    public interface IQTPD_Clients_DocGen
    {
        /// <summary>
        /// The only result a caller gets is the bool returned by this operation.
        /// </summary>
        [OperationContract]
        bool SaveClientsDocGeneration(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent);
    }
}
