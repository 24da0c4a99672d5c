namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Insert_IntoAccumDecum_RFQResponse {
        
        private bool insert_IntoAccumDecum_RFQResultField;
        
        private bool insert_IntoAccumDecum_RFQResultFieldSpecified;
        
        public bool Insert_IntoAccumDecum_RFQResult {
            get {
                return this.insert_IntoAccumDecum_RFQResultField;
            }
            set {
                this.insert_IntoAccumDecum_RFQResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Insert_IntoAccumDecum_RFQResultSpecified {
            get {
                return this.insert_IntoAccumDecum_RFQResultFieldSpecified;
            }
            set {
                this.insert_IntoAccumDecum_RFQResultFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_ProductBased_Accum_Decum_RFQ {
        
        private string branch_entityField;
        
        private string strTemplateNameField;
        
        private string sreUserNameField;
        
        private string strTradeDateField;
        
        private string strRowCountField;
        
        private string strModeField;
        
        private string strPrdCodeField;
        
        private string strExpandAllField;
        
        private string strLoginHostNameField;
        
        private string strRFQIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string branch_entity {
            get {
                return this.branch_entityField;
            }
            set {
                this.branch_entityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTemplateName {
            get {
                return this.strTemplateNameField;
            }
            set {
                this.strTemplateNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sreUserName {
            get {
                return this.sreUserNameField;
            }
            set {
                this.sreUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTradeDate {
            get {
                return this.strTradeDateField;
            }
            set {
                this.strTradeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRowCount {
            get {
                return this.strRowCountField;
            }
            set {
                this.strRowCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strMode {
            get {
                return this.strModeField;
            }
            set {
                this.strModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPrdCode {
            get {
                return this.strPrdCodeField;
            }
            set {
                this.strPrdCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strExpandAll {
            get {
                return this.strExpandAllField;
            }
            set {
                this.strExpandAllField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLoginHostName {
            get {
                return this.strLoginHostNameField;
            }
            set {
                this.strLoginHostNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRFQID {
            get {
                return this.strRFQIDField;
            }
            set {
                this.strRFQIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_Solve_For {
        
        private string strQuoteIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strQuoteID {
            get {
                return this.strQuoteIDField;
            }
            set {
                this.strQuoteIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_Solve_ForResponse {
        
        private string get_Solve_ForResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Get_Solve_ForResult {
            get {
                return this.get_Solve_ForResultField;
            }
            set {
                this.get_Solve_ForResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class CheckForAllCoupon {
        
        private string strQuote_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strQuote_ID {
            get {
                return this.strQuote_IDField;
            }
            set {
                this.strQuote_IDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class CheckForAllCouponDC {
        
        private string eP_CouponPercentageField;
        
        private string eP_ER_PP_IDField;
        
        private string eP_ER_QuoteRequestIdField;
        
        private string eP_Quote_Request_Rejection_ReasonField;
        
        private string pP_CODEField;
        
        private string ep_quote_rejection_reasonField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_CouponPercentage {
            get {
                return this.eP_CouponPercentageField;
            }
            set {
                this.eP_CouponPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ER_PP_ID {
            get {
                return this.eP_ER_PP_IDField;
            }
            set {
                this.eP_ER_PP_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ER_QuoteRequestId {
            get {
                return this.eP_ER_QuoteRequestIdField;
            }
            set {
                this.eP_ER_QuoteRequestIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Request_Rejection_Reason {
            get {
                return this.eP_Quote_Request_Rejection_ReasonField;
            }
            set {
                this.eP_Quote_Request_Rejection_ReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PP_CODE {
            get {
                return this.pP_CODEField;
            }
            set {
                this.pP_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ep_quote_rejection_reason {
            get {
                return this.ep_quote_rejection_reasonField;
            }
            set {
                this.ep_quote_rejection_reasonField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class CheckForAllUpfront {
        
        private string strQuote_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strQuote_ID {
            get {
                return this.strQuote_IDField;
            }
            set {
                this.strQuote_IDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class CheckForAllUpfrontDC {
        
        private string eP_ER_PP_IDField;
        
        private string eP_ER_QuoteRequestIdField;
        
        private string eP_NumberOfDaysAccrualField;
        
        private string eP_Quote_Request_Rejection_ReasonField;
        
        private string eP_UpfrontField;
        
        private string pP_CODEField;
        
        private string ep_quote_rejection_reasonField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ER_PP_ID {
            get {
                return this.eP_ER_PP_IDField;
            }
            set {
                this.eP_ER_PP_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ER_QuoteRequestId {
            get {
                return this.eP_ER_QuoteRequestIdField;
            }
            set {
                this.eP_ER_QuoteRequestIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_NumberOfDaysAccrual {
            get {
                return this.eP_NumberOfDaysAccrualField;
            }
            set {
                this.eP_NumberOfDaysAccrualField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Request_Rejection_Reason {
            get {
                return this.eP_Quote_Request_Rejection_ReasonField;
            }
            set {
                this.eP_Quote_Request_Rejection_ReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Upfront {
            get {
                return this.eP_UpfrontField;
            }
            set {
                this.eP_UpfrontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PP_CODE {
            get {
                return this.pP_CODEField;
            }
            set {
                this.pP_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ep_quote_rejection_reason {
            get {
                return this.ep_quote_rejection_reasonField;
            }
            set {
                this.ep_quote_rejection_reasonField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class CheckForAllPrice {
        
        private string strQuote_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strQuote_ID {
            get {
                return this.strQuote_IDField;
            }
            set {
                this.strQuote_IDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class CheckForAllPriceDC {
        
        private string eP_ER_PP_IDField;
        
        private string eP_ER_QuoteRequestIdField;
        
        private string eP_OfferPriceField;
        
        private string eP_Quote_Request_Rejection_ReasonField;
        
        private string pP_CODEField;
        
        private string ep_quote_rejection_reasonField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ER_PP_ID {
            get {
                return this.eP_ER_PP_IDField;
            }
            set {
                this.eP_ER_PP_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ER_QuoteRequestId {
            get {
                return this.eP_ER_QuoteRequestIdField;
            }
            set {
                this.eP_ER_QuoteRequestIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_OfferPrice {
            get {
                return this.eP_OfferPriceField;
            }
            set {
                this.eP_OfferPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Request_Rejection_Reason {
            get {
                return this.eP_Quote_Request_Rejection_ReasonField;
            }
            set {
                this.eP_Quote_Request_Rejection_ReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PP_CODE {
            get {
                return this.pP_CODEField;
            }
            set {
                this.pP_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ep_quote_rejection_reason {
            get {
                return this.ep_quote_rejection_reasonField;
            }
            set {
                this.ep_quote_rejection_reasonField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Insert_Dt_EQO_RFQResponse {
        
        private string insert_Dt_EQO_RFQResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Insert_Dt_EQO_RFQResult {
            get {
                return this.insert_Dt_EQO_RFQResultField;
            }
            set {
                this.insert_Dt_EQO_RFQResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_ProdBased_QuantoCcy {
        
        private string i_ProductCodeField;
        
        private string i_ShareField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_ProductCode {
            get {
                return this.i_ProductCodeField;
            }
            set {
                this.i_ProductCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_Share {
            get {
                return this.i_ShareField;
            }
            set {
                this.i_ShareField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ProdBasedQuantoCcyDC {
        
        private string cCYField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CCY {
            get {
                return this.cCYField;
            }
            set {
                this.cCYField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_Share_Details {
        
        private string i_MarketTypeField;
        
        private string i_exchangeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_MarketType {
            get {
                return this.i_MarketTypeField;
            }
            set {
                this.i_MarketTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_exchange {
            get {
                return this.i_exchangeField;
            }
            set {
                this.i_exchangeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_RFQ1 {
        
        private string strTemplateNameField;
        
        private string strUserNameField;
        
        private string strTradeDateField;
        
        private string strcountField;
        
        private string strModeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTemplateName {
            get {
                return this.strTemplateNameField;
            }
            set {
                this.strTemplateNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strUserName {
            get {
                return this.strUserNameField;
            }
            set {
                this.strUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTradeDate {
            get {
                return this.strTradeDateField;
            }
            set {
                this.strTradeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strcount {
            get {
                return this.strcountField;
            }
            set {
                this.strcountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strMode {
            get {
                return this.strModeField;
            }
            set {
                this.strModeField = value;
            }
        }
    }
}
