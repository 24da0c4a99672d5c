/*
 * Serves credit index definitions and their date details to service clients. Each public method
 * passes its arguments to one DB_CreditIndexDefination instance, catches any exception, logs it at
 * critical level and returns null, false or an error message instead of throwing. The logger is
 * built once in the constructor from settings read through PELRORIO_INI_READER, with a fixed
 * fallback setup if reading or parsing those settings fails. Callers therefore never receive an
 * exception from this layer, and a null array or a false result is their only sign that something
 * failed.
 */
using System;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Linq;
using System.IO;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core;

namespace PelroRio.Services.CreditIndexDefination
{
    /// <summary>
    /// Every operation of ICreditIndexDefination is implemented by delegating to objDB, and both
    /// fields are set once for each instance.
    /// </summary>
    public class CreditIndexDefination : ICreditIndexDefination
    {
        /// <summary>
        /// Every operation uses this one data-access helper, which fetches its own database
        /// accessor on each call.
        /// </summary>
        private DB_CreditIndexDefination objDB = new DB_CreditIndexDefination();
        /// <summary>
        /// Stays null when both logger setups in InitializeLogger fail, which is why every catch
        /// block checks it before logging.
        /// </summary>
        private Logger logger;

        private CreditIndexDefination()
        {
            // LoginID keeps its default empty string, so only the application mode identifies
            // these log entries.
            logger = InitializeLogger("CreditIndexService");
        }      

        /// <summary>
        /// Reads the log settings, builds the Logger and applies size control; any exception along
        /// the way switches to a fallback logger, and a second failure returns null.
        /// </summary>
        private Logger InitializeLogger(string appMode, string LoginID = "")
        {
            try
            {
                // Any value that starts with Y after trimming and upper-casing turns growth
                // control on, so "yes " and "Y" both give true and "No" gives false.
                bool _fileSizeControl =
                    PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES").Trim().ToUpper().StartsWith(
                        "Y");

                // Defaults to 1024 KB; a non-numeric value such as "1MB" makes Convert.ToInt32
                // throw, which sends control to the fallback logger below.
                int _filesizeInKB =
                    System.Convert.ToInt32(
                        PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024").Trim().
                            ToUpper());

                // Only the directory part of the configured path is kept, so "logs/service.log"
                // gives "logs".
                string _LogFilePath = Path.GetDirectoryName(
                    PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));

                string tmpLogLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "");

