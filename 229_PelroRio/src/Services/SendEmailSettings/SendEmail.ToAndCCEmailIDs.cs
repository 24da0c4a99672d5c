/*
 * Fills the To and CC lists of an outgoing MailMessage from the customer email groups configured
 * for an alert. Each method first asks SendEmailSetting_DB for the group mapping of a setting,
 * alert, template and entity, then reads the group identifiers from the first row of that mapping
 * (EmailGroupTo or EmailGroupCC). It looks up each identifier with
 * GetCustomerGroupEmailMappingUsingCustomerPan and splits the returned Email_id values into single
 * addresses. Each address is trimmed and checked with IsValidEmail, and on the CC paths also with
 * RestrictDomainName, before it is added to the message and to a comma-terminated list written
 * back onto the shared MonitorTableParameter. Exceptions are caught and logged, so the message
 * keeps whatever addresses were added before a failure.
 */
using System;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services;
using PelroRio.DataContracts;
using PelroRio.DataContracts.SendEmailSettings;
using PelroRio.NDLib.Common;


namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmail : ISendEmailSetting
    {
        /// <summary>
        /// Adds CC recipients for the alert described by objPAram; both lookups are keyed on
        /// objPAram fields and the deal number. Valid addresses that pass the domain check go to
        /// mail.CC and to objPAram.ED_EmailIDCC. Valid but blocked addresses are appended to
        /// objPAram.RestrictedEmail. Malformed ones are logged and appended to the caller's
        /// FailureReasons, each entry followed by a comma.
        /// </summary>
        private void GetCC(System.Net.Mail.SmtpClient SmtpServer, System.Net.Mail.MailMessage mail, string _Deal_No, string EmailAlertName, DealType _Dealtype, long Entity_ID, string ENS_ID, DataTable dtReadEmailSettings, MonitorTableParameter objPAram, Boolean bolRestrictDomainName, DataTable dtRestrictDomainName, StringBuilder FailureReasons)
        {
            Logit.LogInformationMessage("START GetCC");
            DataTable dtCustomerEmailGroup = null;
            DataTable dtEmailGroupMapping = null;
            string[] GetMappedValue = null;
            string[] GetEmailValue = null;
            SendEmailSetting_DB objll = null;
            StringBuilder EmailIDCC = null;
            try
            {
                // These empty tables are replaced by the tables the lookups return; the finally
                // block disposes whatever instance each variable holds when it runs.
                dtCustomerEmailGroup = new DataTable("dtCustomerEmailGroup");
                dtEmailGroupMapping = new DataTable("EmailGroupMapping");
                objll = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                // Only row 0 of this mapping is read below; its EmailGroupCC column supplies the
                // group identifiers.
                dtEmailGroupMapping = objll.GetEmailGroupMapping(objPAram.ED_EmailSettingName, objPAram.ED_EmailAlertName, objPAram.ED_Template_ID, objPAram.Entity_ID.ToString());
                EmailIDCC = new StringBuilder();
                // The index i is used only in the log message; each pass reads the same mapping
                // row, so with several settings rows the same groups are looked up and their
                // addresses added again on every pass.
                for (int i = 0; i < dtReadEmailSettings.Rows.Count; i++)
                {
                    if (dtEmailGroupMapping.Rows.Count > 0)
                    {
                        // Both comma and semicolon separate entries, here and for the addresses
                        // below, so "grpA; grpB" gives "grpA" and " grpB", which the Trim below
                        // cleans.
                        char[] delimiterChars = { ',', ';' };
                        GetMappedValue = dtEmailGroupMapping.Rows[0]["EmailGroupCC"].ToString().Split(delimiterChars);
                        if (GetMappedValue.Length > 0)
                        {
                            for (short j = 0; j < GetMappedValue.Length; j++)
                            {
                                // Identifiers are trimmed and upper-cased before the lookup, so "
                                // grpb" is queried as "GRPB"; the first argument is passed as an
                                // empty string.
                                dtCustomerEmailGroup = objll.GetCustomerGroupEmailMappingUsingCustomerPan("", GetMappedValue[j].ToString().Trim().ToUpper(), _Deal_No, objPAram.Ed_DealType, objPAram.Entity_ID.ToString(), objPAram.ED_EmailAlertName);
                                // A group that returns no rows is only logged; the remaining
                                // identifiers are still processed.
                                if (dtCustomerEmailGroup.Rows.Count > 0)
                                {
                                    for (int iRow = 0; iRow < dtCustomerEmailGroup.Rows.Count; iRow++)
                                    {
                                        GetEmailValue = dtCustomerEmailGroup.Rows[iRow]["Email_id"].ToString().Split(delimiterChars);
                                        if (GetEmailValue.Length > 0)
                                        {
                                            for (int jRow = 0; jRow < GetEmailValue.Length; jRow++)
                                            {
                                                if (IsValidEmail(GetEmailValue[jRow].ToString().Trim()))
                                                {
                                                    // RestrictDomainName decides from the flag and the
                                                    // domain table whether the address may be used; a
                                                    // false result diverts it to RestrictedEmail instead
                                                    // of CC.
                                                    if (RestrictDomainName(GetEmailValue[jRow].ToString().Trim(), bolRestrictDomainName, dtRestrictDomainName))
                                                    {
                                                        // MailAddressCollection.Add throws FormatException
                                                        // on a string it cannot parse; that exception ends
                                                        // the whole method through the outer catch, leaving
                                                        // earlier CC entries in place.
                                                        mail.CC.Add(GetEmailValue[jRow].ToString().Trim());
                                                        EmailIDCC.Append(GetEmailValue[jRow].ToString().Trim() + ",");
                                                        // Per-address logging happens only when the
                                                        // limited-log setting is exactly "N".
                                                        if (Email_Show_Limited_Log == "N")
                                                        {
                                                            Logit.LogInformationMessage(" CC email ids added in mail object: " + GetEmailValue[jRow].ToString().Trim());
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Appends to whatever RestrictedEmail already held,
                                                        // so entries from earlier calls on the same objPAram
                                                        // are kept.
                                                        objPAram.RestrictedEmail = objPAram.RestrictedEmail + GetEmailValue[jRow].ToString().Trim() + ",";
                                                        Logit.LogInformationMessage("Restricted email id found GetCC " + GetEmailValue[jRow].ToString().Trim());
                                                    }
                                                }
                                                else
                                                {
                                                    Logit.LogErrorMessage("1-Valid CC email id format not found for email identifier " + GetMappedValue[j].ToString());
                                                    // The failure text names the group identifier, not
                                                    // the rejected address, and each entry ends with a
                                                    // comma for the caller to join.
                                                    FailureReasons.Append("1-Valid CC email id format not found for email identifier " + GetMappedValue[j].ToString()).Append(",");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Logit.LogErrorMessage("CC email id not found using module sp.");
                                            FailureReasons.Append("CC email id not found using module sp.").Append(",");
                                        }
                                    }
                                    // Written after each group that returned rows; because
                                    // EmailIDCC is never cleared, the final value lists every
                                    // accepted address from all groups and passes. If no group
                                    // returns rows, ED_EmailIDCC keeps its previous value.
                                    objPAram.ED_EmailIDCC = EmailIDCC.ToString();
                                }
                                else
                                {
                                    Logit.LogInformationMessage("2-No valid CC email id found for email identifier " + GetMappedValue[j].ToString());
                                }
                            }
                        }
                        else
                        {
                            Logit.LogInformationMessage("No valid email identifier found/mapped for " + dtReadEmailSettings.Rows[i]["emailalertname"].ToString() + "-" + dtEmailGroupMapping.Rows[0]["EmailGroupTo"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex1)
            {
                // Any exception, such as a missing column or an unparsable address, is logged and
                // swallowed; the caller sees only the partial CC list and whatever was already
                // appended to FailureReasons.
                Logit.LogErrorMessage("GetCC : " + ex1.ToString());
            }
            finally
            {
                EmailIDCC = null;
                Logit.LogInformationMessage("END GetCC");
                if (dtCustomerEmailGroup != null)
                {
                    dtCustomerEmailGroup.Dispose();
                }
                if (dtEmailGroupMapping != null)
                {
                    dtEmailGroupMapping.Dispose();
                }
                GetMappedValue = null;
                GetEmailValue = null;
                objll = null;
            }
        }

        private void GetTOCustomerNotification(System.Net.Mail.MailMessage mail, string _Deal_No, DataTable dtReadEmailSettings, MonitorTableParameter objPAram)
        {
            DataTable dtCustomerEmailGroup = null;
            DataTable dtEmailGroupMapping = null;
            SendEmailSetting_DB objll = null;
            string[] GetMappedValue = null;
            string[] GetEmailValue = null;

            try
            {
                dtCustomerEmailGroup = new DataTable("dtCustomerEmailGroup");
                dtEmailGroupMapping = new DataTable("EmailGroupMapping");
                objll = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                // Same mapping lookup as GetCC, keyed on the setting name, alert name, template
                // and entity held in objPAram.
                dtEmailGroupMapping = objll.GetEmailGroupMapping(objPAram.ED_EmailSettingName, objPAram.ED_EmailAlertName, objPAram.ED_Template_ID, objPAram.Entity_ID.ToString());
                StringBuilder EmailIDTO = new StringBuilder();

                for (int i = 0; i < dtReadEmailSettings.Rows.Count; i++)
                {
                    if (dtEmailGroupMapping.Rows.Count > 0)
                    {
                        // Only commas split here, both for group identifiers and for the addresses
                        // inside each Email_id cell.
                        char[] delimiterChars = { ',' };
                        GetMappedValue = dtEmailGroupMapping.Rows[0]["EmailGroupTO"].ToString().Split(delimiterChars);
                        if (GetMappedValue.Length > 0)
                        {
                            for (short j = 0; j < GetMappedValue.Length; j++)
                            {
                                // Identifiers are trimmed and upper-cased before the lookup,
                                // matching the other methods.
                                dtCustomerEmailGroup = objll.GetCustomerGroupEmailMappingUsingCustomerPan("", GetMappedValue[j].ToString().Trim().ToUpper(), _Deal_No, objPAram.Ed_DealType, objPAram.Entity_ID.ToString(), objPAram.ED_EmailAlertName);
                                if (dtCustomerEmailGroup.Rows.Count > 0)
                                {
                                    for (int iRow = 0; iRow < dtCustomerEmailGroup.Rows.Count; iRow++)
                                    {
                                        // A single Email_id cell can hold several comma-separated
                                        // addresses, each handled on its own below.
                                        GetEmailValue = dtCustomerEmailGroup.Rows[iRow]["Email_id"].ToString().Split(delimiterChars);
                                        if (GetEmailValue.Length > 0)
                                        {
                                            for (int jRow = 0; jRow < GetEmailValue.Length; jRow++)
                                            {
                                                if (IsValidEmail(GetEmailValue[jRow].ToString().Trim()))
                                                {
                                                    // Only IsValidEmail guards this Add; an address it
                                                    // accepts but MailAddressCollection cannot parse
                                                    // throws and ends the method through the catch
                                                    // below.
                                                    mail.To.Add(GetEmailValue[jRow].ToString().Trim());
                                                    EmailIDTO.Append(GetEmailValue[jRow].ToString().Trim() + ",");
                                                    if (Email_Show_Limited_Log == "N")
                                                    {
                                                        Logit.LogInformationMessage(" CC email ids added in mail object: " + GetEmailValue[jRow].ToString().Trim());
                                                    }
                                                }
                                                else
                                                {
                                                    // Invalid addresses are only logged at information
                                                    // level; nothing is recorded on objPAram or returned
                                                    // to the caller.
                                                    Logit.LogInformationMessage("1No valid CC email id found for email identifier " + GetMappedValue[j].ToString());
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Logit.LogInformationMessage("CC email id not found for selected type.");
                                        }
                                    }
                                }
                                else
                                {
                                    Logit.LogInformationMessage("2No valid CC email id found for email identifier " + GetMappedValue[j].ToString());
                                }
                            }
                        }
                        else
                        {
                            Logit.LogInformationMessage("No valid email identifier found/mapped for " + dtReadEmailSettings.Rows[i]["emailalertname"].ToString() + "-" + dtEmailGroupMapping.Rows[0]["EmailGroupTo"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex1)
            {
                // Errors are logged and swallowed; mail.To keeps the addresses added before the
                // failure.
                Logit.LogErrorMessage("GetCC : " + ex1.ToString());
            }
            finally
            {
                if (dtCustomerEmailGroup != null)
                {
                    dtCustomerEmailGroup.Dispose();
                }
                if (dtEmailGroupMapping != null)
                {
                    dtEmailGroupMapping.Dispose();
                }
                GetMappedValue = null;
                GetEmailValue = null;
                objll = null;
            }
        }

        private string GetTOCustomerNotificationEmailID(string _Deal_No, MonitorTableParameter objPAram)
        {
            DataTable dtCustomerEmailGroup = null;
            DataTable dtEmailGroupMapping = null;
            SendEmailSetting_DB objll = null;
            string[] GetCustId = null;

            try
            {
                dtCustomerEmailGroup = new DataTable("dtCustomerEmailGroup");
                dtEmailGroupMapping = new DataTable("EmailGroupMapping");
                objll = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                dtEmailGroupMapping = objll.GetEmailGroupMapping(objPAram.ED_EmailSettingName, objPAram.ED_EmailAlertName, objPAram.ED_Template_ID, objPAram.Entity_ID.ToString());

                StringBuilder EmailIDTO = new StringBuilder();

                if (dtEmailGroupMapping.Rows.Count > 0)
                {
                    char[] delimiterChars = { ',' };
                    // Only GetCustId[0] is used; with "GRPA,GRPB" only GRPA is looked up.
                    GetCustId = dtEmailGroupMapping.Rows[0]["EmailGroupTO"].ToString().Split(delimiterChars);
                    if (GetCustId.Length > 0)
                    {
                        dtCustomerEmailGroup = objll.GetCustomerGroupEmailMappingUsingCustomerPan("", GetCustId[0].ToString().Trim().ToUpper(), _Deal_No, objPAram.Ed_DealType, objPAram.Entity_ID.ToString(), objPAram.ED_EmailAlertName);
                        // If the lookup returns no rows, Rows[0] throws and the catch turns that
                        // into an empty string. The string is produced before finally disposes the
                        // table, so disposal does not affect the returned value.
                        return dtCustomerEmailGroup.Rows[0]["Email_ID"].ToString();
                    }
                    else
                    {
                        Logit.LogInformationMessage("No valid email identifier found/mapped for " + objPAram.ED_EmailAlertName + "-" + dtEmailGroupMapping.Rows[0]["EmailGroupTo"].ToString());
                        return "";
                    }
                }
                // Reached when the mapping lookup returns no rows.
                return "";
            }
            catch (Exception ex1)
            {
                Logit.LogErrorMessage("GetTOCustomerNotificationEmailID : " + ex1.ToString());
                return "";
            }
            finally
            {
                if (dtCustomerEmailGroup != null)
                {
                    dtCustomerEmailGroup.Dispose();
                }
                if (dtEmailGroupMapping != null)
                {
                    dtEmailGroupMapping.Dispose();
                }
                GetCustId = null;
                objll = null;
            }
        }

        /// <summary>
        /// Adds CC recipients like GetCC, but splits only on commas, does not record blocked
        /// addresses in RestrictedEmail and writes nothing to a failure list; blocked and invalid
        /// addresses are only logged.
        /// </summary>
        private void GetCCCustomerNotification(System.Net.Mail.SmtpClient SmtpServer, System.Net.Mail.MailMessage mail, string _Deal_No, string EmailAlertName, DealType _Dealtype, long Entity_ID, string ENS_ID, DataTable dtReadEmailSettings, MonitorTableParameter objPAram, Boolean bolRestrictDomainName, DataTable dtRestrictDomainName)
        {
            DataTable dtCustomerEmailGroup = null;
            DataTable dtEmailGroupMapping = null;
            SendEmailSetting_DB objll = null;
            string[] GetMappedValue = null;
            try
            {
                dtCustomerEmailGroup = new DataTable("dtCustomerEmailGroup");
                dtEmailGroupMapping = new DataTable("EmailGroupMapping");
                objll = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                // Keyed on the setting name, alert name, template and entity in objPAram, as in
                // GetCC.
                dtEmailGroupMapping = objll.GetEmailGroupMapping(objPAram.ED_EmailSettingName, objPAram.ED_EmailAlertName, objPAram.ED_Template_ID, objPAram.Entity_ID.ToString());
                DataTable dtToCCBccPosition = new DataTable("dtToCCBccPosition");

                StringBuilder EmailIDCC = new StringBuilder();
                string[] GetEmailValue = null;

                for (int i = 0; i < dtReadEmailSettings.Rows.Count; i++)
                {
                    if (dtEmailGroupMapping.Rows.Count > 0)
                    {
                        char[] delimiterChars = { ',' };
                        // Group identifiers come from the EmailGroupCC column of mapping row 0;
                        // the i loop repeats this for each settings row.
                        GetMappedValue = dtEmailGroupMapping.Rows[0]["EmailGroupCC"].ToString().Split(delimiterChars);
                        if (GetMappedValue.Length > 0)
                        {
                            for (short j = 0; j < GetMappedValue.Length; j++)
                            {
                                // Each identifier is trimmed and upper-cased; a group that returns
                                // no rows is only logged.
                                dtCustomerEmailGroup = objll.GetCustomerGroupEmailMappingUsingCustomerPan("", GetMappedValue[j].ToString().Trim().ToUpper(), _Deal_No, objPAram.Ed_DealType, objPAram.Entity_ID.ToString(), objPAram.ED_EmailAlertName);
                                if (dtCustomerEmailGroup.Rows.Count > 0)
                                {
                                    for (int iRow = 0; iRow < dtCustomerEmailGroup.Rows.Count; iRow++)
                                    {
                                        // Addresses inside a cell are split on commas only, so a
                                        // semicolon-separated cell is checked as one string.
                                        GetEmailValue = dtCustomerEmailGroup.Rows[iRow]["Email_id"].ToString().Split(delimiterChars);
                                        if (GetEmailValue.Length > 0)
                                        {
                                            for (int jRow = 0; jRow < GetEmailValue.Length; jRow++)
                                            {
                                                if (IsValidEmail(GetEmailValue[jRow].ToString().Trim()))
                                                {
                                                    // A false result here skips the address and only
                                                    // logs it, with no record on objPAram.
                                                    if (RestrictDomainName(GetEmailValue[jRow].ToString().Trim(), bolRestrictDomainName, dtRestrictDomainName))
                                                    {
                                                        mail.CC.Add(GetEmailValue[jRow].ToString().Trim());
                                                        // Sets ED_EmailIDCC to just this address; the
                                                        // assignment after the row loop replaces it with the
                                                        // accumulated list, so this single value survives
                                                        // only if an exception stops the method first.
                                                        objPAram.ED_EmailIDCC = GetEmailValue[jRow].ToString().Trim() + ",";
                                                        EmailIDCC.Append(GetEmailValue[jRow].ToString().Trim() + ",");
                                                        if (Email_Show_Limited_Log == "N")
                                                        {
                                                            Logit.LogInformationMessage(" CC email ids added in mail object: " + GetEmailValue[jRow].ToString().Trim());
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Logit.LogInformationMessage("Restricted email id found GetCCCustomerNotification " + GetEmailValue[jRow].ToString().Trim());
                                                    }
                                                }
                                                else
                                                {
                                                    Logit.LogInformationMessage("1No valid CC email id found for email identifier " + GetMappedValue[j].ToString());
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Logit.LogInformationMessage("CC email id not found for selected type.");
                                        }
                                    }
                                    // Holds the accumulated list of every CC address accepted so
                                    // far, each followed by a comma.
                                    objPAram.ED_EmailIDCC = EmailIDCC.ToString();
                                }
                                else
                                {
                                    Logit.LogInformationMessage("2No valid CC email id found for email identifier ");
                                }
                            }
                        }
                        else
                        {
                            Logit.LogInformationMessage("No valid email identifier found/mapped for " + dtReadEmailSettings.Rows[i]["emailalertname"].ToString() + "-" + dtEmailGroupMapping.Rows[0]["EmailGroupTo"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex1)
            {
                // Errors are logged and swallowed; the CC entries added before the failure stay on
                // the message.
                Logit.LogErrorMessage("GetCC : " + ex1.ToString());
            }
            finally
            {
                Logit.LogInformationMessage("END GetCCCustomerNotification");
                if (dtCustomerEmailGroup != null)
                {
                    dtCustomerEmailGroup.Dispose();
                }
                if (dtEmailGroupMapping != null)
                {
                    dtEmailGroupMapping.Dispose();
                }
                GetMappedValue = null;
                objll = null;
            }
        }

        /// <summary>
        /// Adds To recipients for the RM alert. The mapping is looked up with the fixed setting
        /// name "EmailSetting" and the passed alert name, template and entity. Each group lookup
        /// still uses objPAram's deal type, entity and alert name. Addresses are comma-split,
        /// checked only with IsValidEmail and accumulated into objPAram.ED_EmailIDTO.
        /// </summary>
        private void GetTOEmailIDForRM(System.Net.Mail.MailMessage mail, string _Deal_No, DealType _Dealtype, DataTable dtReadEmailSettings, string EmailAlertName, string Template_id, string Entity_ID, MonitorTableParameter objPAram)
        {
            string[] GetCustId = null;
            DataTable dtCustomerEmailGroup = null;
            DataTable dtEmailGroupMapping = null;
            SendEmailSetting_DB objll = null;
            StringBuilder EmailIDTO = null;
            try
            {
                Logit.LogInformationMessage("Start : GetTOEmailIDForRM");
                EmailIDTO = new StringBuilder();
                char[] delimiterChars = { ',' };
                dtCustomerEmailGroup = new DataTable("dtCustomerEmailGroup");
                dtEmailGroupMapping = new DataTable("EmailGroupMapping");
                objll = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);

                // The setting name is the literal "EmailSetting", while the other methods use
                // objPAram.ED_EmailSettingName.
                dtEmailGroupMapping = objll.GetEmailGroupMapping("EmailSetting", EmailAlertName, Template_id, Entity_ID.ToString());

                // The row count is logged regardless of the limited-log setting.
                Logit.LogInformationMessage("dtEmailGroupMapping rows count " + dtEmailGroupMapping.Rows.Count.ToString());
                string[] GetEmailValue;

                for (int i = 0; i < dtReadEmailSettings.Rows.Count; i++)
                {
                    if (dtEmailGroupMapping.Rows.Count > 0)
                    {
                        // Reads the EmailGroupTo column of mapping row 0; when the mapping is
                        // empty, nothing is added and no message is logged.
                        GetCustId = dtEmailGroupMapping.Rows[0]["EmailGroupTo"].ToString().Split(delimiterChars);
                        if (GetCustId.Length > 0)
                        {
                            for (short j = 0; j < GetCustId.Length; j++)
                            {
                                // Identifiers are trimmed and upper-cased before the lookup, as in
                                // the other methods.
                                dtCustomerEmailGroup = objll.GetCustomerGroupEmailMappingUsingCustomerPan("", GetCustId[j].ToString().Trim().ToUpper(), _Deal_No, objPAram.Ed_DealType, objPAram.Entity_ID.ToString(), objPAram.ED_EmailAlertName);
                                if (dtCustomerEmailGroup.Rows.Count > 0)
                                {
                                    for (int iRow = 0; iRow < dtCustomerEmailGroup.Rows.Count; iRow++)
                                    {
                                        GetEmailValue = dtCustomerEmailGroup.Rows[iRow]["Email_id"].ToString().Split(delimiterChars);
                                        if (GetEmailValue.Length > 0)
                                        {
                                            for (int jRow = 0; jRow < GetEmailValue.Length; jRow++)
                                            {
                                                // No domain restriction applies to RM To addresses;
                                                // only the format check decides.
                                                if (IsValidEmail(GetEmailValue[jRow].ToString().Trim()))
                                                {
                                                    mail.To.Add(GetEmailValue[jRow].ToString().Trim());
                                                    EmailIDTO.Append(GetEmailValue[jRow].ToString().Trim() + ",");
                                                    // Temporarily holds only the current address; the
                                                    // assignment after the row loop replaces it with the
                                                    // full list.
                                                    objPAram.ED_EmailIDTO = GetEmailValue[jRow].ToString().Trim() + ",";

                                                    if (Email_Show_Limited_Log == "N")
                                                    {
                                                        Logit.LogInformationMessage(" To email ids added in mail object: " + GetEmailValue[jRow].ToString().Trim());
                                                    }
                                                }
                                                else
                                                {
                                                    Logit.LogInformationMessage("1No valid TO email id found for email identifier " + GetCustId[j].ToString());
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Logit.LogInformationMessage("To email id not found for selected type.");
                                        }
                                    }
                                    objPAram.ED_EmailIDTO = EmailIDTO.ToString();
                                }
                                else
                                {
                                    Logit.LogInformationMessage("2No valid TO email id found for email identifier " + GetCustId[j].ToString());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex1)
            {
                // Errors are logged and swallowed, leaving the To entries added so far on the
                // message.
                Logit.LogErrorMessage("GetTOEmailIDForRM : " + ex1.ToString());
            }
            finally
            {
                EmailIDTO = null;
                if (dtCustomerEmailGroup != null)
                {
                    dtCustomerEmailGroup.Dispose();
                }
                if (dtEmailGroupMapping != null)
                {
                    dtEmailGroupMapping.Dispose();
                }
                GetCustId = null;
                objll = null;
            }
        }

    }
}
