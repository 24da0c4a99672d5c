/*
 * Serializable record of a scheme's code, name and alias, all strings with no validation.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPExport
{
    [DataContract]
    public class SchemeData
    {
        [DataMember]
        public string Scheme_Code { get; set; }

        [DataMember]
        public string Scheme_Name { get; set; }

        [DataMember]
        public string Scheme_Alias { get; set; }
    }
}
