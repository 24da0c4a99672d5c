namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class FunctionData {
        
        private string uFD_Template_IDField;
        
        private string uFD_Function_TYpeField;
        
        private string uFD_Function_NameField;
        
        private string uFD_Function_Output_FormField;
        
        private string uFD_Target_FieldField;
        
        private string uFD_DB_NameField;
        
        private string uFD_Class_NameField;
        
        private string eventField;
        
        private string uFD_CSV_InputField;
        
        private string uFD_Tab_NameField;
        
        private string uFD_Tab_TypeField;
        
        private string functionModeField;
        
        private string uFD_Cascade_YNField;
        
        private string tab_TypeField;
        
        private string function_ExecutionField;
        
        private string[] uFD_Remote_Acnt_LogINField;
        
        private string restrict_WFL_ButtonField;
        
        private int priorityField;
        
        private long uFD_IDField;
        
        private string uFD_cacheYNField;
        
        private string uFD_Reference_PointerField;
        
        private string circular_UDF_FieldField;
        
        private string uFD_CSV_OutputField;
        
        private string uFD_Reference_Object_CSVField;
        
        private string uFD_SampleRequestField;
        
        private string uFD_SampleResponseField;
        
        private string uFD_Parameter_CSVField;
        
        private string overrideEditRightsYNField;
        
        private string uFD_Mandatory_CSVField;
        
        private string pageCycleField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_Template_ID {
            get {
                return this.uFD_Template_IDField;
            }
            set {
                this.uFD_Template_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_Function_TYpe {
            get {
                return this.uFD_Function_TYpeField;
            }
            set {
                this.uFD_Function_TYpeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_Function_Name {
            get {
                return this.uFD_Function_NameField;
            }
            set {
                this.uFD_Function_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_Function_Output_Form {
            get {
                return this.uFD_Function_Output_FormField;
            }
            set {
                this.uFD_Function_Output_FormField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_Target_Field {
            get {
                return this.uFD_Target_FieldField;
            }
            set {
                this.uFD_Target_FieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_DB_Name {
            get {
                return this.uFD_DB_NameField;
            }
            set {
                this.uFD_DB_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_Class_Name {
            get {
                return this.uFD_Class_NameField;
            }
            set {
                this.uFD_Class_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Event {
            get {
                return this.eventField;
            }
            set {
                this.eventField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_CSV_Input {
            get {
                return this.uFD_CSV_InputField;
            }
            set {
                this.uFD_CSV_InputField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_Tab_Name {
            get {
                return this.uFD_Tab_NameField;
            }
            set {
                this.uFD_Tab_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_Tab_Type {
            get {
                return this.uFD_Tab_TypeField;
            }
            set {
                this.uFD_Tab_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FunctionMode {
            get {
                return this.functionModeField;
            }
            set {
                this.functionModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_Cascade_YN {
            get {
                return this.uFD_Cascade_YNField;
            }
            set {
                this.uFD_Cascade_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Tab_Type {
            get {
                return this.tab_TypeField;
            }
            set {
                this.tab_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Function_Execution {
            get {
                return this.function_ExecutionField;
            }
            set {
                this.function_ExecutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] UFD_Remote_Acnt_LogIN {
            get {
                return this.uFD_Remote_Acnt_LogINField;
            }
            set {
                this.uFD_Remote_Acnt_LogINField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Restrict_WFL_Button {
            get {
                return this.restrict_WFL_ButtonField;
            }
            set {
                this.restrict_WFL_ButtonField = value;
            }
        }
        
        public int Priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        public long UFD_ID {
            get {
                return this.uFD_IDField;
            }
            set {
                this.uFD_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_cacheYN {
            get {
                return this.uFD_cacheYNField;
            }
            set {
                this.uFD_cacheYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_Reference_Pointer {
            get {
                return this.uFD_Reference_PointerField;
            }
            set {
                this.uFD_Reference_PointerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Circular_UDF_Field {
            get {
                return this.circular_UDF_FieldField;
            }
            set {
                this.circular_UDF_FieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_CSV_Output {
            get {
                return this.uFD_CSV_OutputField;
            }
            set {
                this.uFD_CSV_OutputField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_Reference_Object_CSV {
            get {
                return this.uFD_Reference_Object_CSVField;
            }
            set {
                this.uFD_Reference_Object_CSVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_SampleRequest {
            get {
                return this.uFD_SampleRequestField;
            }
            set {
                this.uFD_SampleRequestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_SampleResponse {
            get {
                return this.uFD_SampleResponseField;
            }
            set {
                this.uFD_SampleResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_Parameter_CSV {
            get {
                return this.uFD_Parameter_CSVField;
            }
            set {
                this.uFD_Parameter_CSVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OverrideEditRightsYN {
            get {
                return this.overrideEditRightsYNField;
            }
            set {
                this.overrideEditRightsYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFD_Mandatory_CSV {
            get {
                return this.uFD_Mandatory_CSVField;
            }
            set {
                this.uFD_Mandatory_CSVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PageCycle {
            get {
                return this.pageCycleField;
            }
            set {
                this.pageCycleField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ProductScheduleDetails {
        
        private int pS_TSM_IdField;
        
        private int pS_NM_IdField;
        
        private System.DateTime pS_Fixing_DateField;
        
        private System.DateTime pS_Settlement_DateField;
        
        private string pS_StatusField;
        
        private string pS_Active_YNField;
        
        private System.DateTime pS_Accrual_StartDateField;
        
        private System.DateTime pS_Accrual_EndDateField;
        
        private string pS_Message_FormatField;
        
        private System.DateTime pS_Created_ATField;
        
        private string pS_Created_ByField;
        
        private System.DateTime pS_Updated_ATField;
        
        private string pS_Updated_ByField;
        
        private string pS_RemarkField;
        
        private string pS_Misc1Field;
        
        private string pS_Misc2Field;
        
        private string pS_Misc3Field;
        
        private string pS_TSM_CodeField;
        
        private int pS_IdField;
        
        private string pS_Color_YNField;

        public int PS_TSM_Id {
            get {
                return this.pS_TSM_IdField;
            }
            set {
                this.pS_TSM_IdField = value;
            }
        }
        
        public int PS_NM_Id {
            get {
                return this.pS_NM_IdField;
            }
            set {
                this.pS_NM_IdField = value;
            }
        }
        
        public System.DateTime PS_Fixing_Date {
            get {
                return this.pS_Fixing_DateField;
            }
            set {
                this.pS_Fixing_DateField = value;
            }
        }
        
        public System.DateTime PS_Settlement_Date {
            get {
                return this.pS_Settlement_DateField;
            }
            set {
                this.pS_Settlement_DateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PS_Status {
            get {
                return this.pS_StatusField;
            }
            set {
                this.pS_StatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PS_Active_YN {
            get {
                return this.pS_Active_YNField;
            }
            set {
                this.pS_Active_YNField = value;
            }
        }
        
        public System.DateTime PS_Accrual_StartDate {
            get {
                return this.pS_Accrual_StartDateField;
            }
            set {
                this.pS_Accrual_StartDateField = value;
            }
        }
        
        public System.DateTime PS_Accrual_EndDate {
            get {
                return this.pS_Accrual_EndDateField;
            }
            set {
                this.pS_Accrual_EndDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PS_Message_Format {
            get {
                return this.pS_Message_FormatField;
            }
            set {
                this.pS_Message_FormatField = value;
            }
        }
        
        public System.DateTime PS_Created_AT {
            get {
                return this.pS_Created_ATField;
            }
            set {
                this.pS_Created_ATField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PS_Created_By {
            get {
                return this.pS_Created_ByField;
            }
            set {
                this.pS_Created_ByField = value;
            }
        }
        
        public System.DateTime PS_Updated_AT {
            get {
                return this.pS_Updated_ATField;
            }
            set {
                this.pS_Updated_ATField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PS_Updated_By {
            get {
                return this.pS_Updated_ByField;
            }
            set {
                this.pS_Updated_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PS_Remark {
            get {
                return this.pS_RemarkField;
            }
            set {
                this.pS_RemarkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PS_Misc1 {
            get {
                return this.pS_Misc1Field;
            }
            set {
                this.pS_Misc1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PS_Misc2 {
            get {
                return this.pS_Misc2Field;
            }
            set {
                this.pS_Misc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PS_Misc3 {
            get {
                return this.pS_Misc3Field;
            }
            set {
                this.pS_Misc3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PS_TSM_Code {
            get {
                return this.pS_TSM_CodeField;
            }
            set {
                this.pS_TSM_CodeField = value;
            }
        }
        
        public int PS_Id {
            get {
                return this.pS_IdField;
            }
            set {
                this.pS_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PS_Color_YN {
            get {
                return this.pS_Color_YNField;
            }
            set {
                this.pS_Color_YNField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class UCPAppTablesData {
        
        private int template_IDField;
        
        private string template_CodeField;
        
        private string field_NameField;
        
        private string field_ValueField;
        
        private string field_Old_ValueField;
        
        private string field_Data_TypeField;
        
        private string field_Display_NameField;
        
        private string referenceField;
        
        private string uDF_FormatField;

        public int Template_ID {
            get {
                return this.template_IDField;
            }
            set {
                this.template_IDField = value;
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
        public string Field_Name {
            get {
                return this.field_NameField;
            }
            set {
                this.field_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Field_Value {
            get {
                return this.field_ValueField;
            }
            set {
                this.field_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Field_Old_Value {
            get {
                return this.field_Old_ValueField;
            }
            set {
                this.field_Old_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Field_Data_Type {
            get {
                return this.field_Data_TypeField;
            }
            set {
                this.field_Data_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Field_Display_Name {
            get {
                return this.field_Display_NameField;
            }
            set {
                this.field_Display_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDF_Format {
            get {
                return this.uDF_FormatField;
            }
            set {
                this.uDF_FormatField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class PackageSchedule {
        
        private int uPS_RM_IDField;
        
        private int uPS_PeriodField;
        
        private System.DateTime uPS_Period_Start_DateField;
        
        private System.DateTime uPS_Period_End_DateField;
        
        private System.DateTime uPS_Settlement_DateField;
        
        private int uPS_No_business_DaysField;

        public int UPS_RM_ID {
            get {
                return this.uPS_RM_IDField;
            }
            set {
                this.uPS_RM_IDField = value;
            }
        }
        
        public int UPS_Period {
            get {
                return this.uPS_PeriodField;
            }
            set {
                this.uPS_PeriodField = value;
            }
        }
        
        public System.DateTime UPS_Period_Start_Date {
            get {
                return this.uPS_Period_Start_DateField;
            }
            set {
                this.uPS_Period_Start_DateField = value;
            }
        }
        
        public System.DateTime UPS_Period_End_Date {
            get {
                return this.uPS_Period_End_DateField;
            }
            set {
                this.uPS_Period_End_DateField = value;
            }
        }
        
        public System.DateTime UPS_Settlement_Date {
            get {
                return this.uPS_Settlement_DateField;
            }
            set {
                this.uPS_Settlement_DateField = value;
            }
        }
        
        public int UPS_No_business_Days {
            get {
                return this.uPS_No_business_DaysField;
            }
            set {
                this.uPS_No_business_DaysField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class RuleScheduleDetails {
        
        private int rS_IdField;
        
        private int rS_RM_IDField;
        
        private System.DateTime rS_Schedule_DateField;
        
        private System.DateTime rS_Schedule_PreDateField;
        
        private string rM_DescriptionField;
        
        private string rS_Active_YNField;
        
        private string sr_NoField;
        
        private string rM_FrequencyField;
        
        private string rM_Misc2Field;
        
        private string rS_Message_FormatField;
        
        private string rS_Exclude_YNField;
        
        private string rS_StatusField;
        
        private System.DateTime rS_Schedule_start_dateField;
        
        private System.DateTime rS_Accrual_StartDateField;
        
        private System.DateTime rS_Accrual_EndDateField;
        
        private string rM_Action_ClassField;
        
        private int rM_Seq_NoField;
        
        private int rM_RMDSRC_IDField;
        
        private string user_Facing_eventField;
        
        private string accrualDaysField;

        public int RS_Id {
            get {
                return this.rS_IdField;
            }
            set {
                this.rS_IdField = value;
            }
        }
        
        public int RS_RM_ID {
            get {
                return this.rS_RM_IDField;
            }
            set {
                this.rS_RM_IDField = value;
            }
        }
        
        public System.DateTime RS_Schedule_Date {
            get {
                return this.rS_Schedule_DateField;
            }
            set {
                this.rS_Schedule_DateField = value;
            }
        }
        
        public System.DateTime RS_Schedule_PreDate {
            get {
                return this.rS_Schedule_PreDateField;
            }
            set {
                this.rS_Schedule_PreDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Description {
            get {
                return this.rM_DescriptionField;
            }
            set {
                this.rM_DescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RS_Active_YN {
            get {
                return this.rS_Active_YNField;
            }
            set {
                this.rS_Active_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Sr_No {
            get {
                return this.sr_NoField;
            }
            set {
                this.sr_NoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Frequency {
            get {
                return this.rM_FrequencyField;
            }
            set {
                this.rM_FrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Misc2 {
            get {
                return this.rM_Misc2Field;
            }
            set {
                this.rM_Misc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RS_Message_Format {
            get {
                return this.rS_Message_FormatField;
            }
            set {
                this.rS_Message_FormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RS_Exclude_YN {
            get {
                return this.rS_Exclude_YNField;
            }
            set {
                this.rS_Exclude_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RS_Status {
            get {
                return this.rS_StatusField;
            }
            set {
                this.rS_StatusField = value;
            }
        }
        
        public System.DateTime RS_Schedule_start_date {
            get {
                return this.rS_Schedule_start_dateField;
            }
            set {
                this.rS_Schedule_start_dateField = value;
            }
        }
        
        public System.DateTime RS_Accrual_StartDate {
            get {
                return this.rS_Accrual_StartDateField;
            }
            set {
                this.rS_Accrual_StartDateField = value;
            }
        }
        
        public System.DateTime RS_Accrual_EndDate {
            get {
                return this.rS_Accrual_EndDateField;
            }
            set {
                this.rS_Accrual_EndDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Action_Class {
            get {
                return this.rM_Action_ClassField;
            }
            set {
                this.rM_Action_ClassField = value;
            }
        }
        
        public int RM_Seq_No {
            get {
                return this.rM_Seq_NoField;
            }
            set {
                this.rM_Seq_NoField = value;
            }
        }
        
        public int RM_RMDSRC_ID {
            get {
                return this.rM_RMDSRC_IDField;
            }
            set {
                this.rM_RMDSRC_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string User_Facing_event {
            get {
                return this.user_Facing_eventField;
            }
            set {
                this.user_Facing_eventField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AccrualDays {
            get {
                return this.accrualDaysField;
            }
            set {
                this.accrualDaysField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class MutatingSchedule {
        
        private int uML_NM_IDField;
        
        private System.DateTime uML_Mutution_DateField;
        
        private string uML_UDF_FieldField;
        
        private string field_Display_NameField;
        
        private string uML_New_valueField;
        
        private int uML_PS_IDField;
        
        private string uML_Color_YNField;
        
        private string uML_PS_TSM_CodeField;

        public int UML_NM_ID {
            get {
                return this.uML_NM_IDField;
            }
            set {
                this.uML_NM_IDField = value;
            }
        }
        
        public System.DateTime UML_Mutution_Date {
            get {
                return this.uML_Mutution_DateField;
            }
            set {
                this.uML_Mutution_DateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UML_UDF_Field {
            get {
                return this.uML_UDF_FieldField;
            }
            set {
                this.uML_UDF_FieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Field_Display_Name {
            get {
                return this.field_Display_NameField;
            }
            set {
                this.field_Display_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UML_New_value {
            get {
                return this.uML_New_valueField;
            }
            set {
                this.uML_New_valueField = value;
            }
        }
        
        public int UML_PS_ID {
            get {
                return this.uML_PS_IDField;
            }
            set {
                this.uML_PS_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UML_Color_YN {
            get {
                return this.uML_Color_YNField;
            }
            set {
                this.uML_Color_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UML_PS_TSM_Code {
            get {
                return this.uML_PS_TSM_CodeField;
            }
            set {
                this.uML_PS_TSM_CodeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ScheduleCSV {
        
        private string rM_Frequency_SourceField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Frequency_Source {
            get {
                return this.rM_Frequency_SourceField;
            }
            set {
                this.rM_Frequency_SourceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class AllProducts {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class LockStatus {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private System.DateTime lockedAtField;
        
        private bool lockedAtFieldSpecified;
        
        private string lockedByField;
        
        private string lockedIPField;
        
        private string lockedTypeField;
        
        private string misc1Field;
        
        private string misc2Field;
        
        private string misc3Field;
        
        private string objectCodeField;
        
        private string objectTypeField;

        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        public System.DateTime LockedAt {
            get {
                return this.lockedAtField;
            }
            set {
                this.lockedAtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LockedAtSpecified {
            get {
                return this.lockedAtFieldSpecified;
            }
            set {
                this.lockedAtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LockedBy {
            get {
                return this.lockedByField;
            }
            set {
                this.lockedByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LockedIP {
            get {
                return this.lockedIPField;
            }
            set {
                this.lockedIPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LockedType {
            get {
                return this.lockedTypeField;
            }
            set {
                this.lockedTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc1 {
            get {
                return this.misc1Field;
            }
            set {
                this.misc1Field = value;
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
        public string Misc3 {
            get {
                return this.misc3Field;
            }
            set {
                this.misc3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ObjectCode {
            get {
                return this.objectCodeField;
            }
            set {
                this.objectCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ObjectType {
            get {
                return this.objectTypeField;
            }
            set {
                this.objectTypeField = value;
            }
        }
    }
}
