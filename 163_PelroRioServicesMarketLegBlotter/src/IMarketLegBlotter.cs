/*
 * Declares the WCF service contract for the market-leg blotter: a date-range query returning trade
 * rows and a per-deal query returning order rows.
 */
namespace PelroRio.Services.MarketLegBlotter
{
    using PelroRio.Services.MarketLegBlotter.V47.DataContract;
    using System.ServiceModel;

    [ServiceContract]
    public interface IMarketLegBlotter
    {
        [OperationContract]
        DC_MarketLegBlotterDetails[] Get_MarketLegBlotterDetails(string I_FromDate, string I_Todate);

        [OperationContract]
        DC_MarketLegBlotterOrderDetails[] Get_MarketLegBlotterOrderDetails(string I_DealID);
    }
}
