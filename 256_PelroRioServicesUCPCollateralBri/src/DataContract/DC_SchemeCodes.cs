/*
 * Data contract for one scheme row sent to service callers. The DataMember Order values fix the
 * serialized sequence of its six properties, from Scheme_Code through PC_Misc1.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.UCPCollateralBridge.DataContract
{
    [DataContract]
    public class DC_SchemeCodes
    {
        [DataMember(Order = 0)]
        public long Scheme_Code { get; set; }
        [DataMember(Order = 1)]
        public string Scheme_Alias { get; set; }
        [DataMember(Order = 2)]
        public string Scheme_Name { get; set; }
        [DataMember(Order = 3)]
        public string Product_Name { get; set; }
        [DataMember(Order = 4)]
        public long Product_Id { get; set; }
        [DataMember(Order = 5)]
        public string PC_Misc1 { get; set; }
    }
}
