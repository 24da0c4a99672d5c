/*
 * Wraps a single string value, serialized under the element name dataValue.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;

    [DataContract]
    public class CommonData_Details
    {
        //Data_Value
        [DataMember(Order = 1)]
        public string dataValue { get; set; }
    }
}
