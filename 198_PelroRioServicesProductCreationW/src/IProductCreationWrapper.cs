/*
 * Declares the WCF service contract for creating note masters and RFQs, placing orders and
 * checking termsheet and KID requests. [OperationContract] exposes each method as a separate
 * service operation.
 */
using System.ServiceModel;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.UCPCTL;

namespace PelroRio.Services.ProductCreationWrapper
{
    [ServiceContract]
    public interface IProductCreationWrapper
    {
        [OperationContract]
        string InsertRFQData(string RFQ_ID, string CreatedBy, string HedgingType, string EntityID);

        [OperationContract]
        string PlaceOrder(string RFQ_id, string notional, string orderType, string Denomination, string Currency, string TradeType);

        [OperationContract]
        ProductDetailsResponse[] InsertRFQs(string XMLString, string TemplateCode, string SubTempalateCode, string HedgingType, string UserID, string EntityID);


        [OperationContract]
        RFQDetails InsertRFQsFromNotematerIntersection(RFQdata rfqdata);

        /// <summary>
        /// The implementation chains note master creation and RFQ insertion, reporting handled
        /// failures through the returned ErrorMessage.
        /// </summary>
        [OperationContract]
        RFQDetails GenearteNoteMasterAndInsertRFQs(NMRFQdata nmrfqdata);

        [OperationContract]
        OrderDetailsOutput insertOrderDetailsAndPlaceOrder(NMRFQdata nmrfqdata);

        [OperationContract]
        bool processIndicativeTermsheetRequest(string Login_ID, string RFQID, string Product_Code);

        [OperationContract]
        bool processKIDRequest(string Login_ID, string RFQID, string Product_Code);
    }

    
}
