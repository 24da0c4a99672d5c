using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Setup_rpt_QueueMaster", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class Setup_rpt_QueueMaster : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField()]
        private string WTM_TitleField;

        [OptionalField()]
        private int QM_IDField;

        [OptionalField()]
        private string QM_CodeField;

        [OptionalField()]
        private string QM_NameField;

        [OptionalField()]
        private System.DateTime QM_DateField;

        [OptionalField()]
        private string QM_CharField;

        [OptionalField()]
        private bool QM_BooleanField;

        [OptionalField()]
        private int QM_IntField;

        [OptionalField()]
        private string QM_TextField;

        [OptionalField()]
        private int QM_PriorityField;

        [OptionalField()]
        private string QM_Default_Queue_TypeField;

        [OptionalField()]
        private string QM_Exceptional_Queue_TypeField;

        [OptionalField()]
        private string Scheme_Alias_CodeField;

        [OptionalField()]
        private int Qm_Product_IdField;

        [OptionalField()]
        private string Qm_GL_Account_NoField;

        [OptionalField()]
        private string Qm_Success_QueueField;

        [OptionalField()]
        private string Qm_Fail_QueueField;

        [OptionalField()]
        private string Qm_PendingYNField;

        [OptionalField()]
        private string Qm_AutoProcessYNField;

        [OptionalField()]
        private string QM_ProcessQueryField;

        [OptionalField()]
        private string QM_Queue_StatusField;

        [OptionalField()]
        private string QM_Success_Link_LabelField;

        [OptionalField()]
        private string QM_Failure_Link_LabelField;

        [OptionalField()]
        private string QM_PermissionField;

        [OptionalField()]
        private float QM_PosXField;

        [OptionalField()]
        private float QM_PosYField;

        [OptionalField()]
        private float QM_PrePosXField;

        [OptionalField()]
        private float QM_PrePosYField;

        [OptionalField()]
        private int QM_Workflow_Type_IDField;

        [OptionalField()]
        private string QM_Screen_CaptionField;

        [OptionalField()]
        private string QM_Read_Only_YNField;

        [OptionalField()]
        private string QM_Back_Button_CaptionField;

        [OptionalField()]
        private string QM_Next_Button_CaptionField;

        [OptionalField()]
        private string QM_Back_QueryField;

        [OptionalField()]
        private int QM_Back_Success_QueueField;

        [OptionalField()]
        private int QM_Back_Fail_queueField;

        [OptionalField()]
        private string QM_process_Button_Enabled_YNField;

        [OptionalField()]
        private string QM_Back_Button_Enabled_YNField;

        [OptionalField()]
        private int QM_Template_IDField;

        [OptionalField()]
        private int QM_Template_CodeField;

        [OptionalField()]
        private string QM_SPDatabase_NameField;

        [OptionalField()]
        private string QM_Select_Multiple_TokensField;

        [OptionalField()]
        private string QM_Accept_Document_ChangesField;

        [OptionalField()]
        private string QM_Auto_Docgen_ChangesField;

        [OptionalField()]
        private string QM_Auto_Docgen_YNField;

        [OptionalField()]
        private string QM_DisplayOnDashboardField;

        [OptionalField()]
        private string QM_Visible_Tabs_IdField;

        [OptionalField()]
        private string QM_Visible_Tabs_NameField;

        [OptionalField()]
        private string QM_Field_GroupsField;

        [OptionalField()]
        private string QM_Display_YNField;

        [OptionalField()]
        private float QM_Timeout_MinField;

        [OptionalField()]
        private string QM_Updated_ByField;

        [OptionalField()]
        private System.DateTime QM_Updated_AtField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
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

        [DataMember(Order = 1)]
        public int QM_ID
        {
            get { return this.QM_IDField; }
            set
            {
                if ((this.QM_IDField.Equals(value) != true))
                {
                    this.QM_IDField = value;
                    this.RaisePropertyChanged("QM_ID");
                }
            }
        }

        [DataMember(Order = 2)]
        public string QM_Code
        {
            get { return this.QM_CodeField; }
            set
            {
                if (object.ReferenceEquals(this.QM_CodeField, value) != true)
                {
                    this.QM_CodeField = value;
                    this.RaisePropertyChanged("QM_Code");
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
        public System.DateTime QM_Date
        {
            get { return this.QM_DateField; }
            set
            {
                if ((this.QM_DateField.Equals(value) != true))
                {
                    this.QM_DateField = value;
                    this.RaisePropertyChanged("QM_Date");
                }
            }
        }

        [DataMember(Order = 5)]
        public string QM_Char
        {
            get { return this.QM_CharField; }
            set
            {
                if (object.ReferenceEquals(this.QM_CharField, value) != true)
                {
                    this.QM_CharField = value;
                    this.RaisePropertyChanged("QM_Char");
                }
            }
        }

        [DataMember(Order = 6)]
        public bool QM_Boolean
        {
            get { return this.QM_BooleanField; }
            set
            {
                if ((this.QM_BooleanField.Equals(value) != true))
                {
                    this.QM_BooleanField = value;
                    this.RaisePropertyChanged("QM_Boolean");
                }
            }
        }

        [DataMember(Order = 7)]
        public int QM_Int
        {
            get { return this.QM_IntField; }
            set
            {
                if ((this.QM_IntField.Equals(value) != true))
                {
                    this.QM_IntField = value;
                    this.RaisePropertyChanged("QM_Int");
                }
            }
        }

        [DataMember(Order = 8)]
        public string QM_Text
        {
            get { return this.QM_TextField; }
            set
            {
                if (object.ReferenceEquals(this.QM_TextField, value) != true)
                {
                    this.QM_TextField = value;
                    this.RaisePropertyChanged("QM_Text");
                }
            }
        }

        [DataMember(Order = 9)]
        public int QM_Priority
        {
            get { return this.QM_PriorityField; }
            set
            {
                if ((this.QM_PriorityField.Equals(value) != true))
                {
                    this.QM_PriorityField = value;
                    this.RaisePropertyChanged("QM_Priority");
                }
            }
        }

        [DataMember(Order = 10)]
        public string QM_Default_Queue_Type
        {
            get { return this.QM_Default_Queue_TypeField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Default_Queue_TypeField, value) != true)
                {
                    this.QM_Default_Queue_TypeField = value;
                    this.RaisePropertyChanged("QM_Default_Queue_Type");
                }
            }
        }

        [DataMember(Order = 11)]
        public string QM_Exceptional_Queue_Type
        {
            get { return this.QM_Exceptional_Queue_TypeField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Exceptional_Queue_TypeField, value) != true)
                {
                    this.QM_Exceptional_Queue_TypeField = value;
                    this.RaisePropertyChanged("QM_Exceptional_Queue_Type");
                }
            }
        }

        [DataMember(Order = 12)]
        public string Scheme_Alias_Code
        {
            get { return this.Scheme_Alias_CodeField; }
            set
            {
                if (object.ReferenceEquals(this.Scheme_Alias_CodeField, value) != true)
                {
                    this.Scheme_Alias_CodeField = value;
                    this.RaisePropertyChanged("Scheme_Alias_Code");
                }
            }
        }

        [DataMember(Order = 13)]
        public int Qm_Product_Id
        {
            get { return this.Qm_Product_IdField; }
            set
            {
                if ((this.Qm_Product_IdField.Equals(value) != true))
                {
                    this.Qm_Product_IdField = value;
                    this.RaisePropertyChanged("Qm_Product_Id");
                }
            }
        }

        [DataMember(Order = 14)]
        public string Qm_GL_Account_No
        {
            get { return this.Qm_GL_Account_NoField; }
            set
            {
                if (object.ReferenceEquals(this.Qm_GL_Account_NoField, value) != true)
                {
                    this.Qm_GL_Account_NoField = value;
                    this.RaisePropertyChanged("Qm_GL_Account_No");
                }
            }
        }

        [DataMember(Order = 15)]
        public string Qm_Success_Queue
        {
            get { return this.Qm_Success_QueueField; }
            set
            {
                if (object.ReferenceEquals(this.Qm_Success_QueueField, value) != true)
                {
                    this.Qm_Success_QueueField = value;
                    this.RaisePropertyChanged("Qm_Success_Queue");
                }
            }
        }

        [DataMember(Order = 16, Name = "Qm_Fail_Queue ")]
        public string Qm_Fail_Queue
        {
            get { return this.Qm_Fail_QueueField; }
            set
            {
                if (object.ReferenceEquals(this.Qm_Fail_QueueField, value) != true)
                {
                    this.Qm_Fail_QueueField = value;
                    this.RaisePropertyChanged("Qm_Fail_Queue");
                }
            }
        }

        [DataMember(Order = 17)]
        public string Qm_PendingYN
        {
            get { return this.Qm_PendingYNField; }
            set
            {
                if (object.ReferenceEquals(this.Qm_PendingYNField, value) != true)
                {
                    this.Qm_PendingYNField = value;
                    this.RaisePropertyChanged("Qm_PendingYN");
                }
            }
        }

        [DataMember(Order = 18, Name = "Qm_AutoProcessYN ")]
        public string Qm_AutoProcessYN
        {
            get { return this.Qm_AutoProcessYNField; }
            set
            {
                if (object.ReferenceEquals(this.Qm_AutoProcessYNField, value) != true)
                {
                    this.Qm_AutoProcessYNField = value;
                    this.RaisePropertyChanged("Qm_AutoProcessYN");
                }
            }
        }

        [DataMember(Order = 19)]
        public string QM_ProcessQuery
        {
            get { return this.QM_ProcessQueryField; }
            set
            {
                if (object.ReferenceEquals(this.QM_ProcessQueryField, value) != true)
                {
                    this.QM_ProcessQueryField = value;
                    this.RaisePropertyChanged("QM_ProcessQuery");
                }
            }
        }

        [DataMember(Order = 20)]
        public string QM_Queue_Status
        {
            get { return this.QM_Queue_StatusField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Queue_StatusField, value) != true)
                {
                    this.QM_Queue_StatusField = value;
                    this.RaisePropertyChanged("QM_Queue_Status");
                }
            }
        }

        [DataMember(Order = 21)]
        public string QM_Success_Link_Label
        {
            get { return this.QM_Success_Link_LabelField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Success_Link_LabelField, value) != true)
                {
                    this.QM_Success_Link_LabelField = value;
                    this.RaisePropertyChanged("QM_Success_Link_Label");
                }
            }
        }

        [DataMember(Order = 22)]
        public string QM_Failure_Link_Label
        {
            get { return this.QM_Failure_Link_LabelField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Failure_Link_LabelField, value) != true)
                {
                    this.QM_Failure_Link_LabelField = value;
                    this.RaisePropertyChanged("QM_Failure_Link_Label");
                }
            }
        }

        [DataMember(Order = 23)]
        public string QM_Permission
        {
            get { return this.QM_PermissionField; }
            set
            {
                if (object.ReferenceEquals(this.QM_PermissionField, value) != true)
                {
                    this.QM_PermissionField = value;
                    this.RaisePropertyChanged("QM_Permission");
                }
            }
        }

        [DataMember(Order = 24)]
        public float QM_PosX
        {
            get { return this.QM_PosXField; }
            set
            {
                if ((this.QM_PosXField.Equals(value) != true))
                {
                    this.QM_PosXField = value;
                    this.RaisePropertyChanged("QM_PosX");
                }
            }
        }

        [DataMember(Order = 25)]
        public float QM_PosY
        {
            get { return this.QM_PosYField; }
            set
            {
                if ((this.QM_PosYField.Equals(value) != true))
                {
                    this.QM_PosYField = value;
                    this.RaisePropertyChanged("QM_PosY");
                }
            }
        }

        [DataMember(Order = 26)]
        public float QM_PrePosX
        {
            get { return this.QM_PrePosXField; }
            set
            {
                if ((this.QM_PrePosXField.Equals(value) != true))
                {
                    this.QM_PrePosXField = value;
                    this.RaisePropertyChanged("QM_PrePosX");
                }
            }
        }

        [DataMember(Order = 27)]
        public float QM_PrePosY
        {
            get { return this.QM_PrePosYField; }
            set
            {
                if ((this.QM_PrePosYField.Equals(value) != true))
                {
                    this.QM_PrePosYField = value;
                    this.RaisePropertyChanged("QM_PrePosY");
                }
            }
        }

        [DataMember(Order = 28)]
        public int QM_Workflow_Type_ID
        {
            get { return this.QM_Workflow_Type_IDField; }
            set
            {
                if ((this.QM_Workflow_Type_IDField.Equals(value) != true))
                {
                    this.QM_Workflow_Type_IDField = value;
                    this.RaisePropertyChanged("QM_Workflow_Type_ID");
                }
            }
        }

        [DataMember(Order = 29)]
        public string QM_Screen_Caption
        {
            get { return this.QM_Screen_CaptionField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Screen_CaptionField, value) != true)
                {
                    this.QM_Screen_CaptionField = value;
                    this.RaisePropertyChanged("QM_Screen_Caption");
                }
            }
        }

        [DataMember(Order = 30)]
        public string QM_Read_Only_YN
        {
            get { return this.QM_Read_Only_YNField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Read_Only_YNField, value) != true)
                {
                    this.QM_Read_Only_YNField = value;
                    this.RaisePropertyChanged("QM_Read_Only_YN");
                }
            }
        }

        [DataMember(Order = 31)]
        public string QM_Back_Button_Caption
        {
            get { return this.QM_Back_Button_CaptionField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Back_Button_CaptionField, value) != true)
                {
                    this.QM_Back_Button_CaptionField = value;
                    this.RaisePropertyChanged("QM_Back_Button_Caption");
                }
            }
        }

        [DataMember(Order = 32)]
        public string QM_Next_Button_Caption
        {
            get { return this.QM_Next_Button_CaptionField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Next_Button_CaptionField, value) != true)
                {
                    this.QM_Next_Button_CaptionField = value;
                    this.RaisePropertyChanged("QM_Next_Button_Caption");
                }
            }
        }

        [DataMember(Order = 33)]
        public string QM_Back_Query
        {
            get { return this.QM_Back_QueryField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Back_QueryField, value) != true)
                {
                    this.QM_Back_QueryField = value;
                    this.RaisePropertyChanged("QM_Back_Query");
                }
            }
        }

        [DataMember(Order = 34)]
        public int QM_Back_Success_Queue
        {
            get { return this.QM_Back_Success_QueueField; }
            set
            {
                if ((this.QM_Back_Success_QueueField.Equals(value) != true))
                {
                    this.QM_Back_Success_QueueField = value;
                    this.RaisePropertyChanged("QM_Back_Success_Queue");
                }
            }
        }

        [DataMember(Order = 35)]
        public int QM_Back_Fail_queue
        {
            get { return this.QM_Back_Fail_queueField; }
            set
            {
                if ((this.QM_Back_Fail_queueField.Equals(value) != true))
                {
                    this.QM_Back_Fail_queueField = value;
                    this.RaisePropertyChanged("QM_Back_Fail_queue");
                }
            }
        }

        [DataMember(Order = 36)]
        public string QM_process_Button_Enabled_YN
        {
            get { return this.QM_process_Button_Enabled_YNField; }
            set
            {
                if (object.ReferenceEquals(this.QM_process_Button_Enabled_YNField, value) != true)
                {
                    this.QM_process_Button_Enabled_YNField = value;
                    this.RaisePropertyChanged("QM_process_Button_Enabled_YN");
                }
            }
        }

        [DataMember(Order = 37)]
        public string QM_Back_Button_Enabled_YN
        {
            get { return this.QM_Back_Button_Enabled_YNField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Back_Button_Enabled_YNField, value) != true)
                {
                    this.QM_Back_Button_Enabled_YNField = value;
                    this.RaisePropertyChanged("QM_Back_Button_Enabled_YN");
                }
            }
        }

        [DataMember(Order = 38)]
        public int QM_Template_ID
        {
            get { return this.QM_Template_IDField; }
            set
            {
                if ((this.QM_Template_IDField.Equals(value) != true))
                {
                    this.QM_Template_IDField = value;
                    this.RaisePropertyChanged("QM_Template_ID");
                }
            }
        }

        [DataMember(Order = 39)]
        public int QM_Template_Code
        {
            get { return this.QM_Template_CodeField; }
            set
            {
                if ((this.QM_Template_CodeField.Equals(value) != true))
                {
                    this.QM_Template_CodeField = value;
                    this.RaisePropertyChanged("QM_Template_Code");
                }
            }
        }

        [DataMember(Order = 40)]
        public string QM_SPDatabase_Name
        {
            get { return this.QM_SPDatabase_NameField; }
            set
            {
                if (object.ReferenceEquals(this.QM_SPDatabase_NameField, value) != true)
                {
                    this.QM_SPDatabase_NameField = value;
                    this.RaisePropertyChanged("QM_SPDatabase_Name");
                }
            }
        }

        [DataMember(Order = 41)]
        public string QM_Select_Multiple_Tokens
        {
            get { return this.QM_Select_Multiple_TokensField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Select_Multiple_TokensField, value) != true)
                {
                    this.QM_Select_Multiple_TokensField = value;
                    this.RaisePropertyChanged("QM_Select_Multiple_Tokens");
                }
            }
        }

        [DataMember(Order = 42)]
        public string QM_Accept_Document_Changes
        {
            get { return this.QM_Accept_Document_ChangesField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Accept_Document_ChangesField, value) != true)
                {
                    this.QM_Accept_Document_ChangesField = value;
                    this.RaisePropertyChanged("QM_Accept_Document_Changes");
                }
            }
        }

        [DataMember(Order = 43)]
        public string QM_Auto_Docgen_Changes
        {
            get { return this.QM_Auto_Docgen_ChangesField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Auto_Docgen_ChangesField, value) != true)
                {
                    this.QM_Auto_Docgen_ChangesField = value;
                    this.RaisePropertyChanged("QM_Auto_Docgen_Changes");
                }
            }
        }

        [DataMember(Order = 44)]
        public string QM_Auto_Docgen_YN
        {
            get { return this.QM_Auto_Docgen_YNField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Auto_Docgen_YNField, value) != true)
                {
                    this.QM_Auto_Docgen_YNField = value;
                    this.RaisePropertyChanged("QM_Auto_Docgen_YN");
                }
            }
        }

        [DataMember(Order = 45)]
        public string QM_DisplayOnDashboard
        {
            get { return this.QM_DisplayOnDashboardField; }
            set
            {
                if (object.ReferenceEquals(this.QM_DisplayOnDashboardField, value) != true)
                {
                    this.QM_DisplayOnDashboardField = value;
                    this.RaisePropertyChanged("QM_DisplayOnDashboard");
                }
            }
        }

        [DataMember(Order = 46)]
        public string QM_Visible_Tabs_Id
        {
            get { return this.QM_Visible_Tabs_IdField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Visible_Tabs_IdField, value) != true)
                {
                    this.QM_Visible_Tabs_IdField = value;
                    this.RaisePropertyChanged("QM_Visible_Tabs_Id");
                }
            }
        }

        [DataMember(Order = 47)]
        public string QM_Visible_Tabs_Name
        {
            get { return this.QM_Visible_Tabs_NameField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Visible_Tabs_NameField, value) != true)
                {
                    this.QM_Visible_Tabs_NameField = value;
                    this.RaisePropertyChanged("QM_Visible_Tabs_Name");
                }
            }
        }

        [DataMember(Order = 48)]
        public string QM_Field_Groups
        {
            get { return this.QM_Field_GroupsField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Field_GroupsField, value) != true)
                {
                    this.QM_Field_GroupsField = value;
                    this.RaisePropertyChanged("QM_Field_Groups");
                }
            }
        }

        [DataMember(Order = 49)]
        public string QM_Display_YN
        {
            get { return this.QM_Display_YNField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Display_YNField, value) != true)
                {
                    this.QM_Display_YNField = value;
                    this.RaisePropertyChanged("QM_Display_YN");
                }
            }
        }

        [DataMember(Order = 50)]
        public float QM_Timeout_Min
        {
            get { return this.QM_Timeout_MinField; }
            set
            {
                if ((this.QM_Timeout_MinField.Equals(value) != true))
                {
                    this.QM_Timeout_MinField = value;
                    this.RaisePropertyChanged("QM_Timeout_Min");
                }
            }
        }

        [DataMember(Order = 51)]
        public string QM_Updated_By
        {
            get { return this.QM_Updated_ByField; }
            set
            {
                if (object.ReferenceEquals(this.QM_Updated_ByField, value) != true)
                {
                    this.QM_Updated_ByField = value;
                    this.RaisePropertyChanged("QM_Updated_By");
                }
            }
        }

        [DataMember(Order = 52)]
        public System.DateTime QM_Updated_At
        {
            get { return this.QM_Updated_AtField; }
            set
            {
                if ((this.QM_Updated_AtField.Equals(value) != true))
                {
                    this.QM_Updated_AtField = value;
                    this.RaisePropertyChanged("QM_Updated_At");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
