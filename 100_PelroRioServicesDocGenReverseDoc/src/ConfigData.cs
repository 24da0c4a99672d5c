/*
 * Reads the DocGen temporary directory setting for one entity and returns it in a ConfigDataList.
 * ReadAllConfigs looks up the value through the entity config singleton and passes it through
 * GetFormattedConfigValues, which puts a default in place of a blank value. If anything throws,
 * the error is logged and the system temp path is used. GetFormattedConfigValues picks its
 * handling by ConfigType, and the boolean case is handled by GetBooleaConfigValues, which turns
 * yes/no text into a bool.
 */
using PelroRio.NDLib.Core;
using PelroRio.SVCLib.Core;
using System;
using System.IO;
using Com = PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.DocGen.ReverseDocumentGeneration
{
internal class ConfigData
{
    private readonly Com.Logger logger;
    /// <summary>
    /// Key name used for the per-entity lookup, not a directory path itself.
    /// </summary>
    private readonly string DocgenTempDirectory = "Docgen_TempDirectory";

    private enum ConfigType
    {
        BooleanConfig,
        IntegerConfig,
        DoubleConfig,
        StringConfig,
    }

    public ConfigData(Com.Logger plogger)
    {
        logger = plogger;
    }

    /// <summary>
    /// A blank configured value gives C:\Temp. A lookup or conversion that throws gives
    /// Path.GetTempPath() instead, after the exception text is logged.
    /// </summary>
    internal ConfigDataList ReadAllConfigs(int homeEntityId)
    {
        try
        {
            ConfigDataList oList = new ConfigDataList
            {
                TempDirectory = Convert.ToString(GetFormattedConfigValues(
                    ConfigType.StringConfig, PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocgenTempDirectory, homeEntityId, ""),
                            @"C:\Temp"))
            };
            return oList;
        }
        catch (Exception exception)
        {
            logger.LogErrorMessage(exception.ToString());
            var oList = new ConfigDataList
            {
                TempDirectory = Path.GetTempPath()
            };
            return oList;
        }
    }

    private object GetFormattedConfigValues(ConfigType OConfigType, object ConfigValue, object DefaultValue = null)
    {
        try
        {
            switch (OConfigType)
            {
                case ConfigType.BooleanConfig:
                    return GetBooleaConfigValues(ConfigValue, DefaultValue);

                case ConfigType.StringConfig:
                    // A value that is null, empty or only whitespace counts as unset. The default
                    // replaces it only when the default is itself non-blank; otherwise the result
                    // is an empty string. For example, "  " with default C:\Temp returns C:\Temp.
                    if (ConfigValue == null || string.IsNullOrEmpty(ConfigValue.ToString()) ||
                        string.IsNullOrWhiteSpace(ConfigValue.ToString()))
                    {
                        if (DefaultValue == null || string.IsNullOrEmpty(DefaultValue.ToString()) ||
                            string.IsNullOrWhiteSpace(DefaultValue.ToString()))
                        {
                            ConfigValue = "";
                        }
                        else
                        {
                            ConfigValue = DefaultValue;
                        }
                    }

                    return ConfigValue;
                case ConfigType.IntegerConfig:
                case ConfigType.DoubleConfig:
                    // Both numeric types return the value as given, without parsing it. A blank
                    // value with a blank default becomes the int 0, even for DoubleConfig.
                    if (ConfigValue == null || string.IsNullOrEmpty(ConfigValue.ToString()) ||
                        string.IsNullOrWhiteSpace(ConfigValue.ToString()))
                    {
                        if (DefaultValue == null || string.IsNullOrEmpty(DefaultValue.ToString()) ||
                            string.IsNullOrWhiteSpace(DefaultValue.ToString()))
                        {
                            ConfigValue = 0;
                        }
                        else
                        {
                            ConfigValue = DefaultValue;
                        }
                    }

                    return ConfigValue;
            }

            // Reached only for a ConfigType value that has no case above.
            return string.Empty;
        }
        catch (Exception exception)
        {
            throw exception;
        }
    }

    private bool GetBooleaConfigValues(object ConfigValue, object DefaultValue = null)
    {
        try
        {
            if (ConfigValue == null || string.IsNullOrEmpty(ConfigValue.ToString()) ||
                string.IsNullOrWhiteSpace(ConfigValue.ToString()))
            {
                if (DefaultValue == null || string.IsNullOrEmpty(DefaultValue.ToString()) ||
                    string.IsNullOrWhiteSpace(DefaultValue.ToString()))
                {
                    // A blank value with a blank default becomes "N", so the method returns false.
                    ConfigValue = "N";
                }
                else
                {
                    ConfigValue = DefaultValue;
                }
            }

            // Upper-casing and trimming lets " yes " or "y" match the accepted tokens. Any text
            // other than YES, Y, NO or N also returns false.
            ConfigValue = ((string)ConfigValue.ToString()).ToUpper().Trim();
            if (ConfigValue.ToString() == "YES" || ConfigValue.ToString() == "Y")
            {
                return true;
            }

            if (ConfigValue.ToString() == "NO" || ConfigValue.ToString() == "N")
            {
                return false;
            }

            return false;
        }
        catch (Exception exception)
        {
            throw exception;
        }
    }
}
}
