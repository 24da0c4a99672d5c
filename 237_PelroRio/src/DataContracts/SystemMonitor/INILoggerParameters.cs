/*
 * Carries the four LOG-section settings of the service INI as raw strings, so that a client can
 * configure its own logger the same way the service does.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SystemMonitor
{
    [DataContract]
    public class INILoggerParameters
    {
        [DataMember]
        public string ControlLogFileGrowth { get; set; }

        [DataMember]
        public string LogLevel { get; set; }

        [DataMember]
        public string WriteLogFileFormat { get; set; }

        [DataMember]
        public string MaximumSizeAllowedForLogFileInKiloBytes { get; set; }
    }
}
