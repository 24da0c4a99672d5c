namespace PelroRio.Services.ELNRFQService {
    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DRAFCNDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.SerializableAttribute()]
    internal class DRAFCNDC : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_CouponPercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ExternalQuoteIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_OfferPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Request_Rejection_ReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_StrikePercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CashCurrencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CashOrderQuantityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_ExchangeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_GuaranteedDurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_ObservationFrequencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KO_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KO_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_OTC_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_PDDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_QuoteRequestIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SolveForField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TenorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TransactionTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UnderlyingCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KOPercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KOSettlementField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LeverageRatioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Template_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UpfrontField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string User_RFQ_IDField;
        
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_CouponPercentage {
            get {
                return this.EP_CouponPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_CouponPercentageField, value) != true)) {
                    this.EP_CouponPercentageField = value;
                    this.RaisePropertyChanged("EP_CouponPercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ExternalQuoteId {
            get {
                return this.EP_ExternalQuoteIdField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ExternalQuoteIdField, value) != true)) {
                    this.EP_ExternalQuoteIdField = value;
                    this.RaisePropertyChanged("EP_ExternalQuoteId");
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
        internal string EP_Quote_Request_Rejection_Reason {
            get {
                return this.EP_Quote_Request_Rejection_ReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Request_Rejection_ReasonField, value) != true)) {
                    this.EP_Quote_Request_Rejection_ReasonField = value;
                    this.RaisePropertyChanged("EP_Quote_Request_Rejection_Reason");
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
        internal string ER_CashOrderQuantity {
            get {
                return this.ER_CashOrderQuantityField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_CashOrderQuantityField, value) != true)) {
                    this.ER_CashOrderQuantityField = value;
                    this.RaisePropertyChanged("ER_CashOrderQuantity");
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
        internal string ER_GuaranteedDuration {
            get {
                return this.ER_GuaranteedDurationField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_GuaranteedDurationField, value) != true)) {
                    this.ER_GuaranteedDurationField = value;
                    this.RaisePropertyChanged("ER_GuaranteedDuration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_Level {
            get {
                return this.ER_KI_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KI_LevelField, value) != true)) {
                    this.ER_KI_LevelField = value;
                    this.RaisePropertyChanged("ER_KI_Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_ObservationFrequency {
            get {
                return this.ER_KI_ObservationFrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KI_ObservationFrequencyField, value) != true)) {
                    this.ER_KI_ObservationFrequencyField = value;
                    this.RaisePropertyChanged("ER_KI_ObservationFrequency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_Type {
            get {
                return this.ER_KI_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KI_TypeField, value) != true)) {
                    this.ER_KI_TypeField = value;
                    this.RaisePropertyChanged("ER_KI_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KO_Level {
            get {
                return this.ER_KO_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KO_LevelField, value) != true)) {
                    this.ER_KO_LevelField = value;
                    this.RaisePropertyChanged("ER_KO_Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KO_Type {
            get {
                return this.ER_KO_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KO_TypeField, value) != true)) {
                    this.ER_KO_TypeField = value;
                    this.RaisePropertyChanged("ER_KO_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_OTC_YN {
            get {
                return this.ER_OTC_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_OTC_YNField, value) != true)) {
                    this.ER_OTC_YNField = value;
                    this.RaisePropertyChanged("ER_OTC_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_PDD {
            get {
                return this.ER_PDDField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_PDDField, value) != true)) {
                    this.ER_PDDField = value;
                    this.RaisePropertyChanged("ER_PDD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_QuoteRequestId {
            get {
                return this.ER_QuoteRequestIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_QuoteRequestIdField, value) != true)) {
                    this.ER_QuoteRequestIdField = value;
                    this.RaisePropertyChanged("ER_QuoteRequestId");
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
        internal string ER_Tenor {
            get {
                return this.ER_TenorField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_TenorField, value) != true)) {
                    this.ER_TenorField = value;
                    this.RaisePropertyChanged("ER_Tenor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_TransactionTime {
            get {
                return this.ER_TransactionTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_TransactionTimeField, value) != true)) {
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
        internal string KOPercentage {
            get {
                return this.KOPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.KOPercentageField, value) != true)) {
                    this.KOPercentageField = value;
                    this.RaisePropertyChanged("KOPercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string KOSettlement {
            get {
                return this.KOSettlementField;
            }
            set {
                if ((object.ReferenceEquals(this.KOSettlementField, value) != true)) {
                    this.KOSettlementField = value;
                    this.RaisePropertyChanged("KOSettlement");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LeverageRatio {
            get {
                return this.LeverageRatioField;
            }
            set {
                if ((object.ReferenceEquals(this.LeverageRatioField, value) != true)) {
                    this.LeverageRatioField = value;
                    this.RaisePropertyChanged("LeverageRatio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_CODE {
            get {
                return this.PP_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_CODEField, value) != true)) {
                    this.PP_CODEField = value;
                    this.RaisePropertyChanged("PP_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Template_Code {
            get {
                return this.Template_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_CodeField, value) != true)) {
                    this.Template_CodeField = value;
                    this.RaisePropertyChanged("Template_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Upfront {
            get {
                return this.UpfrontField;
            }
            set {
                if ((object.ReferenceEquals(this.UpfrontField, value) != true)) {
                    this.UpfrontField = value;
                    this.RaisePropertyChanged("Upfront");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string User_RFQ_ID {
            get {
                return this.User_RFQ_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.User_RFQ_IDField, value) != true)) {
                    this.User_RFQ_IDField = value;
                    this.RaisePropertyChanged("User_RFQ_ID");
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
