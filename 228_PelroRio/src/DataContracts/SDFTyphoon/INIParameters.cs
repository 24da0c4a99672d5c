/*
 * Reads the logging settings from the Log section of the INI file through the shared reader and
 * exposes them as a serializable contract, reading each value once in the internal constructor.
 */
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.DataContracts.SDFTyphoon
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
            return PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "DEBUG");
        }

        private string INI_LogFormat()
        {
            return PELRORIO_INI_READER.Instance().Read("Log", "LogFormat", "INTERNAL");
        }

        private bool INI_LogGrowthIsControlled()
        {
            // Only a value starting with an uppercase Y enables growth control; the test is
            // case-sensitive, so "yes" gives false while the default "YES" gives true.
            return PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES").StartsWith("Y");
        }

        private int INI_MaximumSizeAllowedForLogFileInKBs()
        {
            int sizeLimit;
            // Text that is not a whole number, such as "1MB", falls back to the same 1024 KB
            // default used when the key is absent.
            if (!(int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out sizeLimit)))
                sizeLimit = 1024;
            return sizeLimit;
        }
    }
}
