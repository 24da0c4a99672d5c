/*
 * Describes an object by its numeric id and name, with a book name and a PrimaryPool_YN text flag.
 * That flag is a string, like PrimaryPool_YN on Customer_Group, so no boolean conversion happens
 * here.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static
{
    [DataContract]
    public class ObjectInfo
    {
        [DataMember]
        public long ObjectId
        {
            get;
            set;
        }

        [DataMember]
        public string ObjectName
        {
            get;
            set;
        }

        [DataMember]
        public string BookName
        {
            get;
            set;
        }

        [DataMember]
        public string PrimaryPool_YN
        {
            get;
            set;
        }
    }
}
