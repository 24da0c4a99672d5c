#pragma warning disable 1591

namespace PelroRio.Services.ContractTypes {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class TBLELNQuoteEmailData {
        
        private string creditRatingField;
        
        private string currencyField;
        
        private string eP_ValidUntilTimeField;
        
        private string iBPriceField;
        
        private string issueDateField;
        
        private string issuerField;
        
        private string koField;
        
        private string maturityDateField;
        
        private string orderEmailClickField;
        
        private string pDDRfqField;
        
        private string priceField;
        
        private string productField;
        
        private string rFQIDField;
        
        private string strikeField;
        
        private string tenorField;
        
        private string underlyingField;
        
        private string upfrontField;
        
        private string valuationDateField;
        
        private string yieldField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CreditRating {
            get {
                return this.creditRatingField;
            }
            set {
                this.creditRatingField = value;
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
        public string EP_ValidUntilTime {
            get {
                return this.eP_ValidUntilTimeField;
            }
            set {
                this.eP_ValidUntilTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IBPrice {
            get {
                return this.iBPriceField;
            }
            set {
                this.iBPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IssueDate {
            get {
                return this.issueDateField;
            }
            set {
                this.issueDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Issuer {
            get {
                return this.issuerField;
            }
            set {
                this.issuerField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KO {
            get {
                return this.koField;
            }
            set {
                this.koField = value;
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
        public string OrderEmailClick {
            get {
                return this.orderEmailClickField;
            }
            set {
                this.orderEmailClickField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PDDRfq {
            get {
                return this.pDDRfqField;
            }
            set {
                this.pDDRfqField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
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
        public string Strike {
            get {
                return this.strikeField;
            }
            set {
                this.strikeField = value;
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
        public string Underlying {
            get {
                return this.underlyingField;
            }
            set {
                this.underlyingField = value;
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
        public string ValuationDate {
            get {
                return this.valuationDateField;
            }
            set {
                this.valuationDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Yield {
            get {
                return this.yieldField;
            }
            set {
                this.yieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getBENQuoteEmailData {
        
        private string rfqIDField;
        
        private string entity_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string rfqID {
            get {
                return this.rfqIDField;
            }
            set {
                this.rfqIDField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class TBLBENOrderEmailData {
        
        private string couponField;
        
        private string creditRatingField;
        
        private string currencyField;
        
        private string exchangeField;
        
        private string iBPriceField;
        
        private string issuerField;
        
        private string kIBarrierField;
        
        private string kITypeField;
        
        private string orderEmailClickField;
        
        private string pDDRefField;
        
        private string productField;
        
        private string rFQIDField;
        
        private string strikeField;
        
        private string tenorField;
        
        private string underlying1Field;
        
        private string underlying2Field;
        
        private string underlying3Field;
        
        private string underlying4Field;
        
        private string upfrontField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Coupon {
            get {
                return this.couponField;
            }
            set {
                this.couponField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CreditRating {
            get {
                return this.creditRatingField;
            }
            set {
                this.creditRatingField = value;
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
        public string Exchange {
            get {
                return this.exchangeField;
            }
            set {
                this.exchangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IBPrice {
            get {
                return this.iBPriceField;
            }
            set {
                this.iBPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Issuer {
            get {
                return this.issuerField;
            }
            set {
                this.issuerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KIBarrier {
            get {
                return this.kIBarrierField;
            }
            set {
                this.kIBarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KIType {
            get {
                return this.kITypeField;
            }
            set {
                this.kITypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderEmailClick {
            get {
                return this.orderEmailClickField;
            }
            set {
                this.orderEmailClickField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PDDRef {
            get {
                return this.pDDRefField;
            }
            set {
                this.pDDRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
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
        public string Strike {
            get {
                return this.strikeField;
            }
            set {
                this.strikeField = value;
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
        public string Underlying1 {
            get {
                return this.underlying1Field;
            }
            set {
                this.underlying1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying2 {
            get {
                return this.underlying2Field;
            }
            set {
                this.underlying2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying3 {
            get {
                return this.underlying3Field;
            }
            set {
                this.underlying3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying4 {
            get {
                return this.underlying4Field;
            }
            set {
                this.underlying4Field = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getAccDecQuoteEmailData {
        
        private string rfqIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string rfqID {
            get {
                return this.rfqIDField;
            }
            set {
                this.rfqIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class TBLAccDecOrderEmailData {
        
        private string cpField;
        
        private string daycountField;
        
        private string guaranteedField;
        
        private string kOBarrierField;
        
        private string normalLeveragedField;
        
        private string orderEmailClickField;
        
        private string productField;
        
        private string rFQIDField;
        
        private string setFreqField;
        
        private string strikeField;
        
        private string tenorField;
        
        private string underlyingField;
        
        private string upfrontField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CP {
            get {
                return this.cpField;
            }
            set {
                this.cpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Daycount {
            get {
                return this.daycountField;
            }
            set {
                this.daycountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Guaranteed {
            get {
                return this.guaranteedField;
            }
            set {
                this.guaranteedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOBarrier {
            get {
                return this.kOBarrierField;
            }
            set {
                this.kOBarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NormalLeveraged {
            get {
                return this.normalLeveragedField;
            }
            set {
                this.normalLeveragedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderEmailClick {
            get {
                return this.orderEmailClickField;
            }
            set {
                this.orderEmailClickField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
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
        public string SetFreq {
            get {
                return this.setFreqField;
            }
            set {
                this.setFreqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Strike {
            get {
                return this.strikeField;
            }
            set {
                this.strikeField = value;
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
        public string Underlying {
            get {
                return this.underlyingField;
            }
            set {
                this.underlyingField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getDRAFCNQuoteEmailData {
        
        private string rfqIDField;
        
        private string strProductField;
        
        private string entity_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string rfqID {
            get {
                return this.rfqIDField;
            }
            set {
                this.rfqIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strProduct {
            get {
                return this.strProductField;
            }
            set {
                this.strProductField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class TBLDRAFCNOrderEmailData {
        
        private string couponPAField;
        
        private string couponfreqField;
        
        private string creditRatingField;
        
        private string currencyField;
        
        private string exchangeField;
        
        private string guaranteedField;
        
        private string iBPriceField;
        
        private string issuerField;
        
        private string kIBarrierField;
        
        private string kITypeField;
        
        private string kOBarrierField;
        
        private string kOTypeField;
        
        private string nonCallPeriodField;
        
        private string orderEmailClickField;
        
        private string pDDRefField;
        
        private string productField;
        
        private string rFQIDField;
        
        private string strikeField;
        
        private string tenorField;
        
        private string underlying1Field;
        
        private string underlying2Field;
        
        private string underlying3Field;
        
        private string underlying4Field;
        
        private string upfrontField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CouponPA {
            get {
                return this.couponPAField;
            }
            set {
                this.couponPAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Couponfreq {
            get {
                return this.couponfreqField;
            }
            set {
                this.couponfreqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CreditRating {
            get {
                return this.creditRatingField;
            }
            set {
                this.creditRatingField = value;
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
        public string Exchange {
            get {
                return this.exchangeField;
            }
            set {
                this.exchangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Guaranteed {
            get {
                return this.guaranteedField;
            }
            set {
                this.guaranteedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IBPrice {
            get {
                return this.iBPriceField;
            }
            set {
                this.iBPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Issuer {
            get {
                return this.issuerField;
            }
            set {
                this.issuerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KIBarrier {
            get {
                return this.kIBarrierField;
            }
            set {
                this.kIBarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KIType {
            get {
                return this.kITypeField;
            }
            set {
                this.kITypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOBarrier {
            get {
                return this.kOBarrierField;
            }
            set {
                this.kOBarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOType {
            get {
                return this.kOTypeField;
            }
            set {
                this.kOTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NonCallPeriod {
            get {
                return this.nonCallPeriodField;
            }
            set {
                this.nonCallPeriodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderEmailClick {
            get {
                return this.orderEmailClickField;
            }
            set {
                this.orderEmailClickField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PDDRef {
            get {
                return this.pDDRefField;
            }
            set {
                this.pDDRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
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
        public string Strike {
            get {
                return this.strikeField;
            }
            set {
                this.strikeField = value;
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
        public string Underlying1 {
            get {
                return this.underlying1Field;
            }
            set {
                this.underlying1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying2 {
            get {
                return this.underlying2Field;
            }
            set {
                this.underlying2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying3 {
            get {
                return this.underlying3Field;
            }
            set {
                this.underlying3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying4 {
            get {
                return this.underlying4Field;
            }
            set {
                this.underlying4Field = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getPHXQuoteEmailData {
        
        private string rfqIDField;
        
        private string entity_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string rfqID {
            get {
                return this.rfqIDField;
            }
            set {
                this.rfqIDField = value;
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
    }
}

#pragma warning restore 1591
