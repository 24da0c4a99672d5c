/*
 * Exposes the log-details service operations. Each one builds its own logger, hands its arguments
 * to a new DB_LogDetails, and turns the returned DataTable into an array of data-contract objects
 * with the ToList extension. InitializeLogger configures that logger from the LOG section of the
 * INI settings and falls back to a fixed debug setup if the first attempt throws. Every operation
 * writes a begin symbol after creating the logger and an end symbol in finally; on failure it logs
 * the exception message and then its full text. All operations except GetAssetDefAmountRounding
 * then return null instead of rethrowing.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.LogDetails.DataContract;
using PelroRio.Services.LogDetails.DB_Provider;
using PelroRio.Services.LogDetails.ServiceContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.LogDetails.Service
{
    internal static class GlobalInternalStaticMethods
    {
        /// <summary>
        /// LoginID and SystemName label the log; AppendUID is forwarded only by the first attempt
        /// below.
        /// </summary>
        internal static Logger InitializeLogger(String SystemName, String LoginID = "SYSTEM",
            Boolean AppendUID = false)
        {
            Logger objLogger = null;
            try
            {
                // The logger gets the directory part of the ServiceLogPath value, so a value like
                // Logs\Svc\svc.log gives Logs\Svc. A value that names only a folder, such as
                // Logs\Svc, loses its last segment and gives Logs.
                objLogger = new Logger(LoginID, SystemName, "",
                                        Path.GetDirectoryName(
                                            PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath")), false,
                                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"),
                                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"), AppendUID);

                //Enable this method to control log file size
                if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES")
                    || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                {
                    // Size control turns on only when ControlLogFileGrowth is exactly YES or Y,
                    // compared case-sensitively; a missing key counts as NO. The limit is in
                    // kilobytes with 1024 as default, and Convert.ToInt32 throws on text such as
                    // 10MB, which sends control to the catch block.
                    objLogger.SetLogSizeControlParams(true,
                                                      Convert.ToInt32(
                                                          PELRORIO_INI_READER.Instance().Read("LOG",
                                                                                           "MaximumSizeAllowedForLogFileInKiloBytes",
                                                                                           "1024")));
                }
                return objLogger;
            }
            catch (Exception)
            {
                // The fallback logger keeps the same directory but fixes the level to DEBUG and
                // the format to INTERNAL, and it does not pass AppendUID.
                objLogger = new Logger(LoginID, SystemName, "",
                                        Path.GetDirectoryName(
                                            PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath")), false,
                                        "DEBUG", "INTERNAL");

                //Enable this method to control log file size
                if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES")
                    || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                {
                    int maxSizeKb;
                    // Here a non-numeric size falls back to 1024 instead of throwing: a value of
                    // 10MB gives a 1024 KB limit, while 2048 gives 2048.
                    objLogger.SetLogSizeControlParams(true,
                                                      int.TryParse(
                                                          PELRORIO_INI_READER.Instance().Read("LOG",
                                                                                           "MaximumSizeAllowedForLogFileInKiloBytes",
                                                                                           "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return objLogger;
            }
        }
    }

    /// <summary>
    /// Each operation replaces oLogger with a new logger before using it, so the property only
    /// holds the logger of the most recent call.
    /// </summary>
    public class LogDetails : ILogDetails
    {
        private Logger oLogger
        {
            get;
            set;
        }

        /// <summary>
        /// Passes all thirteen filters straight to DB_LogDetails.DB_Get_Data. A null table and any
        /// exception both come back as null, so callers cannot tell them apart.
        /// </summary>
        public DC_GetData[] DB_Get_Data(String DealNo = "", String Deal_Type = "", String Entity_ID = "",
            String FromDate = "", String ToDate = "", String Product = "", String DateFilterChoice = "",
            String Deleted = "", String Matured = "", String GlobalServerDate = "", String SegmentCode = "",
            String HomeEntityId = "", String RelManager = "")
        {
            DataTable dt = null;
            try
            {
                // This passes an empty login id, unlike the deletion operations, which label their
                // log with the caller's UserId.
                oLogger = GlobalInternalStaticMethods.InitializeLogger("LogDetails", "");
                oLogger.WriteMethodBeginDebugSymbol();
                PelroRio.Services.LogDetails.DB_Provider.DB_LogDetails objDBLogDetail = new DB_LogDetails(oLogger);
                dt = objDBLogDetail.DB_Get_Data(DealNo, Deal_Type, Entity_ID, FromDate, ToDate, Product,
                    DateFilterChoice, Deleted, Matured, GlobalServerDate, SegmentCode, HomeEntityId, RelManager);
                if (dt != null)
                {
                    return dt.ToList<DataContract.DC_GetData>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message.ToString());
                oLogger.LogErrorMessage(ex.ToString());
                return null;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the DecimalAmount of the currency's AssetDef row, or 0 when the row or value is
        /// missing; a failed lookup is logged and passed on to the caller.
        /// </summary>
        public Double GetAssetDefAmountRounding(String Ccy)
        {
            try
            {
                oLogger = GlobalInternalStaticMethods.InitializeLogger("LogDetails", "");
                oLogger.WriteMethodBeginDebugSymbol();
                DB_LogDetails objLogDetail = new DB_LogDetails(oLogger);
                return objLogDetail.GetAssetDefAmountRounding(Ccy);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message.ToString());
                oLogger.LogErrorMessage(ex.ToString());
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Creates a DeletionDetails logger for the caller's UserId and returns the deletion-viewer
        /// rows, three added columns included, as DC_GetData objects.
        /// </summary>
        public DC_GetData[] GetDeletionViewerDetails(DCDeletionViewerParams IDCDeletionViewerParams)
        {
            // The empty table built here is replaced by the query's result before it is read.
            DataTable dtDeletionViewer = new DataTable("dtDeletionViewer");
            try
            {
                oLogger = GlobalInternalStaticMethods.InitializeLogger("DeletionDetails", IDCDeletionViewerParams.UserId);
                oLogger.WriteMethodBeginDebugSymbol();
                DB_LogDetails objDBDeletionView = new DB_LogDetails(oLogger);
                dtDeletionViewer = objDBDeletionView.DB_GetDeletionViewerData(IDCDeletionViewerParams);
                return dtDeletionViewer.ToList<DataContract.DC_GetData>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message.ToString());
                oLogger.LogErrorMessage(ex.ToString());
                return null;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Follows the same path as GetDeletionViewerDetails, but for amendment deletions; the
        /// three extra columns are present only when DealStatus is exactly Pending.
        /// </summary>
        public DC_GetData[] GetDeletionDueToAmendment(DCDeletionViewerParams IDCDeletionViewerParams)
        {
            DataTable dtDeletionDueToAmendment = new DataTable("dtDeletionDueToAmendment");
            try
            {
                oLogger = GlobalInternalStaticMethods.InitializeLogger("DeletionDetails", IDCDeletionViewerParams.UserId);
                oLogger.WriteMethodBeginDebugSymbol();
                DB_LogDetails objDBDeletionView = new DB_LogDetails(oLogger);
                dtDeletionDueToAmendment = objDBDeletionView.DB_GetDeletionDueToAmendment(IDCDeletionViewerParams);
                return dtDeletionDueToAmendment.ToList<DataContract.DC_GetData>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message.ToString());
                oLogger.LogErrorMessage(ex.ToString());
                return null;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Follows the same path for cancellation deletions; DealId is forwarded along with the
        /// filters, and no columns are added.
        /// </summary>
        public DC_GetData[] GetDeletionDueToCancellation(DCDeletionViewerParams IDCDeletionViewerParams)
        {
            DataTable dtDeletionDueToCancellation = new DataTable("dtDeletionDueToCancellation");
            try
            {
                oLogger = GlobalInternalStaticMethods.InitializeLogger("DeletionDetails", IDCDeletionViewerParams.UserId);
                oLogger.WriteMethodBeginDebugSymbol();
                DB_LogDetails objDBDeletionView = new DB_LogDetails(oLogger);
                dtDeletionDueToCancellation = objDBDeletionView.DB_GetDeletionDueToCancellation(IDCDeletionViewerParams);
                return dtDeletionDueToCancellation.ToList<DataContract.DC_GetData>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message.ToString());
                oLogger.LogErrorMessage(ex.ToString());
                return null;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Follows the same path for wrong-entry deletions, without DealId and without added
        /// columns.
        /// </summary>
        public DC_GetData[] GetDeletionDueToWrongEntry(DCDeletionViewerParams IDCDeletionViewerParams)
        {
            DataTable dtDeletionDueToWrongEntry = new DataTable("dtDeletionDueToWrongEntry");
            try
            {
                oLogger = GlobalInternalStaticMethods.InitializeLogger("DeletionDetails", IDCDeletionViewerParams.UserId);
                oLogger.WriteMethodBeginDebugSymbol();
                DB_LogDetails objDBDeletionView = new DB_LogDetails(oLogger);
                dtDeletionDueToWrongEntry = objDBDeletionView.DB_GetDeletionDueToWrongEntry(IDCDeletionViewerParams);
                return dtDeletionDueToWrongEntry.ToList<DataContract.DC_GetData>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message.ToString());
                oLogger.LogErrorMessage(ex.ToString());
                return null;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Maps the relationship-manager table, which always includes its All row, to DCRelManager
        /// objects; errors are logged and turned into null.
        /// </summary>
        public DCRelManager[] DB_GetRelManager(String strEntity)
        {
            DataTable dt = null;
            try
            {
                oLogger = GlobalInternalStaticMethods.InitializeLogger("LogDetails", "");
                oLogger.WriteMethodBeginDebugSymbol();
                DB_LogDetails objDBLogDetail = new DB_LogDetails(oLogger);
                dt = objDBLogDetail.DB_GetRelManager(strEntity);
                if (dt != null)
                {
                    return dt.ToList<DCRelManager>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message.ToString());
                oLogger.LogErrorMessage(ex.ToString());
                return null;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
