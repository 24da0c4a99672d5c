/*
 * Carries one Common_Data row's four columns as a WCF data contract, so clients receive the type,
 * the value and both misc fields.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.CommonDataV45.DataContract
{
    [DataContract]
    public class DataTypeDC
    {
        [DataMember]
        public string Data_Type { get; set; }
        [DataMember]
        public string Data_Value { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
    }
}
