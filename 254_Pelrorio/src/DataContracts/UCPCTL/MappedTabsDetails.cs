/*
 * Carries three required strings, UCIF_Field_Name, UCIF_Display_Name and UCIF_Misc3, written in
 * that order; a missing element makes deserialization fail.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class MappedTabsDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string UCIF_Field_Name { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string UCIF_Display_Name { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string UCIF_Misc3 { get; set; }
    }
}
