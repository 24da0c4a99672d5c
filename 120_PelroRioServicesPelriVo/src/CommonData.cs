/*
 * Carries a string type and value pair; with no Order set, Data_Type serializes before Data_Value
 * by name.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract]
    public class CommonData
    {
        [DataMember]
        public string Data_Type { get; set; }

        [DataMember]
        public string Data_Value { get; set; }
    }
}
