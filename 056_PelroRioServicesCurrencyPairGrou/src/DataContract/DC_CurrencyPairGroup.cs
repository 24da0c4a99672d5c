/*
 * Holds one currency pair group mapping row, read by GetCurrencyPairGroupMappingDetails and
 * written as an array by InsertUpdateCurrencyPairMappingDetails. Its dates are non-nullable
 * DateTime, so an unset date still serializes, as DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.CurrencyPairGroup.DataContract
{
    [DataContract]
    public class DC_CurrencyPairGroup
    {
        [DataMember]
        public long Mapping_ID { get; set; }

        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public long Currency_ID { get; set; }

        /// <summary>
        /// This is a string, matching the string EntityID parameters of the service operations,
        /// unlike the long Entity_Id in CurrencyPairGroupLog_DTO.
        /// </summary>
        [DataMember]
        public string Entity_ID { get; set; }

        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public DateTime Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public string Verified_YN { get; set; }

        [DataMember]
        public DateTime Verified_At { get; set; }

        [DataMember]
        public string Verified_By { get; set; }

        [DataMember]
        public string Rejected_YN { get; set; }

        [DataMember]
        public DateTime Rejected_At { get; set; }

        [DataMember]
        public string Rejected_By { get; set; }

        [DataMember]
        public string DeletePending_YN { get; set; }

        [DataMember]
        public string CurrencyPairGroup { get; set; }
    }
}
