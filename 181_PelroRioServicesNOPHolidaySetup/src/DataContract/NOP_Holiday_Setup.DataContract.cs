/*
 * Defines the WCF data contracts the holiday setup service exchanges with its clients. One row
 * shape is returned by the read operations, one request shape is sent to the insert, verify and
 * reject operations, one audit-row shape is returned by the report operation, and one class holds
 * a single integer priority. The classes have only auto-properties and no logic.
 * DataContractSerializer maps each property by its own name, so renaming a property changes the
 * wire contract for every client. With no Order set, members go on the wire in alphabetical order
 * rather than declaration order, and a message missing any member marked IsRequired fails to
 * deserialize.
 */
using System;

namespace PelroRio.Services.NOP_Holiday_Setup.DataContract
{
    /// <summary>
    /// Every member is a string, including identifiers, priorities, flags and timestamps, so any
    /// parsing or formatting of dates and numbers happens outside this type. Each of its 25 members
    /// is IsRequired, so a message missing any element is rejected, while a null value is still
    /// written out as a nil element.
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class DC_NOP_Holiday_Setup
    {
        /// <summary>
        /// This is a string here but a long in DC_NOP_Holiday_Setup_parameter, so a row sent back
        /// for update, verify or reject needs converting first, for example "42" to 42L.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Holiday_ID { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Holiday { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Holiday_Priority { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_Start_Date { get; set; }
        /// <summary>
        /// Each start and end value comes as a pair, a plain member and a _Local twin, beside a
        /// separate time-zone member. Nothing in this type ties them together or checks that they
        /// agree.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_Start_Date_Local { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_Start_Time { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_Start_Time_Local { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_Start_TimeZone { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_Date { get; set; }
        /// <summary>
        /// The end side has a day member with no matching start-day member, so the two halves of
        /// the window are not symmetric.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_Day { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_Date_Local { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_Time { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_Time_Local { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_TimeZone { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Active { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Updated_At { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Updated_By { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Entity_ID { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Verify_YN { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Verified_At { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Verified_By { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Rejected_YN { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Rejected_At { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Rejected_By { get; set; }
    }
    /// <summary>
    /// Holds the priority as an int, unlike the string Holiday_Priority of the row and request
    /// types.
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class DC_Max_Priority
    {
        /// <summary>
        /// This member is not IsRequired, so a message without it deserializes with the default
        /// value 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int Holiday_Priority { get; set; }
    }
    #region <parameters>
    /// <summary>
    /// Request shape passed as an array to Insert_Update_Data, verify_data and Reject_data, so one
    /// call can carry many rows. Unlike the row type, it has no Updated_At or Updated_By, and it
    /// names its entity and user members EntityID and UserID. A returned row therefore cannot be
    /// echoed back as-is.
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class DC_NOP_Holiday_Setup_parameter
    {
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public long Holiday_ID { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Holiday { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_Start_Date { get; set; }
        /// <summary>
        /// The four _Local members are the only optional ones in this class. A client may omit them
        /// and they arrive as null, while every other member must be present.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string NOP_Start_Date_Local { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_Start_Time { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string NOP_Start_Time_Local { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_Start_TimeZone { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_Date { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_Day { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string NOP_End_Date_Local { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_Time { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string NOP_End_Time_Local { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_TimeZone { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Active { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string EntityID { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string UserID { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Verify_YN { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Verified_At { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Verified_By { get; set; }
        /// <summary>
        /// Priority is declared here after the verification members, but wire order is
        /// alphabetical, so moving a declaration does not change the message.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Holiday_Priority { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Rejected_YN { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Rejected_At { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Rejected_By { get; set; }
    }
    #endregion <parameters>
    #region <log>
    /// <summary>
    /// Audit-row shape returned by NOP_Holiday_Setup_Rpt. It repeats every member of
    /// DC_NOP_Holiday_Setup and adds members for the audit action, sequence, IUD type, old/new
    /// flag, IP, actor and time, plus creation members. All of them are strings and all are
    /// IsRequired.
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class DC_NOP_Holiday_Setup_Log
    {
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string AuditID { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Action { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string SequenceId { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string IUDType { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Old_New_Flag { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Holiday_ID { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Holiday { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Holiday_Priority { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_Start_Date { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_Start_Date_Local { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_Start_Time { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_Start_Time_Local { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_Start_TimeZone { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_Date { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_Day { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_Date_Local { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_Time { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_Time_Local { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string NOP_End_TimeZone { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Active { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Updated_At { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Updated_By { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Entity_ID { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Verify_YN { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Verified_At { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Verified_By { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string AuditIp { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string AuditActionBy { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string AuditActionAt { get; set; }
        /// <summary>
        /// The creation members appear only in this log shape; neither the row type nor the request
        /// type carries them.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Created_By { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Created_At { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Rejected_YN { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Rejected_At { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public string Rejected_By { get; set; }
    }
    #endregion <log>
}
