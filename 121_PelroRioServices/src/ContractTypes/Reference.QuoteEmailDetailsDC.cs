namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetCustomerNameFromIDResponse {
        
        private string getCustomerNameFromIDResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetCustomerNameFromIDResult {
            get {
                return this.getCustomerNameFromIDResultField;
            }
            set {
                this.getCustomerNameFromIDResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Insert_ELN_DefaultSettings {
        
        private string o_strXMLNote_DefaultValuesField;
        
        private string entity_IDField;
        
        private string login_IdField;

        private string application_IDField;

        private string setting_TypeField;

        private string created_ByField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string o_strXMLNote_DefaultValues {
            get {
                return this.o_strXMLNote_DefaultValuesField;
            }
            set {
                this.o_strXMLNote_DefaultValuesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Entity_ID {
            get {
                return this.entity_IDField;
            }
            set {
                this.entity_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Login_Id {
            get {
                return this.login_IdField;
            }
            set {
                this.login_IdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Application_ID {
            get {
                return this.application_IDField;
            }
            set {
                this.application_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Setting_Type {
            get {
                return this.setting_TypeField;
            }
            set {
                this.setting_TypeField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Insert_ELN_DefaultSettingsResponse {
        
        private bool insert_ELN_DefaultSettingsResultField;
        
        private bool insert_ELN_DefaultSettingsResultFieldSpecified;

        public bool Insert_ELN_DefaultSettingsResult {
            get {
                return this.insert_ELN_DefaultSettingsResultField;
            }
            set {
                this.insert_ELN_DefaultSettingsResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Insert_ELN_DefaultSettingsResultSpecified {
            get {
                return this.insert_ELN_DefaultSettingsResultFieldSpecified;
            }
            set {
                this.insert_ELN_DefaultSettingsResultFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetBookingCenter {
        
        private string userField;
        
        private string cBCheckField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string user {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }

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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetBookingCenterResponse {
        
        private BookingCenterDC[] getBookingCenterResultField;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public BookingCenterDC[] GetBookingCenterResult {
            get {
                return this.getBookingCenterResultField;
            }
            set {
                this.getBookingCenterResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class BookingCenterDC {
        
        private string bookingCenterCodeField;
        
        private string bookingCenterNameField;

        private string entity_idField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BookingCenterCode {
            get {
                return this.bookingCenterCodeField;
            }
            set {
                this.bookingCenterCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BookingCenterName {
            get {
                return this.bookingCenterNameField;
            }
            set {
                this.bookingCenterNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Entity_id {
            get {
                return this.entity_idField;
            }
            set {
                this.entity_idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetQuoteEmailDetails {
        
        private string sRFQIDField;
        
        private string sModeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sRFQID {
            get {
                return this.sRFQIDField;
            }
            set {
                this.sRFQIDField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetQuoteEmailDetailsResponse {
        
        private QuoteEmailDetailsDC[] getQuoteEmailDetailsResultField;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public QuoteEmailDetailsDC[] GetQuoteEmailDetailsResult {
            get {
                return this.getQuoteEmailDetailsResultField;
            }
            set {
                this.getQuoteEmailDetailsResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class QuoteEmailDetailsDC {
        
        private string aBSKIField;
        
        private string aBSKI_GBPField;
        
        private string aBSKOField;
        
        private string aBSKO_ACDCField;
        
        private string aBSKO_ACDC_GBpField;
        
        private string aBSKO_ELNField;
        
        private string aBSKO_ELN_GBpField;
        
        private string aBSKO_GBpField;
        
        private string aBSStrikeField;
        
        private string aBSStrike_GBpField;
        
        private string aBS_CouponBarrierField;
        
        private string absoluteYTDChangeField;
        
        private string bPSField;
        
        private string betavsIndexField;
        
        private string cashAndEquivCcyField;
        
        private string cashAndEquivValueField;
        
        private string descriptionField;
        
        private string dividendYield12MonthFreqField;
        
        private string dividendYield12MonthValueField;
        
        private string last1YearHighDateField;
        
        private string last1YearHighValueField;
        
        private string last1YearLowDateField;
        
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

        private string longSpotField;

        private string mTDchngpercField;

        private string marketCapCcyField;

        private string marketCapValueField;

        private string nextDividendDateField;

        private string nextEarnDateField;

        private string nextEarnFreqField;

        private string observationFrequency_inMonthsField;

        private string peField;

        private string previousEPSField;

        private string previousEarnDateField;

        private string previousEarnFreqField;

        private string rICCodeField;

        private string roundLotSizeField;

        private string spotField;

        private string spotLastUpdateDateField;

        private string totalDebtCcyField;

        private string totalDebtValueField;

        private string trailing12MPBField;

        private string trailing12MPEField;

        private string underlying1Field;

        private string yTDchngpercField;

        private string shareInfoField;

        private string sharesOutField;
        
        private string yearchngpercField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ABSKI {
            get {
                return this.aBSKIField;
            }
            set {
                this.aBSKIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ABSKI_GBP {
            get {
                return this.aBSKI_GBPField;
            }
            set {
                this.aBSKI_GBPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ABSKO {
            get {
                return this.aBSKOField;
            }
            set {
                this.aBSKOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ABSKO_ACDC {
            get {
                return this.aBSKO_ACDCField;
            }
            set {
                this.aBSKO_ACDCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ABSKO_ACDC_GBp {
            get {
                return this.aBSKO_ACDC_GBpField;
            }
            set {
                this.aBSKO_ACDC_GBpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ABSKO_ELN {
            get {
                return this.aBSKO_ELNField;
            }
            set {
                this.aBSKO_ELNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ABSKO_ELN_GBp {
            get {
                return this.aBSKO_ELN_GBpField;
            }
            set {
                this.aBSKO_ELN_GBpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ABSKO_GBp {
            get {
                return this.aBSKO_GBpField;
            }
            set {
                this.aBSKO_GBpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ABSStrike {
            get {
                return this.aBSStrikeField;
            }
            set {
                this.aBSStrikeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ABSStrike_GBp {
            get {
                return this.aBSStrike_GBpField;
            }
            set {
                this.aBSStrike_GBpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ABS_CouponBarrier {
            get {
                return this.aBS_CouponBarrierField;
            }
            set {
                this.aBS_CouponBarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AbsoluteYTDChange {
            get {
                return this.absoluteYTDChangeField;
            }
            set {
                this.absoluteYTDChangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BPS {
            get {
                return this.bPSField;
            }
            set {
                this.bPSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BetavsIndex {
            get {
                return this.betavsIndexField;
            }
            set {
                this.betavsIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashAndEquivCcy {
            get {
                return this.cashAndEquivCcyField;
            }
            set {
                this.cashAndEquivCcyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashAndEquivValue {
            get {
                return this.cashAndEquivValueField;
            }
            set {
                this.cashAndEquivValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DividendYield12MonthFreq {
            get {
                return this.dividendYield12MonthFreqField;
            }
            set {
                this.dividendYield12MonthFreqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DividendYield12MonthValue {
            get {
                return this.dividendYield12MonthValueField;
            }
            set {
                this.dividendYield12MonthValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last1YearHighDate {
            get {
                return this.last1YearHighDateField;
            }
            set {
                this.last1YearHighDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last1YearHighValue {
            get {
                return this.last1YearHighValueField;
            }
            set {
                this.last1YearHighValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last1YearLowDate {
            get {
                return this.last1YearLowDateField;
            }
            set {
                this.last1YearLowDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last1YearLowValue {
            get {
                return this.last1YearLowValueField;
            }
            set {
                this.last1YearLowValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last20DHistVolaCurr {
            get {
                return this.last20DHistVolaCurrField;
            }
            set {
                this.last20DHistVolaCurrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last20DHistVolaHi {
            get {
                return this.last20DHistVolaHiField;
            }
            set {
                this.last20DHistVolaHiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last20DHistVolaLo {
            get {
                return this.last20DHistVolaLoField;
            }
            set {
                this.last20DHistVolaLoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last250DHistVolaCurr {
            get {
                return this.last250DHistVolaCurrField;
            }
            set {
                this.last250DHistVolaCurrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last250DHistVolaHi {
            get {
                return this.last250DHistVolaHiField;
            }
            set {
                this.last250DHistVolaHiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last250DHistVolaLo {
            get {
                return this.last250DHistVolaLoField;
            }
            set {
                this.last250DHistVolaLoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last60DHistVolaCurr {
            get {
                return this.last60DHistVolaCurrField;
            }
            set {
                this.last60DHistVolaCurrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last60DHistVolaHi {
            get {
                return this.last60DHistVolaHiField;
            }
            set {
                this.last60DHistVolaHiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last60DHistVolaLo {
            get {
                return this.last60DHistVolaLoField;
            }
            set {
                this.last60DHistVolaLoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LongSpot {
            get {
                return this.longSpotField;
            }
            set {
                this.longSpotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MTDchngperc {
            get {
                return this.mTDchngpercField;
            }
            set {
                this.mTDchngpercField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MarketCapCcy {
            get {
                return this.marketCapCcyField;
            }
            set {
                this.marketCapCcyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MarketCapValue {
            get {
                return this.marketCapValueField;
            }
            set {
                this.marketCapValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NextDividendDate {
            get {
                return this.nextDividendDateField;
            }
            set {
                this.nextDividendDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NextEarnDate {
            get {
                return this.nextEarnDateField;
            }
            set {
                this.nextEarnDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NextEarnFreq {
            get {
                return this.nextEarnFreqField;
            }
            set {
                this.nextEarnFreqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ObservationFrequency_inMonths {
            get {
                return this.observationFrequency_inMonthsField;
            }
            set {
                this.observationFrequency_inMonthsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PE {
            get {
                return this.peField;
            }
            set {
                this.peField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PreviousEPS {
            get {
                return this.previousEPSField;
            }
            set {
                this.previousEPSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PreviousEarnDate {
            get {
                return this.previousEarnDateField;
            }
            set {
                this.previousEarnDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PreviousEarnFreq {
            get {
                return this.previousEarnFreqField;
            }
            set {
                this.previousEarnFreqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RICCode {
            get {
                return this.rICCodeField;
            }
            set {
                this.rICCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RoundLotSize {
            get {
                return this.roundLotSizeField;
            }
            set {
                this.roundLotSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Spot {
            get {
                return this.spotField;
            }
            set {
                this.spotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SpotLastUpdateDate {
            get {
                return this.spotLastUpdateDateField;
            }
            set {
                this.spotLastUpdateDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalDebtCcy {
            get {
                return this.totalDebtCcyField;
            }
            set {
                this.totalDebtCcyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalDebtValue {
            get {
                return this.totalDebtValueField;
            }
            set {
                this.totalDebtValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Trailing12MPB {
            get {
                return this.trailing12MPBField;
            }
            set {
                this.trailing12MPBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Trailing12MPE {
            get {
                return this.trailing12MPEField;
            }
            set {
                this.trailing12MPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying1 {
            get {
                return this.underlying1Field;
            }
            set {
                this.underlying1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string YTDchngperc {
            get {
                return this.yTDchngpercField;
            }
            set {
                this.yTDchngpercField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string shareInfo {
            get {
                return this.shareInfoField;
            }
            set {
                this.shareInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sharesOut {
            get {
                return this.sharesOutField;
            }
            set {
                this.sharesOutField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class InsertNewUpfrontDetails {
        
        private string strRFQIDField;
        
        private string strNewUpfrontField;

        private string strNewClientYieldField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRFQID {
            get {
                return this.strRFQIDField;
            }
            set {
                this.strRFQIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strNewUpfront {
            get {
                return this.strNewUpfrontField;
            }
            set {
                this.strNewUpfrontField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strNewClientYield {
            get {
                return this.strNewClientYieldField;
            }
            set {
                this.strNewClientYieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class InsertNewUpfrontDetailsResponse {
        
        private bool insertNewUpfrontDetailsResultField;
        
        private bool insertNewUpfrontDetailsResultFieldSpecified;

        public bool InsertNewUpfrontDetailsResult {
            get {
                return this.insertNewUpfrontDetailsResultField;
            }
            set {
                this.insertNewUpfrontDetailsResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsertNewUpfrontDetailsResultSpecified {
            get {
                return this.insertNewUpfrontDetailsResultFieldSpecified;
            }
            set {
                this.insertNewUpfrontDetailsResultFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfTBLDRAFCNQuoteEmailData {
        
        private TBLDRAFCNQuoteEmailData[] tBLDRAFCNQuoteEmailDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("TBLDRAFCNQuoteEmailData", IsNullable=true)]
        public TBLDRAFCNQuoteEmailData[] TBLDRAFCNQuoteEmailData {
            get {
                return this.tBLDRAFCNQuoteEmailDataField;
            }
            set {
                this.tBLDRAFCNQuoteEmailDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfTBLBENQuoteEmailData {
        
        private TBLBENQuoteEmailData[] tBLBENQuoteEmailDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("TBLBENQuoteEmailData", IsNullable=true)]
        public TBLBENQuoteEmailData[] TBLBENQuoteEmailData {
            get {
                return this.tBLBENQuoteEmailDataField;
            }
            set {
                this.tBLBENQuoteEmailDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfTBLACCDECQuoteEmailData {
        
        private TBLACCDECQuoteEmailData[] tBLACCDECQuoteEmailDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("TBLACCDECQuoteEmailData", IsNullable=true)]
        public TBLACCDECQuoteEmailData[] TBLACCDECQuoteEmailData {
            get {
                return this.tBLACCDECQuoteEmailDataField;
            }
            set {
                this.tBLACCDECQuoteEmailDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfTBLEQOQuoteEmailData {
        
        private TBLEQOQuoteEmailData[] tBLEQOQuoteEmailDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("TBLEQOQuoteEmailData", IsNullable=true)]
        public TBLEQOQuoteEmailData[] TBLEQOQuoteEmailData {
            get {
                return this.tBLEQOQuoteEmailDataField;
            }
            set {
                this.tBLEQOQuoteEmailDataField = value;
            }
        }
    }
}
