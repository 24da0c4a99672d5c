/*
 * Carries one scheme row from the scheme-code lookup. Each property name matches a column selected
 * by the database layer's scheme query, including PC_Misc1 and Misc5.
 */
namespace UDFLibrary.DataContract
{
    using System.Runtime.Serialization;

    [DataContract]
    public class UDF_Attribute
    {
        [DataMember]
        public string Scheme_Alias { get; set; }

        [DataMember]
        public string Scheme_Code { get; set; }

        [DataMember]
        public string Scheme_Name { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Product_Id { get; set; }

        [DataMember]
        public string Product_Code { get; set; }

        [DataMember]
        public string PC_Misc1 { get; set; }

        [DataMember]
        public string Strategy_Prefix { get; set; }

        [DataMember]
        public string Misc5 { get; set; }

    }
}
