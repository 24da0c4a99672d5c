/*
 * Carries amendment data for a WCF service. It holds a mapping from a field to its display name,
 * tab, message, buttons and queue, plus audit serial numbers and the old and new values of each
 * changed field. The classes only hold data. The Order values fix the element sequence in the XML,
 * and a member marked IsRequired must be present whenever a message is read.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_Amend
{
    /// <summary>
    /// UFTM_Id is a long, but the template and queue ids are strings. Code that matches these ids
    /// against numeric ids elsewhere must convert them first.
    /// </summary>
    [DataContract]
    public class GetFieldTabMapping
    {
        [DataMember(Order = 1)]
        public long UFTM_Id { get; set; }

        [DataMember(Order = 2)]
        public string UFTM_Field_Name { get; set; }

        [DataMember(Order = 3)]
        public string UFTM_Display_Name { get; set; }

        [DataMember(Order = 4)]
        public string UFTM_Tab_Name { get; set; }

        [DataMember(Order = 5)]
        public string UFTM_Tab_Display_Name { get; set; }

        [DataMember(Order = 6)]
        public string UFTM_Message_Text { get; set; }

        [DataMember(Order = 7)]
        public string UFTM_Button_Id { get; set; }

        [DataMember(Order = 8)]
        public string UFTM_Buttons { get; set; }

        [DataMember(Order = 9)]
        public string UFTM_Misc1 { get; set; }

        [DataMember(Order = 10)]
        public string UFTM_Misc2 { get; set; }

        [DataMember(Order = 11)]
        public string UFTM_Misc3 { get; set; }

        [DataMember(Order = 12)]
        public string UFTM_Misc4 { get; set; }

        [DataMember(Order = 13)]
        public string UFTM_Misc5 { get; set; }

        [DataMember(Order = 14)]
        public string UFTM_Active_YN { get; set; }

        [DataMember(Order = 15)]
        public string UFTM_Created_By { get; set; }

        [DataMember(Order = 16)]
        public string UFTM_Created_At { get; set; }

        [DataMember(Order = 17)]
        public string UFTM_Template_Id { get; set; }

        [DataMember(Order = 18)]
        public string UFTM_action { get; set; }

        [DataMember(Order = 19)]
        public string UFTM_Queue_Id { get; set; }
    }

    [DataContract]
    public class GetAuditSerials
    {
        /// <summary>
        /// SerialNo is an int here but a string in GetAuditSerials_DealAmend, so values of the two
        /// types need conversion before they can be compared.
        /// </summary>
        [DataMember(Order = 1)]
        public int SerialNo { get; set; }

        [DataMember(Order = 2)]
        public string AmendSerial { get; set; }
    }

    [DataContract]
    public class SetAuditDetails
    {
        [DataMember(Order = 1)]
        public string NoteMasterID { get; set; }

        [DataMember(Order = 2)]
        public string serialNo { get; set; }

        [DataMember(Order = 3)]
        public string templateID { get; set; }

        [DataMember(Order = 4)]
        public string LoginId { get; set; }

        [DataMember(Order = 5)]
        public string EntityID { get; set; }

        [DataMember(Order = 6)]
        public string sUserGroup { get; set; }
    }

    [DataContract]
    public class SetAuditForChangedFields
    {
        [DataMember(Order = 1)]
        public string ULM_LayoutSequence { get; set; }

        [DataMember(Order = 2)]
        public string field_display_name { get; set; }

        /// <summary>
        /// Because of IsRequired, a message without this element fails to deserialize with a
        /// SerializationException. Without it, the serial would silently stay at 0, the default for
        /// int.
        /// </summary>
        [DataMember(IsRequired = true, Order = 3)]
        public int UAAT_Amend_Serial_No { get; set; }

        [DataMember(Order = 4)]
        public string UAAT_Field_Name { get; set; }

        [DataMember(Order = 5)]
        public string UAAT_Old_Value { get; set; }

        [DataMember(Order = 6)]
        public string UAAT_New_Value { get; set; }

        /// <summary>
        /// This DateTime is non-nullable, so an absent element reads back as DateTime.MinValue. The
        /// serializer keeps the DateTime's Kind, so a UTC value and a local value with the same
        /// clock reading are written differently.
        /// </summary>
        [DataMember(Order = 7)]
        public DateTime UAAT_Modified_At { get; set; }

        [DataMember(Order = 8)]
        public string UAAT_Modified_By { get; set; }

        [DataMember(Order = 9)]
        public string UAAT_Field_Display_Name { get; set; }

        [DataMember(Order = 10)]
        public string Field_PelroRio_Type { get; set; }

        [DataMember(Order = 11)]
        public string Reference { get; set; }

        [DataMember(Order = 12)]
        public string UDF_Format { get; set; }
    }


    [DataContract]
    public class GetAuditSerials_DealAmend
    {
        [DataMember(Order = 1)]
        public string NDL_AuditID { get; set; }

        [DataMember(Order = 2)]
        public string NDL_Note_Deal_Id { get; set; }

        [DataMember(Order = 3)]
        public string SerialNo { get; set; }

        [DataMember(Order = 4)]
        public string AmendSerial { get; set; }
    }
    [DataContract]
    public class SetAuditDetails_DealAmend
    {

        /// <summary>
        /// The only member at Order 1, so it is written before the three NDL members.
        /// </summary>
        [DataMember(Order = 1)]
        public string template_id { get; set; }

        [DataMember(Order = 2)]
        public string  NDL_AuditID { get; set; }

        /// <summary>
        /// Three members share Order = 2. The serializer breaks the tie by name, so the wire order
        /// is template_id, NDL_AuditID, NDL_Note_Deal_Id, then NDL_Note_Master_Id.
        /// </summary>
        [DataMember(Order = 2)]
        public string NDL_Note_Deal_Id { get; set; }

        [DataMember(Order = 2)]
        public string NDL_Note_Master_Id { get; set; }
    }

}
