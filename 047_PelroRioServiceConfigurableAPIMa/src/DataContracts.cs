/*
 * Declares the serializable shapes the service exchanges: template and field lists, rows linking
 * message keys to template fields, lookup pairs for drop-downs, and email routing settings with
 * their XSL. The types hold no logic and share no state. Each one is a set of public
 * auto-properties that DataContractSerializer fills or writes. Every class carries [DataContract]
 * and every property [DataMember] with no Name, so each property travels under its own name, and
 * renaming one breaks clients that use the old name. Where Order is given it fixes the element
 * sequence; the two DC_ classes give none, so their members follow alphabetical order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.ConfigurableAPIMapper
{
    #region DataContracts

    /// <summary>
    /// Row of a template's field list, sequenced by Order 1 to 4. EmitDefaultValue is left at its
    /// default, so null strings and a zero Template_ID are still written rather than omitted.
    /// </summary>
    [DataContract]
    public class templateName
    {
        #region Properties
        /// <summary>
        /// A long, so identifiers beyond the int range round-trip through this contract, unlike the
        /// int id of XSLObject.
        /// </summary>
        [DataMember(Order = 1)]
        public long Template_ID { get; set; }
        #endregion

        #region Properties
        [DataMember(Order = 2)]
        public string TemplateCode { get; set; }
        #endregion

        #region Properties
        [DataMember(Order = 3)]
        public string Field_Name { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 4)]
        public string Field_Display_Name { get; set; }
        #endregion
    }

    /// <summary>
    /// Row linking a message key to a template field, with its display setting, variant,
    /// counterparty, type and direction. Its thirteen members match the first thirteen of
    /// XSLObject_V2 in name, type and order.
    /// </summary>
    [DataContract]
    public class XSLObject
    {
        #region Fields
        [DataMember(Order = 1)]
        public int id { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 2)]
        public string MessageKey { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 3)]
        public string Template_Field_Display_Name { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 4)]
        public string Template_Field_Name { get; set; }
        #endregion

        #region Fields
        /// <summary>
        /// SrNo is text here, whereas XSLObjectSave carries sequence as a long Seq_No. Any copy
        /// between the two shapes needs a conversion, and text that is not a number would fail it.
        /// </summary>
        [DataMember(Order = 5)]
        public string SrNo { get; set; }
        #endregion

        #region Fields
        /// <summary>
        /// Kept as a string, unlike ChkRowData in XSLObjectSave_V2, which is a bool.
        /// </summary>
        [DataMember(Order = 6)]
        public string Display_YN { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 7)]
        public string payoffInfo { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 8)]
        public string Extended_Name { get; set; }
        #endregion

        #region Fields
        /// <summary>
        /// Spelled Sub_TemplateId here but SubtemplateID in ProductVariationName and both save
        /// contracts. Element names must match exactly, so these do not bind to each other.
        /// </summary>
        [DataMember(Order = 9)]
        public string Sub_TemplateId { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 10)]
        public string MessageType { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 11)]
        public string Counterparty { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 12)]
        public string MessageDirection { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 13)]
        public string TemplateName { get; set; }
        #endregion
    }

    /// <summary>
    /// Pairs a counterparty with a price provider code, written in that order because of Order 1
    /// and 2.
    /// </summary>
    [DataContract]
    public class DropDownPriceProvider
    {
        #region Fields
        [DataMember(Order = 1)]
        public string Counterparty { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 2)]
        public string Price_Provider_Code { get; set; }
        #endregion
    }

    /// <summary>
    /// Single-member wrapper, so a list of these serializes as one element per product code.
    /// </summary>
    [DataContract]
    public class ProductName
    {
        #region Fields
        [DataMember(Order = 1)]
        public string ProductCode { get; set; }
        #endregion
    }

    /// <summary>
    /// Id and name of a template variant. SubtemplateID uses the same spelling as in XSLObjectSave,
    /// so values can be matched by name across these contracts.
    /// </summary>
    [DataContract]
    public class ProductVariationName
    {
        #region Fields
        [DataMember(Order = 1)]
        public string SubtemplateID { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 2)]
        public string SubTemplateName { get; set; }
        #endregion
    }

    /// <summary>
    /// Extends the XSLObject member set with four more at orders 14 to 17. It is a separate
    /// contract with its own root name, not a subclass.
    /// </summary>
    [DataContract]
    public class XSLObject_V2
    {
        #region Fields
        [DataMember(Order = 1)]
        public int id { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 2)]
        public string MessageKey { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 3)]
        public string Template_Field_Display_Name { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 4)]
        public string Template_Field_Name { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 5)]
        public string SrNo { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 6)]
        public string Display_YN { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 7)]
        public string payoffInfo { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 8)]
        public string Extended_Name { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 9)]
        public string Sub_TemplateId { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 10)]
        public string MessageType { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 11)]
        public string Counterparty { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 12)]
        public string MessageDirection { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 13)]
        public string TemplateName { get; set; }
        #endregion

        #region Fields
        /// <summary>
        /// Orders 14 to 17 continue after the 13 shared with XSLObject. Giving a new member a lower
        /// order would move these elements in the output.
        /// </summary>
        [DataMember(Order = 14)]
        public string APICode { get; set; }

        #endregion

        #region Fields
        [DataMember(Order = 15)]
        public string API_Function { get; set; }

        #endregion

        #region Fields
        [DataMember(Order = 16)]
        public string API_Paresd_Function { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 17)]
        public string MessageKeyType { get; set; }
        #endregion
    }

    /// <summary>
    /// Row shape with its own member names. It uses UCP_Alias, UCP_Alias_DisplayName and a long
    /// Seq_No where the read rows use Template_Field_* and a string SrNo, and it adds CreatedBy and
    /// UpdatedBy.
    /// </summary>
    [DataContract]
    public class XSLObjectSave
    {
        #region Fields
        /// <summary>
        /// Both id and Seq_No are long. A zero id is still written as 0, because EmitDefaultValue
        /// is not turned off.
        /// </summary>
        [DataMember(Order = 1)]
        public long id { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 2)]
        public string MessageKey { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 3)]
        public string UCP_Alias { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 4)]
        public string UCP_Alias_DisplayName { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 5)]
        public long Seq_No { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 6)]
        public string Display_YN { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 7)]
        public string TemplateName { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 8)]
        public string SubtemplateID { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 9)]
        public string Counterparty { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 10)]
        public string MessageType { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 11)]
        public string MessageDirection { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 12)]
        public string CreatedBy { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 13)]
        public string UpdatedBy { get; set; }
        #endregion
    }

    /// <summary>
    /// Email routing settings for a template variant: recipients, sender, XSL and user group. Apart
    /// from id, its members match EmailConfigData_V2 in name, type and order.
    /// </summary>
    [DataContract]
    public class EmailConfigData
    {
        #region Fields
        /// <summary>
        /// Because id is text, a value such as "abc" deserializes here but would throw against the
        /// int id of EmailConfigData_V2.
        /// </summary>
        [DataMember(Order = 1)]
        public string id { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 2)]
        public string TemplateName { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 3)]
        public string Template_variant { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 4)]
        public string Counterparty { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 5)]
        public string MessageType { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 6)]
        public string MessageDirection { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 7)]
        public string Email_To { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 8)]
        public string Email_From { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 9)]
        public string Email_Cc { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 10)]
        public string Email_Bcc { get; set; }
        #endregion

        #region Fields
        /// <summary>
        /// Xsl_Location and Xsl are separate members, so either may be set without the other.
        /// Nothing in the contract enforces one over the other.
        /// </summary>
        [DataMember(Order = 11)]
        public string Xsl_Location { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 12)]
        public string Xsl { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 13)]
        public string User_Group_Name { get; set; }
        #endregion
    }

    /// <summary>
    /// Same members as EmailConfigData, except that id is typed int.
    /// </summary>
    [DataContract]
    public class EmailConfigData_V2
    {
        #region Fields
        /// <summary>
        /// An id outside the int range, or one that is not numeric, fails deserialization into this
        /// member.
        /// </summary>
        [DataMember(Order = 1)]
        public int id { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 2)]
        public string TemplateName { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 3)]
        public string Template_variant { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 4)]
        public string Counterparty { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 5)]
        public string MessageType { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 6)]
        public string MessageDirection { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 7)]
        public string Email_To { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 8)]
        public string Email_From { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 9)]
        public string Email_Cc { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 10)]
        public string Email_Bcc { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 11)]
        public string Xsl_Location { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 12)]
        public string Xsl { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 13)]
        public string User_Group_Name { get; set; }
        #endregion
    }

    /// <summary>
    /// Text and value pair; Text is written before Value because of their orders.
    /// </summary>
    [DataContract]
    public class Common_Data
    {
        #region Fields
        [DataMember(Order = 1)]
        public string Text { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 2)]
        public string Value { get; set; }
        #endregion
    }


    /// <summary>
    /// No member sets Order, so DataContractSerializer writes the members alphabetically:
    /// Email_BCC, Email_CC, Email_FROM, Email_TO, ID, MessageDirection, MessageType, PriceProvider,
    /// SubtemplateID, TemplateName, XSL. A new member falls into that sequence by name, not at the
    /// end.
    /// </summary>
    [DataContract]
    public class DC_XSLEmailConfig
    {
        #region Fields
        [DataMember]
        public int ID { get; set; }
        #endregion

        #region Fields
        [DataMember]
        public string TemplateName { get; set; }
        #endregion

        #region Fields
        [DataMember]
        public string SubtemplateID { get; set; }
        #endregion

        #region Fields
        /// <summary>
        /// Where the EmailConfigData contracts have Counterparty, this one has PriceProvider. The
        /// names differ, so neither shape binds the other's element.
        /// </summary>
        [DataMember]
        public string PriceProvider { get; set; }
        #endregion

        #region Fields
        [DataMember]
        public string MessageType { get; set; }
        #endregion

        #region Fields
        [DataMember]
        public string MessageDirection { get; set; }
        #endregion

        #region Fields
        /// <summary>
        /// Element names are case-sensitive, so Email_TO here does not match Email_To in
        /// EmailConfigData, and the same holds for the other Email_ members.
        /// </summary>
        [DataMember]
        public string Email_TO { get; set; }
        #endregion

        #region Fields
        [DataMember]
        public string Email_FROM { get; set; }
        #endregion

        #region Fields
        [DataMember]
        public string Email_CC { get; set; }
        #endregion

        #region Fields
        [DataMember]
        public string Email_BCC { get; set; }
        #endregion

        #region Fields
        [DataMember]
        public string XSL { get; set; }
        #endregion
    }

    /// <summary>
    /// Also unordered, so its members serialize as Display_YN, MessageKey, SrNo,
    /// Template_Field_Display_Name. All four match XSLObject members in name and type.
    /// </summary>
    [DataContract]
    public class DC_XSLEmailMapping
    {
        #region Fields
        [DataMember]
        public string MessageKey { get; set; }
        #endregion

        #region Fields
        [DataMember]
        public string Template_Field_Display_Name { get; set; }
        #endregion

        #region Fields
        [DataMember]
        public string SrNo { get; set; }
        #endregion

        #region Fields
        [DataMember]
        public string Display_YN { get; set; }
        #endregion
    }


    /// <summary>
    /// Code and name of a template. Template_Code has an underscore, so it does not bind to
    /// templateName.TemplateCode.
    /// </summary>
    [DataContract]
    public class Template
    {
        #region Fields
        [DataMember(Order = 1)]
        public string Template_Code { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 2)]
        public string Template_Name { get; set; }
        #endregion
    }

    /// <summary>
    /// Row carrying a bool ChkRowData, the only bool member in this file, and an int id where
    /// XSLObjectSave uses long. Ids above the int range cannot pass through it.
    /// </summary>
    [DataContract]
    public class XSLObjectSave_V2
    {
        #region Fields
        [DataMember(Order = 1)]
        public int id { get; set; }
        #endregion

        #region Fields
        /// <summary>
        /// A missing element and an explicit false both leave this false, so the two cannot be told
        /// apart after deserialization.
        /// </summary>
        [DataMember(Order = 2)]
        public bool ChkRowData { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 3)]
        public string lblRowNumberXslData { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 4)]
        public string MessageKey { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 5)]
        public string APICode { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 6)]
        public string MandatoryYN { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 7)]
        public string DdlSolverXsl { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 8)]
        public string MessageDirection { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 9)]
        public string Template_Field_Display_Name { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 10)]
        public string Template_Field_Name { get; set; }
        #endregion

        #region Fields
        /// <summary>
        /// API_Function sits at order 11 here but at 15 in XSLObject_V2, so the element sequence
        /// differs between the two contracts even for shared members.
        /// </summary>
        [DataMember(Order = 11)]
        public string API_Function { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 12)]
        public string TemplateName { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 13)]
        public string SubtemplateID { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 14)]
        public string Counterparty { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 15)]
        public string MessageType { get; set; }
        #endregion

        #region Fields
        [DataMember(Order = 16)]
        public string API_Paresd_Function { get; set; }
        #endregion

        #region Fields
        /// <summary>
        /// Last at order 17 in both V2 contracts. Putting the attribute on the same line does not
        /// change how it serializes.
        /// </summary>
        [DataMember(Order = 17)] public string MessageKeyType { get; set; }
        #endregion
    }
    #endregion
}
