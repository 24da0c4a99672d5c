/*
 * Serves spot and interest-rate lookups by passing each call to one PelroRio_DB_Rate instance
 * created with the service's logger. Every operation writes a begin marker, delegates, and writes
 * an end marker in its finally block. On failure it first logs the inner exception, or the
 * exception itself when there is none, under the operation's name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.FXCommonFunction.DataContract;
using PelroRio.Service.FXCommonFunction.DBClass;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Service.FXCommonFunction
{
    /// <summary>
    /// WCF facade over PelroRio_DB_Rate for spot and interest rates; failures are logged and
    /// wrapped in a PelroRioServiceException.
    /// </summary>
    public class FXRate : IFXRate
    {
        /// <summary>
        /// Built once in the constructor and never cleared, so one FXRate instance can answer any
        /// number of calls in sequence.
        /// </summary>
        PelroRio_DB_Rate ODB = null;
        NDLib.Core.Com.Logger oLogger;
        public FXRate()
        {
            // The logger must exist before the next line, because PelroRio_DB_Rate takes it as its
            // constructor argument.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            ODB = new PelroRio_DB_Rate(oLogger);
        }

        /// <summary>
        /// The bid, ask and mid lookups share one signature: the standard pair, product code and
        /// mode are forwarded in that order, and the rate comes back as a double.
        /// </summary>
        public double DB_Get_Spot_Bid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_Get_Spot_Bid_Rate(I_StandardPair, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Spot_Bid_Rate' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // The end marker is written whether the lookup returns or throws.
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        public double DB_Get_Spot_Ask_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return ODB.DB_Get_Spot_Ask_Rate(I_StandardPair, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Spot_Ask_Rate' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public double DB_Get_Spot_Mid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return ODB.DB_Get_Spot_Mid_Rate(I_StandardPair, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Spot_Mid_Rate' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public double DB_Get_Spot_rate(DCReq_SpotRate objSpot)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Twelve request fields are unpacked positionally, and their order must match the
                // parameters of DB_Get_Spot_rate. A null objSpot throws a NullReferenceException,
                // which the catch logs and wraps.
                return ODB.DB_Get_Spot_rate(objSpot.Depoccy, objSpot.AltCcy, objSpot.ISStandardPair, objSpot.ProductCode, objSpot.Mode, objSpot.CallPutFlag, objSpot.IsMetal, objSpot.RateType, objSpot.SpotFactor, objSpot.ORG_SpotSpread, objSpot.EntityID, objSpot.ProductId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Spot_rate' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        public DCRes_OtherRates[] Get_OtherRates(DCReq_OtherRates ObjRate)
        {
            DataTable dtRates = new DataTable("dtrate");
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Ten request fields are forwarded. The result is converted with
                // ToList<DCRes_OtherRates> and then copied into an array, the return type the
                // contract declares.
                return ODB.GetOtherInterestRates(ObjRate.CurrencyPair, ObjRate.RateSetName, ObjRate.DepoAmt, ObjRate.CustomerID, ObjRate.Days, ObjRate.RateInterpolationMethod, ObjRate.ProductCode, ObjRate.Mode, ObjRate.ProductId, ObjRate.EntityID).ToList<DCRes_OtherRates>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_OtherRates' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

    }
}
