/*
 * Property-bag classes that carry field display settings, row and column values and action-link
 * records between service layers. None has behaviour, so each value is whatever the caller or
 * deserializer set, and unset strings and arrays stay null while numbers stay 0.
 * DC_RMWMSRowColumnData bundles row and column strings with arrays of DC_RMWMetadataFields and
 * DC_RMWActionsLinkData, and DC_RMWDataOutput pairs one string with an array of
 * DC_RMWActionsDataOutput. A reader therefore walks from those containers into the element types.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMWMService
{
    #region "New   dc_RMWMetadataFields  "
    /// <summary>
    /// Every setting here is a String, including FieldVisibleYN, so nothing is checked or parsed on
    /// the way in; consumers must handle null and unexpected text themselves.
    /// </summary>
    public class DC_RMWMetadataFields
    {
        [DataMember]
        public String FieldDisplayId { get; set; }
        [DataMember]
        public String Template_Code { get; set; }
        [DataMember]
        public String FieldDisplayName { get; set; }
        [DataMember]
        public String FieldVisibleYN { get; set; }
        [DataMember]
        public String DesignLabelID { get; set; }
        [DataMember]
        public String FieldStyle { get; set; }
      
    }

    #endregion

    #region "New   dc_RMWRowColumnData  "
    public class DC_RMWRowColumnData
    {
        [DataMember]
        public String Rows { get; set; }
        [DataMember]
        public String Columns { get; set; }
    }
    #endregion
    #region "New   dc_RMWMSRowColumnData  "
    /// <summary>
    /// Both arrays stay null, not empty, when a sender omits them, so code iterating fieldData or
    /// actionLinkData must check for null first.
    /// </summary>
    public class DC_RMWMSRowColumnData
    {
        [DataMember]
        public String Rows { get; set; }
        [DataMember]
        public String Columns { get; set; }
        [DataMember]
        public DC_RMWMetadataFields[] fieldData { get; set; }
        [DataMember]
        public DC_RMWActionsLinkData[] actionLinkData { get; set; }

    }
    #endregion

    #region "New   dc_RMWSFieldData  "
    /// <summary>
    /// Repeats FieldDisplayId, DesignLabelID and FieldStyle from DC_RMWMetadataFields without
    /// sharing a base type, so renaming or retyping one of them does not carry over to this class.
    /// </summary>
    public class DC_RMWSFieldData
    {
        [DataMember]
        public String FieldDisplayId { get; set; }
        [DataMember]
        public String DesignLabelID { get; set; }
        [DataMember]
        public String FieldStyle { get; set; }

    }
    #endregion

    #region "New   dc_ActionsInfoFieldCommonData  "
    /// <summary>
    /// Both values are Int32, so nothing above 2,147,483,647 can be held.
    /// </summary>
    public class DC_ActionsInfoFieldCommonData
    {
        [DataMember]
        public Int32 ActionsLinkData { get; set; }
        [DataMember]
        public Int32 InfoFieldData { get; set; }

    }
    #endregion

    #region "New   dc_RMWActionsLinkCommonData  "
    public class DC_RMWActionsLinkCommonData
    {
        [DataMember]
        public String Misc1 { get; set; }
        [DataMember]
        public Int64 RAM_Id { get; set; }
       
    }
    #endregion

    #region "dc_RMWActionsLinkData"
    /// <summary>
    /// The Int64 RAM_Id also appears on DC_RMWActionsLinkCommonData, DC_RMWActionsLinkID,
    /// DC_RMWActionsData and DC_RMWActionsDataOutput, and it is the one property all five share.
    /// </summary>
    public class DC_RMWActionsLinkData
    {
        [DataMember]
        public Int64 RAM_Id { get; set; }
        [DataMember]
        public String RAM_VisibleYN { get; set; }
        [DataMember]
        public String RAM_TargetField { get; set; }
        [DataMember]
        public String DisplayName { get; set; }
        [DataMember]
        public String RAM_FieldName { get; set; }
        [DataMember]
        public String RAM_DisplayFieldCssStyle { get; set; }
        [DataMember]
        public String RAM_TargetFieldCSSStyle { get; set; }
        [DataMember]
        public String RAM_ScreenOpenMode { get; set; }
        [DataMember]
        public String RAM_TemplateID { get; set; }
        [DataMember]
        public String LayoutCode { get; set; }
        [DataMember]
        public String RAM_DataType { get; set; }
        [DataMember]
        public String RAM_NumberFormat { get; set; }
        [DataMember]
        public String RAM_FieldPosition { get; set; }

    }
    #endregion
    #region "dc_RMWActionsLinkData_ID"
    public class DC_RMWActionsLinkID
    {
        [DataMember]
        public Int64 RAM_Id { get; set; }


    }
    #endregion

    #region "dc_RMWActionsData"
    public class DC_RMWActionsData
    {
        [DataMember]
        public Int64 RAM_Id { get; set; }
        [DataMember]
        public String RAM_FieldName { get; set; }
        [DataMember]
        public String RAM_FieldPosition { get; set; }

    }
    #endregion

    #region "dc_RMWActionsData_Output"
    /// <summary>
    /// Has the same three properties as DC_RMWActionsData plus RAM_DisplayName, which stays null
    /// when an instance is filled only from a DC_RMWActionsData.
    /// </summary>
    public class DC_RMWActionsDataOutput
    {
        [DataMember]
        public Int64 RAM_Id { get; set; }
        [DataMember]
        public String RAM_FieldName { get; set; }
        [DataMember]
        public String RAM_FieldPosition { get; set; }
        [DataMember]
        public String RAM_DisplayName { get; set; }

    }
    #endregion

    #region "dc_RMWData_Output"
    /// <summary>
    /// fieldDataOutput is one string rather than a typed array, so the receiver must parse any
    /// structure it holds.
    /// </summary>
    public class DC_RMWDataOutput
    {
        [DataMember]
        public String fieldDataOutput { get; set; }
        [DataMember]
        public DC_RMWActionsDataOutput[] ActionsDataOutput { get; set; }
      

    }
    #endregion

}
