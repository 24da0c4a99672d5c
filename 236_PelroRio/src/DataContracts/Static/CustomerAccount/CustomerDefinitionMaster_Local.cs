/*
 * Carries one field's screen settings as a data contract: the CDM field name and default label,
 * then the CDL label, length, format and bitmap.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class CustomerDefinitionMaster_Local
    {
        [DataMember]
        public string CDM_DB_Field_Name { get; set; }

        [DataMember]
        public string CDM_Default_Screen_Label { get; set; }

        [DataMember]
        public string CDL_Screen_Label { get; set; }

        /// <summary>
        /// Nullable, so a missing length stays null rather than becoming zero.
        /// </summary>
        [DataMember]
        public int? CDL_Field_Length_On_Screen { get; set; }

        [DataMember]
        public string CDL_Format { get; set; }

        [DataMember]
        public string CDL_Bitmap { get; set; }

    }
}
