namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Pelrorio.DataContract.UCP_Subscription")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/Pelrorio.DataContract.UCP_Subscription", IsNullable=true)]
    public class SubscriptionData {
        
        private int note_Master_IdField;
        
        private double minimum_Investment_AmountField;
        
        private double perUnit_Equivalent_AmountField;
        
        private double trigger_Amount_WarningField;
        
        private string minimum_Issue_SizeField;
        
        private string maximum_Issue_SizeField;
        
        private double minimum_Tolerence_AmountField;
        
        private double maximum_Tolerence_AmountField;
        
        private long max_Orders_Per_ProductField;
        
        private double nM_Watch_Level_TargetField;
        
        private double nM_Watch_Level_MarketField;
        
        private string note_Product_RatingField;
        
        private System.DateTime open_DateField;
        
        private System.DateTime close_DateField;
        
        private double participation_RateField;
        
        private string iSINField;
        
        private string restructured_YNField;
        
        private string transferable_YN_FlagField;
        
        private string issuerField;
        
        private string assetClassField;
        
        private string guarantorField;
        
        private double minimum_Subsequent_AmountField;
        
        private double capital_Guaranteed_AmountField;
        
        private double capital_Protected_PCField;
        
        private double indicative_Participation_RateField;
        
        private double actual_Participation_RateField;
        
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
        
        private string product_typeField;
        
        private string product_catagoryField;
        
        private string flow_YNField;
        
        public int Note_Master_Id {
            get {
                return this.note_Master_IdField;
            }
            set {
                this.note_Master_IdField = value;
            }
        }
        
        public double Minimum_Investment_Amount {
            get {
                return this.minimum_Investment_AmountField;
            }
            set {
                this.minimum_Investment_AmountField = value;
            }
        }
        
        public double PerUnit_Equivalent_Amount {
            get {
                return this.perUnit_Equivalent_AmountField;
            }
            set {
                this.perUnit_Equivalent_AmountField = value;
            }
        }
        
        public double Trigger_Amount_Warning {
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
        
        public double Minimum_Tolerence_Amount {
            get {
                return this.minimum_Tolerence_AmountField;
            }
            set {
                this.minimum_Tolerence_AmountField = value;
            }
        }
        
        public double Maximum_Tolerence_Amount {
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
        
        public double NM_Watch_Level_Target {
            get {
                return this.nM_Watch_Level_TargetField;
            }
            set {
                this.nM_Watch_Level_TargetField = value;
            }
        }
        
        public double NM_Watch_Level_Market {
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
        
        public double Participation_Rate {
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
        
        public double Minimum_Subsequent_Amount {
            get {
                return this.minimum_Subsequent_AmountField;
            }
            set {
                this.minimum_Subsequent_AmountField = value;
            }
        }
        
        public double Capital_Guaranteed_Amount {
            get {
                return this.capital_Guaranteed_AmountField;
            }
            set {
                this.capital_Guaranteed_AmountField = value;
            }
        }
        
        public double Capital_Protected_PC {
            get {
                return this.capital_Protected_PCField;
            }
            set {
                this.capital_Protected_PCField = value;
            }
        }
        
        public double Indicative_Participation_Rate {
            get {
                return this.indicative_Participation_RateField;
            }
            set {
                this.indicative_Participation_RateField = value;
            }
        }
        
        public double Actual_Participation_Rate {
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
        public string Product_type {
            get {
                return this.product_typeField;
            }
            set {
                this.product_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string product_catagory {
            get {
                return this.product_catagoryField;
            }
            set {
                this.product_catagoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Flow_YN {
            get {
                return this.flow_YNField;
            }
            set {
                this.flow_YNField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class TemplateApplicationLayoutMapping {
        
        private int colSizeField;
        
        private int rowSizeField;
        
        private int uDF_ColSizeField;
        
        private int uDF_RowSizeField;
        
        private string layoutStyleField;
        
        private string columnWidthField;
        
        private string orientationField;
        
        private string showRiderTabField;
        
        private string labelWidthField;
        
        private string borderVisibilityField;
        
        private string showPricingGridField;
        
        private string hideEmptyFieldsField;
        
        private string pricingModeField;
        
        private string tabSeqModeField;
        
        private string freshInputStyleField;
        
        private string tab_OrientationField;
        
        public int ColSize {
            get {
                return this.colSizeField;
            }
            set {
                this.colSizeField = value;
            }
        }
        
        public int RowSize {
            get {
                return this.rowSizeField;
            }
            set {
                this.rowSizeField = value;
            }
        }
        
        public int UDF_ColSize {
            get {
                return this.uDF_ColSizeField;
            }
            set {
                this.uDF_ColSizeField = value;
            }
        }
        
        public int UDF_RowSize {
            get {
                return this.uDF_RowSizeField;
            }
            set {
                this.uDF_RowSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LayoutStyle {
            get {
                return this.layoutStyleField;
            }
            set {
                this.layoutStyleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ColumnWidth {
            get {
                return this.columnWidthField;
            }
            set {
                this.columnWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Orientation {
            get {
                return this.orientationField;
            }
            set {
                this.orientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShowRiderTab {
            get {
                return this.showRiderTabField;
            }
            set {
                this.showRiderTabField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LabelWidth {
            get {
                return this.labelWidthField;
            }
            set {
                this.labelWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BorderVisibility {
            get {
                return this.borderVisibilityField;
            }
            set {
                this.borderVisibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShowPricingGrid {
            get {
                return this.showPricingGridField;
            }
            set {
                this.showPricingGridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string HideEmptyFields {
            get {
                return this.hideEmptyFieldsField;
            }
            set {
                this.hideEmptyFieldsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PricingMode {
            get {
                return this.pricingModeField;
            }
            set {
                this.pricingModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TabSeqMode {
            get {
                return this.tabSeqModeField;
            }
            set {
                this.tabSeqModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FreshInputStyle {
            get {
                return this.freshInputStyleField;
            }
            set {
                this.freshInputStyleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Tab_Orientation {
            get {
                return this.tab_OrientationField;
            }
            set {
                this.tab_OrientationField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class SaveUCPRequest {
        
        private string sXMLExcelField;
        
        private string sUserIDField;
        
        private string sTemplateCodeScreenField;
        
        private string sModeField;
        
        private string sNoteMasterIdField;
        
        private string migrationModeField;

        private string entryTypeField;

        private string misc1Field;

        private string misc2Field;

        private string misc3Field;

        private string misc4Field;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sXMLExcel {
            get {
                return this.sXMLExcelField;
            }
            set {
                this.sXMLExcelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUserID {
            get {
                return this.sUserIDField;
            }
            set {
                this.sUserIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sTemplateCodeScreen {
            get {
                return this.sTemplateCodeScreenField;
            }
            set {
                this.sTemplateCodeScreenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sMode {
            get {
                return this.sModeField;
            }
            set {
                this.sModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sNoteMasterId {
            get {
                return this.sNoteMasterIdField;
            }
            set {
                this.sNoteMasterIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string migrationMode {
            get {
                return this.migrationModeField;
            }
            set {
                this.migrationModeField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string entryType {
            get {
                return this.entryTypeField;
            }
            set {
                this.entryTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Misc1 {
            get {
                return this.misc1Field;
            }
            set {
                this.misc1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Misc2 {
            get {
                return this.misc2Field;
            }
            set {
                this.misc2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Misc3 {
            get {
                return this.misc3Field;
            }
            set {
                this.misc3Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Misc4 {
            get {
                return this.misc4Field;
            }
            set {
                this.misc4Field = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class Common_Data {
        
        private string data_TypeField;
        
        private string data_ValueField;
        
        private string misc1Field;
        
        private string field_ValueField;
        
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
        public string Field_Value {
            get {
                return this.field_ValueField;
            }
            set {
                this.field_ValueField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class UCP_MGR_Control_Summary_breakdownDTO {
        
        private long uMCSB_IDField;
        
        private bool uMCSB_IDFieldSpecified;
        
        private long uMCSB_Header_IDField;
        
        private bool uMCSB_Header_IDFieldSpecified;
        
        private string uMCSB_Field_TypeField;
        
        private decimal uMCSB_Total_ValueField;
        
        private bool uMCSB_Total_ValueFieldSpecified;
        
        private decimal uMCSB_Processed_ValueField;
        
        private bool uMCSB_Processed_ValueFieldSpecified;
        
        private decimal uMCSB_Failed_ValueField;
        
        private bool uMCSB_Failed_ValueFieldSpecified;
        
        private decimal uMCSB_Successful_ValueField;
        
        private bool uMCSB_Successful_ValueFieldSpecified;
        
        private decimal uMCSB_Ineligible_ValueField;
        
        private bool uMCSB_Ineligible_ValueFieldSpecified;
        
        private int uMCSB_Active_YNField;
        
        private bool uMCSB_Active_YNFieldSpecified;
        
        private System.DateTime uMCSB_Created_AtField;
        
        private bool uMCSB_Created_AtFieldSpecified;
        
        private string uMCSB_Created_byField;
        
        private string uMCSB_Misc1Field;
        
        private string uMCSB_Misc2Field;
        
        private string uMCSB_Misc3Field;
        
        private string uMCSB_Misc4Field;
        
        private string uMCSB_Misc5Field;
        
        public long UMCSB_ID {
            get {
                return this.uMCSB_IDField;
            }
            set {
                this.uMCSB_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCSB_IDSpecified {
            get {
                return this.uMCSB_IDFieldSpecified;
            }
            set {
                this.uMCSB_IDFieldSpecified = value;
            }
        }
        
        public long UMCSB_Header_ID {
            get {
                return this.uMCSB_Header_IDField;
            }
            set {
                this.uMCSB_Header_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCSB_Header_IDSpecified {
            get {
                return this.uMCSB_Header_IDFieldSpecified;
            }
            set {
                this.uMCSB_Header_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCSB_Field_Type {
            get {
                return this.uMCSB_Field_TypeField;
            }
            set {
                this.uMCSB_Field_TypeField = value;
            }
        }
        
        public decimal UMCSB_Total_Value {
            get {
                return this.uMCSB_Total_ValueField;
            }
            set {
                this.uMCSB_Total_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCSB_Total_ValueSpecified {
            get {
                return this.uMCSB_Total_ValueFieldSpecified;
            }
            set {
                this.uMCSB_Total_ValueFieldSpecified = value;
            }
        }
        
        public decimal UMCSB_Processed_Value {
            get {
                return this.uMCSB_Processed_ValueField;
            }
            set {
                this.uMCSB_Processed_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCSB_Processed_ValueSpecified {
            get {
                return this.uMCSB_Processed_ValueFieldSpecified;
            }
            set {
                this.uMCSB_Processed_ValueFieldSpecified = value;
            }
        }
        
        public decimal UMCSB_Failed_Value {
            get {
                return this.uMCSB_Failed_ValueField;
            }
            set {
                this.uMCSB_Failed_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCSB_Failed_ValueSpecified {
            get {
                return this.uMCSB_Failed_ValueFieldSpecified;
            }
            set {
                this.uMCSB_Failed_ValueFieldSpecified = value;
            }
        }
        
        public decimal UMCSB_Successful_Value {
            get {
                return this.uMCSB_Successful_ValueField;
            }
            set {
                this.uMCSB_Successful_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCSB_Successful_ValueSpecified {
            get {
                return this.uMCSB_Successful_ValueFieldSpecified;
            }
            set {
                this.uMCSB_Successful_ValueFieldSpecified = value;
            }
        }
        
        public decimal UMCSB_Ineligible_Value {
            get {
                return this.uMCSB_Ineligible_ValueField;
            }
            set {
                this.uMCSB_Ineligible_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCSB_Ineligible_ValueSpecified {
            get {
                return this.uMCSB_Ineligible_ValueFieldSpecified;
            }
            set {
                this.uMCSB_Ineligible_ValueFieldSpecified = value;
            }
        }
        
        public int UMCSB_Active_YN {
            get {
                return this.uMCSB_Active_YNField;
            }
            set {
                this.uMCSB_Active_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCSB_Active_YNSpecified {
            get {
                return this.uMCSB_Active_YNFieldSpecified;
            }
            set {
                this.uMCSB_Active_YNFieldSpecified = value;
            }
        }
        
        public System.DateTime UMCSB_Created_At {
            get {
                return this.uMCSB_Created_AtField;
            }
            set {
                this.uMCSB_Created_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCSB_Created_AtSpecified {
            get {
                return this.uMCSB_Created_AtFieldSpecified;
            }
            set {
                this.uMCSB_Created_AtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCSB_Created_by {
            get {
                return this.uMCSB_Created_byField;
            }
            set {
                this.uMCSB_Created_byField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCSB_Misc1 {
            get {
                return this.uMCSB_Misc1Field;
            }
            set {
                this.uMCSB_Misc1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCSB_Misc2 {
            get {
                return this.uMCSB_Misc2Field;
            }
            set {
                this.uMCSB_Misc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCSB_Misc3 {
            get {
                return this.uMCSB_Misc3Field;
            }
            set {
                this.uMCSB_Misc3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCSB_Misc4 {
            get {
                return this.uMCSB_Misc4Field;
            }
            set {
                this.uMCSB_Misc4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCSB_Misc5 {
            get {
                return this.uMCSB_Misc5Field;
            }
            set {
                this.uMCSB_Misc5Field = value;
            }
        }
    }
}
