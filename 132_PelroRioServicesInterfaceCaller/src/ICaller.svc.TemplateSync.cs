/*
 * Pushes new template content to the interface driver and reports success as a boolean, using the
 * same remote-or-local routing as the template read. SyncTemplateContentOnSTP builds a logger
 * whose prefix ends in "_TemplateUpdate". InvokeFileGenService then consults the home entity's
 * settings and calls either a service client or an in-process driver with the file path, content
 * and login. Every level catches its own exceptions, logs them and returns false. These
 * bool-returning helpers overload the names used for reads and file generation and are
 * distinguished by the extra SourceFileContent parameter.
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

        bool IICaller.SyncTemplateContentOnSTP(RequestSyncTemplateContent RequestPrameter)
        {
            Logger logger = null;
            string logprefix = string.Empty;
            string result = string.Empty;


            try
            {
                // Event "E1", template "T1" and product "P1" give
                // "InterfaceCaller_E1_T1_P1_TemplateUpdate". Unlike GetXMLFile, an empty event
                // code is not dropped.
                logprefix = "InterfaceCaller_" + RequestPrameter.EventCode + "_" + RequestPrameter.TemplateCode + "_" + RequestPrameter.ProductCode + "_TemplateUpdate";

                logger = GlobalInternalStaticMethods.InitializeLogger(logprefix, RequestPrameter.LoginId, false);
                logger.WriteMethodBeginDebugSymbol();

                // A false result can come from the driver itself or from a caught failure at any
                // level below, and the caller cannot tell the two apart.
                return InvokeFileGenService(RequestPrameter.SourceFilePath, RequestPrameter.SourceFileContent, RequestPrameter.LoginId, RequestPrameter.HomeEntityId, logger);
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("Error while SyncTemplateContentOnSTP : " + ex.ToString());
                return false;
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }

        }

        #endregion

        #region Private Methods

        private bool InvokeRemoteFileGenService(string SourceFilePath, string SourceFileContent, string LoginID, Logger oLogger)
        {
            PelroRio_Interface_DriverClient objInterfaceService = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // A new client is created and opened for each sync, so nothing is shared between
                // calls.
                objInterfaceService = new PelroRio_Interface_DriverClient();
                objInterfaceService.Open();
                bool result = objInterfaceService.SyncTemplateContentOnSTP(SourceFilePath, SourceFileContent, LoginID);
                // The channel is closed here on success. The finally block repeats the
                // close-or-abort for the case where Open or the call throws.
                objInterfaceService.CloseOrAbortServiceChannel();
                return result;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while InvokeFileGenService : " + ex.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return false;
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

        private bool InvokeLocalFileGenService(string SourceFilePath, string SourceFileContent, string LoginID, Logger oLogger)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // The local driver is called directly in this process with the same three
                // arguments the remote contract takes.
                PelroRio_Interface_Driver objInterfaceService = new PelroRio_Interface_Driver();
                return objInterfaceService.SyncTemplateContentOnSTP(SourceFilePath, SourceFileContent, LoginID);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while InvokeFileGenService : " + ex.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        private bool InvokeFileGenService(string SourceFilePath, string SourceFileContent, string LoginID, int Home_Entity_ID, Logger oLogger)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // The route is decided per home entity from its settings instance.
                if (ICallerProperties.Instance(Home_Entity_ID).FXCash_UseRemoteInterfaceService)
                {
                    return InvokeRemoteFileGenService(SourceFilePath, SourceFileContent, LoginID, oLogger);
                }
                else
                {
                    return InvokeLocalFileGenService(SourceFilePath, SourceFileContent, LoginID, oLogger);
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while Remote Service Calling : " + ex.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                // Logs the error and stack trace, then reports false to the caller.
                return false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        #endregion
    }
}
