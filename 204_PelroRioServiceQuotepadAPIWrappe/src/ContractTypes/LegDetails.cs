namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public partial class LegDetails {
        
        private string deal_Customer_TypeField;
        
        private string bS_DirectionField;
        
        private string customer_NameField;
        
        private string rM_NameField;
        
        private string rM_Employee_IDField;
        
        private string book_NameField;
        
        private double no_Of_SharesField;
        
        private double nominal_AmountField;
        
        private int customerIDField;
        
        private double strike_PriceField;
        
        private double customer_Price_NRField;
        
        private double customer_YieldField;
        
        private string remarkField;
        
        private string currencyField;
        
        private double spot_PriceField;
        
        private string deal_TypeField;
        
        private string note_Deal_IdField;
        
        private string legCountField;
        
        private string parent_Deal_IDField;
        
        private string order_StatusField;
        
        private string book_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Deal_Customer_Type {
            get {
                return this.deal_Customer_TypeField;
            }
            set {
                this.deal_Customer_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BS_Direction {
            get {
                return this.bS_DirectionField;
            }
            set {
                this.bS_DirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Customer_Name {
            get {
                return this.customer_NameField;
            }
            set {
                this.customer_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Name {
            get {
                return this.rM_NameField;
            }
            set {
                this.rM_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Employee_ID {
            get {
                return this.rM_Employee_IDField;
            }
            set {
                this.rM_Employee_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Book_Name {
            get {
                return this.book_NameField;
            }
            set {
                this.book_NameField = value;
            }
        }
        
        public double No_Of_Shares {
            get {
                return this.no_Of_SharesField;
            }
            set {
                this.no_Of_SharesField = value;
            }
        }
        
        public double Nominal_Amount {
            get {
                return this.nominal_AmountField;
            }
            set {
                this.nominal_AmountField = value;
            }
        }
        
        public int CustomerID {
            get {
                return this.customerIDField;
            }
            set {
                this.customerIDField = value;
            }
        }
        
        public double Strike_Price {
            get {
                return this.strike_PriceField;
            }
            set {
                this.strike_PriceField = value;
            }
        }
        
        public double Customer_Price_NR {
            get {
                return this.customer_Price_NRField;
            }
            set {
                this.customer_Price_NRField = value;
            }
        }
        
        public double Customer_Yield {
            get {
                return this.customer_YieldField;
            }
            set {
                this.customer_YieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Remark {
            get {
                return this.remarkField;
            }
            set {
                this.remarkField = value;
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
        
        public double Spot_Price {
            get {
                return this.spot_PriceField;
            }
            set {
                this.spot_PriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Deal_Type {
            get {
                return this.deal_TypeField;
            }
            set {
                this.deal_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Deal_Id {
            get {
                return this.note_Deal_IdField;
            }
            set {
                this.note_Deal_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LegCount {
            get {
                return this.legCountField;
            }
            set {
                this.legCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Parent_Deal_ID {
            get {
                return this.parent_Deal_IDField;
            }
            set {
                this.parent_Deal_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Status {
            get {
                return this.order_StatusField;
            }
            set {
                this.order_StatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Book_ID {
            get {
                return this.book_IDField;
            }
            set {
                this.book_IDField = value;
            }
        }
    }
}
