/*
 * Copies the incoming DocGenRequest into internal properties once, in the constructor. The values
 * are read there by AttachmentOrGeneration's request dump, which prints every property except the
 * attached file bytes.
 */
using System;
using System.ServiceModel;
using System.Net.Mail;
using Aspose.Words;

namespace PelroRio.Services.DocumentGeneration
{
    internal class ProgramRequestParamter
    {
        #region Internal Properties
        internal int HomeEntityId { get; set; }
        internal string HomeEntityCode { get; set; }
        internal string HomeEntityName { get; set; }
        internal int HomeEntityLanguageId { get; set; }
        internal string LoginId { get; set; }
        internal string BulkTransactionNumber { get; set; }
        internal string TransactionType { get; set; }
        internal string TransactionEventCode { get; set; }
        internal string DocumentGenerationCallingFrom { get; set; }
        internal string DocumentGenerationSourceSystem { get; set; }
        internal string AttchedFilePath { get; set; }
        internal byte[] AttchedFileDetails { get; set; }
        internal string Misc1 { get; set; }
        internal string Misc2 { get; set; }
        internal string Misc3 { get; set; }
        internal string Misc4 { get; set; }
        internal string Misc5 { get; set; }
        internal string DocGenMode { get; set; }
        internal string DocumentSavingMode { get; set; }
        internal string OutputDirectory { get; set; }
        #endregion Internal Properties

        internal ProgramRequestParamter(DocGenRequest ODocGenRequest)
        {
            this.HomeEntityId = ODocGenRequest.HomeEntityId;
            this.HomeEntityCode = ODocGenRequest.HomeEntityCode;
            this.HomeEntityName = ODocGenRequest.HomeEntityName;
            this.HomeEntityLanguageId = ODocGenRequest.HomeEntityLanguageId;
            this.LoginId = ODocGenRequest.LoginId;
            this.BulkTransactionNumber = ODocGenRequest.BulkTransactionNumber;
            // Only the transaction type and event code are normalised: each is upper-cased with
            // the current culture and then trimmed, so " sale " becomes "SALE". Both must be
            // non-null, because these calls are made on them directly. Every other value is stored
            // as received, with no trimming or case change.
            this.TransactionType = ODocGenRequest.TransactionType.ToUpper().Trim();
            this.TransactionEventCode = ODocGenRequest.TransactionEventCode.ToUpper().Trim();
            this.DocumentGenerationCallingFrom = ODocGenRequest.DocumentGenerationCallingFrom;
            this.DocumentGenerationSourceSystem = ODocGenRequest.DocumentGenerationSourceSystem;
            // Both the file bytes and the file path are kept, but only the path appears in the
            // request log.
            this.AttchedFileDetails = ODocGenRequest.AttchedFileDetails;
            this.AttchedFilePath = ODocGenRequest.AttchedFilePath;
            this.Misc1 = ODocGenRequest.Misc1;
            this.Misc2 = ODocGenRequest.Misc2;
            this.Misc3 = ODocGenRequest.Misc3;
            this.Misc4 = ODocGenRequest.Misc4;
            this.Misc5 = ODocGenRequest.Misc5;
            this.DocGenMode = ODocGenRequest.DocGenMode;
            this.DocumentSavingMode = ODocGenRequest.DocumentSavingMode;
            this.OutputDirectory = ODocGenRequest.OutputDirectory;
        }
    }
}
