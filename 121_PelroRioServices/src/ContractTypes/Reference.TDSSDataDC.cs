#pragma warning disable 1591
namespace PelroRio.Services.ContractTypes {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetExchange {
        
        private string strshareField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strshare {
            get {
                return this.strshareField;
            }
            set {
                this.strshareField = value;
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
    public partial class GetExchangeResponse {
        
        private string getExchangeResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetExchangeResult {
            get {
                return this.getExchangeResultField;
            }
            set {
                this.getExchangeResultField = value;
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
    public partial class GetTDSSData {
        
        private string strShareField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strShare {
            get {
                return this.strShareField;
            }
            set {
                this.strShareField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("TDSSDataDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class TDSSDataDC {
        
        private string actualMultiFreqEst_UpdatedAtField;
        
        private System.DateTime asOfDateField;
        
        private bool asOfDateFieldSpecified;
        
        private string cashAndEquivCcyField;
        
        private string cashAndEquivValueField;
        
        private string codeField;
        
        private string composite_UpdatedAtField;
        
        private string descriptionField;
        
        private string dividendYield12MonthFreqField;
        
        private string dividendYield12MonthValueField;
        
        private string dividends_UpdatedAtField;
        
        private string intraday_UpdatedAtField;
        
        private System.DateTime last1YearHighDateField;
        
        private bool last1YearHighDateFieldSpecified;
        
        private string last1YearHighValueField;
        
        private System.DateTime last1YearLowDateField;
        
        private bool last1YearLowDateFieldSpecified;
        
        private string last1YearLowValueField;
        
        private string last20DHistVolaCurrField;
        
        private string last20DHistVolaHiField;
        
        private string last20DHistVolaLoField;
        
        private string last250DHistVolaCurrField;
        
        private string last250DHistVolaHiField;
        
        private string last250DHistVolaLoField;
        
        private string last60DHistVolaCurrField;
        
        private string last60DHistVolaHiField;
        
        private string last60DHistVolaLoField;
        
        private string mTDchngpercField;
        
        private string marketCapCcyField;
        
        private string marketCapValueField;
        
        private string minDateColField;
        
        private System.DateTime nextDividendDateField;
        
        private bool nextDividendDateFieldSpecified;
        
        private System.DateTime nextEarnDateField;
        
        private bool nextEarnDateFieldSpecified;
        
        private string nextEarnFreqField;
        
        private string previousEPSField;
        
        private System.DateTime previousEarnDateField;
        
        private bool previousEarnDateFieldSpecified;
        
        private string previousEarnFreqField;
        
        private string rICCodeField;
        
        private string spotField;
        
        private System.DateTime spotLastUpdateDateField;
        
        private bool spotLastUpdateDateFieldSpecified;
        
        private string totalDebtCcyField;
        
        private string totalDebtValueField;
        
        private string trailing12MPBField;
        
        private string trailing12MPEField;
        
        private string yTDchngpercField;
        
        private string yearchngpercField;
        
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
        public System.DateTime AsOfDate {
            get {
                return this.asOfDateField;
            }
            set {
                this.asOfDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AsOfDateSpecified {
            get {
                return this.asOfDateFieldSpecified;
            }
            set {
                this.asOfDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashAndEquivCcy {
            get {
                return this.cashAndEquivCcyField;
            }
            set {
                this.cashAndEquivCcyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashAndEquivValue {
            get {
                return this.cashAndEquivValueField;
            }
            set {
                this.cashAndEquivValueField = value;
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
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DividendYield12MonthFreq {
            get {
                return this.dividendYield12MonthFreqField;
            }
            set {
                this.dividendYield12MonthFreqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DividendYield12MonthValue {
            get {
                return this.dividendYield12MonthValueField;
            }
            set {
                this.dividendYield12MonthValueField = value;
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
        public string Intraday_UpdatedAt {
            get {
                return this.intraday_UpdatedAtField;
            }
            set {
                this.intraday_UpdatedAtField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Last1YearHighDate {
            get {
                return this.last1YearHighDateField;
            }
            set {
                this.last1YearHighDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Last1YearHighDateSpecified {
            get {
                return this.last1YearHighDateFieldSpecified;
            }
            set {
                this.last1YearHighDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last1YearHighValue {
            get {
                return this.last1YearHighValueField;
            }
            set {
                this.last1YearHighValueField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Last1YearLowDate {
            get {
                return this.last1YearLowDateField;
            }
            set {
                this.last1YearLowDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Last1YearLowDateSpecified {
            get {
                return this.last1YearLowDateFieldSpecified;
            }
            set {
                this.last1YearLowDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last1YearLowValue {
            get {
                return this.last1YearLowValueField;
            }
            set {
                this.last1YearLowValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last20DHistVolaCurr {
            get {
                return this.last20DHistVolaCurrField;
            }
            set {
                this.last20DHistVolaCurrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last20DHistVolaHi {
            get {
                return this.last20DHistVolaHiField;
            }
            set {
                this.last20DHistVolaHiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last20DHistVolaLo {
            get {
                return this.last20DHistVolaLoField;
            }
            set {
                this.last20DHistVolaLoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last250DHistVolaCurr {
            get {
                return this.last250DHistVolaCurrField;
            }
            set {
                this.last250DHistVolaCurrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last250DHistVolaHi {
            get {
                return this.last250DHistVolaHiField;
            }
            set {
                this.last250DHistVolaHiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last250DHistVolaLo {
            get {
                return this.last250DHistVolaLoField;
            }
            set {
                this.last250DHistVolaLoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last60DHistVolaCurr {
            get {
                return this.last60DHistVolaCurrField;
            }
            set {
                this.last60DHistVolaCurrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last60DHistVolaHi {
            get {
                return this.last60DHistVolaHiField;
            }
            set {
                this.last60DHistVolaHiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last60DHistVolaLo {
            get {
                return this.last60DHistVolaLoField;
            }
            set {
                this.last60DHistVolaLoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MTDchngperc {
            get {
                return this.mTDchngpercField;
            }
            set {
                this.mTDchngpercField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MarketCapCcy {
            get {
                return this.marketCapCcyField;
            }
            set {
                this.marketCapCcyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MarketCapValue {
            get {
                return this.marketCapValueField;
            }
            set {
                this.marketCapValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MinDateCol {
            get {
                return this.minDateColField;
            }
            set {
                this.minDateColField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime NextDividendDate {
            get {
                return this.nextDividendDateField;
            }
            set {
                this.nextDividendDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NextDividendDateSpecified {
            get {
                return this.nextDividendDateFieldSpecified;
            }
            set {
                this.nextDividendDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime NextEarnDate {
            get {
                return this.nextEarnDateField;
            }
            set {
                this.nextEarnDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NextEarnDateSpecified {
            get {
                return this.nextEarnDateFieldSpecified;
            }
            set {
                this.nextEarnDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NextEarnFreq {
            get {
                return this.nextEarnFreqField;
            }
            set {
                this.nextEarnFreqField = value;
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
        public System.DateTime PreviousEarnDate {
            get {
                return this.previousEarnDateField;
            }
            set {
                this.previousEarnDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousEarnDateSpecified {
            get {
                return this.previousEarnDateFieldSpecified;
            }
            set {
                this.previousEarnDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PreviousEarnFreq {
            get {
                return this.previousEarnFreqField;
            }
            set {
                this.previousEarnFreqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RICCode {
            get {
                return this.rICCodeField;
            }
            set {
                this.rICCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Spot {
            get {
                return this.spotField;
            }
            set {
                this.spotField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime SpotLastUpdateDate {
            get {
                return this.spotLastUpdateDateField;
            }
            set {
                this.spotLastUpdateDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpotLastUpdateDateSpecified {
            get {
                return this.spotLastUpdateDateFieldSpecified;
            }
            set {
                this.spotLastUpdateDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalDebtCcy {
            get {
                return this.totalDebtCcyField;
            }
            set {
                this.totalDebtCcyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalDebtValue {
            get {
                return this.totalDebtValueField;
            }
            set {
                this.totalDebtValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Trailing12MPB {
            get {
                return this.trailing12MPBField;
            }
            set {
                this.trailing12MPBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Trailing12MPE {
            get {
                return this.trailing12MPEField;
            }
            set {
                this.trailing12MPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string YTDchngperc {
            get {
                return this.yTDchngpercField;
            }
            set {
                this.yTDchngpercField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string yearchngperc {
            get {
                return this.yearchngpercField;
            }
            set {
                this.yearchngpercField = value;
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
    public partial class Get_Avail_Login_For_PP {
        
        private string strLoginNameField;
        
        private string strProductCodeField;
        
        private string bookingCenterField;
        
        private string cBCheckField;
        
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bookingCenter {
            get {
                return this.bookingCenterField;
            }
            set {
                this.bookingCenterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CBCheck {
            get {
                return this.cBCheckField;
            }
            set {
                this.cBCheckField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("LoginForPPDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class LoginForPPDC {
        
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
    public partial class GetPDDCode {
        
        private string sProductField;
        
        private string sKOTypeField;
        
        private int iTenorField;
        
        private bool iTenorFieldSpecified;
        
        private string sTenorTypeField;
        
        private string sSingle_Worst_ofField;
        
        private string sKIField;
        
        private string sCouponField;
        
        private string sQuantoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sProduct {
            get {
                return this.sProductField;
            }
            set {
                this.sProductField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sKOType {
            get {
                return this.sKOTypeField;
            }
            set {
                this.sKOTypeField = value;
            }
        }
        
        /// <remarks/>
        public int iTenor {
            get {
                return this.iTenorField;
            }
            set {
                this.iTenorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iTenorSpecified {
            get {
                return this.iTenorFieldSpecified;
            }
            set {
                this.iTenorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sTenorType {
            get {
                return this.sTenorTypeField;
            }
            set {
                this.sTenorTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sSingle_Worst_of {
            get {
                return this.sSingle_Worst_ofField;
            }
            set {
                this.sSingle_Worst_ofField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sKI {
            get {
                return this.sKIField;
            }
            set {
                this.sKIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sCoupon {
            get {
                return this.sCouponField;
            }
            set {
                this.sCouponField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sQuanto {
            get {
                return this.sQuantoField;
            }
            set {
                this.sQuantoField = value;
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
    public partial class GetPDDCodeResponse {
        
        private string getPDDCodeResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetPDDCodeResult {
            get {
                return this.getPDDCodeResultField;
            }
            set {
                this.getPDDCodeResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("LinkProviderDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class LinkProviderDC {
        
        private string link_Provider_IdField;
        
        private string link_Provider_NameField;
        
        private string link_Provider_StatusField;
        
        private string link_idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Link_Provider_Id {
            get {
                return this.link_Provider_IdField;
            }
            set {
                this.link_Provider_IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Link_Provider_Name {
            get {
                return this.link_Provider_NameField;
            }
            set {
                this.link_Provider_NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Link_Provider_Status {
            get {
                return this.link_Provider_StatusField;
            }
            set {
                this.link_Provider_StatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Link_id {
            get {
                return this.link_idField;
            }
            set {
                this.link_idField = value;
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
    public partial class Get_Entity_for_Login {
        
        private string strEntiyNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strEntiyName {
            get {
                return this.strEntiyNameField;
            }
            set {
                this.strEntiyNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("EntityLoginDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class EntityLoginDC {
        
        private string member_IdField;
        
        private string entity_idField;
        
        private string entity_nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Member_Id {
            get {
                return this.member_IdField;
            }
            set {
                this.member_IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string entity_id {
            get {
                return this.entity_idField;
            }
            set {
                this.entity_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string entity_name {
            get {
                return this.entity_nameField;
            }
            set {
                this.entity_nameField = value;
            }
        }
    }
}
#pragma warning restore 1591
