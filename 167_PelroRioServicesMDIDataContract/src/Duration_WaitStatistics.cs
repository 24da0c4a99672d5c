/*
 * Wraps a single integer duration so WaitStatistics can carry it in an array.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class Duration_WaitStatistics
    {
        [DataMember]
        public int Duration { get; set; }
    }
}
