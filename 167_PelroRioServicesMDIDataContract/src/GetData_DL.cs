/*
 * Flat record of mostly string fields describing one event's timing, query text, host, process and
 * the owner and waiter sides of a lock. SP_ID is the only integer. With no Order set,
 * DataContractSerializer writes these members alphabetically, not in declaration order.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class GetData_DL
    {
        /// <summary>
        /// Time is text, not DateTime, so the serializer applies no date format or time zone
        /// handling.
        /// </summary>
        [DataMember]
        public string Time { get; set; }

        [DataMember]
        public string Query { get; set; }

        [DataMember]
        public string ObjectName { get; set; }

        [DataMember]
        public string DatabaseName { get; set; }

        /// <summary>
        /// ProcessID below is a string, so the two identifiers don't convert into each other
        /// implicitly.
        /// </summary>
        [DataMember]
        public int SP_ID { get; set; }

        [DataMember]
        public string ProcessID { get; set; }

        [DataMember]
        public string Victim { get; set; }

        [DataMember]
        public string HostName { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string InputBuffer { get; set; }

        [DataMember]
        public string SPName { get; set; }

        [DataMember]
        public string OwnerID { get; set; }

         [DataMember]
        public string WaiterID { get; set; }
  
         [DataMember]
        public string OwnerLockMode { get; set; }

         [DataMember]
        public string WaiterLockMode { get; set; }

    }
}
