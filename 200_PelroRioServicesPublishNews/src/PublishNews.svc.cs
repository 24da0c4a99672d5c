/*
 * Runs a WCF news service that reads and changes news, documents, likes, watch lists and
 * notification counts, all through the DB_PublishNews object ODB. Inserts and updates are handed
 * to a background thread, which writes to the database and then pushes one summary string per item
 * through a new SignalR_WCF client. A static set of subscribed login IDs is filled by
 * subscribeToNews and emptied by unsubscribeToNews; PublishFXPriceToSubscriber reads it to decide
 * whether to fan a message out through WSCallback. The header-based API methods share one shape:
 * build the response, copy the request header into it, often validate that header, call a private
 * worker that fills the response, map the worker's status to a code and text, then stamp
 * ResponseAt and log the response.
 */
using PelroRio.DataContracts.APIBonds;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.PublishNews.DataContract;
using PelroRioRequestHeaderDTO = PelroRio.Services.PublishNews.DataContract.PelroRioRequestHeaderDTO;
using PelroRioResponseHeaderDTO = PelroRio.Services.PublishNews.DataContract.PelroRioResponseHeaderDTO;
using ResponseDetailsDTO = PelroRio.Services.PublishNews.DataContract.ResponseDetailsDTO;
using PelroRio.Services.WSCallback;
using PelroRio.DataContracts.WSCallback;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Threading;
using System.ServiceModel.Web;
using System.IO;
using System.Linq;

namespace PelroRio.Services.PublishNews
{
    /// <summary>
    /// Allowed lets the host run this service whether or not ASP.NET compatibility mode is switched
    /// on.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]

    public class PublishNews : IPublishNews
    {
        /// <summary>
        /// One logger per service instance, used by every method here. The constructor also hands
        /// it to DB_PublishNews, and it is passed explicitly into ValidateRequestHeader, so a
        /// request's log lines all go through this one object.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger oLogger;
        /// <summary>
        /// Data-access object through which every database read and write in this class passes. The
        /// constructor creates it, so it exists before any operation runs.
        /// </summary>
        private DB_PublishNews ODB;

        /// <summary>
        /// The logger must be initialised before ODB is built because DB_PublishNews receives it as
        /// a constructor argument. Swapping the two lines would give the data layer the field
        /// before InitializeClassObject has assigned it.
        /// </summary>
        public PublishNews()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            ODB = new DB_PublishNews(oLogger);
        }

        /// <summary>
        /// SignalR client field written only by ThreadtoInsert and ThreadtoUpdate. Both assign a
        /// new SignalR_WCF to it for every news item just before calling PublishNews, so after a
        /// batch it refers to the client made for the last item.
        /// </summary>
        SignalR_WCF.SignalR_WCF oSignalR_WCF;
        /// <summary>
        /// Static, so one set of subscribed login IDs is shared by every instance of this service
        /// in the process and lasts as long as the process. PublishFXPriceToSubscriber checks it to
        /// decide whether to push at all, and copies it to address the push.
        /// </summary>
        public static HashSet<string> LoginIds = new HashSet<string>();

        /// <summary>
        /// HashSet.Add returns false when the ID is already present, so a second subscribe with the
        /// same ID keeps a single entry and reports false. Example: Add("u1") on an empty set gives
        /// true; repeating it gives false.
        /// </summary>
        public bool subscribeToNews(string LoginId)
        {
            return LoginIds.Add(LoginId);
        }
        /// <summary>
        /// HashSet.Remove returns false when the ID is not in the set, so unsubscribing an ID that
        /// never subscribed changes nothing and reports false.
        /// </summary>
        public bool unsubscribeToNews(string LoginId)
        {
            return LoginIds.Remove(LoginId);
        }

