/*
 * Fetches a template's content from the interface driver, either over a service channel or through
 * an in-process driver instance. A per-home-entity configuration flag decides which route is used.
 * ReadTemplateContentFromSTP sets up the logger and hands off to InvokeFileGenService, which picks
 * the remote or local helper. Each level writes begin and end markers on the same logger and turns
 * any exception into a logged error and an empty string. These string-returning helpers overload
 * the same-named methods in the other partial files and are told apart by their parameter lists.
 */
using System;
using PelroRio.Services.InterfaceCaller.DataContracts;
using PelroRio.Services.InterfaceCaller.PelroRioInterfaceService;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.InterfaceCaller.Properties;
using PelroRio.Services.Interface.Service;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.InterfaceCaller
{
    public partial class ICaller : IICaller
    {
        #region Public Methods

        string IICaller.ReadTemplateContentFromSTP(RequestSyncTemplateContent RequestPrameter)
        {
            Logger logger = null;
            string logprefix = string.Empty;
            try
            {
                // The event code is always included, so an empty event code with template "T1" and
                // product "P1" gives "InterfaceCaller__T1_P1_TemplateRead".
                logprefix = "InterfaceCaller_" + RequestPrameter.EventCode + "_" + RequestPrameter.TemplateCode + "_" + RequestPrameter.ProductCode + "_TemplateRead";

                logger = GlobalInternalStaticMethods.InitializeLogger(logprefix, RequestPrameter.LoginId, false);
                logger.WriteMethodBeginDebugSymbol();

                return InvokeFileGenService(RequestPrameter.SourceFilePath, RequestPrameter.LoginId, RequestPrameter.HomeEntityId, logger);
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("Error while SyncTemplateContentOnSTP : " + ex.ToString());
                return "";
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A new client is created for each read, so no channel is shared between requests.
        /// </summary>
        private string InvokeRemoteFileGenService(string SourceFilePath, string LoginID, Logger oLogger)
        {
            PelroRio_Interface_DriverClient objInterfaceService = null;
            string result = string.Empty;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objInterfaceService = new PelroRio_Interface_DriverClient();
                objInterfaceService.Open();
                result = objInterfaceService.ReadTemplateContentFromSTP(SourceFilePath, LoginID);
                // The channel is closed here on success. The finally block below repeats the
                // close-or-abort so the channel is also released when Open or the call throws.
                objInterfaceService.CloseOrAbortServiceChannel();

                return result;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while InvokeFileGenService : " + ex.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);

                result = "";
                return result;
            }
            finally
            {
                if (objInterfaceService != null)
                {
                    objInterfaceService.CloseOrAbortServiceChannel();
                }
                objInterfaceService = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        private string InvokeLocalFileGenService(string SourceFilePath, string LoginID, Logger oLogger)
        {
            string result = string.Empty;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // No channel is involved here: the driver runs in this process and its result is
                // returned directly.
                PelroRio_Interface_Driver objInterfaceService = new PelroRio_Interface_Driver();
                return objInterfaceService.ReadTemplateContentFromSTP(SourceFilePath, LoginID);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while InvokeFileGenService : " + ex.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return "";
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        private string InvokeFileGenService(string SourceFilePath, string LoginID, int Home_Entity_ID, Logger oLogger)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // The flag is read from the settings instance for the given home entity, so
                // different entities can use different routes.
                if (ICallerProperties.Instance(Home_Entity_ID).FXCash_UseRemoteInterfaceService)
                {
                    return InvokeRemoteFileGenService(SourceFilePath, LoginID, oLogger);
                }
                else
                {
                    return InvokeLocalFileGenService(SourceFilePath, LoginID, oLogger);
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while Remote Service Calling : " + ex.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                // Callers receive an empty string on any failure, after the error and stack trace
                // are logged.
                return "";
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion
    }
}
