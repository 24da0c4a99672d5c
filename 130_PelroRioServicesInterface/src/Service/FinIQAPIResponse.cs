/*
 * Forwards an event's code, template, product, entity, JSON payload and transaction id to
 * PelroRioExternalAPIResponse and records the outcome. The logger given at construction is shared
 * with that handler and brackets each call with begin and end debug markers. Any exception is
 * logged and rethrown.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Interface.ExternalMethod;
using System;


namespace PelroRio.Services.Interface.Service
{
    class FinIQAPIResponse
    {
     
        /// <summary>
        /// Set once by the constructor and passed to each PelroRioExternalAPIResponse it creates,
        /// so both classes write to the same log.
        /// </summary>
        Logger oLogger;

        public FinIQAPIResponse(Logger logger)
        {
            oLogger = logger;
        }

        /// <summary>
        /// This Method  is called for InvokeDynamicMethod
        /// </summary>
        /// <param name="EventCode">Event Code</param>
        /// <param name="TemplateID">Template ID</param>
        /// <param name="ProductID">Produt ID</param>
        /// <param name="EntityID">Entity ID</param>
        /// <param name="JsonString">transaction jsonstring</param>
        /// <param name="TransactionId">Transaction ID</param>
        public void InvokeDynamicMethodForResponse(string EventCode, Int32 TemplateID, Int32 ProductID, Int32 EntityID, string JsonString, string TransactionId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();



                PelroRioExternalAPIResponse oExternalAPIResponse = new PelroRioExternalAPIResponse(oLogger);

                // A false result is logged only at information level and the method returns
                // nothing, so a caller learns of failure only through an exception.
                if (oExternalAPIResponse.InvokeExternalAPIResponse(EventCode, TemplateID, ProductID, EntityID, JsonString, TransactionId))
                {
                    oLogger.LogInformationMessage("InvokeExternalAPIResponse called successful");
                }
                else
                {
                    oLogger.LogInformationMessage("InvokeExternalAPIResponse called failed");
                }

                return;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while InvokeDynamicMethodForResponse " + ex.ToString());
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
