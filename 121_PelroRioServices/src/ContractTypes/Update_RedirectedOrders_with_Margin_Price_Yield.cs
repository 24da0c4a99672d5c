namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Update_RedirectedOrders_with_Margin_Price_Yield {
        
        private string orderQuantityField;
        
        private string strTypeField;
        
        private string strLimitPrice1Field;
        
        private string strLimitPrice2Field;
        
        private string strLimitPrice3Field;
        
        private string eR_QuoteRequestIdField;
        
        private string loginUserField;
        
        private string strMarginField;
        
        private string strClientPriceField;
        
        private string strClientYieldField;
        
        private string strBookingBranchField;
        
        private string strRMNameforOrderConfirmField;
        
        private string strRMEmailIdforOrderConfirmField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string orderQuantity {
            get {
                return this.orderQuantityField;
            }
            set {
                this.orderQuantityField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strType {
            get {
                return this.strTypeField;
            }
            set {
                this.strTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice1 {
            get {
                return this.strLimitPrice1Field;
            }
            set {
                this.strLimitPrice1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice2 {
            get {
                return this.strLimitPrice2Field;
            }
            set {
                this.strLimitPrice2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice3 {
            get {
                return this.strLimitPrice3Field;
            }
            set {
                this.strLimitPrice3Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteRequestId {
            get {
                return this.eR_QuoteRequestIdField;
            }
            set {
                this.eR_QuoteRequestIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginUser {
            get {
                return this.loginUserField;
            }
            set {
                this.loginUserField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strMargin {
            get {
                return this.strMarginField;
            }
            set {
                this.strMarginField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strClientPrice {
            get {
                return this.strClientPriceField;
            }
            set {
                this.strClientPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strClientYield {
            get {
                return this.strClientYieldField;
            }
            set {
                this.strClientYieldField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strBookingBranch {
            get {
                return this.strBookingBranchField;
            }
            set {
                this.strBookingBranchField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRMNameforOrderConfirm {
            get {
                return this.strRMNameforOrderConfirmField;
            }
            set {
                this.strRMNameforOrderConfirmField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRMEmailIdforOrderConfirm {
            get {
                return this.strRMEmailIdforOrderConfirmField;
            }
            set {
                this.strRMEmailIdforOrderConfirmField = value;
            }
        }
    }
}
