namespace PelroRio.Services.ContractTypes {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Insert_PHX_DefaultSettingsResponse {
        
        private bool insert_PHX_DefaultSettingsResultField;

        private bool insert_PHX_DefaultSettingsResultFieldSpecified;

        /// <remarks/>
        public bool Insert_PHX_DefaultSettingsResult {
            get {
                return this.insert_PHX_DefaultSettingsResultField;
            }
            set {
                this.insert_PHX_DefaultSettingsResultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Insert_PHX_DefaultSettingsResultSpecified {
            get {
                return this.insert_PHX_DefaultSettingsResultFieldSpecified;
            }
            set {
                this.insert_PHX_DefaultSettingsResultFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetOrderPlacingEligibilityForOldRFQsForPhx {
        
        private string rFQIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RFQID {
            get {
                return this.rFQIDField;
            }
            set {
                this.rFQIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class QuoteOrderPlacedStatus {
        
        private string eP_Active_YNField;
        
        private string eP_CouponPercentageField;
        
        private System.DateTime eP_Order_Requested_AtField;
        
        private bool eP_Order_Requested_AtFieldSpecified;
        
        private string eP_Order_Requested_YNField;
        
        private string eP_Quote_Ack_StatusField;
        
        private System.DateTime eP_Quote_Request_AtField;
        
        private bool eP_Quote_Request_AtFieldSpecified;
        
        private string eP_RedirectYNField;
        
        private string eP_SuitablityRequestYNField;
        
        private string eP_Trade_Proceed_YNField;
        
        private System.DateTime eP_ValidUntilTimeField;
        
        private bool eP_ValidUntilTimeFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Active_YN {
            get {
                return this.eP_Active_YNField;
            }
            set {
                this.eP_Active_YNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_CouponPercentage {
            get {
                return this.eP_CouponPercentageField;
            }
            set {
                this.eP_CouponPercentageField = value;
            }
        }

        /// <remarks/>
        public System.DateTime EP_Order_Requested_At {
            get {
                return this.eP_Order_Requested_AtField;
            }
            set {
                this.eP_Order_Requested_AtField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EP_Order_Requested_AtSpecified {
            get {
                return this.eP_Order_Requested_AtFieldSpecified;
            }
            set {
                this.eP_Order_Requested_AtFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Order_Requested_YN {
            get {
                return this.eP_Order_Requested_YNField;
            }
            set {
                this.eP_Order_Requested_YNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Ack_Status {
            get {
                return this.eP_Quote_Ack_StatusField;
            }
            set {
                this.eP_Quote_Ack_StatusField = value;
            }
        }

        /// <remarks/>
        public System.DateTime EP_Quote_Request_At {
            get {
                return this.eP_Quote_Request_AtField;
            }
            set {
                this.eP_Quote_Request_AtField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EP_Quote_Request_AtSpecified {
            get {
                return this.eP_Quote_Request_AtFieldSpecified;
            }
            set {
                this.eP_Quote_Request_AtFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_RedirectYN {
            get {
                return this.eP_RedirectYNField;
            }
            set {
                this.eP_RedirectYNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_SuitablityRequestYN {
            get {
                return this.eP_SuitablityRequestYNField;
            }
            set {
                this.eP_SuitablityRequestYNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Trade_Proceed_YN {
            get {
                return this.eP_Trade_Proceed_YNField;
            }
            set {
                this.eP_Trade_Proceed_YNField = value;
            }
        }

        /// <remarks/>
        public System.DateTime EP_ValidUntilTime {
            get {
                return this.eP_ValidUntilTimeField;
            }
            set {
                this.eP_ValidUntilTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EP_ValidUntilTimeSpecified {
            get {
                return this.eP_ValidUntilTimeFieldSpecified;
            }
            set {
                this.eP_ValidUntilTimeFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_orderPlaced_with_Margin_Price_Yield_Phx {
        
        private string orderQuantityField;
        
        private string strOrderTypeField;
        
        private string strLimitPrice1Field;
        
        private string strLimitPrice2Field;
        
        private string strLimitPrice3Field;
        
        private string strLimitPrice4Field;
        
        private string eR_QuoteRequestIdField;
        
        private string sPoolIDField;
        
        private string sRedirectOrderIDField;
        
        private string sUserField;
        
        private string sOrderCommentField;
        
        private string strMarginField;
        
        private string strClientPriceField;
        
        private string strClientYieldField;
        
        private string strBookingBranchField;
        
        private string strRMNameforOrderConfirmField;
        
        private string strRMEmailIdforOrderConfirmField;
        
        private string strConfirmReasonField;
        
        private string strPreTradeXmlField;
        
        private string strAdvisoryReasonField;
        
        private string returnMsgField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string orderQuantity {
            get {
                return this.orderQuantityField;
            }
            set {
                this.orderQuantityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strOrderType {
            get {
                return this.strOrderTypeField;
            }
            set {
                this.strOrderTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice1 {
            get {
                return this.strLimitPrice1Field;
            }
            set {
                this.strLimitPrice1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice2 {
            get {
                return this.strLimitPrice2Field;
            }
            set {
                this.strLimitPrice2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice3 {
            get {
                return this.strLimitPrice3Field;
            }
            set {
                this.strLimitPrice3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice4 {
            get {
                return this.strLimitPrice4Field;
            }
            set {
                this.strLimitPrice4Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteRequestId {
            get {
                return this.eR_QuoteRequestIdField;
            }
            set {
                this.eR_QuoteRequestIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sPoolID {
            get {
                return this.sPoolIDField;
            }
            set {
                this.sPoolIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sRedirectOrderID {
            get {
                return this.sRedirectOrderIDField;
            }
            set {
                this.sRedirectOrderIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUser {
            get {
                return this.sUserField;
            }
            set {
                this.sUserField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sOrderComment {
            get {
                return this.sOrderCommentField;
            }
            set {
                this.sOrderCommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strMargin {
            get {
                return this.strMarginField;
            }
            set {
                this.strMarginField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strClientPrice {
            get {
                return this.strClientPriceField;
            }
            set {
                this.strClientPriceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strClientYield {
            get {
                return this.strClientYieldField;
            }
            set {
                this.strClientYieldField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strBookingBranch {
            get {
                return this.strBookingBranchField;
            }
            set {
                this.strBookingBranchField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRMNameforOrderConfirm {
            get {
                return this.strRMNameforOrderConfirmField;
            }
            set {
                this.strRMNameforOrderConfirmField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRMEmailIdforOrderConfirm {
            get {
                return this.strRMEmailIdforOrderConfirmField;
            }
            set {
                this.strRMEmailIdforOrderConfirmField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strConfirmReason {
            get {
                return this.strConfirmReasonField;
            }
            set {
                this.strConfirmReasonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPreTradeXml {
            get {
                return this.strPreTradeXmlField;
            }
            set {
                this.strPreTradeXmlField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strAdvisoryReason {
            get {
                return this.strAdvisoryReasonField;
            }
            set {
                this.strAdvisoryReasonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ReturnMsg {
            get {
                return this.returnMsgField;
            }
            set {
                this.returnMsgField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_orderPlaced_with_Margin_Price_Yield_PhxResponse {
        
        private bool get_orderPlaced_with_Margin_Price_Yield_PhxResultField;

        private bool get_orderPlaced_with_Margin_Price_Yield_PhxResultFieldSpecified;

        /// <remarks/>
        public bool Get_orderPlaced_with_Margin_Price_Yield_PhxResult {
            get {
                return this.get_orderPlaced_with_Margin_Price_Yield_PhxResultField;
            }
            set {
                this.get_orderPlaced_with_Margin_Price_Yield_PhxResultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Get_orderPlaced_with_Margin_Price_Yield_PhxResultSpecified {
            get {
                return this.get_orderPlaced_with_Margin_Price_Yield_PhxResultFieldSpecified;
            }
            set {
                this.get_orderPlaced_with_Margin_Price_Yield_PhxResultFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Update_RedirectedOrders_with_Margin_Price_Yield_For_DB_Phx {
        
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strEntityID {
            get {
                return this.strEntityIDField;
            }
            set {
                this.strEntityIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string orderQuantity {
            get {
                return this.orderQuantityField;
            }
            set {
                this.orderQuantityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strType {
            get {
                return this.strTypeField;
            }
            set {
                this.strTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice1 {
            get {
                return this.strLimitPrice1Field;
            }
            set {
                this.strLimitPrice1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice2 {
            get {
                return this.strLimitPrice2Field;
            }
            set {
                this.strLimitPrice2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice3 {
            get {
                return this.strLimitPrice3Field;
            }
            set {
                this.strLimitPrice3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice4 {
            get {
                return this.strLimitPrice4Field;
            }
            set {
                this.strLimitPrice4Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteRequestId {
            get {
                return this.eR_QuoteRequestIdField;
            }
            set {
                this.eR_QuoteRequestIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginUser {
            get {
                return this.loginUserField;
            }
            set {
                this.loginUserField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strMargin {
            get {
                return this.strMarginField;
            }
            set {
                this.strMarginField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strClientPrice {
            get {
                return this.strClientPriceField;
            }
            set {
                this.strClientPriceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strClientYield {
            get {
                return this.strClientYieldField;
            }
            set {
                this.strClientYieldField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strBookingBranch {
            get {
                return this.strBookingBranchField;
            }
            set {
                this.strBookingBranchField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRMNameforOrderConfirm {
            get {
                return this.strRMNameforOrderConfirmField;
            }
            set {
                this.strRMNameforOrderConfirmField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRMEmailIdforOrderConfirm {
            get {
                return this.strRMEmailIdforOrderConfirmField;
            }
            set {
                this.strRMEmailIdforOrderConfirmField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strOrderComment {
            get {
                return this.strOrderCommentField;
            }
            set {
                this.strOrderCommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strConfirmReason {
            get {
                return this.strConfirmReasonField;
            }
            set {
                this.strConfirmReasonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strAdvisoryReason {
            get {
                return this.strAdvisoryReasonField;
            }
            set {
                this.strAdvisoryReasonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPreTradeXml {
            get {
                return this.strPreTradeXmlField;
            }
            set {
                this.strPreTradeXmlField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Update_RedirectedOrders_with_Margin_Price_Yield_For_DB_PhxResponse {
        
        private bool update_RedirectedOrders_with_Margin_Price_Yield_For_DB_PhxResultField;

        private bool update_RedirectedOrders_with_Margin_Price_Yield_For_DB_PhxResultFieldSpecified;

        /// <remarks/>
        public bool Update_RedirectedOrders_with_Margin_Price_Yield_For_DB_PhxResult {
            get {
                return this.update_RedirectedOrders_with_Margin_Price_Yield_For_DB_PhxResultField;
            }
            set {
                this.update_RedirectedOrders_with_Margin_Price_Yield_For_DB_PhxResultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Update_RedirectedOrders_with_Margin_Price_Yield_For_DB_PhxResultSpecified {
            get {
                return this.update_RedirectedOrders_with_Margin_Price_Yield_For_DB_PhxResultFieldSpecified;
            }
            set {
                this.update_RedirectedOrders_with_Margin_Price_Yield_For_DB_PhxResultFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetOrderPlacingEligibilityForOldRFQsForPhoenix {
        
        private string rFQIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RFQID {
            get {
                return this.rFQIDField;
            }
            set {
                this.rFQIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetMinMaxLimitforRFQ {
        
        private string rFQIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RFQID {
            get {
                return this.rFQIDField;
            }
            set {
                this.rFQIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class MinMaxLimit {
        
        private string eP_MaxNotionalField;
        
        private string eP_MinNotionalField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_MaxNotional {
            get {
                return this.eP_MaxNotionalField;
            }
            set {
                this.eP_MaxNotionalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_MinNotional {
            get {
                return this.eP_MinNotionalField;
            }
            set {
                this.eP_MinNotionalField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetUDTSchema_Phx {
        
        private string i_sUDTNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_sUDTName {
            get {
                return this.i_sUDTNameField;
            }
            set {
                this.i_sUDTNameField = value;
            }
        }
    }
}
