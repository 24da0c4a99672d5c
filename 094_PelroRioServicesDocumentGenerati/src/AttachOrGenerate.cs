/*
 * Produces documents for one or more deals from one request, or password-protects an attached
 * file, and records what was produced. StartOperation splits the request's transaction string into
 * deals and resets the per-deal part of the shared CommonVariables for each. It then resolves
 * entity, product and template, and either fills and converts a template or protects the
 * attachment bytes, followed by optional email, audit and bookkeeping in DtGeneratedFiles. In
 * batch mode with SINGLE or SINGLESPLIT saving, each deal is also appended to a temporary bulk
 * file that is converted, protected and recorded once after the loop. Every helper reads and
 * writes the same CommonVariables, so a path set by one step is read by the next and call order
 * matters.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.IO;
using System.Web.UI;

using System.Web.UI.DataVisualization.Charting;
using System.Globalization;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Keeps no state beyond the logger and the shared CommonVariables; every method works through
    /// OCommonVariables' request, program-level, deal-level and config sections.
    /// </summary>
    internal class AttachOrGenerate
    {
        /// <summary>
        /// Logger used by every step and also handed to each helper object created here, such as
        /// TemplateOprations, FileOperations, Database and Audit.
        /// </summary>
        private LogMessages OLogMessages = null;
        /// <summary>
        /// Shared request state: OProgramRequestParamter holds the caller's input,
        /// OProgramLevelParameter lives across all deals, ODealLevelParameter is replaced for each
        /// deal, and OConfigDataList holds the switches that choose branches throughout.
        /// </summary>
        private CommonVariables OCommonVariables = null;

        /// <summary>
        /// Both arguments must be set before StartOperation runs, since every method dereferences
        /// them without a null check.
        /// </summary>
        internal AttachOrGenerate(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            this.OLogMessages = PLogMessages;
            this.OCommonVariables = PCommonVariables;
        }

        /// <summary>
        /// AttachOrGenerate must be exactly "GENERATE" (case-sensitive) to fill a template; any
        /// other value takes the attachment-protection branch. CallingFor equal to "DocAttachWR",
        /// ignoring case and surrounding spaces, takes entity, product and template from the
        /// request instead of the database, and copies the audit tracking id back to program level.
        /// A deal's exception is rethrown only when the request holds a single deal; with several
        /// deals it is logged and the loop continues.
        /// </summary>
        internal void StartOperation(string AttachOrGenerate, string CallingFor= "")
        {
            try
            {
                // Deals are separated by ':' and each deal's numbers by '~'. Example: "A1~B1:A2"
                // gives two deals, the first with primary A1 and secondary B1, the second with
                // primary A2 only. BulkTransactionNumber must not be null; an empty string still
                // yields one deal with an empty primary number.
                string[] temparr = OCommonVariables.OProgramRequestParamter.BulkTransactionNumber.Split(':');

                // The deal count only matters when the request leaves DocGenMode blank; see
                // SetDocGenMode.
                SetDocGenMode(Convert.ToInt32(temparr.Length));

                // Only a null or empty request value falls back to the configured mode. Either way
                // the stored value is upper-cased and trimmed, and later exact comparisons such as
                // "SINGLE" and "SPLIT" in SaveFileInOutPutFileExtension depend on that.
                if (string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.DocumentSavingMode) && string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.DocumentSavingMode))
                    this.OCommonVariables.OProgramLevelParameter.DocumentSavingMode = OCommonVariables.OConfigDataList.DocumentSavingMode.ToUpper().Trim();
                else
                    this.OCommonVariables.OProgramLevelParameter.DocumentSavingMode = this.OCommonVariables.OProgramRequestParamter.DocumentSavingMode.ToUpper().Trim();

                OLogMessages.InformationLog("DocGenMode : " + this.OCommonVariables.OProgramLevelParameter.DocGenMode);
                OLogMessages.InformationLog("DocumentSavingMode : " + this.OCommonVariables.OProgramLevelParameter.DocumentSavingMode);
                
                // Resolved once, before any deal, so all deals are formatted with the same
                // culture; an unknown custom culture name throws here and no deal is processed.
                this.OCommonVariables.OProgramLevelParameter.UserCoisedCultureInfo = GetUserChoisedCultureInfo();
                OLogMessages.DebugLog("Culture used for formatting : " + this.OCommonVariables.OProgramLevelParameter.UserCoisedCultureInfo.Name);

                
                // Each iteration owns one deal: its data lives in ODealLevelParameter from
                // InitializeDealLevelParameter until the finally block sets it to null.
                foreach(string tempstr in temparr)
                {
                    OLogMessages.InformationLog("===============================================================");

                    string TransactionNumbers = string.Empty;
                    string[] arrTransactionNumbers = null;
                    Audit OAudit = null;

                    try
                    {

                        // Must run first in the try. It replaces ODealLevelParameter so that
                        // numbers, paths and ids from the previous deal cannot leak into this one,
                        // and the catch and finally below read this fresh object.
                        InitializeDealLevelParameter();//Parameters Will Be Assign In This Iteration Only.

                        TransactionNumbers = tempstr.ToString();
                        arrTransactionNumbers = TransactionNumbers.Split('~');

                        // At most three numbers are used. A deal with more than three
                        // '~'-separated parts matches no case, so its numbers stay empty and Misc4
                        // is not copied. Split never returns an empty array, so a deal without '~'
                        // falls into case 1.
                        switch (arrTransactionNumbers.Length)
                        {
                            case 3:
                                this.OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber = arrTransactionNumbers[0].ToString();
                                this.OCommonVariables.ODealLevelParameter.SecondaryTransactionNumber = arrTransactionNumbers[1].ToString();
                                this.OCommonVariables.ODealLevelParameter.TertiaryTransactionNumber = arrTransactionNumbers[2].ToString();
                                this.OCommonVariables.ODealLevelParameter.Misc4 = OCommonVariables.OProgramRequestParamter.Misc4;
                                OLogMessages.InformationLog("Primary Transaction Number :" + this.OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber);
                                OLogMessages.InformationLog("Secondary Transaction Number :" + this.OCommonVariables.ODealLevelParameter.SecondaryTransactionNumber);
                                OLogMessages.InformationLog("Tertiary Transaction Number :" + this.OCommonVariables.ODealLevelParameter.TertiaryTransactionNumber);
                                break;
                            case 2:
                                this.OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber = arrTransactionNumbers[0].ToString();
                                this.OCommonVariables.ODealLevelParameter.SecondaryTransactionNumber = arrTransactionNumbers[1].ToString();
                                this.OCommonVariables.ODealLevelParameter.Misc4 = OCommonVariables.OProgramRequestParamter.Misc4;
                                OLogMessages.InformationLog("Primary Transaction Number :" + this.OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber);
                                OLogMessages.InformationLog("Secondary Transaction Number :" + this.OCommonVariables.ODealLevelParameter.SecondaryTransactionNumber);
                                break;
                            case 1:
                                this.OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber = arrTransactionNumbers[0].ToString();
                                this.OCommonVariables.ODealLevelParameter.Misc4 = OCommonVariables.OProgramRequestParamter.Misc4;
                                OLogMessages.InformationLog("Primary Transaction Number :" + this.OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber);
                                break;
                        }

                        OLogMessages.DebugLog("Start : Get Transaction Entity, Product & Template Details.");

                        // For DocAttachWR, the request already names entity, product and template,
                        // so no database lookup is made and the entity code falls back to an empty
                        // string. Every other caller goes through
                        // GetTransactionEntityProductTemplateDetails, which throws when no row is
                        // found.
                        if (string.Compare(CallingFor.Trim(), "DocAttachWR", true) == 0)
                        {
                            this.OCommonVariables.ODealLevelParameter.TransactionEntityId = OCommonVariables.OProgramRequestParamter.HomeEntityId;
                            this.OCommonVariables.ODealLevelParameter.TransactionEntityCode = OCommonVariables.OProgramRequestParamter.HomeEntityCode ?? "";

                            // Misc2 has the form "productCode|productId". Example: "LOAN|12" gives
                            // code LOAN and id 12, while "LOAN" alone gives id 0. A non-numeric id
                            // makes Convert.ToInt32 throw, and the per-deal catch handles it. A
                            // blank Misc2 leaves both product values as
                            // InitializeDealLevelParameter set them.
                            if (!string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.Misc2) && !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.Misc2))
                            {
                                string[] arrTransactionProducts = OCommonVariables.OProgramRequestParamter.Misc2.Split('|');
                                if (arrTransactionProducts.Length > 1)
                                {
                                    this.OCommonVariables.ODealLevelParameter.TransactionProductCode = arrTransactionProducts[0] ?? "Default";
                                    this.OCommonVariables.ODealLevelParameter.TransactionProductId = Convert.ToInt32(arrTransactionProducts[1] ?? "0");
                                }
                                else if (arrTransactionProducts.Length == 1)
                                {
                                    this.OCommonVariables.ODealLevelParameter.TransactionProductCode = arrTransactionProducts[0] ?? "Default";
                                    this.OCommonVariables.ODealLevelParameter.TransactionProductId = 0;
                                }
                                else
                                {
                                    this.OCommonVariables.ODealLevelParameter.TransactionProductCode = "Default";
                                    this.OCommonVariables.ODealLevelParameter.TransactionProductId = 0;
                                }
                            }
                            // Misc3 uses the same "code|id" layout as Misc2 and fills the template
                            // code and id instead.
                            if (!string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.Misc3) && !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.Misc3))
                            {
                                string[] arrTransactionTemplates = OCommonVariables.OProgramRequestParamter.Misc3.Split('|');
                                if (arrTransactionTemplates.Length > 1)
                                {
                                    this.OCommonVariables.ODealLevelParameter.TransactionTemplateCode = arrTransactionTemplates[0] ?? "Default";
                                    this.OCommonVariables.ODealLevelParameter.TransactionTemplateId = Convert.ToInt32(arrTransactionTemplates[1] ?? "0");
                                }
                                else if (arrTransactionTemplates.Length == 1)
                                {
                                    this.OCommonVariables.ODealLevelParameter.TransactionTemplateCode = arrTransactionTemplates[0] ?? "Default";
                                    this.OCommonVariables.ODealLevelParameter.TransactionTemplateId = 0;
                                }
                                else
                                {
                                    this.OCommonVariables.ODealLevelParameter.TransactionTemplateCode = "Default";
                                    this.OCommonVariables.ODealLevelParameter.TransactionTemplateId = 0;
                                }
                            }
                        }
                        else
                            GetTransactionEntityProductTemplateDetails();

                        OLogMessages.DebugLog("End : Get Transaction Entity, Product & Template Details.");

                        // Generation order matters. The template is filled, converted to the
                        // output format (which sets TargetFilePath) and protected, and only then
                        // are its bytes recorded, so the recorded bytes are the protected ones.
                        if (AttachOrGenerate == "GENERATE")
                        {
                            //*** Template Operations
                            OLogMessages.DebugLog("Start : Template operations.");
                            // Both helpers work on the shared OCommonVariables. The conversion
                            // after them reads TempSourceTemplatePath,
                            // DocMapSourceTemplateExtension and DocMapOutPutFileExtension from
                            // ODealLevelParameter, all of which start empty for each deal.
                            TemplateOprations OTemplateOprations = new TemplateOprations(OLogMessages, OCommonVariables);
                            OTemplateOprations.PerformOperationsOnTemplate();
                            OLogMessages.DebugLog("End : Template operations.");

                            //*** File Generate
                            OLogMessages.DebugLog("Start : Generate Document.");
                            FileOperations OFileOperations = new FileOperations(OLogMessages, OCommonVariables);
                            
                            // The source template extension picks the writer; anything other than
                            // DOCX, after upper-casing and trimming, goes to the HTML writer.
                            if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                                OFileOperations.GenerateTempTargetFileDocX();
                            else
                                OFileOperations.GenerateTempTargetFileHTML();

                            OLogMessages.DebugLog("End : Generate Document.");

                            OLogMessages.DebugLog("Start : Save generated document in output file extension");
                            // Sets ODealLevelParameter.TargetFilePath and, in batch SINGLE or
                            // SINGLESPLIT, appends this deal to the bulk file; the protection
                            // steps below read that path.
                            SaveFileInOutPutFileExtension();
                            OLogMessages.DebugLog("End : Save generated document in output file extension");
                            
                            // In batch mode with SINGLE saving, the per-deal file is not
                            // protected. Only the combined bulk file is protected, after the loop,
                            // and the per-deal target is deleted in finally.
                            if (this.OCommonVariables.OProgramLevelParameter.DocGenMode == "BATCH")
                            {
                                if (this.OCommonVariables.OProgramLevelParameter.DocumentSavingMode.ToUpper() != "SINGLE")
                                {
                                    OLogMessages.DebugLog("Start : Document Protection.");
                                    if (this.OCommonVariables.OConfigDataList.EnablePasswordProtectedDocument)
                                    {
                                        // With the default method, only DOCX output is protected,
                                        // in place through OpenXml. Otherwise the output is
                                        // rebuilt from TempSourceTemplatePath with Aspose.Words,
                                        // protected and saved over TargetFilePath, replacing the
                                        // converted file. Output extensions other than DOCX and
                                        // PDF stay unprotected.
                                        if (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
                                        {
                                            if (this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "DOCX")
                                            {
                                                OLogMessages.DebugLog("Start : ProtectDocumentWithPassword.");
                                                ProtectDocumentWithPassword(this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                                                OLogMessages.DebugLog("End : ProtectDocumentWithPassword.");
                                            }
                                        } else
                                        {
                                            if (this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "DOCX")
                                            {
                                                OLogMessages.DebugLog("Start : ProtectWordWithPassword.");
                                                ProtectWordWithPassword(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                                                OLogMessages.DebugLog("End : ProtectWordWithPassword.");
                                            }
                                            else if (this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "PDF")
                                            {
                                                OLogMessages.DebugLog("Start : ProtectPdfWordWithPassword.");
                                                ProtectPdfWithPassword(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                                                OLogMessages.DebugLog("End : ProtectPdfWordWithPassword.");
                                            }
                                        }
                                    }
                                    OLogMessages.DebugLog("End : Document Protection.");
                                }
                            }
                            else
                            {
                                // Outside batch mode, every deal is protected whenever protection
                                // is enabled, following the same extension and method rules as the
                                // batch branch.
                                OLogMessages.DebugLog("Start : Document Protection.");
                                if (this.OCommonVariables.OConfigDataList.EnablePasswordProtectedDocument)
                                {
                                    if (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
                                    {
                                        if (this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "DOCX")
                                        {
                                            OLogMessages.DebugLog("Start : ProtectDocumentWithPassword.");
                                            ProtectDocumentWithPassword(this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                                            OLogMessages.DebugLog("End : ProtectDocumentWithPassword.");
                                        }
                                    } else
                                    {
                                        if (this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "DOCX")
                                        {
                                            OLogMessages.DebugLog("Start : ProtectWordWithPassword.");
                                            ProtectWordWithPassword(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                                            OLogMessages.DebugLog("End : ProtectWordWithPassword.");
                                        }
                                        else if (this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "PDF")
                                        {
                                            OLogMessages.DebugLog("Start : ProtectPdfWordWithPassword.");
                                            ProtectPdfWithPassword(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                                            OLogMessages.DebugLog("End : ProtectPdfWordWithPassword.");
                                        }
                                    }
                                        
                                }
                                OLogMessages.DebugLog("End : Document Protection.");
                            }

                            // Only split modes record one row per deal here; SINGLE gets one row
                            // for the bulk file after the loop. The row is added before the audit,
                            // so its GeneratedFileId is refreshed further down.
                            if (this.OCommonVariables.OProgramLevelParameter.DocumentSavingMode.ToUpper() == "SPLIT" || this.OCommonVariables.OProgramLevelParameter.DocumentSavingMode.ToUpper() == "SINGLESPLIT")
                            {
                                OLogMessages.DebugLog("Start : Add Generated Files into DataTableTable.");
                                AddGeneratedFilesTable(this.OCommonVariables.OProgramLevelParameter.DocumentSavingMode);
                                OLogMessages.DebugLog("End : Add Generated Files into DataTableTable.");
                            }
                        }
                        else
                        {
                            // Attachment branch: the request's bytes are written to a temporary
                            // file, protected into a second one, read back into
                            // AttchedFileDetails, and both files are removed. When attachment
                            // protection is disabled, the bytes pass on untouched.
                            if (this.OCommonVariables.OConfigDataList.EnablePasswordProtectedAttachment)
                            {
                                OLogMessages.DebugLog("Start : Attached document password protection");

                                OLogMessages.DetailedDebugLog("Start : Get attached file extension");
                                // AttchedFilePath supplies only the extension and must not be
                                // null, because GetExtension would return null and Replace would
                                // then throw. A path without an extension gives an empty string
                                // and takes the default case below.
                                string fileExtension = Path.GetExtension(this.OCommonVariables.OProgramRequestParamter.AttchedFilePath);
                                fileExtension = fileExtension.Replace(".", "");
                                OLogMessages.DetailedDebugLog("End : Get attached file extension");


                                // Both names sit in TempDirectory, with prefix PN for the
                                // unprotected copy and PY for the protected one. The hyphen-free
                                // GUID keeps the two names distinct even when their timestamps
                                // match, and both keep the original extension so the protection
                                // libraries see the right format.
                                string tempSourceFile = this.OCommonVariables.OConfigDataList.TempDirectory + "\\PN" + (Guid.NewGuid().ToString()).Replace("-", "") + System.DateTime.Now.ToString("ddmmyyyHHmmssfff") + "." + fileExtension;
                                string tempDestinationFile = this.OCommonVariables.OConfigDataList.TempDirectory + "\\PY" + (Guid.NewGuid().ToString()).Replace("-", "") + System.DateTime.Now.ToString("ddmmyyyHHmmssfff") + "." + fileExtension;

                                OLogMessages.DetailedDebugLog("Before Password tempSourceFile : " + tempSourceFile);
                                OLogMessages.DetailedDebugLog("After Password tempDestinationFile : " + tempDestinationFile);
                                OLogMessages.DetailedDebugLog("Start : Creating temp file using byte array.");
                                File.WriteAllBytes(tempSourceFile, this.OCommonVariables.OProgramRequestParamter.AttchedFileDetails);

                                // Cleared once the bytes are on disk, so the original is not held
                                // in memory during protection; every switch path that completes
                                // fills it again.
                                this.OCommonVariables.OProgramRequestParamter.AttchedFileDetails = null;
                                OLogMessages.DetailedDebugLog("End : Creating temp file using byte array.");
                                // Only PDF, DOC and DOCX are protected. Any other extension just
                                // round-trips the bytes through the temp file unchanged.
                                switch (fileExtension.ToUpper().Trim())
                                {
                                    case "PDF":
                                        // PDF attachments are encrypted as they are with
                                        // Aspose.Pdf. Generated PDFs, by contrast, are re-rendered
                                        // from the template by ProtectPdfWithPassword.
                                        ApplyPasswordToPdf(tempSourceFile, tempDestinationFile);
                                        this.OCommonVariables.OProgramRequestParamter.AttchedFileDetails = null;
                                        if (this.OCommonVariables.OProgramRequestParamter.AttchedFileDetails == null)
                                            OLogMessages.DetailedDebugLog("Attached file details initialized to null");
                                        OLogMessages.DetailedDebugLog("Start : Reading bytes from Protected file : " + tempDestinationFile);
                                        // Reading back from the destination is what hands the
                                        // protected bytes to the caller; the temp files are
                                        // deleted only after this read succeeds.
                                        this.OCommonVariables.OProgramRequestParamter.AttchedFileDetails = File.ReadAllBytes(tempDestinationFile);
                                        OLogMessages.DetailedDebugLog("End : Reading bytes from Protected file : " + tempDestinationFile);
                                        
                                        OLogMessages.DetailedDebugLog("Start : Pdf - Deleting temp file");
                                        if (File.Exists(tempSourceFile)) File.Delete(tempSourceFile);
                                        OLogMessages.DetailedDebugLog("Deleted " + tempSourceFile);
                                        if (File.Exists(tempDestinationFile)) File.Delete(tempDestinationFile);
                                        OLogMessages.DetailedDebugLog("Deleted " + tempDestinationFile);
                                        OLogMessages.DetailedDebugLog("End : Pdf - Deleting temp file");
                                        
                                        break;
                                    case "DOCX":
                                    case "DOC":
                                        // DOC and DOCX get Aspose.Words read-only protection; the
                                        // destination keeps the source's extension, which Save
                                        // uses to choose the output format.
                                        ProtectWordWithPassword(tempSourceFile, tempDestinationFile);
                                        this.OCommonVariables.OProgramRequestParamter.AttchedFileDetails = null;
                                        if (this.OCommonVariables.OProgramRequestParamter.AttchedFileDetails == null)
                                            OLogMessages.DetailedDebugLog("Attached file details initialized to null");
                                        OLogMessages.DetailedDebugLog("Start : Reading bytes from Protected file : " + tempDestinationFile);
                                        this.OCommonVariables.OProgramRequestParamter.AttchedFileDetails = File.ReadAllBytes(tempDestinationFile);
                                        OLogMessages.DetailedDebugLog("End : Reading bytes from Protected file : " + tempDestinationFile);
                                        
                                        OLogMessages.DetailedDebugLog("Start : Pdf - Deleting temp file");
                                        if (File.Exists(tempSourceFile)) File.Delete(tempSourceFile);
                                        OLogMessages.DetailedDebugLog("Deleted " + tempSourceFile);
                                        if (File.Exists(tempDestinationFile)) File.Delete(tempDestinationFile);
                                        OLogMessages.DetailedDebugLog("Deleted " + tempDestinationFile);
                                        OLogMessages.DetailedDebugLog("End : Pdf - Deleting temp file");;
                                        break;
                                    default:
                                        // Unprotected types: the bytes read back are the ones just
                                        // written, and only the source temp file exists to delete.
                                        this.OCommonVariables.OProgramRequestParamter.AttchedFileDetails = File.ReadAllBytes(tempSourceFile);
                                        if (File.Exists(tempSourceFile)) File.Delete(tempSourceFile);
                                        break;
                                }

                                OLogMessages.DebugLog("End : Attached document password protection");
                            }
                        }

                        OLogMessages.DebugLog("Start : If value of config DocGen_EnableEmailSending is Yes then send email for those event which contains '_EMAIL' in at the end of Event Name e.g. CONFIRMATION_EMAIL.");
                        // A success email goes out only when its switch is on, the upper-cased
                        // event code is in StaticMember.LstEmailSendingEvents, and the mode is not
                        // BATCH. The next block covers BATCH with its own switch, so at most one
                        // fires per deal. Both run before finally may delete the target file,
                        // whose path is handed to the mail service.
                        if (this.OCommonVariables.OConfigDataList.EnableEmailSending && StaticMember.LstEmailSendingEvents.Contains(OCommonVariables.OProgramRequestParamter.TransactionEventCode.ToUpper()) && (OCommonVariables.OProgramLevelParameter.DocGenMode.ToUpper().Trim() != "BATCH"))
                        {
                            OLogMessages.DebugLog("Value of the EnableEmailSending config is : Yes or Y");
                            OLogMessages.DebugLog("Start : Email Sending for single docgen.");
                            SendEmail_Two("TRY BLOCK", "Document Generated Successfully");
                            OLogMessages.DebugLog("End : Email Snding.");
                        }

                        if (this.OCommonVariables.OConfigDataList.EnableEmailSendingInBatchMode && StaticMember.LstEmailSendingEvents.Contains(OCommonVariables.OProgramRequestParamter.TransactionEventCode.ToUpper()) && (OCommonVariables.OProgramLevelParameter.DocGenMode.ToUpper().Trim() == "BATCH"))
                        {
                            OLogMessages.DebugLog("Value of the EnableEmailSendingInBatchMode config is : Yes or Y");
                            OLogMessages.DebugLog("Start : Email Sending for batch mode.");
                            SendEmail_Two("TRY BLOCK", "Document Generated Successfully");
                            OLogMessages.DebugLog("End : Email Snding.");
                        }

                        OLogMessages.DebugLog("End : If value of config DocGen_EnableEmailSending is Yes then send email for those event which contains '_EMAIL' in at the end of Event Name e.g. CONFIRMATION_EMAIL.");
                        //*** Audit
                        if (this.OCommonVariables.OConfigDataList.EnableGenerationAudit)
                        {
                            OLogMessages.DebugLog("Audit Enabled.");
                            OLogMessages.DebugLog("Start : Audit Document");
                            // Audit runs after output and email so it sees the deal's final state.
                            // For DocAttachWR, the deal's DocgenTraking_DGT_ID as it stands after
                            // the audit becomes the request's DocGenTrackingID, so with several
                            // deals the last deal's value remains.
                            OAudit = new Audit(OLogMessages, OCommonVariables);
                            OLogMessages.DebugLog("Start : Audit Document.DocGenAudit");
                            OAudit.DocGenAudit(AttachOrGenerate);
                            OLogMessages.DebugLog("End : Audit Document.DocGenAudit");
                            OLogMessages.DebugLog("End : Audiit Document.");

                            if (string.Compare(CallingFor.Trim(), "DocAttachWR", true) == 0)
                            {
                                OCommonVariables.OProgramLevelParameter.DocGenTrackingID = OCommonVariables.ODealLevelParameter.DocgenTraking_DGT_ID;
                            }
                        }
                        else
                        {
                            OLogMessages.DebugLog("Audit disabled.");
                        }

                        // Updating Docgen Audit 
                        if (this.OCommonVariables.OProgramLevelParameter.DocumentSavingMode.ToUpper() == "SPLIT" || this.OCommonVariables.OProgramLevelParameter.DocumentSavingMode.ToUpper() == "SINGLESPLIT")
                        {
                            // Rows added earlier in this iteration carry the id from before the
                            // audit. This pass writes the current DocgenTraking_DGT_ID into every
                            // row whose primary number matches this deal, ignoring case and
                            // surrounding spaces, so earlier deals with the same primary number
                            // are overwritten too.
                            OLogMessages.DebugLog("Start : Updaing Docgen audit id in  Generated Files DataTableTable.");

                            // Nothing to update when the table was never created or is still
                            // empty.
                            if (OCommonVariables.OProgramLevelParameter.DtGeneratedFiles != null && OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Rows.Count > 0)
                            {                                
                                for (int i = 0; OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Rows.Count > i; i++)
                                {
                                    if (Convert.ToString(OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Rows[i]["PrimaryTransactionNumber"]).ToUpper().Trim() == OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber.ToUpper().Trim())
                                    {
                                        OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Rows[i]["GeneratedFileId"] = OCommonVariables.ODealLevelParameter.DocgenTraking_DGT_ID;
                                        OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.AcceptChanges();
                                    }
                                }
                            }

                            OLogMessages.DebugLog("Start : Updaing Docgen audit id in  Generated Files DataTableTable.");
                        }

                    }
                    catch (Exception Ex)
                    {
                        // On a deal failure an error email may be sent in any mode when its switch
                        // is on and the event is listed. SendEmail_Two logs and swallows its own
                        // failures, so the email cannot replace the original exception.
                        OLogMessages.DebugLog("Start : If value of config DocGen_EnableEmailSendingOnErrorInGeneration is Yes then send error email.");
                        if (OCommonVariables.OConfigDataList.EnableEmailSendingOnErrorInGeneration && StaticMember.LstEmailSendingEvents.Contains(OCommonVariables.OProgramRequestParamter.TransactionEventCode.ToUpper()))
                        {
                            OLogMessages.DebugLog("Start : Calling email sending Function.");
                            SendEmail_Two("ERRORBLOCK", Ex.Message.ToString());
                            OLogMessages.DebugLog("End : Calling email sending Function.");
                        }
                        OLogMessages.DebugLog("End : If value of config DocGen_EnableEmailSendingOnErrorInGeneration is Yes then send error email.");

                        // A single-deal request passes the error to the caller, still after the
                        // finally below has run. In a multi-deal request the failure is only
                        // logged and the remaining deals are still processed.
                        if (temparr.Length ==1)
                            throw Ex;
                        else
                            OLogMessages.ErrorLog(Ex.ToString(), null);
                    }
                    finally
                    {
                        // Runs whether the deal succeeded or not. The temporary filled template is
                        // always removed; File.Exists is false for an empty path, so a deal that
                        // failed before the template existed is handled here too.
                        if (File.Exists(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath))
                            File.Delete(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);

                        // In batch mode, only SINGLE saving deletes the per-deal target, because
                        // its content now lives in the bulk file; SPLIT and SINGLESPLIT keep it.
                        // Outside batch mode, the target survives only when
                        // SaveDocumentOnLocalDisk is set.
                        if (this.OCommonVariables.OProgramLevelParameter.DocGenMode == "BATCH")
                        {
                            string strDocumentSavingMode = string.Empty;
                            // Recomputes the saving mode the same way as at the start of
                            // StartOperation instead of reading
                            // OProgramLevelParameter.DocumentSavingMode.
                            if (string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.DocumentSavingMode) && string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.DocumentSavingMode))
                                strDocumentSavingMode = OCommonVariables.OConfigDataList.DocumentSavingMode.ToUpper().Trim();
                            else
                                strDocumentSavingMode = OCommonVariables.OProgramRequestParamter.DocumentSavingMode.ToUpper().Trim();

                            if (strDocumentSavingMode == "SINGLE")
                            {
                                if (File.Exists(this.OCommonVariables.ODealLevelParameter.TargetFilePath))
                                    File.Delete(this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                            }
                        }
                        else
                        {
                            if (!this.OCommonVariables.OConfigDataList.SaveDocumentOnLocalDisk)
                            {
                                if (File.Exists(this.OCommonVariables.ODealLevelParameter.TargetFilePath))
                                    File.Delete(this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                            }
                        }

                        TransactionNumbers = string.Empty;
                        arrTransactionNumbers = null;
                        // Set to null so that nothing after the loop, such as the bulk steps, can
                        // read a deal's state; the next iteration builds a fresh one.
                        this.OCommonVariables.ODealLevelParameter = null;
                        OAudit = null;
                    }

                    OLogMessages.InformationLog("===============================================================");
                }

                // The bulk file exists only if a batch deal was saved with SINGLE or SINGLESPLIT.
                // It is first converted, which sets TargetBulkFilePath, then protected by the
                // per-deal rules but with program-level paths and extension, and finally recorded
                // as one row.
                if (File.Exists(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath))
                {
                    OLogMessages.DebugLog("Start : Save temparary bulk file in output file extension.");
                    SaveTempBulkFileInOutPutExtension();
                    OLogMessages.DebugLog("End : Save temparary bulk file in output file extension.");

                    OLogMessages.DebugLog("Start : Document Protection.");
                    if (this.OCommonVariables.OConfigDataList.EnablePasswordProtectedDocument)
                    {
                        if (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
                        {
                            if (this.OCommonVariables.OProgramLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "DOCX")
                            {
                                OLogMessages.DebugLog("Start : ProtectDocumentWithPassword.");
                                ProtectDocumentWithPassword(this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath);
                                OLogMessages.DebugLog("End : ProtectDocumentWithPassword.");
                            }
                        } else
                        {
                            if (this.OCommonVariables.OProgramLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "DOCX")
                            {
                                OLogMessages.DebugLog("Start : ProtectWordWithPassword.");
                                ProtectWordWithPassword(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath, this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath);
                                OLogMessages.DebugLog("End : ProtectWordWithPassword.");
                            }
                            else if (this.OCommonVariables.OProgramLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "PDF")
                            {
                                OLogMessages.DebugLog("Start : ProtectPdfWordWithPassword.");
                                ProtectPdfWithPassword(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath, this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath);
                                OLogMessages.DebugLog("End : ProtectPdfWordWithPassword.");
                            }
                        }
                    }
                    OLogMessages.DebugLog("End : Document Protection.");

                    OLogMessages.DebugLog("Start : Add Generated Files into DataTableTable.");
                    OLogMessages.DebugLog("Docgen saving mode passed for (bulk) single file for all deals is  : SINGLE");
                    // Passes "SINGLE" so that AddGeneratedFilesTable, with DocGenMode BATCH,
                    // builds the row from the bulk paths and program-level extension only, since
                    // ODealLevelParameter is null by now.
                    AddGeneratedFilesTable("SINGLE");
                    OLogMessages.DebugLog("End : Add Generated Files into DataTableTable.");
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                //Temporary Bulk File Delete
                if (File.Exists(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath))
                    File.Delete(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath);

                // The temporary bulk file is always removed. The final bulk file survives only
                // when SaveDocumentOnLocalDisk is set, and its bytes have already been copied into
                // DtGeneratedFiles.
                if (!this.OCommonVariables.OConfigDataList.SaveDocumentOnLocalDisk)
                {
                    if (File.Exists(this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath))
                        File.Delete(this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath);
                }
            }
        }

        /// <summary>
        /// The parameter is the deal count. A non-blank request DocGenMode wins, upper-cased and
        /// trimmed; otherwise more than one deal gives BATCH and one deal gives SINGLE. Example:
        /// three deals and no request value give BATCH.
        /// </summary>
        private void SetDocGenMode(int TransactionNumbers)
    {
        try
        {
            if (string.IsNullOrEmpty(this.OCommonVariables.OProgramRequestParamter.DocGenMode) && string.IsNullOrWhiteSpace(this.OCommonVariables.OProgramRequestParamter.DocGenMode))
            {
                if (TransactionNumbers > 1)
                    this.OCommonVariables.OProgramLevelParameter.DocGenMode = "BATCH";
                else
                    this.OCommonVariables.OProgramLevelParameter.DocGenMode = "SINGLE";
            }
            else
            {
                this.OCommonVariables.OProgramLevelParameter.DocGenMode = this.OCommonVariables.OProgramRequestParamter.DocGenMode.ToUpper().Trim();
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    /// Builds a fresh DealLevelParameter with empty strings, null tables and lists, zero entity and
    /// customer ids, and language id 1. Members not listed keep whatever DealLevelParameter's own
    /// construction gives them.
    /// </summary>
    private void InitializeDealLevelParameter()
    {
        try
        {
            this.OCommonVariables.ODealLevelParameter = new DealLevelParameter
            {
                TransactionEntityId = 0,
                TransactionCustomerId = 0,
                TransactionCustomerLanguageId = 1,
                TransactionProductCode = string.Empty,
                PrimaryTransactionNumber = string.Empty,
                SecondaryTransactionNumber = string.Empty,
                TertiaryTransactionNumber = string.Empty,
                DocMapSourceTemplatePath = string.Empty,
                DocMapSourceTemplateExtension = string.Empty,
                DocMapOutPutFileExtension = string.Empty,
                DocMapOutPutFileDirectory = string.Empty,
                TempSourceTemplatePath = string.Empty,
                TargetFilePath = string.Empty,
                TemplateTagsDatabseColumns = string.Empty,
                DtTemplateTagDetails = null,
                DtCurrencyRoundingDetails = null,
                DataSetFunction = null,
                DataSetView = null,
                DataSetStoredProcedure = null,
                LstTemplateBookmarks = null,
                LstTemplateContentControlBlock = null,
                LstTagLibrary = null
            };
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    /// <summary>
    /// Asks Database for the deal's entity, product and template and copies the first row into
    /// ODealLevelParameter. Further rows are ignored, and an empty result throws. Each id column
    /// goes through ToString and Convert.ToInt32, so a null or non-numeric value throws
    /// FormatException. The table is disposed in finally whether or not reading succeeded.
    /// </summary>
    private void GetTransactionEntityProductTemplateDetails()
    {
        Database ODatabase = null;
        DataTable DtTransactionEntityProductTemplateDetails = null;

        try
        {
            ODatabase = new Database(OLogMessages, OCommonVariables);

            OLogMessages.DebugLog("Start : GetTransactionEntityProductTemplateDetails.");
            DtTransactionEntityProductTemplateDetails = ODatabase.GetTransactionEntityProductTemplateDetails();

            if (DtTransactionEntityProductTemplateDetails.Rows.Count > 0)
            {
                this.OCommonVariables.ODealLevelParameter.TransactionEntityId = Convert.ToInt32(DtTransactionEntityProductTemplateDetails.Rows[0]["EntityId"].ToString().Trim());
                this.OCommonVariables.ODealLevelParameter.TransactionEntityCode = DtTransactionEntityProductTemplateDetails.Rows[0]["EntityCode"].ToString().Trim();
                this.OCommonVariables.ODealLevelParameter.TransactionProductId = Convert.ToInt32(DtTransactionEntityProductTemplateDetails.Rows[0]["ProductId"].ToString().Trim());
                this.OCommonVariables.ODealLevelParameter.TransactionProductCode = DtTransactionEntityProductTemplateDetails.Rows[0]["ProductCode"].ToString().Trim();

                this.OCommonVariables.ODealLevelParameter.TransactionTemplateId = Convert.ToInt32(DtTransactionEntityProductTemplateDetails.Rows[0]["TemplateId"].ToString());
                this.OCommonVariables.ODealLevelParameter.TransactionTemplateCode = DtTransactionEntityProductTemplateDetails.Rows[0]["TemplateCode"].ToString().Trim();

                OLogMessages.DebugLog("Entity Id : " + Convert.ToString(this.OCommonVariables.ODealLevelParameter.TransactionEntityId));
                OLogMessages.DebugLog("Entity Code : " + this.OCommonVariables.ODealLevelParameter.TransactionEntityCode);
                OLogMessages.DebugLog("Product Id : " + this.OCommonVariables.ODealLevelParameter.TransactionProductId.ToString());
                OLogMessages.DebugLog("Product Code : " + this.OCommonVariables.ODealLevelParameter.TransactionProductCode);
                OLogMessages.DebugLog("Template ID : " + this.OCommonVariables.ODealLevelParameter.TransactionTemplateId.ToString());
                OLogMessages.DebugLog("Template Code : " + this.OCommonVariables.ODealLevelParameter.TransactionTemplateCode);
            }
            else
                throw new Exception("Error while GetTransactionEntityProductTemplateDetails.");

            OLogMessages.DebugLog("End : GetTransactionEntityProductTemplateDetails.");
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        finally
        {
            if (DtTransactionEntityProductTemplateDetails != null)
            {
                DtTransactionEntityProductTemplateDetails.Dispose();
            }
        }
    }


    /// <summary>
    /// Routes by mode. In batch SINGLE and SINGLESPLIT, the filled template is first appended to
    /// the bulk file; then every case writes the per-deal output file. The inner switch compares
    /// DocumentSavingMode exactly and relies on StartOperation having upper-cased and trimmed it.
    /// </summary>
    private void SaveFileInOutPutFileExtension()
    {
        try
        {
            switch (this.OCommonVariables.OProgramLevelParameter.DocGenMode.ToUpper().Trim())
            {
                case "BATCH":
                    switch (this.OCommonVariables.OProgramLevelParameter.DocumentSavingMode)
                    {
                        case "SINGLE":
                            // Appending comes before conversion, so the bulk file collects
                            // templates in their source format; SaveTempBulkFileInOutPutExtension
                            // converts the bulk file once, after the loop.
                            CopyAppendTempSourceFileToTempBulkFile();
                            SaveTempSourceFileInOutPutExtension();
                            break;
                        case "SPLIT":
                            SaveTempSourceFileInOutPutExtension();
                            break;
                        case "SINGLESPLIT":
                            CopyAppendTempSourceFileToTempBulkFile();
                            SaveTempSourceFileInOutPutExtension();
                            break;
                        default:
                            SaveTempSourceFileInOutPutExtension();
                            break;
                    }
                    break;
                default:
                    SaveTempSourceFileInOutPutExtension();
                    break;
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    /// Picks TargetFilePath, then writes TempSourceTemplatePath there in the output format. The
    /// directory test reads the request's raw DocGenMode, so a BATCH mode derived only from the
    /// deal count uses DocMapOutPutFileDirectory.
    /// </summary>
    private void SaveTempSourceFileInOutPutExtension()
    {
        try
        {
            CommonFunctions OCommonFunctions = new CommonFunctions(OLogMessages, OCommonVariables);

                // OutputDirectory is used only when the request itself says BATCH, and a customer
                // mail code adds a subfolder. Example: OutputDirectory "Out" and code "M1" pass
                // "Out\M1" to GetOutPutFileFullPath. If "Out" does not exist, the same subfolder
                // goes under DocMapOutPutFileDirectory and the fallback is logged.
                if (this.OCommonVariables.OProgramRequestParamter.DocGenMode == "BATCH" && !string.IsNullOrEmpty(this.OCommonVariables.OProgramRequestParamter.OutputDirectory) && !string.IsNullOrWhiteSpace(this.OCommonVariables.OProgramRequestParamter.OutputDirectory))
                {
                    if (Directory.Exists(this.OCommonVariables.OProgramRequestParamter.OutputDirectory))
                    {
                        if(!string.IsNullOrEmpty(this.OCommonVariables.ODealLevelParameter.DocMapCustomerMailCode) && !string.IsNullOrWhiteSpace(this.OCommonVariables.ODealLevelParameter.DocMapCustomerMailCode))
                            this.OCommonVariables.ODealLevelParameter.TargetFilePath = OCommonFunctions.GetOutPutFileFullPath(this.OCommonVariables.OProgramRequestParamter.OutputDirectory + "\\" + this.OCommonVariables.ODealLevelParameter.DocMapCustomerMailCode, this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension);
                        else   
                            this.OCommonVariables.ODealLevelParameter.TargetFilePath = OCommonFunctions.GetOutPutFileFullPath(this.OCommonVariables.OProgramRequestParamter.OutputDirectory, this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(this.OCommonVariables.ODealLevelParameter.DocMapCustomerMailCode) && !string.IsNullOrWhiteSpace(this.OCommonVariables.ODealLevelParameter.DocMapCustomerMailCode))
                        {
                            this.OCommonVariables.ODealLevelParameter.TargetFilePath = OCommonFunctions.GetOutPutFileFullPath(this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileDirectory +"\\" + this.OCommonVariables.ODealLevelParameter.DocMapCustomerMailCode, this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension);
                            OLogMessages.InformationLog(this.OCommonVariables.OProgramRequestParamter.OutputDirectory + " is not exists. File is generated @ " + this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileDirectory + "\\"+ this.OCommonVariables.ODealLevelParameter.DocMapCustomerMailCode);
                        }
                        else
                        {
                            this.OCommonVariables.ODealLevelParameter.TargetFilePath = OCommonFunctions.GetOutPutFileFullPath(this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileDirectory, this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension);
                            OLogMessages.InformationLog(this.OCommonVariables.OProgramRequestParamter.OutputDirectory + " is not exists. File is generated @ " + this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileDirectory);

                        }
                            
                    }
                }
                else
                {
                    // Every other case writes to DocMapOutPutFileDirectory without a mail-code
                    // subfolder.
                    this.OCommonVariables.ODealLevelParameter.TargetFilePath = OCommonFunctions.GetOutPutFileFullPath(this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileDirectory, this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension);                    
                }

                

            // The output extension decides the conversion; in every case the result is written to
            // TargetFilePath.
            switch (this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.Trim().ToUpper())
            {
                case "PDF":

                    OLogMessages.DebugLog("Start : SaveTempSourceFileInOutPutExtension : ConvertToPdf .");

                    bool isHtmlSource;
                    switch (this.OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim())
                    {
                        case "HTML":
                        case "HTM":
                            isHtmlSource = true;
                            break;
                        default:
                            isHtmlSource = false;
                            break;
                    }

                    // PDF conversion is tried in this order: the external HTML converter for HTML
                    // or HTM sources when enabled, then ConvertToPdf when both default-method
                    // switches are on, then Aspose HTML conversion for HTML sources, and finally
                    // Aspose DOCX conversion for everything else.
                    if (isHtmlSource && OCommonVariables.OConfigDataList.UseHtmlToPDFConversionExe)
                    {
                        OLogMessages.DebugLog("Start : WkHtmlTopdf");
                        OCommonFunctions.WkHtmlTopdf(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                        OLogMessages.DebugLog("End : WkHtmlTopdf");
                    }
                    else if (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod && OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMethodForPdfConversion)
                    {
                        OLogMessages.DebugLog("Start : ConvertToPdf");
                        OCommonFunctions.ConvertToPdf(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                        OLogMessages.DebugLog("End : ConvertToPdf");
                    }
                    else if (this.OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTML" || this.OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM")
                    {
                        OLogMessages.DebugLog("Start : 1. ConvertHtmlTo_PdfHTML_Aspose");
                        OCommonFunctions.ConvertHtmlTo_PdfHTML_Aspose(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                        OLogMessages.DebugLog("End : 1. ConvertHtmlTo_PdfHTML_Aspose");
                    }
                    else
                    {
                        OLogMessages.DebugLog("Start : 1. ConvertDocXTo_PdfHTML_Aspose");
                        OCommonFunctions.ConvertDocXTo_PdfHTML_Aspose(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                        OLogMessages.DebugLog("End : 1. ConvertDocXTo_PdfHTML_Aspose");
                    }
                    OLogMessages.DebugLog("End : SaveTempSourceFileInOutPutExtension : ConvertToPdf .");

                    break;

                case "HTML":
                case "HTM":

                    OLogMessages.DebugLog("Start : SaveTempSourceFileInOutPutExtension : ConvertToHTML .");
                    // HTML output from a DOCX source is converted; any other source is copied
                    // unchanged.
                    if (this.OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.Trim().ToUpper() == "DOCX")
                    {
                        if (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
                            OCommonFunctions.ConvertToHTML(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                        else
                        {
                            OLogMessages.DebugLog("Start : 2. ConvertDocXTo_PdfHTML_Aspose");
                            OCommonFunctions.ConvertDocXTo_PdfHTML_Aspose(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                            OLogMessages.DebugLog("End : 2. ConvertDocXTo_PdfHTML_Aspose");
                        }
                            
                    }
                    else
                        File.Copy(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.ODealLevelParameter.TargetFilePath);

                    OLogMessages.DebugLog("End : SaveTempSourceFileInOutPutExtension : ConvertToHTML .");

                    break;
                default:
                    OLogMessages.DebugLog("Start : SaveTempSourceFileInOutPutExtension : tempfile to outputfile .");
                    // Any other output extension is a plain copy. File.Copy is called without
                    // overwrite, so TargetFilePath must not exist yet or an IOException is thrown.
                    File.Copy(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                    OLogMessages.DebugLog("End : SaveTempSourceFileInOutPutExtension :  tempfile to outputfile .");
                    break;
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        finally
        {
        }
    }
    /// <summary>
    /// Bulk counterpart of SaveTempSourceFileInOutPutExtension. It picks TargetBulkFilePath from
    /// OutputDirectory or the program-level DocMapOutPutFileDirectory, with no mail-code subfolder,
    /// then converts TempBulkFilePath to the program-level output extension. The source format
    /// comes from the bulk file's own extension, not from a template setting.
    /// </summary>
    private void SaveTempBulkFileInOutPutExtension()
    {
        try
        {
            CommonFunctions OCommonFunctions = new CommonFunctions(OLogMessages, OCommonVariables);

                        if (this.OCommonVariables.OProgramRequestParamter.DocGenMode == "BATCH" && !string.IsNullOrEmpty(this.OCommonVariables.OProgramRequestParamter.OutputDirectory) && !string.IsNullOrWhiteSpace(this.OCommonVariables.OProgramRequestParamter.OutputDirectory))
                        {
                            if (Directory.Exists(this.OCommonVariables.OProgramRequestParamter.OutputDirectory))
                                this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath = OCommonFunctions.GetBulkOutPutFileFullPath(this.OCommonVariables.OProgramRequestParamter.OutputDirectory, this.OCommonVariables.OProgramLevelParameter.DocMapOutPutFileExtension);
                            else
                            {
                                OLogMessages.InformationLog(this.OCommonVariables.OProgramRequestParamter.OutputDirectory + " is not exists. File is generated @ " + this.OCommonVariables.OProgramLevelParameter.DocMapOutPutFileDirectory);
                                this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath = OCommonFunctions.GetBulkOutPutFileFullPath(this.OCommonVariables.OProgramLevelParameter.DocMapOutPutFileDirectory, this.OCommonVariables.OProgramLevelParameter.DocMapOutPutFileExtension);
                            }
                        }
                        else
                        {
                            this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath = OCommonFunctions.GetBulkOutPutFileFullPath(this.OCommonVariables.OProgramLevelParameter.DocMapOutPutFileDirectory, this.OCommonVariables.OProgramLevelParameter.DocMapOutPutFileExtension);
                        }

                        switch (this.OCommonVariables.OProgramLevelParameter.DocMapOutPutFileExtension.Trim().ToUpper())
                        {
                            case "PDF":

                                OLogMessages.DebugLog("Start : SaveTempSourceFileInOutPutExtension : ConvertToPdf .");
                            // With the default method, the bulk file always goes through
                            // ConvertToPdf, whatever its extension; otherwise the Aspose converter
                            // is chosen by the bulk file's extension.
                            if (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
                            {
                                OLogMessages.DebugLog("Start : In UseDefaultDocumentGenerationMathod case");
                                OCommonFunctions.ConvertToPdf(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath, this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath);
                                OLogMessages.DebugLog("End : In UseDefaultDocumentGenerationMathod case");
                            }
                            else
                            {
                                // GetExtension keeps the leading dot, so it is stripped before
                                // comparing; for example, "x.htm" gives "htm".
                                string tempFileExtension = Path.GetExtension(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath);
                                tempFileExtension = tempFileExtension.Replace(".", "");
                                OLogMessages.DebugLog("Temporary bulk file extension: " + tempFileExtension);
                                if (tempFileExtension.ToUpper() == "HTML" || tempFileExtension.ToUpper() == "HTM" )
                                {
                                    OLogMessages.DebugLog("Start : 2. ConvertHtmlTo_PdfHTML_Aspose");
                                    OCommonFunctions.ConvertHtmlTo_PdfHTML_Aspose(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath, this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath);
                                    OLogMessages.DebugLog("End : 2. ConvertHtmlTo_PdfHTML_Aspose");
                                }
                                else
                                {
                                    OLogMessages.DebugLog("Start : 3. ConvertDocXTo_PdfHTML_Aspose");
                                    OCommonFunctions.ConvertDocXTo_PdfHTML_Aspose(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath, this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath);
                                    OLogMessages.DebugLog("End : 3. ConvertDocXTo_PdfHTML_Aspose");
                                }    
                            }                                
                                
                                OLogMessages.DebugLog("End : SaveTempSourceFileInOutPutExtension : ConvertToPdf .");

                                break;

                            case "HTML":
                            case "HTM":

                                OLogMessages.DebugLog("Start : SaveTempSourceFileInOutPutExtension : ConvertToHTML .");
                                if (Path.GetExtension(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath).Replace(".", "").ToUpper().Trim() == "DOCX")
                                {
                                    if (this.OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
                                        OCommonFunctions.ConvertToHTML(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath, this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath);
                                    else
                                    {
                                        OLogMessages.DebugLog("Start : 4. ConvertDocXTo_PdfHTML_Aspose");
                                        OCommonFunctions.ConvertDocXTo_PdfHTML_Aspose(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath, this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath);
                                        OLogMessages.DebugLog("End : 4. ConvertDocXTo_PdfHTML_Aspose");
                                    }
                                        
                                }
                                else
                                    File.Copy(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath, this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath);

                                OLogMessages.DebugLog("End : SaveTempSourceFileInOutPutExtension : ConvertToHTML .");

                                break;
                            default:
                                OLogMessages.DebugLog("Start : SaveTempSourceFileInOutPutExtension : tempfile to outputfile .");
                                File.Copy(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath, this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath);
                                OLogMessages.DebugLog("End : SaveTempSourceFileInOutPutExtension :  tempfile to outputfile .");
                                break;
                        }                   
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        finally
        {
        }
    }

    /// <summary>
    /// Opens the DOCX at TargetFile for editing and applies protection through ProtectDocument;
    /// disposing the package writes the change back into the same file. The password comes from the
    /// database when UseCustomPasswordToProtectDocument is on, otherwise from config, the same
    /// choice every protect method here makes.
    /// </summary>
    private void ProtectDocumentWithPassword(string TargetFile)
    {
        try
        {
            ProtectDocument OProtectDocument = new ProtectDocument(OLogMessages, OCommonVariables);

            // Opening with true gives write access; TargetFile must be a valid DOCX package or
            // Open throws.
            using (DocumentFormat.OpenXml.Packaging.WordprocessingDocument OWordprocessingDocument = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(TargetFile, true))
            {
                Database ODatabase = null;
                if (OCommonVariables.OConfigDataList.UseCustomPasswordToProtectDocument)
                {
                    ODatabase = new Database(OLogMessages, OCommonVariables);
                    OProtectDocument.ApplyDocumentProtection(OWordprocessingDocument, ODatabase.GetCustomPasswordToProtectDocument());
                }
                else
                {
                    OProtectDocument.ApplyDocumentProtection(OWordprocessingDocument, OCommonVariables.OConfigDataList.PasswordToProtectDocument);
                }
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        finally
        {
        }
    }

    /// <summary>
    /// Reloads SourceFile, which is the filled template rather than the converted output, with
    /// Aspose.Words and saves it as an encrypted PDF at TargetFile, overwriting what the conversion
    /// wrote there.
    /// </summary>
    private void ProtectPdfWithPassword(string SourceFile, string TargetFile)
    {

        try
        {
            OLogMessages.DebugLog("Start : In ProtectPdfWithPassword");
            OLogMessages.DetailedDebugLog("Start : Assign Protection Properties");
            Aspose.Words.Document ODocument = new Aspose.Words.Document(SourceFile);
            string strPasswordToProtectDocument;

            if (OCommonVariables.OConfigDataList.UseCustomPasswordToProtectDocument)
            {
                Database ODatabase = new Database(OLogMessages, OCommonVariables);
                strPasswordToProtectDocument = ODatabase.GetCustomPasswordToProtectDocument();
            }
            else
            {
                strPasswordToProtectDocument = OCommonVariables.OConfigDataList.PasswordToProtectDocument;
            }                      
           

            Aspose.Words.Saving.PdfSaveOptions options = new Aspose.Words.Saving.PdfSaveOptions();

            // The first password argument is the chosen password with "123" appended, and the
            // second is the password itself; for example, "abc" gives "abc123" and "abc". The
            // later Permissions assignment replaces DisallowAll, so printing is the only
            // permission left.
            Aspose.Words.Saving.PdfEncryptionDetails PdfEncryptionDetails = new Aspose.Words.Saving.PdfEncryptionDetails((strPasswordToProtectDocument + "123"), strPasswordToProtectDocument, Aspose.Words.Saving.PdfEncryptionAlgorithm.RC4_128)
            {
                Permissions = Aspose.Words.Saving.PdfPermissions.DisallowAll
            };
            PdfEncryptionDetails.Permissions = Aspose.Words.Saving.PdfPermissions.Printing;
            options.EncryptionDetails = PdfEncryptionDetails;
            OLogMessages.DetailedDebugLog("End : Assign Protection Properties");

            OLogMessages.DetailedDebugLog("Protecting Started....");
            ODocument.Save(TargetFile, options);
            OLogMessages.DetailedDebugLog("Protecting Completed....");

            OLogMessages.DebugLog("End : In ProtectPdfWithPassword");
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        finally
        {
        }

    }

    /// <summary>
    /// Loads SourceFile with Aspose.Words, applies read-only protection with the chosen password
    /// and saves to TargetFile, with the format following TargetFile's extension. It serves
    /// generated DOCX output, the bulk DOCX, and DOC or DOCX attachments.
    /// </summary>
    internal void ProtectWordWithPassword(string SourceFile, string TargetFile)
    {

        try
        {
            OLogMessages.DebugLog("Start : In ProtectWordWithPassword");
            Aspose.Words.Document ODocument = new Aspose.Words.Document(SourceFile);
            OLogMessages.DetailedDebugLog("Start : Assign Protection Properties");
            if (OCommonVariables.OConfigDataList.UseCustomPasswordToProtectDocument)
            {
                Database ODatabase = new Database(OLogMessages, OCommonVariables);
                ODocument.Protect(Aspose.Words.ProtectionType.ReadOnly, ODatabase.GetCustomPasswordToProtectDocument());
            }
            else
            {
                ODocument.Protect(Aspose.Words.ProtectionType.ReadOnly, OCommonVariables.OConfigDataList.PasswordToProtectDocument);
            }
            OLogMessages.DetailedDebugLog("End : Assign Protection Properties");

            OLogMessages.DetailedDebugLog("Protecting Started....");
            ODocument.Save(TargetFile);
            OLogMessages.DetailedDebugLog("Protecting Completed....");

            OLogMessages.DebugLog("End : In ProtectWordWithPassword");
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        finally
        {
        }
    }

    /// <summary>
    /// Encrypts an existing PDF without re-rendering it. The chosen password is the user password,
    /// a constant owner password is set, printing is the only privilege, and AES with a 256-bit key
    /// is used. The result goes to tempDestinationFile, and deleting tempSourceFile is left to the
    /// caller.
    /// </summary>
    internal void ApplyPasswordToPdf(string tempSourceFile, string tempDestinationFile)
    {
        try
        {
            OLogMessages.DebugLog("Start : In ApplyPasswordToPdf");            
            string strPasswordToProtectDocument;

            if (OCommonVariables.OConfigDataList.UseCustomPasswordToProtectDocument)
                strPasswordToProtectDocument = new Database(OLogMessages, OCommonVariables).GetCustomPasswordToProtectDocument();
            else
                strPasswordToProtectDocument = OCommonVariables.OConfigDataList.PasswordToProtectDocument;

            OLogMessages.DetailedDebugLog("Start : Applying protection to attached pdf");
            using (Aspose.Pdf.Facades.PdfFileSecurity PdfFileSecurity = new Aspose.Pdf.Facades.PdfFileSecurity())
            {
                PdfFileSecurity.BindPdf(tempSourceFile);
                PdfFileSecurity.EncryptFile(strPasswordToProtectDocument, "OWNER_PASSWORD_PLACEHOLDER", Aspose.Pdf.Facades.DocumentPrivilege.Print, Aspose.Pdf.Facades.KeySize.x256, Aspose.Pdf.Facades.Algorithm.AES);                         
                PdfFileSecurity.Save(tempDestinationFile);
            }           
            OLogMessages.DetailedDebugLog("End : Applying protection to attached pdf");

            OLogMessages.DebugLog("End : In ApplyPasswordToPdf");
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        finally
        {
        }

    }

    /// <summary>
    /// Adds the current deal's filled template to the temporary bulk file. Later deals are appended
    /// either through an OpenXml altChunk (default method) or through Append2Files_Aspose, so the
    /// bulk file keeps the first deal's source extension.
    /// </summary>
    private void CopyAppendTempSourceFileToTempBulkFile()
    {
        try
        {
            CommonFunctions OCommonFunctions = new CommonFunctions(OLogMessages, OCommonVariables);

            // Only the first append of the request names the bulk file, from TempDirectory and the
            // current deal's source extension; the path then stays on OProgramLevelParameter for
            // the remaining deals.
            if (string.IsNullOrEmpty(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath) && string.IsNullOrWhiteSpace(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath))
                this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath = OCommonFunctions.GetTempBulkFileFullPath(OCommonVariables.OConfigDataList.TempDirectory, "TempBulk", OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension);

            // First deal: a straight copy seeds the bulk file so that later appends have a base
            // document.
            if (!File.Exists(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath))
            {
                OLogMessages.DebugLog("Start : Copy '" + this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath + "' to '" + this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath + "'");
                File.Copy(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath);
                OLogMessages.DebugLog("End : Append2Files_OpenXml");
            }
            else
            {
                if (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
                {
                    OLogMessages.DebugLog("Start : Append2Files_OpenXml");

                    using (DocumentFormat.OpenXml.Packaging.WordprocessingDocument OWordprocessingDocument = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath, true))
                    {
                        DocumentFormat.OpenXml.Packaging.MainDocumentPart OMainDocumentPart = OWordprocessingDocument.MainDocumentPart;

                        // The AltChunk's Id must match the relationship id of the import part
                        // created next; both use this value, built from the current time down to
                        // milliseconds.
                        string altChunkId = "AltChunkId" + DateTime.Now.ToString("ddMMyyyyhhmmssfff");

                        DocumentFormat.OpenXml.Packaging.AlternativeFormatImportPart OAlternativeFormatImportPart = OMainDocumentPart.AddAlternativeFormatImportPart(DocumentFormat.OpenXml.Packaging.AlternativeFormatImportPartType.WordprocessingML, altChunkId);

                        // The deal's template is streamed into the import part; FileMode.Open
                        // requires the file to exist.
                        using (FileStream OFileStream = File.Open(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, FileMode.Open))
                        {
                            OAlternativeFormatImportPart.FeedData(OFileStream);

                            DocumentFormat.OpenXml.Wordprocessing.AltChunk OAltChunk = new DocumentFormat.OpenXml.Wordprocessing.AltChunk();
                            OAltChunk.Id = altChunkId;

                            // The chunk goes after the body's last paragraph, and Last() throws
                            // InvalidOperationException if the bulk document has none. The main
                            // part is saved explicitly before the package is disposed.
                            OMainDocumentPart.Document.Body.InsertAfter(OAltChunk, OMainDocumentPart.Document.Body.Elements<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().Last());

                            OMainDocumentPart.Document.Save();
                        }
                    }

                    OLogMessages.DebugLog("End : Append2Files_OpenXml");
                }
                else
                {
                    OLogMessages.DebugLog("Start : Append2Files_Aspose");
                    OCommonFunctions.Append2Files_Aspose(this.OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, this.OCommonVariables.OProgramLevelParameter.TempBulkFilePath);
                    OLogMessages.DebugLog("End : Append2Files_Aspose");
                }
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        finally
        {
        }
    }

    /// <summary>
    /// Creates DtGeneratedFiles on first use with ten columns, then adds one row. The file's bytes
    /// are read in full at call time, which in StartOperation is after protection.
    /// </summary>
    private void AddGeneratedFilesTable(string documentSavingMode)
    {
        try
        {
            if (OCommonVariables.OProgramLevelParameter.DtGeneratedFiles == null)
            {
                OCommonVariables.OProgramLevelParameter.DtGeneratedFiles = new DataTable("GeneratedFiles");
                OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Columns.Add("PrimaryTransactionNumber", typeof(string));
                OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Columns.Add("SecondaryTransactionNumber", typeof(string));
                OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Columns.Add("TertiaryTransactionNumber", typeof(string));
                OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Columns.Add("TransactionType", typeof(string));
                OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Columns.Add("TransactionProductCode", typeof(string));
                OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Columns.Add("TransactionEvent", typeof(string));
                OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Columns.Add("GeneratedFileBytes", typeof(byte[]));
                OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Columns.Add("GeneratedFileExtension", typeof(string));
                OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Columns.Add("GeneratedFilePath", typeof(string));
                OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Columns.Add("GeneratedFileId", typeof(int));
            }

            DataRow ODataRow = OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.NewRow();

            // BATCH with "SINGLE" describes the bulk file: empty transaction fields,
            // GeneratedFileId 0, bytes and path from TargetBulkFilePath. Only StartOperation's
            // post-loop call passes "SINGLE"; the per-deal call passes SPLIT or SINGLESPLIT. Every
            // other combination describes the current deal, so ODealLevelParameter must still be
            // set.
            if (this.OCommonVariables.OProgramLevelParameter.DocGenMode == "BATCH" && documentSavingMode == "SINGLE")
            {
                ODataRow["PrimaryTransactionNumber"] = string.Empty;
                ODataRow["SecondaryTransactionNumber"] = string.Empty;
                ODataRow["TertiaryTransactionNumber"] = string.Empty;
                ODataRow["TransactionProductCode"] = string.Empty;
                ODataRow["TransactionType"] = this.OCommonVariables.OProgramRequestParamter.TransactionType;
                ODataRow["TransactionEvent"] = this.OCommonVariables.OProgramRequestParamter.TransactionEventCode;
                ODataRow["GeneratedFileBytes"] = File.ReadAllBytes(this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath);
                ODataRow["GeneratedFileExtension"] = this.OCommonVariables.OProgramLevelParameter.DocMapOutPutFileExtension;
                ODataRow["GeneratedFilePath"] = this.OCommonVariables.OProgramLevelParameter.TargetBulkFilePath;
                ODataRow["GeneratedFileId"] = 0;
            }
            else
            {
                ODataRow["PrimaryTransactionNumber"] = this.OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber;
                ODataRow["SecondaryTransactionNumber"] = this.OCommonVariables.ODealLevelParameter.SecondaryTransactionNumber;
                ODataRow["TertiaryTransactionNumber"] = this.OCommonVariables.ODealLevelParameter.TertiaryTransactionNumber;
                ODataRow["TransactionProductCode"] = this.OCommonVariables.ODealLevelParameter.TransactionProductCode;
                ODataRow["TransactionType"] = this.OCommonVariables.OProgramRequestParamter.TransactionType;
                ODataRow["TransactionEvent"] = this.OCommonVariables.OProgramRequestParamter.TransactionEventCode;
                ODataRow["GeneratedFileBytes"] = File.ReadAllBytes(this.OCommonVariables.ODealLevelParameter.TargetFilePath);
                ODataRow["GeneratedFileExtension"] = this.OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension;
                ODataRow["GeneratedFilePath"] = this.OCommonVariables.ODealLevelParameter.TargetFilePath;
                ODataRow["GeneratedFileId"] = this.OCommonVariables.ODealLevelParameter.DocgenTraking_DGT_ID;
            }
            OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Rows.Add(ODataRow);
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    /// Loads the mail assembly whose path is read from the "DocGen" section, key
    /// "EmailServicePath", through the INI reader. It then invokes SendEmailForErrorAlert with the
    /// primary number, event code, home entity id as text, the literal "DocGen", the message and
    /// the transaction type. Every exception is logged and swallowed, so mail problems never reach
    /// the caller.
    /// </summary>
    internal void SendEmail(string CallingFrom, string Message)
    {
        try
        {
            OLogMessages.DebugLog("Start : SendEmail : Calling From - " + CallingFrom + " & Message - " + Message);
            string returnVal = "";
            returnVal = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("DocGen", "EmailServicePath", "");
            OLogMessages.DebugLog("Email Assembly/dll path : " + returnVal);

            OLogMessages.DebugLog("Loading Methods from assembly");
            // LoadFrom throws when the configured path is empty or invalid; the catch below only
            // logs that.
            System.Reflection.Assembly OAssemblyMethod = System.Reflection.Assembly.LoadFrom(returnVal);
            if (OAssemblyMethod == null)
            {
                throw new Exception("Assembly method object is nothig");
            }
            OLogMessages.DebugLog("Loaded Methods from assembly");

            // GetType returns null for a type name it cannot find, and CreateInstance then throws,
            // which also ends up in the catch.
            Type OAssemblyMethodtype = OAssemblyMethod.GetType("PelroRio.Services.SendEmailSettings.Error_Email_alert_for_DocgenEmail");
            object OAssemblyMethodObject = Activator.CreateInstance(OAssemblyMethodtype);

            System.Reflection.MethodInfo OInvokedMethodName = OAssemblyMethodtype.GetMethod("SendEmailForErrorAlert");
            if (OInvokedMethodName == null)
            {
                throw new Exception("SendEmailForErrorAlert is nothig");
            }

            OLogMessages.DebugLog("Start : Assigning passing parameters");
            // Invoke binds these values by position, so their order must match the target method's
            // parameter list.
            object[] parameters = new object[6];

            parameters[0] = this.OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber;
            parameters[1] = this.OCommonVariables.OProgramRequestParamter.TransactionEventCode;
            parameters[2] = this.OCommonVariables.OProgramRequestParamter.HomeEntityId.ToString();
            parameters[3] = "DocGen";
            parameters[4] = Message;
            parameters[5] = OCommonVariables.OProgramRequestParamter.TransactionType;

            OLogMessages.DebugLog("End : Assigning passing parameters");
            OLogMessages.DebugLog("Start : SendEmailForErrorAlert.Invoke");
            OInvokedMethodName.Invoke(OAssemblyMethodObject, parameters);
            OLogMessages.DebugLog("End : SendEmailForErrorAlert.Invoke");
            OLogMessages.DebugLog("End : SendEmail : Calling From - " + CallingFrom + " & Message - " + Message);
        }
        catch (Exception Ex)
        {
            OLogMessages.ErrorLog("Error in Email Sending of " + CallingFrom + " :" + Ex.ToString() , Ex);
        }
        finally
        {

        }
    }

    /// <summary>
    /// Loads the assembly the same way as SendEmail but invokes SendEmail.SendEmailUsingDocgen with
    /// fifteen arguments; failures are logged and swallowed, so a failed email never fails a deal.
    /// It reads ODealLevelParameter, so it must run inside the deal loop before finally sets that
    /// to null.
    /// </summary>
    internal void SendEmail_Two(string CallingFrom, string Message)
    {
        try
        {
            OLogMessages.DebugLog("Start : SendEmail : Calling From - " + CallingFrom + " & Message - " + Message);
            string returnVal = "";
            returnVal = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("DocGen", "EmailServicePath", "");
            OLogMessages.DebugLog("Email Assembly/dll path : " + returnVal);

            OLogMessages.DebugLog("Loading Methods from assembly");
            System.Reflection.Assembly OAssemblyMethod = System.Reflection.Assembly.LoadFrom(returnVal);
            if (OAssemblyMethod == null)
            {
                throw new Exception("Assembly method object is nothig");
            }
            OLogMessages.DebugLog("Loaded Methods from assembly");

            Type OAssemblyMethodtype = OAssemblyMethod.GetType("PelroRio.Services.SendEmailSettings.SendEmail");
            object OAssemblyMethodObject = Activator.CreateInstance(OAssemblyMethodtype);

            System.Reflection.MethodInfo OInvokedMethodName = OAssemblyMethodtype.GetMethod("SendEmailUsingDocgen");
            if (OInvokedMethodName == null)
            {
                throw new Exception("SendEmailUsingDocgen is nothig");
            }

            OLogMessages.DebugLog("Start : Assigning passing parameters");
            Database ODatabase = new Database(OLogMessages, OCommonVariables);
            // Invoke maps these fifteen values to the target's parameters by position; the
            // literals in positions 9 to 14 are passed exactly as written.
            object[] parameters = new object[15];

            parameters[0] = "EmailSetting";
            // The event code gets "_EMAIL" appended, so CONFIRMATION becomes CONFIRMATION_EMAIL.
            parameters[1] = this.OCommonVariables.OProgramRequestParamter.TransactionEventCode + "_EMAIL";
            parameters[2] = this.OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber;            
            parameters[3] = OCommonVariables.OProgramRequestParamter.TransactionType;
            parameters[4] = "Single";
            parameters[5] = this.OCommonVariables.OProgramRequestParamter.HomeEntityId;
            parameters[6] = this.OCommonVariables.ODealLevelParameter.TransactionTemplateId;
            // The product id is looked up from the product code through the database rather than
            // taken from TransactionProductId. The generated file is passed by path, so it must
            // still exist when the mail service reads it.
            parameters[7] = ODatabase.GetProductId(this.OCommonVariables.ODealLevelParameter.TransactionProductCode);            
            parameters[8] = this.OCommonVariables.ODealLevelParameter.TargetFilePath;
            parameters[9] = true;
            parameters[10] = false;
            parameters[11] = true;
            parameters[12] = "";
            parameters[13] = true;
            parameters[14] = "";

            OLogMessages.DebugLog("End : Assigning passing parameters");
            OLogMessages.DebugLog("Start : SendEmailUsingDocgen.Invoke");
            OInvokedMethodName.Invoke(OAssemblyMethodObject, parameters);
            OLogMessages.DebugLog("End : SendEmailUsingDocgen.Invoke");
            OLogMessages.DebugLog("End : SendEmail : Calling From - " + CallingFrom + " & Message - " + Message);
        }
        catch (Exception Ex)
        {
            OLogMessages.ErrorLog("Error in Email Sending of " + CallingFrom + " :" + Ex.ToString(), Ex);
        }
        finally
        {

        }
    }

    /// <summary>
    /// Chooses by config: the current thread culture, then the configured custom culture name, then
    /// the invariant culture. GetCultureInfo returns a read-only cached instance and throws
    /// CultureNotFoundException for an unknown custom name, which the catch rethrows unchanged.
    /// </summary>
    private CultureInfo GetUserChoisedCultureInfo()
    {
        try
        {
            //Check if config for current culture is enabled
            if (OCommonVariables.OConfigDataList.UseCurrentCulture)
                return System.Globalization.CultureInfo.GetCultureInfo(CultureInfo.CurrentCulture.Name);
            //Check if config for custom culture is enabled
            else if (OCommonVariables.OConfigDataList.UseCustomCulture)
                return System.Globalization.CultureInfo.GetCultureInfo(OCommonVariables.OConfigDataList.CustomCultureName);
            //If config for custom and current culture is disabled then default  will be invariant culture 
            else
                return System.Globalization.CultureInfo.GetCultureInfo(CultureInfo.InvariantCulture.Name);
        }
        catch (Exception)
        {
            throw;
        }
    }
}
}
