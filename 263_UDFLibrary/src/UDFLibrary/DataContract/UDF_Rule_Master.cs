/*
 * Holds one selectable link target, either a rule or a placeholder, as an ID with its Description.
 */
namespace UDFLibrary.DataContract
{
    using System.Runtime.Serialization;

    [DataContract]
    public class UDF_Rule_Master
    {
        
         [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
