/*
 * Carries one queued export item: deal numbers, entity, product, event and template ids and names,
 * source system, output path and leg number. Members carry explicit Order values, so the
 * serializer writes them in that sequence rather than alphabetically, and renumbering changes the
 * layout.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/QUEUE_TABLE")]
    public class QUEUE_TABLE
    {
        [DataMember(Order = 0)]
        public string STP_DEAL_NO { get; set; }
        [DataMember(Order = 1)]
        public string OPTION_DEAL_NO { get; set; }
        /// <summary>
        /// Every member, ids included, is a string, unlike the Int32 ids in INTMAP_Settings, so
        /// values must be parsed before they can be matched; absent ones are null.
        /// </summary>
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
        /// <summary>
        /// Casing varies between members such as entity_id and FTDP_ID; element names follow the
        /// property names exactly, so renaming a property changes the serialized name.
        /// </summary>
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
        /// OETP_ID1 is last at Order 19, so a new member needs Order 20 or above to keep its place
        /// at the end.
        /// </summary>
        [DataMember(Order = 19)]
        public string OETP_ID1 { get; set; }
    }
}
