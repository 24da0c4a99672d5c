/*
 * Data contract for one record. It has two int identifiers, 26 string properties A to Z, and
 * created and updated timestamps with user names. Every property carries [DataMember], so the
 * DataContractSerializer writes each of them.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.QuotepadAPIWrapper
{
    /// <summary>
    /// Without Name or Namespace arguments, the contract name is the class name and its namespace
    /// is derived from the CLR namespace.
    /// </summary>
    [DataContract] 
    class DC_QTPD_Clients_DocGen
    {
        /// <summary>
        /// An int member serializes as 0 when it has not been set.
        /// </summary>
        [DataMember]
        public int BAE_NM_ID { get; set; }

        [DataMember]
        public int BAE_Sr_No { get; set; }

        [DataMember]
        public string A { get; set; }

        [DataMember]
        public string B { get; set; }

        [DataMember]
        public string C { get; set; }

        [DataMember]
        public string D { get; set; }

        [DataMember]
        public string E { get; set; }

        [DataMember]
        public string F { get; set; }

        [DataMember]
        public string G { get; set; }

        [DataMember]
        public string H { get; set; }

        [DataMember]
        public string I { get; set; }

        [DataMember]
        public string J { get; set; }

        [DataMember]
        public string K { get; set; }

        [DataMember]
        public string L { get; set; }

        [DataMember]
        public string M { get; set; }

        [DataMember]
        public string N { get; set; }

        [DataMember]
        public string O { get; set; }

        [DataMember]
        public string P { get; set; }

        [DataMember]
        public string Q { get; set; }

        [DataMember]
        public string R { get; set; }

        [DataMember]
        public string S { get; set; }

        [DataMember]
        public string T { get; set; }

        [DataMember]
        public string U { get; set; }

        [DataMember]
        public string V { get; set; }

        [DataMember]
        public string W { get; set; }

        [DataMember]
        public string X { get; set; }

        [DataMember]
        public string Y { get; set; }

        [DataMember]
        public string Z { get; set; }

        /// <summary>
        /// DateTime cannot be null, so an unset timestamp serializes as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime BAE_Created_At { get; set; }

        [DataMember]
        public string BAE_Created_By { get; set; }

        [DataMember]
        public DateTime BAE_Updated_At { get; set; }

        [DataMember]
        public string BAE_Updated_By { get; set; }
    }
}
