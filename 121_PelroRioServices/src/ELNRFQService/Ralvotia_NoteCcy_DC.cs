namespace PelroRio.Services.ELNRFQService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Ralvotia_NoteCcy_DC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.SerializableAttribute()]
    internal class Ralvotia_NoteCcy_DC : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string AD_NDF_YNField;
        
        private string ActivationFlagField;
        
        private string Actual_CcyField;
        
        private string AdvisoryFlag_YNField;
        
        private string AlternateAssetNameField;
        
        private string AlternateDenominationCurrencyField;
        
        private string AlternateIdentifierAliasField;
        
        private string AlternateIdentifierAmountField;
        
        private string AlternateIdentifierNumericField;
        
        private string AlternateLongNameField;
        
        private string AssetExemptionField;
        
        private string Asset_groupField;
        
        private string Bloomberg_CodeField;
        
        private string Business_SectorField;
        
        private string CD_NDF_YNField;
        
        private string CMField;
        
        private string CategoryGroupField;
        
        private string CategoryRiskField;
        
        private string CodeField;
        
        private string DecimalAmountField;
        
        private string DecimalRateField;
        
        private string DefaultNotionalField;
        
        private string DisplayColorField;
        
        private string DisplayPriorityField;
        
        private string Economic_SectorField;
        
        private string Equity_Asset_ClassField;
        
        private string Equity_Risk_ScoreField;
        
        private string External_Currency_CodeField;
        
        private string FixedHolidayFridayField;
        
        private string FixedHolidayMondayField;
        
        private string FixedHolidaySaturdayField;
        
        private string FixedHolidaySundayField;
        
        private string FixedHolidayThursdayField;
        
        private string FixedHolidayTuesdayField;
        
        private string FixedHolidayWednesdayField;
        
        private string GeoCityField;
        
        private string GeoCountryField;
        
        private string GeoRegionField;
        
        private string IDField;
        
        private string IMField;
        
        private string ISIN_codeField;
        
        private string IndustryField;
        
        private string Interest_typeField;
        
        private string LogoField;
        
        private string LongNameField;
        
        private string LotSizeField;
        
        private string MMField;
        
        private string Misc1Field;
        
        private string Misc2Field;
        
        private string Misc3Field;
        
        private string NEWLY_Listed_YNField;
        
        private string QuotationOrderField;
        
        private string QuoteTypeField;
        
        private string QuotedAgainstField;
        
        private string RateInterpolationBasisField;
        
        private string RemarkField;
        
        private string RestrictedField;
        
        private string RiskFXVolField;
        
        private string RiskIRVolField;
        
        private string SettlementCutoffField;
        
        private string SettlementModeField;
        
        private string SettlementRealTimeField;
        
        private string Suspended_AtField;
        
        private string Suspended_ByField;
        
        private string Suspension_YNField;
        
        private string Tenor_CodeField;
        
        private string TypeAssetField;
        
        private string TypeMarketField;
        
        private string Underlying_Risk_RatingField;
        
        private string UnitField;
        
        private string Updated_AtField;
        
        private string Updated_ByField;
        
        private string YC_RateFeedDownTimeThresholdField;
        
        private string YearBasisLongTermField;
        
        private string YearBasisShortTermField;
        
        private string company_descriptionField;
        
        private string draft_Suspended_AtField;
        
        private string draft_Suspended_ByField;
        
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
        internal string AD_NDF_YN {
            get {
                return this.AD_NDF_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.AD_NDF_YNField, value) != true)) {
                    this.AD_NDF_YNField = value;
                    this.RaisePropertyChanged("AD_NDF_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string ActivationFlag {
            get {
                return this.ActivationFlagField;
            }
            set {
                if ((object.ReferenceEquals(this.ActivationFlagField, value) != true)) {
                    this.ActivationFlagField = value;
                    this.RaisePropertyChanged("ActivationFlag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Actual_Ccy {
            get {
                return this.Actual_CcyField;
            }
            set {
                if ((object.ReferenceEquals(this.Actual_CcyField, value) != true)) {
                    this.Actual_CcyField = value;
                    this.RaisePropertyChanged("Actual_Ccy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string AdvisoryFlag_YN {
            get {
                return this.AdvisoryFlag_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.AdvisoryFlag_YNField, value) != true)) {
                    this.AdvisoryFlag_YNField = value;
                    this.RaisePropertyChanged("AdvisoryFlag_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string AlternateAssetName {
            get {
                return this.AlternateAssetNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AlternateAssetNameField, value) != true)) {
                    this.AlternateAssetNameField = value;
                    this.RaisePropertyChanged("AlternateAssetName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string AlternateDenominationCurrency {
            get {
                return this.AlternateDenominationCurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.AlternateDenominationCurrencyField, value) != true)) {
                    this.AlternateDenominationCurrencyField = value;
                    this.RaisePropertyChanged("AlternateDenominationCurrency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string AlternateIdentifierAlias {
            get {
                return this.AlternateIdentifierAliasField;
            }
            set {
                if ((object.ReferenceEquals(this.AlternateIdentifierAliasField, value) != true)) {
                    this.AlternateIdentifierAliasField = value;
                    this.RaisePropertyChanged("AlternateIdentifierAlias");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string AlternateIdentifierAmount {
            get {
                return this.AlternateIdentifierAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.AlternateIdentifierAmountField, value) != true)) {
                    this.AlternateIdentifierAmountField = value;
                    this.RaisePropertyChanged("AlternateIdentifierAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string AlternateIdentifierNumeric {
            get {
                return this.AlternateIdentifierNumericField;
            }
            set {
                if ((object.ReferenceEquals(this.AlternateIdentifierNumericField, value) != true)) {
                    this.AlternateIdentifierNumericField = value;
                    this.RaisePropertyChanged("AlternateIdentifierNumeric");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string AlternateLongName {
            get {
                return this.AlternateLongNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AlternateLongNameField, value) != true)) {
                    this.AlternateLongNameField = value;
                    this.RaisePropertyChanged("AlternateLongName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string AssetExemption {
            get {
                return this.AssetExemptionField;
            }
            set {
                if ((object.ReferenceEquals(this.AssetExemptionField, value) != true)) {
                    this.AssetExemptionField = value;
                    this.RaisePropertyChanged("AssetExemption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Asset_group {
            get {
                return this.Asset_groupField;
            }
            set {
                if ((object.ReferenceEquals(this.Asset_groupField, value) != true)) {
                    this.Asset_groupField = value;
                    this.RaisePropertyChanged("Asset_group");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Bloomberg_Code {
            get {
                return this.Bloomberg_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Bloomberg_CodeField, value) != true)) {
                    this.Bloomberg_CodeField = value;
                    this.RaisePropertyChanged("Bloomberg_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Business_Sector {
            get {
                return this.Business_SectorField;
            }
            set {
                if ((object.ReferenceEquals(this.Business_SectorField, value) != true)) {
                    this.Business_SectorField = value;
                    this.RaisePropertyChanged("Business_Sector");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string CD_NDF_YN {
            get {
                return this.CD_NDF_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.CD_NDF_YNField, value) != true)) {
                    this.CD_NDF_YNField = value;
                    this.RaisePropertyChanged("CD_NDF_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string CM {
            get {
                return this.CMField;
            }
            set {
                if ((object.ReferenceEquals(this.CMField, value) != true)) {
                    this.CMField = value;
                    this.RaisePropertyChanged("CM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string CategoryGroup {
            get {
                return this.CategoryGroupField;
            }
            set {
                if ((object.ReferenceEquals(this.CategoryGroupField, value) != true)) {
                    this.CategoryGroupField = value;
                    this.RaisePropertyChanged("CategoryGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string CategoryRisk {
            get {
                return this.CategoryRiskField;
            }
            set {
                if ((object.ReferenceEquals(this.CategoryRiskField, value) != true)) {
                    this.CategoryRiskField = value;
                    this.RaisePropertyChanged("CategoryRisk");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string DecimalAmount {
            get {
                return this.DecimalAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.DecimalAmountField, value) != true)) {
                    this.DecimalAmountField = value;
                    this.RaisePropertyChanged("DecimalAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string DecimalRate {
            get {
                return this.DecimalRateField;
            }
            set {
                if ((object.ReferenceEquals(this.DecimalRateField, value) != true)) {
                    this.DecimalRateField = value;
                    this.RaisePropertyChanged("DecimalRate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string DefaultNotional {
            get {
                return this.DefaultNotionalField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultNotionalField, value) != true)) {
                    this.DefaultNotionalField = value;
                    this.RaisePropertyChanged("DefaultNotional");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string DisplayColor {
            get {
                return this.DisplayColorField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayColorField, value) != true)) {
                    this.DisplayColorField = value;
                    this.RaisePropertyChanged("DisplayColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string DisplayPriority {
            get {
                return this.DisplayPriorityField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayPriorityField, value) != true)) {
                    this.DisplayPriorityField = value;
                    this.RaisePropertyChanged("DisplayPriority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Economic_Sector {
            get {
                return this.Economic_SectorField;
            }
            set {
                if ((object.ReferenceEquals(this.Economic_SectorField, value) != true)) {
                    this.Economic_SectorField = value;
                    this.RaisePropertyChanged("Economic_Sector");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Equity_Asset_Class {
            get {
                return this.Equity_Asset_ClassField;
            }
            set {
                if ((object.ReferenceEquals(this.Equity_Asset_ClassField, value) != true)) {
                    this.Equity_Asset_ClassField = value;
                    this.RaisePropertyChanged("Equity_Asset_Class");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Equity_Risk_Score {
            get {
                return this.Equity_Risk_ScoreField;
            }
            set {
                if ((object.ReferenceEquals(this.Equity_Risk_ScoreField, value) != true)) {
                    this.Equity_Risk_ScoreField = value;
                    this.RaisePropertyChanged("Equity_Risk_Score");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string External_Currency_Code {
            get {
                return this.External_Currency_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.External_Currency_CodeField, value) != true)) {
                    this.External_Currency_CodeField = value;
                    this.RaisePropertyChanged("External_Currency_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string FixedHolidayFriday {
            get {
                return this.FixedHolidayFridayField;
            }
            set {
                if ((object.ReferenceEquals(this.FixedHolidayFridayField, value) != true)) {
                    this.FixedHolidayFridayField = value;
                    this.RaisePropertyChanged("FixedHolidayFriday");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string FixedHolidayMonday {
            get {
                return this.FixedHolidayMondayField;
            }
            set {
                if ((object.ReferenceEquals(this.FixedHolidayMondayField, value) != true)) {
                    this.FixedHolidayMondayField = value;
                    this.RaisePropertyChanged("FixedHolidayMonday");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string FixedHolidaySaturday {
            get {
                return this.FixedHolidaySaturdayField;
            }
            set {
                if ((object.ReferenceEquals(this.FixedHolidaySaturdayField, value) != true)) {
                    this.FixedHolidaySaturdayField = value;
                    this.RaisePropertyChanged("FixedHolidaySaturday");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string FixedHolidaySunday {
            get {
                return this.FixedHolidaySundayField;
            }
            set {
                if ((object.ReferenceEquals(this.FixedHolidaySundayField, value) != true)) {
                    this.FixedHolidaySundayField = value;
                    this.RaisePropertyChanged("FixedHolidaySunday");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string FixedHolidayThursday {
            get {
                return this.FixedHolidayThursdayField;
            }
            set {
                if ((object.ReferenceEquals(this.FixedHolidayThursdayField, value) != true)) {
                    this.FixedHolidayThursdayField = value;
                    this.RaisePropertyChanged("FixedHolidayThursday");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string FixedHolidayTuesday {
            get {
                return this.FixedHolidayTuesdayField;
            }
            set {
                if ((object.ReferenceEquals(this.FixedHolidayTuesdayField, value) != true)) {
                    this.FixedHolidayTuesdayField = value;
                    this.RaisePropertyChanged("FixedHolidayTuesday");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string FixedHolidayWednesday {
            get {
                return this.FixedHolidayWednesdayField;
            }
            set {
                if ((object.ReferenceEquals(this.FixedHolidayWednesdayField, value) != true)) {
                    this.FixedHolidayWednesdayField = value;
                    this.RaisePropertyChanged("FixedHolidayWednesday");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string GeoCity {
            get {
                return this.GeoCityField;
            }
            set {
                if ((object.ReferenceEquals(this.GeoCityField, value) != true)) {
                    this.GeoCityField = value;
                    this.RaisePropertyChanged("GeoCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string GeoCountry {
            get {
                return this.GeoCountryField;
            }
            set {
                if ((object.ReferenceEquals(this.GeoCountryField, value) != true)) {
                    this.GeoCountryField = value;
                    this.RaisePropertyChanged("GeoCountry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string GeoRegion {
            get {
                return this.GeoRegionField;
            }
            set {
                if ((object.ReferenceEquals(this.GeoRegionField, value) != true)) {
                    this.GeoRegionField = value;
                    this.RaisePropertyChanged("GeoRegion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string ID {
            get {
                return this.IDField;
            }
            set {
                if ((object.ReferenceEquals(this.IDField, value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string IM {
            get {
                return this.IMField;
            }
            set {
                if ((object.ReferenceEquals(this.IMField, value) != true)) {
                    this.IMField = value;
                    this.RaisePropertyChanged("IM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string ISIN_code {
            get {
                return this.ISIN_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.ISIN_codeField, value) != true)) {
                    this.ISIN_codeField = value;
                    this.RaisePropertyChanged("ISIN_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Industry {
            get {
                return this.IndustryField;
            }
            set {
                if ((object.ReferenceEquals(this.IndustryField, value) != true)) {
                    this.IndustryField = value;
                    this.RaisePropertyChanged("Industry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Interest_type {
            get {
                return this.Interest_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.Interest_typeField, value) != true)) {
                    this.Interest_typeField = value;
                    this.RaisePropertyChanged("Interest_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Logo {
            get {
                return this.LogoField;
            }
            set {
                if ((object.ReferenceEquals(this.LogoField, value) != true)) {
                    this.LogoField = value;
                    this.RaisePropertyChanged("Logo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string LongName {
            get {
                return this.LongNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LongNameField, value) != true)) {
                    this.LongNameField = value;
                    this.RaisePropertyChanged("LongName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string LotSize {
            get {
                return this.LotSizeField;
            }
            set {
                if ((object.ReferenceEquals(this.LotSizeField, value) != true)) {
                    this.LotSizeField = value;
                    this.RaisePropertyChanged("LotSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string MM {
            get {
                return this.MMField;
            }
            set {
                if ((object.ReferenceEquals(this.MMField, value) != true)) {
                    this.MMField = value;
                    this.RaisePropertyChanged("MM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Misc1 {
            get {
                return this.Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Misc1Field, value) != true)) {
                    this.Misc1Field = value;
                    this.RaisePropertyChanged("Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Misc2 {
            get {
                return this.Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Misc2Field, value) != true)) {
                    this.Misc2Field = value;
                    this.RaisePropertyChanged("Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Misc3 {
            get {
                return this.Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Misc3Field, value) != true)) {
                    this.Misc3Field = value;
                    this.RaisePropertyChanged("Misc3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string NEWLY_Listed_YN {
            get {
                return this.NEWLY_Listed_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.NEWLY_Listed_YNField, value) != true)) {
                    this.NEWLY_Listed_YNField = value;
                    this.RaisePropertyChanged("NEWLY_Listed_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string QuotationOrder {
            get {
                return this.QuotationOrderField;
            }
            set {
                if ((object.ReferenceEquals(this.QuotationOrderField, value) != true)) {
                    this.QuotationOrderField = value;
                    this.RaisePropertyChanged("QuotationOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string QuoteType {
            get {
                return this.QuoteTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.QuoteTypeField, value) != true)) {
                    this.QuoteTypeField = value;
                    this.RaisePropertyChanged("QuoteType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string QuotedAgainst {
            get {
                return this.QuotedAgainstField;
            }
            set {
                if ((object.ReferenceEquals(this.QuotedAgainstField, value) != true)) {
                    this.QuotedAgainstField = value;
                    this.RaisePropertyChanged("QuotedAgainst");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string RateInterpolationBasis {
            get {
                return this.RateInterpolationBasisField;
            }
            set {
                if ((object.ReferenceEquals(this.RateInterpolationBasisField, value) != true)) {
                    this.RateInterpolationBasisField = value;
                    this.RaisePropertyChanged("RateInterpolationBasis");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Remark {
            get {
                return this.RemarkField;
            }
            set {
                if ((object.ReferenceEquals(this.RemarkField, value) != true)) {
                    this.RemarkField = value;
                    this.RaisePropertyChanged("Remark");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Restricted {
            get {
                return this.RestrictedField;
            }
            set {
                if ((object.ReferenceEquals(this.RestrictedField, value) != true)) {
                    this.RestrictedField = value;
                    this.RaisePropertyChanged("Restricted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string RiskFXVol {
            get {
                return this.RiskFXVolField;
            }
            set {
                if ((object.ReferenceEquals(this.RiskFXVolField, value) != true)) {
                    this.RiskFXVolField = value;
                    this.RaisePropertyChanged("RiskFXVol");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string RiskIRVol {
            get {
                return this.RiskIRVolField;
            }
            set {
                if ((object.ReferenceEquals(this.RiskIRVolField, value) != true)) {
                    this.RiskIRVolField = value;
                    this.RaisePropertyChanged("RiskIRVol");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string SettlementCutoff {
            get {
                return this.SettlementCutoffField;
            }
            set {
                if ((object.ReferenceEquals(this.SettlementCutoffField, value) != true)) {
                    this.SettlementCutoffField = value;
                    this.RaisePropertyChanged("SettlementCutoff");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string SettlementMode {
            get {
                return this.SettlementModeField;
            }
            set {
                if ((object.ReferenceEquals(this.SettlementModeField, value) != true)) {
                    this.SettlementModeField = value;
                    this.RaisePropertyChanged("SettlementMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string SettlementRealTime {
            get {
                return this.SettlementRealTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.SettlementRealTimeField, value) != true)) {
                    this.SettlementRealTimeField = value;
                    this.RaisePropertyChanged("SettlementRealTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Suspended_At {
            get {
                return this.Suspended_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.Suspended_AtField, value) != true)) {
                    this.Suspended_AtField = value;
                    this.RaisePropertyChanged("Suspended_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Suspended_By {
            get {
                return this.Suspended_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.Suspended_ByField, value) != true)) {
                    this.Suspended_ByField = value;
                    this.RaisePropertyChanged("Suspended_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Suspension_YN {
            get {
                return this.Suspension_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Suspension_YNField, value) != true)) {
                    this.Suspension_YNField = value;
                    this.RaisePropertyChanged("Suspension_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Tenor_Code {
            get {
                return this.Tenor_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Tenor_CodeField, value) != true)) {
                    this.Tenor_CodeField = value;
                    this.RaisePropertyChanged("Tenor_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string TypeAsset {
            get {
                return this.TypeAssetField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeAssetField, value) != true)) {
                    this.TypeAssetField = value;
                    this.RaisePropertyChanged("TypeAsset");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string TypeMarket {
            get {
                return this.TypeMarketField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeMarketField, value) != true)) {
                    this.TypeMarketField = value;
                    this.RaisePropertyChanged("TypeMarket");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Underlying_Risk_Rating {
            get {
                return this.Underlying_Risk_RatingField;
            }
            set {
                if ((object.ReferenceEquals(this.Underlying_Risk_RatingField, value) != true)) {
                    this.Underlying_Risk_RatingField = value;
                    this.RaisePropertyChanged("Underlying_Risk_Rating");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Unit {
            get {
                return this.UnitField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitField, value) != true)) {
                    this.UnitField = value;
                    this.RaisePropertyChanged("Unit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Updated_At {
            get {
                return this.Updated_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.Updated_AtField, value) != true)) {
                    this.Updated_AtField = value;
                    this.RaisePropertyChanged("Updated_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string Updated_By {
            get {
                return this.Updated_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.Updated_ByField, value) != true)) {
                    this.Updated_ByField = value;
                    this.RaisePropertyChanged("Updated_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string YC_RateFeedDownTimeThreshold {
            get {
                return this.YC_RateFeedDownTimeThresholdField;
            }
            set {
                if ((object.ReferenceEquals(this.YC_RateFeedDownTimeThresholdField, value) != true)) {
                    this.YC_RateFeedDownTimeThresholdField = value;
                    this.RaisePropertyChanged("YC_RateFeedDownTimeThreshold");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string YearBasisLongTerm {
            get {
                return this.YearBasisLongTermField;
            }
            set {
                if ((object.ReferenceEquals(this.YearBasisLongTermField, value) != true)) {
                    this.YearBasisLongTermField = value;
                    this.RaisePropertyChanged("YearBasisLongTerm");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string YearBasisShortTerm {
            get {
                return this.YearBasisShortTermField;
            }
            set {
                if ((object.ReferenceEquals(this.YearBasisShortTermField, value) != true)) {
                    this.YearBasisShortTermField = value;
                    this.RaisePropertyChanged("YearBasisShortTerm");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string company_description {
            get {
                return this.company_descriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.company_descriptionField, value) != true)) {
                    this.company_descriptionField = value;
                    this.RaisePropertyChanged("company_description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string draft_Suspended_At {
            get {
                return this.draft_Suspended_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.draft_Suspended_AtField, value) != true)) {
                    this.draft_Suspended_AtField = value;
                    this.RaisePropertyChanged("draft_Suspended_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string draft_Suspended_By {
            get {
                return this.draft_Suspended_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.draft_Suspended_ByField, value) != true)) {
                    this.draft_Suspended_ByField = value;
                    this.RaisePropertyChanged("draft_Suspended_By");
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
