/*
 * Defines a serializable portfolio summary header entry with three long members (PSH_ID,
 * PSH_Display_Sequence and PSH_EntityID), a product code and two text fields. The long members
 * serialize as 0 when unset.
 */
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    [DataContract]
    public class DC_Get_Portfolio_Summary_Headers
    {
        [DataMember(Order = 0)]
        public long PSH_ID { get; set; }
        [DataMember(Order = 1)]
        public string PSH_Product_Code { get; set; }
        [DataMember(Order = 2)]
        public long PSH_Display_Sequence { get; set; }
        [DataMember(Order = 3)]
        public long PSH_EntityID { get; set; }
        [DataMember(Order = 4)]
        public string Product { get; set; }
        [DataMember(Order = 5)]
        public string PSH_Misc1 { get; set; }
    }
}
