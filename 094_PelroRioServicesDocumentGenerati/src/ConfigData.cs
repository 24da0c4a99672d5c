/*
 * Builds a per-entity settings object for document generation by looking up each setting's key for
 * one home entity and turning the raw stored value into a string, integer or boolean.
 * ReadAllConfigs makes one GetConfigValue lookup per setting and passes the raw value, with a
 * fallback, to GetFormattedConfigValues. That method swaps a null, empty or whitespace value for
 * the fallback and sends boolean settings on to GetBooleaConfigValues for Y/N parsing. Convert
 * calls in ReadAllConfigs then turn each returned object into the property's type, so every
 * fallback must be something Convert accepts for that type. The class keeps no state apart from
 * its constant key names, so its methods need no call order.
 */
using PelroRio.SVCLib.Core;
using System;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Maps each setting to the key it is stored under and turns one entity's stored values into a
    /// ConfigDataList; ConfigData keeps no copy of the values it reads.
    /// </summary>
    internal class ConfigData
    {
        #region Config Key Declaration

        /// <summary>
        /// Each field holds a lookup key passed to GetConfigValue, not a setting value. Renaming a
        /// field changes nothing stored, but editing its quoted text changes which stored setting
        /// is read.
        /// </summary>
        private readonly string DocgenTempDirectory = "Docgen_TempDirectory";
        /// <summary>
        /// When an entity has no value for either directory key, ReadAllConfigs falls back to a
        /// fixed path under C:\Temp, so neither directory comes back empty.
        /// </summary>
        private readonly string DocGenExternalImageDirectory = "DocGen_ExternalImageDirectory";
        private readonly string DocGenEnableDebugLogWritting = "DocGen_EnableDebugLogWritting";
        /// <summary>
        /// The stored key carries an extra Debug word that the field name lacks, so the setting has
        /// to be stored under the quoted text exactly.
        /// </summary>
        private readonly string DocGenEnableDetailedLogWritting = "DocGen_EnableDetailedDebugLogWritting";
        private readonly string DocGenEnableInformationLogWritting = "DocGen_EnableInformationLogWritting";
        /// <summary>
        /// The fallbacks ReadAllConfigs gives for these three keys use .NET custom date and time
        /// pattern syntax, for example dd-MMM-yyyy and HH:mm:ss.
        /// </summary>
        private readonly string DocGenMasterDateFormat = "DocGen_MasterDateFormat";
        private readonly string DocGenMasterDateTimeFormat = "DocGen_MasterDateTimeFormat";
        private readonly string DocGenMasterTimeFormat = "DocGen_MasterTimeFormat";
        /// <summary>
        /// These three are read as strings, not integers, even though their fallbacks are the digit
        /// strings 2, 4 and 0; any parsing is left to the code that uses the resulting properties.
        /// </summary>
        private readonly string DocGenMasterAmountFormat = "DocGen_MasterAmountFormat";
        private readonly string DocGenMasterRateFormat = "DocGen_MasterRateFormat";
        private readonly string DocGenMasterNumberFormat = "DocGen_MasterNumberFormat";
        private readonly string DocGenEnablePasswordProtectedDocument = "DocGen_EnablePasswordProtectedDocument";
        /// <summary>
        /// The password is read as an ordinary string setting, so a blank stored value falls back
        /// to the built-in default in ReadAllConfigs instead of to no password.
        /// </summary>
        private readonly string DocGenPasswordToProtectDocument = "DocGen_PasswordToProtectDocument";
        private readonly string DocGenEnableTimeZone = "DocGen_EnableTimeZone";
        private readonly string DocGenUseDocGenDbForDocumentTracking = "DocGen_UseDocGenDbForDocumentTracking";
        private readonly string DocGenSaveDocumentInDatabase = "DocGen_SaveDocumentInDatabase";
        /// <summary>
        /// The key text begins with Docgen_ rather than DocGen_, as does the temp directory key;
        /// the setting must be stored under this exact text.
        /// </summary>
        private readonly string DocGenSaveDocumentOnLocalDisk = "Docgen_SaveDocumentOnLocalDisk";
        private readonly string DocGenEnableDocumentVersioning = "DocGen_EnableDocumentVersioning";
        private readonly string DocGenSaveDocumentInEditableMode = "DocGen_SaveDocumentInEditableMode";
        /// <summary>
        /// The field is named DocGenDocumentSavingMode but the stored key is
        /// DocGen_BatchDocumentSavingMode; its value lands in ConfigDataList.DocumentSavingMode,
        /// with SPLIT as the fallback.
        /// </summary>
        private readonly string DocGenDocumentSavingMode = "DocGen_BatchDocumentSavingMode";

        private readonly string DocGenEnableEmailSending = "DocGen_EnableEmailSending";
        private readonly string DocGenEnableEmailSendingOnErrorInGeneration = "DocGen_EnableEmailSendingOnErrorInGeneration";
        /// <summary>
        /// Boolean key whose fallback in ReadAllConfigs is Y, so the flag is true for an entity
        /// that has no value stored.
        /// </summary>
        private readonly string DocGenIfZiroRowsTableHeaderVisibleYN = "DocGen_IfZiroRowsTableHeaderVisibleYN";
        private readonly string DocGenUseReutersApiForChart = "DocGen_UseReutersApiForChart";
        /// <summary>
        /// Integer key converted with Convert.ToInt32; a blank value takes the fallback 12, while
        /// text such as 12.5 fails string parsing and aborts the whole ReadAllConfigs call.
        /// </summary>
        private readonly string DocGenReutersApiDataMonthCount = "DocGen_ReutersApiDataMonthCount";
        private readonly string DocGenUseCustomTag = "DocGen_UseCustomTag";
        /// <summary>
        /// Integer key with fallback 5; like the other integer keys it must hold whole-number text
        /// for Convert.ToInt32 to accept it.
        /// </summary>
        private readonly string DocGenMultiStockEmailMaxColumnPerTable = "DocGen_MultiStockEmailMaxColumnPerTable";
        private readonly string DocGenUseDocGenDbForStoredProcAndFunction = "DocGen_UseDocGenDbForStoredProcAndFunction";
        private readonly string DocGenIfOneRowAndOneColumnTableHeaderVisibleYN = "DocGen_IfOneRowAndOneColumnTableHeaderVisibleYN";
        private readonly string DocGenUseDefaultDocumentGenerationMathod = "DocGen_UseDefaultDocumentGenerationMathod";

        private readonly string DocGenSaveDocumentInHTMLExtension = "DocGen_SaveDocumentInHTMLExtension";
        private readonly string DocGenEnableProcessingStatusUpdate = "DocGen_EnableProcessingStatusUpdate";
        /// <summary>
        /// DocView_ keys use a different prefix from the DocGen_ keys but are read through the same
        /// entity lookup and the same blank-value rules.
        /// </summary>
        private readonly string DocViewEnableDocumentViewing = "DocView_EnableDocumentViewing";
        private readonly string DocViewUseVirtualDirectory = "DocView_UseVirtualDirectory";
        private readonly string DocViewVirtualDirectory = "DocView_VirtualDirectory";

        private readonly string DocGenUse_HtmlToPDF_Conversion_Exe = "DocGen_Use_HtmlToPDF_Conversion_Exe";
        /// <summary>
        /// Both the stored path and its fallback may be blank; GetFormattedConfigValues then
        /// returns an empty string, so the property receives "" and not null.
        /// </summary>
        private readonly string DocGenHtmlToPDF_Exe_Path = "DocGen_HtmlToPDF_Exe_Path";
        private readonly string DocGenEnableEmailSendingInBatchMode = "DocGen_EnableEmailSendingInBatchMode";

        private readonly string DocGen_UseCustomPasswordToProtectDocument = "DocGen_UseCustomPasswordToProtectDocument";
        private readonly string DocGenEnableGenerationAudit = "DocGen_EnableGenerationAudit";
        private readonly string DocGenUseDocMapPasswordProtectionSetting = "DocGen_UseDocMapPasswordProtectionSetting";
        private readonly string DocGenUseLocalLogger = "DocGen_UseLocalLogger";
        private readonly string DocGenEnablePasswordProtectedAttachment = "DocGen_EnablePasswordProtectedAttachment";
        private readonly string DocGenUsePdfCompliance = "DocGen_UsePdfCompliance";
        private readonly string DocGenUseSpecificFontFormatting = "DocGen_UseSpecificFontFormatting";
        /// <summary>
        /// The font name is read whether or not the font formatting flag is on, falling back to
        /// Verdana when unset.
        /// </summary>
        private readonly string DocGenSpecificFontName = "DocGen_SpecificFontName";
        private readonly string DocGenEnableOtherOperationsSPCalling = "DocGen_EnableOtherOperationsSPCalling";
        /// <summary>
        /// Both padding values are integers that fall back to 2 when blank.
        /// </summary>
        private readonly string DocGenTablePaddingHorizontalValue = "DocGen_TablePaddingHorizontalValue";
        private readonly string DocGenTablePaddingVerticalValue = "DocGen_TablePaddingVerticalValue";
        /// <summary>
        /// Both culture flags default to N and CustomCultureName falls back to en-US; the three are
        /// read independently, so how they combine is decided by the code that reads
        /// ConfigDataList.
        /// </summary>
        private readonly string DocGenUseCurrentCulture = "DocGen_UseCurrentCulture";
        private readonly string DocGenUseCustomCulture = "DocGen_UseCustomCulture";
        private readonly string DocGenCustomCultureName = "DocGen_CustomCultureName";

        /// <summary>
        /// These two keys are internal rather than private, so other code in the same assembly can
        /// reach their key text; changing either string affects those readers as well.
        /// </summary>
        internal readonly string DocGenUseDefaultDocumentGenerationMethodForPdfConversion = "DocGen_UseDefaultDocumentGenerationMethodForPdfConversion";
        internal readonly string DocGenEnableNestedContentBlockLogic = "DocGen_EnableNestedContentBlockLogic";

        #endregion

        /// <summary>
        /// Builds a ConfigDataList for one entity by issuing one GetConfigValue lookup per setting
        /// with HomeEntityId, normalising each result through GetFormattedConfigValues and
        /// converting it with Convert. Example: if DocGen_ReutersApiDataMonthCount is stored as a
        /// single space, the whitespace check swaps in 12 and Convert.ToInt32 gives 12; if it is
        /// stored as "6", the string passes through unchanged and becomes 6.
        /// </summary>
        internal ConfigDataList ReadAllConfigs(int HomeEntityId)
        {
            // An exception from any lookup or conversion is caught and thrown on to the caller, so
            // one unreadable setting makes the whole read fail.
            try
            {
                // All properties are set inside one object initializer, so the list is only
                // returned once every lookup and conversion has succeeded. Adding a setting means
                // adding a key field above and one line here with its ConfigType and fallback.
                ConfigDataList objConfigDataList = new ConfigDataList()
                {
                    TempDirectory = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocgenTempDirectory, HomeEntityId), @"C:\Temp")),
                    ExternalImageDirectory = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenExternalImageDirectory, HomeEntityId), @"C:\Temp\Images")),
                    EnableDebugLogWritting = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableDebugLogWritting, HomeEntityId), "Y")),
                    EnableDetailedLogWritting = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableDetailedLogWritting, HomeEntityId), "Y")),
                    EnableInformationLogWritting = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableInformationLogWritting, HomeEntityId), "Y")),
                    MasterDateFormat = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenMasterDateFormat, HomeEntityId), "dd-MMM-yyyy")),
                    MasterDateTimeFormat = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenMasterDateTimeFormat, HomeEntityId), "dd-MMM-yyyy HH:mm:ss")),
                    MasterTimeFormat = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenMasterTimeFormat, HomeEntityId), "HH:mm:ss")),
                    MasterAmountFormat = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenMasterAmountFormat, HomeEntityId), "2")),
                    MasterRateFormat = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenMasterRateFormat, HomeEntityId), "4")),
                    MasterNumberFormat = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenMasterNumberFormat, HomeEntityId), "0")),
                    EnablePasswordProtectedDocument = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnablePasswordProtectedDocument, HomeEntityId), "N")),
                    PasswordToProtectDocument = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenPasswordToProtectDocument, HomeEntityId), "pelrorio")),
                    EnableTimeZone = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableTimeZone, HomeEntityId), "N")),
                    UseDocGenDbForDocumentTracking = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseDocGenDbForDocumentTracking, HomeEntityId), "Y")),
                    SaveDocumentInDatabase = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenSaveDocumentInDatabase, HomeEntityId), "N")),
                    SaveDocumentOnLocalDisk = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenSaveDocumentOnLocalDisk, HomeEntityId), "Y")),
                    EnableDocumentVersioning = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableDocumentVersioning, HomeEntityId), "N")),
                    SaveDocumentInEditableMode = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenSaveDocumentInEditableMode, HomeEntityId), "N")),
                    DocumentSavingMode = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenDocumentSavingMode, HomeEntityId), "SPLIT")),
                    EnableEmailSending = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableEmailSending, HomeEntityId), "N")),
                    EnableEmailSendingOnErrorInGeneration = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableEmailSendingOnErrorInGeneration, HomeEntityId), "N")),
                    IfZiroRowsTableHeaderVisibleYN = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenIfZiroRowsTableHeaderVisibleYN, HomeEntityId), "Y")),
                    UseReutersApiForChart = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseReutersApiForChart, HomeEntityId), "N")),
                    ReutersApiDataMonthCount = Convert.ToInt32(GetFormattedConfigValues(ConfigType.IntegerConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenReutersApiDataMonthCount, HomeEntityId), 12)),
                    UseCustomTag = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseCustomTag, HomeEntityId), "N")),
                    MultiStockEmailMaxColumnPerTable = Convert.ToInt32(GetFormattedConfigValues(ConfigType.IntegerConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenMultiStockEmailMaxColumnPerTable, HomeEntityId), 5)),
                    UseDocGenDbForStoredProcAndFunction = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseDocGenDbForStoredProcAndFunction, HomeEntityId), "Y")),
                    IfOneRowAndOneColumnTableHeaderVisibleYN = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenIfOneRowAndOneColumnTableHeaderVisibleYN, HomeEntityId), "Y")),
                    UseDefaultDocumentGenerationMathod = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseDefaultDocumentGenerationMathod, HomeEntityId), "N")),
                    SaveDocumentInHTMLExtension = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenSaveDocumentInHTMLExtension, HomeEntityId), "N")),
                    EnableProcessingStatusUpdate = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableProcessingStatusUpdate, HomeEntityId), "N")),
                    EnableDocumentViewing = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocViewEnableDocumentViewing, HomeEntityId), "N")),
                    UseVirtualDirectory = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocViewUseVirtualDirectory, HomeEntityId), "N")),
                    VirtualDirectory = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocViewVirtualDirectory, HomeEntityId), "Bulk")),
                    UseHtmlToPDFConversionExe = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUse_HtmlToPDF_Conversion_Exe, HomeEntityId), "N")),
                    HtmlToPDFConversionExePath = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenHtmlToPDF_Exe_Path, HomeEntityId), "")),
                    EnableEmailSendingInBatchMode = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableEmailSendingInBatchMode, HomeEntityId), "N")),
                    UseCustomPasswordToProtectDocument = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGen_UseCustomPasswordToProtectDocument, HomeEntityId), "N")),
                    EnableGenerationAudit = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableGenerationAudit, HomeEntityId), "Y")),
                    UseDocMapPasswordProtectionSetting = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseDocMapPasswordProtectionSetting, HomeEntityId), "N")),
                    UseLocalLogger = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseLocalLogger, HomeEntityId), "N")),
                    EnablePasswordProtectedAttachment = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnablePasswordProtectedAttachment, HomeEntityId), "N")),
                    UsePdfCompliance = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUsePdfCompliance, HomeEntityId), "N")),
                    UseSpecificFontFormatting = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseSpecificFontFormatting, HomeEntityId), "N")),
                    SpecificFontName = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenSpecificFontName, HomeEntityId), "Verdana")),
                    EnableOtherOperationsSPCalling = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableOtherOperationsSPCalling, HomeEntityId), "N")),
                    TablePaddingHorizontalValue = Convert.ToInt32(GetFormattedConfigValues(ConfigType.IntegerConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenTablePaddingHorizontalValue, HomeEntityId), 2)),
                    TablePaddingVerticalValue = Convert.ToInt32(GetFormattedConfigValues(ConfigType.IntegerConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenTablePaddingVerticalValue, HomeEntityId), 2)),
                    UseCurrentCulture = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseCurrentCulture, HomeEntityId), "N")),
                    UseCustomCulture = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseCustomCulture, HomeEntityId), "N")),
                    CustomCultureName = Convert.ToString(GetFormattedConfigValues(ConfigType.StringConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenCustomCultureName, HomeEntityId), "en-US")),
                    UseDefaultDocumentGenerationMethodForPdfConversion = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseDefaultDocumentGenerationMethodForPdfConversion, HomeEntityId), "N")),
                    EnableNestedContentBlockLogic = Convert.ToBoolean(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableNestedContentBlockLogic, HomeEntityId), "Y"))
                };
                return objConfigDataList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Selects how GetFormattedConfigValues treats a raw value: BooleanConfig goes through Y/N
        /// parsing, IntegerConfig and DoubleConfig share the numeric fallback path, and
        /// StringConfig keeps text as it is.
        /// </summary>
        private enum ConfigType
        {
            BooleanConfig = 0,
            IntegerConfig = 1,
            DoubleConfig = 2,
            StringConfig = 3
        }

        /// <summary>
        /// Returns the raw value unchanged unless it is null, empty or whitespace, in which case
        /// the fallback is used; if the fallback is blank too, the result is "" for strings and 0
        /// for numbers. The return type is object, so ReadAllConfigs still converts it; boolean
        /// settings come back as a boxed bool.
        /// </summary>
        private object GetFormattedConfigValues(ConfigType OConfigType, object ConfigValue, object DefaultValue = null)
        {
            try
            {
                switch (OConfigType)
                {
                    case ConfigType.BooleanConfig:
                        // ReadAllConfigs passes Y or N as the fallback here, and the bool that
                        // comes back is boxed into the object result.
                        return GetBooleaConfigValues(ConfigValue, DefaultValue);
                    case ConfigType.StringConfig:
                        // A value made only of spaces counts as unset, but a non-blank value is
                        // returned untrimmed, so " Bulk " keeps its spaces.
                        if ((ConfigValue == null || string.IsNullOrEmpty(ConfigValue.ToString())) || string.IsNullOrWhiteSpace(ConfigValue.ToString()))
                        {
                            // A blank fallback yields "" rather than null, so Convert.ToString in
                            // the caller gets an empty string from this branch.
                            if ((DefaultValue == null || string.IsNullOrEmpty(DefaultValue.ToString())) || string.IsNullOrWhiteSpace(DefaultValue.ToString()))
                                return "";
                            return DefaultValue;
                        }
                        return ConfigValue;
                    // Numeric values are not parsed here: a stored "7" comes back as the string
                    // "7" and Convert.ToInt32 in the caller parses it, while a blank value with
                    // fallback 12 returns the boxed integer 12.
                    case ConfigType.IntegerConfig:
                    case ConfigType.DoubleConfig:
                        if ((ConfigValue == null || string.IsNullOrEmpty(ConfigValue.ToString())) || string.IsNullOrWhiteSpace(ConfigValue.ToString()))
                        {
                            if ((DefaultValue == null || string.IsNullOrEmpty(DefaultValue.ToString())) || string.IsNullOrWhiteSpace(DefaultValue.ToString()))
                                return 0;
                            return DefaultValue;
                        }
                        return ConfigValue;
                    // Reached only when the enum argument holds a value outside its four named
                    // members, since each named member has a case above.
                    default:
                        return string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns a Y/N style value into a bool: blank input takes the fallback, or N when the
        /// fallback is blank too, then the text is upper-cased, trimmed and compared. Example: "
        /// yes " becomes "YES" and gives true, "n" gives false, and "true" or "1" match neither
        /// pair and also give false.
        /// </summary>
        private bool GetBooleaConfigValues(object ConfigValue, object DefaultValue = null)
        {
            try
            {
                if ((ConfigValue == null || string.IsNullOrEmpty(ConfigValue.ToString())) || string.IsNullOrWhiteSpace(ConfigValue.ToString()))
                {
                    if ((DefaultValue == null || string.IsNullOrEmpty(DefaultValue.ToString())) || string.IsNullOrWhiteSpace(DefaultValue.ToString()))
                        ConfigValue = "N";
                    else
                        ConfigValue = DefaultValue;
                }
                // Upper-casing before comparing makes the match ignore case, and trimming lets
                // padded values such as "Y " count; ToUpper here uses the current culture.
                ConfigValue = ConfigValue.ToString().ToUpper().Trim();
                if (ConfigValue.ToString() == "YES" || ConfigValue.ToString() == "Y")
                {
                    return true;
                }
                else if (ConfigValue.ToString() == "NO" || ConfigValue.ToString() == "N")
                {
                    return false;
                }
                else
                {
                    // Any text other than YES, Y, NO or N ends here, so an unrecognised value
                    // turns the setting off rather than raising an error.
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
