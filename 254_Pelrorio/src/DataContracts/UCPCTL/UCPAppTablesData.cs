/*
 * Serializable record of one template field: Field_Value and Field_Old_Value carry current and old
 * values as text, next to name, display name, data type and format strings, keyed by Template_ID
 * and Template_Code.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class UCPAppTablesData
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int Template_ID { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string Template_Code { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string Field_Name { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string Field_Value { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string Field_Old_Value { get; set; }

        /// <summary>
        /// Field_Data_Type is only a string beside the values; nothing here converts Field_Value to
        /// that type.
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public string Field_Data_Type { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string Field_Display_Name { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public string Reference { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public string UDF_Format { get; set; }

    }
}
