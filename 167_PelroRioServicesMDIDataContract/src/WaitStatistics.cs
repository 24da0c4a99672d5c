/*
 * Puts two arrays, wait records and durations, in one serialized response, and nothing ties their
 * lengths together.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class WaitStatistics
    {
        [DataMember]
        public GetData_WaitStatistics[] oGetData_WaitStatistics { get; set; }


        [DataMember]
        public Duration_WaitStatistics[] oDuration_WaitStatistics { get; set; }

    }
}
