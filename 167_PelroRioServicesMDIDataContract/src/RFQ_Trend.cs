/*
 * Same shape as DBOrder_Trend but with a differently named count, so the two serialize
 * differently.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class RFQ_Trend
    {
        [DataMember]
        public string Date_Time { get; set; }

        [DataMember]
        public int RFQ_Count { get; set; }
    }
}
