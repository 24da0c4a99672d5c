/*
 * Describes one KYC alert definition. It holds an id, an external code, alert and customer advice
 * messages, a limit combination and separate RM and trader action texts.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract]
    public class KYC_Alert_Details
    {
        [DataMember]
        public long KAD_Id { get; set; }

        [DataMember]
        public string KAD_External_Alert_Code { get; set; }

        [DataMember]
        public string KAD_Alert_Message { get; set; }

        [DataMember]
        public string KAD_Customer_Advice_Alert_Message { get; set; }

        /// <summary>
        /// KAD_Customer_Advice_Alert_Message1 is a separate member from
        /// KAD_Customer_Advice_Alert_Message; the two are serialized independently.
        /// </summary>
        [DataMember]
        public string KAD_Customer_Advice_Alert_Message1 { get; set; }

        [DataMember]
        public string Conc_Limit_Combination { get; set; }

        [DataMember]
        public string KAD_RM_Action { get; set; }

        [DataMember]
        public string KAD_Trader_Action { get; set; }
    }
}
