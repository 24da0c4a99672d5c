/*
 * WCF data contract holding one Data_Value string for a market type entry.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DCIProductMaster.V47.DataContract
{
    [DataContract]
    public class DC_GetMarketTypes
    {
        [DataMember]
        public string Data_Value { get; set; }
    }
}
