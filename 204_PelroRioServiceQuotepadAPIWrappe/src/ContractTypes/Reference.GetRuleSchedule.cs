namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetUDFFieldDropdownValues {
        
        private long iEntityIdField;
        
        private bool iEntityIdFieldSpecified;
        
        private long iNoteMasterIdField;
        
        private bool iNoteMasterIdFieldSpecified;
        
        private string sLoginIDField;
        
        public long iEntityId {
            get {
                return this.iEntityIdField;
            }
            set {
                this.iEntityIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iEntityIdSpecified {
            get {
                return this.iEntityIdFieldSpecified;
            }
            set {
                this.iEntityIdFieldSpecified = value;
            }
        }
        
        public long iNoteMasterId {
            get {
                return this.iNoteMasterIdField;
            }
            set {
                this.iNoteMasterIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iNoteMasterIdSpecified {
            get {
                return this.iNoteMasterIdFieldSpecified;
            }
            set {
                this.iNoteMasterIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sLoginID {
            get {
                return this.sLoginIDField;
            }
            set {
                this.sLoginIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetUDFFieldDropdownValuesForUNWIND {
        
        private long iEntityIdField;
        
        private bool iEntityIdFieldSpecified;
        
        private long iNoteMasterIdField;
        
        private bool iNoteMasterIdFieldSpecified;
        
        public long iEntityId {
            get {
                return this.iEntityIdField;
            }
            set {
                this.iEntityIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iEntityIdSpecified {
            get {
                return this.iEntityIdFieldSpecified;
            }
            set {
                this.iEntityIdFieldSpecified = value;
            }
        }
        
        public long iNoteMasterId {
            get {
                return this.iNoteMasterIdField;
            }
            set {
                this.iNoteMasterIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iNoteMasterIdSpecified {
            get {
                return this.iNoteMasterIdFieldSpecified;
            }
            set {
                this.iNoteMasterIdFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetRuleSchedule {
        
        private long iTemplateIdField;
        
        private bool iTemplateIdFieldSpecified;
        
        private string sActionTypeField;
        
        private System.Data.DataTable dtAppTableDataField;
        
        private bool isUserFacingField;
        
        private bool isUserFacingFieldSpecified;
        
        private RuleScheduleDetails[] oEditedScheduleField;
        
        private bool isPackagedScheduleField;
        
        private bool isPackagedScheduleFieldSpecified;
        
        private string sSchedulePackagedCSVField;
        
        private long iEntityIdField;
        
        private bool iEntityIdFieldSpecified;
        
        private string sUCPModeField;
        
        private long iNoteMasterIdField;
        
        private bool iNoteMasterIdFieldSpecified;
        
        private string sUserIDField;
        
        public long iTemplateId {
            get {
                return this.iTemplateIdField;
            }
            set {
                this.iTemplateIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iTemplateIdSpecified {
            get {
                return this.iTemplateIdFieldSpecified;
            }
            set {
                this.iTemplateIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sActionType {
            get {
                return this.sActionTypeField;
            }
            set {
                this.sActionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataTable dtAppTableData {
            get {
                return this.dtAppTableDataField;
            }
            set {
                this.dtAppTableDataField = value;
            }
        }
        
        public bool IsUserFacing {
            get {
                return this.isUserFacingField;
            }
            set {
                this.isUserFacingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUserFacingSpecified {
            get {
                return this.isUserFacingFieldSpecified;
            }
            set {
                this.isUserFacingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
        public RuleScheduleDetails[] oEditedSchedule {
            get {
                return this.oEditedScheduleField;
            }
            set {
                this.oEditedScheduleField = value;
            }
        }
        
        public bool IsPackagedSchedule {
            get {
                return this.isPackagedScheduleField;
            }
            set {
                this.isPackagedScheduleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPackagedScheduleSpecified {
            get {
                return this.isPackagedScheduleFieldSpecified;
            }
            set {
                this.isPackagedScheduleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sSchedulePackagedCSV {
            get {
                return this.sSchedulePackagedCSVField;
            }
            set {
                this.sSchedulePackagedCSVField = value;
            }
        }
        
        public long iEntityId {
            get {
                return this.iEntityIdField;
            }
            set {
                this.iEntityIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iEntityIdSpecified {
            get {
                return this.iEntityIdFieldSpecified;
            }
            set {
                this.iEntityIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUCPMode {
            get {
                return this.sUCPModeField;
            }
            set {
                this.sUCPModeField = value;
            }
        }
        
        public long iNoteMasterId {
            get {
                return this.iNoteMasterIdField;
            }
            set {
                this.iNoteMasterIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iNoteMasterIdSpecified {
            get {
                return this.iNoteMasterIdFieldSpecified;
            }
            set {
                this.iNoteMasterIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUserID {
            get {
                return this.sUserIDField;
            }
            set {
                this.sUserIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetRuleScheduleWrapper {
        
        private long iTemplateIdField;
        
        private bool iTemplateIdFieldSpecified;
        
        private string sActionTypeField;
        
        private UCPAppTablesData[] dtAppTableDataField;
        
        private bool isUserFacingField;
        
        private bool isUserFacingFieldSpecified;
        
        private RuleScheduleDetails[] oEditedScheduleField;
        
        private bool isPackagedScheduleField;
        
        private bool isPackagedScheduleFieldSpecified;
        
        private string sSchedulePackagedCSVField;
        
        private long iEntityIdField;
        
        private bool iEntityIdFieldSpecified;
        
        private string sUCPModeField;
        
        private long iNoteMasterIdField;
        
        private bool iNoteMasterIdFieldSpecified;
        
        private string sUserIDField;
        
        public long iTemplateId {
            get {
                return this.iTemplateIdField;
            }
            set {
                this.iTemplateIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iTemplateIdSpecified {
            get {
                return this.iTemplateIdFieldSpecified;
            }
            set {
                this.iTemplateIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sActionType {
            get {
                return this.sActionTypeField;
            }
            set {
                this.sActionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
        public UCPAppTablesData[] dtAppTableData {
            get {
                return this.dtAppTableDataField;
            }
            set {
                this.dtAppTableDataField = value;
            }
        }
        
        public bool IsUserFacing {
            get {
                return this.isUserFacingField;
            }
            set {
                this.isUserFacingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUserFacingSpecified {
            get {
                return this.isUserFacingFieldSpecified;
            }
            set {
                this.isUserFacingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
        public RuleScheduleDetails[] oEditedSchedule {
            get {
                return this.oEditedScheduleField;
            }
            set {
                this.oEditedScheduleField = value;
            }
        }
        
        public bool IsPackagedSchedule {
            get {
                return this.isPackagedScheduleField;
            }
            set {
                this.isPackagedScheduleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPackagedScheduleSpecified {
            get {
                return this.isPackagedScheduleFieldSpecified;
            }
            set {
                this.isPackagedScheduleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sSchedulePackagedCSV {
            get {
                return this.sSchedulePackagedCSVField;
            }
            set {
                this.sSchedulePackagedCSVField = value;
            }
        }
        
        public long iEntityId {
            get {
                return this.iEntityIdField;
            }
            set {
                this.iEntityIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iEntityIdSpecified {
            get {
                return this.iEntityIdFieldSpecified;
            }
            set {
                this.iEntityIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUCPMode {
            get {
                return this.sUCPModeField;
            }
            set {
                this.sUCPModeField = value;
            }
        }
        
        public long iNoteMasterId {
            get {
                return this.iNoteMasterIdField;
            }
            set {
                this.iNoteMasterIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iNoteMasterIdSpecified {
            get {
                return this.iNoteMasterIdFieldSpecified;
            }
            set {
                this.iNoteMasterIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUserID {
            get {
                return this.sUserIDField;
            }
            set {
                this.sUserIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetProductScheduleWrapper {
        
        private long iTemplateIdField;
        
        private bool iTemplateIdFieldSpecified;
        
        private string sActionTypeField;
        
        private UCPAppTablesData[] dtAppTableDataField;
        
        private bool isUserFacingField;
        
        private bool isUserFacingFieldSpecified;
        
        private ProductScheduleDetails[] oEditedScheduleField;
        
        private bool isPackagedScheduleField;
        
        private bool isPackagedScheduleFieldSpecified;
        
        private string sSchedulePackagedCSVField;
        
        private long iEntityIdField;
        
        private bool iEntityIdFieldSpecified;
        
        private string sUCPModeField;
        
        private long iNoteMasterIdField;
        
        private bool iNoteMasterIdFieldSpecified;
        
        private string sUserIDField;
        
        public long iTemplateId {
            get {
                return this.iTemplateIdField;
            }
            set {
                this.iTemplateIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iTemplateIdSpecified {
            get {
                return this.iTemplateIdFieldSpecified;
            }
            set {
                this.iTemplateIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sActionType {
            get {
                return this.sActionTypeField;
            }
            set {
                this.sActionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
        public UCPAppTablesData[] dtAppTableData {
            get {
                return this.dtAppTableDataField;
            }
            set {
                this.dtAppTableDataField = value;
            }
        }
        
        public bool IsUserFacing {
            get {
                return this.isUserFacingField;
            }
            set {
                this.isUserFacingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUserFacingSpecified {
            get {
                return this.isUserFacingFieldSpecified;
            }
            set {
                this.isUserFacingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
        public ProductScheduleDetails[] oEditedSchedule {
            get {
                return this.oEditedScheduleField;
            }
            set {
                this.oEditedScheduleField = value;
            }
        }
        
        public bool IsPackagedSchedule {
            get {
                return this.isPackagedScheduleField;
            }
            set {
                this.isPackagedScheduleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPackagedScheduleSpecified {
            get {
                return this.isPackagedScheduleFieldSpecified;
            }
            set {
                this.isPackagedScheduleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sSchedulePackagedCSV {
            get {
                return this.sSchedulePackagedCSVField;
            }
            set {
                this.sSchedulePackagedCSVField = value;
            }
        }
        
        public long iEntityId {
            get {
                return this.iEntityIdField;
            }
            set {
                this.iEntityIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iEntityIdSpecified {
            get {
                return this.iEntityIdFieldSpecified;
            }
            set {
                this.iEntityIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUCPMode {
            get {
                return this.sUCPModeField;
            }
            set {
                this.sUCPModeField = value;
            }
        }
        
        public long iNoteMasterId {
            get {
                return this.iNoteMasterIdField;
            }
            set {
                this.iNoteMasterIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iNoteMasterIdSpecified {
            get {
                return this.iNoteMasterIdFieldSpecified;
            }
            set {
                this.iNoteMasterIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUserID {
            get {
                return this.sUserIDField;
            }
            set {
                this.sUserIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetRevisedRuleMasterDetails {
        
        private long iTemplateIdField;
        
        private bool iTemplateIdFieldSpecified;
        
        private string sActionTypeField;
        
        private System.Data.DataTable dtAppTableDataField;
        
        private bool isUserFacingField;
        
        private bool isUserFacingFieldSpecified;
        
        private RuleScheduleDetails[] oEditedScheduleField;
        
        private bool isPackagedScheduleField;
        
        private bool isPackagedScheduleFieldSpecified;
        
        private string sSchedulePackagedCSVField;
        
        private long iEntityIdField;
        
        private bool iEntityIdFieldSpecified;
        
        private string sUCPModeField;
        
        private long iNoteMasterIdField;
        
        private bool iNoteMasterIdFieldSpecified;
        
        private string sUserIDField;
        
        public long iTemplateId {
            get {
                return this.iTemplateIdField;
            }
            set {
                this.iTemplateIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iTemplateIdSpecified {
            get {
                return this.iTemplateIdFieldSpecified;
            }
            set {
                this.iTemplateIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sActionType {
            get {
                return this.sActionTypeField;
            }
            set {
                this.sActionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataTable dtAppTableData {
            get {
                return this.dtAppTableDataField;
            }
            set {
                this.dtAppTableDataField = value;
            }
        }
        
        public bool IsUserFacing {
            get {
                return this.isUserFacingField;
            }
            set {
                this.isUserFacingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUserFacingSpecified {
            get {
                return this.isUserFacingFieldSpecified;
            }
            set {
                this.isUserFacingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
        public RuleScheduleDetails[] oEditedSchedule {
            get {
                return this.oEditedScheduleField;
            }
            set {
                this.oEditedScheduleField = value;
            }
        }
        
        public bool IsPackagedSchedule {
            get {
                return this.isPackagedScheduleField;
            }
            set {
                this.isPackagedScheduleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPackagedScheduleSpecified {
            get {
                return this.isPackagedScheduleFieldSpecified;
            }
            set {
                this.isPackagedScheduleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sSchedulePackagedCSV {
            get {
                return this.sSchedulePackagedCSVField;
            }
            set {
                this.sSchedulePackagedCSVField = value;
            }
        }
        
        public long iEntityId {
            get {
                return this.iEntityIdField;
            }
            set {
                this.iEntityIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iEntityIdSpecified {
            get {
                return this.iEntityIdFieldSpecified;
            }
            set {
                this.iEntityIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUCPMode {
            get {
                return this.sUCPModeField;
            }
            set {
                this.sUCPModeField = value;
            }
        }
        
        public long iNoteMasterId {
            get {
                return this.iNoteMasterIdField;
            }
            set {
                this.iNoteMasterIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iNoteMasterIdSpecified {
            get {
                return this.iNoteMasterIdFieldSpecified;
            }
            set {
                this.iNoteMasterIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUserID {
            get {
                return this.sUserIDField;
            }
            set {
                this.sUserIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetRevisedRuleMasterDetailsResponse {
        
        private System.Data.DataTable getRevisedRuleMasterDetailsResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataTable GetRevisedRuleMasterDetailsResult {
            get {
                return this.getRevisedRuleMasterDetailsResultField;
            }
            set {
                this.getRevisedRuleMasterDetailsResultField = value;
            }
        }
    }
}
