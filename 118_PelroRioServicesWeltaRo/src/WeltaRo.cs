/*
 * Receives a generated document as JSON through a WCF call, decodes its base64 PDF content, writes
 * it to a folder chosen by the event's template type, and stores the bytes plus a viewing link
 * through a stored procedure. WeltaRo drives the flow: it loads per-entity settings into a
 * Config_Data held on the instance, asks DB_WeltaRo which template type the event maps to, builds
 * the file name and URL, then passes everything to DB_WeltaRo's insert. CommonLogger builds one
 * Logger from INI settings when a WeltaRo is constructed, and WeltaRo passes that same Logger to
 * DB_WeltaRo. Failures inside the service method are logged and rethrown as
 * PelroRioServiceException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Web.Script.Serialization;
using System.IO;
using Microsoft.Win32;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System.Runtime.Serialization;

namespace PelroRio.Services.WeltaRo
{
    /// <summary>
    /// Holds the folder root and link prefix read from entity configuration; the service overwrites
    /// both on each call that carries document data.
    /// </summary>
    [DataContract]
    public class Config_Data
    {
        [DataMember]
        public string CONFIG_ClientReporting_Response { get; set; }

        [DataMember]
        public string CONFIG_ClientReporting_Response_Link { get; set; }
    }

    /// <summary>
    /// Target for JavaScriptSerializer; JSON keys map onto these property names, and only
    /// fileBase64 is read by the service.
    /// </summary>
    [DataContract]
    internal class DCResponseJsonParser
    {
        [DataMember]
        public string dataHandler { get; set; }
        [DataMember]
        public string fileBase64 { get; set; }
    }

    /// <summary>
    /// Stored-procedure access for the service, writing its progress and errors to the Logger
    /// supplied by the caller.
    /// </summary>
    internal class DB_WeltaRo
    {
        private Logger oLogger;

        public DB_WeltaRo(Logger I_Logger)
        {
            oLogger = I_Logger;
        }
        /// <summary>
        /// This function is used to insert file data.
        /// </summary>
        /// <param name="Converted_Base64String">file data</param>
        /// <returns>true</returns>
        /// <returns>false</returns>
        internal bool DB_CR_DownloadSave_DocData(byte[] Converted_Base64String, string DealRef, string Event_Code, string tempFilePathLink)
        {
            // Sends the decoded PDF bytes with the deal, event and link to the common database;
            // the result is whatever ExecuteStoredProc reports.
            IFINIQDBAccess oDataAccess = null;
            IDbDataParameter[] m_Params = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                m_Params = new IDbDataParameter[5];
                oDataAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                m_Params[0] = oDataAccess.GetINObjectParameter("@ResponseData", Converted_Base64String, DbType.Binary);
                m_Params[1] = oDataAccess.GetINParameter("@DealRefID", DealRef, DbType.String);
                m_Params[2] = oDataAccess.GetINParameter("@Event_Code", Event_Code, DbType.String);
                // The document type is fixed, so every row written here is labelled as a PDF
                // whatever the bytes contain.
                m_Params[3] = oDataAccess.GetINParameter("@DOC_TYPE", "PDF", DbType.String);
                m_Params[4] = oDataAccess.GetINParameter("@ResponseLink", tempFilePathLink, DbType.String);

                return oDataAccess.ExecuteStoredProc("USP_Update_CR_DocFlow_Response_In_Docgen", m_Params);
            }
            catch (Exception ex)
            {
                // Only the inner exception text is logged, and the caller receives a plain
                // Exception carrying just the outer message.
                oLogger.LogErrorMessage("Error in function 'DB_CR_DownloadSave_DocData' " + ex.InnerException?.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                m_Params = null;
                oDataAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Looks up one mapped value for a type/value pair and returns the Misc1 column of the
        /// first row only, ignoring any further rows.
        /// </summary>
        internal string Db_ReadCommonData(string DataType, string DataValue)
        {
            IFINIQDBAccess oDataAccess = null;
            IDbDataParameter[] m_Params = null;
            DataTable oDataTable = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage("DataType" + DataType);
                oLogger.LogInformationMessage("DataValue" + DataValue);
                m_Params = new IDbDataParameter[2];
                oDataAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                m_Params[0] = oDataAccess.GetINParameter("@DataType", DataType, DbType.String);
                m_Params[1] = oDataAccess.GetINParameter("@DataValue", DataValue, DbType.String);
                oDataTable = oDataAccess.GetDataTableFromStProc("USP_Get_CommonDataValSolar_ClientReporting", m_Params);
                if (oDataTable != null && oDataTable.Rows.Count > 0)
                {
                    return oDataTable.Rows[0]["Misc1"].ToString();
                }
                else
                {
                    // An empty string, not null, signals no mapping; with no row for an event the
                    // service falls into neither template branch.
                    return "";
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Db_ReadCommonData' " + ex.InnerException?.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                m_Params = null;
                oDataAccess = null;
                oDataTable = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }

    internal class CommonLogger
    {
        /// <summary>
        /// Returns the given logger unchanged when it already exists; otherwise builds one from the
        /// LOG section of the INI file.
        /// </summary>
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger("SYSTEM", "WeltaRo",
                        "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // The comparison is exact and case-sensitive, so only "YES" or "Y" turns on
                    // size control, and anything else, including "yes", leaves logs unbounded.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // A missing size setting defaults to 1024 KB; a non-numeric value makes
                        // Convert.ToInt32 throw, which lands in the fallback below.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }

                    return oLogger;
                }
                catch (Exception)
                {
                    // Any failure while building the configured logger yields a logger at DEBUG
                    // level with INTERNAL format, so construction of the service does not fail on
                    // bad log settings.
                    oLogger = new Logger("SYSTEM", "WeltaRo",
                        "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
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
    /// WCF implementation; the logger and Config_Data are created per instance and reused by each
    /// call on that instance.
    /// </summary>
    public class WeltaRo : IWeltaRo
    {
        #region " Internal Variables "
        private Logger oLogger;
        internal const string CONFIG_ClientReporting_Response = "ClientReporting_Response";
        internal const string CONFIG_ClientReporting_Response_Link = "ClientReporting_Response_Link";
        private Config_Data oConfig_Data;
        #endregion

        #region " Public Methods & Operators "
        public WeltaRo()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            try
            {
                // Config_Data is created empty here and filled only inside the service method once
                // document data is present.
                if (oConfig_Data == null)
                {
                    oConfig_Data = new Config_Data();

                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
            }
        }
        #endregion

        #region "Download CR Doc data from Docgen Event"
        /// <summary>
        /// Returns false when there is no document data or a path setting is null; otherwise
        /// returns the database insert result, and any exception is rethrown wrapped.
        /// </summary>
        public bool CR_DownloadSave_DocData_InDocgen(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId,string responseTemplateContent)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                string OutputFilePath = "";
                string outputURL = "";
                // This default is replaced by the database lookup before it is used, so it matters
                // only if the lookup is never reached.
                string Template_Type = "Indicative";
                var javaScriptSerializer = new JavaScriptSerializer();
                string MaxJsonLength = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CR_MaxJsonLength", 0, ""));
                oLogger.LogInformationMessage("CR_MaxJsonLength : " + MaxJsonLength);
                int maxValue;
                // A non-numeric setting, such as "abc", fails TryParse and the 100000000 default
                // is used; a numeric one is applied as the serializer limit.
                if (!string.IsNullOrEmpty(MaxJsonLength)  && int.TryParse(MaxJsonLength, out maxValue))
                {
                    oLogger.LogDebugMessage("CR_MaxJsonLength read from config : " + MaxJsonLength);
                    javaScriptSerializer.MaxJsonLength = Convert.ToInt32(MaxJsonLength);
                }
                else
                {
                    oLogger.LogDebugMessage("Config CR_MaxJsonLength not present. Setting default Value");
                    javaScriptSerializer.MaxJsonLength = 100000000;
                }
                oLogger.LogInformationMessage("responseJSON" + responseJSON);
                oLogger.LogInformationMessage("DealRef" + DealRef);
                oLogger.LogInformationMessage("Product_Code" + Product_Code);
                oLogger.LogInformationMessage("Template_Code" + Template_Code);
                oLogger.LogInformationMessage("Event_Code" + Event_Code);
                oLogger.LogInformationMessage("UCP_Template_Id" + UCP_Template_Id);
                oLogger.LogInformationMessage("App_UID" + App_UID);
                oLogger.LogInformationMessage("Entity_Id" + Entity_Id);
                oLogger.LogInformationMessage("UCPTokenId" + UCPTokenId);
                oLogger.LogInformationMessage("UCPButtonId" + UCPButtonId);
                oLogger.LogInformationMessage("responseTemplateContent" + responseTemplateContent);
                // JSON without a fileBase64 key leaves the property null and reaches the false
                // branch below; JSON that is literally null makes Deserialize return null, so this
                // line throws and the error is wrapped.
                var fileData = javaScriptSerializer.Deserialize<DCResponseJsonParser>(responseJSON).fileBase64;
                if (fileData != null && fileData != "")
                {
                    // Malformed base64 throws FormatException here, before any settings are read
                    // or any file is written.
                    byte[] fileBytes = System.Convert.FromBase64String(fileData);
                    // Entity_Id must parse as a long; a non-numeric value throws and is wrapped by
                    // the catch below.
                    oConfig_Data.CONFIG_ClientReporting_Response = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_ClientReporting_Response, Convert.ToInt64(Entity_Id), ""));
                    oConfig_Data.CONFIG_ClientReporting_Response_Link = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_ClientReporting_Response_Link, Convert.ToInt64(Entity_Id), ""));

                    if (oConfig_Data.CONFIG_ClientReporting_Response == null || oConfig_Data.CONFIG_ClientReporting_Response_Link == null)
                    {
                        oLogger.LogErrorMessage("Config value for client reporting Doc_Flow path is NULL");
                        return false;
                    }

                     var oCR_Doc_Download = new DB_WeltaRo(oLogger);
                     // The event code selects "Indicative" or "Final"; any other result, including
                     // the empty string for no mapping, skips both branches, so no file is written
                     // and an empty URL is stored.
                     Template_Type = oCR_Doc_Download.Db_ReadCommonData("SOLAR_INTMap_IndicativeFinal", Event_Code);
                    // The name combines the event, the deal and a timestamp to the millisecond,
                    // and is then base64-encoded. For example, "EV1_D9_" plus 15 timestamp digits
                    // is 22 bytes, which encodes to 32 characters.
                    string fileName = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Event_Code + "_" + DealRef + "_" + DateTime.Now.ToString("ddMMyyHHmmssfff")));

                    if (Template_Type == "Indicative")
                    {
                        // The file goes into a subfolder named after the template type under the
                        // configured root, such as root\Indicative\<name>.pdf, and that subfolder
                        // must already exist for WriteAllBytes to succeed.
                        OutputFilePath = oConfig_Data.CONFIG_ClientReporting_Response + @"\" + Template_Type + @"\" + fileName + ".pdf";
                        // For Indicative the file name is appended directly to the configured
                        // link. The Final branch inserts "&amp;ID=" first, so the two link
                        // settings must end differently for the URLs to be well formed.
                        outputURL = oConfig_Data.CONFIG_ClientReporting_Response_Link + fileName + ".pdf&amp;TSType=" + Template_Type;
                        System.IO.File.WriteAllBytes(OutputFilePath, fileBytes);
                        oLogger.LogErrorMessage("File created in local folder successfully : Indicative");
                    }
                    else if (Template_Type == "Final")
                    {
                        OutputFilePath = oConfig_Data.CONFIG_ClientReporting_Response + @"\" + Template_Type + @"\" + fileName + ".pdf";
                        // Here the name is passed as an ID query value after the configured link,
                        // unlike the Indicative URL above.
                        outputURL = oConfig_Data.CONFIG_ClientReporting_Response_Link + "&amp;ID=" + fileName + ".pdf&amp;TSType=" + Template_Type;
                        System.IO.File.WriteAllBytes(OutputFilePath, fileBytes);
                        oLogger.LogErrorMessage("File created in local folder successfully : Final");
                    }

                    // The bytes are stored even when no branch matched and no file was written; in
                    // that case outputURL is still "".
                    return oCR_Doc_Download.DB_CR_DownloadSave_DocData(fileBytes, DealRef, Event_Code, outputURL);
                }
                else
                {
                    // A fileBase64 that is missing, null or empty ends the call with false rather
                    // than an exception.
                    oLogger.LogErrorMessage("Response document data is NULL");
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                // Every failure, including the plain Exception raised by DB_WeltaRo, reaches the
                // client as a PelroRioServiceException tagged with this method's name.
                throw new PelroRioServiceException(ex, "CR_DownloadSave_DocData_InDocgen()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
    }
}
