/*
 * Holds a database name, a type description and a user name, all strings, for serialization.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class OrphanUsers
    {
        [DataMember]
        public string DatabaseName { get; set; }
         [DataMember]
        public string TypeDesc { get; set; }
         [DataMember]
        public string UserName { get; set; }

    }
}
