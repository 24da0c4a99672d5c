/*
 * Transfers a user id, an entity name and a log file path as strings; it only holds data and
 * writes no log itself.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContract
{
    [DataContract]
    public class Logger_DTO
    {
        [DataMember]
        public string sUserId { get; set; }

        [DataMember]
        public string sEntityName { get; set; }

        [DataMember]
        public string strLogFilePath { get; set; }

    }
}
