/*
 * Carries one customer book-deal setting row: id, FX type, resident flag, type, currency pair and
 * applicable and active flags, the YN flags held as strings that this type does not constrain.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.CustomerBookDeal
{
    [DataContract]
    public class CustomerBookDeal_Data
    {
        [DataMember]
        public Int64 CBD_ID { get; set; }

        [DataMember]
        public string CBD_FX_Type { get; set; }

        [DataMember]
        public string CBD_Resident_YN { get; set; }

        [DataMember]
        public string CBD_Type { get; set; }

        [DataMember]
        public string CBD_Pair { get; set; }

        [DataMember]
        public string CBD_Applicable_YN { get; set; }

        [DataMember]
        public string CBD_Active_YN { get; set; }
    }
}
