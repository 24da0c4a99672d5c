using PelroRio.Services.ELNRFQ;
namespace PelroRio.Services.ContractTypes {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class SpecialSpreadAndExceptionTypeDC {
        private string exceptionTypeField;
        private double maxDealNotionalField;
        private bool maxDealNotionalFieldSpecified;
        private double maxSpreadAmtField;
        private bool maxSpreadAmtFieldSpecified;
        private double maxSpreadPctField;
        private bool maxSpreadPctFieldSpecified;
        private string max_Deal_NotionalField;
        private string max_Spread_AmountField;
        private string max_Spread_PercentageField;
        private double minDealNotionalField;
        private bool minDealNotionalFieldSpecified;
        private double minSpreadAmtField;
        private bool minSpreadAmtFieldSpecified;
        private double minSpreadPctField;
        private bool minSpreadPctFieldSpecified;
        private string min_Deal_NotionalField;
        private string min_Spread_AmountField;
        private string min_Spread_PercentageField;
        private string remarksField;
        private string route_To_DealerField;
        private double salesSpreadField;
        private bool salesSpreadFieldSpecified;
        private string sExceptionTypeField;
        private string sRemarksField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExceptionType {
            get {
                return this.exceptionTypeField;
            }
            set {
                this.exceptionTypeField = value;
            }
        }
        
