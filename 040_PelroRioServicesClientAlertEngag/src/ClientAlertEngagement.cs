/*
 * Exposes the service operations for client alert engagements and RM reminder notes. Each
 * operation creates a fresh DB_ClientAlertEngagement bound to this instance's logger and forwards
 * the request fields to it. Any exception becomes a logged error plus a null or false result. The
 * logger is built once in the constructor: InitializeLogger picks a log folder from app settings
 * or the INI file, and GetClientIPAddress supplies an adapter address for it. No exception leaves
 * these operations, so callers see failure only as a null array or false.
 */
using System;
using System.Linq;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.Management;
using System.Configuration;


namespace PelroRio.Services.ClientAlertEngagement.V47
{
    public class ClientAlertEngagement : IClientAlertEngagement
    {
        #region "Variables"

        /// <summary>
        /// Shared by every operation and handed to each DB_ClientAlertEngagement; set once by
        /// InitializeLogger during construction.
        /// </summary>
        Logger oLogger = null;
        /// <summary>
        /// Not assigned anywhere in this class, so the log name passed to the Logger is
        /// "CustAccDetails_" with an empty suffix.
        /// </summary>
        string ReqId = string.Empty;

        #endregion

        #region "Constructor"
        public ClientAlertEngagement()
        {
            InitializeLogger();
        }

        #endregion "Constructor"


        #region "Methods"

        /// <summary>
        /// Reads alert engagements for an RM and customer by converting the database layer's
        /// DataTable to a typed list and then an array. A null request throws inside the try and,
        /// like any database error, is logged and yields null rather than an empty array.
        /// </summary>
        public DC_ClientAlertEngagement[] Get_ClientAlertEngagementDetails(DC_Get_ClientAlertEngagementReq Get_ClientAlertEngagementReq)
        {

            DC_ClientAlertEngagement[] arrTrans = null;
            DB_ClientAlertEngagement objDB_ActionPlan = new DB_ClientAlertEngagement(oLogger);

            try
            {
                arrTrans = objDB_ActionPlan.Get_ClientAlertEngagementDetails(Get_ClientAlertEngagementReq.RMID, Get_ClientAlertEngagementReq.customerId,Get_ClientAlertEngagementReq.Misc1, Get_ClientAlertEngagementReq.Misc2).ToList<DC_ClientAlertEngagement>().ToArray();
                return arrTrans;

            }
            catch (Exception exp)
            {
                // Logs the full exception text, then the inner exception's message separately when
                // one exists.
                oLogger.LogErrorMessage(exp.ToString());
                if (exp.InnerException != null)
                {
                    oLogger.LogErrorMessage(exp.InnerException.Message.ToString());
                }
            }
            finally
            {
                objDB_ActionPlan = null;
            }

            // Reached only after an exception, when arrTrans is still null.
            return arrTrans;

        }

        
        /// <summary>
        /// Returns the database layer's success flag. An exception, such as one raised when a
        /// required field is null, is logged and reported as false, the same value as an insert the
        /// procedure rejects.
        /// </summary>
        public bool Insert_ClientAlertEngagementDetails(DC_ClientAlertEngagement arrClientAlertEngagement)
        {

            DB_ClientAlertEngagement objDB_ActionPlan = new DB_ClientAlertEngagement(oLogger);

            try
            {
                if(objDB_ActionPlan.Insert_ClientAlertEngagementDetails(arrClientAlertEngagement)) {
                    return true;
                } else {
                    return false;
                }
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.ToString());
                if (exp.InnerException != null)
                {
                    oLogger.LogErrorMessage(exp.InnerException.Message.ToString());
                }
            }
            finally
            {
                objDB_ActionPlan = null;
            }
            return false;

        }

        /// <summary>
        /// Same pattern as Get_ClientAlertEngagementDetails, keyed by login and RM id; returns null
        /// after any logged failure.
        /// </summary>
        public DC_RM_ReminderNotes[] Get_RM_ReminderNotesDetails(DC_Get_RM_ReminderNotesReq arrGet_RM_ReminderNotesReq)
        {

            DC_RM_ReminderNotes[] arrTrans = null;
            DB_ClientAlertEngagement objDB_ActionPlan = new DB_ClientAlertEngagement(oLogger);

            try
            {
                arrTrans = objDB_ActionPlan.Get_RM_ReminderNotesDetails(arrGet_RM_ReminderNotesReq.LoginID, arrGet_RM_ReminderNotesReq.RMID, arrGet_RM_ReminderNotesReq.Misc1, arrGet_RM_ReminderNotesReq.Misc2).ToList<DC_RM_ReminderNotes>().ToArray();
                return arrTrans;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.ToString());
                if (exp.InnerException != null)
                {
                    oLogger.LogErrorMessage(exp.InnerException.Message.ToString());
                }
            }
            finally
            {
                objDB_ActionPlan = null;
            }

