/*
 * Defines four small serializable contracts for scheme, template and combo lists, each with
 * unordered, optional members. The numeric identifiers here are long, so absent scheme or template
 * numbers deserialize as 0.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UDFMetadata
{
    [DataContract]
    public class FieldForScheme
    {
        /// <summary>
        /// Uses long, unlike SchemeData's Int32 and TemplateData's string Scheme_Code. Moving
        /// values between these contracts therefore needs a cast or a parse.
        /// </summary>
        [DataMember]
        public long Scheme_Code { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }
        [DataMember]
        public string Scheme_Alias { get; set; }
    }

    [DataContract]
    public class FieldForTemplateName
    {
        [DataMember]
        public long Template_Id { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string Template_Name { get; set; }
    }

    [DataContract]
    public class FieldForTemplateCode
    {
        [DataMember]
        public string FTDP_Export_Trade_ID_Format { get; set; }
        [DataMember]
        public string FTDP_Template_Document_Path { get; set; }
       
    }


    [DataContract]
    public class FieldForDefaultCombo
    {
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string ID { get; set; }
    }
}
