/*
 * Data contract pairing a currency Code with its DecimalAmount value, both kept as strings.
 */
using System.Runtime.Serialization;


namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class DC_CcyAmtPrecision
    {
        [DataMember]
        public string DecimalAmount { get; set; }

        [DataMember]
        public string Code { get; set; }
    }
}
