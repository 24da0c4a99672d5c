/*
 * Serves two read-only workflow queries, one for trades and one for orders, and wraps each answer
 * in a response header plus a details block. Each public entry method logs the request, builds a
 * response, copies a header from the request through the database helper, validates the header and
 * WorkflowType, then calls a private method that queries a DataTable and maps its rows into a DTO
 * list. Validation must come first because the mapping methods trim WorkflowType, EntityCode and
 * LoginID without null checks. A finally block attaches details, response time and a response log.
 */
using System;
using System.Collections.Generic;
using PelroRio.DataContracts.APIBonds;
using System.Data;
using System.Transactions;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.WorkflowAPI
{
    /// <summary>
    /// Each instance owns one logger and one database helper, shared by both workflows; header
    /// validation queries that helper, so it needs the instance even though it also takes a logger
    /// argument.
    /// </summary>
    public class WorkflowAPIService : IWorkflowAPIService
    {
        /// <summary>
        /// Shared by every method here; the entry methods write begin markers, error lines and the
        /// request and response logs through it.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger oLogger;
        /// <summary>
        /// Database access for the login and entity lookups, the response header copy and both
        /// workflow queries; it is built with the same logger as this class.
        /// </summary>
        DB_WorkflowAPIService oDBHelper;

        /// <summary>
        /// The logger is created before the helper because the helper is handed that logger;
        /// swapping the two lines would pass null to the helper.
        /// </summary>
        public WorkflowAPIService()
        {
            this.oLogger = GlobalInternalStaticMethods.InitializeLogger("WorkflowAPI", "SYSTEM", true);
            this.oDBHelper = new DB_WorkflowAPIService(this.oLogger);
        }

        /// <summary>
        /// Trade Workflow Details Request
        /// </summary>
        /// <param name="TradeWorkflowAPIRequest"></param>
        /// <returns></returns>
        public PelroRioTradeWorkflowAPIResponseDTO GetTradeWorkflowDetails(PelroRioTradeWorkflowAPIRequestDTO TradeWorkflowAPIRequest)
        {
            // Both locals are read in the finally block, so they are declared outside the try;
            // oResponseDetail ends up holding whichever details the chosen branch created last.
            PelroRioTradeWorkflowAPIResponseDTO oRes = null;
            ResponseDetailsDTO oResponseDetail = null;

            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                //Internal Static Methods
                GlobalInternalStaticMethods.LogRequestMessage(this.oLogger, TradeWorkflowAPIRequest, typeof(PelroRioTradeWorkflowAPIRequestDTO));

                // The nested parts are created up front so that the status and detail writes in
                // any later branch, and in finally, have objects to land on.
                oRes = new PelroRioTradeWorkflowAPIResponseDTO();
                oRes.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oRes.ListTradeWorkflowAPIResponse = new ListTradeWorkflowAPIResponseDTO();
                oResponseDetail = new ResponseDetailsDTO();

                // Replaces the header built just above with one the helper derives from the
                // request header; it runs before validation, so the response echoes it even when
                // the request is rejected.
                oRes.PelroRioResponseHeader = oDBHelper.GetResponseHeaderFromRequest(TradeWorkflowAPIRequest.PelroRioRequestHeader);

                //Validate request  Parameters
                FinIQAPIResponse oFinIQAPIResponse = ValidateTradeWorkflowAPIRequestParameters(TradeWorkflowAPIRequest);

                // A validation failure skips the query entirely and copies the validator's code
                // and message into the details; for example a blank WorkflowType yields
                // INVALID_REQUEST_BODY with "WorkflowAPI enquiry : WorkflowType missing.".
                if (oFinIQAPIResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    // Called with the raw LoginID only after validation has confirmed that LoginID
                    // exists in trimmed form; its return value is not kept here.
                    GlobalInternalStaticMethods.GetLoginGV(TradeWorkflowAPIRequest.PelroRioRequestHeader.LoginID);

                    // On success this fills oRes.ListTradeWorkflowAPIResponse with the mapped
                    // rows; a null or empty table comes back as Failed, so a query with no matches
                    // is reported as a failure rather than as an empty success.
                    oFinIQAPIResponse = this.GetTradeWorkflowInfo(ref oRes, TradeWorkflowAPIRequest);

                    if (oFinIQAPIResponse.Status == PelroRioProcessStatus.Succeed)
                    {
                        // The status is written as the enum member's name via ToString, so Succeed
                        // becomes the text "Succeed".
                        oRes.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();

                        // Compares against the exact message text; any other message, including
                        // the success text GetTradeWorkflowInfo sets, takes the 0000 branch below.
                        if (oFinIQAPIResponse.ResponseMessage == "Rejected")
                        {
                            oResponseDetail = new ResponseDetailsDTO();
                            oResponseDetail.Code = "1000";
                            oResponseDetail.Description = "Trade Workflow Details Request Failed";
                            oResponseDetail.Remark = " ";
                        }
                        else
                        {
                            oResponseDetail = new ResponseDetailsDTO();
                            oResponseDetail.Code = "0000";
                            oResponseDetail.Description = "success.";
                            oResponseDetail.Remark = "Trade Workflow Details Request placed successfully.";
                        }
                    }
                    else
                    {
                        // Query failure, including an exception caught inside
                        // GetTradeWorkflowInfo, keeps the code and message that method returned;
                        // no Remark is set on this path.
                        oRes.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                        oResponseDetail = new ResponseDetailsDTO()
                        {
                            Code = oFinIQAPIResponse.Code,
                            Description = oFinIQAPIResponse.ResponseMessage
                        };
                    }
                }
                else
                {
                    // Header or body validation failed; the Code and Description come straight
                    // from the validator's result.
                    oRes.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                    oResponseDetail = new ResponseDetailsDTO()
                    {
                        Code = oFinIQAPIResponse.Code,
                        Description = oFinIQAPIResponse.ResponseMessage
                    };
                }
                // The finally block still runs after this return, and because oRes is a reference,
                // the details and ResponseAt it sets are visible on the object the caller
                // receives.
                return oRes;
            }
            catch (Exception e)
            {
                // GetBaseException unwraps nested exceptions, so the innermost message is logged
                // and returned rather than an outer wrapper's message.
                this.oLogger.LogErrorMessage("Error while GetTradeWorkflowDetails : " + e.GetBaseException().Message);
                this.oLogger.LogErrorMessage("Stack Trace : " + e.StackTrace);


                // Any exception thrown above, including one rethrown by the validator for a null
                // request body, ends here and becomes a Failed response instead of propagating to
                // the caller.
                oRes.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                // Unlike the ordinary failure branches, this path puts the stack trace into
                // Remark, so it travels back to the caller in the response.
                oResponseDetail = new ResponseDetailsDTO()
                {
                    Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString(),
                    Description = e.GetBaseException().Message,
                    Remark = e.StackTrace
                };

                return oRes;
            }
            finally
            {
                // Attached here rather than in each branch because GetTradeWorkflowInfo swaps in a
                // new list object on success; details set on the list created earlier would be
                // lost with it.
                oRes.ListTradeWorkflowAPIResponse.ResponseDetails = oResponseDetail;
                // Stamped after all processing, so the response time follows every database call
                // made for this request.
                oRes.PelroRioResponseHeader.ResponseAt = PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDateTime();


                //Internal Static Methods
                GlobalInternalStaticMethods.LogResponseMessage(this.oLogger, oRes, typeof(PelroRioTradeWorkflowAPIResponseDTO));
            }


        }


        /// <summary>
        /// Two-stage check: the shared header validation first, then the body's WorkflowType, and
        /// the first failure is returned unchanged. Exceptions are logged and rethrown, and the
        /// caller turns them into a REQUEST_PROCESSING_FAILED response.
        /// </summary>
        FinIQAPIResponse ValidateTradeWorkflowAPIRequestParameters(PelroRioTradeWorkflowAPIRequestDTO iReq)
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                // ValidateRequestHeader converts exceptions raised in its own body into a Failed
                // result, so a database error there arrives here as a status rather than as an
                // exception.
                FinIQAPIResponse FinIQAPIResponse = ValidateRequestHeader(iReq.PelroRioRequestHeader, this.oLogger);

                if (FinIQAPIResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    // The null test comes first so Trim is only called on a string;
                    // whitespace-only values such as "   " trim to empty and fail. A null
                    // TradeWorkflowAPIRequest body makes this line throw, which reaches the catch
                    // below.
                    if (iReq.TradeWorkflowAPIRequest.WorkflowType == null || string.IsNullOrEmpty(iReq.TradeWorkflowAPIRequest.WorkflowType.Trim()) || iReq.TradeWorkflowAPIRequest.WorkflowType == " ")
                    {
                        return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_BODY, "WorkflowAPI enquiry : WorkflowType missing.");
                    }

                    // The success result carries only a status and code, with no message.
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY);

                }
                else
                    return FinIQAPIResponse;
            }
            catch (Exception e)
            {
                this.oLogger.LogErrorMessage("Error while ValidateEnquiryRequestParameters : " + e.GetBaseException().Message);
                this.oLogger.LogErrorMessage("Stack Trace : " + e.StackTrace);

                // A bare throw keeps the original stack trace when passing the exception on to
                // GetTradeWorkflowDetails.
                throw;
            }
            finally
            {
                // Runs on every exit, including the early returns above, so the end marker pairs
                // with the begin marker.
                this.oLogger.WriteMethodEndDebugSymbol();
            }

        }



        /// <summary>
        /// Checks the header fields in a fixed order and returns the first problem found; a null
        /// header is rejected first so later field reads cannot fail on it. Blank checks on
        /// EntityCode and LoginID come before the database lookups, so those lookups only receive
        /// non-blank trimmed values. Any exception, such as a database error, is logged and
        /// returned as an INVALID_REQUEST_HEADER failure carrying the message and stack trace.
        /// </summary>
        internal FinIQAPIResponse ValidateRequestHeader(PelroRioRequestHeaderDTO iReq, PelroRio.NDLib.Core.Com.Logger oLogger)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                if (iReq == null)
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Empty request header.");
                }

                if (iReq.EntityCode == null || string.IsNullOrEmpty(iReq.EntityCode.Trim()) || iReq.EntityCode == " ")
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Entity Code is missing.");
                }

                if (iReq.LoginID == null || string.IsNullOrEmpty(iReq.LoginID.Trim()) || iReq.LoginID == " ")
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Login ID is missing.");
                }

                // The login is looked up in trimmed form, so " user1 " is checked as "user1".
                if (!oDBHelper.IF_LoginID_Exists(iReq.LoginID.Trim()))
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Login ID is missing. ");
                }

                // The entity is checked together with the login, so this lookup only runs once the
                // login lookup has passed; both values are trimmed the same way as above.
                if (!oDBHelper.IF_EntityCode_Exists(iReq.LoginID.Trim(), iReq.EntityCode.Trim()))
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Entity Code is missing.");
                }

                // The remaining fields are only checked for presence, not format: any non-blank
                // RequestAt or MachineIP string passes.
                if (iReq.SourceSystem == null || string.IsNullOrEmpty(iReq.SourceSystem.Trim()) || iReq.SourceSystem == " ")
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Source System is missing.");
                }

                if (iReq.MachineIP == null || string.IsNullOrEmpty(iReq.MachineIP.Trim()) || iReq.MachineIP == " ")
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Machine IP is missing.");
                }

                if (iReq.RequestID == null || string.IsNullOrEmpty(iReq.RequestID.Trim()) || iReq.RequestID == " ")
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Request Id is missing.");
                }

                if (iReq.RequestAt == null || string.IsNullOrEmpty(iReq.RequestAt.Trim()) || iReq.RequestAt == " ")
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Request At is missing.");
                }

                // Reached only when every check above passed; this result carries no code or
                // message.
                return new FinIQAPIResponse(PelroRioProcessStatus.Succeed);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error while ValidateRequestHeader : " + e.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + e.StackTrace);
                // The exception is reported as a header failure, so callers see
                // INVALID_REQUEST_HEADER even when it was a database lookup that threw.
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, e.GetBaseException().Message, e.StackTrace);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



        /// <summary>
        /// Runs the trade query and maps each row into a TradeWorkflowAPIResponseDTO. The new list
        /// is assigned to oRes only after every row has mapped, so an exception midway, such as a
        /// missing column, leaves the caller's existing list in place and returns Failed. It must
        /// run after validation, since WorkflowType, EntityCode and LoginID are trimmed without
        /// null checks.
        /// </summary>
        private FinIQAPIResponse GetTradeWorkflowInfo(ref PelroRioTradeWorkflowAPIResponseDTO oRes, PelroRioTradeWorkflowAPIRequestDTO iReq)
        {
            DataTable Dt_TWInfo = new DataTable();

            // FromDate, ToDate and CIF are optional: the null-conditional Trim passes null through
            // to the query instead of throwing.
            string FromDate = iReq.TradeWorkflowAPIRequest.FromDate?.Trim();
            string ToDate = iReq.TradeWorkflowAPIRequest.ToDate?.Trim();
            string WorkflowType = iReq.TradeWorkflowAPIRequest.WorkflowType.Trim();
            // NoOfRecords is passed through unchanged; no range check is made here.
            long NoOfRecords = iReq.TradeWorkflowAPIRequest.NoOfRecords;
            string EntCode = iReq.PelroRioRequestHeader.EntityCode.Trim();
            string Login = iReq.PelroRioRequestHeader.LoginID.Trim();
            string CIF = iReq.TradeWorkflowAPIRequest.CIF?.Trim();

            ListTradeWorkflowAPIResponseDTO listOrderWorkflowAPIResponse = new ListTradeWorkflowAPIResponseDTO();

            listOrderWorkflowAPIResponse.items = new List<TradeWorkflowAPIResponseDTO>();

            try
            {
                // Overwrites the empty DataTable created above; if the helper returns null, the
                // check below treats it the same as zero rows.
                Dt_TWInfo = oDBHelper.DB_GetTradeWorkflowDetails(WorkflowType,FromDate, ToDate, NoOfRecords, EntCode, Login, CIF);

                if (Dt_TWInfo != null && Dt_TWInfo.Rows.Count > 0)
                {

                    // Rows are mapped in the order the table returns them; no sorting or
                    // de-duplication happens here.
                    for (int i = 0; i < Dt_TWInfo.Rows.Count; i++)
                    {
                        string _TradeID;
                        string _ProductName;
                        string _Status;
                        string _Currency;
                        string _Side;
                        string _Quantity;
                        string _MaturityDate;
                        string _TradeDate;
                        string _OrderID;
                        string _SettlementDate;
                        string _SettlementAmount;
                        string _DealerPrice;
                        string _CustomerPrice;
                        string _TotalProceeds;
                        
                        string _DealerYield;
                        string _CustomerYield;
                        string _CreatedAt;
                        string _UpdatedAt;
                        string _CreatedBy;
                        string _UpdatedBy;
                        string _BBGID;
                        string _ISIN;
                        string _CIF;
                        string _Spread;

                        // Validations
                        if ((Dt_TWInfo.Rows[i]["TradeID"].ToString() == "")) { _TradeID = null; } else { _TradeID = Dt_TWInfo.Rows[i]["TradeID"].ToString(); }
                        // Each column is read through ToString, and DBNull.ToString() gives an
                        // empty string, so both a database NULL and an empty value become null in
                        // the DTO. A column name absent from the table makes the DataRow indexer
                        // throw ArgumentException, which the catch below turns into Failed.
                        if ((Dt_TWInfo.Rows[i]["ProductName"].ToString() == "")) { _ProductName = null; } else { _ProductName = Dt_TWInfo.Rows[i]["ProductName"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["Status"].ToString() == "")) { _Status = null; } else { _Status = Dt_TWInfo.Rows[i]["Status"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["Currency"].ToString() == "")) { _Currency = null; } else { _Currency = Dt_TWInfo.Rows[i]["Currency"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["Side"].ToString() == "")) { _Side = null; } else { _Side = Dt_TWInfo.Rows[i]["Side"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["Quantity"].ToString() == "")) { _Quantity = null; } else { _Quantity = Dt_TWInfo.Rows[i]["Quantity"].ToString(); }
                        // MaturityDate departs from the pattern: an empty or NULL value stays as
                        // "" rather than null, so clients see an empty string for this field.
                        if ((Dt_TWInfo.Rows[i]["MaturityDate"].ToString() == "")) { _MaturityDate = ""; } else { _MaturityDate = Dt_TWInfo.Rows[i]["MaturityDate"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["TradeDate"].ToString() == "")) { _TradeDate = null; } else { _TradeDate = Dt_TWInfo.Rows[i]["TradeDate"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["OrderID"].ToString() == "")) { _OrderID = null; } else { _OrderID = Dt_TWInfo.Rows[i]["OrderID"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["SettlementDate"].ToString() == "")) { _SettlementDate = null; } else { _SettlementDate = Dt_TWInfo.Rows[i]["SettlementDate"].ToString(); }
                        // SettlementAmount likewise keeps "" for an empty or NULL value instead of
                        // null.
                        if ((Dt_TWInfo.Rows[i]["SettlementAmount"].ToString() == "")) { _SettlementAmount = ""; } else { _SettlementAmount = Dt_TWInfo.Rows[i]["SettlementAmount"].ToString(); }
                        // If a column holds a numeric or date value, ToString renders it with the
                        // current thread culture, so a decimal 101.5 may come out as "101,5" under
                        // a culture that uses a comma separator.
                        if ((Dt_TWInfo.Rows[i]["DealerPrice"].ToString() == "")) { _DealerPrice = null; } else { _DealerPrice = Dt_TWInfo.Rows[i]["DealerPrice"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["CustomerPrice"].ToString() == "")) { _CustomerPrice = null; } else { _CustomerPrice = Dt_TWInfo.Rows[i]["CustomerPrice"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["TotalProceeds"].ToString() == "")) { _TotalProceeds = null; } else { _TotalProceeds = Dt_TWInfo.Rows[i]["TotalProceeds"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["DealerYield"].ToString() == "")) { _DealerYield = null; } else { _DealerYield = Dt_TWInfo.Rows[i]["DealerYield"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["CustomerYield"].ToString() == "")) { _CustomerYield = null; } else { _CustomerYield = Dt_TWInfo.Rows[i]["CustomerYield"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["CreatedAt"].ToString() == "")) { _CreatedAt = null; } else { _CreatedAt = Dt_TWInfo.Rows[i]["CreatedAt"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["UpdatedAt"].ToString() == "")) { _UpdatedAt = null; } else { _UpdatedAt = Dt_TWInfo.Rows[i]["UpdatedAt"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["CreatedBy"].ToString() == "")) { _CreatedBy = null; } else { _CreatedBy = Dt_TWInfo.Rows[i]["CreatedBy"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["UpdatedBy"].ToString() == "")) { _UpdatedBy = null; } else { _UpdatedBy = Dt_TWInfo.Rows[i]["UpdatedBy"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["BBGID"].ToString() == "")) { _BBGID = null; } else { _BBGID = Dt_TWInfo.Rows[i]["BBGID"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["ISIN"].ToString() == "")) { _ISIN = null; } else { _ISIN = Dt_TWInfo.Rows[i]["ISIN"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["CIF"].ToString() == "")) { _CIF = null; } else { _CIF = Dt_TWInfo.Rows[i]["CIF"].ToString(); }
                        if ((Dt_TWInfo.Rows[i]["Spread"].ToString() == "")) { _Spread = null; } else { _Spread = Dt_TWInfo.Rows[i]["Spread"].ToString(); }


                        // One DTO per row, each property taken from the local of the same name,
                        // which in turn came from the column of the same name.
                        listOrderWorkflowAPIResponse.items.Add(new TradeWorkflowAPIResponseDTO()
                        {
                            TradeID = _TradeID,
                            ProductName = _ProductName,
                            Status = _Status,
                            Currency = _Currency,
                            Side = _Side,
                            Quantity = _Quantity,
                            MaturityDate = _MaturityDate,
                            TradeDate = _TradeDate,
                            OrderID = _OrderID,
                            SettlementDate = _SettlementDate,
                            SettlementAmount = _SettlementAmount,
                            DealerPrice = _DealerPrice,
                            CustomerPrice = _CustomerPrice,
                            TotalProceeds = _TotalProceeds,
                            DealerYield = _DealerYield,
                            CustomerYield = _CustomerYield,
                            CreatedAt = _CreatedAt,
                            UpdatedAt = _UpdatedAt,
                            CreatedBy = _CreatedBy,
                            UpdatedBy = _UpdatedBy,
                            BBGID = _BBGID,
                            ISIN = _ISIN,
                            CIF = _CIF,
                            Spread = _Spread

                        });
                    }

                    // Replaces the list object the caller created, which is why the caller
                    // attaches ResponseDetails afterwards, in its finally block.
                    oRes.ListTradeWorkflowAPIResponse = listOrderWorkflowAPIResponse;

                    // This message is what the caller compares against "Rejected"; since it
                    // differs, the caller reports code 0000.
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "Trade Workflow Info Request processed successfully.");
                }
                else
                {
                    // A null table or zero rows is reported as a processing failure, and the
                    // caller then marks the whole response Failed.
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }
            }
            catch (Exception e)
            {
                this.oLogger.LogErrorMessage("Error while GetTradeWorkflowInfo : " + e.GetBaseException().Message);
                this.oLogger.LogErrorMessage("Stack Trace : " + e.StackTrace);
                // Errors from the query or the mapping are returned rather than thrown, so the
                // caller handles them on its ordinary failure branch, without a stack trace in
                // Remark.
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, e.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Order Workflow Details Request
        /// </summary>
        /// <param name="OrderWorkflowAPIRequest"></param>
        /// <returns></returns>
        public PelroRioOrderWorkflowAPIResponseDTO GetOrderWorkflowDetails(PelroRioOrderWorkflowAPIRequestDTO OrderWorkflowAPIRequest)
        {
            // Mirrors GetTradeWorkflowDetails step for step for orders: validate, query, map, then
            // attach details and the response time in finally.
            PelroRioOrderWorkflowAPIResponseDTO oRes = null;
            ResponseDetailsDTO oResponseDetail = null;

            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                //Internal Static Methods
                GlobalInternalStaticMethods.LogRequestMessage(this.oLogger, OrderWorkflowAPIRequest, typeof(PelroRioTradeWorkflowAPIRequestDTO));

                oRes = new PelroRioOrderWorkflowAPIResponseDTO();
                oRes.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oRes.ListOrderWorkflowAPIResponse = new ListOrderWorkflowAPIResponseDTO();
                oResponseDetail = new ResponseDetailsDTO();

                // As on the trade path, the header is copied from the request before validation,
                // so rejected requests still echo it.
                oRes.PelroRioResponseHeader = oDBHelper.GetResponseHeaderFromRequest(OrderWorkflowAPIRequest.PelroRioRequestHeader);

                //Validate request  Parameters
                FinIQAPIResponse oFinIQAPIResponse = ValidateOrderWorkflowAPIRequestParameters(OrderWorkflowAPIRequest);

                if (oFinIQAPIResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    GlobalInternalStaticMethods.GetLoginGV(OrderWorkflowAPIRequest.PelroRioRequestHeader.LoginID);

                    // On success this replaces oRes.ListOrderWorkflowAPIResponse with the mapped
                    // list; an empty result counts as a failure.
                    oFinIQAPIResponse = this.GetOrderWorkflowInfo(ref oRes, OrderWorkflowAPIRequest);

                    if (oFinIQAPIResponse.Status == PelroRioProcessStatus.Succeed)
                    {
                        oRes.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();

                        // Only an exact "Rejected" message selects the 1000 details; the order
                        // query's success message leads to 0000.
                        if (oFinIQAPIResponse.ResponseMessage == "Rejected")
                        {
                            oResponseDetail = new ResponseDetailsDTO();
                            oResponseDetail.Code = "1000";
                            oResponseDetail.Description = "Order Workflow Details Request Failed";
                            oResponseDetail.Remark = " ";
                        }
                        else
                        {
                            oResponseDetail = new ResponseDetailsDTO();
                            oResponseDetail.Code = "0000";
                            oResponseDetail.Description = "success.";
                            oResponseDetail.Remark = "Order Workflow Details Request placed successfully.";
                        }
                    }
                    else
                    {
                        // The query's own code and message are kept; no Remark is set on this
                        // path.
                        oRes.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                        oResponseDetail = new ResponseDetailsDTO()
                        {
                            Code = oFinIQAPIResponse.Code,
                            Description = oFinIQAPIResponse.ResponseMessage
                        };
                    }
                }
                else
                {
                    // Validation failed, so the validator's code and message are passed on and no
                    // query was run.
                    oRes.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                    oResponseDetail = new ResponseDetailsDTO()
                    {
                        Code = oFinIQAPIResponse.Code,
                        Description = oFinIQAPIResponse.ResponseMessage
                    };
                }
                // The finally block still runs after this return and completes the same oRes
                // object.
                return oRes;
            }
            catch (Exception e)
            {
                this.oLogger.LogErrorMessage("Error while GetOrderWorkflowDetails : " + e.GetBaseException().Message);
                this.oLogger.LogErrorMessage("Stack Trace : " + e.StackTrace);


                // An exception anywhere above, including one rethrown by
                // ValidateOrderWorkflowAPIRequestParameters for a null body, ends here as
                // REQUEST_PROCESSING_FAILED with the stack trace in Remark.
                oRes.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                oResponseDetail = new ResponseDetailsDTO()
                {
                    Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString(),
                    Description = e.GetBaseException().Message,
                    Remark = e.StackTrace
                };

                return oRes;
            }
            finally
            {
                // Set after the query may have swapped the list object, so the details land on the
                // list the caller actually receives.
                oRes.ListOrderWorkflowAPIResponse.ResponseDetails = oResponseDetail;
                oRes.PelroRioResponseHeader.ResponseAt = PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDateTime();


                //Internal Static Methods
                GlobalInternalStaticMethods.LogResponseMessage(this.oLogger, oRes, typeof(PelroRioTradeWorkflowAPIResponseDTO));
            }


        }


        /// <summary>
        /// Order counterpart of GetTradeWorkflowInfo, with the same query-then-map flow and the
        /// same all-or-nothing assignment to oRes; the query takes no CIF filter, although each row
        /// still carries a CIF column.
        /// </summary>
        private FinIQAPIResponse GetOrderWorkflowInfo(ref PelroRioOrderWorkflowAPIResponseDTO oRes, PelroRioOrderWorkflowAPIRequestDTO iReq)
        {
            DataTable Dt_OWInfo = new DataTable();

            // FromDate and ToDate may be null; WorkflowType and the header fields rely on
            // validation having run earlier.
            string FromDate = iReq.OrderWorkflowAPIRequest.FromDate?.Trim();
            string ToDate = iReq.OrderWorkflowAPIRequest.ToDate?.Trim();
            string WorkflowType = iReq.OrderWorkflowAPIRequest.WorkflowType.Trim();
            long NoOfRecords = iReq.OrderWorkflowAPIRequest.NoOfRecords;
            string EntCode = iReq.PelroRioRequestHeader.EntityCode.Trim();
            string Login = iReq.PelroRioRequestHeader.LoginID.Trim();

            ListOrderWorkflowAPIResponseDTO listOrderWorkflowAPIResponse = new ListOrderWorkflowAPIResponseDTO();

            listOrderWorkflowAPIResponse.items = new List<OrderWorkflowAPIResponseDTO>();

            try
            {
                // Unlike the trade query, no CIF argument is passed, so results are filtered only
                // by workflow type, dates, count, entity and login.
                Dt_OWInfo = oDBHelper.DB_GetOrderWorkflowDetails(WorkflowType, FromDate, ToDate, NoOfRecords, EntCode, Login);

                if (Dt_OWInfo != null && Dt_OWInfo.Rows.Count > 0)
                {
                    
                    for (int i = 0; i < Dt_OWInfo.Rows.Count; i++)
                    {
                        string _OrderID;
                        string _Status;
                        string _SourcingRM;
                        string _ProductName;
                        string _Currency;
                        string _Side;
                        string _Quantity;
                        string _TradeDate;
                        string _SettlementDate;
                        string _DealerPrice;
                        string _CreatedAt;
                        string _UpdatedAt;
                        string _CreatedBy;
                        string _UpdatedBy;
                        string _BBGID;
                        string _ISIN;
                        string _CIF;
                        string _FilledQuantity;
                        string _PendingQuantity;
                        string _OrderExpiryDate;
                        string _AssignedTo;
                        string _OrderType;
                        string _TIF;
                        string _SettlementCurrency;
                        string _LmtInterbPrice;

                        // Validations
                        if ((Dt_OWInfo.Rows[i]["OrderID"].ToString() == "")) { _OrderID = null; } else { _OrderID = Dt_OWInfo.Rows[i]["OrderID"].ToString(); }
                        // Same rule as the trade rows: a DBNull or "" column value becomes null in
                        // the DTO.
                        if ((Dt_OWInfo.Rows[i]["Status"].ToString() == "")) { _Status = null; } else { _Status = Dt_OWInfo.Rows[i]["Status"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["SourcingRM"].ToString() == "")) { _SourcingRM = null; } else { _SourcingRM = Dt_OWInfo.Rows[i]["SourcingRM"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["ProductName"].ToString() == "")) { _ProductName = null; } else { _ProductName = Dt_OWInfo.Rows[i]["ProductName"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["Currency"].ToString() == "")) { _Currency = null; } else { _Currency = Dt_OWInfo.Rows[i]["Currency"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["Side"].ToString() == "")) { _Side = null; } else { _Side = Dt_OWInfo.Rows[i]["Side"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["Quantity"].ToString() == "")) { _Quantity = null; } else { _Quantity = Dt_OWInfo.Rows[i]["Quantity"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["FilledQuantity"].ToString() == "")) { _FilledQuantity = null; } else { _FilledQuantity = Dt_OWInfo.Rows[i]["FilledQuantity"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["PendingQuantity"].ToString() == "")) { _PendingQuantity = null; } else { _PendingQuantity = Dt_OWInfo.Rows[i]["PendingQuantity"].ToString(); }
                        // OrderExpiryDate keeps "" for an empty or NULL value, the only field in
                        // an order row treated that way.
                        if ((Dt_OWInfo.Rows[i]["OrderExpiryDate"].ToString() == "")) { _OrderExpiryDate = ""; } else { _OrderExpiryDate = Dt_OWInfo.Rows[i]["OrderExpiryDate"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["TradeDate"].ToString() == "")) { _TradeDate = null; } else { _TradeDate = Dt_OWInfo.Rows[i]["TradeDate"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["SettlementDate"].ToString() == "")) { _SettlementDate = null; } else { _SettlementDate = Dt_OWInfo.Rows[i]["SettlementDate"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["DealerPrice"].ToString() == "")) { _DealerPrice = null; } else { _DealerPrice = Dt_OWInfo.Rows[i]["DealerPrice"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["CreatedAt"].ToString() == "")) { _CreatedAt = null; } else { _CreatedAt = Dt_OWInfo.Rows[i]["CreatedAt"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["UpdatedAt"].ToString() == "")) { _UpdatedAt = null; } else { _UpdatedAt = Dt_OWInfo.Rows[i]["UpdatedAt"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["CreatedBy"].ToString() == "")) { _CreatedBy = null; } else { _CreatedBy = Dt_OWInfo.Rows[i]["CreatedBy"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["UpdatedBy"].ToString() == "")) { _UpdatedBy = null; } else { _UpdatedBy = Dt_OWInfo.Rows[i]["UpdatedBy"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["BBGID"].ToString() == "")) { _BBGID = null; } else { _BBGID = Dt_OWInfo.Rows[i]["BBGID"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["ISIN"].ToString() == "")) { _ISIN = null; } else { _ISIN = Dt_OWInfo.Rows[i]["ISIN"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["CIF"].ToString() == "")) { _CIF = null; } else { _CIF = Dt_OWInfo.Rows[i]["CIF"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["AssignedTo"].ToString() == "")) { _AssignedTo = null; } else { _AssignedTo = Dt_OWInfo.Rows[i]["AssignedTo"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["OrderType"].ToString() == "")) { _OrderType = null; } else { _OrderType = Dt_OWInfo.Rows[i]["OrderType"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["TIF"].ToString() == "")) { _TIF = null; } else { _TIF = Dt_OWInfo.Rows[i]["TIF"].ToString(); }
                        // The LimitInterbankPrice column is read into _LmtInterbPrice and later
                        // set on the DTO's LimitInterbankPrice property.
                        if ((Dt_OWInfo.Rows[i]["LimitInterbankPrice"].ToString() == "")) { _LmtInterbPrice = null; } else { _LmtInterbPrice = Dt_OWInfo.Rows[i]["LimitInterbankPrice"].ToString(); }
                        if ((Dt_OWInfo.Rows[i]["SettlementCurrency"].ToString() == "")) { _SettlementCurrency = null; } else { _SettlementCurrency = Dt_OWInfo.Rows[i]["SettlementCurrency"].ToString(); }


                        listOrderWorkflowAPIResponse.items.Add(new OrderWorkflowAPIResponseDTO()
                        {
                            OrderID = _OrderID,
                            Status = _Status,
                            SourcingRM = _SourcingRM,
                            ProductName = _ProductName,
                            Currency = _Currency,
                            Side = _Side,
                            Quantity = _Quantity,
                            TradeDate = _TradeDate,
                            SettlementDate = _SettlementDate,
                            DealerPrice = _DealerPrice,
                            CreatedAt = _CreatedAt,
                            UpdatedAt = _UpdatedAt,
                            CreatedBy = _CreatedBy,
                            UpdatedBy = _UpdatedBy,
                            BBGID = _BBGID,
                            ISIN = _ISIN,
                            CIF = _CIF,
                            FilledQuantity = _FilledQuantity,
                            PendingQuantity = _PendingQuantity,
                            OrderExpiryDate = _OrderExpiryDate,
                            AssignedTo = _AssignedTo,
                            OrderType = _OrderType,
                            TIF = _TIF,
                            SettlementCurrency = _SettlementCurrency,
                            LimitInterbankPrice = _LmtInterbPrice

                        });
                    }

                    // Assigned only after every row has mapped, so a failure midway leaves the
                    // caller's original list in place.
                    oRes.ListOrderWorkflowAPIResponse = listOrderWorkflowAPIResponse;

                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "Order Workflow Info Request processed successfully.");
                }
                else
                {
                    // An empty result set is reported as a processing failure rather than as an
                    // empty success.
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }
            }
            catch (Exception e)
            {
                this.oLogger.LogErrorMessage("Error while GetOrderWorkflowInfo : " + e.GetBaseException().Message);
                this.oLogger.LogErrorMessage("Stack Trace : " + e.StackTrace);
                // Exceptions become a Failed result carrying the innermost message, handled by the
                // caller's ordinary failure branch.
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, e.GetBaseException().Message);
            }
        }



        /// <summary>
        /// Same two-stage check as the trade validator: shared header validation, then WorkflowType
        /// in the order body, with exceptions logged and rethrown.
        /// </summary>
        FinIQAPIResponse ValidateOrderWorkflowAPIRequestParameters(PelroRioOrderWorkflowAPIRequestDTO iReq)
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                FinIQAPIResponse FinIQAPIResponse = ValidateRequestHeader(iReq.PelroRioRequestHeader, this.oLogger);

                if (FinIQAPIResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    // The null test precedes Trim so a missing value fails validation instead of
                    // throwing; a null OrderWorkflowAPIRequest body still throws here and is
                    // rethrown below.
                    if (iReq.OrderWorkflowAPIRequest.WorkflowType == null || string.IsNullOrEmpty(iReq.OrderWorkflowAPIRequest.WorkflowType.Trim()) || iReq.OrderWorkflowAPIRequest.WorkflowType == " ")
                    {
                        return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_BODY, "Order WorkflowAPI enquiry : WorkflowType missing.");
                    }

                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY);

                }
                else
                    return FinIQAPIResponse;
            }
            catch (Exception e)
            {
                this.oLogger.LogErrorMessage("Error while ValidateOrderEnquiryRequestParameters : " + e.GetBaseException().Message);
                this.oLogger.LogErrorMessage("Stack Trace : " + e.StackTrace);

                // Rethrown so that GetOrderWorkflowDetails converts it into a
                // REQUEST_PROCESSING_FAILED response.
                throw;
            }
            finally
            {
                // Pairs with the begin marker on every exit path, including the early returns.
                this.oLogger.WriteMethodEndDebugSymbol();
            }

        }
    }
}
