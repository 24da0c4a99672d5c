namespace PelroRio.Services.ContractTypes {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class BENRFQDC {
        
        private string eP_CouponPercentageField;
        
        private string eP_OfferPriceField;
        
        private float eP_RM_MarginField;
        
        private bool eP_RM_MarginFieldSpecified;
        
        private string eP_Remark2Field;
        
        private string eP_StrikePercentageField;
        
        private string eR_BranchField;
        
        private string eR_BuySellField;
        
        private string eR_CashCurrencyField;
        
        private float eR_CashOrderQuantityField;
        
        private bool eR_CashOrderQuantityFieldSpecified;
        
        private string eR_ClientClickTimingField;
        
        private string eR_CouponPercentageField;
        
        private string eR_Created_ByField;
        
        private string eR_EmailIdField;
        
        private string eR_EntityNameField;
        
        private double eR_Entity_IDField;
        
        private bool eR_Entity_IDFieldSpecified;
        
        private string eR_ExchangeField;
        
        private string eR_GuaranteedDurationField;
        
        private string eR_GuaranteedDurationTypeField;
        
        private string eR_HostField;
        
        private string eR_InterBankPriceField;
        
        private string eR_InterBankPriceSolve_YNField;
        
        private string eR_Issuer_Date_OffsetField;
        
        private string eR_KI_LevelField;
        
        private string eR_KI_ObservationFrequencyField;
        
        private string eR_KI_TypeField;
        
        private string eR_KO_LevelField;
        
        private string eR_KO_TypeField;
        
        private string eR_OTC_YNField;
        
        private string eR_PDDField;
        
        private int eR_PP_IDField;
        
        private bool eR_PP_IDFieldSpecified;
        
        private string eR_ProductDefinitionField;
        
        private string eR_QuantoYNField;
        
        private string eR_QuoteTypeField;
        
        private int eR_Quote_Request_YNField;
        
        private bool eR_Quote_Request_YNFieldSpecified;
        
        private string eR_RFQ_RMNameField;
        
        private string eR_RFQ_SourceField;
        
        private string eR_SecurityDescriptionField;
        
        private string eR_SolveForField;
        
        private string eR_StrikePercentageField;
        
        private string eR_SymbolField;
        
        private string eR_Template_IDField;
        
        private int eR_TenorField;
        
        private bool eR_TenorFieldSpecified;
        
        private string eR_TenorTypeField;
        
        private string eR_TextField;
        
        private System.DateTime eR_TransactionTimeField;
        
        private bool eR_TransactionTimeFieldSpecified;
        
        private string eR_TypeField;
        
        private string eR_UnderlyingCodeField;
        
        private string eR_UnderlyingCode_TypeField;
        
        private string eR_UpfrontField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_CouponPercentage {
            get {
                return this.eP_CouponPercentageField;
            }
            set {
                this.eP_CouponPercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_OfferPrice {
            get {
                return this.eP_OfferPriceField;
            }
            set {
                this.eP_OfferPriceField = value;
            }
        }
        
        /// <remarks/>
        public float EP_RM_Margin {
            get {
                return this.eP_RM_MarginField;
            }
            set {
                this.eP_RM_MarginField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EP_RM_MarginSpecified {
            get {
                return this.eP_RM_MarginFieldSpecified;
            }
            set {
                this.eP_RM_MarginFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Remark2 {
            get {
                return this.eP_Remark2Field;
            }
            set {
                this.eP_Remark2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_StrikePercentage {
            get {
                return this.eP_StrikePercentageField;
            }
            set {
                this.eP_StrikePercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Branch {
            get {
                return this.eR_BranchField;
            }
            set {
                this.eR_BranchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BuySell {
            get {
                return this.eR_BuySellField;
            }
            set {
                this.eR_BuySellField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CashCurrency {
            get {
                return this.eR_CashCurrencyField;
            }
            set {
                this.eR_CashCurrencyField = value;
            }
        }
        
        /// <remarks/>
        public float ER_CashOrderQuantity {
            get {
                return this.eR_CashOrderQuantityField;
            }
            set {
                this.eR_CashOrderQuantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_CashOrderQuantitySpecified {
            get {
                return this.eR_CashOrderQuantityFieldSpecified;
            }
            set {
                this.eR_CashOrderQuantityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_ClientClickTiming {
            get {
                return this.eR_ClientClickTimingField;
            }
            set {
                this.eR_ClientClickTimingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CouponPercentage {
            get {
                return this.eR_CouponPercentageField;
            }
            set {
                this.eR_CouponPercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Created_By {
            get {
                return this.eR_Created_ByField;
            }
            set {
                this.eR_Created_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EmailId {
            get {
                return this.eR_EmailIdField;
            }
            set {
                this.eR_EmailIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EntityName {
            get {
                return this.eR_EntityNameField;
            }
            set {
                this.eR_EntityNameField = value;
            }
        }
        
        /// <remarks/>
        public double ER_Entity_ID {
            get {
                return this.eR_Entity_IDField;
            }
            set {
                this.eR_Entity_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_Entity_IDSpecified {
            get {
                return this.eR_Entity_IDFieldSpecified;
            }
            set {
                this.eR_Entity_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Exchange {
            get {
                return this.eR_ExchangeField;
            }
            set {
                this.eR_ExchangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_GuaranteedDuration {
            get {
                return this.eR_GuaranteedDurationField;
            }
            set {
                this.eR_GuaranteedDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_GuaranteedDurationType {
            get {
                return this.eR_GuaranteedDurationTypeField;
            }
            set {
                this.eR_GuaranteedDurationTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Host {
            get {
                return this.eR_HostField;
            }
            set {
                this.eR_HostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_InterBankPrice {
            get {
                return this.eR_InterBankPriceField;
            }
            set {
                this.eR_InterBankPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_InterBankPriceSolve_YN {
            get {
                return this.eR_InterBankPriceSolve_YNField;
            }
            set {
                this.eR_InterBankPriceSolve_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Issuer_Date_Offset {
            get {
                return this.eR_Issuer_Date_OffsetField;
            }
            set {
                this.eR_Issuer_Date_OffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_Level {
            get {
                return this.eR_KI_LevelField;
            }
            set {
                this.eR_KI_LevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_ObservationFrequency {
            get {
                return this.eR_KI_ObservationFrequencyField;
            }
            set {
                this.eR_KI_ObservationFrequencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_Type {
            get {
                return this.eR_KI_TypeField;
            }
            set {
                this.eR_KI_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KO_Level {
            get {
                return this.eR_KO_LevelField;
            }
            set {
                this.eR_KO_LevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KO_Type {
            get {
                return this.eR_KO_TypeField;
            }
            set {
                this.eR_KO_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_OTC_YN {
            get {
                return this.eR_OTC_YNField;
            }
            set {
                this.eR_OTC_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_PDD {
            get {
                return this.eR_PDDField;
            }
            set {
                this.eR_PDDField = value;
            }
        }
        
        /// <remarks/>
        public int ER_PP_ID {
            get {
                return this.eR_PP_IDField;
            }
            set {
                this.eR_PP_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_PP_IDSpecified {
            get {
                return this.eR_PP_IDFieldSpecified;
            }
            set {
                this.eR_PP_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_ProductDefinition {
            get {
                return this.eR_ProductDefinitionField;
            }
            set {
                this.eR_ProductDefinitionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuantoYN {
            get {
                return this.eR_QuantoYNField;
            }
            set {
                this.eR_QuantoYNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteType {
            get {
                return this.eR_QuoteTypeField;
            }
            set {
                this.eR_QuoteTypeField = value;
            }
        }
        
        /// <remarks/>
        public int ER_Quote_Request_YN {
            get {
                return this.eR_Quote_Request_YNField;
            }
            set {
                this.eR_Quote_Request_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_Quote_Request_YNSpecified {
            get {
                return this.eR_Quote_Request_YNFieldSpecified;
            }
            set {
                this.eR_Quote_Request_YNFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RFQ_RMName {
            get {
                return this.eR_RFQ_RMNameField;
            }
            set {
                this.eR_RFQ_RMNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RFQ_Source {
            get {
                return this.eR_RFQ_SourceField;
            }
            set {
                this.eR_RFQ_SourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SecurityDescription {
            get {
                return this.eR_SecurityDescriptionField;
            }
            set {
                this.eR_SecurityDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SolveFor {
            get {
                return this.eR_SolveForField;
            }
            set {
                this.eR_SolveForField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_StrikePercentage {
            get {
                return this.eR_StrikePercentageField;
            }
            set {
                this.eR_StrikePercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Symbol {
            get {
                return this.eR_SymbolField;
            }
            set {
                this.eR_SymbolField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Template_ID {
            get {
                return this.eR_Template_IDField;
            }
            set {
                this.eR_Template_IDField = value;
            }
        }
        
        /// <remarks/>
        public int ER_Tenor {
            get {
                return this.eR_TenorField;
            }
            set {
                this.eR_TenorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_TenorSpecified {
            get {
                return this.eR_TenorFieldSpecified;
            }
            set {
                this.eR_TenorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_TenorType {
            get {
                return this.eR_TenorTypeField;
            }
            set {
                this.eR_TenorTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Text {
            get {
                return this.eR_TextField;
            }
            set {
                this.eR_TextField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ER_TransactionTime {
            get {
                return this.eR_TransactionTimeField;
            }
            set {
                this.eR_TransactionTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_TransactionTimeSpecified {
            get {
                return this.eR_TransactionTimeFieldSpecified;
            }
            set {
                this.eR_TransactionTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Type {
            get {
                return this.eR_TypeField;
            }
            set {
                this.eR_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingCode {
            get {
                return this.eR_UnderlyingCodeField;
            }
            set {
                this.eR_UnderlyingCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingCode_Type {
            get {
                return this.eR_UnderlyingCode_TypeField;
            }
            set {
                this.eR_UnderlyingCode_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Upfront {
            get {
                return this.eR_UpfrontField;
            }
            set {
                this.eR_UpfrontField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Insert_Dt_BEN_RFQResponse {
        
        private string insert_Dt_BEN_RFQResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Insert_Dt_BEN_RFQResult {
            get {
                return this.insert_Dt_BEN_RFQResultField;
            }
            set {
                this.insert_Dt_BEN_RFQResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_ProductBased_BEN_RFQ {
        
        private string strTemplateNameField;
        
        private string strUserNameField;
        
        private string strTradeDateField;
        
        private string strRowCountField;
        
        private string strModeField;
        
        private string strPrdCodeField;
        
        private string strLoginNameField;
        
        private string strRFQIdField;
        
        private string strExpandAllField;
        
        private string branch_entityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTemplateName {
            get {
                return this.strTemplateNameField;
            }
            set {
                this.strTemplateNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strUserName {
            get {
                return this.strUserNameField;
            }
            set {
                this.strUserNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTradeDate {
            get {
                return this.strTradeDateField;
            }
            set {
                this.strTradeDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRowCount {
            get {
                return this.strRowCountField;
            }
            set {
                this.strRowCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strMode {
            get {
                return this.strModeField;
            }
            set {
                this.strModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPrdCode {
            get {
                return this.strPrdCodeField;
            }
            set {
                this.strPrdCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLoginName {
            get {
                return this.strLoginNameField;
            }
            set {
                this.strLoginNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRFQId {
            get {
                return this.strRFQIdField;
            }
            set {
                this.strRFQIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strExpandAll {
            get {
                return this.strExpandAllField;
            }
            set {
                this.strExpandAllField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string branch_entity {
            get {
                return this.branch_entityField;
            }
            set {
                this.branch_entityField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_RFQPHX_CommonRFQID {
        
        private string commonRFQIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CommonRFQID {
            get {
                return this.commonRFQIDField;
            }
            set {
                this.commonRFQIDField = value;
            }
        }
    }
}
