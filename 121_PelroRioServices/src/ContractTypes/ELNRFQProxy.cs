using PelroRio.Services.ELNRFQ;
namespace PelroRio.Services.ContractTypes
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.Xml.Serialization;


    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class EQOGridDC
    {

        private string bESTYNField;

        private string best_Price_Rate_PriceField;

        private string bloomberg_CodeField;

        private string clubbingRFQIdField;

        private System.DateTime created_AtField;

        private bool created_AtFieldSpecified;

        private string eP_BestPrice_YNField;

        private System.DateTime eP_ExpiryDateField;

        private bool eP_ExpiryDateFieldSpecified;

        private string eP_ExternalQuoteIdField;

        private System.DateTime eP_MaturityDateField;

        private bool eP_MaturityDateFieldSpecified;

        private string eP_MaxNotionalField;

        private string eP_MinNotionalField;

        private string eP_OfferPriceField;

        private string eP_Quote_Request_Rejection_ReasonField;

        private string eR_BarrierMonitoringModeField;

        private string eR_BarrierPercentageField;

        private string eR_BranchField;

        private string eR_BuySellField;

        private string eR_CashCurrencyField;

        private string eR_CashOrderQuantityField;

        private string eR_Created_ByField;

        private string eR_EQO_Quantity_TypeField;

        private string eR_ExchangeField;

        private string eR_ExerciseTypeField;

        private string eR_FrequencyField;

        private string eR_Issuer_Date_OffsetField;

        private System.DateTime eR_MaturityDateField;

        private bool eR_MaturityDateFieldSpecified;

        private string eR_Nominal_AmountField;

        private string eR_PremiumField;

        private string eR_Quanto_CurrencyField;

        private string eR_QuoteRequestIdField;

        private string eR_QuoteRequestId_BESTField;

        private string eR_QuoteTypeField;

        private string eR_SecuritySubTypeField;

        private string eR_SettlementTypeField;

        private string eR_SolveForField;

        private string eR_StrikePercentageField;

        private string eR_StrikeTypeField;

        private string eR_TenorField;

        private string eR_TenorInMonthsField;

        private string eR_TenorTypeField;

        private string eR_TenormthsField;

        private System.DateTime eR_TransactionTimeField;

        private bool eR_TransactionTimeFieldSpecified;

        private string eR_TypeField;

        private string eR_UnderlyingCcyField;

        private string eR_UnderlyingCodeField;

        private string eR_UnderlyingProductField;

        private string eR_UpfrontField;

        private string eR_hostField;

        private System.DateTime expiryDateField;

        private bool expiryDateFieldSpecified;

        private System.DateTime maturityDateField;

        private bool maturityDateFieldSpecified;

        private string pP_CODEField;

        private System.DateTime quoteExpiryTimeField;

        private bool quoteExpiryTimeFieldSpecified;

        private string quote_StatusField;

        private System.DateTime settlmentDateField;

        private bool settlmentDateFieldSpecified;

        private string tEMP_User_RFQ_IDField;

        private string tEMP_User_RFQ_ID2Field;

        private string template_CodeField;

        private string tenorTypeField;

        private string tenorValueField;

        private System.DateTime tradeDateField;

        private bool tradeDateFieldSpecified;

        private string user_RFQ_IDField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BESTYN
        {
            get
            {
                return this.bESTYNField;
            }
            set
            {
                this.bESTYNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Best_Price_Rate_Price
        {
            get
            {
                return this.best_Price_Rate_PriceField;
            }
            set
            {
                this.best_Price_Rate_PriceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Bloomberg_Code
        {
            get
            {
                return this.bloomberg_CodeField;
            }
            set
            {
                this.bloomberg_CodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClubbingRFQId
        {
            get
            {
                return this.clubbingRFQIdField;
            }
            set
            {
                this.clubbingRFQIdField = value;
            }
        }

        public System.DateTime Created_At
        {
            get
            {
                return this.created_AtField;
            }
            set
            {
                this.created_AtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Created_AtSpecified
        {
            get
            {
                return this.created_AtFieldSpecified;
            }
            set
            {
                this.created_AtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_BestPrice_YN
        {
            get
            {
                return this.eP_BestPrice_YNField;
            }
            set
            {
                this.eP_BestPrice_YNField = value;
            }
        }

        public System.DateTime EP_ExpiryDate
        {
            get
            {
                return this.eP_ExpiryDateField;
            }
            set
            {
                this.eP_ExpiryDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EP_ExpiryDateSpecified
        {
            get
            {
                return this.eP_ExpiryDateFieldSpecified;
            }
            set
            {
                this.eP_ExpiryDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        public System.DateTime EP_MaturityDate
        {
            get
            {
                return this.eP_MaturityDateField;
            }
            set
            {
                this.eP_MaturityDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EP_MaturityDateSpecified
        {
            get
            {
                return this.eP_MaturityDateFieldSpecified;
            }
            set
            {
                this.eP_MaturityDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_MaxNotional
        {
            get
            {
                return this.eP_MaxNotionalField;
            }
            set
            {
                this.eP_MaxNotionalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_MinNotional
        {
            get
            {
                return this.eP_MinNotionalField;
            }
            set
            {
                this.eP_MinNotionalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Branch
        {
            get
            {
                return this.eR_BranchField;
            }
            set
            {
                this.eR_BranchField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BuySell
        {
            get
            {
                return this.eR_BuySellField;
            }
            set
            {
                this.eR_BuySellField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Created_By
        {
            get
            {
                return this.eR_Created_ByField;
            }
            set
            {
                this.eR_Created_ByField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EQO_Quantity_Type
        {
            get
            {
                return this.eR_EQO_Quantity_TypeField;
            }
            set
            {
                this.eR_EQO_Quantity_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_ExerciseType
        {
            get
            {
                return this.eR_ExerciseTypeField;
            }
            set
            {
                this.eR_ExerciseTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        public System.DateTime ER_MaturityDate
        {
            get
            {
                return this.eR_MaturityDateField;
            }
            set
            {
                this.eR_MaturityDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_MaturityDateSpecified
        {
            get
            {
                return this.eR_MaturityDateFieldSpecified;
            }
            set
            {
                this.eR_MaturityDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Premium
        {
            get
            {
                return this.eR_PremiumField;
            }
            set
            {
                this.eR_PremiumField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Quanto_Currency
        {
            get
            {
                return this.eR_Quanto_CurrencyField;
            }
            set
            {
                this.eR_Quanto_CurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteRequestId_BEST
        {
            get
            {
                return this.eR_QuoteRequestId_BESTField;
            }
            set
            {
                this.eR_QuoteRequestId_BESTField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteType
        {
            get
            {
                return this.eR_QuoteTypeField;
            }
            set
            {
                this.eR_QuoteTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SecuritySubType
        {
            get
            {
                return this.eR_SecuritySubTypeField;
            }
            set
            {
                this.eR_SecuritySubTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SettlementType
        {
            get
            {
                return this.eR_SettlementTypeField;
            }
            set
            {
                this.eR_SettlementTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_StrikeType
        {
            get
            {
                return this.eR_StrikeTypeField;
            }
            set
            {
                this.eR_StrikeTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_TenorInMonths
        {
            get
            {
                return this.eR_TenorInMonthsField;
            }
            set
            {
                this.eR_TenorInMonthsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_TenorType
        {
            get
            {
                return this.eR_TenorTypeField;
            }
            set
            {
                this.eR_TenorTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Tenormths
        {
            get
            {
                return this.eR_TenormthsField;
            }
            set
            {
                this.eR_TenormthsField = value;
            }
        }

        public System.DateTime ER_TransactionTime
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_TransactionTimeSpecified
        {
            get
            {
                return this.eR_TransactionTimeFieldSpecified;
            }
            set
            {
                this.eR_TransactionTimeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingCcy
        {
            get
            {
                return this.eR_UnderlyingCcyField;
            }
            set
            {
                this.eR_UnderlyingCcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingProduct
        {
            get
            {
                return this.eR_UnderlyingProductField;
            }
            set
            {
                this.eR_UnderlyingProductField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_host
        {
            get
            {
                return this.eR_hostField;
            }
            set
            {
                this.eR_hostField = value;
            }
        }

        public System.DateTime ExpiryDate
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpiryDateSpecified
        {
            get
            {
                return this.expiryDateFieldSpecified;
            }
            set
            {
                this.expiryDateFieldSpecified = value;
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

        public System.DateTime QuoteExpiryTime
        {
            get
            {
                return this.quoteExpiryTimeField;
            }
            set
            {
                this.quoteExpiryTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuoteExpiryTimeSpecified
        {
            get
            {
                return this.quoteExpiryTimeFieldSpecified;
            }
            set
            {
                this.quoteExpiryTimeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Status
        {
            get
            {
                return this.quote_StatusField;
            }
            set
            {
                this.quote_StatusField = value;
            }
        }

        public System.DateTime SettlmentDate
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SettlmentDateSpecified
        {
            get
            {
                return this.settlmentDateFieldSpecified;
            }
            set
            {
                this.settlmentDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TEMP_User_RFQ_ID
        {
            get
            {
                return this.tEMP_User_RFQ_IDField;
            }
            set
            {
                this.tEMP_User_RFQ_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TEMP_User_RFQ_ID2
        {
            get
            {
                return this.tEMP_User_RFQ_ID2Field;
            }
            set
            {
                this.tEMP_User_RFQ_ID2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Code
        {
            get
            {
                return this.template_CodeField;
            }
            set
            {
                this.template_CodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TenorType
        {
            get
            {
                return this.tenorTypeField;
            }
            set
            {
                this.tenorTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TenorValue
        {
            get
            {
                return this.tenorValueField;
            }
            set
            {
                this.tenorValueField = value;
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string User_RFQ_ID
        {
            get
            {
                return this.user_RFQ_IDField;
            }
            set
            {
                this.user_RFQ_IDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("Notify_Password", Namespace="http://tempuri.org/", IsNullable=false)]
    public class Notify_Password
    {

        private string i_GroupIDField;

        private string i_EntityIdField;

        private string i_LoginIdField;

        private string i_LSS_Password_NotificationMethodField;

        private string i_NewPwdField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_GroupID
        {
            get
            {
                return this.i_GroupIDField;
            }
            set
            {
                this.i_GroupIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_EntityId
        {
            get
            {
                return this.i_EntityIdField;
            }
            set
            {
                this.i_EntityIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_LoginId
        {
            get
            {
                return this.i_LoginIdField;
            }
            set
            {
                this.i_LoginIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_LSS_Password_NotificationMethod
        {
            get
            {
                return this.i_LSS_Password_NotificationMethodField;
            }
            set
            {
                this.i_LSS_Password_NotificationMethodField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_NewPwd
        {
            get
            {
                return this.i_NewPwdField;
            }
            set
            {
                this.i_NewPwdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("Notify_PasswordResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public class Notify_PasswordResponse
    {

        private ErrorDetailsDC notify_PasswordResultField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ErrorDetailsDC Notify_PasswordResult
        {
            get
            {
                return this.notify_PasswordResultField;
            }
            set
            {
                this.notify_PasswordResultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("CheckAvailableOrderType", Namespace="http://tempuri.org/", IsNullable=false)]
    public class CheckAvailableOrderType
    {

        private string strIssuerField;

        private string strEntityIdField;

        private string strBasketYNField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strIssuer
        {
            get
            {
                return this.strIssuerField;
            }
            set
            {
                this.strIssuerField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strEntityId
        {
            get
            {
                return this.strEntityIdField;
            }
            set
            {
                this.strEntityIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strBasketYN
        {
            get
            {
                return this.strBasketYNField;
            }
            set
            {
                this.strBasketYNField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("AvailableOrderType", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class AvailableOrderType
    {

        private string validOrderTypesField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ValidOrderTypes
        {
            get
            {
                return this.validOrderTypesField;
            }
            set
            {
                this.validOrderTypesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("Get_PerDayTRadingLimit", Namespace="http://tempuri.org/", IsNullable=false)]
    public class Get_PerDayTRadingLimit
    {

        private string strSubProductField;

        private string strPPCodeField;

        private string strEntityIdField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strSubProduct
        {
            get
            {
                return this.strSubProductField;
            }
            set
            {
                this.strSubProductField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPPCode
        {
            get
            {
                return this.strPPCodeField;
            }
            set
            {
                this.strPPCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strEntityId
        {
            get
            {
                return this.strEntityIdField;
            }
            set
            {
                this.strEntityIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("PerDayTRadingLimitDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class PerDayTRadingLimitDC
    {

        private string idField;

        private string pP_IDField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PP_ID
        {
            get
            {
                return this.pP_IDField;
            }
            set
            {
                this.pP_IDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("Get_LoginName", Namespace="http://tempuri.org/", IsNullable=false)]
    public class Get_LoginName
    {

        private string strSearchField;

        private string strEntityIDField;

        private string strCBCheckField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strSearch
        {
            get
            {
                return this.strSearchField;
            }
            set
            {
                this.strSearchField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strEntityID
        {
            get
            {
                return this.strEntityIDField;
            }
            set
            {
                this.strEntityIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strCBCheck
        {
            get
            {
                return this.strCBCheckField;
            }
            set
            {
                this.strCBCheckField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("LoginName", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class LoginName
    {

        private string eR_HOSTField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_HOST
        {
            get
            {
                return this.eR_HOSTField;
            }
            set
            {
                this.eR_HOSTField = value;
            }
        }
    }
}
