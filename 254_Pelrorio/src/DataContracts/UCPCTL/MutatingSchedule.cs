/*
 * Serializable record pairing a date with a field and a new value: UML_Mutution_Date,
 * UML_UDF_Field, Field_Display_Name and UML_New_value sit beside the int keys UML_NM_ID and
 * UML_PS_ID.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class MutatingSchedule
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int UML_NM_ID { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public DateTime UML_Mutution_Date { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string UML_UDF_Field { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string Field_Display_Name { get; set; }

        /// <summary>
        /// UML_New_value is always text, whatever the field holds.
        /// </summary>
        [DataMember(Order = 5, IsRequired = true)]
        public string UML_New_value { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public int UML_PS_ID { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string UML_Color_YN { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public string UML_PS_TSM_Code { get; set; }


    }
}
