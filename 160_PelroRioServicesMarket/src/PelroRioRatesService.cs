/*
 * Exposes FX and interest-rate lookups as a service. Every method creates a new Core.Market.Rates
 * and forwards its arguments. It returns either the core value or the PelroRioRatesInfo the caller
 * passed in, which the core call fills. Failures are rethrown as a plain Exception that keeps the
 * original message and holds the original exception as InnerException. Unlike FinIQNDDatesService
 * and PelroRioPairService, this class raises no FaultException, so a WCF client sees the message
 * only when the host is configured to include exception details in faults.
 */
using System;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Market
{

    /// <summary>
    /// Implements IPelroRioRatesService as a pass-through; the rate, staleness and interpolation
    /// work lives in Core.Market.Rates.
    /// </summary>
    public class PelroRioRatesService : IPelroRioRatesService
    {
        #region - Declarations -
        private const long _DEFAULT_6D = 6L;
        private const long _DEFAULT_4D = 4L;
        private const string _DEFAULT_INTERPOLATION = "S";
        private const string _DEFAULT_STRIKE = "X";
        private long _DEFAULT_BASIS = 0L;
        private const string _BaseCcy = "USD";
        private const string _DATEFORMAT = "dd-MMM-yyyy";
        private const string _CALCULATIONMODE = "MTM";
        private IFINIQDBAccess _objConn;
        /// <summary>
        /// Overwritten by every method before use, so it never carries state between calls.
        /// </summary>
        private Core.Market.Rates oDB_class;
        private static PelroRioRatesService _Instance = null;

        #endregion

        #region - Constructor -
        public PelroRioRatesService()
        {

        }

        #endregion

        /// <summary>
        /// The two string flags control the rate-feed downtime check and what happens when a rate
        /// is stale. The result fills O_PelroRioRatesInfo, which is returned.
        /// </summary>
        public PelroRioRatesInfo DBGetFXBidAskRate(string I_strCcy1, string I_strCcy2, string I_strEnableRateFeedDownTimeCheck, string I_strActionIfRateStale, PelroRioRatesInfo O_PelroRioRatesInfo)
        {
            try
            {
                oDB_class = new Core.Market.Rates();
                oDB_class.DBGetFXBidAskRate(I_strCcy1, I_strCcy2, I_strEnableRateFeedDownTimeCheck, I_strActionIfRateStale, O_PelroRioRatesInfo);
                return O_PelroRioRatesInfo;
            }
            catch (Exception oErr)
            {
                // Rethrowing as a new Exception keeps the original on InnerException for
                // server-side logging, but the outer stack trace starts here and the original
                // exception type is hidden behind System.Exception.
                throw new Exception(oErr.Message, oErr);
            }

        }
        /// <summary>
        /// Shortest overload: only the two currencies and the info object reach the core layer,
        /// with no downtime or staleness flags and no calculation mode.
        /// </summary>
        public PelroRioRatesInfo DBGetFXBidAskRate(string I_strCcy1, string I_strCcy2, PelroRioRatesInfo O_PelroRioRatesInfo)
        {
            try
            {
                oDB_class = new Core.Market.Rates();
                oDB_class.DBGetFXBidAskRate(I_strCcy1, I_strCcy2, O_PelroRioRatesInfo);
                return O_PelroRioRatesInfo;
            }
            catch (Exception oErr)
            {
                throw new Exception(oErr.Message, oErr);
            }

        }
        /// <summary>
        /// Adds i_calcMode after the two flag strings and forwards every argument in parameter
        /// order.
        /// </summary>
        public PelroRioRatesInfo DBGetFXBidAskRate(string I_strCcy1, string I_strCcy2, string I_strEnableRateFeedDownTimeCheck, string I_strActionIfRateStale, string i_calcMode, PelroRioRatesInfo O_PelroRioRatesInfo)
        {
            try
            {
                oDB_class = new Core.Market.Rates();
                oDB_class.DBGetFXBidAskRate(I_strCcy1, I_strCcy2, I_strEnableRateFeedDownTimeCheck, I_strActionIfRateStale, i_calcMode, O_PelroRioRatesInfo);
                return O_PelroRioRatesInfo;
            }
            catch (Exception oErr)
            {
                throw new Exception(oErr.Message, oErr);
            }

        }

        public PelroRioRatesInfo DBGetFXBidAskRate(string I_strCcy1, string I_strCcy2, string i_calcMode, PelroRioRatesInfo O_PelroRioRatesInfo)
        {
            try
            {
                oDB_class = new Core.Market.Rates();
                oDB_class.DBGetFXBidAskRate(I_strCcy1, i_calcMode, I_strCcy2, O_PelroRioRatesInfo);
                return O_PelroRioRatesInfo;
            }
            catch (Exception oErr)
            {
                throw new Exception(oErr.Message, oErr);
            }
        }

        /// <summary>
        /// Adds I_TypeAsset to the currency pair and calculation mode; the core method fills the
        /// info object, which is then returned.
        /// </summary>
        public PelroRioRatesInfo DBGetFXBidAskRateUsingSQL(string I_strCcy1, string I_strCcy2, string i_calcMode, string I_TypeAsset, PelroRioRatesInfo O_PelroRioRatesInfo)
        {
            try
            {
                oDB_class = new Core.Market.Rates();
                oDB_class.DBGetFXBidAskRateUsingSQL(I_strCcy1, I_strCcy2, i_calcMode, I_TypeAsset, O_PelroRioRatesInfo);
                return O_PelroRioRatesInfo;
            }
            catch (Exception oErr)
            {
                throw new Exception(oErr.Message, oErr);
            }
        }

        public PelroRioRatesInfo DBIsFXRateStale(PelroRioRatesInfo O_PelroRioRatesInfo)
        {
            try
            {
                oDB_class = new Core.Market.Rates();
                // Only the info object comes from the caller; the other three arguments are fixed
                // values, so callers cannot set them through this method.
                oDB_class.DBIsFXRateStale(O_PelroRioRatesInfo, "", 0L, "");

                return O_PelroRioRatesInfo;
            }
            catch (Exception oErr)
            {
                throw new Exception(oErr.Message, oErr);
            }

        }
        /// <summary>
        /// Depo, Tenure and Basis are forwarded as doubles. The yield is written into
        /// O_PelroRioRatesInfo.
        /// </summary>
        public PelroRioRatesInfo DepoToYieldPelroRio(double Depo, double Tenure, double Basis, PelroRioRatesInfo O_PelroRioRatesInfo)
        {
            try
            {
                oDB_class = new Core.Market.Rates();
                oDB_class.DepoToYieldPelroRio(Depo, Tenure, Basis, O_PelroRioRatesInfo);
                return O_PelroRioRatesInfo;
            }
            catch (Exception oErr)
            {
                throw new Exception(oErr.Message, oErr);
            }

        }

        /// <summary>
        /// The GL spot rate is looked up by CurrencyPair and EntityID and written into
        /// O_PelroRioRatesInfo.
        /// </summary>
        public PelroRioRatesInfo GetGLSpotRate(string CurrencyPair, string EntityID, PelroRioRatesInfo O_PelroRioRatesInfo)
        {
            try
            {
                oDB_class = new Core.Market.Rates();
                oDB_class.GetGLSpotRate(CurrencyPair, EntityID, O_PelroRioRatesInfo);
                return O_PelroRioRatesInfo;
            }
            catch (Exception oErr)
            {
                throw new Exception(oErr.Message, oErr);
            }

        }

        /// <summary>
        /// Returns the core double directly; all eleven arguments, including the ini-prefixed
        /// settings, are forwarded in the order received.
        /// </summary>
        public double GetInterestRate(string Ccy, long Days, string DepoYN, string SingleRateYN, string BidMidAskBMA, string i_RateSetName, string i_RateSetType, string iniUseRateSet, string iniDCDDefaultBidMidAskChoice, string iniDCDInterestRatesBidAskAllowed, string i_calcMode)
        {
            try
            {
                oDB_class = new Core.Market.Rates();
                return oDB_class.GetInterestRate(Ccy, Days, DepoYN, SingleRateYN, BidMidAskBMA, i_RateSetName, i_RateSetType, iniUseRateSet, iniDCDDefaultBidMidAskChoice, iniDCDInterestRatesBidAskAllowed, i_calcMode);
            }
            catch (Exception oErr)
            {
                throw new Exception(oErr.Message, oErr);
            }

        }
        /// <summary>
        /// xvalue and the twelve other arguments pass through unchanged and in order, and the
        /// double returned is the core result.
        /// </summary>
        public double Interpolation(double xvalue, string IType, string strCcy1, string strCcy2, string IMethod, string SingleRateYN, string BidMidAskBMA, string i_RateSetName, string i_RateSetType, string i_UseRateSet, int I_vntEntity_Id, string i_EnableMultiEntity, string i_calcMode)
        {
            try
            {
                oDB_class = new Core.Market.Rates();
                return oDB_class.Interpolation(xvalue, IType, strCcy1, strCcy2, IMethod, SingleRateYN, BidMidAskBMA, i_RateSetName, i_RateSetType, i_UseRateSet, I_vntEntity_Id, i_EnableMultiEntity, i_calcMode);
            }
            catch (Exception oErr)
            {
                throw new Exception(oErr.Message, oErr);
            }

        }
    }
}
