/*
 * Runs one document generation or attachment request through a fixed sequence of steps and returns
 * the outcome to the service layer. Both entry points build a new CommonVariables from the request
 * and the injected logger and store it in the OCommonVariables field. They then call
 * StaticMember.ReadAndInitializeStaticData, the optional request and config dumps,
 * Validation.ValidateProgramLevelParameter and AttachOrGenerate.StartOperation in that order, all
 * on that one shared instance. Generation hands back the DtGeneratedFiles table of the
 * program-level parameters. Attachment returns true and, for the DocAttachWR caller only, the
 * tracking id from those same parameters. The two log helpers only read the shared instance, so
 * they depend on an entry point having assigned it first.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;
using System.Net.Mail;
using System.IO;
using Aspose.Words;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Handles the processing of document attachment or generation operations
    /// based on the incoming DocGen request and logs all relevant actions.
    /// </summary>
    internal class AttachmentOrGeneration
    {
        // Shared data across the process instance
        private CommonVariables OCommonVariables;

        // Logger injected during construction.
        private readonly LogMessages OLogMessages = null;

        /// <summary>
        /// Constructor to instantiate AttachmentOrGeneration with external logger.
        /// </summary>
        /// <param name="PLogMessages">Application-provided logger.</param>

        internal AttachmentOrGeneration(LogMessages PLogMessages)
        {
            // Must not be null, because both entry points call DebugLog on it directly. The same
            // logger is passed to CommonVariables, StaticMember, Validation and AttachOrGenerate,
            // so every step of one request writes to one log.
            OLogMessages = PLogMessages;
        }

        /// <summary>
        /// Initiates the process of document generation based on the incoming DocGen request.
        /// Performs validation, logs request parameters, and calls the core generation logic.
        /// </summary>
        /// <param name="ODocGenRequest">The request containing document generation parameters.</param>
        /// <returns>DataTable containing generated file references and metadata.</returns>
        internal DataTable StartDocumentGeneration(DocGenRequest ODocGenRequest)
        {
            // Each call overwrites the OCommonVariables field, so this object holds the state of
            // only its latest request.
            try
            {
                // Initialize shared common variables
                OCommonVariables = new CommonVariables(ODocGenRequest, OLogMessages);
                OLogMessages.DebugLog("Start : ReadAndInitializeStaticData.");
                // Runs after the shared variables exist and before any OConfigDataList flag is
                // read below, so the logging switches and later steps see whatever it sets on that
                // instance.
                StaticMember.ReadAndInitializeStaticData(OLogMessages, OCommonVariables);
                OLogMessages.DebugLog("End : ReadAndInitializeStaticData.");

                // Logging request and configuration if enabled in config
                if (OCommonVariables.OConfigDataList.EnableInformationLogWritting)
                    WriteRequestParameterInLog();

                // The information and detailed switches are checked independently, so either dump,
                // both or neither can be written. WriteConfigsToLog writes through DebugLog even
                // though it is gated by the detailed flag.
                if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                    WriteConfigsToLog();

                // Validate the initial request
                OLogMessages.DebugLog("Start : Validate program level varibales.");
                // Validation comes after the dumps, so the request parameters are already logged
                // even when validation then throws.
                new Validation(OLogMessages, OCommonVariables).ValidateProgramLevelParameter();
                OLogMessages.DebugLog("End : Validate program level varibales.");

                // Start the document generation process
                OLogMessages.DebugLog("Start : Calling StartGeneration.");
                // Reached only when validation returns without throwing. Generation passes the
                // fixed mode "GENERATE" and an empty caller name; attachment passes "ATTACH" with
                // its own caller name.
                new AttachOrGenerate(OLogMessages, OCommonVariables).StartOperation("GENERATE", "");
                OLogMessages.DebugLog("End : Calling StartGeneration.");

                // The return value is fixed here before the finally block runs, so setting the
                // property to null afterwards does not change the reference the caller receives.
                return OCommonVariables.OProgramLevelParameter.DtGeneratedFiles;
            }
            catch (Exception ex)
            {
                // The exception leaves the method by rethrow, and the finally block below still
                // runs on this path.
                throw ex;
            }
            finally
            {
                // Dispose temporary tables if any are generated
                if (OCommonVariables.OProgramLevelParameter.DtGeneratedFiles != null)
                {
                    // Runs on success and failure alike; the null check skips disposal when no
                    // table was ever assigned.
                    OCommonVariables.OProgramLevelParameter.DtGeneratedFiles.Dispose();
                    // After this, the shared program-level parameters no longer hold a result
                    // table once the call ends.
                    OCommonVariables.OProgramLevelParameter.DtGeneratedFiles = null;
                }
            }
        }

        /// <summary>
        /// Initiates the process of document attachment based on the incoming DocGen request.
        /// Logs request parameters and executes the core attachment process.
        /// </summary>
        /// <param name="ODocGenRequest">The request containing document attachment parameters.</param>
        /// <returns>True when the attachment process completes; the tracking id is set only
        /// when called for DocAttachWR, otherwise it is 0.</returns>
        internal bool StartDocumentAttachment(DocGenRequest ODocGenRequest, out long docgenTrackingId, string CallingFor = "")
        {
            // Follows the generation path step for step, but has no finally block, so nothing on
            // the shared instance is disposed or cleared when it returns.
            try
            {
                // Initialize shared common variables
                OLogMessages.DebugLog("Start :Initialize Request Param.");
                // A new CommonVariables replaces any instance left in the field by an earlier call
                // on this object.
                OCommonVariables = new CommonVariables(ODocGenRequest, OLogMessages);
                OLogMessages.DebugLog("End : Initialize Request Param.");

                OLogMessages.DebugLog("Start : ReadAndInitializeStaticData.");
                StaticMember.ReadAndInitializeStaticData(OLogMessages, OCommonVariables);
                OLogMessages.DebugLog("End : ReadAndInitializeStaticData.");

                // Logging request and configuration if enabled in config
                if (OCommonVariables.OConfigDataList.EnableInformationLogWritting)
                    WriteRequestParameterInLog();

                if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                    WriteConfigsToLog();

                // Validate the initial request
                OLogMessages.DebugLog("Start : Validate program level varibales.");
                // If validation throws, StartOperation is never reached and no tracking id is
                // produced.
                new Validation(OLogMessages, OCommonVariables).ValidateProgramLevelParameter();
                OLogMessages.DebugLog("End : Validate program level varibales.");

                // Start the document attachment process
                OLogMessages.DebugLog("Start : Calling Attachment.");
                // Unlike generation, the caller name is forwarded to StartOperation unchanged
                // along with the "ATTACH" mode.
                new AttachOrGenerate(OLogMessages, OCommonVariables).StartOperation("ATTACH", CallingFor);
                // The caller name is trimmed and compared case-insensitively, so " docattachwr "
                // takes the tracking id from the program-level parameters, while "DocAttach" or
                // the default empty string gets 0.
                OLogMessages.DebugLog("End : Calling Attachment.");

                // Set tracking ID for DocAttachWR
                if (string.Compare(CallingFor.Trim(), "DocAttachWR", true) == 0)
                    docgenTrackingId = OCommonVariables.OProgramLevelParameter.DocGenTrackingID;
                else
                    docgenTrackingId = 0;

                // There is no false return; failure reaches the caller only as the rethrown
                // exception.
                return true;
            }
            catch (Exception ex)
            {
                // The out parameter is never set on this path, which the compiler allows because
                // the method does not return normally.
                throw ex;
            }
        }

        /// <summary>
        /// Logs the program request parameters for auditing and monitoring purposes.
        /// </summary>
        private void WriteRequestParameterInLog()
        {
            // Reads only OProgramRequestParamter of the shared instance, so one of the entry
            // points must have assigned OCommonVariables first.
            try
            {
                // The rules of equals signs frame the block in the log, and every line goes
                // through InformationLog, unlike the config dump, which uses DebugLog.
                OLogMessages.InformationLog("==========================================================================================");
                OLogMessages.InformationLog("Program Request Parameters");
                OLogMessages.InformationLog("==========================================================================================");
                // Integer values go through Convert.ToString, for example 12 becomes "Home Entity
                // Id :12". String values are concatenated directly, and a null string concatenates
                // as empty, so a missing value shows as its label alone, e.g. "Misc1 :".
                OLogMessages.InformationLog("Home Entity Id :" + Convert.ToString(OCommonVariables.OProgramRequestParamter.HomeEntityId));
                OLogMessages.InformationLog("Home Entity Code :" + OCommonVariables.OProgramRequestParamter.HomeEntityCode);
                OLogMessages.InformationLog("Home Entity Name :" + OCommonVariables.OProgramRequestParamter.HomeEntityName);
                OLogMessages.InformationLog("Home Entity LanguageId :" + Convert.ToString(OCommonVariables.OProgramRequestParamter.HomeEntityLanguageId));
                OLogMessages.InformationLog("Login User Id :" + OCommonVariables.OProgramRequestParamter.LoginId);
                OLogMessages.InformationLog("(Bulk)Transaction Numbers :" + OCommonVariables.OProgramRequestParamter.BulkTransactionNumber);
                OLogMessages.InformationLog("Transaction Type :" + OCommonVariables.OProgramRequestParamter.TransactionType);
                OLogMessages.InformationLog("Transaction EventCode :" + OCommonVariables.OProgramRequestParamter.TransactionEventCode);
                OLogMessages.InformationLog("DocumentGeneration Calling From(Screen/Page) :" + OCommonVariables.OProgramRequestParamter.DocumentGenerationCallingFrom);
                OLogMessages.InformationLog("DocumentGeneration Source System :" + OCommonVariables.OProgramRequestParamter.DocumentGenerationSourceSystem);
                // Only the attached file path is logged; the attached file bytes held in the same
                // request parameters are never written.
                OLogMessages.InformationLog("Attached File path :" + OCommonVariables.OProgramRequestParamter.AttchedFilePath);
                OLogMessages.InformationLog("Misc1 :" + OCommonVariables.OProgramRequestParamter.Misc1);
                OLogMessages.InformationLog("Misc2 :" + OCommonVariables.OProgramRequestParamter.Misc2);
                OLogMessages.InformationLog("Misc3 :" + OCommonVariables.OProgramRequestParamter.Misc3);
                OLogMessages.InformationLog("Misc4 :" + OCommonVariables.OProgramRequestParamter.Misc4);
                OLogMessages.InformationLog("Misc5 :" + OCommonVariables.OProgramRequestParamter.Misc5);
                // These three are the values as received in the request; the config dump
                // separately logs the DocumentSavingMode from the config list as item 20.
                OLogMessages.InformationLog("DocGenMode :" + OCommonVariables.OProgramRequestParamter.DocGenMode);
                OLogMessages.InformationLog("DocumentSavingMode :" + OCommonVariables.OProgramRequestParamter.DocumentSavingMode);
                OLogMessages.InformationLog("OutputDirectory :" + OCommonVariables.OProgramRequestParamter.OutputDirectory);
                OLogMessages.InformationLog("==========================================================================================");
            }
            catch (Exception ex)
            {
                // Nothing here catches the failure, so an error while logging reaches the entry
                // point's catch and aborts the whole request.
                throw ex;
            }
            finally { }
        }

        /// <summary>
        /// Logs the loaded config values for visibility in the debug logs.
        /// </summary>
        private void WriteConfigsToLog()
        {

            // Writes one numbered line per loaded config value; it only reads OConfigDataList and
            // changes no state.
            try
            {
                OLogMessages.DebugLog("==========================================================================================");
                OLogMessages.DebugLog("Configs (System Level/Entity Level) : Values");
                OLogMessages.DebugLog("==========================================================================================");
                // Entries are numbered 01 to 54 in a fixed order, so a new config value would take
                // number 55 after the last entry.
                OLogMessages.DebugLog("01.Docgen_TempDirectory :" + OCommonVariables.OConfigDataList.TempDirectory);
                OLogMessages.DebugLog("02.DocGen_ExternalImageDirectory :" + OCommonVariables.OConfigDataList.ExternalImageDirectory);
                // Boolean flags are printed as "YES/Y" or "NO/N" through a conditional rather than
                // bool.ToString, which would give "True" or "False".
                OLogMessages.DebugLog("03.DocGen_EnableDebugLogWritting :" + (OCommonVariables.OConfigDataList.EnableDebugLogWritting ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("04.DocGen_EnableDetailedDebugLogWritting :" + (OCommonVariables.OConfigDataList.EnableDetailedLogWritting ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("05.DocGen_EnableInformationLogWritting :" + (OCommonVariables.OConfigDataList.EnableInformationLogWritting ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("06.DocGen_MasterDateFormat :" + OCommonVariables.OConfigDataList.MasterDateFormat);
                OLogMessages.DebugLog("07.DocGen_MasterDateTimeFormat :" + OCommonVariables.OConfigDataList.MasterDateTimeFormat);
                OLogMessages.DebugLog("08.DocGen_MasterTimeFormat :" + OCommonVariables.OConfigDataList.MasterTimeFormat);
                OLogMessages.DebugLog("09.DocGen_MasterAmountFormat :" + OCommonVariables.OConfigDataList.MasterAmountFormat);
                OLogMessages.DebugLog("10.DocGen_MasterRateFormat :" + OCommonVariables.OConfigDataList.MasterRateFormat);
                OLogMessages.DebugLog("11.DocGen_MasterNumberFormat :" + OCommonVariables.OConfigDataList.MasterNumberFormat);
                OLogMessages.DebugLog("12.DocGen_EnablePasswordProtectedDocument :" + (OCommonVariables.OConfigDataList.EnablePasswordProtectedDocument ? "YES/Y" : "NO/N"));
                // The password itself is never written. A null or empty value prints as an empty
                // string, and any other value prints as eight asterisks, so its length is not
                // shown either.
                OLogMessages.DebugLog("13.DocGen_PasswordToProtectDocument :" + (string.IsNullOrEmpty(OCommonVariables.OConfigDataList.PasswordToProtectDocument) ? "" : "********"));
                OLogMessages.DebugLog("14.DocGen_EnableTimeZone :" + (OCommonVariables.OConfigDataList.EnableTimeZone ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("15.DocGen_UseDocGenDbForDocumentTracking :" + (OCommonVariables.OConfigDataList.UseDocGenDbForDocumentTracking ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("16.DocGen_SaveDocumentInDatabase :" + (OCommonVariables.OConfigDataList.SaveDocumentInDatabase ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("17.Docgen_SaveDocumentOnLocalDisk :" + (OCommonVariables.OConfigDataList.SaveDocumentOnLocalDisk ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("18.DocGen_EnableDocumentVersioning :" + (OCommonVariables.OConfigDataList.EnableDocumentVersioning ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("19.DocGen_SaveDocumentInEditableMode :" + (OCommonVariables.OConfigDataList.SaveDocumentInEditableMode ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("20.DocGen_BatchDocumentSavingMode :" + OCommonVariables.OConfigDataList.DocumentSavingMode);
                OLogMessages.DebugLog("21.DocGen_EnableEmailSending :" + (OCommonVariables.OConfigDataList.EnableEmailSending ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("22.DocGen_EnableEmailSendingOnErrorInGeneration :" + (OCommonVariables.OConfigDataList.EnableEmailSendingOnErrorInGeneration ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("23.DocGen_IfZiroRowsTableHeaderVisibleYN :" + (OCommonVariables.OConfigDataList.IfZiroRowsTableHeaderVisibleYN ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("24.DocGen_UseReutersApiForChart :" + (OCommonVariables.OConfigDataList.UseReutersApiForChart ? "YES/Y" : "NO/N"));
                // Numeric settings such as this month count are printed with ToString instead of
                // the YES/NO mapping.
                OLogMessages.DebugLog("25.DocGen_ReutersApiDataMonthCount :" + OCommonVariables.OConfigDataList.ReutersApiDataMonthCount.ToString());
                OLogMessages.DebugLog("26.DocGen_UseCustomTag :" + (OCommonVariables.OConfigDataList.UseCustomTag ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("27.DocGen_MultiStockEmailMaxColumnPerTable :" + Convert.ToString(OCommonVariables.OConfigDataList.MultiStockEmailMaxColumnPerTable));
                OLogMessages.DebugLog("28.DocGen_UseDocGenDbForStoredProcAndFunction :" + (OCommonVariables.OConfigDataList.UseDocGenDbForStoredProcAndFunction ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("29.DocGen_IfOneRowAndOneColumnTableHeaderVisibleYN :" + (OCommonVariables.OConfigDataList.IfOneRowAndOneColumnTableHeaderVisibleYN ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("30.DocGen_UseDefaultDocumentGenerationMathod :" + (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("31.DocGen_DocGenSaveDocumentInHTMLExtension :" + (OCommonVariables.OConfigDataList.SaveDocumentInHTMLExtension ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("32.DocGen_EnableProcessingStatusUpdate (used in Usp_Insert_DocGen_Traking ) :" + (OCommonVariables.OConfigDataList.EnableProcessingStatusUpdate ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("33.DocView_EnableDocumentViewing (used in client side to view document or not) :" + (OCommonVariables.OConfigDataList.EnableDocumentViewing ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("34.DocView_UseVirtualDirectory (used in client side to view document using virtual directory) :" + (OCommonVariables.OConfigDataList.UseVirtualDirectory ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("35.DocView_VirtualDirectory (virtual directory) :" + OCommonVariables.OConfigDataList.VirtualDirectory.ToString());
                OLogMessages.DebugLog("36.DocGen_Use_HtmlToPDF_Conversion_Exe :" + (OCommonVariables.OConfigDataList.UseHtmlToPDFConversionExe ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("37.DocGen_HtmlToPDF_Exe_Path :" + OCommonVariables.OConfigDataList.HtmlToPDFConversionExePath.ToString());
                OLogMessages.DebugLog("38.DocGen_EnableEmailSendingInBatchMode :" + OCommonVariables.OConfigDataList.EnableEmailSendingInBatchMode.ToString());
                OLogMessages.DebugLog("39.DocGen_UseCustomPasswordToProtectDocument :" + (OCommonVariables.OConfigDataList.UseCustomPasswordToProtectDocument ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("40.DocGen_EnableGenerationAudit :" + (OCommonVariables.OConfigDataList.EnableGenerationAudit ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("41.DocGen_UseDocMapPasswordProtectionSetting :" + (OCommonVariables.OConfigDataList.UseDocMapPasswordProtectionSetting ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("42.DocGen_UseLocalLogger :" + (OCommonVariables.OConfigDataList.UseLocalLogger ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("43.DocGen_EnablePasswordProtectedAttachment :" + (OCommonVariables.OConfigDataList.EnablePasswordProtectedAttachment ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("44.DocGen_UsePdfCompliance :" + (OCommonVariables.OConfigDataList.UsePdfCompliance ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("45.DocGen_UseSpecificFontFormatting :" + (OCommonVariables.OConfigDataList.UseSpecificFontFormatting ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("46.DocGen_SpecificFontName :" + OCommonVariables.OConfigDataList.SpecificFontName);
                OLogMessages.DebugLog("47.DocGen_EnableOtherOperationsSPCalling :" + (OCommonVariables.OConfigDataList.EnableOtherOperationsSPCalling ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("48.DocGen_TablePaddingHorizontalValue :" + OCommonVariables.OConfigDataList.TablePaddingHorizontalValue.ToString());
                OLogMessages.DebugLog("49.DocGen_TablePaddingVerticalValue :" + OCommonVariables.OConfigDataList.TablePaddingVerticalValue.ToString());
                OLogMessages.DebugLog("50.DocGen_UseCurrentCulture :" + (OCommonVariables.OConfigDataList.UseCurrentCulture ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("51.DocGen_UseCustomCulture :" + (OCommonVariables.OConfigDataList.UseCustomCulture ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("52.DocGen_CustomCultureName :" + OCommonVariables.OConfigDataList.CustomCultureName);
                OLogMessages.DebugLog("53.DocGen_UseDefaultDocumentGenerationMethodForPdfConversion :" + (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMethodForPdfConversion ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("54.DocGen_EnableNestedContentBlockLogic :" + (OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic ? "YES/Y" : "NO/N"));
                OLogMessages.DebugLog("==========================================================================================");
            }
            catch (Exception ex)
            {
                // As with the request dump, a failure here passes through the entry point and
                // stops the request before validation runs.
                throw ex;
            }
            finally { }
        }
    }
}
