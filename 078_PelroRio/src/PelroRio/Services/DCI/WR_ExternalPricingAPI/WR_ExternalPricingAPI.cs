namespace PelroRio.Services.DCI.WR_ExternalPricingAPI {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class fxoMessage {
        
        private object[] messagesField;
        
        private Error[] errorsField;
        
        private object[] warningsField;
        
        /// <remarks/>
        public object[] messages {
            get {
                return this.messagesField;
            }
            set {
                this.messagesField = value;
            }
        }
        
        /// <remarks/>
        public Error[] errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
            }
        }
        
        /// <remarks/>
        public object[] warnings {
            get {
                return this.warningsField;
            }
            set {
                this.warningsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Leg {
        
        private string productField;
        
        private string optionTypeField;
        
        private string optionClassField;
        
        private string marketField;
        
        private string scenarioField;
        
        private string modelField;
        
        private string directionField;
        
        private string currencyField;
        
        private string counterCurrencyField;
        
        private string legStrategyField;
        
        private string cutoffField;
        
        private string maturityField;
        
        private string expiryDateField;
        
        private int daysToExpiryField;
        
        private int tradeDateToExpiryDateField;
        
        private string deliveryDateField;
        
        private int daysToDeliveryField;
        
        private int tradeDateToDeliveryDateField;
        
        private string premiumDateField;
        
        private string valueDateField;
        
        private string horizonDateField;
        
        private string spotDateField;
        
        private double strikeField;
        
        private double counterStrikeField;
        
        private double triggerField;
        
        private string faceCurrencyField;
        
        private double amountField;
        
        private double counterAmountField;
        
        private string spotField;
        
        private double spotRateField;
        
        private double bidSpotRateField;
        
        private double askSpotRateField;
        
        private string forwardField;
        
        private double forwardRateField;
        
        private double bidForwardRateField;
        
        private double askForwardRateField;
        
        private string volatilityField;
        
        private double volatilityRateField;
        
        private double bidVolatilityRateField;
        
        private double askVolatilityRateField;
        
        private string premiumCurrencyField;
        
        private string premiumTypeField;
        
        private double internalCostField;
        
        private double percentInternalCostField;
        
        private string percentInternalCostAsStringField;
        
        private double premiumField;
        
        private double percentPremiumField;
        
        private string percentPremiumAsStringField;
        
        private double counterPremiumField;
        
        private double percentCounterPremiumField;
        
        private string percentCounterPremiumAsStringField;
        
        private string localMarginCurrencyField;
        
        private double marginAmountField;
        
        private double localMarginAmountField;
        
        private double localMarginSpotRateField;
        
        private double counterLocalMarginSpotRateField;
        
        private double counterLocalMarginAmountField;
        
        private double percentDeltaField;
        
        private double deltaField;
        
        private double percentVegaField;
        
        private double vegaField;
        
        private double percentVegaAmountField;
        
        private double counterPercentVegaAmountField;
        
        private double vegaAmountField;
        
        private double counterVegaAmountField;
        
        private double percentDeltaAmountField;
        
        private double counterPercentDeltaAmountField;
        
        private double deltaAmountField;
        
        private double counterDeltaAmountField;
        
        private double breakEvenField;
        
        private double counterBreakEvenField;
        
        private double stealthField;
        
        private string optionStyleField;
        
        private int optionIndexField;
        
        /// <remarks/>
        public string product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        /// <remarks/>
        public string optionType {
            get {
                return this.optionTypeField;
            }
            set {
                this.optionTypeField = value;
            }
        }
        
        /// <remarks/>
        public string optionClass {
            get {
                return this.optionClassField;
            }
            set {
                this.optionClassField = value;
            }
        }
        
        /// <remarks/>
        public string market {
            get {
                return this.marketField;
            }
            set {
                this.marketField = value;
            }
        }
        
        /// <remarks/>
        public string scenario {
            get {
                return this.scenarioField;
            }
            set {
                this.scenarioField = value;
            }
        }
        
        /// <remarks/>
        public string model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        /// <remarks/>
        public string direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <remarks/>
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
        
        /// <remarks/>
        public string counterCurrency {
            get {
                return this.counterCurrencyField;
            }
            set {
                this.counterCurrencyField = value;
            }
        }
        
        /// <remarks/>
        public string legStrategy {
            get {
                return this.legStrategyField;
            }
            set {
                this.legStrategyField = value;
            }
        }
        
        /// <remarks/>
        public string cutoff {
            get {
                return this.cutoffField;
            }
            set {
                this.cutoffField = value;
            }
        }
        
        /// <remarks/>
        public string maturity {
            get {
                return this.maturityField;
            }
            set {
                this.maturityField = value;
            }
        }
        
        /// <remarks/>
        public string expiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
            }
        }
        
        /// <remarks/>
        public int daysToExpiry {
            get {
                return this.daysToExpiryField;
            }
            set {
                this.daysToExpiryField = value;
            }
        }
        
        /// <remarks/>
        public int tradeDateToExpiryDate {
            get {
                return this.tradeDateToExpiryDateField;
            }
            set {
                this.tradeDateToExpiryDateField = value;
            }
        }
        
        /// <remarks/>
        public string deliveryDate {
            get {
                return this.deliveryDateField;
            }
            set {
                this.deliveryDateField = value;
            }
        }
        
        /// <remarks/>
        public int daysToDelivery {
            get {
                return this.daysToDeliveryField;
            }
            set {
                this.daysToDeliveryField = value;
            }
        }
        
        /// <remarks/>
        public int tradeDateToDeliveryDate {
            get {
                return this.tradeDateToDeliveryDateField;
            }
            set {
                this.tradeDateToDeliveryDateField = value;
            }
        }
        
        /// <remarks/>
        public string premiumDate {
            get {
                return this.premiumDateField;
            }
            set {
                this.premiumDateField = value;
            }
        }
        
        /// <remarks/>
        public string valueDate {
            get {
                return this.valueDateField;
            }
            set {
                this.valueDateField = value;
            }
        }
        
        /// <remarks/>
        public string horizonDate {
            get {
                return this.horizonDateField;
            }
            set {
                this.horizonDateField = value;
            }
        }
        
        /// <remarks/>
        public string spotDate {
            get {
                return this.spotDateField;
            }
            set {
                this.spotDateField = value;
            }
        }
        
        /// <remarks/>
        public double strike {
            get {
                return this.strikeField;
            }
            set {
                this.strikeField = value;
            }
        }
        
        /// <remarks/>
        public double counterStrike {
            get {
                return this.counterStrikeField;
            }
            set {
                this.counterStrikeField = value;
            }
        }
        
        /// <remarks/>
        public double trigger {
            get {
                return this.triggerField;
            }
            set {
                this.triggerField = value;
            }
        }
        
        /// <remarks/>
        public string faceCurrency {
            get {
                return this.faceCurrencyField;
            }
            set {
                this.faceCurrencyField = value;
            }
        }
        
        /// <remarks/>
        public double amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public double counterAmount {
            get {
                return this.counterAmountField;
            }
            set {
                this.counterAmountField = value;
            }
        }
        
        /// <remarks/>
        public string spot {
            get {
                return this.spotField;
            }
            set {
                this.spotField = value;
            }
        }
        
        /// <remarks/>
        public double spotRate {
            get {
                return this.spotRateField;
            }
            set {
                this.spotRateField = value;
            }
        }
        
        /// <remarks/>
        public double bidSpotRate {
            get {
                return this.bidSpotRateField;
            }
            set {
                this.bidSpotRateField = value;
            }
        }
        
        /// <remarks/>
        public double askSpotRate {
            get {
                return this.askSpotRateField;
            }
            set {
                this.askSpotRateField = value;
            }
        }
        
        /// <remarks/>
        public string forward {
            get {
                return this.forwardField;
            }
            set {
                this.forwardField = value;
            }
        }
        
        /// <remarks/>
        public double forwardRate {
            get {
                return this.forwardRateField;
            }
            set {
                this.forwardRateField = value;
            }
        }
        
        /// <remarks/>
        public double bidForwardRate {
            get {
                return this.bidForwardRateField;
            }
            set {
                this.bidForwardRateField = value;
            }
        }
        
        /// <remarks/>
        public double askForwardRate {
            get {
                return this.askForwardRateField;
            }
            set {
                this.askForwardRateField = value;
            }
        }
        
        /// <remarks/>
        public string volatility {
            get {
                return this.volatilityField;
            }
            set {
                this.volatilityField = value;
            }
        }
        
        /// <remarks/>
        public double volatilityRate {
            get {
                return this.volatilityRateField;
            }
            set {
                this.volatilityRateField = value;
            }
        }
        
        /// <remarks/>
        public double bidVolatilityRate {
            get {
                return this.bidVolatilityRateField;
            }
            set {
                this.bidVolatilityRateField = value;
            }
        }
        
        /// <remarks/>
        public double askVolatilityRate {
            get {
                return this.askVolatilityRateField;
            }
            set {
                this.askVolatilityRateField = value;
            }
        }
        
        /// <remarks/>
        public string premiumCurrency {
            get {
                return this.premiumCurrencyField;
            }
            set {
                this.premiumCurrencyField = value;
            }
        }
        
        /// <remarks/>
        public string premiumType {
            get {
                return this.premiumTypeField;
            }
            set {
                this.premiumTypeField = value;
            }
        }
        
        /// <remarks/>
        public double internalCost {
            get {
                return this.internalCostField;
            }
            set {
                this.internalCostField = value;
            }
        }
        
        /// <remarks/>
        public double percentInternalCost {
            get {
                return this.percentInternalCostField;
            }
            set {
                this.percentInternalCostField = value;
            }
        }
        
        /// <remarks/>
        public string percentInternalCostAsString {
            get {
                return this.percentInternalCostAsStringField;
            }
            set {
                this.percentInternalCostAsStringField = value;
            }
        }
        
        /// <remarks/>
        public double premium {
            get {
                return this.premiumField;
            }
            set {
                this.premiumField = value;
            }
        }
        
        /// <remarks/>
        public double percentPremium {
            get {
                return this.percentPremiumField;
            }
            set {
                this.percentPremiumField = value;
            }
        }
        
        /// <remarks/>
        public string percentPremiumAsString {
            get {
                return this.percentPremiumAsStringField;
            }
            set {
                this.percentPremiumAsStringField = value;
            }
        }
        
        /// <remarks/>
        public double counterPremium {
            get {
                return this.counterPremiumField;
            }
            set {
                this.counterPremiumField = value;
            }
        }
        
        /// <remarks/>
        public double percentCounterPremium {
            get {
                return this.percentCounterPremiumField;
            }
            set {
                this.percentCounterPremiumField = value;
            }
        }
        
        /// <remarks/>
        public string percentCounterPremiumAsString {
            get {
                return this.percentCounterPremiumAsStringField;
            }
            set {
                this.percentCounterPremiumAsStringField = value;
            }
        }
        
        /// <remarks/>
        public string localMarginCurrency {
            get {
                return this.localMarginCurrencyField;
            }
            set {
                this.localMarginCurrencyField = value;
            }
        }
        
        /// <remarks/>
        public double marginAmount {
            get {
                return this.marginAmountField;
            }
            set {
                this.marginAmountField = value;
            }
        }
        
        /// <remarks/>
        public double localMarginAmount {
            get {
                return this.localMarginAmountField;
            }
            set {
                this.localMarginAmountField = value;
            }
        }
        
        /// <remarks/>
        public double localMarginSpotRate {
            get {
                return this.localMarginSpotRateField;
            }
            set {
                this.localMarginSpotRateField = value;
            }
        }
        
        /// <remarks/>
        public double counterLocalMarginSpotRate {
            get {
                return this.counterLocalMarginSpotRateField;
            }
            set {
                this.counterLocalMarginSpotRateField = value;
            }
        }
        
        /// <remarks/>
        public double counterLocalMarginAmount {
            get {
                return this.counterLocalMarginAmountField;
            }
            set {
                this.counterLocalMarginAmountField = value;
            }
        }
        
        /// <remarks/>
        public double percentDelta {
            get {
                return this.percentDeltaField;
            }
            set {
                this.percentDeltaField = value;
            }
        }
        
        /// <remarks/>
        public double delta {
            get {
                return this.deltaField;
            }
            set {
                this.deltaField = value;
            }
        }
        
        /// <remarks/>
        public double percentVega {
            get {
                return this.percentVegaField;
            }
            set {
                this.percentVegaField = value;
            }
        }
        
        /// <remarks/>
        public double vega {
            get {
                return this.vegaField;
            }
            set {
                this.vegaField = value;
            }
        }
        
        /// <remarks/>
        public double percentVegaAmount {
            get {
                return this.percentVegaAmountField;
            }
            set {
                this.percentVegaAmountField = value;
            }
        }
        
        /// <remarks/>
        public double counterPercentVegaAmount {
            get {
                return this.counterPercentVegaAmountField;
            }
            set {
                this.counterPercentVegaAmountField = value;
            }
        }
        
        /// <remarks/>
        public double vegaAmount {
            get {
                return this.vegaAmountField;
            }
            set {
                this.vegaAmountField = value;
            }
        }
        
        /// <remarks/>
        public double counterVegaAmount {
            get {
                return this.counterVegaAmountField;
            }
            set {
                this.counterVegaAmountField = value;
            }
        }
        
        /// <remarks/>
        public double percentDeltaAmount {
            get {
                return this.percentDeltaAmountField;
            }
            set {
                this.percentDeltaAmountField = value;
            }
        }
        
        /// <remarks/>
        public double counterPercentDeltaAmount {
            get {
                return this.counterPercentDeltaAmountField;
            }
            set {
                this.counterPercentDeltaAmountField = value;
            }
        }
        
        /// <remarks/>
        public double deltaAmount {
            get {
                return this.deltaAmountField;
            }
            set {
                this.deltaAmountField = value;
            }
        }
        
        /// <remarks/>
        public double counterDeltaAmount {
            get {
                return this.counterDeltaAmountField;
            }
            set {
                this.counterDeltaAmountField = value;
            }
        }
        
        /// <remarks/>
        public double breakEven {
            get {
                return this.breakEvenField;
            }
            set {
                this.breakEvenField = value;
            }
        }
        
        /// <remarks/>
        public double counterBreakEven {
            get {
                return this.counterBreakEvenField;
            }
            set {
                this.counterBreakEvenField = value;
            }
        }
        
        /// <remarks/>
        public double stealth {
            get {
                return this.stealthField;
            }
            set {
                this.stealthField = value;
            }
        }
        
        /// <remarks/>
        public string optionStyle {
            get {
                return this.optionStyleField;
            }
            set {
                this.optionStyleField = value;
            }
        }
        
        /// <remarks/>
        public int optionIndex {
            get {
                return this.optionIndexField;
            }
            set {
                this.optionIndexField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Summary {
        
        private double marginAmountField;
        
        private double localMarginAmountField;
        
        private double counterLocalMarginAmountField;
        
        /// <remarks/>
        public double marginAmount {
            get {
                return this.marginAmountField;
            }
            set {
                this.marginAmountField = value;
            }
        }
        
        /// <remarks/>
        public double localMarginAmount {
            get {
                return this.localMarginAmountField;
            }
            set {
                this.localMarginAmountField = value;
            }
        }
        
        /// <remarks/>
        public double counterLocalMarginAmount {
            get {
                return this.counterLocalMarginAmountField;
            }
            set {
                this.counterLocalMarginAmountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Strategy {
        
        private Summary summaryField;
        
        private Leg[] legsField;
        
        /// <remarks/>
        public Summary summary {
            get {
                return this.summaryField;
            }
            set {
                this.summaryField = value;
            }
        }
        
        /// <remarks/>
        public Leg[] legs {
            get {
                return this.legsField;
            }
            set {
                this.legsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Structure {
        
        private Strategy[] strategiesField;
        
        private string productField;
        
        private bool interfacedWithAvaloqField;
        
        /// <remarks/>
        public Strategy[] strategies {
            get {
                return this.strategiesField;
            }
            set {
                this.strategiesField = value;
            }
        }
        
        /// <remarks/>
        public string product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        /// <remarks/>
        public bool interfacedWithAvaloq {
            get {
                return this.interfacedWithAvaloqField;
            }
            set {
                this.interfacedWithAvaloqField = value;
            }
        }
    }
}
