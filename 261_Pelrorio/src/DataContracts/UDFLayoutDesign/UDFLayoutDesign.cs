/*
 * Data contracts that exchange lookup lists and configuration rows: combo entries, workflow
 * buttons and queues, function definitions attached to templates, queue-to-button mappings,
 * product, scheme and template links, layout sizing settings, zones and event buttons. The classes
 * hold no logic; their public members are serialized by DataContractSerializer. Members without an
 * Order value are written in name order, not declaration order. The classes that set Order with
 * IsRequired = true make deserialization fail when one of those elements is absent. System.Data is
 * imported for the DbType enum used in the parameter contract.
 */
using System.Data;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class FieldForDefaultCombo
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string ID { get; set; }
    }

    [DataContract]
    public class GetIntersectionFieldName
    {
        [DataMember]
        public string CT_IntersectionField { get; set; }
    }

    [DataContract]
    public class DC_Get_QueueNameWorkflow
    {
        [DataMember]
        public string WT_Workflow_Type_ID { get; set; }
        [DataMember]
        public string wtm_title { get; set; }
        [DataMember]
        public string QM_ID { get; set; }
        [DataMember]
        public string QM_Name { get; set; }
        [DataMember]
        public string TYPE { get; set; }
    }

    [DataContract]
    public class ucp_layoudesign_testDTO
    {
        [DataMember]
        public string Param_Name { get; set; }

        [DataMember]
        public string Param_Value { get; set; }

        [DataMember]
        public DbType Param_BDType { get; set; }
    }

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
        public string Function_Event { get; set; }

        [DataMember]
        public string Function_cacheYN { get; set; }

        [DataMember]
        public string Function_Prototype { get; set; }

        [DataMember]
        public string Function_Misc3 { get; set; }

        [DataMember]
        public string Function_Pointer { get; set; }

        [DataMember]
        public string Function_CircularField { get; set; }

        [DataMember]
        public string Function_CSVOutput { get; set; }

        [DataMember]
        public string UFD_Parameter_CSV { get; set; }

        [DataMember]
        public string UFD_SampleRequest { get; set; }

        [DataMember]
        public string UFD_SampleResponse { get; set; }

        [DataMember]
        public string Function_OverrideEditRightsYN { get; set; }

        [DataMember]
        public string UFD_Mandatory_CSV { get; set; }

        [DataMember]
        public string ScheduleCode { get; set; }

        [DataMember]
        public string UFD_PageCycle { get; set; }

    }

    public class EQCDetails
    {
        [DataMember]
        public string Field_Name { get; set; }

        [DataMember]
        public string Display_Name { get; set; }
    }

    [DataContract]
    public class FieldForWFL
    {
        [DataMember]
        public string WB_ID { get; set; }
        [DataMember]
        public string WB_Caption { get; set; }
        [DataMember]
        public string WT_Workflow_Name { get; set; }
        [DataMember]
        public string WB_Workflow_Type_Code { get; set; }
        [DataMember]
        public string WB_Workflow_Type_ID { get; set; }

        [DataMember]
        public string WT_Hedging_Type { get; set; }

        [DataMember]
        public string WB_Code { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string WTM_Code { get; set; }
    }
    [DataContract]
    public class IntersectionFieldMaster_DTO
    {

        [DataMember]
        public string UCIF_Field_Name { get; set; }
        [DataMember]
        public string UCIF_Display_Name { get; set; }

        [DataMember]
        public string UCIF_Active_YN { get; set; }

        [DataMember]
        public string UCIF_Misc1 { get; set; }

        [DataMember]
        public string UCIF_Misc2 { get; set; }

    }

    [DataContract]
    public class QueueButtonMapping_DTO
    {

        [DataMember]
        public string QBM_ID { get; set; }

        [DataMember]
        public string Sr_no { get; set; }

        [DataMember]
        public string Button { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string UCIF_Field_Name { get; set; }

        [DataMember]
        public string UCIF_Display_Name { get; set; }

        [DataMember]
        public string QM_Name { get; set; }

        [DataMember]
        public string QBM_Queue_ID { get; set; }

        [DataMember]
        public string QBM_ButtonName { get; set; }

        [DataMember]
        public string QBM_TabName { get; set; }

        [DataMember]
        public string QBM_Template_ID { get; set; }

        [DataMember]
        public string QBM_Created_By { get; set; }

        [DataMember]
        public string QBM_Created_At { get; set; }

        [DataMember]
        public string QBM_Active_YN { get; set; }

        [DataMember]
        public string QBM_INVisible { get; set; }

        [DataMember]
        public string QBM_ReadOnly { get; set; }

        [DataMember]
        public string QBM_Misc1 { get; set; }

        [DataMember]
        public string QBM_Misc2 { get; set; }

        [DataMember]
        public string QBM_Misc3 { get; set; }

        [DataMember]
        public string QBM_Misc4 { get; set; }

        [DataMember]
        public string QBM_Misc5 { get; set; }

        [DataMember]
        public string ButtonName { get; set; }

        [DataMember]
        public string TabName { get; set; }
    }

    [DataContract]
    public class Product_Scheme_Template_Data
    {
        [DataMember]
        public int Product_Id { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Scheme_Code { get; set; }

        [DataMember]
        public string Scheme_Name { get; set; }

        [DataMember]
        public int ST_Template_ID { get; set; }

        [DataMember]
        public string Template_Name { get; set; }

        [DataMember]
        public string Scheme_Alias { get; set; }

        [DataMember]
        public string Template_Code { get; set; }

    }

    [DataContract]
    public class CurrencyFields
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Field_Name { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string Display_Name { get; set; }
    }

    [DataContract]
    public class Apptable_Column
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string AppTable_Column { get; set; }
    }

    [DataContract]
    public class ActionClass
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int TEM_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string TEM_LongName { get; set; }
    }

    [DataContract]
    public class RuleLevel
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Data_Value { get; set; }
    }

    [DataContract]
    public class UCP_Details
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string TableName { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string Data { get; set; }
    }

    [DataContract]
    public class UCP_ApplicationLayout_Mapping_Data
    {
        [DataMember]
        public string Application_Type { get; set; }

        [DataMember]
        public int ColSize { get; set; }

        [DataMember]
        public int RowSize { get; set; }

        [DataMember]
        public int UDF_ColSize { get; set; }

        [DataMember]
        public int UDF_RowSize { get; set; }

        [DataMember]
        public int ColumnWidth { get; set; }

        [DataMember]
        public string Orientation { get; set; }

        [DataMember]
        public string BorderVisibility { get; set; }

        [DataMember]
        public int LabelWidth { get; set; }

        [DataMember]
        public string ShowPricingGrid { get; set; }

        [DataMember]
        public string HideEmptyFields { get; set; }

        [DataMember]
        public string Tab_Orientation { get; set; }

        [DataMember]
        public string PricingMode { get; set; }

        [DataMember]
        public string TabSeqMode { get; set; }

        [DataMember]
        public string DealEntryControlsVisibility { get; set; }

        [DataMember]
        public string FreshInputStyle { get; set; }
    }

    [DataContract]
    public class GetZoneMaster
    {
        [DataMember]
        public long ULZM_ID { get; set; }

        [DataMember]
        public long ULZM_Layout_Mapping_ID { get; set; }

        [DataMember]
        public long ULZM_Template_Id { get; set; }

        [DataMember]
        public string ULZM_Zone_Code { get; set; }

        [DataMember]
        public string ULZM_Zone_Title { get; set; }

        [DataMember]
        public string ULZM_Start_Index { get; set; }

        [DataMember]
        public string ULZM_End_Index { get; set; }

        [DataMember]
        public string ULZM_ActiveYN { get; set; }

        [DataMember]
        public string ULZM_Zone_Visibility { get; set; }

        [DataMember]
        public string ULZM_ExpandedState { get; set; }
    }
    [DataContract]
    public class EventsDropdown
    {
        [DataMember]
        public string ButtonCode { get; set; }

        [DataMember]
        public string ButtonName { get; set; }

        [DataMember]
        public string ButtonType { get; set; }
    }
    [DataContract]
    public class GetTemplateApplID
    {
        [DataMember]
        public string Template_Id { get; set; }

        [DataMember]
        public string Application_Type { get; set; }

        [DataMember]
        public string LayoutStyle { get; set; }
    }
}
