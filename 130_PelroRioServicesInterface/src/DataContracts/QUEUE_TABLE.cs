/*
 * Carries one row of queue data as a WCF data contract, all as strings: deal numbers, entity,
 * product, event and template identifiers with their names, the output file path and a leg deal
 * number.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    [DataContract(Namespace = "http://tradeinterface.example/DataContracts/QUEUE_TABLE")]
    public class QUEUE_TABLE
    {
        /// <summary>
        /// Order fixes each element's position in the serialized output. Without it,
        /// DataContractSerializer sorts members alphabetically, so a new member should take the
        /// next unused number, 20, to keep the existing sequence.
        /// </summary>
        [DataMember(Order = 0)]
        public string STP_DEAL_NO { get; set; }

        [DataMember(Order = 1)]
        public string OPTION_DEAL_NO { get; set; }

        [DataMember(Order = 2)]
        public string entity_id { get; set; }

        [DataMember(Order = 3)]
        public string entity_code { get; set; }

        [DataMember(Order = 4)]
        public string entity_name { get; set; }

        [DataMember(Order = 5)]
        public string DN_product_type { get; set; }

        [DataMember(Order = 6)]
        public string Product_Code { get; set; }

        [DataMember(Order = 7)]
        public string SourceSystem { get; set; }

        [DataMember(Order = 8)]
        public string FTDP_ID { get; set; }

        [DataMember(Order = 9)]
        public string Product_ID { get; set; }

        [DataMember(Order = 10)]
        public string Event_ID { get; set; }

        [DataMember(Order = 11)]
        public string Template_ID { get; set; }

        [DataMember(Order = 12)]
        public string Event_Code { get; set; }

        [DataMember(Order = 13)]
        public string Template_Code { get; set; }

        [DataMember(Order = 14)]
        public string product_name { get; set; }

        [DataMember(Order = 15)]
        public string telvodex_event_name { get; set; }

        [DataMember(Order = 16)]
        public string telvodex_template_name { get; set; }

        [DataMember(Order = 17)]
        public string Output_File_Path { get; set; }

        [DataMember(Order = 18)]
        public string Leg_Deal_No { get; set; }

        /// <summary>
        /// Renaming any property changes its element name on the wire, since none of the DataMember
        /// attributes gives a Name.
        /// </summary>
        [DataMember(Order = 19)]
        public string OETP_ID1 { get; set; }


    }
}
