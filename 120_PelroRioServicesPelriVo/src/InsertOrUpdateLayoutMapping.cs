/*
 * Pairs a serial number string with a field display name; both share Order 1, so
 * Field_Display_Name serializes first by name.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;

    [DataContract]
    public class InsertOrUpdateLayoutMapping
    {
        //Sr_No
        [DataMember(Order = 1)]
        public string Sr_No { get; set; }

        [DataMember(Order = 1)]
        public string Field_Display_Name { get; set; }  
    }
}
