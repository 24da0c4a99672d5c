using System;
using System.Xml.Serialization;

namespace PelroRio.Services.ContractTypes
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class TBLDRAFCNQuoteEmailData {
    
        private string couponPAField;
    
        private string couponfreqField;
    
        private string currencyField;
    
        private string eQCRefField;
    
        private string guaranteedField;
    
        private string iBPriceField;
    
        private string issuerField;
    
        private string kIBarrierField;
    
        private string kITypeField;
    
        private string kOBarrierField;
    
        private string kOTypeField;
    
        private string nonCallPeriodField;
    
        private string productField;
    
        private string quotePlaceTimeField;
    
        private string rFQIDField;
    
        private string strikeField;
    
        private string tenorField;
    
        private string underlying1Field;
    
        private string underlying2Field;
    
        private string underlying3Field;
    
        private string underlying4Field;
    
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
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EQCRef {
            get {
                return this.eQCRefField;
            }
            set {
                this.eQCRefField = value;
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
        public string Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuotePlaceTime {
            get {
                return this.quotePlaceTimeField;
            }
            set {
                this.quotePlaceTimeField = value;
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
    }
}
