/*
 * Defines WCF data contracts that have only public auto-properties and no behavior, so each class
 * is just a shape for serialized data. DC_FunctionDefinition fixes the wire order of its 31
 * members with explicit Order values. The other classes leave Order unset, so
 * DataContractSerializer writes their members in alphabetical order. None of the classes refers to
 * another.
 */
using System;
using System.Runtime.Serialization; //DataContract namespace


namespace PelroRio.Service.DataContracts.BasketEntry
{
    /// <summary>
    /// Carries one definition row as 31 string members, dates included, so every value passes
    /// through as text with no parsing or type checks.
    /// </summary>
    [DataContract]
    public class DC_FunctionDefinition
    {
   
        /// <summary>
        /// Order values run from 1 to 31 in declaration order; changing or inserting one changes
        /// the element sequence that clients receive.
        /// </summary>
        [DataMember(Order = 1)]
        public string BAFD_ID
        { get; set; }

        [DataMember(Order = 2)]
        public string BAFD_Template_ID
        { get; set; }

        [DataMember(Order = 3)]
        public string BAFD_Function_Type
        { get; set; }

        [DataMember(Order = 4)]
        public string BAFD_DB_Name
        { get; set; }

        [DataMember(Order = 5)]
        public string BAFD_Class_Name
        { get; set; }
        [DataMember(Order = 6)]
        public string BAFD_Function_Name
        { get; set; }

        [DataMember(Order = 7)]
        public string BAFD_Target_Field
        { get; set; }

        [DataMember(Order = 8)]
        public string BAFD_Function_Output_Form
        { get; set; }

        [DataMember(Order = 9)]
        public string BAFD_Function_Prototype
        { get; set; }

        [DataMember(Order = 10)]
        public string BAFD_Tab_Name
        { get; set; }

        [DataMember(Order = 11)]
        public string BAFD_Tab_Type
        { get; set; }

        [DataMember(Order = 12)]
        public string BAFD_Mode
        { get; set; }

        [DataMember(Order = 13)]
        public string BAFD_Event
        { get; set; }

        [DataMember(Order = 14)]
        public string BAFD_CSV_Input
        { get; set; }

        [DataMember(Order = 15)]
        public string BAFD_Cascade_YN
        { get; set; }

        [DataMember(Order = 16)]
        public string BAFD_Execution
        { get; set; }

        [DataMember(Order = 17)]
        public string BAFD_Reference_Object_CSV
        { get; set; }

        [DataMember(Order = 18)]
        public string BAFD_Restrict_WFL_Button
        { get; set; }

        [DataMember(Order = 19)]
        public string BAFD_Remote_Acnt_LogIN
        { get; set; }

        [DataMember(Order = 20)]
        public string BAFD_cacheYN
        { get; set; }

        [DataMember(Order = 21)]
        public string BAFD_Misc1
        { get; set; }

        [DataMember(Order = 22)]
        public string BAFD_Misc2
        { get; set; }

        [DataMember(Order = 23)]
        public string BAFD_Misc3
        { get; set; }

        [DataMember(Order = 24)]
        public string BAFD_Misc4
        { get; set; }

        [DataMember(Order = 25)]
        public string BAFD_Misc5
        { get; set; }

        [DataMember(Order = 26)]
        public string BAFD_Active_YN
        { get; set; }

        /// <summary>
        /// A string rather than DateTime, so text in any date format is kept exactly as given.
        /// </summary>
        [DataMember(Order = 27)]
        public string BAFD_Created_At
        { get; set; }

        [DataMember(Order = 28)]
        public string BAFD_Created_By
        { get; set; }

        [DataMember(Order = 29)]
        public string BAFD_Updated_At
        { get; set; }

        [DataMember(Order = 30)]
        public string BAFD_Updated_By
        { get; set; }

        [DataMember(Order = 31)]
        public string IUFlag
        { get; set; }
    }

    /// <summary>
    /// Members without Order are written alphabetically: Field_Display_Name, Field_Name,
    /// Field_PelroRio_Type, Field_Visible_YN, then Sr_No.
    /// </summary>
    [DataContract]
    public class metadatafields
    {
        /// <summary>
        /// Nullable, so a missing number serializes as nil instead of 0.
        /// </summary>
        [DataMember]
        public long? Sr_No
        { get; set; }

        [DataMember]
        public string Field_Display_Name
        { get; set; }

        [DataMember]
        public string Field_Name
        { get; set; }

        [DataMember]
        public string Field_Visible_YN
        { get; set; }

        [DataMember]
        public string Field_PelroRio_Type
        { get; set; }
    }
    /// <summary>
    /// Its property names match the SQL Server sys.objects catalog columns, so a row from that view
    /// can be mapped onto it by name.
    /// </summary>
    [DataContract]
    public class Function_Name
        {
        [DataMember]
        public long object_id
        { get; set; }

        [DataMember]
        public string name
        { get; set; }

        [DataMember]
        public long principal_id
        { get; set; }

        [DataMember]
        public string schema_id
        { get; set; }

        [DataMember]
        public long parent_object_id
        { get; set; }

        [DataMember]
        public string type
        { get; set; }

        [DataMember]
        public string type_desc
        { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so an unset value serializes as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime create_date
        { get; set; }

        [DataMember]
        public DateTime modify_date
        { get; set; }

        [DataMember]
        public string is_ms_shipped
        { get; set; }

        [DataMember]
        public string is_schema_published
        { get; set; }
    }
    /// <summary>
    /// Pairs a column display header with a column name; both are optional in the payload because
    /// IsRequired is left false.
    /// </summary>
    [DataContract]
    public class DC_ModeRow
    {
        [DataMember]
        public string BACM_Column_Display_Header
        { get; set; }

        [DataMember]
        public string BACM_Column_Name
        { get; set; }
    }

    /// <summary>
    /// Has the same two-string shape as DC_ModeRow, but its members are written as DisplayName
    /// before FieldName because the order is alphabetical.
    /// </summary>
    [DataContract]
    public class DC_ModeRuleEngine
    {
        [DataMember]
        public string FieldName
        { get; set; }

        [DataMember]
        public string DisplayName
        { get; set; }
    }

    [DataContract]
    public class FunctionName_ProtoType
    {
        [DataMember]
        public string Name
        { get; set; }

        /// <summary>
        /// A char member serializes as its numeric code, so 'Y' is sent as 89 and not as a
        /// one-letter string.
        /// </summary>
        [DataMember]
        public char is_output
        { get; set; }

        [DataMember]
        public string datatype
        { get; set; }

        [DataMember]
        public string typesName
        { get; set; }
    }
    
    /// <summary>
    /// Holds a parameter name, its value as text and its DbType.
    /// </summary>
    [DataContract]
    public class ucp_layoudesign_testDTO
    {
        [DataMember]
        public string Param_Name
        { get; set; }

        [DataMember]
        public string Param_Value
        { get; set; }

        /// <summary>
        /// DbType is an enum, so it serializes by member name; DbType.Int32 is written as Int32.
        /// </summary>
        [DataMember]
        public System.Data.DbType Param_BDType
        { get; set; }
    }
   
}