        /// <summary>
        /// Returns the rows of DB_getNewsDetails as an array of ContractgetNewsDetails, mapped
        /// through the ToList extension. getNewsDetails_Page below does the same with
        /// DB_getNewsDetails_All.
        /// </summary>
        public ContractgetNewsDetails[] getNewsDetails()
        {
            try
            {
                return ODB.DB_getNewsDetails().ToList<ContractgetNewsDetails>().ToArray();
            }
            catch (Exception ex)
            {
                // GetBaseException walks down to the innermost exception. The WCF client therefore
                // receives a FaultException carrying that exception's message rather than any
                // wrapper's text. The plain, header-less methods of this class all follow this
                // pattern.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same mapping as getNewsDetails, but the rows come from DB_getNewsDetails_All instead of
        /// DB_getNewsDetails.
        /// </summary>
        public ContractgetNewsDetails[] getNewsDetails_Page()
        {
            try
            {
                return ODB.DB_getNewsDetails_All().ToList<ContractgetNewsDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Looks up the documents stored against one news ID and returns them as DC_AddDocument
        /// items.
        /// </summary>
        public DC_AddDocument[] GetDocuments(string newsid)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_GetDocumentsPage(newsid);

                // When the data layer gives back no table at all, the client receives a null array
                // rather than an empty one. An empty table still goes through ToList and yields an
                // empty array.
                if (dt == null)
                {
                    return null;
                }
                return dt.ToList<DC_AddDocument>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes the document name, stored path, news ID and uploading login ID straight to
        /// DB_AddDocument and returns its boolean result; database errors surface as
        /// FaultException.
        /// </summary>
        public bool AddDocument(string docName, string docPath, string newsid, string loginId)
        {
            try
            {
                return ODB.DB_AddDocument(docName, docPath, newsid, loginId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns to the caller as soon as the worker thread has started. The client gets no word
        /// on whether the database insert or the SignalR pushes later succeeded.
        /// </summary>
        public void insertNewsDetails(List<ContractgetNewsDetails> contractgetNews)
        {
            try
            {
                // The delegate captures contractgetNews, so the list the caller passed is read on
                // the new thread after this method has returned. The string that ThreadtoInsert
                // returns is dropped by the delegate.
                Thread Th1 = new Thread(delegate()
                {
                    ThreadtoInsert(contractgetNews);
                });
                // A named thread makes this work easy to pick out in a debugger or a thread dump.
                Th1.Name = "InsertNewsThread";
                Th1.Start();
            }
            catch (Exception ex)
            {
                // Only a failure to create or start the thread can land here. Exceptions inside
                // ThreadtoInsert are caught on the worker thread and never reach this catch.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread started by insertNewsDetails. It writes through insertNews
        /// first and pushes one notification per list item only if that returns true, then reports
        /// "Success", "Failed" or the innermost exception message.
        /// </summary>
        public string ThreadtoInsert(List<ContractgetNewsDetails> contractgetNews)
        {
            try
            {
                string result = string.Empty;
                SignalR_WCF.DC_PublishNews oDC_PublishNews = null;
                DC_NewsUpdate oNews = null;

                // insertNews turns database errors into FaultException. The catch at the end of
                // this method turns that back into a plain message string, so nothing is thrown
                // off this thread.
                if (insertNews(contractgetNews) == true)
                {
                    // Each item gets fresh DC_PublishNews and DC_NewsUpdate objects, so no value
                    // carries over from the previous item into the next push.
                    foreach (ContractgetNewsDetails obj in contractgetNews)
                    {
                        result = string.Empty;
                        oDC_PublishNews = new SignalR_WCF.DC_PublishNews();
                        oNews = new DC_NewsUpdate();

                        oNews.LoginID = obj.News_Publish_By;
                        oNews.Type = "Insert";
                        oNews.MessageContent = obj.News_Description;
                        oNews.News_Publish_At = obj.News_Publish_At;
                        oNews.News_ActiveYN = obj.News_ActiveYN;
                        // Example: description "Rates up", publisher "u1", publish time T and
                        // ActiveYN "Y" give "MessageContent| Rates up, MessageType| Insert,
                        // PublishedBy| u1, PublishedAt| T, ActiveYN| Y".
                        // PublishFXPriceToSubscriber builds its summary with the same layout.
                        result = "MessageContent| " + oNews.MessageContent + ", MessageType| " + oNews.Type + ", PublishedBy| " + oNews.LoginID + ", PublishedAt| " + oNews.News_Publish_At + ", ActiveYN| " + oNews.News_ActiveYN;

                        // The pushed object carries only the publisher ID and the summary string.
                        // The other DC_NewsUpdate fields are used only to build that string.
                        oDC_PublishNews.LoginID = oNews.LoginID;
                        oDC_PublishNews.MessageContent = result;

                        // A new client is created for every item. If PublishNews throws partway
                        // through, the items already pushed stay pushed and the method returns
                        // that exception's message instead of "Success".
                        oSignalR_WCF = new SignalR_WCF.SignalR_WCF();
                        oSignalR_WCF.PublishNews(oDC_PublishNews);
                    }
                    // Reached only after every item in the list has been pushed without an
                    // exception.
                    return "Success";
                }
                else
                {
                    return "Failed";
                }

            }
            catch (Exception ex)
            {
                return ex.GetBaseException().Message;
            }
        }

        /// <summary>
        /// Copies the list items' fields, one item after another, onto the single object f. It then
        /// makes one DB_insertNewsDetails call after the loop, using the values f holds at that
        /// point, and returns that call's boolean.
        /// </summary>
        public bool insertNews(List<ContractgetNewsDetails> contractgetNews)
        {
            try
            {
                ContractgetNewsDetails f = new ContractgetNewsDetails();
                foreach (ContractgetNewsDetails h in contractgetNews)
                {
                    f.News_Code = h.News_Code;
                    f.News_Description = h.News_Description;
                    f.News_ActiveYN = h.News_ActiveYN;
                    f.News_Publish_At = h.News_Publish_At;
                    f.News_Publish_By = h.News_Publish_By;
                    f.ValidFrom = h.ValidFrom;
                    f.ValidTill = h.ValidTill;
                    f.News_LongDescription = h.News_LongDescription;
                    f.Picture = h.Picture;
                    f.News_Link = h.News_Link;
                    f.News_Size = h.News_Size;
                    f.List_Name = h.List_Name;
                    f.News_Thumbnail = h.News_Thumbnail;
                    f.Recommend = h.Recommend;
                    f.Tags = h.Tags;
                    f.News_Users = h.News_Users;

                }

                // News_ActiveYN is turned into text with ToString for the data layer. The boolean
                // returned here is what ThreadtoInsert uses to decide whether any push is sent.
                return ODB.DB_insertNewsDetails(f.News_Code, f.News_Description, f.News_ActiveYN.ToString(), f.News_Publish_At, f.News_Publish_By, f.ValidFrom, f.ValidTill, f.News_LongDescription, f.Picture, f.News_Link, f.News_Size, f.List_Name, f.News_Thumbnail, f.Recommend, f.Tags, f.News_Users);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Receives a news update, logs a one-line summary of it, and forwards the summary to every
        /// subscriber, but only when the update's own LoginID is in the subscribed set. Errors are
        /// logged as warnings and not passed back to the caller.
        /// </summary>
        public void PublishFXPriceToSubscriber(DC_NewsUpdate oNews)
        {
            WSResponseDTO oRes = null; ;
            string Summary = string.Empty;

            try
            {
                // Same "Field| value" layout that ThreadtoInsert and ThreadtoUpdate build, so
                // every kind of notification can be read the same way.
                Summary = "MessageContent| " + oNews.MessageContent + ", MessageType| " + oNews.Type + ", PublishedBy| " + oNews.LoginID + ", PublishedAt| " + oNews.News_Publish_At + ", ActiveYN| " + oNews.News_ActiveYN;
                oLogger.LogDebugMessage("Notification Recieved : " + Summary);

                #region Notification Recieved

                // The gate is the publisher's ID. An update from a login that never called
                // subscribeToNews is logged above but not forwarded, even if other logins are
                // subscribed.
                if (LoginIds.Contains(oNews.LoginID))
                {
                    // LoginIds.ToArray copies the current set, so the callback is addressed to
                    // every subscribed ID at this moment, not only the publisher. The type field
                    // name MesssageType is used as declared on WSResponseDTO, here with the value
                    // "NEWS".
                    oRes = new WSResponseDTO
                    {
                        LoginID = LoginIds.ToArray(),
                        MesssageType = "NEWS",
                        MessageContent = Summary
                    };

                    // A new WSCallback is created for every forwarded update, and the call goes
                    // through its IWSCallback interface.
                    IWSCallback oWSCallback = new PelroRio.Services.WSCallback.WSCallback();
                    oWSCallback.InvokeWSCallback(oRes);
                }

                #endregion Notification Recieved
            }
            catch (Exception ex)
            {
                // Both the innermost exception text and the stack trace are written at warning
                // level. The caller then returns normally, so a failed push cannot be told apart
                // from a successful one.
                oLogger.LogWarningMessage(ex.GetBaseException().ToString());
                oLogger.LogWarningMessage("Stack Trace : " + ex.StackTrace);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Update counterpart of insertNewsDetails. It starts a named thread that runs
        /// ThreadtoUpdate and returns at once, without waiting for the result.
        /// </summary>
        public void UpdateNewsDetails(List<ContractgetNewsDetails> contractgetNews)
        {
            try
            {
                Thread updTh = new Thread(delegate()
                {
                    // The list is captured by the delegate and read after this method returns. The
                    // status string that ThreadtoUpdate produces is discarded.
                    ThreadtoUpdate(contractgetNews);

                });
                updTh.Name = "UpdateNewsThread";
                updTh.Start();
            }
            catch (Exception ex)
            {
                // Only a failure to create or start the thread can reach this catch; errors inside
                // ThreadtoUpdate are handled on the worker thread.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Mirrors ThreadtoInsert, with UpdateNews as the database step and "Update" as the message
        /// type in each pushed summary. It returns "Success", "Failed" or the innermost exception
        /// message.
        /// </summary>
        public string ThreadtoUpdate(List<ContractgetNewsDetails> contractgetNews)
        {
            try
            {
                string result = string.Empty;
                SignalR_WCF.DC_PublishNews oDC_PublishNews = null;
                DC_NewsUpdate oNews = null;

                // No notification is pushed unless UpdateNews reports true. A FaultException from
                // UpdateNews is turned into its message text by this method's catch.
                if (UpdateNews(contractgetNews) == true)
                {
                    foreach (ContractgetNewsDetails obj in contractgetNews)
                    {
                        result = string.Empty;
                        oDC_PublishNews = new SignalR_WCF.DC_PublishNews();
                        oNews = new DC_NewsUpdate();

                        oNews.LoginID = obj.News_Publish_By;
                        // The only difference from the insert summary is this type value.
                        // Subscribers read it after "MessageType| " to tell an update from an
                        // insert.
                        oNews.Type = "Update";
                        oNews.MessageContent = obj.News_Description;
                        oNews.News_Publish_At = obj.News_Publish_At;
                        oNews.News_ActiveYN = obj.News_ActiveYN;

                        result = "MessageContent| " + oNews.MessageContent + ", MessageType| " + oNews.Type + ", PublishedBy| " + oNews.LoginID + ", PublishedAt| " + oNews.News_Publish_At + ", ActiveYN| " + oNews.News_ActiveYN;

                        oDC_PublishNews.LoginID = oNews.LoginID;
                        oDC_PublishNews.MessageContent = result;

                        // As in ThreadtoInsert, every item gets its own SignalR_WCF client, which
                        // also replaces the one held in the shared field.
                        oSignalR_WCF = new SignalR_WCF.SignalR_WCF();
                        oSignalR_WCF.PublishNews(oDC_PublishNews);
                    }
                    return "Success";
                }
                else
                {
                    return "Failed";
                }

            }
            catch (Exception ex)
            {
                return ex.GetBaseException().Message;
            }
        }

        /// <summary>
        /// Same field-copying scheme as insertNews, with News_ID also copied so the data layer
        /// knows which record to change. One DB_UpdateNewsDetails call is made after the loop with
        /// the values f then holds.
        /// </summary>
        public bool UpdateNews(List<ContractgetNewsDetails> contractgetNews)
        {
            try
            {
                ContractgetNewsDetails f = new ContractgetNewsDetails();
                foreach (ContractgetNewsDetails h in contractgetNews)
                {
                    f.News_ID = h.News_ID;
                    f.News_Code = h.News_Code;
                    f.News_Description = h.News_Description;
                    f.News_ActiveYN = h.News_ActiveYN;
                    f.News_Publish_At = h.News_Publish_At;
                    f.News_Publish_By = h.News_Publish_By;
                    f.ValidFrom = h.ValidFrom;
                    f.ValidTill = h.ValidTill;
                    f.News_LongDescription = h.News_LongDescription;
                    f.Picture = h.Picture;
                    f.News_Link = h.News_Link;
                    f.News_Size = h.News_Size;
                    f.List_Name = h.List_Name;
                    f.News_Thumbnail = h.News_Thumbnail;
                    f.Recommend = h.Recommend;
                    f.Tags = h.Tags;
                    f.News_Users = h.News_Users;
                }

                // News_ActiveYN goes to the data layer as text through ToString. The boolean
                // returned decides whether ThreadtoUpdate pushes any notification.
                return ODB.DB_UpdateNewsDetails(f.News_ID, f.News_Code, f.News_Description, f.News_ActiveYN.ToString(), f.News_Publish_At, f.News_Publish_By, f.ValidFrom, f.ValidTill, f.News_LongDescription, f.Picture, f.News_Link, f.News_Size, f.List_Name, f.News_Thumbnail, f.Recommend, f.Tags, f.News_Users);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Deletes one news item by the ID string given and returns the data layer's boolean.
        /// Database errors reach the client as a FaultException with the innermost message.
        /// </summary>
        public bool deleteNewsDetails(string News_id)
        {
            try
            {
                return ODB.DB_deleteNewsDetails(News_id);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The boolean that ODB.getNewsNotificationCount returns is not used here, so the caller
        /// learns nothing beyond whether an exception was raised.
        /// </summary>
        public void getNewsNotificationCount(string LoginId)
        {
            try
            {
                ODB.getNewsNotificationCount(LoginId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string getNewsNotificationCount_ForUser(string LoginId)
        {
            try
            {
                // The count is the first cell of the first row, as text. If the query returns no
                // rows, Rows[0] throws IndexOutOfRangeException, and the client gets that as a
                // FaultException.
                string count = ODB.DB_getNewsNotificationCount_ForUser(LoginId).Rows[0][0].ToString();
                return count;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Fire-and-forget clear of one login's notification count: ODB's result is ignored, and
        /// only exceptions reach the client, as faults.
        /// </summary>
        public void clearNewsNotificationCount(string LoginId)
        {
            try
            {
                ODB.clearNewsNotificationCount(LoginId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        // [AspNetCacheProfile("ImgCache")]: an IIS output-cache profile of a Web.config that is not here; Mono lacks the
        // attribute and would not open the service with it.
        public Stream GetNewsImage(string newsId)
        {
            // Streams the stored image of one news item back to the client. The file path comes
            // from the first cell of GetNewsImagePath's result, and the stream is returned open
            // for WCF to write out.
            try
            {
                // The file is opened before the content type is set. An empty result table, a
                // missing file or a denied path therefore fails here, and the client gets that as
                // a FaultException.
                FileStream oFile = File.OpenRead(ODB.GetNewsImagePath(newsId).Rows[0][0].ToString());
                // WebOperationContext.Current exists only on a WCF web (REST) endpoint. The
                // response is labelled image/jpeg whatever format the stored file actually has.
                WebOperationContext.Current.OutgoingResponse.ContentType = "image/jpeg";
                return oFile;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Sends a stored document as a download. The filename the caller gives is used both to
        /// look up the file's path and as the name the browser is told to save it under.
        /// </summary>
        public Stream GetNewsDocuments(string filename)
        {
            try
            {
                FileStream oFile = File.OpenRead(ODB.DB_GetNewsDocuments(filename).Rows[0][0].ToString());
                // Example: filename "report.pdf" gives the header "attachment; filename =
                // report.pdf". Content-Disposition attachment makes a browser save the file
                // instead of showing it.
                String header = "attachment; filename = " + filename;
                WebOperationContext.Current.OutgoingResponse.Headers["Content-Disposition"] = header;
                // application/octet-stream marks the body as generic binary, so the client does
                // not try to interpret the file's contents.
                WebOperationContext.Current.OutgoingResponse.ContentType = "application/octet-stream";
                return oFile;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #region FetchNews

        /// <summary>
        /// Fetches news with the caller's filters. The order is: copy the request header into the
        /// response, validate the header, run GetNewsDetailsInfo, then set the status and details.
        /// The finally block always attaches the details, stamps the time and logs, even after an
        /// exception.
        /// </summary>
        public PelroRioGetNewsResponseDTO FetchNewsDetails(PelroRioGetNewsRequestDTO FetchNewsRequest)
        {
            PelroRioGetNewsResponseDTO oPelroRioGetNewsResponse = null;
            ResponseDetailsDTO oResponseDetails = null;

            try
            {
                oPelroRioGetNewsResponse = new PelroRioGetNewsResponseDTO();
                oPelroRioGetNewsResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oPelroRioGetNewsResponse.ListFetchNewsDetailsResponse = new ListFetchNewsDetailsResponse();
                oResponseDetails = new ResponseDetailsDTO();

                // Replaces the empty header built just above with one derived from the request.
                // The Status and ResponseAt lines further down write into this returned object.
                oPelroRioGetNewsResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(FetchNewsRequest.PelroRioRequestHeader);

                // Only the request header is checked here; the fetch filters themselves are not
                // validated before GetNewsDetailsInfo reads them.
                FinIQAPIResponse oApiResponse = ValidateTradeWorkflowAPIRequestParameters(FetchNewsRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {

                    GlobalInternalStaticMethods.GetLoginGV(FetchNewsRequest.PelroRioRequestHeader.LoginID);

                    // The worker fills ListFetchNewsDetailsResponse.items on the response passed
                    // in. Only its returned status and message are inspected here.
                    oApiResponse = GetNewsDetailsInfo(ref oPelroRioGetNewsResponse, FetchNewsRequest);
                    if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                    {
                        // Enum ToString gives the member name, so clients see the text "Succeed"
                        // or "Failed" in the header Status.
                        oPelroRioGetNewsResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                        // A worker message equal to "Rejected" is reported as code "1000". Any
                        // other message on a successful status is reported as code "0000".
                        if (oApiResponse.ResponseMessage == "Rejected")
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "1000",
                                Description = "Fetch News Details Request Failed",
                                Remark = " "
                            };
                        }
                        else
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "0000",
                                Description = "Success.",
                                Remark = "Fetch News Details Request placed successfully.",
                            };

                        }
                    }
                }
                else
                {
                    // A header that fails validation is reported with the validation's own code
                    // and message, for example "Request Header : Login ID is missing.".
                    oPelroRioGetNewsResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };

                }

            }
            catch (Exception ex)
            {
                // Also reached when a validation helper rethrows or the worker's early Trim calls
                // throw. The client then gets "REQUEST_PROCESSING_FAILED" (the enum name as text),
                // the innermost message and the stack trace as the remark.
                oLogger.LogErrorMessage("Error while FetchNewsDetails : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                oPelroRioGetNewsResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                oResponseDetails = new ResponseDetailsDTO
                {
                    Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString(),
                    Description = ex.GetBaseException().Message,
                    Remark = ex.StackTrace
                };
            }
            finally
            {
                // Runs on every path, so the response always carries whatever details the branches
                // above chose. It also gets the current time in ResponseAt and is written to the
                // log.
                oPelroRioGetNewsResponse.ListFetchNewsDetailsResponse.ResponseDetails = oResponseDetails;
                oPelroRioGetNewsResponse.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();

                GlobalInternalStaticMethods.LogResponseMessage(oLogger, oPelroRioGetNewsResponse, typeof(PelroRioGetNewsResponseDTO));
            }

            return oPelroRioGetNewsResponse;
        }

        /// <summary>
        /// Header-only validation for FetchNewsDetails. A passed check is turned into a fresh
        /// Succeed result with REQUEST_PROCESSED_SUCCESSFULLY; a failed one is returned unchanged.
        /// </summary>
        private FinIQAPIResponse ValidateTradeWorkflowAPIRequestParameters(PelroRioGetNewsRequestDTO iReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                FinIQAPIResponse oFinIQAPIResponse = ValidateRequestHeader(iReq.PelroRioRequestHeader, oLogger);
                if (oFinIQAPIResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    // The success result from ValidateRequestHeader has no response code, so a new
                    // one carrying REQUEST_PROCESSED_SUCCESSFULLY is built in its place.
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY);
                }

                return oFinIQAPIResponse;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while ValidateEnquiryRequestParameters : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                // Rethrown after logging, so the calling endpoint's catch decides the
                // client-facing response.
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same as ValidateTradeWorkflowAPIRequestParameters, for the TP request type used by
        /// FetchNewsDetailsTP.
        /// </summary>
        private FinIQAPIResponse ValidateTradeWorkflowAPIRequestParametersTP(PelroRioGetNewsRequestTPDTO iReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                FinIQAPIResponse oFinIQAPIResponse = ValidateRequestHeader(iReq.PelroRioRequestHeader, oLogger);
                if (oFinIQAPIResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY);
                }

                return oFinIQAPIResponse;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while ValidateTradeWorkflowAPIRequestParametersTP : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Checks the request header field by field and returns at the first failure, so a client
        /// sees one problem per call. Two checks query the database: that the login exists, and
        /// that the entity code belongs to that login. Exceptions are returned as a failed result
        /// rather than thrown.
        /// </summary>
        internal FinIQAPIResponse ValidateRequestHeader(PelroRioRequestHeaderDTO iReq, PelroRio.NDLib.Core.Com.Logger oLogger)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // A null header fails at once, before any field is read, so the checks below can
                // dereference iReq safely.
                if (iReq == null)
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Empty request header.");
                }
                // Trim makes whitespace-only values count as missing. Example: EntityCode "   "
                // trims to "", IsNullOrEmpty is true, and the result is "Entity Code is missing.".
                if ((iReq.EntityCode == null) || (string.IsNullOrEmpty(iReq.EntityCode.Trim())) || (iReq.EntityCode == " "))
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Entity Code is missing.");
                }
                if ((iReq.LoginID == null) || (string.IsNullOrEmpty(iReq.LoginID.Trim())) || (iReq.LoginID == " "))
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Login ID is missing.");
                }
                // The login ID is trimmed for the lookup only; the header object keeps the
                // caller's original text.
                if (ODB.IF_LoginID_Exists(iReq.LoginID.Trim()) == false)
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Login ID is invalid. ");
                }
                // Runs only after the login is known to exist. The entity code is looked up
                // together with that login, so a real entity code paired with the wrong login
                // still fails as invalid.
                if (ODB.IF_EntityCode_Exists(iReq.LoginID.Trim(), iReq.EntityCode.Trim()) == false)
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Entity Code is invalid.");
                }
                // SourceSystem, MachineIP, RequestID and RequestAt are only checked for presence.
                // Their content and format are not examined, so any non-blank text passes.
                if ((iReq.SourceSystem == null) || (string.IsNullOrEmpty(iReq.SourceSystem.Trim())) || (iReq.SourceSystem == " "))
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Source System is missing.");
                }
                if ((iReq.MachineIP == null) || (string.IsNullOrEmpty(iReq.MachineIP.Trim())) || (iReq.MachineIP == " "))
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Machine IP is missing.");
                }
                if ((iReq.RequestID == null) || (string.IsNullOrEmpty(iReq.RequestID.Trim())) || (iReq.RequestID == " "))
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Request Id is missing.");
                }
                if ((iReq.RequestAt == null) || (string.IsNullOrEmpty(iReq.RequestAt.Trim())) || (iReq.RequestAt == " "))
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, "Request Header : Request At is missing.");
                }

                // Only reached when all eight checks pass. No response code is set here, and the
                // wrappers add one.
                return new FinIQAPIResponse(PelroRioProcessStatus.Succeed);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while ValidateRequestHeader : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                // A database error during a lookup is reported as INVALID_REQUEST_HEADER together
                // with the innermost message and stack trace, so it looks like a header failure to
                // callers.
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_HEADER, ex.GetBaseException().Message, ex.StackTrace);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Runs the filtered news query and fills the response items. When no tag filter is given
        /// it also attaches, for every item, the caller's own like value, the total like count and
        /// the content products of the item's list.
        /// </summary>
        private FinIQAPIResponse GetNewsDetailsInfo(ref PelroRioGetNewsResponseDTO oRes, PelroRioGetNewsRequestDTO iReq)
        {

            DataTable dtNews = null;
            DataTable dtGetLike = null;
            DataTable dtNoOfLikes = null;
            DataTable dtContentProduct = null;

            // These reads happen before the try. A null request body or a null field such as Tags
            // therefore throws NullReferenceException straight to FetchNewsDetails' catch,
            // bypassing this method's log lines.
            var valid_from = iReq.FetchNewsDetailsRequest.ValidFrom.Trim();
            var valid_till = iReq.FetchNewsDetailsRequest.ValidTill.Trim();
            var noofrecords = iReq.FetchNewsDetailsRequest.NoOfRecords.Trim();
            var news_ID = iReq.FetchNewsDetailsRequest.News_ID.Trim();
            var news_publish_at = iReq.FetchNewsDetailsRequest.News_Publish_At.Trim();
            var tags = iReq.FetchNewsDetailsRequest.Tags.Trim();
            var loginid = iReq.FetchNewsDetailsRequest.LoginID.Trim();
            // Paging values are passed on as they are, untrimmed and possibly null; the data layer
            // decides what null paging means.
            var RowsPerPage = (iReq.FetchNewsDetailsRequest.RowsPerPage == null) ? null : iReq.FetchNewsDetailsRequest.RowsPerPage;
            var PageNumber = (iReq.FetchNewsDetailsRequest.PageNumber == null) ? null : iReq.FetchNewsDetailsRequest.PageNumber;
            var searchNews = iReq.FetchNewsDetailsRequest.SearchNews.Trim();
            var LikeValue = iReq.FetchNewsDetailsRequest.LikeValue.Trim();
            var recommended = iReq.FetchNewsDetailsRequest.Recommended.Trim();
            var popular = iReq.FetchNewsDetailsRequest.Popular.Trim();
            try
            {
                // All thirteen filters go to the data layer in one call. Zero rows or a null table
                // makes this method report failure rather than an empty success.
                dtNews = ODB.DB_FetchNewsDetails(valid_from, valid_till, news_publish_at, noofrecords, news_ID, tags, loginid, PageNumber, RowsPerPage, searchNews, LikeValue, recommended, popular);
                if (dtNews != null && dtNews.Rows.Count > 0)
                {
                    // A non-empty tag filter returns the rows without the per-item like and
                    // product lookups below, so those sub-objects stay unset on tagged results.
                    if (tags != "")
                    {
                        oRes.ListFetchNewsDetailsResponse.items = dtNews.ToList<DC_FetchNewsDetailsResponse>().ToArray();
                        return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "News Details Info Request processed successfully.");
                    }
                    oRes.ListFetchNewsDetailsResponse.items = dtNews.ToList<DC_FetchNewsDetailsResponse>().ToArray();

                    // Three extra queries run for each item. Example: 10 rows mean 30 more
                    // database calls, so a large NoOfRecords or RowsPerPage makes this loop the
                    // slowest part of the fetch.
                    foreach (var item in oRes.ListFetchNewsDetailsResponse.items)
                    {
                        item.GetNewsLikeResponseDetails = new GetNewsLikeResponseDetails();
                        // News_ID must parse as an int. A non-numeric value throws
                        // FormatException, which ends the whole fetch as a failure through the
                        // catch below.
                        dtGetLike = ODB.DB_getNewsLikeAPI(int.Parse(item.News_ID), iReq.FetchNewsDetailsRequest.LoginID.Trim());
                        dtNoOfLikes = ODB.DB_getNoOfNewsLikesAPI(int.Parse(item.News_ID));
                        dtContentProduct = ODB.Db_GetContentProducts(item.List_Name);

                        // An item the caller never liked, or one with no count row, gets null
                        // instead of a default value, so clients must handle null Like_Value and
                        // no_of_likes.
                        item.GetNewsLikeResponseDetails.Like_Value = (dtGetLike != null && dtGetLike.Rows.Count > 0) ? dtGetLike.Rows[0][0].ToString() : null;
                        item.GetNewsLikeResponseDetails.no_of_likes = (dtNoOfLikes != null && dtNoOfLikes.Rows.Count > 0) ? dtNoOfLikes.Rows[0][0].ToString() : null;
                        // Content products are looked up by the item's List_Name. An item whose
                        // list has no products gets null rather than an empty array.
                        item.GetContentProductResponseDetails = ((dtContentProduct != null) && (dtContentProduct.Rows.Count > 0)) ? dtContentProduct.ToList<GetContentProductResponse>().ToArray() : null;
                    }
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "News Details Info Request processed successfully.");
                }
                else
                {
                    // Zero matching rows is reported as REQUEST_PROCESSING_FAILED, so the endpoint
                    // shows no news as a failed request.
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetNewsDetailsInfo : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                // Database, parse and mapping errors inside the try are logged here and returned
                // as a failure carrying the innermost message; FetchNewsDetails then puts that
                // message in the response.
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
            finally
            {
                // Disposes whichever tables these variables refer to when the method leaves,
                // whether it returns normally or through the catch.
                if (dtNews != null)  { dtNews.Dispose(); }
                if (dtGetLike != null) { dtGetLike.Dispose(); }
                if (dtNoOfLikes != null) { dtNoOfLikes.Dispose(); }
                if (dtContentProduct != null) { dtContentProduct.Dispose(); }
            }

        }

        #endregion FetchNews

        #region AddtoWatchList

        /// <summary>
        /// Adds an entry to a named watch list. Unlike the fetch and count endpoints, this one goes
        /// from copying the header straight to the worker, with no ValidateRequestHeader call.
        /// </summary>
        public PelroRioAddtoWatchListAPIResponseDTO AddSharetoWatchList(PelroRioAddtoWatchListAPIRequestDTO AddWatchListAPIRequest)
        {

            PelroRioAddtoWatchListAPIResponseDTO oPelroRioAddtoWatchListAPIResponse = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                GlobalInternalStaticMethods.LogRequestMessage(oLogger, AddWatchListAPIRequest, typeof(PelroRioAddtoWatchListAPIRequestDTO));
                oPelroRioAddtoWatchListAPIResponse = new PelroRioAddtoWatchListAPIResponseDTO();
                oPelroRioAddtoWatchListAPIResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oPelroRioAddtoWatchListAPIResponse.AddtoWatchListAPIResponse = new AddtoWatchListAPIResponseDTO();
                ResponseDetailsDTO oResponseDetails = new ResponseDetailsDTO();

                // The response header is taken from the request header, replacing the empty one
                // created just above.
                oPelroRioAddtoWatchListAPIResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(AddWatchListAPIRequest.PelroRioRequestHeader);



                GlobalInternalStaticMethods.GetLoginGV(AddWatchListAPIRequest.PelroRioRequestHeader.LoginID);

                // AddShare sets Added to "TRUE" on the response only when the database call
                // succeeds.
                FinIQAPIResponse oApiResponse = AddShare(ref oPelroRioAddtoWatchListAPIResponse, AddWatchListAPIRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    oPelroRioAddtoWatchListAPIResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                    // A worker message of "Rejected" is reported as code "1000"; any other message
                    // on a successful status is reported as code "0000".
                    if (oApiResponse.ResponseMessage == "Rejected")
                    {
                        oResponseDetails = new ResponseDetailsDTO
                        {
                            Code = "1000",
                            Description = "Add to watchlist Request Failed",
                            Remark = " "
                        };
                    }
                    else
                    {
                        oResponseDetails = new ResponseDetailsDTO
                        {
                            Code = "0000",
                            Description = "success.",
                            Remark = "Add to watchlist Request placed successfully.",
                        };

                    }
                }
                else
                {
                    // A failed add is reported with the worker's code and message in a new details
                    // object.
                    oPelroRioAddtoWatchListAPIResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };
                }
            }
            catch (Exception ex)
            {
                // Only the header status is set to Failed here; the exception itself is recorded
                // only in the log.
                oLogger.LogErrorMessage("Error while AddSharetoWatchList : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                oPelroRioAddtoWatchListAPIResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

            }
            finally
            {
                // Runs on every path, so the header always gets a response time and the response
                // is always logged.
                oPelroRioAddtoWatchListAPIResponse.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();

                GlobalInternalStaticMethods.LogResponseMessage(oLogger, oPelroRioAddtoWatchListAPIResponse, typeof(PelroRioAddtoWatchListAPIRequestDTO));
            }
            return oPelroRioAddtoWatchListAPIResponse;
        }

        /// <summary>
        /// Forwards the watch list name, note master ID, entity ID, login ID and type to the data
        /// layer. NoteMasterID, EntityID, LoginID and Type are turned into text first.
        /// </summary>
        private FinIQAPIResponse AddShare(ref PelroRioAddtoWatchListAPIResponseDTO oRes, PelroRioAddtoWatchListAPIRequestDTO iReq)
        {
            try
            {
                // A null NoteMasterID, EntityID, LoginID or Type makes its ToString throw
                // NullReferenceException. That lands in this method's catch and is returned as
                // REQUEST_PROCESSING_FAILED.
                if (ODB.DB_AddSharetoWatchList(iReq.AddtoWatchListAPIRequest.WatchListName, iReq.AddtoWatchListAPIRequest.NoteMasterID.ToString(), iReq.AddtoWatchListAPIRequest.EntityID.ToString(), iReq.AddtoWatchListAPIRequest.LoginID.ToString(),iReq.AddtoWatchListAPIRequest.Type.ToString()))
                {
                    // Added is the text "TRUE" in upper case, while DeleteShare below sets Deleted
                    // to "True". Clients that compare these strings must match each casing
                    // exactly.
                    oRes.AddtoWatchListAPIResponse.Added = "TRUE";

                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "Workflow Info Request processed successfully.");
                }
                else
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while AddShare : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
        }

        #endregion AddtoWatchList

        #region GetWatchListData

        /// <summary>
        /// Returns the rows of one watch list. The local variable name
        /// oPelroRioDeletefromWatchListAPIResponse is reused here, but it holds a GetWatchListData
        /// response.
        /// </summary>
        public PelroRioGetWatchListDataAPIResponseDTO GetWatchListData(PelroRioGetWatchListDataAPIRequestDTO GetWatchListDataAPIRequest)
        {
            PelroRioGetWatchListDataAPIResponseDTO oPelroRioDeletefromWatchListAPIResponse = null;
            ResponseDetailsDTO oResponseDetails = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                GlobalInternalStaticMethods.LogRequestMessage(oLogger, GetWatchListDataAPIRequest, typeof(PelroRioGetWatchListDataAPIRequestDTO));
                oPelroRioDeletefromWatchListAPIResponse = new PelroRioGetWatchListDataAPIResponseDTO();
                oPelroRioDeletefromWatchListAPIResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oPelroRioDeletefromWatchListAPIResponse.GetWatchListDataAPIResponse = new GetWatchListDataAPIResponseDTO();
                oResponseDetails = new ResponseDetailsDTO();

                oPelroRioDeletefromWatchListAPIResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(GetWatchListDataAPIRequest.PelroRioRequestHeader);



                GlobalInternalStaticMethods.GetLoginGV(GetWatchListDataAPIRequest.PelroRioRequestHeader.LoginID);

                // GetData fills GetWatchListDataAPIResponse.items with the list's rows only when
                // at least one row comes back.
                FinIQAPIResponse oApiResponse = GetData(ref oPelroRioDeletefromWatchListAPIResponse, GetWatchListDataAPIRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    oPelroRioDeletefromWatchListAPIResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                    if (oApiResponse.ResponseMessage == "Rejected")
                    {
                        oResponseDetails = new ResponseDetailsDTO
                        {
                            Code = "1000",
                            Description = "Watchlist data  Request Failed",
                            Remark = " "
                        };
                    }
                    else
                    {
                        oResponseDetails = new ResponseDetailsDTO
                        {
                            Code = "0000",
                            Description = "success.",
                            Remark = "Watchlist data Request placed successfully.",
                        };

                    }
                }
                else
                {
                    oPelroRioDeletefromWatchListAPIResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetWatchListData : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                oPelroRioDeletefromWatchListAPIResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                oResponseDetails = new ResponseDetailsDTO
                {
                    Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString(),
                    Description = ex.GetBaseException().Message,
                    Remark = ex.StackTrace
                };
            }
            finally
            {
                // Attaches whichever details the branches chose, stamps the time and logs the
                // response, on every path.
                oPelroRioDeletefromWatchListAPIResponse.GetWatchListDataAPIResponse.ResponseDetails = oResponseDetails;
                oPelroRioDeletefromWatchListAPIResponse.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();

                GlobalInternalStaticMethods.LogResponseMessage(oLogger, oPelroRioDeletefromWatchListAPIResponse, typeof(PelroRioGetWatchListDataAPIRequestDTO));
            }
            return oPelroRioDeletefromWatchListAPIResponse;
        }

        /// <summary>
        /// Loads the watch list by name, entity ID and login ID, and maps each row through ToList.
        /// An empty or null result is reported as a failure, so an empty watch list looks like an
        /// error to the caller.
        /// </summary>
        public FinIQAPIResponse GetData(ref PelroRioGetWatchListDataAPIResponseDTO oRes, PelroRioGetWatchListDataAPIRequestDTO iReq)
        {
            DataTable dt = new DataTable();
            try
            {
                // The DataTable created at the top is replaced here by the one the data layer
                // returns.
                dt = ODB.DB_GetBondList(iReq.GetWatchListDataAPIRequest.WatchListName, iReq.GetWatchListDataAPIRequest.EntityID.ToString(), iReq.GetWatchListDataAPIRequest.LoginID.ToString());
                if (dt != null && dt.Rows.Count > 0)
                {

                    oRes.GetWatchListDataAPIResponse.items = dt.ToList<GetWatchListDataAPIResponse>().ToArray();
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "Get Watchlist Data Request processed successfully.");
                }
                else
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetData : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
        }

        #endregion GetWatchListData

        #region Product Search

        /// <summary>
        /// Searches products by name. Here validation runs before the header is copied, so a
        /// rejected request goes back with the blank header created below, with only its Status
        /// filled in.
        /// </summary>
        public ProductResponseDTO FindProduct(ProductInfoDTO ProductInfo)
        {
            ProductResponseDTO oProductResponse = null;
            ResponseDetailsDTO oResponseDetails = null;
            try
            {
                oProductResponse = new ProductResponseDTO();
                // ValidateProduct checks the request header and then that a product name was
                // given. It rethrows unexpected errors into this method's catch.
                FinIQAPIResponse oFinIQIDTrackerAPIResponse = ValidateProduct(ProductInfo);

                oProductResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();

                if (oFinIQIDTrackerAPIResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    // The header is copied from the request only once validation has passed.
                    oProductResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(ProductInfo.PelroRioRequestHeader);
                    // sFindProduct sets ListProduct on the response only when it finds at least
                    // one row.
                    oFinIQIDTrackerAPIResponse = sFindProduct(ref oProductResponse, ProductInfo.ProductRequest.ProductName);
                    oProductResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = "0000",
                        Description = "Success.",
                        Remark = " Product Search Request placed successfully.",
                    };
                }
                else
                {
                    oProductResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oFinIQIDTrackerAPIResponse.Code,
                        Description = oFinIQIDTrackerAPIResponse.ResponseMessage,
                    };

                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occured in FindProduct " + ex.ToString());
                oLogger.LogErrorMessage("stack trace " + ex.StackTrace);
                oProductResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                // Here Code is the enum's numeric value cast to int, whereas the other endpoints
                // use the member name. A client sees a number from this endpoint and text such as
                // "REQUEST_PROCESSING_FAILED" from the others.
                oResponseDetails = new ResponseDetailsDTO
                {
                    Code = ((int)PelroRioResponseCode.REQUEST_PROCESSING_FAILED).ToString(),
                    Description = ex.GetBaseException().Message,
                    Remark = ex.StackTrace
                };
            }
            finally
            {
                // The details object is written into ListProduct on every path, so ListProduct has
                // to be set by then.
                oProductResponse.ListProduct.ResponseDetails = new ResponseDetailsDTO();

                oProductResponse.ListProduct.ResponseDetails = oResponseDetails;

            }
            return oProductResponse;
        }

        /// <summary>
        /// Runs the product search and turns every row into an ItemsDTO. Five columns are read by
        /// name, and each empty value becomes null.
        /// </summary>
        private FinIQAPIResponse sFindProduct(ref ProductResponseDTO oRes, string productName)
        {
            DataTable dt = new DataTable();
            ListProductDTO oListProduct = new ListProductDTO();
            oListProduct.items = new List<ItemsDTO>();
            try
            {
                dt = ODB.DB_FindProduct(productName.ToString());

                if (dt != null && dt.Rows.Count > 0)
                {
                    string RFQid = null;
                    string currency = null;
                    string product_name = null;
                    string note_master_id = null;
                    string type = null;

                    // The five values are reassigned on every row, so no value from a previous row
                    // leaks into the next item.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // DBNull.ToString() gives "", so a database NULL and an empty string both
                        // become null here. Example: RFQId NULL and Currency "USD" give RFQId null
                        // and Currency "USD". A missing column throws ArgumentException, which the
                        // catch turns into a failure.
                        if (dt.Rows[i]["RFQId"].ToString() == "")
                        {
                            RFQid = null;
                        }
                        else
                        {
                            RFQid = dt.Rows[i]["RFQId"].ToString();
                        }

                        if (dt.Rows[i]["Currency"].ToString() == "")
                        {
                            currency = null;
                        }
                        else
                        {
                            currency = dt.Rows[i]["Currency"].ToString();
                        }

                        if (dt.Rows[i]["Product_Name"].ToString() == "")
                        {
                            product_name = null;
                        }
                        else
                        {
                            product_name = dt.Rows[i]["Product_Name"].ToString();
                        }

                        if (dt.Rows[i]["Note_Master_Id"].ToString() == "")
                        {
                            note_master_id = null;
                        }
                        else
                        {
                            note_master_id = dt.Rows[i]["Note_Master_Id"].ToString();
                        }

                        if (dt.Rows[i]["Type"].ToString() == "")
                        {
                            type = null;
                        }
                        else
                        {
                            type = dt.Rows[i]["Type"].ToString();
                        }

                        // Items are added in the order the data layer returns the rows.
                        oListProduct.items.Add(new ItemsDTO
                        {
                            Currency = currency,
                            Product_Name = product_name,
                            Note_Master_Id = note_master_id,
                            Type = type,
                            RFQId = RFQid
                        });
                    }
                    // A new ListProductDTO replaces any ListProduct the response already had.
                    oRes.ListProduct = oListProduct;
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "Product Fetched Successfully.");
                }
                else
                {
                    // No matching product is reported as REQUEST_PROCESSING_FAILED, so
                    // FindProduct's caller gets no ListProduct from this call.
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while sFindProduct : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Header check first, then the body check. An empty ProductName "" passes; only null is
        /// rejected.
        /// </summary>
        private FinIQAPIResponse ValidateProduct(ProductInfoDTO iReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                FinIQAPIResponse oFinIQAPIResponse = ValidateRequestHeader(iReq.PelroRioRequestHeader, oLogger);
                if (oFinIQAPIResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    // A null ProductRequest makes this line throw NullReferenceException, which is
                    // rethrown below into FindProduct's catch.
                    if (iReq.ProductRequest.ProductName == null)
                    {
                        return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.INVALID_REQUEST_BODY, "Product search Request : Product name empty.");
                    }

                }
                else
                {
                    return oFinIQAPIResponse;
                }

                return new FinIQAPIResponse(PelroRioProcessStatus.Succeed);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occured in ValidateProduct " + ex.ToString());
                oLogger.LogErrorMessage("stack trace " + ex.StackTrace);
                // Rethrown so that FindProduct builds the failure response with the numeric error
                // code.
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        #endregion Product Search

        #region DeleteShareFromWatchList

        /// <summary>
        /// Removes an entry from a watch list. As with AddSharetoWatchList, the header is copied
        /// but not run through ValidateRequestHeader before the worker is called.
        /// </summary>
        public PelroRioDeletefromWatchListAPIResponseDTO DeleteShareFromWatchList(PelroRioDeleteFromWatchListAPIRequestDTO DeleteWatchListAPIRequest)
        {

            PelroRioDeletefromWatchListAPIResponseDTO oPelroRioDeletefromWatchListAPIResponse = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                GlobalInternalStaticMethods.LogRequestMessage(oLogger, DeleteWatchListAPIRequest, typeof(PelroRioDeleteFromWatchListAPIRequestDTO));
                oPelroRioDeletefromWatchListAPIResponse = new PelroRioDeletefromWatchListAPIResponseDTO();
                oPelroRioDeletefromWatchListAPIResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oPelroRioDeletefromWatchListAPIResponse.DeletefromWatchListAPIResponse = new DeletefromWatchListAPIResponseDTO();
                ResponseDetailsDTO oResponseDetails = new ResponseDetailsDTO();

                oPelroRioDeletefromWatchListAPIResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(DeleteWatchListAPIRequest.PelroRioRequestHeader);



                GlobalInternalStaticMethods.GetLoginGV(DeleteWatchListAPIRequest.PelroRioRequestHeader.LoginID);

                // DeleteShare sets Deleted to "True" only when the database delete reports
                // success.
                FinIQAPIResponse oApiResponse = DeleteShare(ref oPelroRioDeletefromWatchListAPIResponse, DeleteWatchListAPIRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    oPelroRioDeletefromWatchListAPIResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                    if (oApiResponse.ResponseMessage == "Rejected")
                    {
                        oResponseDetails = new ResponseDetailsDTO
                        {
                            Code = "1000",
                            Description = "Delete Share Details Request Failed",
                            Remark = " "
                        };
                    }
                    else
                    {
                        oResponseDetails = new ResponseDetailsDTO
                        {
                            Code = "0000",
                            Description = "success.",
                            Remark = "Delete Share Details Request placed successfully.",
                        };

                    }
                }
                else
                {
                    oPelroRioDeletefromWatchListAPIResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DeleteShareFromWatchList : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                oPelroRioDeletefromWatchListAPIResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                ResponseDetailsDTO oResponseDetails = new ResponseDetailsDTO();
                oResponseDetails.Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString();
                oResponseDetails.Description = ex.GetBaseException().Message;
                oResponseDetails.Remark = ex.StackTrace;
            }
            finally
            {
                oPelroRioDeletefromWatchListAPIResponse.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();

                GlobalInternalStaticMethods.LogResponseMessage(oLogger, oPelroRioDeletefromWatchListAPIResponse, typeof(PelroRioDeleteFromWatchListAPIRequestDTO));
            }
            return oPelroRioDeletefromWatchListAPIResponse;
        }

        /// <summary>
        /// Deletes by watch list name and note master ID only, with no login or entity ID. The row
        /// is therefore chosen by those two values alone.
        /// </summary>
        public FinIQAPIResponse DeleteShare(ref PelroRioDeletefromWatchListAPIResponseDTO oRes, PelroRioDeleteFromWatchListAPIRequestDTO iReq)
        {
            try
            {
                if (ODB.DB_DeleteShareFromWatchList(iReq.DeleteFromWatchListAPIRequest.WatchListName, iReq.DeleteFromWatchListAPIRequest.NoteMasterID.ToString()))
                {
                    // Deleted is the text "True", unlike the "TRUE" that AddShare sets for Added.
                    oRes.DeletefromWatchListAPIResponse.Deleted = "True";

                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "Delete Share Request processed successfully.");
                }
                else
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DeleteShare : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
        }

        #endregion DeleteShareFromWatchList

        #region getNewsNotificationCountAPI

        /// <summary>
        /// Header-validated endpoint that triggers the notification-count routine for the header's
        /// login. It returns only a status, not the count itself.
        /// </summary>
        public PelroRioGetNotificationCountResponse getNewsNotificationCountAPI(PelroRioGetNotificationCountRequest GetNotificationCountRequest)
        {
            PelroRioGetNotificationCountResponse oNotificationCountResponse = null;
            ResponseDetailsDTO oResponseDetails = null;

            try
            {
                oNotificationCountResponse = new PelroRioGetNotificationCountResponse();
                oNotificationCountResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oNotificationCountResponse.NotificationCountResponseDetails = new GetNotificationCountResponseDetails();
                oResponseDetails = new ResponseDetailsDTO();

                oNotificationCountResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(GetNotificationCountRequest.PelroRioRequestHeader);

                // The count, count-for-user and clear endpoints all share this header-only
                // validator.
                FinIQAPIResponse oApiResponse = ValidateGetNewsNotificationCountAPIParameters(GetNotificationCountRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {

                    GlobalInternalStaticMethods.GetLoginGV(GetNotificationCountRequest.PelroRioRequestHeader.LoginID);

                    // On success the worker writes "Success" into
                    // NotificationCountResponseDetails.Status.
                    oApiResponse = GetNotificationCountAPI(ref oNotificationCountResponse, GetNotificationCountRequest);
                    if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                    {
                        oNotificationCountResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                        if (oApiResponse.ResponseMessage == "Rejected")
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "1000",
                                Description = "getNewsNotificationCountAPI Request Failed",
                                Remark = " "
                            };
                        }
                        else
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "0000",
                                Description = "Success.",
                                Remark = "getNewsNotificationCountAPI Request placed successfully.",
                            };

                        }
                    }
                }
                else
                {
                    oNotificationCountResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };

                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while getNewsNotificationCountAPI : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                oNotificationCountResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                oResponseDetails = new ResponseDetailsDTO
                {
                    Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString(),
                    Description = ex.GetBaseException().Message,
                    Remark = ex.StackTrace
                };
            }
            finally
            {
                oNotificationCountResponse.NotificationCountResponseDetails.ResponseDetails = oResponseDetails;
                oNotificationCountResponse.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();

                GlobalInternalStaticMethods.LogResponseMessage(oLogger, oNotificationCountResponse, typeof(PelroRioGetNotificationCountResponse));
            }

            return oNotificationCountResponse;
        }

        /// <summary>
        /// Header-only validation shared by getNewsNotificationCountAPI,
        /// getNewsNotificationCount_ForUserAPI and clearNewsNotificationCountAPI. A passed check is
        /// replaced by a Succeed result with REQUEST_PROCESSED_SUCCESSFULLY.
        /// </summary>
        private FinIQAPIResponse ValidateGetNewsNotificationCountAPIParameters(PelroRioGetNotificationCountRequest iReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                FinIQAPIResponse oFinIQAPIResponse = ValidateRequestHeader(iReq.PelroRioRequestHeader, oLogger);
                if (oFinIQAPIResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY);
                }

                return oFinIQAPIResponse;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while ValidateGetNewsNotificationCountAPIParameters : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Uses the login ID from the request header, not from a body field, so the count is always
        /// about the caller.
        /// </summary>
        private FinIQAPIResponse GetNotificationCountAPI(ref PelroRioGetNotificationCountResponse oRes, PelroRioGetNotificationCountRequest iReq)
        {
            try
            {
                // Only the boolean of the database routine is used, which reports success or
                // failure, not a number.
                if (ODB.getNewsNotificationCount(iReq.PelroRioRequestHeader.LoginID))
                {
                    oRes.NotificationCountResponseDetails.Status = "Success";
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "GetNotificationCount Request processed successfully.");
                }
                else
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetNotificationCount : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
        }

        #endregion getNewsNotificationCountAPI

        #region getNewsNotificationCount_ForUserAPI

        /// <summary>
        /// Same flow as getNewsNotificationCountAPI, but the worker returns the user's actual count
        /// in the Status field.
        /// </summary>
        public PelroRioGetNotificationCountResponse getNewsNotificationCount_ForUserAPI(PelroRioGetNotificationCountRequest GetNotificationCountRequest)
        {
            PelroRioGetNotificationCountResponse oNotificationCountResponse = null;
            ResponseDetailsDTO oResponseDetails = null;

            try
            {
                oNotificationCountResponse = new PelroRioGetNotificationCountResponse();
                oNotificationCountResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oNotificationCountResponse.NotificationCountResponseDetails = new GetNotificationCountResponseDetails();
                oResponseDetails = new ResponseDetailsDTO();

                oNotificationCountResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(GetNotificationCountRequest.PelroRioRequestHeader);

                FinIQAPIResponse oApiResponse = ValidateGetNewsNotificationCountAPIParameters(GetNotificationCountRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {

                    GlobalInternalStaticMethods.GetLoginGV(GetNotificationCountRequest.PelroRioRequestHeader.LoginID);

                    // On success the worker puts the count text into
                    // NotificationCountResponseDetails.Status.
                    oApiResponse = GetNotificationCount_ForUserAPI(ref oNotificationCountResponse, GetNotificationCountRequest);
                    if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                    {
                        oNotificationCountResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                        if (oApiResponse.ResponseMessage == "Rejected")
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "1000",
                                Description = "getNewsNotificationCount_ForUserAPI Request Failed",
                                Remark = " "
                            };
                        }
                        else
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "0000",
                                Description = "Success.",
                                Remark = "getNewsNotificationCount_ForUserAPI Request placed successfully.",
                            };

                        }
                    }
                }
                else
                {
                    oNotificationCountResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };

                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while getNewsNotificationCount_ForUserAPI : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                oNotificationCountResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                oResponseDetails = new ResponseDetailsDTO
                {
                    Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString(),
                    Description = ex.GetBaseException().Message,
                    Remark = ex.StackTrace
                };
            }
            finally
            {
                oNotificationCountResponse.NotificationCountResponseDetails.ResponseDetails = oResponseDetails;
                oNotificationCountResponse.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();

                GlobalInternalStaticMethods.LogResponseMessage(oLogger, oNotificationCountResponse, typeof(PelroRioGetNotificationCountResponse));
            }

            return oNotificationCountResponse;
        }

        /// <summary>
        /// Reads the count for the header's login and returns it in the Status field of the
        /// response details.
        /// </summary>
        private FinIQAPIResponse GetNotificationCount_ForUserAPI(ref PelroRioGetNotificationCountResponse oRes, PelroRioGetNotificationCountRequest iReq)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_getNewsNotificationCount_ForUser(iReq.PelroRioRequestHeader.LoginID);
                // A null table from the data layer makes this line throw NullReferenceException,
                // which the catch reports as a failure.
                if (dt.Rows.Count > 0)
                {
                    // Example: a first cell of 3 gives Status "3". Callers must read the count
                    // from Status, not from a separate count field.
                    oRes.NotificationCountResponseDetails.Status = dt.Rows[0][0].ToString();
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "GetNotificationCount_ForUserAPI Request processed successfully.");
                }
                else
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetNotificationCount_ForUserAPI : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }

        #endregion getNewsNotificationCount_ForUserAPI

        #region clearNewsNotificationCountAPI

        /// <summary>
        /// Resets the notification count of the header's login. It uses the same request and
        /// response types as the count endpoints.
        /// </summary>
        public PelroRioGetNotificationCountResponse clearNewsNotificationCountAPI(PelroRioGetNotificationCountRequest GetNotificationCountRequest)
        {
            PelroRioGetNotificationCountResponse oNotificationCountResponse = null;
            ResponseDetailsDTO oResponseDetails = null;

            try
            {
                oNotificationCountResponse = new PelroRioGetNotificationCountResponse();
                oNotificationCountResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oNotificationCountResponse.NotificationCountResponseDetails = new GetNotificationCountResponseDetails();
                oResponseDetails = new ResponseDetailsDTO();

                oNotificationCountResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(GetNotificationCountRequest.PelroRioRequestHeader);

                FinIQAPIResponse oApiResponse = ValidateGetNewsNotificationCountAPIParameters(GetNotificationCountRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {

                    GlobalInternalStaticMethods.GetLoginGV(GetNotificationCountRequest.PelroRioRequestHeader.LoginID);

                    // Resolves to the private overload below, which takes the response by ref, not
                    // to the public one-argument method.
                    oApiResponse = clearNewsNotificationCount(ref oNotificationCountResponse, GetNotificationCountRequest);
                    if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                    {
                        oNotificationCountResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                        if (oApiResponse.ResponseMessage == "Rejected")
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "1000",
                                Description = "clearNewsNotificationCountAPI Request Failed",
                                Remark = " "
                            };
                        }
                        else
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "0000",
                                Description = "Success.",
                                Remark = "clearNewsNotificationCountAPI Request placed successfully.",
                            };

                        }
                    }
                }
                else
                {
                    oNotificationCountResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };

                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while clearNewsNotificationCountAPI : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                oNotificationCountResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                oResponseDetails = new ResponseDetailsDTO
                {
                    Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString(),
                    Description = ex.GetBaseException().Message,
                    Remark = ex.StackTrace
                };
            }
            finally
            {
                oNotificationCountResponse.NotificationCountResponseDetails.ResponseDetails = oResponseDetails;
                oNotificationCountResponse.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();

                GlobalInternalStaticMethods.LogResponseMessage(oLogger, oNotificationCountResponse, typeof(PelroRioGetNotificationCountResponse));
            }

            return oNotificationCountResponse;
        }

        /// <summary>
        /// Clears the count through ODB and writes "Success" into Status when the data layer
        /// reports true.
        /// </summary>
        private FinIQAPIResponse clearNewsNotificationCount(ref PelroRioGetNotificationCountResponse oRes, PelroRioGetNotificationCountRequest iReq)
        {
            try
            {
                // The login ID comes from the validated request header, so a caller can clear only
                // the count of the login named in its own header.
                if (ODB.clearNewsNotificationCount(iReq.PelroRioRequestHeader.LoginID))
                {
                    oRes.NotificationCountResponseDetails.Status = "Success";
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "clearNewsNotificationCountAPI Request processed successfully.");
                }
                else
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while clearNewsNotificationCountAPI : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
        }

        #endregion clearNewsNotificationCountAPI

        #region Set&GetNewsLikeAPI

        /// <summary>
        /// Returns the caller's like value, the total number of likes and the content products for
        /// one news item. The header is validated first, and getNewsLike does the lookups.
        /// </summary>
        public PelroRioGetNewsLikeResponse getNewsLikeAPI(PelroRioGetNewsLikeRequest GetNewsLikeRequest)
        {
            PelroRioGetNewsLikeResponse oNewsLikeResponse = null;
            ResponseDetailsDTO oResponseDetails = null;

            try
            {
                oNewsLikeResponse = new PelroRioGetNewsLikeResponse();
                oNewsLikeResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oNewsLikeResponse.GetNewsLikeResponseDetails = new GetNewsLikeResponseDetails();
                oResponseDetails = new ResponseDetailsDTO();

                oNewsLikeResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(GetNewsLikeRequest.PelroRioRequestHeader);

                FinIQAPIResponse oApiResponse = ValidateGetNewsLikeAPIParameters(GetNewsLikeRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {

                    GlobalInternalStaticMethods.GetLoginGV(GetNewsLikeRequest.PelroRioRequestHeader.LoginID);

                    // getNewsLike counts as a success when at least one of the two like queries
                    // returns a table, even an empty one.
                    oApiResponse = getNewsLike(ref oNewsLikeResponse, GetNewsLikeRequest);
                    if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                    {
                        oNewsLikeResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                        if (oApiResponse.ResponseMessage == "Rejected")
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "1000",
                                Description = "getNewsLikeAPI Request Failed",
                                Remark = " "
                            };
                        }
                        else
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "0000",
                                Description = "Success.",
                                Remark = "getNewsLikeAPI Request placed successfully.",
                            };

                        }
                    }
                }
                else
                {
                    oNewsLikeResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };

                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while getNewsLikeAPI : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                oNewsLikeResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                oResponseDetails = new ResponseDetailsDTO
                {
                    Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString(),
                    Description = ex.GetBaseException().Message,
                    Remark = ex.StackTrace
                };
            }
            finally
            {
                oNewsLikeResponse.GetNewsLikeResponseDetails.ResponseDetails = oResponseDetails;
                oNewsLikeResponse.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();

                GlobalInternalStaticMethods.LogResponseMessage(oLogger, oNewsLikeResponse, typeof(PelroRioGetNewsLikeResponse));
            }

            return oNewsLikeResponse;
        }

        /// <summary>
        /// Header-only validation used by getNewsLikeAPI, getNoOfNewsLikesAPI and getNewsLikeAPITP.
        /// </summary>
        private FinIQAPIResponse ValidateGetNewsLikeAPIParameters(PelroRioGetNewsLikeRequest iReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                FinIQAPIResponse oFinIQAPIResponse = ValidateRequestHeader(iReq.PelroRioRequestHeader, oLogger);
                if (oFinIQAPIResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY);
                }

                return oFinIQAPIResponse;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while ValidateGetNewsLikeAPIParameters : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Stricter lookup used by getNewsLikeAPITP: both the caller's like row and the count row
        /// must exist. Otherwise the request fails, and no content products are read.
        /// </summary>
        private FinIQAPIResponse getNewsLikeTP(ref PelroRioGetNewsLikeResponse oRes, PelroRioGetNewsLikeRequest iReq)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_getNewsLikeAPI(iReq.GetNewsLikeRequestDetails.News_ID, iReq.PelroRioRequestHeader.LoginID);
                DataTable dt2 = ODB.DB_getNoOfNewsLikesAPI(iReq.GetNewsLikeRequestDetails.News_ID);
                // A user who never liked the item has no row in dt, so this check sends the
                // request to the failure branch. A null table throws NullReferenceException and is
                // caught below.
                if (dt.Rows.Count > 0 && dt2.Rows.Count > 0)
                {
                    oRes.GetNewsLikeResponseDetails.Like_Value = dt.Rows[0][0].ToString();
                    oRes.GetNewsLikeResponseDetails.no_of_likes = dt2.Rows[0][0].ToString();
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "getNewsLikeTP Request processed successfully.");
                }
                else
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while getNewsLikeTP : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }

        /// <summary>
        /// Looser lookup used by getNewsLikeAPI: missing rows become null values instead of failing
        /// the request. Content products are added when the given ListName has any.
        /// </summary>
        private FinIQAPIResponse getNewsLike(ref PelroRioGetNewsLikeResponse oRes, PelroRioGetNewsLikeRequest iReq)
        {
            DataTable dt = null;
            DataTable dt2 = null;
            DataTable dt3 = new DataTable();
            try
            {
                dt = ODB.DB_getNewsLikeAPI(iReq.GetNewsLikeRequestDetails.News_ID, iReq.PelroRioRequestHeader.LoginID);
                dt2 = ODB.DB_getNoOfNewsLikesAPI(iReq.GetNewsLikeRequestDetails.News_ID);
                dt3 = ODB.Db_GetContentProducts(iReq.GetNewsLikeRequestDetails.ListName);

                // Fails only when the data layer returns no table for either like query; an empty
                // table still counts as a success.
                if ((dt != null) || (dt2 != null))
                {
                    // Example: a user with no like row but a count row of 12 gives Like_Value null
                    // and no_of_likes "12".
                    oRes.GetNewsLikeResponseDetails.Like_Value = (dt != null && dt.Rows.Count > 0) ? dt.Rows[0][0].ToString() : null;
                    oRes.GetNewsLikeResponseDetails.no_of_likes = (dt2 != null && dt2.Rows.Count > 0) ? dt2.Rows[0][0].ToString() : null;
                    // GetContentProductResponseDetails is set only when products exist, so an item
                    // whose list has none leaves that property as it was.
                    if (dt3 != null && dt3.Rows.Count > 0)
                    {
                        oRes.GetContentProductResponseDetails = dt3.ToList<GetContentProductResponse>().ToArray();
                    }
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "Get News Info. Request processed successfully.");
                }
                else
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while getNewsLike : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
                if (dt2 != null) { dt2.Dispose(); }
            }
        }

        /// <summary>
        /// Stores the caller's like value for one news item. The header is validated first, and
        /// setNewsLike makes the write.
        /// </summary>
        public PelroRioSetNewsLikeResponse setNewsLikeAPI(PelroRioSetNewsLikeRequest SetNewsLikeRequest)
        {
            PelroRioSetNewsLikeResponse oSetNewsLikeResponse = null;
            ResponseDetailsDTO oResponseDetails = null;

            try
            {
                oSetNewsLikeResponse = new PelroRioSetNewsLikeResponse();
                oSetNewsLikeResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oSetNewsLikeResponse.SetNewsLikeResponseDetails = new SetNewsLikeResponseDetails();
                oResponseDetails = new ResponseDetailsDTO();

                oSetNewsLikeResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(SetNewsLikeRequest.PelroRioRequestHeader);

                FinIQAPIResponse oApiResponse = ValidateSetNewsLikeAPIParameters(SetNewsLikeRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {

                    GlobalInternalStaticMethods.GetLoginGV(SetNewsLikeRequest.PelroRioRequestHeader.LoginID);

                    oApiResponse = setNewsLike(ref oSetNewsLikeResponse, SetNewsLikeRequest);
                    if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                    {
                        oSetNewsLikeResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                        if (oApiResponse.ResponseMessage == "Rejected")
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "1000",
                                Description = "setNewsLikeAPI Request Failed",
                                Remark = " "
                            };
                        }
                        else
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "0000",
                                Description = "Success.",
                                Remark = "setNewsLikeAPI Request placed successfully.",
                            };

                        }
                    }
                }
                else
                {
                    oSetNewsLikeResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };

                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while setNewsLikeAPI : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                oSetNewsLikeResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                oResponseDetails = new ResponseDetailsDTO
                {
                    Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString(),
                    Description = ex.GetBaseException().Message,
                    Remark = ex.StackTrace
                };
            }
            finally
            {
                oSetNewsLikeResponse.SetNewsLikeResponseDetails.ResponseDetails = oResponseDetails;
                oSetNewsLikeResponse.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();

                GlobalInternalStaticMethods.LogResponseMessage(oLogger, oSetNewsLikeResponse, typeof(PelroRioSetNewsLikeResponse));
            }

            return oSetNewsLikeResponse;
        }

        /// <summary>
        /// Header-only validation for setNewsLikeAPI, with the same success rewrite as the other
        /// validators.
        /// </summary>
        private FinIQAPIResponse ValidateSetNewsLikeAPIParameters(PelroRioSetNewsLikeRequest iReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                FinIQAPIResponse oFinIQAPIResponse = ValidateRequestHeader(iReq.PelroRioRequestHeader, oLogger);
                if (oFinIQAPIResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY);
                }

                return oFinIQAPIResponse;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while ValidateSetNewsLikeAPIParameters : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Writes the like for the header's login ID, so a caller can set a like only under the
        /// login named in its own header.
        /// </summary>
        private FinIQAPIResponse setNewsLike(ref PelroRioSetNewsLikeResponse oRes, PelroRioSetNewsLikeRequest iReq)
        {
            try
            {
                // The News_ID and Like_Value from the request body go straight to the data layer.
                // Any checks on their values are left to DB_setNewsLikeAPI.
                if (ODB.DB_setNewsLikeAPI(iReq.SetNewsLikeRequestDetails.News_ID, iReq.PelroRioRequestHeader.LoginID, iReq.SetNewsLikeRequestDetails.Like_Value))
                {
                    oRes.SetNewsLikeResponseDetails.Status = "Success";
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "setNewsLike Request processed successfully.");
                }
                else
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while setNewsLike : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the total like count of one news item. It shares the request and response types
        /// of getNewsLikeAPI, but getNoOfNewsLikes does the lookup.
        /// </summary>
        public PelroRioGetNewsLikeResponse getNoOfNewsLikesAPI(PelroRioGetNewsLikeRequest GetNewsLikeRequest)
        {
            PelroRioGetNewsLikeResponse oNewsLikeResponse = null;
            ResponseDetailsDTO oResponseDetails = null;

            try
            {
                oNewsLikeResponse = new PelroRioGetNewsLikeResponse();
                oNewsLikeResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oNewsLikeResponse.GetNewsLikeResponseDetails = new GetNewsLikeResponseDetails();
                oResponseDetails = new ResponseDetailsDTO();

                oNewsLikeResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(GetNewsLikeRequest.PelroRioRequestHeader);

                FinIQAPIResponse oApiResponse = ValidateGetNewsLikeAPIParameters(GetNewsLikeRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {

                    GlobalInternalStaticMethods.GetLoginGV(GetNewsLikeRequest.PelroRioRequestHeader.LoginID);

                    oApiResponse = getNoOfNewsLikes(ref oNewsLikeResponse, GetNewsLikeRequest);
                    if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                    {
                        oNewsLikeResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                        if (oApiResponse.ResponseMessage == "Rejected")
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "1000",
                                Description = "getNoOfNewsLikesAPI Request Failed",
                                Remark = " "
                            };
                        }
                        else
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "0000",
                                Description = "Success.",
                                Remark = "getNoOfNewsLikesAPI Request placed successfully.",
                            };

                        }
                    }
                }
                else
                {
                    oNewsLikeResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };

                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while getNoOfNewsLikesAPI : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                oNewsLikeResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                oResponseDetails = new ResponseDetailsDTO
                {
                    Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString(),
                    Description = ex.GetBaseException().Message,
                    Remark = ex.StackTrace
                };
            }
            finally
            {
                oNewsLikeResponse.GetNewsLikeResponseDetails.ResponseDetails = oResponseDetails;
                oNewsLikeResponse.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();

                GlobalInternalStaticMethods.LogResponseMessage(oLogger, oNewsLikeResponse, typeof(PelroRioGetNewsLikeResponse));
            }

            return oNewsLikeResponse;
        }

        /// <summary>
        /// Reads the like total for one news ID. A null table throws NullReferenceException, which
        /// the catch reports as a failure.
        /// </summary>
        private FinIQAPIResponse getNoOfNewsLikes(ref PelroRioGetNewsLikeResponse oRes, PelroRioGetNewsLikeRequest iReq)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_getNoOfNewsLikesAPI(iReq.GetNewsLikeRequestDetails.News_ID);
                if (dt.Rows.Count > 0)
                {
                    // The count text is returned in Like_Value. Example: a first cell of 12 gives
                    // Like_Value "12".
                    oRes.GetNewsLikeResponseDetails.Like_Value = dt.Rows[0][0].ToString();
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "getNoOfNewsLikes Request processed successfully.");
                }
                else
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while getNoOfNewsLikes : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }

        #endregion Set&GetNewsLikeAPI

        #region SaveProductListName

        /// <summary>
        /// Links a news item to a product list name through AddProduct. The header is copied but
        /// not validated before the write.
        /// </summary>
        public SaveProductListNameResponse SaveProductListName(SaveProductListNameRequest SaveProductListNameRequest)
        {

            SaveProductListNameResponse oSaveProductListNameResponse = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                GlobalInternalStaticMethods.LogRequestMessage(oLogger, SaveProductListNameRequest, typeof(SaveProductListNameRequestDTO));
                oSaveProductListNameResponse = new SaveProductListNameResponse();
                oSaveProductListNameResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oSaveProductListNameResponse.SaveProductListName = new SaveProductListNameResponseDTO();
                ResponseDetailsDTO oResponseDetails = new ResponseDetailsDTO();

                oSaveProductListNameResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(SaveProductListNameRequest.PelroRioRequestHeader);



                GlobalInternalStaticMethods.GetLoginGV(SaveProductListNameRequest.PelroRioRequestHeader.LoginID);

                // AddProduct sets SaveProductListName.Added to "TRUE" when the database write
                // succeeds.
                FinIQAPIResponse oApiResponse = AddProduct(ref oSaveProductListNameResponse, SaveProductListNameRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    oSaveProductListNameResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                    if (oApiResponse.ResponseMessage == "Rejected")
                    {
                        oResponseDetails = new ResponseDetailsDTO
                        {
                            Code = "1000",
                            Description = "Add to Product List Request Failed",
                            Remark = " "
                        };
                    }
                    else
                    {
                        oResponseDetails = new ResponseDetailsDTO
                        {
                            Code = "0000",
                            Description = "success.",
                            Remark = "Add to Product List Request placed successfully.",
                        };

                    }
                }
                else
                {
                    oSaveProductListNameResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while SaveProductListName : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                oSaveProductListNameResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

            }
            finally
            {
                oSaveProductListNameResponse.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();

                GlobalInternalStaticMethods.LogResponseMessage(oLogger, oSaveProductListNameResponse, typeof(PelroRioAddtoWatchListAPIRequestDTO));
            }
            return oSaveProductListNameResponse;
        }

        /// <summary>
        /// Passes the news ID and list name to DB_AddProduct, both converted with ToString.
        /// </summary>
        private FinIQAPIResponse AddProduct(ref SaveProductListNameResponse oRes, SaveProductListNameRequest iReq)
        {
            try
            {
                // A null News_Id or List_Name makes ToString throw NullReferenceException, which
                // the catch below returns as REQUEST_PROCESSING_FAILED.
                if (ODB.DB_AddProduct(iReq.SaveProductListName.News_Id.ToString(), iReq.SaveProductListName.List_Name.ToString()))
                {
                    oRes.SaveProductListName.Added = "TRUE";

                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "Product List Request processed successfully.");
                }
                else
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while AddProduct : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
        }

        #endregion SaveProductListName

        #region "GetEntityCode"
        /// <summary>
        /// Returns the first cell of the entity-code lookup for a login.
        /// </summary>
        public string GetEntityCode(string loginId)
        {
            try
            {
                // A login with no row makes Rows[0] throw IndexOutOfRangeException. That is caught
                // below, so callers get null both for an unknown login and for a database error.
                string eCode = ODB.DB_GetEntityCode(loginId).Rows[0][0].ToString();
                return eCode;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetEntityCode : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                // Returns null instead of throwing, so callers must check for null before using
                // the code.
                return null;
            }
        }
        #endregion

        #region GetUsersData

        /// <summary>
        /// Returns the users that DB_GetUsers lists for the login ID in the request body. This
        /// endpoint has no finally block, so its response gets no ResponseAt stamp and is not
        /// logged.
        /// </summary>
        public GetUsersResponse GetUsers(GetUsersRequest getUsersRequest)
        {
            GetUsersResponse oGetUsersResponse = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                GlobalInternalStaticMethods.LogRequestMessage(oLogger, getUsersRequest, typeof(GetUsersRequest));
                oGetUsersResponse = new GetUsersResponse();
                oGetUsersResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                ResponseDetailsDTO oResponseDetails = new ResponseDetailsDTO();

                oGetUsersResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(getUsersRequest.PelroRioRequestHeader);

                GlobalInternalStaticMethods.GetLoginGV(getUsersRequest.PelroRioRequestHeader.LoginID);

                // GetUsersData fills GetUsersResponseDTO with the mapped rows only when at least
                // one row comes back.
                FinIQAPIResponse oApiResponse = GetUsersData(ref oGetUsersResponse, getUsersRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    oGetUsersResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                    if (oApiResponse.ResponseMessage == "Rejected")
                    {
                        oResponseDetails = new ResponseDetailsDTO
                        {
                            Code = "1000",
                            Description = "Get Users data Request Failed",
                            Remark = " "
                        };
                    }
                    else
                    {
                        oResponseDetails = new ResponseDetailsDTO
                        {
                            Code = "0000",
                            Description = "success.",
                            Remark = "Get Users Request placed successfully.",
                        };

                    }
                }
                else
                {
                    oGetUsersResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };
                }
            }
            catch (Exception ex)
            {
                // If the exception came before oGetUsersResponse was created, this line itself
                // throws, because the response is still null.
                oGetUsersResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                ResponseDetailsDTO oResponseDetails = new ResponseDetailsDTO();
                oResponseDetails.Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString();
                oResponseDetails.Description = ex.GetBaseException().Message;
                oResponseDetails.Remark = ex.StackTrace;
            }
            return oGetUsersResponse;
        }

        /// <summary>
        /// Maps every user row to GetUsersResponseDTO. An empty or null result is reported as a
        /// failure.
        /// </summary>
        private FinIQAPIResponse GetUsersData(ref GetUsersResponse oRes, GetUsersRequest iReq)
        {
            DataTable dt = null;
            try
            {
                // The login ID comes from the request body, not the header. A null LoginId throws
                // on ToString and is reported through the catch.
                dt = ODB.DB_GetUsers(iReq.GetUsersRequestDTO.LoginId.ToString());
                if (dt != null && dt.Rows.Count > 0)
                {

                    oRes.GetUsersResponseDTO = dt.ToList<GetUsersResponseDTO>().ToArray();
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "Get GetUsersData Request processed successfully.");
                }
                else
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetUsersData : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }

        #endregion GetUsersData        

        #region GetCount
        /// <summary>
        /// Returns a single count for a login as text. It has no header and no validation, and
        /// reports the word "Failed" in place of the number when anything goes wrong.
        /// </summary>
        public GetCountResponse GetCount(GetCountRequest getUsersRequest)
        {
            DataTable dt = null;
            GetCountResponse oGetUsersResponse = new GetCountResponse();
            try
            {
                dt = ODB.DB_GetCount(getUsersRequest.LoginId);
                // The first cell becomes Count; a first cell of 5 gives "5". Zero rows or a null
                // table throws, and Count becomes "Failed".
                oGetUsersResponse.Count = dt.Rows[0][0].ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetCount : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                // Failures are signalled by this text in the same field that normally holds the
                // number, so a caller must check for "Failed" before parsing.
                oGetUsersResponse.Count = "Failed";
            }
            return oGetUsersResponse;
        }

        #endregion
        #region FetchNewsTP
        /// <summary>
        /// TP variant of FetchNewsDetails. It uses the TP request and response types, passes six
        /// filters to DB_FetchNewsDetailsTP, and adds no per-item like or product details.
        /// </summary>
        public PelroRioGetNewsResponseTPDTO FetchNewsDetailsTP(PelroRioGetNewsRequestTPDTO FetchNewsRequest)
        {
            PelroRioGetNewsResponseTPDTO oPelroRioGetNewsResponse = null;
            ResponseDetailsDTO oResponseDetails = null;

            try
            {
                oPelroRioGetNewsResponse = new PelroRioGetNewsResponseTPDTO();
                oPelroRioGetNewsResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oPelroRioGetNewsResponse.ListFetchNewsDetailsResponse = new ListFetchNewsDetailsResponseTP();
                oResponseDetails = new ResponseDetailsDTO();

                oPelroRioGetNewsResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(FetchNewsRequest.PelroRioRequestHeader);

                // Same header-only validation as FetchNewsDetails, applied to the TP request type.
                FinIQAPIResponse oApiResponse = ValidateTradeWorkflowAPIRequestParametersTP(FetchNewsRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {

                    GlobalInternalStaticMethods.GetLoginGV(FetchNewsRequest.PelroRioRequestHeader.LoginID);

                    // The worker fills ListFetchNewsDetailsResponse.items with
                    // DC_FetchNewsDetailsResponseTP rows when any are found.
                    oApiResponse = GetNewsDetailsInfoTP(ref oPelroRioGetNewsResponse, FetchNewsRequest);
                    if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                    {
                        oPelroRioGetNewsResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                        if (oApiResponse.ResponseMessage == "Rejected")
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "1000",
                                Description = "Fetch News Details Request Failed",
                                Remark = " "
                            };
                        }
                        else
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "0000",
                                Description = "Success.",
                                Remark = "Fetch News Details Request placed successfully.",
                            };

                        }
                    }
                }
                else
                {
                    oPelroRioGetNewsResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };

                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while FetchNewsDetailsTP : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                oPelroRioGetNewsResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                oResponseDetails = new ResponseDetailsDTO
                {
                    Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString(),
                    Description = ex.GetBaseException().Message,
                    Remark = ex.StackTrace
                };
            }
            finally
            {
                oPelroRioGetNewsResponse.ListFetchNewsDetailsResponse.ResponseDetails = oResponseDetails;
                oPelroRioGetNewsResponse.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();

                GlobalInternalStaticMethods.LogResponseMessage(oLogger, oPelroRioGetNewsResponse, typeof(PelroRioGetNewsResponseTPDTO));

            }

            return oPelroRioGetNewsResponse;
        }

        /// <summary>
        /// Runs the six-filter TP query and maps every row directly, with no per-item extra
        /// queries, so its cost does not grow with extra lookups per row.
        /// </summary>
        private FinIQAPIResponse GetNewsDetailsInfoTP(ref PelroRioGetNewsResponseTPDTO oRes, PelroRioGetNewsRequestTPDTO iReq)
        {

            DataTable dt = null;
            // As in GetNewsDetailsInfo, these Trim calls run before the try, so a null filter
            // field throws NullReferenceException to FetchNewsDetailsTP's catch.
            var valid_from = iReq.FetchNewsDetailsRequest.ValidFrom.Trim();
            var valid_till = iReq.FetchNewsDetailsRequest.ValidTill.Trim();
            var noofrecords = iReq.FetchNewsDetailsRequest.NoOfRecords.Trim();
            var news_ID = iReq.FetchNewsDetailsRequest.News_ID.Trim();
            var news_publish_at = iReq.FetchNewsDetailsRequest.News_Publish_At.Trim();
            var tags = iReq.FetchNewsDetailsRequest.Tags.Trim();
            try
            {
                // Zero rows or a null table is reported as REQUEST_PROCESSING_FAILED, not as an
                // empty list.
                dt = ODB.DB_FetchNewsDetailsTP(valid_from, valid_till, news_publish_at, noofrecords, news_ID, tags);
                if (dt != null && dt.Rows.Count > 0)
                {

                    oRes.ListFetchNewsDetailsResponse.items = dt.ToList<DC_FetchNewsDetailsResponseTP>().ToArray();
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY, "News Details Info Request processed successfully.");
                }
                else
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetNewsDetailsInfoTP : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                return new FinIQAPIResponse(PelroRioProcessStatus.Failed, PelroRioResponseCode.REQUEST_PROCESSING_FAILED, ex.GetBaseException().Message);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }

        }

        #endregion FetchNewsTP

        #region Set&GetNewsLikeAPITP

        /// <summary>
        /// TP variant of getNewsLikeAPI. It validates the header with the shared validator and uses
        /// getNewsLikeTP, which fails unless both the caller's like row and the count row exist.
        /// </summary>
        public PelroRioGetNewsLikeResponse getNewsLikeAPITP(PelroRioGetNewsLikeRequest GetNewsLikeRequest)
        {
            PelroRioGetNewsLikeResponse oNewsLikeResponse = null;
            ResponseDetailsDTO oResponseDetails = null;

            try
            {
                oNewsLikeResponse = new PelroRioGetNewsLikeResponse();
                oNewsLikeResponse.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
                oNewsLikeResponse.GetNewsLikeResponseDetails = new GetNewsLikeResponseDetails();
                oResponseDetails = new ResponseDetailsDTO();

                oNewsLikeResponse.PelroRioResponseHeader = ODB.GetResponseHeaderFromRequest(GetNewsLikeRequest.PelroRioRequestHeader);

                FinIQAPIResponse oApiResponse = ValidateGetNewsLikeAPIParameters(GetNewsLikeRequest);
                if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                {

                    GlobalInternalStaticMethods.GetLoginGV(GetNewsLikeRequest.PelroRioRequestHeader.LoginID);

                    // getNewsLikeTP does not read content products, so
                    // GetContentProductResponseDetails stays unset in this endpoint's response.
                    oApiResponse = getNewsLikeTP(ref oNewsLikeResponse, GetNewsLikeRequest);
                    if (oApiResponse.Status == PelroRioProcessStatus.Succeed)
                    {
                        oNewsLikeResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Succeed.ToString();
                        if (oApiResponse.ResponseMessage == "Rejected")
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "1000",
                                Description = "getNewsLikeAPITP Request Failed",
                                Remark = " "
                            };
                        }
                        else
                        {
                            oResponseDetails = new ResponseDetailsDTO
                            {
                                Code = "0000",
                                Description = "Success.",
                                Remark = "getNewsLikeAPITP Request placed successfully.",
                            };

                        }
                    }
                }
                else
                {
                    oNewsLikeResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();

                    oResponseDetails = new ResponseDetailsDTO
                    {
                        Code = oApiResponse.Code,
                        Description = oApiResponse.ResponseMessage,
                    };

                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while getNewsLikeAPITP : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                oNewsLikeResponse.PelroRioResponseHeader.Status = PelroRioProcessStatus.Failed.ToString();
                oResponseDetails = new ResponseDetailsDTO
                {
                    Code = PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString(),
                    Description = ex.GetBaseException().Message,
                    Remark = ex.StackTrace
                };
            }
            finally
            {
                oNewsLikeResponse.GetNewsLikeResponseDetails.ResponseDetails = oResponseDetails;
                oNewsLikeResponse.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();

                GlobalInternalStaticMethods.LogResponseMessage(oLogger, oNewsLikeResponse, typeof(PelroRioGetNewsLikeResponse));

            }

            return oNewsLikeResponse;
        }

        /// <summary>
        /// Header-only validation with the same success rewrite as
        /// ValidateGetNewsLikeAPIParameters; on failure it returns the header check's result
        /// unchanged.
        /// </summary>
        private FinIQAPIResponse ValidateGetNewsLikeAPIParametersTP(PelroRioGetNewsLikeRequest iReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                FinIQAPIResponse oFinIQAPIResponse = ValidateRequestHeader(iReq.PelroRioRequestHeader, oLogger);
                if (oFinIQAPIResponse.Status == PelroRioProcessStatus.Succeed)
                {
                    return new FinIQAPIResponse(PelroRioProcessStatus.Succeed, PelroRioResponseCode.REQUEST_PROCESSED_SUCCESSFULLY);
                }

                return oFinIQAPIResponse;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while ValidateGetNewsLikeAPIParametersTP : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion Set&GetNewsLikeAPITP
    }
}