            return arrTrans;

        }
        
        /// <summary>
        /// Passes the whole note, including its Mode value, to the database layer. False covers
        /// both a procedure reporting failure and any logged exception.
        /// </summary>
        public bool Insert_RM_ReminderNotesDetails(DC_RM_ReminderNotes arrRM_ReminderNotes)
        {

            DB_ClientAlertEngagement objDB_ActionPlan = new DB_ClientAlertEngagement(oLogger);

            try
            {
                if (objDB_ActionPlan.Insert_RM_ReminderNotesDetails(arrRM_ReminderNotes))
                {
                    return true;
                } else {
                    return false;
                }
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.ToString());
                if (exp.InnerException != null)
                {
                    oLogger.LogErrorMessage(exp.InnerException.Message.ToString());
                }
            }
            finally
            {
                objDB_ActionPlan = null;
            }
            return false;

        }
        /// <summary>
        /// Returns false for an id that does not parse as a long as well as for a failed or
        /// throwing delete. For example, "abc" gives false without any SQL being run.
        /// </summary>
        public bool Delete_RM_ReminderNotesDetails(string RMR_ID)
        {

            DB_ClientAlertEngagement objDB_ActionPlan = new DB_ClientAlertEngagement(oLogger);

            try
            {
                if (objDB_ActionPlan.Delete_RM_ReminderNotesDetails(RMR_ID))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.ToString());
                if (exp.InnerException != null)
                {
                    oLogger.LogErrorMessage(exp.InnerException.Message.ToString());
                }
            }
            finally
            {
                objDB_ActionPlan = null;
            }
            return false;

        }
        #endregion


        /// <summary>
        /// Chooses the log folder in three steps. When app setting
        /// Enable_SeparateLogsForCustSummary is "Y" (trimmed, any case) and
        /// Log_FilePathForCustSummary is present, that path is used. Otherwise the directory part
        /// of INI entry LOG/ServiceLogPath is used, so a value of C:\Logs\svc.log gives C:\Logs.
        /// </summary>
        private void InitializeLogger()
        {
            string strLogFolder = string.Empty;
            string strEnable_SeparateLogsForCustSummary = string.Empty;
            string strLog_FilePathForCustSummary = string.Empty;


            if (oLogger == null)
            {
                try
                {
                    strEnable_SeparateLogsForCustSummary = System.Configuration.ConfigurationManager.AppSettings["Enable_SeparateLogsForCustSummary"];

                    if (strEnable_SeparateLogsForCustSummary != null)
                    {
                        if (strEnable_SeparateLogsForCustSummary.Trim().ToUpper() == "Y")
                        {
                            strLog_FilePathForCustSummary = System.Configuration.ConfigurationManager.AppSettings["Log_FilePathForCustSummary"];
                            if (strLog_FilePathForCustSummary != null)
                            {
                                strLogFolder = strLog_FilePathForCustSummary.Trim();
                            }
                            else
                            {
                                strLogFolder = System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "").Trim());
                            }
                        }
                        else
                        {
                            strLogFolder = System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "").Trim());
                        }
                    }
                    else
                    {
                        strLogFolder = System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                    }

                    // Creating the folder lets the Logger write on first use; CreateDirectory also
                    // builds any missing parent folders.
                    if (!(System.IO.Directory.Exists(strLogFolder)))
                    {
                        System.IO.Directory.CreateDirectory(strLogFolder);
                    }

                    // Log level and file format come from the INI LOG section.
                    oLogger = new Logger(GetClientIPAddress(), ("CustAccDetails_" + ReqId), "", strLogFolder, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    oLogger.SetLogSizeControlParams(true, 2048);
                }
                catch (Exception)
                {
                    // Fallback used when reading settings, resolving the path or creating the
                    // folder throws. It uses a fixed DEBUG level and INTERNAL format, and
                    // strLogFolder keeps whatever was assigned before the failure, possibly still
                    // empty.
                    oLogger = new Logger(GetClientIPAddress(), ("CustAccDetails_" + ReqId), "", strLogFolder, false, "DEBUG", "INTERNAL");
                    oLogger.SetLogSizeControlParams(true, 2048);
                }
            }
        }

        /// <summary>
        /// Queries WMI Win32_NetworkAdapterConfiguration and returns the first address of the first
        /// adapter whose ipEnabled is true. In that address ':' and '%' become '.', so fe80::1%3
        /// becomes fe80..1.3. When no adapter qualifies or the query throws, the fixed text
        /// "PelroRioService" is returned.
        /// </summary>
        private string GetClientIPAddress()
        {
            ManagementObjectCollection MOC = null;
            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                MOC = mc.GetInstances();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("");

                if (MOC != null)
                {
                    foreach (ManagementObject MO in MOC)
                    {
                        // A missing ipEnabled value makes this cast throw, which falls through to
                        // the catch and its fixed name.
                        Boolean IpEnabled = (bool)MO["ipEnabled"];
                        if ((IpEnabled == true))
                        {
                            return ((string[])(MO["IPAddress"]))[0].Replace(".", ".").Replace(":", ".").Replace("%", ".");
                        }
                    }
                }
                return "PelroRioService";
            }
            catch
            {
                return "PelroRioService";
            }
        }

    }
}
