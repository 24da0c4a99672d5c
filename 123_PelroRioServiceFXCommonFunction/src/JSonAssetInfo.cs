/*
 * Serves currency, currency-pair and tradable-pair details and writes deal underlying text by
 * forwarding each call to a PelroRio_DB_AssetInfo built in the constructor with the class's
 * logger. List results are converted with ToList into typed lists and then into arrays for the
 * contract. Failures are logged through a discarded PelroRioServiceException and returned as a
 * FaultException holding the innermost exception's message. The database object is never cleared,
 * so an instance can serve any number of calls.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Service.FXCommonFunction.DBClass;
using PelroRio.Service.FXCommonFunction.DataContract;

namespace PelroRio.Service.FXCommonFunction
{
    public class JSonAssetInfo : IJAssetInfo
    {
        PelroRio_DB_AssetInfo ODB;
        Logger oLogger;
        public JSonAssetInfo()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            ODB = new PelroRio_DB_AssetInfo(oLogger);
        }
       
        public DC_CurrencyInfo[] DB_Get_Currency_Details(int iEntityID, int iProductId, string ProductCode, string Mode, string Ccy)
        {
            try
            {
                return ODB.DB_Get_Currency_Details(iEntityID, iProductId, ProductCode, Mode, Ccy).ToList<DC_CurrencyInfo>().ToArray();
            }
            catch (Exception ex)
            {
                // Constructing PelroRioServiceException logs the error to every destination. The
                // object itself is discarded.
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }

        }

        public DC_PairInfo[] DB_Get_CurrencyPair_Details(int iEntityID, int iProductId, string ProductCode, string Mode, string CcyPair)
        {
            try
            {
                return ODB.DB_Get_CurrencyPair_Details(iEntityID, iProductId, ProductCode, Mode, CcyPair).ToList<DC_PairInfo>().ToArray();
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// FetchOnlyStandardPairs and both selected currency codes are passed as strings with no
        /// checking here. The eight arguments keep exactly the order the database call takes.
        /// </summary>
        public Pair_Tradable_Details[] DB_Get_Tradable_Pair_Details(int iEntityID, int iProductId, string ProductCode, string Mode,string sAssetIdentifier,string FetchOnlyStandardPairs, string selectedDepoCcy, string selectedAlternatCcy)
        {
            try
            {
                return ODB.DB_Get_Tradable_Pair_Details(iEntityID, iProductId, ProductCode, Mode, sAssetIdentifier, FetchOnlyStandardPairs, selectedDepoCcy, selectedAlternatCcy).ToList<Pair_Tradable_Details>().ToArray();
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns whatever string the database layer gives for the write. It is not inspected
        /// here.
        /// </summary>
        public string Write_Deals_UnderlyingText(DC_UnderlyingText ObjReq)
        {
            try
            {
                return ODB.Write_Deals_UnderlyingText(ObjReq);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
