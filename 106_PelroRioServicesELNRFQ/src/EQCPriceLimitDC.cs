/*
 * Carries one record of twelve string members, including limit values, a code and creation and
 * update stamps, all held as text with no parsing here. Without Order values the members are
 * serialized alphabetically, so Created_At and Created_By precede every EQCPPL_ member, and
 * Updated_At and Updated_By follow them.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class EQCPriceLimitDC
    {
        [DataMember]
        public string EQCPPL_ID { get; set; }

        [DataMember]
        public string EQCPPL_Product { get; set; }

        [DataMember]
        public string EQCPPL_Ccy { get; set; }

        [DataMember]
        public string EQCPPL_Denom { get; set; }

        [DataMember]
        public string EQCPPL_Minm { get; set; }

        [DataMember]
        public string EQCPPL_Min_Add_OnSize { get; set; }

        [DataMember]
        public string EQCPPL_Maxm { get; set; }

        [DataMember]
        public string EQCPPL_PPCode { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }
    }
}
