/*
 * Reads the DocGen settings for one entity and turns them into a typed ConfigDataList.
 * ReadAllConfigs fetches each raw value by key from the per-entity configuration and passes it,
 * with a fallback, to GetFormattedConfigValues. That method sends booleans to
 * GetBooleaConfigValues and applies blank-to-default rules to strings and numbers. Convert then
 * unboxes the object result. The class holds only constant key names, so one instance can serve
 * any entity.
 */
using System;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
    class ConfigData
    {
        #region Private readonly variables for Config name declaration

        /// <summary>
        /// Key names passed to the entity lookup must match the stored keys exactly. LogMessages
        /// reads the debug and information keys by its own literal strings, so renaming a key here
        /// means changing it there too.
        /// </summary>
        private readonly string DocgenTempDirectory = "Docgen_TempDirectory";
        private readonly string DocGenEnableDebugLogWritting = "DocGen_EnableDebugLogWritting";
        private readonly string DocGenEnableDetailedLogWritting = "DocGen_EnableDetailedDebugLogWritting";
        private readonly string DocGenEnableInformationLogWritting = "DocGen_EnableInformationLogWritting";
        private readonly string DocGenUseCustomTag = "DocGen_UseCustomTag";
        private readonly string DocGenUseDocGenDbForStoredProcAndFunction = "DocGen_UseDocGenDbForStoredProcAndFunction";
        #endregion

        #region User defined enum for config type
        /// <summary>
        /// Selects the branch in GetFormattedConfigValues. IntegerConfig and DoubleConfig share one
        /// branch, and ReadAllConfigs uses only StringConfig and BooleanConfig.
        /// </summary>
        private enum ConfigType
        {
            BooleanConfig=0,
            IntegerConfig=1,
            DoubleConfig=2,
            StringConfig=3
        }
        #endregion

        #region
        /// <summary>
        /// Each setting is fetched independently, with "" as the lookup's third argument. A null or
        /// blank result falls to the fallback given here: "C:\\Temp" for TempDirectory, "N" (false)
        /// for UseCustomTag, and "Y" (true) for the three logging flags and the database flag. Any
        /// exception from the lookup propagates and no partial list is returned.
        /// </summary>
        internal ConfigDataList ReadAllConfigs(int HomeEntityId)

        {

            try
            {
                ConfigDataList OConfigDataList = new ConfigDataList();

                // The string branch returns configured text untrimmed, so " D:\\Work " keeps its
                // spaces, while "   " yields "C:\\Temp".
                OConfigDataList.TempDirectory =
                                Convert.ToString(
                                    GetFormattedConfigValues(ConfigType.StringConfig, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocgenTempDirectory, HomeEntityId, ""), "C:\\Temp")
                                    );
                                
                // For BooleanConfig the formatter already returns a bool, so Convert.ToBoolean
                // only unboxes it. Examples: "yes" gives true, "maybe" gives false, and "" falls
                // to "Y" and gives true.
                OConfigDataList.EnableDebugLogWritting =
                                 Convert.ToBoolean(
                                         GetFormattedConfigValues(ConfigType.BooleanConfig, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableDebugLogWritting, HomeEntityId, ""), "Y")
                                    );                                   

                OConfigDataList.EnableDetailedLogWritting =
                                 Convert.ToBoolean(
                                        GetFormattedConfigValues(ConfigType.BooleanConfig, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableDetailedLogWritting, HomeEntityId, ""), "Y")
                                    );                                

                OConfigDataList.EnableInformationLogWritting =
                                 Convert.ToBoolean(
                                         GetFormattedConfigValues(ConfigType.BooleanConfig, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenEnableInformationLogWritting, HomeEntityId, ""), "Y")
                                    );
                  
                // This is the only flag whose fallback is "N", so a blank value leaves custom tags
                // off.
                OConfigDataList.UseCustomTag =
                                 Convert.ToBoolean(
                                         GetFormattedConfigValues(ConfigType.BooleanConfig, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseCustomTag, HomeEntityId, ""), "N")
                                    );
                 
                OConfigDataList.UseDocGenDbForStoredProcAndFunction =
                                 Convert.ToBoolean(
                                         GetFormattedConfigValues(ConfigType.BooleanConfig, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseDocGenDbForStoredProcAndFunction, HomeEntityId, ""), "Y")
                                    );
                return OConfigDataList;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region
        /// <summary>
        /// The runtime type of the returned object depends on the branch: bool for BooleanConfig;
        /// the original value or the default for strings and numbers; or "" / boxed int 0 when
        /// neither is usable. Numbers are not parsed here. For IntegerConfig, "15" comes back as
        /// the string "15", and "" with no default comes back as int 0.
        /// </summary>
        private object GetFormattedConfigValues(ConfigType OConfigType, object ConfigValue, object DefaultValue = null)
        {
            try
            {
                switch (OConfigType)
                {
                    case ConfigType.BooleanConfig:
                        {
                            return GetBooleaConfigValues(
                                        ConfigValue, DefaultValue
                                        );
                        }
                    case ConfigType.StringConfig:
                        {

                            // A null value takes the default even when that default is blank. Only
                            // the non-null-but-blank path below also rejects a blank default and
                            // returns "".
                            if (ConfigValue == null)
                            {
                                if (DefaultValue == null)
                                    return "";
                                else
                                    return DefaultValue;
                            }
                            else
                            {
                                // Whitespace-only values such as "  " count as blank and are
                                // replaced by the default. A non-blank value is returned as given,
                                // without trimming.
                                if (string.IsNullOrEmpty(ConfigValue.ToString()) 
                                    || string.IsNullOrWhiteSpace(ConfigValue.ToString()))
                                {
                                    if (DefaultValue == null 
                                        || string.IsNullOrEmpty(DefaultValue.ToString())
                                        || string.IsNullOrWhiteSpace(DefaultValue.ToString()))
                                        return "";
                                    else
                                        return DefaultValue;
                                }
                                else
                                    return ConfigValue;
                           }
                        }
                    case ConfigType.IntegerConfig:
                    case ConfigType.DoubleConfig:
                        {
                            // Same rules as the string branch, but the last resort is 0 instead of
                            // "".
                            if (ConfigValue == null)
                            {
                                if (DefaultValue == null)
                                    return 0;
                                else
                                    return DefaultValue;
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(ConfigValue.ToString())
                                    || string.IsNullOrWhiteSpace(ConfigValue.ToString()))
                                {
                                    if (DefaultValue == null
                                        || string.IsNullOrEmpty(DefaultValue.ToString())
                                        || string.IsNullOrWhiteSpace(DefaultValue.ToString()))
                                        return 0;
                                    else
                                        return DefaultValue;
                                }
                                else
                                    return ConfigValue;
                            }
                        }
                    // Reached only by a ConfigType value outside the four declared members, for
                    // example an integer cast to the enum.
                    default:
                        {
                            return string.Empty;
                        }

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        #region
        /// <summary>
        /// A blank value takes the default, and a blank default takes "N". The result is
        /// upper-cased and trimmed, and only "Y" or "YES" gives true. Examples: " yes " becomes
        /// "YES" and gives true; "true" becomes "TRUE" and gives false; null with default "Y" gives
        /// true.
        /// </summary>
        private bool GetBooleaConfigValues(object ConfigValue, object DefaultValue = null)
        {
            try
            {
                if (ConfigValue == null
                    || string.IsNullOrEmpty(ConfigValue.ToString())
                    || string.IsNullOrWhiteSpace(ConfigValue.ToString()))
                {
                    if (DefaultValue == null
                        || string.IsNullOrEmpty(DefaultValue.ToString())
                        || string.IsNullOrWhiteSpace(DefaultValue.ToString()))
                        ConfigValue = "N";                    
                    else
                    ConfigValue = DefaultValue;
                }

                // Trimming after upper-casing lets padded input such as " y " match "Y". ToUpper
                // uses the current culture.
                ConfigValue = ConfigValue.ToString().ToUpper().Trim();
                if (ConfigValue.ToString() == "YES" || ConfigValue.ToString() == "Y")
                    return true;
                else if (ConfigValue.ToString() == "NO" || ConfigValue.ToString() == "N")
                    return false;
                else
                    return false;
                
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion
    }
    /// <summary>
    /// Plain holder for the typed settings produced by ReadAllConfigs; values assigned to it
    /// directly bypass the blank and default rules above.
    /// </summary>
    class ConfigDataList
    {
        #region Properties decalaration
        internal string TempDirectory { get; set; }
        internal bool EnableDebugLogWritting { get; set; }
        internal bool EnableDetailedLogWritting { get; set; }
        internal bool EnableInformationLogWritting { get; set; }
        internal bool UseCustomTag { get; set; }
        internal bool UseDocGenDbForStoredProcAndFunction { get; set; }

        #endregion
    }
}
