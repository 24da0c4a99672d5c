/*
 * Defines the shapes returned to clients, where each object describes one log file found on disk
 * by its full path, name, size and timestamps. ServiceLogs is marked as a data contract, while
 * SqlLogs carries the same members with DataMember attributes but no DataContract attribute.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.LogBrowsing.DataContract
{
    [DataContract]
    public class ServiceLogs
    {
        [DataMember]
        public String fileName {get; set;}
        [DataMember]
        public String fileLocation { get; set; }
        [DataMember]
        public int fileSize { get; set; }
        [DataMember]
        public DateTime fileModificationDate { get; set; }
        [DataMember]
        public DateTime fileCreationDate { get; set; }
    }

    public class SqlLogs
    {
        [DataMember]
        public string fileName { get; set; }
        [DataMember]
        public string fileLocation { get; set; }
        [DataMember]
        public int fileSize { get; set; }
        [DataMember]
        public DateTime fileModificationDate { get; set; }
        [DataMember]
        public DateTime fileCreationDate { get; set; }
    }
}
