/*
 * Declares data-contract classes that only carry data and have no behavior of their own. The
 * System.Runtime.Serialization data-contract serializers read and write them. No DataMember sets a
 * Name, so each property name becomes its element name exactly as written, and renaming a property
 * changes the wire format. Most members carry an explicit Order, which fixes their element
 * sequence; the two DC_ classes have none, so their elements fall back to alphabetical order.
 * Several classes come as near-duplicate pairs that differ in member types or extra trailing
 * members, and no class references another.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.EmailXSLMapper
{
    /// <summary>
    /// Structure for UDTColumnNames
    /// </summary>
    [DataContract]
    public class UDTColumnNames
    {
        /// <summary>
        /// IsRequired defaults to false, so a payload without this element still deserializes and
        /// simply leaves the property null.
        /// </summary>
        [DataMember(Order = 1)]
        public string UDTColumnName { get; set; }

    }

    /// <summary>
    /// Structure for DDLColumnName
    /// </summary>
    [DataContract]
    public class DDLColumnName
    {
        /// <summary>
        /// The upper-case underscored name is the element name on the wire, so renaming the
        /// property to match C# conventions would break payloads that use the current spelling.
        /// </summary>
        [DataMember(Order = 1)]
        public string COLUMN_NAME { get; set; }

    }

    /// <summary>
    /// Structure for templateName.
    /// </summary>
    [DataContract]
    public class templateName
    {
        /// <summary>
        /// The lower-case class name templateName is used as the data contract name, so renaming
        /// the class changes the contract name. Template_ID is a long, so it reads as 0 when its
        /// element is absent.
        /// </summary>
        [DataMember(Order = 1)]
        public long Template_ID { get; set; }

        [DataMember(Order = 2)]
        public string TemplateCode { get; set; }

        [DataMember(Order = 3)]
        public string Field_Name { get; set; }

        [DataMember(Order = 4)]
        public string Field_Display_Name { get; set; }



    }
    /// <summary>
    /// Structure for DropDownPriceProvider
    /// </summary>
    [DataContract]
    public class DropDownPriceProvider
    {
        [DataMember(Order = 1)]
        public string Price_Provider { get; set; }


        /// <summary>
        /// Order 2 places Price_Provider_Code after Price_Provider on the wire, whatever their
        /// alphabetical order would be.
        /// </summary>
        [DataMember(Order = 2)]
        public string Price_Provider_Code { get; set; }



    }

    /// <summary>
    /// Structure for DropDownUserGroup
    /// </summary>
    [DataContract]
    public class DropDownUserGroup
    {
        [DataMember(Order = 1)]
        public string UserGroups { get; set; }


    }

    /// <summary>
    /// Structure for ProductName
    /// </summary>
    [DataContract]
    public class ProductName
    {
        [DataMember(Order = 1)]
        public string ProductCode { get; set; }

    }

    /// <summary>
    /// Structure for ProductVariationName
    /// </summary>
    [DataContract]
    public class ProductVariationName
    {
        /// <summary>
        /// SubTemplateId is a string here, matching Sub_TemplateId in XSLObject and SubTemplateId
        /// in XSLObjectSave_V2, so those values pass between the classes without conversion.
        /// </summary>
        [DataMember(Order = 1)]
        public string SubTemplateId { get; set; }


        [DataMember(Order = 2)]
        public string SubTemplateName { get; set; }

    }

    /// <summary>
    /// Structure for XSLObject.
    /// </summary>
    [DataContract]
    public class XSLObject
    {
        /// <summary>
        /// As a value type, id stays 0 when its element is missing, whereas the string members of
        /// this class stay null.
        /// </summary>
        [DataMember(Order = 1)]
        public int id { get; set; }

        [DataMember(Order = 2)]
        public string Email_Header { get; set; }

        [DataMember(Order = 3)]
        public string Template_Field_Display_Name { get; set; }

        [DataMember(Order = 4)]
        public string Template_Field_Name { get; set; }

        /// <summary>
        /// Sequence_Number is a string here, while XSLObjectSave holds Seq_No as a long, so copying
        /// between the two needs a conversion step.
        /// </summary>
        [DataMember(Order = 5)]
        public string Sequence_Number { get; set; }

        /// <summary>
        /// Display_YN is free text; nothing in this class restricts what values it may hold.
        /// </summary>
        [DataMember(Order = 6)]
        public string Display_YN { get; set; }

        [DataMember(Order = 7)]
        public string payoffInfo { get; set; }

        [DataMember(Order = 8)]
        public string Extended_Name { get; set; }

        [DataMember(Order = 9)]
        public string Sub_TemplateId { get; set; }

        [DataMember(Order = 10)]
        public string Message_Type { get; set; }

        [DataMember(Order = 11)]
        public string Price_Provider { get; set; }

        [DataMember(Order = 12)]
        public string Message_Direction { get; set; }

        [DataMember(Order = 13)]
        public string Template { get; set; }

    }



    /// <summary>
    /// Structure for XSLObject_V2.
    /// </summary>
    [DataContract]
    public class XSLObject_V2
    {
        /// <summary>
        /// Members 1 to 13 repeat XSLObject in name, type and Order. The class does not inherit
        /// from XSLObject, though, so a change made to one class is not carried over to the other.
        /// </summary>
        [DataMember(Order = 1)]
        public int id { get; set; }

        [DataMember(Order = 2)]
        public string Email_Header { get; set; }

        [DataMember(Order = 3)]
        public string Template_Field_Display_Name { get; set; }

        [DataMember(Order = 4)]
        public string Template_Field_Name { get; set; }

        [DataMember(Order = 5)]
        public string Sequence_Number { get; set; }

        [DataMember(Order = 6)]
        public string Display_YN { get; set; }

        [DataMember(Order = 7)]
        public string payoffInfo { get; set; }

        [DataMember(Order = 8)]
        public string Extended_Name { get; set; }

        [DataMember(Order = 9)]
        public string Sub_TemplateId { get; set; }

        [DataMember(Order = 10)]
        public string Message_Type { get; set; }

        [DataMember(Order = 11)]
        public string Price_Provider { get; set; }

        [DataMember(Order = 12)]
        public string Message_Direction { get; set; }

        [DataMember(Order = 13)]
        public string Template { get; set; }


        /// <summary>
        /// Orders 14 to 16 follow XSLObject's last Order of 13, so these members are written after
        /// every member the two classes share.
        /// </summary>
        [DataMember(Order = 14)]
        public string Header_Code { get; set; }

        [DataMember(Order = 15)]
        public string EH_Function { get; set; }

        [DataMember(Order = 16)]
        public string EH_Parsed_Function { get; set; }

    }
    /// <summary>
    /// This class uses long for both id and Seq_No, unlike the int id and string Sequence_Number of
    /// the XSLObject classes. It also names its fields UCP_Alias, Product and Product_Variation
    /// rather than Template_Field_Name, Template and Sub_TemplateId.
    /// </summary>
    [DataContract]
    public class XSLObjectSave
    {
        [DataMember(Order = 1)]
        public long id { get; set; }

        [DataMember(Order = 2)]
        public string Email_Header { get; set; }

        [DataMember(Order = 3)]
        public string UCP_Alias { get; set; }

        [DataMember(Order = 4)]
        public string UCP_Alias_DisplayName { get; set; }

        [DataMember(Order = 5)]
        public long Seq_No { get; set; }

        [DataMember(Order = 6)]
        public string Display_YN { get; set; }

        [DataMember(Order = 7)]
        public string Product { get; set; }

        [DataMember(Order = 8)]
        public string Product_Variation { get; set; }

        [DataMember(Order = 9)]
        public string Price_Provider { get; set; }


        [DataMember(Order = 10)]
        public string Message_Type { get; set; }

        [DataMember(Order = 11)]
        public string Message_Direction { get; set; }

        /// <summary>
        /// CreatedBy and UpdatedBy are plain strings; nothing in this class fills them in.
        /// </summary>
        [DataMember(Order = 12)]
        public string CreatedBy { get; set; }

        [DataMember(Order = 13)]
        public string UpdatedBy { get; set; }


    }

    /// <summary>
    /// Structure for EmailConfigData.
    /// </summary>
    [DataContract]
    public class EmailConfigData
    {
        /// <summary>
        /// id is a string here but an int in EmailConfigData_V2. The two classes otherwise share
        /// the same member names and Orders.
        /// </summary>
        [DataMember(Order = 1)]
        public string id { get; set; }

        [DataMember(Order = 2)]
        public string Template { get; set; }
        [DataMember(Order = 3)]
        public string Template_variant { get; set; }
        [DataMember(Order = 4)]
        public string Price_Provider { get; set; }
        [DataMember(Order = 5)]
        public string Message_type { get; set; }
        [DataMember(Order = 6)]
        public string Message_Direction { get; set; }
        [DataMember(Order = 7)]
        public string Email_To { get; set; }
        [DataMember(Order = 8)]
        public string Email_From { get; set; }
        [DataMember(Order = 9)]
        public string Email_Cc { get; set; }
        [DataMember(Order = 10)]
        public string Email_Bcc { get; set; }
        [DataMember(Order = 11)]
        public string Xsl_Location { get; set; }
        /// <summary>
        /// Xsl_Location and Xsl are independent strings, and nothing here requires either one to be
        /// set.
        /// </summary>
        [DataMember(Order = 12)]
        public string Xsl { get; set; }
        [DataMember(Order = 13)]
        public string User_Group_Name { get; set; }






    }

    /// <summary>
    /// Structure for EmailConfigData_V2.
    /// </summary>
    [DataContract]
    public class EmailConfigData_V2
    {
        /// <summary>
        /// An int id reads as 0 when it is absent from the payload, where EmailConfigData would
        /// give null.
        /// </summary>
        [DataMember(Order = 1)]
        public int id { get; set; }

        [DataMember(Order = 2)]
        public string Template { get; set; }
        [DataMember(Order = 3)]
        public string Template_variant { get; set; }
        [DataMember(Order = 4)]
        public string Price_Provider { get; set; }
        [DataMember(Order = 5)]
        public string Message_type { get; set; }
        [DataMember(Order = 6)]
        public string Message_Direction { get; set; }
        [DataMember(Order = 7)]
        public string Email_To { get; set; }
        [DataMember(Order = 8)]
        public string Email_From { get; set; }
        [DataMember(Order = 9)]
        public string Email_Cc { get; set; }
        [DataMember(Order = 10)]
        public string Email_Bcc { get; set; }
        [DataMember(Order = 11)]
        public string Xsl_Location { get; set; }
        [DataMember(Order = 12)]
        public string Xsl { get; set; }
        [DataMember(Order = 13)]
        public string User_Group_Name { get; set; }






    }
    /// <summary>
    /// Structure for Common_Data.
    /// </summary>
    [DataContract]
    public class Common_Data
    {
        /// <summary>
        /// A generic Text and Value pair. Order 1 writes Text before Value.
        /// </summary>
        [DataMember(Order = 1)]
        public string Text { get; set; }

        [DataMember(Order = 2)]
        public string Value { get; set; }
    }

    [DataContract]
    public class EmailPriceProvider
    {
        /// <summary>
        /// These names have no underscore (EmailFrom, not Email_From as in EmailConfigData), so the
        /// two classes produce different element names for similar data.
        /// </summary>
        [DataMember(Order = 1)]
        public string EmailFrom { get; set; }

        [DataMember(Order = 2)]
        public string EmailTo { get; set; }

        [DataMember(Order = 3)]
        public string EmailCc { get; set; }
        [DataMember(Order = 4)]
        public string EmailBcc { get; set; }

    }

    /// <summary>
    /// With no Order given, every member keeps the default Order and is serialized alphabetically
    /// by name. Adding or renaming a property can therefore shift the position of the others on the
    /// wire.
    /// </summary>
    [DataContract]
    public class DC_XSLEmailConfig
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string ProductVariation { get; set; }

        [DataMember]
        public string PriceProvider { get; set; }

        [DataMember]
        public string MessageType { get; set; }

        [DataMember]
        public string MessageDirection { get; set; }

        [DataMember]
        public string Email_TO { get; set; }

        [DataMember]
        public string Email_FROM { get; set; }

        [DataMember]
        public string Email_CC { get; set; }

        [DataMember]
        public string Email_BCC { get; set; }

        [DataMember]
        public string XSL { get; set; }

    }


    /// <summary>
    /// All four members are strings that share their names with XSLObject members. Like
    /// DC_XSLEmailConfig, it has no Order, so its element sequence is alphabetical rather than
    /// declaration order.
    /// </summary>
    [DataContract]
    public class DC_XSLEmailMapping
    {
        [DataMember]
        public string Email_Header { get; set; }

        [DataMember]
        public string Template_Field_Display_Name { get; set; }

        [DataMember]
        public string Sequence_Number { get; set; }

        [DataMember]
        public string Display_YN { get; set; }

    }





    /// <summary>
    /// Structure for Template.
    /// </summary>
    [DataContract]
    public class Template
    {
        /// <summary>
        /// Order 1 then 2 writes Template_Code before Template_Name. The class name Template is
        /// also used as a property name in other classes, but those are separate members.
        /// </summary>
        [DataMember(Order = 1)]
        public string Template_Code { get; set; }
        [DataMember(Order = 2)]
        public string Template_Name { get; set; }




    }


    [DataContract]
    public class XSLObjectSave_V2
    {
        [DataMember(Order = 1)]
        public int id { get; set; }

        /// <summary>
        /// ChkRowData is a bool, so a payload without it deserializes as false.
        /// </summary>
        [DataMember(Order = 2)]
        public bool ChkRowData { get; set; }

        [DataMember(Order = 3)]
        public string lblRowNumberXslData { get; set; }


        [DataMember(Order = 4)]
        public string Email_Header { get; set; }

        [DataMember(Order = 5)]
        public string Header_Code { get; set; }

        [DataMember(Order = 6)]
        public string Display_In_Email_YN { get; set; }

        [DataMember(Order = 7)]
        public string DdlSolverXsl { get; set; }

        [DataMember(Order = 8)]
        public string Message_Direction { get; set; }

        [DataMember(Order = 9)]
        public string Template_Field_Display_Name { get; set; }

        [DataMember(Order = 10)]
        public string Template_Field_Name { get; set; }

        /// <summary>
        /// EH_Function sits at Order 11 here but at Order 15 in XSLObject_V2. The shared members
        /// therefore appear in a different sequence in the two classes.
        /// </summary>
        [DataMember(Order = 11)]
        public string EH_Function { get; set; }

        [DataMember(Order = 12)]
        public string Template { get; set; }

        [DataMember(Order = 13)]
        public string SubTemplateId { get; set; }

        [DataMember(Order = 14)]
        public string Price_Provider { get; set; }

        [DataMember(Order = 15)]
        public string Message_Type { get; set; }
        /// <summary>
        /// At Order 16, EH_Parsed_Function is written last, after Message_Type, and is separated
        /// from EH_Function by four other members.
        /// </summary>
        [DataMember(Order = 16)]
        public string EH_Parsed_Function { get; set; }
    }




}
