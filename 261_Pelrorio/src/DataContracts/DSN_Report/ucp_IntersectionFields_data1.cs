/*
 * Pairs a field name with its display name; since no Order is set, the serializer writes them
 * alphabetically, Display_Name first.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{
    [DataContract]
    public class ucp_IntersectionFields_data1
    {
        [DataMember]
        public string Field_Name { get; set; }

        [DataMember]
        public string Display_Name { get; set; }
    }
}
