namespace PelroRio.Services.ContractTypes
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable = true)]
    public partial class FXORFQDC
    {

        private string eP_Execution_Price1Field;

        private string eP_ExternalQuoteIdField;

        private string eP_OfferPriceField;

        private string eP_Quote_Request_Rejection_ReasonField;

        private string eP_Trade_Proceed_YNField;

        private string eR_BarrierMonitoringModeField;

        private string eR_BarrierPercentageField;

        private string eR_CashCurrencyField;

        private string eR_CashOrderQuantityField;

        private string eR_ExchangeField;

        private string eR_FrequencyField;

        private string eR_Issuer_Date_OffsetField;

        private string eR_Nominal_AmountField;

        private string eR_QuoteRequestIdField;

        private string eR_SolveForField;

        private string eR_StrikePercentageField;

        private string eR_TenorField;

        private string eR_TransactionTimeField;

        private string eR_TypeField;

        private string eR_UnderlyingCodeField;

        private string eR_UpfrontField;

        private string expiryDateField;

        private string maturityDateField;

        private string pP_CODEField;

        private string requested_ByField;

        private string settlmentDateField;

        private string tradeDateField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string EP_Execution_Price1
        {
            get
            {
                return this.eP_Execution_Price1Field;
            }
            set
            {
                this.eP_Execution_Price1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string EP_ExternalQuoteId
        {
            get
            {
                return this.eP_ExternalQuoteIdField;
            }
            set
            {
                this.eP_ExternalQuoteIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string EP_OfferPrice
        {
            get
            {
                return this.eP_OfferPriceField;
            }
            set
            {
                this.eP_OfferPriceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string EP_Quote_Request_Rejection_Reason
        {
            get
            {
                return this.eP_Quote_Request_Rejection_ReasonField;
            }
            set
            {
                this.eP_Quote_Request_Rejection_ReasonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string EP_Trade_Proceed_YN
        {
            get
            {
                return this.eP_Trade_Proceed_YNField;
            }
            set
            {
                this.eP_Trade_Proceed_YNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_BarrierMonitoringMode
        {
            get
            {
                return this.eR_BarrierMonitoringModeField;
            }
            set
            {
                this.eR_BarrierMonitoringModeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_BarrierPercentage
        {
            get
            {
                return this.eR_BarrierPercentageField;
            }
            set
            {
                this.eR_BarrierPercentageField = value;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_CashOrderQuantity
        {
            get
            {
                return this.eR_CashOrderQuantityField;
            }
            set
            {
                this.eR_CashOrderQuantityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_Exchange
        {
            get
            {
                return this.eR_ExchangeField;
            }
            set
            {
                this.eR_ExchangeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_Frequency
        {
            get
            {
                return this.eR_FrequencyField;
            }
            set
            {
                this.eR_FrequencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_Issuer_Date_Offset
        {
            get
            {
                return this.eR_Issuer_Date_OffsetField;
            }
            set
            {
                this.eR_Issuer_Date_OffsetField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_Nominal_Amount
        {
            get
            {
                return this.eR_Nominal_AmountField;
            }
            set
            {
                this.eR_Nominal_AmountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_QuoteRequestId
        {
            get
            {
                return this.eR_QuoteRequestIdField;
            }
            set
            {
                this.eR_QuoteRequestIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_SolveFor
        {
            get
            {
                return this.eR_SolveForField;
            }
            set
            {
                this.eR_SolveForField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_StrikePercentage
        {
            get
            {
                return this.eR_StrikePercentageField;
            }
            set
            {
                this.eR_StrikePercentageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_Tenor
        {
            get
            {
                return this.eR_TenorField;
            }
            set
            {
                this.eR_TenorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_TransactionTime
        {
            get
            {
                return this.eR_TransactionTimeField;
            }
            set
            {
                this.eR_TransactionTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_Type
        {
            get
            {
                return this.eR_TypeField;
            }
            set
            {
                this.eR_TypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_UnderlyingCode
        {
            get
            {
                return this.eR_UnderlyingCodeField;
            }
            set
            {
                this.eR_UnderlyingCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_Upfront
        {
            get
            {
                return this.eR_UpfrontField;
            }
            set
            {
                this.eR_UpfrontField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ExpiryDate
        {
            get
            {
                return this.expiryDateField;
            }
            set
            {
                this.expiryDateField = value;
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PP_CODE
        {
            get
            {
                return this.pP_CODEField;
            }
            set
            {
                this.pP_CODEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Requested_By
        {
            get
            {
                return this.requested_ByField;
            }
            set
            {
                this.requested_ByField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string SettlmentDate
        {
            get
            {
                return this.settlmentDateField;
            }
            set
            {
                this.settlmentDateField = value;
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
    }
}
