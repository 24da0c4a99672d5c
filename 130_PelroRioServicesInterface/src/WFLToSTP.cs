using System;
using System.Collections.Generic;

using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.Services.Interface.Service;

namespace PelroRio.Services.Interface
{
    /// <summary>
    /// --------------------------------------------------------------------------------------------------------------------
    /// Class Name   : WFLToSTP
    /// Purpose      : This class is used to Generate Interface File In WFL process.
    /// Date         : 02-03-2017
    /// --------------------------------------------------------------------------------------------------------------------
    /// </summary>
    public class WFLToSTP : IWFLToSTP
    {
        //Crate Object for Common Logger
        PelroRio.NDLib.Core.Com.Logger oLogger;


        /// <summary>
        /// Method Name  : FileGenServiceWFL
        /// Purpose      : This method is used to call interface service
        /// CreatedOn    : 02-03-2017
        /// </summary>
        /// <param name="App_UID">Represents Login User.</param>
        /// <param name="Template_Code">Represents Template Code</param>
        /// <param name="Product_Code">Represents Product Code.</param>
        /// <param name="Home_Entity_ID">Represents Home Entity ID.</param>
        /// <param name="Deal_No">Represents Deal Transaction No.</param>
        /// <param name="UCPTemplateRef">Represents UCP Template Ref.</param>
        /// <param name="UCPTokenId">Represents UCP Token ID.</param>
        /// <param name="UCPButtonId">Represents UCP Button ID.</param>
        /// <returns>
        /// This method returns object of true or false.
        /// </returns>
        public bool FileGenServiceWFL(string App_UID, string Template_Code, string Product_Code, string Home_Entity_ID, string Deal_No, string UCPTemplateRef, string UCPTokenId, string UCPButtonId)
        {
            // Builds STP interface parameters for a single deal and runs file generation on them
            // synchronously.
            InterfaceParams Request = null; 
            try
            {
                FinIQSTPLogger objFinIQSTPLogger = new FinIQSTPLogger();

                try
                {
                    // If this throws, oLogger may be null or left from an earlier call when the
                    // outer catch logs.
                    oLogger = objFinIQSTPLogger.GetEventDrivenLogger(
                   Product_Code,
                   "API",
                   Template_Code,
                   App_UID,
                   Deal_No,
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

                List<string> lstDeal = new List<string>();
                // The driver takes a list of deals; this entry point always passes exactly one.
                lstDeal.Add(Deal_No);
                //Call Interface Service For API

                Request = new InterfaceParams { App_UID = App_UID, Template_Code = Template_Code, Product_Code = Product_Code
                    , Home_Entity_ID = Convert.ToInt32(Home_Entity_ID), CSVMappedEntityIDs = Home_Entity_ID,
                    InterfaceType = "STP", Deal_No = lstDeal, Export_Pending_Flag = "N", Event_Code = ""
                    , Documnet_Generation_Type = "N", Interval = "15"
                    , Interface_Method = "EVENT_DRIVEN", BusinessDate = DateTime.Now.ToString("dd-MMM-yyyy"), IsAllEntityFlag = "N", Cutofftime="17:30", UseCutOffTime="N", UCPTemplateRef = UCPTemplateRef
                    , AutoSTPFlag = "Y", EventBasedInterfaceYN = "", MessageType = "", CCSID = "", Product_Type = "",
                    UCPTokenId = UCPTokenId, UCPButtonId = UCPButtonId,InterfaceDealType= "DEAL",SourceApplicationMode = "API"
                };

                PelroRio_Interface_Driver oPelroRio_Interface_Driver = new PelroRio_Interface_Driver(oLogger);

                oPelroRio_Interface_Driver.FileGenService(Request, null, null);

                // True only means no exception was raised; the driver's own result is not checked.
                return true;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while FileGenServiceWFL " + ex.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Method Name  : FinIQAPIRequestPublisherWFL
        /// Purpose      : This method is used to call PelroRio STP interface service
        /// CreatedOn    : 17-05-2019
        /// </summary>
        /// <param name="App_UID">Represents Login User.</param>
        /// <param name="Template_Code">Represents Template Code</param>
        /// <param name="Product_Code">Represents Product Code.</param>
        /// <param name="Home_Entity_ID">Represents Home Entity ID.</param>
        /// <param name="Deal_No">Represents Deal Transaction No.</param>
        /// <param name="UCPTemplateRef">Represents UCP Template Ref.</param>
        /// <param name="UCPTokenId">Represents UCP Token ID.</param>
        /// <param name="UCPButtonId">Represents UCP Button ID.</param>
        /// <param name="RequestContent">Represents Request Content.</param>
        /// <param name="EventCode">Event Code.</param>
        /// <param name="InterfaceDealType">Interface Deal Type</param>
        /// <returns>
        /// This method returns object of true or false.
        /// </returns>
        public bool FinIQAPIRequestPublisherWFL(string App_UID, string Template_Code, string Product_Code, string Home_Entity_ID, string Deal_No
            , string UCPTemplateRef, string UCPTokenId, string UCPButtonId, string RequestContent
            , string EventCode, string InterfaceDealType)
        {
            bool status = false;
            FinIQSTPLogger objFinIQSTPLogger = new FinIQSTPLogger();
            try
            {
                try
                {
                    oLogger = objFinIQSTPLogger.GetEventDrivenLogger(
                   Product_Code,
                   "API",
                   Template_Code,
                   App_UID,
                   Deal_No,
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

                // Each call gets a new GUID as RequestId, so resubmitting the same deal produces a
                // separate request.
                PelroRioAsyncRequestDTO pelrorioAsyncRequestDTO = new PelroRioAsyncRequestDTO
                {
                    LoginID = App_UID,
                    RequestDatetTime = DateTime.Now,
                    RequestContent = RequestContent,
                    RequestId = Guid.NewGuid().ToString(),
                    TransactionNo = Deal_No,
                    ProductCode = Product_Code,
                    TemplateCode = Template_Code,
                    EventCode = EventCode,
                    EntityId = Home_Entity_ID,
                    InterfaceDealType= InterfaceDealType,
                    UCPButtonId = UCPButtonId,
                    UCPTemplateRef = UCPTemplateRef,
                    UCPTokenId = UCPTokenId,
                    UseCutOffTime = "N",
                    UseDbToExtractDealData = true
                };

                PelroRio_Interface_Driver oPelroRio_Interface_Driver = new PelroRio_Interface_Driver(oLogger);
                oLogger.LogDebugMessage("Request Datacontract : " + new CommonMethod().SoapMessageLog(pelrorioAsyncRequestDTO, typeof(PelroRioAsyncRequestDTO)));

                // An empty ErrorCode in the publisher's response means success; any text in it
                // means failure. A null response throws here instead.
                if (String.IsNullOrWhiteSpace(oPelroRio_Interface_Driver.FinIQAPIRequestPublisher(pelrorioAsyncRequestDTO).ErrorCode))
                {
                    status = true;
                }
                else
                {
                    status = false;
                }

                return status;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while FileGenServiceWFL " + ex.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oLogger != null)
                {
                    oLogger.WriteMethodEndDebugSymbol();
                }
            }
        }
    }
}
