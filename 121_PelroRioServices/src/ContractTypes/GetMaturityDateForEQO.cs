namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetMaturityDateForEQO {
        
        private string entityIDField;
        
        private string deposit_CurrencyField;
        
        private string quantoCcyField;
        
        private string bankLocalCcyField;
        
        private string trade_DateField;
        
        private string settlement_DaysField;
        
        private string expiry_dateField;
        
        private string exchangeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EntityID {
            get {
                return this.entityIDField;
            }
            set {
                this.entityIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Deposit_Currency {
            get {
                return this.deposit_CurrencyField;
            }
            set {
                this.deposit_CurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuantoCcy {
            get {
                return this.quantoCcyField;
            }
            set {
                this.quantoCcyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BankLocalCcy {
            get {
                return this.bankLocalCcyField;
            }
            set {
                this.bankLocalCcyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Trade_Date {
            get {
                return this.trade_DateField;
            }
            set {
                this.trade_DateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Settlement_Days {
            get {
                return this.settlement_DaysField;
            }
            set {
                this.settlement_DaysField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Expiry_date {
            get {
                return this.expiry_dateField;
            }
            set {
                this.expiry_dateField = value;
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
    }
}
