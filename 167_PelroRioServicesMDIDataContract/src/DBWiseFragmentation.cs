/*
 * Wraps a single database name string as a serializable data contract.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class DBWiseFragmentation
    {
        [DataMember]
        public string DatabaseName { get; set; }

    }
}
