namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ELNPoolRecordDataDC {
        
        private string exchangeField;
        
        private string shareField;
        
        private string solveForField;
        
        private string strikePercentageField;
        
        private string pricePercentageField;
        
        private string upfrontField;
        
        private string poolMinimumField;
        
        private string poolMaximumField;
        
        private string minOrderSizeField;
        
        private string minIncrementField;
        
        private string tenorField;
        
        private string tenorTypeField;
        
        private string eLNTypeField;
        
        private string settlementWeeksField;
        
        private string settlementDaysField;
        
        private string currencyField;
        
        private string barrierPercentageField;
        
        private string barrierTypeField;
        
        private string tradeDateField;
        
        private string settlementDateField;
        
        private string expiryDateField;
        
        private string maturityDateField;
        
        private string recommendedFlagField;
        
        private string notionalField;
        
        private string pPCODEField;
        
        private string rFQIDField;
        
        private string pPIDField;
        
        private string lockValField;
        
        private string eOP_OrderPoolCodeField;
        
        private string bookingCenterField;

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
        public string PricePercentage {
            get {
                return this.pricePercentageField;
            }
            set {
                this.pricePercentageField = value;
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
        public string PoolMinimum {
            get {
                return this.poolMinimumField;
            }
            set {
                this.poolMinimumField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PoolMaximum {
            get {
                return this.poolMaximumField;
            }
            set {
                this.poolMaximumField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MinOrderSize {
            get {
                return this.minOrderSizeField;
            }
            set {
                this.minOrderSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MinIncrement {
            get {
                return this.minIncrementField;
            }
            set {
                this.minIncrementField = value;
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
        public string ELNType {
            get {
                return this.eLNTypeField;
            }
            set {
                this.eLNTypeField = value;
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
        public string SettlementDays {
            get {
                return this.settlementDaysField;
            }
            set {
                this.settlementDaysField = value;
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
        public string TradeDate {
            get {
                return this.tradeDateField;
            }
            set {
                this.tradeDateField = value;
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
        public string RecommendedFlag {
            get {
                return this.recommendedFlagField;
            }
            set {
                this.recommendedFlagField = value;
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
        public string PPCODE {
            get {
                return this.pPCODEField;
            }
            set {
                this.pPCODEField = value;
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
        public string PPID {
            get {
                return this.pPIDField;
            }
            set {
                this.pPIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LockVal {
            get {
                return this.lockValField;
            }
            set {
                this.lockValField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EOP_OrderPoolCode {
            get {
                return this.eOP_OrderPoolCodeField;
            }
            set {
                this.eOP_OrderPoolCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BookingCenter {
            get {
                return this.bookingCenterField;
            }
            set {
                this.bookingCenterField = value;
            }
        }
    }
}
