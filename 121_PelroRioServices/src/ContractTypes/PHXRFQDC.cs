namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class PHXRFQDC {
        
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
        
        private string eR_CouponBarrierField;
        
        private string eR_CouponPercentageField;
        
        private string eR_CouponTypeField;
        
        private string eR_Created_ByField;
        
        private string eR_EmailIdField;
        
        private string eR_EntityNameField;
        
        private double eR_Entity_IDField;
        
        private bool eR_Entity_IDFieldSpecified;
        
        private string eR_ExchangeField;
        
        private string eR_Fixed_CouponField;
        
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
        
        private float eR_NoncallDurationField;
        
        private bool eR_NoncallDurationFieldSpecified;
        
        private string eR_OTC_YNField;
        
        private string eR_PDDField;
        
        private int eR_PP_IDField;
        
        private bool eR_PP_IDFieldSpecified;
        
        private string eR_ProductDefinitionField;
        
        private string eR_QuoteTypeField;
        
        private int eR_Quote_Request_YNField;
        
        private bool eR_Quote_Request_YNFieldSpecified;
        
        private string eR_RFQ_RMNameField;
        
        private string eR_RFQ_SourceField;
        
        private string eR_SecurityDescriptionField;
        
        private string eR_SolveForField;
        
        private string eR_StepDownField;
        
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
        public string EP_OfferPrice {
            get {
                return this.eP_OfferPriceField;
            }
            set {
                this.eP_OfferPriceField = value;
            }
        }
        
        public float EP_RM_Margin {
            get {
                return this.eP_RM_MarginField;
            }
            set {
                this.eP_RM_MarginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EP_RM_MarginSpecified {
            get {
                return this.eP_RM_MarginFieldSpecified;
            }
            set {
                this.eP_RM_MarginFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Remark2 {
            get {
                return this.eP_Remark2Field;
            }
            set {
                this.eP_Remark2Field = value;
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
        public string ER_Branch {
            get {
                return this.eR_BranchField;
            }
            set {
                this.eR_BranchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BuySell {
            get {
                return this.eR_BuySellField;
            }
            set {
                this.eR_BuySellField = value;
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
        
        public float ER_CashOrderQuantity {
            get {
                return this.eR_CashOrderQuantityField;
            }
            set {
                this.eR_CashOrderQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_CashOrderQuantitySpecified {
            get {
                return this.eR_CashOrderQuantityFieldSpecified;
            }
            set {
                this.eR_CashOrderQuantityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CouponBarrier {
            get {
                return this.eR_CouponBarrierField;
            }
            set {
                this.eR_CouponBarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CouponPercentage {
            get {
                return this.eR_CouponPercentageField;
            }
            set {
                this.eR_CouponPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CouponType {
            get {
                return this.eR_CouponTypeField;
            }
            set {
                this.eR_CouponTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Created_By {
            get {
                return this.eR_Created_ByField;
            }
            set {
                this.eR_Created_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EmailId {
            get {
                return this.eR_EmailIdField;
            }
            set {
                this.eR_EmailIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EntityName {
            get {
                return this.eR_EntityNameField;
            }
            set {
                this.eR_EntityNameField = value;
            }
        }
        
        public double ER_Entity_ID {
            get {
                return this.eR_Entity_IDField;
            }
            set {
                this.eR_Entity_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_Entity_IDSpecified {
            get {
                return this.eR_Entity_IDFieldSpecified;
            }
            set {
                this.eR_Entity_IDFieldSpecified = value;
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
        public string ER_Fixed_Coupon {
            get {
                return this.eR_Fixed_CouponField;
            }
            set {
                this.eR_Fixed_CouponField = value;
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
        public string ER_GuaranteedDurationType {
            get {
                return this.eR_GuaranteedDurationTypeField;
            }
            set {
                this.eR_GuaranteedDurationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Host {
            get {
                return this.eR_HostField;
            }
            set {
                this.eR_HostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_InterBankPrice {
            get {
                return this.eR_InterBankPriceField;
            }
            set {
                this.eR_InterBankPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_InterBankPriceSolve_YN {
            get {
                return this.eR_InterBankPriceSolve_YNField;
            }
            set {
                this.eR_InterBankPriceSolve_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Issuer_Date_Offset {
            get {
                return this.eR_Issuer_Date_OffsetField;
            }
            set {
                this.eR_Issuer_Date_OffsetField = value;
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
        
        public float ER_NoncallDuration {
            get {
                return this.eR_NoncallDurationField;
            }
            set {
                this.eR_NoncallDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_NoncallDurationSpecified {
            get {
                return this.eR_NoncallDurationFieldSpecified;
            }
            set {
                this.eR_NoncallDurationFieldSpecified = value;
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
        public string ER_PDD {
            get {
                return this.eR_PDDField;
            }
            set {
                this.eR_PDDField = value;
            }
        }
        
        public int ER_PP_ID {
            get {
                return this.eR_PP_IDField;
            }
            set {
                this.eR_PP_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_PP_IDSpecified {
            get {
                return this.eR_PP_IDFieldSpecified;
            }
            set {
                this.eR_PP_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_ProductDefinition {
            get {
                return this.eR_ProductDefinitionField;
            }
            set {
                this.eR_ProductDefinitionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteType {
            get {
                return this.eR_QuoteTypeField;
            }
            set {
                this.eR_QuoteTypeField = value;
            }
        }
        
        public int ER_Quote_Request_YN {
            get {
                return this.eR_Quote_Request_YNField;
            }
            set {
                this.eR_Quote_Request_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_Quote_Request_YNSpecified {
            get {
                return this.eR_Quote_Request_YNFieldSpecified;
            }
            set {
                this.eR_Quote_Request_YNFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RFQ_RMName {
            get {
                return this.eR_RFQ_RMNameField;
            }
            set {
                this.eR_RFQ_RMNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RFQ_Source {
            get {
                return this.eR_RFQ_SourceField;
            }
            set {
                this.eR_RFQ_SourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SecurityDescription {
            get {
                return this.eR_SecurityDescriptionField;
            }
            set {
                this.eR_SecurityDescriptionField = value;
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
        public string ER_StepDown {
            get {
                return this.eR_StepDownField;
            }
            set {
                this.eR_StepDownField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_StrikePercentage {
            get {
                return this.eR_StrikePercentageField;
            }
            set {
                this.eR_StrikePercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Symbol {
            get {
                return this.eR_SymbolField;
            }
            set {
                this.eR_SymbolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Template_ID {
            get {
                return this.eR_Template_IDField;
            }
            set {
                this.eR_Template_IDField = value;
            }
        }
        
        public int ER_Tenor {
            get {
                return this.eR_TenorField;
            }
            set {
                this.eR_TenorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_TenorSpecified {
            get {
                return this.eR_TenorFieldSpecified;
            }
            set {
                this.eR_TenorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_TenorType {
            get {
                return this.eR_TenorTypeField;
            }
            set {
                this.eR_TenorTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Text {
            get {
                return this.eR_TextField;
            }
            set {
                this.eR_TextField = value;
            }
        }
        
        public System.DateTime ER_TransactionTime {
            get {
                return this.eR_TransactionTimeField;
            }
            set {
                this.eR_TransactionTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_TransactionTimeSpecified {
            get {
                return this.eR_TransactionTimeFieldSpecified;
            }
            set {
                this.eR_TransactionTimeFieldSpecified = value;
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
        public string ER_UnderlyingCode_Type {
            get {
                return this.eR_UnderlyingCode_TypeField;
            }
            set {
                this.eR_UnderlyingCode_TypeField = value;
            }
        }
        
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
    
    // CODEGEN: Generating message contract since the operation Insert_Dt_PHX_RFQ is not RPC style or the
    // message has multiple body parts.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Insert_Dt_PHX_RFQResponse {
        
        private string insert_Dt_PHX_RFQResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Insert_Dt_PHX_RFQResult {
            get {
                return this.insert_Dt_PHX_RFQResultField;
            }
            set {
                this.insert_Dt_PHX_RFQResultField = value;
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation Get_ProductBased_PHX_RFQ is not RPC style or the
    // message has multiple body parts.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_ProductBased_PHX_RFQ {
        
        private string branch_entityField;
        
        private string strTemplateNameField;
        
        private string strUserNameField;
        
        private string strTradeDateField;
        
        private string strRowCountField;
        
        private string strModeField;
        
        private string strPrdCodeField;
        
        private string strLoginNameField;
        
        private string strRFQIdField;
        
        private string strExpandAllField;
        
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
        public string strTemplateName {
            get {
                return this.strTemplateNameField;
            }
            set {
                this.strTemplateNameField = value;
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
        public string strPrdCode {
            get {
                return this.strPrdCodeField;
            }
            set {
                this.strPrdCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLoginName {
            get {
                return this.strLoginNameField;
            }
            set {
                this.strLoginNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRFQId {
            get {
                return this.strRFQIdField;
            }
            set {
                this.strRFQIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strExpandAll {
            get {
                return this.strExpandAllField;
            }
            set {
                this.strExpandAllField = value;
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation Get_ProductBased_PHX_RFQ is not RPC style or the
    // message has multiple body parts.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_ProductBased_PHX_RFQResponse {
        
        private ProductBasedPHXRFQDC[] get_ProductBased_PHX_RFQResultField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public ProductBasedPHXRFQDC[] Get_ProductBased_PHX_RFQResult {
            get {
                return this.get_ProductBased_PHX_RFQResultField;
            }
            set {
                this.get_ProductBased_PHX_RFQResultField = value;
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation InsertRetailOC is not RPC style or the
    // message has multiple body parts.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class InsertRetailOC {
        
        private string strRelIDField;
        
        private string strCustomerNameField;
        
        private string strRMNameField;
        
        private string strPWIDField;
        
        private string strSegmentField;
        
        private string strTSOField;
        
        private string strDebitingField;
        
        private string strISAField;
        
        private string strStraussSXAField;
        
        private string strPhoneField;
        
        private string strNotAIField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRelID {
            get {
                return this.strRelIDField;
            }
            set {
                this.strRelIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strCustomerName {
            get {
                return this.strCustomerNameField;
            }
            set {
                this.strCustomerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRMName {
            get {
                return this.strRMNameField;
            }
            set {
                this.strRMNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPWID {
            get {
                return this.strPWIDField;
            }
            set {
                this.strPWIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strSegment {
            get {
                return this.strSegmentField;
            }
            set {
                this.strSegmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTSO {
            get {
                return this.strTSOField;
            }
            set {
                this.strTSOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strDebiting {
            get {
                return this.strDebitingField;
            }
            set {
                this.strDebitingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strISA {
            get {
                return this.strISAField;
            }
            set {
                this.strISAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strStraussSXA {
            get {
                return this.strStraussSXAField;
            }
            set {
                this.strStraussSXAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPhone {
            get {
                return this.strPhoneField;
            }
            set {
                this.strPhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strNotAI {
            get {
                return this.strNotAIField;
            }
            set {
                this.strNotAIField = value;
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation InsertRetailOC is not RPC style or the
    // message has multiple body parts.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class InsertRetailOCResponse {
        
        private bool insertRetailOCResultField;
        
        private bool insertRetailOCResultFieldSpecified;

        public bool InsertRetailOCResult {
            get {
                return this.insertRetailOCResultField;
            }
            set {
                this.insertRetailOCResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsertRetailOCResultSpecified {
            get {
                return this.insertRetailOCResultFieldSpecified;
            }
            set {
                this.insertRetailOCResultFieldSpecified = value;
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation Get_RetailSegddl is not RPC style or the
    // message has multiple body parts.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_RetailSegddl {
    }
    
    // CODEGEN: Generating message contract since the operation Get_RetailSegddl is not RPC style or the
    // message has multiple body parts.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_RetailSegddlResponse {
        
        private DataValue[] get_RetailSegddlResultField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public DataValue[] Get_RetailSegddlResult {
            get {
                return this.get_RetailSegddlResultField;
            }
            set {
                this.get_RetailSegddlResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class DataValue {
        
        private string data_valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string data_value {
            get {
                return this.data_valueField;
            }
            set {
                this.data_valueField = value;
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation InsertRetailXml is not RPC style or the
    // message has multiple body parts.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class InsertRetailXml {
        
        private string xmlParamField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string xmlParam {
            get {
                return this.xmlParamField;
            }
            set {
                this.xmlParamField = value;
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation InsertRetailXml is not RPC style or the
    // message has multiple body parts.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class InsertRetailXmlResponse {
        
        private bool insertRetailXmlResultField;
        
        private bool insertRetailXmlResultFieldSpecified;

        public bool InsertRetailXmlResult {
            get {
                return this.insertRetailXmlResultField;
            }
            set {
                this.insertRetailXmlResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsertRetailXmlResultSpecified {
            get {
                return this.insertRetailXmlResultFieldSpecified;
            }
            set {
                this.insertRetailXmlResultFieldSpecified = value;
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation InsertEntityMember is not RPC style or the
    // message has multiple body parts.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class InsertEntityMember {
        
        private string m_idField;
        
        private string e_idField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string M_id {
            get {
                return this.m_idField;
            }
            set {
                this.m_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string E_id {
            get {
                return this.e_idField;
            }
            set {
                this.e_idField = value;
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation InsertEntityMember is not RPC style or the
    // message has multiple body parts.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class InsertEntityMemberResponse {
        
        private bool insertEntityMemberResultField;
        
        private bool insertEntityMemberResultFieldSpecified;

        public bool InsertEntityMemberResult {
            get {
                return this.insertEntityMemberResultField;
            }
            set {
                this.insertEntityMemberResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsertEntityMemberResultSpecified {
            get {
                return this.insertEntityMemberResultFieldSpecified;
            }
            set {
                this.insertEntityMemberResultFieldSpecified = value;
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation DeleteEntityMember is not RPC style or the
    // message has multiple body parts.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class DeleteEntityMember {
        
        private string l_idField;
        
        private string e_idField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string L_id {
            get {
                return this.l_idField;
            }
            set {
                this.l_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string E_id {
            get {
                return this.e_idField;
            }
            set {
                this.e_idField = value;
            }
        }
    }
}
