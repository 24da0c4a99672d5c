/*
 * Data contract describing a fee template by code and name, along with its scheme code, deal type
 * and a MiSC2 string. No Order is set, so members serialize alphabetically by name.
 */
using System.Runtime.Serialization;


namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class DC_FeeDesciption
    {
        [DataMember]
        public string Template_Code { get; set; }

        [DataMember]
        public string Template_Name { get; set; }

        [DataMember]
        public string ST_Scheme_Code { get; set; }

        [DataMember]
        public string DealType { get; set; }

        [DataMember]
        public string MiSC2 { get; set; }

    }
}
