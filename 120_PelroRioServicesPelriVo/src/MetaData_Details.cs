/*
 * Describes how one field is tagged and shown: its name and display tags, visibility, data type,
 * reference, default value and custom tab reference, all as strings. Explicit Orders 1 to 7 make
 * the wire order follow the declaration order rather than the names.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;

    [DataContract]
    public class Metadata_Details
    {
        //field_name_tag
        [DataMember(Order = 1)]
        public string field_name_tag { get; set; }

        //field_display_tag
        [DataMember(Order = 2)]
        public string field_display_tag { get; set; }

        //visibility
        [DataMember(Order = 3)]
        public string visibility { get; set; }

        //datatype
        [DataMember(Order = 4)]
        public string datatype { get; set; }

        //reference
        [DataMember(Order = 5)]
        public string reference { get; set; }

        //defaultValue
        [DataMember(Order = 6)]
        public string defaultValue { get; set; }

        //customTabRef
        [DataMember(Order = 7)]
        public string customTabRef { get; set; }
    }
}
