/*
 * Holds log settings read from the Log section of the INI file, with DEBUG, INTERNAL, YES and 1024
 * passed as the defaults. The internal constructor does the reading. DataContractSerializer does
 * not run constructors, so a deserialized instance carries only the values that were sent.
 */
using PelroRio.SVCLib.Core.Util;
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.Profiling
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/TEBADI/18/AUG/2017/INIParameters/")]
    public class INIParameters
    {
        internal INIParameters()
        {
            this.LogLevel = INI_LogLevel();
            this.LogFormat = INI_LogFormat();
            this.LogGrowthIsControlled = INI_LogGrowthIsControlled();
            this.FileSizeLimitInKiloBytes = INI_MaximumSizeAllowedForLogFileInKiloBytes();
        }

        [DataMember]
        public string LogLevel { get; set; }

        [DataMember]
        public string LogFormat { get; set; }

        [DataMember]
        public bool LogGrowthIsControlled { get; set; }

        [DataMember]
        public int FileSizeLimitInKiloBytes { get; set; }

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
            // Case-sensitive: only values starting with an uppercase Y, such as YES, give true,
            // while 'yes' or 'No' give false.
            return PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES").StartsWith("Y") ? true : false;
        }

        private int INI_MaximumSizeAllowedForLogFileInKiloBytes()
        {
            int _MaximumSizeAllowedForLogFileInKiloBytes;
            // A value that is not an integer, such as 1MB, yields 1024. Any value that parses,
            // including zero or a negative number, is returned as it is.
            if (
                !int.TryParse(
                        PELRORIO_INI_READER.Instance().Read(
                                    "Log",
                                    "MaximumSizeAllowedForLogFileInKiloBytes",
                                    "1024"),
                            out _MaximumSizeAllowedForLogFileInKiloBytes
                              )
               )
            {
                return 1024;
            }
            else
            {
                return _MaximumSizeAllowedForLogFileInKiloBytes;
            }
        }
    }
}
