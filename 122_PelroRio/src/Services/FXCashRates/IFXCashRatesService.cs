/*
 * Declares a WCF service contract for foreign-exchange cash rates. Four operations share one
 * request and response DTO pair; the rollover-from-LPs operation uses its own types.
 */
using System.Net.Mail;
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Description;
using System.Collections.Concurrent;
using PelroRio.DataContracts.FXCashRates;

namespace PelroRio.Services.FXCashRates
{
    /// <summary>
    /// With no arguments, the contract name and namespace take the WCF defaults.
    /// </summary>
    [ServiceContract()]
    public interface IFXCashRatesService
    {
        #region "Operations"


        [OperationContract]
        FXRatesResponseDTO GetFXRates(FXRatesRequestDTO oFXRatesRequest);

        [OperationContract]
        FXRatesResponseDTO GetSpotRatesAndSpotFactor(FXRatesRequestDTO oFXRatesRequest);

        [OperationContract]
        FXRatesResponseDTO GetRatesForSimulator(FXRatesRequestDTO oFXRatesRequest);

        [OperationContract]
        FXRatesResponseDTO GetRolloverRates(FXRatesRequestDTO oFXRatesRequest);

        [OperationContract]
        RollOverCostResponse GetRollOverRatesFromLPs(RollOverCostRequest oFXRatesRequest);

        #endregion
    }
}
