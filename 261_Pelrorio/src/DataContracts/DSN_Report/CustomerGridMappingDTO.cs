/*
 * Holds one grid mapping row as six string data members, serialized in their Order values rather
 * than alphabetically.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{
    [DataContract]
    public class CustomerGridMappingDTO
    {
        /// <summary>
        /// No DataMember sets a Name, so renaming any property changes its element name on the
        /// wire.
        /// </summary>
        [DataMember(Order = 1)]
        public string Grid { get; set; }

        [DataMember(Order = 2)]
        public string  Type { get; set; }

        [DataMember(Order = 3)]
        public string UCP_Mode { get; set; }

        [DataMember(Order = 4)]
        public string Field_Name { get; set; }

        [DataMember(Order = 5)]
        public string Display_Name { get; set; }

        [DataMember(Order = 6)]
        public string Active_YN { get; set; }
    }
}
