/*
 * Exposes the dealer and RM pop-up operations as a WCF service that gets a new instance for each
 * call and requires ASP.NET compatibility mode. Every operation except PdfToHtml follows one
 * pattern. It builds a Database, passes its arguments unchanged to the matching Database method,
 * and turns any returned rows into an array for the contract. It also wraps any exception in a
 * PelroRioServiceException. The class keeps no fields, so calls share no state and can arrive in
 * any order. PdfToHtml instead writes an HTML string to a local file and runs an external
 * converter process to produce a PDF.
 */
using PelroRio.Services.Common.V47;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.IO;
using System.Web;

using System.ServiceModel;
using System.ServiceModel.Activation;


#region DB Provider
using PelroRio.Services.DealerRMPopUp.DBProvider;

#endregion

#region Data Contracts
using PelroRio.Services.DealerRMPopUp.DataContract;
#endregion

/// <summary>
/// User defined service library
/// </summary>
namespace PelroRio.Services.DealerRMPopUp.Service
{
    /// <summary>
    /// Service Implementation for Template service method
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    [LogServiceBehavior]
    public class PelroRioDealerPop_UP : ServiceProvider.IPelroRioDealerPop_UP
    {
        /// <summary>
        /// Holds no setup. With per-call instancing the host builds a new instance for each
        /// request, so nothing here may assume it outlives one call.
        /// </summary>
        public PelroRioDealerPop_UP()
        {

        }

        #region GetDealerPopUpDetails
        /// <summary>
        /// This function is used to Get the values From Database to bind into the grid
        /// </summary>
        /// <returns>Array of dealer pop-up rows</returns>

