using System;
using System.Data.SqlClient;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Market
{
    #region "Service Contract"
    /// <summary>
    /// Interface : IPelroRioRatesService
    /// DateTime Implemented:FSL 3.0 
    /// DateTime Updated:FC 400, DB 300
    /// </summary>
    [ServiceContract]
    public interface IPelroRioRatesService
    {
        #region "Public Methods"

        #region "DBGetFXBidAskRate"
        /// <summary>
        /// OperationContract-DBGetFXBidAskRate
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "GetFXBidAskRateDetails")]
        PelroRioRatesInfo DBGetFXBidAskRate(string Ccy1, string Ccy2, string EnableRateFeedDownTimeCheck, string ActionIfRateStale, PelroRioRatesInfo o_PelroRioRatesInfo);
        /// <summary>
        /// These four overloads share one C# name, so each needs a distinct WCF Name; the MTM
        /// variants add a calcMode string.
        /// </summary>
        [OperationContract(Name = "GetMTMFXBidAskRateDetails")]
        PelroRioRatesInfo DBGetFXBidAskRate(string Ccy1, string Ccy2, string EnableRateFeedDownTimeCheck, string ActionIfRateStale, string i_calcMode, PelroRioRatesInfo o_PelroRioRatesInfo);
        /// <summary>
        /// In this shortest overload the result object parameter is called BidRate, but it has the
        /// same PelroRioRatesInfo type as o_PelroRioRatesInfo in the other overloads.
        /// </summary>
        [OperationContract(Name = "GetFXBidAskRate")]
        PelroRioRatesInfo DBGetFXBidAskRate(string Ccy1, string Ccy2, PelroRioRatesInfo BidRate);
        /// <summary>
        /// Its published name, GetMTMFXBidAskRate, differs from GetMTMFXBidAskRateDetails above
        /// only by the suffix, and both must stay unique within the contract.
        /// </summary>
        [OperationContract(Name = "GetMTMFXBidAskRate")]
        PelroRioRatesInfo DBGetFXBidAskRate(string Ccy1, string Ccy2, string calcMode, PelroRioRatesInfo o_PelroRioRatesInfo);
        #endregion
        #region "DBGetFXBidAskRateUsingSQL"
        /// <summary>
        /// OperationContract-DBGetFXBidAskRateUsingSQL
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "GetBidAskRateForSeclectedAsset")]
        PelroRioRatesInfo DBGetFXBidAskRateUsingSQL(string Ccy1, string Ccy2, string i_calcMode, string I_TypeAsset, PelroRioRatesInfo o_PelroRioRatesInfo);
        #endregion
        #region "DBGetInterestRate"
        /// <summary>
        /// OperationContract-DBGetInterestRate
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "GetInterestRate")]
        double GetInterestRate(string Ccy, Int64 Days, string DepoYN, string SingleRateYN, string BidMidAskBMA, string RateSetName, string RateSetType, string UseRateSet, string DCDDefaultBidMidAskChoice, string DCDInterestRatesBidAskAllowed,string calcMode);
        #endregion
        #region "DBIsFXRateStale"
        /// <summary>
        /// OperationContract-DBIsFXRateStale
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "IsFXRateStale")]
        PelroRioRatesInfo DBIsFXRateStale(PelroRioRatesInfo o_PelroRioRatesInfo);
        #endregion
        #region "Interpolation"
        /// <summary>
        /// OperationContract-Interpolation
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "Interpolation")]
        double Interpolation(double xvalue, string IType, string strCcy1, string strCcy2, string IMethod, string SingleRateYN, string BidMidAskBMA, string RateSetName, string RateSetType, string UseRateSet, int I_vntEntity_Id, string EnableMultiEntity, string calcMode);
        #endregion
        #region "DepoToYieldPelroRio"
        /// <summary>
        /// OperationContract-DepoToYieldPelroRio
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "DepoToYieldPelroRio")]
        PelroRioRatesInfo DepoToYieldPelroRio(double Depo, double Tenure, double Basis, PelroRioRatesInfo o_PelroRioRatesInfo);
        #endregion
        #region "GetGLSpotRate"
       /// <summary>
       /// This operation takes the entity ID as a string, unlike the int entity ID that
       /// Interpolation takes.
       /// </summary>
       [OperationContract(Name = "GetGLSpotRate")]
        PelroRioRatesInfo GetGLSpotRate(String CurrencyPair, String EntityID, PelroRioRatesInfo o_PelroRioRatesInfo);
        #endregion
        #endregion
    }
    #endregion

}
