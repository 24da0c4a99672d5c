#pragma warning disable

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class UCPOrderMigration {
        
        private string productTypeField;
        
        private int packageIDField;
        
        private int contractIDField;
        
        private string trancheIDField;
        
        private float investmentNotionalField;
        
        private string fINIQPANIDField;
        
        private string cashDrAccountField;
        
        private string cashCrAccountField;
        
        private string shareAccountMyrField;
        
        private string shareAccountfcyField;
        
        private float sI_total_paid_in_amountField;
        
        private string transactionChannelField;
        
        private System.DateTime inputDateField;
        
        private string murex_Cust_IDField;
        
        private string statusField;
        
        private string acknowledged_ByField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProductType {
            get {
                return this.productTypeField;
            }
            set {
                this.productTypeField = value;
            }
        }
        
        public int PackageID {
            get {
                return this.packageIDField;
            }
            set {
                this.packageIDField = value;
            }
        }
        
        public int ContractID {
            get {
                return this.contractIDField;
            }
            set {
                this.contractIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TrancheID {
            get {
                return this.trancheIDField;
            }
            set {
                this.trancheIDField = value;
            }
        }
        
        public float InvestmentNotional {
            get {
                return this.investmentNotionalField;
            }
            set {
                this.investmentNotionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FINIQPANID {
            get {
                return this.fINIQPANIDField;
            }
            set {
                this.fINIQPANIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashDrAccount {
            get {
                return this.cashDrAccountField;
            }
            set {
                this.cashDrAccountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashCrAccount {
            get {
                return this.cashCrAccountField;
            }
            set {
                this.cashCrAccountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShareAccountMyr {
            get {
                return this.shareAccountMyrField;
            }
            set {
                this.shareAccountMyrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShareAccountfcy {
            get {
                return this.shareAccountfcyField;
            }
            set {
                this.shareAccountfcyField = value;
            }
        }
        
        public float SI_total_paid_in_amount {
            get {
                return this.sI_total_paid_in_amountField;
            }
            set {
                this.sI_total_paid_in_amountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TransactionChannel {
            get {
                return this.transactionChannelField;
            }
            set {
                this.transactionChannelField = value;
            }
        }
        
        public System.DateTime InputDate {
            get {
                return this.inputDateField;
            }
            set {
                this.inputDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Murex_Cust_ID {
            get {
                return this.murex_Cust_IDField;
            }
            set {
                this.murex_Cust_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Acknowledged_By {
            get {
                return this.acknowledged_ByField;
            }
            set {
                this.acknowledged_ByField = value;
            }
        }
    }
}
#pragma warning restore
