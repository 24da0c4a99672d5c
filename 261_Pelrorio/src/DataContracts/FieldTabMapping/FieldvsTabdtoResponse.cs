/*
 * Carries one field-to-tab row as eighteen string members; none sets Order, so the serializer
 * writes them alphabetically by name rather than in declared order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FieldTabMapping
{
    [DataContract]
    public class FieldvsTabdtoResponse
    {
        /// <summary>
        /// For example, UFTM_Active_YN is written before UFTM_Id although UFTM_Id is declared
        /// first, and a newly added member is slotted in by name, not at the end.
        /// </summary>
        [DataMember]
        public string UFTM_Id { get; set; }

        [DataMember]
        public string UFTM_Field_Name { get; set; }

        [DataMember]
        public string UFTM_Display_Name { get; set; }

        [DataMember]
        public string UFTM_Tab_Name { get; set; }


        [DataMember]
        public string UFTM_Tab_Display_Name { get; set; }

        [DataMember]
        public string UFTM_Message_Text { get; set; }

        [DataMember]
        public string UFTM_Button_id { get; set; }

        [DataMember]
        public string UFTM_Buttons { get; set; }

        /// <summary>
        /// UFTM_Misc1 to UFTM_Misc5 are untyped strings whose meaning this contract does not fix.
        /// </summary>
        [DataMember]
        public string UFTM_Misc1 { get; set; }

        [DataMember]
        public string UFTM_Misc2 { get; set; }

        [DataMember]
        public string UFTM_Misc3 { get; set; }

        [DataMember]
        public string UFTM_Misc4 { get; set; }


        [DataMember]
        public string UFTM_Misc5 { get; set; }

        [DataMember]
        public string UFTM_Active_YN { get; set; }

        [DataMember]
        public string UFTM_Created_By { get; set; }

        /// <summary>
        /// UFTM_Created_At is a string, not a DateTime, so its format is whatever the sender wrote
        /// and no date parsing happens here.
        /// </summary>
        [DataMember]
        public string UFTM_Created_At { get; set; }

        [DataMember]
        public string UFTM_Template_Id { get; set; }

        [DataMember]
        public string UFTM_action { get; set; }
    }
}
