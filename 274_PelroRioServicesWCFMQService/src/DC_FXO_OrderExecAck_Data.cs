/*
 * Carries one acknowledgement record as nine string properties for WCF data-contract
 * serialization. The class has no behaviour, so every value crosses the wire as raw text that it
 * neither parses nor validates.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.WCFMQService
{
    [DataContract]
    public class DC_FXO_OrderExecAck_Data
    {

        [DataMember]
        public string FPRD_RFQ_ID { get; set; }

        [DataMember]
        public string FPRD_Quote_ID { get; set; }

        [DataMember]
        public string FPRD_Internal_Order_ID { get; set; }

        [DataMember]
        public string FPRD_External_Order_ID { get; set; }

        [DataMember]
        public string FPRD_External_Execution_ID { get; set; }

        [DataMember]
        public string FPRD_Order_Rejection_Reason { get; set; }

        /// <summary>
        /// OrderStatus is free text rather than an enum, so any status string is accepted.
        /// </summary>
        [DataMember]
        public string OrderStatus { get; set; }

        [DataMember]
        public string FPRD_LP_Trade_Done_At { get; set; }

        [DataMember]
        public string FPRD_GFPRD_ID { get; set; }

    }

}
