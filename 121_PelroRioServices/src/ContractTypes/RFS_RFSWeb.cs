namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_orderPlaced_with_Margin_Price_Yield1 {
        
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
        public string strOrderType {
            get {
                return this.strOrderTypeField;
            }
            set {
                this.strOrderTypeField = value;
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
        public string sPoolID {
            get {
                return this.sPoolIDField;
            }
            set {
                this.sPoolIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sRedirectOrderID {
            get {
                return this.sRedirectOrderIDField;
            }
            set {
                this.sRedirectOrderIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUser {
            get {
                return this.sUserField;
            }
            set {
                this.sUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sOrderComment {
            get {
                return this.sOrderCommentField;
            }
            set {
                this.sOrderCommentField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_orderPlaced_with_Margin_Price_Yield1Response {
        
        private bool get_orderPlaced_with_Margin_Price_Yield1ResultField;
        
        private bool get_orderPlaced_with_Margin_Price_Yield1ResultFieldSpecified;
        
        public bool Get_orderPlaced_with_Margin_Price_Yield1Result {
            get {
                return this.get_orderPlaced_with_Margin_Price_Yield1ResultField;
            }
            set {
                this.get_orderPlaced_with_Margin_Price_Yield1ResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Get_orderPlaced_with_Margin_Price_Yield1ResultSpecified {
            get {
                return this.get_orderPlaced_with_Margin_Price_Yield1ResultFieldSpecified;
            }
            set {
                this.get_orderPlaced_with_Margin_Price_Yield1ResultFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_orderPlaced_with_Margin_Price_Yield2 {
        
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
        
        private string modeField;
        
        private int entityIDField;
        
        private bool entityIDFieldSpecified;
        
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
        public string strOrderType {
            get {
                return this.strOrderTypeField;
            }
            set {
                this.strOrderTypeField = value;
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
        public string sPoolID {
            get {
                return this.sPoolIDField;
            }
            set {
                this.sPoolIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sRedirectOrderID {
            get {
                return this.sRedirectOrderIDField;
            }
            set {
                this.sRedirectOrderIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUser {
            get {
                return this.sUserField;
            }
            set {
                this.sUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sOrderComment {
            get {
                return this.sOrderCommentField;
            }
            set {
                this.sOrderCommentField = value;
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
        public string strConfirmReason {
            get {
                return this.strConfirmReasonField;
            }
            set {
                this.strConfirmReasonField = value;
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
        public string ReturnMsg {
            get {
                return this.returnMsgField;
            }
            set {
                this.returnMsgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        public int EntityID {
            get {
                return this.entityIDField;
            }
            set {
                this.entityIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntityIDSpecified {
            get {
                return this.entityIDFieldSpecified;
            }
            set {
                this.entityIDFieldSpecified = value;
            }
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_orderPlaced_with_Margin_Price_Yield2Response {
        
        private string get_orderPlaced_with_Margin_Price_Yield2ResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Get_orderPlaced_with_Margin_Price_Yield2Result {
            get {
                return this.get_orderPlaced_with_Margin_Price_Yield2ResultField;
            }
            set {
                this.get_orderPlaced_with_Margin_Price_Yield2ResultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class CheckMaxSettDateChange {
        
        private string trade_DateField;
        
        private string settlementDateField;
        
        private string quanto_ccyField;
        
        private string holiday_cField;
        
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
        public string SettlementDate {
            get {
                return this.settlementDateField;
            }
            set {
                this.settlementDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quanto_ccy {
            get {
                return this.quanto_ccyField;
            }
            set {
                this.quanto_ccyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Holiday_c {
            get {
                return this.holiday_cField;
            }
            set {
                this.holiday_cField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class CheckMaxSettDateChangeResponse {
        
        private string checkMaxSettDateChangeResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CheckMaxSettDateChangeResult {
            get {
                return this.checkMaxSettDateChangeResultField;
            }
            set {
                this.checkMaxSettDateChangeResultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetBASEcurrencyforEQO {
        
        private string strShareField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strShare {
            get {
                return this.strShareField;
            }
            set {
                this.strShareField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class BASEcurrencyforEQODC {
        
        private string currencyField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_Advisoryreason {
        
        private string data_TypeField;
        
        private string underlyingListField;
        
        private string entity_idField;
        
        private string productTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Data_Type {
            get {
                return this.data_TypeField;
            }
            set {
                this.data_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string underlyingList {
            get {
                return this.underlyingListField;
            }
            set {
                this.underlyingListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string entity_id {
            get {
                return this.entity_idField;
            }
            set {
                this.entity_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProductType {
            get {
                return this.productTypeField;
            }
            set {
                this.productTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class AdvisoryreasonDC {
        
        private string data_ValueField;
        
        private string misc1Field;
        
        private string productTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Data_Value {
            get {
                return this.data_ValueField;
            }
            set {
                this.data_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc1 {
            get {
                return this.misc1Field;
            }
            set {
                this.misc1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProductType {
            get {
                return this.productTypeField;
            }
            set {
                this.productTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_RMListWithBook {
        
        private string strEntityIdField;
        
        private string strLoginNameField;
        
        private string strDeptNameYNField;
        
        private string strBookNameField;
        
        private string followLRC_YNField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strEntityId {
            get {
                return this.strEntityIdField;
            }
            set {
                this.strEntityIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLoginName {
            get {
                return this.strLoginNameField;
            }
            set {
                this.strLoginNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strDeptNameYN {
            get {
                return this.strDeptNameYNField;
            }
            set {
                this.strDeptNameYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strBookName {
            get {
                return this.strBookNameField;
            }
            set {
                this.strBookNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FollowLRC_YN {
            get {
                return this.followLRC_YNField;
            }
            set {
                this.followLRC_YNField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_RMListWithBook_SelfOwnerYN {
        
        private string strEntityIdField;
        
        private string strLoginNameField;
        
        private string strDeptNameYNField;
        
        private string strBookNameField;
        
        private string followLRC_YNField;
        
        private string strSelfOwnerYNField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strEntityId {
            get {
                return this.strEntityIdField;
            }
            set {
                this.strEntityIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLoginName {
            get {
                return this.strLoginNameField;
            }
            set {
                this.strLoginNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strDeptNameYN {
            get {
                return this.strDeptNameYNField;
            }
            set {
                this.strDeptNameYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strBookName {
            get {
                return this.strBookNameField;
            }
            set {
                this.strBookNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FollowLRC_YN {
            get {
                return this.followLRC_YNField;
            }
            set {
                this.followLRC_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strSelfOwnerYN {
            get {
                return this.strSelfOwnerYNField;
            }
            set {
                this.strSelfOwnerYNField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetCustomerNameFromID {
        
        private string strCustIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strCustID {
            get {
                return this.strCustIDField;
            }
            set {
                this.strCustIDField = value;
            }
        }
    }
}
