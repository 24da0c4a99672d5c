/*
 * Serves interest-rate and FX-rate lookups by handing each call's arguments unchanged to a new
 * DB_Rates instance and returning its result. The class holds no fields, so calls share no state,
 * and every failure is turned into a WCF fault.
 */
using System;
using System.ServiceModel;

using System.ServiceModel.Activation;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.VolSurf.Rates
{
    public class Rates : IRates
    {
        #region IRates Members
               
        /// <summary>
        /// Defaults here apply only to callers using the Rates type directly; calls through an
        /// IRates reference take the interface's declared defaults.
        /// </summary>
        public double GetInterestRate(string Ccy, long Days, string DepoYN = "Y", string SingleRateYN = "Y", string BidMidAskBMA = "", string EntityID = "")
        {
            try
            {
                // A fresh DB_Rates per call keeps concurrent service calls from sharing one
                // instance.
                DB_Rates objdb = new DB_Rates();
                return objdb.GetInterestRate(Ccy, Days, DepoYN, SingleRateYN, BidMidAskBMA, EntityID);
            }
            catch (Exception ex)
            {
                // GetBaseException gives the innermost exception, so the client sees only the root
                // cause's message, not the wrapper's text or any stack trace.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Unlike GetInterestRate, DepoYN and SingleRateYN default to empty strings rather than
        /// "Y".
        /// </summary>
        public double GetInterestRateUsingVolQueryMethod(string Ccy, long Days, string DepoYN = "", string SingleRateYN = "", string BidMidAskBMA = "", bool blnApplySwapInterpolation = false, bool blnUSDOnLSet = true, int intDepoCcyBasis = 0, int intaltCcyBasis = 0, double dblSpotRate = 0)
        {
            try
            {
                DB_Rates objdb = new DB_Rates();
                return objdb.GetInterestRateUsingVolQueryMethod(Ccy, Days, DepoYN, SingleRateYN, BidMidAskBMA, blnApplySwapInterpolation, blnUSDOnLSet, intDepoCcyBasis, intaltCcyBasis, dblSpotRate);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public double GetFxRate(string strCCY1, string strCCY2)
        {            
            try
            {
                DB_Rates objDBRates = new DB_Rates();
                return objDBRates.GetFxRate(strCCY1, strCCY2);
            }
            catch (Exception exception)
            {
                // Unlike the rate methods, FX failures are wrapped in PelroRioServiceException
                // rather than a plain FaultException, so callers see a different fault shape here.
                throw new PelroRioServiceException(exception);
            }
        }

        #endregion
    }
}
