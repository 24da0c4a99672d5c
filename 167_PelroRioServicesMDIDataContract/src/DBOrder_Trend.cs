/*
 * Carries one Date_Time string and an integer count as a serializable data contract record.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class DBOrder_Trend
    {
        [DataMember]
        public string Date_Time { get; set; }


        [DataMember]
        public int DBOrder_Count { get; set; }
    }
}
