/*
 * Serializable product entry of a 64-bit id and a name, both optional on deserialization.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UDFMetadata
{
    [DataContract]
    public class FieldforProduct
    {

        [DataMember]
        public long Product_Id { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
    }
}
