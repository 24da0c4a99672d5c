namespace PelroRio.Services.ContractTypes {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class Ralvotia_NoteCcy_DC {
        
        private string aD_NDF_YNField;
        
        private string activationFlagField;
        
        private string actual_CcyField;
        
        private string advisoryFlag_YNField;
        
        private string alternateAssetNameField;
        
        private string alternateDenominationCurrencyField;
        
        private string alternateIdentifierAliasField;
        
        private string alternateIdentifierAmountField;
        
        private string alternateIdentifierNumericField;
        
        private string alternateLongNameField;
        
        private string assetExemptionField;
        
        private string asset_groupField;
        
        private string bloomberg_CodeField;
        
        private string business_SectorField;
        
        private string cD_NDF_YNField;
        
        private string cmField;
        
        private string categoryGroupField;
        
        private string categoryRiskField;
        
        private string codeField;
        
        private string decimalAmountField;
        
        private string decimalRateField;
        
        private string defaultNotionalField;
        
        private string displayColorField;
        
        private string displayPriorityField;
        
        private string economic_SectorField;
        
        private string equity_Asset_ClassField;
        
        private string equity_Risk_ScoreField;
        
        private string external_Currency_CodeField;
        
        private string fixedHolidayFridayField;
        
        private string fixedHolidayMondayField;
        
        private string fixedHolidaySaturdayField;
        
        private string fixedHolidaySundayField;
        
        private string fixedHolidayThursdayField;
        
        private string fixedHolidayTuesdayField;
        
        private string fixedHolidayWednesdayField;
        
        private string geoCityField;
        
        private string geoCountryField;
        
        private string geoRegionField;
        
        private string idField;
        
        private string imField;
        
        private string iSIN_codeField;
        
        private string industryField;
        
        private string interest_typeField;
        
        private string logoField;
        
        private string longNameField;
        
        private string lotSizeField;
        
        private string mmField;
        
        private string misc1Field;
        
        private string misc2Field;
        
        private string misc3Field;
        
        private string nEWLY_Listed_YNField;
        
        private string quotationOrderField;
        
        private string quoteTypeField;
        
        private string quotedAgainstField;
        
        private string rateInterpolationBasisField;
        
        private string remarkField;
        
        private string restrictedField;
        
        private string riskFXVolField;
        
        private string riskIRVolField;
        
        private string settlementCutoffField;
        
        private string settlementModeField;
        
        private string settlementRealTimeField;
        
        private string suspended_AtField;
        
        private string suspended_ByField;
        
        private string suspension_YNField;
        
        private string tenor_CodeField;
        
        private string typeAssetField;
        
        private string typeMarketField;
        
        private string underlying_Risk_RatingField;
        
        private string unitField;
        
        private string updated_AtField;
        
        private string updated_ByField;
        
        private string yC_RateFeedDownTimeThresholdField;
        
        private string yearBasisLongTermField;
        
        private string yearBasisShortTermField;
        
        private string company_descriptionField;
        
        private string draft_Suspended_AtField;
        
        private string draft_Suspended_ByField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AD_NDF_YN {
            get {
                return this.aD_NDF_YNField;
            }
            set {
                this.aD_NDF_YNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ActivationFlag {
            get {
                return this.activationFlagField;
            }
            set {
                this.activationFlagField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Actual_Ccy {
            get {
                return this.actual_CcyField;
            }
            set {
                this.actual_CcyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AdvisoryFlag_YN {
            get {
                return this.advisoryFlag_YNField;
            }
            set {
                this.advisoryFlag_YNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlternateAssetName {
            get {
                return this.alternateAssetNameField;
            }
            set {
                this.alternateAssetNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlternateDenominationCurrency {
            get {
                return this.alternateDenominationCurrencyField;
            }
            set {
                this.alternateDenominationCurrencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlternateIdentifierAlias {
            get {
                return this.alternateIdentifierAliasField;
            }
            set {
                this.alternateIdentifierAliasField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlternateIdentifierAmount {
            get {
                return this.alternateIdentifierAmountField;
            }
            set {
                this.alternateIdentifierAmountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlternateIdentifierNumeric {
            get {
                return this.alternateIdentifierNumericField;
            }
            set {
                this.alternateIdentifierNumericField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlternateLongName {
            get {
                return this.alternateLongNameField;
            }
            set {
                this.alternateLongNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AssetExemption {
            get {
                return this.assetExemptionField;
            }
            set {
                this.assetExemptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Asset_group {
            get {
                return this.asset_groupField;
            }
            set {
                this.asset_groupField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Bloomberg_Code {
            get {
                return this.bloomberg_CodeField;
            }
            set {
                this.bloomberg_CodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Business_Sector {
            get {
                return this.business_SectorField;
            }
            set {
                this.business_SectorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CD_NDF_YN {
            get {
                return this.cD_NDF_YNField;
            }
            set {
                this.cD_NDF_YNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CM {
            get {
                return this.cmField;
            }
            set {
                this.cmField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CategoryGroup {
            get {
                return this.categoryGroupField;
            }
            set {
                this.categoryGroupField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CategoryRisk {
            get {
                return this.categoryRiskField;
            }
            set {
                this.categoryRiskField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DecimalAmount {
            get {
                return this.decimalAmountField;
            }
            set {
                this.decimalAmountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DecimalRate {
            get {
                return this.decimalRateField;
            }
            set {
                this.decimalRateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DefaultNotional {
            get {
                return this.defaultNotionalField;
            }
            set {
                this.defaultNotionalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DisplayColor {
            get {
                return this.displayColorField;
            }
            set {
                this.displayColorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DisplayPriority {
            get {
                return this.displayPriorityField;
            }
            set {
                this.displayPriorityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Economic_Sector {
            get {
                return this.economic_SectorField;
            }
            set {
                this.economic_SectorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Equity_Asset_Class {
            get {
                return this.equity_Asset_ClassField;
            }
            set {
                this.equity_Asset_ClassField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Equity_Risk_Score {
            get {
                return this.equity_Risk_ScoreField;
            }
            set {
                this.equity_Risk_ScoreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string External_Currency_Code {
            get {
                return this.external_Currency_CodeField;
            }
            set {
                this.external_Currency_CodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FixedHolidayFriday {
            get {
                return this.fixedHolidayFridayField;
            }
            set {
                this.fixedHolidayFridayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FixedHolidayMonday {
            get {
                return this.fixedHolidayMondayField;
            }
            set {
                this.fixedHolidayMondayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FixedHolidaySaturday {
            get {
                return this.fixedHolidaySaturdayField;
            }
            set {
                this.fixedHolidaySaturdayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FixedHolidaySunday {
            get {
                return this.fixedHolidaySundayField;
            }
            set {
                this.fixedHolidaySundayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FixedHolidayThursday {
            get {
                return this.fixedHolidayThursdayField;
            }
            set {
                this.fixedHolidayThursdayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FixedHolidayTuesday {
            get {
                return this.fixedHolidayTuesdayField;
            }
            set {
                this.fixedHolidayTuesdayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FixedHolidayWednesday {
            get {
                return this.fixedHolidayWednesdayField;
            }
            set {
                this.fixedHolidayWednesdayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GeoCity {
            get {
                return this.geoCityField;
            }
            set {
                this.geoCityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GeoCountry {
            get {
                return this.geoCountryField;
            }
            set {
                this.geoCountryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GeoRegion {
            get {
                return this.geoRegionField;
            }
            set {
                this.geoRegionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IM {
            get {
                return this.imField;
            }
            set {
                this.imField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ISIN_code {
            get {
                return this.iSIN_codeField;
            }
            set {
                this.iSIN_codeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Industry {
            get {
                return this.industryField;
            }
            set {
                this.industryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Interest_type {
            get {
                return this.interest_typeField;
            }
            set {
                this.interest_typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Logo {
            get {
                return this.logoField;
            }
            set {
                this.logoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LongName {
            get {
                return this.longNameField;
            }
            set {
                this.longNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LotSize {
            get {
                return this.lotSizeField;
            }
            set {
                this.lotSizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MM {
            get {
                return this.mmField;
            }
            set {
                this.mmField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc1 {
            get {
                return this.misc1Field;
            }
            set {
                this.misc1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc2 {
            get {
                return this.misc2Field;
            }
            set {
                this.misc2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc3 {
            get {
                return this.misc3Field;
            }
            set {
                this.misc3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NEWLY_Listed_YN {
            get {
                return this.nEWLY_Listed_YNField;
            }
            set {
                this.nEWLY_Listed_YNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuotationOrder {
            get {
                return this.quotationOrderField;
            }
            set {
                this.quotationOrderField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteType {
            get {
                return this.quoteTypeField;
            }
            set {
                this.quoteTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuotedAgainst {
            get {
                return this.quotedAgainstField;
            }
            set {
                this.quotedAgainstField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RateInterpolationBasis {
            get {
                return this.rateInterpolationBasisField;
            }
            set {
                this.rateInterpolationBasisField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Remark {
            get {
                return this.remarkField;
            }
            set {
                this.remarkField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Restricted {
            get {
                return this.restrictedField;
            }
            set {
                this.restrictedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RiskFXVol {
            get {
                return this.riskFXVolField;
            }
            set {
                this.riskFXVolField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RiskIRVol {
            get {
                return this.riskIRVolField;
            }
            set {
                this.riskIRVolField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlementCutoff {
            get {
                return this.settlementCutoffField;
            }
            set {
                this.settlementCutoffField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlementMode {
            get {
                return this.settlementModeField;
            }
            set {
                this.settlementModeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlementRealTime {
            get {
                return this.settlementRealTimeField;
            }
            set {
                this.settlementRealTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Suspended_At {
            get {
                return this.suspended_AtField;
            }
            set {
                this.suspended_AtField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Suspended_By {
            get {
                return this.suspended_ByField;
            }
            set {
                this.suspended_ByField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Suspension_YN {
            get {
                return this.suspension_YNField;
            }
            set {
                this.suspension_YNField = value;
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
        public string TypeAsset {
            get {
                return this.typeAssetField;
            }
            set {
                this.typeAssetField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TypeMarket {
            get {
                return this.typeMarketField;
            }
            set {
                this.typeMarketField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying_Risk_Rating {
            get {
                return this.underlying_Risk_RatingField;
            }
            set {
                this.underlying_Risk_RatingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Updated_At {
            get {
                return this.updated_AtField;
            }
            set {
                this.updated_AtField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Updated_By {
            get {
                return this.updated_ByField;
            }
            set {
                this.updated_ByField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string YC_RateFeedDownTimeThreshold {
            get {
                return this.yC_RateFeedDownTimeThresholdField;
            }
            set {
                this.yC_RateFeedDownTimeThresholdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string YearBasisLongTerm {
            get {
                return this.yearBasisLongTermField;
            }
            set {
                this.yearBasisLongTermField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string YearBasisShortTerm {
            get {
                return this.yearBasisShortTermField;
            }
            set {
                this.yearBasisShortTermField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string company_description {
            get {
                return this.company_descriptionField;
            }
            set {
                this.company_descriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string draft_Suspended_At {
            get {
                return this.draft_Suspended_AtField;
            }
            set {
                this.draft_Suspended_AtField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string draft_Suspended_By {
            get {
                return this.draft_Suspended_ByField;
            }
            set {
                this.draft_Suspended_ByField = value;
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
    public class Get_Ralvotia_Order_History {
        
        private string strTemplateNameField;
        
        private string strSchemeNameField;
        
        private string strUserNameField;
        
        private string strTradeDateField;
        
        private string strRowCountField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTemplateName {
            get {
                return this.strTemplateNameField;
            }
            set {
                this.strTemplateNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strSchemeName {
            get {
                return this.strSchemeNameField;
            }
            set {
                this.strSchemeNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strUserName {
            get {
                return this.strUserNameField;
            }
            set {
                this.strUserNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTradeDate {
            get {
                return this.strTradeDateField;
            }
            set {
                this.strTradeDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRowCount {
            get {
                return this.strRowCountField;
            }
            set {
                this.strRowCountField = value;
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
    public class Get_Ralvotia_Order_HistoryResponse {
        
        private Ralvotia_Order_History_DC[] get_Ralvotia_Order_HistoryResultField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public Ralvotia_Order_History_DC[] Get_Ralvotia_Order_HistoryResult {
            get {
                return this.get_Ralvotia_Order_HistoryResultField;
            }
            set {
                this.get_Ralvotia_Order_HistoryResultField = value;
            }
        }
    }
}
