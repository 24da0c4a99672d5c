/*
 * Serializable pair of a product code and name, both strings that may be null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPExport
{
    [DataContract]
    public class ModuleData
    {
        [DataMember]
        public string Product_Code{ get; set; }

        [DataMember]
        public string Product_Name { get; set; }

    }
}
