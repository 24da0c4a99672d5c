/*
 * Defines the serializable shapes this service exchanges. Each class is a plain property bag
 * marked DataContract, and only properties carrying DataMember are serialized. No class holds
 * logic or shared state: callers fill the properties, and the data contract serializer writes each
 * one under its property name. DC_AfterSaveData is the one type that nests another, pairing a
 * status string with an array of DC_SQL items.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.UserDefined_Wiki
{
    /// <summary>
    /// Carries only a field name, while DC_Taglibrarylistdata holds a fuller set of field details
    /// under the same Field_Name member.
    /// </summary>
    [DataContract]
    public class DC_Taglibrarylist
    {
        [DataMember]
        public string Field_Name { get; set; }
    }

    [DataContract]
    public class DC_TemplateData
    {
        /// <summary>
        /// Typed as long, unlike the int Template_ID in DC_wiki_templates, so a value above the int
        /// range fits here but not there.
        /// </summary>
        [DataMember]
        public long FW_TemplateId { get; set; }
        [DataMember]
        public string FW_Template_Name { get; set; }
        [DataMember]
        public string FW_NodeID { get; set; }
        [DataMember]
        public string FW_Node_Display_Name { get; set; }
        [DataMember]
        public string FW_CSS_Style { get; set; }
        [DataMember]
        public string FW_Parent_CSS { get; set; }
        [DataMember]
        public string FW_DataType { get; set; }
        [DataMember]
        public string Scheme_name { get; set; }
    }

    [DataContract]
    public class DC_template
    {
        /// <summary>
        /// These eleven string members are independent of one another. The serializer names each
        /// element after its property, so renaming any of them changes the contract that clients
        /// read.
        /// </summary>
        [DataMember]
        public string lblNode11 { get; set; }
        [DataMember]
        public string lblNode12 { get; set; }
        [DataMember]
        public string lblNode13 { get; set; }
        [DataMember]
        public string lblNode20 { get; set; }
        [DataMember]
        public string lblNode31 { get; set; }
        [DataMember]
        public string lblNode32 { get; set; }
        [DataMember]
        public string lblNode41 { get; set; }
        [DataMember]
        public string lblNode42 { get; set; }
        [DataMember]
        public string lblNode43 { get; set; }
        [DataMember]
        public string lblNode44 { get; set; }
        [DataMember]
        public string lblNode45 { get; set; }
    }
    [DataContract]
    public class DC_wiki_templates
    {
        [DataMember]
        public int Template_ID { get; set; }
        [DataMember]
        public string Template_Name { get; set; }
    }
    [DataContract]
    public class DC_Taglibrarylistdata
    {
        [DataMember]
        public int Field_ID { get; set; }
        [DataMember]
        public string Field_Name { get; set; }
        [DataMember]
        public string DataType { get; set; }
        [DataMember]
        public string Field_Database { get; set; }
        [DataMember]
        public string Table_schema { get; set; }
        [DataMember]
        public string SQL_Table { get; set; }
        [DataMember]
        public string Column_name { get; set; }
        /// <summary>
        /// Held as a string rather than a bool, so any text passes through without being checked.
        /// </summary>
        [DataMember]
        public string AggregateYN { get; set; }
        [DataMember]
        public string Aggr_Function { get; set; }
        [DataMember]
        public string Remark { get; set; }
    }

    [DataContract]
    public class DC_Database
    {
        [DataMember]
        public string name { get; set; }
    }

    [DataContract]
    public class DC_Table
    {
        [DataMember]
        public string TABLE_NAME { get; set; }
    }

    [DataContract]
    public class DC_Column
    {
        [DataMember]
        public string COLUMN_NAME { get; set; }
    }

    [DataContract]
    public class Scheme
    {
        [DataMember]
        public long Scheme_Code { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }
        [DataMember]
        public string Scheme_Alias { get; set; }
    }

    [DataContract]
    public class JoinTable
    {
        [DataMember]
        public long Table_ID { get; set; }
        [DataMember]
        public string Table_Name { get; set; }
    }

    [DataContract]
    public class DC_SQL
    {
        /// <summary>
        /// Spelled FW_TemplateID here but FW_TemplateId in DC_TemplateData. Serialized member names
        /// are case sensitive, so by default the two do not map onto each other.
        /// </summary>
        [DataMember]
        public long FW_TemplateID { get; set; }
        [DataMember]
        public string FW_Template_name { get; set; }
        [DataMember]
        public string FW_NodeType { get; set; }
        [DataMember]
        public string FW_SQL { get; set; }
        [DataMember]
        public string scheme_name { get; set; }
    }

    [DataContract]
    public class DC_AfterSaveData
    {
        /// <summary>
        /// Plain text, with no fixed set of values defined in this code.
        /// </summary>
        [DataMember]
        public string status { get; set; }
        /// <summary>
        /// May be null or empty. Under the default DataMember settings, a null array is still
        /// written out as a nil element.
        /// </summary>
        [DataMember]
        public DC_SQL[] items { get; set; }
    }
}
