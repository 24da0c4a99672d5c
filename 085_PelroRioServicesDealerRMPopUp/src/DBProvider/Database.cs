/*
 * Handles the dealer pop-up's database calls and its outgoing mail. Each data method gets an
 * accessor for the common database from the factory, packs its arguments as string IN parameters
 * and runs one stored procedure. It then returns either the resulting DataTable or the bool from
 * ExecuteStoredProc; the class has no fields, so nothing is kept between calls. The mail path runs
 * from Notify_ToDealerDeskGroupEmailID or SendNotificationToEmailID into SendeMail, which first
 * asks Check_eMailSetup for the entity's SMTP settings and then builds and sends the message. Mail
 * failures come back as false or an ErrorDetailsDC with a message, while the data methods rethrow
 * their exceptions.
 */
namespace PelroRio.Services.DealerRMPopUp.DBProvider
{
    using System;
    using System.Data;

    #region Service Infrastructure
    using System.ServiceModel;
    using System.Net;
    using System.Net.Security;
    using System.Net.Mail;
    using System.Configuration;
    using System.Web;
    using SVCLib = PelroRio.SVCLib;
    using PelroRio.Services.Configuration;
    #endregion Service Infrastructure

    #region PelroRio NDLib
    using SVCLib.Core.DB;
    #endregion PelroRio NDLib

    #region Data Contracts
    using PelroRio.Services.DealerRMPopUp.DataContract;
    #endregion Data Contracts

    //Dealer Pop Up
    internal class Database
    {
        /// <summary>
        /// Reads the pop-up rows for one note through USP_DealerRMPopUp. NoteMasterID is turned
        /// into text, so 1205 is sent as "1205"; CallFrom is passed through unchanged, and any
        /// database error is rethrown to the caller.
        /// </summary>
        internal DataTable DBDealerPopUpTable(int NoteMasterID, string CallFrom)
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    // The accessor is resolved afresh on every call from the factory for
                    // DBN.CommonDBName; every data method in this class targets that same
                    // database.
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oPrms = new IDbDataParameter[2];

