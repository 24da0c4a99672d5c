/*
 * Serializable template record with a string code, numeric id and name; the id is 0 when unset.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPExport
{
    [DataContract]
    public class TemplateData
    {
        [DataMember]
        public string Template_Code{ get; set; }

        [DataMember]
        public long Template_Id { get; set; }

        [DataMember]
        public string Template_Name { get; set; }
    }
}
