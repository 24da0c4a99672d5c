using System.ServiceModel;
using PelroRio.DataContracts.RDRInterface;

namespace PelroRio.Services.RDRInterface
{
    /// <summary>
    /// Define an interface for a PelroRio interface.
    /// </summary>
    [ServiceContract]
    public interface IRDR_Basket
    {
        /// <summary>
        /// Nothing is returned, so the caller gets no result to check whether the import succeeded.
        /// </summary>
        [OperationContract]
        void ImportBasketData(RDR_BasketRequest Request);
    }
}
