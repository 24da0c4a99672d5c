/*
 * Sends HTML alert and report emails whose content comes from stored procedures in the diagnostics
 * database, and stores or reads back the encrypted SMTP password. SummaryReportMail, DeadlockAlert
 * and BottleneckAlert each get a body from one procedure. The two alerts also get XML text, which
 * is written to a file and attached. Each of the three then reads host, port, sender, recipients
 * and subject from USP_EmailAlert_Setup by alert name, and sends through SmtpClient. Column 3 of
 * that setup row is turned back into the SMTP password by PasswordDecryption, which must use the
 * same key and context as PasswordEncryption. No fields hold state, so every call starts again
 * from the database.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Cryptography;
using System.Net.Mail;
using System.Net;
namespace PelroRio.Services.MDI_EmailAlerts.DB_Provider
{
    public class DB_MDI_EmailAlerts
    {
        #region SummaryReportMail
        /// <summary>
        /// Gets an HTML body from USP_ReportSummaryMail for the from and to strings, then mails it
        /// to the semicolon-separated recipients using the SummaryReport setup row. Returns true
        /// once Send completes. Any failure is rethrown rather than turned into false, including a
        /// missing row or a bad port or SSL value.
        /// </summary>
        public bool SummaryReportMail(string from, string to, string recipients)
        {
            IFINIQDBAccess objDbAccessr = null;
            DataTable dtresult = null;
            string strFromsmtp, strUserName, strEmailId, strEmailDisplayName, body, strReturnvalue;
            StringBuilder sqlCmd, str;
            int intPort;
            bool blnEnableSsl;
            try
            {
                objDbAccessr = PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(DBN.DiagnosticsDBName);
                sqlCmd = new StringBuilder();
                str = new StringBuilder();

                IDbDataParameter[] parameters = {   objDbAccessr.GetINParameter("@from", from, DbType.String),
                                                        objDbAccessr.GetINParameter("@to", to, DbType.String)};

                // Only the first cell of the first row is used as the body. An empty result set
                // throws IndexOutOfRangeException here, before any mail is built.
                body = objDbAccessr.GetDataTableFromStProc(PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.USP_ReportSummaryMail", parameters).Rows[0][0].ToString();
                IDbDataParameter[] parameters1 = { objDbAccessr.GetINParameter("@emailAlertname","SummaryReport", DbType.String) };
                // The setup row is chosen by alert name and its columns are read by position, so
                // their order in the procedure's result must not change: 1 host, 2 port, 3
                // encrypted password, 4 display name, 5 sender address, 6 SSL flag, 8 CC, 9
                // subject.
                dtresult = objDbAccessr.GetDataTableFromStProc(PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.USP_EmailAlert_Setup", parameters1);
                strFromsmtp = dtresult.Rows[0][1].ToString();
                // int.Parse throws FormatException for a non-numeric port cell, and also for a
                // DBNull cell, which converts to an empty string.
                intPort = int.Parse(dtresult.Rows[0][2].ToString());
                // The decrypted value becomes the password half of the SMTP credential below,
                // paired with the sender address from column 5.
                strUserName = PasswordDecryption(dtresult.Rows[0][3].ToString());
                strEmailDisplayName = dtresult.Rows[0][4].ToString();
                strEmailId = dtresult.Rows[0][5].ToString();
                // bool.Parse accepts only True or False in any letter case; a value such as 1 or
                // an empty cell throws.
                blnEnableSsl = bool.Parse(dtresult.Rows[0][6].ToString());
                // Here the To list comes from the caller, not from column 7 of the setup row as in
                // the two alert methods.
                string toaddress = recipients;
                string cc = dtresult.Rows[0][8].ToString();
                string strSubject = dtresult.Rows[0][9].ToString();

                MailMessage objMailMessage = new MailMessage();
                objMailMessage.Subject = strSubject;
                objMailMessage.IsBodyHtml = true;
                objMailMessage.Body = body;
                objMailMessage.SubjectEncoding = System.Text.Encoding.UTF8;
                objMailMessage.From = new MailAddress(strEmailId, strEmailDisplayName);
                // RemoveEmptyEntries drops the blanks left by doubled or trailing separators, so
                // "a;;b;" gives two entries, a and b. A null recipients string throws on Split. An
                // empty one adds nobody, and Send then throws because the message has no
                // recipient.
                string[] array = toaddress.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var item in array)
                {
                    objMailMessage.To.Add(item);
                }
                objMailMessage.Subject = strSubject;
                // Initializer assignments run in order, so setting Credentials after
                // UseDefaultCredentials replaces the default credentials with the sender address
                // and the decrypted password.
                SmtpClient objSmtp = new SmtpClient
                {
                    UseDefaultCredentials = true,
                    DeliveryMethod = SmtpDeliveryMethod.Network,
                    Credentials = new NetworkCredential(strEmailId, strUserName),
                    Host = strFromsmtp,
                    EnableSsl = blnEnableSsl,
                    Port = Convert.ToInt32(intPort)
                };
                objSmtp.Send(objMailMessage);
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDbAccessr = null;
            }
            return true;
        }
        #endregion

        #region Deadlock Alert
        /// <summary>
        /// Mails one deadlock alert if USP_DeadlockAlerts reports one. Returns true after sending.
        /// Returns false when the procedure's flag is not "True", and in that case nothing is read
        /// from the setup row or written to disk. The file name and offset stored under
        /// FileNameOffset are passed to the procedure; if either one is empty, null is passed for
        /// both.
        /// </summary>
        internal bool DeadlockAlert()
        {
            IFINIQDBAccess objDbAccessr = null;
            StringBuilder sqlCmd = null;
            DataTable dtMail = null;
            DataTable dtMailDL = null;
            DataTable dtDlOffSet = null;
            string strFromsmtp, strUserName, strEmailId, strEmailDisplayName, strReturnvalue ="", strSubject ="", body = "", strXML ="";

            try
            {
                objDbAccessr = PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(DBN.DiagnosticsDBName);

                sqlCmd = new StringBuilder();
                dtMail = new DataTable();
                dtMailDL = new DataTable();
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                // AppendLine puts a line break between the procedure name and its argument. SQL
                // treats the break as white space, so the text runs as a single EXEC with
                // FileNameOffset as its argument.
                sqlCmd.AppendLine("EXEC " + PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.USP_GetDataCommon ").Append("FileNameOffset");
                dtDlOffSet = objDbAccessr.GetDataTable(sqlCmd.ToString());
                sqlCmd = new StringBuilder();
                // Row 0 must exist. Column 0 is the file name and column 1 the offset. A DBNull
                // cell converts to an empty string, so NULL and blank values take the same path.
                if(dtDlOffSet.Rows[0][0].ToString() =="" || dtDlOffSet.Rows[0][1].ToString() == "")
                {
                    sqlCmd.AppendLine("EXEC " + PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.USP_DeadlockAlerts null, null ");
                    dtMail = objDbAccessr.GetDataTable(sqlCmd.ToString());
                }
                else
                {
                    parameters[0] = objDbAccessr.GetINParameter("@fileName", dtDlOffSet.Rows[0][0].ToString(), DbType.String);
                    parameters[1] = objDbAccessr.GetINParameter("@offset", dtDlOffSet.Rows[0][1].ToString(), DbType.String);
                    dtMail = objDbAccessr.GetDataTableFromStProc(PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.USP_DeadlockAlerts", parameters);
                }
                
                
                // Row 0 of the result holds the send flag in column 2, the HTML body in column 3
                // and the XML text in column 4. The comparison is exact and case-sensitive: a bit
                // value true, which converts to "True", sends the mail; anything else returns
                // false.
                if (dtMail.Rows[0].GetRecordValue(2).ToString() == "True")
                {
                    body = dtMail.Rows[0].GetRecordValue(3).ToString();
                    strXML = dtMail.Rows[0].GetRecordValue(4).ToString();
                    IDbDataParameter[] parameters1 = { objDbAccessr.GetINParameter("@emailAlertname", "DeadlockAlert", DbType.String) };
                    // Looked up by the name DeadlockAlert; the columns are read by the same
                    // positions as the SummaryReport row.
                    dtMailDL = objDbAccessr.GetDataTableFromStProc(PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.USP_EmailAlert_Setup", parameters1);
                    strFromsmtp = dtMailDL.Rows[0][1].ToString();
                    int intPort = int.Parse(dtMailDL.Rows[0][2].ToString());
                    strUserName = PasswordDecryption(dtMailDL.Rows[0][3].ToString());
                    strEmailDisplayName = dtMailDL.Rows[0][4].ToString();
                    strEmailId = dtMailDL.Rows[0][5].ToString();
                    // SSL is always on for this alert; column 6 of the setup row is not read here.
                    bool blnSsl = true;
                    // Columns 7, 8 and 11 hold the semicolon-separated To, CC and BCC lists, and
                    // column 10 holds the folder for the attachment.
                    string toaddress = dtMailDL.Rows[0][7].ToString();
                    string cc = dtMailDL.Rows[0][8].ToString();
                    strSubject = dtMailDL.Rows[0][9].ToString();
                    string bcc = dtMailDL.Rows[0][11].ToString();
                    string path_ = dtMailDL.Rows[0][10].ToString();
                    string filename = "DeadlockXML_";
                    // The folder value is joined to the file name with no separator added, so it
                    // must end with one. The timestamp resolves to the second, so two alerts in
                    // the same second get the same name, and File.WriteAllText replaces the
                    // earlier file.
                    string filePath = path_ + filename + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss")+".txt";
                    // The XML text is written to disk before the Attachment is created from that
                    // path. A missing folder or a denied write throws here, and nothing is sent.
                    File.WriteAllText(filePath, strXML);
                    Attachment attachment = new Attachment(filePath);
                    MailMessage objMailMessage = new MailMessage();
                    objMailMessage.Subject = strSubject;
                    objMailMessage.IsBodyHtml = true;
                    objMailMessage.Body = body;
                    objMailMessage.SubjectEncoding = System.Text.Encoding.UTF8;
                    objMailMessage.From = new MailAddress(strEmailId, strEmailDisplayName);
                    objMailMessage.Attachments.Add(attachment);
                    // Empty CC or BCC strings split into no entries, which leaves those fields
                    // empty. Send still needs at least one address across To, CC and BCC.
                    string[] array = toaddress.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] arrayCC = cc.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] arrayBCC = bcc.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var item in array)
                    {
                        objMailMessage.To.Add(item);
                    }
                    foreach (var item in arrayCC)
                    {
                        objMailMessage.CC.Add(item);
                    }
                    foreach (var item in arrayBCC)
                    {
                        objMailMessage.Bcc.Add(item);
                    }
                    objMailMessage.Subject = strSubject;
                    // The credentials are assigned in the same order as in SummaryReportMail, so
                    // the later Credentials value is the one used.
                    SmtpClient objSmtp = new SmtpClient
                    {
                        UseDefaultCredentials = true,
                        DeliveryMethod = SmtpDeliveryMethod.Network,
                        Credentials = new NetworkCredential(strEmailId, strUserName),
                        Host = strFromsmtp,
                        EnableSsl = blnSsl,
                        Port = Convert.ToInt32(intPort)
                    };
                    objSmtp.Send(objMailMessage);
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
                objDbAccessr = null;
            }
        }
        #endregion

        #region Bottleneck Alert
        /// <summary>
        /// Mails a bottleneck alert in the same way as DeadlockAlert, but without a file name or
        /// offset: USP_BottleneckAlerts runs with no arguments. Its row 0 uses a different column
        /// order: body in 0, flag in 1, XML in 2. Returns true after sending and false when the
        /// flag is not "True".
        /// </summary>
        internal bool BottleneckAlert()
        {
            IFINIQDBAccess objDbAccessr = null;
            StringBuilder sqlCmd = null;
            DataTable dtMail = null;
            DataTable dtMailBot = null;
            string strFromsmtp, strUserName, strEmailId, strEmailDisplayName, strReturnvalue = "", strSubject = "", body = "" , strXML;

            try
            {
                objDbAccessr = PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(DBN.DiagnosticsDBName);
                sqlCmd = new StringBuilder();
                dtMail = new DataTable();
                sqlCmd.AppendLine("EXEC " + PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.USP_BottleneckAlerts ");
                dtMail = objDbAccessr.GetDataTable(sqlCmd.ToString());
                
                // The flag is in column 1 here, not column 2 as in the deadlock result; mixing the
                // two up would send the wrong column as the body.
                if (dtMail.Rows[0].GetRecordValue(1).ToString() == "True")
                {
                    body = dtMail.Rows[0].GetRecordValue(0).ToString();
                    strXML = dtMail.Rows[0].GetRecordValue(2).ToString();
                    IDbDataParameter[] parameters1 = { objDbAccessr.GetINParameter("@emailAlertname", "BottleneckAlert", DbType.String) };
                    dtMailBot = objDbAccessr.GetDataTableFromStProc(PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.USP_EmailAlert_Setup", parameters1);
                    strFromsmtp = dtMailBot.Rows[0][1].ToString();
                    int intPort = int.Parse(dtMailBot.Rows[0][2].ToString());
                    strUserName = PasswordDecryption(dtMailBot.Rows[0][3].ToString());
                    strEmailDisplayName = dtMailBot.Rows[0][4].ToString();
                    strEmailId = dtMailBot.Rows[0][5].ToString();
                    bool blnSsl = true;
                    string toaddress = dtMailBot.Rows[0][7].ToString();
                    string cc = dtMailBot.Rows[0][8].ToString();
                    strSubject = dtMailBot.Rows[0][9].ToString();
                    string bcc = dtMailBot.Rows[0][11].ToString();
                    string path_ = dtMailBot.Rows[0][10].ToString();
                    string filename = "Bottleneck_";
                    // The attachment is named Bottleneck_ plus a timestamp that resolves to the
                    // second, and sits in the folder from column 10, which must end with a
                    // separator.
                    string filePath = path_ + filename + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt";
                    File.WriteAllText(filePath, strXML);
                    Attachment attachment = new Attachment(filePath);
                    MailMessage objMailMessage = new MailMessage();
                    objMailMessage.Subject = strSubject;
                    objMailMessage.IsBodyHtml = true;
                    objMailMessage.Body = body;
                    objMailMessage.SubjectEncoding = System.Text.Encoding.UTF8;
                    objMailMessage.From = new MailAddress(strEmailId, strEmailDisplayName);
                    objMailMessage.Attachments.Add(attachment);
                    string[] array = toaddress.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] arrayCC = cc.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] arrayBCC = bcc.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var item in array)
                    {
                        objMailMessage.To.Add(item);
                    }
                    foreach (var item in arrayCC)
                    {
                        objMailMessage.CC.Add(item);
                    }
                    foreach (var item in arrayBCC)
                    {
                        objMailMessage.Bcc.Add(item);
                    }
                    objMailMessage.Subject = strSubject;
                    SmtpClient objSmtp = new SmtpClient
                    {
                        UseDefaultCredentials = true,
                        DeliveryMethod = SmtpDeliveryMethod.Network,
                        Credentials = new NetworkCredential(strEmailId, strUserName),
                        Host = strFromsmtp,
                        EnableSsl = blnSsl,
                        Port = Convert.ToInt32(intPort)
                    };
                    objSmtp.Send(objMailMessage);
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
        }
        #endregion

        #region CPUUtilizationGranularity
        /// <summary>
        /// Runs USP_DBWiseCPUUtilisation_Granularity for its effect in the database, passing the
        /// file name and offset stored under FileNameOffsetGranularity. The procedure's result is
        /// discarded, and the method returns true whenever no exception occurs.
        /// </summary>
        internal bool CPUUtilizationGranularity()
        {
            IFINIQDBAccess objDbAccessr = null;
            IDbDataParameter[] parameters;
            DataTable dtMail = null;
            StringBuilder sqlCmd = null;
            try
            {
                objDbAccessr = PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(DBN.DiagnosticsDBName);
                sqlCmd = new StringBuilder();
                DataTable dtXMLQuery_ = new DataTable();
                dtMail = new DataTable();
                parameters = new IDbDataParameter[2];
                sqlCmd.AppendLine("EXEC " + PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.USP_GetDataCommon ").Append("FileNameOffsetGranularity");
                dtMail = objDbAccessr.GetDataTable(sqlCmd.ToString());
                sqlCmd = new StringBuilder();
                // Unlike DeadlockAlert, only a missing row selects the call with null, null. A row
                // with blank cells passes empty strings as the file name and offset.
                if (dtMail.Rows.Count == 0)
                {
                    sqlCmd.AppendLine("EXEC " + PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.USP_DBWiseCPUUtilisation_Granularity null, null ");
                    objDbAccessr.GetDataTable(sqlCmd.ToString());
                }
                else
                {
                    // Column 0 is the file name and column 1 the offset; both are passed as
                    // strings.
                    parameters[0] = objDbAccessr.GetINParameter("@fileName", dtMail.Rows[0][0].ToString(), DbType.String);
                    parameters[1] = objDbAccessr.GetINParameter("@offset", dtMail.Rows[0][1].ToString(), DbType.String);
                    objDbAccessr.GetDataTableFromStProc(PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.USP_DBWiseCPUUtilisation_Granularity", parameters);
                    
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDbAccessr = null;
            }
        }
        #endregion
        #region MailWithoutCredential
        /// <summary>
        /// Sends a fixed test message to a fixed address through host smtpserver on port 25,
        /// without setting any credentials. Unlike the other methods, it does not rethrow a send
        /// failure: any exception from Send returns false.
        /// </summary>
        internal bool MailWithoutCredential()
        {
            MailMessage objMailMessage = new MailMessage();
            SmtpClient objSmtp = new SmtpClient();

            objMailMessage.To.Add("alert.recipient@mailhost.example");
            objMailMessage.From = new MailAddress("testemail@mailhost.example");
            objMailMessage.Subject = "Mail without accessing credential of sender";
            objMailMessage.IsBodyHtml = true;
            objMailMessage.Body = "Test";
            objSmtp.Host = "smtpserver";
            objSmtp.Port = 25;
            objSmtp.DeliveryMethod = SmtpDeliveryMethod.Network;

            try
            {
                objSmtp.Send(objMailMessage);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
        #region PasswordEncryption
        /// <summary>
        /// Encrypts the trimmed password with a fixed key string and the Other context. It then
        /// stores the result in EmailSettings.UserPassword for the row whose SenderEmail equals
        /// userName. Returns null whether or not any row matched. A null password throws on Trim
        /// before the database is touched.
        /// </summary>
        internal string PasswordEncryption(string userName, string password)
        {
            StringBuilder sbQuery = null;
            // Must stay equal to the key in PasswordDecryption, or stored passwords can no longer
            // be decrypted for sending.
            string strKey = "smtp.gmail.com";
            string encryptedPassword = "";
            encryptedPassword = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(strKey, password.Trim(), PelroRioCyptoContext.Other)).Get_Encrypted_Val();
            IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(DBN.DiagnosticsDBName);
            sbQuery = new StringBuilder();
            // Single quotes in both values are doubled so they stay inside the SQL string
            // literals; for example, ab'c becomes ab''c. A null userName becomes an empty string
            // and matches only rows whose SenderEmail is empty.
            sbQuery.AppendLine("UPDATE EmailSettings WITH (ROWLOCK) SET UserPassword = '").Append((encryptedPassword ?? string.Empty).Replace("'", "''")).Append("' WHERE SenderEmail = '").Append((userName ?? string.Empty).Replace("'", "''")).Append("'");
            objDBAccess.ExecuteSQL(sbQuery.ToString());

            return null;
        }
        #endregion

        #region PasswordDecryption
        /// <summary>
        /// Reverses PasswordEncryption using the same key string and context. The input is trimmed
        /// first, so a null value throws NullReferenceException.
        /// </summary>
        internal string PasswordDecryption(string encryptedPassword)
        {
            return new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject("smtp.gmail.com", encryptedPassword.Trim(), PelroRioCyptoContext.Other)).Get_Decrypted_Val();            
        }
        #endregion
    }
}
