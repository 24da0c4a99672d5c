/*
 * Pairs a database name string with two float CPU figures for DataContractSerializer transfer.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class DBWiseCPU_Activity
    {
        [DataMember]
        public string Database { get; set; }


        [DataMember]
        public float CPUTimeAsMS { get; set; }


        /// <summary>
        /// A float, so fractional values survive, and nothing here bounds it to 0–100.
        /// </summary>
        [DataMember]
        public float CPU_Time_In_Percentage { get; set; }

    }
}
