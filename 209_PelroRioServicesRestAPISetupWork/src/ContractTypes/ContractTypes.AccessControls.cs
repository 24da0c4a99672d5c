namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute("FirstAccessDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class FirstAccessDetail {
        
        private long fAC_Access_Type_IDField;
        
        private bool fAC_Access_Type_IDFieldSpecified;
        
        private string fAC_ActionField;
        
        private long fAC_Checker_idField;
        
        private bool fAC_Checker_idFieldSpecified;
        
        private string fAC_Created_AtField;
        
        private string fAC_Created_ByField;
        
        private string fAC_Deleted_AtField;
        
        private string fAC_Deleted_ByField;
        
        private string fAC_Deleted_YNField;
        
        private long fAC_IDField;
        
        private bool fAC_IDFieldSpecified;
        
        private string fAC_Login_GroupField;
        
        private string fAC_Rejected_AtField;
        
        private string fAC_Rejected_ByField;
        
        private string fAC_Rejected_YNField;
        
        private string fAC_Requested_ByField;
        
        private string fAC_Verified_AtField;
        
        private string fAC_Verified_ByField;
        
        private string fAC_Verified_YNField;
        
        private int fAC_WTM_idField;
        
        private bool fAC_WTM_idFieldSpecified;
        
        private long rowIdField;
        
        private bool rowIdFieldSpecified;
        
        /// <remarks/>
        public long FAC_Access_Type_ID {
            get {
                return this.fAC_Access_Type_IDField;
            }
            set {
                this.fAC_Access_Type_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_Access_Type_IDSpecified {
            get {
                return this.fAC_Access_Type_IDFieldSpecified;
            }
            set {
                this.fAC_Access_Type_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Action {
            get {
                return this.fAC_ActionField;
            }
            set {
                this.fAC_ActionField = value;
            }
        }
        
        /// <remarks/>
        public long FAC_Checker_id {
            get {
                return this.fAC_Checker_idField;
            }
            set {
                this.fAC_Checker_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_Checker_idSpecified {
            get {
                return this.fAC_Checker_idFieldSpecified;
            }
            set {
                this.fAC_Checker_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Created_At {
            get {
                return this.fAC_Created_AtField;
            }
            set {
                this.fAC_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Created_By {
            get {
                return this.fAC_Created_ByField;
            }
            set {
                this.fAC_Created_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Deleted_At {
            get {
                return this.fAC_Deleted_AtField;
            }
            set {
                this.fAC_Deleted_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Deleted_By {
            get {
                return this.fAC_Deleted_ByField;
            }
            set {
                this.fAC_Deleted_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Deleted_YN {
            get {
                return this.fAC_Deleted_YNField;
            }
            set {
                this.fAC_Deleted_YNField = value;
            }
        }
        
        /// <remarks/>
        public long FAC_ID {
            get {
                return this.fAC_IDField;
            }
            set {
                this.fAC_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_IDSpecified {
            get {
                return this.fAC_IDFieldSpecified;
            }
            set {
                this.fAC_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Login_Group {
            get {
                return this.fAC_Login_GroupField;
            }
            set {
                this.fAC_Login_GroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Rejected_At {
            get {
                return this.fAC_Rejected_AtField;
            }
            set {
                this.fAC_Rejected_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Rejected_By {
            get {
                return this.fAC_Rejected_ByField;
            }
            set {
                this.fAC_Rejected_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Rejected_YN {
            get {
                return this.fAC_Rejected_YNField;
            }
            set {
                this.fAC_Rejected_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Requested_By {
            get {
                return this.fAC_Requested_ByField;
            }
            set {
                this.fAC_Requested_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Verified_At {
            get {
                return this.fAC_Verified_AtField;
            }
            set {
                this.fAC_Verified_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Verified_By {
            get {
                return this.fAC_Verified_ByField;
            }
            set {
                this.fAC_Verified_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Verified_YN {
            get {
                return this.fAC_Verified_YNField;
            }
            set {
                this.fAC_Verified_YNField = value;
            }
        }
        
        /// <remarks/>
        public int FAC_WTM_id {
            get {
                return this.fAC_WTM_idField;
            }
            set {
                this.fAC_WTM_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_WTM_idSpecified {
            get {
                return this.fAC_WTM_idFieldSpecified;
            }
            set {
                this.fAC_WTM_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long RowId {
            get {
                return this.rowIdField;
            }
            set {
                this.rowIdField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfFirstAccessDetail_Checker", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfFirstAccessDetail_Checker {
        
        private FirstAccessDetail_Checker[] firstAccessDetail_CheckerField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FirstAccessDetail_Checker", IsNullable=true)]
        public FirstAccessDetail_Checker[] FirstAccessDetail_Checker {
            get {
                return this.firstAccessDetail_CheckerField;
            }
            set {
                this.firstAccessDetail_CheckerField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute("FirstAccessDetail_Checker", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class FirstAccessDetail_Checker {
        
        private string aT_CODEField;
        
        private long fAC_Access_Type_IDField;
        
        private bool fAC_Access_Type_IDFieldSpecified;
        
        private string fAC_ActionField;
        
        private long fAC_Checker_idField;
        
        private bool fAC_Checker_idFieldSpecified;
        
        private string fAC_Created_AtField;
        
        private string fAC_Created_ByField;
        
        private string fAC_Deleted_AtField;
        
        private string fAC_Deleted_ByField;
        
        private string fAC_Deleted_YNField;
        
        private long fAC_IDField;
        
        private bool fAC_IDFieldSpecified;
        
        private string fAC_Login_GroupField;
        
        private string fAC_Rejected_AtField;
        
        private string fAC_Rejected_ByField;
        
        private string fAC_Rejected_YNField;
        
        private string fAC_Requested_ByField;
        
        private string fAC_Verified_AtField;
        
        private string fAC_Verified_ByField;
        
        private string fAC_Verified_YNField;
        
        private int fAC_WTM_idField;
        
        private bool fAC_WTM_idFieldSpecified;
        
        private long rowIdField;
        
        private bool rowIdFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_CODE {
            get {
                return this.aT_CODEField;
            }
            set {
                this.aT_CODEField = value;
            }
        }
        
        /// <remarks/>
        public long FAC_Access_Type_ID {
            get {
                return this.fAC_Access_Type_IDField;
            }
            set {
                this.fAC_Access_Type_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_Access_Type_IDSpecified {
            get {
                return this.fAC_Access_Type_IDFieldSpecified;
            }
            set {
                this.fAC_Access_Type_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Action {
            get {
                return this.fAC_ActionField;
            }
            set {
                this.fAC_ActionField = value;
            }
        }
        
        /// <remarks/>
        public long FAC_Checker_id {
            get {
                return this.fAC_Checker_idField;
            }
            set {
                this.fAC_Checker_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_Checker_idSpecified {
            get {
                return this.fAC_Checker_idFieldSpecified;
            }
            set {
                this.fAC_Checker_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Created_At {
            get {
                return this.fAC_Created_AtField;
            }
            set {
                this.fAC_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Created_By {
            get {
                return this.fAC_Created_ByField;
            }
            set {
                this.fAC_Created_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Deleted_At {
            get {
                return this.fAC_Deleted_AtField;
            }
            set {
                this.fAC_Deleted_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Deleted_By {
            get {
                return this.fAC_Deleted_ByField;
            }
            set {
                this.fAC_Deleted_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Deleted_YN {
            get {
                return this.fAC_Deleted_YNField;
            }
            set {
                this.fAC_Deleted_YNField = value;
            }
        }
        
        /// <remarks/>
        public long FAC_ID {
            get {
                return this.fAC_IDField;
            }
            set {
                this.fAC_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_IDSpecified {
            get {
                return this.fAC_IDFieldSpecified;
            }
            set {
                this.fAC_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Login_Group {
            get {
                return this.fAC_Login_GroupField;
            }
            set {
                this.fAC_Login_GroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Rejected_At {
            get {
                return this.fAC_Rejected_AtField;
            }
            set {
                this.fAC_Rejected_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Rejected_By {
            get {
                return this.fAC_Rejected_ByField;
            }
            set {
                this.fAC_Rejected_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Rejected_YN {
            get {
                return this.fAC_Rejected_YNField;
            }
            set {
                this.fAC_Rejected_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Requested_By {
            get {
                return this.fAC_Requested_ByField;
            }
            set {
                this.fAC_Requested_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Verified_At {
            get {
                return this.fAC_Verified_AtField;
            }
            set {
                this.fAC_Verified_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Verified_By {
            get {
                return this.fAC_Verified_ByField;
            }
            set {
                this.fAC_Verified_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Verified_YN {
            get {
                return this.fAC_Verified_YNField;
            }
            set {
                this.fAC_Verified_YNField = value;
            }
        }
        
        /// <remarks/>
        public int FAC_WTM_id {
            get {
                return this.fAC_WTM_idField;
            }
            set {
                this.fAC_WTM_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_WTM_idSpecified {
            get {
                return this.fAC_WTM_idFieldSpecified;
            }
            set {
                this.fAC_WTM_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long RowId {
            get {
                return this.rowIdField;
            }
            set {
                this.rowIdField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfFirstAccessControl", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfFirstAccessControl {
        
        private FirstAccessControl[] firstAccessControlField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FirstAccessControl", IsNullable=true)]
        public FirstAccessControl[] FirstAccessControl {
            get {
                return this.firstAccessControlField;
            }
            set {
                this.firstAccessControlField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute("FirstAccessControl", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class FirstAccessControl {
        
        private string fAC_Access_Type_IDField;
        
        private string fAC_ActionField;
        
        private long fAC_Checker_idField;
        
        private bool fAC_Checker_idFieldSpecified;
        
        private string fAC_CreatedByField;
        
        private string fAC_Deleted_YNField;
        
        private string fAC_IDField;
        
        private string fAC_Rejected_YNField;
        
        private string fAC_User_GroupField;
        
        private string fAC_Verified_YNField;
        
        private string fAC_WTIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Access_Type_ID {
            get {
                return this.fAC_Access_Type_IDField;
            }
            set {
                this.fAC_Access_Type_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Action {
            get {
                return this.fAC_ActionField;
            }
            set {
                this.fAC_ActionField = value;
            }
        }
        
        /// <remarks/>
        public long FAC_Checker_id {
            get {
                return this.fAC_Checker_idField;
            }
            set {
                this.fAC_Checker_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_Checker_idSpecified {
            get {
                return this.fAC_Checker_idFieldSpecified;
            }
            set {
                this.fAC_Checker_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_CreatedBy {
            get {
                return this.fAC_CreatedByField;
            }
            set {
                this.fAC_CreatedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Deleted_YN {
            get {
                return this.fAC_Deleted_YNField;
            }
            set {
                this.fAC_Deleted_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_ID {
            get {
                return this.fAC_IDField;
            }
            set {
                this.fAC_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Rejected_YN {
            get {
                return this.fAC_Rejected_YNField;
            }
            set {
                this.fAC_Rejected_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_User_Group {
            get {
                return this.fAC_User_GroupField;
            }
            set {
                this.fAC_User_GroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Verified_YN {
            get {
                return this.fAC_Verified_YNField;
            }
            set {
                this.fAC_Verified_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_WTID {
            get {
                return this.fAC_WTIDField;
            }
            set {
                this.fAC_WTIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfSecondAccessDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfSecondAccessDetail {
        
        private SecondAccessDetail[] secondAccessDetailField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SecondAccessDetail", IsNullable=true)]
        public SecondAccessDetail[] SecondAccessDetail {
            get {
                return this.secondAccessDetailField;
            }
            set {
                this.secondAccessDetailField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute("SecondAccessDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class SecondAccessDetail {
        
        private long rowIdField;
        
        private bool rowIdFieldSpecified;
        
        private long sAC_Access_Type_IDField;
        
        private bool sAC_Access_Type_IDFieldSpecified;
        
        private string sAC_BranchField;
        
        private string sAC_Created_AtField;
        
        private string sAC_Created_ByField;
        
        private string sAC_CurrencyField;
        
        private long sAC_IDField;
        
        private bool sAC_IDFieldSpecified;
        
        private string sAC_Login_GroupField;
        
        private string sAC_Lower_limitField;
        
        private long sAC_RCA_idField;
        
        private bool sAC_RCA_idFieldSpecified;
        
        private string sAC_Upper_limitField;
        
        private string sAC_WTM_IdField;
        
        /// <remarks/>
        public long RowId {
            get {
                return this.rowIdField;
            }
            set {
                this.rowIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RowIdSpecified {
            get {
                return this.rowIdFieldSpecified;
            }
            set {
                this.rowIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long SAC_Access_Type_ID {
            get {
                return this.sAC_Access_Type_IDField;
            }
            set {
                this.sAC_Access_Type_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SAC_Access_Type_IDSpecified {
            get {
                return this.sAC_Access_Type_IDFieldSpecified;
            }
            set {
                this.sAC_Access_Type_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_Branch {
            get {
                return this.sAC_BranchField;
            }
            set {
                this.sAC_BranchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_Created_At {
            get {
                return this.sAC_Created_AtField;
            }
            set {
                this.sAC_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_Created_By {
            get {
                return this.sAC_Created_ByField;
            }
            set {
                this.sAC_Created_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_Currency {
            get {
                return this.sAC_CurrencyField;
            }
            set {
                this.sAC_CurrencyField = value;
            }
        }
        
        /// <remarks/>
        public long SAC_ID {
            get {
                return this.sAC_IDField;
            }
            set {
                this.sAC_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SAC_IDSpecified {
            get {
                return this.sAC_IDFieldSpecified;
            }
            set {
                this.sAC_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_Login_Group {
            get {
                return this.sAC_Login_GroupField;
            }
            set {
                this.sAC_Login_GroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_Lower_limit {
            get {
                return this.sAC_Lower_limitField;
            }
            set {
                this.sAC_Lower_limitField = value;
            }
        }
        
        /// <remarks/>
        public long SAC_RCA_id {
            get {
                return this.sAC_RCA_idField;
            }
            set {
                this.sAC_RCA_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SAC_RCA_idSpecified {
            get {
                return this.sAC_RCA_idFieldSpecified;
            }
            set {
                this.sAC_RCA_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_Upper_limit {
            get {
                return this.sAC_Upper_limitField;
            }
            set {
                this.sAC_Upper_limitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_WTM_Id {
            get {
                return this.sAC_WTM_IdField;
            }
            set {
                this.sAC_WTM_IdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfSecondAccessControl", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfSecondAccessControl {
        
        private SecondAccessControl[] secondAccessControlField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SecondAccessControl", IsNullable=true)]
        public SecondAccessControl[] SecondAccessControl {
            get {
                return this.secondAccessControlField;
            }
            set {
                this.secondAccessControlField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute("SecondAccessControl", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class SecondAccessControl {
        
        private string sAC_Access_Type_IDField;
        
        private string sAC_BranchField;
        
        private string sAC_CreatedByField;
        
        private string sAC_CurrencyField;
        
        private string sAC_IDField;
        
        private string sAC_Login_GroupField;
        
        private string sAC_Lower_LimitField;
        
        private string sAC_RCAIDField;
        
        private string sAC_Upper_LimitField;
        
        private string sAC_WTIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_Access_Type_ID {
            get {
                return this.sAC_Access_Type_IDField;
            }
            set {
                this.sAC_Access_Type_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_Branch {
            get {
                return this.sAC_BranchField;
            }
            set {
                this.sAC_BranchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_CreatedBy {
            get {
                return this.sAC_CreatedByField;
            }
            set {
                this.sAC_CreatedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_Currency {
            get {
                return this.sAC_CurrencyField;
            }
            set {
                this.sAC_CurrencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_ID {
            get {
                return this.sAC_IDField;
            }
            set {
                this.sAC_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_Login_Group {
            get {
                return this.sAC_Login_GroupField;
            }
            set {
                this.sAC_Login_GroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_Lower_Limit {
            get {
                return this.sAC_Lower_LimitField;
            }
            set {
                this.sAC_Lower_LimitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_RCAID {
            get {
                return this.sAC_RCAIDField;
            }
            set {
                this.sAC_RCAIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_Upper_Limit {
            get {
                return this.sAC_Upper_LimitField;
            }
            set {
                this.sAC_Upper_LimitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SAC_WTID {
            get {
                return this.sAC_WTIDField;
            }
            set {
                this.sAC_WTIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfFourthAccessDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfFourthAccessDetail {
        
        private FourthAccessDetail[] fourthAccessDetailField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FourthAccessDetail", IsNullable=true)]
        public FourthAccessDetail[] FourthAccessDetail {
            get {
                return this.fourthAccessDetailField;
            }
            set {
                this.fourthAccessDetailField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute("FourthAccessDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class FourthAccessDetail {
        
        private long idField;
        
        private bool idFieldSpecified;
        
        private long rowIdField;
        
        private bool rowIdFieldSpecified;
        
        private string u_IdField;
        
        private string u_iD_MappedField;
        
        /// <remarks/>
        public long ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long RowId {
            get {
                return this.rowIdField;
            }
            set {
                this.rowIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RowIdSpecified {
            get {
                return this.rowIdFieldSpecified;
            }
            set {
                this.rowIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string U_Id {
            get {
                return this.u_IdField;
            }
            set {
                this.u_IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string U_iD_Mapped {
            get {
                return this.u_iD_MappedField;
            }
            set {
                this.u_iD_MappedField = value;
            }
        }
    }
}
