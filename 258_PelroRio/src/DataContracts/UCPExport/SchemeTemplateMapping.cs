/*
 * Serializable row linking a scheme to a template, carrying display names alongside numeric keys
 * and created and updated audit fields.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPExport
{
    [DataContract]
    public class SchemeTemplateMapping
    {
        [DataMember]
        public string Scheme_Alias { get; set; }

        [DataMember]
        public string Scheme_Name { get; set; }

        [DataMember]
        public string Template_Name { get; set; }

        [DataMember]
        public string Template_Code { get; set; }

        /// <summary>
        /// Numeric keys default to 0 when unset.
        /// </summary>
        [DataMember]
        public long ST_Scheme_Code { get; set; }

        [DataMember]
        public long ST_Template_ID { get; set; }

        [DataMember]
        public long ST_ID { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        /// <summary>
        /// DateTime is a value type, so an unset timestamp serializes as DateTime.MinValue rather
        /// than being left out.
        /// </summary>
        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public DateTime Updated_At { get; set; }
    }
}
