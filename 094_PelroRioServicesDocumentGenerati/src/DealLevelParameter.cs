using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.Net.Mail;
using System.IO;
using Aspose.Words;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Represents the deal-level parameters used for document generation.
    /// This includes configuration, metadata, and resource references needed during the generation process.
    /// </summary>
    internal class DealLevelParameter
    {
        /// <summary>
        /// Gets or sets the unique identifier of the transaction entity.
        /// </summary>
        internal int TransactionEntityId { get; set; }

        /// <summary>
        /// Gets or sets the code associated with the transaction entity.
        /// </summary>
        internal string TransactionEntityCode { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier of the transaction product.
        /// </summary>
        internal int TransactionProductId { get; set; }

        /// <summary>
        /// Gets or sets the code associated with the transaction product.
        /// </summary>
        internal string TransactionProductCode { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier of the transaction customer.
        /// </summary>
        internal int TransactionCustomerId { get; set; }

        /// <summary>
        /// Gets or sets the language ID of the transaction customer, used for localization.
        /// </summary>
        internal int TransactionCustomerLanguageId { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier of the transaction template.
        /// </summary>
        internal int TransactionTemplateId { get; set; }

        /// <summary>
        /// Gets or sets the code associated with the transaction template.
        /// </summary>
        internal string TransactionTemplateCode { get; set; }

        /// <summary>
        /// Gets or sets the primary transaction number used to identify a deal.
        /// </summary>
        internal string PrimaryTransactionNumber { get; set; }

        /// <summary>
        /// Gets or sets the secondary transaction number used for additional reference.
        /// </summary>
        internal string SecondaryTransactionNumber { get; set; }

        /// <summary>
        /// Gets or sets the tertiary transaction number for extended referencing.
        /// </summary>
        internal string TertiaryTransactionNumber { get; set; }

        /// <summary>
        /// Source path of the document template used for document generation.
        /// </summary>
        internal string DocMapSourceTemplatePath { get; set; }

        /// <summary>
        /// File extension of the source template used in document mapping.
        /// </summary>
        internal string DocMapSourceTemplateExtension { get; set; }

        /// <summary>
        /// File extension of the generated output document.
        /// </summary>
        internal string DocMapOutPutFileExtension { get; set; }

        /// <summary>
        /// Directory where the generated output files will be saved.
        /// </summary>
        internal string DocMapOutPutFileDirectory { get; set; }

        /// <summary>
        /// Path to the temporary image template directory used during document generation.
        /// </summary>
        internal string TempImageTemplatePath { get; set; }

        /// <summary>
        /// Unique ID for tracking the document generation process.
        /// </summary>
        internal int DocgenTraking_DGT_ID { get; set; }

        /// <summary>
        /// Temporary path of the source template used for document generation.
        /// </summary>
        internal string TempSourceTemplatePath { get; set; }

        /// <summary>
        /// Temporary path of the output document during generation.
        /// </summary>
        internal string TempOutputDocumentTemplatePath { get; set; }

        /// <summary>
        /// Final target file path where the generated document will be saved.
        /// </summary>
        internal string TargetFilePath { get; set; }

        /// <summary>
        /// Concatenated list of all database columns used as template tags.
        /// </summary>
        internal string TemplateTagsDatabseColumns { get; set; }

        /// <summary>
        /// DataTable containing bookmark-related data used in the template.
        /// </summary>
        internal DataTable DtBookmarkInfo { get; set; }

        /// <summary>
        /// DataTable containing information about the template tags.
        /// </summary>
        internal DataTable DtTemplateTagDetails { get; set; }

        /// <summary>
        /// DataTable containing details of currency rounding configurations.
        /// </summary>
        internal DataTable DtCurrencyRoundingDetails { get; set; }

        /// <summary>
        /// DataSet containing custom function results used during generation.
        /// </summary>
        internal DataSet DataSetFunction { get; set; }

        /// <summary>
        /// DataSet containing view data used to populate template tags.
        /// </summary>
        internal DataSet DataSetView { get; set; }

        /// <summary>
        /// DataSet containing results from stored procedures used in template generation.
        /// </summary>
        internal DataSet DataSetStoredProcedure { get; set; }

        /// <summary>
        /// List of bookmark names found in the template.
        /// </summary>
        internal List<string> LstTemplateBookmarks { get; set; }

        /// <summary>
        /// List of bookmarks that are present after evaluating conditional logic.
        /// </summary>
        internal List<string> LstTemplateBookmarksAfterConditionEvaluation { get; set; }

        /// <summary>
        /// List of bookmarks that are enclosed within content control blocks.
        /// </summary>
        internal List<string> LstTemplateContentControlBlock { get; set; }

        /// <summary>
        /// Original list of bookmarks in content control blocks, useful for reference.
        /// </summary>
        internal List<string> LstOrgTemplateContentControlBlock { get; set; }

        /// <summary>
        /// Complete list of bookmark tags available for replacement.
        /// </summary>
        internal List<string> LstTagLibrary { get; set; }

        /// <summary>
        /// Type of the current bookmark.
        /// </summary>
        internal string BookMarkType { get; set; }

        /// <summary>
        /// Name of the current bookmark in the template.
        /// </summary>
        internal string BookMarkName { get; set; }

        /// <summary>
        /// Code associated with the current bookmark.
        /// </summary>
        internal string BookMarkCode { get; set; }

        /// <summary>
        /// Name of the stored procedure used for bookmark data retrieval.
        /// </summary>
        internal string BookMarkSpName { get; set; }

        /// <summary>
        /// Parameter list to be passed to the stored procedure used for bookmark data.
        /// </summary>
        internal string BookMarkSpParam { get; set; }

        /// <summary>
        /// Custom field 1.
        /// </summary>
        internal string Misc1 { get; set; }

        /// <summary>
        /// Custom field 2.
        /// </summary>
        internal string Misc2 { get; set; }

        /// <summary>
        /// Custom field 3.
        /// </summary>
        internal string Misc3 { get; set; }

        /// <summary>
        /// Custom field 4.
        /// </summary>
        internal string Misc4 { get; set; }

        /// <summary>
        /// Custom field 5.
        /// </summary>
        internal string Misc5 { get; set; }

        /// <summary>
        /// Email configuration for sending the generated document.
        /// </summary>
        internal string EmailSetting { get; set; }

        /// <summary>
        /// Entity category code used for further classification or processing.
        /// </summary>
        internal string Category { get; set; }

        /// <summary>
        /// Bloomberg code of the stock or entity whose chart is being generated.
        /// </summary>
        internal string BloombergCode { get; set; }

        /// <summary>
        /// Type of Bloomberg data.
        /// </summary>
        internal string BBGType { get; set; }

        /// <summary>
        /// Closing price of the stock or asset.
        /// </summary>
        internal string ClosingPrice { get; set; }

        /// <summary>
        /// Date of the closing price.
        /// </summary>
        internal string ClosingDate { get; set; }

        /// <summary>
        /// Title of the graph or chart to be displayed.
        /// </summary>
        internal string GraphTitle { get; set; }

        /// <summary>
        /// Indicates whether currency-based formatting should be skipped.
        /// </summary>
        internal bool SkipCurrencyBasedFormating { get; set; }

        /// <summary>
        /// Path to the temporary HTML output template for the current document generation process.
        /// </summary>
        internal string TempHtmlOutputDocumentTemplatePath { get; set; }

        /// <summary>
        /// Server-side date and time when the document generation is initiated.
        /// </summary>
        internal string ServerDateTime { get; set; }

        /// <summary>
        /// Indicates whether the server date and time has been set for the current session.
        /// </summary>
        internal bool IsServerDateTimeSet { get; set; }

        /// <summary>
        /// Code used to identify the customer's email in the document map for dynamic email personalization.
        /// </summary>
        internal string DocMapCustomerMailCode { get; set; }
    }
}
