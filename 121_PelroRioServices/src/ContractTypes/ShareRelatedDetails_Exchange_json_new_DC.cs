namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ShareRelatedDetails_Exchange_json_new_DC {
        
        private string actualMultiFreqEst_UpdatedAtField;
        
        private string cashAndEquiv_CcyField;
        
        private string cashAndEquiv_ValueField;
        
        private string codeField;
        
        private string composite_UpdatedAtField;
        
        private string consensus_RatingsField;
        
        private string currentMonthChange_PercField;
        
        private string currentYearChange_PercField;
        
        private string dailyBeta180DaysField;
        
        private string dailyBeta90DaysField;
        
        private string dividendYield12Month_FreqField;
        
        private string dividendYield12Month_ValueField;
        
        private string dividend_FlagField;
        
        private string dividends_UpdatedAtField;
        
        private string ePSLastFiscalYearField;
        
        private string ePSLastPeriodDateField;
        
        private string iSINField;
        
        private string intraday_UpdatedAtField;
        
        private string last1YearHigh_DateField;
        
        private string last1YearHigh_ValueField;
        
        private string last1YearLow_DateField;
        
        private string last1YearLow_ValueField;
        
        private string last20DayHistVolatility_CurrField;
        
        private string last20DayHistVolatility_HighField;
        
        private string last20DayHistVolatility_LowField;
        
        private string last250DayHistVolatility_CurrField;
        
        private string last250DayHistVolatility_HighField;
        
        private string last250DayHistVolatility_LowField;
        
        private string last365DayChange_PercField;
        
        private string last60DayHistVolatility_CurrField;
        
        private string last60DayHistVolatility_HighField;
        
        private string last60DayHistVolatility_LowField;
        
        private string latestBPSField;
        
        private string marketCapital_CcyField;
        
        private string marketCapital_ValueField;
        
        private string nextDividend_DateField;
        
        private string nextEarn_DateField;
        
        private string nextEarn_FreqField;
        
        private string pERatioField;
        
        private string previousEPSField;
        
        private string previousEarn_DateField;
        
        private string previousEarn_FreqField;
        
        private string roundLotSizeField;
        
        private string shortTech_UpdatedAtField;
        
        private string stock_DescriptionField;
        
        private string totalDebt_CcyField;
        
        private string totalDebt_ValueField;
        
        private string trailing12MFreqField;
        
        private string trailing12MPriceToBookValueRatioField;
        
        private string trailing12MPriceToEPSRatioField;
        
        private string updatedAtField;
        
        private string updatedByField;
        
        private string shares_outstandingField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ActualMultiFreqEst_UpdatedAt {
            get {
                return this.actualMultiFreqEst_UpdatedAtField;
            }
            set {
                this.actualMultiFreqEst_UpdatedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashAndEquiv_Ccy {
            get {
                return this.cashAndEquiv_CcyField;
            }
            set {
                this.cashAndEquiv_CcyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashAndEquiv_Value {
            get {
                return this.cashAndEquiv_ValueField;
            }
            set {
                this.cashAndEquiv_ValueField = value;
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
        public string Composite_UpdatedAt {
            get {
                return this.composite_UpdatedAtField;
            }
            set {
                this.composite_UpdatedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Consensus_Ratings {
            get {
                return this.consensus_RatingsField;
            }
            set {
                this.consensus_RatingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CurrentMonthChange_Perc {
            get {
                return this.currentMonthChange_PercField;
            }
            set {
                this.currentMonthChange_PercField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CurrentYearChange_Perc {
            get {
                return this.currentYearChange_PercField;
            }
            set {
                this.currentYearChange_PercField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DailyBeta180Days {
            get {
                return this.dailyBeta180DaysField;
            }
            set {
                this.dailyBeta180DaysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DailyBeta90Days {
            get {
                return this.dailyBeta90DaysField;
            }
            set {
                this.dailyBeta90DaysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DividendYield12Month_Freq {
            get {
                return this.dividendYield12Month_FreqField;
            }
            set {
                this.dividendYield12Month_FreqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DividendYield12Month_Value {
            get {
                return this.dividendYield12Month_ValueField;
            }
            set {
                this.dividendYield12Month_ValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Dividend_Flag {
            get {
                return this.dividend_FlagField;
            }
            set {
                this.dividend_FlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Dividends_UpdatedAt {
            get {
                return this.dividends_UpdatedAtField;
            }
            set {
                this.dividends_UpdatedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EPSLastFiscalYear {
            get {
                return this.ePSLastFiscalYearField;
            }
            set {
                this.ePSLastFiscalYearField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EPSLastPeriodDate {
            get {
                return this.ePSLastPeriodDateField;
            }
            set {
                this.ePSLastPeriodDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ISIN {
            get {
                return this.iSINField;
            }
            set {
                this.iSINField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Intraday_UpdatedAt {
            get {
                return this.intraday_UpdatedAtField;
            }
            set {
                this.intraday_UpdatedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last1YearHigh_Date {
            get {
                return this.last1YearHigh_DateField;
            }
            set {
                this.last1YearHigh_DateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last1YearHigh_Value {
            get {
                return this.last1YearHigh_ValueField;
            }
            set {
                this.last1YearHigh_ValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last1YearLow_Date {
            get {
                return this.last1YearLow_DateField;
            }
            set {
                this.last1YearLow_DateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last1YearLow_Value {
            get {
                return this.last1YearLow_ValueField;
            }
            set {
                this.last1YearLow_ValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last20DayHistVolatility_Curr {
            get {
                return this.last20DayHistVolatility_CurrField;
            }
            set {
                this.last20DayHistVolatility_CurrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last20DayHistVolatility_High {
            get {
                return this.last20DayHistVolatility_HighField;
            }
            set {
                this.last20DayHistVolatility_HighField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last20DayHistVolatility_Low {
            get {
                return this.last20DayHistVolatility_LowField;
            }
            set {
                this.last20DayHistVolatility_LowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last250DayHistVolatility_Curr {
            get {
                return this.last250DayHistVolatility_CurrField;
            }
            set {
                this.last250DayHistVolatility_CurrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last250DayHistVolatility_High {
            get {
                return this.last250DayHistVolatility_HighField;
            }
            set {
                this.last250DayHistVolatility_HighField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last250DayHistVolatility_Low {
            get {
                return this.last250DayHistVolatility_LowField;
            }
            set {
                this.last250DayHistVolatility_LowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last365DayChange_Perc {
            get {
                return this.last365DayChange_PercField;
            }
            set {
                this.last365DayChange_PercField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last60DayHistVolatility_Curr {
            get {
                return this.last60DayHistVolatility_CurrField;
            }
            set {
                this.last60DayHistVolatility_CurrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last60DayHistVolatility_High {
            get {
                return this.last60DayHistVolatility_HighField;
            }
            set {
                this.last60DayHistVolatility_HighField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last60DayHistVolatility_Low {
            get {
                return this.last60DayHistVolatility_LowField;
            }
            set {
                this.last60DayHistVolatility_LowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LatestBPS {
            get {
                return this.latestBPSField;
            }
            set {
                this.latestBPSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MarketCapital_Ccy {
            get {
                return this.marketCapital_CcyField;
            }
            set {
                this.marketCapital_CcyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MarketCapital_Value {
            get {
                return this.marketCapital_ValueField;
            }
            set {
                this.marketCapital_ValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NextDividend_Date {
            get {
                return this.nextDividend_DateField;
            }
            set {
                this.nextDividend_DateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NextEarn_Date {
            get {
                return this.nextEarn_DateField;
            }
            set {
                this.nextEarn_DateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NextEarn_Freq {
            get {
                return this.nextEarn_FreqField;
            }
            set {
                this.nextEarn_FreqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PERatio {
            get {
                return this.pERatioField;
            }
            set {
                this.pERatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PreviousEPS {
            get {
                return this.previousEPSField;
            }
            set {
                this.previousEPSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PreviousEarn_Date {
            get {
                return this.previousEarn_DateField;
            }
            set {
                this.previousEarn_DateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PreviousEarn_Freq {
            get {
                return this.previousEarn_FreqField;
            }
            set {
                this.previousEarn_FreqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RoundLotSize {
            get {
                return this.roundLotSizeField;
            }
            set {
                this.roundLotSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShortTech_UpdatedAt {
            get {
                return this.shortTech_UpdatedAtField;
            }
            set {
                this.shortTech_UpdatedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Stock_Description {
            get {
                return this.stock_DescriptionField;
            }
            set {
                this.stock_DescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalDebt_Ccy {
            get {
                return this.totalDebt_CcyField;
            }
            set {
                this.totalDebt_CcyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalDebt_Value {
            get {
                return this.totalDebt_ValueField;
            }
            set {
                this.totalDebt_ValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Trailing12MFreq {
            get {
                return this.trailing12MFreqField;
            }
            set {
                this.trailing12MFreqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Trailing12MPriceToBookValueRatio {
            get {
                return this.trailing12MPriceToBookValueRatioField;
            }
            set {
                this.trailing12MPriceToBookValueRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Trailing12MPriceToEPSRatio {
            get {
                return this.trailing12MPriceToEPSRatioField;
            }
            set {
                this.trailing12MPriceToEPSRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UpdatedAt {
            get {
                return this.updatedAtField;
            }
            set {
                this.updatedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UpdatedBy {
            get {
                return this.updatedByField;
            }
            set {
                this.updatedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string shares_outstanding {
            get {
                return this.shares_outstandingField;
            }
            set {
                this.shares_outstandingField = value;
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
    public partial class Get_Notional_By_Ccy
    {
        private string currencyNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CurrencyName {
            get {
                return this.currencyNameField;
            }
            set {
                this.currencyNameField = value;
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
    public partial class Notional_By_Ccy_DC {
        
        private string notionalField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Notional {
            get {
                return this.notionalField;
            }
            set {
                this.notionalField = value;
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
    public partial class Fav_exchange_name_json_DC {
        
        private string active_YNField;
        
        private string country_CodeField;
        
        private string currency_CodeField;
        
        private string display_PriorityField;
        
        private string economic_Sector_Code_DescriptionField;
        
        private string exchange_CodeField;
        
        private string exchange_DescriptionField;
        
        private string pelroRio_Exchange_CodeField;
        
        private string iSINField;
        
        private string issuer_NameField;
        
        private string market_MICField;
        
        private string rICField;
        
        private string sector_ColourField;
        
        private string sizeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Active_YN {
            get {
                return this.active_YNField;
            }
            set {
                this.active_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Country_Code {
            get {
                return this.country_CodeField;
            }
            set {
                this.country_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Currency_Code {
            get {
                return this.currency_CodeField;
            }
            set {
                this.currency_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Display_Priority {
            get {
                return this.display_PriorityField;
            }
            set {
                this.display_PriorityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Economic_Sector_Code_Description {
            get {
                return this.economic_Sector_Code_DescriptionField;
            }
            set {
                this.economic_Sector_Code_DescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Exchange_Code {
            get {
                return this.exchange_CodeField;
            }
            set {
                this.exchange_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Exchange_Description {
            get {
                return this.exchange_DescriptionField;
            }
            set {
                this.exchange_DescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PelroRio_Exchange_Code {
            get {
                return this.pelroRio_Exchange_CodeField;
            }
            set {
                this.pelroRio_Exchange_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ISIN {
            get {
                return this.iSINField;
            }
            set {
                this.iSINField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Issuer_Name {
            get {
                return this.issuer_NameField;
            }
            set {
                this.issuer_NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Market_MIC {
            get {
                return this.market_MICField;
            }
            set {
                this.market_MICField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RIC {
            get {
                return this.rICField;
            }
            set {
                this.rICField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Sector_Colour {
            get {
                return this.sector_ColourField;
            }
            set {
                this.sector_ColourField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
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
    public partial class GetShareRelatedDetails_json_new
    {
        private string shareField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Share {
            get {
                return this.shareField;
            }
            set {
                this.shareField = value;
            }
        }
    }
}
