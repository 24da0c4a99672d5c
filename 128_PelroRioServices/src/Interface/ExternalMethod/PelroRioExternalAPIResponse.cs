/*
 * Receives a JSON payload with its event, template, product, entity and transaction identifiers
 * through a service operation, passes it to the response processor, and reports whether that
 * worked. An entity configuration switch chooses the route. When it is on, the JSON is flattened
 * into key/value pairs by PelroRioJsonToDictionaryServices, copied into DC_GenericAPIResponse
 * items and passed to ProcessAPIResponse. When it is off, the raw JSON string goes to
 * ProcessAPIResponsewithJSON. The logger set at construction is shared with the flattening helper,
 * and every exception is logged and turned into a false result instead of reaching the caller.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.APIResponseProcess;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PelroRio.Services.Interface.ExternalMethod
{
    public class PelroRioExternalAPIResponse : V47.Service.IPelroRioExternalAPIResponse
    {
        Logger oLogger;

        /// <summary>The service's own logger, from the LOG section of the INI file, when the host makes it.</summary>
        public PelroRioExternalAPIResponse()
            : this(new Logger("", "ExternalAPIResponse", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "")))
        {
        }

        /// <summary>
        /// Takes the logger used for this instance's trace markers and error messages; it is also
        /// handed to the flattening helper created per call.
        /// </summary>
        public PelroRioExternalAPIResponse(Logger logger)
        {
            oLogger = logger;
        }
        
        /// <summary>
        /// Returns true only when the chosen processing call completes without throwing; a null
        /// flattened list or any exception gives false.
        /// </summary>
        public bool InvokeExternalAPIResponse(string EventCode, int TemplateID, int ProductID, int EntityID ,string JsonString, string TransactionID)
        {
            bool AR;
            PelroRioJsonToDictionaryServices oPelroRioJsonToDictionaryServices = null;
            List<DataContracts.KeyValueList> Datalst = new List<DataContracts.KeyValueList>();
            APIResponseProcess.APIResponseProcess oResponseProcess = new APIResponseProcess.APIResponseProcess();
            DC_GenericAPIResponse[] oFinalDataList = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oPelroRioJsonToDictionaryServices = new PelroRioJsonToDictionaryServices(oLogger);
                // Either key turns on the flattening route, and each is compared with a different
                // literal ("Y" or "Yes"); an absent or other value matches neither, so the
                // raw-JSON route is the default.
                if (Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("USE_STP_JsonToDataContractDynamicForResponse", 0, "STP")) == "Y" ||
                    Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("USE_STPA", 0, "STP")) == "Yes")
                {
                    Datalst = oPelroRioJsonToDictionaryServices.ConvertJsonToList(JsonString);
                    if (Datalst != null )
                    {
                        oFinalDataList = tryParseDatakeyValuetoDataContract(Datalst);
                        oResponseProcess.ProcessAPIResponse(EventCode, TemplateID, ProductID, EntityID, oFinalDataList, TransactionID);
                        AR = true;
                    }
                    else
                    {
                        AR = false;
                    }
                }
                else
                {
                    oResponseProcess.ProcessAPIResponsewithJSON(EventCode, TemplateID, ProductID, EntityID, JsonString, TransactionID);
                    AR = true;
                }
            }
            catch (Exception ex)
            {
                // Logs the innermost exception's message, so a wrapped parse or processing error
                // is reported by its root cause rather than the outer wrapper.
                if (ex.GetBaseException().Message != null)
                {
                    oLogger.LogErrorMessage("Error while InvokeExternalAPIResponse " + ex.GetBaseException().Message);
                }
                else
                {
                    oLogger.LogErrorMessage("Error while InvokeExternalAPIResponse " + ex.ToString());
                }
                AR = false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            return AR;
        }
        /// <summary>
        /// Copies each pair, in list order, into a DC_GenericAPIResponse. If anything throws,
        /// including a null input list, it logs the error and returns an empty array, so
        /// ProcessAPIResponse is still called with zero items.
        /// </summary>
        DC_GenericAPIResponse[] tryParseDatakeyValuetoDataContract(List<DataContracts.KeyValueList> oInputDataList)
        {
            DC_GenericAPIResponse inputtData = null;
            List<DC_GenericAPIResponse> oFinalDataList = null;
            try
            {
                oFinalDataList = new List<DC_GenericAPIResponse>();
                foreach (DataContracts.KeyValueList dr in oInputDataList)
                {
                    inputtData = new DC_GenericAPIResponse();
                    inputtData.Key = dr.Key;
                    inputtData.Value = dr.Value;
                    oFinalDataList.Add(inputtData);
                }
                return oFinalDataList.ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while tryParseDatakeyValuetoDataContract " + ex.ToString());
                return new List<DC_GenericAPIResponse>().ToArray();
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
