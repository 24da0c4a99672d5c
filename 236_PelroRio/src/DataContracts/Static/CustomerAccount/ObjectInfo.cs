/*
 * Serializable description of one object: numeric id, name, a book name and a primary-pool flag
 * held as text.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class ObjectInfo
    {
        [DataMember]
        public long ObjectId { get; set; }
        [DataMember]
        public String ObjectName { get; set; }
        [DataMember]
        public string BookName { get; set; }
        [DataMember]
        public string PrimaryPool_YN { get; set; }
    }
}
