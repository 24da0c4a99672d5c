/*
 * Declares the WCF service contract that QuoteCancel implements, with operations for provider
 * lookup, reading quote data and applying a cancellation.
 */
using System.ServiceModel;
    
namespace PelroRio.Services.QuoteCancel
{
    [ServiceContract]
    interface IQuoteCancel
    {
        [OperationContract]
        DC_issuer[] Get_PriceProvider(string Product);

        [OperationContract]
        DC_QuoteCancelData[] GetQuoteCancelData(string PP_ID, string CancelBy, string FilterList);

        [OperationContract]
        DC_RetValQuoteCancel[] UpdateQuoteCancelDetails(string CancelBy, string CancelList,string PP_Name);

    }
}
