namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3101.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class FileGenServiceAPI {
        
        private InterfaceParams i_InterfaceParamsField;
        
        private Config_Data i_ConfigDataField;
        
        private INTMAP_Settings[] i_INTMAP_SETTINGSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public InterfaceParams I_InterfaceParams {
            get {
                return this.i_InterfaceParamsField;
            }
            set {
                this.i_InterfaceParamsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Config_Data I_ConfigData {
            get {
                return this.i_ConfigDataField;
            }
            set {
                this.i_ConfigDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://PelroRio.com/DataContracts/INTMAP_Settings")]
        public INTMAP_Settings[] I_INTMAP_SETTINGS {
            get {
                return this.i_INTMAP_SETTINGSField;
            }
            set {
                this.i_INTMAP_SETTINGSField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3101.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/InterfaceParams")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio.com/DataContracts/InterfaceParams", IsNullable=true)]
    public class InterfaceParams {
        
        private bool useDbToExtractDealDataField;
        
        private bool useDbToExtractDealDataFieldSpecified;
        
        private string app_IDField;
        
        private string template_CodeField;
        
        private string product_CodeField;
        
        private int home_Entity_IDField;
        
        private string cSVMappedEntityIDsField;
        
        private string interfaceTypeField;
        
        private string[] deal_NoField;
        
        private string export_Pending_FlagField;
        
        private string event_CodeField;
        
        private string documnet_Generation_TypeField;
        
        private string intervalField;
        
        private string interface_MethodField;
        
        private string businessDateField;
        
        private string isAllEntityFlagField;
        
        private string cutOffTimeField;
        
        private string useCutOffTimeField;
        
        private string uCPTemplateRefField;
        
        private string autoSTPFlagField;
        
        private string eventBasedInterfaceYNField;
        
        private string messageTypeField;
        
        private string cCSIDField;
        
        private string product_TypeField;
        
        private string uCPButtonIdField;
        
        private string uCPTokenIdField;
        
        private string interfaceDealTypeField;
        
        private string sCTRSCModeField;
        
        private int sCTRSCRetryField;
        
        private bool sCTRSCRetryFieldSpecified;
        
        private string sCTRSCRetryExceededField;
        
        private string responseEventCodeField;
        
        /// <remarks/>
        public bool UseDbToExtractDealData {
            get {
                return this.useDbToExtractDealDataField;
            }
            set {
                this.useDbToExtractDealDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseDbToExtractDealDataSpecified {
            get {
                return this.useDbToExtractDealDataFieldSpecified;
            }
            set {
                this.useDbToExtractDealDataFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string App_ID {
            get {
                return this.app_IDField;
            }
            set {
                this.app_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Code {
            get {
                return this.template_CodeField;
            }
            set {
                this.template_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Code {
            get {
                return this.product_CodeField;
            }
            set {
                this.product_CodeField = value;
            }
        }
        
        /// <remarks/>
        public int Home_Entity_ID {
            get {
                return this.home_Entity_IDField;
            }
            set {
                this.home_Entity_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CSVMappedEntityIDs {
            get {
                return this.cSVMappedEntityIDsField;
            }
            set {
                this.cSVMappedEntityIDsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InterfaceType {
            get {
                return this.interfaceTypeField;
            }
            set {
                this.interfaceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] Deal_No {
            get {
                return this.deal_NoField;
            }
            set {
                this.deal_NoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Export_Pending_Flag {
            get {
                return this.export_Pending_FlagField;
            }
            set {
                this.export_Pending_FlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Event_Code {
            get {
                return this.event_CodeField;
            }
            set {
                this.event_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Documnet_Generation_Type {
            get {
                return this.documnet_Generation_TypeField;
            }
            set {
                this.documnet_Generation_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Interval {
            get {
                return this.intervalField;
            }
            set {
                this.intervalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Interface_Method {
            get {
                return this.interface_MethodField;
            }
            set {
                this.interface_MethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BusinessDate {
            get {
                return this.businessDateField;
            }
            set {
                this.businessDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsAllEntityFlag {
            get {
                return this.isAllEntityFlagField;
            }
            set {
                this.isAllEntityFlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CutOffTime {
            get {
                return this.cutOffTimeField;
            }
            set {
                this.cutOffTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UseCutOffTime {
            get {
                return this.useCutOffTimeField;
            }
            set {
                this.useCutOffTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPTemplateRef {
            get {
                return this.uCPTemplateRefField;
            }
            set {
                this.uCPTemplateRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AutoSTPFlag {
            get {
                return this.autoSTPFlagField;
            }
            set {
                this.autoSTPFlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EventBasedInterfaceYN {
            get {
                return this.eventBasedInterfaceYNField;
            }
            set {
                this.eventBasedInterfaceYNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MessageType {
            get {
                return this.messageTypeField;
            }
            set {
                this.messageTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CCSID {
            get {
                return this.cCSIDField;
            }
            set {
                this.cCSIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Type {
            get {
                return this.product_TypeField;
            }
            set {
                this.product_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPButtonId {
            get {
                return this.uCPButtonIdField;
            }
            set {
                this.uCPButtonIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPTokenId {
            get {
                return this.uCPTokenIdField;
            }
            set {
                this.uCPTokenIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InterfaceDealType {
            get {
                return this.interfaceDealTypeField;
            }
            set {
                this.interfaceDealTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SCTRSCMode {
            get {
                return this.sCTRSCModeField;
            }
            set {
                this.sCTRSCModeField = value;
            }
        }
        
        /// <remarks/>
        public int SCTRSCRetry {
            get {
                return this.sCTRSCRetryField;
            }
            set {
                this.sCTRSCRetryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SCTRSCRetrySpecified {
            get {
                return this.sCTRSCRetryFieldSpecified;
            }
            set {
                this.sCTRSCRetryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SCTRSCRetryExceeded {
            get {
                return this.sCTRSCRetryExceededField;
            }
            set {
                this.sCTRSCRetryExceededField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ResponseEventCode {
            get {
                return this.responseEventCodeField;
            }
            set {
                this.responseEventCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3101.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/Config_Data")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio.com/DataContracts/Config_Data", IsNullable=true)]
    public class Config_Data {
        
        private string cONFIG_CARRIAGE_RETURN_CHARACTERField;
        
        private string cONFIG_CertificateFilePathField;
        
        private string cONFIG_ENABLETIMEZONEField;
        
        private string cONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGENField;
        
        private string cONFIG_Email_Service_Call_From_InterfaceField;
        
        private string cONFIG_FILEGENDETAILSLOGField;
        
        private string cONFIG_GENERATE_INTERFACE_BLANK_FILEField;
        
        private string cONFIG_HEART_BEAT_EXE_INTERVALField;
        
        private string cONFIG_HEART_BEAT_SERVICE_INTERVALField;
        
        private string cONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YNField;
        
        private string cONFIG_INTERFACE_GOLIVE_CUTOFF_DATEField;
        
        private string cONFIG_INTERFACE_LOGPATH_FROM_INTMAPField;
        
        private string cONFIG_INTERFACE_METHODField;
        
        private string cONFIG_Import_Receive_Time_Out_In_SecondsField;
        
        private string cONFIG_Interface_Export_Event_Based_MessageField;
        
        private string cONFIG_MASTER_DATE_FORMATField;
        
        private string cONFIG_MIFID_AttemptCountField;
        
        private string cONFIG_MIFID_IntervalBtwAttemptField;
        
        private int cONFIG_NoOfRetryAttemptForFileGenField;
        
        private bool cONFIG_NoOfRetryAttemptForFileGenFieldSpecified;
        
        private string cONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASEField;
        
        private string cONFIG_Send_AckNack_NotificationField;
        
        private string cONFIG_Send_Email_Alert_From_InterfaceField;
        
        private string cONFIG_TRADING_END_TIMEField;
        
        private int cONFIG_TimeLangBetweenRetryAttemptField;
        
        private bool cONFIG_TimeLangBetweenRetryAttemptFieldSpecified;
        
        private string cONFIG_USETRISTATEOPTIONEXPORTField;
        
        private bool cONFIG_UseProcessExternalAPIResponseField;
        
        private bool cONFIG_UseProcessExternalAPIResponseFieldSpecified;
        
        private bool cONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFIDField;
        
        private bool cONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFIDFieldSpecified;
        
        private bool cONFIG_Use_Option_DealNo_In_STP_TargetFileNameField;
        
        private bool cONFIG_Use_Option_DealNo_In_STP_TargetFileNameFieldSpecified;
        
        private string config_SCTRSCRequestDefaultIntervalField;
        
        private string config_SCTRSCRequestProductsField;
        
        private string config_SCTRSCRequestRetryCountField;
        
        private string config_SCTRSCRequestRetryIntervalField;
        
        private string config_SFTP_Archive_File_PathField;
        
        private string config_SFTP_Batch_Log_File_PathField;
        
        private string config_SFTP_ClientExePAthField;
        
        private string config_SFTP_Template_File_PathField;
        
        private string config_USE_MQ_Static_Connection_PoolField;
        
        private string config_USE_Message_ExpiryField;
        
        private string config_USE_Message_Expiry_In_SecondsField;
        
        private string config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAMEField;
        
        private string config_USE_Save_Monitor_Transaction_DetailField;
        
        private bool config_UseProductWiseStoredProcedureField;
        
        private bool config_UseProductWiseStoredProcedureFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_CARRIAGE_RETURN_CHARACTER {
            get {
                return this.cONFIG_CARRIAGE_RETURN_CHARACTERField;
            }
            set {
                this.cONFIG_CARRIAGE_RETURN_CHARACTERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_CertificateFilePath {
            get {
                return this.cONFIG_CertificateFilePathField;
            }
            set {
                this.cONFIG_CertificateFilePathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_ENABLETIMEZONE {
            get {
                return this.cONFIG_ENABLETIMEZONEField;
            }
            set {
                this.cONFIG_ENABLETIMEZONEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN {
            get {
                return this.cONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGENField;
            }
            set {
                this.cONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGENField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_Email_Service_Call_From_Interface {
            get {
                return this.cONFIG_Email_Service_Call_From_InterfaceField;
            }
            set {
                this.cONFIG_Email_Service_Call_From_InterfaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_FILEGENDETAILSLOG {
            get {
                return this.cONFIG_FILEGENDETAILSLOGField;
            }
            set {
                this.cONFIG_FILEGENDETAILSLOGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_GENERATE_INTERFACE_BLANK_FILE {
            get {
                return this.cONFIG_GENERATE_INTERFACE_BLANK_FILEField;
            }
            set {
                this.cONFIG_GENERATE_INTERFACE_BLANK_FILEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_HEART_BEAT_EXE_INTERVAL {
            get {
                return this.cONFIG_HEART_BEAT_EXE_INTERVALField;
            }
            set {
                this.cONFIG_HEART_BEAT_EXE_INTERVALField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_HEART_BEAT_SERVICE_INTERVAL {
            get {
                return this.cONFIG_HEART_BEAT_SERVICE_INTERVALField;
            }
            set {
                this.cONFIG_HEART_BEAT_SERVICE_INTERVALField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN {
            get {
                return this.cONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YNField;
            }
            set {
                this.cONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE {
            get {
                return this.cONFIG_INTERFACE_GOLIVE_CUTOFF_DATEField;
            }
            set {
                this.cONFIG_INTERFACE_GOLIVE_CUTOFF_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_INTERFACE_LOGPATH_FROM_INTMAP {
            get {
                return this.cONFIG_INTERFACE_LOGPATH_FROM_INTMAPField;
            }
            set {
                this.cONFIG_INTERFACE_LOGPATH_FROM_INTMAPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_INTERFACE_METHOD {
            get {
                return this.cONFIG_INTERFACE_METHODField;
            }
            set {
                this.cONFIG_INTERFACE_METHODField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_Import_Receive_Time_Out_In_Seconds {
            get {
                return this.cONFIG_Import_Receive_Time_Out_In_SecondsField;
            }
            set {
                this.cONFIG_Import_Receive_Time_Out_In_SecondsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_Interface_Export_Event_Based_Message {
            get {
                return this.cONFIG_Interface_Export_Event_Based_MessageField;
            }
            set {
                this.cONFIG_Interface_Export_Event_Based_MessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_MASTER_DATE_FORMAT {
            get {
                return this.cONFIG_MASTER_DATE_FORMATField;
            }
            set {
                this.cONFIG_MASTER_DATE_FORMATField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_MIFID_AttemptCount {
            get {
                return this.cONFIG_MIFID_AttemptCountField;
            }
            set {
                this.cONFIG_MIFID_AttemptCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_MIFID_IntervalBtwAttempt {
            get {
                return this.cONFIG_MIFID_IntervalBtwAttemptField;
            }
            set {
                this.cONFIG_MIFID_IntervalBtwAttemptField = value;
            }
        }
        
        /// <remarks/>
        public int CONFIG_NoOfRetryAttemptForFileGen {
            get {
                return this.cONFIG_NoOfRetryAttemptForFileGenField;
            }
            set {
                this.cONFIG_NoOfRetryAttemptForFileGenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CONFIG_NoOfRetryAttemptForFileGenSpecified {
            get {
                return this.cONFIG_NoOfRetryAttemptForFileGenFieldSpecified;
            }
            set {
                this.cONFIG_NoOfRetryAttemptForFileGenFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE {
            get {
                return this.cONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASEField;
            }
            set {
                this.cONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_Send_AckNack_Notification {
            get {
                return this.cONFIG_Send_AckNack_NotificationField;
            }
            set {
                this.cONFIG_Send_AckNack_NotificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_Send_Email_Alert_From_Interface {
            get {
                return this.cONFIG_Send_Email_Alert_From_InterfaceField;
            }
            set {
                this.cONFIG_Send_Email_Alert_From_InterfaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_TRADING_END_TIME {
            get {
                return this.cONFIG_TRADING_END_TIMEField;
            }
            set {
                this.cONFIG_TRADING_END_TIMEField = value;
            }
        }
        
        /// <remarks/>
        public int CONFIG_TimeLangBetweenRetryAttempt {
            get {
                return this.cONFIG_TimeLangBetweenRetryAttemptField;
            }
            set {
                this.cONFIG_TimeLangBetweenRetryAttemptField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CONFIG_TimeLangBetweenRetryAttemptSpecified {
            get {
                return this.cONFIG_TimeLangBetweenRetryAttemptFieldSpecified;
            }
            set {
                this.cONFIG_TimeLangBetweenRetryAttemptFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONFIG_USETRISTATEOPTIONEXPORT {
            get {
                return this.cONFIG_USETRISTATEOPTIONEXPORTField;
            }
            set {
                this.cONFIG_USETRISTATEOPTIONEXPORTField = value;
            }
        }
        
        /// <remarks/>
        public bool CONFIG_UseProcessExternalAPIResponse {
            get {
                return this.cONFIG_UseProcessExternalAPIResponseField;
            }
            set {
                this.cONFIG_UseProcessExternalAPIResponseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CONFIG_UseProcessExternalAPIResponseSpecified {
            get {
                return this.cONFIG_UseProcessExternalAPIResponseFieldSpecified;
            }
            set {
                this.cONFIG_UseProcessExternalAPIResponseFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFID {
            get {
                return this.cONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFIDField;
            }
            set {
                this.cONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFIDSpecified {
            get {
                return this.cONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFIDFieldSpecified;
            }
            set {
                this.cONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool CONFIG_Use_Option_DealNo_In_STP_TargetFileName {
            get {
                return this.cONFIG_Use_Option_DealNo_In_STP_TargetFileNameField;
            }
            set {
                this.cONFIG_Use_Option_DealNo_In_STP_TargetFileNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CONFIG_Use_Option_DealNo_In_STP_TargetFileNameSpecified {
            get {
                return this.cONFIG_Use_Option_DealNo_In_STP_TargetFileNameFieldSpecified;
            }
            set {
                this.cONFIG_Use_Option_DealNo_In_STP_TargetFileNameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Config_SCTRSCRequestDefaultInterval {
            get {
                return this.config_SCTRSCRequestDefaultIntervalField;
            }
            set {
                this.config_SCTRSCRequestDefaultIntervalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Config_SCTRSCRequestProducts {
            get {
                return this.config_SCTRSCRequestProductsField;
            }
            set {
                this.config_SCTRSCRequestProductsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Config_SCTRSCRequestRetryCount {
            get {
                return this.config_SCTRSCRequestRetryCountField;
            }
            set {
                this.config_SCTRSCRequestRetryCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Config_SCTRSCRequestRetryInterval {
            get {
                return this.config_SCTRSCRequestRetryIntervalField;
            }
            set {
                this.config_SCTRSCRequestRetryIntervalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Config_SFTP_Archive_File_Path {
            get {
                return this.config_SFTP_Archive_File_PathField;
            }
            set {
                this.config_SFTP_Archive_File_PathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Config_SFTP_Batch_Log_File_Path {
            get {
                return this.config_SFTP_Batch_Log_File_PathField;
            }
            set {
                this.config_SFTP_Batch_Log_File_PathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Config_SFTP_ClientExePAth {
            get {
                return this.config_SFTP_ClientExePAthField;
            }
            set {
                this.config_SFTP_ClientExePAthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Config_SFTP_Template_File_Path {
            get {
                return this.config_SFTP_Template_File_PathField;
            }
            set {
                this.config_SFTP_Template_File_PathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Config_USE_MQ_Static_Connection_Pool {
            get {
                return this.config_USE_MQ_Static_Connection_PoolField;
            }
            set {
                this.config_USE_MQ_Static_Connection_PoolField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Config_USE_Message_Expiry {
            get {
                return this.config_USE_Message_ExpiryField;
            }
            set {
                this.config_USE_Message_ExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Config_USE_Message_Expiry_In_Seconds {
            get {
                return this.config_USE_Message_Expiry_In_SecondsField;
            }
            set {
                this.config_USE_Message_Expiry_In_SecondsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAME {
            get {
                return this.config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAMEField;
            }
            set {
                this.config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Config_USE_Save_Monitor_Transaction_Detail {
            get {
                return this.config_USE_Save_Monitor_Transaction_DetailField;
            }
            set {
                this.config_USE_Save_Monitor_Transaction_DetailField = value;
            }
        }
        
        /// <remarks/>
        public bool Config_UseProductWiseStoredProcedure {
            get {
                return this.config_UseProductWiseStoredProcedureField;
            }
            set {
                this.config_UseProductWiseStoredProcedureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Config_UseProductWiseStoredProcedureSpecified {
            get {
                return this.config_UseProductWiseStoredProcedureFieldSpecified;
            }
            set {
                this.config_UseProductWiseStoredProcedureFieldSpecified = value;
            }
        }
    }
}
