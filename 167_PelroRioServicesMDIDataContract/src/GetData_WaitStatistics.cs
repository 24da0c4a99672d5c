/*
 * Describes one wait event, with text fields for time, type, resource and query and integer fields
 * for durations and session, for DataContract serialization.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class GetData_WaitStatistics
    {

        [DataMember]
        public string Time { get; set; }

         [DataMember]
        public string WaitType { get; set; }

         [DataMember]
         public int Duration { get; set; }

         /// <summary>
         /// Kept separate from Duration, and both are plain ints with no unit enforced here.
         /// </summary>
         [DataMember]
         public int SignalDuration { get; set; }

         [DataMember]
         public string WaitResource { get; set; }

        [DataMember]
        public int SessionID { get; set; }

        [DataMember]
        public string Query { get; set; }





    }
}