        /// <remarks/>
        public double MaxDealNotional {
            get {
                return this.maxDealNotionalField;
            }
            set {
                this.maxDealNotionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxDealNotionalSpecified {
            get {
                return this.maxDealNotionalFieldSpecified;
            }
            set {
                this.maxDealNotionalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double MaxSpreadAmt {
            get {
                return this.maxSpreadAmtField;
            }
            set {
                this.maxSpreadAmtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxSpreadAmtSpecified {
            get {
                return this.maxSpreadAmtFieldSpecified;
            }
            set {
                this.maxSpreadAmtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double MaxSpreadPct {
            get {
                return this.maxSpreadPctField;
            }
            set {
                this.maxSpreadPctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxSpreadPctSpecified {
            get {
                return this.maxSpreadPctFieldSpecified;
            }
            set {
                this.maxSpreadPctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Max_Deal_Notional {
            get {
                return this.max_Deal_NotionalField;
            }
            set {
                this.max_Deal_NotionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Max_Spread_Amount {
            get {
                return this.max_Spread_AmountField;
            }
            set {
                this.max_Spread_AmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Max_Spread_Percentage {
            get {
                return this.max_Spread_PercentageField;
            }
            set {
                this.max_Spread_PercentageField = value;
            }
        }
        
        /// <remarks/>
        public double MinDealNotional {
            get {
                return this.minDealNotionalField;
            }
            set {
                this.minDealNotionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinDealNotionalSpecified {
            get {
                return this.minDealNotionalFieldSpecified;
            }
            set {
                this.minDealNotionalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double MinSpreadAmt {
            get {
                return this.minSpreadAmtField;
            }
            set {
                this.minSpreadAmtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinSpreadAmtSpecified {
            get {
                return this.minSpreadAmtFieldSpecified;
            }
            set {
                this.minSpreadAmtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double MinSpreadPct {
            get {
                return this.minSpreadPctField;
            }
            set {
                this.minSpreadPctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinSpreadPctSpecified {
            get {
                return this.minSpreadPctFieldSpecified;
            }
            set {
                this.minSpreadPctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Min_Deal_Notional {
            get {
                return this.min_Deal_NotionalField;
            }
            set {
                this.min_Deal_NotionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Min_Spread_Amount {
            get {
                return this.min_Spread_AmountField;
            }
            set {
                this.min_Spread_AmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Min_Spread_Percentage {
            get {
                return this.min_Spread_PercentageField;
            }
            set {
                this.min_Spread_PercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Remarks {
            get {
                return this.remarksField;
            }
            set {
                this.remarksField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Route_To_Dealer {
            get {
                return this.route_To_DealerField;
            }
            set {
                this.route_To_DealerField = value;
            }
        }
        
        /// <remarks/>
        public double SalesSpread {
            get {
                return this.salesSpreadField;
            }
            set {
                this.salesSpreadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SalesSpreadSpecified {
            get {
                return this.salesSpreadFieldSpecified;
            }
            set {
                this.salesSpreadFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sExceptionType {
            get {
                return this.sExceptionTypeField;
            }
            set {
                this.sExceptionTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sRemarks {
            get {
                return this.sRemarksField;
            }
            set {
                this.sRemarksField = value;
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
    public partial class Get_NotionalLimitCheck {
        private double userNotionalField;
        private bool userNotionalFieldSpecified;
        private string entityIDField;
        private string productCodeField;
        private string noteCcyField;
        
        /// <remarks/>
        public double userNotional {
            get {
                return this.userNotionalField;
            }
            set {
                this.userNotionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool userNotionalSpecified {
            get {
                return this.userNotionalFieldSpecified;
            }
            set {
                this.userNotionalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string entityID {
            get {
                return this.entityIDField;
            }
            set {
                this.entityIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string productCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string noteCcy {
            get {
                return this.noteCcyField;
            }
            set {
                this.noteCcyField = value;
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
    public partial class NotionalLimitCheckDC {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Notify_OTP {
        private string i_EntityIdField;
        private string i_LoginIdField;
        private string i_LSS_OTP_NotificationMethodField;
        private string strOTPField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_EntityId {
            get {
                return this.i_EntityIdField;
            }
            set {
                this.i_EntityIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_LoginId {
            get {
                return this.i_LoginIdField;
            }
            set {
                this.i_LoginIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_LSS_OTP_NotificationMethod {
            get {
                return this.i_LSS_OTP_NotificationMethodField;
            }
            set {
                this.i_LSS_OTP_NotificationMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strOTP {
            get {
                return this.strOTPField;
            }
            set {
                this.strOTPField = value;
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
    public partial class Notify_OTPResponse {
        private ErrorDetailsDC notify_OTPResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ErrorDetailsDC Notify_OTPResult {
            get {
                return this.notify_OTPResultField;
            }
            set {
                this.notify_OTPResultField = value;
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
    public partial class Get_CheckSpreadExcetionType {
        private string sRFQIDField;
        private string userUpfrontField;
        private string strGroupField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sRFQID {
            get {
                return this.sRFQIDField;
            }
            set {
                this.sRFQIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserUpfront {
            get {
                return this.userUpfrontField;
            }
            set {
                this.userUpfrontField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strGroup {
            get {
                return this.strGroupField;
            }
            set {
                this.strGroupField = value;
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
    public partial class CheckSpreadExcetionTypeDC {
        private string blockLevelField;
        private string displayMessageField;
        private string eR_Entity_IDField;
        private string eR_ExchangeField;
        private string eR_TenorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BlockLevel {
            get {
                return this.blockLevelField;
            }
            set {
                this.blockLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DisplayMessage {
            get {
                return this.displayMessageField;
            }
            set {
                this.displayMessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Entity_ID {
            get {
                return this.eR_Entity_IDField;
            }
            set {
                this.eR_Entity_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Exchange {
            get {
                return this.eR_ExchangeField;
            }
            set {
                this.eR_ExchangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Tenor {
            get {
                return this.eR_TenorField;
            }
            set {
                this.eR_TenorField = value;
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
    public partial class get_ELN_ClientYield {
        private string dblClientPriceField;
        private string cashCurrencyField;
        private string eP_SettlmentDateField;
        private string eP_MaturityDateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string dblClientPrice {
            get {
                return this.dblClientPriceField;
            }
            set {
                this.dblClientPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string cashCurrency {
            get {
                return this.cashCurrencyField;
            }
            set {
                this.cashCurrencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_SettlmentDate {
            get {
                return this.eP_SettlmentDateField;
            }
            set {
                this.eP_SettlmentDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_MaturityDate {
            get {
                return this.eP_MaturityDateField;
            }
            set {
                this.eP_MaturityDateField = value;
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
    public partial class get_ELN_ClientYieldResponse {
        private string get_ELN_ClientYieldResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string get_ELN_ClientYieldResult {
            get {
                return this.get_ELN_ClientYieldResultField;
            }
            set {
                this.get_ELN_ClientYieldResultField = value;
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
    public partial class Db_Get_Avail_Login_For_PP_IRR {
        private string strLoginNameField;
        private string strProductCodeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLoginName {
            get {
                return this.strLoginNameField;
            }
            set {
                this.strLoginNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strProductCode {
            get {
                return this.strProductCodeField;
            }
            set {
                this.strProductCodeField = value;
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
    public partial class PPDetails_DTO {
        private string fitch_RatingField;
        private string moodys_RatingField;
        private string pP_CodeField;
        private string product_CodeField;
        private string snP_RatingField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Fitch_Rating {
            get {
                return this.fitch_RatingField;
            }
            set {
                this.fitch_RatingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Moodys_Rating {
            get {
                return this.moodys_RatingField;
            }
            set {
                this.moodys_RatingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PP_Code {
            get {
                return this.pP_CodeField;
            }
            set {
                this.pP_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Code {
            get {
                return this.product_CodeField;
            }
            set {
                this.product_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SnP_Rating {
            get {
                return this.snP_RatingField;
            }
            set {
                this.snP_RatingField = value;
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
    public partial class web_Fill_ELN_RFQ_ORDER_LOG_MIS {
        private RequestRFQDetails_DTO oReqField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public RequestRFQDetails_DTO oReq {
            get {
                return this.oReqField;
            }
            set {
                this.oReqField = value;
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
    public partial class RequestRFQDetails_DTO {
        private string filterModeField;
        private string prdCodeField;
        private string scheme_nameField;
        private string strCreatedByField;
        private string strERTypeField;
        private string strFromDateField;
        private string strPNameField;
        private string strRMNameField;
        private string strToDateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FilterMode {
            get {
                return this.filterModeField;
            }
            set {
                this.filterModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PrdCode {
            get {
                return this.prdCodeField;
            }
            set {
                this.prdCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string scheme_name {
            get {
                return this.scheme_nameField;
            }
            set {
                this.scheme_nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strCreatedBy {
            get {
                return this.strCreatedByField;
            }
            set {
                this.strCreatedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strERType {
            get {
                return this.strERTypeField;
            }
            set {
                this.strERTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strFromDate {
            get {
                return this.strFromDateField;
            }
            set {
                this.strFromDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPName {
            get {
                return this.strPNameField;
            }
            set {
                this.strPNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRMName {
            get {
                return this.strRMNameField;
            }
            set {
                this.strRMNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strToDate {
            get {
                return this.strToDateField;
            }
            set {
                this.strToDateField = value;
            }
        }
    }
}
