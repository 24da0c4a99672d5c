namespace PelroRio.Services.ELNRFQService
{
    using System.Runtime.Serialization;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UDT_EQORFQ_DC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.SerializableAttribute()]
    #pragma warning disable

    internal class UDT_EQORFQ_DC : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_BuySellField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ER_PP_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ER_QuoteRequestIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_InternalOrderIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EP_MaturityDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_OfferPriceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EP_Quote_Request_AtField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Request_ByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Response_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Remark2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_SecurityDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_StrikePercentageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Active_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_BarrierMonitoringModeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_BarrierPercentageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Barrier_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_BranchField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_BuySellField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CashCurrencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float ER_CashOrderQuantityField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Created_ByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_EQO_Quantity_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_EmailIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_EntityNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Entity_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float ER_EstimatedNotionalField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_ExchangeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_ExerciseTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ER_ExpiryDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_FrequencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_HostField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Issuer_Date_OffsetField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_LongDaysField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ER_MaturityDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Misc1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Misc2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Nominal_AmountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_OfferPriceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ER_PP_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_PremiumField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_ProductDefinitionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Quanto_CurrencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ER_QuoteRequestIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_QuoteTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private char ER_Quote_Request_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_RFQ_RMNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_RFQ_SourceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Remark1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Remark2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SecurityDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SecuritySubTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SettlementTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ER_SettlmentDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SolveForField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_StrikePercentageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_StrikeTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SubSchemeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Template_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ER_TenorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TenorTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TextField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ER_TradeDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ER_TransactionTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UnderlyingCcyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UnderlyingCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UnderlyingCode_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UnderlyingProductField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UpfrontField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_BuySell {
            get {
                return this.EP_BuySellField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_BuySellField, value) != true)) {
                    this.EP_BuySellField = value;
                    this.RaisePropertyChanged("EP_BuySell");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ER_PP_ID {
            get {
                return this.EP_ER_PP_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ER_PP_IDField, value) != true)) {
                    this.EP_ER_PP_IDField = value;
                    this.RaisePropertyChanged("EP_ER_PP_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ER_QuoteRequestId {
            get {
                return this.EP_ER_QuoteRequestIdField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ER_QuoteRequestIdField, value) != true)) {
                    this.EP_ER_QuoteRequestIdField = value;
                    this.RaisePropertyChanged("EP_ER_QuoteRequestId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_InternalOrderID {
            get {
                return this.EP_InternalOrderIDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_InternalOrderIDField, value) != true)) {
                    this.EP_InternalOrderIDField = value;
                    this.RaisePropertyChanged("EP_InternalOrderID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime EP_MaturityDate {
            get {
                return this.EP_MaturityDateField;
            }
            set {
                if ((this.EP_MaturityDateField.Equals(value) != true)) {
                    this.EP_MaturityDateField = value;
                    this.RaisePropertyChanged("EP_MaturityDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_OfferPrice {
            get {
                return this.EP_OfferPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_OfferPriceField, value) != true)) {
                    this.EP_OfferPriceField = value;
                    this.RaisePropertyChanged("EP_OfferPrice");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime EP_Quote_Request_At {
            get {
                return this.EP_Quote_Request_AtField;
            }
            set {
                if ((this.EP_Quote_Request_AtField.Equals(value) != true)) {
                    this.EP_Quote_Request_AtField = value;
                    this.RaisePropertyChanged("EP_Quote_Request_At");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Request_By {
            get {
                return this.EP_Quote_Request_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Request_ByField, value) != true)) {
                    this.EP_Quote_Request_ByField = value;
                    this.RaisePropertyChanged("EP_Quote_Request_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Response_YN {
            get {
                return this.EP_Quote_Response_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Response_YNField, value) != true)) {
                    this.EP_Quote_Response_YNField = value;
                    this.RaisePropertyChanged("EP_Quote_Response_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Remark2 {
            get {
                return this.EP_Remark2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Remark2Field, value) != true)) {
                    this.EP_Remark2Field = value;
                    this.RaisePropertyChanged("EP_Remark2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_SecurityDescription {
            get {
                return this.EP_SecurityDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_SecurityDescriptionField, value) != true)) {
                    this.EP_SecurityDescriptionField = value;
                    this.RaisePropertyChanged("EP_SecurityDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_StrikePercentage {
            get {
                return this.EP_StrikePercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_StrikePercentageField, value) != true)) {
                    this.EP_StrikePercentageField = value;
                    this.RaisePropertyChanged("EP_StrikePercentage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Type {
            get {
                return this.EP_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TypeField, value) != true)) {
                    this.EP_TypeField = value;
                    this.RaisePropertyChanged("EP_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Active_YN {
            get {
                return this.ER_Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Active_YNField, value) != true)) {
                    this.ER_Active_YNField = value;
                    this.RaisePropertyChanged("ER_Active_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_BarrierMonitoringMode {
            get {
                return this.ER_BarrierMonitoringModeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_BarrierMonitoringModeField, value) != true)) {
                    this.ER_BarrierMonitoringModeField = value;
                    this.RaisePropertyChanged("ER_BarrierMonitoringMode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_BarrierPercentage {
            get {
                return this.ER_BarrierPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_BarrierPercentageField, value) != true)) {
                    this.ER_BarrierPercentageField = value;
                    this.RaisePropertyChanged("ER_BarrierPercentage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Barrier_Type {
            get {
                return this.ER_Barrier_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Barrier_TypeField, value) != true)) {
                    this.ER_Barrier_TypeField = value;
                    this.RaisePropertyChanged("ER_Barrier_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Branch {
            get {
                return this.ER_BranchField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_BranchField, value) != true)) {
                    this.ER_BranchField = value;
                    this.RaisePropertyChanged("ER_Branch");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_BuySell {
            get {
                return this.ER_BuySellField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_BuySellField, value) != true)) {
                    this.ER_BuySellField = value;
                    this.RaisePropertyChanged("ER_BuySell");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CashCurrency {
            get {
                return this.ER_CashCurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_CashCurrencyField, value) != true)) {
                    this.ER_CashCurrencyField = value;
                    this.RaisePropertyChanged("ER_CashCurrency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal float ER_CashOrderQuantity {
            get {
                return this.ER_CashOrderQuantityField;
            }
            set {
                if ((this.ER_CashOrderQuantityField.Equals(value) != true)) {
                    this.ER_CashOrderQuantityField = value;
                    this.RaisePropertyChanged("ER_CashOrderQuantity");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Created_By {
            get {
                return this.ER_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Created_ByField, value) != true)) {
                    this.ER_Created_ByField = value;
                    this.RaisePropertyChanged("ER_Created_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_EQO_Quantity_Type {
            get {
                return this.ER_EQO_Quantity_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_EQO_Quantity_TypeField, value) != true)) {
                    this.ER_EQO_Quantity_TypeField = value;
                    this.RaisePropertyChanged("ER_EQO_Quantity_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_EmailId {
            get {
                return this.ER_EmailIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_EmailIdField, value) != true)) {
                    this.ER_EmailIdField = value;
                    this.RaisePropertyChanged("ER_EmailId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_EntityName {
            get {
                return this.ER_EntityNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_EntityNameField, value) != true)) {
                    this.ER_EntityNameField = value;
                    this.RaisePropertyChanged("ER_EntityName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Entity_ID {
            get {
                return this.ER_Entity_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Entity_IDField, value) != true)) {
                    this.ER_Entity_IDField = value;
                    this.RaisePropertyChanged("ER_Entity_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal float ER_EstimatedNotional {
            get {
                return this.ER_EstimatedNotionalField;
            }
            set {
                if ((this.ER_EstimatedNotionalField.Equals(value) != true)) {
                    this.ER_EstimatedNotionalField = value;
                    this.RaisePropertyChanged("ER_EstimatedNotional");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Exchange {
            get {
                return this.ER_ExchangeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_ExchangeField, value) != true)) {
                    this.ER_ExchangeField = value;
                    this.RaisePropertyChanged("ER_Exchange");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_ExerciseType {
            get {
                return this.ER_ExerciseTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_ExerciseTypeField, value) != true)) {
                    this.ER_ExerciseTypeField = value;
                    this.RaisePropertyChanged("ER_ExerciseType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime ER_ExpiryDate {
            get {
                return this.ER_ExpiryDateField;
            }
            set {
                if ((this.ER_ExpiryDateField.Equals(value) != true)) {
                    this.ER_ExpiryDateField = value;
                    this.RaisePropertyChanged("ER_ExpiryDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Frequency {
            get {
                return this.ER_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_FrequencyField, value) != true)) {
                    this.ER_FrequencyField = value;
                    this.RaisePropertyChanged("ER_Frequency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Host {
            get {
                return this.ER_HostField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_HostField, value) != true)) {
                    this.ER_HostField = value;
                    this.RaisePropertyChanged("ER_Host");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Issuer_Date_Offset {
            get {
                return this.ER_Issuer_Date_OffsetField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Issuer_Date_OffsetField, value) != true)) {
                    this.ER_Issuer_Date_OffsetField = value;
                    this.RaisePropertyChanged("ER_Issuer_Date_Offset");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_LongDays {
            get {
                return this.ER_LongDaysField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_LongDaysField, value) != true)) {
                    this.ER_LongDaysField = value;
                    this.RaisePropertyChanged("ER_LongDays");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime ER_MaturityDate {
            get {
                return this.ER_MaturityDateField;
            }
            set {
                if ((this.ER_MaturityDateField.Equals(value) != true)) {
                    this.ER_MaturityDateField = value;
                    this.RaisePropertyChanged("ER_MaturityDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Misc1 {
            get {
                return this.ER_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Misc1Field, value) != true)) {
                    this.ER_Misc1Field = value;
                    this.RaisePropertyChanged("ER_Misc1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Misc2 {
            get {
                return this.ER_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Misc2Field, value) != true)) {
                    this.ER_Misc2Field = value;
                    this.RaisePropertyChanged("ER_Misc2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Nominal_Amount {
            get {
                return this.ER_Nominal_AmountField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Nominal_AmountField, value) != true)) {
                    this.ER_Nominal_AmountField = value;
                    this.RaisePropertyChanged("ER_Nominal_Amount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_OfferPrice {
            get {
                return this.ER_OfferPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_OfferPriceField, value) != true)) {
                    this.ER_OfferPriceField = value;
                    this.RaisePropertyChanged("ER_OfferPrice");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ER_PP_ID {
            get {
                return this.ER_PP_IDField;
            }
            set {
                if ((this.ER_PP_IDField.Equals(value) != true)) {
                    this.ER_PP_IDField = value;
                    this.RaisePropertyChanged("ER_PP_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Premium {
            get {
                return this.ER_PremiumField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_PremiumField, value) != true)) {
                    this.ER_PremiumField = value;
                    this.RaisePropertyChanged("ER_Premium");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_ProductDefinition {
            get {
                return this.ER_ProductDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_ProductDefinitionField, value) != true)) {
                    this.ER_ProductDefinitionField = value;
                    this.RaisePropertyChanged("ER_ProductDefinition");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Quanto_Currency {
            get {
                return this.ER_Quanto_CurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Quanto_CurrencyField, value) != true)) {
                    this.ER_Quanto_CurrencyField = value;
                    this.RaisePropertyChanged("ER_Quanto_Currency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ER_QuoteRequestId {
            get {
                return this.ER_QuoteRequestIdField;
            }
            set {
                if ((this.ER_QuoteRequestIdField.Equals(value) != true)) {
                    this.ER_QuoteRequestIdField = value;
                    this.RaisePropertyChanged("ER_QuoteRequestId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_QuoteType {
            get {
                return this.ER_QuoteTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_QuoteTypeField, value) != true)) {
                    this.ER_QuoteTypeField = value;
                    this.RaisePropertyChanged("ER_QuoteType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal char ER_Quote_Request_YN {
            get {
                return this.ER_Quote_Request_YNField;
            }
            set {
                if ((this.ER_Quote_Request_YNField.Equals(value) != true)) {
                    this.ER_Quote_Request_YNField = value;
                    this.RaisePropertyChanged("ER_Quote_Request_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_RFQ_RMName {
            get {
                return this.ER_RFQ_RMNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_RFQ_RMNameField, value) != true)) {
                    this.ER_RFQ_RMNameField = value;
                    this.RaisePropertyChanged("ER_RFQ_RMName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_RFQ_Source {
            get {
                return this.ER_RFQ_SourceField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_RFQ_SourceField, value) != true)) {
                    this.ER_RFQ_SourceField = value;
                    this.RaisePropertyChanged("ER_RFQ_Source");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Remark1 {
            get {
                return this.ER_Remark1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Remark1Field, value) != true)) {
                    this.ER_Remark1Field = value;
                    this.RaisePropertyChanged("ER_Remark1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Remark2 {
            get {
                return this.ER_Remark2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Remark2Field, value) != true)) {
                    this.ER_Remark2Field = value;
                    this.RaisePropertyChanged("ER_Remark2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SecurityDescription {
            get {
                return this.ER_SecurityDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_SecurityDescriptionField, value) != true)) {
                    this.ER_SecurityDescriptionField = value;
                    this.RaisePropertyChanged("ER_SecurityDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SecuritySubType {
            get {
                return this.ER_SecuritySubTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_SecuritySubTypeField, value) != true)) {
                    this.ER_SecuritySubTypeField = value;
                    this.RaisePropertyChanged("ER_SecuritySubType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SettlementType {
            get {
                return this.ER_SettlementTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_SettlementTypeField, value) != true)) {
                    this.ER_SettlementTypeField = value;
                    this.RaisePropertyChanged("ER_SettlementType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime ER_SettlmentDate {
            get {
                return this.ER_SettlmentDateField;
            }
            set {
                if ((this.ER_SettlmentDateField.Equals(value) != true)) {
                    this.ER_SettlmentDateField = value;
                    this.RaisePropertyChanged("ER_SettlmentDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SolveFor {
            get {
                return this.ER_SolveForField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_SolveForField, value) != true)) {
                    this.ER_SolveForField = value;
                    this.RaisePropertyChanged("ER_SolveFor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_StrikePercentage {
            get {
                return this.ER_StrikePercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_StrikePercentageField, value) != true)) {
                    this.ER_StrikePercentageField = value;
                    this.RaisePropertyChanged("ER_StrikePercentage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_StrikeType {
            get {
                return this.ER_StrikeTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_StrikeTypeField, value) != true)) {
                    this.ER_StrikeTypeField = value;
                    this.RaisePropertyChanged("ER_StrikeType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SubScheme {
            get {
                return this.ER_SubSchemeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_SubSchemeField, value) != true)) {
                    this.ER_SubSchemeField = value;
                    this.RaisePropertyChanged("ER_SubScheme");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Template_ID {
            get {
                return this.ER_Template_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Template_IDField, value) != true)) {
                    this.ER_Template_IDField = value;
                    this.RaisePropertyChanged("ER_Template_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ER_Tenor {
            get {
                return this.ER_TenorField;
            }
            set {
                if ((this.ER_TenorField.Equals(value) != true)) {
                    this.ER_TenorField = value;
                    this.RaisePropertyChanged("ER_Tenor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_TenorType {
            get {
                return this.ER_TenorTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_TenorTypeField, value) != true)) {
                    this.ER_TenorTypeField = value;
                    this.RaisePropertyChanged("ER_TenorType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Text {
            get {
                return this.ER_TextField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_TextField, value) != true)) {
                    this.ER_TextField = value;
                    this.RaisePropertyChanged("ER_Text");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime ER_TradeDate {
            get {
                return this.ER_TradeDateField;
            }
            set {
                if ((this.ER_TradeDateField.Equals(value) != true)) {
                    this.ER_TradeDateField = value;
                    this.RaisePropertyChanged("ER_TradeDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime ER_TransactionTime {
            get {
                return this.ER_TransactionTimeField;
            }
            set {
                if ((this.ER_TransactionTimeField.Equals(value) != true)) {
                    this.ER_TransactionTimeField = value;
                    this.RaisePropertyChanged("ER_TransactionTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Type {
            get {
                return this.ER_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_TypeField, value) != true)) {
                    this.ER_TypeField = value;
                    this.RaisePropertyChanged("ER_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_UnderlyingCcy {
            get {
                return this.ER_UnderlyingCcyField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_UnderlyingCcyField, value) != true)) {
                    this.ER_UnderlyingCcyField = value;
                    this.RaisePropertyChanged("ER_UnderlyingCcy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_UnderlyingCode {
            get {
                return this.ER_UnderlyingCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_UnderlyingCodeField, value) != true)) {
                    this.ER_UnderlyingCodeField = value;
                    this.RaisePropertyChanged("ER_UnderlyingCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_UnderlyingCode_Type {
            get {
                return this.ER_UnderlyingCode_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_UnderlyingCode_TypeField, value) != true)) {
                    this.ER_UnderlyingCode_TypeField = value;
                    this.RaisePropertyChanged("ER_UnderlyingCode_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_UnderlyingProduct {
            get {
                return this.ER_UnderlyingProductField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_UnderlyingProductField, value) != true)) {
                    this.ER_UnderlyingProductField = value;
                    this.RaisePropertyChanged("ER_UnderlyingProduct");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Upfront {
            get {
                return this.ER_UpfrontField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_UpfrontField, value) != true)) {
                    this.ER_UpfrontField = value;
                    this.RaisePropertyChanged("ER_Upfront");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
#pragma warning restore
