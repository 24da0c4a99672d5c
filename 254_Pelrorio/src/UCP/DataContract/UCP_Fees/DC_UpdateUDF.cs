/*
 * Data contract carrying a total amount, a note master id and a deal direction, all as strings,
 * without Order values.
 */
using System.Runtime.Serialization;


namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class DC_UpdateUDF
    {
        [DataMember]
        public string TotalAmount { get; set; }

        [DataMember]
        public string NotemasterID { get; set; }

        [DataMember]
        public string DealDirection { get; set; }
    }
}
