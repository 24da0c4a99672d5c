/*
 * Declares the WCF contract for PFE grid maintenance: one call reads grid rows filtered by CCF
 * type, pair and direction, and two calls insert and delete through request objects.
 */
using PelroRio.DataContracts.PFESTD;
using PelroRio.SVCLib.Core;
using System.ServiceModel;
namespace PelroRio.Services.CCF
{
    [ServiceContract]
    public interface IFXPFESTDCCF
    {
        [OperationContract]
        PFESTDGridDetails[] web_FillPFESTDGrid(string CCFType, string CCYPair, string Direction);

        [OperationContract]
        PFESTDInputDetailsForInsertUpdateResponse web_InsertPFESTD(PFESTDInputDetailsForInsertUpdate PFEData);

        [OperationContract]    
        bool web_DeletePFESTD(PFESTDInputDetailsForDelete PFEDataDelete);
    } 

}
