/*
 * Exposes ELN RFQ service operations as thin wrappers over the DB_ELNRFQ data layer and the
 * PelroRioApp_NotificationService mail sender. Each call creates its own data-layer or
 * notification object, forwards its arguments unchanged, turns any returned DataTable into a
 * contract array through the ToList extension, and brackets the work with begin and end debug
 * markers on the oLogger member. Failures are logged and rethrown as PelroRioServiceException with
 * the original exception inside. Two one-way mail methods read retry settings per entity first.
 * The BEN and PHX insert methods can also pass the new RFQ IDs to SendRFQIDToFIX on a separate
 * thread after the insert returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelroRio.NDLib.Core.Com;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System.Data;
using System.Threading;
using PelroRio.Services.ELNRFQ.DB_Provider;
using PelroRio.SVCLib.Core.LSS;
using Telerik.Web.UI;
using System.Web.Script.Serialization;
using System.Web;



namespace PelroRio.Services.ELNRFQ
{
    public partial class ELNRFQ : IELNRFQ
    {
        /// <summary>
        /// Returns the price rows that the database reports for this RFQ ID within the given
        /// timeout string. An empty table gives an empty array, not null. Any failure is logged and
        /// rethrown as PelroRioServiceException.
        /// </summary>
        public ELNPriceDetails[] CheckForAsyncPriceResponsewithMailForSolo(string strRFQID, string strTimeout)
        {
            // Both locals are declared outside the try so the finally block can reach the table
            // and dispose it on success and on failure.
            DB_ELNRFQ objELN_RFQ_DAL = null;
            DataTable objdt = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                objdt = objELN_RFQ_DAL.DB_CheckForAsyncPriceResponsewithMailForSolo(strRFQID, strTimeout);
                // The array is fully built before the return leaves the try, so disposing the
                // table in the finally block cannot affect the returned contracts.
                return objdt.ToList<ELNPriceDetails>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                // The original exception is kept as the inner exception, and the text names the
                // method so the caller can tell which operation failed.
                throw new PelroRioServiceException(oEx, "Error occurred at CheckForAsyncPriceResponsewithMailForSolo() ");
            }
            finally
            {
                if (objdt != null)
                    objdt.Dispose();

                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same pattern as the solo price check but calls the upfront query. The DataTable goes
        /// straight into the conversion and is never held in a local, so this method does not
        /// dispose it.
        /// </summary>
        public ELNPriceDetails[] CheckForAsyncAccUpfrontResponsewithMail_Rewrite(string strRFQID, string strTimeout)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                return objELN_RFQ_DAL.DB_CheckForAsyncAccUpfrontResponsewithMail_Rewrite(strRFQID, strTimeout).ToList<ELNPriceDetails>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at Web_Get_Ralvotia_RFQ() ");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Strike variant of the async response check. It is keyed by a quote ID rather than an RFQ
        /// ID, and that ID is passed to the data layer unchanged along with the timeout string.
        /// </summary>
        public ELNPriceDetails[] CheckForAsyncAccStrikeResponsewithMail_Rewrite(string strQuote_ID, string strTimeout)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                return objELN_RFQ_DAL.DB_CheckForAsyncAccStrikeResponsewithMail_Rewrite(strQuote_ID, strTimeout).ToList<ELNPriceDetails>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "CheckForAsyncAccStrikeResponsewithMail_Rewrite()");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



        #region NPC
        /// <summary>
        /// Stores default settings from an XML note string for the given entity, login, application
        /// and setting type. The bool result comes straight from the data layer and is not checked
        /// or changed here.
        /// </summary>
        public bool Insert_EQO_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();
                return objELN_RFQ_DAL.DB_Insert_EQO_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID, Login_Id, Application_ID, Setting_Type, Created_By);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Insert_EQO_DefaultSettings()");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion


        #region NPC Code

        /// <summary>
        /// Reads the schema rows of the named user-defined type and maps each row to a
        /// UDT_EQORFQ_DC entry.
        /// </summary>
        public UDT_EQORFQ_DC[] GetUDTSchemaForEQO(string I_sUDTName)
        {
            DataTable objdtSchemaDetails = null;
            DB_ELNRFQ objELN_RFQ_DAL = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                objdtSchemaDetails = objELN_RFQ_DAL.DB_GetUDTSchema(I_sUDTName);
                return objdtSchemaDetails.ToList<UDT_EQORFQ_DC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);

                throw new PelroRioServiceException(oEx, "Error occurred at GetUDTSchemaForEQO() ");
            }
            finally
            {
                // The data-layer reference is cleared before the table is disposed. The two steps
                // do not depend on each other, so their order does not matter.
                objELN_RFQ_DAL = null;

                if (objdtSchemaDetails != null)
                    objdtSchemaDetails.Dispose();

                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion NPC end



        #region NPC ???????
        /// <summary>
        /// Sends a mail that carries both a file path and inline image details. The ErrorDetailsDC
        /// returned by the notification service is handed back to the caller as it is, so errors
        /// reported that way are not turned into exceptions here.
        /// </summary>
        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_imageContent(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, string FilePath, MailImageDetailsDC[] oImageDetails)
        {
            PelroRioApp_NotificationService objNotificationService = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objNotificationService = new PelroRioApp_NotificationService();
                return objNotificationService.Notify_ToDealerDeskGroupEmailID_imageContent(I_EntityId, I_LoginId, sToEmailId, NotifyMessage, sNotifySubject, FilePath, oImageDetails);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Notify_ToDealerDeskGroupEmailID_imageContent()");
            }
            finally
            {
                objNotificationService = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// To Notify Email
        /// </summary>
        /// <param name="I_EntityId"></param>
        /// <param name="I_LoginId"></param>
        /// <param name="sToEmailId"></param>
        /// <param name="NotifyMessage"></param>
        /// <param name="sNotifySubject"></param>
        /// <returns></returns>
        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject)
        {
            // Delegates to the notification service without images or attachments, so only the
            // recipient, message and subject reach the mail.
            PelroRioApp_NotificationService objNotificationService = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objNotificationService = new PelroRioApp_NotificationService();
                return objNotificationService.Notify_ToDealerDeskGroupEmailID(I_EntityId, I_LoginId, sToEmailId, NotifyMessage, sNotifySubject);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at Notify_ToDealerDeskGroupEmailID()");
            }
            finally
            {
                objNotificationService = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// A void fire-and-forget variant. Unlike its neighbours it writes no begin or end debug
        /// markers, and it reads the retry settings before making a single send attempt.
        /// </summary>
        public void Notify_ToDealerDeskGroupEmailID_OneWay(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject)
        {
            PelroRioApp_NotificationService objNotificationService = null;
            try
            {
                // This data-layer object is scoped inside the try, so the finally block only
                // releases the notification service.
                DB_ELNRFQ objELN_RFQ_DAL = null;

                objNotificationService = new PelroRioApp_NotificationService();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                int i = 0;

                int iRetryCount = 0;

                int iSleepTime = 0;

                // Both settings are looked up for the caller's entity with "0" as the fallback. A
                // value that is not numeric makes Convert.ToInt32 throw, and the outer catch then
                // wraps that exception.
                iRetryCount = Convert.ToInt32(objELN_RFQ_DAL.GetConfigValueService("EQC_QuoteEmailSendRetryCount", I_EntityId, "0"));
                iSleepTime = Convert.ToInt32(objELN_RFQ_DAL.GetConfigValueService("EQC_QuoteEmailSendRetryDelayTime", I_EntityId, "0"));

                try
                {
                    // Only one attempt is made here, and the returned ErrorDetailsDC is discarded.
                    // Errors reported only through that return value therefore go unseen.
                    objNotificationService.Notify_ToDealerDeskGroupEmailID(I_EntityId, I_LoginId, sToEmailId, NotifyMessage, sNotifySubject);
                }
                catch (Exception oEx)
                {
                    // i is always 0 at this point. A retry count of 0, 3 or any other value of at
                    // least 0 makes the failure get logged and rethrown; only a negative count
                    // lets the exception pass without notice.
                    if (i <= iRetryCount)
                    {
                        oLogger.LogErrorMessage(oEx.Message);
                        throw new PelroRioServiceException(oEx, "Error occurred at Notify_ToDealerDeskGroupEmailID_OneWay()");
                    }
                }

            }
            catch (Exception oEx)
            {
                // Wraps everything thrown inside, including the service exception from the inner
                // catch, so callers receive a nested PelroRioServiceException.
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                objNotificationService = null;
            }

        }
        #endregion NPC End


        #region Get share details for combo box
        /// <summary>
        /// To Get share details for share names combobox
        /// </summary>
        /// <returns></returns>
        public RadComboBoxData GetSharesInfo(RadComboBoxContext context)
        {
            // The table is declared outside the try so the finally block can dispose it whatever
            // happens.
            DataTable dt = null;
            DB_ELNRFQ objELN_RFQ_DAL = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();
                RadComboBoxData radcmbData = new RadComboBoxData();
                object obj;
                obj = context;
                // The context is read as a string-to-object dictionary. A key that is absent
                // throws KeyNotFoundException, and a null value throws NullReferenceException on
                // ToString. Both are logged and wrapped by the catch below.
                string Identifier = ((Dictionary<string, object>)context)["Text"].ToString();
                string sExchange = ((Dictionary<string, object>)context)["sExchange"].ToString();
                string iMarketype = ((Dictionary<string, object>)context)["iMarketype"].ToString();
                string iShareVAl = ((Dictionary<string, object>)context)["iShareVAl"].ToString();
                string ProductForShare = ((Dictionary<string, object>)context)["ProductForShare"].ToString();
                string EntityName = ((Dictionary<string, object>)context)["EntityName"].ToString();
                // The arguments go in a different order from the one they are read in: market
                // type, exchange, search text, share value, product, entity. Keep this order if
                // the data-layer signature changes.
                dt = objELN_RFQ_DAL.Db_Get_Share_Details_Like_Active(iMarketype, sExchange, Identifier, iShareVAl, ProductForShare, EntityName);
                List<RadComboBoxItemData> items = new List<RadComboBoxItemData>();
                // The loop runs from 0 to Count - 1 inclusive, so a table with no rows gives an
                // empty Items array rather than null.
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    RadComboBoxItemData gg = new RadComboBoxItemData();
                    gg.Text = dt.Rows[i]["LongName"].ToString();
                    gg.Value = dt.Rows[i]["Code"].ToString();
                    // Each item carries a one-entry dictionary that maps the display name to the
                    // code. For a row with LongName "L1" and Code "C1", the item gets Text "L1",
                    // Value "C1" and Attributes {"L1": "C1"}.
                    gg.Attributes = new Dictionary<string, object>() { { dt.Rows[i]["LongName"].ToString(), dt.Rows[i]["Code"].ToString() } };
                    items.Add(gg);
                }
                // Items are copied into an array only after every row has been read, so a failure
                // partway through returns no partial list.
                radcmbData.Items = items.ToArray();
                return radcmbData;

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at GetSharesNames()");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();

                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        #endregion


        #region NPC - Async IMages Email

        /// <summary>
        /// Image-only variant: the mail gets inline images but no file path argument. The returned
        /// ErrorDetailsDC passes through unchanged.
        /// </summary>
        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_imageContentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, MailImageDetailsDC[] oImageDetails)
        {
            PelroRioApp_NotificationService objNotificationService = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objNotificationService = new PelroRioApp_NotificationService();
                return objNotificationService.Notify_ToDealerDeskGroupEmailID_imageContentOnly(I_EntityId, I_LoginId, sToEmailId, NotifyMessage, sNotifySubject, oImageDetails);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Notify_ToDealerDeskGroupEmailID_imageContentOnly()");
            }
            finally
            {
                objNotificationService = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }


        /// <summary>
        /// Attachment-only variant: a file path but no image details. The result of the
        /// notification service is returned as it is.
        /// </summary>
        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_fileAttachmentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, string FilePath)
        {
            PelroRioApp_NotificationService objNotificationService = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objNotificationService = new PelroRioApp_NotificationService();
                return objNotificationService.Notify_ToDealerDeskGroupEmailID_fileAttachmentOnly(I_EntityId, I_LoginId, sToEmailId, NotifyMessage, sNotifySubject, FilePath);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Notify_ToDealerDeskGroupEmailID_fileAttachmentOnly()");
            }
            finally
            {
                objNotificationService = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        #endregion


        #region NPC Code - Review screen updateable grid binding
        /// <summary>
        /// Loads the RFQ rows for a product and RFQ ID and maps each one to RFQDetails_DC for the
        /// review grid.
        /// </summary>
        public RFQDetails_DC[] Get_RFQDetails(string strProd, string strRFQ)
        {
            DataTable objdtRFQDetails = null;
            DB_ELNRFQ objELN_RFQ_DAL = null;


            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                objdtRFQDetails = objELN_RFQ_DAL.DB_Get_RFQDetails(strProd, strRFQ);

                return objdtRFQDetails.ToList<RFQDetails_DC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at Get_RFQDetails()");
            }
            finally
            {
                if (objdtRFQDetails != null)
                    objdtRFQDetails.Dispose();

                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion


        #region IDAM Code



        /// <summary>
        /// Reads link or provider status rows for the entity and product, one LinkProviderStatusDC
        /// per row.
        /// </summary>
        public LinkProviderStatusDC[] Chk_ServerUPDOWN(string BCEntityID, string Product)
        {
            DataTable objdtstatus = null;
            DB_ELNRFQ objELN_RFQ_DAL = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                objdtstatus = objELN_RFQ_DAL.Db_Chk_ServerUPDOWN(BCEntityID, Product);

                return objdtstatus.ToList<LinkProviderStatusDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at Chk_ServerUPDOWN() ");
            }
            finally
            {
                if (objdtstatus != null)
                    objdtstatus.Dispose();

                objELN_RFQ_DAL = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Looks up RFQs that share a common RFQ ID. The sibling methods below do the same per
        /// product family, each with its own query and contract type.
        /// </summary>
        public RFQDC[] Get_RFQ_CommonRFQID(string CommonRFQID)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                return objELN_RFQ_DAL.DB_Get_RFQ_CommonRFQID(CommonRFQID).ToList<RFQDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at Get_RFQ_CommonRFQID() ");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the DRAFCN rows for a common RFQ ID. The BEN lookup further down calls this same
        /// query.
        /// </summary>
        public ProductBasedDRAFCNRFQDC[] Get_RFQDRAFCN_CommonRFQID(string CommonRFQID)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                return objELN_RFQ_DAL.DB_Get_RFQDRAFCN_CommonRFQID(CommonRFQID).ToList<ProductBasedDRAFCNRFQDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at Get_RFQDRAFCN_CommonRFQID() ");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



        /// <summary>
        /// Accumulator and decumulator lookup by common RFQ ID, mapped to
        /// ProductBasedAccumDecumRFQDC.
        /// </summary>
        public ProductBasedAccumDecumRFQDC[] Get_RFQACCDECC_CommonRFQID(string CommonRFQID)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                return objELN_RFQ_DAL.DB_Get_RFQACCDECC_CommonRFQID(CommonRFQID).ToList<ProductBasedAccumDecumRFQDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at Get_RFQACCDECC_CommonRFQID() ");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Options lookup by common RFQ ID, mapped to grid rows of type EQOGridDC.
        /// </summary>
        public EQOGridDC[] GetOptions_RFQ_CommonRFQID(string CommonRFQID)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                return objELN_RFQ_DAL.DB_GetOptions_RFQ_CommonRFQID(CommonRFQID).ToList<EQOGridDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at GetOptions_RFQ_CommonRFQID() ");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the portfolio rows for one customer ID, each mapped to ELIPortfolioDC.
        /// </summary>
        public ELIPortfolioDC[] ELIPortfolio(string CustomerId)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                return objELN_RFQ_DAL.Db_ELIPortfolio(CustomerId).ToList<ELIPortfolioDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at ELIPortfolio() ");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Portfolio lookup filtered by facility description, currency and customer. The three
        /// values are passed to the data layer in the same order they arrive.
        /// </summary>
        public ELISSIPortfolioDC[] ELISSI_Portfolio(string Facility_Description, string SICurrency, string CustomerId)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                return objELN_RFQ_DAL.Db_ELISSI_Portfolio(Facility_Description, SICurrency, CustomerId).ToList<ELISSIPortfolioDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at ELISSI_Portfolio() ");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Reads the order details for an RFQ. The table is disposed in finally after the array has
        /// been built.
        /// </summary>
        public SubmitOrderDetailsDC[] Get_ELN_Submit_Order_Details(string RFQID)
        {
            DataTable objdtResult = null;
            DB_ELNRFQ objELN_RFQ_DAL = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();


                objdtResult = objELN_RFQ_DAL.Db_Get_ELN_Submit_Order_Details(RFQID);
                return objdtResult.ToList<SubmitOrderDetailsDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);

                throw new PelroRioServiceException(oEx, "Error occurred at Get_ELN_Submit_Order_Details() ");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                if (objdtResult != null)
                    objdtResult.Dispose();

                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion IDAM End

        #region DRAFCN specific service methods

        /// <summary>
        /// DRAFCN order details for an RFQ ID, following the same read, map and dispose steps as
        /// the ELN version.
        /// </summary>
        public DRAFCNSubmitOrderDetailsDC[] Get_DRAFCN_Submit_Order_Details(string RFQID)
        {
            DataTable objdtResult = null;
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();


                objdtResult = objELN_RFQ_DAL.DB_Get_DRAFCN_Submit_Order_Details(RFQID);
                return objdtResult.ToList<DRAFCNSubmitOrderDetailsDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);

                throw new PelroRioServiceException(oEx, "Error occurred at Get_DRAFCN_Submit_Order_Details() ");
            }
            finally
            {
                if (objdtResult != null)
                    objdtResult.Dispose();
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Accumulator and decumulator order details for an RFQ ID, mapped to
        /// AccDacSubmitOrderDetailsDC.
        /// </summary>
        public AccDacSubmitOrderDetailsDC[] Get_AccDac_Submit_Order_Details(string RFQID)
        {
            DataTable objdtResult = null;
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();


                objdtResult = objELN_RFQ_DAL.DB_Get_AccDac_Submit_Order_Details(RFQID);
                return objdtResult.ToList<AccDacSubmitOrderDetailsDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);

                throw new PelroRioServiceException(oEx, "Error occurred at Get_AccDac_Submit_Order_Details() ");
            }
            finally
            {
                if (objdtResult != null)
                    objdtResult.Dispose();
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Options order details for an RFQ ID, mapped to EQOSubmitOrderDetailsDC.
        /// </summary>
        public EQOSubmitOrderDetailsDC[] Get_EQO_Submit_Order_Details(string RFQID)
        {
            DataTable objdtResult = null;
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();


                objdtResult = objELN_RFQ_DAL.DB_Get_EQO_Submit_Order_Details(RFQID);
                return objdtResult.ToList<EQOSubmitOrderDetailsDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);

                throw new PelroRioServiceException(oEx, "Error occurred at Get_EQO_Submit_Order_Details() ");
            }
            finally
            {
                if (objdtResult != null)
                    objdtResult.Dispose();
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion

        #region NPC Code for Payment frequency binding in grid

        /// <summary>
        /// Returns the data layer's string result for the RFQ and product as it is. Any meaning of
        /// that string is decided there, not here.
        /// </summary>
        public string ValidateRFQPrice(string strRFQID, string product)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();
                return objELN_RFQ_DAL.DB_ValidateRFQPrice(strRFQID, product);

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);

                throw new PelroRioServiceException(oEx, "Error occurred at ValidateRFQPrice() ");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion NPC

        /// <summary>
        /// Sends the image-and-file mail with retries. Unlike the method above, a failure after all
        /// retries ends quietly; only errors in setup or configuration reach the caller as
        /// PelroRioServiceException.
        /// </summary>
        public void Notify_ToDealerDeskGroupEmailID_imageContent_oneWay(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, string FilePath, MailImageDetailsDC[] oImageDetails)
        {
            PelroRioApp_NotificationService objNotificationService = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objNotificationService = new PelroRioApp_NotificationService();

                DB_ELNRFQ objELN_RFQ_DAL = null;
                objELN_RFQ_DAL = new DB_ELNRFQ();

                int iRetryCount = 0;

                int iSleepTime = 0;

                // The retry count and the delay between attempts are read per entity, with "0" as
                // the fallback for both.
                iRetryCount = Convert.ToInt32(objELN_RFQ_DAL.GetConfigValueService("EQC_QuoteEmailSendRetryCount", I_EntityId, "0"));
                iSleepTime = Convert.ToInt32(objELN_RFQ_DAL.GetConfigValueService("EQC_QuoteEmailSendRetryDelayTime", I_EntityId, "0"));

                int i = 0;

                // Trace with a retry count of 2: attempts fail at i = 0, 1 and 2, each followed by
                // a sleep and an increment; the fourth failure sees i = 3 > 2 and stops. That is
                // count + 2 attempts and count + 1 sleeps, so a count of 0 still gives two
                // attempts.
                while (true)
                {
                    try
                    {
                        objNotificationService.Notify_ToDealerDeskGroupEmailID_imageContent(I_EntityId, I_LoginId, sToEmailId, NotifyMessage, sNotifySubject, FilePath, oImageDetails);
                        // The loop ends on the first send that does not throw. The ErrorDetailsDC
                        // it returns is discarded.
                        break;
                    }
                    catch (Exception)
                    {
                        // Once the count is used up the loop just breaks. The last exception is
                        // dropped, and the method returns normally without logging that exception.
                        if (i > iRetryCount)
                        {
                            break;
                        }
                        oLogger.WriteMethodBeginDebugSymbol();
                        // Thread.Sleep takes milliseconds and blocks the calling thread. With a
                        // delay of 500 and a count of 2, the caller waits at least 1500 ms before
                        // giving up.
                        System.Threading.Thread.Sleep(iSleepTime);
                        i = i + 1;

                    }
                }

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Notify_ToDealerDeskGroupEmailID_imageContent_oneWay()");
            }
            finally
            {
                objNotificationService = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }



        #region DRAFCN specific service methods - BEN

        /// <summary>
        /// BEN lookups read the DRAFCN common-RFQ query and return the DRAFCN contract type. Any
        /// change to that query or type affects both methods.
        /// </summary>
        public ProductBasedDRAFCNRFQDC[] Get_RFQBEN_CommonRFQID(string CommonRFQID)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                return objELN_RFQ_DAL.DB_Get_RFQDRAFCN_CommonRFQID(CommonRFQID).ToList<ProductBasedDRAFCNRFQDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at Get_RFQBEN_CommonRFQID() ");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Inserts BEN RFQ rows and returns the ID string from the data layer. When the FIX setting
        /// is on, it also starts a thread that passes those IDs on without waiting for it.
        /// </summary>
        public string Insert_Dt_BEN_RFQ(BENRFQDC[] dtRFQData)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();
                string sRFQIds = string.Empty;

                // The insert finishes before the FIX check. Any exception raised after this point
                // therefore reaches the caller even though the rows are already stored.
                sRFQIds = objELN_RFQ_DAL.DB_Insert_dt_BENRFQ(dtRFQData);

                #region NPC Code
                try
                {
                    // The setting is read on every call, so changing it takes effect on the next
                    // insert without a restart. When it is false, no thread is created.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0, ""))
                    {
                        // dtRFQData[0] is read inside the lambda on the new thread, so an empty
                        // array fails there, not in this method. Exceptions on that thread are not
                        // caught by the surrounding try blocks; they are logged on that thread.
                        // The caller gets the IDs without waiting for the FIX send.
                        Thread SendFIXMessage = new Thread(new ThreadStart(() =>
                        {
                            try
                            {
                                SendRFQIDToFIX(null, dtRFQData[0].ER_PP_ID.ToString(), "BEN", sRFQIds);
                            }
                            catch (Exception oFIXEx)
                            {
                                oLogger.LogErrorMessage("Error occurred While calling EQC FIX Service from RequestQuoteFIX for BEN " + oFIXEx.Message);
                            }
                        }));
                        // A thread created this way is a foreground thread by default, so it can
                        // keep the process alive until the FIX call returns.
                        SendFIXMessage.Start();
                    }
                }
                catch (Exception ex)
                {
                    // This catches only failures from reading the setting or starting the thread.
                    // They are rethrown with a BEN-specific message, and the outer catch then
                    // wraps them once more.
                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for BEN " + ex.Message, ex);
                }

                #endregion


                // sRFQIds is not changed after the thread is created, so the thread and the caller
                // see the same ID string.
                return sRFQIds;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at Insert_Dt_BEN_RFQ() ");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region DRAFCN specific service methods - BEN
        /// <summary>
        /// Loads the BEN RFQ list for a template, user and trade date. The ten arguments are passed
        /// to the data layer in the order they arrive, and the rows are mapped to the DRAFCN
        /// contract type.
        /// </summary>
        public ProductBasedDRAFCNRFQDC[] Get_ProductBased_BEN_RFQ(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginName, string strRFQId, string strExpandAll, string branch_entity)
        {
            DataTable objdtResult = null;
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();


                objdtResult = objELN_RFQ_DAL.DB_Get_ProductBased_BEN_RFQ(strTemplateName, strUserName, strTradeDate, strRowCount, strMode, strPrdCode, strLoginName, strRFQId, strExpandAll, branch_entity);
                return objdtResult.ToList<ProductBasedDRAFCNRFQDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);

                throw new PelroRioServiceException(oEx, "Error occurred at Get_ProductBased_BEN_RFQ() ");
            }
            finally
            {
                if (objdtResult != null)
                    objdtResult.Dispose();

                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion


        #region DRAFCN specific service methods

        /// <summary>
        /// PHX lookup that calls the DRAFCN common-RFQ query but maps the rows to
        /// ProductBasedPHXRFQDC, so the columns must suit both contract types.
        /// </summary>
        public ProductBasedPHXRFQDC[] Get_RFQPHX_CommonRFQID(string CommonRFQID)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();

                return objELN_RFQ_DAL.DB_Get_RFQDRAFCN_CommonRFQID(CommonRFQID).ToList<ProductBasedPHXRFQDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at Get_RFQPHX_CommonRFQID() ");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// PHX version of the BEN insert: the rows are stored first, then the IDs may be sent to
        /// FIX on a separate thread.
        /// </summary>
        public string Insert_Dt_PHX_RFQ(PHXRFQDC[] dtRFQData)
        {
            DB_ELNRFQ objELN_RFQ_DAL = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();
                string sRFQIds = string.Empty;

                sRFQIds = objELN_RFQ_DAL.DB_Insert_dt_PHXRFQ(dtRFQData);

                #region NPC Code
                try
                {
                    // Same entity-wide FIX setting as the BEN insert. One switch therefore
                    // controls both products.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0, ""))
                    {
                        Thread SendFIXMessage = new Thread(new ThreadStart(() =>
                        {
                            try
                            {
                                // The product label sent here is "PHNX". The first row's ER_PP_ID
                                // is read on the new thread, so an empty array fails there and is
                                // only logged.
                                SendRFQIDToFIX(null, dtRFQData[0].ER_PP_ID.ToString(), "PHNX", sRFQIds);
                            }
                            catch (Exception oFIXEx)
                            {
                                oLogger.LogErrorMessage("Error occurred While calling EQC FIX Service from RequestQuoteFIX for PHNX " + oFIXEx.Message);
                            }
                        }));
                        SendFIXMessage.Start();
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for ACCDECC " + ex.Message, ex);
                }
                #endregion
                // The IDs are returned right after the thread starts, without waiting for the FIX
                // send to finish.
                return sRFQIds;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at Insert_Dt_PHX_RFQ() ");
            }
            finally
            {
                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// strExapandAll defaults to an empty string so callers may leave it out. It is last here
        /// but is passed to the data layer eighth.
        /// </summary>
        public ProductBasedPHXRFQDC[] Get_ProductBased_PHX_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginHostName, string strRFQID, string strExapandAll = "")
        {
            DataTable objdtResult = null;
            DB_ELNRFQ objELN_RFQ_DAL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objELN_RFQ_DAL = new DB_ELNRFQ();


                // Argument order differs from the signature: the expand-all flag goes before the
                // login host name and RFQ ID. Keep the two lists aligned if either signature
                // changes.
                objdtResult = objELN_RFQ_DAL.DB_Get_ProductBased_PHX_RFQ(branch_entity, strTemplateName, strUserName, strTradeDate, strRowCount, strMode, strPrdCode, strExapandAll, strLoginHostName, strRFQID);
                return objdtResult.ToList<ProductBasedPHXRFQDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);

                throw new PelroRioServiceException(oEx, "Error occurred at Get_ProductBased_PHX_RFQ() ");
            }
            finally
            {
                if (objdtResult != null)
                    objdtResult.Dispose();

                objELN_RFQ_DAL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
    }
}
