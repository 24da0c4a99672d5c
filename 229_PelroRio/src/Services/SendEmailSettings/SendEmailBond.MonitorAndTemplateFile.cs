/*
 * Renders email templates into a subject and body, and records each send attempt in a monitor
 * table. To render, the template bytes are copied to a temp file whose path goes into the shared
 * field sFilePath. Each bracketed tag in the text becomes a row in the shared tag_info table, and
 * the helper methods fill those rows with values and substitute them into the text. The helpers
 * must run while tag_info is still filled, because it is set to null once substitution ends. The
 * monitor methods build a one-row DataTable and pass it to the database layer. Small helpers send
 * mail, check numbers and dates, and delete temp files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net.Mail;
using System.Data;
using System.Xml;
using System.Text.RegularExpressions;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.SendEmailSettings;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmailBond
    {
        #region DALMETHODs
        /// <summary>
        /// Builds one monitor row from the parameter and inserts it; returns true only if the
        /// insert succeeds and, when the attempt counter applies, the counter update also succeeds.
        /// Any exception is logged and reported as false, so callers see a bool and never an
        /// exception.
        /// </summary>
        private bool InsertIntoMonitor_ForDocgen(MonitorTableParameter objPAram, Logger Logit)
        {
            try
            {
                Logit.LogInformationMessage("START InsertIntoMonitor_ForDocgen function");
                DataTable dt = new DataTable();
                // The table's columns come from InsertIntoMonitorDOCGENDTO through the ToDataTable
                // extension called on an empty list, so every column name assigned below must
                // exist in that type or the indexer throws and the method returns false.
                dt = new List<InsertIntoMonitorDOCGENDTO>().ToDataTable();
                IFINIQDBAccess objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataRow dr = dt.NewRow();
                // The setting name is a fixed literal here and is not taken from the parameter.
                dr["ED_EmailSettingName"] = "EmailSetting";
                dr["Ed_DealType"] = objPAram.Ed_DealType != null ? objPAram.Ed_DealType : "";
                dr["Ed_Subtype"] = objPAram.Ed_DealSubtype != null ? objPAram.Ed_DealSubtype : "";
                dr["Ed_ProductCode"] = objPAram.Ed_ProductCode != null ? objPAram.Ed_ProductCode : "";
                dr["Ed_Ref_No"] = objPAram.ED_DealNo != null ? objPAram.ED_DealNo : "";
                dr["Ed_data_type"] = objPAram.ED_DataType != null ? objPAram.ED_DataType : "";
                // A missing setting ID is stored as the literal ERROR instead of an empty string,
                // so these rows can be told apart from rows that have a real ID.
                dr["Ed_Email_Setting_ID"] = objPAram.Ed_Email_Setting_ID != null ? objPAram.Ed_Email_Setting_ID : "ERROR";
                dr["SMTPSeverName"] = objPAram.ED_SMTPSeverName != null ? objPAram.ED_SMTPSeverName.ToString() : "";
                dr["SMTPPortNo"] = objPAram.ED_SMTPPortNo;
                dr["SenderName"] = objPAram.ED_SenderName != null ? objPAram.ED_SenderName.ToString() : "";
                dr["SenderEmail"] = objPAram.ED_SenderEmail != null ? objPAram.ED_SenderEmail.ToString() : "";
                dr["UserAuthentication"] = objPAram.ED_UserAuthentication;
                dr["IsSSL"] = objPAram.ED_IsSSL;
                dr["EmailTemplatePath"] = objPAram.ED_EmailTemplatePath;
                dr["ED_EmailSubject"] = objPAram.ED_EmailSubject;
                dr["EmailAlertName"] = objPAram.ED_EmailAlertName != null ? objPAram.ED_EmailAlertName : "";
                dr["EmailGroupTo"] = objPAram.ED_EmailGroupTo != null ? objPAram.ED_EmailGroupTo : "";
                dr["EmailGroupCC"] = objPAram.ED_EmailGroupCC != null ? objPAram.ED_EmailGroupCC : "";
                dr["EmailGroupBCC"] = objPAram.ED_EmailGroupBCC != null ? objPAram.ED_EmailGroupBCC : "";
                dr["EmailIDTO"] = objPAram.ED_EmailIDTO != null ? objPAram.ED_EmailIDTO : "";
                dr["EmailIDCC"] = objPAram.ED_EmailIDCC != null ? objPAram.ED_EmailIDCC : "";
                dr["EmailIDBCC"] = objPAram.ED_EmailIDBCC != null ? objPAram.ED_EmailIDBCC : "";
                // The row is stamped with the local time of this call and ignores any date on the
                // parameter; InsertIntoMonitor_Exception uses the parameter's ED_Date instead.
                dr["ED_Date"] = DateTime.Now;
                dr["ED_EmailStatus"] = objPAram.ED_EmailStatus.ToString() != null ? Convert.ToChar(objPAram.ED_EmailStatus) : Convert.ToChar("");
                dr["ED_FailureReasons"] = objPAram.ED_FailureReasons != null ? objPAram.ED_FailureReasons : "";
                dr["ED_TS_ID"] = objPAram.Ens_ID;
                dr["ED_Template_ID"] = objPAram.ED_Template_ID;
                dr["ED_RestrictedEmail"] = objPAram.RestrictedEmail.ToString() != null ? objPAram.RestrictedEmail : "";
                dt.Rows.Add(dr);
                dt.AcceptChanges();
                SendEmailSettingBond_DB objDBSendEmail = new SendEmailSettingBond_DB(Logit, LoginId);
                // The whole single-row table goes to the database layer in one call; a false
                // result skips the counter logic and returns false.
                if (objDBSendEmail.InsertIntoMonitor(dt))
                {
                    Logit.LogInformationMessage("InsertIntoMonitor_ForDocgen : Monitor insertion done....");

                    // Use_Email_Limit_Counter is upper-cased before the compare, so yes, Yes, y
                    // and Y all turn the attempt counter on; any other value, including an empty
                    // string, leaves it off.
                    if (this.Use_Email_Limit_Counter.ToUpper() == "YES" || this.Use_Email_Limit_Counter.ToUpper() == "Y")
                    {
                        // Only rows with status N bump the counter; for any other status the
                        // method falls through and returns true after a successful insert.
                        if (objPAram.ED_EmailStatus == Convert.ToChar("N"))
                        {
                            // The counter is keyed by alert name, deal number, deal type and
                            // Ens_ID, and its result becomes the method's result, so the row can
                            // already be inserted when the method returns false.
                            if (objDBSendEmail.Update_Email_Attampt_Counter(objPAram.ED_EmailAlertName, objPAram.ED_DealNo, objPAram.Ed_DealType, objPAram.Ens_ID))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    Logit.LogInformationMessage("InsertIntoMonitor_ForDocgen : Monitor insertion fail....");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("InsertIntoMonitor_ForDocgen : " + ex.ToString());
                return false;
            }
            finally
            {
                Logit.LogInformationMessage("END InsertIntoMonitor_ForDocgen function");
            }
        }

        /// <summary>
        /// Same row layout as the docgen insert, but for exception records: the date and ED_TS_ID
        /// come straight from the parameter, Entity_id is added, RestrictedEmail is not set, and
        /// the attempt counter is never touched.
        /// </summary>
        private bool InsertIntoMonitor_Exception(MonitorTableParameter objPAram, Logger Logit)
        {
            try
            {
                Logit.LogInformationMessage("START InsertIntoMonitor_ForDocgen function");
                DataTable dt = new DataTable();
                dt = new List<InsertIntoMonitorDOCGENDTO>().ToDataTable();
                IFINIQDBAccess objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataRow dr = dt.NewRow();
                dr["ED_EmailSettingName"] = "EmailSetting";
                dr["Ed_DealType"] = objPAram.Ed_DealType != null ? objPAram.Ed_DealType : "";
                dr["Ed_DealSubtype"] = objPAram.Ed_DealSubtype != null ? objPAram.Ed_DealSubtype : "";
                dr["Ed_ProductCode"] = objPAram.Ed_ProductCode != null ? objPAram.Ed_ProductCode : "";
                dr["Ed_Ref_No"] = objPAram.ED_DealNo != null ? objPAram.ED_DealNo : "";
                dr["Ed_data_type"] = objPAram.ED_DataType != null ? objPAram.ED_DataType : "";
                dr["Ed_Email_Setting_ID"] = objPAram.Ed_Email_Setting_ID != null ? objPAram.Ed_Email_Setting_ID : "ERROR";
                dr["SMTPSeverName"] = objPAram.ED_SMTPSeverName != null ? objPAram.ED_SMTPSeverName.ToString() : "";
                dr["SMTPPortNo"] = objPAram.ED_SMTPPortNo;
                dr["SenderName"] = objPAram.ED_SenderName != null ? objPAram.ED_SenderName.ToString() : "";
                dr["SenderEmail"] = objPAram.ED_SenderEmail != null ? objPAram.ED_SenderEmail.ToString() : "";
                dr["UserAuthentication"] = objPAram.ED_UserAuthentication;
                dr["IsSSL"] = objPAram.ED_IsSSL;
                dr["EmailTemplatePath"] = objPAram.ED_EmailTemplatePath;
                dr["ED_EmailSubject"] = objPAram.ED_EmailSubject;
                dr["EmailAlertName"] = objPAram.ED_EmailAlertName != null ? objPAram.ED_EmailAlertName : "";
                dr["EmailGroupTo"] = objPAram.ED_EmailGroupTo != null ? objPAram.ED_EmailGroupTo : "";
                dr["EmailGroupCC"] = objPAram.ED_EmailGroupCC != null ? objPAram.ED_EmailGroupCC : "";
                dr["EmailGroupBCC"] = objPAram.ED_EmailGroupBCC != null ? objPAram.ED_EmailGroupBCC : "";
                dr["EmailIDTO"] = objPAram.ED_EmailIDTO != null ? objPAram.ED_EmailIDTO : "";
                dr["EmailIDCC"] = objPAram.ED_EmailIDCC != null ? objPAram.ED_EmailIDCC : "";
                dr["EmailIDBCC"] = objPAram.ED_EmailIDBCC != null ? objPAram.ED_EmailIDBCC : "";
                // Unlike the docgen insert, the caller's ED_Date is stored as given, so the caller
                // sets the timestamp.
                dr["ED_Date"] = objPAram.ED_Date;
                dr["ED_EmailStatus"] = objPAram.ED_EmailStatus.ToString() != null ? Convert.ToChar(objPAram.ED_EmailStatus) : Convert.ToChar("");
                dr["ED_FailureReasons"] = objPAram.ED_FailureReasons != null ? objPAram.ED_FailureReasons : "";
                dr["ED_TS_ID"] = objPAram.ED_TS_ID;
                dr["ED_Template_ID"] = objPAram.ED_Template_ID;
                // Entity_id is written only by this method; the docgen insert leaves that column
                // unset.
                dr["Entity_id"] = objPAram.Entity_ID;
                dt.Rows.Add(dr);
                dt.AcceptChanges();
                SendEmailSettingBond_DB objDBSendEmail = new SendEmailSettingBond_DB(Logit, LoginId);
                // The result depends only on the insert; there is no counter step here.
                if (objDBSendEmail.InsertIntoMonitor(dt))
                {
                    Logit.LogInformationMessage("InsertIntoMonitor_Exception : Monitor insertion done....");
                    return true;
                }
                else
                {
                    Logit.LogInformationMessage("InsertIntoMonitor_Exception : Monitor insertion fail....");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("InsertIntoMonitor_Exception : " + ex.ToString());
                return false;
            }
            finally
            {
                Logit.LogInformationMessage("END InsertIntoMonitor_Exception function");
            }
        }
        #endregion
        /// <summary>
        /// Sends the message synchronously on the caller's thread and rewraps any failure in
        /// PelroRioServiceException, so callers catch one exception type with the original as its
        /// source.
        /// </summary>
        private void SendEmailThread(SmtpClient SmtpServer, MailMessage mail)
        {
            try
            {
                SmtpServer.Send(mail);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Uses double.TryParse with the current culture, so "12.5" and "-3" give true and "abc" or
        /// an empty string give false; the parsed value is discarded.
        /// </summary>
        public bool IsNumeric(string text)
        {
            double test;
            return double.TryParse(text, out test);
        }

        /// <summary>
        /// Returns true only when the text parses as a date that falls in the current month of the
        /// current year; a parse failure is caught and returns false.
        /// </summary>
        public bool IsDate(Object obj)
        {
            String strDate = obj.ToString();
            try
            {
                DateTime dt = DateTime.Parse(strDate);
                // For example, a valid date from the same month of last year fails the year test
                // and returns false, and a date from last month fails the month test.
                if (dt.Month != DateTime.Now.Month || dt.Day < 1 && dt.Day > 31 || dt.Year != DateTime.Now.Year)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Turns a template into mail text: copies the bytes to a temp file, collects the [tag]
        /// placeholders, fills tag_info, substitutes values, then takes the subject and body either
        /// from the XML elements or, for other file types, from the database and the whole file. It
        /// returns false on any missing path, failed tag lookup or exception; MailSubject is
        /// appended to, while MailBody is replaced for XML templates.
        /// </summary>
        private bool ReadTemplateFile(string ens_id, string _SettingName, byte[] aBytes, string _Deal_No, string _EmailSetting, ref StringBuilder MailSubject, ref StringBuilder MailBody, Int64 Entity_ID, string _dealType, ref byte[] ByteArrEmailBody, string _FIXTAG, string _FIXTAG_REPLYTO, string Template_file_Path, string Ens_Misc1, string ENS_Misc2, string _EmailAlertName, Logger Logit)
        {
            List<string> ListBookMarkSP_Name = null;
            List<string> ListTagsSP_Name = null;
            List<string> ListBookMarkSPWithColumns = null;
            StringBuilder objBody = null;
            StringBuilder objLastBody = null;
            DataSet dsnMonitorTemp = null;
            try
            {
                // tag_info is a class field and is recreated on each call, so rows from an earlier
                // template never leak into this one; the helper methods called below read and
                // write this same field.
                dsnMonitorTemp = new DataSet();
                tag_info = new DataTable("tag_info");
                Logit.LogInformationMessage("start executing ReadTemplateFile function...");
                if (!tag_info.Columns.Contains("TAGS"))
                {
                    tag_info.Columns.Add("TAGS");
                }
                // Verbose logging happens only when Email_Show_Limited_Log is exactly "N" here;
                // the loops further down upper-case the setting first, so a lowercase "n" turns on
                // only those later log lines.
                if (this.Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("TAGS column addes in tag_info datatable");
                }
                if (!tag_info.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
                {
                    tag_info.Columns.Add("TAGS_WITHOUT_BRACKETS");
                }
                if (this.Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("TAGS_WITHOUT_BRACKETS column addes in tag_info datatable");
                }

                if (!tag_info.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
                {
                    tag_info.Columns.Add("TAGS_WITHOUT_BRACKETS");
                }

                if (!tag_info.Columns.Contains("WITHOUT_ALIAS_TAG_VALUE"))
                {
                    tag_info.Columns.Add("WITHOUT_ALIAS_TAG_VALUE");
                }
                if (this.Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("WITHOUT_ALIAS_TAG_VALUE column addes in tag_info datatable");
                }
                if (!tag_info.Columns.Contains("TAG_VALUE"))
                {
                    tag_info.Columns.Add("TAG_VALUE");
                }
                if (this.Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("TAG_VALUE column addes in tag_info datatable");
                }
                if (!tag_info.Columns.Contains("TAG_FORMAT"))
                {
                    tag_info.Columns.Add("TAG_FORMAT");
                }
                if (this.Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("TAG_FORMAT column addes in tag_info datatable");
                }
                if (!tag_info.Columns.Contains("DataType"))
                {
                    tag_info.Columns.Add("DataType");
                }
                if (this.Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("DataType column addes in tag_info datatable");
                }
                string EmliBody = string.Empty;
                // Matches each [ ... ] run from an opening bracket to the next closing bracket; in
                // "Dear [NAME], deal [DEAL_NO]" it finds [NAME] and [DEAL_NO]. Nested brackets are
                // not treated as one tag.
                string regEx = @"\[[^\]]*\]";
                systemTempPAth = System.IO.Path.GetTempPath();

                // The per-entity DOCGEN_TEMP_PATH setting replaces the system temp path assigned
                // just above; the system temp path is used again only when the setting comes back
                // as an empty string.
                systemTempPAth = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", Entity_ID, "");
                if (systemTempPAth == "")
                {
                    systemTempPAth = System.IO.Path.GetTempPath();
                    Logit.LogErrorMessage("ReadTemplateFile : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
                }
                if (Directory.Exists(systemTempPAth))
                {
                    // The temp name joins setting, alert, deal number and a timestamp, and keeps
                    // the template's extension so the XML check below still works. In this .NET
                    // pattern mm is the minute field and hh the 12-hour hour, followed by the
                    // AM/PM designator tt.
                    sFilePath = systemTempPAth + @"\" + _SettingName + '_' + _EmailAlertName + "_" + _Deal_No + "_"
                        + DateTime.Now.ToString("ddmmyyyy_hhmmsstt") + System.IO.Path.GetExtension(Template_file_Path);
                }
                else
                {
                    Logit.LogErrorMessage("Temp path not found for temp template file creation. email not send." + systemTempPAth);
                    return false;
                }
                // Callers can pass the template content as bytes; only when they pass null is the
                // file at Template_file_Path read, and a missing file ends the call with false.
                if (aBytes == null)
                {
                    Logit.LogInformationMessage("Template_file_Path : " + Template_file_Path);

                    if (File.Exists(Template_file_Path))
                    {
                        aBytes = File.ReadAllBytes(Template_file_Path);
                        Logit.LogInformationMessage("File byte read in using ReadAllBytes function by template full path.");
                    }
                    else
                    {
                        Logit.LogErrorMessage("temp path is not set or found Please check path " + EmliBody);
                        return false;
                    }
                }

                // FileMode.Create overwrites any file that already has this name, so the temp copy
                // always holds exactly the bytes in aBytes.
                using (FileStream _FileStream =
                    new System.IO.FileStream(sFilePath, System.IO.FileMode.Create,
                                                System.IO.FileAccess.Write))
                {
                    _FileStream.Write(aBytes, 0, aBytes.Length);
                    _FileStream.Close();
                }
                if (File.Exists(sFilePath))
                {
                    using (FileStream fs = new FileStream(sFilePath, FileMode.Open, FileAccess.Read))
                    {
                        // At this point ByteArrEmailBody holds the raw template bytes; on the
                        // success path it is replaced later by the substituted file, but on the
                        // no-tag path below it keeps these raw bytes.
                        ByteArrEmailBody = new byte[fs.Length];
                        fs.Read(ByteArrEmailBody, 0, Convert.ToInt32(fs.Length));
                        fs.Close();
                        fs.Dispose();
                    }
                    EmliBody = File.ReadAllText(sFilePath);
                    Logit.LogInformationMessage("Template file read successfully from location : " + sFilePath);
                    MatchCollection match = Regex.Matches(EmliBody, regEx, RegexOptions.Multiline);
                    // A template with no [tag] at all still returns true, with a fixed placeholder
                    // in both subject and body, so the caller goes on and sends that text instead
                    // of failing.
                    if (match.Count == 0)
                    {
                        MailSubject.Append("Valid template missing");
                        MailBody.Append("Valid template missing");
                        Logit.LogErrorMessage("Valid template not found, [tag] may missing from template.");
                        DeleteTempFile(sFilePath, _EmailAlertName, Logit);
                        return true;
                    }
                    {
                        ListBookMarkSP_Name = new List<string>();
                        ListTagsSP_Name = new List<string>();
                        ListBookMarkSPWithColumns = new List<string>();
                        objBody = new StringBuilder();
                        objLastBody = new StringBuilder();
                        string TAG_Value_FOR_BMT = string.Empty;

                        // InsertTagsInDatatable fills tag_info with one row per tag and lists the
                        // stored procedures needed for bookmark tables and for single-value tags;
                        // if it returns false, no substitution happens.
                        if (InsertTagsInDatatable(ref match, _Deal_No, _EmailSetting, ref tag_info, _dealType, _FIXTAG, _FIXTAG_REPLYTO, ref ListBookMarkSP_Name, ref ListTagsSP_Name, Logit, _EmailAlertName, Entity_ID, ens_id, dsnMonitorTemp))
                        {
                            // Gets values for the user-defined tags of this deal into tag_info
                            // before substitution, so those tags are replaced along with the rest.
                            GetUdfTagValueFromDealNo(_Deal_No, _EmailSetting, _dealType, ref tag_info, Logit, _EmailAlertName);
                            if (tag_info.Rows.Count > 0)
                            {
                                // ReplaceTagsWithValues takes no table argument, so it depends on
                                // the tag_info field still being set; this is why tag_info is
                                // cleared only after this call.
                                ReplaceTagsWithValues(ref EmliBody, Logit);
                            }
                            else
                            {
                                Logit.LogErrorMessage("tag_info : return zero rows");
                                return false;
                            }
                            tag_info = null;
                            string TagBody = "";
                            // The extension check is upper-cased, so .xml and .XML both take the
                            // XML path; any other extension is treated as an HTML-style body with
                            // the subject taken from the database.
                            if (System.IO.Path.GetExtension(sFilePath).ToString().ToUpper() == ".XML")
                            {
                                File.WriteAllText(sFilePath, EmliBody);

                                XmlDocument mailDoc = new XmlDocument();
                                mailDoc.Load(sFilePath);

                                // Only a root element named EmailTemplate is selected, so with a
                                // different root name mailnodes is empty and both subject and body
                                // stay empty.
                                XmlNodeList mailnodes = mailDoc.DocumentElement.SelectNodes("/EmailTemplate");
                                objBody = new StringBuilder();
                                objLastBody = new StringBuilder();
                                foreach (XmlNode bodyNode in mailnodes)
                                {
                                    if (bodyNode["subject"] != null)
                                    {
                                        MailSubject.Append(bodyNode.SelectSingleNode("subject").InnerText);
                                    }
                                    if (bodyNode["body"] != null)
                                    {
                                        objBody.Append("<html><body><br /><br /><br />");
                                        objLastBody.Append("</body></html>");
                                        // OuterXml keeps the body element's own tags as well as
                                        // its content, so the mail body starts with the body
                                        // element itself.
                                        TagBody = bodyNode.SelectSingleNode("body").OuterXml;
                                    }
                                }
                                // GetTDFormatScript works on TagBody through ref, so it must run
                                // before the stored-procedure replacements and before TagBody is
                                // appended to MailBody.
                                GetTDFormatScript(ref TagBody);
                                // Because MailBody is passed by ref, this replaces the caller's
                                // builder, so any text the caller put in it beforehand is dropped;
                                // MailSubject is appended to, not replaced.
                                MailBody = new StringBuilder();
                                if (ListBookMarkSP_Name.Count > 0)
                                {
                                    foreach (string sp in ListBookMarkSP_Name)
                                    {

                                        // Each bookmark procedure produces table markup that
                                        // replaces its tag in TagBody; the replacements run in
                                        // list order, each on the result of the one before.
                                        TAG_Value_FOR_BMT = CreateBookMarkThmlTableTagFromSp(sp, ListBookMarkSPWithColumns, _Deal_No, _dealType, Ens_Misc1, ENS_Misc2, Logit);
                                        TagBody = ReplaceTagsBMTTagWithValues(TagBody.ToString(), TAG_Value_FOR_BMT, sp, Logit);
                                        if (Email_Show_Limited_Log.ToUpper() == "N")
                                        {
                                            Logit.LogInformationMessage(objBody.ToString() + TagBody + objLastBody.ToString());
                                        }
                                    }
                                }
                                if (ListTagsSP_Name.Count > 0)
                                {
                                    foreach (string sp in ListTagsSP_Name)
                                    {

                                        // Single-value stored-procedure tags are replaced after
                                        // the bookmark tables, so a value returned here is never
                                        // scanned again by the bookmark step.
                                        TAG_Value_FOR_BMT = GetStoreProcTag_Value(sp, _Deal_No, _dealType, Logit);
                                        TagBody = ReplaceTagsStoreProcTagWithValues(TagBody.ToString(), TAG_Value_FOR_BMT, sp, Logit);
                                        if (Email_Show_Limited_Log.ToUpper() == "N")
                                        {
                                            Logit.LogInformationMessage(objBody.ToString() + TagBody + objLastBody.ToString());
                                        }
                                    }
                                }
                                MailBody.Append(TagBody);
                            }
                            else
                            {
                                // Non-XML templates take their subject from the database by alert,
                                // deal and deal type, and the whole substituted file becomes the
                                // body.
                                SendEmailSettingBond_DB objDB = null;
                                objDB = new SendEmailSettingBond_DB(Logit, this.LoginId);
                                File.WriteAllText(sFilePath, EmliBody);
                                MailSubject.Append(objDB.GetHtmlTemplateSubject(_EmailAlertName, _Deal_No, _dealType));
                                TagBody = File.ReadAllText(sFilePath);
                                MailBody.Append(TagBody);
                            }
                            // ByteArrEmailBody is reloaded from the substituted temp file, so on
                            // success it holds the file after tag replacement; for XML it does not
                            // include the bookmark or stored-procedure results, which exist only
                            // in MailBody.
                            ByteArrEmailBody = null;
                            if (File.Exists(sFilePath))
                            {
                                FileStream fs = new FileStream(sFilePath, FileMode.Open, FileAccess.Read);
                                ByteArrEmailBody = new byte[fs.Length];
                                fs.Read(ByteArrEmailBody, 0, Convert.ToInt32(fs.Length));
                                fs.Close();
                                fs.Dispose();
                            }
                            if (System.IO.File.Exists(sFilePath))
                            {
                                DeleteFile(sFilePath, Logit);
                            }
                            else
                            {
                                Logit.LogInformationMessage("File path " + sFilePath + "Not exists");
                            }
                            objLastBody = new StringBuilder();
                            TagBody = "";
                            objBody = new StringBuilder();
                            return true;
                        }
                        else
                        {
                            Logit.LogErrorMessage("InsertTagsInDatatable : return false");
                            return false;
                        }
                    }
                }
                else
                {
                    Logit.LogErrorMessage("ReadTemplateFile : temp folder path not found for email template file creation, please check");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ReadTemplateFile " + ex.ToString());
                return false;
            }
            finally
            {
                // The finally block runs on every return path, so the temp file is deleted even
                // after an error; after a successful run the file is already gone and
                // DeleteTempFile only logs that it was not found.
                tag_info = null;
                DeleteTempFile(sFilePath, _EmailAlertName, Logit);
                ListBookMarkSP_Name = null;
                ListTagsSP_Name = null;
                ListBookMarkSPWithColumns = null;
                objBody = null;
                objLastBody = null;
            }
        }

        /// <summary>
        /// Deletes the file if it exists and logs any exception instead of throwing it, so a
        /// cleanup failure never replaces the result of the caller.
        /// </summary>
        private void DeleteTempFile(string sFilePath, string _EmailAlertName, Logger Logit)
        {
            try
            {
                if(File.Exists(sFilePath))
                {
                    File.Delete(sFilePath);
                    Logit.LogInformationMessage("File deleted successfully path=" + sFilePath);
                }
                else
                {
                    Logit.LogInformationMessage("DeleteTempFile : File or file path not found for deletion");
                }
            }
            catch(Exception ex)
            {
                Logit.LogErrorMessage("DeleteTempFile : " + ex.ToString());
            }
        }

        /// <summary>
        /// Behaves like DeleteTempFile but without the alert name; exceptions are logged and
        /// swallowed.
        /// </summary>
        private void DeleteFile(string sFilePath, Logger Logit)
        {
            try
            {
                if (File.Exists(sFilePath))
                {
                    File.Delete(sFilePath);
                    Logit.LogInformationMessage("File deleted successfully path=" + sFilePath);
                }
                else
                {
                    Logit.LogInformationMessage("File or file path not found for deletion");
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("DeleteFile : " + ex.ToString());
            }
        }
        /// <summary>
        /// Interface version of ReadTemplateFile: there is no deal number in the temp name, the
        /// template is always treated as XML, and tags are resolved by the interface-specific
        /// helpers. Setup before the try block runs outside its handler.
        /// </summary>
        private bool ReadTemplateFileForInterface(string _SettingName, byte[] aBytes, string _EmailSetting, ref StringBuilder MailSubject, ref StringBuilder MailBody, Int64 Entity_ID, string _dealType, ref byte[] ByteArrEmailBody, string _FIXTAG, string _FIXTAG_REPLYTO, string Template_file_Path, string Ens_Misc1, string ENS_Misc2, string _EmailAlertName, string ens_id, Logger Logit, string Deal_no)
        {
            tag_info = new System.Data.DataTable("tag_info");
            Logit.LogInformationMessage("start executing ReadTemplateFile function.");
            if (!tag_info.Columns.Contains("TAGS"))
            {
                tag_info.Columns.Add("TAGS");
            }
            Logit.LogDebugMessage("TAGS column addes in tag_info datatable");
            if (!tag_info.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
            {
                tag_info.Columns.Add("TAGS_WITHOUT_BRACKETS");
            }
            Logit.LogDebugMessage("TAGS_WITHOUT_BRACKETS column addes in tag_info datatable");
            if (!tag_info.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
            {
                tag_info.Columns.Add("TAGS_WITHOUT_BRACKETS");
            }

            if (!tag_info.Columns.Contains("WITHOUT_ALIAS_TAG_VALUE"))
            {
                tag_info.Columns.Add("WITHOUT_ALIAS_TAG_VALUE");
            }
            Logit.LogDebugMessage("WITHOUT_ALIAS_TAG_VALUE column addes in tag_info datatable");
            if (!tag_info.Columns.Contains("TAG_VALUE"))
            {
                tag_info.Columns.Add("TAG_VALUE");
            }
            Logit.LogDebugMessage("TAG_VALUE column addes in tag_info datatable");
            if (!tag_info.Columns.Contains("TAG_FORMAT"))
            {
                tag_info.Columns.Add("TAG_FORMAT");
            }
            Logit.LogDebugMessage("TAG_FORMAT column addes in tag_info datatable");
            if (!tag_info.Columns.Contains("DataType"))
            {
                tag_info.Columns.Add("DataType");
            }
            Logit.LogDebugMessage("DataType column addes in tag_info datatable");
            string EmliBody = string.Empty;
            string regEx = @"\[[^\]]*\]";

            systemTempPAth = System.IO.Path.GetTempPath();

            systemTempPAth = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", Entity_ID, "");
            if (systemTempPAth == "")
            {
                systemTempPAth = System.IO.Path.GetTempPath();
                Logit.LogInformationMessage("ReadTemplateFile : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
            }
            if (Directory.Exists(systemTempPAth))
            {
                // The temp name always ends in .xml whatever the template's extension, because
                // this path always loads the file as XML.
                sFilePath = systemTempPAth + @"\" + _SettingName + '_' + _EmailAlertName + "_" + DateTime.Now.ToString("ddmmyyyy_hhmmsstt") + ".xml";
                Logit.LogInformationMessage("Temp path for Reading template exists path is , " + sFilePath);
            }
            else
            {
                Logit.LogErrorMessage("Temp path not found for temp template file creation. email not send." + systemTempPAth);
                return false;
            }
            Logit.LogInformationMessage("temp path is set for temp file creation is " + sFilePath);
            try
            {
                if (aBytes == null)
                {
                    Logit.LogInformationMessage("Template_file_Path : " + Template_file_Path);

                    if (File.Exists(Template_file_Path))
                    {
                        aBytes = File.ReadAllBytes(Template_file_Path);
                        Logit.LogInformationMessage("File byte read in using ReadAllBytes function by template full path.");
                    }
                    else
                    {
                        Logit.LogInformationMessage("temp path is not set or found Please check path " + EmliBody);
                        return false;
                    }
                }

                // Writes the template bytes to the temp file, replacing any file with the same
                // name, before the tags are scanned.
                FileStream _FileStream =
                             new System.IO.FileStream(sFilePath, System.IO.FileMode.Create,
                                                      System.IO.FileAccess.Write);
                _FileStream.Write(aBytes, 0, aBytes.Length);
                _FileStream.Close();

                if (File.Exists(sFilePath))
                {
                    FileStream fs = new FileStream(sFilePath, FileMode.Open, FileAccess.Read);
                    ByteArrEmailBody = new byte[fs.Length];
                    fs.Read(ByteArrEmailBody, 0, Convert.ToInt32(fs.Length));
                    fs.Close();
                    fs.Dispose();
                    Logit.LogInformationMessage("temp template file is created and dispose." + sFilePath);
                    EmliBody = File.ReadAllText(sFilePath);
                    MatchCollection match = Regex.Matches(EmliBody, regEx, RegexOptions.Multiline);
                    // As in ReadTemplateFile, a template with no [tag] returns true with
                    // placeholder subject and body text.
                    if (match.Count == 0)
                    {
                        MailSubject.Append("Valid template missing");
                        MailBody.Append("Valid template missing");
                        Logit.LogErrorMessage("Valid template not found, tag may missing from template.");
                        DeleteTempFile(sFilePath, _EmailAlertName, Logit);
                        return true;
                    }
                    Logit.LogInformationMessage("Valid template found in template file.");
                    {
                        List<string> ListFIXTags = new List<string>();
                        List<string> ListTagsSP_Name = new List<string>();
                        StringBuilder objBody = new StringBuilder();
                        StringBuilder objLastBody = new StringBuilder();
                        string TAG_Value_FOR_BMT = string.Empty;

                        // The interface tag lookup fills tag_info and a list of fix tags and
                        // receives the deal number; a false result ends the call with false.
                        if (InsertTagsInDatatableForInterface(ref match, _EmailSetting, ref tag_info, _dealType, _FIXTAG, _FIXTAG_REPLYTO, ref ListFIXTags, ens_id, Logit, _EmailAlertName, Deal_no, Entity_ID))
                        {
                            GetUdfTagValueFromDealNoForInterface(_EmailSetting, _dealType, ref tag_info, Logit);
                            if (tag_info.Rows.Count > 0)
                            {
                                ReplaceTagsWithValues(ref EmliBody, Logit);
                            }
                            else
                            {
                                Logit.LogErrorMessage("tag_info : return zero rows");
                                return false;
                            }
                            tag_info = null;
                            // The substituted text is written back so that XmlDocument.Load parses
                            // the file with the tag values already in place.
                            File.WriteAllText(sFilePath, EmliBody);

                            string TagBody = "";
                            XmlDocument mailDoc = new XmlDocument();
                            mailDoc.Load(sFilePath);

                            XmlNodeList mailnodes = mailDoc.DocumentElement.SelectNodes("/EmailTemplate");
                            objBody = new StringBuilder();
                            objLastBody = new StringBuilder();
                            foreach (XmlNode bodyNode in mailnodes)
                            {
                                if (bodyNode["subject"] != null)
                                {
                                    MailSubject.Append(bodyNode.SelectSingleNode("subject").InnerText);
                                }
                                if (bodyNode["body"] != null)
                                {
                                    objBody.Append("<html><body><br /><br /><br />");
                                    objLastBody.Append("</body></html>");
                                    TagBody = bodyNode.SelectSingleNode("body").OuterXml;
                                    // Here each body's OuterXml is appended to the caller's
                                    // MailBody inside the loop, which is not reset first, and this
                                    // happens before GetTDFormatScript runs on TagBody.
                                    MailBody.Append(TagBody);
                                }
                            }
                            GetTDFormatScript(ref TagBody);
                            // ByteArrEmailBody is reloaded from the substituted XML file,
                            // replacing the raw template bytes read earlier.
                            ByteArrEmailBody = null;
                            if (File.Exists(sFilePath))
                            {
                                FileStream fsBody = new FileStream(sFilePath, FileMode.Open, FileAccess.Read);
                                ByteArrEmailBody = new byte[fsBody.Length];
                                fsBody.Read(ByteArrEmailBody, 0, Convert.ToInt32(fsBody.Length));
                                fsBody.Close();
                                fsBody.Dispose();
                            }
                            // The temp file is deleted directly here; the finally block then calls
                            // DeleteTempFile, which only logs that the file is gone.
                            File.Delete(sFilePath);
                            objLastBody = new StringBuilder();
                            TagBody = "";
                            objBody = new StringBuilder();
                            return true;
                        }
                        {
                            Logit.LogErrorMessage("InsertTagsInDatatable : return false");
                            return false;
                        }
                    }
                }
                else
                {
                    Logit.LogErrorMessage("ReadTemplateFile : temp folder path not found for email template file creation, please check");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ReadTemplateFile " + ex.ToString());
                return false;
            }
            finally
            {
                tag_info = null;
                DeleteTempFile(sFilePath, _EmailAlertName, Logit);
            }
        }

        /// <summary>
        /// Walks the rows of the tag_info table passed by ref and collects, in a local string, the
        /// alias-free values of user-defined tags; the collected string is cleared in finally and
        /// is not written back to the table.
        /// </summary>
        private void GetUdfTagValueFromDealNoForInterface(string _EmailSetting, string _dealType, ref System.Data.DataTable tag_info, Logger Logit)
        {
            string _WithoutBracketTags = string.Empty;
            try
            {
                for (int i = 0; i < tag_info.Rows.Count; i++)
                {
                    //Check for all UDF field
                    if (tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("UDATF_"))
                    {
                        // Each matching value is followed by a comma, so rows with values A and B
                        // give "A,B," with a trailing comma.
                        _WithoutBracketTags = _WithoutBracketTags + tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString() + ",";
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetUdfTagValueFromDealNoForInterface " + ex.ToString());
                return;
            }
            finally
            {
                _WithoutBracketTags = null;
            }
        }


    }
}
