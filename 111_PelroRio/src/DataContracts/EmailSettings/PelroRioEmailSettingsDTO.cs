/*
 * Defines the data shapes exchanged for email settings: SMTP connection details, sender identity,
 * TO/CC/BCC recipient groups, templates, attachment flags, alert events, and lookup rows for
 * entities, products and templates. The types hold only auto-properties with no logic, and none
 * refers to another. Any flow between them, such as filling a display row from a saved setting,
 * therefore happens in code that maps member by member. Many values that look numeric or boolean,
 * like port numbers and the SSL and attachment flags, travel as strings, which leaves parsing and
 * validation to whoever reads them.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.EmailSettings
{
    /// <summary>
    /// Carries one email setting as a single flat record of 25 members, from SMTP connection and
    /// credentials through recipients, template, attachment and event; the Order values run 1 to 25
    /// in declaration order.
    /// </summary>
    public class PelroRioEmailSettingsSavetDTO
    {
        [DataMember(IsRequired = true, Name = "ID", Order = 1)]
        public int ID { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string SettingName { get; set; }
        
        [DataMember(IsRequired = true, Order = 3)]
        public string SMTPSeverName { get; set; }
        
        /// <summary>
        /// The port is a string, so nothing here checks that it is numeric or within the TCP port
        /// range; a value such as "587" must be parsed by the consumer.
        /// </summary>
        [DataMember(IsRequired = true, Order = 4)]
        public string SMTPPortNo { get; set; }
        
        [DataMember(IsRequired = true, Order = 5)]
        public string UserName { get; set; }
        
        [DataMember(IsRequired = true, Order = 6)]
        public string UserPAssword { get; set; }
        
        [DataMember(IsRequired = true, Order = 7)]
        public string SenderName { get; set; }
        
        [DataMember(IsRequired = true, Order = 8)]
        public string SenderEmail { get; set; }
        
        /// <summary>
        /// This flag and IsSSL below are strings, not bools, so which text means "on" is decided by
        /// the code that reads them, not by this type.
        /// </summary>
        [DataMember(IsRequired = true, Order = 9)]
        public string UserAuthentication { get; set; }
        
        [DataMember(IsRequired = true, Order = 10)]
        public string IsSSL { get; set; }

        /// <summary>
        /// The alert name sits at Order 11, where ShowPelroRioEmailSettingsDTO puts Event_Name
        /// instead, so the two types do not line up member for member.
        /// </summary>
        [DataMember(IsRequired = true, Order = 11)]
        public string EmailAlertName { get; set; }

        /// <summary>
        /// Each recipient group is one string; whether it holds a single address, several joined
        /// addresses or a group name is not fixed by this type.
        /// </summary>
        [DataMember(IsRequired = true, Order = 12)]
        public string EmailGroupTO { get; set; }
        
        [DataMember(IsRequired = true, Order = 13)]
        public string EmailGroupCC { get; set; }

        [DataMember(IsRequired = true, Order = 14)]
        public string EmailGroupBCC { get; set; }

        /// <summary>
        /// template_id is a string here, while GetEmailTemplate_CodeDTO.UF_Template_id is an int,
        /// so moving between them needs parsing, and int.Parse throws on empty or non-numeric text.
        /// </summary>
        [DataMember(IsRequired = true, Order = 15)]
        public string template_id { get; set; }

        [DataMember(IsRequired = true, Order = 16)]
        public string TemplateFullPath { get; set; }

        [DataMember(IsRequired = true, Order = 17)]
        public string CreatedBy { get; set; }

        /// <summary>
        /// As a non-nullable DateTime, an unset value stays at DateTime.MinValue rather than null,
        /// so a missing timestamp cannot be found with a null check.
        /// </summary>
        [DataMember(IsRequired = true, Order = 18)]
        public DateTime CreatedAt { get; set; }

        [DataMember(IsRequired = true, Order = 19)]
        public string IsAttached { get; set; }

        /// <summary>
        /// EntityId is a long here, while GetEntityDTO.Entity_Id is an int and the display type
        /// keeps entity_id as a string; copying an int in is lossless, but a long above 2147483647
        /// does not fit back into an int.
        /// </summary>
        [DataMember(IsRequired = true, Order = 20)]
        public long EntityId { get; set; }

        /// <summary>
        /// Raw bytes with no size or format rule; as a reference type the property is null when
        /// nothing is assigned.
        /// </summary>
        [DataMember(IsRequired = true, Order = 21)]
        public byte[] Verify_File_Image { get; set; }

        [DataMember(IsRequired = true, Order = 22)]
        public string email_subject { get; set; }

        /// <summary>
        /// product_id is a string, whereas GetProductDetails.Product_ID is an int, so a product
        /// picked from that list has to be turned into text before it is stored here.
        /// </summary>
        [DataMember(IsRequired = true, Order = 23)]
        public string product_id { get; set; }

        [DataMember(IsRequired = true, Order = 24)]
        public string EventType { get; set; }

        [DataMember(IsRequired = true, Order = 25)]
        public string EmailAttachmentEvent { get; set; }
    }

    /// <summary>
    /// Display form of an email setting with 26 members: it adds Template_Name and entity_name,
    /// replaces product_id and EmailAlertName with Product_Name and Event_Name, drops the file
    /// bytes, and spells the attachment flag IsAttach instead of IsAttached.
    /// </summary>
    public class ShowPelroRioEmailSettingsDTO
    {
        [DataMember(IsRequired = true, Name = "ID", Order = 1)]
        public int ID { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string SettingName { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string SMTPSeverName { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public string SMTPPortNo { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public string UserName { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public string UserPAssword { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public string SenderName { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public string SenderEmail { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public string UserAuthentication { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public string IsSSL { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public string Event_Name { get; set; }

        [DataMember(IsRequired = true, Order = 12)]
        public string EmailGroupTO { get; set; }

        [DataMember(IsRequired = true, Order = 13)]
        public string EmailGroupCC { get; set; }

        [DataMember(IsRequired = true, Order = 14)]
        public string EmailGroupBCC { get; set; }

        [DataMember(IsRequired = true, Order = 15)]
        public string template_id { get; set; }

        [DataMember(IsRequired = true, Order = 16)]
        public string TemplateFullPath { get; set; }

        [DataMember(IsRequired = true, Order = 17)]
        public string Template_Name { get; set; }

        [DataMember(IsRequired = true, Order = 18)]
        public string CreatedBy { get; set; }

        [DataMember(IsRequired = true, Order = 19)]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// entity_id is a string here, unlike the long EntityId on the save type, so a comparison
        /// between the two must convert one side first.
        /// </summary>
        [DataMember(IsRequired = true, Order = 20)]
        public string entity_id { get; set; }

        [DataMember(IsRequired = true, Order = 21)]
        public string IsAttach { get; set; }

        [DataMember(IsRequired = true, Order = 22)]
        public string entity_name { get; set; }

        [DataMember(IsRequired = true, Order = 23)]
        public string email_subject { get; set; }

        [DataMember(IsRequired = true, Order = 24)]
        public string Product_Name { get; set; }

        [DataMember(IsRequired = true, Order = 25)]
        public string EventType { get; set; }

        [DataMember(IsRequired = true, Order = 26)]
        public string EmailAttachmentEvent { get; set; }
    }

    /// <summary>
    /// Pairs an event name with its code; DC_EventCode holds the same two strings but declares
    /// Event_Code first and sets no Order or IsRequired.
    /// </summary>
    public class EmailAlertNameDTO
    {
        [DataMember(IsRequired =true, Name = "Event_Name", Order = 1)]
        public string Event_Name { get; set; }

        [DataMember(IsRequired = true, Name = "Event_Code", Order = 2)]
        public string Event_Code { get; set; }
    }

    /// <summary>
    /// Declared internal, so only code in the same assembly can use it. Eight recipient kinds each
    /// get an Email, Type and Attachment string, in that order. The last group, at Orders 26 to 28,
    /// places CustomerAccountGeneral between CustAccountFWSEmail and CustAccountFWSAttachment.
    /// </summary>
    internal class GetEmailIDDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string SettingName { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string CustomerProfileEmail { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string CustomerProfileEmailType { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public string CustomerProfileAttachment { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public string MainRMEmail { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public string MainRMType { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public string MainRMAttachment { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public string BranchEmail { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public string BranchType { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public string BranchAttachment{ get; set; } 

        [DataMember(IsRequired = true, Order = 11)]
        public string RMGroupEmail { get; set; }
        
        [DataMember(IsRequired = true, Order = 12)]
        public string RMGroupType { get; set; }

        [DataMember(IsRequired = true, Order = 13)]
        public string RMGroupAttachment { get; set; }

        [DataMember(IsRequired = true, Order = 14)]
        public string CustDashboardEmail { get; set; }

        [DataMember(IsRequired = true, Order = 15)]
        public string CustDashboardType { get; set; }

        [DataMember(IsRequired = true, Order = 16)]
        public string CustDashboardAttachment { get; set; }

        [DataMember(IsRequired = true, Order = 17)]
        public string CreditOfficerEmail { get; set; }

        [DataMember(IsRequired = true, Order = 18)]
        public string CreditOfficerType { get; set; }

        [DataMember(IsRequired = true, Order = 19)]
        public string CreditOfficerAttachment { get; set; }

        [DataMember(IsRequired = true, Order = 20)]
        public string LoginUserEmail { get; set; }

        [DataMember(IsRequired = true, Order = 21)]
        public string LoginUserType { get; set; }

        [DataMember(IsRequired = true, Order = 22)]
        public string LoginUserAttachment { get; set; }

        [DataMember(IsRequired=true, Order =23)]
        public string CustAccountFWBEmail { get; set; }

        [DataMember(IsRequired = true, Order = 24)]
        public string CustAccountFWBType { get; set; }

        [DataMember(IsRequired = true, Order = 25)]
        public string CustAccountFWBAttachment { get; set; }

        [DataMember(IsRequired = true, Order = 26)]
        public string CustAccountFWSEmail { get; set; }

        [DataMember(IsRequired = true, Order = 27)]
        public string CustomerAccountGeneral { get; set; }

        [DataMember(IsRequired = true, Order = 28)]
        public string CustAccountFWSAttachment { get; set; }
    }

    /// <summary>
    /// One row of a selectable address list; Click is a plain bool, so an unset row reads as not
    /// selected.
    /// </summary>
    public class PelroRioEmailIDForPopupSelectionDTO
    {
        [DataMember(IsRequired = true, Name = "Click", Order = 1)]
        public bool Click { get; set; }

        [DataMember(IsRequired = true, Name = "Email_Address", Order = 2)]
        public string Email_Address { get; set; }
    }

    /// <summary>
    /// Gathers the TO, CC and BCC group strings together with an attachment flag and an attachment
    /// event, all as strings, with each DataMember Name equal to the property name.
    /// </summary>
    public class PelroRioEmailExistingToCCBCC
    {
        [DataMember(IsRequired = true, Name = "emailgroupto", Order = 1)]
        public string emailgroupto { get; set; }

        [DataMember(IsRequired = true, Name = "emailgroupcc", Order = 2)]
        public string emailgroupcc { get; set; }

        [DataMember(IsRequired = true, Name = "emailgroupbcc", Order = 3)]
        public string emailgroupbcc { get; set; }

        [DataMember(IsRequired = true, Name = "IsAttach", Order = 3)]
        public string IsAttach { get; set; }

        [DataMember(IsRequired = true, Name = "EmailAttachmentEvent", Order = 4)]
        public string EmailAttachmentEvent { get; set; }
    }
    
    /// <summary>
    /// Describes one receiver row: Data_Value and QM_ID are strings, FileName goes with the string
    /// IsAttached flag, and EntityId is a long like the save type's EntityId.
    /// </summary>
    public class PelroRioEmailIDForReceiverInfo
    {
        [DataMember(IsRequired = true, Name = "Data_Value", Order = 1)]
        public string Data_Value { get; set; }

        [DataMember(IsRequired = true, Name = "QM_ID", Order = 2)]
        public string QM_ID { get; set; }

        [DataMember(IsRequired = true, Name = "FileName", Order = 3)]
        public string FileName { get; set; }

        [DataMember(IsRequired = true, Name = "IsAttached", Order = 4)]
        public string IsAttached { get; set; }

        [DataMember(IsRequired = true, Name = "EntityId", Order = 5)]
        public long EntityId { get; set; }
    }

    /// <summary>
    /// Template lookup row whose three members are all strings, including Template_id, unlike the
    /// int UF_Template_id in GetEmailTemplate_CodeDTO.
    /// </summary>
    public class GetProductForReceiverInfo
    {
        [DataMember(IsRequired = true, Name = "Template_name", Order = 1)]
        public string Template_name { get; set; }

        [DataMember(IsRequired = true, Name = "Template_code", Order = 2)]
        public string Template_code { get; set; }

        [DataMember(IsRequired = true, Name = "Template_id", Order = 3)]
        public string Template_id { get; set; }
    }

    /// <summary>
    /// Carries only the TO, CC and BCC group strings, using the same names as the matching members
    /// of the save and display types, so values can be copied across by name.
    /// </summary>
    public class GetMappedEmailGroupDTO
    {
        [DataMember(IsRequired = true, Name = "EmailGroupTO", Order = 1)]
        public string EmailGroupTO { get; set; }

        [DataMember(IsRequired = true, Name = "EmailGroupCC", Order = 2)]
        public string EmailGroupCC { get; set; }

        [DataMember(IsRequired = true, Name = "EmailGroupBCC", Order = 3)]
        public string EmailGroupBCC { get; set; }
    }

    /// <summary>
    /// Wraps a single group string in a class, so a list of groups can be handled as a list of
    /// rows.
    /// </summary>
    public class PelroRioEmail_Group
    {
        [DataMember(IsRequired = true, Name = "Email_Group", Order = 1)]
        public string Email_Group { get; set; }

    }

    /// <summary>
    /// Carries an update request in which To, CC and BCC each appear in three forms: the plain
    /// value, an hdn-prefixed value and an Email-prefixed value. No code here ties the three
    /// together, so the caller decides which one is used.
    /// </summary>
    public class UpdateDataTableDTO
    {
        [DataMember(IsRequired = true, Name = "EmailSettingID", Order = 1)]
        public string EmailSettingID { get; set; }

        [DataMember(IsRequired = true, Name = "EmailSettingName", Order = 2)]
        public string EmailSettingName { get; set; }

        /// <summary>
        /// UpdateFlag is a string, so the set of accepted values is defined by the code that reads
        /// it.
        /// </summary>
        [DataMember(IsRequired = true, Name = "UpdateFlag", Order = 3)]
        public string UpdateFlag { get; set; }

        [DataMember(IsRequired = true, Name = "EmailAlertName", Order = 4)]
        public string EmailAlertName { get; set; }

        [DataMember(IsRequired = true, Name = "To", Order = 5)]
        public string To { get; set; }

        [DataMember(IsRequired = true, Name = "hdnTo", Order = 6)]
        public string hdnTo { get; set; }

        [DataMember(IsRequired = true, Name = "CC", Order = 7)]
        public string CC { get; set; }

        [DataMember(IsRequired = true, Name = "hdnCC", Order = 8)]
        public string hdnCC { get; set; }

        [DataMember(IsRequired = true, Name = "BCC", Order = 9)]
        public string BCC { get; set; }

        [DataMember(IsRequired = true, Name = "hdnBCC", Order = 10)]
        public string hdnBCC { get; set; }

        [DataMember(IsRequired = true, Name = "EmailTO", Order = 11)]
        public string EmailTO { get; set; }

        [DataMember(IsRequired = true, Name = "EmailCC", Order = 12)]
        public string EmailCC { get; set; }

        [DataMember(IsRequired = true, Name = "EmailBCC", Order = 13)]
        public string EmailBCC { get; set; }

        [DataMember(IsRequired = true, Order = 14)]
        public string template_id { get; set; }

        [DataMember(IsRequired = true, Order = 15)]
        public string TemplateFullPath { get; set; }

        [DataMember(IsRequired = true, Order = 16)]
        public string CreatedBy { get; set; }

        [DataMember(IsRequired = true, Order = 17)]
        public DateTime CreatedAt { get; set; }

        [DataMember(IsRequired = true, Order = 18)]
        public string IsAttached { get; set; }

        [DataMember(IsRequired = true, Order = 19)]
        public long EntityId { get; set; }
    }

    /// <summary>
    /// Entity lookup row with an int id; assigning it to the long EntityId on the save type is a
    /// lossless widening.
    /// </summary>
    public class GetEntityDTO
    {
        [DataMember(IsRequired = true, Name = "Entity_Id", Order = 1)]
        public int Entity_Id { get; set; }

        [DataMember(IsRequired = true, Name = "Entity_Name", Order = 2)]
        public string Entity_Name { get; set; }
    }

    /// <summary>
    /// Product lookup row; Product_ID is an int, while the save type stores product_id as a string.
    /// </summary>
    public class GetProductDetails
    {
        [DataMember(IsRequired = true, Name = "Product_ID", Order = 1)]
        public int Product_ID { get; set; }

        [DataMember(IsRequired = true, Name = "Product_Name", Order = 2)]
        public string Product_Name { get; set; }
    }

    /// <summary>
    /// Uses bare DataMember attributes, so member names and order are left to serializer defaults
    /// rather than fixed as in EmailAlertNameDTO.
    /// </summary>
    public class DC_EventCode
    {
        [DataMember]
        public string Event_Code { get; set; }

        [DataMember]
        public string Event_Name { get; set; }
    }

    /// <summary>
    /// Template code lookup; UF_Template_id is the only template id in this file typed as int.
    /// </summary>
    public class GetEmailTemplate_CodeDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public int UF_Template_id { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string Template_Code { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public string UF_Template { get; set; }
    }
}
