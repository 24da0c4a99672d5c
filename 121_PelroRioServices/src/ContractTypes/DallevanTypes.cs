namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class DRASwap_WOAutocallDC {
        
        private string eP_CouponPercentageField;
        
        private string eP_ExternalQuoteIdField;
        
        private string eP_OfferPriceField;
        
        private string eP_Quote_Request_Rejection_ReasonField;
        
        private string eP_StrikePercentageField;
        
        private string eR_CashCurrencyField;
        
        private string eR_CashOrderQuantityField;
        
        private string eR_ExchangeField;
        
        private string eR_GuaranteedDurationField;
        
        private string eR_KI_LevelField;
        
        private string eR_KI_ObservationFrequencyField;
        
        private string eR_KI_TypeField;
        
        private string eR_KO_LevelField;
        
        private string eR_KO_TypeField;
        
        private string eR_OTC_YNField;
        
        private string eR_QuoteRequestIdField;
        
        private string eR_SolveForField;
        
        private string eR_TenorField;
        
        private string eR_TransactionTimeField;
        
        private string eR_TypeField;
        
        private string eR_UnderlyingCodeField;
        
        private string kOPercentageField;
        
        private string kOSettlementField;
        
        private string leverageRatioField;
        
        private string pP_CODEField;
        
        private string template_CodeField;
        
        private string upfrontField;
        
        private string user_RFQ_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_CouponPercentage {
            get {
                return this.eP_CouponPercentageField;
            }
            set {
                this.eP_CouponPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ExternalQuoteId {
            get {
                return this.eP_ExternalQuoteIdField;
            }
            set {
                this.eP_ExternalQuoteIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_OfferPrice {
            get {
                return this.eP_OfferPriceField;
            }
            set {
                this.eP_OfferPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Request_Rejection_Reason {
            get {
                return this.eP_Quote_Request_Rejection_ReasonField;
            }
            set {
                this.eP_Quote_Request_Rejection_ReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_StrikePercentage {
            get {
                return this.eP_StrikePercentageField;
            }
            set {
                this.eP_StrikePercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CashCurrency {
            get {
                return this.eR_CashCurrencyField;
            }
            set {
                this.eR_CashCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CashOrderQuantity {
            get {
                return this.eR_CashOrderQuantityField;
            }
            set {
                this.eR_CashOrderQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Exchange {
            get {
                return this.eR_ExchangeField;
            }
            set {
                this.eR_ExchangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_GuaranteedDuration {
            get {
                return this.eR_GuaranteedDurationField;
            }
            set {
                this.eR_GuaranteedDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_Level {
            get {
                return this.eR_KI_LevelField;
            }
            set {
                this.eR_KI_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_ObservationFrequency {
            get {
                return this.eR_KI_ObservationFrequencyField;
            }
            set {
                this.eR_KI_ObservationFrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_Type {
            get {
                return this.eR_KI_TypeField;
            }
            set {
                this.eR_KI_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KO_Level {
            get {
                return this.eR_KO_LevelField;
            }
            set {
                this.eR_KO_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KO_Type {
            get {
                return this.eR_KO_TypeField;
            }
            set {
                this.eR_KO_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_OTC_YN {
            get {
                return this.eR_OTC_YNField;
            }
            set {
                this.eR_OTC_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteRequestId {
            get {
                return this.eR_QuoteRequestIdField;
            }
            set {
                this.eR_QuoteRequestIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SolveFor {
            get {
                return this.eR_SolveForField;
            }
            set {
                this.eR_SolveForField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Tenor {
            get {
                return this.eR_TenorField;
            }
            set {
                this.eR_TenorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_TransactionTime {
            get {
                return this.eR_TransactionTimeField;
            }
            set {
                this.eR_TransactionTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Type {
            get {
                return this.eR_TypeField;
            }
            set {
                this.eR_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingCode {
            get {
                return this.eR_UnderlyingCodeField;
            }
            set {
                this.eR_UnderlyingCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOPercentage {
            get {
                return this.kOPercentageField;
            }
            set {
                this.kOPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOSettlement {
            get {
                return this.kOSettlementField;
            }
            set {
                this.kOSettlementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LeverageRatio {
            get {
                return this.leverageRatioField;
            }
            set {
                this.leverageRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PP_CODE {
            get {
                return this.pP_CODEField;
            }
            set {
                this.pP_CODEField = value;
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
        public string Upfront {
            get {
                return this.upfrontField;
            }
            set {
                this.upfrontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string User_RFQ_ID {
            get {
                return this.user_RFQ_IDField;
            }
            set {
                this.user_RFQ_IDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Insert_DRASwap_WOAutocall_DefaultSettings {
        
        private string o_strXMLNote_DefaultValuesField;
        
        private string entity_IDField;
        
        private string login_IdField;
        
        private string application_IDField;
        
        private string setting_TypeField;
        
        private string created_ByField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string o_strXMLNote_DefaultValues {
            get {
                return this.o_strXMLNote_DefaultValuesField;
            }
            set {
                this.o_strXMLNote_DefaultValuesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Entity_ID {
            get {
                return this.entity_IDField;
            }
            set {
                this.entity_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Login_Id {
            get {
                return this.login_IdField;
            }
            set {
                this.login_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Application_ID {
            get {
                return this.application_IDField;
            }
            set {
                this.application_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Setting_Type {
            get {
                return this.setting_TypeField;
            }
            set {
                this.setting_TypeField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Insert_DRASwap_WOAutocall_DefaultSettingsResponse {
        
        private bool insert_DRASwap_WOAutocall_DefaultSettingsResultField;
        
        private bool insert_DRASwap_WOAutocall_DefaultSettingsResultFieldSpecified;
        
        public bool Insert_DRASwap_WOAutocall_DefaultSettingsResult {
            get {
                return this.insert_DRASwap_WOAutocall_DefaultSettingsResultField;
            }
            set {
                this.insert_DRASwap_WOAutocall_DefaultSettingsResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Insert_DRASwap_WOAutocall_DefaultSettingsResultSpecified {
            get {
                return this.insert_DRASwap_WOAutocall_DefaultSettingsResultFieldSpecified;
            }
            set {
                this.insert_DRASwap_WOAutocall_DefaultSettingsResultFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Get_ELN_Grid_Order_History_DRASwap_WOAutocall {
        
        private string strSchemeNameField;
        
        private string strUserNameField;
        
        private string strTradeDateField;
        
        private string strRowCountField;
        
        private string strModeField;
        
        private string branch_entityField;
        
        private string strPrdCodeField;
        
        private string loginHostNameField;
        
        private string rFQIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strSchemeName {
            get {
                return this.strSchemeNameField;
            }
            set {
                this.strSchemeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strUserName {
            get {
                return this.strUserNameField;
            }
            set {
                this.strUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTradeDate {
            get {
                return this.strTradeDateField;
            }
            set {
                this.strTradeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRowCount {
            get {
                return this.strRowCountField;
            }
            set {
                this.strRowCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strMode {
            get {
                return this.strModeField;
            }
            set {
                this.strModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string branch_entity {
            get {
                return this.branch_entityField;
            }
            set {
                this.branch_entityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPrdCode {
            get {
                return this.strPrdCodeField;
            }
            set {
                this.strPrdCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginHostName {
            get {
                return this.loginHostNameField;
            }
            set {
                this.loginHostNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RFQID {
            get {
                return this.rFQIDField;
            }
            set {
                this.rFQIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Get_ELN_Grid_Order_History_DRASwap_WOAutocallResponse {
        
        private SwapProductBasedOrderHistoryDC[] get_ELN_Grid_Order_History_DRASwap_WOAutocallResultField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public SwapProductBasedOrderHistoryDC[] Get_ELN_Grid_Order_History_DRASwap_WOAutocallResult {
            get {
                return this.get_ELN_Grid_Order_History_DRASwap_WOAutocallResultField;
            }
            set {
                this.get_ELN_Grid_Order_History_DRASwap_WOAutocallResultField = value;
            }
        }
    }
}