        public DC_Dealer_Pop_Up[] DealerPopUpTable(int NoteMasterID, string CallFrom)
        {
            Database oDB = new Database();
            try
            {
                // A fresh Database is made for every call and nothing is cached between requests.
                // Because the contract returns arrays, the rows are turned into a DC_Dealer_Pop_Up
                // list and then an array. NoteMasterID and CallFrom are not checked here, so any
                // filtering by CallFrom happens inside DBDealerPopUpTable.
                Database db = new Database();
                return db.DBDealerPopUpTable(NoteMasterID, CallFrom).ToList<DC_Dealer_Pop_Up>().ToArray();
            }
            catch (Exception ex)
            {

                // Any failure in the DB call or the conversion is rethrown as
                // PelroRioServiceException, which gets the original exception and a text with its
                // message appended, e.g. "Error Occured At DealerPopUpTable message:Timeout
                // expired".
                throw new PelroRioServiceException(ex, "Error Occured At DealerPopUpTable" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }

        #endregion

        #region GetDealerPop_Up_SendSelectedPrice
        /// <summary>
        /// This function is used to save the price selected by the dealer in the Database
        /// </summary>
        /// <returns>Result of the database call</returns>

        public Boolean DealerPopUpSendSelectedPrice(string PP_Id, string RFQID, int TokenId, int ButtonId, string Remark, string LoginId, int NoteMasterID, string DealConfirmReason)
        {
            Database oDB = new Database();
            try
            {
                Database db = new Database();
                // The boolean is whatever DBDealerPopUpSendSelectedPrice returns. This layer
                // checks none of the eight arguments, so empty IDs or a null DealConfirmReason are
                // handed on as given.
                return db.DBDealerPopUpSendSelectedPrice(PP_Id, RFQID, TokenId, ButtonId, Remark, LoginId, NoteMasterID, DealConfirmReason);
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "Error Occured At DealerPopUpSendSelectedPrice" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }

        #endregion

        #region RMPopUpSendSelectedPricesForOrderBooking
        /// <summary>
        /// This function is used to save the price selected for order booking in the Database
        /// </summary>
        /// <returns>Result of the database call</returns>

        public Boolean RMPopUpSendSelectedPricesForOrderBooking(string PP_Id, string RFQID, int TokenId, int ButtonId, string Remark, string LoginId, int NoteMasterID)
        {
            Database oDB = new Database();
            try
            {
                Database db = new Database();
                // Takes the same arguments as DealerPopUpSendSelectedPrice except
                // DealConfirmReason, and forwards them to a separate DB method for order booking.
                return db.DBRMPopUpSendSelectedPricesForOrderBooking(PP_Id, RFQID, TokenId, ButtonId, Remark, LoginId, NoteMasterID);
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "Error Occured At RMPopUpSendSelectedPrice" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }

        #endregion

        #region UpdateAmendedPriceOnPopup
        /// <summary>
        /// This function is used to save the amended price in the Database
        /// </summary>
        /// <returns>Result of the database call</returns>

        public Boolean UpdateAmendedPriceOnPopup(string RFQId, string price)
        {
            Database oDB = new Database();
            try
            {
                Database db = new Database();
                // price arrives as a string and is passed on unparsed, so any format rule for it
                // lives in DB_UpdateAmendedPriceOnPopup.
                return db.DB_UpdateAmendedPriceOnPopup(RFQId, price);
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "Error Occured At UpdateAmendedPriceOnPopup" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }

        #endregion

        #region UpdateForPullbackOnPopup
        /// <summary>
        /// This function is used to save the pullback in the Database
        /// </summary>
        /// <returns>Result of the database call</returns>

        public Boolean UpdateForPullbackOnPopup(string NoteMasterId, string RFQId)
        {
            Database oDB = new Database();
            try
            {
                Database db = new Database();
                // DealerPopUpTable takes NoteMasterID as an int, but here NoteMasterId is a
                // string. Both IDs are forwarded without conversion.
                return db.DB_UpdateForPullbackOnPopup(NoteMasterId, RFQId);
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "Error Occured At UpdateForPullbackOnPopup" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }

        #endregion

        #region GetExchangeCutoffTable
        /// <summary>
        /// This function is used to Get the values From Database to bind into the grid
        /// </summary>
        /// <returns>Array of exchange cutoff rows</returns>

        public DC_Exchange_Cutoff[] GetExchangeCutoffTable()
        {
            Database objDB = new Database();
            try
            {
                Database db = new Database();
                // Takes no arguments, so this layer applies no filter and the result is whatever
                // DBGetExchangeCutoffTable returns, converted to DC_Exchange_Cutoff rows.
                return db.DBGetExchangeCutoffTable().ToList<DC_Exchange_Cutoff>().ToArray();
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "Error Occured At GetExchangeCutoffTable" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }

        #endregion

        #region UpdateCutoffTimeForExchange
        /// <summary>
        /// This function is used to save the cutoff time of an exchange in the Database
        /// </summary>
        /// <returns>Result of the database call</returns>

        public Boolean UpdateCutoffTimeForExchange(string exchange, string cutofftime)
        {
            Database objDB = new Database();
            try
            {
                Database db = new Database();
                // cutofftime is a string whose expected time format is set by
                // DB_UpdateCutoffTimeForExchange; nothing here parses or checks it.
                return db.DB_UpdateCutoffTimeForExchange(exchange, cutofftime);
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "Error occured at UpdateCutoffTimeForExchange" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }

        #endregion

        #region GetRejectionReasonTable
        /// <summary>
        /// This function is used to Get the values From Database to bind into the grid
        /// </summary>
        /// <returns>Array of rejection reasons</returns>

        public DC_RejectionReason[] GetRejectionReason(string NoteMasterID)
        {
            Database objDB = new Database();
            try
            {
                Database db = new Database();
                // Fetches the rejection reasons for one note, with NoteMasterID passed as text and
                // the rows converted to DC_RejectionReason.
                return db.DB_GetRejectionReason(NoteMasterID).ToList<DC_RejectionReason>().ToArray();
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "Error Occured At GetRejectionReason" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }

        #endregion

        #region UpdateDealerDealRejectionReasonTable
        /// <summary>
        /// This function is used to save the rejection reason in the Database
        /// </summary>
        /// <returns>Result of the database call</returns>

        public Boolean UpdateRejectionReasonOnPopup(string NoteMasterId, string reason, int TokenId, int ButtonId, string Remark, string LoginId)
        {
            Database objDB = new Database();
            try
            {
                Database db = new Database();
                // Records the chosen reason together with the token, button, remark and login of
                // the user acting on the pop-up. This is the same context the price-selection
                // calls pass, minus the price and RFQ IDs.
                return db.DB_UpdateRejectionReasonOnPopup(NoteMasterId, reason, TokenId,
                    ButtonId, Remark, LoginId);
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "Error occured at UpdateRejectionReasonOnPopup" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }

        #endregion

        #region Notify_ToDealerGroupEmailID
        /// <summary>
        /// This function is used to Notify the dealer desk group e-mail ID.
        /// </summary>
        /// <returns>Error details</returns>
        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID(string I_EntityId, string I_LoginId, string sToEmailId,
            string NotifyMessage, string sNotifySubject, string filepath)
        {
            Database oDB = new Database();
            try
            {
                Database oTemplateDB = new Database();
                // The outcome comes back as the ErrorDetailsDC built by the Database method rather
                // than as a boolean. All six strings, filepath included, are passed through
                // untouched.
                return oTemplateDB.Notify_ToDealerDeskGroupEmailID(I_EntityId, I_LoginId, sToEmailId,
                    NotifyMessage, sNotifySubject, filepath);

            }
            catch (Exception Ex)
            {
                // This operation wraps the exception without adding the operation name or message,
                // so the text callers see depends only on how PelroRioServiceException presents
                // the original.
                throw new PelroRioServiceException(Ex);
            }
            finally
            {

            }
        }
        #endregion

        /// <summary>
        /// Writes HtmlString to the local file named by SourceFile, then runs an external
        /// HTML-to-PDF converter that reads SourceFile and writes the PDF to the local path of
        /// DestFile1. It returns once the converter process has exited. Failures reach the caller
        /// only as exceptions, and the process exit code plays no part in the result.
        /// </summary>
        public string PdfToHtml(string SourceFile, string DestFile1, string HtmlString)
        {
            Uri uPdfSourceFile = new Uri(SourceFile);
            string localPath = uPdfSourceFile.LocalPath;
            Uri uPdfDestFile = new Uri(DestFile1);
            string localPathPdfDest = uPdfDestFile.LocalPath;
            string indexName = Path.GetFileName(localPath);
            string absoluteHTMLPath = Path.GetFullPath(localPath);
            if (!File.Exists(localPath))
            {
                // Disposing the new file's stream at once releases the handle, so the StreamWriter
                // below can open the same file. A missing parent directory makes File.Create
                // throw.
                File.Create(localPath).Dispose();
            }
            if (File.Exists(localPath))
            {
                // Opened this way, StreamWriter replaces any earlier content instead of appending
                // and writes UTF-8. The using block flushes and closes the file before the
                // converter reads it.
                using (StreamWriter sw = new StreamWriter(localPath))
                {
                    sw.Write(HtmlString);
                }
            }




            string errorMessage = string.Empty;
            string strFullPathFileName = string.Empty;
            try
            {

                // The converter executable is looked up at this fixed path on the machine that
                // runs the service.
                strFullPathFileName = @"C:\Program Files\wkhtmltopdf\bin\wkhtmltopdf.exe";
                if (strFullPathFileName != "")
                {
                    // A missing executable ends the call with an exception naming the path, after
                    // the HTML file has already been written.
                    if (!File.Exists(strFullPathFileName))
                    {
                        throw new Exception("HTML TO PDF path : " + strFullPathFileName.ToString() + " not found.");

                    }
                    System.Diagnostics.Process proc = new System.Diagnostics.Process();
                    // UseShellExecute must be false for RedirectStandardOutput to be allowed;
                    // otherwise Start throws InvalidOperationException.
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.StartInfo.Arguments = " -q " + "\"" + SourceFile.Trim().Replace("\"", "") + "\"" + "  " + "\"" + localPathPdfDest.Trim().Replace("\"", "") + "\"";
                    proc.StartInfo.FileName = strFullPathFileName;
                    proc.Start();
                    // Blocks until the converter exits, so the PDF is finished before the method
                    // returns. Standard output is then read and discarded.
                    proc.WaitForExit();
                    proc.StandardOutput.ReadToEnd();
                    proc.Dispose();
                }
                else
                {
                    strFullPathFileName = string.Empty;
                    throw new Exception("HTMLTOPDF config not defined..");
                }
                // An empty string is the only success value, so callers get no path or message
                // back.
                return "";
            }
            catch (Exception ex)
            {

                // The HTML file writing above sits outside this try. Failures inside it are
                // rethrown as they are, not wrapped in PelroRioServiceException like the other
                // operations.
                throw ex;
            }
        }

        #region GetDealerPopUpDetails
        /// <summary>
        /// This function is used to Get the values From Database to bind into the grid
        /// </summary>
        /// <returns>Array of RFQ details</returns>

        public DC_Dealer_RFQDetails[] GetDetails_RFQDealerPopUp(string RFQID)
        {
            Database oDB = new Database();
            try
            {
                Database db = new Database();
                // Looks up the details of one RFQ by its ID through the same fetch-and-convert
                // pattern, yielding DC_Dealer_RFQDetails rows.
                return db.DBGetDetails_RFQDealerPopUp(RFQID).ToList<DC_Dealer_RFQDetails>().ToArray();
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "Error Occured At GetDetails_RFQDealerPopUp" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }

        #endregion

        #region UpdateSoftBlockStatus
        /// <summary>
        /// This function is used to save the soft block status in the Database
        /// </summary>
        /// <returns>Result of the database call</returns>

        public Boolean UpdateSoftBlockStatus(string NoteMasterID, string flag)
        {
            Database oDB = new Database();
            try
            {
                Database db = new Database();
                // flag is forwarded as text, and which values it may take is decided by
                // DB_UpdateSoftBlockStatus.
                return db.DB_UpdateSoftBlockStatus(NoteMasterID, flag);
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "Error Occured At UpdateSoftBlockStatus" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }
        #endregion

        #region GetDealerFlag_SoftBlock
        /// <summary>
        /// This function is used to Get the values From Database to bind into the grid
        /// </summary>
        /// <returns>Array of soft block flags</returns>

        public DC_Dealer_SoftBlock[] GetDealerFlag_SoftBlock(string NoteMasterID)
        {
            Database oDB = new Database();
            try
            {
                Database db = new Database();
                // Reads the soft block rows for one note and converts them to DC_Dealer_SoftBlock.
                return db.DBGetDealerFlag_SoftBlock(NoteMasterID).ToList<DC_Dealer_SoftBlock>().ToArray();
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "Error Occured At GetDealerFlag_SoftBlock" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }
        #endregion

        #region GetProductNameNF

        /// <summary>
        /// Same shape as GetDealerFlag_SoftBlock, but it calls DBGetProductNameNF and yields
        /// DC_Dealer_ProductName rows.
        /// </summary>
        public DC_Dealer_ProductName[] GetProductNameNF(string NoteMasterID)
        {
            Database oDB = new Database();
            try
            {
                Database db = new Database();
                return db.DBGetProductNameNF(NoteMasterID).ToList<DC_Dealer_ProductName>().ToArray();
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "Error Occured At GetProductNameNF" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }

        #endregion


        /// <summary>
        /// Takes the same arguments and returns the same row type as DealerPopUpTable but reads
        /// through DBDealerPopUpTable_EmailPri, so the two can differ only in what the DB layer
        /// selects.
        /// </summary>
        public DC_Dealer_Pop_Up[] DealerPopUpTable_EmailPri(int NoteMasterID, string CallFrom)
        {
            Database oDB = new Database();
            try
            {
                Database db = new Database();
                return db.DBDealerPopUpTable_EmailPri(NoteMasterID, CallFrom).ToList<DC_Dealer_Pop_Up>().ToArray();
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "Error Occured At DealerPopUpTable" +
                   " message:" + ex.Message);

            }
            finally
            {

            }
        }

    }
}
