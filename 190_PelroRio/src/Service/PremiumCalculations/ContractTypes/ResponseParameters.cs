namespace PelroRio.Service.PremiumCalculations.ContractTypes
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.FXOBestPrice")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.FXOBestPrice", IsNullable=true)]
    public class ResponseParameters
    {
        private string bestPriceProviderField;

        private string client_Prem_DirField;

        private long dCDRFQIDField;

        private bool dCDRFQIDFieldSpecified;

        private double deltaField;

        private bool deltaFieldSpecified;

        private string delta_CcyField;

        private string errorMessageField;

        private string externalQuoteIDField;

        private System.DateTime fixingDateField;

        private bool fixingDateFieldSpecified;

        private double forwardRateField;

        private bool forwardRateFieldSpecified;

        private double gammaField;

        private bool gammaFieldSpecified;

        private double iR1Field;

        private bool iR1FieldSpecified;

        private double iR2Field;

        private bool iR2FieldSpecified;

        private System.DateTime maturityDateField;

        private bool maturityDateFieldSpecified;

        private string multiLeg_YNField;

        private string nonSettlementDatesField;

        private string nonSettlementDatesYNField;

        private string o_BestPriceLogField;

        private string o_DCDRFQIDField;

        private double premiumField;

        private bool premiumFieldSpecified;

        private double premiumAmountField;

        private bool premiumAmountFieldSpecified;

        private double premiumPerRecdFromCptyField;

        private bool premiumPerRecdFromCptyFieldSpecified;

        private int priorityField;

        private bool priorityFieldSpecified;

        private string providerField;

        private long quoteIdField;

        private bool quoteIdFieldSpecified;

        private System.DateTime quoteResponseAtField;

        private bool quoteResponseAtFieldSpecified;

        private bool responseReceivedField;

        private bool responseReceivedFieldSpecified;

        private double spotField;

        private bool spotFieldSpecified;

        private double strikeField;

        private bool strikeFieldSpecified;

        private double thetaField;

        private bool thetaFieldSpecified;

        private System.DateTime tradeDateField;

        private bool tradeDateFieldSpecified;

        private bool validResponseReceivedField;

        private bool validResponseReceivedFieldSpecified;

        private System.DateTime validTillField;

        private bool validTillFieldSpecified;

        private System.DateTime valueDateField;

        private bool valueDateFieldSpecified;

        private double vegaField;

        private bool vegaFieldSpecified;

        private string vega_CcyField;

        private double volatilityField;

        private bool volatilityFieldSpecified;

        private double delta_AmtField;

        private bool delta_AmtFieldSpecified;

        private bool isSignedPremField;

        private bool isSignedPremFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BestPriceProvider
        {
            get
            {
                return this.bestPriceProviderField;
            }
            set
            {
                this.bestPriceProviderField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Client_Prem_Dir
        {
            get
            {
                return this.client_Prem_DirField;
            }
            set
            {
                this.client_Prem_DirField = value;
            }
        }

        public long DCDRFQID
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DCDRFQIDSpecified
        {
            get
            {
                return this.dCDRFQIDFieldSpecified;
            }
            set
            {
                this.dCDRFQIDFieldSpecified = value;
            }
        }

        public double Delta
        {
            get
            {
                return this.deltaField;
            }
            set
            {
                this.deltaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeltaSpecified
        {
            get
            {
                return this.deltaFieldSpecified;
            }
            set
            {
                this.deltaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Delta_Ccy
        {
            get
            {
                return this.delta_CcyField;
            }
            set
            {
                this.delta_CcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ErrorMessage
        {
            get
            {
                return this.errorMessageField;
            }
            set
            {
                this.errorMessageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExternalQuoteID
        {
            get
            {
                return this.externalQuoteIDField;
            }
            set
            {
                this.externalQuoteIDField = value;
            }
        }

        public System.DateTime FixingDate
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FixingDateSpecified
        {
            get
            {
                return this.fixingDateFieldSpecified;
            }
            set
            {
                this.fixingDateFieldSpecified = value;
            }
        }

        public double ForwardRate
        {
            get
            {
                return this.forwardRateField;
            }
            set
            {
                this.forwardRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ForwardRateSpecified
        {
            get
            {
                return this.forwardRateFieldSpecified;
            }
            set
            {
                this.forwardRateFieldSpecified = value;
            }
        }

        public double Gamma
        {
            get
            {
                return this.gammaField;
            }
            set
            {
                this.gammaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GammaSpecified
        {
            get
            {
                return this.gammaFieldSpecified;
            }
            set
            {
                this.gammaFieldSpecified = value;
            }
        }

        public double IR1
        {
            get
            {
                return this.iR1Field;
            }
            set
            {
                this.iR1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IR1Specified
        {
            get
            {
                return this.iR1FieldSpecified;
            }
            set
            {
                this.iR1FieldSpecified = value;
            }
        }

        public double IR2
        {
            get
            {
                return this.iR2Field;
            }
            set
            {
                this.iR2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IR2Specified
        {
            get
            {
                return this.iR2FieldSpecified;
            }
            set
            {
                this.iR2FieldSpecified = value;
            }
        }

        public System.DateTime MaturityDate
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaturityDateSpecified
        {
            get
            {
                return this.maturityDateFieldSpecified;
            }
            set
            {
                this.maturityDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MultiLeg_YN
        {
            get
            {
                return this.multiLeg_YNField;
            }
            set
            {
                this.multiLeg_YNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NonSettlementDates
        {
            get
            {
                return this.nonSettlementDatesField;
            }
            set
            {
                this.nonSettlementDatesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NonSettlementDatesYN
        {
            get
            {
                return this.nonSettlementDatesYNField;
            }
            set
            {
                this.nonSettlementDatesYNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string O_BestPriceLog
        {
            get
            {
                return this.o_BestPriceLogField;
            }
            set
            {
                this.o_BestPriceLogField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string O_DCDRFQID
        {
            get
            {
                return this.o_DCDRFQIDField;
            }
            set
            {
                this.o_DCDRFQIDField = value;
            }
        }

        public double Premium
        {
            get
            {
                return this.premiumField;
            }
            set
            {
                this.premiumField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PremiumSpecified
        {
            get
            {
                return this.premiumFieldSpecified;
            }
            set
            {
                this.premiumFieldSpecified = value;
            }
        }

        public double PremiumAmount
        {
            get
            {
                return this.premiumAmountField;
            }
            set
            {
                this.premiumAmountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PremiumAmountSpecified
        {
            get
            {
                return this.premiumAmountFieldSpecified;
            }
            set
            {
                this.premiumAmountFieldSpecified = value;
            }
        }

        public double PremiumPerRecdFromCpty
        {
            get
            {
                return this.premiumPerRecdFromCptyField;
            }
            set
            {
                this.premiumPerRecdFromCptyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PremiumPerRecdFromCptySpecified
        {
            get
            {
                return this.premiumPerRecdFromCptyFieldSpecified;
            }
            set
            {
                this.premiumPerRecdFromCptyFieldSpecified = value;
            }
        }

        public int Priority
        {
            get
            {
                return this.priorityField;
            }
            set
            {
                this.priorityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrioritySpecified
        {
            get
            {
                return this.priorityFieldSpecified;
            }
            set
            {
                this.priorityFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Provider
        {
            get
            {
                return this.providerField;
            }
            set
            {
                this.providerField = value;
            }
        }

        public long QuoteId
        {
            get
            {
                return this.quoteIdField;
            }
            set
            {
                this.quoteIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuoteIdSpecified
        {
            get
            {
                return this.quoteIdFieldSpecified;
            }
            set
            {
                this.quoteIdFieldSpecified = value;
            }
        }

        public System.DateTime QuoteResponseAt
        {
            get
            {
                return this.quoteResponseAtField;
            }
            set
            {
                this.quoteResponseAtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuoteResponseAtSpecified
        {
            get
            {
                return this.quoteResponseAtFieldSpecified;
            }
            set
            {
                this.quoteResponseAtFieldSpecified = value;
            }
        }

        public bool ResponseReceived
        {
            get
            {
                return this.responseReceivedField;
            }
            set
            {
                this.responseReceivedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResponseReceivedSpecified
        {
            get
            {
                return this.responseReceivedFieldSpecified;
            }
            set
            {
                this.responseReceivedFieldSpecified = value;
            }
        }

        public double Spot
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpotSpecified
        {
            get
            {
                return this.spotFieldSpecified;
            }
            set
            {
                this.spotFieldSpecified = value;
            }
        }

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

        public double Theta
        {
            get
            {
                return this.thetaField;
            }
            set
            {
                this.thetaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThetaSpecified
        {
            get
            {
                return this.thetaFieldSpecified;
            }
            set
            {
                this.thetaFieldSpecified = value;
            }
        }

        public System.DateTime TradeDate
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TradeDateSpecified
        {
            get
            {
                return this.tradeDateFieldSpecified;
            }
            set
            {
                this.tradeDateFieldSpecified = value;
            }
        }

        public bool ValidResponseReceived
        {
            get
            {
                return this.validResponseReceivedField;
            }
            set
            {
                this.validResponseReceivedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidResponseReceivedSpecified
        {
            get
            {
                return this.validResponseReceivedFieldSpecified;
            }
            set
            {
                this.validResponseReceivedFieldSpecified = value;
            }
        }

        public System.DateTime ValidTill
        {
            get
            {
                return this.validTillField;
            }
            set
            {
                this.validTillField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidTillSpecified
        {
            get
            {
                return this.validTillFieldSpecified;
            }
            set
            {
                this.validTillFieldSpecified = value;
            }
        }

        public System.DateTime ValueDate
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValueDateSpecified
        {
            get
            {
                return this.valueDateFieldSpecified;
            }
            set
            {
                this.valueDateFieldSpecified = value;
            }
        }

        public double Vega
        {
            get
            {
                return this.vegaField;
            }
            set
            {
                this.vegaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VegaSpecified
        {
            get
            {
                return this.vegaFieldSpecified;
            }
            set
            {
                this.vegaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Vega_Ccy
        {
            get
            {
                return this.vega_CcyField;
            }
            set
            {
                this.vega_CcyField = value;
            }
        }

        public double Volatility
        {
            get
            {
                return this.volatilityField;
            }
            set
            {
                this.volatilityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolatilitySpecified
        {
            get
            {
                return this.volatilityFieldSpecified;
            }
            set
            {
                this.volatilityFieldSpecified = value;
            }
        }

        public double delta_Amt
        {
            get
            {
                return this.delta_AmtField;
            }
            set
            {
                this.delta_AmtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool delta_AmtSpecified
        {
            get
            {
                return this.delta_AmtFieldSpecified;
            }
            set
            {
                this.delta_AmtFieldSpecified = value;
            }
        }

        public bool isSignedPrem
        {
            get
            {
                return this.isSignedPremField;
            }
            set
            {
                this.isSignedPremField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isSignedPremSpecified
        {
            get
            {
                return this.isSignedPremFieldSpecified;
            }
            set
            {
                this.isSignedPremFieldSpecified = value;
            }
        }
    }
}
