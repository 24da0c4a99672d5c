namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class DynamicCustGridData {
        
        private int customerIDField;
        
        private string legCountField;
        
        private string note_deal_IdField;
        
        private string field_NameField;
        
        private string field_ValueField;
        
        private string noteOrders_ClmnField;
        
        private string noteAccount_ClmnField;
        
        private string noteDealsMisc_ClmnField;
        
        private string noteMaster_ClmnField;
        
        public int customerID {
            get {
                return this.customerIDField;
            }
            set {
                this.customerIDField = value;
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
        public string Note_deal_Id {
            get {
                return this.note_deal_IdField;
            }
            set {
                this.note_deal_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Field_Name {
            get {
                return this.field_NameField;
            }
            set {
                this.field_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Field_Value {
            get {
                return this.field_ValueField;
            }
            set {
                this.field_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NoteOrders_Clmn {
            get {
                return this.noteOrders_ClmnField;
            }
            set {
                this.noteOrders_ClmnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NoteAccount_Clmn {
            get {
                return this.noteAccount_ClmnField;
            }
            set {
                this.noteAccount_ClmnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NoteDealsMisc_Clmn {
            get {
                return this.noteDealsMisc_ClmnField;
            }
            set {
                this.noteDealsMisc_ClmnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NoteMaster_Clmn {
            get {
                return this.noteMaster_ClmnField;
            }
            set {
                this.noteMaster_ClmnField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ProductDetailsRequest {
        
        private int note_Master_IdField;
        
        private long minimum_Investment_AmountField;
        
        private long perUnit_Equivalent_AmountField;
        
        private long trigger_Amount_WarningField;
        
        private string minimum_Issue_SizeField;
        
        private string maximum_Issue_SizeField;
        
        private long minimum_Tolerence_AmountField;
        
        private long maximum_Tolerence_AmountField;
        
        private long max_Orders_Per_ProductField;
        
        private long nM_Watch_Level_TargetField;
        
        private long nM_Watch_Level_MarketField;
        
        private string note_Product_RatingField;
        
        private System.DateTime open_DateField;
        
        private System.DateTime close_DateField;
        
        private long participation_RateField;
        
        private string iSINField;
        
        private string restructured_YNField;
        
        private string transferable_YN_FlagField;
        
        private string issuerField;
        
        private string assetClassField;
        
        private string guarantorField;
        
        private long minimum_Subsequent_AmountField;
        
        private long capital_Guaranteed_AmountField;
        
        private long capital_Protected_PCField;
        
        private long indicative_Participation_RateField;
        
        private long actual_Participation_RateField;
        
        private string allowExtensionOfOffer_YNField;
        
        private double customer_YieldField;
        
        private string strategy_CodeField;
        
        private string allowOfferExtensionField;
        
        private string redemption_FormulaField;
        
        private double internal_CostField;
        
        private double upfrontField;
        
        private string certificate_YNField;
        
        private string preHedged_YNField;
        
        private string discounted_YNField;
        
        private string coupon_Payment_YNField;
        
        private string coupon_PaymentTypeField;
        
        private string customerSegmentField;
        
        private string rM_MappingField;
        
        private System.DateTime holding_dateField;
        
        private string product_risk_profileField;
        
        private System.DateTime date_Of_SC_ApprovalField;
        
        private System.DateTime debit_CutOff_DateField;
        
        private string cutOff_TimeField;
        
        private string note_Issuer_Date_OffsetField;
        
        private string dealing_Online_FromField;
        
        private string minimum_RedemptionField;
        
        private string redemption_CutoffTimeField;
        
        private string customTypeTradabilityField;
        
        private string redemption_SettlementField;
        
        private string softLimitField;
        
        private string secret_key1Field;
        
        private string product_NameField;
        
        private int template_Sr_NoField;
        
        private string typeField;
        
        private int template_IDField;
        
        private string created_ByField;
        
        private System.DateTime created_AtField;
        
        private int entity_IDField;
        
        private string product_Type_To_AutomateField;
        
        private decimal thresholdAmountForNonAICustomerField;
        
        private int accredited_Investor_YNField;
        
        private string remarksField;
        
        private string hedging_TypeField;
        
        private string reference_NumberField;
        
        private int template_InstanceField;
        
        private string recepieFlagField;
        
        private string gFM_DistributorsField;
        
        private string product_CatagoryField;
        
        private int note_Risk_ScoreField;
        
        private string note_Asset_ClassField;
        
        private string note_Scheme_TypeField;
        
        private int link_NoField;
        
        private double current_SpotField;
        
        private string note_Order_TypeField;
        
        private string order_Entry_TypeField;
        
        private string assetField;
        
        private string creationModeField;
        
        private string iP_AddressField;
        
        private string eQC_Order_TypeField;
        
        private System.DateTime trancheOpenTimeField;
        
        private string tokenInsertionFlagField;
        
        public int Note_Master_Id {
            get {
                return this.note_Master_IdField;
            }
            set {
                this.note_Master_IdField = value;
            }
        }
        
        public long Minimum_Investment_Amount {
            get {
                return this.minimum_Investment_AmountField;
            }
            set {
                this.minimum_Investment_AmountField = value;
            }
        }
        
        public long PerUnit_Equivalent_Amount {
            get {
                return this.perUnit_Equivalent_AmountField;
            }
            set {
                this.perUnit_Equivalent_AmountField = value;
            }
        }
        
        public long Trigger_Amount_Warning {
            get {
                return this.trigger_Amount_WarningField;
            }
            set {
                this.trigger_Amount_WarningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Minimum_Issue_Size {
            get {
                return this.minimum_Issue_SizeField;
            }
            set {
                this.minimum_Issue_SizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Maximum_Issue_Size {
            get {
                return this.maximum_Issue_SizeField;
            }
            set {
                this.maximum_Issue_SizeField = value;
            }
        }
        
        public long Minimum_Tolerence_Amount {
            get {
                return this.minimum_Tolerence_AmountField;
            }
            set {
                this.minimum_Tolerence_AmountField = value;
            }
        }
        
        public long Maximum_Tolerence_Amount {
            get {
                return this.maximum_Tolerence_AmountField;
            }
            set {
                this.maximum_Tolerence_AmountField = value;
            }
        }
        
        public long Max_Orders_Per_Product {
            get {
                return this.max_Orders_Per_ProductField;
            }
            set {
                this.max_Orders_Per_ProductField = value;
            }
        }
        
        public long NM_Watch_Level_Target {
            get {
                return this.nM_Watch_Level_TargetField;
            }
            set {
                this.nM_Watch_Level_TargetField = value;
            }
        }
        
        public long NM_Watch_Level_Market {
            get {
                return this.nM_Watch_Level_MarketField;
            }
            set {
                this.nM_Watch_Level_MarketField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Product_Rating {
            get {
                return this.note_Product_RatingField;
            }
            set {
                this.note_Product_RatingField = value;
            }
        }
        
        public System.DateTime Open_Date {
            get {
                return this.open_DateField;
            }
            set {
                this.open_DateField = value;
            }
        }
        
        public System.DateTime Close_Date {
            get {
                return this.close_DateField;
            }
            set {
                this.close_DateField = value;
            }
        }
        
        public long Participation_Rate {
            get {
                return this.participation_RateField;
            }
            set {
                this.participation_RateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ISIN {
            get {
                return this.iSINField;
            }
            set {
                this.iSINField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Restructured_YN {
            get {
                return this.restructured_YNField;
            }
            set {
                this.restructured_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Transferable_YN_Flag {
            get {
                return this.transferable_YN_FlagField;
            }
            set {
                this.transferable_YN_FlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Issuer {
            get {
                return this.issuerField;
            }
            set {
                this.issuerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AssetClass {
            get {
                return this.assetClassField;
            }
            set {
                this.assetClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Guarantor {
            get {
                return this.guarantorField;
            }
            set {
                this.guarantorField = value;
            }
        }
        
        public long Minimum_Subsequent_Amount {
            get {
                return this.minimum_Subsequent_AmountField;
            }
            set {
                this.minimum_Subsequent_AmountField = value;
            }
        }
        
        public long Capital_Guaranteed_Amount {
            get {
                return this.capital_Guaranteed_AmountField;
            }
            set {
                this.capital_Guaranteed_AmountField = value;
            }
        }
        
        public long Capital_Protected_PC {
            get {
                return this.capital_Protected_PCField;
            }
            set {
                this.capital_Protected_PCField = value;
            }
        }
        
        public long Indicative_Participation_Rate {
            get {
                return this.indicative_Participation_RateField;
            }
            set {
                this.indicative_Participation_RateField = value;
            }
        }
        
        public long Actual_Participation_Rate {
            get {
                return this.actual_Participation_RateField;
            }
            set {
                this.actual_Participation_RateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AllowExtensionOfOffer_YN {
            get {
                return this.allowExtensionOfOffer_YNField;
            }
            set {
                this.allowExtensionOfOffer_YNField = value;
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
        public string Strategy_Code {
            get {
                return this.strategy_CodeField;
            }
            set {
                this.strategy_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AllowOfferExtension {
            get {
                return this.allowOfferExtensionField;
            }
            set {
                this.allowOfferExtensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Redemption_Formula {
            get {
                return this.redemption_FormulaField;
            }
            set {
                this.redemption_FormulaField = value;
            }
        }
        
        public double Internal_Cost {
            get {
                return this.internal_CostField;
            }
            set {
                this.internal_CostField = value;
            }
        }
        
        public double upfront {
            get {
                return this.upfrontField;
            }
            set {
                this.upfrontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Certificate_YN {
            get {
                return this.certificate_YNField;
            }
            set {
                this.certificate_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PreHedged_YN {
            get {
                return this.preHedged_YNField;
            }
            set {
                this.preHedged_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Discounted_YN {
            get {
                return this.discounted_YNField;
            }
            set {
                this.discounted_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Coupon_Payment_YN {
            get {
                return this.coupon_Payment_YNField;
            }
            set {
                this.coupon_Payment_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Coupon_PaymentType {
            get {
                return this.coupon_PaymentTypeField;
            }
            set {
                this.coupon_PaymentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CustomerSegment {
            get {
                return this.customerSegmentField;
            }
            set {
                this.customerSegmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Mapping {
            get {
                return this.rM_MappingField;
            }
            set {
                this.rM_MappingField = value;
            }
        }
        
        public System.DateTime holding_date {
            get {
                return this.holding_dateField;
            }
            set {
                this.holding_dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_risk_profile {
            get {
                return this.product_risk_profileField;
            }
            set {
                this.product_risk_profileField = value;
            }
        }
        
        public System.DateTime Date_Of_SC_Approval {
            get {
                return this.date_Of_SC_ApprovalField;
            }
            set {
                this.date_Of_SC_ApprovalField = value;
            }
        }
        
        public System.DateTime Debit_CutOff_Date {
            get {
                return this.debit_CutOff_DateField;
            }
            set {
                this.debit_CutOff_DateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CutOff_Time {
            get {
                return this.cutOff_TimeField;
            }
            set {
                this.cutOff_TimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Issuer_Date_Offset {
            get {
                return this.note_Issuer_Date_OffsetField;
            }
            set {
                this.note_Issuer_Date_OffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Dealing_Online_From {
            get {
                return this.dealing_Online_FromField;
            }
            set {
                this.dealing_Online_FromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Minimum_Redemption {
            get {
                return this.minimum_RedemptionField;
            }
            set {
                this.minimum_RedemptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Redemption_CutoffTime {
            get {
                return this.redemption_CutoffTimeField;
            }
            set {
                this.redemption_CutoffTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CustomTypeTradability {
            get {
                return this.customTypeTradabilityField;
            }
            set {
                this.customTypeTradabilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Redemption_Settlement {
            get {
                return this.redemption_SettlementField;
            }
            set {
                this.redemption_SettlementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SoftLimit {
            get {
                return this.softLimitField;
            }
            set {
                this.softLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Secret_key1 {
            get {
                return this.secret_key1Field;
            }
            set {
                this.secret_key1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Name {
            get {
                return this.product_NameField;
            }
            set {
                this.product_NameField = value;
            }
        }
        
        public int Template_Sr_No {
            get {
                return this.template_Sr_NoField;
            }
            set {
                this.template_Sr_NoField = value;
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
        
        public int Template_ID {
            get {
                return this.template_IDField;
            }
            set {
                this.template_IDField = value;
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
        
        public System.DateTime Created_At {
            get {
                return this.created_AtField;
            }
            set {
                this.created_AtField = value;
            }
        }
        
        public int Entity_ID {
            get {
                return this.entity_IDField;
            }
            set {
                this.entity_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Type_To_Automate {
            get {
                return this.product_Type_To_AutomateField;
            }
            set {
                this.product_Type_To_AutomateField = value;
            }
        }
        
        public decimal ThresholdAmountForNonAICustomer {
            get {
                return this.thresholdAmountForNonAICustomerField;
            }
            set {
                this.thresholdAmountForNonAICustomerField = value;
            }
        }
        
        public int Accredited_Investor_YN {
            get {
                return this.accredited_Investor_YNField;
            }
            set {
                this.accredited_Investor_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Remarks {
            get {
                return this.remarksField;
            }
            set {
                this.remarksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Hedging_Type {
            get {
                return this.hedging_TypeField;
            }
            set {
                this.hedging_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Reference_Number {
            get {
                return this.reference_NumberField;
            }
            set {
                this.reference_NumberField = value;
            }
        }
        
        public int Template_Instance {
            get {
                return this.template_InstanceField;
            }
            set {
                this.template_InstanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecepieFlag {
            get {
                return this.recepieFlagField;
            }
            set {
                this.recepieFlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GFM_Distributors {
            get {
                return this.gFM_DistributorsField;
            }
            set {
                this.gFM_DistributorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Catagory {
            get {
                return this.product_CatagoryField;
            }
            set {
                this.product_CatagoryField = value;
            }
        }
        
        public int Note_Risk_Score {
            get {
                return this.note_Risk_ScoreField;
            }
            set {
                this.note_Risk_ScoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Asset_Class {
            get {
                return this.note_Asset_ClassField;
            }
            set {
                this.note_Asset_ClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Scheme_Type {
            get {
                return this.note_Scheme_TypeField;
            }
            set {
                this.note_Scheme_TypeField = value;
            }
        }
        
        public int Link_No {
            get {
                return this.link_NoField;
            }
            set {
                this.link_NoField = value;
            }
        }
        
        public double Current_Spot {
            get {
                return this.current_SpotField;
            }
            set {
                this.current_SpotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Order_Type {
            get {
                return this.note_Order_TypeField;
            }
            set {
                this.note_Order_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Entry_Type {
            get {
                return this.order_Entry_TypeField;
            }
            set {
                this.order_Entry_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Asset {
            get {
                return this.assetField;
            }
            set {
                this.assetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CreationMode {
            get {
                return this.creationModeField;
            }
            set {
                this.creationModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IP_Address {
            get {
                return this.iP_AddressField;
            }
            set {
                this.iP_AddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EQC_Order_Type {
            get {
                return this.eQC_Order_TypeField;
            }
            set {
                this.eQC_Order_TypeField = value;
            }
        }
        
        public System.DateTime TrancheOpenTime {
            get {
                return this.trancheOpenTimeField;
            }
            set {
                this.trancheOpenTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TokenInsertionFlag {
            get {
                return this.tokenInsertionFlagField;
            }
            set {
                this.tokenInsertionFlagField = value;
            }
        }
    }
}
