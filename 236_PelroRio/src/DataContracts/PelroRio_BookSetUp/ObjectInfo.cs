/*
 * Identifies an object by long id and name, together with a book name. ObjectId reads 0 when its
 * element is absent.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    [DataContract(Name = "ObjectInfo")]
    public class ObjectInfo
    {
        [DataMember(Order = 1, Name = "ObjectId")]
        public long ObjectId { get; set; }

        [DataMember(Order = 2,Name = "ObjectName")]
        public string ObjectName { get; set; }

        [DataMember(Order = 3,Name = "BookName")]
        public string BookName { get; set; }
    }
}
