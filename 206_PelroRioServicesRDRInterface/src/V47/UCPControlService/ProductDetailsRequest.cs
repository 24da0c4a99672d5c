namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductDetailsRequest", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public class ProductDetailsRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int Note_Master_IdField;
        
        private long Minimum_Investment_AmountField;
        
        private long PerUnit_Equivalent_AmountField;
        
        private long Trigger_Amount_WarningField;
        
        private string Minimum_Issue_SizeField;
        
        private string Maximum_Issue_SizeField;
        
        private long Minimum_Tolerence_AmountField;
        
        private long Maximum_Tolerence_AmountField;
        
        private long Max_Orders_Per_ProductField;
        
        private long NM_Watch_Level_TargetField;
        
        private long NM_Watch_Level_MarketField;
        
        private string Note_Product_RatingField;
        
        private System.DateTime Open_DateField;
        
        private System.DateTime Close_DateField;
        
        private long Participation_RateField;
        
        private string ISINField;
        
        private string Restructured_YNField;
        
        private string Transferable_YN_FlagField;
        
        private string IssuerField;
        
        private string AssetClassField;
        
        private string GuarantorField;
        
        private long Minimum_Subsequent_AmountField;
        
        private long Capital_Guaranteed_AmountField;
        
        private long Capital_Protected_PCField;
        
        private long Indicative_Participation_RateField;
        
        private long Actual_Participation_RateField;
        
        private string AllowExtensionOfOffer_YNField;
        
        private double Customer_YieldField;
        
        private string Strategy_CodeField;
        
        private string AllowOfferExtensionField;
        
        private string Redemption_FormulaField;
        
        private double Internal_CostField;
        
        private double upfrontField;
        
        private string Certificate_YNField;
        
        private string PreHedged_YNField;
        
        private string Discounted_YNField;
        
        private string Coupon_Payment_YNField;
        
        private string Coupon_PaymentTypeField;
        
        private string CustomerSegmentField;
        
        private string RM_MappingField;
        
        private System.DateTime holding_dateField;
        
        private string Product_risk_profileField;
        
        private System.DateTime Date_Of_SC_ApprovalField;
        
        private System.DateTime Debit_CutOff_DateField;
        
        private string CutOff_TimeField;
        
        private string Note_Issuer_Date_OffsetField;
        
        private string Dealing_Online_FromField;
        
        private string Minimum_RedemptionField;
        
        private string Redemption_CutoffTimeField;
        
        private string CustomTypeTradabilityField;
        
        private string Redemption_SettlementField;
        
        private string SoftLimitField;
        
        private string Secret_key1Field;
        
        private string Product_NameField;
        
        private int Template_Sr_NoField;
        
        private string TypeField;
        
        private int Template_IDField;
        
        private string Created_ByField;
        
        private System.DateTime Created_AtField;
        
        private int Entity_IDField;
        
        private string Product_Type_To_AutomateField;
        
        private decimal ThresholdAmountForNonAICustomerField;
        
        private char Accredited_Investor_YNField;
        
        private string RemarksField;
        
        private string Hedging_TypeField;
        
        private string Reference_NumberField;
        
        private int Template_InstanceField;
        
        private string RecepieFlagField;
        
        private string GFM_DistributorsField;
        
        private string Product_CatagoryField;
        
        private int Note_Risk_ScoreField;
        
        private string Note_Asset_ClassField;
        
        private string Note_Scheme_TypeField;
        
        private int Link_NoField;
        
        private double Current_SpotField;
        
        private string Note_Order_TypeField;
        
        private string Order_Entry_TypeField;
        
        private string AssetField;
        
        private string CreationModeField;
        
        private string IP_AddressField;
        
        private string EQC_Order_TypeField;
        
        private System.DateTime TrancheOpenTimeField;
        
        private string TokenInsertionFlagField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Note_Master_Id {
            get {
                return this.Note_Master_IdField;
            }
            set {
                if ((this.Note_Master_IdField.Equals(value) != true)) {
                    this.Note_Master_IdField = value;
                    this.RaisePropertyChanged("Note_Master_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public long Minimum_Investment_Amount {
            get {
                return this.Minimum_Investment_AmountField;
            }
            set {
                if ((this.Minimum_Investment_AmountField.Equals(value) != true)) {
                    this.Minimum_Investment_AmountField = value;
                    this.RaisePropertyChanged("Minimum_Investment_Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public long PerUnit_Equivalent_Amount {
            get {
                return this.PerUnit_Equivalent_AmountField;
            }
            set {
                if ((this.PerUnit_Equivalent_AmountField.Equals(value) != true)) {
                    this.PerUnit_Equivalent_AmountField = value;
                    this.RaisePropertyChanged("PerUnit_Equivalent_Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public long Trigger_Amount_Warning {
            get {
                return this.Trigger_Amount_WarningField;
            }
            set {
                if ((this.Trigger_Amount_WarningField.Equals(value) != true)) {
                    this.Trigger_Amount_WarningField = value;
                    this.RaisePropertyChanged("Trigger_Amount_Warning");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Minimum_Issue_Size {
            get {
                return this.Minimum_Issue_SizeField;
            }
            set {
                if ((object.ReferenceEquals(this.Minimum_Issue_SizeField, value) != true)) {
                    this.Minimum_Issue_SizeField = value;
                    this.RaisePropertyChanged("Minimum_Issue_Size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Maximum_Issue_Size {
            get {
                return this.Maximum_Issue_SizeField;
            }
            set {
                if ((object.ReferenceEquals(this.Maximum_Issue_SizeField, value) != true)) {
                    this.Maximum_Issue_SizeField = value;
                    this.RaisePropertyChanged("Maximum_Issue_Size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public long Minimum_Tolerence_Amount {
            get {
                return this.Minimum_Tolerence_AmountField;
            }
            set {
                if ((this.Minimum_Tolerence_AmountField.Equals(value) != true)) {
                    this.Minimum_Tolerence_AmountField = value;
                    this.RaisePropertyChanged("Minimum_Tolerence_Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public long Maximum_Tolerence_Amount {
            get {
                return this.Maximum_Tolerence_AmountField;
            }
            set {
                if ((this.Maximum_Tolerence_AmountField.Equals(value) != true)) {
                    this.Maximum_Tolerence_AmountField = value;
                    this.RaisePropertyChanged("Maximum_Tolerence_Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public long Max_Orders_Per_Product {
            get {
                return this.Max_Orders_Per_ProductField;
            }
            set {
                if ((this.Max_Orders_Per_ProductField.Equals(value) != true)) {
                    this.Max_Orders_Per_ProductField = value;
                    this.RaisePropertyChanged("Max_Orders_Per_Product");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public long NM_Watch_Level_Target {
            get {
                return this.NM_Watch_Level_TargetField;
            }
            set {
                if ((this.NM_Watch_Level_TargetField.Equals(value) != true)) {
                    this.NM_Watch_Level_TargetField = value;
                    this.RaisePropertyChanged("NM_Watch_Level_Target");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public long NM_Watch_Level_Market {
            get {
                return this.NM_Watch_Level_MarketField;
            }
            set {
                if ((this.NM_Watch_Level_MarketField.Equals(value) != true)) {
                    this.NM_Watch_Level_MarketField = value;
                    this.RaisePropertyChanged("NM_Watch_Level_Market");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string Note_Product_Rating {
            get {
                return this.Note_Product_RatingField;
            }
            set {
                if ((object.ReferenceEquals(this.Note_Product_RatingField, value) != true)) {
                    this.Note_Product_RatingField = value;
                    this.RaisePropertyChanged("Note_Product_Rating");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public System.DateTime Open_Date {
            get {
                return this.Open_DateField;
            }
            set {
                if ((this.Open_DateField.Equals(value) != true)) {
                    this.Open_DateField = value;
                    this.RaisePropertyChanged("Open_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public System.DateTime Close_Date {
            get {
                return this.Close_DateField;
            }
            set {
                if ((this.Close_DateField.Equals(value) != true)) {
                    this.Close_DateField = value;
                    this.RaisePropertyChanged("Close_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public long Participation_Rate {
            get {
                return this.Participation_RateField;
            }
            set {
                if ((this.Participation_RateField.Equals(value) != true)) {
                    this.Participation_RateField = value;
                    this.RaisePropertyChanged("Participation_Rate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string ISIN {
            get {
                return this.ISINField;
            }
            set {
                if ((object.ReferenceEquals(this.ISINField, value) != true)) {
                    this.ISINField = value;
                    this.RaisePropertyChanged("ISIN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string Restructured_YN {
            get {
                return this.Restructured_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Restructured_YNField, value) != true)) {
                    this.Restructured_YNField = value;
                    this.RaisePropertyChanged("Restructured_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string Transferable_YN_Flag {
            get {
                return this.Transferable_YN_FlagField;
            }
            set {
                if ((object.ReferenceEquals(this.Transferable_YN_FlagField, value) != true)) {
                    this.Transferable_YN_FlagField = value;
                    this.RaisePropertyChanged("Transferable_YN_Flag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public string Issuer {
            get {
                return this.IssuerField;
            }
            set {
                if ((object.ReferenceEquals(this.IssuerField, value) != true)) {
                    this.IssuerField = value;
                    this.RaisePropertyChanged("Issuer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string AssetClass {
            get {
                return this.AssetClassField;
            }
            set {
                if ((object.ReferenceEquals(this.AssetClassField, value) != true)) {
                    this.AssetClassField = value;
                    this.RaisePropertyChanged("AssetClass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public string Guarantor {
            get {
                return this.GuarantorField;
            }
            set {
                if ((object.ReferenceEquals(this.GuarantorField, value) != true)) {
                    this.GuarantorField = value;
                    this.RaisePropertyChanged("Guarantor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public long Minimum_Subsequent_Amount {
            get {
                return this.Minimum_Subsequent_AmountField;
            }
            set {
                if ((this.Minimum_Subsequent_AmountField.Equals(value) != true)) {
                    this.Minimum_Subsequent_AmountField = value;
                    this.RaisePropertyChanged("Minimum_Subsequent_Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public long Capital_Guaranteed_Amount {
            get {
                return this.Capital_Guaranteed_AmountField;
            }
            set {
                if ((this.Capital_Guaranteed_AmountField.Equals(value) != true)) {
                    this.Capital_Guaranteed_AmountField = value;
                    this.RaisePropertyChanged("Capital_Guaranteed_Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public long Capital_Protected_PC {
            get {
                return this.Capital_Protected_PCField;
            }
            set {
                if ((this.Capital_Protected_PCField.Equals(value) != true)) {
                    this.Capital_Protected_PCField = value;
                    this.RaisePropertyChanged("Capital_Protected_PC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
        public long Indicative_Participation_Rate {
            get {
                return this.Indicative_Participation_RateField;
            }
            set {
                if ((this.Indicative_Participation_RateField.Equals(value) != true)) {
                    this.Indicative_Participation_RateField = value;
                    this.RaisePropertyChanged("Indicative_Participation_Rate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
        public long Actual_Participation_Rate {
            get {
                return this.Actual_Participation_RateField;
            }
            set {
                if ((this.Actual_Participation_RateField.Equals(value) != true)) {
                    this.Actual_Participation_RateField = value;
                    this.RaisePropertyChanged("Actual_Participation_Rate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
        public string AllowExtensionOfOffer_YN {
            get {
                return this.AllowExtensionOfOffer_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.AllowExtensionOfOffer_YNField, value) != true)) {
                    this.AllowExtensionOfOffer_YNField = value;
                    this.RaisePropertyChanged("AllowExtensionOfOffer_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=27)]
        public double Customer_Yield {
            get {
                return this.Customer_YieldField;
            }
            set {
                if ((this.Customer_YieldField.Equals(value) != true)) {
                    this.Customer_YieldField = value;
                    this.RaisePropertyChanged("Customer_Yield");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public string Strategy_Code {
            get {
                return this.Strategy_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Strategy_CodeField, value) != true)) {
                    this.Strategy_CodeField = value;
                    this.RaisePropertyChanged("Strategy_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public string AllowOfferExtension {
            get {
                return this.AllowOfferExtensionField;
            }
            set {
                if ((object.ReferenceEquals(this.AllowOfferExtensionField, value) != true)) {
                    this.AllowOfferExtensionField = value;
                    this.RaisePropertyChanged("AllowOfferExtension");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
        public string Redemption_Formula {
            get {
                return this.Redemption_FormulaField;
            }
            set {
                if ((object.ReferenceEquals(this.Redemption_FormulaField, value) != true)) {
                    this.Redemption_FormulaField = value;
                    this.RaisePropertyChanged("Redemption_Formula");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public double Internal_Cost {
            get {
                return this.Internal_CostField;
            }
            set {
                if ((this.Internal_CostField.Equals(value) != true)) {
                    this.Internal_CostField = value;
                    this.RaisePropertyChanged("Internal_Cost");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=32)]
        public double upfront {
            get {
                return this.upfrontField;
            }
            set {
                if ((this.upfrontField.Equals(value) != true)) {
                    this.upfrontField = value;
                    this.RaisePropertyChanged("upfront");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=33)]
        public string Certificate_YN {
            get {
                return this.Certificate_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Certificate_YNField, value) != true)) {
                    this.Certificate_YNField = value;
                    this.RaisePropertyChanged("Certificate_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=34)]
        public string PreHedged_YN {
            get {
                return this.PreHedged_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.PreHedged_YNField, value) != true)) {
                    this.PreHedged_YNField = value;
                    this.RaisePropertyChanged("PreHedged_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=35)]
        public string Discounted_YN {
            get {
                return this.Discounted_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Discounted_YNField, value) != true)) {
                    this.Discounted_YNField = value;
                    this.RaisePropertyChanged("Discounted_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=36)]
        public string Coupon_Payment_YN {
            get {
                return this.Coupon_Payment_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Coupon_Payment_YNField, value) != true)) {
                    this.Coupon_Payment_YNField = value;
                    this.RaisePropertyChanged("Coupon_Payment_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=37)]
        public string Coupon_PaymentType {
            get {
                return this.Coupon_PaymentTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Coupon_PaymentTypeField, value) != true)) {
                    this.Coupon_PaymentTypeField = value;
                    this.RaisePropertyChanged("Coupon_PaymentType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=38)]
        public string CustomerSegment {
            get {
                return this.CustomerSegmentField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerSegmentField, value) != true)) {
                    this.CustomerSegmentField = value;
                    this.RaisePropertyChanged("CustomerSegment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=39)]
        public string RM_Mapping {
            get {
                return this.RM_MappingField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_MappingField, value) != true)) {
                    this.RM_MappingField = value;
                    this.RaisePropertyChanged("RM_Mapping");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=40)]
        public System.DateTime holding_date {
            get {
                return this.holding_dateField;
            }
            set {
                if ((this.holding_dateField.Equals(value) != true)) {
                    this.holding_dateField = value;
                    this.RaisePropertyChanged("holding_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=41)]
        public string Product_risk_profile {
            get {
                return this.Product_risk_profileField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_risk_profileField, value) != true)) {
                    this.Product_risk_profileField = value;
                    this.RaisePropertyChanged("Product_risk_profile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=42)]
        public System.DateTime Date_Of_SC_Approval {
            get {
                return this.Date_Of_SC_ApprovalField;
            }
            set {
                if ((this.Date_Of_SC_ApprovalField.Equals(value) != true)) {
                    this.Date_Of_SC_ApprovalField = value;
                    this.RaisePropertyChanged("Date_Of_SC_Approval");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=43)]
        public System.DateTime Debit_CutOff_Date {
            get {
                return this.Debit_CutOff_DateField;
            }
            set {
                if ((this.Debit_CutOff_DateField.Equals(value) != true)) {
                    this.Debit_CutOff_DateField = value;
                    this.RaisePropertyChanged("Debit_CutOff_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=44)]
        public string CutOff_Time {
            get {
                return this.CutOff_TimeField;
            }
            set {
                if ((object.ReferenceEquals(this.CutOff_TimeField, value) != true)) {
                    this.CutOff_TimeField = value;
                    this.RaisePropertyChanged("CutOff_Time");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=45)]
        public string Note_Issuer_Date_Offset {
            get {
                return this.Note_Issuer_Date_OffsetField;
            }
            set {
                if ((object.ReferenceEquals(this.Note_Issuer_Date_OffsetField, value) != true)) {
                    this.Note_Issuer_Date_OffsetField = value;
                    this.RaisePropertyChanged("Note_Issuer_Date_Offset");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=46)]
        public string Dealing_Online_From {
            get {
                return this.Dealing_Online_FromField;
            }
            set {
                if ((object.ReferenceEquals(this.Dealing_Online_FromField, value) != true)) {
                    this.Dealing_Online_FromField = value;
                    this.RaisePropertyChanged("Dealing_Online_From");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=47)]
        public string Minimum_Redemption {
            get {
                return this.Minimum_RedemptionField;
            }
            set {
                if ((object.ReferenceEquals(this.Minimum_RedemptionField, value) != true)) {
                    this.Minimum_RedemptionField = value;
                    this.RaisePropertyChanged("Minimum_Redemption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=48)]
        public string Redemption_CutoffTime {
            get {
                return this.Redemption_CutoffTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.Redemption_CutoffTimeField, value) != true)) {
                    this.Redemption_CutoffTimeField = value;
                    this.RaisePropertyChanged("Redemption_CutoffTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=49)]
        public string CustomTypeTradability {
            get {
                return this.CustomTypeTradabilityField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomTypeTradabilityField, value) != true)) {
                    this.CustomTypeTradabilityField = value;
                    this.RaisePropertyChanged("CustomTypeTradability");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=50)]
        public string Redemption_Settlement {
            get {
                return this.Redemption_SettlementField;
            }
            set {
                if ((object.ReferenceEquals(this.Redemption_SettlementField, value) != true)) {
                    this.Redemption_SettlementField = value;
                    this.RaisePropertyChanged("Redemption_Settlement");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=51)]
        public string SoftLimit {
            get {
                return this.SoftLimitField;
            }
            set {
                if ((object.ReferenceEquals(this.SoftLimitField, value) != true)) {
                    this.SoftLimitField = value;
                    this.RaisePropertyChanged("SoftLimit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=52)]
        public string Secret_key1 {
            get {
                return this.Secret_key1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Secret_key1Field, value) != true)) {
                    this.Secret_key1Field = value;
                    this.RaisePropertyChanged("Secret_key1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=53)]
        public string Product_Name {
            get {
                return this.Product_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_NameField, value) != true)) {
                    this.Product_NameField = value;
                    this.RaisePropertyChanged("Product_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=54)]
        public int Template_Sr_No {
            get {
                return this.Template_Sr_NoField;
            }
            set {
                if ((this.Template_Sr_NoField.Equals(value) != true)) {
                    this.Template_Sr_NoField = value;
                    this.RaisePropertyChanged("Template_Sr_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=55)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=56)]
        public int Template_ID {
            get {
                return this.Template_IDField;
            }
            set {
                if ((this.Template_IDField.Equals(value) != true)) {
                    this.Template_IDField = value;
                    this.RaisePropertyChanged("Template_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=57)]
        public string Created_By {
            get {
                return this.Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.Created_ByField, value) != true)) {
                    this.Created_ByField = value;
                    this.RaisePropertyChanged("Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=58)]
        public System.DateTime Created_At {
            get {
                return this.Created_AtField;
            }
            set {
                if ((this.Created_AtField.Equals(value) != true)) {
                    this.Created_AtField = value;
                    this.RaisePropertyChanged("Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=59)]
        public int Entity_ID {
            get {
                return this.Entity_IDField;
            }
            set {
                if ((this.Entity_IDField.Equals(value) != true)) {
                    this.Entity_IDField = value;
                    this.RaisePropertyChanged("Entity_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=60)]
        public string Product_Type_To_Automate {
            get {
                return this.Product_Type_To_AutomateField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_Type_To_AutomateField, value) != true)) {
                    this.Product_Type_To_AutomateField = value;
                    this.RaisePropertyChanged("Product_Type_To_Automate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=61)]
        public decimal ThresholdAmountForNonAICustomer {
            get {
                return this.ThresholdAmountForNonAICustomerField;
            }
            set {
                if ((this.ThresholdAmountForNonAICustomerField.Equals(value) != true)) {
                    this.ThresholdAmountForNonAICustomerField = value;
                    this.RaisePropertyChanged("ThresholdAmountForNonAICustomer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=62)]
        public char Accredited_Investor_YN {
            get {
                return this.Accredited_Investor_YNField;
            }
            set {
                if ((this.Accredited_Investor_YNField.Equals(value) != true)) {
                    this.Accredited_Investor_YNField = value;
                    this.RaisePropertyChanged("Accredited_Investor_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=63)]
        public string Remarks {
            get {
                return this.RemarksField;
            }
            set {
                if ((object.ReferenceEquals(this.RemarksField, value) != true)) {
                    this.RemarksField = value;
                    this.RaisePropertyChanged("Remarks");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=64)]
        public string Hedging_Type {
            get {
                return this.Hedging_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Hedging_TypeField, value) != true)) {
                    this.Hedging_TypeField = value;
                    this.RaisePropertyChanged("Hedging_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=65)]
        public string Reference_Number {
            get {
                return this.Reference_NumberField;
            }
            set {
                if ((object.ReferenceEquals(this.Reference_NumberField, value) != true)) {
                    this.Reference_NumberField = value;
                    this.RaisePropertyChanged("Reference_Number");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=66)]
        public int Template_Instance {
            get {
                return this.Template_InstanceField;
            }
            set {
                if ((this.Template_InstanceField.Equals(value) != true)) {
                    this.Template_InstanceField = value;
                    this.RaisePropertyChanged("Template_Instance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=67)]
        public string RecepieFlag {
            get {
                return this.RecepieFlagField;
            }
            set {
                if ((object.ReferenceEquals(this.RecepieFlagField, value) != true)) {
                    this.RecepieFlagField = value;
                    this.RaisePropertyChanged("RecepieFlag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=68)]
        public string GFM_Distributors {
            get {
                return this.GFM_DistributorsField;
            }
            set {
                if ((object.ReferenceEquals(this.GFM_DistributorsField, value) != true)) {
                    this.GFM_DistributorsField = value;
                    this.RaisePropertyChanged("GFM_Distributors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=69)]
        public string Product_Catagory {
            get {
                return this.Product_CatagoryField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_CatagoryField, value) != true)) {
                    this.Product_CatagoryField = value;
                    this.RaisePropertyChanged("Product_Catagory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=70)]
        public int Note_Risk_Score {
            get {
                return this.Note_Risk_ScoreField;
            }
            set {
                if ((this.Note_Risk_ScoreField.Equals(value) != true)) {
                    this.Note_Risk_ScoreField = value;
                    this.RaisePropertyChanged("Note_Risk_Score");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=71)]
        public string Note_Asset_Class {
            get {
                return this.Note_Asset_ClassField;
            }
            set {
                if ((object.ReferenceEquals(this.Note_Asset_ClassField, value) != true)) {
                    this.Note_Asset_ClassField = value;
                    this.RaisePropertyChanged("Note_Asset_Class");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=72)]
        public string Note_Scheme_Type {
            get {
                return this.Note_Scheme_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Note_Scheme_TypeField, value) != true)) {
                    this.Note_Scheme_TypeField = value;
                    this.RaisePropertyChanged("Note_Scheme_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=73)]
        public int Link_No {
            get {
                return this.Link_NoField;
            }
            set {
                if ((this.Link_NoField.Equals(value) != true)) {
                    this.Link_NoField = value;
                    this.RaisePropertyChanged("Link_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=74)]
        public double Current_Spot {
            get {
                return this.Current_SpotField;
            }
            set {
                if ((this.Current_SpotField.Equals(value) != true)) {
                    this.Current_SpotField = value;
                    this.RaisePropertyChanged("Current_Spot");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=75)]
        public string Note_Order_Type {
            get {
                return this.Note_Order_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Note_Order_TypeField, value) != true)) {
                    this.Note_Order_TypeField = value;
                    this.RaisePropertyChanged("Note_Order_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=76)]
        public string Order_Entry_Type {
            get {
                return this.Order_Entry_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Order_Entry_TypeField, value) != true)) {
                    this.Order_Entry_TypeField = value;
                    this.RaisePropertyChanged("Order_Entry_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=77)]
        public string Asset {
            get {
                return this.AssetField;
            }
            set {
                if ((object.ReferenceEquals(this.AssetField, value) != true)) {
                    this.AssetField = value;
                    this.RaisePropertyChanged("Asset");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=78)]
        public string CreationMode {
            get {
                return this.CreationModeField;
            }
            set {
                if ((object.ReferenceEquals(this.CreationModeField, value) != true)) {
                    this.CreationModeField = value;
                    this.RaisePropertyChanged("CreationMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=79)]
        public string IP_Address {
            get {
                return this.IP_AddressField;
            }
            set {
                if ((object.ReferenceEquals(this.IP_AddressField, value) != true)) {
                    this.IP_AddressField = value;
                    this.RaisePropertyChanged("IP_Address");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=80)]
        public string EQC_Order_Type {
            get {
                return this.EQC_Order_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EQC_Order_TypeField, value) != true)) {
                    this.EQC_Order_TypeField = value;
                    this.RaisePropertyChanged("EQC_Order_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=81)]
        public System.DateTime TrancheOpenTime {
            get {
                return this.TrancheOpenTimeField;
            }
            set {
                if ((this.TrancheOpenTimeField.Equals(value) != true)) {
                    this.TrancheOpenTimeField = value;
                    this.RaisePropertyChanged("TrancheOpenTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=82)]
        public string TokenInsertionFlag {
            get {
                return this.TokenInsertionFlagField;
            }
            set {
                if ((object.ReferenceEquals(this.TokenInsertionFlagField, value) != true)) {
                    this.TokenInsertionFlagField = value;
                    this.RaisePropertyChanged("TokenInsertionFlag");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
