/*
 * WCF contract for the FX RFS FIX service. Every operation returns void, covering the RFS, quick
 * order, order and quote-cancel requests and the publishing of spot rates and swap points.
 */
using System.ServiceModel;
using PelroRio.Services.DataContracts;
using PelroRio.Services.DTO;

namespace PelroRio.Services.FIXFXRFS
{
    [ServiceContract]
    public interface IFIXFXRFS
    {
        [OperationContract]
        void FXRFSRequest(PriceProviderRequest RequestFromClient);

        /// <summary>
        /// The quick order takes an RFSOrderContract instead of the PriceProviderRequest that the
        /// other three requests share.
        /// </summary>
        [OperationContract]
        void FXQuickOrderRequest(RFSOrderContract oOrderRequest);

        [OperationContract]
        void FXOrderRequest(PriceProviderRequest PriceProviderOrderBooking);

        [OperationContract]
        void FXQuoteCancelRequest(PriceProviderRequest PriceProviderQuoteCancel);

        [OperationContract]
        void PublishSpotRate(RateSpotRate RSpotRate);

        [OperationContract]
        void PublishSwapPoints(RateSwapPoints RSwapPoints);
    }
}