                // Integers are converted to strings and sent as DbType.String, as every parameter
                // in this class is.
                oPrms[0] = oDB.GetINParameter("@NoteMasterID", Convert.ToString(NoteMasterID), DbType.String);
                oPrms[1] = oDB.GetINParameter("@CallFrom", CallFrom, DbType.String);
                return oDB.GetDataTableFromStProc("USP_DealerRMPopUp", oPrms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        #region SendSelectedPricesToFrontOffice
        /// <summary>
        /// Passes the chosen price's identifiers to USP_SendSelectedPriceToFrontOffice. It sends
        /// eight parameters: the same seven as DBRMPopUpSendSelectedPricesForOrderBooking plus
        /// DealConfirmReason. TokenId, ButtonId and NoteMasterID go as decimal strings. The result
        /// is exactly the bool ExecuteStoredProc returns, so false means the call reported failure
        /// without throwing.
        /// </summary>
        internal bool DBDealerPopUpSendSelectedPrice(string PP_Id, string RFQID, int TokenId, int ButtonId, string Remark, string LoginId,
            int NoteMasterID, string DealConfirmReason)
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // One slot per parameter filled below; adding a parameter means raising this count
                // as well.
                oPrms = new IDbDataParameter[8];

                oPrms[0] = oDB.GetINParameter("@PP_ID", PP_Id, DbType.String);
                oPrms[1] = oDB.GetINParameter("@RFQID", RFQID, DbType.String);
                oPrms[2] = oDB.GetINParameter("@TokenId", Convert.ToString(TokenId), DbType.String);
                oPrms[3] = oDB.GetINParameter("@ButtonId", Convert.ToString(ButtonId), DbType.String);
                oPrms[4] = oDB.GetINParameter("@Remark", Remark, DbType.String);
                oPrms[5] = oDB.GetINParameter("@LoginId", LoginId, DbType.String);
                oPrms[6] = oDB.GetINParameter("@NoteMasterID", Convert.ToString(NoteMasterID), DbType.String);
                oPrms[7] = oDB.GetINParameter("@DealConfirmReason", DealConfirmReason, DbType.String);

                if (oDB.ExecuteStoredProc("USP_SendSelectedPriceToFrontOffice", oPrms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oPrms = null;
            }
        }
        #endregion SendSelectedPricesToFrontOffice

        #region SendSelectedPricesForOrderBooking
        /// <summary>
        /// Same parameters as DBDealerPopUpSendSelectedPrice, minus DealConfirmReason, run through
        /// USP_SendSelectedPricesForOrderBooking. It returns the procedure call's bool, and
        /// exceptions propagate to the caller.
        /// </summary>
        internal bool DBRMPopUpSendSelectedPricesForOrderBooking(string PP_Id, string RFQID, int TokenId, int ButtonId, string Remark, string LoginId,
           int NoteMasterID)
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oPrms = new IDbDataParameter[7];

                oPrms[0] = oDB.GetINParameter("@PP_ID", PP_Id, DbType.String);
                oPrms[1] = oDB.GetINParameter("@RFQID", RFQID, DbType.String);
                oPrms[2] = oDB.GetINParameter("@TokenId", Convert.ToString(TokenId), DbType.String);
                oPrms[3] = oDB.GetINParameter("@ButtonId", Convert.ToString(ButtonId), DbType.String);
                oPrms[4] = oDB.GetINParameter("@Remark", Remark, DbType.String);
                oPrms[5] = oDB.GetINParameter("@LoginId", LoginId, DbType.String);
                oPrms[6] = oDB.GetINParameter("@NoteMasterID", Convert.ToString(NoteMasterID), DbType.String);

                if (oDB.ExecuteStoredProc("USP_SendSelectedPricesForOrderBooking", oPrms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }
        #endregion SendSelectedPricesForOrderBooking

        #region SendAmendedPrice
        /// <summary>
        /// Sends an amended price for an RFQ to USP_UpdatePriceOnDealerPopup. The price stays a
        /// string from end to end, so its format is whatever the caller supplies; nothing here
        /// parses it or checks its range.
        /// </summary>
        internal bool DB_UpdateAmendedPriceOnPopup(string RFQId, string price)
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oPrms = new IDbDataParameter[2];

                oPrms[0] = oDB.GetINParameter("@RFQId", RFQId, DbType.String);
                oPrms[1] = oDB.GetINParameter("@price", price, DbType.String);

                if (oDB.ExecuteStoredProc("USP_UpdatePriceOnDealerPopup", oPrms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oPrms = null;
            }
        }
        #endregion SendAmendedPrice

        #region RFQPullback
        /// <summary>
        /// Runs USP_UpdateForPullbackOnPopup for one note and RFQ. Here the note id already arrives
        /// as a string and is passed through unchanged, unlike the int NoteMasterID taken by the
        /// pop-up and price methods.
        /// </summary>
        internal bool DB_UpdateForPullbackOnPopup(string NoteMasterId, string RFQId)
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oPrms = new IDbDataParameter[2];

                oPrms[0] = oDB.GetINParameter("@NoteMasterId", NoteMasterId, DbType.String);
                oPrms[1] = oDB.GetINParameter("@RFQID", RFQId, DbType.String);

                if (oDB.ExecuteStoredProc("USP_UpdateForPullbackOnPopup", oPrms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oPrms = null;
            }
        }
        #endregion RFQPullback

        #region Get Exchange Cut off Time
        /// <summary>
        /// Reads the exchange cut-off table from USP_GetExchangeCutOffTime. The procedure takes no
        /// arguments, so a zero-length parameter array is passed rather than null.
        /// </summary>
        internal DataTable DBGetExchangeCutoffTable()
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oPrms = new IDbDataParameter[0];
                return oDB.GetDataTableFromStProc("USP_GetExchangeCutOffTime", oPrms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Writes one exchange's cut-off time through USP_UpdateCutoffTimeForExchange. Both values
        /// are plain strings, and the time is not parsed here, so its format is set by the caller
        /// and the procedure.
        /// </summary>
        internal bool DB_UpdateCutoffTimeForExchange(string exchange, string cutofftime)
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oPrms = new IDbDataParameter[2];

                oPrms[0] = oDB.GetINParameter("@Exchange", exchange, DbType.String);
                oPrms[1] = oDB.GetINParameter("@Cutofftime", cutofftime, DbType.String);


                if (oDB.ExecuteStoredProc("USP_UpdateCutoffTimeForExchange", oPrms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oPrms = null;
            }
        }
        #endregion Get Exchange Cut off Time

        #region GetRFQRejectionReason
        /// <summary>
        /// Fetches the rejection reason rows for a note through USP_GetRFQRejectionReason; the note
        /// id is taken as a string and passed through as is.
        /// </summary>
        internal DataTable DB_GetRejectionReason(string NoteMasterID)
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oPrms = new IDbDataParameter[1];

                oPrms[0] = oDB.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                return oDB.GetDataTableFromStProc("USP_GetRFQRejectionReason", oPrms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        #endregion GetRFQRejectionReason

        #region UpdateRFQRejectionReason
        /// <summary>
        /// Stores a rejection reason through USP_UpdateRFQRejectionReason, along with the same
        /// TokenId, ButtonId, Remark and LoginId that the price methods send. The two ints become
        /// decimal strings, so ButtonId 3 is sent as "3".
        /// </summary>
        internal bool DB_UpdateRejectionReasonOnPopup(string NoteMasterId, string reason, int TokenId, int ButtonId, string Remark, string LoginId)
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oPrms = new IDbDataParameter[6];

                oPrms[0] = oDB.GetINParameter("@NoteMasterId", NoteMasterId, DbType.String);
                oPrms[1] = oDB.GetINParameter("@reason", reason, DbType.String);
                oPrms[2] = oDB.GetINParameter("@TokenId", Convert.ToString(TokenId), DbType.String);
                oPrms[3] = oDB.GetINParameter("@ButtonId", Convert.ToString(ButtonId), DbType.String);
                oPrms[4] = oDB.GetINParameter("@Remark", Remark, DbType.String);
                oPrms[5] = oDB.GetINParameter("@LoginId", LoginId, DbType.String);

                if (oDB.ExecuteStoredProc("USP_UpdateRFQRejectionReason", oPrms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oPrms = null;
            }
        }
        #endregion UpdateRFQRejectionReason

        #region Email
        /// <summary>
        /// Sends one mail using the SMTP settings that Check_eMailSetup loads for EntityId, and
        /// reports the outcome as a bool with any reason written to oErr.ErrMsg. If settings are
        /// missing, it returns false and keeps the setup message. Any exception, including a
        /// non-numeric EntityId or port, is caught and turned into false with a generic message.
        /// There are two file parameters: filepath is used when AsAttachment is false, and
        /// FilePath, a semicolon list, is used when it is true.
        /// </summary>
        public bool SendeMail(ErrorDetailsDC oErr,
                       string EntityId,
                       string ToUser,
                       string MailSubject,
                       string MailMessage,
                       string filepath,
                       bool IsBodyHtml,
                       string DisplayName = "",
                       string CCUser = "",
                       string BCCUser = "",
                       bool AsAttachment = false, 
                       string FilePath = "")
        {
            bool isSent = false;


            try
            {
                isSent = false;
                var SMTP_Mail_Server = "";
                var SMTP_Mail_User = "";
                var SMTP_Mail_Password = "";
                var SMTP_Mail_Port = "";
                var SMTP_Enable_SSL_Bool = false;

                Database_Transaction_Response ret;
                // Fills the five SMTP locals by ref. An unrecognised SSL value leaves
                // SMTP_Enable_SSL_Bool at the false set above.
                ret = Check_eMailSetup(EntityId, ref SMTP_Mail_Server, ref SMTP_Mail_User, ref SMTP_Mail_Password, ref SMTP_Mail_Port, ref SMTP_Enable_SSL_Bool, oErr);
                // Db_No_Data and DB_Unsuccessful return false straight away; Db_Successful and any
                // other value go on to build and send the message.
                switch (ret)
                {
                    case Database_Transaction_Response.Db_No_Data:
                        isSent = false;
                        return isSent;
                    case Database_Transaction_Response.DB_Unsuccessful:
                        isSent = false;
                        return isSent;
                    case Database_Transaction_Response.Db_Successful:
                    default:
                        string SMTPUser = null;
                        SMTPUser = SMTP_Mail_User;
                        string SMTPPassword = null;
                        SMTPPassword = SMTP_Mail_Password;
                        MailMessage SMTPMessage = new MailMessage();
                        SMTPMessage.Subject = MailSubject;


                        #region "Attachment option"
                        // In attachment mode the body is always sent as plain text, so IsBodyHtml
                        // is ignored and no HTML decoding happens; only FilePath is read, never
                        // filepath.
                        if (AsAttachment)
                        {
                            SMTPMessage.Body = MailMessage;
                            SMTPMessage.IsBodyHtml = false;

                            if (!string.IsNullOrEmpty(FilePath))
                            {

                                string[] Files = null;

                                // FilePath is split on semicolons only, not commas, and empty
                                // pieces are skipped, so "a.pdf;;b.pdf;" attaches a.pdf and b.pdf.
                                Files = FilePath.Split(Convert.ToChar(";"));
                                for (int i = 0, loopTo = (Files.Length - 1); i <= loopTo; i++)
                                {
                                    if (!string.IsNullOrEmpty(Files[i].ToString())) { 
                                        SMTPMessage.Attachments.Add(new Attachment(Files[i])); 
                                    }
                                }


                            }


                        }
                        #endregion
                        #region "maintain CRLF"
                        else
                        {
                            SMTPMessage.IsBodyHtml = IsBodyHtml;
                            if (IsBodyHtml)
                            {
                                // An HTML body arrives encoded and is decoded here, so "&lt;b&gt;"
                                // is sent as "<b>".
                                SMTPMessage.Body = HttpUtility.HtmlDecode(MailMessage);
                            }
                            else
                            {
                                SMTPMessage.Body = MailMessage;
                            }

                            // Any non-empty filepath is attached as one file; unlike FilePath, it
                            // is never split into a list.
                            if (filepath != "")
                            {
                                SMTPMessage.Attachments.Add(new Attachment(filepath));
                            }

                        }
                        #endregion
                        // The sender is the SMTP user setting, so that value must be a well-formed
                        // address, or the MailAddress constructor throws and the method returns
                        // false. DisplayName only sets the shown name, and its default empty
                        // string shows none.
                        SMTPMessage.From = new MailAddress(SMTP_Mail_User, DisplayName);



                        if (!string.IsNullOrEmpty(ToUser))
                        {
                            string[] Tos = null;
                            Tos = ToUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                            for (int i = 0, loopTo1 = (Tos.Length - 1); i <= loopTo1; i++)
                            {
                                if (!string.IsNullOrEmpty(Tos[i].ToString())) { 
                                    SMTPMessage.To.Add(new MailAddress(Tos[i].Trim())); 
                                }
                            }
                        }


                        if (!string.IsNullOrEmpty(CCUser))
                        {

                            string[] Tos = null;
                            Tos = CCUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                            for (int i = 0, loopTo2 = (Tos.Length - 1); i <= loopTo2; i++)
                            {
                                if (!string.IsNullOrEmpty(Tos[i].ToString())) { 
                                    SMTPMessage.CC.Add(new MailAddress(Tos[i].Trim())); 
                                }
                            }
                        }

                        // Bcc is parsed the same way as To and CC. None of the three lists is
                        // required, so a message can reach Send with no recipients; Send then
                        // throws and the outer catch returns false.
                        if (!string.IsNullOrEmpty(BCCUser))
                        {


                            string[] Tos = null;
                            Tos = BCCUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                            for (int i = 0, loopTo3 = (Tos.Length - 1); i <= loopTo3; i++)
                            {
                                if (!string.IsNullOrEmpty(Tos[i].ToString())) { 
                                    SMTPMessage.Bcc.Add(new MailAddress(Tos[i].Trim())); 
                                }
                            }
                        }

                        try
                        {
                            // The client starts with no host or port set. Both come from the
                            // entity's setup below, while the anonymous switch comes from
                            // application config.
                            SmtpClient SMTP_MailClient = new SmtpClient();

                            // Check anonymous !!
                            string AnonAuthentication_YN = null;
                            // The key must exist in appSettings. If it is absent, the indexer
                            // yields null, ToString throws, and the outer catch returns false.
                            AnonAuthentication_YN = ConfigurationManager.AppSettings["SMTP_Anonymous_Authentication_YN"].ToString();
                            // Only "Y" or "YES", in any case, selects anonymous sending, which
                            // attaches no credentials; any other value, such as "N", logs in with
                            // the SMTP user and password.
                            if (AnonAuthentication_YN.ToUpper() == "Y" | AnonAuthentication_YN.ToUpper() == "YES")
                            {
                                SMTP_MailClient.UseDefaultCredentials = false;
                            }
                            else
                            {
                                SMTP_MailClient.Credentials = (ICredentialsByHost)new NetworkCredential(SMTPUser, SMTPPassword);
                            }

                            SMTP_MailClient.Host = SMTP_Mail_Server;
                            SMTP_MailClient.EnableSsl = SMTP_Enable_SSL_Bool;
                            // The port text must parse as an int: "587" becomes 587, while a
                            // non-numeric value throws FormatException and ends in the outer
                            // catch.
                            SMTP_MailClient.Port = Convert.ToInt32(SMTP_Mail_Port);

                            //send mail
                            SMTP_MailClient.Send(SMTPMessage);
                            isSent = true;

                        }
                        catch (SmtpException)
                        {
                            // Failures raised during sending land here and give the same text as
                            // the outer catch, so ErrMsg alone does not show which step failed.
                            oErr.ErrMsg = "Exception: Cannot send mail. Check email setup.";
                            isSent = false;
                        }

                        break;
                }
            }
            catch (System.Exception)
            {
                // Catches everything outside the SMTP send, including exceptions rethrown by
                // Check_eMailSetup, and overwrites oErr.ErrMsg with the generic message.
                oErr.ErrMsg = "Exception: Cannot send mail. Check email setup.";
                isSent = false;
            }
            return isSent;

        }

        /// <summary>
        /// Loads the entity's SMTP server, user, password, port and SSL flag from the configuration
        /// service into the ref parameters, and gathers the names of missing values in oErr.ErrMsg.
        /// EntityID must be numeric, because each lookup converts it with Convert.ToInt32. It
        /// returns Db_Successful when ErrMsg ends up blank and Db_No_Data otherwise; exceptions are
        /// rethrown.
        /// </summary>
        public Database_Transaction_Response Check_eMailSetup(string EntityID,
                                                              ref string oSMTP_Mail_Server,
                                                              ref string oSMTP_Mail_User,
                                                              ref string oSMTP_Mail_Password,
                                                              ref string oSMTP_Mail_Port,
                                                              ref bool oSMTP_Enable_SSL_Bool,
                                                              ErrorDetailsDC oErr)
        {
            Database_Transaction_Response oRet = Database_Transaction_Response.DB_Unsuccessful;
            try
            {

                string tSMTP_Enable_SSL;
                tSMTP_Enable_SSL = "";
                DataSet oDataset = new DataSet();

                PelroRioConfigurationProviderService aService = new PelroRioConfigurationProviderService();



                tSMTP_Enable_SSL = "";
                // A blank server sets ErrMsg to a leading sentence, replacing what was there; the
                // checks below then append bracketed names to it.
                oSMTP_Mail_Server = aService.GetTextValue("SMTP_Mail_Server", Convert.ToInt32(EntityID));
                if ((oSMTP_Mail_Server == null | oSMTP_Mail_Server == ""))
                {
                    oErr.ErrMsg = "Incomplete eMail setup.";
                }

                oSMTP_Mail_User = aService.GetTextValue("SMTP_Mail_User", Convert.ToInt32(EntityID));
                oSMTP_Mail_Password = aService.GetTextValue("SMTP_Mail_Password", Convert.ToInt32(EntityID));
                oSMTP_Mail_Port = aService.GetTextValue("SMTP_Mail_Port", Convert.ToInt32(EntityID));
                tSMTP_Enable_SSL = aService.GetTextValue("SMTP_Enable_SSL", Convert.ToInt32(EntityID));

                // SSL is off when the value is empty or unrecognised. The comparison ignores
                // case, so "yes" also turns it on.
                if (string.IsNullOrEmpty(tSMTP_Enable_SSL))
                {
                    oSMTP_Enable_SSL_Bool = false;
                }
                else if (tSMTP_Enable_SSL.Trim().ToUpper() == "N" | tSMTP_Enable_SSL.Trim().ToUpper() == "NO")
                {
                    oSMTP_Enable_SSL_Bool = false;
                }
                else if (tSMTP_Enable_SSL.Trim().ToUpper() == "Y" | tSMTP_Enable_SSL.Trim().ToUpper() == "YES")
                {
                    oSMTP_Enable_SSL_Bool = true;
                }

                // Each missing value appends its bracketed name. A blank server and port give
                // "Incomplete eMail setup.[SMTP Mail Server][SMTP Mail Port]" before the suffix
                // added below, and a blank user alone gives "[SMTP Mail User]".
                if (string.IsNullOrEmpty(oSMTP_Mail_Server))
                {
                    oErr.ErrMsg = oErr.ErrMsg + "[SMTP Mail Server]";
                }
                if (string.IsNullOrEmpty(oSMTP_Mail_User))
                {
                    oErr.ErrMsg = oErr.ErrMsg + "[SMTP Mail User]";
                }
                if (string.IsNullOrEmpty(oSMTP_Mail_Password))
                {
                    oErr.ErrMsg = oErr.ErrMsg + "[SMTP Mail Password]";
                }
                if (string.IsNullOrEmpty(oSMTP_Mail_Port))
                {
                    oErr.ErrMsg = oErr.ErrMsg + "[SMTP Mail Port]";
                }
                // ErrMsg is still null when nothing was missing and the caller passed a fresh
                // ErrorDetailsDC; it is set to empty so the test below sees it as blank. Any text
                // already in ErrMsg before the call counts as a failure too.
                if (oErr.ErrMsg == null)
                {
                    oErr.ErrMsg = "";
                }
                else
                {
                    oErr.ErrMsg = oErr.ErrMsg.Trim();
                }

                if (string.IsNullOrEmpty(oErr.ErrMsg))
                {
                    oRet = Database_Transaction_Response.Db_Successful;
                }
                else
                {
                    // The final text ends with " not set.", for example "[SMTP Mail Password] not
                    // set.".
                    oErr.ErrMsg = oErr.ErrMsg + " not set.";
                    oRet = Database_Transaction_Response.Db_No_Data;
                }


            }
            catch (Exception ex)
            {

                oRet = Database_Transaction_Response.DB_Unsuccessful;

                throw ex;
            }

            return oRet;


        }
        #endregion Email

        #region Notify
        /// <summary>
        /// Sends a notification by mail only. It fixes the method to "MAIL", so
        /// SendNotificationToEmailID takes its mail branch with an HTML body. The outcome is in the
        /// returned ErrorDetailsDC, and exceptions from below propagate.
        /// </summary>
        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID(string I_EntityId,
                                                                   string I_LoginId,
                                                                   string sToEmailId,
                                                                   string NotifyMessage,
                                                                   string sNotifySubject,
                                                                   string filepath)
        {
            try
            {

                return SendNotificationToEmailID(I_EntityId, I_LoginId, sToEmailId, "MAIL",
                                                   sNotifySubject,
                                                   NotifyMessage, filepath);

            }
            catch (Exception ex)
            {
                
                throw ex;
            }
        }


        /// <summary>
        /// Chooses what to send from I_NotificationMethod and reports it through a new
        /// ErrorDetailsDC. Matching ignores case after trimming. "MAIL", "MAILOTP", "SMSMAIL" and
        /// "SMSMAILOTP" each send the mail with IsBodyHtml true. "SMS", "SMSOTP" and unknown values
        /// send nothing and leave oErrorResponse at its default. Exceptions are rethrown inside a
        /// new Exception that holds the original's full text.
        /// </summary>
        public ErrorDetailsDC SendNotificationToEmailID(string I_EntityId, string I_LoginId, string sToEmailId, string I_NotificationMethod, string NotifySubject, string NotifyMessage, string filepath)
        {
            ErrorDetailsDC oErrorDC = new ErrorDetailsDC();



            try
            {


                //validate necessary fields 

                if ((string.IsNullOrEmpty(I_NotificationMethod)) | (I_NotificationMethod == "NONE"))
                {
                    // A null or empty method, or exactly "NONE", is rejected before any send; this
                    // test is case-sensitive, unlike the branches below.
                    oErrorDC.ErrMsg = "Contact administrator. Invalid notification method";
                    oErrorDC.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    return oErrorDC;
                }


                string sEmailId;
                sEmailId = sToEmailId;
                if (I_NotificationMethod.ToUpper().Trim() == "SMS" | I_NotificationMethod.ToUpper().Trim() == "SMSOTP")
                {
                }
                else if (I_NotificationMethod.ToUpper().Trim() == "MAIL" | I_NotificationMethod.ToUpper().Trim() == "MAILOTP")
                {
                    // Passing true for IsBodyHtml makes SendeMail HTML-decode NotifyMessage. The
                    // bool maps to SUCCESSFUL or UNSUCCESSFUL, and any setup or send reason is
                    // already in oErrorDC.ErrMsg.
                    if (SendeMail(oErrorDC, I_EntityId, sEmailId, NotifySubject, NotifyMessage, filepath,true))
                    {
                        oErrorDC.oErrorResponse = ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorDC.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    }
                }
                else if (I_NotificationMethod.ToUpper().Trim() == "SMSMAIL" | I_NotificationMethod.ToUpper().Trim() == "SMSMAILOTP")
                {

                    // The combined SMS-and-mail methods send the same mail as the MAIL branch, and
                    // nothing else is sent here.
                    if (SendeMail(oErrorDC, I_EntityId, sEmailId, NotifySubject, NotifyMessage, filepath,true))
                    {
                        oErrorDC.oErrorResponse = ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorDC.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    }

                }

            }
            catch (Exception ex)
            {
                oErrorDC.oErrorResponse = ErrorResponse.ERROR;
               
                // The new exception carries the original's text, stack trace included, in its
                // message but not as InnerException.
                throw new Exception(ex.ToString());
            }
            return oErrorDC;
        }
        #endregion Notify

        #region GetDetails_RFQDealerPopUp
        /// <summary>
        /// Reads the details of one RFQ through USP_GetRFQDetailsDealerPopUp and hands the table
        /// back as it comes.
        /// </summary>
        internal DataTable DBGetDetails_RFQDealerPopUp(string RFQID)
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oPrms = new IDbDataParameter[1];

                oPrms[0] = oDB.GetINParameter("@RFQID", RFQID, DbType.String);
                return oDB.GetDataTableFromStProc("USP_GetRFQDetailsDealerPopUp", oPrms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }
        #endregion GetDetails_RFQDealerPopUp

        #region UpdateSoftBlockStatus
        /// <summary>
        /// Sets a note's soft-block flag through USP_UpdateSoftBlockStatus. The flag is passed as
        /// the caller gives it, with no check on its value here.
        /// </summary>
        internal bool DB_UpdateSoftBlockStatus(string NoteMasterID, string flag)
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oPrms = new IDbDataParameter[2];

                oPrms[0] = oDB.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                oPrms[1] = oDB.GetINParameter("@flag", flag, DbType.String);

                if (oDB.ExecuteStoredProc("USP_UpdateSoftBlockStatus", oPrms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oPrms = null;
            }
        }
        #endregion UpdateSoftBlockStatus

        #region GetSoftBlockStatus
        /// <summary>
        /// Reads the soft-block data for a note through USP_GetDealerFlag_SoftBlock, passing the
        /// note id as a string.
        /// </summary>
        internal DataTable DBGetDealerFlag_SoftBlock(string NoteMasterID)
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oPrms = new IDbDataParameter[1];

                oPrms[0] = oDB.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                return oDB.GetDataTableFromStProc("USP_GetDealerFlag_SoftBlock", oPrms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }
        #endregion GetSoftBlockStatus
        #region GetProductNameNF
        /// <summary>
        /// Reads product name rows for a note through USP_GetProductNameNF, passing the note id as
        /// a string.
        /// </summary>
        internal DataTable DBGetProductNameNF(string NoteMasterID)
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oPrms = new IDbDataParameter[1];

                oPrms[0] = oDB.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                return oDB.GetDataTableFromStProc("USP_GetProductNameNF", oPrms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }
        #endregion GetProductNameNF
        #region emailGlobaldealerpricetable

        /// <summary>
        /// Takes the same NoteMasterID and CallFrom inputs as DBDealerPopUpTable and converts them
        /// the same way, but runs USP_DealerRMPopUp_EmailPri.
        /// </summary>
        internal DataTable DBDealerPopUpTable_EmailPri(int NoteMasterID, string CallFrom)
        {
            IDbDataParameter[] oPrms = null; IFINIQDBAccess oDB = null;
            try
            {
                if ((oDB == null))
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oPrms = new IDbDataParameter[2];

                oPrms[0] = oDB.GetINParameter("@NoteMasterID", Convert.ToString(NoteMasterID), DbType.String);
                oPrms[1] = oDB.GetINParameter("@CallFrom", CallFrom, DbType.String);
                return oDB.GetDataTableFromStProc("USP_DealerRMPopUp_EmailPri", oPrms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }
        #endregion
    }
}
