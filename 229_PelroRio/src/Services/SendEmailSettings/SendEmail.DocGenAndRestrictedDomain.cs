/*
 * Handles several steps of sending email: recording a monitor row for a send attempt, sending
 * through SmtpClient with optional bounce notification, gathering attachment rows per event code,
 * embedding a logo in an HTML body, checking recipient domains against a list, and swapping
 * recipients for testing addresses. The MonitorTableParameter passed between methods is the shared
 * state: send failures set ED_EmailStatus to 'N' and fill ED_FailureReasons, and the
 * testing-recipient code appends to ED_EmailIDTO, values that InsertIntoMonitor_DocgenCall copies
 * into the monitor row. Config switches read through PELRORIO_ENTITY_CONFIG count as on when they
 * read "YES" or "Y" in any case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.SendEmailSettings;

#nullable disable
namespace PelroRio.Services.SendEmailSettings
{
  public partial class SendEmail : ISendEmailSetting
  {
    /// <summary>
    /// Builds a one-row DataTable and passes it to SendEmailSetting_DB.InsertIntoMonitor, returning
    /// true only when that call reports success and false on a failed insert or any exception. Null
    /// string fields are written as empty strings and a null template ID as "0", so those columns
    /// never hold DBNull.
    /// </summary>
    private bool InsertIntoMonitor_DocgenCall(MonitorTableParameter objPAram)
    {
      DataTable dTMonitor = (DataTable) null;
      try
      {
        this.Logit.LogInformationMessage("Inside InsertIntoMonitor_ForDocgen function");
        // Converting an empty list gives a table with the DTO's columns and no rows; each column
        // name assigned below must exist in it, or the row indexer throws and the method returns
        // false.
        dTMonitor = new List<MonitorDOCGENDTO>().ToDataTable<MonitorDOCGENDTO>();
        PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_DB_ACCESSOR_OLEDB);
        DataRow row = dTMonitor.NewRow();
        // The setting name is a fixed literal here, not taken from objPAram.ED_EmailSettingName.
        row["ED_EmailSettingName"] = (object) "EmailSetting";
        row["Ed_DealType"] = objPAram.Ed_DealType == null ? (object) "" : (object) objPAram.Ed_DealType;
        row["Ed_Product_ID"] = (object) objPAram.Product_ID;
        row["Ed_Template_ID"] = objPAram.ED_Template_ID == null ? (object) "0" : (object) objPAram.ED_Template_ID.ToString();
        row["Ed_Entity_ID"] = (object) objPAram.Entity_ID;
        row["Ed_Ref_No"] = objPAram.ED_DealNo == null ? (object) "" : (object) objPAram.ED_DealNo;
        row["Ed_Email_Setting_ID"] = objPAram.Ed_Email_Setting_ID == null ? (object) "" : (object) objPAram.Ed_Email_Setting_ID;
        row["EmailTemplatePath"] = objPAram.ED_EmailTemplatePath == null ? (object) "" : (object) objPAram.ED_EmailTemplatePath;
        row["EmailAttachmentPath"] = objPAram.AttachmentFullPath == null ? (object) "" : (object) objPAram.AttachmentFullPath;
        row["ED_EmailSubject"] = objPAram.ED_EmailSubject == null ? (object) "" : (object) objPAram.ED_EmailSubject;
        row["EmailAlertName"] = objPAram.ED_EmailAlertName == null ? (object) "" : (object) objPAram.ED_EmailAlertName;
        row["EmailGroupTo"] = objPAram.ED_EmailGroupTo == null ? (object) "" : (object) objPAram.ED_EmailGroupTo;
        row["EmailGroupCC"] = objPAram.ED_EmailGroupCC == null ? (object) "" : (object) objPAram.ED_EmailGroupCC;
        row["EmailGroupBCC"] = objPAram.ED_EmailGroupBCC == null ? (object) "" : (object) objPAram.ED_EmailGroupBCC;
        row["EmailIDTO"] = objPAram.ED_EmailIDTO == null ? (object) "" : (object) objPAram.ED_EmailIDTO;
        row["EmailIDCC"] = objPAram.ED_EmailIDCC == null ? (object) "" : (object) objPAram.ED_EmailIDCC;
        row["EmailIDBCC"] = objPAram.ED_EmailIDBCC == null ? (object) "" : (object) objPAram.ED_EmailIDBCC;
        row["ED_Date"] = (object) DateTime.Now;
        // objPAram also gets a timestamp, so the caller can see when the row was built; it is a
        // separate DateTime.Now read from the one stored in the row.
        objPAram.ED_Date = DateTime.Now;
        // The status is stored as a single character; the send code below sets 'N' on failure.
        row["ED_EmailStatus"] = objPAram.ED_EmailStatus.ToString() == null ? (object) Convert.ToChar(" ") : (object) Convert.ToChar(objPAram.ED_EmailStatus);
        row["ED_FailureReasons"] = objPAram.ED_FailureReasons == null ? (object) "" : (object) objPAram.ED_FailureReasons;
        row["ED_Mode"] = objPAram.ExecutionMode == null ? (object) "" : (object) objPAram.ExecutionMode;
        dTMonitor.Rows.Add(row);
        dTMonitor.AcceptChanges();
        if (new SendEmailSetting_DB(this.Logit, this.LoginId, this.Email_Show_Limited_Log).InsertIntoMonitor(dTMonitor))
        {
          this.Logit.LogInformationMessage("InsertIntoMonitor_ForDocgen : Monitor insertion done....");
          return true;
        }
        this.Logit.LogInformationMessage("InsertIntoMonitor_ForDocgen : Monitor insertion fail....");
        return false;
      }
      catch (Exception ex)
      {
        this.Logit.LogErrorMessage("InsertIntoMonitor_ForDocgen : " + ex.Message);
        return false;
      }
      finally
      {
        // Runs on every path, including exceptions; dTMonitor is still null only when the table
        // could not be created.
        dTMonitor?.Dispose();
      }
    }

    /// <summary>
    /// Sends the prepared mail as high-priority HTML and returns true once SmtpClient.Send
    /// completes. On a recipient or SMTP failure it sets ED_EmailStatus to 'N' and writes
    /// ED_FailureReasons on objPAram, then returns false, so the caller can record the outcome
    /// through InsertIntoMonitor_DocgenCall.
    /// </summary>
    private bool SendEmailUsingDocGen(
      SmtpClient smtpserver,
      MailMessage mail,
      MonitorTableParameter objPAram,
      Attachment _At,
      string _attachmentFullFilePath,
      string _DealNo,
      string EmailAlertName)
    {
      try
      {
        this.Logit.LogDebugMessage("Inside SendEmailUsingDocGen function");
        mail.IsBodyHtml = true;
        string str1 = "";
        int num;
        try
        {
          SendEmailSetting_DB source = new SendEmailSetting_DB(this.Logit, this.LoginId, this.Email_Show_Limited_Log);
          string ConfigName1 = "FailureEmailId";
          string configValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(ConfigName1, 0L, "");
          string ConfigName2 = "UseBounceEmailNotification";
          str1 = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(ConfigName2, 0L, "");
          // The To count is taken before sending so the recipient-failure branch can log it beside
          // the number of failed recipients.
          num = mail.To.Count;
          mail.Priority = MailPriority.High;
          // With bounce notification on, delivery status notices are requested for failure and
          // delay; the Disposition-Notification-To header is added only when the trimmed
          // FailureEmailId passes Core_Validator.IsValidEmail.
          if (str1.ToUpper() == "YES" || str1.ToUpper() == "Y")
          {
            mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure | DeliveryNotificationOptions.Delay;
            if (Core_Validator.IsValidEmail(configValue.Trim()))
              mail.Headers.Add("Disposition-Notification-To", configValue.Trim());
          }
          try
          {
            smtpserver.Send(mail);
            this.Logit.LogInformationMessage("Email sent successfully for action " + EmailAlertName + " : " + _DealNo);
            // Attachments are disposed so their file handles are released before
            // DeleteTempAttachmentFile removes the temp file; this disposal and deletion happen
            // only on the success path.
            if (mail != null)
            {
              foreach (Attachment attachment in mail.Attachments)
              {
                if (attachment != null)
                  attachment.Dispose();
              }
            }
            this.DeleteTempAttachmentFile(_attachmentFullFilePath);
            // The parameter is passed by value, so clearing it affects only this method's copy.
            _attachmentFullFilePath = "";
            this.Logit.LogDebugMessage("SendEmailUsingDocGen TO email : " + (object) mail.To);
            this.Logit.LogDebugMessage("SendEmailUsingDocGen  CC email: " + (object) mail.CC);
            this.Logit.LogDebugMessage("SendEmailUsingDocGen  BCC email: " + (object) mail.Bcc);
            this.Logit.LogDebugMessage("SendEmailUsingDocGen  Deal no: " + objPAram.ED_DealNo);
            return true;
          }
          catch (SmtpFailedRecipientsException ex)
          {
            // This catch must come before the SmtpException one because
            // SmtpFailedRecipientsException derives from SmtpException; in the other order the
            // compiler rejects the unreachable catch.
            this.Logit.LogErrorMessage("Email recipient email id is invalid for following email address.");
            this.Logit.LogErrorMessage("Error SmtpFailedRecipientsException " + ex.ToString());
            this.Logit.LogErrorMessage("Error status code " + (object) ex.StatusCode);
            // 'N' marks the attempt as failed in objPAram, which the monitor insert writes as
            // ED_EmailStatus.
            objPAram.ED_EmailStatus = Convert.ToChar("N");
            for (int index = 0; index < ex.InnerExceptions.Length - 1; ++index)
              this.Logit.LogErrorMessage("Failed Recipient " + ex.InnerExceptions[index].FailedRecipient + " , Status Code : " + (object) ex.InnerExceptions[index].StatusCode + " , Reason : " + ex.InnerExceptions[index].GetBaseException().Message);
            this.Logit.LogInformationMessage("ex.InnerExceptions.Length : " + (object) ex.InnerExceptions.Length + " ,ToEmailCount : " + (object) num);
            // This assignment replaces any earlier failure text, while the outer catches append
            // ex.Message to what is already there.
            objPAram.ED_FailureReasons = "SmtpFailedRecipientsException exception, please check log";
            return false;
          }
          catch (SmtpException ex)
          {
            SendEmailSetting_DB sendEmailSettingDb = new SendEmailSetting_DB(this.Logit, this.LoginId, this.Email_Show_Limited_Log);
            this.Logit.LogInformationMessage("Before UpdateEmailStatusFlag call,limit exceeded catch");
            this.Logit.LogErrorMessage("Error SmtpException " + ex.ToString());
            this.Logit.LogErrorMessage("Error status code " + (object) ex.StatusCode);
            objPAram.ED_EmailStatus = Convert.ToChar("N");
            objPAram.ED_FailureReasons = "SmtpException exception, please check log";
            return false;
          }
        }
        catch (Exception ex)
        {
          // Catches errors raised before Send, such as config reads or adding the notification
          // header; the message is appended after a space, so earlier reasons are kept.
          objPAram.ED_EmailStatus = Convert.ToChar("N");
          objPAram.ED_FailureReasons = objPAram.ED_FailureReasons + " " + ex.Message;
          this.Logit.LogErrorMessage("SendEmailUsingDocGen  :- " + ex.ToString());
          return false;
        }
      }
      catch (Exception ex)
      {
        // Covers anything outside the inner try, such as the first log call or setting IsBodyHtml,
        // with the same effect on objPAram.
        objPAram.ED_EmailStatus = Convert.ToChar("N");
        objPAram.ED_FailureReasons = objPAram.ED_FailureReasons + " " + ex.Message;
        this.Logit.LogErrorMessage("SendEmailUsingDocGen :- " + ex.ToString());
        return false;
      }
      finally
      {
      }
    }

    /// <summary>
    /// Rebuilds both ref tables from scratch, so anything the caller held in them is discarded.
    /// Attach_Event_Code from the first row of dtNewMappingTOCC is turned into a table of
    /// Data_Value rows, and the attachment rows for each code are fetched for the deal, alert name
    /// and ens_misc6. Exceptions are only logged: with an empty dtNewMappingTOCC, Rows[0] throws
    /// and the caller gets two empty tables.
    /// </summary>
    private void GetAttachmentFileDetails(
      ref DataTable dtAttachmentEventFromEmailEvents,
      ref DataTable dtAttachment_termsheet,
      string LoginId,
      string Email_Show_Limited_Log,
      DataTable dtNewMappingTOCC,
      string _Deal_No,
      string Entity_ID,
      string EmailAlertName,
      string AttachFilePath_termsheet,
      Attachment attachment,
      string AttachmentFullPath,
      MonitorTableParameter objPAram,
      string ens_misc6)
    {
      try
      {
        dtAttachmentEventFromEmailEvents = new DataTable("dtAttachmentEventFromEmailEvents");
        dtAttachment_termsheet = new DataTable("dtAttachment_termsheet");
        // Replaces the shared objDB field with a new instance built from the passed login and log
        // settings.
        this.objDB = new SendEmailSetting_DB(this.Logit, LoginId, Email_Show_Limited_Log);
        dtAttachmentEventFromEmailEvents = this.convertStringToDataTable(dtNewMappingTOCC.Rows[0]["Attach_Event_Code"].ToString().Trim(), "Data_Value");
        if (dtAttachmentEventFromEmailEvents.Rows.Count > 0)
        {
          this.Logit.LogInformationMessage("attachment file count present in docgen image table " + (object) dtAttachmentEventFromEmailEvents.Rows.Count);
          for (int index = 0; index < dtAttachmentEventFromEmailEvents.Rows.Count; ++index)
          {
            // Each event's result is merged into dtAttachment_termsheet, so after the loop the ref
            // parameter holds the results for all event codes.
            DataTable dtEventAttachment = this.objDB.GetAttachmentFileByte_termsheet_NewMapping(_Deal_No, dtAttachmentEventFromEmailEvents.Rows[index]["Data_Value"].ToString(), EmailAlertName, ens_misc6);
            // The first Merge into the column-less table adopts the source schema, since missing
            // columns are added by default; two event codes returning one row each leave two rows
            // here.
            dtAttachment_termsheet.Merge(dtEventAttachment);
            if (dtEventAttachment.Rows.Count <= 0)
              this.Logit.LogErrorMessage("attachment file byte array not found in tracking table.");
          }
        }
      }
      catch (Exception ex)
      {
        this.Logit.LogErrorMessage("GetAttachmentFileDetails_1: " + (object) ex);
      }
    }

    /// <summary>
    /// Its only work is one call to GetEmailBodyByEmail, using the entity code and name from the
    /// first row of dtEnityDetails. Entity_ID is narrowed with Convert.ToInt32, so a value outside
    /// the int range throws OverflowException, which is logged like any other error and nothing is
    /// returned.
    /// </summary>
    private void CreateAttachmentfromEvent(
      DataTable dtEnityDetails,
      MonitorTableParameter objPAram,
      string EmailAlertName,
      string AppUserId,
      long Entity_ID,
      string _Deal_No,
      DealType _Dealtype,
      string ENS_ID)
    {
      try
      {
        // Detailed logging runs only when Email_Show_Limited_Log is exactly "N"; the comparison is
        // case-sensitive.
        if (this.Email_Show_Limited_Log == "N")
        {
          this.Logit.LogInformationMessage("Before GetEmailBody call");
          this.Logit.LogInformationMessage("Entity Id : " + Convert.ToInt32(Entity_ID).ToString());
          this.Logit.LogInformationMessage("Entity_code : " + dtEnityDetails.Rows[0]["Entity_code"].ToString());
          this.Logit.LogInformationMessage("Entity_Name : " + dtEnityDetails.Rows[0]["Entity_Name"].ToString());
          this.Logit.LogInformationMessage("email alert name : " + EmailAlertName);
          this.Logit.LogInformationMessage("AppUserId : " + AppUserId);
        }
        this.GetEmailBodyByEmail(Convert.ToInt32(Entity_ID), dtEnityDetails.Rows[0]["Entity_code"].ToString(), dtEnityDetails.Rows[0]["Entity_Name"].ToString(), 1, AppUserId, EmailAlertName, _Deal_No, Entity_ID, objPAram.Ed_DealType.ToString(), this.Email_Show_Limited_Log, "");
      }
      catch (Exception ex)
      {
        this.Logit.LogErrorMessage("AddBodyInMailObject : " + (object) ex);
      }
    }

    /// <summary>
    /// Adds each column by name only when it is absent, so calling it on a table that already has
    /// some or all of them leaves those untouched. Columns added by name alone are string-typed.
    /// </summary>
    private void AddColInDT(DataTable tag_info)
    {
      try
      {
        this.Logit.LogInformationMessage("start executing ReadTemplateFile function.");
        if (!tag_info.Columns.Contains("TAGS"))
          tag_info.Columns.Add("TAGS");
        if (this.Email_Show_Limited_Log == "N")
          this.Logit.LogDebugMessage("TAGS column addes in tag_info datatable");
        if (!tag_info.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
          tag_info.Columns.Add("TAGS_WITHOUT_BRACKETS");
        if (!tag_info.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
          tag_info.Columns.Add("TAGS_WITHOUT_BRACKETS");
        if (this.Email_Show_Limited_Log == "N")
          this.Logit.LogDebugMessage("TAGS_WITHOUT_BRACKETS column addes in tag_info datatable");
        if (!tag_info.Columns.Contains("WITHOUT_ALIAS_TAG_VALUE"))
          tag_info.Columns.Add("WITHOUT_ALIAS_TAG_VALUE");
        if (this.Email_Show_Limited_Log == "N")
          this.Logit.LogDebugMessage("WITHOUT_ALIAS_TAG_VALUE column addes in tag_info datatable");
        if (!tag_info.Columns.Contains("TAG_VALUE"))
          tag_info.Columns.Add("TAG_VALUE");
        if (this.Email_Show_Limited_Log == "N")
          this.Logit.LogDebugMessage("TAG_VALUE column addes in tag_info datatable");
        if (!tag_info.Columns.Contains("TAG_FORMAT"))
          tag_info.Columns.Add("TAG_FORMAT");
        if (this.Email_Show_Limited_Log == "N")
          this.Logit.LogDebugMessage("TAG_FORMAT column addes in tag_info datatable");
        if (!tag_info.Columns.Contains("DataType"))
          tag_info.Columns.Add("DataType");
        if (this.Email_Show_Limited_Log == "N")
          this.Logit.LogDebugMessage("DataType column addes in tag_info datatable");
        if (!tag_info.Columns.Contains("Column_Name"))
          tag_info.Columns.Add("Column_Name");
        if (this.Email_Show_Limited_Log == "N")
          this.Logit.LogDebugMessage("Column_Name column addes in tag_info datatable");
      }
      catch (Exception ex)
      {
        this.Logit.LogErrorMessage("AddColInDT : " + (object) ex);
      }
    }

    /// <summary>
    /// Copies recognised keys from the hashtable onto objPAram and ignores any other key. The key
    /// ED_RestrictedEmail fills RestrictedEmail. A null value, a non-numeric port or a value
    /// Convert.ToBoolean cannot read throws and ends the loop; Hashtable order is unspecified, so
    /// which fields were already set at that point varies.
    /// </summary>
    private void InitialParamObjectNew(Hashtable lstMonitorPArams, MonitorTableParameter objPAram)
    {
      try
      {
        foreach (DictionaryEntry entry in lstMonitorPArams)
        {
          if (entry.Key.ToString() == "ED_EmailSettingName")
            objPAram.ED_EmailSettingName = entry.Value.ToString();
          if (entry.Key.ToString() == "ED_SMTPSeverName")
            objPAram.ED_SMTPSeverName = entry.Value.ToString();
          if (entry.Key.ToString() == "ED_SMTPPortNo")
            objPAram.ED_SMTPPortNo = Convert.ToInt32(entry.Value.ToString());
          if (entry.Key.ToString() == "ED_SenderName")
            objPAram.ED_SenderName = entry.Value.ToString();
          if (entry.Key.ToString() == "ED_SenderEmail")
            objPAram.ED_SenderEmail = entry.Value.ToString();
          if (entry.Key.ToString() == "Ed_DealType")
            objPAram.Ed_DealType = entry.Value.ToString();
          if (entry.Key.ToString() == "Ed_DealSubtype")
            objPAram.Ed_DealSubtype = entry.Value.ToString();
          if (entry.Key.ToString() == "ED_DealNo")
            objPAram.ED_DealNo = entry.Value.ToString();
          if (entry.Key.ToString() == "ED_TS_ID")
            objPAram.ED_TS_ID = entry.Value.ToString();
          if (entry.Key.ToString() == "ED_Template_ID")
            objPAram.ED_Template_ID = entry.Value.ToString();
          if (entry.Key.ToString() == "ED_Subject")
            objPAram.ED_Subject = entry.Value.ToString();
          if (entry.Key.ToString() == "ED_UserAuthentication")
            objPAram.ED_UserAuthentication = Convert.ToBoolean(entry.Value);
          if (entry.Key.ToString() == "ED_IsSSL")
            objPAram.ED_IsSSL = Convert.ToBoolean(entry.Value);
          if (entry.Key.ToString() == "ED_EmailGroupTo")
            objPAram.ED_EmailGroupTo = entry.Value.ToString();
          if (entry.Key.ToString() == "ED_EmailGroupCC")
            objPAram.ED_EmailGroupCC = entry.Value.ToString();
          if (entry.Key.ToString() == "ED_EmailGroupBCC")
            objPAram.ED_EmailGroupBCC = entry.Value.ToString();
          if (entry.Key.ToString() == "ED_EmailAlertName")
            objPAram.ED_EmailAlertName = entry.Value.ToString();
          if (entry.Key.ToString() == "ED_RestrictedEmail")
            objPAram.RestrictedEmail = entry.Value.ToString();
          if (entry.Key.ToString() == "Ed_Email_Setting_ID")
            objPAram.Ed_Email_Setting_ID = entry.Value.ToString();
        }
      }
      catch (Exception ex)
      {
        this.Logit.LogErrorMessage("InitialParamObjectNew " + ex.ToString());
      }
    }

    /// <summary>
    /// When UseCDIImageInBody is on and ChkEventForImageBody returns rows, the existing alternate
    /// views are cleared. A new HTML view is added only if some row's Data_Value equals
    /// EmailAlertName ignoring case. Every path returns the same mail object passed in.
    /// </summary>
    public MailMessage AddLogoinBody(
      string EmailAlertName,
      MailMessage mail,
      StringBuilder MailBody,
      string DealType,
      string DealNo,
      string EmailEventName,
      string Customer_id)
    {
      try
      {
        this.Logit.LogInformationMessage("START AddLogoinBody");
        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseCDIImageInBody", 0L, "").Trim().ToUpper() == "YES" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseCDIImageInBody", 0L, "").Trim().ToUpper() == "Y")
        {
          this.Logit.LogInformationMessage("UseCDIImageInBody=yes");
          // This DB instance uses an empty login and "Y" for the limited-log flag rather than the
          // object's own values.
          SendEmailSetting_DB sendEmailSettingDb = new SendEmailSetting_DB(this.Logit, "", "Y");
          DataTable dataTable = sendEmailSettingDb.ChkEventForImageBody(EmailAlertName);
          if (dataTable.Rows.Count > 0)
          {
            this.Logit.LogInformationMessage("event match for body image");
            // Clearing happens before the match test, so when no row matches the mail is returned
            // with no alternate views.
            mail.AlternateViews.Clear();
            if (dataTable.Select().ToList<DataRow>().Exists(row => row["Data_Value"].ToString().ToUpper() == EmailAlertName.ToUpper()))
            {
              this.Logit.LogDebugMessage("AddLogoinBody1");
              string custSegmentLogo = sendEmailSettingDb.GetCustSegmentLogo(DealNo, DealType, EmailEventName, Customer_id);
              this.Logit.LogDebugMessage("AddLogoinBody2 : " + custSegmentLogo);
              string configValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CDIImageFooter", 0L, "");
              this.Logit.LogDebugMessage("AddLogoinBody3 : " + configValue);
              this.Logit.LogDebugMessage(MailBody.ToString().Length.ToString());
              AlternateView alternateView = AlternateView.CreateAlternateViewFromString(MailBody.ToString(), (Encoding) null, "text/html");
              this.Logit.LogDebugMessage("AddLogoinBody4");
              // The logo value is used as a file path and the file is read here, so a missing file
              // throws; the catch then returns the mail with its alternate views already cleared.
              LinkedResource linkedResource = new LinkedResource(custSegmentLogo, "image/jpeg");
              this.Logit.LogDebugMessage("AddLogoinBody5");
              // The content ID lets the HTML body reference the image as cid:HeaderImg.
              linkedResource.ContentId = "HeaderImg";
              this.Logit.LogDebugMessage("AddLogoinBody6");
              linkedResource.TransferEncoding = TransferEncoding.Base64;
              this.Logit.LogDebugMessage("AddLogoinBody7");
              alternateView.LinkedResources.Add(linkedResource);
              this.Logit.LogDebugMessage("AddLogoinBody8");
              mail.AlternateViews.Add(alternateView);
              this.Logit.LogDebugMessage("AddLogoinBody9");
              return mail;
            }
            this.Logit.LogWarningMessage("no event map in common data for logo.");
            return mail;
          }
          return mail;
        }
        return mail;
      }
      catch (Exception ex)
      {
        this.Logit.LogErrorMessage("AddLogoinBody " + ex.ToString());
        return mail;
      }
      finally
      {
        // Logged on every exit, including after the catch.
        this.Logit.LogInformationMessage("END AddLogoinBody");
      }
    }

    public bool RestrictDomainName(
      string Emailid,
      bool ConfigRestrictDomainName,
      DataTable dtEmailDomain)
    {
      string str = string.Empty;
      bool flag = false;
      try
      {
        if (ConfigRestrictDomainName)
        {
          foreach (DataRow row in dtEmailDomain.Rows)
          {
            str = Emailid.ToString().Trim().ToLower().Substring(Emailid.IndexOf("@"), Emailid.Length - Emailid.IndexOf("@"));
            if (row["Data_Value"].ToString().Contains(str))
              flag = true;
          }
          return flag;
        }
        return true;
      }
      catch (Exception ex)
      {
        this.Logit.LogErrorMessage("RestrictDomainName : " + ex.ToString());
        return false;
      }
      finally
      {
        str = (string) null;
      }
    }

    private void AddRestrictedEmailIDFromArrayList(
      MonitorTableParameter objParams,
      ArrayList arrTOSingleGroup)
    {
      try
      {
        // Each entry is appended followed by a comma: ["a@x", "b@y"] added to "" gives "a@x,b@y,";
        // a null RestrictedEmail concatenates as empty.
        for (int index = 0; index < arrTOSingleGroup.Count; ++index)
          objParams.RestrictedEmail = objParams.RestrictedEmail + arrTOSingleGroup[index].ToString() + ",";
      }
      catch (Exception ex)
      {
        this.Logit.LogErrorMessage("AddRestrictedEmailIDFromArrayList : " + ex.ToString());
      }
      finally
      {
        this.Logit.LogInformationMessage("END AddRestrictedEmailIDFromArrayList");
      }
    }

    /// <summary>
    /// When UseTestingEmailID is on, this logs the lookup rows, adds the attachment built from
    /// TestingEmailIDAttFilePath and rewrites the To and CC lists from the testing lookup,
    /// returning the string from AddAttachmentTestingEmailID. Otherwise, or on any exception, it
    /// returns "".
    /// </summary>
    private string AddTestingEmailIDOnly(
      System.Net.Mail.MailMessage mail,
      string DealType,
      string DealNo,
      string EventName,
      MonitorTableParameter objparam)
    {
      bool flag = false;
      DataTable dataTable1 = (DataTable) null;
      DataTable dataTable2 = (DataTable) null;
      try
      {
        dataTable1 = new DataTable("dtTemp");
        dataTable2 = new DataTable("dtTemp");
        string configValue1 = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseTestingEmailID", 0L, "");
        string configValue2 = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("TestingEmailIDAttFilePath", 0L, "");
        if (configValue1.ToUpper() == "YES" || configValue1.ToUpper() == "Y")
        {
          flag = true;
          this.Logit.LogInformationMessage("config strUseTestingEmailID=yes");
        }
        // The lookup query runs even when testing mode is off; its table is disposed in finally
        // only after the CheckLookup helpers have used it.
        dataTable2 = new SendEmailSetting_DB(this.Logit, this.LoginId, this.Email_Show_Limited_Log).GetCommonDataTestingEmailID(DealNo, DealType, EventName);
        if (flag)
        {
          for (int index = 0; index < dataTable2.Rows.Count; ++index)
            this.Logit.LogInformationMessage(dataTable2.Rows[index]["Data_Type"].ToString() + " | " + dataTable2.Rows[index]["Data_Value"].ToString());
          string str = this.AddAttachmentTestingEmailID(mail, configValue2, DealNo, objparam);
          this.CheckLookupEmailTO(dataTable2, mail, objparam);
          this.CheckLookupEmailCC(dataTable2, mail, objparam);
          return str;
        }
        return "";
      }
      catch (Exception ex)
      {
        this.Logit.LogErrorMessage("AddTestingEmailIDOnly " + ex.ToString());
        return "";
      }
      finally
      {
        dataTable1?.Dispose();
        dataTable2?.Dispose();
      }
    }

    /// <summary>
    /// Compares the To addresses case-insensitively with the TestingEmailIDTO lookup rows and
    /// rewrites To as needed. If every To address matches, To is left unchanged; otherwise To is
    /// rebuilt from the valid lookup addresses plus the matched originals. Example: To [a], lookup
    /// [a, c] leaves [a]; To [a, b] becomes [a, c]; To [x] becomes [a, c]. With no lookup rows, num
    /// stays 0, so To is cleared and nothing is added back.
    /// </summary>
    private void CheckLookupEmailTO(
      DataTable dtTemp,
      System.Net.Mail.MailMessage mail,
      MonitorTableParameter objPAram)
    {
      ArrayList arrayList = (ArrayList) null;
      try
      {
        this.Logit.LogInformationMessage("START : CheckLookupEmailTO");
        int num = 0;
        arrayList = new ArrayList();
        DataRow[] dataRowArray = dtTemp.Select("Data_Type='TestingEmailIDTO'");
        if (dataRowArray.Length != 0)
        {
          this.Logit.LogInformationMessage("TestingEmailIDTO " + (object) dataRowArray.Length);
          for (int index1 = 0; index1 < mail.To.Count; ++index1)
          {
            for (int index2 = 0; index2 < dataRowArray.Length; ++index2)
            {
              if (mail.To[index1].ToString().ToUpper() == dataRowArray[index2]["Data_Value"].ToString().ToUpper())
              {
                // num counts matches, not distinct addresses, so an address matching two lookup
                // rows counts twice; matched addresses are kept once, lowercased, in arrayList.
                ++num;
                if (!arrayList.Contains((object) mail.To[index1].ToString().ToLower()))
                  arrayList.Add((object) mail.To[index1].ToString().ToLower());
              }
            }
          }
        }
        else
          this.Logit.LogInformationMessage("TestingEmailIDTO.length=0 ");
        if (num == 0)
        {
          mail.To.Clear();
          // Uses the same filter as above, so these are the same rows.
          DataRow[] dataRowArray2 = dtTemp.Select("Data_Type='TestingEmailIDTO'");
          if (dataRowArray2.Length != 0)
          {
            for (int index = 0; index < dataRowArray2.Length; ++index)
            {
              // Entries that fail IsValidEmail are skipped before a MailAddress is built from
              // them, and the Contains check keeps duplicates out of To.
              if (this.IsValidEmail(dataRowArray2[index]["Data_Value"].ToString().Trim()) && !mail.To.Contains(new MailAddress(dataRowArray2[index]["Data_Value"].ToString().Trim())))
              {
                mail.To.Add(dataRowArray2[index]["Data_Value"].ToString().Trim());
                // ED_EmailIDTO grows as "a," and then "a,,c," because the else branch adds a comma
                // both before and after each address.
                if (objPAram.ED_EmailIDTO == "")
                  objPAram.ED_EmailIDTO = dataRowArray2[index]["Data_Value"].ToString().Trim() + ",";
                else
                  objPAram.ED_EmailIDTO = objPAram.ED_EmailIDTO + "," + dataRowArray2[index]["Data_Value"].ToString().Trim() + ",";
              }
            }
          }
          else
            this.Logit.LogInformationMessage("TestingEmailIDTO.length2=0 ");
        }
        else if (num != mail.To.Count)
        {
          mail.To.Clear();
          DataRow[] dataRowArray3 = dtTemp.Select("Data_Type='TestingEmailIDTO'");
          if (dataRowArray3.Length != 0)
          {
            for (int index = 0; index < dataRowArray3.Length; ++index)
            {
              if (this.IsValidEmail(dataRowArray3[index]["Data_Value"].ToString().Trim()) && !mail.To.Contains(new MailAddress(dataRowArray3[index]["Data_Value"].ToString().Trim())))
              {
                mail.To.Add(dataRowArray3[index]["Data_Value"].ToString().Trim());
                if (objPAram.ED_EmailIDTO == "")
                  objPAram.ED_EmailIDTO = dataRowArray3[index]["Data_Value"].ToString().Trim() + ",";
                else
                  objPAram.ED_EmailIDTO = objPAram.ED_EmailIDTO + "," + dataRowArray3[index]["Data_Value"].ToString().Trim() + ",";
              }
            }
          }
          else
            this.Logit.LogInformationMessage("TestingEmailIDTO.length3=0 ");
          // Matched originals are added back after the lookup addresses; any already in To are
          // skipped by the Contains check.
          foreach (object obj in arrayList)
          {
            if (this.IsValidEmail(obj.ToString().Trim()) && !mail.To.Contains(new MailAddress(obj.ToString().Trim())))
            {
              mail.To.Add(obj.ToString().Trim());
              if (objPAram.ED_EmailIDTO == "")
                objPAram.ED_EmailIDTO = obj.ToString().Trim() + ",";
              else
                objPAram.ED_EmailIDTO = objPAram.ED_EmailIDTO + "," + obj.ToString().Trim() + ",";
            }
          }
        }
      }
      catch (Exception ex)
      {
        this.Logit.LogErrorMessage("CheckLookupEmailTO " + ex.ToString());
      }
      finally
      {
        arrayList = null;
        this.Logit.LogInformationMessage("END : CheckLookupEmailTO");
      }
    }
  }
}
