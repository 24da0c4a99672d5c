namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfInsertRightClick {
        
        private InsertRightClick[] insertRightClickField;
        
        [System.Xml.Serialization.XmlElementAttribute("InsertRightClick", IsNullable=true)]
        public InsertRightClick[] InsertRightClick {
            get {
                return this.insertRightClickField;
            }
            set {
                this.insertRightClickField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class InsertRightClick {
        
        private string qA_App_NAmeField;
        
        private string qA_Display_SequenceField;
        
        private string qA_IDField;
        
        private string qA_QM_IDField;
        
        private string rCA_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QA_App_NAme {
            get {
                return this.qA_App_NAmeField;
            }
            set {
                this.qA_App_NAmeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QA_Display_Sequence {
            get {
                return this.qA_Display_SequenceField;
            }
            set {
                this.qA_Display_SequenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QA_ID {
            get {
                return this.qA_IDField;
            }
            set {
                this.qA_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QA_QM_ID {
            get {
                return this.qA_QM_IDField;
            }
            set {
                this.qA_QM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RCA_ID {
            get {
                return this.rCA_IDField;
            }
            set {
                this.rCA_IDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfRightClickLabel {
        
        private RightClickLabel[] rightClickLabelField;
        
        [System.Xml.Serialization.XmlElementAttribute("RightClickLabel", IsNullable=true)]
        public RightClickLabel[] RightClickLabel {
            get {
                return this.rightClickLabelField;
            }
            set {
                this.rightClickLabelField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class RightClickLabel {
        
        private long qA_Display_SequenceField;
        
        private bool qA_Display_SequenceFieldSpecified;
        
        private long qA_IDField;
        
        private bool qA_IDFieldSpecified;
        
        private long qA_QM_IDField;
        
        private bool qA_QM_IDFieldSpecified;
        
        private long qA_RCA_IDField;
        
        private bool qA_RCA_IDFieldSpecified;
        
        private long rCA_IDField;
        
        private bool rCA_IDFieldSpecified;
        
        private string rCA_LabelField;
        
        public long QA_Display_Sequence {
            get {
                return this.qA_Display_SequenceField;
            }
            set {
                this.qA_Display_SequenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QA_Display_SequenceSpecified {
            get {
                return this.qA_Display_SequenceFieldSpecified;
            }
            set {
                this.qA_Display_SequenceFieldSpecified = value;
            }
        }
        
        public long QA_ID {
            get {
                return this.qA_IDField;
            }
            set {
                this.qA_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QA_IDSpecified {
            get {
                return this.qA_IDFieldSpecified;
            }
            set {
                this.qA_IDFieldSpecified = value;
            }
        }
        
        public long QA_QM_ID {
            get {
                return this.qA_QM_IDField;
            }
            set {
                this.qA_QM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QA_QM_IDSpecified {
            get {
                return this.qA_QM_IDFieldSpecified;
            }
            set {
                this.qA_QM_IDFieldSpecified = value;
            }
        }
        
        public long QA_RCA_ID {
            get {
                return this.qA_RCA_IDField;
            }
            set {
                this.qA_RCA_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QA_RCA_IDSpecified {
            get {
                return this.qA_RCA_IDFieldSpecified;
            }
            set {
                this.qA_RCA_IDFieldSpecified = value;
            }
        }
        
        public long RCA_ID {
            get {
                return this.rCA_IDField;
            }
            set {
                this.rCA_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RCA_IDSpecified {
            get {
                return this.rCA_IDFieldSpecified;
            }
            set {
                this.rCA_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RCA_Label {
            get {
                return this.rCA_LabelField;
            }
            set {
                this.rCA_LabelField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfProductDetail {
        
        private ProductDetail[] productDetailField;
        
        [System.Xml.Serialization.XmlElementAttribute("ProductDetail", IsNullable=true)]
        public ProductDetail[] ProductDetail {
            get {
                return this.productDetailField;
            }
            set {
                this.productDetailField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ProductDetail {
        
        private string created_AtField;
        
        private string created_ByField;
        
        private int customer_Include_ExcludeField;
        
        private bool customer_Include_ExcludeFieldSpecified;
        
        private long internal_Product_ClassField;
        
        private bool internal_Product_ClassFieldSpecified;
        
        private string product_CodeField;
        
        private long product_IdField;
        
        private bool product_IdFieldSpecified;
        
        private long product_NameField;
        
        private bool product_NameFieldSpecified;
        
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
        
        public int Customer_Include_Exclude {
            get {
                return this.customer_Include_ExcludeField;
            }
            set {
                this.customer_Include_ExcludeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Customer_Include_ExcludeSpecified {
            get {
                return this.customer_Include_ExcludeFieldSpecified;
            }
            set {
                this.customer_Include_ExcludeFieldSpecified = value;
            }
        }
        
        public long Internal_Product_Class {
            get {
                return this.internal_Product_ClassField;
            }
            set {
                this.internal_Product_ClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Internal_Product_ClassSpecified {
            get {
                return this.internal_Product_ClassFieldSpecified;
            }
            set {
                this.internal_Product_ClassFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Code {
            get {
                return this.product_CodeField;
            }
            set {
                this.product_CodeField = value;
            }
        }
        
        public long Product_Id {
            get {
                return this.product_IdField;
            }
            set {
                this.product_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Product_IdSpecified {
            get {
                return this.product_IdFieldSpecified;
            }
            set {
                this.product_IdFieldSpecified = value;
            }
        }
        
        public long Product_Name {
            get {
                return this.product_NameField;
            }
            set {
                this.product_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Product_NameSpecified {
            get {
                return this.product_NameFieldSpecified;
            }
            set {
                this.product_NameFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfQueue_Button_Detail {
        
        private Queue_Button_Detail[] queue_Button_DetailField;
        
        [System.Xml.Serialization.XmlElementAttribute("Queue_Button_Detail", IsNullable=true)]
        public Queue_Button_Detail[] Queue_Button_Detail {
            get {
                return this.queue_Button_DetailField;
            }
            set {
                this.queue_Button_DetailField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class Queue_Button_Detail {
        
        private string qB_Button_TitleField;
        
        private string qB_Execute_SPField;
        
        private long qB_IDField;
        
        private bool qB_IDFieldSpecified;
        
        private long qB_Next_StepField;
        
        private bool qB_Next_StepFieldSpecified;
        
        private long qB_QM_IDField;
        
        private bool qB_QM_IDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QB_Button_Title {
            get {
                return this.qB_Button_TitleField;
            }
            set {
                this.qB_Button_TitleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QB_Execute_SP {
            get {
                return this.qB_Execute_SPField;
            }
            set {
                this.qB_Execute_SPField = value;
            }
        }
        
        public long QB_ID {
            get {
                return this.qB_IDField;
            }
            set {
                this.qB_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QB_IDSpecified {
            get {
                return this.qB_IDFieldSpecified;
            }
            set {
                this.qB_IDFieldSpecified = value;
            }
        }
        
        public long QB_Next_Step {
            get {
                return this.qB_Next_StepField;
            }
            set {
                this.qB_Next_StepField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QB_Next_StepSpecified {
            get {
                return this.qB_Next_StepFieldSpecified;
            }
            set {
                this.qB_Next_StepFieldSpecified = value;
            }
        }
        
        public long QB_QM_ID {
            get {
                return this.qB_QM_IDField;
            }
            set {
                this.qB_QM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QB_QM_IDSpecified {
            get {
                return this.qB_QM_IDFieldSpecified;
            }
            set {
                this.qB_QM_IDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfButtonDetail {
        
        private ButtonDetail[] buttonDetailField;
        
        [System.Xml.Serialization.XmlElementAttribute("ButtonDetail", IsNullable=true)]
        public ButtonDetail[] ButtonDetail {
            get {
                return this.buttonDetailField;
            }
            set {
                this.buttonDetailField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ButtonDetail {
        
        private string qBMEnabledYNField;
        
        private string qBMQM_IdField;
        
        private string qBM_Enabled_YNField;
        
        private long qBM_Fail_Queue_IDField;
        
        private bool qBM_Fail_Queue_IDFieldSpecified;
        
        private string qBM_Modified_ByField;
        
        private long qBM_QM_IDField;
        
        private bool qBM_QM_IDFieldSpecified;
        
        private string qBM_SPField;
        
        private long qBM_Success_Queue_IDField;
        
        private bool qBM_Success_Queue_IDFieldSpecified;
        
        private string qBM_Text1Field;
        
        private string qBM_Text2Field;
        
        private string qBM_Text3Field;
        
        private long qBM_WB_IDField;
        
        private bool qBM_WB_IDFieldSpecified;
        
        private string wBIDField;
        
        private string wb_Active_YNField;
        
        private string wb_CaptionField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBMEnabledYN {
            get {
                return this.qBMEnabledYNField;
            }
            set {
                this.qBMEnabledYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBMQM_Id {
            get {
                return this.qBMQM_IdField;
            }
            set {
                this.qBMQM_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_Enabled_YN {
            get {
                return this.qBM_Enabled_YNField;
            }
            set {
                this.qBM_Enabled_YNField = value;
            }
        }
        
        public long QBM_Fail_Queue_ID {
            get {
                return this.qBM_Fail_Queue_IDField;
            }
            set {
                this.qBM_Fail_Queue_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBM_Fail_Queue_IDSpecified {
            get {
                return this.qBM_Fail_Queue_IDFieldSpecified;
            }
            set {
                this.qBM_Fail_Queue_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_Modified_By {
            get {
                return this.qBM_Modified_ByField;
            }
            set {
                this.qBM_Modified_ByField = value;
            }
        }
        
        public long QBM_QM_ID {
            get {
                return this.qBM_QM_IDField;
            }
            set {
                this.qBM_QM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBM_QM_IDSpecified {
            get {
                return this.qBM_QM_IDFieldSpecified;
            }
            set {
                this.qBM_QM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_SP {
            get {
                return this.qBM_SPField;
            }
            set {
                this.qBM_SPField = value;
            }
        }
        
        public long QBM_Success_Queue_ID {
            get {
                return this.qBM_Success_Queue_IDField;
            }
            set {
                this.qBM_Success_Queue_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBM_Success_Queue_IDSpecified {
            get {
                return this.qBM_Success_Queue_IDFieldSpecified;
            }
            set {
                this.qBM_Success_Queue_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_Text1 {
            get {
                return this.qBM_Text1Field;
            }
            set {
                this.qBM_Text1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_Text2 {
            get {
                return this.qBM_Text2Field;
            }
            set {
                this.qBM_Text2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_Text3 {
            get {
                return this.qBM_Text3Field;
            }
            set {
                this.qBM_Text3Field = value;
            }
        }
        
        public long QBM_WB_ID {
            get {
                return this.qBM_WB_IDField;
            }
            set {
                this.qBM_WB_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBM_WB_IDSpecified {
            get {
                return this.qBM_WB_IDFieldSpecified;
            }
            set {
                this.qBM_WB_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBID {
            get {
                return this.wBIDField;
            }
            set {
                this.wBIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Wb_Active_YN {
            get {
                return this.wb_Active_YNField;
            }
            set {
                this.wb_Active_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Wb_Caption {
            get {
                return this.wb_CaptionField;
            }
            set {
                this.wb_CaptionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfQueueDetails {
        
        private QueueDetails[] queueDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute("QueueDetails", IsNullable=true)]
        public QueueDetails[] QueueDetails {
            get {
                return this.queueDetailsField;
            }
            set {
                this.queueDetailsField = value;
            }
        }
    }
}
