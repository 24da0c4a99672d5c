/*
 * Carries one client alert engagement between the JSON service and the database layer, with every
 * value, including timestamps and the active flag, held as a string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ClientAlertEngagement.V47
{
    /// <summary>
    /// The class has no [DataContract] attribute, so the data contract serializer treats it as a
    /// plain type and includes every public read/write property. CAE_ID is not passed to the insert
    /// procedure.
    /// </summary>
    public class DC_ClientAlertEngagement
    {

		[DataMember]
		public string CAE_ID { get; set; }

		[DataMember]
		public string CAE_Customer_ID { get; set; }

		[DataMember]
		public string CAE_RM_ID { get; set; }

		[DataMember]
		public string CAE_Subject { get; set; }

		[DataMember]
		public string CAE_Description { get; set; }

		[DataMember]
		public string CAE_Attachment { get; set; }

        [DataMember]
        public string CAE_Alert_Type { get; set; }

        [DataMember]
        public string CAE_Start_Datetime { get; set; }

        [DataMember]
        public string CAE_End_Datetime { get; set; }

        [DataMember]
        public string CAE_Frequency { get; set; }

        [DataMember]
        public string CAE_Active_YN { get; set; }

        [DataMember]
        public string CAE_Created_At { get; set; }

        [DataMember]
        public string CAE_Created_By { get; set; }

        [DataMember]
        public string CAE_LastEmail_Sent_At { get; set; }

        [DataMember]
        public string CAE_LastEmail_Sent_By { get; set; }
    }
}
