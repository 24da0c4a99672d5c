/*
 * Declares a WCF service contract with one operation, which takes a generated document as JSON,
 * along with deal, event and entity identifiers, and returns a success flag.
 */
using System.ServiceModel;

namespace PelroRio.Services.WeltaRo
{
    [ServiceContract]
    public interface IWeltaRo
    {
        #region "Datacenter code snippets"
        [OperationContract]
        bool CR_DownloadSave_DocData_InDocgen(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent);
        #endregion
    }

}
