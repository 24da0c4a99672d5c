namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfUsergrp {
        
        private Usergrp[] usergrpField;
        
        [System.Xml.Serialization.XmlElementAttribute("Usergrp", IsNullable=true)]
        public Usergrp[] Usergrp {
            get {
                return this.usergrpField;
            }
            set {
                this.usergrpField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class Usergrp {
        
        private string usersField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Users {
            get {
                return this.usersField;
            }
            set {
                this.usersField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfTemplateDetail {
        
        private TemplateDetail[] templateDetailField;
        
        [System.Xml.Serialization.XmlElementAttribute("TemplateDetail", IsNullable=true)]
        public TemplateDetail[] TemplateDetail {
            get {
                return this.templateDetailField;
            }
            set {
                this.templateDetailField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class TemplateDetail {
        
        private string template_NameField;
        
        private long template_idField;
        
        private bool template_idFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Name {
            get {
                return this.template_NameField;
            }
            set {
                this.template_NameField = value;
            }
        }
        
        public long Template_id {
            get {
                return this.template_idField;
            }
            set {
                this.template_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Template_idSpecified {
            get {
                return this.template_idFieldSpecified;
            }
            set {
                this.template_idFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfWFLTempMap {
        
        private WFLTempMap[] wFLTempMapField;
        
        [System.Xml.Serialization.XmlElementAttribute("WFLTempMap", IsNullable=true)]
        public WFLTempMap[] WFLTempMap {
            get {
                return this.wFLTempMapField;
            }
            set {
                this.wFLTempMapField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class WFLTempMap {
        
        private string wT_ActionField;
        
        private long wT_Checker_idField;
        
        private bool wT_Checker_idFieldSpecified;
        
        private string wT_Created_AtField;
        
        private string wT_Created_ByField;
        
        private string wT_Deleted_AtField;
        
        private string wT_Deleted_ByField;
        
        private string wT_Deleted_YNField;
        
        private string wT_Hedging_TypeField;
        
        private long wT_IDField;
        
        private bool wT_IDFieldSpecified;
        
        private string wT_Rejected_AtField;
        
        private string wT_Rejected_ByField;
        
        private string wT_Rejected_YNField;
        
        private string wT_Requested_ByField;
        
        private long wT_Template_IDField;
        
        private bool wT_Template_IDFieldSpecified;
        
        private string wT_Template_NameField;
        
        private string wT_Verified_AtField;
        
        private string wT_Verified_ByField;
        
        private string wT_Verified_YNField;
        
        private string wT_Workflow_NameField;
        
        private long wT_Workflow_Type_IDField;
        
        private bool wT_Workflow_Type_IDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Action {
            get {
                return this.wT_ActionField;
            }
            set {
                this.wT_ActionField = value;
            }
        }
        
        public long WT_Checker_id {
            get {
                return this.wT_Checker_idField;
            }
            set {
                this.wT_Checker_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WT_Checker_idSpecified {
            get {
                return this.wT_Checker_idFieldSpecified;
            }
            set {
                this.wT_Checker_idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Created_At {
            get {
                return this.wT_Created_AtField;
            }
            set {
                this.wT_Created_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Created_By {
            get {
                return this.wT_Created_ByField;
            }
            set {
                this.wT_Created_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Deleted_At {
            get {
                return this.wT_Deleted_AtField;
            }
            set {
                this.wT_Deleted_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Deleted_By {
            get {
                return this.wT_Deleted_ByField;
            }
            set {
                this.wT_Deleted_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Deleted_YN {
            get {
                return this.wT_Deleted_YNField;
            }
            set {
                this.wT_Deleted_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Hedging_Type {
            get {
                return this.wT_Hedging_TypeField;
            }
            set {
                this.wT_Hedging_TypeField = value;
            }
        }
        
        public long WT_ID {
            get {
                return this.wT_IDField;
            }
            set {
                this.wT_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WT_IDSpecified {
            get {
                return this.wT_IDFieldSpecified;
            }
            set {
                this.wT_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Rejected_At {
            get {
                return this.wT_Rejected_AtField;
            }
            set {
                this.wT_Rejected_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Rejected_By {
            get {
                return this.wT_Rejected_ByField;
            }
            set {
                this.wT_Rejected_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Rejected_YN {
            get {
                return this.wT_Rejected_YNField;
            }
            set {
                this.wT_Rejected_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Requested_By {
            get {
                return this.wT_Requested_ByField;
            }
            set {
                this.wT_Requested_ByField = value;
            }
        }
        
        public long WT_Template_ID {
            get {
                return this.wT_Template_IDField;
            }
            set {
                this.wT_Template_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WT_Template_IDSpecified {
            get {
                return this.wT_Template_IDFieldSpecified;
            }
            set {
                this.wT_Template_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Template_Name {
            get {
                return this.wT_Template_NameField;
            }
            set {
                this.wT_Template_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Verified_At {
            get {
                return this.wT_Verified_AtField;
            }
            set {
                this.wT_Verified_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Verified_By {
            get {
                return this.wT_Verified_ByField;
            }
            set {
                this.wT_Verified_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Verified_YN {
            get {
                return this.wT_Verified_YNField;
            }
            set {
                this.wT_Verified_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WT_Workflow_Name {
            get {
                return this.wT_Workflow_NameField;
            }
            set {
                this.wT_Workflow_NameField = value;
            }
        }
        
        public long WT_Workflow_Type_ID {
            get {
                return this.wT_Workflow_Type_IDField;
            }
            set {
                this.wT_Workflow_Type_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WT_Workflow_Type_IDSpecified {
            get {
                return this.wT_Workflow_Type_IDFieldSpecified;
            }
            set {
                this.wT_Workflow_Type_IDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfAccessDetail {
        
        private AccessDetail[] accessDetailField;
        
        [System.Xml.Serialization.XmlElementAttribute("AccessDetail", IsNullable=true)]
        public AccessDetail[] AccessDetail {
            get {
                return this.accessDetailField;
            }
            set {
                this.accessDetailField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class AccessDetail {
        
        private string aT_ActionField;
        
        private long aT_Checker_idField;
        
        private bool aT_Checker_idFieldSpecified;
        
        private string aT_CodeField;
        
        private string aT_CreatedByField;
        
        private string aT_CretedAtField;
        
        private string aT_LongNameField;
        
        private string aT_Rejected_AtField;
        
        private string aT_Rejected_ByField;
        
        private string aT_Rejected_YNField;
        
        private string aT_Requested_ByField;
        
        private string aT_Verified_AtField;
        
        private string aT_Verified_ByField;
        
        private string aT_Verified_YNField;
        
        private long aT_idField;
        
        private bool aT_idFieldSpecified;
        
        private long rowIdField;
        
        private bool rowIdFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Action {
            get {
                return this.aT_ActionField;
            }
            set {
                this.aT_ActionField = value;
            }
        }
        
        public long AT_Checker_id {
            get {
                return this.aT_Checker_idField;
            }
            set {
                this.aT_Checker_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AT_Checker_idSpecified {
            get {
                return this.aT_Checker_idFieldSpecified;
            }
            set {
                this.aT_Checker_idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Code {
            get {
                return this.aT_CodeField;
            }
            set {
                this.aT_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_CreatedBy {
            get {
                return this.aT_CreatedByField;
            }
            set {
                this.aT_CreatedByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_CretedAt {
            get {
                return this.aT_CretedAtField;
            }
            set {
                this.aT_CretedAtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_LongName {
            get {
                return this.aT_LongNameField;
            }
            set {
                this.aT_LongNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Rejected_At {
            get {
                return this.aT_Rejected_AtField;
            }
            set {
                this.aT_Rejected_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Rejected_By {
            get {
                return this.aT_Rejected_ByField;
            }
            set {
                this.aT_Rejected_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Rejected_YN {
            get {
                return this.aT_Rejected_YNField;
            }
            set {
                this.aT_Rejected_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Requested_By {
            get {
                return this.aT_Requested_ByField;
            }
            set {
                this.aT_Requested_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Verified_At {
            get {
                return this.aT_Verified_AtField;
            }
            set {
                this.aT_Verified_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Verified_By {
            get {
                return this.aT_Verified_ByField;
            }
            set {
                this.aT_Verified_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Verified_YN {
            get {
                return this.aT_Verified_YNField;
            }
            set {
                this.aT_Verified_YNField = value;
            }
        }
        
        public long AT_id {
            get {
                return this.aT_idField;
            }
            set {
                this.aT_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AT_idSpecified {
            get {
                return this.aT_idFieldSpecified;
            }
            set {
                this.aT_idFieldSpecified = value;
            }
        }
        
        public long RowId {
            get {
                return this.rowIdField;
            }
            set {
                this.rowIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RowIdSpecified {
            get {
                return this.rowIdFieldSpecified;
            }
            set {
                this.rowIdFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfAccessDetail_Checker {
        
        private AccessDetail_Checker[] accessDetail_CheckerField;
        
        [System.Xml.Serialization.XmlElementAttribute("AccessDetail_Checker", IsNullable=true)]
        public AccessDetail_Checker[] AccessDetail_Checker {
            get {
                return this.accessDetail_CheckerField;
            }
            set {
                this.accessDetail_CheckerField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class AccessDetail_Checker {
        
        private string aT_ActionField;
        
        private long aT_Checker_idField;
        
        private bool aT_Checker_idFieldSpecified;
        
        private string aT_CodeField;
        
        private string aT_CreatedByField;
        
        private string aT_CretedAtField;
        
        private string aT_LongNameField;
        
        private string aT_Rejected_AtField;
        
        private string aT_Rejected_ByField;
        
        private string aT_Rejected_YNField;
        
        private string aT_Requested_ByField;
        
        private string aT_Verified_AtField;
        
        private string aT_Verified_ByField;
        
        private string aT_Verified_YNField;
        
        private long aT_idField;
        
        private bool aT_idFieldSpecified;
        
        private long rowIdField;
        
        private bool rowIdFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Action {
            get {
                return this.aT_ActionField;
            }
            set {
                this.aT_ActionField = value;
            }
        }
        
        public long AT_Checker_id {
            get {
                return this.aT_Checker_idField;
            }
            set {
                this.aT_Checker_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AT_Checker_idSpecified {
            get {
                return this.aT_Checker_idFieldSpecified;
            }
            set {
                this.aT_Checker_idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Code {
            get {
                return this.aT_CodeField;
            }
            set {
                this.aT_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_CreatedBy {
            get {
                return this.aT_CreatedByField;
            }
            set {
                this.aT_CreatedByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_CretedAt {
            get {
                return this.aT_CretedAtField;
            }
            set {
                this.aT_CretedAtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_LongName {
            get {
                return this.aT_LongNameField;
            }
            set {
                this.aT_LongNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Rejected_At {
            get {
                return this.aT_Rejected_AtField;
            }
            set {
                this.aT_Rejected_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Rejected_By {
            get {
                return this.aT_Rejected_ByField;
            }
            set {
                this.aT_Rejected_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Rejected_YN {
            get {
                return this.aT_Rejected_YNField;
            }
            set {
                this.aT_Rejected_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Requested_By {
            get {
                return this.aT_Requested_ByField;
            }
            set {
                this.aT_Requested_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Verified_At {
            get {
                return this.aT_Verified_AtField;
            }
            set {
                this.aT_Verified_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Verified_By {
            get {
                return this.aT_Verified_ByField;
            }
            set {
                this.aT_Verified_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Verified_YN {
            get {
                return this.aT_Verified_YNField;
            }
            set {
                this.aT_Verified_YNField = value;
            }
        }
        
        public long AT_id {
            get {
                return this.aT_idField;
            }
            set {
                this.aT_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AT_idSpecified {
            get {
                return this.aT_idFieldSpecified;
            }
            set {
                this.aT_idFieldSpecified = value;
            }
        }
        
        public long RowId {
            get {
                return this.rowIdField;
            }
            set {
                this.rowIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RowIdSpecified {
            get {
                return this.rowIdFieldSpecified;
            }
            set {
                this.rowIdFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfAccessType {
        
        private AccessType[] accessTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("AccessType", IsNullable=true)]
        public AccessType[] AccessType {
            get {
                return this.accessTypeField;
            }
            set {
                this.accessTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class AccessType {
        
        private string aT_ActionField;
        
        private string aT_Checker_idField;
        
        private string aT_CodeField;
        
        private string aT_CreatedByField;
        
        private long aT_IDField;
        
        private bool aT_IDFieldSpecified;
        
        private string aT_LongNameField;
        
        private string aT_Verified_YNField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Action {
            get {
                return this.aT_ActionField;
            }
            set {
                this.aT_ActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Checker_id {
            get {
                return this.aT_Checker_idField;
            }
            set {
                this.aT_Checker_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Code {
            get {
                return this.aT_CodeField;
            }
            set {
                this.aT_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_CreatedBy {
            get {
                return this.aT_CreatedByField;
            }
            set {
                this.aT_CreatedByField = value;
            }
        }
        
        public long AT_ID {
            get {
                return this.aT_IDField;
            }
            set {
                this.aT_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AT_IDSpecified {
            get {
                return this.aT_IDFieldSpecified;
            }
            set {
                this.aT_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_LongName {
            get {
                return this.aT_LongNameField;
            }
            set {
                this.aT_LongNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Verified_YN {
            get {
                return this.aT_Verified_YNField;
            }
            set {
                this.aT_Verified_YNField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfFirstAccessDetail {
        
        private FirstAccessDetail[] firstAccessDetailField;
        
        [System.Xml.Serialization.XmlElementAttribute("FirstAccessDetail", IsNullable=true)]
        public FirstAccessDetail[] FirstAccessDetail {
            get {
                return this.firstAccessDetailField;
            }
            set {
                this.firstAccessDetailField = value;
            }
        }
    }
}
