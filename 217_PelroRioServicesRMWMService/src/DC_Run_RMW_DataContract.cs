/*
 * Data contracts for template names, per-field display metadata, filter, sorting, action,
 * data-type, column, export and layout-style records exchanged by the service. Each class is
 * marked [DataContract] and each property [DataMember], so DataContractSerializer writes exactly
 * these properties. It uses their declared names and case, and orders them alphabetically since no
 * Order is set. A member missing from incoming data keeps its default: null for strings, 0 for
 * Int32 and Int64, and DateTime.MinValue for DateTime. The field-metadata classes repeat most
 * RFMD_ properties without sharing a base type, so a property added to one is absent from the
 * others.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMWMService
{
    #region "New   dc_getTemplateName  "
    /// <summary>
    /// Both values are plain strings with no format enforced here; an absent Id reads as null.
    /// </summary>
    [DataContract]
    public class DC_getTemplateName
    {
        [DataMember]
        public String Template_Name { get; set; }
        [DataMember]
        public String Id { get; set; }
    }
    #endregion

    #region "New   dc_getRMWMdata  "
    /// <summary>
    /// Beyond the properties of DC_DB_Save_RMWMetadata, this adds RFMD_UpdatedAt, RFMD_UpdatedBy,
    /// Template_Name, XleftVal and YrightVal, so copying this object into the save contract drops
    /// those five values. RFMD_TemplateId is a String, while the template keys on the filter,
    /// sorting and data-type classes are Int64, so comparisons across them need a conversion.
    /// </summary>
    [DataContract]
    public class DC_getRMWMdata
    {
        [DataMember]
        public String RFMD_Field_Id { get; set; }
        [DataMember]
        public String RFMD_TemplateId { get; set; }
        [DataMember]
        public String RFMD_UserGroup { get; set; }
        [DataMember]
        public String RFMD_Field_Display_Name { get; set; }
        [DataMember]
        public String RFMD_Field_Visible_YN { get; set; }
        [DataMember]
        public String RFMD_ForeColor { get; set; }
        [DataMember]
        public String RFMD_BackColor { get; set; }
        [DataMember]
        public String RFMD_FontWeight { get; set; }
        [DataMember]
        public String RFMD_FontSize { get; set; }
        [DataMember]
        public String RFMD_FontName { get; set; }
        [DataMember]
        public String RFMD_TargetField { get; set; }
        [DataMember]
        public String RFMD_Field_Type { get; set; }
        [DataMember]
        public String RFMD_Field_DataType { get; set; }
        [DataMember]
        public String RFMD_Sourcing_Link { get; set; }
        [DataMember]
        public String RFMD_CSS_Style { get; set; }
        /// <summary>
        /// Held as text here, but DC_GetExportData declares RFMD_UpdatedAt as DateTime, so the
        /// string must be parsed when moving a value between the two.
        /// </summary>
        [DataMember]
        public String RFMD_UpdatedAt { get; set; }
        [DataMember]
        public String RFMD_UpdatedBy { get; set; }
        [DataMember]
        public String Template_Name { get; set; }
        [DataMember]
        public String RFMD_RoundBracketForLabel_YN { get; set; }
        [DataMember]
        public String XleftVal { get; set; }
        [DataMember]
        public String YrightVal { get; set; }
        [DataMember]
        public String RFMD_DesignLabelID { get; set; }
        [DataMember]
        public String RFMD_Image_Path { get; set; }
        [DataMember]
        public String RFMD_Image_Extension { get; set; }
        [DataMember]
        public String RFMD_Image_Data_Field { get; set; }
        [DataMember]
        public String RFMD_BoldNumberBeforeDecimal_YN { get; set; }
        [DataMember]
        public String RFMD_TextAfterData { get; set; }
        [DataMember]
        public String RFMD_Remarks { get; set; }
        [DataMember]
        public String RFMD_VideoSource { get; set; }
        [DataMember]
        public String RFMD_Clickable_YN { get; set; }
        [DataMember]
        public String RFMD_TargetField_Clickable { get; set; }
        [DataMember]
        public String RFMD_Layout { get; set; }
        [DataMember]
        public String RFMD_NumberFormat { get; set; }
        /// <summary>
        /// Cased Rfmd_layout_code here, RFMD_layout_code in DC_DB_Save_RMWMetadata, and
        /// RFMD_Layout_Code in DC_GetExportData and DC_LayoutCode. Data-contract names are
        /// case-sensitive, so these serialize under three different element names and do not bind
        /// to one another.
        /// </summary>
        [DataMember]
        public String Rfmd_layout_code { get; set; }
        [DataMember]
        public String RFMD_MergeCellYN { get; set; }


    }

  
    #endregion

    #region "New   dc_save_RMW_Metadata  "
    /// <summary>
    /// Declares RFMD_DesignLabelID earlier than DC_getRMWMdata does, but with no Order set,
    /// declaration order does not change the serialized order.
    /// </summary>
    [DataContract]
    public class DC_DB_Save_RMWMetadata
    {
        [DataMember]
        public String RFMD_Field_Id { get; set; }
        [DataMember]
        public String RFMD_TemplateId { get; set; }
        [DataMember]
        public String RFMD_UserGroup { get; set; }
        [DataMember]
        public String RFMD_DesignLabelID { get; set; }
        [DataMember]
        public String RFMD_Field_Display_Name { get; set; }
        [DataMember]
        public String RFMD_Field_Visible_YN { get; set; }
        [DataMember]
        public String RFMD_ForeColor { get; set; }
        [DataMember]
        public String RFMD_BackColor { get; set; }
        [DataMember]
        public String RFMD_FontWeight { get; set; }
        [DataMember]
        public String RFMD_FontSize { get; set; }
        [DataMember]
        public String RFMD_FontName { get; set; }
        [DataMember]
        public String RFMD_TargetField { get; set; }
        [DataMember]
        public String RFMD_Field_Type { get; set; }
        [DataMember]
        public String RFMD_Field_DataType { get; set; }
        [DataMember]
        public String RFMD_Sourcing_Link { get; set; }
        [DataMember]
        public String RFMD_CSS_Style { get; set; }
        [DataMember]
        public String RFMD_RoundBracketForLabel_YN { get; set; }
        [DataMember]
        public String RFMD_Image_Path { get; set; }
        [DataMember]
        public String RFMD_Image_Extension { get; set; }
        [DataMember]
        public String RFMD_Image_Data_Field { get; set; }
        [DataMember]
        public String RFMD_BoldNumberBeforeDecimal_YN { get; set; }
        [DataMember]
        public String RFMD_TextAfterData { get; set; }
        [DataMember]
        public String RFMD_Remarks { get; set; }
        [DataMember]
        public String RFMD_VideoSource { get; set; }
        [DataMember]
        public String RFMD_Clickable_YN { get; set; }
        [DataMember]
        public String RFMD_TargetField_Clickable { get; set; }
        [DataMember]
        public String RFMD_Layout { get; set; }
        [DataMember]
        public String RFMD_NumberFormat { get; set; }
        [DataMember]
        public String RFMD_layout_code { get; set; }
        [DataMember]
        public String RFMD_MergeCellYN { get; set; }


    }
    #endregion

    #region "New   dc_getDesignLabelId  "
    /// <summary>
    /// Holds only XleftVal and YrightVal, with the same names and String types as on
    /// DC_getRMWMdata; no identifier travels with them.
    /// </summary>
    [DataContract]
    public class DC_getDesignLabelId
    {
        [DataMember]
        public String XleftVal { get; set; }
        [DataMember]
        public String YrightVal { get; set; }

    }
    #endregion

    #region "New   dc_getTargetFieldId  "
    /// <summary>
    /// Wraps a single string that stays null when absent; any structure inside ColumnMetadata has
    /// to be parsed by the receiver.
    /// </summary>
    [DataContract]
    public class DC_getTargetFieldId
    {
        [DataMember]
        public String ColumnMetadata { get; set; }

    }
    #endregion


    #region "New   dc_getRFMD_Field  "
    /// <summary>
    /// The lower-case misc1 serializes under a different name from the Misc1 on DC_GetCommonData.
    /// </summary>
    [DataContract]
    public class DC_getRFMD_Field
    {
        [DataMember]
        public String misc1 { get; set; }


    }
    #endregion

    #region "New   RMWMSFilter  "
    /// <summary>
    /// The identifiers are Int64, but RFM_Default_Min_Val and RFM_Default_Max_Val are strings. A
    /// numeric range check therefore has to parse them and handle null, and nothing here enforces
    /// min &lt;= max.
    /// </summary>
    [DataContract]
    public class DC_GetRMWFiltersMetadata
    {
        [DataMember]
        public Int64 RFM_ID { get; set; }
        [DataMember]
        public Int64 RFM_Template_ID { get; set; }
        [DataMember]
        public String RFM_Filter_Name { get; set; }
        [DataMember]
        public String RFM_Visible_YN { get; set; }
        [DataMember]
        public String RFM_Target_Field { get; set; }
        [DataMember]
        public String RFM_Display_Name { get; set; }
        [DataMember]
        public String RFM_Target_Function { get; set; }
        [DataMember]
        public String RFM_Search_By { get; set; }
        [DataMember]
        public String RFM_Search_By_ValueField { get; set; }
        [DataMember]
        public String RFM_Comparator { get; set; }
        [DataMember]
        public String RFM_Default_Min_Val { get; set; }
        [DataMember]
        public String RFM_Default_Max_Val { get; set; }
     
    }
    #endregion

    #region "New   RMWMSort  "
    /// <summary>
    /// Same shape as DC_GetRMWCommonSortingMetadata but with RSM_ rather than RCSM_ prefixes, so
    /// the member names differ and neither type binds to the other's serialized data.
    /// </summary>
    [DataContract]
    public class DC_GetRMWSortingMetadata
    {
        [DataMember]
        public Int64 RSM_ID { get; set; }
        [DataMember]
        public Int64 RSM_Template_ID { get; set; }
        [DataMember]
        public String RSM_Sorting_Name { get; set; }
        [DataMember]
        public String RSM_Visible_YN { get; set; }
        [DataMember]
        public String RSM_Target_Field { get; set; }
        [DataMember]
        public String RSM_Display_Name { get; set; }
    }
    #endregion

    #region "New   GetCommonData"
    /// <summary>
    /// An absent Common_Data_ID reads as 0, indistinguishable from an explicit 0.
    /// </summary>
    [DataContract]
    public class DC_GetCommonData
    {
        [DataMember]
        public Int64 Common_Data_ID { get; set; }
        [DataMember]
        public String Data_Value { get; set; }
        [DataMember]
        public String Misc1 { get; set; }

    }
    #endregion
  

    #region "New   dc_RMW_ActionsLinkdata "
    /// <summary>
    /// The key is spelled RAM_ID here but RAM_Id on DC_RMWActionsLinkData. RAM_TemplateID is Int64
    /// here but String there, and the CSS properties have different names. Mapping between the two
    /// classes therefore needs explicit conversion, not name matching.
    /// </summary>
    [DataContract]
    public class DC_GetRMWActionsMetadata
    {
        [DataMember]
        public Int64 RAM_ID { get; set; }
        [DataMember]
        public Int64 RAM_TemplateID { get; set; }
        [DataMember]
        public String RAM_FieldName { get; set; }
        [DataMember]
        public String RAM_DisplayName { get; set; }
        [DataMember]
        public String RAM_TargetField { get; set; }
        [DataMember]
        public String RAM_VisibleYN { get; set; }
        [DataMember]
        public String RAM_CSS_Style { get; set; }
        [DataMember]
        public String RAM_ApplyCssStyleTo { get; set; }
        [DataMember]
        public String RAM_ScreenOpenMode { get; set; }
        [DataMember]
        public String RAM_CSS_StyleTo_TargetField { get; set; }
        [DataMember]
        public String RAM_Layout_Code { get; set; }
        [DataMember]
        public String RAM_DataType { get; set; }
        [DataMember]
        public String RAM_NumberFormat { get; set; }
        [DataMember]
        public String RAM_UserAccess { get; set; }
        [DataMember]
        public String RAM_QueueAccess { get; set; }

    }

    #endregion
 
    #region "New   GetAdditionalDataTypes "
    /// <summary>
    /// RADT_DisplayPriority is an Int64 defaulting to 0, so an entry whose priority was never sent
    /// looks the same as one sent as 0.
    /// </summary>
    [DataContract]
    public class DC_GetRMWAdditionalDataTypes
    {
        [DataMember]
        public Int64 RADT_ID { get; set; }
        [DataMember]
        public Int64 RADT_TemplateId { get; set; }
        [DataMember]
        public String RADT_DataType { get; set; }
        [DataMember]
        public String RADT_SubDataType { get; set; }
        [DataMember]
        public String RADT_SourceData { get; set; }
        [DataMember]
        public String RADT_CSS_Style { get; set; }
        [DataMember]
        public Int64 RADT_DisplayPriority { get; set; }
     
    }

    #endregion
 
    #region "New   DC_GetRMWMetaDataColumns"
    /// <summary>
    /// RMWM_Id is Int32, unlike the Int64 keys on the filter, sorting, action and data-type
    /// classes, so it cannot hold an id above 2,147,483,647.
    /// </summary>
    [DataContract]
    public class DC_GetRMWMetaDataColumns
    {
        [DataMember]
        public Int32 RMWM_Id { get; set; }
        [DataMember]
        public String RMWM_ColumnHeader { get; set; }
        [DataMember]
        public String RMWM_DBColumnHeader { get; set; }
        [DataMember]
        public String RMWM_Visibility { get; set; }

    }
    #endregion

    #region "New  DC_RMW_ExportData "
    /// <summary>
    /// Has no RFMD_Field_Id and no RFMD_NumberFormat, so both are lost when field metadata is
    /// copied into it. RFMD_UpdatedAt is a non-nullable DateTime that reads as DateTime.MinValue
    /// when absent.
    /// </summary>
    [DataContract]
    public class DC_GetExportData
    {
        [DataMember]
        public String RFMD_TemplateId { get; set; }
        [DataMember]
        public String RFMD_UserGroup { get; set; }
        [DataMember]
        public String RFMD_DesignLabelID { get; set; }
        [DataMember]
        public String RFMD_Field_Display_Name { get; set; }
        [DataMember]
        public String RFMD_Field_Visible_YN { get; set; }
        [DataMember]
        public String RFMD_ForeColor { get; set; }
        [DataMember]
        public String RFMD_BackColor { get; set; }
        [DataMember]
        public String RFMD_FontWeight { get; set; }
        [DataMember]
        public String RFMD_FontSize { get; set; }
        [DataMember]
        public String RFMD_FontName { get; set; }
        [DataMember]
        public String RFMD_TargetField { get; set; }
        [DataMember]
        public DateTime RFMD_UpdatedAt { get; set; }
        [DataMember]
        public String RFMD_UpdatedBy { get; set; }
        [DataMember]
        public String RFMD_Field_Type { get; set; }
        [DataMember]
        public String RFMD_Field_DataType { get; set; }
        [DataMember]
        public String RFMD_Sourcing_Link { get; set; }
        [DataMember]
        public String RFMD_CSS_Style { get; set; }

        [DataMember]
        public String RFMD_BoldNumberBeforeDecimal_YN { get; set; }
        [DataMember]
        public String RFMD_RoundBracketForLabel_YN { get; set; }

        [DataMember]
        public String RFMD_TextAfterData { get; set; }



        [DataMember]
        public String RFMD_Image_Path { get; set; }
        [DataMember]
        public String RFMD_Image_Extension { get; set; }
        [DataMember]
        public String RFMD_Image_Data_Field { get; set; }
        [DataMember]
        public String RFMD_VideoSource { get; set; }
        [DataMember]
        public String RFMD_Clickable_YN { get; set; }
        [DataMember]
        public String RFMD_TargetField_Clickable { get; set; }
        [DataMember]
        public String RFMD_Layout { get; set; }
        [DataMember]
        public String RFMD_Remarks { get; set; }
        [DataMember]
        public String RFMD_Layout_Code { get; set; }
        [DataMember]
        public String RFMD_MergeCellYN { get; set; }

    }
    #endregion

    #region  "New DC_TargetFieldValues "
    /// <summary>
    /// Despite its plural name, TargetFieldValues is a single String, so several values can only
    /// travel packed inside it.
    /// </summary>
    [DataContract]
    public class DC_TargetFieldValues
    {
        [DataMember]
        public String TargetFieldValues { get; set; }


    }
    #endregion

    #region  "New DC_GetRMW_Common_FiltersMetadata  "
    /// <summary>
    /// Mirrors DC_GetRMWFiltersMetadata under RCFM_ names but has no comparator or default min and
    /// max values, so this class cannot carry those settings.
    /// </summary>
    [DataContract]
    public class DC_GetRMW_Common_FiltersMetadata
    {
        [DataMember]
        public Int64 RCFM_ID { get; set; }
        [DataMember]
        public Int64 RCFM_Template_ID { get; set; }
        [DataMember]
        public String RCFM_Filter_Name { get; set; }
        [DataMember]
        public String RCFM_Visible_YN { get; set; }
        [DataMember]
        public String RCFM_Target_Field { get; set; }
        [DataMember]
        public String RCFM_Display_Name { get; set; }
        [DataMember]
        public String RCFM_Target_Function { get; set; }
        [DataMember]
        public String RCFM_Search_By { get; set; }
        [DataMember]
        public String RCFM_Search_By_ValueField { get; set; }
    }
    #endregion

    #region "New  DC_GetRMWCommonSortingMetadata  "
    /// <summary>
    /// Ids here are Int64 and default to 0 when absent; see DC_GetRMWSortingMetadata for the
    /// parallel RSM_ shape.
    /// </summary>
    [DataContract]
    public class DC_GetRMWCommonSortingMetadata
    {
        [DataMember]
        public Int64 RCSM_ID { get; set; }
        [DataMember]
        public Int64 RCSM_Template_ID { get; set; }
        [DataMember]
        public String RCSM_Sorting_Name { get; set; }
        [DataMember]
        public String RCSM_Visible_YN { get; set; }
        [DataMember]
        public String RCSM_Target_Field { get; set; }
        [DataMember]
        public String RCSM_Display_Name { get; set; }

    }
    #endregion

    #region "New   dc_LayoutCode  "
    /// <summary>
    /// Single-string wrapper whose RFMD_Layout_Code matches the casing in DC_GetExportData, not the
    /// casing in DC_getRMWMdata or the save contract.
    /// </summary>
    [DataContract]
    public class DC_LayoutCode
    {
        [DataMember]
        public String RFMD_Layout_Code { get; set; }


    }
    #endregion

    #region "New   dc_LayoutStyle;  "
    /// <summary>
    /// Every property here is a string, including RLSM_Id and RLSM_Template_ID, so comparing them
    /// with the Int64 template keys on the filter, sorting and action classes needs conversion.
    /// RLSM_Layout_Code is yet another name for the layout code.
    /// </summary>
    [DataContract]
    public class DC_LayoutStyle
    {
        [DataMember]
        public String RLSM_Id { get; set; }
        [DataMember]
        public String RLSM_Template_ID { get; set; }
        [DataMember]
        public String RLSM_Layout_Code { get; set; }
        [DataMember]
        public String RLSM_Display_Header { get; set; }
        [DataMember]
        public String RLSM_Display_Row_Separator { get; set; }
        [DataMember]
        public String RLSM_CSS_Style { get; set; }
       

    }
    #endregion
}
