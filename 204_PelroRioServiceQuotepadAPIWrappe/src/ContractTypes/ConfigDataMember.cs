namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ConfigDataMember {
        
        private string uCPExceptionLogFilePathField;
        
        private string enableTimeZoneField;
        
        private string uCPOpenWFLAfterDealSaveField;
        
        private string uCPDisableCrossLoginRMOrderField;
        
        private string uCPHideCrossLoginRMOrderField;
        
        private string wF_EnableMakerCheckerField;
        
        private string uCPEnableLRCMappingField;
        
        private string uCPAllowCrossEntityLRMappingField;
        
        private string uCPShowStatusMessagesAsPopUpField;
        
        private string uCPShowMessageOnControlField;
        
        private string uCPUseConventionalButtonStyleField;
        
        private string uCPMigrationExcelFilePathField;
        
        private string uCPMigrationArchiveFilePathField;
        
        private string uCPUseLogINFavouritesTemplatesField;
        
        private string uCPHideDisabledButtonsField;
        
        private string uCPAllowZeroNotionalField;
        
        private int uCPWCFServiceTimeoutField;
        
        private string uCPShowCustomerGridCustNameField;
        
        private string uCPFollowLRCMappingInCustomerGridField;
        
        private string uCPDisbaleCrossLoginRMOrderField;
        
        private string uCPUseWCFPathfromWebConfigField;
        
        private string uCPSaveScheduleOnlyWhenInputchangedField;
        
        private string uCPAllowScheduleSaveFireAndForgetField;
        
        private string uCPRegenrateScheduleOnAmendField;
        
        private string uCPWriteParametersInFuctionLogField;
        
        private string uCPUseOtimizedFunctionCodeField;
        
        private string uCPInvokeFunctionsinWFLModeField;
        
        private string uCPAbortFunctionExecutionOnErrorField;
        
        private string uCPUpdateRMWAfterOrderPlaceField;
        
        private string uCPShowAllButtonsinWFLModeField;
        
        private string uCPAllowInsertUserLogsField;
        
        private string wF_StatusAlertEnableField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPExceptionLogFilePath {
            get {
                return this.uCPExceptionLogFilePathField;
            }
            set {
                this.uCPExceptionLogFilePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EnableTimeZone {
            get {
                return this.enableTimeZoneField;
            }
            set {
                this.enableTimeZoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPOpenWFLAfterDealSave {
            get {
                return this.uCPOpenWFLAfterDealSaveField;
            }
            set {
                this.uCPOpenWFLAfterDealSaveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPDisableCrossLoginRMOrder {
            get {
                return this.uCPDisableCrossLoginRMOrderField;
            }
            set {
                this.uCPDisableCrossLoginRMOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPHideCrossLoginRMOrder {
            get {
                return this.uCPHideCrossLoginRMOrderField;
            }
            set {
                this.uCPHideCrossLoginRMOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WF_EnableMakerChecker {
            get {
                return this.wF_EnableMakerCheckerField;
            }
            set {
                this.wF_EnableMakerCheckerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPEnableLRCMapping {
            get {
                return this.uCPEnableLRCMappingField;
            }
            set {
                this.uCPEnableLRCMappingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPAllowCrossEntityLRMapping {
            get {
                return this.uCPAllowCrossEntityLRMappingField;
            }
            set {
                this.uCPAllowCrossEntityLRMappingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPShowStatusMessagesAsPopUp {
            get {
                return this.uCPShowStatusMessagesAsPopUpField;
            }
            set {
                this.uCPShowStatusMessagesAsPopUpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPShowMessageOnControl {
            get {
                return this.uCPShowMessageOnControlField;
            }
            set {
                this.uCPShowMessageOnControlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPUseConventionalButtonStyle {
            get {
                return this.uCPUseConventionalButtonStyleField;
            }
            set {
                this.uCPUseConventionalButtonStyleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPMigrationExcelFilePath {
            get {
                return this.uCPMigrationExcelFilePathField;
            }
            set {
                this.uCPMigrationExcelFilePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPMigrationArchiveFilePath {
            get {
                return this.uCPMigrationArchiveFilePathField;
            }
            set {
                this.uCPMigrationArchiveFilePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPUseLogINFavouritesTemplates {
            get {
                return this.uCPUseLogINFavouritesTemplatesField;
            }
            set {
                this.uCPUseLogINFavouritesTemplatesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPHideDisabledButtons {
            get {
                return this.uCPHideDisabledButtonsField;
            }
            set {
                this.uCPHideDisabledButtonsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPAllowZeroNotional {
            get {
                return this.uCPAllowZeroNotionalField;
            }
            set {
                this.uCPAllowZeroNotionalField = value;
            }
        }
        
        public int UCPWCFServiceTimeout {
            get {
                return this.uCPWCFServiceTimeoutField;
            }
            set {
                this.uCPWCFServiceTimeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPShowCustomerGridCustName {
            get {
                return this.uCPShowCustomerGridCustNameField;
            }
            set {
                this.uCPShowCustomerGridCustNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPFollowLRCMappingInCustomerGrid {
            get {
                return this.uCPFollowLRCMappingInCustomerGridField;
            }
            set {
                this.uCPFollowLRCMappingInCustomerGridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPDisbaleCrossLoginRMOrder {
            get {
                return this.uCPDisbaleCrossLoginRMOrderField;
            }
            set {
                this.uCPDisbaleCrossLoginRMOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPUseWCFPathfromWebConfig {
            get {
                return this.uCPUseWCFPathfromWebConfigField;
            }
            set {
                this.uCPUseWCFPathfromWebConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPSaveScheduleOnlyWhenInputchanged {
            get {
                return this.uCPSaveScheduleOnlyWhenInputchangedField;
            }
            set {
                this.uCPSaveScheduleOnlyWhenInputchangedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPAllowScheduleSaveFireAndForget {
            get {
                return this.uCPAllowScheduleSaveFireAndForgetField;
            }
            set {
                this.uCPAllowScheduleSaveFireAndForgetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPRegenrateScheduleOnAmend {
            get {
                return this.uCPRegenrateScheduleOnAmendField;
            }
            set {
                this.uCPRegenrateScheduleOnAmendField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPWriteParametersInFuctionLog {
            get {
                return this.uCPWriteParametersInFuctionLogField;
            }
            set {
                this.uCPWriteParametersInFuctionLogField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPUseOtimizedFunctionCode {
            get {
                return this.uCPUseOtimizedFunctionCodeField;
            }
            set {
                this.uCPUseOtimizedFunctionCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPInvokeFunctionsinWFLMode {
            get {
                return this.uCPInvokeFunctionsinWFLModeField;
            }
            set {
                this.uCPInvokeFunctionsinWFLModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPAbortFunctionExecutionOnError {
            get {
                return this.uCPAbortFunctionExecutionOnErrorField;
            }
            set {
                this.uCPAbortFunctionExecutionOnErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPUpdateRMWAfterOrderPlace {
            get {
                return this.uCPUpdateRMWAfterOrderPlaceField;
            }
            set {
                this.uCPUpdateRMWAfterOrderPlaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPShowAllButtonsinWFLMode {
            get {
                return this.uCPShowAllButtonsinWFLModeField;
            }
            set {
                this.uCPShowAllButtonsinWFLModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPAllowInsertUserLogs {
            get {
                return this.uCPAllowInsertUserLogsField;
            }
            set {
                this.uCPAllowInsertUserLogsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WF_StatusAlertEnable {
            get {
                return this.wF_StatusAlertEnableField;
            }
            set {
                this.wF_StatusAlertEnableField = value;
            }
        }
    }
}
