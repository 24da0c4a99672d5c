/*
 * Pairs a wait-type string with an integer duration as a serializable record.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class LiveWaits
    {
        [DataMember]
        public string Wait_Type { get; set; }

       [DataMember]
        public int Duration { get; set; }
    }
}
