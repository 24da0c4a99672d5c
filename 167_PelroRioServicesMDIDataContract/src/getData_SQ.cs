/*
 * Records one statement's timing and I/O figures as longs, alongside time, user, database and
 * statement text strings.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class getData_SQ
    {
        [DataMember]
        public string Time { get; set; }

        /// <summary>
        /// A long rather than int, so large totals fit, while other contracts here declare Duration
        /// as int, so values don't map across unchecked.
        /// </summary>
        [DataMember]
        public long Duration { get; set; }

        [DataMember]
        public long CPU_Time { get; set; }

        [DataMember]
        public long Physical_Reads { get; set; }

        [DataMember]
        public long Logical_Reads { get; set; }

        [DataMember]
        public long Writes { get; set; }

        [DataMember]
        public string USERNAME { get; set; }

        [DataMember]
        public string DatabaseName { get; set; }

         [DataMember]
         public string SQL_Statement { get; set; }

    }
}
