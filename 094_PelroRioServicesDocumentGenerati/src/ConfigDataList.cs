/*
 * Holds document-generation settings as a flat set of internal auto-properties with no logic,
 * validation or defaults, so any value never assigned reads as null for strings, false for flags
 * and zero for integers.
 */
namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Being internal, instances can only be created and read within the same assembly, and each
    /// instance carries only the values set on it.
    /// </summary>
    internal class ConfigDataList
    {
        #region DEV 2017-07-10

        /// <summary>
        /// Returned exactly as assigned, with no path check or separator added.
        /// </summary>
        internal string TempDirectory { get; set; }
        internal string ExternalImageDirectory { get; set; }
        internal bool EnableDebugLogWritting { get; set; }
        internal bool EnableDetailedLogWritting { get; set; }
        internal bool EnableInformationLogWritting { get; set; }

        /// <summary>
        /// The format strings are stored verbatim; nothing here checks that they are valid
        /// patterns.
        /// </summary>
        internal string MasterDateFormat { get; set; }
        internal string MasterDateTimeFormat { get; set; }
        internal string MasterTimeFormat { get; set; }
        internal string MasterAmountFormat { get; set; }
        internal string MasterRateFormat { get; set; }
        internal string MasterNumberFormat { get; set; }
        /// <summary>
        /// This flag and PasswordToProtectDocument are independent, so the flag can be true while
        /// the password is null.
        /// </summary>
        internal bool EnablePasswordProtectedDocument { get; set; }
        internal string PasswordToProtectDocument { get; set; }
        internal bool EnableTimeZone { get; set; }
        internal bool UseDocGenDbForDocumentTracking { get; set; }
        internal bool SaveDocumentInDatabase { get; set; }
        internal bool SaveDocumentOnLocalDisk { get; set; }
        /// <summary>
        /// A free string rather than an enum, so any text, including null or empty, is accepted.
        /// </summary>
        internal string DocumentSavingMode { get; set; }
        internal bool EnableDocumentVersioning { get; set; }
        internal bool SaveDocumentInEditableMode { get; set; }
        internal bool EnableEmailSending { get; set; }
        internal bool EnableEmailSendingOnErrorInGeneration { get; set; }
        internal bool IfZiroRowsTableHeaderVisibleYN { get; set; }

        internal bool UseReutersApiForChart { get; set; }

        /// <summary>
        /// No range check, so zero or negative counts are stored as given.
        /// </summary>
        internal int ReutersApiDataMonthCount { get; set; }

        internal bool UseCustomTag { get; set; }

        internal int MultiStockEmailMaxColumnPerTable { get; set; }

        internal bool UseDocGenDbForStoredProcAndFunction { get; set; }
        
        //Added on 30/05/2017
        internal bool IfOneRowAndOneColumnTableHeaderVisibleYN { get; set; }

        internal bool UseDefaultDocumentGenerationMathod { get; set; }

        internal bool SaveDocumentInHTMLExtension { get; set; }

        internal bool EnableProcessingStatusUpdate { get; set; }

        internal bool EnableDocumentViewing { get; set; }


        /// <summary>
        /// As with the password pair, the flag does not require VirtualDirectory to be set.
        /// </summary>
        internal bool UseVirtualDirectory { get; set; }
        internal string VirtualDirectory { get; set; }

        /// <summary>
        /// The path is not checked for existence here, and may be null while the flag is true.
        /// </summary>
        internal bool UseHtmlToPDFConversionExe { get; set; }
        internal string HtmlToPDFConversionExePath { get; set; }


        #endregion DEV 2017-07-10


        #region PelroRio Application

        internal bool EnableEmailSendingInBatchMode { get; set; }

        internal bool UseCustomPasswordToProtectDocument { get; set; }

        internal bool EnableGenerationAudit { get; set; }        

        internal bool UseDocMapPasswordProtectionSetting { get; set; }        

        internal bool UseLocalLogger { get; set; }
        
        internal bool EnablePasswordProtectedAttachment { get; set; }

        //Added on 24/07/2017
        internal bool UsePdfCompliance { get; set; }

        internal bool UseSpecificFontFormatting { get; set; }
        internal string SpecificFontName { get; set; }
        internal bool EnableOtherOperationsSPCalling { get; set; }

        /// <summary>
        /// Both padding values accept any int, negative included.
        /// </summary>
        internal int TablePaddingHorizontalValue { get; set; }
        internal int TablePaddingVerticalValue { get; set; }

        /// <summary>
        /// Nothing makes the two culture flags exclusive, and CustomCultureName may stay null while
        /// UseCustomCulture is true.
        /// </summary>
        internal bool UseCurrentCulture { get; set; }
        internal bool UseCustomCulture { get; set; }

        internal string CustomCultureName { get; set; }

        //Added on 25-07-2017 because of font appearing strech issue in pdfs
        internal bool UseDefaultDocumentGenerationMethodForPdfConversion { get; set; }

        //added on 22-Aug-2017 to enable nested content block logic
        internal bool EnableNestedContentBlockLogic { get; set; }

        #endregion PelroRio Application
    }
}
