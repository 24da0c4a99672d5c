/*
 * Declares a data contract of ten string members, one per kind of trade event, with no values set
 * in code.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.Interface.DataContracts
{
    /// <summary>
    /// With no access modifier the class is internal, so it can be serialized inside this assembly
    /// but other assemblies cannot reference it.
    /// </summary>
    [DataContract(Namespace = "http://tradeinterface.example/DataContracts/DealType")]
    class DealType
    {
        [DataMember]
        public String NEW_TRADE { get; set; }
        [DataMember]
        public String CANCEL_TRADE { get; set; }
        [DataMember]
        public String FIXING_TRADE { get; set; }
        [DataMember]
        public String FX_SPOT_TRADE { get; set; }
        [DataMember]
        public String UNWIND_TRADE { get; set; }
        [DataMember]
        public String FAMENDMENT_TRADE { get; set; }
        [DataMember]
        public String NFAMENDMENT_TRADE { get; set; }
        [DataMember]
        public String KNOCKIN_TRADE { get; set; }
        [DataMember]
        public String KNOCKOUT_TRADE { get; set; }
        [DataMember]
        public String KNOCKINOUT_TRADE { get; set; }
    }

}
