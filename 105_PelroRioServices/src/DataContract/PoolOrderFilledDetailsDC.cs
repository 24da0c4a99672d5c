/*
 * Carries one filled order, tied to a pool by EOP_OrderPoolName, together with the customer name
 * and allocation member, as a WCF data contract. Its timestamps are non-nullable DateTime, so an
 * unset EPOF_Created_At or EPOF_Updated_At serializes as DateTime.MinValue rather than being left
 * out. The cash order quantity, by contrast, stays a string.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContract
{
    [DataContract]
    public class PoolOrderFilledDetailsDC
    {
        [DataMember]
        public string Host { get; set; }

        [DataMember]
        public string EPOF_OrderId { get; set; }

        [DataMember]
        public DateTime EPOF_Created_At { get; set; }

        [DataMember]
        public string EPOF_Created_By { get; set; }

       

        [DataMember]
        public string EPOF_CashOrderQuantity { get; set; }

        [DataMember]
        public string EOP_OrderPoolName { get; set; }

        [DataMember]
        public string EPOF_OrderInfo { get; set; }

        [DataMember]
        public string EPOF_Active_Deal_YN { get; set; }

        [DataMember]
        public DateTime EPOF_Updated_At { get; set; }

        [DataMember]
        public string EPOF_Updated_By { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string EPOF_Allocation_RM { get; set; }

    }
}
