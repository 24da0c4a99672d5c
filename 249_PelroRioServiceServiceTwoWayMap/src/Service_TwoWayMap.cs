/*
 * Implements the WCF service by passing each operation to DB_TwoWayMap and turning the returned
 * DataTable into an array of data contract objects. CommonLogger builds one logger per service
 * object from the LOG section of the INI settings, and that same logger is handed to the data
 * layer. The read operations share the single DB_TwoWayMap built in the constructor, while
 * Insert_Data and Update_Data each create a new one per call. Every operation logs a failure and
 * rethrows it wrapped in PelroRioServiceException.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data;
using System.IO;
using System.ServiceModel;

namespace PelroRio.Service.Service_TwoWayMap
{
    /// <summary>
    /// Builds the service logger from INI values, or returns the given logger unchanged when it is
    /// not null.
    /// </summary>
    class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    // The log folder is the directory part of the ServiceLogPath setting, taken
                    // with Path.GetDirectoryName.
                    oLogger = new Logger("", "Service_TwoWayMap", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                         false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Size control is switched on only for the exact values YES or Y; other
                    // spellings such as yes leave it off. The limit is read with a default of 1024
                    // KB. A non-numeric value makes Convert.ToInt32 throw, which sends control to
                    // the fallback below.
                    if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES") || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;

                }
                catch (Exception)
                {
                    // Any failure while reading the settings or building the logger falls back to
                    // a logger at DEBUG level with INTERNAL format.
                    oLogger = new Logger("", "Service_TwoWayMap", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
            else
            {
                return oLogger;
            }
        }
    }

    /// <summary>
    /// Its constructor prepares the logger and the data layer object that the read operations use.
    /// </summary>
    public class Service_TwoWayMap : IService_TwoWayMap
    {
        Logger oLogger;
        DB_TwoWayMap db;

        public Service_TwoWayMap()
        {
           
                // The logger must be set before DB_TwoWayMap is built, because the data layer
                // keeps the reference it receives for its error logging.
                oLogger = CommonLogger.InitializeClassObject(oLogger);
                db = new DB_TwoWayMap(oLogger);
            
        }

        #region method
        /// <summary>
        /// Returns the filtered map rows as DC_TwoWayMap objects. Errors from the data layer arrive
        /// as plain Exceptions carrying the message and are wrapped again in
        /// PelroRioServiceException.
        /// </summary>
        public DC_TwoWayMap[] FillGrid(string Price_Provider, string Buyer_Entity, string Product)
        {
            DataTable dtGrid = new DataTable();
            
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                dtGrid = db.FillValuesInGrid(oLogger, Price_Provider, Buyer_Entity, Product);
                // The ToList extension turns each DataTable row into one DC_TwoWayMap, and the
                // list is copied into an array for the WCF reply.
                DC_TwoWayMap[] objDT = dtGrid.ToList<DC_TwoWayMap>().ToArray();
               
                return objDT;
            }
            catch(Exception exp)
            {
                // The log line takes the inner exception's text when there is one, otherwise the
                // exception's own text.
                oLogger.LogErrorMessage("Error" + (exp.InnerException ?? exp).ToString());
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        /// <summary>
        /// Product list for the filter, as returned by FillDdlProductNames, with no blank entry.
        /// </summary>
        public DropDownProductNames[] FillDropDownProductNames()
        {
            DataTable dtProductNames = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                dtProductNames = db.FillDdlProductNames(oLogger);
                DropDownProductNames[] objDT = dtProductNames.ToList<DropDownProductNames>().ToArray();

                return objDT;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error" + (exp.InnerException ?? exp).ToString());
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        public DropDownBuyerEntity[] FillDropDownBuyerEntity()
        {
            DataTable dtBuyerEntity = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                dtBuyerEntity = db.FillDdlBuyerEntity(oLogger);
                DropDownBuyerEntity[] objDT = dtBuyerEntity.ToList<DropDownBuyerEntity>().ToArray();

                return objDT;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error" + (exp.InnerException ?? exp).ToString());
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        public DropDownPriceProvider[] FillDropDownPriceProvider()
        {
            DataTable dtPriceProvider = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                dtPriceProvider = db.FillDdlPriceProvider(oLogger);
                DropDownPriceProvider[] objDT = dtPriceProvider.ToList<DropDownPriceProvider>().ToArray();

                return objDT;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error" + (exp.InnerException ?? exp).ToString());
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        /// <summary>
        /// Product list including the blank row added by FillDdlGrd_ProductNames.
        /// </summary>
        public DropDownProductNames[] FillDropDownGrdProductNames()
        {
            DataTable dtProductNames = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                dtProductNames = db.FillDdlGrd_ProductNames(oLogger);
                DropDownProductNames[] objDT = dtProductNames.ToList<DropDownProductNames>().ToArray();

                return objDT;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error" + (exp.InnerException ?? exp).ToString());
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        /// <summary>
        /// Buyer list including the blank row added by FillDdlGrd_BuyerEntity.
        /// </summary>
        public DropDownBuyerEntity[] FillDropDownGrdBuyerEntity()
        {
            DataTable dtBuyerEntity = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                dtBuyerEntity = db.FillDdlGrd_BuyerEntity(oLogger);
                DropDownBuyerEntity[] objDT = dtBuyerEntity.ToList<DropDownBuyerEntity>().ToArray();

                return objDT;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error" + (exp.InnerException ?? exp).ToString());
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        /// <summary>
        /// Price provider list including the blank row added by FillDdlGrd_PriceProvider.
        /// </summary>
        public DropDownPriceProvider[] FillDropDownGrdPriceProvider()
        {
            DataTable dtPriceProvider = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                dtPriceProvider = db.FillDdlGrd_PriceProvider(oLogger);
                DropDownPriceProvider[] objDT = dtPriceProvider.ToList<DropDownPriceProvider>().ToArray();

                return objDT;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error" + (exp.InnerException ?? exp).ToString());
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        /// <summary>
        /// Builds its own DB_TwoWayMap for this call instead of using the shared db field, then
        /// returns the stored procedure's success flag. A false result is returned as is; only
        /// exceptions are logged and wrapped.
        /// </summary>
        public Boolean Insert_Data(string PriceProvider, string BuyerEntity, string Product, string IssuerYN, string BuyerYN, long BuyerEntityID, long IssuerEntityID, string StartTime, string EndTime, string WindowYN, string SendRFQ, string ModeOfCommunication, string Priority)
        {
            DB_TwoWayMap oDb;
            oDb = new DB_TwoWayMap(oLogger);
            try
            {
              return oDb.DB_Insert_Data(PriceProvider, BuyerEntity, Product, IssuerYN, BuyerYN, BuyerEntityID, IssuerEntityID, StartTime, EndTime, WindowYN, SendRFQ, ModeOfCommunication, Priority);
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error" + (exp.InnerException ?? exp).ToString());
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        /// <summary>
        /// Same pattern as Insert_Data: a fresh DB_TwoWayMap per call, the flag returned as is, and
        /// exceptions logged and wrapped in PelroRioServiceException.
        /// </summary>
        public Boolean Update_Data(long ID, string PriceProvider, string BuyerEntity, string Product, string IssuerYN, string BuyerYN, long BuyerEntityID, long IssuerEntityID, string StartTime, string EndTime, string WindowYN, string SendRFQ, string ModeOfCommunication, string Priority, string UpdatedAt, string UpdatedBy)
        {
            DB_TwoWayMap oDb;
            oDb = new DB_TwoWayMap(oLogger);
            try
            {
                return oDb.DB_Update_Data(ID, PriceProvider, BuyerEntity, Product, IssuerYN, BuyerYN, BuyerEntityID, IssuerEntityID, StartTime, EndTime, WindowYN, SendRFQ, ModeOfCommunication, Priority, UpdatedAt, UpdatedBy);
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error" + (exp.InnerException ?? exp).ToString());
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        #endregion
    }
}
