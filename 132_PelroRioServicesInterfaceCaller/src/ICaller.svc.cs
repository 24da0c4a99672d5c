/*
 * Turns a file-generation request into one or more template-specific calls to the interface
 * driver. SendDealsForFileGeneration fills in a default calling mode and runs GenerateFile on a
 * new thread, returning at once. FileGeneration runs GenerateFile on the caller's thread instead.
 * GenerateFile gathers deal numbers, from the database in BATCH mode and otherwise from the
 * request. It then builds a list of template and event mappings, either from authorization status
 * for T24 trade authorization or by splitting colon-separated codes, and sends one InterfaceParams
 * per non-blank template through InvokeFileGenService. That method picks a remote service client
 * or an in-process driver from the home entity's settings, and errors are logged rather than
 * returned.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.Services.Interface.Service;
using PelroRio.Services.InterfaceCaller.DataContracts;
using PelroRio.Services.InterfaceCaller.DBProvider;
using PelroRio.Services.InterfaceCaller.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.InterfaceCaller
{
    public partial class ICaller : IICaller
    {

        #region void IICaller.SendDealsForFileGeneration(RequestParameteres RequestPrameter)

        /// <summary>
        /// Returns as soon as the thread starts. The outcome of file generation is visible only in
        /// the log, because GenerateFile catches and logs its own exceptions.
        /// </summary>
        void IICaller.SendDealsForFileGeneration(RequestParameteres RequestPrameter)
        {
            try
            {
                if (string.IsNullOrEmpty(RequestPrameter.CallingMode))
                {
                    // A missing calling mode becomes "EVENT_DRIVEN", which GenerateFile treats
                    // like any non-BATCH mode, so deal numbers come from the request.
                    RequestPrameter.CallingMode = "EVENT_DRIVEN";
                }
                // The request is passed as the thread argument and cast back inside GenerateFile,
                // so it must be a RequestParameteres.
                Thread tt = new Thread(new ParameterizedThreadStart(this.GenerateFile));
                tt.Start(RequestPrameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

            }
        }

        #endregion

        #region  void IICaller.FileGeneration(RequestParameteres RequestPrameter)

        void IICaller.FileGeneration(RequestParameteres RequestPrameter)
        {
            try
            {
                // Runs synchronously. Unlike SendDealsForFileGeneration, the calling mode is not
                // defaulted here; a null mode still follows the non-BATCH path because it never
                // equals "BATCH".
                GenerateFile(RequestPrameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Takes an object so it can serve as a ParameterizedThreadStart target.
        /// </summary>
        private void GenerateFile(object obj)
        {
            InterfaceParams parameterToInvokeFileGen = null;
            Logger logger = null;
            RequestParameteres dataParam = null;
            DataTable deals = null;
            List<string> dealNos = null;
            string logprefix = string.Empty;
            // Collects one entry per template to send. Entries with a blank template code are kept
            // here but skipped in the send loop.
            List<TradeTemplateEventMappingDTO> templateEventList = new List<TradeTemplateEventMappingDTO>();
            try
            {

                dataParam = (RequestParameteres)obj;

                // As in GetXMLFile, an empty event code drops its segment from the log prefix.
                if (string.IsNullOrEmpty(dataParam.EvenCode))
                {
                    logprefix = "InterfaceCaller_" + dataParam.TemplateCode + "_" + dataParam.Product_Code;
                }
                else
                {
                    logprefix = "InterfaceCaller_" + dataParam.EvenCode + "_" + dataParam.TemplateCode + "_" + dataParam.Product_Code;
                }


                logger = GlobalInternalStaticMethods.InitializeLogger(logprefix, dataParam.LoginId, false);
                logger.WriteMethodBeginDebugSymbol();

                logger.LogDebugMessage("Request parameter : " + dataParam.TryGetXML<RequestParameteres>());

                if (dataParam.CallingMode == "BATCH")
                {
                    Database db = new Database(logger);
                    // BATCH mode loads deal numbers by template code and mapped entities using
                    // fixed filter arguments, and ignores the request's own list. Each row's
                    // STP_DEAL_NO becomes one entry in dealNos.
                    deals = db.DB_GetDealNos(dataParam.TemplateCode, dataParam.CSVMappedEntity, "N", "FXO", "N","N");

                    if (deals.Rows.Count > 0)
                    {
                        dealNos = new List<string>();
                        foreach (DataRow drDeals in deals.Rows)
                        {
                            dealNos.Add(drDeals["STP_DEAL_NO"].ToString());
                        }

                    }
                    else
                    {
                        logger.LogInformationMessage("No deals found to generate file for " + dataParam.TemplateCode + ".");
                        // The empty message acts as a signal. The catch below logs only non-blank
                        // messages, so this ends the run after the information entry above without
                        // writing an error entry.
                        throw new Exception("");
                    }
                }


                // dealNos is filled only in BATCH mode, so the other branch must read the
                // request's DealNos instead.
                if (dataParam.CallingMode == "BATCH")
                {
                    logger.LogInformationMessage("Sending Deal(s) to downstream system for product '" + dataParam.Product_Code + "' and Deal No(s) '" + string.Join(",", dealNos) + "'.");
                }
                else
                {
                    logger.LogInformationMessage("Sending Deal(s) to downstream system for product '" + dataParam.Product_Code + "' and Deal No(s) '" + string.Join(",", dataParam.DealNos) + "'.");
                }

                // The template comparison ignores case, but the interface type must match "T24"
                // exactly.
                if (dataParam.TemplateCode.ToUpper() == "AUTHORIZE_TRADE" && dataParam.InterfaceType == "T24")
                {
                    // The status lookup uses the first entry of the request's DealNos.
                    AuthorizationResponse[] response = GetAuthorizationStatus(logger, dataParam.DealNos[0], dataParam.Product_Code);

                    // A null response (failed lookup) and an empty response both fall through to
                    // the else branch, which queues the request's own deal, event and template
                    // codes unchanged.
                    if (response != null && response.Length > 0)
                    {
                        for (int i = 0; i <= response.Length - 1; i++)
                        {
                            // Rows with a blank FIM_ID get an AUTHORIZE_TRADE entry. Authorized
                            // rows are handled by calling source, but only when their status is
                            // non-blank.
                            if (response[i].IsAuthorizedRequst)
                            {
                                if (!string.IsNullOrWhiteSpace(response[i].StatusCode))
                                {
                                        // CallingFrom is upper-cased, so "famend" and "FAMEND"
                                        // take the same case. UNWIND, KNOCKIN, KONOCKOUT and
                                        // unlisted sources queue nothing.
                                        switch (dataParam.CallingFrom.ToUpper())
                                        {
                                            // A status of "live" queues CANCEL_TRADE, and "MAT"
                                            // queues CANCEL_TRADE_REVERSAL. Any other status, such
                                            // as "CLOSED", queues nothing.
                                            case "FAMEND":
                                                {
                                                    if (response[i].StatusCode.ToUpper() == "LIVE")
                                                    {
                                                        templateEventList.Add(new TradeTemplateEventMappingDTO()
                                                        {
                                                            DealNo = response[i].Deal_No,
                                                            EventCode = response[i].Event_Code,
                                                            ProductCode = response[i].Product_Code,
                                                            TemplateCode = "CANCEL_TRADE"
                                                        });
                                                    }
                                                    // The status is upper-cased before the list lookup,
                                                    // so "Reve" matches "REVE".
                                                    if (new string[] { "INVALID TRANS REF", "LIVE&UNAUTH", "MAT", "REVE", "UNAUTH" }.Contains(response[i].StatusCode.ToUpper()))
                                                    {
                                                        templateEventList.Add(new TradeTemplateEventMappingDTO()
                                                        {
                                                            DealNo = response[i].Deal_No,
                                                            EventCode = response[i].Event_Code,
                                                            ProductCode = response[i].Product_Code,
                                                            TemplateCode = "CANCEL_TRADE_REVERSAL"
                                                        });
                                                    }
                                                    break;
                                                }
                                            // A LIVE status queues two entries in order,
                                            // NF_CANCEL_TRADE then NF_NEW_TRADE. Any other status
                                            // queues none.
                                            case "FIXING":
                                                {
                                                    if (response[i].StatusCode.ToUpper() == "LIVE")
                                                    {
                                                        templateEventList.Add(new TradeTemplateEventMappingDTO()
                                                        {
                                                            DealNo = response[i].Deal_No,
                                                            EventCode = response[i].Event_Code,
                                                            ProductCode = response[i].Product_Code,
                                                            TemplateCode = "NF_CANCEL_TRADE"
                                                        });
                                                    }

                                                    if (response[i].StatusCode.ToUpper() == "LIVE")
                                                    {
                                                        templateEventList.Add(new TradeTemplateEventMappingDTO()
                                                        {
                                                            DealNo = response[i].Deal_No,
                                                            EventCode = response[i].Event_Code,
                                                            ProductCode = response[i].Product_Code,
                                                            TemplateCode = "NF_NEW_TRADE"
                                                        });
                                                    }
                                                }
                                                break;
                                            // Works like FAMEND but uses NF_ template names, and
                                            // NF_NEW_TRADE is queued after any cancel entry for
                                            // every authorized row with a status. For example,
                                            // "LIVE" gives NF_CANCEL_TRADE then NF_NEW_TRADE, and
                                            // "UNAUTH" gives NF_CANCEL_TRADE_REVERSAL then
                                            // NF_NEW_TRADE.
                                            case "NFAMEND":
                                                {
                                                    if (response[i].StatusCode.ToUpper() == "LIVE")
                                                    {
                                                        templateEventList.Add(new TradeTemplateEventMappingDTO()
                                                        {
                                                            DealNo = response[i].Deal_No,
                                                            EventCode = response[i].Event_Code,
                                                            ProductCode = response[i].Product_Code,
                                                            TemplateCode = "NF_CANCEL_TRADE"
                                                        });
                                                    }
                                                    if (new string[] { "INVALID TRANS REF", "LIVE&UNAUTH", "MAT", "REVE", "UNAUTH" }.Contains(response[i].StatusCode.ToUpper()))
                                                    {
                                                        templateEventList.Add(new TradeTemplateEventMappingDTO()
                                                        {
                                                            DealNo = response[i].Deal_No,
                                                            EventCode = response[i].Event_Code,
                                                            ProductCode = response[i].Product_Code,
                                                            TemplateCode = "NF_CANCEL_TRADE_REVERSAL"
                                                        });
                                                    }

                                                    templateEventList.Add(new TradeTemplateEventMappingDTO()
                                                    {
                                                        DealNo = response[i].Deal_No,
                                                        EventCode = response[i].Event_Code,
                                                        ProductCode = response[i].Product_Code,
                                                        TemplateCode = "NF_NEW_TRADE"
                                                    });

                                                    break;
                                                }
                                            case "UNWIND":
                                                break;
                                            case "KNOCKIN":
                                                break;
                                            case "KONOCKOUT":
                                                break;
                                            default:
                                                break;
                                        }

                                    }
                            }
                            else
                            {
                                templateEventList.Add(new TradeTemplateEventMappingDTO()
                                {
                                    DealNo = response[i].Deal_No,
                                    EventCode = response[i].Event_Code,
                                    ProductCode = response[i].Product_Code,
                                    TemplateCode = "AUTHORIZE_TRADE"
                                });
                            }
                        }
                    }
                    else
                    {
                        templateEventList.Add(new TradeTemplateEventMappingDTO()
                        {
                            DealNo = dataParam.DealNos[0],
                            EventCode = dataParam.EvenCode,
                            ProductCode = dataParam.Product_Code,
                            TemplateCode = dataParam.TemplateCode
                        });
                    }
                    
                }
                else if (dataParam.TemplateCode.Split(':').Length > 0)
                {
                    // Template and event codes are split on ':' and paired by position, with
                    // missing or blank event parts becoming empty. Templates "A:B:C" with events
                    // "E1::E3" give (A,E1), (B,""), (C,E3). Events "E1" alone give (A,E1), (B,""),
                    // (C,""). A code with no colon yields a single entry.
                    string[] TemplateCode = dataParam.TemplateCode.Split(':');
                    if (string.IsNullOrWhiteSpace(dataParam.EvenCode))
                    {
                        // A null or whitespace-only event code is replaced with an empty string so
                        // the Split below has a string to work on.
                        dataParam.EvenCode = "";
                    }
                    string[] eventcode = dataParam.EvenCode.Split(':');
                    for (int i = 0; i < dataParam.TemplateCode.Split(':').Length; i++)
                    {
                        string eventcd = "";
                        string templatecd = "";
                        if (eventcode.Length > i)
                        {
                            if (!string.IsNullOrWhiteSpace(eventcode[i].ToString()))
                            {
                                eventcd = eventcode[i];
                            }
                            else
                            {
                                eventcd = "";
                            }
                        }
                        else
                        {
                            eventcd = "";
                        }
                        if (TemplateCode.Length > i)
                        {
                            if (!string.IsNullOrWhiteSpace(TemplateCode[i].ToString()))
                            {
                                // A blank template part gives an empty code. Its entry is kept
                                // here and skipped in the send loop.
                                templatecd = TemplateCode[i];
                            }
                            else
                            {
                                templatecd = "";
                            }
                        }
                        else
                        {
                            templatecd = "";
                        }
                        // The mapping's deal number is the first deal, but the send loop passes
                        // the whole deal list rather than this field.
                        templateEventList.Add(new TradeTemplateEventMappingDTO()
                        {
                            DealNo = dataParam.CallingMode == "BATCH" ? dealNos[0] : dataParam.DealNos[0],
                            EventCode = eventcd,
                            ProductCode = dataParam.Product_Code,
                            TemplateCode = templatecd
                        });
                    }
                }
                else
                {
                    templateEventList.Add(new TradeTemplateEventMappingDTO()
                    {
                        DealNo = dataParam.DealNos[0],
                        EventCode = dataParam.EvenCode,
                        ProductCode = dataParam.Product_Code,
                        TemplateCode = dataParam.TemplateCode
                    });
                }

                // Each non-blank template produces one driver call carrying the same deal list,
                // entity, product and date. Only the template code, and possibly the event code,
                // differ between calls.
                foreach (TradeTemplateEventMappingDTO mapping in templateEventList)
                {
                    // Blank template codes, for example the middle part of "A::C", are skipped
                    // without making a call.
                    if (string.IsNullOrWhiteSpace(mapping.TemplateCode))
                    {
                        continue;
                    }

                    parameterToInvokeFileGen = new InterfaceParams();

                    parameterToInvokeFileGen.App_UID = dataParam.LoginId;

                    if (dataParam.CallingMode == "BATCH")
                    {
                        // In BATCH mode the list loaded from the database is sent as is. Otherwise
                        // the request's DealNos are copied into a new list.
                        parameterToInvokeFileGen.Deal_No = dealNos;
                    }
                    else
                    {
                        parameterToInvokeFileGen.Deal_No = dataParam.DealNos.ToList();
                    }

                    // The request's entity id becomes the home entity id, which
                    // InvokeFileGenService later uses to choose the remote or local route.
                    parameterToInvokeFileGen.Home_Entity_ID = Convert.ToInt32(dataParam.EntityId);
                    parameterToInvokeFileGen.CSVMappedEntityIDs = dataParam.CSVMappedEntity;
                    parameterToInvokeFileGen.Product_Code = dataParam.Product_Code;
                    parameterToInvokeFileGen.Documnet_Generation_Type = "N";
                    parameterToInvokeFileGen.Export_Pending_Flag = "N";

                    // Interface_Method is always "EVENT_DRIVEN" here, even for BATCH requests.
                    parameterToInvokeFileGen.Interface_Method = "EVENT_DRIVEN";

                    parameterToInvokeFileGen.Template_Code = mapping.TemplateCode;

                    // Cleared here and set again below, either from the request or from the
                    // "OPENORDER" default.
                    parameterToInvokeFileGen.InterfaceType = "";
                    parameterToInvokeFileGen.Interval = "15";

                    // A blank request event code gives "". A colon list such as "E1:E2" gives this
                    // mapping's own part. A single code such as "E1" is used for every mapping,
                    // including those built from authorization rows.
                    if (string.IsNullOrWhiteSpace(dataParam.EvenCode))
                    {
                        parameterToInvokeFileGen.Event_Code = "";
                    }
                    else if (dataParam.EvenCode.Contains(":"))
                    {
                        parameterToInvokeFileGen.Event_Code = mapping.EventCode;
                    }
                    else
                    {
                        parameterToInvokeFileGen.Event_Code = dataParam.EvenCode;
                    }

                    parameterToInvokeFileGen.Cutofftime = "17:30:00";
                    parameterToInvokeFileGen.UseCutOffTime = "N";
                    parameterToInvokeFileGen.BusinessDate = dataParam.BusinessDate;
                    parameterToInvokeFileGen.IsAllEntityFlag = "Y";
                    parameterToInvokeFileGen.InterfaceDealType = dataParam.InterfaceDealType;

                    // A blank interface type defaults to "OPENORDER", and a blank AutoSTP flag
                    // below defaults to "Y".
                    if (!string.IsNullOrWhiteSpace(dataParam.InterfaceType))
                    {
                        parameterToInvokeFileGen.InterfaceType = dataParam.InterfaceType;
                    }
                    else
                    {
                        parameterToInvokeFileGen.InterfaceType = "OPENORDER";
                    }

                    if(!string.IsNullOrWhiteSpace(dataParam.AutoSTPFlagYN))
                    {
                        parameterToInvokeFileGen.AutoSTPFlag = dataParam.AutoSTPFlagYN;
                    }
                    else
                    {
                        parameterToInvokeFileGen.AutoSTPFlag = "Y";
                    }
                        
                    parameterToInvokeFileGen.SourceApplicationMode = dataParam.CallingFrom;

                    // The full parameter object is logged before each call, so every attempted
                    // template appears in the log even if its call fails.
                    GlobalInternalStaticMethods.LogDataContract<InterfaceParams>(logger, parameterToInvokeFileGen);

                    // Failures inside the call are logged there and not rethrown, so one failing
                    // template does not stop the others.
                    InvokeFileGenService(parameterToInvokeFileGen, logger);

                }

            }
            catch (Exception ex)
            {
                // Blank messages are skipped, which keeps the deliberate empty-message exception
                // from the BATCH path out of the error log.
                if (!string.IsNullOrEmpty(ex.Message.Trim()) && !string.IsNullOrWhiteSpace(ex.Message.Trim()))
                {
                    logger.LogErrorMessage("Error while SendDealsForFileGeneration : " + ex.ToString());
                    logger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                }
            }
            finally
            {
                parameterToInvokeFileGen = null;
                dataParam = null;
                deals = null;
                dealNos = null;
                // Closes the debug bracket that was opened after the logger was set up.
                logger.WriteMethodEndDebugSymbol();
                logger = null;
            }
        }

        /// <summary>
        /// Copies the request field by field into the service-reference InterfaceParams type that
        /// the client's FileGenService takes.
        /// </summary>
        private void InvokeRemoteFileGenService(InterfaceParams oParam, Logger oLogger)
        {
            PelroRioInterfaceService.PelroRio_Interface_DriverClient objInterfaceService = null;
            PelroRioInterfaceService.InterfaceParams parameterToInvokeFileGen = null;
            try
            {

                oLogger.WriteMethodBeginDebugSymbol();

                try
                {
                    parameterToInvokeFileGen = new PelroRioInterfaceService.InterfaceParams();

                    // Some names differ between the two types: App_UID maps to App_ID, Cutofftime
                    // maps to CutOffTime, and the deal list becomes an array.
                    parameterToInvokeFileGen.App_ID = oParam.App_UID;
                    parameterToInvokeFileGen.BusinessDate = oParam.BusinessDate;
                    parameterToInvokeFileGen.CSVMappedEntityIDs = oParam.CSVMappedEntityIDs;
                    parameterToInvokeFileGen.CutOffTime = oParam.Cutofftime;
                    parameterToInvokeFileGen.Deal_No = oParam.Deal_No.ToArray();
                    parameterToInvokeFileGen.Documnet_Generation_Type = oParam.Documnet_Generation_Type;
                    parameterToInvokeFileGen.Event_Code = oParam.Event_Code;
                    parameterToInvokeFileGen.Export_Pending_Flag = oParam.Export_Pending_Flag;
                    parameterToInvokeFileGen.Home_Entity_ID = oParam.Home_Entity_ID;
                    parameterToInvokeFileGen.Interface_Method = oParam.Interface_Method;
                    parameterToInvokeFileGen.InterfaceType = oParam.InterfaceType;
                    parameterToInvokeFileGen.Interval = oParam.Interval;
                    parameterToInvokeFileGen.IsAllEntityFlag = oParam.IsAllEntityFlag;
                    parameterToInvokeFileGen.Product_Code = oParam.Product_Code;
                    parameterToInvokeFileGen.Template_Code = oParam.Template_Code;
                    parameterToInvokeFileGen.UseCutOffTime = oParam.UseCutOffTime;
                    parameterToInvokeFileGen.AutoSTPFlag = oParam.AutoSTPFlag;
                    parameterToInvokeFileGen.InterfaceType = oParam.InterfaceType;
                    parameterToInvokeFileGen.InterfaceDealType = oParam.InterfaceDealType;
                    // These four fields get fixed values rather than request values: no
                    // event-based interface, empty product type and response event code, and deal
                    // data read from the database.
                    parameterToInvokeFileGen.EventBasedInterfaceYN = "N";
                    parameterToInvokeFileGen.Product_Type = "";
                    parameterToInvokeFileGen.ResponseEventCode = "";
                    parameterToInvokeFileGen.UseDbToExtractDealData = true;
                    objInterfaceService = new PelroRioInterfaceService.PelroRio_Interface_DriverClient();
                    objInterfaceService.Open();
                    objInterfaceService.FileGenService(parameterToInvokeFileGen, null, null);
                    // The channel is closed here on success. The outer finally repeats the
                    // close-or-abort so the channel is released when Open or the call throws.
                    objInterfaceService.CloseOrAbortServiceChannel();
                }
                catch (Exception ex)
                {
                    // Call failures are logged and swallowed here, so they never reach the outer
                    // catch.
                    oLogger.LogErrorMessage("Error while Remote Service Calling : " + ex.ToString());
                    oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                }
                finally
                {
                    parameterToInvokeFileGen = null;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while InvokeFileGenService : " + ex.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
            }
            finally
            {
                parameterToInvokeFileGen = null;
                if (objInterfaceService != null)
                {
                    objInterfaceService.CloseOrAbortServiceChannel();
                }
                objInterfaceService = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Calls the driver in this process without a service channel. Failures are logged and not
        /// rethrown.
        /// </summary>
        private void InvokeLocalFileGenService(InterfaceParams oParam, Logger oLogger)
        {
            InterfaceParams parameterToInvokeFileGen = null;
            try
            {

                oLogger.WriteMethodBeginDebugSymbol();

                try
                {
                    parameterToInvokeFileGen = new InterfaceParams();

                    parameterToInvokeFileGen.App_UID = oParam.App_UID;
                    parameterToInvokeFileGen.BusinessDate = oParam.BusinessDate;
                    parameterToInvokeFileGen.CSVMappedEntityIDs = oParam.CSVMappedEntityIDs;
                    parameterToInvokeFileGen.Cutofftime = oParam.Cutofftime;
                    parameterToInvokeFileGen.Deal_No = oParam.Deal_No.ToList();
                    parameterToInvokeFileGen.Documnet_Generation_Type = oParam.Documnet_Generation_Type;
                    parameterToInvokeFileGen.Event_Code = oParam.Event_Code;
                    parameterToInvokeFileGen.Export_Pending_Flag = oParam.Export_Pending_Flag;
                    parameterToInvokeFileGen.Home_Entity_ID = oParam.Home_Entity_ID;
                    parameterToInvokeFileGen.Interface_Method = oParam.Interface_Method;
                    parameterToInvokeFileGen.InterfaceType = oParam.InterfaceType;
                    parameterToInvokeFileGen.Interval = oParam.Interval;
                    parameterToInvokeFileGen.IsAllEntityFlag = oParam.IsAllEntityFlag;
                    parameterToInvokeFileGen.Product_Code = oParam.Product_Code;
                    parameterToInvokeFileGen.Template_Code = oParam.Template_Code;
                    parameterToInvokeFileGen.UseCutOffTime = oParam.UseCutOffTime;
                    parameterToInvokeFileGen.AutoSTPFlag = oParam.AutoSTPFlag;
                    parameterToInvokeFileGen.InterfaceType = oParam.InterfaceType;
                    parameterToInvokeFileGen.InterfaceDealType = oParam.InterfaceDealType;
                    // Null or whitespace UCP token, button and template values become empty
                    // strings in the copy.
                    if (!string.IsNullOrWhiteSpace(oParam.UCPTokenId))
                    {
                        parameterToInvokeFileGen.UCPTokenId = oParam.UCPTokenId;
                    }
                    else
                    {
                        parameterToInvokeFileGen.UCPTokenId = "";
                    }
                    if (!string.IsNullOrWhiteSpace(oParam.UCPButtonId))
                    {
                        parameterToInvokeFileGen.UCPButtonId = oParam.UCPButtonId;
                    }
                    else
                    {
                        parameterToInvokeFileGen.UCPButtonId = "";
                    }
                    if (!string.IsNullOrWhiteSpace(oParam.UCPTemplateRef))
                    {
                        parameterToInvokeFileGen.UCPTemplateRef = oParam.UCPTemplateRef;
                    }
                    else
                    {
                        parameterToInvokeFileGen.UCPTemplateRef = "";
                    }
                    PelroRio_Interface_Driver objInterfaceService = new PelroRio_Interface_Driver();
                    objInterfaceService.FileGenService(oParam, null, null);
                }
                catch (Exception ex)
                {
                    oLogger.LogErrorMessage("Error while Remote Service Calling : " + ex.ToString());
                    oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                }
                finally
                {
                    parameterToInvokeFileGen = null;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while InvokeFileGenService : " + ex.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
            }
            finally
            {
                parameterToInvokeFileGen = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Routes each call by the FXCash_UseRemoteInterfaceService setting of the entity in
        /// oParam.Home_Entity_ID. Both helpers catch their own errors, so this catch sees only
        /// failures from the settings lookup or the logger.
        /// </summary>
        private void InvokeFileGenService(InterfaceParams oParam, Logger oLogger)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                if (ICallerProperties.Instance(oParam.Home_Entity_ID).FXCash_UseRemoteInterfaceService == true)
                {
                    InvokeRemoteFileGenService(oParam, oLogger);
                }
                else
                {
                    InvokeLocalFileGenService(oParam, oLogger);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while Remote Service Calling : " + ex.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        #endregion

    }
}
