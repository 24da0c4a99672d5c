namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("GetACCDECPoolRecordData", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetACCDECPoolRecordData {
        
        private string strPoolIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPoolId {
            get {
                return this.strPoolIdField;
            }
            set {
                this.strPoolIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("GetACCDECPoolRecordDataResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetACCDECPoolRecordDataResponse {
        
        private ACCDECPoolRecordDC[] getACCDECPoolRecordDataResultField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public ACCDECPoolRecordDC[] GetACCDECPoolRecordDataResult {
            get {
                return this.getACCDECPoolRecordDataResultField;
            }
            set {
                this.getACCDECPoolRecordDataResultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ACCDECPoolRecordDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ACCDECPoolRecordDC {
        
        private string er_TypeField;
        
        private string exchangeField;
        
        private string shareField;
        
        private string aCCDECTypeField;
        
        private string tenorField;
        
        private string tenorTypeField;
        
        private string currencyField;
        
        private string solveForField;
        
        private string strikePercentageField;
        
        private string offerPriceField;
        
        private string couponPercentageField;
        
        private string upfrontField;
        
        private string kI_LevelField;

        private string kI_TypeField;

        private string kO_LevelField;

        private string kO_TypeField;

        private string guDurationField;

        private string guDurationTypeField;

        private string kI_ObservationFrequencyField;
        
        private string recommendedFlagField;
        
        private string notionalField;
        
        private string pPCODEField;
        
        private string rFQIDField;
        
        private string pPIDField;
        
        private string lockValField;
        
        private string eOP_OrderPoolCodeField;
        
        private string poolMinimumField;
        
        private string poolMaximumField;
        
        private string minOrderSizeField;
        
        private string minIncrementField;
        
        private string eLNTypeField;
        
        private string eOP_LeverageRatioField;
        
        private string eOP_FrequencyField;
        
        private string kOPercentageField;

        private string bookingCenterField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string er_Type {
            get {
                return this.er_TypeField;
            }
            set {
                this.er_TypeField = value;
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
        public string Share {
            get {
                return this.shareField;
            }
            set {
                this.shareField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ACCDECType {
            get {
                return this.aCCDECTypeField;
            }
            set {
                this.aCCDECTypeField = value;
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
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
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
        public string OfferPrice {
            get {
                return this.offerPriceField;
            }
            set {
                this.offerPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CouponPercentage {
            get {
                return this.couponPercentageField;
            }
            set {
                this.couponPercentageField = value;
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
        public string KI_Level {
            get {
                return this.kI_LevelField;
            }
            set {
                this.kI_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KI_Type {
            get {
                return this.kI_TypeField;
            }
            set {
                this.kI_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KO_Level {
            get {
                return this.kO_LevelField;
            }
            set {
                this.kO_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KO_Type {
            get {
                return this.kO_TypeField;
            }
            set {
                this.kO_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuDuration {
            get {
                return this.guDurationField;
            }
            set {
                this.guDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuDurationType {
            get {
                return this.guDurationTypeField;
            }
            set {
                this.guDurationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KI_ObservationFrequency {
            get {
                return this.kI_ObservationFrequencyField;
            }
            set {
                this.kI_ObservationFrequencyField = value;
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
        public string ELNType {
            get {
                return this.eLNTypeField;
            }
            set {
                this.eLNTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EOP_LeverageRatio {
            get {
                return this.eOP_LeverageRatioField;
            }
            set {
                this.eOP_LeverageRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EOP_Frequency {
            get {
                return this.eOP_FrequencyField;
            }
            set {
                this.eOP_FrequencyField = value;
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
