/*
 * Exposes a single WCF operation that returns product visual records for a note master id given as
 * a string.
 */
using System.ServiceModel;
using PelroRio.DataContracts.ProductVisual;

namespace PelroRio.Services.UCP_ProductVisual
{
    [ServiceContract]
    public interface IUCP_ProductVisual
    {
        [OperationContract]
        ResGetProductVisual[] GetProductVisual(string sNoteMasterID);
    }
}
