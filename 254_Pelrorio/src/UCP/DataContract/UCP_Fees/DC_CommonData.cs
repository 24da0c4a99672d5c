/*
 * Data contract holding a single Data_value string with one Misc1 string beside it.
 */
using System.Runtime.Serialization;


namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class DC_CommonData
    {
        [DataMember]
        public string Data_value { get; set; }

        [DataMember]
        public string Misc1 { get; set; }
    }
}