                string tmpLogFileFormat = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "");
                var ObjLogger = new Logger(LoginID, appMode, "", _LogFilePath, false, tmpLogLevel, tmpLogFileFormat);
                // Size control is set after construction, so it has to be reapplied to any new
                // Logger, as the fallback branch also does.
                ObjLogger.SetLogSizeControlParams(_fileSizeControl, _filesizeInKB);
                return ObjLogger;
            }
            catch (System.Exception)
            {
                // The fallback reuses the same log path but ignores the level and format settings,
                // fixing them to DEBUG and INTERNAL with growth control on at 1024 KB.
                try
                {
                    var ObjLogger = new Logger("", "CreditIndexService", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");

                    ObjLogger.SetLogSizeControlParams(true, 1024);
                    return ObjLogger;
                }
                catch (System.Exception)
                {
                    // A null logger is allowed; every method checks for it before writing.
                    return null;
                }
            }
        }
        /// <summary>
        /// GetCreditIndexDefination
        /// </summary>
        /// <returns></returns>
        public GetCreditIndexDefination[] GetCreditIndexDefination()
        {
            try
            {
                // The DataTable from the stored procedure is turned into contract objects by the
                // ToList extension and then copied into an array for the service reply.
                return objDB.DB_GetCreditIndexDefination().ToList<GetCreditIndexDefination>().ToArray();
            }
            catch (Exception Ex)
            {
                if (logger != null) logger.LogCriticalMessage(" Error occured in GetCreditIndexDefination() " + " function, Exception trace --> " + Ex.ToString());

                // Null here means an exception was logged, so clients should tell it apart from an
                // empty array.
                return null;
            }
        }

        /// <summary>
        /// UpdateCreditIndexDefinition
        /// </summary>
        /// <param name="objUpdatedvalue"></param>
        /// <returns></returns>
        public bool UpdateCreditIndexDefinition(UDT_Update_Credit_Index_Definition[] objUpdatedvalue)
        {

            try
            {
                // The bool is whatever the accessor reports for the update procedure.
                return objDB.DB_UpdateCreditIndexDefinition(objUpdatedvalue);
            }
            catch (Exception Ex)
            {
                if (logger != null) logger.LogCriticalMessage(" Error occured in UpdateCreditIndexDefinition() " + " function, Exception trace --> " + Ex.ToString());

                // False covers both a failed update and an exception, so the caller cannot tell
                // which one happened.
                return false;
            }
        }

        /// <summary>
        /// CheckDuplicate
        /// </summary>
        /// <param name="underlyingCode"></param>
        /// <param name="underlyingID"></param>
        /// <returns></returns>
        public bool CheckDuplicate(string underlyingCode, int underlyingID)
        {
            try
            {
                // True means the database allows the entry; since an exception also returns false,
                // a failed check blocks the entry instead of allowing it.
                return objDB.DB_CheckDuplicate(underlyingCode, underlyingID);
            }
            catch (Exception Ex)
            {
                if (logger != null) logger.LogCriticalMessage(" Error occured in CheckDuplicate() " + " function, Exception trace --> " + Ex.ToString());

                return false;
            }
        }

        public DCGetUnderlyings[] getunderlyings()
        {
            try
            {
                // Converted the same way as GetCreditIndexDefination, so a failure gives null
                // rather than an empty array.
                return objDB.DB_getunderlyings().ToList<DCGetUnderlyings>().ToArray();
            }
            catch (Exception Ex)
            {
                if (logger != null) logger.LogCriticalMessage(" Error occured in getunderlyings() " + " function, Exception trace --> " + Ex.ToString());

                return null;
            }
        }

        public DCGetUnderlyings_DateDetails[] getunderlyings_datedetails()
        {
            try
            {
                return objDB.DB_getunderlyings_datedetails().ToList<DCGetUnderlyings_DateDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                if (logger != null) logger.LogCriticalMessage(" Error occured in getunderlyings_datedetails() " + " function, Exception trace --> " + Ex.ToString());

                return null;
            }
        }

        /// <summary>
        /// InsertCreditIndexDefinition
        /// </summary>
        /// <param name="objNewData"></param>
        /// <returns></returns>
        public bool InsertCreditIndexDefinition(UDT_Update_Credit_Index_Definition[] objNewData)
        {
            try
            {
                // The insert takes the same record type as the update but goes to a separate
                // insert procedure.
                return objDB.DB_InsertCreditIndexDefinition(objNewData);
            }
            catch (Exception Ex)
            {
                if (logger != null) logger.LogCriticalMessage(" Error occured in InsertCreditIndexDefinition() " + " function, Exception trace --> " + Ex.ToString());

                return false;
            }
        }/// <summary>
         /// GetCreditIndexDateDetails
         /// </summary>
         /// <returns></returns>
        public CreditIndexDateDetails[] GetCreditIndexDateDetails()
        {
            try
            {
                return objDB.DB_GetCreditIndexDateDetails().ToList<CreditIndexDateDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                // The logged name here is that of the data-layer method, not of this operation.
                if (logger != null) logger.LogCriticalMessage(" Error occured in DB_GetCreditIndexDateDetails() " + " function, Exception trace --> " + Ex.ToString());

                return null;
            }
        }

        /// <summary>
        /// UpdateCreditIndexDateDetails
        /// </summary>
        /// <param name="objUpdatedvalue"></param>
        /// <returns></returns>
        public bool UpdateCreditIndexDateDetails(CreditIndexDateDetails[] objUpdatedvalue)
        {

            try
            {
                // The whole array is sent in one call as a table-valued parameter.
                return objDB.DB_UpdateCreditIndexDateDetails(objUpdatedvalue);
            }
            catch (Exception Ex)
            {
                if (logger != null) logger.LogCriticalMessage(" Error occured in UpdateCreditIndexDateDetails() " + " function, Exception trace --> " + Ex.ToString());

                return false;
            }
        }

        /// <summary>
        /// InsertCreditIndexDateDetails
        /// </summary>
        /// <param name="objNewData"></param>
        /// <returns></returns>
        public bool InsertCreditIndexDateDetails(CreditIndexDateDetails[] objNewData)
        {
            try
            {
                // Because the argument is a CreditIndexDateDetails array, overload resolution
                // picks the DB_InsertCreditIndexDefinition overload that runs the date-details
                // insert procedure, not the definition insert.
                return objDB.DB_InsertCreditIndexDefinition(objNewData);
            }
            catch (Exception Ex)
            {
                if (logger != null) logger.LogCriticalMessage(" Error occured in InsertCreditIndexDateDetails() " + " function, Exception trace --> " + Ex.ToString());

                return false;
            }
        }

        /// <summary>
        ///  ImportDataDateDetails
        /// </summary>
        /// <param name="dtImport"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public string ImportDataDateDetails(ImportDateDetails[] dtImport, string UserID)
        {
            try
            {
                bool flg = objDB.DB_ImportDataDateDetails(dtImport, UserID);
                // The flag is false when the procedure's output parameter comes back as 0 or as
                // something that is not an integer.
                if (flg == true)
                {
                    return "Data Imported Successfully!";
                }
                else
                {
                    // This is the only message for any false result from the import.
                    return "Record with same Index-Tenor pair are not permitted";
                }

            }
            catch (Exception Ex)
            {
                if (logger != null) logger.LogCriticalMessage(" Error occured in ImportDataDateDetails() " + " function, Exception trace --> " + Ex.ToString());

                // Unlike the bool operations, a failure here still gives the client a readable
                // string.
                return "Error while importing data.";
            }

        }

        public bool DeleteData(int Id)
        {
            try
            {
                return objDB.DB_DeleteData(Id);
            }
            catch (Exception Ex)
            {
                if (logger != null) logger.LogCriticalMessage(" Error occured in DeleteData() " + " function, Exception trace --> " + Ex.ToString());

                // False is returned both when the delete statement reports failure and when an
                // exception is logged.
                return false;
            }
        }
    }
}
