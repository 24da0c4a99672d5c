namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Update_RedirectedOrders_with_Margin_Price_Yield_For_DB {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strEntityID {
            get {
                return this.strEntityIDField;
            }
            set {
                this.strEntityIDField = value;
            }
        }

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
        public string strLimitPrice4 {
            get {
                return this.strLimitPrice4Field;
            }
            set {
                this.strLimitPrice4Field = value;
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strOrderComment {
            get {
                return this.strOrderCommentField;
            }
            set {
                this.strOrderCommentField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strConfirmReason {
            get {
                return this.strConfirmReasonField;
            }
            set {
                this.strConfirmReasonField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strAdvisoryReason {
            get {
                return this.strAdvisoryReasonField;
            }
            set {
                this.strAdvisoryReasonField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPreTradeXml {
            get {
                return this.strPreTradeXmlField;
            }
            set {
                this.strPreTradeXmlField = value;
            }
        }

        private string strEntityIDField;

        private string orderQuantityField;

        private string strTypeField;

        private string strLimitPrice1Field;

        private string strLimitPrice2Field;

        private string strLimitPrice3Field;

        private string strLimitPrice4Field;

        private string eR_QuoteRequestIdField;

        private string loginUserField;

        private string strMarginField;

        private string strClientPriceField;

        private string strClientYieldField;

        private string strBookingBranchField;

        private string strRMNameforOrderConfirmField;

        private string strRMEmailIdforOrderConfirmField;

        private string strOrderCommentField;

        private string strConfirmReasonField;

        private string strAdvisoryReasonField;

        private string strPreTradeXmlField;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Update_RedirectedOrders_with_Margin_Price_Yield_For_DBResponse {
        public bool Update_RedirectedOrders_with_Margin_Price_Yield_For_DBResult {
            get {
                return this.update_RedirectedOrders_with_Margin_Price_Yield_For_DBResultField;
            }
            set {
                this.update_RedirectedOrders_with_Margin_Price_Yield_For_DBResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Update_RedirectedOrders_with_Margin_Price_Yield_For_DBResultSpecified {
            get {
                return this.update_RedirectedOrders_with_Margin_Price_Yield_For_DBResultFieldSpecified;
            }
            set {
                this.update_RedirectedOrders_with_Margin_Price_Yield_For_DBResultFieldSpecified = value;
            }
        }

        private bool update_RedirectedOrders_with_Margin_Price_Yield_For_DBResultField;

        private bool update_RedirectedOrders_with_Margin_Price_Yield_For_DBResultFieldSpecified;
    }
}
