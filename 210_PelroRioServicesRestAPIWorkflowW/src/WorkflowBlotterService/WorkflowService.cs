using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace PelroRio.Services.RestAPIWorkflowWrapper.WorkflowBlotterService
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Workflow_Sequence_Setting", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    public class Workflow_Sequence_Setting : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string Column_NameField;

        [OptionalField]
        private int Display_PriorityField;

        [OptionalField]
        private string Selection_KeyField;

        [OptionalField]
        private string Selection_LevelField;

        [OptionalField]
        private string Use_As_FilterField;

        [OptionalField]
        private int WTM_IDField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public string Column_Name
        {
            get { return this.Column_NameField; }
            set
            {
                if (object.ReferenceEquals(this.Column_NameField, value) != true)
                {
                    this.Column_NameField = value;
                    this.RaisePropertyChanged("Column_Name");
                }
            }
        }

        [DataMember]
        public int Display_Priority
        {
            get { return this.Display_PriorityField; }
            set
            {
                if (this.Display_PriorityField.Equals(value) != true)
                {
                    this.Display_PriorityField = value;
                    this.RaisePropertyChanged("Display_Priority");
                }
            }
        }

        [DataMember]
        public string Selection_Key
        {
            get { return this.Selection_KeyField; }
            set
            {
                if (object.ReferenceEquals(this.Selection_KeyField, value) != true)
                {
                    this.Selection_KeyField = value;
                    this.RaisePropertyChanged("Selection_Key");
                }
            }
        }

        [DataMember]
        public string Selection_Level
        {
            get { return this.Selection_LevelField; }
            set
            {
                if (object.ReferenceEquals(this.Selection_LevelField, value) != true)
                {
                    this.Selection_LevelField = value;
                    this.RaisePropertyChanged("Selection_Level");
                }
            }
        }

        [DataMember]
        public string Use_As_Filter
        {
            get { return this.Use_As_FilterField; }
            set
            {
                if (object.ReferenceEquals(this.Use_As_FilterField, value) != true)
                {
                    this.Use_As_FilterField = value;
                    this.RaisePropertyChanged("Use_As_Filter");
                }
            }
        }

        [DataMember]
        public int WTM_ID
        {
            get { return this.WTM_IDField; }
            set
            {
                if (this.WTM_IDField.Equals(value) != true)
                {
                    this.WTM_IDField = value;
                    this.RaisePropertyChanged("WTM_ID");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "WorkflowAdvRefSearch", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    public class WorkflowAdvRefSearch : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private int WTM_IDField;

        [OptionalField]
        private string WTM_TitleField;

        [OptionalField]
        private int QM_IDField;

        [OptionalField]
        private string QM_NameField;

        [OptionalField]
        private int CountField;

        [OptionalField]
        private string QueueChartField;

        [OptionalField]
        private string WorkflowGraphField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public int WTM_ID
        {
            get { return this.WTM_IDField; }
            set
            {
                if (this.WTM_IDField.Equals(value) != true)
                {
                    this.WTM_IDField = value;
                    this.RaisePropertyChanged("WTM_ID");
                }
            }
        }

        [DataMember]
        public string WTM_Title
        {
            get { return this.WTM_TitleField; }
            set
            {
                if (object.ReferenceEquals(this.WTM_TitleField, value) != true)
                {
                    this.WTM_TitleField = value;
                    this.RaisePropertyChanged("WTM_Title");
                }
            }
        }

        [DataMember(Order = 2)]
        public int QM_ID
        {
            get { return this.QM_IDField; }
            set
            {
                if (this.QM_IDField.Equals(value) != true)
                {
                    this.QM_IDField = value;
                    this.RaisePropertyChanged("QM_ID");
                }
            }
        }

        [DataMember(Order = 3)]
        public string QM_Name
        {
            get { return this.QM_NameField; }
            set
            {
                if (object.ReferenceEquals(this.QM_NameField, value) != true)
                {
                    this.QM_NameField = value;
                    this.RaisePropertyChanged("QM_Name");
                }
            }
        }

        [DataMember(Order = 4)]
        public int Count
        {
            get { return this.CountField; }
            set
            {
                if (this.CountField.Equals(value) != true)
                {
                    this.CountField = value;
                    this.RaisePropertyChanged("Count");
                }
            }
        }

        [DataMember(Order = 5)]
        public string QueueChart
        {
            get { return this.QueueChartField; }
            set
            {
                if (object.ReferenceEquals(this.QueueChartField, value) != true)
                {
                    this.QueueChartField = value;
                    this.RaisePropertyChanged("QueueChart");
                }
            }
        }

        [DataMember(Order = 6)]
        public string WorkflowGraph
        {
            get { return this.WorkflowGraphField; }
            set
            {
                if (object.ReferenceEquals(this.WorkflowGraphField, value) != true)
                {
                    this.WorkflowGraphField = value;
                    this.RaisePropertyChanged("WorkflowGraph");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "WfIdCodeTitleCombo", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    public class WfIdCodeTitleCombo : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string DisplayTitleField;

        [OptionalField]
        private string WTM_CodeField;

        [OptionalField]
        private string WTM_IDField;

        [OptionalField]
        private string WTM_TitleField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public string DisplayTitle
        {
            get { return this.DisplayTitleField; }
            set
            {
                if (object.ReferenceEquals(this.DisplayTitleField, value) != true)
                {
                    this.DisplayTitleField = value;
                    this.RaisePropertyChanged("DisplayTitle");
                }
            }
        }

        [DataMember]
        public string WTM_Code
        {
            get { return this.WTM_CodeField; }
            set
            {
                if (object.ReferenceEquals(this.WTM_CodeField, value) != true)
                {
                    this.WTM_CodeField = value;
                    this.RaisePropertyChanged("WTM_Code");
                }
            }
        }

        [DataMember]
        public string WTM_ID
        {
            get { return this.WTM_IDField; }
            set
            {
                if (object.ReferenceEquals(this.WTM_IDField, value) != true)
                {
                    this.WTM_IDField = value;
                    this.RaisePropertyChanged("WTM_ID");
                }
            }
        }

        [DataMember]
        public string WTM_Title
        {
            get { return this.WTM_TitleField; }
            set
            {
                if (object.ReferenceEquals(this.WTM_TitleField, value) != true)
                {
                    this.WTM_TitleField = value;
                    this.RaisePropertyChanged("WTM_Title");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CommonData", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    public class CommonData : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string Data_TypeField;

        [OptionalField]
        private string Data_ValueField;

        [OptionalField]
        private string Misc1Field;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public string Data_Type
        {
            get { return this.Data_TypeField; }
            set
            {
                if (object.ReferenceEquals(this.Data_TypeField, value) != true)
                {
                    this.Data_TypeField = value;
                    this.RaisePropertyChanged("Data_Type");
                }
            }
        }

        [DataMember]
        public string Data_Value
        {
            get { return this.Data_ValueField; }
            set
            {
                if (object.ReferenceEquals(this.Data_ValueField, value) != true)
                {
                    this.Data_ValueField = value;
                    this.RaisePropertyChanged("Data_Value");
                }
            }
        }

        [DataMember]
        public string Misc1
        {
            get { return this.Misc1Field; }
            set
            {
                if (object.ReferenceEquals(this.Misc1Field, value) != true)
                {
                    this.Misc1Field = value;
                    this.RaisePropertyChanged("Misc1");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "TokenQueueStatus", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    public class TokenQueueStatus : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string QI_ID_CurrentField;

        [OptionalField]
        private string QI_ID_PreviousField;

        [OptionalField]
        private int QM_IDField;

        [OptionalField]
        private string QM_NameField;

        [OptionalField]
        private string TI_Workflow_typeField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public string QI_ID_Current
        {
            get { return this.QI_ID_CurrentField; }
            set
            {
                if (object.ReferenceEquals(this.QI_ID_CurrentField, value) != true)
                {
                    this.QI_ID_CurrentField = value;
                    this.RaisePropertyChanged("QI_ID_Current");
                }
            }
        }

        [DataMember]
        public string QI_ID_Previous
        {
            get { return this.QI_ID_PreviousField; }
            set
            {
                if (object.ReferenceEquals(this.QI_ID_PreviousField, value) != true)
                {
                    this.QI_ID_PreviousField = value;
                    this.RaisePropertyChanged("QI_ID_Previous");
                }
            }
        }

        [DataMember]
        public int QM_ID
        {
            get { return this.QM_IDField; }
            set
            {
                if (this.QM_IDField.Equals(value) != true)
                {
                    this.QM_IDField = value;
                    this.RaisePropertyChanged("QM_ID");
                }
            }
        }

        [DataMember]
        public string QM_Name
        {
            get { return this.QM_NameField; }
            set
            {
                if (object.ReferenceEquals(this.QM_NameField, value) != true)
                {
                    this.QM_NameField = value;
                    this.RaisePropertyChanged("QM_Name");
                }
            }
        }

        [DataMember]
        public string TI_Workflow_type
        {
            get { return this.TI_Workflow_typeField; }
            set
            {
                if (object.ReferenceEquals(this.TI_Workflow_typeField, value) != true)
                {
                    this.TI_Workflow_typeField = value;
                    this.RaisePropertyChanged("TI_Workflow_type");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SetUp_Report_Queue_Background_Action_Execution_Trail", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    public class SetUp_Report_Queue_Background_Action_Execution_Trail : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private long AET_IDField;

        [OptionalField]
        private string TI_NameField;

        [OptionalField]
        private string QM_NameField;

        [OptionalField]
        private string WB_CaptionField;

        [OptionalField]
        private DateTime AET_Executed_AtField;

        [OptionalField]
        private string AET_Executed_ByField;

        [OptionalField]
        private string AET_successful_YNField;

        [OptionalField]
        private DateTime AET_Entry_AtField;

        [OptionalField]
        private long TI_IDField;

        [OptionalField]
        private string Ref_NoField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public long AET_ID
        {
            get { return this.AET_IDField; }
            set
            {
                if (this.AET_IDField.Equals(value) != true)
                {
                    this.AET_IDField = value;
                    this.RaisePropertyChanged("AET_ID");
                }
            }
        }

        [DataMember]
        public string TI_Name
        {
            get { return this.TI_NameField; }
            set
            {
                if (object.ReferenceEquals(this.TI_NameField, value) != true)
                {
                    this.TI_NameField = value;
                    this.RaisePropertyChanged("TI_Name");
                }
            }
        }

        [DataMember(Order = 2)]
        public string QM_Name
        {
            get { return this.QM_NameField; }
            set
            {
                if (object.ReferenceEquals(this.QM_NameField, value) != true)
                {
                    this.QM_NameField = value;
                    this.RaisePropertyChanged("QM_Name");
                }
            }
        }

        [DataMember(Order = 3)]
        public string WB_Caption
        {
            get { return this.WB_CaptionField; }
            set
            {
                if (object.ReferenceEquals(this.WB_CaptionField, value) != true)
                {
                    this.WB_CaptionField = value;
                    this.RaisePropertyChanged("WB_Caption");
                }
            }
        }

        [DataMember(Order = 4)]
        public DateTime AET_Executed_At
        {
            get { return this.AET_Executed_AtField; }
            set
            {
                if (this.AET_Executed_AtField.Equals(value) != true)
                {
                    this.AET_Executed_AtField = value;
                    this.RaisePropertyChanged("AET_Executed_At");
                }
            }
        }

        [DataMember(Order = 5)]
        public string AET_Executed_By
        {
            get { return this.AET_Executed_ByField; }
            set
            {
                if (object.ReferenceEquals(this.AET_Executed_ByField, value) != true)
                {
                    this.AET_Executed_ByField = value;
                    this.RaisePropertyChanged("AET_Executed_By");
                }
            }
        }

        [DataMember(Order = 6)]
        public string AET_successful_YN
        {
            get { return this.AET_successful_YNField; }
            set
            {
                if (object.ReferenceEquals(this.AET_successful_YNField, value) != true)
                {
                    this.AET_successful_YNField = value;
                    this.RaisePropertyChanged("AET_successful_YN");
                }
            }
        }

        [DataMember(Order = 7)]
        public DateTime AET_Entry_At
        {
            get { return this.AET_Entry_AtField; }
            set
            {
                if (this.AET_Entry_AtField.Equals(value) != true)
                {
                    this.AET_Entry_AtField = value;
                    this.RaisePropertyChanged("AET_Entry_At");
                }
            }
        }

        [DataMember(Order = 8)]
        public long TI_ID
        {
            get { return this.TI_IDField; }
            set
            {
                if (this.TI_IDField.Equals(value) != true)
                {
                    this.TI_IDField = value;
                    this.RaisePropertyChanged("TI_ID");
                }
            }
        }

        [DataMember(Order = 9)]
        public string Ref_No
        {
            get { return this.Ref_NoField; }
            set
            {
                if (object.ReferenceEquals(this.Ref_NoField, value) != true)
                {
                    this.Ref_NoField = value;
                    this.RaisePropertyChanged("Ref_No");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ProductButtons", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    public class ProductButtons : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string ActionsField;

        [OptionalField]
        private long QM_IDField;

        [OptionalField]
        private string QM_NameField;

        [OptionalField]
        private long QueueBackColorField;

        [OptionalField]
        private long QueueForeColorField;

        [OptionalField]
        private string SequenceField;

        [OptionalField]
        private string TI_DealNoField;

        [OptionalField]
        private long TI_IdField;

        [OptionalField]
        private string TI_Linked_Trade_IDField;

        [OptionalField]
        private string WTM_CodeField;

        [OptionalField]
        private long WTM_IdField;

        [OptionalField]
        private string WTM_TitleField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public string Actions
        {
            get { return this.ActionsField; }
            set
            {
                if (object.ReferenceEquals(this.ActionsField, value) != true)
                {
                    this.ActionsField = value;
                    this.RaisePropertyChanged("Actions");
                }
            }
        }

        [DataMember]
        public long QM_ID
        {
            get { return this.QM_IDField; }
            set
            {
                if (this.QM_IDField.Equals(value) != true)
                {
                    this.QM_IDField = value;
                    this.RaisePropertyChanged("QM_ID");
                }
            }
        }

        [DataMember]
        public string QM_Name
        {
            get { return this.QM_NameField; }
            set
            {
                if (object.ReferenceEquals(this.QM_NameField, value) != true)
                {
                    this.QM_NameField = value;
                    this.RaisePropertyChanged("QM_Name");
                }
            }
        }

        [DataMember]
        public long QueueBackColor
        {
            get { return this.QueueBackColorField; }
            set
            {
                if (this.QueueBackColorField.Equals(value) != true)
                {
                    this.QueueBackColorField = value;
                    this.RaisePropertyChanged("QueueBackColor");
                }
            }
        }

        [DataMember]
        public long QueueForeColor
        {
            get { return this.QueueForeColorField; }
            set
            {
                if (this.QueueForeColorField.Equals(value) != true)
                {
                    this.QueueForeColorField = value;
                    this.RaisePropertyChanged("QueueForeColor");
                }
            }
        }

        [DataMember]
        public string Sequence
        {
            get { return this.SequenceField; }
            set
            {
                if (object.ReferenceEquals(this.SequenceField, value) != true)
                {
                    this.SequenceField = value;
                    this.RaisePropertyChanged("Sequence");
                }
            }
        }

        [DataMember]
        public string TI_DealNo
        {
            get { return this.TI_DealNoField; }
            set
            {
                if (object.ReferenceEquals(this.TI_DealNoField, value) != true)
                {
                    this.TI_DealNoField = value;
                    this.RaisePropertyChanged("TI_DealNo");
                }
            }
        }

        [DataMember]
        public long TI_Id
        {
            get { return this.TI_IdField; }
            set
            {
                if (this.TI_IdField.Equals(value) != true)
                {
                    this.TI_IdField = value;
                    this.RaisePropertyChanged("TI_Id");
                }
            }
        }

        [DataMember]
        public string TI_Linked_Trade_ID
        {
            get { return this.TI_Linked_Trade_IDField; }
            set
            {
                if (object.ReferenceEquals(this.TI_Linked_Trade_IDField, value) != true)
                {
                    this.TI_Linked_Trade_IDField = value;
                    this.RaisePropertyChanged("TI_Linked_Trade_ID");
                }
            }
        }

        [DataMember]
        public string WTM_Code
        {
            get { return this.WTM_CodeField; }
            set
            {
                if (object.ReferenceEquals(this.WTM_CodeField, value) != true)
                {
                    this.WTM_CodeField = value;
                    this.RaisePropertyChanged("WTM_Code");
                }
            }
        }

        [DataMember]
        public long WTM_Id
        {
            get { return this.WTM_IdField; }
            set
            {
                if (this.WTM_IdField.Equals(value) != true)
                {
                    this.WTM_IdField = value;
                    this.RaisePropertyChanged("WTM_Id");
                }
            }
        }

        [DataMember]
        public string WTM_Title
        {
            get { return this.WTM_TitleField; }
            set
            {
                if (object.ReferenceEquals(this.WTM_TitleField, value) != true)
                {
                    this.WTM_TitleField = value;
                    this.RaisePropertyChanged("WTM_Title");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CustomSettingView", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    public class CustomSettingView : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string PCS_FilterStringField;

        [OptionalField]
        private int PCS_IDField;

        [OptionalField]
        private string PCS_LoginIdField;

        [OptionalField]
        private string PCS_ViewNameField;

        [OptionalField]
        private int PCS_WfIDField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public string PCS_FilterString
        {
            get { return this.PCS_FilterStringField; }
            set
            {
                if (object.ReferenceEquals(this.PCS_FilterStringField, value) != true)
                {
                    this.PCS_FilterStringField = value;
                    this.RaisePropertyChanged("PCS_FilterString");
                }
            }
        }

        [DataMember]
        public int PCS_ID
        {
            get { return this.PCS_IDField; }
            set
            {
                if (this.PCS_IDField.Equals(value) != true)
                {
                    this.PCS_IDField = value;
                    this.RaisePropertyChanged("PCS_ID");
                }
            }
        }

        [DataMember]
        public string PCS_LoginId
        {
            get { return this.PCS_LoginIdField; }
            set
            {
                if (object.ReferenceEquals(this.PCS_LoginIdField, value) != true)
                {
                    this.PCS_LoginIdField = value;
                    this.RaisePropertyChanged("PCS_LoginId");
                }
            }
        }

        [DataMember]
        public string PCS_ViewName
        {
            get { return this.PCS_ViewNameField; }
            set
            {
                if (object.ReferenceEquals(this.PCS_ViewNameField, value) != true)
                {
                    this.PCS_ViewNameField = value;
                    this.RaisePropertyChanged("PCS_ViewName");
                }
            }
        }

        [DataMember]
        public int PCS_WfID
        {
            get { return this.PCS_WfIDField; }
            set
            {
                if (this.PCS_WfIDField.Equals(value) != true)
                {
                    this.PCS_WfIDField = value;
                    this.RaisePropertyChanged("PCS_WfID");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
