/*
 * Service entry points that hand asynchronous API requests and responses to
 * PelroRio_Interface_Driver. The response consumer forwards the DTO unchanged. The request
 * publisher first builds an event-driven logger from the DTO's product, template, login and
 * transaction values and logs the serialized request. It then passes the request to a driver made
 * with that logger and returns the driver's response.
 */
using System;
using System.Web;
using System.Web.UI;

using Newtonsoft.Json;


using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.Services.Interface.Service;
using System.ServiceModel.Description;

namespace PelroRio.Services.Interface
{
    public class FinIQSTPAPI : IFinIQSTPAPI
    {
        PelroRio.NDLib.Core.Com.Logger oLogger;

        /// <summary>
        /// Hands the API response to the interface driver's consumer, which makes its own logger.
        /// </summary>
        public PelroRioAsyncResponseDTO FinIQAPIResponseConsumer(PelroRioAsyncRequestDTO requestDTO)
        {
            return new PelroRio_Interface_Driver().FinIQAPIResponseConsumer(requestDTO);
        }

        public PelroRioAsyncResponseDTO FinIQAPIRequestPublisher(PelroRioAsyncRequestDTO requestDTO)
        {
            FinIQSTPLogger objFinIQSTPLogger = new FinIQSTPLogger();
            try
            {
                try
                {
                    // The logger is keyed by the request's product code, template code, login id
                    // and transaction number; a failure to build it is wrapped in the service
                    // exception type.
                    oLogger = objFinIQSTPLogger.GetEventDrivenLogger(
                   requestDTO.ProductCode,
                   "API",
                   requestDTO.TemplateCode,
                   requestDTO.LoginID,
                   requestDTO.TransactionNo,
                   "EVENT_DRIVEN",
                   "",
                   "N",
                   "EXP");
                }
                catch (Exception ex)
                {
                    throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
                }
                finally
                {
                    objFinIQSTPLogger = null;
                }

                PelroRio_Interface_Driver oPelroRio_Interface_Driver = new PelroRio_Interface_Driver(oLogger);
                oLogger.LogDebugMessage("Request Datacontract : " + new CommonMethod().SoapMessageLog(requestDTO, typeof(PelroRioAsyncRequestDTO)));

                return oPelroRio_Interface_Driver.FinIQAPIRequestPublisher(requestDTO);
            }
            catch (Exception ex)
            {
                // A failure from the driver is logged and rethrown wrapped in the service
                // exception type.
                oLogger.LogErrorMessage("Error while FileGenServiceWFL " + ex.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                // The end marker is written only when the field holds a logger.
                if (oLogger != null)
                {
                    oLogger.WriteMethodEndDebugSymbol();
                }
            }
        }
    }
}
