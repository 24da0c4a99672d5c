namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigDataMember", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public class ConfigDataMember : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string UCPExceptionLogFilePathField;

        private string EnableTimeZoneField;

        private string UCPOpenWFLAfterDealSaveField;

        private string UCPDisableCrossLoginRMOrderField;

        private string UCPHideCrossLoginRMOrderField;

        private string WF_EnableMakerCheckerField;

        private string UCPEnableLRCMappingField;

        private string UCPAllowCrossEntityLRMappingField;

        private string UCPShowStatusMessagesAsPopUpField;

        private string UCPShowMessageOnControlField;

        private string UCPUseConventionalButtonStyleField;

        private string UCPMigrationExcelFilePathField;

        private string UCPMigrationArchiveFilePathField;

        private string UCPUseLogINFavouritesTemplatesField;

        private string UCPHideDisabledButtonsField;

        private string UCPAllowZeroNotionalField;

        private int UCPWCFServiceTimeoutField;

        private string UCPShowCustomerGridCustNameField;

        private string UCPFollowLRCMappingInCustomerGridField;

        private string UCPDisbaleCrossLoginRMOrderField;

        private string UCPUseWCFPathfromWebConfigField;

        private string UCPSaveScheduleOnlyWhenInputchangedField;

        private string UCPAllowScheduleSaveFireAndForgetField;

        private string UCPRegenrateScheduleOnAmendField;

        private string UCPWriteParametersInFuctionLogField;

        private string UCPUseOtimizedFunctionCodeField;

        private string UCPInvokeFunctionsinWFLModeField;

        private string UCPAbortFunctionExecutionOnErrorField;

        private string UCPUpdateRMWAfterOrderPlaceField;

        private string UCPShowAllButtonsinWFLModeField;

        private string UCPAllowInsertUserLogsField;

        private string WF_StatusAlertEnableField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string UCPExceptionLogFilePath {
            get {
                return this.UCPExceptionLogFilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPExceptionLogFilePathField, value) != true)) {
                    this.UCPExceptionLogFilePathField = value;
                    this.RaisePropertyChanged("UCPExceptionLogFilePath");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string EnableTimeZone {
            get {
                return this.EnableTimeZoneField;
            }
            set {
                if ((object.ReferenceEquals(this.EnableTimeZoneField, value) != true)) {
                    this.EnableTimeZoneField = value;
                    this.RaisePropertyChanged("EnableTimeZone");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string UCPOpenWFLAfterDealSave {
            get {
                return this.UCPOpenWFLAfterDealSaveField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPOpenWFLAfterDealSaveField, value) != true)) {
                    this.UCPOpenWFLAfterDealSaveField = value;
                    this.RaisePropertyChanged("UCPOpenWFLAfterDealSave");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string UCPDisableCrossLoginRMOrder {
            get {
                return this.UCPDisableCrossLoginRMOrderField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPDisableCrossLoginRMOrderField, value) != true)) {
                    this.UCPDisableCrossLoginRMOrderField = value;
                    this.RaisePropertyChanged("UCPDisableCrossLoginRMOrder");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string UCPHideCrossLoginRMOrder {
            get {
                return this.UCPHideCrossLoginRMOrderField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPHideCrossLoginRMOrderField, value) != true)) {
                    this.UCPHideCrossLoginRMOrderField = value;
                    this.RaisePropertyChanged("UCPHideCrossLoginRMOrder");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string WF_EnableMakerChecker {
            get {
                return this.WF_EnableMakerCheckerField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_EnableMakerCheckerField, value) != true)) {
                    this.WF_EnableMakerCheckerField = value;
                    this.RaisePropertyChanged("WF_EnableMakerChecker");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string UCPEnableLRCMapping {
            get {
                return this.UCPEnableLRCMappingField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPEnableLRCMappingField, value) != true)) {
                    this.UCPEnableLRCMappingField = value;
                    this.RaisePropertyChanged("UCPEnableLRCMapping");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string UCPAllowCrossEntityLRMapping {
            get {
                return this.UCPAllowCrossEntityLRMappingField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPAllowCrossEntityLRMappingField, value) != true)) {
                    this.UCPAllowCrossEntityLRMappingField = value;
                    this.RaisePropertyChanged("UCPAllowCrossEntityLRMapping");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string UCPShowStatusMessagesAsPopUp {
            get {
                return this.UCPShowStatusMessagesAsPopUpField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPShowStatusMessagesAsPopUpField, value) != true)) {
                    this.UCPShowStatusMessagesAsPopUpField = value;
                    this.RaisePropertyChanged("UCPShowStatusMessagesAsPopUp");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string UCPShowMessageOnControl {
            get {
                return this.UCPShowMessageOnControlField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPShowMessageOnControlField, value) != true)) {
                    this.UCPShowMessageOnControlField = value;
                    this.RaisePropertyChanged("UCPShowMessageOnControl");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string UCPUseConventionalButtonStyle {
            get {
                return this.UCPUseConventionalButtonStyleField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPUseConventionalButtonStyleField, value) != true)) {
                    this.UCPUseConventionalButtonStyleField = value;
                    this.RaisePropertyChanged("UCPUseConventionalButtonStyle");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string UCPMigrationExcelFilePath {
            get {
                return this.UCPMigrationExcelFilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPMigrationExcelFilePathField, value) != true)) {
                    this.UCPMigrationExcelFilePathField = value;
                    this.RaisePropertyChanged("UCPMigrationExcelFilePath");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string UCPMigrationArchiveFilePath {
            get {
                return this.UCPMigrationArchiveFilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPMigrationArchiveFilePathField, value) != true)) {
                    this.UCPMigrationArchiveFilePathField = value;
                    this.RaisePropertyChanged("UCPMigrationArchiveFilePath");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string UCPUseLogINFavouritesTemplates {
            get {
                return this.UCPUseLogINFavouritesTemplatesField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPUseLogINFavouritesTemplatesField, value) != true)) {
                    this.UCPUseLogINFavouritesTemplatesField = value;
                    this.RaisePropertyChanged("UCPUseLogINFavouritesTemplates");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string UCPHideDisabledButtons {
            get {
                return this.UCPHideDisabledButtonsField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPHideDisabledButtonsField, value) != true)) {
                    this.UCPHideDisabledButtonsField = value;
                    this.RaisePropertyChanged("UCPHideDisabledButtons");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string UCPAllowZeroNotional {
            get {
                return this.UCPAllowZeroNotionalField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPAllowZeroNotionalField, value) != true)) {
                    this.UCPAllowZeroNotionalField = value;
                    this.RaisePropertyChanged("UCPAllowZeroNotional");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public int UCPWCFServiceTimeout {
            get {
                return this.UCPWCFServiceTimeoutField;
            }
            set {
                if ((this.UCPWCFServiceTimeoutField.Equals(value) != true)) {
                    this.UCPWCFServiceTimeoutField = value;
                    this.RaisePropertyChanged("UCPWCFServiceTimeout");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string UCPShowCustomerGridCustName {
            get {
                return this.UCPShowCustomerGridCustNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPShowCustomerGridCustNameField, value) != true)) {
                    this.UCPShowCustomerGridCustNameField = value;
                    this.RaisePropertyChanged("UCPShowCustomerGridCustName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public string UCPFollowLRCMappingInCustomerGrid {
            get {
                return this.UCPFollowLRCMappingInCustomerGridField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPFollowLRCMappingInCustomerGridField, value) != true)) {
                    this.UCPFollowLRCMappingInCustomerGridField = value;
                    this.RaisePropertyChanged("UCPFollowLRCMappingInCustomerGrid");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string UCPDisbaleCrossLoginRMOrder {
            get {
                return this.UCPDisbaleCrossLoginRMOrderField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPDisbaleCrossLoginRMOrderField, value) != true)) {
                    this.UCPDisbaleCrossLoginRMOrderField = value;
                    this.RaisePropertyChanged("UCPDisbaleCrossLoginRMOrder");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public string UCPUseWCFPathfromWebConfig {
            get {
                return this.UCPUseWCFPathfromWebConfigField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPUseWCFPathfromWebConfigField, value) != true)) {
                    this.UCPUseWCFPathfromWebConfigField = value;
                    this.RaisePropertyChanged("UCPUseWCFPathfromWebConfig");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public string UCPSaveScheduleOnlyWhenInputchanged {
            get {
                return this.UCPSaveScheduleOnlyWhenInputchangedField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPSaveScheduleOnlyWhenInputchangedField, value) != true)) {
                    this.UCPSaveScheduleOnlyWhenInputchangedField = value;
                    this.RaisePropertyChanged("UCPSaveScheduleOnlyWhenInputchanged");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public string UCPAllowScheduleSaveFireAndForget {
            get {
                return this.UCPAllowScheduleSaveFireAndForgetField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPAllowScheduleSaveFireAndForgetField, value) != true)) {
                    this.UCPAllowScheduleSaveFireAndForgetField = value;
                    this.RaisePropertyChanged("UCPAllowScheduleSaveFireAndForget");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public string UCPRegenrateScheduleOnAmend {
            get {
                return this.UCPRegenrateScheduleOnAmendField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPRegenrateScheduleOnAmendField, value) != true)) {
                    this.UCPRegenrateScheduleOnAmendField = value;
                    this.RaisePropertyChanged("UCPRegenrateScheduleOnAmend");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
        public string UCPWriteParametersInFuctionLog {
            get {
                return this.UCPWriteParametersInFuctionLogField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPWriteParametersInFuctionLogField, value) != true)) {
                    this.UCPWriteParametersInFuctionLogField = value;
                    this.RaisePropertyChanged("UCPWriteParametersInFuctionLog");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
        public string UCPUseOtimizedFunctionCode {
            get {
                return this.UCPUseOtimizedFunctionCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPUseOtimizedFunctionCodeField, value) != true)) {
                    this.UCPUseOtimizedFunctionCodeField = value;
                    this.RaisePropertyChanged("UCPUseOtimizedFunctionCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
        public string UCPInvokeFunctionsinWFLMode {
            get {
                return this.UCPInvokeFunctionsinWFLModeField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPInvokeFunctionsinWFLModeField, value) != true)) {
                    this.UCPInvokeFunctionsinWFLModeField = value;
                    this.RaisePropertyChanged("UCPInvokeFunctionsinWFLMode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=27)]
        public string UCPAbortFunctionExecutionOnError {
            get {
                return this.UCPAbortFunctionExecutionOnErrorField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPAbortFunctionExecutionOnErrorField, value) != true)) {
                    this.UCPAbortFunctionExecutionOnErrorField = value;
                    this.RaisePropertyChanged("UCPAbortFunctionExecutionOnError");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public string UCPUpdateRMWAfterOrderPlace {
            get {
                return this.UCPUpdateRMWAfterOrderPlaceField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPUpdateRMWAfterOrderPlaceField, value) != true)) {
                    this.UCPUpdateRMWAfterOrderPlaceField = value;
                    this.RaisePropertyChanged("UCPUpdateRMWAfterOrderPlace");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public string UCPShowAllButtonsinWFLMode {
            get {
                return this.UCPShowAllButtonsinWFLModeField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPShowAllButtonsinWFLModeField, value) != true)) {
                    this.UCPShowAllButtonsinWFLModeField = value;
                    this.RaisePropertyChanged("UCPShowAllButtonsinWFLMode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
        public string UCPAllowInsertUserLogs {
            get {
                return this.UCPAllowInsertUserLogsField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPAllowInsertUserLogsField, value) != true)) {
                    this.UCPAllowInsertUserLogsField = value;
                    this.RaisePropertyChanged("UCPAllowInsertUserLogs");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public string WF_StatusAlertEnable {
            get {
                return this.WF_StatusAlertEnableField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_StatusAlertEnableField, value) != true)) {
                    this.WF_StatusAlertEnableField = value;
                    this.RaisePropertyChanged("WF_StatusAlertEnable");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
