/*
 * Snapshot of the "Log" section of the INI file, sent to clients through GetINIParams. The
 * internal constructor calls the four private readers in turn. Each reader asks the shared INI
 * reader for one key with a fallback value, and the results land in the serialized properties.
 * Only code in the same assembly can create it, so clients get values read on the service side.
 */
using System;
using System.Runtime.Serialization;

using PelroRio.SVCLib.Core.Util;

namespace PelroRio.DataContracts.JBPM_PreTrade
{
    [DataContract]

    public class INIParameters
    {
        internal INIParameters()
        {
            LogLevel = INI_LogLevel();
            LogFormat = INI_LogFormat();
            LogGrowthIsControlled = INI_LogGrowthIsControlled();
            FileSizeLimitInKBs = INI_MaximumSizeAllowedForLogFileInKBs();
        }
        [DataMember]
        public string LogLevel { get; set; }
        [DataMember]
        public string LogFormat { get; set; }
        [DataMember]
        public bool LogGrowthIsControlled { get; set; }
        [DataMember]
        public int FileSizeLimitInKBs { get; set; }

        private string INI_LogLevel()
        {
            return PELRORIO_INI_READER.Instance().Read("Log",
                 "LogLevel", "DEBUG");
        }

        private string INI_LogFormat()
        {
            return PELRORIO_INI_READER.Instance().Read("Log",
                             "LogFormat", "INTERNAL");
        }

        private bool INI_LogGrowthIsControlled()
        {
            // Only a value starting with an upper-case Y counts as enabled, so "yes" or "true"
            // yields false. A missing key yields the default YES, so true.
            return PELRORIO_INI_READER.Instance().Read("Log",
                       "ControlLogFileGrowth", "YES").StartsWith("Y");
        }

        private int INI_MaximumSizeAllowedForLogFileInKBs()
        {
            int intSizeLimitInKBs;
            // A non-numeric value such as "2MB" fails TryParse and falls back to 1024, so this
            // reader never throws on bad input.
            if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log",
                      "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out intSizeLimitInKBs))
            { intSizeLimitInKBs = 1024; }

            return intSizeLimitInKBs;
        }
    }
}
