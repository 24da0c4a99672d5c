/*
 * Declares data contracts for function-definition records, field name and display-name pairs,
 * metadata rows, database-object rows, prototype parameters and workflow button fields. Each type
 * is only auto-properties with no behaviour. No DataMember here sets Order, so
 * DataContractSerializer writes each type's elements alphabetically by member name, not in
 * declaration order. Several types share the Field_Name and Display_Name shape, but they are
 * separate contracts with their own type names on the wire.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace Pelrorio.DataContract.UCP_FunctionDefination
{
  /// <summary>
  /// One function-definition record. Every member except UFD_ID is a string, so the YN flags, CSV
  /// lists and output slots travel as raw text, and any parsing is left to whoever reads them.
  /// </summary>
  [DataContract]
    public class ucp_Function_Definition_data
    {
      /// <summary>
      /// With no Name given on DataMember, the property name is the element name, so renaming any
      /// property here changes the serialized contract.
      /// </summary>
      [DataMember]
      public string UFD_Function_Name { get; set; }
      [DataMember]
      public string UFD_Function_Description { get; set; }
      [DataMember]
      public string UFD_Function_Output_Form { get; set; }
      [DataMember]
      public string UFD_Function_Prototype { get; set; }
      [DataMember]
      public string UFD_Function_Type { get; set; }
      [DataMember]
      public string UFD_Mode { get; set; }
      [DataMember]
      public string UFD_Cascade_YN { get; set; }
      [DataMember]
      public string UFD_Target_Field_Datatype { get; set; }
      [DataMember]
      public string UFD_Active_YN { get; set; }
      /// <summary>
      /// Nullable, so a missing identifier can be sent as a nil element rather than being read back
      /// as 0.
      /// </summary>
      [DataMember]
      public long? UFD_ID { get; set; }
      [DataMember]
      public string UFD_DB_Name { get; set; }          
      [DataMember]
      public string UFD_Class_Name { get; set; }
      [DataMember]
      public string UFD_Event { get; set; }
      [DataMember]
      public string UFD_Tab_Type { get; set; }
      [DataMember]
      public string UFD_Tab_Name { get; set; }
      [DataMember]
      public string UFD_Execution { get; set; }
      [DataMember]
      public string UFD_Target_Field { get; set; }
      /// <summary>
      /// Holds the whole list in one string. Splitting it into items is up to the consumer.
      /// </summary>
      [DataMember]
      public string UFD_CSV_Input { get; set; }
      [DataMember]
      public string UFD_Reference_Object_CSV { get; set; }
      [DataMember]
      public string UFD_Output_1 { get; set; }
      [DataMember]
      public string UFD_Output_2 { get; set; }
      [DataMember]
      public string UFD_Output_3 { get; set; }
      [DataMember]
      public string UFD_Output_4 { get; set; }
      [DataMember]
      public string UFD_Output_5 { get; set; }
      [DataMember]
      public string UFD_Misc1 { get; set; }
      [DataMember]
      public string UFD_Misc3 { get; set; }
      /// <summary>
      /// Unlike its neighbours, this member has no UFD_ prefix, and it serializes under exactly
      /// this name.
      /// </summary>
      [DataMember]
      public string Restrict_WFL_Button { get; set; }
      [DataMember]
      public string UFD_Mandatory_CSV { get; set; }
      [DataMember]
      public string UFD_PageCycle { get; set; }
      
    }
  /// <summary>
  /// Pairs a stored field name with the text shown for it.
  /// </summary>
  [DataContract]
  public class ucp_IntersectionFields_data
  {
      [DataMember]
      public string Field_Name { get; set; }
      [DataMember]
      public string Display_Name { get; set; }
  }
  /// <summary>
  /// Has the same two-string shape as the intersection-field pair, but its UCIF_ names give
  /// different element names on the wire.
  /// </summary>
  [DataContract]
  public class ucp_Edit_Rights
    {

      [DataMember]
      public string UCIF_Field_Name { get; set; }
      [DataMember]
      public string UCIF_Display_Name { get; set; }
   }
   /// <summary>
   /// One metadata row per field. Sr_No is nullable, and Mandatory, DealEntry and ReadOnly are
   /// strings rather than booleans.
   /// </summary>
   [DataContract]
    public class ucp_meta_data1
    {
       [DataMember]
        public long? Sr_No { get; set; }
       [DataMember]
        public string Display_Name { get; set; }
       [DataMember]
        public string Field_Name { get; set; }
       [DataMember]
        public string Field_PelroRio_Type { get; set; }
       [DataMember]
        public string Mandatory { get; set; }
       [DataMember]
        public string DealEntry { get; set; }

       [DataMember]       
        public string ReadOnly { get; set; }
    }

   /// <summary>
   /// Property names match the columns of SQL Server's sys.objects catalog view, one instance per
   /// object row.
   /// </summary>
   [DataContract]
   public class Function_Name
   {
       [DataMember]
       public long object_id { get; set; }
       [DataMember]
       public string name { get; set; }
       [DataMember]
       public long principal_id { get; set; }
       [DataMember]
       public string schema_id { get; set; }
       [DataMember]
       public long parent_object_id { get; set; }
       [DataMember]
       public string type { get; set; }
       [DataMember]
       public string type_desc { get; set; }
       /// <summary>
       /// These dates are not nullable, so an unset date holds DateTime.MinValue rather than null.
       /// </summary>
       [DataMember]
       public DateTime create_date { get; set; }
       [DataMember]
       public DateTime modify_date { get; set; }
       [DataMember]
       public string is_ms_shipped { get; set; }
       [DataMember]
       public string is_schema_published { get; set; }
   
   }

    [DataContract]
        public class CustomField
    {
         [DataMember]
         public string Display_Name{get;set;} 
         [DataMember]
         public string Field_Name{get;set;}
    }

 /// <summary>
 /// One parameter of a function prototype: its name, an output marker, and type text.
 /// </summary>
 [DataContract]
   public class FunctionName_ProtoType
   {
       [DataMember]
       public string Name { get; set; }
       /// <summary>
       /// A single char. Left unset, it serializes as '\0'.
       /// </summary>
       [DataMember]
       public char is_output { get; set; }
       [DataMember]
       public string datatype { get; set; }
       [DataMember]
       public string typesName { get; set; }
   
   }
 /// <summary>
 /// Carries the same kind of definition as ucp_Function_Definition_data under Function_ names, and
 /// adds container, pointer, circular-field, cache and CSV output members.
 /// </summary>
 [DataContract]
   public class ucp_FunctionDetails_data
 {
     [DataMember]
     public string Function_Scheme { get; set; }
     [DataMember]
     public string Function_TemplateID { get; set; }
     [DataMember]
     public string Function_ID { get; set; }
     [DataMember]
     public string Function_Mode { get; set; }
     [DataMember]
     public string Function_FunctionType { get; set; }
     [DataMember]
     public string Function_ContainerName { get; set; }
     [DataMember]
     public string Function_ClassName { get; set; }
     [DataMember]
     public string Function_FunctionName { get; set; }
     [DataMember]
     public string Function_FunctionOutputForm { get; set; }
     [DataMember]
     public string Function_TabType { get; set; }
     [DataMember]
     public string Function_TabName { get; set; }
     [DataMember]
     public string Function_TargetField { get; set; }
     [DataMember]
     public string Function_ActiveYN { get; set; }
     [DataMember]
     public string Function_ExecutionSeqence { get; set; }
     [DataMember]
     public string Function_CascadeYN { get; set; }
     [DataMember]
     public string Function_CSVInput { get; set; }
     [DataMember]
     public string Function_datatype { get; set; }
     [DataMember]
     public string Function_CSVRefInput { get; set; }
     [DataMember]
     public string Function_Restrict_WFL_Button { get; set; }
     [DataMember]
     public string Function_Execution { get; set; }
     [DataMember]
     public string Function_Description { get; set; }
     [DataMember]
     public string Function_Misc3 { get; set; }
     [DataMember]
     public string Function_Event { get; set; }
     [DataMember]
     public string Function_cacheYN { get; set; }
     [DataMember]
     public string Function_Prototype { get; set; }
     [DataMember]
     public string Function_Pointer { get; set; }
     [DataMember]
     public string Function_CircularField { get; set; }
     [DataMember]
     public string Function_CSVOutput { get; set; }
     /// <summary>
     /// These two keep the UFD_ names, so they serialize under the same element names as in
     /// ucp_Function_Definition_data.
     /// </summary>
     [DataMember]
     public string UFD_Mandatory_CSV { get; set; }
     [DataMember]
     public string UFD_PageCycle { get; set; }
      
      
 }
  /// <summary>
  /// Another field name and display-name pair, kept as its own contract type.
  /// </summary>
  [DataContract]
  public class ucp_information_schema
  {
      [DataMember]
      public string Field_Name { get; set; }
      [DataMember]
      public string Display_Name { get; set; }
  }

 /// <summary>
 /// Links a workflow button's identifier and caption to the workflow name, all as strings.
 /// </summary>
 [DataContract]

     public class FieldForWFL
   {
         [DataMember]
         public string WB_ID { get; set; }
         [DataMember]
         public string WB_Caption { get; set; }
         [DataMember]
         public string WT_Workflow_Name { get; set; }

    }
}
