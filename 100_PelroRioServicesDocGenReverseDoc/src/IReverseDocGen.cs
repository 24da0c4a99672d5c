/*
 * Defines a WCF service contract with seven operations. Four return lookup arrays, one processes a
 * request into a response, one fetches template data by id, and one fetches termsheet details by
 * entity id, reference and event code.
 */
using System.ServiceModel;

namespace PelroRio.Services.DocGen.ReverseDocumentGeneration
{
    [ServiceContract]
    public interface IReverseDocGen
    {
        [OperationContract]
        EntityMaster[] GetEntityDetails();

        [OperationContract]
        TemplateMaster[] GetTemplateDetails();

        [OperationContract]
        ProductClass[] GetProductDetails();

        [OperationContract]
        EventMaster[] GetEventDetails();

        [OperationContract]
        ResponseParameter ProcessRequestedTermseet(RequestParameter requestParameter);

        [OperationContract]
        DisplayData[] GetTemplateData(int Template_Id);

        [OperationContract]
        TermsheetDetails[] GetTermsheetDetails(int HomeEntityId, string NoteRefId, string EventCode);
    }
}
