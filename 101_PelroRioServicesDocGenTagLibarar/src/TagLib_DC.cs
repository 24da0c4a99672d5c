/*
 * Declares the tag library's WCF data contracts: lookup rows for databases, schemas, tables,
 * aliases, column types, columns, UDF tags and templates, plus the full tag detail row and the tag
 * save request. Most of them set an explicit contract Name, so the XML names clients see differ
 * from the C# class names. Nearly every member is required and numbered by Order. The serializer
 * writes elements in that sequence and rejects incoming messages that leave out any required
 * element. The types hold data only and run no logic.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DocGenTagLibarary
{
    #region Datacontract

    /// <summary>
    /// Clients see this contract as Tag_Database, not DC_Database. Renaming the C# class leaves the
    /// wire name unchanged, while editing the Name value changes it so that it no longer matches
    /// clients built against the old name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "Tag_Database")]
    public class DC_Database
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public string DataBaseName { get; set; }
    }
    [System.Runtime.Serialization.DataContractAttribute(Name = "Tag_Schema")]
    public class DC_Schema
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public string SchemaName { get; set; }
    }
    [System.Runtime.Serialization.DataContractAttribute(Name = "Tag_Table")]
    public class DC_Tables
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public string TableName { get; set; }
    }
    /// <summary>
    /// AliasID is an int, so a present element must hold a valid integer. As a value type it can
    /// never arrive as null, and an instance where it was never set sends 0.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "Tag_TableAlias")]
    public class DC_TableAlias
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public int AliasID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2, IsRequired = true)]
        public string AliasName { get; set; }
    }

    /// <summary>
    /// Pairs a data type with a value string. Both are required, so a null Data_Value is sent as a
    /// nil element rather than left out.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "Tag_ColumnDataType")]
    public class DC_ColumnDataType
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public string Data_Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2, IsRequired = true)]
        public string Data_Value { get; set; }
    }

    /// <summary>
    /// Alias_Id and Alias_Name match the two members of DC_TableAlias, but here they come with
    /// database, schema and table names and Alias_For in a six-member sequence.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "TableAliasDetails")]
    public class DC_TableAliasDetails
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public int Alias_Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2, IsRequired = true)]
        public string DataBase_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3, IsRequired = true)]
        public string Schema_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4, IsRequired = true)]
        public string Table_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5, IsRequired = true)]
        public string Alias_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 6, IsRequired = true)]
        public string Alias_For { get; set; }


    }

    /// <summary>
    /// This is the widest contract in this region, with seventeen ordered members. A member added
    /// at a new, higher Order value is appended to the end of the serialized sequence, and making
    /// it required makes messages without it fail to deserialize.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "TagDetails")]
    public class DC_TagDetails
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public int Tag_Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2, IsRequired = true)]
        public string DataBase_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3, IsRequired = true)]
        public string Schema_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4, IsRequired = true)]
        public string Table_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5, IsRequired = true)]
        public string Alias_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 6, IsRequired = true)]
        public string DTI_TAG_VALUE { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 7, IsRequired = true)]
        public string Tag { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 8, IsRequired = true)]
        public string Format { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 9, IsRequired = true)]
        public string DTI_Description { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 10, IsRequired = true)]
        public string TemplateColumn { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 11, IsRequired = true)]
        public string DTI_DATA_TYPE { get; set; }

        /// <summary>
        /// DTI_USEDINDOCGENYN and DTI_ISMANDATORYYN are char, so each holds exactly one character.
        /// As value types they default to the null character '\0' when never set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 12, IsRequired = true)]
        public char DTI_USEDINDOCGENYN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 13, IsRequired = true)]
        public string Alias_For { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 14, IsRequired = true)]
        public char DTI_ISMANDATORYYN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 15, IsRequired = true)]
        public string DTI_Custodian_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 16, IsRequired = true)]
        public string DTI_SwiftType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 17, IsRequired = true)]
        public string DTI_SwiftTypeDescription { get; set; }
    }

    /// <summary>
    /// The explicit Name equals the class name, so the contract name is the same as the default.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "DC_ColumnName")]
    public class DC_ColumnName
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public string Column_Name { get; set; }

    }

    /// <summary>
    /// Lists alias_name before alias_id, the reverse of DC_TableAlias. Because the serializer
    /// follows Order, the two contracts write their alias name and id in opposite sequence.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "DC_Alias")]
    public class DC_Alias
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public string alias_name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2, IsRequired = true)]
        public int alias_id { get; set; }

    }

    /// <summary>
    /// Only precision and description may be absent from an incoming message, and when they are,
    /// those properties stay null. All eleven other members must be present for deserialization to
    /// succeed.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "DC_SaveTag")]
    public class DC_SaveTag
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public string schema { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2, IsRequired = true)]
        public string tagValue { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3, IsRequired = true)]
        public string aliasId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4, IsRequired = true)]
        public string dataType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5, IsRequired = false)]
        public string precision { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6, IsRequired = false)]
        public string description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7, IsRequired = true)]
        public string templateColumn { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 8, IsRequired = true)]
        public char isUsedInDocgenYN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 9, IsRequired = true)]
        public char isMandatoryYN { get; set; }

        /// <summary>
        /// Custodian and Custodian_Name are separate required strings, and nothing in this contract
        /// derives one from the other.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10, IsRequired = true)]
        public string  Custodian { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 11, IsRequired = true)]
        public string Custodian_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 12, IsRequired = true)]
        public string SwiftType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 13, IsRequired = true)]
        public string SwiftTypeDescription { get; set; }

    }

    /// <summary>
    /// All four members, including the id DUT_ID, are required strings, so the id travels as text.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "DC_UDFTag")]
    public class DC_UDFTag
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public string DUT_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2, IsRequired = true)]
        public string DUT_TAG_TYPE { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3, IsRequired = true)]
        public string DUT_TAG_FORMAT { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4, IsRequired = true)]
        public string DUT_TAG_VALUE { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "DC_TemplateDetails")]
    public class DC_TemplateDetails
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public string TEMPLATE_CODE { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2, IsRequired = true)]
        public string TEMPLATE_NAME { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "DC_UserDefinedTag")]
    public class DC_UserDefinedTag
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public string TAG_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2, IsRequired = true)]
        public string TAG { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3, IsRequired = true)]
        public string CREATED_BY { get; set; }

        /// <summary>
        /// A DateTime can't be null, so an instance built without setting it serializes
        /// DateTime.MinValue rather than leaving the element out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4, IsRequired = true)]
        public DateTime CREATED_AT { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5, IsRequired = true)]
        public string Template_Name { get; set; }

        /// <summary>
        /// Template_Name, Template_ID and Template_Code are written in that order, after the tag
        /// and creation fields.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6, IsRequired = true)]
        public string Template_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 7, IsRequired = true)]
        public string Template_Code { get; set; }

    }


    #endregion Datacontract
}
