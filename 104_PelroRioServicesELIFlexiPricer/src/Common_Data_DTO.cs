/*
 * Data contract of nine string members, each serialized under its own property name, so entity_id
 * and data_value_old keep their lower-case spelling on the wire.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELI_Flexi_Pricer
{
    /// <summary>
    /// No member sets Order, so DataContractSerializer writes the members alphabetically rather
    /// than in declaration order.
    /// </summary>
    [DataContract()]
    public class Common_Data_DTO
    {
        [DataMember()]
        public string Data_Type { get; set; }
        [DataMember()]
        public string Data_Value { get; set; }
        [DataMember()]
        public string Misc1 { get; set; }
        [DataMember()]
        public string Misc2 { get; set; }
        [DataMember()]
        public string Misc3 { get; set; }
        [DataMember()]
        public string CD_ID { get; set; }
        [DataMember()]
        public string entity_id { get; set; }
        [DataMember()]
        public string data_value_old { get; set; }
        [DataMember()]
        public string CommonData_ID { get; set; }
        
    }
}
