namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class DeleteEntityMemberResponse {
        
        private bool deleteEntityMemberResultField;
        
        private bool deleteEntityMemberResultFieldSpecified;
        
        public bool DeleteEntityMemberResult {
            get {
                return this.deleteEntityMemberResultField;
            }
            set {
                this.deleteEntityMemberResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeleteEntityMemberResultSpecified {
            get {
                return this.deleteEntityMemberResultFieldSpecified;
            }
            set {
                this.deleteEntityMemberResultFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Get_RMListCrossBorder {
        
        private string strEntityIDField;
        
        private string strLoginIDField;
        
        private string strBranchField;
        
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
        public string strLoginID {
            get {
                return this.strLoginIDField;
            }
            set {
                this.strLoginIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strBranch {
            get {
                return this.strBranchField;
            }
            set {
                this.strBranchField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class RMListWithBookDC {
        
        private string hostField;
        
        private string loginIDField;
        
        private string rel_Manager_NameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginID {
            get {
                return this.loginIDField;
            }
            set {
                this.loginIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Rel_Manager_Name {
            get {
                return this.rel_Manager_NameField;
            }
            set {
                this.rel_Manager_NameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Get_NoOfEntityMapped {
        
        private string userField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string user {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Get_NoOfEntityMappedResponse {
        
        private int get_NoOfEntityMappedResultField;
        
        private bool get_NoOfEntityMappedResultFieldSpecified;
        
        public int Get_NoOfEntityMappedResult {
            get {
                return this.get_NoOfEntityMappedResultField;
            }
            set {
                this.get_NoOfEntityMappedResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Get_NoOfEntityMappedResultSpecified {
            get {
                return this.get_NoOfEntityMappedResultFieldSpecified;
            }
            set {
                this.get_NoOfEntityMappedResultFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Get_PHX_Submit_Order_Details {
        
        private string rFQIDField;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class PHXSubmitOrderDetailsDC {
        
        private string avgPriceField;
        
        private string cashCurrencyField;
        
        private string cashOrderQuantityField;
        
        private string conversionStrikePercentageField;
        
        private string couponPercentageField;
        
        private string created_AtField;
        
        private string created_ByField;
        
        private string directionField;
        
        private string eLN_Order_TypeField;
        
        private string eP_Client_PriceField;
        
        private string eP_Client_YieldField;
        
        private string eP_Deal_Booking_BranchField;
        
        private string eP_GuaranteedDurationTypeField;
        
        private string eP_LastPriceField;
        
        private string eP_OrderTypeField;
        
        private string eP_RM_MarginField;
        
        private string eR_BranchField;
        
        private string eR_CashOrderQuantityField;
        
        private string eR_CouponBarrierField;
        
        private string eR_CouponTypeField;
        
        private string eR_EmailIdField;
        
        private string eR_Fixed_CouponField;
        
        private string eR_LimitPrice1Field;
        
        private string eR_LimitPrice2Field;
        
        private string eR_LimitPrice3Field;
        
        private string eR_RMNameField;
        
        private string eR_StepdownField;
        
        private string exchangeField;
        
        private string execution_Price1Field;
        
        private string execution_Price2Field;
        
        private string execution_Price3Field;
        
        private string expiryDateField;
        
        private string external_Order_IDField;
        
        private string external_Quote_IDField;
        
        private string filled_QtyField;
        
        private string frequencyField;
        
        private string guaranteedDurationField;
        
        private string internal_Order_IDField;
        
        private string internal_RFQ_IDField;
        
        private string kI_LevelField;
        
        private string kI_ObservationFrequencyField;
        
        private string kI_TypeField;
        
        private string kOPercentageField;
        
        private string kOSettlementField;
        
        private string kO_LevelField;
        
        private string kO_TypeField;
        
        private string leverageRatioField;
        
        private string limitPrice1Field;
        
        private string limitPrice2Field;
        
        private string limitPrice3Field;
        
        private string maturity_DateField;
        
        private string nonCallField;
        
        private string notional_Amount1Field;
        
        private string oTC_YNField;
        
        private string order_Execution_StatusField;
        
        private string order_Requested_AtField;
        
        private string order_Response_AtField;
        
        private string pPIDField;
        
        private string pP_CODEField;
        
        private string priceField;
        
        private string quoteTypeField;
        
        private string quote_Ack_AtField;
        
        private string quote_RemarkField;
        
        private string quote_Request_AtField;
        
        private string quote_Request_ByField;
        
        private string quote_Request_IDField;
        
        private string quote_Request_YNField;
        
        private string quote_Response_AtField;
        
        private string quote_StatusField;
        
        private string settlWeeksField;
        
        private string settlmentDateField;
        
        private string solveForField;
        
        private string strikePercentageField;
        
        private string tenorField;
        
        private string tenorTypeField;
        
        private string tradeDateField;
        
        private string typeField;
        
        private string underlyingField;
        
        private string underlyingTypeField;
        
        private string upfrontField;
        
        private string user_RFQ_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AvgPrice {
            get {
                return this.avgPriceField;
            }
            set {
                this.avgPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashCurrency {
            get {
                return this.cashCurrencyField;
            }
            set {
                this.cashCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashOrderQuantity {
            get {
                return this.cashOrderQuantityField;
            }
            set {
                this.cashOrderQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConversionStrikePercentage {
            get {
                return this.conversionStrikePercentageField;
            }
            set {
                this.conversionStrikePercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CouponPercentage {
            get {
                return this.couponPercentageField;
            }
            set {
                this.couponPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Created_At {
            get {
                return this.created_AtField;
            }
            set {
                this.created_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Created_By {
            get {
                return this.created_ByField;
            }
            set {
                this.created_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ELN_Order_Type {
            get {
                return this.eLN_Order_TypeField;
            }
            set {
                this.eLN_Order_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Client_Price {
            get {
                return this.eP_Client_PriceField;
            }
            set {
                this.eP_Client_PriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Client_Yield {
            get {
                return this.eP_Client_YieldField;
            }
            set {
                this.eP_Client_YieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Deal_Booking_Branch {
            get {
                return this.eP_Deal_Booking_BranchField;
            }
            set {
                this.eP_Deal_Booking_BranchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_GuaranteedDurationType {
            get {
                return this.eP_GuaranteedDurationTypeField;
            }
            set {
                this.eP_GuaranteedDurationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_LastPrice {
            get {
                return this.eP_LastPriceField;
            }
            set {
                this.eP_LastPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_OrderType {
            get {
                return this.eP_OrderTypeField;
            }
            set {
                this.eP_OrderTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_RM_Margin {
            get {
                return this.eP_RM_MarginField;
            }
            set {
                this.eP_RM_MarginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Branch {
            get {
                return this.eR_BranchField;
            }
            set {
                this.eR_BranchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CashOrderQuantity {
            get {
                return this.eR_CashOrderQuantityField;
            }
            set {
                this.eR_CashOrderQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CouponBarrier {
            get {
                return this.eR_CouponBarrierField;
            }
            set {
                this.eR_CouponBarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CouponType {
            get {
                return this.eR_CouponTypeField;
            }
            set {
                this.eR_CouponTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EmailId {
            get {
                return this.eR_EmailIdField;
            }
            set {
                this.eR_EmailIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Fixed_Coupon {
            get {
                return this.eR_Fixed_CouponField;
            }
            set {
                this.eR_Fixed_CouponField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice1 {
            get {
                return this.eR_LimitPrice1Field;
            }
            set {
                this.eR_LimitPrice1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice2 {
            get {
                return this.eR_LimitPrice2Field;
            }
            set {
                this.eR_LimitPrice2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice3 {
            get {
                return this.eR_LimitPrice3Field;
            }
            set {
                this.eR_LimitPrice3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RMName {
            get {
                return this.eR_RMNameField;
            }
            set {
                this.eR_RMNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Stepdown {
            get {
                return this.eR_StepdownField;
            }
            set {
                this.eR_StepdownField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Execution_Price1 {
            get {
                return this.execution_Price1Field;
            }
            set {
                this.execution_Price1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Execution_Price2 {
            get {
                return this.execution_Price2Field;
            }
            set {
                this.execution_Price2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Execution_Price3 {
            get {
                return this.execution_Price3Field;
            }
            set {
                this.execution_Price3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExpiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string External_Order_ID {
            get {
                return this.external_Order_IDField;
            }
            set {
                this.external_Order_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string External_Quote_ID {
            get {
                return this.external_Quote_IDField;
            }
            set {
                this.external_Quote_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Filled_Qty {
            get {
                return this.filled_QtyField;
            }
            set {
                this.filled_QtyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Frequency {
            get {
                return this.frequencyField;
            }
            set {
                this.frequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuaranteedDuration {
            get {
                return this.guaranteedDurationField;
            }
            set {
                this.guaranteedDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Internal_Order_ID {
            get {
                return this.internal_Order_IDField;
            }
            set {
                this.internal_Order_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Internal_RFQ_ID {
            get {
                return this.internal_RFQ_IDField;
            }
            set {
                this.internal_RFQ_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KI_Level {
            get {
                return this.kI_LevelField;
            }
            set {
                this.kI_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KI_ObservationFrequency {
            get {
                return this.kI_ObservationFrequencyField;
            }
            set {
                this.kI_ObservationFrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KI_Type {
            get {
                return this.kI_TypeField;
            }
            set {
                this.kI_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOPercentage {
            get {
                return this.kOPercentageField;
            }
            set {
                this.kOPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOSettlement {
            get {
                return this.kOSettlementField;
            }
            set {
                this.kOSettlementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KO_Level {
            get {
                return this.kO_LevelField;
            }
            set {
                this.kO_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KO_Type {
            get {
                return this.kO_TypeField;
            }
            set {
                this.kO_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LeverageRatio {
            get {
                return this.leverageRatioField;
            }
            set {
                this.leverageRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LimitPrice1 {
            get {
                return this.limitPrice1Field;
            }
            set {
                this.limitPrice1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LimitPrice2 {
            get {
                return this.limitPrice2Field;
            }
            set {
                this.limitPrice2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LimitPrice3 {
            get {
                return this.limitPrice3Field;
            }
            set {
                this.limitPrice3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Maturity_Date {
            get {
                return this.maturity_DateField;
            }
            set {
                this.maturity_DateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NonCall {
            get {
                return this.nonCallField;
            }
            set {
                this.nonCallField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Notional_Amount1 {
            get {
                return this.notional_Amount1Field;
            }
            set {
                this.notional_Amount1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OTC_YN {
            get {
                return this.oTC_YNField;
            }
            set {
                this.oTC_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Execution_Status {
            get {
                return this.order_Execution_StatusField;
            }
            set {
                this.order_Execution_StatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Requested_At {
            get {
                return this.order_Requested_AtField;
            }
            set {
                this.order_Requested_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Response_At {
            get {
                return this.order_Response_AtField;
            }
            set {
                this.order_Response_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PPID {
            get {
                return this.pPIDField;
            }
            set {
                this.pPIDField = value;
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
        public string Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteType {
            get {
                return this.quoteTypeField;
            }
            set {
                this.quoteTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Ack_At {
            get {
                return this.quote_Ack_AtField;
            }
            set {
                this.quote_Ack_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Remark {
            get {
                return this.quote_RemarkField;
            }
            set {
                this.quote_RemarkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Request_At {
            get {
                return this.quote_Request_AtField;
            }
            set {
                this.quote_Request_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Request_By {
            get {
                return this.quote_Request_ByField;
            }
            set {
                this.quote_Request_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Request_ID {
            get {
                return this.quote_Request_IDField;
            }
            set {
                this.quote_Request_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Request_YN {
            get {
                return this.quote_Request_YNField;
            }
            set {
                this.quote_Request_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Response_At {
            get {
                return this.quote_Response_AtField;
            }
            set {
                this.quote_Response_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Status {
            get {
                return this.quote_StatusField;
            }
            set {
                this.quote_StatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlWeeks {
            get {
                return this.settlWeeksField;
            }
            set {
                this.settlWeeksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlmentDate {
            get {
                return this.settlmentDateField;
            }
            set {
                this.settlmentDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SolveFor {
            get {
                return this.solveForField;
            }
            set {
                this.solveForField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StrikePercentage {
            get {
                return this.strikePercentageField;
            }
            set {
                this.strikePercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Tenor {
            get {
                return this.tenorField;
            }
            set {
                this.tenorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TenorType {
            get {
                return this.tenorTypeField;
            }
            set {
                this.tenorTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TradeDate {
            get {
                return this.tradeDateField;
            }
            set {
                this.tradeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying {
            get {
                return this.underlyingField;
            }
            set {
                this.underlyingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UnderlyingType {
            get {
                return this.underlyingTypeField;
            }
            set {
                this.underlyingTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Upfront {
            get {
                return this.upfrontField;
            }
            set {
                this.upfrontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string User_RFQ_ID {
            get {
                return this.user_RFQ_IDField;
            }
            set {
                this.user_RFQ_IDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Get_PHX_Redirected_Order_Details {
        
        private string order_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_ID {
            get {
                return this.order_IDField;
            }
            set {
                this.order_IDField = value;
            }
        }
    }
}
