/*
 * Declares a WCF service contract with one operation that saves UCP data for the max-size case
 * from a JSON response and deal, template and UCP identifiers.
 */
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Service.QuotepadAPIWrapper
{
    [ServiceContract]
    public interface IQTPD_Max_Size
    {
        /// <summary>
        /// The only result a caller gets is the bool returned by this operation.
        /// </summary>
        [OperationContract]
        bool SaveUCPForQTPDMaxSize(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent);
    }
}
