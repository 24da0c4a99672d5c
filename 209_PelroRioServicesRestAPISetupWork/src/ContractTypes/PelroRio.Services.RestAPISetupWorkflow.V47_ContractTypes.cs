namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class Setup_rpt_Workflow_Actions_Time_Stamp {
        
        private string timeStampField;
        
        private string refIdField;
        
        private string loginIdField;
        
        private string actionTypeField;
        
        private string queueNameField;
        
        private string workflowNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RefId {
            get {
                return this.refIdField;
            }
            set {
                this.refIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginId {
            get {
                return this.loginIdField;
            }
            set {
                this.loginIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ActionType {
            get {
                return this.actionTypeField;
            }
            set {
                this.actionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QueueName {
            get {
                return this.queueNameField;
            }
            set {
                this.queueNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WorkflowName {
            get {
                return this.workflowNameField;
            }
            set {
                this.workflowNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfQueue_ID_Name_Combo {
        
        private Queue_ID_Name_Combo[] queue_ID_Name_ComboField;
        
        [System.Xml.Serialization.XmlElementAttribute("Queue_ID_Name_Combo", IsNullable=true)]
        public Queue_ID_Name_Combo[] Queue_ID_Name_Combo {
            get {
                return this.queue_ID_Name_ComboField;
            }
            set {
                this.queue_ID_Name_ComboField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class Queue_ID_Name_Combo {
        
        private int qM_IDField;
        
        private bool qM_IDFieldSpecified;
        
        private string qM_NameField;
        
        public int QM_ID {
            get {
                return this.qM_IDField;
            }
            set {
                this.qM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_IDSpecified {
            get {
                return this.qM_IDFieldSpecified;
            }
            set {
                this.qM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Name {
            get {
                return this.qM_NameField;
            }
            set {
                this.qM_NameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfDC_Logins {
        
        private DC_Logins[] dC_LoginsField;
        
        [System.Xml.Serialization.XmlElementAttribute("DC_Logins", IsNullable=true)]
        public DC_Logins[] DC_Logins {
            get {
                return this.dC_LoginsField;
            }
            set {
                this.dC_LoginsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class DC_Logins {
        
        private string loginIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginId {
            get {
                return this.loginIdField;
            }
            set {
                this.loginIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class QueueDensityInputDC {
        
        private string fromField;
        
        private string timeQuantumField;
        
        private string toField;
        
        private string userField;
        
        private int wTM_IDField;
        
        private bool wTM_IDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string From {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TimeQuantum {
            get {
                return this.timeQuantumField;
            }
            set {
                this.timeQuantumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string To {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
        
        public int WTM_ID {
            get {
                return this.wTM_IDField;
            }
            set {
                this.wTM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WTM_IDSpecified {
            get {
                return this.wTM_IDFieldSpecified;
            }
            set {
                this.wTM_IDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfQueueDensityDC {
        
        private QueueDensityDC[] queueDensityDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("QueueDensityDC", IsNullable=true)]
        public QueueDensityDC[] QueueDensityDC {
            get {
                return this.queueDensityDCField;
            }
            set {
                this.queueDensityDCField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class QueueDensityDC {
        
        private int qS_IDField;
        
        private bool qS_IDFieldSpecified;
        
        private int quantumWiseCountField;
        
        private bool quantumWiseCountFieldSpecified;
        
        private string queueNameField;
        
        private string tS_TimeStampField;
        
        private string timePeriodField;
        
        private short timeValuesToPlotField;
        
        private bool timeValuesToPlotFieldSpecified;
        
        public int QS_ID {
            get {
                return this.qS_IDField;
            }
            set {
                this.qS_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QS_IDSpecified {
            get {
                return this.qS_IDFieldSpecified;
            }
            set {
                this.qS_IDFieldSpecified = value;
            }
        }
        
        public int QuantumWiseCount {
            get {
                return this.quantumWiseCountField;
            }
            set {
                this.quantumWiseCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantumWiseCountSpecified {
            get {
                return this.quantumWiseCountFieldSpecified;
            }
            set {
                this.quantumWiseCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QueueName {
            get {
                return this.queueNameField;
            }
            set {
                this.queueNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TS_TimeStamp {
            get {
                return this.tS_TimeStampField;
            }
            set {
                this.tS_TimeStampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TimePeriod {
            get {
                return this.timePeriodField;
            }
            set {
                this.timePeriodField = value;
            }
        }
        
        public short TimeValuesToPlot {
            get {
                return this.timeValuesToPlotField;
            }
            set {
                this.timeValuesToPlotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeValuesToPlotSpecified {
            get {
                return this.timeValuesToPlotFieldSpecified;
            }
            set {
                this.timeValuesToPlotFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfAllProducts {
        
        private AllProducts[] allProductsField;
        
        [System.Xml.Serialization.XmlElementAttribute("AllProducts", IsNullable=true)]
        public AllProducts[] AllProducts {
            get {
                return this.allProductsField;
            }
            set {
                this.allProductsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class AllProducts {
        
        private string product_IdField;
        
        private string scheme_CodeField;
        
        private string template_CodeField;
        
        private string template_IDField;
        
        private string template_NameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Id {
            get {
                return this.product_IdField;
            }
            set {
                this.product_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Scheme_Code {
            get {
                return this.scheme_CodeField;
            }
            set {
                this.scheme_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Code {
            get {
                return this.template_CodeField;
            }
            set {
                this.template_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_ID {
            get {
                return this.template_IDField;
            }
            set {
                this.template_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Name {
            get {
                return this.template_NameField;
            }
            set {
                this.template_NameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfUserAccessLogDC {
        
        private UserAccessLogDC[] userAccessLogDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("UserAccessLogDC", IsNullable=true)]
        public UserAccessLogDC[] UserAccessLogDC {
            get {
                return this.userAccessLogDCField;
            }
            set {
                this.userAccessLogDCField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class UserAccessLogDC {
        
        private string action_AtField;
        
        private int uAL_ID1Field;
        
        private bool uAL_ID1FieldSpecified;
        
        private int uAL_ID2Field;
        
        private bool uAL_ID2FieldSpecified;
        
        private string uAL_ID3Field;
        
        private string uAL_ID4Field;
        
        private string user_IDField;
        
        private string colourField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Action_At {
            get {
                return this.action_AtField;
            }
            set {
                this.action_AtField = value;
            }
        }
        
        public int UAL_ID1 {
            get {
                return this.uAL_ID1Field;
            }
            set {
                this.uAL_ID1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UAL_ID1Specified {
            get {
                return this.uAL_ID1FieldSpecified;
            }
            set {
                this.uAL_ID1FieldSpecified = value;
            }
        }
        
        public int UAL_ID2 {
            get {
                return this.uAL_ID2Field;
            }
            set {
                this.uAL_ID2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UAL_ID2Specified {
            get {
                return this.uAL_ID2FieldSpecified;
            }
            set {
                this.uAL_ID2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UAL_ID3 {
            get {
                return this.uAL_ID3Field;
            }
            set {
                this.uAL_ID3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UAL_ID4 {
            get {
                return this.uAL_ID4Field;
            }
            set {
                this.uAL_ID4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string User_ID {
            get {
                return this.user_IDField;
            }
            set {
                this.user_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfWFTransactionLog {
        
        private WFTransactionLog[] wFTransactionLogField;
        
        [System.Xml.Serialization.XmlElementAttribute("WFTransactionLog", IsNullable=true)]
        public WFTransactionLog[] WFTransactionLog {
            get {
                return this.wFTransactionLogField;
            }
            set {
                this.wFTransactionLogField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class WFTransactionLog {
        
        private string note_Asset_ClassField;
        
        private int tI_IDField;
        
        private bool tI_IDFieldSpecified;
        
        private string colourField;
        
        private string noteMasterIDField;
        
        private int queueIDField;
        
        private bool queueIDFieldSpecified;
        
        private string queueNameField;
        
        private string ts_lastModifiedField;
        
        private int workflowIDField;
        
        private bool workflowIDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Asset_Class {
            get {
                return this.note_Asset_ClassField;
            }
            set {
                this.note_Asset_ClassField = value;
            }
        }
        
        public int TI_ID {
            get {
                return this.tI_IDField;
            }
            set {
                this.tI_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TI_IDSpecified {
            get {
                return this.tI_IDFieldSpecified;
            }
            set {
                this.tI_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string noteMasterID {
            get {
                return this.noteMasterIDField;
            }
            set {
                this.noteMasterIDField = value;
            }
        }
        
        public int queueID {
            get {
                return this.queueIDField;
            }
            set {
                this.queueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool queueIDSpecified {
            get {
                return this.queueIDFieldSpecified;
            }
            set {
                this.queueIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string queueName {
            get {
                return this.queueNameField;
            }
            set {
                this.queueNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ts_lastModified {
            get {
                return this.ts_lastModifiedField;
            }
            set {
                this.ts_lastModifiedField = value;
            }
        }
        
        public int workflowID {
            get {
                return this.workflowIDField;
            }
            set {
                this.workflowIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool workflowIDSpecified {
            get {
                return this.workflowIDFieldSpecified;
            }
            set {
                this.workflowIDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class WorkflowObjectMapping {
        
        private int totalRowCountField;
        
        private bool totalRowCountFieldSpecified;
        
        private int totalColCountField;
        
        private bool totalColCountFieldSpecified;
        
        private MappingObject[] rowsField;
        
        private MappingObject[] columnsField;
        
        private bool isLastRowSetField;
        
        private bool isLastRowSetFieldSpecified;
        
        private bool isLastColSetField;
        
        private bool isLastColSetFieldSpecified;
        
        private string gridRepresentationField;
        
        private bool isRequestSuccessfullField;
        
        private bool isRequestSuccessfullFieldSpecified;
        
        private string reasonForFailueField;
        
        public int TotalRowCount {
            get {
                return this.totalRowCountField;
            }
            set {
                this.totalRowCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalRowCountSpecified {
            get {
                return this.totalRowCountFieldSpecified;
            }
            set {
                this.totalRowCountFieldSpecified = value;
            }
        }
        
        public int TotalColCount {
            get {
                return this.totalColCountField;
            }
            set {
                this.totalColCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalColCountSpecified {
            get {
                return this.totalColCountFieldSpecified;
            }
            set {
                this.totalColCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public MappingObject[] Rows {
            get {
                return this.rowsField;
            }
            set {
                this.rowsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public MappingObject[] Columns {
            get {
                return this.columnsField;
            }
            set {
                this.columnsField = value;
            }
        }
        
        public bool IsLastRowSet {
            get {
                return this.isLastRowSetField;
            }
            set {
                this.isLastRowSetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsLastRowSetSpecified {
            get {
                return this.isLastRowSetFieldSpecified;
            }
            set {
                this.isLastRowSetFieldSpecified = value;
            }
        }
        
        public bool IsLastColSet {
            get {
                return this.isLastColSetField;
            }
            set {
                this.isLastColSetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsLastColSetSpecified {
            get {
                return this.isLastColSetFieldSpecified;
            }
            set {
                this.isLastColSetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GridRepresentation {
            get {
                return this.gridRepresentationField;
            }
            set {
                this.gridRepresentationField = value;
            }
        }
        
        public bool IsRequestSuccessfull {
            get {
                return this.isRequestSuccessfullField;
            }
            set {
                this.isRequestSuccessfullField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsRequestSuccessfullSpecified {
            get {
                return this.isRequestSuccessfullFieldSpecified;
            }
            set {
                this.isRequestSuccessfullFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ReasonForFailue {
            get {
                return this.reasonForFailueField;
            }
            set {
                this.reasonForFailueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class MappingObject {
        
        private string codeField;
        
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfMappingObject {
        
        private MappingObject[] mappingObjectField;
        
        [System.Xml.Serialization.XmlElementAttribute("MappingObject", IsNullable=true)]
        public MappingObject[] MappingObject {
            get {
                return this.mappingObjectField;
            }
            set {
                this.mappingObjectField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfMAPLEContractGetData {
        
        private MAPLEContractGetData[] mAPLEContractGetDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("MAPLEContractGetData", IsNullable=true)]
        public MAPLEContractGetData[] MAPLEContractGetData {
            get {
                return this.mAPLEContractGetDataField;
            }
            set {
                this.mAPLEContractGetDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class MAPLEContractGetData {
        
        private string active_YNField;
        
        private string created_AtField;
        
        private string created_ByField;
        
        private string license_PurchasedField;
        
        private string misc2Field;
        
        private string productCodeField;
        
        private string product_BGField;
        
        private string product_Template_IDField;
        
        private string productsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Active_YN {
            get {
                return this.active_YNField;
            }
            set {
                this.active_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Created_At {
            get {
                return this.created_AtField;
            }
            set {
                this.created_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Created_By {
            get {
                return this.created_ByField;
            }
            set {
                this.created_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string License_Purchased {
            get {
                return this.license_PurchasedField;
            }
            set {
                this.license_PurchasedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc2 {
            get {
                return this.misc2Field;
            }
            set {
                this.misc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProductCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_BG {
            get {
                return this.product_BGField;
            }
            set {
                this.product_BGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Template_ID {
            get {
                return this.product_Template_IDField;
            }
            set {
                this.product_Template_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
            }
        }
    }
}
