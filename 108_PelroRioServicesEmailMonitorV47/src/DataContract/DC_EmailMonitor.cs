/*
 * Declares the WCF data contracts exchanged by the email monitor service: lookup rows for
 * entities, events and templates, the grid row returned by GetEmailMonitorData, and the ID and
 * mode pair sent to request a resend or a deactivation. The service class fills the event,
 * template and grid types from DataTable rows through the ToList extension.
 */
namespace PelroRio.Services.EmailMonitor.V47.DataContract {
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract]
    public class DC_Entity
    {
        #region PROPERTIES
        [DataMember]
        public string entity_name { get; set; }

        /// <summary>
        /// Column "entity_id".
        /// </summary>
        [DataMember]
        public string entity_id { get; set; }

        [DataMember]
        public string Member_Id { get; set; }

        #endregion

    }

    [DataContract]
    public class DC_Event
    {
        #region PROPERTIES

        /// <summary>
        /// Column "Event_Id".
        /// </summary>
        [DataMember]
        public string Event_Id { get; set; }

        /// <summary>
        /// Column "Event_Code".
        /// </summary>
        [DataMember]
        public string Event_Code { get; set; }

        /// <summary>
        /// Column "Event_Name".
        /// </summary>
        [DataMember]
        public string Event_Name { get; set; }

        #endregion
    }

    [DataContract]
    public class DC_Template
    {
        #region PROPERTIES

        /// <summary>
        /// Column "template_id".
        /// </summary>
        [DataMember]
        public string template_id { get; set; }

        /// <summary>
        /// Column "Template_Name".
        /// </summary>
        [DataMember]
        public string Template_Name { get; set; }
        #endregion

    }

    [DataContract]
    public class DC_EmailMonitorData
    {
        #region PROPERTIES

        /// <summary>
        /// IsRequired makes deserialization fail when the element is absent, and Order fixes the
        /// element sequence on the wire. Members that share an Order value, such as the two set to
        /// 16, are placed alphabetically.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1)]
        public string ENS_ID { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string Docgen_Status { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public string ENS_Action_Name { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public string Entity_id { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public string ENS_Deal_Ref { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public string Email_Active_YN { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public string Email_Status { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public string Template_ID { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public string ENS_Misc3 { get; set; }

        /// <summary>
        /// Unlike the string members, a DateTime has no null value, so an absent date cannot be
        /// represented here.
        /// </summary>
        [DataMember(IsRequired = true, Order = 15)]
        public DateTime ENS_Action_Done_At { get; set; }

        [DataMember(IsRequired = true, Order = 16)]
        public string ENS_Action_Done_by { get; set; }

        [DataMember(IsRequired = true, Order = 16)]
        public string ENS_Processed_by { get; set; }

        [DataMember(IsRequired = true, Order = 17)]
        public DateTime ENS_Processed_At { get; set; }

        #endregion
    }

    /// <summary>
    /// Resend and Deactivate are the two modes that ReSendData distinguishes. The service reads the
    /// mode from the first DC_UpdateID only.
    /// </summary>
    public enum EmailMode { Resend=0,Deactivate=1};
    [DataContract]
    public class DC_UpdateID
    {
        #region PROPERTIES

        /// <summary>
        /// Integer key of an Email_Notification_Status row; the database layer joins these keys
        /// into a comma-separated string.
        /// </summary>
        [DataMember]
        public Int32 ENS_ID { get; set; }
        [DataMember]
        public EmailMode EmailMode { get; set; }

        #endregion
    }
}
