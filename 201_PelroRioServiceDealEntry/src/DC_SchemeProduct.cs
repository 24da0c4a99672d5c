/*
 * WCF data contract returned as an array by DB_GetSchemeProductId, whose members share names with
 * the scheme join's three columns.
 */
using System.Runtime.Serialization;


namespace PelroRio.Service.DealEntry
{
    [DataContract]
    public class DC_SchemeProduct
    {
        [DataMember]
        public string scheme_alias { get; set; }
        [DataMember]
        public string product_id { get; set; }
        [DataMember]
        public string note_master_id { get; set; }

    
    }
}
