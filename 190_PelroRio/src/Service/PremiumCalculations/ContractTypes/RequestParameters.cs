#pragma warning disable 1591

namespace PelroRio.Service.PremiumCalculations.ContractTypes
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContr" +
        "acts.FXOBestPrice")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContr" +
        "acts.FXOBestPrice", IsNullable = true)]
    public class RequestParameters
    {

        private string alternateCurrencyField;

        private double amountInAlternateCurrencyField;

        private bool amountInAlternateCurrencyFieldSpecified;

        private double amountInDepositCurrencyField;

        private bool amountInDepositCurrencyFieldSpecified;

        private string bTB_Protfolio_CodeField;

        private string bank_Prem_CashFlow_DirectionField;

        private string barrierTypeField;

        private string buySellField;

        private string cIF_CodeField;

        private string cIF_Code_For_PCIField;

        private string callPutField;

        private bool checkOnlyRFQField;

        private bool checkOnlyRFQFieldSpecified;

        private string currencyPairField;

        private string dCDRFQIDField;

        private string deal_Rate2Field;

        private string depositCurrencyField;

        private string entityIdField;

        private string externalXMLStringField;

        private string fixingDateField;

        private bool forwardPremiumYNField;

        private bool forwardPremiumYNFieldSpecified;

        private string groupKeyField;

        private bool ignoreValidTillField;

        private bool ignoreValidTillFieldSpecified;

        private string indicativeQuoteField;

        private string internalLPIDField;

        private string isMetalField;

        private string knockIn_StyleField;

        private string knockOut_StyleField;

        private double lowerBarrierField;

        private bool lowerBarrierFieldSpecified;

        private string marginCheckRequestIDField;

        private string marketPremiumField;

        private string marketPremiumAmountField;

        private string marketer_CodeField;

        private string maturityDateField;

        private int maxQuoteTimeOutField;

        private bool maxQuoteTimeOutFieldSpecified;

        private int maxTTLField;

        private bool maxTTLFieldSpecified;

        private int minQuoteTimeOutForFirstQuoteRFQField;

        private bool minQuoteTimeOutForFirstQuoteRFQFieldSpecified;

        private int minQuoteValidityPeriodRFQField;

        private bool minQuoteValidityPeriodRFQFieldSpecified;

        private string nDFFlagField;

        private string noteMasterIDField;

        private string notionalInPremCcyField;

        private string optionCutField;

        private string parant_DCDRFQIDField;

        private string premCurrencyField;

        private string priceProviderDetailsField;

        private string pricingModelField;

        private string productTypeField;

        private string rMMarginPercentageField;

        private string settlementCcyField;

        private string solveForField;

        private string spotDateField;

        private string strategy_CodeField;

        private double strikeField;

        private bool strikeFieldSpecified;

        private string tenorField;

        private string tradeDateField;

        private double upperBarrierField;

        private bool upperBarrierFieldSpecified;

        private bool useExternalXML_SourceField;

        private bool useExternalXML_SourceFieldSpecified;

        private bool useMaxTTLField;

        private bool useMaxTTLFieldSpecified;

        private string userIDField;

        private string valueDateField;

        private bool verifyNonSettlementDatesYNField;

        private bool verifyNonSettlementDatesYNFieldSpecified;

        private bool blnIsMultiLegField;

        private bool blnIsMultiLegFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string AlternateCurrency
        {
            get
            {
                return this.alternateCurrencyField;
            }
            set
            {
                this.alternateCurrencyField = value;
            }
        }

        /// <remarks/>
        public double AmountInAlternateCurrency
        {
            get
            {
                return this.amountInAlternateCurrencyField;
            }
            set
            {
                this.amountInAlternateCurrencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountInAlternateCurrencySpecified
        {
            get
            {
                return this.amountInAlternateCurrencyFieldSpecified;
            }
            set
            {
                this.amountInAlternateCurrencyFieldSpecified = value;
            }
        }

        /// <remarks/>
        public double AmountInDepositCurrency
        {
            get
            {
                return this.amountInDepositCurrencyField;
            }
            set
            {
                this.amountInDepositCurrencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountInDepositCurrencySpecified
        {
            get
            {
                return this.amountInDepositCurrencyFieldSpecified;
            }
            set
            {
                this.amountInDepositCurrencyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string BTB_Protfolio_Code
        {
            get
            {
                return this.bTB_Protfolio_CodeField;
            }
            set
            {
                this.bTB_Protfolio_CodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Bank_Prem_CashFlow_Direction
        {
            get
            {
                return this.bank_Prem_CashFlow_DirectionField;
            }
            set
            {
                this.bank_Prem_CashFlow_DirectionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string BarrierType
        {
            get
            {
                return this.barrierTypeField;
            }
            set
            {
                this.barrierTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string BuySell
        {
            get
            {
                return this.buySellField;
            }
            set
            {
                this.buySellField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CIF_Code
        {
            get
            {
                return this.cIF_CodeField;
            }
            set
            {
                this.cIF_CodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CIF_Code_For_PCI
        {
            get
            {
                return this.cIF_Code_For_PCIField;
            }
            set
            {
                this.cIF_Code_For_PCIField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CallPut
        {
            get
            {
                return this.callPutField;
            }
            set
            {
                this.callPutField = value;
            }
        }

        /// <remarks/>
        public bool CheckOnlyRFQ
        {
            get
            {
                return this.checkOnlyRFQField;
            }
            set
            {
                this.checkOnlyRFQField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckOnlyRFQSpecified
        {
            get
            {
                return this.checkOnlyRFQFieldSpecified;
            }
            set
            {
                this.checkOnlyRFQFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CurrencyPair
        {
            get
            {
                return this.currencyPairField;
            }
            set
            {
                this.currencyPairField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string DCDRFQID
        {
            get
            {
                return this.dCDRFQIDField;
            }
            set
            {
                this.dCDRFQIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Deal_Rate2
        {
            get
            {
                return this.deal_Rate2Field;
            }
            set
            {
                this.deal_Rate2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string DepositCurrency
        {
            get
            {
                return this.depositCurrencyField;
            }
            set
            {
                this.depositCurrencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string EntityId
        {
            get
            {
                return this.entityIdField;
            }
            set
            {
                this.entityIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ExternalXMLString
        {
            get
            {
                return this.externalXMLStringField;
            }
            set
            {
                this.externalXMLStringField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string FixingDate
        {
            get
            {
                return this.fixingDateField;
            }
            set
            {
                this.fixingDateField = value;
            }
        }

        /// <remarks/>
        public bool ForwardPremiumYN
        {
            get
            {
                return this.forwardPremiumYNField;
            }
            set
            {
                this.forwardPremiumYNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ForwardPremiumYNSpecified
        {
            get
            {
                return this.forwardPremiumYNFieldSpecified;
            }
            set
            {
                this.forwardPremiumYNFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string GroupKey
        {
            get
            {
                return this.groupKeyField;
            }
            set
            {
                this.groupKeyField = value;
            }
        }

        /// <remarks/>
        public bool IgnoreValidTill
        {
            get
            {
                return this.ignoreValidTillField;
            }
            set
            {
                this.ignoreValidTillField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IgnoreValidTillSpecified
        {
            get
            {
                return this.ignoreValidTillFieldSpecified;
            }
            set
            {
                this.ignoreValidTillFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string IndicativeQuote
        {
            get
            {
                return this.indicativeQuoteField;
            }
            set
            {
                this.indicativeQuoteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string InternalLPID
        {
            get
            {
                return this.internalLPIDField;
            }
            set
            {
                this.internalLPIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string IsMetal
        {
            get
            {
                return this.isMetalField;
            }
            set
            {
                this.isMetalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string KnockIn_Style
        {
            get
            {
                return this.knockIn_StyleField;
            }
            set
            {
                this.knockIn_StyleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string KnockOut_Style
        {
            get
            {
                return this.knockOut_StyleField;
            }
            set
            {
                this.knockOut_StyleField = value;
            }
        }

        /// <remarks/>
        public double LowerBarrier
        {
            get
            {
                return this.lowerBarrierField;
            }
            set
            {
                this.lowerBarrierField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowerBarrierSpecified
        {
            get
            {
                return this.lowerBarrierFieldSpecified;
            }
            set
            {
                this.lowerBarrierFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string MarginCheckRequestID
        {
            get
            {
                return this.marginCheckRequestIDField;
            }
            set
            {
                this.marginCheckRequestIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string MarketPremium
        {
            get
            {
                return this.marketPremiumField;
            }
            set
            {
                this.marketPremiumField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string MarketPremiumAmount
        {
            get
            {
                return this.marketPremiumAmountField;
            }
            set
            {
                this.marketPremiumAmountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Marketer_Code
        {
            get
            {
                return this.marketer_CodeField;
            }
            set
            {
                this.marketer_CodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string MaturityDate
        {
            get
            {
                return this.maturityDateField;
            }
            set
            {
                this.maturityDateField = value;
            }
        }

        /// <remarks/>
        public int MaxQuoteTimeOut
        {
            get
            {
                return this.maxQuoteTimeOutField;
            }
            set
            {
                this.maxQuoteTimeOutField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxQuoteTimeOutSpecified
        {
            get
            {
                return this.maxQuoteTimeOutFieldSpecified;
            }
            set
            {
                this.maxQuoteTimeOutFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int MaxTTL
        {
            get
            {
                return this.maxTTLField;
            }
            set
            {
                this.maxTTLField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxTTLSpecified
        {
            get
            {
                return this.maxTTLFieldSpecified;
            }
            set
            {
                this.maxTTLFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int MinQuoteTimeOutForFirstQuoteRFQ
        {
            get
            {
                return this.minQuoteTimeOutForFirstQuoteRFQField;
            }
            set
            {
                this.minQuoteTimeOutForFirstQuoteRFQField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinQuoteTimeOutForFirstQuoteRFQSpecified
        {
            get
            {
                return this.minQuoteTimeOutForFirstQuoteRFQFieldSpecified;
            }
            set
            {
                this.minQuoteTimeOutForFirstQuoteRFQFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int MinQuoteValidityPeriodRFQ
        {
            get
            {
                return this.minQuoteValidityPeriodRFQField;
            }
            set
            {
                this.minQuoteValidityPeriodRFQField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinQuoteValidityPeriodRFQSpecified
        {
            get
            {
                return this.minQuoteValidityPeriodRFQFieldSpecified;
            }
            set
            {
                this.minQuoteValidityPeriodRFQFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string NDFFlag
        {
            get
            {
                return this.nDFFlagField;
            }
            set
            {
                this.nDFFlagField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string NoteMasterID
        {
            get
            {
                return this.noteMasterIDField;
            }
            set
            {
                this.noteMasterIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string NotionalInPremCcy
        {
            get
            {
                return this.notionalInPremCcyField;
            }
            set
            {
                this.notionalInPremCcyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string OptionCut
        {
            get
            {
                return this.optionCutField;
            }
            set
            {
                this.optionCutField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Parant_DCDRFQID
        {
            get
            {
                return this.parant_DCDRFQIDField;
            }
            set
            {
                this.parant_DCDRFQIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PremCurrency
        {
            get
            {
                return this.premCurrencyField;
            }
            set
            {
                this.premCurrencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PriceProviderDetails
        {
            get
            {
                return this.priceProviderDetailsField;
            }
            set
            {
                this.priceProviderDetailsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PricingModel
        {
            get
            {
                return this.pricingModelField;
            }
            set
            {
                this.pricingModelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ProductType
        {
            get
            {
                return this.productTypeField;
            }
            set
            {
                this.productTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string RMMarginPercentage
        {
            get
            {
                return this.rMMarginPercentageField;
            }
            set
            {
                this.rMMarginPercentageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string SettlementCcy
        {
            get
            {
                return this.settlementCcyField;
            }
            set
            {
                this.settlementCcyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string SolveFor
        {
            get
            {
                return this.solveForField;
            }
            set
            {
                this.solveForField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string SpotDate
        {
            get
            {
                return this.spotDateField;
            }
            set
            {
                this.spotDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Strategy_Code
        {
            get
            {
                return this.strategy_CodeField;
            }
            set
            {
                this.strategy_CodeField = value;
            }
        }

        /// <remarks/>
        public double Strike
        {
            get
            {
                return this.strikeField;
            }
            set
            {
                this.strikeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StrikeSpecified
        {
            get
            {
                return this.strikeFieldSpecified;
            }
            set
            {
                this.strikeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Tenor
        {
            get
            {
                return this.tenorField;
            }
            set
            {
                this.tenorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string TradeDate
        {
            get
            {
                return this.tradeDateField;
            }
            set
            {
                this.tradeDateField = value;
            }
        }

        /// <remarks/>
        public double UpperBarrier
        {
            get
            {
                return this.upperBarrierField;
            }
            set
            {
                this.upperBarrierField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpperBarrierSpecified
        {
            get
            {
                return this.upperBarrierFieldSpecified;
            }
            set
            {
                this.upperBarrierFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool UseExternalXML_Source
        {
            get
            {
                return this.useExternalXML_SourceField;
            }
            set
            {
                this.useExternalXML_SourceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseExternalXML_SourceSpecified
        {
            get
            {
                return this.useExternalXML_SourceFieldSpecified;
            }
            set
            {
                this.useExternalXML_SourceFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool UseMaxTTL
        {
            get
            {
                return this.useMaxTTLField;
            }
            set
            {
                this.useMaxTTLField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseMaxTTLSpecified
        {
            get
            {
                return this.useMaxTTLFieldSpecified;
            }
            set
            {
                this.useMaxTTLFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string UserID
        {
            get
            {
                return this.userIDField;
            }
            set
            {
                this.userIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ValueDate
        {
            get
            {
                return this.valueDateField;
            }
            set
            {
                this.valueDateField = value;
            }
        }

        /// <remarks/>
        public bool VerifyNonSettlementDatesYN
        {
            get
            {
                return this.verifyNonSettlementDatesYNField;
            }
            set
            {
                this.verifyNonSettlementDatesYNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerifyNonSettlementDatesYNSpecified
        {
            get
            {
                return this.verifyNonSettlementDatesYNFieldSpecified;
            }
            set
            {
                this.verifyNonSettlementDatesYNFieldSpecified = value;
            }
        }
        /// <remarks/>
        public bool blnIsMultiLeg
        {
            get
            {
                return this.blnIsMultiLegField;
            }
            set
            {
                this.blnIsMultiLegField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blnIsMultiLegSpecified
        {
            get
            {
                return this.blnIsMultiLegFieldSpecified;
            }
            set
            {
                this.blnIsMultiLegFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
