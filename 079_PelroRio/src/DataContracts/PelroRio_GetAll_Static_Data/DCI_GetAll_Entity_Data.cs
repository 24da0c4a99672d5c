/*
 * Carries entity identity, home currency, rate set mapping and one named configuration setting
 * together in a single flat data contract row.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract]
    public class DCI_GetAll_Entity_Data
    {
        [DataMember]
        public long Entity_Id { get; set; }

        [DataMember]
        public string Entity_Name { get; set; }

        [DataMember]
        public string Entity_Code { get; set; }

        /// <summary>
        /// No DataMember Name is set, so the lowercase property name is the serialized name.
        /// Renaming it changes the wire contract.
        /// </summary>
        [DataMember]
        public string entity_home_ccy { get; set; }
        [DataMember]
        public string RateSet_Name { get; set; }

        [DataMember]
        public string Map_Type { get; set; }
        [DataMember]
        public long Setting_ID { get; set; }

        [DataMember]
        public string Setting_Name { get; set; }

        [DataMember]
        public string Config_Value { get; set; }
    }
}
