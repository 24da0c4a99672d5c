using System;

namespace PelroRio.Services.ContractTypes
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable = true)]
    public partial class TRDSDocGenEmailDetailsDC
    {

        private string aBSBBGField;

        private string aBSKIField;

        private string aBSKI_GBPField;

        private string aBSKOField;

        private string aBSKO_ACDCField;

        private string aBSKO_ACDC_GBpField;

        private string aBSKO_ELNField;

        private string aBSKO_ELN_GBpField;

        private string aBSKO_GBpField;

        private string aBSPriceField;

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

        private string eR_CashCurrencyField;

        private string estimate_P_EField;

        private string free_floatField;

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

        private string longSpotField;

        private string mTDchngpercField;

        private string marketCapCcyField;

        private string marketCapValueField;

        private System.DateTime nextDividendDateField;

        private bool nextDividendDateFieldSpecified;

        private System.DateTime nextEarnDateField;

        private bool nextEarnDateFieldSpecified;

        private string nextEarnFreqField;

        private string one_Y_Total_ReturnField;

        private string peField;

        private string previousEPSField;

        private System.DateTime previousEarnDateField;

        private bool previousEarnDateFieldSpecified;

        private string previousEarnFreqField;

        private string rICCodeField;

        private string roundLotSizeField;

        private string spotField;

        private System.DateTime spotLastUpdateDateField;

        private bool spotLastUpdateDateFieldSpecified;

        private string totalDebtCcyField;

        private string totalDebtValueField;

        private string trailing12MPBField;

        private string trailing12MPEField;

        private System.DateTime underlying1Field;

        private bool underlying1FieldSpecified;

        private string yTDchngpercField;

        private string shareInfoField;

        private string sharesOutField;

        private string yearchngpercField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ABSBBG
        {
            get
            {
                return this.aBSBBGField;
            }
            set
            {
                this.aBSBBGField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ABSKI
        {
            get
            {
                return this.aBSKIField;
            }
            set
            {
                this.aBSKIField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ABSKI_GBP
        {
            get
            {
                return this.aBSKI_GBPField;
            }
            set
            {
                this.aBSKI_GBPField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ABSKO
        {
            get
            {
                return this.aBSKOField;
            }
            set
            {
                this.aBSKOField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ABSKO_ACDC
        {
            get
            {
                return this.aBSKO_ACDCField;
            }
            set
            {
                this.aBSKO_ACDCField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ABSKO_ACDC_GBp
        {
            get
            {
                return this.aBSKO_ACDC_GBpField;
            }
            set
            {
                this.aBSKO_ACDC_GBpField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ABSKO_ELN
        {
            get
            {
                return this.aBSKO_ELNField;
            }
            set
            {
                this.aBSKO_ELNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ABSKO_ELN_GBp
        {
            get
            {
                return this.aBSKO_ELN_GBpField;
            }
            set
            {
                this.aBSKO_ELN_GBpField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ABSKO_GBp
        {
            get
            {
                return this.aBSKO_GBpField;
            }
            set
            {
                this.aBSKO_GBpField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ABSPrice
        {
            get
            {
                return this.aBSPriceField;
            }
            set
            {
                this.aBSPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ABSStrike
        {
            get
            {
                return this.aBSStrikeField;
            }
            set
            {
                this.aBSStrikeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ABSStrike_GBp
        {
            get
            {
                return this.aBSStrike_GBpField;
            }
            set
            {
                this.aBSStrike_GBpField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ABS_CouponBarrier
        {
            get
            {
                return this.aBS_CouponBarrierField;
            }
            set
            {
                this.aBS_CouponBarrierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string AbsoluteYTDChange
        {
            get
            {
                return this.absoluteYTDChangeField;
            }
            set
            {
                this.absoluteYTDChangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string BPS
        {
            get
            {
                return this.bPSField;
            }
            set
            {
                this.bPSField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string BetavsIndex
        {
            get
            {
                return this.betavsIndexField;
            }
            set
            {
                this.betavsIndexField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CashAndEquivCcy
        {
            get
            {
                return this.cashAndEquivCcyField;
            }
            set
            {
                this.cashAndEquivCcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CashAndEquivValue
        {
            get
            {
                return this.cashAndEquivValueField;
            }
            set
            {
                this.cashAndEquivValueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string DividendYield12MonthFreq
        {
            get
            {
                return this.dividendYield12MonthFreqField;
            }
            set
            {
                this.dividendYield12MonthFreqField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string DividendYield12MonthValue
        {
            get
            {
                return this.dividendYield12MonthValueField;
            }
            set
            {
                this.dividendYield12MonthValueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_CashCurrency
        {
            get
            {
                return this.eR_CashCurrencyField;
            }
            set
            {
                this.eR_CashCurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Estimate_P_E
        {
            get
            {
                return this.estimate_P_EField;
            }
            set
            {
                this.estimate_P_EField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Free_float
        {
            get
            {
                return this.free_floatField;
            }
            set
            {
                this.free_floatField = value;
            }
        }

        public System.DateTime Last1YearHighDate
        {
            get
            {
                return this.last1YearHighDateField;
            }
            set
            {
                this.last1YearHighDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Last1YearHighDateSpecified
        {
            get
            {
                return this.last1YearHighDateFieldSpecified;
            }
            set
            {
                this.last1YearHighDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Last1YearHighValue
        {
            get
            {
                return this.last1YearHighValueField;
            }
            set
            {
                this.last1YearHighValueField = value;
            }
        }

        public System.DateTime Last1YearLowDate
        {
            get
            {
                return this.last1YearLowDateField;
            }
            set
            {
                this.last1YearLowDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Last1YearLowDateSpecified
        {
            get
            {
                return this.last1YearLowDateFieldSpecified;
            }
            set
            {
                this.last1YearLowDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Last1YearLowValue
        {
            get
            {
                return this.last1YearLowValueField;
            }
            set
            {
                this.last1YearLowValueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Last20DHistVolaCurr
        {
            get
            {
                return this.last20DHistVolaCurrField;
            }
            set
            {
                this.last20DHistVolaCurrField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Last20DHistVolaHi
        {
            get
            {
                return this.last20DHistVolaHiField;
            }
            set
            {
                this.last20DHistVolaHiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Last20DHistVolaLo
        {
            get
            {
                return this.last20DHistVolaLoField;
            }
            set
            {
                this.last20DHistVolaLoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Last250DHistVolaCurr
        {
            get
            {
                return this.last250DHistVolaCurrField;
            }
            set
            {
                this.last250DHistVolaCurrField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Last250DHistVolaHi
        {
            get
            {
                return this.last250DHistVolaHiField;
            }
            set
            {
                this.last250DHistVolaHiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Last250DHistVolaLo
        {
            get
            {
                return this.last250DHistVolaLoField;
            }
            set
            {
                this.last250DHistVolaLoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Last60DHistVolaCurr
        {
            get
            {
                return this.last60DHistVolaCurrField;
            }
            set
            {
                this.last60DHistVolaCurrField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Last60DHistVolaHi
        {
            get
            {
                return this.last60DHistVolaHiField;
            }
            set
            {
                this.last60DHistVolaHiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Last60DHistVolaLo
        {
            get
            {
                return this.last60DHistVolaLoField;
            }
            set
            {
                this.last60DHistVolaLoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LongSpot
        {
            get
            {
                return this.longSpotField;
            }
            set
            {
                this.longSpotField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string MTDchngperc
        {
            get
            {
                return this.mTDchngpercField;
            }
            set
            {
                this.mTDchngpercField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string MarketCapCcy
        {
            get
            {
                return this.marketCapCcyField;
            }
            set
            {
                this.marketCapCcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string MarketCapValue
        {
            get
            {
                return this.marketCapValueField;
            }
            set
            {
                this.marketCapValueField = value;
            }
        }

        public System.DateTime NextDividendDate
        {
            get
            {
                return this.nextDividendDateField;
            }
            set
            {
                this.nextDividendDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NextDividendDateSpecified
        {
            get
            {
                return this.nextDividendDateFieldSpecified;
            }
            set
            {
                this.nextDividendDateFieldSpecified = value;
            }
        }

        public System.DateTime NextEarnDate
        {
            get
            {
                return this.nextEarnDateField;
            }
            set
            {
                this.nextEarnDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NextEarnDateSpecified
        {
            get
            {
                return this.nextEarnDateFieldSpecified;
            }
            set
            {
                this.nextEarnDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string NextEarnFreq
        {
            get
            {
                return this.nextEarnFreqField;
            }
            set
            {
                this.nextEarnFreqField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string One_Y_Total_Return
        {
            get
            {
                return this.one_Y_Total_ReturnField;
            }
            set
            {
                this.one_Y_Total_ReturnField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PE
        {
            get
            {
                return this.peField;
            }
            set
            {
                this.peField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PreviousEPS
        {
            get
            {
                return this.previousEPSField;
            }
            set
            {
                this.previousEPSField = value;
            }
        }

        public System.DateTime PreviousEarnDate
        {
            get
            {
                return this.previousEarnDateField;
            }
            set
            {
                this.previousEarnDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousEarnDateSpecified
        {
            get
            {
                return this.previousEarnDateFieldSpecified;
            }
            set
            {
                this.previousEarnDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PreviousEarnFreq
        {
            get
            {
                return this.previousEarnFreqField;
            }
            set
            {
                this.previousEarnFreqField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string RICCode
        {
            get
            {
                return this.rICCodeField;
            }
            set
            {
                this.rICCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string RoundLotSize
        {
            get
            {
                return this.roundLotSizeField;
            }
            set
            {
                this.roundLotSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Spot
        {
            get
            {
                return this.spotField;
            }
            set
            {
                this.spotField = value;
            }
        }

        public System.DateTime SpotLastUpdateDate
        {
            get
            {
                return this.spotLastUpdateDateField;
            }
            set
            {
                this.spotLastUpdateDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpotLastUpdateDateSpecified
        {
            get
            {
                return this.spotLastUpdateDateFieldSpecified;
            }
            set
            {
                this.spotLastUpdateDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string TotalDebtCcy
        {
            get
            {
                return this.totalDebtCcyField;
            }
            set
            {
                this.totalDebtCcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string TotalDebtValue
        {
            get
            {
                return this.totalDebtValueField;
            }
            set
            {
                this.totalDebtValueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Trailing12MPB
        {
            get
            {
                return this.trailing12MPBField;
            }
            set
            {
                this.trailing12MPBField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Trailing12MPE
        {
            get
            {
                return this.trailing12MPEField;
            }
            set
            {
                this.trailing12MPEField = value;
            }
        }

        public System.DateTime Underlying1
        {
            get
            {
                return this.underlying1Field;
            }
            set
            {
                this.underlying1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Underlying1Specified
        {
            get
            {
                return this.underlying1FieldSpecified;
            }
            set
            {
                this.underlying1FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string YTDchngperc
        {
            get
            {
                return this.yTDchngpercField;
            }
            set
            {
                this.yTDchngpercField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string shareInfo
        {
            get
            {
                return this.shareInfoField;
            }
            set
            {
                this.shareInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string sharesOut
        {
            get
            {
                return this.sharesOutField;
            }
            set
            {
                this.sharesOutField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string yearchngperc
        {
            get
            {
                return this.yearchngpercField;
            }
            set
            {
                this.yearchngpercField = value;
            }
        }
    }
}
