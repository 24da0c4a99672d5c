/*
 * Holds the string fields for one order email as a flat data contract, from RFQID and Product
 * through terms such as Strike, Tenor and Daycount to OrderEmailClick and Upfront. Each field is a
 * [DataMember] serialized under its property name, and no value is parsed or checked here.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{

    [DataContract]
    public class TBLAccDecOrderEmailData
    {
        [DataMember]
        public String RFQID { get; set; }
        [DataMember]
        public String Product { get; set; }
        [DataMember]
        public String NormalLeveraged { get; set; }
        [DataMember]
        public String Guaranteed { get; set; }
        [DataMember]
        public String Underlying { get; set; }
        [DataMember]
        public String KOBarrier { get; set; }
        [DataMember]
        public String Tenor { get; set; }
        [DataMember]
        public String SetFreq { get; set; }
        [DataMember]
        public String Strike { get; set; }
        [DataMember]
        public String CP { get; set; }
        [DataMember]
        public String Daycount { get; set; }        
        [DataMember]
        public String OrderEmailClick { get; set; }
        [DataMember]
        public String Upfront { get; set; }
    }
}
