namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public partial class Filter {
        
        private string allEntityField;

        private bool bAllField;
        
        private bool bAllFieldSpecified;
        
        private bool bShowBothField;
        
        private bool bShowBothFieldSpecified;
        
        private bool bShowParentTokenField;
        
        private bool bShowParentTokenFieldSpecified;
        
        private double lEntity_IdField;
        
        private bool lEntity_IdFieldSpecified;
        
        private long parentTokenIdField;
        
        private bool parentTokenIdFieldSpecified;
        
        private string sBackSucessQueueField;
        
        private string sBookField;
        
        private string sCustomerIdField;
        
        private string sEventField;
        
        private string sFromDateField;
        
        private string sProductIdField;
        
        private string sProduct_CodeField;
        
        private string sProduct_Doc_TypeField;
        
        private string sQueueIdField;
        
        private string sRmField;
        
        private string sSchemeField;
        
        private string sScheme_CodeField;
        
        private string sTemplateIdField;
        
        private string sToDateField;
        
        private string sTokenToSearchField;
        
        private string sWorkFlowTypeField;
        
        private string sWorkFlowTypeIdField;
        
        private string sWorkflowSuperTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string allEntity {
            get {
                return this.allEntityField;
            }
            set {
                this.allEntityField = value;
            }
        }
        
        public bool bAll {
            get {
                return this.bAllField;
            }
            set {
                this.bAllField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bAllSpecified {
            get {
                return this.bAllFieldSpecified;
            }
            set {
                this.bAllFieldSpecified = value;
            }
        }
        
        public bool bShowBoth {
            get {
                return this.bShowBothField;
            }
            set {
                this.bShowBothField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bShowBothSpecified {
            get {
                return this.bShowBothFieldSpecified;
            }
            set {
                this.bShowBothFieldSpecified = value;
            }
        }
        
        public bool bShowParentToken {
            get {
                return this.bShowParentTokenField;
            }
            set {
                this.bShowParentTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bShowParentTokenSpecified {
            get {
                return this.bShowParentTokenFieldSpecified;
            }
            set {
                this.bShowParentTokenFieldSpecified = value;
            }
        }
        
        public double lEntity_Id {
            get {
                return this.lEntity_IdField;
            }
            set {
                this.lEntity_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lEntity_IdSpecified {
            get {
                return this.lEntity_IdFieldSpecified;
            }
            set {
                this.lEntity_IdFieldSpecified = value;
            }
        }
        
        public long parentTokenId {
            get {
                return this.parentTokenIdField;
            }
            set {
                this.parentTokenIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parentTokenIdSpecified {
            get {
                return this.parentTokenIdFieldSpecified;
            }
            set {
                this.parentTokenIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sBackSucessQueue {
            get {
                return this.sBackSucessQueueField;
            }
            set {
                this.sBackSucessQueueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sBook {
            get {
                return this.sBookField;
            }
            set {
                this.sBookField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sCustomerId {
            get {
                return this.sCustomerIdField;
            }
            set {
                this.sCustomerIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sEvent {
            get {
                return this.sEventField;
            }
            set {
                this.sEventField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sFromDate {
            get {
                return this.sFromDateField;
            }
            set {
                this.sFromDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sProductId {
            get {
                return this.sProductIdField;
            }
            set {
                this.sProductIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sProduct_Code {
            get {
                return this.sProduct_CodeField;
            }
            set {
                this.sProduct_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sProduct_Doc_Type {
            get {
                return this.sProduct_Doc_TypeField;
            }
            set {
                this.sProduct_Doc_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sQueueId {
            get {
                return this.sQueueIdField;
            }
            set {
                this.sQueueIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sRm {
            get {
                return this.sRmField;
            }
            set {
                this.sRmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sScheme {
            get {
                return this.sSchemeField;
            }
            set {
                this.sSchemeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sScheme_Code {
            get {
                return this.sScheme_CodeField;
            }
            set {
                this.sScheme_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sTemplateId {
            get {
                return this.sTemplateIdField;
            }
            set {
                this.sTemplateIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sToDate {
            get {
                return this.sToDateField;
            }
            set {
                this.sToDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sTokenToSearch {
            get {
                return this.sTokenToSearchField;
            }
            set {
                this.sTokenToSearchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sWorkFlowType {
            get {
                return this.sWorkFlowTypeField;
            }
            set {
                this.sWorkFlowTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sWorkFlowTypeId {
            get {
                return this.sWorkFlowTypeIdField;
            }
            set {
                this.sWorkFlowTypeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sWorkflowSuperType {
            get {
                return this.sWorkflowSuperTypeField;
            }
            set {
                this.sWorkflowSuperTypeField = value;
            }
        }
    }
}
