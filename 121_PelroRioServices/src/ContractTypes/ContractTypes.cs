#pragma warning disable 1591

namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class TBLPHXQuoteEmailData {
        
        private string couponBarrierField;
        
        private string couponPAField;
        
        private string couponTypeField;
        
        private string couponfreqField;
        
        private string currencyField;
        
        private string exchangeField;
        
        private string fixedCouponField;
        
        private string guaranteedDurationField;
        
        private string issuerField;
        
        private string kIBarrierField;
        
        private string kITypeField;
        
        private string kOBarrierField;
        
        private string kOTypeField;
        
        private string nonCallPeriodField;
        
        private string pDDRefField;
        
        private string productField;
        
        private string quotePlaceTimeField;
        
        private string rFQIDField;
        
        private string stepDownField;
        
        private string strikeField;
        
        private string tenorField;
        
        private string underlying1Field;
        
        private string underlying2Field;
        
        private string underlying3Field;
        
        private string underlying4Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CouponBarrier {
            get {
                return this.couponBarrierField;
            }
            set {
                this.couponBarrierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CouponPA {
            get {
                return this.couponPAField;
            }
            set {
                this.couponPAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CouponType {
            get {
                return this.couponTypeField;
            }
            set {
                this.couponTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Couponfreq {
            get {
                return this.couponfreqField;
            }
            set {
                this.couponfreqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Exchange {
            get {
                return this.exchangeField;
            }
            set {
                this.exchangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FixedCoupon {
            get {
                return this.fixedCouponField;
            }
            set {
                this.fixedCouponField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuaranteedDuration {
            get {
                return this.guaranteedDurationField;
            }
            set {
                this.guaranteedDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Issuer {
            get {
                return this.issuerField;
            }
            set {
                this.issuerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KIBarrier {
            get {
                return this.kIBarrierField;
            }
            set {
                this.kIBarrierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KIType {
            get {
                return this.kITypeField;
            }
            set {
                this.kITypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOBarrier {
            get {
                return this.kOBarrierField;
            }
            set {
                this.kOBarrierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOType {
            get {
                return this.kOTypeField;
            }
            set {
                this.kOTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NonCallPeriod {
            get {
                return this.nonCallPeriodField;
            }
            set {
                this.nonCallPeriodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PDDRef {
            get {
                return this.pDDRefField;
            }
            set {
                this.pDDRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuotePlaceTime {
            get {
                return this.quotePlaceTimeField;
            }
            set {
                this.quotePlaceTimeField = value;
            }
        }
        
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StepDown {
            get {
                return this.stepDownField;
            }
            set {
                this.stepDownField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Strike {
            get {
                return this.strikeField;
            }
            set {
                this.strikeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Tenor {
            get {
                return this.tenorField;
            }
            set {
                this.tenorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying1 {
            get {
                return this.underlying1Field;
            }
            set {
                this.underlying1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying2 {
            get {
                return this.underlying2Field;
            }
            set {
                this.underlying2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying3 {
            get {
                return this.underlying3Field;
            }
            set {
                this.underlying3Field = value;
            }
        }
        
        /// <remarks/>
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("GetBusinessTradeDate", Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetBusinessTradeDate {
        
        private string exchangeField;
        
        private string trade_DateField;
        
        private string input_DateField;
        
        private short gapTimeField;

        private bool gapTimeFieldSpecified;

        private string base_CcyField;
        
        private string quanto_ccyField;
        
        private string bankLocalCcyField;
        
        private string dateModeField;
        
        private string enableDynamicWeekendCheckField;
        
        private string home_LocalCcyField;
        
        private string entityIdField;
        
        private string checkHomeLocalCcyHolidayField;
        
        private string tenor_CodeField;
        
        private string enableMonthEndConceptField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string exchange {
            get {
                return this.exchangeField;
            }
            set {
                this.exchangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Trade_Date {
            get {
                return this.trade_DateField;
            }
            set {
                this.trade_DateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Input_Date {
            get {
                return this.input_DateField;
            }
            set {
                this.input_DateField = value;
            }
        }
        
        /// <remarks/>
        public short GapTime {
            get {
                return this.gapTimeField;
            }
            set {
                this.gapTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GapTimeSpecified {
            get {
                return this.gapTimeFieldSpecified;
            }
            set {
                this.gapTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Base_Ccy {
            get {
                return this.base_CcyField;
            }
            set {
                this.base_CcyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quanto_ccy {
            get {
                return this.quanto_ccyField;
            }
            set {
                this.quanto_ccyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BankLocalCcy {
            get {
                return this.bankLocalCcyField;
            }
            set {
                this.bankLocalCcyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DateMode {
            get {
                return this.dateModeField;
            }
            set {
                this.dateModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EnableDynamicWeekendCheck {
            get {
                return this.enableDynamicWeekendCheckField;
            }
            set {
                this.enableDynamicWeekendCheckField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Home_LocalCcy {
            get {
                return this.home_LocalCcyField;
            }
            set {
                this.home_LocalCcyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EntityId {
            get {
                return this.entityIdField;
            }
            set {
                this.entityIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CheckHomeLocalCcyHoliday {
            get {
                return this.checkHomeLocalCcyHolidayField;
            }
            set {
                this.checkHomeLocalCcyHolidayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Tenor_Code {
            get {
                return this.tenor_CodeField;
            }
            set {
                this.tenor_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EnableMonthEndConcept {
            get {
                return this.enableMonthEndConceptField;
            }
            set {
                this.enableMonthEndConceptField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("GetBusinessTradeDateResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetBusinessTradeDateResponse {
        
        private string getBusinessTradeDateResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetBusinessTradeDateResult {
            get {
                return this.getBusinessTradeDateResultField;
            }
            set {
                this.getBusinessTradeDateResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("InsertIntoEmailNotification", Namespace="http://tempuri.org/", IsNullable=false)]
    public class InsertIntoEmailNotification {
        
        private string rfqidField;
        
        private string notemasterIDField;
        
        private string emailSubjectField;
        
        private string emailTypeField;
        
        private string loginIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string rfqid {
            get {
                return this.rfqidField;
            }
            set {
                this.rfqidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string notemasterID {
            get {
                return this.notemasterIDField;
            }
            set {
                this.notemasterIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailSubject {
            get {
                return this.emailSubjectField;
            }
            set {
                this.emailSubjectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailType {
            get {
                return this.emailTypeField;
            }
            set {
                this.emailTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginID {
            get {
                return this.loginIDField;
            }
            set {
                this.loginIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("InsertIntoEmailNotificationResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public class InsertIntoEmailNotificationResponse {
        
        private bool insertIntoEmailNotificationResultField;

        private bool insertIntoEmailNotificationResultFieldSpecified;

        /// <remarks/>
        public bool InsertIntoEmailNotificationResult {
            get {
                return this.insertIntoEmailNotificationResultField;
            }
            set {
                this.insertIntoEmailNotificationResultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsertIntoEmailNotificationResultSpecified {
            get {
                return this.insertIntoEmailNotificationResultFieldSpecified;
            }
            set {
                this.insertIntoEmailNotificationResultFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("NewOrderSingleResponseToAvaloq", Namespace="http://tempuri.org/", IsNullable=false)]
    public class NewOrderSingleResponseToAvaloq {
        
        private string rfqIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RfqID {
            get {
                return this.rfqIDField;
            }
            set {
                this.rfqIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("NewOrderSingleResponseToAvaloqResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public class NewOrderSingleResponseToAvaloqResponse {
        
        private bool newOrderSingleResponseToAvaloqResultField;

        private bool newOrderSingleResponseToAvaloqResultFieldSpecified;

        /// <remarks/>
        public bool NewOrderSingleResponseToAvaloqResult {
            get {
                return this.newOrderSingleResponseToAvaloqResultField;
            }
            set {
                this.newOrderSingleResponseToAvaloqResultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NewOrderSingleResponseToAvaloqResultSpecified {
            get {
                return this.newOrderSingleResponseToAvaloqResultFieldSpecified;
            }
            set {
                this.newOrderSingleResponseToAvaloqResultFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("PerformReprice", Namespace="http://tempuri.org/", IsNullable=false)]
    public class PerformReprice {
        
        private string rfqIDField;
        
        private string noteMasterIDField;
        
        private string createdByField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RfqID {
            get {
                return this.rfqIDField;
            }
            set {
                this.rfqIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string noteMasterID {
            get {
                return this.noteMasterIDField;
            }
            set {
                this.noteMasterIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string createdBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("PerformRepriceResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public class PerformRepriceResponse {
        
        private bool performRepriceResultField;

        private bool performRepriceResultFieldSpecified;

        /// <remarks/>
        public bool PerformRepriceResult {
            get {
                return this.performRepriceResultField;
            }
            set {
                this.performRepriceResultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PerformRepriceResultSpecified {
            get {
                return this.performRepriceResultFieldSpecified;
            }
            set {
                this.performRepriceResultFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("SendRepricePerformedMsgToAvaloq", Namespace="http://tempuri.org/", IsNullable=false)]
    public class SendRepricePerformedMsgToAvaloq {
        
        private string rfqIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RfqID {
            get {
                return this.rfqIDField;
            }
            set {
                this.rfqIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("SendRepricePerformedMsgToAvaloqResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public class SendRepricePerformedMsgToAvaloqResponse {
        
        private bool sendRepricePerformedMsgToAvaloqResultField;

        private bool sendRepricePerformedMsgToAvaloqResultFieldSpecified;

        /// <remarks/>
        public bool SendRepricePerformedMsgToAvaloqResult {
            get {
                return this.sendRepricePerformedMsgToAvaloqResultField;
            }
            set {
                this.sendRepricePerformedMsgToAvaloqResultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendRepricePerformedMsgToAvaloqResultSpecified {
            get {
                return this.sendRepricePerformedMsgToAvaloqResultFieldSpecified;
            }
            set {
                this.sendRepricePerformedMsgToAvaloqResultFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("SendTradeDetailsToAvaloq", Namespace="http://tempuri.org/", IsNullable=false)]
    public class SendTradeDetailsToAvaloq {
        
        private string rfqIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RfqID {
            get {
                return this.rfqIDField;
            }
            set {
                this.rfqIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("SendTradeDetailsToAvaloqResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public class SendTradeDetailsToAvaloqResponse {
        
        private bool sendTradeDetailsToAvaloqResultField;

        private bool sendTradeDetailsToAvaloqResultFieldSpecified;

        /// <remarks/>
        public bool SendTradeDetailsToAvaloqResult {
            get {
                return this.sendTradeDetailsToAvaloqResultField;
            }
            set {
                this.sendTradeDetailsToAvaloqResultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendTradeDetailsToAvaloqResultSpecified {
            get {
                return this.sendTradeDetailsToAvaloqResultFieldSpecified;
            }
            set {
                this.sendTradeDetailsToAvaloqResultFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("SendRestateDetailsToAvaloq", Namespace="http://tempuri.org/", IsNullable=false)]
    public class SendRestateDetailsToAvaloq {
        
        private string rfqIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RfqID {
            get {
                return this.rfqIDField;
            }
            set {
                this.rfqIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("SendRestateDetailsToAvaloqResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public class SendRestateDetailsToAvaloqResponse {
        
        private bool sendRestateDetailsToAvaloqResultField;

        private bool sendRestateDetailsToAvaloqResultFieldSpecified;

        /// <remarks/>
        public bool SendRestateDetailsToAvaloqResult {
            get {
                return this.sendRestateDetailsToAvaloqResultField;
            }
            set {
                this.sendRestateDetailsToAvaloqResultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendRestateDetailsToAvaloqResultSpecified {
            get {
                return this.sendRestateDetailsToAvaloqResultFieldSpecified;
            }
            set {
                this.sendRestateDetailsToAvaloqResultFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("InsertSchedule", Namespace="http://tempuri.org/", IsNullable=false)]
    public class InsertSchedule {
        
        private string rfqIDField;
        
        private string noteMasterIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RfqID {
            get {
                return this.rfqIDField;
            }
            set {
                this.rfqIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NoteMasterID {
            get {
                return this.noteMasterIDField;
            }
            set {
                this.noteMasterIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("InsertScheduleResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public class InsertScheduleResponse {
        
        private bool insertScheduleResultField;

        private bool insertScheduleResultFieldSpecified;

        /// <remarks/>
        public bool InsertScheduleResult {
            get {
                return this.insertScheduleResultField;
            }
            set {
                this.insertScheduleResultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsertScheduleResultSpecified {
            get {
                return this.insertScheduleResultFieldSpecified;
            }
            set {
                this.insertScheduleResultFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("getColumnNameToHide", Namespace="http://tempuri.org/", IsNullable=false)]
    public class getColumnNameToHide {
        
        private GetHideCoumnNameDC objGetHideCoumnNameDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GetHideCoumnNameDC objGetHideCoumnNameDC {
            get {
                return this.objGetHideCoumnNameDCField;
            }
            set {
                this.objGetHideCoumnNameDCField = value;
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
    public class GetHideCoumnNameDC {
        
        private string entityIDField;
        
        private string hideColumnNameField;
        
        private string modeField;
        
        private string productNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EntityID {
            get {
                return this.entityIDField;
            }
            set {
                this.entityIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string HideColumnName {
            get {
                return this.hideColumnNameField;
            }
            set {
                this.hideColumnNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("getColumnNameToHideResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public class getColumnNameToHideResponse {
        
        private string getColumnNameToHideResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string getColumnNameToHideResult {
            get {
                return this.getColumnNameToHideResultField;
            }
            set {
                this.getColumnNameToHideResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("PerformOrderRelease", Namespace="http://tempuri.org/", IsNullable=false)]
    public class PerformOrderRelease {
        
        private string rFQIDField;
        
        private string tokenIDField;
        
        private string loginIDField;
        
        private string buttonNameField;
        
        private string buttonIDField;
        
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TokenID {
            get {
                return this.tokenIDField;
            }
            set {
                this.tokenIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginID {
            get {
                return this.loginIDField;
            }
            set {
                this.loginIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ButtonName {
            get {
                return this.buttonNameField;
            }
            set {
                this.buttonNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ButtonID {
            get {
                return this.buttonIDField;
            }
            set {
                this.buttonIDField = value;
            }
        }
    }
}
#pragma warning restore 1591
