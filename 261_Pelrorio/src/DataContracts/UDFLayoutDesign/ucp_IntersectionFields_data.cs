/*
 * Data contract carrying a field name and its display name as optional strings.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class ucp_IntersectionFields_data
    {
        [DataMember]
        public String Field_Name { get; set; }
        [DataMember]
        public String Display_Name { get; set; }
    }
}
