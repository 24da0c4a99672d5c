namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubscriptionData", Namespace="http://schemas.datacontract.org/2004/07/Pelrorio.DataContract.UCP_Subscri" +
        "ption")]
    [System.SerializableAttribute()]
    public partial class SubscriptionData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int Note_Master_IdField;
        
        private double Minimum_Investment_AmountField;
        
        private double PerUnit_Equivalent_AmountField;
        
        private double Trigger_Amount_WarningField;
        
        private string Minimum_Issue_SizeField;
        
        private string Maximum_Issue_SizeField;
        
        private double Minimum_Tolerence_AmountField;
        
        private double Maximum_Tolerence_AmountField;
        
        private long Max_Orders_Per_ProductField;
        
        private double NM_Watch_Level_TargetField;
        
        private double NM_Watch_Level_MarketField;
        
        private string Note_Product_RatingField;
        
        private System.DateTime Open_DateField;
        
        private System.DateTime Close_DateField;
        
        private double Participation_RateField;
        
        private string ISINField;
        
        private string Restructured_YNField;
        
        private string Transferable_YN_FlagField;
        
        private string IssuerField;
        
        private string AssetClassField;
        
        private string GuarantorField;
        
        private double Minimum_Subsequent_AmountField;
        
        private double Capital_Guaranteed_AmountField;
        
        private double Capital_Protected_PCField;
        
        private double Indicative_Participation_RateField;
        
        private double Actual_Participation_RateField;
        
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
        
        private string Product_typeField;
        
        private string product_catagoryField;
        
        private string Flow_YNField;
        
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
        public double Minimum_Investment_Amount {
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
        public double PerUnit_Equivalent_Amount {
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
        public double Trigger_Amount_Warning {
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
        public double Minimum_Tolerence_Amount {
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
        public double Maximum_Tolerence_Amount {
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
        public double NM_Watch_Level_Target {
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
        public double NM_Watch_Level_Market {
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
        public double Participation_Rate {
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
        public double Minimum_Subsequent_Amount {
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
        public double Capital_Guaranteed_Amount {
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
        public double Capital_Protected_PC {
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
        public double Indicative_Participation_Rate {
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
        public double Actual_Participation_Rate {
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
        public string Product_type {
            get {
                return this.Product_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_typeField, value) != true)) {
                    this.Product_typeField = value;
                    this.RaisePropertyChanged("Product_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=54)]
        public string product_catagory {
            get {
                return this.product_catagoryField;
            }
            set {
                if ((object.ReferenceEquals(this.product_catagoryField, value) != true)) {
                    this.product_catagoryField = value;
                    this.RaisePropertyChanged("product_catagory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=55)]
        public string Flow_YN {
            get {
                return this.Flow_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Flow_YNField, value) != true)) {
                    this.Flow_YNField = value;
                    this.RaisePropertyChanged("Flow_YN");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PackageSchedule", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class PackageSchedule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int UPS_RM_IDField;
        
        private int UPS_PeriodField;
        
        private System.DateTime UPS_Period_Start_DateField;
        
        private System.DateTime UPS_Period_End_DateField;
        
        private System.DateTime UPS_Settlement_DateField;
        
        private int UPS_No_business_DaysField;
        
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
        public int UPS_RM_ID {
            get {
                return this.UPS_RM_IDField;
            }
            set {
                if ((this.UPS_RM_IDField.Equals(value) != true)) {
                    this.UPS_RM_IDField = value;
                    this.RaisePropertyChanged("UPS_RM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int UPS_Period {
            get {
                return this.UPS_PeriodField;
            }
            set {
                if ((this.UPS_PeriodField.Equals(value) != true)) {
                    this.UPS_PeriodField = value;
                    this.RaisePropertyChanged("UPS_Period");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.DateTime UPS_Period_Start_Date {
            get {
                return this.UPS_Period_Start_DateField;
            }
            set {
                if ((this.UPS_Period_Start_DateField.Equals(value) != true)) {
                    this.UPS_Period_Start_DateField = value;
                    this.RaisePropertyChanged("UPS_Period_Start_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime UPS_Period_End_Date {
            get {
                return this.UPS_Period_End_DateField;
            }
            set {
                if ((this.UPS_Period_End_DateField.Equals(value) != true)) {
                    this.UPS_Period_End_DateField = value;
                    this.RaisePropertyChanged("UPS_Period_End_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.DateTime UPS_Settlement_Date {
            get {
                return this.UPS_Settlement_DateField;
            }
            set {
                if ((this.UPS_Settlement_DateField.Equals(value) != true)) {
                    this.UPS_Settlement_DateField = value;
                    this.RaisePropertyChanged("UPS_Settlement_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int UPS_No_business_Days {
            get {
                return this.UPS_No_business_DaysField;
            }
            set {
                if ((this.UPS_No_business_DaysField.Equals(value) != true)) {
                    this.UPS_No_business_DaysField = value;
                    this.RaisePropertyChanged("UPS_No_business_Days");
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
