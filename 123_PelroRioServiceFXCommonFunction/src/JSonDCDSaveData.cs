/*
 * Saves request XML to the price log through a PelroRio_DB_Save that is created anew on each call
 * with the logger set up in the constructor. It returns the long that the save produces.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Service.FXCommonFunction.DBClass;

namespace PelroRio.Service.FXCommonFunction
{
    public class JSonDCDSaveData : IJDCDSaveData
    {
        PelroRio_DB_Save oDBSave;
        Logger oLogger;
        public JSonDCDSaveData()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);
        }
        public long SaveDCDRFQ(string RFQXML, string productcode, string mode, string productid)
        {
            try
            {
                oDBSave = new PelroRio_DB_Save(oLogger);
                return oDBSave.DB_Save_PriceLog(RFQXML, productcode, mode);
            }
            catch (Exception ex)
            {
                // The failure path matches the other services: log through a discarded exception,
                // then fault with the root message.
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
