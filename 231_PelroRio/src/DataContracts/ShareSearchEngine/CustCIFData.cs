/*
 * Data contract for one record keyed by a numeric ID with code, type and CIF fields; DecimalAmount
 * and DecimalField travel as strings, so parsing and formatting fall to whoever reads them.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.ShareSearchEngine
{
    [DataContract]
    public class CustCIFData
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string CIF_No { get; set; }

        [DataMember]
        public string DecimalAmount { get; set; }

        [DataMember]
        public string DecimalField { get; set; }
    }
}
