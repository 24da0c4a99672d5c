namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class OrderDetailsDC {
        
        private string barrierPercentageField;
        
        private string barrierTypeField;
        
        private string currencyField;
        
        private string eLNTypeField;
        
        private string eP_Client_PriceField;
        
        private string eP_Client_YieldField;
        
        private string eP_Deal_Booking_BranchField;
        
        private string eP_OrderTypeField;
        
        private string eP_RM_MarginField;
        
        private string eR_BarrierMonitoringModeField;
        
        private string eR_BarrierPercentageField;
        
        private string eR_BuySellField;
        
        private string eR_CashOrderQuantityField;
        
        private string eR_EQO_Quantity_TypeField;
        
        private string eR_EmailIdField;
        
        private string eR_ExerciseTypeField;
        
        private string eR_LimitPrice1Field;
        
        private string eR_LimitPrice2Field;
        
        private string eR_LimitPrice3Field;
        
        private string eR_Quanto_CurrencyField;
        
        private string eR_RMNameField;
        
        private string eR_SecuritySubTypeField;
        
        private string eR_SettlementTypeField;
        
        private string eR_StrikeTypeField;
        
        private string eR_UnderlyingCcyField;
        
        private string exchangeField;
        
        private string expiryDateField;
        
        private string maturityDateField;
        
        private string notionalField;
        
        private string pPIDField;
        
        private string pricePercentageField;
        
        private string rFQIDField;
        
        private string settlementDateField;
        
        private string settlementDaysField;
        
        private string settlementWeeksField;
        
        private string shareField;
        
        private string solveForField;
        
        private string strikePercentageField;
        
        private string tenorField;
        
        private string tenorTypeField;
        
        private string tradeDateField;
        
        private string upfrontField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BarrierPercentage {
            get {
                return this.barrierPercentageField;
            }
            set {
                this.barrierPercentageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BarrierType {
            get {
                return this.barrierTypeField;
            }
            set {
                this.barrierTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ELNType {
            get {
                return this.eLNTypeField;
            }
            set {
                this.eLNTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Client_Price {
            get {
                return this.eP_Client_PriceField;
            }
            set {
                this.eP_Client_PriceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Client_Yield {
            get {
                return this.eP_Client_YieldField;
            }
            set {
                this.eP_Client_YieldField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Deal_Booking_Branch {
            get {
                return this.eP_Deal_Booking_BranchField;
            }
            set {
                this.eP_Deal_Booking_BranchField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_OrderType {
            get {
                return this.eP_OrderTypeField;
            }
            set {
                this.eP_OrderTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_RM_Margin {
            get {
                return this.eP_RM_MarginField;
            }
            set {
                this.eP_RM_MarginField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BarrierMonitoringMode {
            get {
                return this.eR_BarrierMonitoringModeField;
            }
            set {
                this.eR_BarrierMonitoringModeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BarrierPercentage {
            get {
                return this.eR_BarrierPercentageField;
            }
            set {
                this.eR_BarrierPercentageField = value;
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
        public string ER_CashOrderQuantity {
            get {
                return this.eR_CashOrderQuantityField;
            }
            set {
                this.eR_CashOrderQuantityField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EQO_Quantity_Type {
            get {
                return this.eR_EQO_Quantity_TypeField;
            }
            set {
                this.eR_EQO_Quantity_TypeField = value;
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
        public string ER_ExerciseType {
            get {
                return this.eR_ExerciseTypeField;
            }
            set {
                this.eR_ExerciseTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice1 {
            get {
                return this.eR_LimitPrice1Field;
            }
            set {
                this.eR_LimitPrice1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice2 {
            get {
                return this.eR_LimitPrice2Field;
            }
            set {
                this.eR_LimitPrice2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice3 {
            get {
                return this.eR_LimitPrice3Field;
            }
            set {
                this.eR_LimitPrice3Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Quanto_Currency {
            get {
                return this.eR_Quanto_CurrencyField;
            }
            set {
                this.eR_Quanto_CurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RMName {
            get {
                return this.eR_RMNameField;
            }
            set {
                this.eR_RMNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SecuritySubType {
            get {
                return this.eR_SecuritySubTypeField;
            }
            set {
                this.eR_SecuritySubTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SettlementType {
            get {
                return this.eR_SettlementTypeField;
            }
            set {
                this.eR_SettlementTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_StrikeType {
            get {
                return this.eR_StrikeTypeField;
            }
            set {
                this.eR_StrikeTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingCcy {
            get {
                return this.eR_UnderlyingCcyField;
            }
            set {
                this.eR_UnderlyingCcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Exchange {
            get {
                return this.exchangeField;
            }
            set {
                this.exchangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExpiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MaturityDate {
            get {
                return this.maturityDateField;
            }
            set {
                this.maturityDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Notional {
            get {
                return this.notionalField;
            }
            set {
                this.notionalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PPID {
            get {
                return this.pPIDField;
            }
            set {
                this.pPIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PricePercentage {
            get {
                return this.pricePercentageField;
            }
            set {
                this.pricePercentageField = value;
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlementDate {
            get {
                return this.settlementDateField;
            }
            set {
                this.settlementDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlementDays {
            get {
                return this.settlementDaysField;
            }
            set {
                this.settlementDaysField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlementWeeks {
            get {
                return this.settlementWeeksField;
            }
            set {
                this.settlementWeeksField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Share {
            get {
                return this.shareField;
            }
            set {
                this.shareField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SolveFor {
            get {
                return this.solveForField;
            }
            set {
                this.solveForField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StrikePercentage {
            get {
                return this.strikePercentageField;
            }
            set {
                this.strikePercentageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Tenor {
            get {
                return this.tenorField;
            }
            set {
                this.tenorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TenorType {
            get {
                return this.tenorTypeField;
            }
            set {
                this.tenorTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TradeDate {
            get {
                return this.tradeDateField;
            }
            set {
                this.tradeDateField = value;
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
    }
}
