/*
 * Groups small carrier types: a bulk request contract, an internal queue record with non-null
 * defaults, a list wrapper for DC_SuitabilityRequest and a response contract. None of them does
 * any work; each only holds values for other code to fill and read.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DataContracts
{
    [DataContract]
    public class EQCBulkRFQRequest
    {
        /// <summary>
        /// RFQIDS and PPIDS each hold a single string. This type neither splits nor validates its
        /// contents.
        /// </summary>
        [DataMember]
        public string RFQIDS { get; set; }
        [DataMember]
        public string PPIDS { get; set; }
        [DataMember]
        public string Product { get; set; }
    }

     /// <summary>
     /// With no access modifier the class is internal, and its constructor and properties are
     /// internal too, so only code in the same assembly can create or read it.
     /// </summary>
     class MessageQueueStructs
    {
       
        /// <summary>
        /// The constructor sets ID to 1 and every string to an empty string, so a fresh instance
        /// never hands a null string to code that reads these members.
        /// </summary>
        internal MessageQueueStructs()
        {
            ID = 1;
            UpdateXML = "";
            FixMessageID = "";
            FixMode = "";
            ScheduleXML = "";
            ExecType = "";
        }
       
        internal int ID { get; set; }
        internal string UpdateXML { get; set; }
        internal string FixMessageID { get; set; }
        internal string FixMode { get; set; }
        internal string ScheduleXML { get; set; }
        internal string ExecType { get; set; }
       
    }
     public class EQC_Suitability_Details
     {
         /// <summary>
         /// This is a public field rather than a property, initialised when the object is created.
         /// A new instance therefore starts with an empty list instead of null, though nothing
         /// stops later code from replacing or nulling it.
         /// </summary>
         public List<DataContracts.DC_SuitabilityRequest> DC_EQC_Suitability_Data = new List<DataContracts.DC_SuitabilityRequest>();
     }

    /// <summary>
    /// Every member is an optional string with default DataMember settings. An absent element
    /// leaves null, and each wire name matches its property name exactly.
    /// </summary>
    [DataContract]
    public class ResponseDetails
    {
        [DataMember]
        public string EntityID { get; set; }
        [DataMember]
        public string PPID { get; set; }
        [DataMember]
        public string PPCode { get; set; }
        [DataMember]
        public string RFQID { get; set; }
        [DataMember]
        public string AssetClass { get; set; }
        [DataMember]
        public string TemplateID { get; set; }
        [DataMember]
        public string NoteMasterID { get; set; }
        [DataMember]
        public string Payoff { get; set; }
        [DataMember]
        public string Response { get; set; }
        [DataMember]
        public string ResponseType { get; set; }
        [DataMember]
        public string UserID { get; set; }
        [DataMember]
        public string SubTemplateCode { get; set; }
        [DataMember]
        public string EmailDetails { get; set; }
        [DataMember]
        public string QuoteID { get; set; }
        [DataMember]
        public string ExtOrderID { get; set; }
    }

}
