/*
 * Serializable row pairing a credit summary identifier and customer group with a free-text remark.
 * All three strings are written in ordinal alphabetical order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.CollateralCLPRReport.DataContract
{
    [DataContract]
    public class Get_ReportSource_CreditSummary2_DTO
    {
        [DataMember]
        public string CR_id { get; set; }
        [DataMember]
        public string Customer_Group_ID { get; set; }
        [DataMember]
        public string Remark { get; set; }
    }
}
