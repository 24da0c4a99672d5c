using PelroRio.DataContracts.FXCash.Enums;
namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class BookTradeWithExternalProvider {
        
        private FinTELREREXBestPriceBookingRequestDTO oFXBestPriceBookingRequestDTOField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FinTELREREXBestPriceBookingRequestDTO oFXBestPriceBookingRequestDTO {
            get {
                return this.oFXBestPriceBookingRequestDTOField;
            }
            set {
                this.oFXBestPriceBookingRequestDTOField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/19/APR/2018/FinTELREREXBestPriceBookingRequestDTO")]
    [System.Xml.Serialization.XmlRootAttribute("FinTELREREXBestPriceBookingRequestDTO", Namespace="http://PelroRio/DataContracts/19/APR/2018/FinTELREREXBestPriceBookingRequestDTO", IsNullable=true)]
    public class FinTELREREXBestPriceBookingRequestDTO {
        
        private PelroRioRequestHeaderDTO pelroRioRequestHeaderField;
        
        private FXBestPriceBookingRequestDTO bestPriceBookingRequestField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader {
            get {
                return this.pelroRioRequestHeaderField;
            }
            set {
                this.pelroRioRequestHeaderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FXBestPriceBookingRequestDTO BestPriceBookingRequest {
            get {
                return this.bestPriceBookingRequestField;
            }
            set {
                this.bestPriceBookingRequestField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/19/APR/2018/FXBestPriceBookingRequestDTO")]
    [System.Xml.Serialization.XmlRootAttribute("FXBestPriceBookingRequestDTO", Namespace="http://PelroRio/DataContracts/19/APR/2018/FXBestPriceBookingRequestDTO", IsNullable=true)]
    public class FXBestPriceBookingRequestDTO {
        
        private long pelroRioPriceQuoteIdField;
        
        private bool pelroRioPriceQuoteIdFieldSpecified;
        
        private string externalQuoteIDField;
        
        private long priceProviderIdField;
        
        private bool priceProviderIdFieldSpecified;
        
        private string priceProviderCodeField;
        
        private int maxQuoteTimeOutField;
        
        private bool maxQuoteTimeOutFieldSpecified;
        
        private bool usePublishSubscribeModeForExternalPricingField;
        
        private bool usePublishSubscribeModeForExternalPricingFieldSpecified;
        
        private PelroRioExternalPricingMode pricingModeField;
        
        private bool pricingModeFieldSpecified;
        
        private string clientDirectionField;
        
        private long fXCash_RFQ_IdField;
        
        private bool fXCash_RFQ_IdFieldSpecified;
        
        private int minQuoteTimeOutForFirstQuoteRFQField;
        
        private bool minQuoteTimeOutForFirstQuoteRFQFieldSpecified;
        
        private int minQuoteValidityPeriodRFQField;
        
        private bool minQuoteValidityPeriodRFQFieldSpecified;
        
        private bool useMaxTimeToLiveField;
        
        private bool useMaxTimeToLiveFieldSpecified;
        
        private int maxTimeToLiveField;
        
        private bool maxTimeToLiveFieldSpecified;
        
        private decimal bestPriceValueField;
        
        private bool bestPriceValueFieldSpecified;
        
        private decimal bankSpreadField;
        
        private bool bankSpreadFieldSpecified;
        
        private decimal rMSpreadField;
        
        private bool rMSpreadFieldSpecified;
        
        private decimal minSpreadField;
        
        private bool minSpreadFieldSpecified;
        
        private decimal maxSpreadField;
        
        private bool maxSpreadFieldSpecified;
        
        private StickyRateParameter stickyTypeField;
        
        private bool stickyTypeFieldSpecified;
        
        private string productCodeField;
        
        private bool overrideMinSpreadRulesField;
        
        private bool overrideMinSpreadRulesFieldSpecified;
        
        private bool validateDealRateAgainstBoardRateField;
        
        private bool validateDealRateAgainstBoardRateFieldSpecified;
        
        private decimal boardRateField;
        
        private bool boardRateFieldSpecified;
        
        private bool validateDealRateAgainstVarianceInPercentField;
        
        private bool validateDealRateAgainstVarianceInPercentFieldSpecified;
        
        private double minAllowedDealRateVariancePercentageField;
        
        private bool minAllowedDealRateVariancePercentageFieldSpecified;
        
        private double maxAllowedDealRateVariancePercentageField;
        
        private bool maxAllowedDealRateVariancePercentageFieldSpecified;
        
        public long PelroRioPriceQuoteId {
            get {
                return this.pelroRioPriceQuoteIdField;
            }
            set {
                this.pelroRioPriceQuoteIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PelroRioPriceQuoteIdSpecified {
            get {
                return this.pelroRioPriceQuoteIdFieldSpecified;
            }
            set {
                this.pelroRioPriceQuoteIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExternalQuoteID {
            get {
                return this.externalQuoteIDField;
            }
            set {
                this.externalQuoteIDField = value;
            }
        }
        
        public long PriceProviderId {
            get {
                return this.priceProviderIdField;
            }
            set {
                this.priceProviderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PriceProviderIdSpecified {
            get {
                return this.priceProviderIdFieldSpecified;
            }
            set {
                this.priceProviderIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PriceProviderCode {
            get {
                return this.priceProviderCodeField;
            }
            set {
                this.priceProviderCodeField = value;
            }
        }
        
        public int MaxQuoteTimeOut {
            get {
                return this.maxQuoteTimeOutField;
            }
            set {
                this.maxQuoteTimeOutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxQuoteTimeOutSpecified {
            get {
                return this.maxQuoteTimeOutFieldSpecified;
            }
            set {
                this.maxQuoteTimeOutFieldSpecified = value;
            }
        }
        
        public bool UsePublishSubscribeModeForExternalPricing {
            get {
                return this.usePublishSubscribeModeForExternalPricingField;
            }
            set {
                this.usePublishSubscribeModeForExternalPricingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsePublishSubscribeModeForExternalPricingSpecified {
            get {
                return this.usePublishSubscribeModeForExternalPricingFieldSpecified;
            }
            set {
                this.usePublishSubscribeModeForExternalPricingFieldSpecified = value;
            }
        }
        
        public PelroRioExternalPricingMode PricingMode {
            get {
                return this.pricingModeField;
            }
            set {
                this.pricingModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PricingModeSpecified {
            get {
                return this.pricingModeFieldSpecified;
            }
            set {
                this.pricingModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientDirection {
            get {
                return this.clientDirectionField;
            }
            set {
                this.clientDirectionField = value;
            }
        }
        
        public long FXCash_RFQ_Id {
            get {
                return this.fXCash_RFQ_IdField;
            }
            set {
                this.fXCash_RFQ_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FXCash_RFQ_IdSpecified {
            get {
                return this.fXCash_RFQ_IdFieldSpecified;
            }
            set {
                this.fXCash_RFQ_IdFieldSpecified = value;
            }
        }
        
        public int MinQuoteTimeOutForFirstQuoteRFQ {
            get {
                return this.minQuoteTimeOutForFirstQuoteRFQField;
            }
            set {
                this.minQuoteTimeOutForFirstQuoteRFQField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinQuoteTimeOutForFirstQuoteRFQSpecified {
            get {
                return this.minQuoteTimeOutForFirstQuoteRFQFieldSpecified;
            }
            set {
                this.minQuoteTimeOutForFirstQuoteRFQFieldSpecified = value;
            }
        }
        
        public int MinQuoteValidityPeriodRFQ {
            get {
                return this.minQuoteValidityPeriodRFQField;
            }
            set {
                this.minQuoteValidityPeriodRFQField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinQuoteValidityPeriodRFQSpecified {
            get {
                return this.minQuoteValidityPeriodRFQFieldSpecified;
            }
            set {
                this.minQuoteValidityPeriodRFQFieldSpecified = value;
            }
        }
        
        public bool UseMaxTimeToLive {
            get {
                return this.useMaxTimeToLiveField;
            }
            set {
                this.useMaxTimeToLiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseMaxTimeToLiveSpecified {
            get {
                return this.useMaxTimeToLiveFieldSpecified;
            }
            set {
                this.useMaxTimeToLiveFieldSpecified = value;
            }
        }
        
        public int MaxTimeToLive {
            get {
                return this.maxTimeToLiveField;
            }
            set {
                this.maxTimeToLiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxTimeToLiveSpecified {
            get {
                return this.maxTimeToLiveFieldSpecified;
            }
            set {
                this.maxTimeToLiveFieldSpecified = value;
            }
        }
        
        public decimal BestPriceValue {
            get {
                return this.bestPriceValueField;
            }
            set {
                this.bestPriceValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BestPriceValueSpecified {
            get {
                return this.bestPriceValueFieldSpecified;
            }
            set {
                this.bestPriceValueFieldSpecified = value;
            }
        }
        
        public decimal BankSpread {
            get {
                return this.bankSpreadField;
            }
            set {
                this.bankSpreadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BankSpreadSpecified {
            get {
                return this.bankSpreadFieldSpecified;
            }
            set {
                this.bankSpreadFieldSpecified = value;
            }
        }
        
        public decimal RMSpread {
            get {
                return this.rMSpreadField;
            }
            set {
                this.rMSpreadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RMSpreadSpecified {
            get {
                return this.rMSpreadFieldSpecified;
            }
            set {
                this.rMSpreadFieldSpecified = value;
            }
        }
        
        public decimal MinSpread {
            get {
                return this.minSpreadField;
            }
            set {
                this.minSpreadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinSpreadSpecified {
            get {
                return this.minSpreadFieldSpecified;
            }
            set {
                this.minSpreadFieldSpecified = value;
            }
        }
        
        public decimal MaxSpread {
            get {
                return this.maxSpreadField;
            }
            set {
                this.maxSpreadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxSpreadSpecified {
            get {
                return this.maxSpreadFieldSpecified;
            }
            set {
                this.maxSpreadFieldSpecified = value;
            }
        }
        
        public StickyRateParameter StickyType {
            get {
                return this.stickyTypeField;
            }
            set {
                this.stickyTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StickyTypeSpecified {
            get {
                return this.stickyTypeFieldSpecified;
            }
            set {
                this.stickyTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProductCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
            }
        }
        
        public bool OverrideMinSpreadRules {
            get {
                return this.overrideMinSpreadRulesField;
            }
            set {
                this.overrideMinSpreadRulesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OverrideMinSpreadRulesSpecified {
            get {
                return this.overrideMinSpreadRulesFieldSpecified;
            }
            set {
                this.overrideMinSpreadRulesFieldSpecified = value;
            }
        }
        
        public bool ValidateDealRateAgainstBoardRate {
            get {
                return this.validateDealRateAgainstBoardRateField;
            }
            set {
                this.validateDealRateAgainstBoardRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidateDealRateAgainstBoardRateSpecified {
            get {
                return this.validateDealRateAgainstBoardRateFieldSpecified;
            }
            set {
                this.validateDealRateAgainstBoardRateFieldSpecified = value;
            }
        }
        
        public decimal BoardRate {
            get {
                return this.boardRateField;
            }
            set {
                this.boardRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BoardRateSpecified {
            get {
                return this.boardRateFieldSpecified;
            }
            set {
                this.boardRateFieldSpecified = value;
            }
        }
        
        public bool ValidateDealRateAgainstVarianceInPercent {
            get {
                return this.validateDealRateAgainstVarianceInPercentField;
            }
            set {
                this.validateDealRateAgainstVarianceInPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidateDealRateAgainstVarianceInPercentSpecified {
            get {
                return this.validateDealRateAgainstVarianceInPercentFieldSpecified;
            }
            set {
                this.validateDealRateAgainstVarianceInPercentFieldSpecified = value;
            }
        }
        
        public double MinAllowedDealRateVariancePercentage {
            get {
                return this.minAllowedDealRateVariancePercentageField;
            }
            set {
                this.minAllowedDealRateVariancePercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinAllowedDealRateVariancePercentageSpecified {
            get {
                return this.minAllowedDealRateVariancePercentageFieldSpecified;
            }
            set {
                this.minAllowedDealRateVariancePercentageFieldSpecified = value;
            }
        }
        
        public double MaxAllowedDealRateVariancePercentage {
            get {
                return this.maxAllowedDealRateVariancePercentageField;
            }
            set {
                this.maxAllowedDealRateVariancePercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxAllowedDealRateVariancePercentageSpecified {
            get {
                return this.maxAllowedDealRateVariancePercentageFieldSpecified;
            }
            set {
                this.maxAllowedDealRateVariancePercentageFieldSpecified = value;
            }
        }
    }
}
