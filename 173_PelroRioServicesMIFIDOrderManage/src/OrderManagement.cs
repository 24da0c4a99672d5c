/*
 * Implements the order-management service. Four read operations pass their arguments to
 * DB_OrderManagement, map the returned DataTable to contract arrays and wrap failures in
 * PelroRioServiceException. sendEmail is the notification path. It first builds the logger, then
 * loads the per-entity e-mail settings, composes the subject and body from its arguments, and
 * sends through EmailExport. Get_Config_Data writes to oLogger, so it depends on
 * InitializeClassObject having run earlier, which sendEmail arranges.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using PelroRio.ServicesMIFID.OrderManagement.DataContract;
using PelroRio.ServicesMIFID.OrderManagement.DB_Provider;

namespace PelroRio.ServicesMIFID.OrderManagement
{
    /// <summary>
    /// Service entry point: read operations wrap DB_OrderManagement and rethrow as
    /// PelroRioServiceException, while sendEmail logs failures instead of throwing.
    /// </summary>
    public class OrderManagement : IOrderManagement
    {


        #region :DECLARATION:

        /// <summary>
        /// Created only by InitializeClassObject; every method here that logs relies on that call
        /// having run on this instance.
        /// </summary>
        private Logger oLogger;
        private Config_Data oConfig_Data = null;


        //Config Values
        private const string EQC_MIFID_FromEmailID = "EQC_MIFID_FromEmailID";
        /// <summary>
        /// These keys and the From key above are looked up per entity in PELRORIO_ENTITY_CONFIG by
        /// Get_Config_Data. The constant values must match the stored key names exactly.
        /// </summary>
        private const string EQC_MIFID_ToEmailID = "EQC_MIFID_ToEmailID";
        private const string EQC_MIFID_CCEmailID = "EQC_MIFID_CCEmailID";
        private const string EQC_MIFIDOrderManagement_EmailSubject = "EQC_MIFIDOrderManagement_EmailSubject";
        private const string EQC_MIFIDOrderManagement_EmailBody = "EQC_MIFIDOrderManagement_EmailBody";



        #endregion

        #region :PRIVATE METHODS:
        /// <summary>
        /// Builds oLogger for this instance under a fixed flow code. A log directory that does not
        /// exist, including the empty string sendEmail passes, is replaced by the directory part of
        /// LOG/ServiceLogPath from the INI file. For example, a configured 'C:\Logs\svc.log' makes
        /// the logger write under 'C:\Logs'.
        /// </summary>
        private void InitializeClassObject(string userid, string logfilepath = "", string debugYN = "")
        {
            string strFlowCode = "";

            if (logfilepath != null || logfilepath != "")
            {
                if (!Directory.Exists(logfilepath))
                {
                    logfilepath = Path.GetDirectoryName(PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                }
            }
            else
            {
                logfilepath = Path.GetDirectoryName(PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
            }
            strFlowCode = "PelroRio_CLIENT_MIFOMR_NOAPPMODE_MifidOrderManagement_EXP";


            oLogger = null;
            if (oLogger == null)
            {
                try
                {
                    if (debugYN == "Y")
                    {
                        // The log level and the file format come from the LOG section of the INI
                        // file.
                        oLogger = new PelroRio.NDLib.Core.Com.Logger(
                                             userid
                                            , strFlowCode
                                            , ""
                                            , logfilepath
                                            , false
                                            , PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "")
                                            , PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    }
                    else
                    {
                        oLogger = new PelroRio.NDLib.Core.Com.Logger(
                                              userid
                                             , strFlowCode
                                             , ""
                                             , logfilepath
                                             , false
                                             , PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "")
                                             , PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    }



                }
                catch (Exception exp)
                {
                    // If an INI read or the logger constructor throws, a logger with a fixed DEBUG
                    // level and INTERNAL format is built instead. oLogger is therefore set unless
                    // this constructor fails too.
                    oLogger = new Logger(userid, strFlowCode, "", logfilepath, false, "DEBUG", "INTERNAL");

                }

            }

        }

        #endregion

        #region :PUBLIC METHODS:

        /// <summary>
        /// Maps the procedure's rows to OrderDetails through the ToList extension and passes
        /// FileGenerated back from the data layer. Any exception surfaces as
        /// PelroRioServiceException, including a file date that cannot be parsed.
        /// </summary>
        public OrderDetails[] Get_OrderDetails(string strProduct, string strEntityID,string fromdate, string todate, string DateDiff, out DateTime FileGenerated)
        {
            DB_OrderManagement objDBGetOrderManagement = new DB_OrderManagement();
            try
            {

                return objDBGetOrderManagement.DB_Get_OrderDetails(strProduct, strEntityID, fromdate, todate, DateDiff, out FileGenerated).ToList<OrderDetails>().ToArray();

            }
            catch (Exception ex)
            {
              
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBGetOrderManagement = null;
            }
        }
        /// <summary>
        /// Maps the product codes found for an event, template and entity to TemplateDetails;
        /// failures reach the caller as PelroRioServiceException.
        /// </summary>
        public TemplateDetails[] Get_TemplateDetails(string strEvent, string strTemplate, string strEntityID)
        {
            DB_OrderManagement objDBGettemplateDetails = new DB_OrderManagement();
            try
            {

                return objDBGettemplateDetails.DB_Get_Template_Details(strEvent, strTemplate, strEntityID).ToList<TemplateDetails>().ToArray();

            }
            catch (Exception ex)
            {
              
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBGettemplateDetails = null;
            }
        }

        /// <summary>
        /// Maps the entity_master row for entityID to EntityCode. The local shares the data-layer
        /// method's name but is just the DB_OrderManagement instance.
        /// </summary>
        public EntityCode[] Get_DB_EntityCode(String entityID)
        {
            DB_OrderManagement DB_EntityCode = new DB_OrderManagement();
            try
            {
                return DB_EntityCode.DB_EntityCode(entityID).ToList<EntityCode>().ToArray();

            }
            catch (Exception ex)
            {
               



                throw new PelroRioServiceException(ex);
            }
            finally
            {
                DB_EntityCode = null;

            }

        }
        /// <summary>
        /// Maps the Config_Settings lookup for Setting_Name to SettingName items, wrapping failures
        /// in PelroRioServiceException.
        /// </summary>
        public SettingName[] Get_DB_CSVPath(String Setting_Name)
        {
            DB_OrderManagement DB_CSVPath = new DB_OrderManagement();
            try
            {
                return DB_CSVPath.DB_CSVPath(Setting_Name).ToList<SettingName>().ToArray();

            }
            catch (Exception ex)
            {
              

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                DB_CSVPath = null;

            }



        }


        /// <summary>
        /// Reads the five notification settings for Home_Entity_ID, each defaulting to empty text,
        /// then normalises them with SetDefaultConfigValues. It writes to oLogger before reading
        /// anything. InitializeClassObject must therefore already have run on this instance, or the
        /// call fails before any setting is read.
        /// </summary>
        public Config_Data Get_Config_Data(long Home_Entity_ID)
        {

            try
            {
                Config_Data oLocaL_Congif_Data = new Config_Data();
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Config Settings read start...");                 

                oLocaL_Congif_Data.EQC_MIFIDOrderManagement_FromEmailID = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(EQC_MIFID_FromEmailID, Home_Entity_ID, ""));
                oLocaL_Congif_Data.EQC_MIFIDOrderManagement_ToEmailID = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(EQC_MIFID_ToEmailID, Home_Entity_ID, ""));
                oLocaL_Congif_Data.EQC_MIFIDOrderManagement_CCEmailID = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(EQC_MIFID_CCEmailID, Home_Entity_ID, ""));
                oLocaL_Congif_Data.EQC_MIFIDOrderManagement_EmailSubject = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(EQC_MIFIDOrderManagement_EmailSubject, Home_Entity_ID, ""));
                oLocaL_Congif_Data.EQC_MIFIDOrderManagement_EmailBody = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(EQC_MIFIDOrderManagement_EmailBody, Home_Entity_ID, ""));

                SetDefaultConfigValues(ref oLocaL_Congif_Data);

                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Config Settings read end...");
                return oLocaL_Congif_Data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces any null, empty or whitespace-only setting with an empty string; for example, a
        /// subject of '   ' becomes ''. Afterwards every field is non-null, which is what lets
        /// sendEmail call ToString on them without a null check.
        /// </summary>
        private void SetDefaultConfigValues(ref Config_Data I_Config_Data)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(I_Config_Data.EQC_MIFIDOrderManagement_FromEmailID))
                {
                    I_Config_Data.EQC_MIFIDOrderManagement_FromEmailID = "";
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.EQC_MIFIDOrderManagement_ToEmailID))
                {
                    I_Config_Data.EQC_MIFIDOrderManagement_ToEmailID = "";
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.EQC_MIFIDOrderManagement_CCEmailID))
                {
                    I_Config_Data.EQC_MIFIDOrderManagement_CCEmailID = "";
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.EQC_MIFIDOrderManagement_EmailSubject))
                {
                    I_Config_Data.EQC_MIFIDOrderManagement_EmailSubject = "";
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.EQC_MIFIDOrderManagement_EmailBody))
                {
                    I_Config_Data.EQC_MIFIDOrderManagement_EmailBody = "";
                }


            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while   SetDefaultConfigValues " + ex.ToString());
            }
        }
        /// <summary>
        /// Sends one notification for an entity. Subject 'Orders' with FileGenerated 'F1' and
        /// entity 'E1' gives 'Orders file generated for  F1 for E1', with two spaces before F1.
        /// Nothing is thrown to the caller: exceptions are logged and the method returns.
        /// </summary>
        public void sendEmail(List<KeyValuePair<String, String>> content, long home_entity_id, string userid, String FileGenerated, string entity_name)
        {
            string strSFrom = string.Empty;
            string strSToEmail = string.Empty;
            string strCCEmailID = string.Empty;
            string strSubject = string.Empty;
            string strBody = string.Empty;
            ErrorDetailsDC errDc = new ErrorDetailsDC();
            Config_Data objConfig = null;
            try
            {

                // Must run first, because it creates oLogger, which Get_Config_Data and every log
                // line below use. The empty log path takes the INI fallback.
                InitializeClassObject(userid, "", "");
                if (objConfig == null)
                {
                    objConfig = new Config_Data();
                    objConfig = Get_Config_Data(home_entity_id);
                }


                strSFrom = objConfig.EQC_MIFIDOrderManagement_FromEmailID.ToString();
                strSToEmail = objConfig.EQC_MIFIDOrderManagement_ToEmailID.ToString();
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "ToEmailId : " + strSToEmail);
                strCCEmailID = objConfig.EQC_MIFIDOrderManagement_CCEmailID.ToString();
                strSubject = objConfig.EQC_MIFIDOrderManagement_EmailSubject.ToString() + " file generated for  " + FileGenerated + " for " + entity_name;
                // Each row becomes one body line: every column value followed by a space, then
                // CRLF, so a row with values A and B gives 'A B \r\n'. The configured body is used
                // only when content yields no rows.
                DataTable dt = content.ToDataTable();
                if (dt.Rows.Count > 0)
                {



                    foreach (DataRow dr in dt.Rows)
                    {
                        foreach (DataColumn dc in dt.Columns)
                        {
                            strBody = strBody + dr[dc.ColumnName].ToString() + " ";
                        }
                        strBody = strBody + "\r\n";

                    }
                }
                else
                {
                    // Empty content falls back to the configured body, which may itself be empty
                    // after SetDefaultConfigValues.
                    strBody = objConfig.EQC_MIFIDOrderManagement_EmailBody.ToString();
                    strBody = strBody + "\r\n";
                }
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "EmailBody : " + strBody);

                EmailExport objEmailExport = new EmailExport();
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Start objEmailExport.Notify_ToDealerDeskGroupEmailID..");
                // The login id is passed empty and the attachment defaults apply, so no file is
                // sent. Failures come back in objError rather than as exceptions.
                DataContract.ErrorDetailsDC objError = objEmailExport.Notify_ToDealerDeskGroupEmailID(oLogger, home_entity_id.ToString(), "", strSFrom, strSToEmail, strBody, strSubject, strCCEmailID);
                 oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Outside objEmailExport.Notify_ToDealerDeskGroupEmailID..");
                // Only success is logged. An UNSUCCESSFUL result leaves no entry here, and its
                // message stays in objError.ErrMsg.
                if (objError.oErrorResponse == ErrorResponse.SUCCESSFUL)
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Email send successfully "  );
                }

            }
            catch (Exception ex)
            {
                // Exceptions from logger setup, configuration, body building or the send call are
                // logged here and not rethrown.
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while sending email." + ex.ToString());
            }

        }

        #endregion
    }
}
