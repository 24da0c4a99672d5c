/*
 * Holds one template linked to a scheme; the template query fills the id, code and name.
 */
namespace UDFLibrary.DataContract
{
    using System.Runtime.Serialization;

    [DataContract]
    public class UDF_Template
    {
        [DataMember]
        public string Template_Id { get; set; }

        [DataMember]
        public string Template_Code { get; set; }

        [DataMember]
        public string Template_Name { get; set; }

        /// <summary>
        /// Not selected by the template query, so it stays unset.
        /// </summary>
        [DataMember]
        public string Misc1 { get; set; }
    }
}
