/*
 * Contracts for dealer and RM lookups and a small customer summary. RMDataExtended adds RM_Code
 * plus NumberOfPages and RecordCount as strings, and the serializer writes the inherited DealerId
 * and DealerName before them.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.ShareSearchEngine
{
    [DataContract]
    public class RMData
    {
        [DataMember]
        public long DealerId { get; set; }

        [DataMember]
        public string DealerName { get; set; }
    }

    [DataContract]
    public class RMDataExtended : RMData
    {
        [DataMember]
        public String RM_Code { get; set; }

        [DataMember]
        public String NumberOfPages { get; set; }

        [DataMember]
        public String RecordCount { get; set; }
    }

    [DataContract]
    public class RMDataDemo
    {
        [DataMember]
        public string Rm_Id { get; set; }

        [DataMember]
        public string Rm_Name { get; set; }
    }
    
    /// <summary>
    /// Revenue and Volume are strings, so arithmetic needs parsing first; customerID starts
    /// lowercase and keeps that spelling as its element name.
    /// </summary>
    [DataContract]
    public class Custdata
    {
        [DataMember]
        public long customerID { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string Revenue { get; set; }

        [DataMember]
        public string Volume { get; set; }

    }
}
