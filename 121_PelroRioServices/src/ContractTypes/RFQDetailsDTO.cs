namespace PelroRio.Services.ContractTypes
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PelroRio/DataContracts/09/MAR/2018/RFQDetailsDTO")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PelroRio/DataContracts/09/MAR/2018/RFQDetailsDTO", IsNullable = true)]
    public class RFQDetailsDTO
    {

        private long rFQ_IDField;

        private bool rFQ_IDFieldSpecified;

        private string login_IDField;

        private string userGroupField;

        private System.Nullable<System.DateTime> quoted_AtField;

        private bool quoted_AtFieldSpecified;

        private System.Nullable<System.DateTime> valid_TillField;

        private bool valid_TillFieldSpecified;

        private System.Nullable<System.DateTime> saved_AtField;

        private bool saved_AtFieldSpecified;

        private string deal_ClassField;

        private string deal_ProductField;

        private string deal_Type_CodeField;

        private string deal_TypeField;

        private string deal_DirField;

        private string transaction_TypeField;

        private string rate_TypeField;

        private string deal_PairField;

        private string cCy1Field;

        private System.Nullable<double> cCY1_AmtField;

        private bool cCY1_AmtFieldSpecified;

        private string cCY1_ValueDateField;

        private System.Nullable<double> deal_RateField;

        private bool deal_RateFieldSpecified;

        private string cCY2Field;

        private System.Nullable<double> cCY2_AmtField;

        private bool cCY2_AmtFieldSpecified;

        private System.Nullable<long> option_DaysField;

        private bool option_DaysFieldSpecified;

        private System.Nullable<long> fwd_DaysField;

        private bool fwd_DaysFieldSpecified;

        private System.Nullable<double> mkt_SpotField;

        private bool mkt_SpotFieldSpecified;

        private System.Nullable<double> mkt_PtsField;

        private bool mkt_PtsFieldSpecified;

        private System.Nullable<double> mkt_FwdField;

        private bool mkt_FwdFieldSpecified;

        private System.Nullable<double> profit_PtsField;

        private bool profit_PtsFieldSpecified;

        private string trade_DateField;

        private string value_DateField;

        private string fixing_DateField;

        private System.Nullable<System.DateTime> maturity_DateField;

        private bool maturity_DateFieldSpecified;

        private System.Nullable<System.DateTime> spot_DateField;

        private bool spot_DateFieldSpecified;

        private System.Nullable<long> book_IDField;

        private bool book_IDFieldSpecified;

        private string profit_CentreField;

        private System.Nullable<long> mRM_IDField;

        private bool mRM_IDFieldSpecified;

        private string time_Option_YNField;

        private System.Nullable<System.DateTime> window_Start_DateField;

        private bool window_Start_DateFieldSpecified;

        private System.Nullable<System.DateTime> window_End_DateField;

        private bool window_End_DateFieldSpecified;

        private System.Nullable<long> cust_PANField;

        private bool cust_PANFieldSpecified;

        private string cust_NameField;

        private string rM_IDField;

        private string product_AcronymField;

        private string gU_IDField;

        private string dealonPhone_TypeField;

        private string dealonPhone_NameField;

        private string remarksField;

        private System.Nullable<double> cust_RateField;

        private bool cust_RateFieldSpecified;

        private System.Nullable<double> cust_SBSPOTField;

        private bool cust_SBSPOTFieldSpecified;

        private System.Nullable<double> cust_TTSPOTField;

        private bool cust_TTSPOTFieldSpecified;

        private System.Nullable<double> cust_ALLinFarSwapField;

        private bool cust_ALLinFarSwapFieldSpecified;

        private System.Nullable<double> cust_ALLinNearSwapField;

        private bool cust_ALLinNearSwapFieldSpecified;

        private System.Nullable<double> cNTR_RateField;

        private bool cNTR_RateFieldSpecified;

        private System.Nullable<double> cNTR_SBSPOTField;

        private bool cNTR_SBSPOTFieldSpecified;

        private System.Nullable<double> cNTR_TTSPOTField;

        private bool cNTR_TTSPOTFieldSpecified;

        private System.Nullable<double> cNTR_ALLinFarSwapField;

        private bool cNTR_ALLinFarSwapFieldSpecified;

        private System.Nullable<double> cNTR_ALLinNearSwapField;

        private bool cNTR_ALLinNearSwapFieldSpecified;

        private System.Nullable<double> cVR_RateField;

        private bool cVR_RateFieldSpecified;

        private System.Nullable<double> cVR_SBSPOTField;

        private bool cVR_SBSPOTFieldSpecified;

        private System.Nullable<double> cVR_TTSPOTField;

        private bool cVR_TTSPOTFieldSpecified;

        private System.Nullable<double> cVR_ALLinFarSwapField;

        private bool cVR_ALLinFarSwapFieldSpecified;

        private System.Nullable<double> cVR_ALLinNearSwapField;

        private bool cVR_ALLinNearSwapFieldSpecified;

        private System.Nullable<double> sM_RateField;

        private bool sM_RateFieldSpecified;

        private System.Nullable<double> sM_SBMarginField;

        private bool sM_SBMarginFieldSpecified;

        private System.Nullable<double> sM_SPOTMarginField;

        private bool sM_SPOTMarginFieldSpecified;

        private System.Nullable<double> sM_FarSwapMarginField;

        private bool sM_FarSwapMarginFieldSpecified;

        private System.Nullable<double> sM_NearSwapMarginField;

        private bool sM_NearSwapMarginFieldSpecified;

        private System.Nullable<double> sB_FundingField;

        private bool sB_FundingFieldSpecified;

        private System.Nullable<long> trxn_IDField;

        private bool trxn_IDFieldSpecified;

        private System.Nullable<long> package_IDField;

        private bool package_IDFieldSpecified;

        private System.Nullable<double> limit_AfterDealField;

        private bool limit_AfterDealFieldSpecified;

        private System.Nullable<long> limit_IDField;

        private bool limit_IDFieldSpecified;

        private System.Nullable<double> limit_AssignedField;

        private bool limit_AssignedFieldSpecified;

        private System.Nullable<double> limit_BeforeDealField;

        private bool limit_BeforeDealFieldSpecified;

        private System.Nullable<double> uSD_EqviField;

        private bool uSD_EqviFieldSpecified;

        private System.Nullable<double> bankBase_EqviField;

        private bool bankBase_EqviFieldSpecified;

        private System.Nullable<long> entity_IDField;

        private bool entity_IDFieldSpecified;

        private string underlyingYNField;

        private string uderlyingPurposeField;

        private System.Nullable<double> cCY_PAIR_1_COVER_SBField;

        private bool cCY_PAIR_1_COVER_SBFieldSpecified;

        private System.Nullable<double> cCY_PAIR_1_COVER_TTField;

        private bool cCY_PAIR_1_COVER_TTFieldSpecified;

        private System.Nullable<double> cCY_PAIR_1_COVER_NEARSWAPField;

        private bool cCY_PAIR_1_COVER_NEARSWAPFieldSpecified;

        private System.Nullable<double> cCY_PAIR_1_COVER_FARSWAPField;

        private bool cCY_PAIR_1_COVER_FARSWAPFieldSpecified;

        private System.Nullable<double> cCY_PAIR_1_COUNTER_SBField;

        private bool cCY_PAIR_1_COUNTER_SBFieldSpecified;

        private System.Nullable<double> cCY_PAIR_1_COUNTER_TTField;

        private bool cCY_PAIR_1_COUNTER_TTFieldSpecified;

        private System.Nullable<double> cCY_PAIR_1_COUNTER_NEARSWAPField;

        private bool cCY_PAIR_1_COUNTER_NEARSWAPFieldSpecified;

        private System.Nullable<double> cCY_PAIR_1_COUNTER_FARSWAPField;

        private bool cCY_PAIR_1_COUNTER_FARSWAPFieldSpecified;

        private System.Nullable<double> cCY_PAIR_2_COVER_SBField;

        private bool cCY_PAIR_2_COVER_SBFieldSpecified;

        private System.Nullable<double> cCY_PAIR_2_COVER_TTField;

        private bool cCY_PAIR_2_COVER_TTFieldSpecified;

        private System.Nullable<double> cCY_PAIR_2_COVER_NEARSWAPField;

        private bool cCY_PAIR_2_COVER_NEARSWAPFieldSpecified;

        private System.Nullable<double> cCY_PAIR_2_COVER_FARSWAPField;

        private bool cCY_PAIR_2_COVER_FARSWAPFieldSpecified;

        private System.Nullable<double> cCY_PAIR_2_COUNTER_SBField;

        private bool cCY_PAIR_2_COUNTER_SBFieldSpecified;

        private System.Nullable<double> cCY_PAIR_2_COUNTER_TTField;

        private bool cCY_PAIR_2_COUNTER_TTFieldSpecified;

        private System.Nullable<double> cCY_PAIR_2_COUNTER_NEARSWAPField;

        private bool cCY_PAIR_2_COUNTER_NEARSWAPFieldSpecified;

        private System.Nullable<double> cCY_PAIR_2_COUNTER_FARSWAPField;

        private bool cCY_PAIR_2_COUNTER_FARSWAPFieldSpecified;

        private System.Nullable<double> cROSS_CCY_COUNTER_SBField;

        private bool cROSS_CCY_COUNTER_SBFieldSpecified;

        private System.Nullable<double> cROSS_CCY_COUNTER_TTField;

        private bool cROSS_CCY_COUNTER_TTFieldSpecified;

        private System.Nullable<double> cCY_PAIR_1_ACCOUNTING_SBField;

        private bool cCY_PAIR_1_ACCOUNTING_SBFieldSpecified;

        private System.Nullable<double> cCY_PAIR_1_ACCOUNTING_TTField;

        private bool cCY_PAIR_1_ACCOUNTING_TTFieldSpecified;

        private System.Nullable<double> cCY_PAIR_2_ACCOUNTING_SBField;

        private bool cCY_PAIR_2_ACCOUNTING_SBFieldSpecified;

        private System.Nullable<double> cCY_PAIR_2_ACCOUNTING_TTField;

        private bool cCY_PAIR_2_ACCOUNTING_TTFieldSpecified;

        private System.Nullable<double> cROSS_CCY_ACCOUNTING_SBField;

        private bool cROSS_CCY_ACCOUNTING_SBFieldSpecified;

        private System.Nullable<double> cROSS_CCY_ACCOUNTING_TTField;

        private bool cROSS_CCY_ACCOUNTING_TTFieldSpecified;

        private System.Nullable<double> customerAllinRateField;

        private bool customerAllinRateFieldSpecified;

        private System.Nullable<double> coverAllinRateField;

        private bool coverAllinRateFieldSpecified;

        private System.Nullable<double> counterAllinRateField;

        private bool counterAllinRateFieldSpecified;

        private string allocationCodeField;

        private string exceptionModeField;

        private string exceptionDescriptionField;

        private string exceptionTypeField;

        private string exceptionOverrideYNField;

        private string deal_AuditField;

        private System.Nullable<long> deal_NoField;

        private bool deal_NoFieldSpecified;

        private string quoted_CcyField;

        private System.Nullable<double> quoted_AmtField;

        private bool quoted_AmtFieldSpecified;

        private string quoted_ByField;

        private string soft_TenorField;

        private System.Nullable<long> product_IdField;

        private bool product_IdFieldSpecified;

        private string customer_SegmentField;

        private string source_SystemField;

        private string product_TypeField;

        private System.Nullable<double> far_CCY1_AmtField;

        private bool far_CCY1_AmtFieldSpecified;

        private System.Nullable<double> far_CCY2_AmtField;

        private bool far_CCY2_AmtFieldSpecified;

        private System.Nullable<double> far_Deal_RateField;

        private bool far_Deal_RateFieldSpecified;

        private System.Nullable<double> far_Mkt_PtsField;

        private bool far_Mkt_PtsFieldSpecified;

        private System.Nullable<double> far_Mkt_FwdField;

        private bool far_Mkt_FwdFieldSpecified;

        private string far_Value_DateField;

        private string far_Fixing_DateField;

        private System.Nullable<System.DateTime> far_Maturity_DateField;

        private bool far_Maturity_DateFieldSpecified;

        private string far_Soft_TenorField;

        private System.Nullable<long> far_Fwd_DaysField;

        private bool far_Fwd_DaysFieldSpecified;

        private string fX_Product_CodeField;

        private System.Nullable<long> price_Provider_IdField;

        private bool price_Provider_IdFieldSpecified;

        private string pricing_Ref_1Field;

        private string far_Quoted_CcyField;

        private System.Nullable<double> far_Quoted_AmtField;

        private bool far_Quoted_AmtFieldSpecified;

        private string nDF_YNField;

        private string data_InputField;

        private string quoted_PairField;

        private string quoted_DirField;

        private string leftPairCodeField;

        private string rightPairCodeField;

        private System.Nullable<double> leftPairSpotRateField;

        private bool leftPairSpotRateFieldSpecified;

        private System.Nullable<double> rightPairSpotRateField;

        private bool rightPairSpotRateFieldSpecified;

        private System.Nullable<double> leftPairSwapPointsField;

        private bool leftPairSwapPointsFieldSpecified;

        private System.Nullable<double> rightPairSwapPointsField;

        private bool rightPairSwapPointsFieldSpecified;

        private System.Nullable<double> leftPairForwardRateField;

        private bool leftPairForwardRateFieldSpecified;

        private System.Nullable<double> rightPairForwardRateField;

        private bool rightPairForwardRateFieldSpecified;

        private System.Nullable<double> leftPairMidForwardRateField;

        private bool leftPairMidForwardRateFieldSpecified;

        private System.Nullable<double> rightPairMidForwardRateField;

        private bool rightPairMidForwardRateFieldSpecified;

        private System.Nullable<double> leftPairLowerPillarSwapPointsField;

        private bool leftPairLowerPillarSwapPointsFieldSpecified;

        private System.Nullable<double> rightPairLowerPillarSwapPointsField;

        private bool rightPairLowerPillarSwapPointsFieldSpecified;

        private System.Nullable<long> leftPairLowerPillarDayCountField;

        private bool leftPairLowerPillarDayCountFieldSpecified;

        private System.Nullable<long> rightPairLowerPillarDayCountField;

        private bool rightPairLowerPillarDayCountFieldSpecified;

        private System.Nullable<double> leftPairUpperPillarSwapPointsField;

        private bool leftPairUpperPillarSwapPointsFieldSpecified;

        private System.Nullable<double> rightPairUpperPillarSwapPointsField;

        private bool rightPairUpperPillarSwapPointsFieldSpecified;

        private System.Nullable<long> leftPairUpperPillarDayCountField;

        private bool leftPairUpperPillarDayCountFieldSpecified;

        private System.Nullable<long> rightPairUpperPillarDayCountField;

        private bool rightPairUpperPillarDayCountFieldSpecified;

        private System.Nullable<System.DateTime> leftPairSpotDateField;

        private bool leftPairSpotDateFieldSpecified;

        private System.Nullable<System.DateTime> rightPairSpotDateField;

        private bool rightPairSpotDateFieldSpecified;

        private System.Nullable<System.DateTime> leftPairValueDateField;

        private bool leftPairValueDateFieldSpecified;

        private System.Nullable<System.DateTime> rightPairValueDateField;

        private bool rightPairValueDateFieldSpecified;

        private System.Nullable<double> pairLowerPillarSwapPointsField;

        private bool pairLowerPillarSwapPointsFieldSpecified;

        private System.Nullable<long> pairLowerPillarDayCountField;

        private bool pairLowerPillarDayCountFieldSpecified;

        private System.Nullable<double> pairUpperPillarSwapPointsField;

        private bool pairUpperPillarSwapPointsFieldSpecified;

        private System.Nullable<long> pairUpperPillarDayCountField;

        private bool pairUpperPillarDayCountFieldSpecified;

        private System.Nullable<double> bankSpreadField;

        private bool bankSpreadFieldSpecified;

        private System.Nullable<double> min_BankSpreadField;

        private bool min_BankSpreadFieldSpecified;

        private System.Nullable<double> max_BankSpreadField;

        private bool max_BankSpreadFieldSpecified;

        private System.Nullable<double> rMSpreadField;

        private bool rMSpreadFieldSpecified;

        private System.Nullable<double> min_RMSpreadField;

        private bool min_RMSpreadFieldSpecified;

        private System.Nullable<double> max_RMSpreadField;

        private bool max_RMSpreadFieldSpecified;

        private string customerCIFField;

        private string customerPortfolioField;

        private string cSAAccountField;

        private string rMNameField;

        private string debitAccountNumberField;

        private string creditAccountNumberField;

        private double revenueInBaseCurrencyField;

        private bool revenueInBaseCurrencyFieldSpecified;

        private double revenueInGlobalCurrencyField;

        private bool revenueInGlobalCurrencyFieldSpecified;

        private string communicationMediumField;

        private string communicationDetailsField;

        private string clientTypeField;

        private System.Nullable<double> max_PremiumField;

        private bool max_PremiumFieldSpecified;

        private System.Nullable<double> max_DiscountField;

        private bool max_DiscountFieldSpecified;

        private System.Nullable<double> discountField;

        private bool discountFieldSpecified;

        private string bookingModeField;

        private string campaign_YNField;

        private long campaignIdField;

        private bool campaignIdFieldSpecified;

        private string campaignCodeField;

        private System.Nullable<double> campaignDiscountField;

        private bool campaignDiscountFieldSpecified;

        private long businessRuleAuditIdField;

        private bool businessRuleAuditIdFieldSpecified;

        private string rateCalculationTypeField;

        private System.Nullable<double> boardRateField;

        private bool boardRateFieldSpecified;

        private string deal_BranchField;

        private string digitalYNField;

        private string released_YNField;

        private string rEMARKS1Field;

        private string underlying_TypeField;

        private long stickyTypeField;

        private bool stickyTypeFieldSpecified;

        private string manual_RFQField;

        private double customerRateField;

        private bool customerRateFieldSpecified;

        private string purposeCodeField;

        private string purposeCode_DescriptionField;

        private string customer_SettlementCcyField;

        private string cover_SettlementCcyField;

        public long RFQ_ID
        {
            get
            {
                return this.rFQ_IDField;
            }
            set
            {
                this.rFQ_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RFQ_IDSpecified
        {
            get
            {
                return this.rFQ_IDFieldSpecified;
            }
            set
            {
                this.rFQ_IDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Login_ID
        {
            get
            {
                return this.login_IDField;
            }
            set
            {
                this.login_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string UserGroup
        {
            get
            {
                return this.userGroupField;
            }
            set
            {
                this.userGroupField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> Quoted_At
        {
            get
            {
                return this.quoted_AtField;
            }
            set
            {
                this.quoted_AtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Quoted_AtSpecified
        {
            get
            {
                return this.quoted_AtFieldSpecified;
            }
            set
            {
                this.quoted_AtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> Valid_Till
        {
            get
            {
                return this.valid_TillField;
            }
            set
            {
                this.valid_TillField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Valid_TillSpecified
        {
            get
            {
                return this.valid_TillFieldSpecified;
            }
            set
            {
                this.valid_TillFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> Saved_At
        {
            get
            {
                return this.saved_AtField;
            }
            set
            {
                this.saved_AtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Saved_AtSpecified
        {
            get
            {
                return this.saved_AtFieldSpecified;
            }
            set
            {
                this.saved_AtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Deal_Class
        {
            get
            {
                return this.deal_ClassField;
            }
            set
            {
                this.deal_ClassField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Deal_Product
        {
            get
            {
                return this.deal_ProductField;
            }
            set
            {
                this.deal_ProductField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Deal_Type_Code
        {
            get
            {
                return this.deal_Type_CodeField;
            }
            set
            {
                this.deal_Type_CodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Deal_Type
        {
            get
            {
                return this.deal_TypeField;
            }
            set
            {
                this.deal_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Deal_Dir
        {
            get
            {
                return this.deal_DirField;
            }
            set
            {
                this.deal_DirField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Transaction_Type
        {
            get
            {
                return this.transaction_TypeField;
            }
            set
            {
                this.transaction_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Rate_Type
        {
            get
            {
                return this.rate_TypeField;
            }
            set
            {
                this.rate_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Deal_Pair
        {
            get
            {
                return this.deal_PairField;
            }
            set
            {
                this.deal_PairField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CCy1
        {
            get
            {
                return this.cCy1Field;
            }
            set
            {
                this.cCy1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY1_Amt
        {
            get
            {
                return this.cCY1_AmtField;
            }
            set
            {
                this.cCY1_AmtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY1_AmtSpecified
        {
            get
            {
                return this.cCY1_AmtFieldSpecified;
            }
            set
            {
                this.cCY1_AmtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CCY1_ValueDate
        {
            get
            {
                return this.cCY1_ValueDateField;
            }
            set
            {
                this.cCY1_ValueDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Deal_Rate
        {
            get
            {
                return this.deal_RateField;
            }
            set
            {
                this.deal_RateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Deal_RateSpecified
        {
            get
            {
                return this.deal_RateFieldSpecified;
            }
            set
            {
                this.deal_RateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CCY2
        {
            get
            {
                return this.cCY2Field;
            }
            set
            {
                this.cCY2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY2_Amt
        {
            get
            {
                return this.cCY2_AmtField;
            }
            set
            {
                this.cCY2_AmtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY2_AmtSpecified
        {
            get
            {
                return this.cCY2_AmtFieldSpecified;
            }
            set
            {
                this.cCY2_AmtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> Option_Days
        {
            get
            {
                return this.option_DaysField;
            }
            set
            {
                this.option_DaysField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Option_DaysSpecified
        {
            get
            {
                return this.option_DaysFieldSpecified;
            }
            set
            {
                this.option_DaysFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> Fwd_Days
        {
            get
            {
                return this.fwd_DaysField;
            }
            set
            {
                this.fwd_DaysField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Fwd_DaysSpecified
        {
            get
            {
                return this.fwd_DaysFieldSpecified;
            }
            set
            {
                this.fwd_DaysFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Mkt_Spot
        {
            get
            {
                return this.mkt_SpotField;
            }
            set
            {
                this.mkt_SpotField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Mkt_SpotSpecified
        {
            get
            {
                return this.mkt_SpotFieldSpecified;
            }
            set
            {
                this.mkt_SpotFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Mkt_Pts
        {
            get
            {
                return this.mkt_PtsField;
            }
            set
            {
                this.mkt_PtsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Mkt_PtsSpecified
        {
            get
            {
                return this.mkt_PtsFieldSpecified;
            }
            set
            {
                this.mkt_PtsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Mkt_Fwd
        {
            get
            {
                return this.mkt_FwdField;
            }
            set
            {
                this.mkt_FwdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Mkt_FwdSpecified
        {
            get
            {
                return this.mkt_FwdFieldSpecified;
            }
            set
            {
                this.mkt_FwdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Profit_Pts
        {
            get
            {
                return this.profit_PtsField;
            }
            set
            {
                this.profit_PtsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Profit_PtsSpecified
        {
            get
            {
                return this.profit_PtsFieldSpecified;
            }
            set
            {
                this.profit_PtsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Trade_Date
        {
            get
            {
                return this.trade_DateField;
            }
            set
            {
                this.trade_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Value_Date
        {
            get
            {
                return this.value_DateField;
            }
            set
            {
                this.value_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Fixing_Date
        {
            get
            {
                return this.fixing_DateField;
            }
            set
            {
                this.fixing_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> Maturity_Date
        {
            get
            {
                return this.maturity_DateField;
            }
            set
            {
                this.maturity_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Maturity_DateSpecified
        {
            get
            {
                return this.maturity_DateFieldSpecified;
            }
            set
            {
                this.maturity_DateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> Spot_Date
        {
            get
            {
                return this.spot_DateField;
            }
            set
            {
                this.spot_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Spot_DateSpecified
        {
            get
            {
                return this.spot_DateFieldSpecified;
            }
            set
            {
                this.spot_DateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> Book_ID
        {
            get
            {
                return this.book_IDField;
            }
            set
            {
                this.book_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Book_IDSpecified
        {
            get
            {
                return this.book_IDFieldSpecified;
            }
            set
            {
                this.book_IDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Profit_Centre
        {
            get
            {
                return this.profit_CentreField;
            }
            set
            {
                this.profit_CentreField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> MRM_ID
        {
            get
            {
                return this.mRM_IDField;
            }
            set
            {
                this.mRM_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MRM_IDSpecified
        {
            get
            {
                return this.mRM_IDFieldSpecified;
            }
            set
            {
                this.mRM_IDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Time_Option_YN
        {
            get
            {
                return this.time_Option_YNField;
            }
            set
            {
                this.time_Option_YNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> Window_Start_Date
        {
            get
            {
                return this.window_Start_DateField;
            }
            set
            {
                this.window_Start_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Window_Start_DateSpecified
        {
            get
            {
                return this.window_Start_DateFieldSpecified;
            }
            set
            {
                this.window_Start_DateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> Window_End_Date
        {
            get
            {
                return this.window_End_DateField;
            }
            set
            {
                this.window_End_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Window_End_DateSpecified
        {
            get
            {
                return this.window_End_DateFieldSpecified;
            }
            set
            {
                this.window_End_DateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> Cust_PAN
        {
            get
            {
                return this.cust_PANField;
            }
            set
            {
                this.cust_PANField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Cust_PANSpecified
        {
            get
            {
                return this.cust_PANFieldSpecified;
            }
            set
            {
                this.cust_PANFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Cust_Name
        {
            get
            {
                return this.cust_NameField;
            }
            set
            {
                this.cust_NameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string RM_ID
        {
            get
            {
                return this.rM_IDField;
            }
            set
            {
                this.rM_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Product_Acronym
        {
            get
            {
                return this.product_AcronymField;
            }
            set
            {
                this.product_AcronymField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string GU_ID
        {
            get
            {
                return this.gU_IDField;
            }
            set
            {
                this.gU_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string DealonPhone_Type
        {
            get
            {
                return this.dealonPhone_TypeField;
            }
            set
            {
                this.dealonPhone_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string DealonPhone_Name
        {
            get
            {
                return this.dealonPhone_NameField;
            }
            set
            {
                this.dealonPhone_NameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Remarks
        {
            get
            {
                return this.remarksField;
            }
            set
            {
                this.remarksField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Cust_Rate
        {
            get
            {
                return this.cust_RateField;
            }
            set
            {
                this.cust_RateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Cust_RateSpecified
        {
            get
            {
                return this.cust_RateFieldSpecified;
            }
            set
            {
                this.cust_RateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Cust_SBSPOT
        {
            get
            {
                return this.cust_SBSPOTField;
            }
            set
            {
                this.cust_SBSPOTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Cust_SBSPOTSpecified
        {
            get
            {
                return this.cust_SBSPOTFieldSpecified;
            }
            set
            {
                this.cust_SBSPOTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Cust_TTSPOT
        {
            get
            {
                return this.cust_TTSPOTField;
            }
            set
            {
                this.cust_TTSPOTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Cust_TTSPOTSpecified
        {
            get
            {
                return this.cust_TTSPOTFieldSpecified;
            }
            set
            {
                this.cust_TTSPOTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Cust_ALLinFarSwap
        {
            get
            {
                return this.cust_ALLinFarSwapField;
            }
            set
            {
                this.cust_ALLinFarSwapField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Cust_ALLinFarSwapSpecified
        {
            get
            {
                return this.cust_ALLinFarSwapFieldSpecified;
            }
            set
            {
                this.cust_ALLinFarSwapFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Cust_ALLinNearSwap
        {
            get
            {
                return this.cust_ALLinNearSwapField;
            }
            set
            {
                this.cust_ALLinNearSwapField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Cust_ALLinNearSwapSpecified
        {
            get
            {
                return this.cust_ALLinNearSwapFieldSpecified;
            }
            set
            {
                this.cust_ALLinNearSwapFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CNTR_Rate
        {
            get
            {
                return this.cNTR_RateField;
            }
            set
            {
                this.cNTR_RateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CNTR_RateSpecified
        {
            get
            {
                return this.cNTR_RateFieldSpecified;
            }
            set
            {
                this.cNTR_RateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CNTR_SBSPOT
        {
            get
            {
                return this.cNTR_SBSPOTField;
            }
            set
            {
                this.cNTR_SBSPOTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CNTR_SBSPOTSpecified
        {
            get
            {
                return this.cNTR_SBSPOTFieldSpecified;
            }
            set
            {
                this.cNTR_SBSPOTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CNTR_TTSPOT
        {
            get
            {
                return this.cNTR_TTSPOTField;
            }
            set
            {
                this.cNTR_TTSPOTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CNTR_TTSPOTSpecified
        {
            get
            {
                return this.cNTR_TTSPOTFieldSpecified;
            }
            set
            {
                this.cNTR_TTSPOTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CNTR_ALLinFarSwap
        {
            get
            {
                return this.cNTR_ALLinFarSwapField;
            }
            set
            {
                this.cNTR_ALLinFarSwapField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CNTR_ALLinFarSwapSpecified
        {
            get
            {
                return this.cNTR_ALLinFarSwapFieldSpecified;
            }
            set
            {
                this.cNTR_ALLinFarSwapFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CNTR_ALLinNearSwap
        {
            get
            {
                return this.cNTR_ALLinNearSwapField;
            }
            set
            {
                this.cNTR_ALLinNearSwapField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CNTR_ALLinNearSwapSpecified
        {
            get
            {
                return this.cNTR_ALLinNearSwapFieldSpecified;
            }
            set
            {
                this.cNTR_ALLinNearSwapFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CVR_Rate
        {
            get
            {
                return this.cVR_RateField;
            }
            set
            {
                this.cVR_RateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CVR_RateSpecified
        {
            get
            {
                return this.cVR_RateFieldSpecified;
            }
            set
            {
                this.cVR_RateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CVR_SBSPOT
        {
            get
            {
                return this.cVR_SBSPOTField;
            }
            set
            {
                this.cVR_SBSPOTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CVR_SBSPOTSpecified
        {
            get
            {
                return this.cVR_SBSPOTFieldSpecified;
            }
            set
            {
                this.cVR_SBSPOTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CVR_TTSPOT
        {
            get
            {
                return this.cVR_TTSPOTField;
            }
            set
            {
                this.cVR_TTSPOTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CVR_TTSPOTSpecified
        {
            get
            {
                return this.cVR_TTSPOTFieldSpecified;
            }
            set
            {
                this.cVR_TTSPOTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CVR_ALLinFarSwap
        {
            get
            {
                return this.cVR_ALLinFarSwapField;
            }
            set
            {
                this.cVR_ALLinFarSwapField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CVR_ALLinFarSwapSpecified
        {
            get
            {
                return this.cVR_ALLinFarSwapFieldSpecified;
            }
            set
            {
                this.cVR_ALLinFarSwapFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CVR_ALLinNearSwap
        {
            get
            {
                return this.cVR_ALLinNearSwapField;
            }
            set
            {
                this.cVR_ALLinNearSwapField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CVR_ALLinNearSwapSpecified
        {
            get
            {
                return this.cVR_ALLinNearSwapFieldSpecified;
            }
            set
            {
                this.cVR_ALLinNearSwapFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> SM_Rate
        {
            get
            {
                return this.sM_RateField;
            }
            set
            {
                this.sM_RateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SM_RateSpecified
        {
            get
            {
                return this.sM_RateFieldSpecified;
            }
            set
            {
                this.sM_RateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> SM_SBMargin
        {
            get
            {
                return this.sM_SBMarginField;
            }
            set
            {
                this.sM_SBMarginField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SM_SBMarginSpecified
        {
            get
            {
                return this.sM_SBMarginFieldSpecified;
            }
            set
            {
                this.sM_SBMarginFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> SM_SPOTMargin
        {
            get
            {
                return this.sM_SPOTMarginField;
            }
            set
            {
                this.sM_SPOTMarginField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SM_SPOTMarginSpecified
        {
            get
            {
                return this.sM_SPOTMarginFieldSpecified;
            }
            set
            {
                this.sM_SPOTMarginFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> SM_FarSwapMargin
        {
            get
            {
                return this.sM_FarSwapMarginField;
            }
            set
            {
                this.sM_FarSwapMarginField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SM_FarSwapMarginSpecified
        {
            get
            {
                return this.sM_FarSwapMarginFieldSpecified;
            }
            set
            {
                this.sM_FarSwapMarginFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> SM_NearSwapMargin
        {
            get
            {
                return this.sM_NearSwapMarginField;
            }
            set
            {
                this.sM_NearSwapMarginField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SM_NearSwapMarginSpecified
        {
            get
            {
                return this.sM_NearSwapMarginFieldSpecified;
            }
            set
            {
                this.sM_NearSwapMarginFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> SB_Funding
        {
            get
            {
                return this.sB_FundingField;
            }
            set
            {
                this.sB_FundingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SB_FundingSpecified
        {
            get
            {
                return this.sB_FundingFieldSpecified;
            }
            set
            {
                this.sB_FundingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> Trxn_ID
        {
            get
            {
                return this.trxn_IDField;
            }
            set
            {
                this.trxn_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trxn_IDSpecified
        {
            get
            {
                return this.trxn_IDFieldSpecified;
            }
            set
            {
                this.trxn_IDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> Package_ID
        {
            get
            {
                return this.package_IDField;
            }
            set
            {
                this.package_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Package_IDSpecified
        {
            get
            {
                return this.package_IDFieldSpecified;
            }
            set
            {
                this.package_IDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Limit_AfterDeal
        {
            get
            {
                return this.limit_AfterDealField;
            }
            set
            {
                this.limit_AfterDealField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Limit_AfterDealSpecified
        {
            get
            {
                return this.limit_AfterDealFieldSpecified;
            }
            set
            {
                this.limit_AfterDealFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> Limit_ID
        {
            get
            {
                return this.limit_IDField;
            }
            set
            {
                this.limit_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Limit_IDSpecified
        {
            get
            {
                return this.limit_IDFieldSpecified;
            }
            set
            {
                this.limit_IDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Limit_Assigned
        {
            get
            {
                return this.limit_AssignedField;
            }
            set
            {
                this.limit_AssignedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Limit_AssignedSpecified
        {
            get
            {
                return this.limit_AssignedFieldSpecified;
            }
            set
            {
                this.limit_AssignedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Limit_BeforeDeal
        {
            get
            {
                return this.limit_BeforeDealField;
            }
            set
            {
                this.limit_BeforeDealField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Limit_BeforeDealSpecified
        {
            get
            {
                return this.limit_BeforeDealFieldSpecified;
            }
            set
            {
                this.limit_BeforeDealFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> USD_Eqvi
        {
            get
            {
                return this.uSD_EqviField;
            }
            set
            {
                this.uSD_EqviField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool USD_EqviSpecified
        {
            get
            {
                return this.uSD_EqviFieldSpecified;
            }
            set
            {
                this.uSD_EqviFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> BankBase_Eqvi
        {
            get
            {
                return this.bankBase_EqviField;
            }
            set
            {
                this.bankBase_EqviField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BankBase_EqviSpecified
        {
            get
            {
                return this.bankBase_EqviFieldSpecified;
            }
            set
            {
                this.bankBase_EqviFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> Entity_ID
        {
            get
            {
                return this.entity_IDField;
            }
            set
            {
                this.entity_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Entity_IDSpecified
        {
            get
            {
                return this.entity_IDFieldSpecified;
            }
            set
            {
                this.entity_IDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string UnderlyingYN
        {
            get
            {
                return this.underlyingYNField;
            }
            set
            {
                this.underlyingYNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string UderlyingPurpose
        {
            get
            {
                return this.uderlyingPurposeField;
            }
            set
            {
                this.uderlyingPurposeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_1_COVER_SB
        {
            get
            {
                return this.cCY_PAIR_1_COVER_SBField;
            }
            set
            {
                this.cCY_PAIR_1_COVER_SBField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_1_COVER_SBSpecified
        {
            get
            {
                return this.cCY_PAIR_1_COVER_SBFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_1_COVER_SBFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_1_COVER_TT
        {
            get
            {
                return this.cCY_PAIR_1_COVER_TTField;
            }
            set
            {
                this.cCY_PAIR_1_COVER_TTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_1_COVER_TTSpecified
        {
            get
            {
                return this.cCY_PAIR_1_COVER_TTFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_1_COVER_TTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_1_COVER_NEARSWAP
        {
            get
            {
                return this.cCY_PAIR_1_COVER_NEARSWAPField;
            }
            set
            {
                this.cCY_PAIR_1_COVER_NEARSWAPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_1_COVER_NEARSWAPSpecified
        {
            get
            {
                return this.cCY_PAIR_1_COVER_NEARSWAPFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_1_COVER_NEARSWAPFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_1_COVER_FARSWAP
        {
            get
            {
                return this.cCY_PAIR_1_COVER_FARSWAPField;
            }
            set
            {
                this.cCY_PAIR_1_COVER_FARSWAPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_1_COVER_FARSWAPSpecified
        {
            get
            {
                return this.cCY_PAIR_1_COVER_FARSWAPFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_1_COVER_FARSWAPFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_1_COUNTER_SB
        {
            get
            {
                return this.cCY_PAIR_1_COUNTER_SBField;
            }
            set
            {
                this.cCY_PAIR_1_COUNTER_SBField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_1_COUNTER_SBSpecified
        {
            get
            {
                return this.cCY_PAIR_1_COUNTER_SBFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_1_COUNTER_SBFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_1_COUNTER_TT
        {
            get
            {
                return this.cCY_PAIR_1_COUNTER_TTField;
            }
            set
            {
                this.cCY_PAIR_1_COUNTER_TTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_1_COUNTER_TTSpecified
        {
            get
            {
                return this.cCY_PAIR_1_COUNTER_TTFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_1_COUNTER_TTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_1_COUNTER_NEARSWAP
        {
            get
            {
                return this.cCY_PAIR_1_COUNTER_NEARSWAPField;
            }
            set
            {
                this.cCY_PAIR_1_COUNTER_NEARSWAPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_1_COUNTER_NEARSWAPSpecified
        {
            get
            {
                return this.cCY_PAIR_1_COUNTER_NEARSWAPFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_1_COUNTER_NEARSWAPFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_1_COUNTER_FARSWAP
        {
            get
            {
                return this.cCY_PAIR_1_COUNTER_FARSWAPField;
            }
            set
            {
                this.cCY_PAIR_1_COUNTER_FARSWAPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_1_COUNTER_FARSWAPSpecified
        {
            get
            {
                return this.cCY_PAIR_1_COUNTER_FARSWAPFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_1_COUNTER_FARSWAPFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_2_COVER_SB
        {
            get
            {
                return this.cCY_PAIR_2_COVER_SBField;
            }
            set
            {
                this.cCY_PAIR_2_COVER_SBField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_2_COVER_SBSpecified
        {
            get
            {
                return this.cCY_PAIR_2_COVER_SBFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_2_COVER_SBFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_2_COVER_TT
        {
            get
            {
                return this.cCY_PAIR_2_COVER_TTField;
            }
            set
            {
                this.cCY_PAIR_2_COVER_TTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_2_COVER_TTSpecified
        {
            get
            {
                return this.cCY_PAIR_2_COVER_TTFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_2_COVER_TTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_2_COVER_NEARSWAP
        {
            get
            {
                return this.cCY_PAIR_2_COVER_NEARSWAPField;
            }
            set
            {
                this.cCY_PAIR_2_COVER_NEARSWAPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_2_COVER_NEARSWAPSpecified
        {
            get
            {
                return this.cCY_PAIR_2_COVER_NEARSWAPFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_2_COVER_NEARSWAPFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_2_COVER_FARSWAP
        {
            get
            {
                return this.cCY_PAIR_2_COVER_FARSWAPField;
            }
            set
            {
                this.cCY_PAIR_2_COVER_FARSWAPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_2_COVER_FARSWAPSpecified
        {
            get
            {
                return this.cCY_PAIR_2_COVER_FARSWAPFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_2_COVER_FARSWAPFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_2_COUNTER_SB
        {
            get
            {
                return this.cCY_PAIR_2_COUNTER_SBField;
            }
            set
            {
                this.cCY_PAIR_2_COUNTER_SBField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_2_COUNTER_SBSpecified
        {
            get
            {
                return this.cCY_PAIR_2_COUNTER_SBFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_2_COUNTER_SBFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_2_COUNTER_TT
        {
            get
            {
                return this.cCY_PAIR_2_COUNTER_TTField;
            }
            set
            {
                this.cCY_PAIR_2_COUNTER_TTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_2_COUNTER_TTSpecified
        {
            get
            {
                return this.cCY_PAIR_2_COUNTER_TTFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_2_COUNTER_TTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_2_COUNTER_NEARSWAP
        {
            get
            {
                return this.cCY_PAIR_2_COUNTER_NEARSWAPField;
            }
            set
            {
                this.cCY_PAIR_2_COUNTER_NEARSWAPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_2_COUNTER_NEARSWAPSpecified
        {
            get
            {
                return this.cCY_PAIR_2_COUNTER_NEARSWAPFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_2_COUNTER_NEARSWAPFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_2_COUNTER_FARSWAP
        {
            get
            {
                return this.cCY_PAIR_2_COUNTER_FARSWAPField;
            }
            set
            {
                this.cCY_PAIR_2_COUNTER_FARSWAPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_2_COUNTER_FARSWAPSpecified
        {
            get
            {
                return this.cCY_PAIR_2_COUNTER_FARSWAPFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_2_COUNTER_FARSWAPFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CROSS_CCY_COUNTER_SB
        {
            get
            {
                return this.cROSS_CCY_COUNTER_SBField;
            }
            set
            {
                this.cROSS_CCY_COUNTER_SBField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CROSS_CCY_COUNTER_SBSpecified
        {
            get
            {
                return this.cROSS_CCY_COUNTER_SBFieldSpecified;
            }
            set
            {
                this.cROSS_CCY_COUNTER_SBFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CROSS_CCY_COUNTER_TT
        {
            get
            {
                return this.cROSS_CCY_COUNTER_TTField;
            }
            set
            {
                this.cROSS_CCY_COUNTER_TTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CROSS_CCY_COUNTER_TTSpecified
        {
            get
            {
                return this.cROSS_CCY_COUNTER_TTFieldSpecified;
            }
            set
            {
                this.cROSS_CCY_COUNTER_TTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_1_ACCOUNTING_SB
        {
            get
            {
                return this.cCY_PAIR_1_ACCOUNTING_SBField;
            }
            set
            {
                this.cCY_PAIR_1_ACCOUNTING_SBField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_1_ACCOUNTING_SBSpecified
        {
            get
            {
                return this.cCY_PAIR_1_ACCOUNTING_SBFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_1_ACCOUNTING_SBFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_1_ACCOUNTING_TT
        {
            get
            {
                return this.cCY_PAIR_1_ACCOUNTING_TTField;
            }
            set
            {
                this.cCY_PAIR_1_ACCOUNTING_TTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_1_ACCOUNTING_TTSpecified
        {
            get
            {
                return this.cCY_PAIR_1_ACCOUNTING_TTFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_1_ACCOUNTING_TTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_2_ACCOUNTING_SB
        {
            get
            {
                return this.cCY_PAIR_2_ACCOUNTING_SBField;
            }
            set
            {
                this.cCY_PAIR_2_ACCOUNTING_SBField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_2_ACCOUNTING_SBSpecified
        {
            get
            {
                return this.cCY_PAIR_2_ACCOUNTING_SBFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_2_ACCOUNTING_SBFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CCY_PAIR_2_ACCOUNTING_TT
        {
            get
            {
                return this.cCY_PAIR_2_ACCOUNTING_TTField;
            }
            set
            {
                this.cCY_PAIR_2_ACCOUNTING_TTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCY_PAIR_2_ACCOUNTING_TTSpecified
        {
            get
            {
                return this.cCY_PAIR_2_ACCOUNTING_TTFieldSpecified;
            }
            set
            {
                this.cCY_PAIR_2_ACCOUNTING_TTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CROSS_CCY_ACCOUNTING_SB
        {
            get
            {
                return this.cROSS_CCY_ACCOUNTING_SBField;
            }
            set
            {
                this.cROSS_CCY_ACCOUNTING_SBField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CROSS_CCY_ACCOUNTING_SBSpecified
        {
            get
            {
                return this.cROSS_CCY_ACCOUNTING_SBFieldSpecified;
            }
            set
            {
                this.cROSS_CCY_ACCOUNTING_SBFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CROSS_CCY_ACCOUNTING_TT
        {
            get
            {
                return this.cROSS_CCY_ACCOUNTING_TTField;
            }
            set
            {
                this.cROSS_CCY_ACCOUNTING_TTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CROSS_CCY_ACCOUNTING_TTSpecified
        {
            get
            {
                return this.cROSS_CCY_ACCOUNTING_TTFieldSpecified;
            }
            set
            {
                this.cROSS_CCY_ACCOUNTING_TTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CustomerAllinRate
        {
            get
            {
                return this.customerAllinRateField;
            }
            set
            {
                this.customerAllinRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomerAllinRateSpecified
        {
            get
            {
                return this.customerAllinRateFieldSpecified;
            }
            set
            {
                this.customerAllinRateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CoverAllinRate
        {
            get
            {
                return this.coverAllinRateField;
            }
            set
            {
                this.coverAllinRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CoverAllinRateSpecified
        {
            get
            {
                return this.coverAllinRateFieldSpecified;
            }
            set
            {
                this.coverAllinRateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CounterAllinRate
        {
            get
            {
                return this.counterAllinRateField;
            }
            set
            {
                this.counterAllinRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CounterAllinRateSpecified
        {
            get
            {
                return this.counterAllinRateFieldSpecified;
            }
            set
            {
                this.counterAllinRateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string AllocationCode
        {
            get
            {
                return this.allocationCodeField;
            }
            set
            {
                this.allocationCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ExceptionMode
        {
            get
            {
                return this.exceptionModeField;
            }
            set
            {
                this.exceptionModeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ExceptionDescription
        {
            get
            {
                return this.exceptionDescriptionField;
            }
            set
            {
                this.exceptionDescriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ExceptionType
        {
            get
            {
                return this.exceptionTypeField;
            }
            set
            {
                this.exceptionTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ExceptionOverrideYN
        {
            get
            {
                return this.exceptionOverrideYNField;
            }
            set
            {
                this.exceptionOverrideYNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Deal_Audit
        {
            get
            {
                return this.deal_AuditField;
            }
            set
            {
                this.deal_AuditField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> Deal_No
        {
            get
            {
                return this.deal_NoField;
            }
            set
            {
                this.deal_NoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Deal_NoSpecified
        {
            get
            {
                return this.deal_NoFieldSpecified;
            }
            set
            {
                this.deal_NoFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Quoted_Ccy
        {
            get
            {
                return this.quoted_CcyField;
            }
            set
            {
                this.quoted_CcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Quoted_Amt
        {
            get
            {
                return this.quoted_AmtField;
            }
            set
            {
                this.quoted_AmtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Quoted_AmtSpecified
        {
            get
            {
                return this.quoted_AmtFieldSpecified;
            }
            set
            {
                this.quoted_AmtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Quoted_By
        {
            get
            {
                return this.quoted_ByField;
            }
            set
            {
                this.quoted_ByField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Soft_Tenor
        {
            get
            {
                return this.soft_TenorField;
            }
            set
            {
                this.soft_TenorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> Product_Id
        {
            get
            {
                return this.product_IdField;
            }
            set
            {
                this.product_IdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Product_IdSpecified
        {
            get
            {
                return this.product_IdFieldSpecified;
            }
            set
            {
                this.product_IdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Customer_Segment
        {
            get
            {
                return this.customer_SegmentField;
            }
            set
            {
                this.customer_SegmentField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Source_System
        {
            get
            {
                return this.source_SystemField;
            }
            set
            {
                this.source_SystemField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Product_Type
        {
            get
            {
                return this.product_TypeField;
            }
            set
            {
                this.product_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Far_CCY1_Amt
        {
            get
            {
                return this.far_CCY1_AmtField;
            }
            set
            {
                this.far_CCY1_AmtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Far_CCY1_AmtSpecified
        {
            get
            {
                return this.far_CCY1_AmtFieldSpecified;
            }
            set
            {
                this.far_CCY1_AmtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Far_CCY2_Amt
        {
            get
            {
                return this.far_CCY2_AmtField;
            }
            set
            {
                this.far_CCY2_AmtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Far_CCY2_AmtSpecified
        {
            get
            {
                return this.far_CCY2_AmtFieldSpecified;
            }
            set
            {
                this.far_CCY2_AmtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Far_Deal_Rate
        {
            get
            {
                return this.far_Deal_RateField;
            }
            set
            {
                this.far_Deal_RateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Far_Deal_RateSpecified
        {
            get
            {
                return this.far_Deal_RateFieldSpecified;
            }
            set
            {
                this.far_Deal_RateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Far_Mkt_Pts
        {
            get
            {
                return this.far_Mkt_PtsField;
            }
            set
            {
                this.far_Mkt_PtsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Far_Mkt_PtsSpecified
        {
            get
            {
                return this.far_Mkt_PtsFieldSpecified;
            }
            set
            {
                this.far_Mkt_PtsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Far_Mkt_Fwd
        {
            get
            {
                return this.far_Mkt_FwdField;
            }
            set
            {
                this.far_Mkt_FwdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Far_Mkt_FwdSpecified
        {
            get
            {
                return this.far_Mkt_FwdFieldSpecified;
            }
            set
            {
                this.far_Mkt_FwdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Far_Value_Date
        {
            get
            {
                return this.far_Value_DateField;
            }
            set
            {
                this.far_Value_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Far_Fixing_Date
        {
            get
            {
                return this.far_Fixing_DateField;
            }
            set
            {
                this.far_Fixing_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> Far_Maturity_Date
        {
            get
            {
                return this.far_Maturity_DateField;
            }
            set
            {
                this.far_Maturity_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Far_Maturity_DateSpecified
        {
            get
            {
                return this.far_Maturity_DateFieldSpecified;
            }
            set
            {
                this.far_Maturity_DateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Far_Soft_Tenor
        {
            get
            {
                return this.far_Soft_TenorField;
            }
            set
            {
                this.far_Soft_TenorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> Far_Fwd_Days
        {
            get
            {
                return this.far_Fwd_DaysField;
            }
            set
            {
                this.far_Fwd_DaysField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Far_Fwd_DaysSpecified
        {
            get
            {
                return this.far_Fwd_DaysFieldSpecified;
            }
            set
            {
                this.far_Fwd_DaysFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string FX_Product_Code
        {
            get
            {
                return this.fX_Product_CodeField;
            }
            set
            {
                this.fX_Product_CodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> Price_Provider_Id
        {
            get
            {
                return this.price_Provider_IdField;
            }
            set
            {
                this.price_Provider_IdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Price_Provider_IdSpecified
        {
            get
            {
                return this.price_Provider_IdFieldSpecified;
            }
            set
            {
                this.price_Provider_IdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Pricing_Ref_1
        {
            get
            {
                return this.pricing_Ref_1Field;
            }
            set
            {
                this.pricing_Ref_1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Far_Quoted_Ccy
        {
            get
            {
                return this.far_Quoted_CcyField;
            }
            set
            {
                this.far_Quoted_CcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Far_Quoted_Amt
        {
            get
            {
                return this.far_Quoted_AmtField;
            }
            set
            {
                this.far_Quoted_AmtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Far_Quoted_AmtSpecified
        {
            get
            {
                return this.far_Quoted_AmtFieldSpecified;
            }
            set
            {
                this.far_Quoted_AmtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string NDF_YN
        {
            get
            {
                return this.nDF_YNField;
            }
            set
            {
                this.nDF_YNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Data_Input
        {
            get
            {
                return this.data_InputField;
            }
            set
            {
                this.data_InputField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Quoted_Pair
        {
            get
            {
                return this.quoted_PairField;
            }
            set
            {
                this.quoted_PairField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Quoted_Dir
        {
            get
            {
                return this.quoted_DirField;
            }
            set
            {
                this.quoted_DirField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LeftPairCode
        {
            get
            {
                return this.leftPairCodeField;
            }
            set
            {
                this.leftPairCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string RightPairCode
        {
            get
            {
                return this.rightPairCodeField;
            }
            set
            {
                this.rightPairCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> LeftPairSpotRate
        {
            get
            {
                return this.leftPairSpotRateField;
            }
            set
            {
                this.leftPairSpotRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeftPairSpotRateSpecified
        {
            get
            {
                return this.leftPairSpotRateFieldSpecified;
            }
            set
            {
                this.leftPairSpotRateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> RightPairSpotRate
        {
            get
            {
                return this.rightPairSpotRateField;
            }
            set
            {
                this.rightPairSpotRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RightPairSpotRateSpecified
        {
            get
            {
                return this.rightPairSpotRateFieldSpecified;
            }
            set
            {
                this.rightPairSpotRateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> LeftPairSwapPoints
        {
            get
            {
                return this.leftPairSwapPointsField;
            }
            set
            {
                this.leftPairSwapPointsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeftPairSwapPointsSpecified
        {
            get
            {
                return this.leftPairSwapPointsFieldSpecified;
            }
            set
            {
                this.leftPairSwapPointsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> RightPairSwapPoints
        {
            get
            {
                return this.rightPairSwapPointsField;
            }
            set
            {
                this.rightPairSwapPointsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RightPairSwapPointsSpecified
        {
            get
            {
                return this.rightPairSwapPointsFieldSpecified;
            }
            set
            {
                this.rightPairSwapPointsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> LeftPairForwardRate
        {
            get
            {
                return this.leftPairForwardRateField;
            }
            set
            {
                this.leftPairForwardRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeftPairForwardRateSpecified
        {
            get
            {
                return this.leftPairForwardRateFieldSpecified;
            }
            set
            {
                this.leftPairForwardRateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> RightPairForwardRate
        {
            get
            {
                return this.rightPairForwardRateField;
            }
            set
            {
                this.rightPairForwardRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RightPairForwardRateSpecified
        {
            get
            {
                return this.rightPairForwardRateFieldSpecified;
            }
            set
            {
                this.rightPairForwardRateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> LeftPairMidForwardRate
        {
            get
            {
                return this.leftPairMidForwardRateField;
            }
            set
            {
                this.leftPairMidForwardRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeftPairMidForwardRateSpecified
        {
            get
            {
                return this.leftPairMidForwardRateFieldSpecified;
            }
            set
            {
                this.leftPairMidForwardRateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> RightPairMidForwardRate
        {
            get
            {
                return this.rightPairMidForwardRateField;
            }
            set
            {
                this.rightPairMidForwardRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RightPairMidForwardRateSpecified
        {
            get
            {
                return this.rightPairMidForwardRateFieldSpecified;
            }
            set
            {
                this.rightPairMidForwardRateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> LeftPairLowerPillarSwapPoints
        {
            get
            {
                return this.leftPairLowerPillarSwapPointsField;
            }
            set
            {
                this.leftPairLowerPillarSwapPointsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeftPairLowerPillarSwapPointsSpecified
        {
            get
            {
                return this.leftPairLowerPillarSwapPointsFieldSpecified;
            }
            set
            {
                this.leftPairLowerPillarSwapPointsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> RightPairLowerPillarSwapPoints
        {
            get
            {
                return this.rightPairLowerPillarSwapPointsField;
            }
            set
            {
                this.rightPairLowerPillarSwapPointsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RightPairLowerPillarSwapPointsSpecified
        {
            get
            {
                return this.rightPairLowerPillarSwapPointsFieldSpecified;
            }
            set
            {
                this.rightPairLowerPillarSwapPointsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> LeftPairLowerPillarDayCount
        {
            get
            {
                return this.leftPairLowerPillarDayCountField;
            }
            set
            {
                this.leftPairLowerPillarDayCountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeftPairLowerPillarDayCountSpecified
        {
            get
            {
                return this.leftPairLowerPillarDayCountFieldSpecified;
            }
            set
            {
                this.leftPairLowerPillarDayCountFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> RightPairLowerPillarDayCount
        {
            get
            {
                return this.rightPairLowerPillarDayCountField;
            }
            set
            {
                this.rightPairLowerPillarDayCountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RightPairLowerPillarDayCountSpecified
        {
            get
            {
                return this.rightPairLowerPillarDayCountFieldSpecified;
            }
            set
            {
                this.rightPairLowerPillarDayCountFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> LeftPairUpperPillarSwapPoints
        {
            get
            {
                return this.leftPairUpperPillarSwapPointsField;
            }
            set
            {
                this.leftPairUpperPillarSwapPointsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeftPairUpperPillarSwapPointsSpecified
        {
            get
            {
                return this.leftPairUpperPillarSwapPointsFieldSpecified;
            }
            set
            {
                this.leftPairUpperPillarSwapPointsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> RightPairUpperPillarSwapPoints
        {
            get
            {
                return this.rightPairUpperPillarSwapPointsField;
            }
            set
            {
                this.rightPairUpperPillarSwapPointsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RightPairUpperPillarSwapPointsSpecified
        {
            get
            {
                return this.rightPairUpperPillarSwapPointsFieldSpecified;
            }
            set
            {
                this.rightPairUpperPillarSwapPointsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> LeftPairUpperPillarDayCount
        {
            get
            {
                return this.leftPairUpperPillarDayCountField;
            }
            set
            {
                this.leftPairUpperPillarDayCountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeftPairUpperPillarDayCountSpecified
        {
            get
            {
                return this.leftPairUpperPillarDayCountFieldSpecified;
            }
            set
            {
                this.leftPairUpperPillarDayCountFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> RightPairUpperPillarDayCount
        {
            get
            {
                return this.rightPairUpperPillarDayCountField;
            }
            set
            {
                this.rightPairUpperPillarDayCountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RightPairUpperPillarDayCountSpecified
        {
            get
            {
                return this.rightPairUpperPillarDayCountFieldSpecified;
            }
            set
            {
                this.rightPairUpperPillarDayCountFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> LeftPairSpotDate
        {
            get
            {
                return this.leftPairSpotDateField;
            }
            set
            {
                this.leftPairSpotDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeftPairSpotDateSpecified
        {
            get
            {
                return this.leftPairSpotDateFieldSpecified;
            }
            set
            {
                this.leftPairSpotDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> RightPairSpotDate
        {
            get
            {
                return this.rightPairSpotDateField;
            }
            set
            {
                this.rightPairSpotDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RightPairSpotDateSpecified
        {
            get
            {
                return this.rightPairSpotDateFieldSpecified;
            }
            set
            {
                this.rightPairSpotDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> LeftPairValueDate
        {
            get
            {
                return this.leftPairValueDateField;
            }
            set
            {
                this.leftPairValueDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeftPairValueDateSpecified
        {
            get
            {
                return this.leftPairValueDateFieldSpecified;
            }
            set
            {
                this.leftPairValueDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> RightPairValueDate
        {
            get
            {
                return this.rightPairValueDateField;
            }
            set
            {
                this.rightPairValueDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RightPairValueDateSpecified
        {
            get
            {
                return this.rightPairValueDateFieldSpecified;
            }
            set
            {
                this.rightPairValueDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> PairLowerPillarSwapPoints
        {
            get
            {
                return this.pairLowerPillarSwapPointsField;
            }
            set
            {
                this.pairLowerPillarSwapPointsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PairLowerPillarSwapPointsSpecified
        {
            get
            {
                return this.pairLowerPillarSwapPointsFieldSpecified;
            }
            set
            {
                this.pairLowerPillarSwapPointsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> PairLowerPillarDayCount
        {
            get
            {
                return this.pairLowerPillarDayCountField;
            }
            set
            {
                this.pairLowerPillarDayCountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PairLowerPillarDayCountSpecified
        {
            get
            {
                return this.pairLowerPillarDayCountFieldSpecified;
            }
            set
            {
                this.pairLowerPillarDayCountFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> PairUpperPillarSwapPoints
        {
            get
            {
                return this.pairUpperPillarSwapPointsField;
            }
            set
            {
                this.pairUpperPillarSwapPointsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PairUpperPillarSwapPointsSpecified
        {
            get
            {
                return this.pairUpperPillarSwapPointsFieldSpecified;
            }
            set
            {
                this.pairUpperPillarSwapPointsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> PairUpperPillarDayCount
        {
            get
            {
                return this.pairUpperPillarDayCountField;
            }
            set
            {
                this.pairUpperPillarDayCountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PairUpperPillarDayCountSpecified
        {
            get
            {
                return this.pairUpperPillarDayCountFieldSpecified;
            }
            set
            {
                this.pairUpperPillarDayCountFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> BankSpread
        {
            get
            {
                return this.bankSpreadField;
            }
            set
            {
                this.bankSpreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BankSpreadSpecified
        {
            get
            {
                return this.bankSpreadFieldSpecified;
            }
            set
            {
                this.bankSpreadFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Min_BankSpread
        {
            get
            {
                return this.min_BankSpreadField;
            }
            set
            {
                this.min_BankSpreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Min_BankSpreadSpecified
        {
            get
            {
                return this.min_BankSpreadFieldSpecified;
            }
            set
            {
                this.min_BankSpreadFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Max_BankSpread
        {
            get
            {
                return this.max_BankSpreadField;
            }
            set
            {
                this.max_BankSpreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Max_BankSpreadSpecified
        {
            get
            {
                return this.max_BankSpreadFieldSpecified;
            }
            set
            {
                this.max_BankSpreadFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> RMSpread
        {
            get
            {
                return this.rMSpreadField;
            }
            set
            {
                this.rMSpreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RMSpreadSpecified
        {
            get
            {
                return this.rMSpreadFieldSpecified;
            }
            set
            {
                this.rMSpreadFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Min_RMSpread
        {
            get
            {
                return this.min_RMSpreadField;
            }
            set
            {
                this.min_RMSpreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Min_RMSpreadSpecified
        {
            get
            {
                return this.min_RMSpreadFieldSpecified;
            }
            set
            {
                this.min_RMSpreadFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Max_RMSpread
        {
            get
            {
                return this.max_RMSpreadField;
            }
            set
            {
                this.max_RMSpreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Max_RMSpreadSpecified
        {
            get
            {
                return this.max_RMSpreadFieldSpecified;
            }
            set
            {
                this.max_RMSpreadFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CustomerCIF
        {
            get
            {
                return this.customerCIFField;
            }
            set
            {
                this.customerCIFField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CustomerPortfolio
        {
            get
            {
                return this.customerPortfolioField;
            }
            set
            {
                this.customerPortfolioField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CSAAccount
        {
            get
            {
                return this.cSAAccountField;
            }
            set
            {
                this.cSAAccountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string RMName
        {
            get
            {
                return this.rMNameField;
            }
            set
            {
                this.rMNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string DebitAccountNumber
        {
            get
            {
                return this.debitAccountNumberField;
            }
            set
            {
                this.debitAccountNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CreditAccountNumber
        {
            get
            {
                return this.creditAccountNumberField;
            }
            set
            {
                this.creditAccountNumberField = value;
            }
        }

        public double RevenueInBaseCurrency
        {
            get
            {
                return this.revenueInBaseCurrencyField;
            }
            set
            {
                this.revenueInBaseCurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RevenueInBaseCurrencySpecified
        {
            get
            {
                return this.revenueInBaseCurrencyFieldSpecified;
            }
            set
            {
                this.revenueInBaseCurrencyFieldSpecified = value;
            }
        }

        public double RevenueInGlobalCurrency
        {
            get
            {
                return this.revenueInGlobalCurrencyField;
            }
            set
            {
                this.revenueInGlobalCurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RevenueInGlobalCurrencySpecified
        {
            get
            {
                return this.revenueInGlobalCurrencyFieldSpecified;
            }
            set
            {
                this.revenueInGlobalCurrencyFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CommunicationMedium
        {
            get
            {
                return this.communicationMediumField;
            }
            set
            {
                this.communicationMediumField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CommunicationDetails
        {
            get
            {
                return this.communicationDetailsField;
            }
            set
            {
                this.communicationDetailsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ClientType
        {
            get
            {
                return this.clientTypeField;
            }
            set
            {
                this.clientTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Max_Premium
        {
            get
            {
                return this.max_PremiumField;
            }
            set
            {
                this.max_PremiumField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Max_PremiumSpecified
        {
            get
            {
                return this.max_PremiumFieldSpecified;
            }
            set
            {
                this.max_PremiumFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Max_Discount
        {
            get
            {
                return this.max_DiscountField;
            }
            set
            {
                this.max_DiscountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Max_DiscountSpecified
        {
            get
            {
                return this.max_DiscountFieldSpecified;
            }
            set
            {
                this.max_DiscountFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> Discount
        {
            get
            {
                return this.discountField;
            }
            set
            {
                this.discountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiscountSpecified
        {
            get
            {
                return this.discountFieldSpecified;
            }
            set
            {
                this.discountFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string BookingMode
        {
            get
            {
                return this.bookingModeField;
            }
            set
            {
                this.bookingModeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Campaign_YN
        {
            get
            {
                return this.campaign_YNField;
            }
            set
            {
                this.campaign_YNField = value;
            }
        }

        public long CampaignId
        {
            get
            {
                return this.campaignIdField;
            }
            set
            {
                this.campaignIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CampaignIdSpecified
        {
            get
            {
                return this.campaignIdFieldSpecified;
            }
            set
            {
                this.campaignIdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CampaignCode
        {
            get
            {
                return this.campaignCodeField;
            }
            set
            {
                this.campaignCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> CampaignDiscount
        {
            get
            {
                return this.campaignDiscountField;
            }
            set
            {
                this.campaignDiscountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CampaignDiscountSpecified
        {
            get
            {
                return this.campaignDiscountFieldSpecified;
            }
            set
            {
                this.campaignDiscountFieldSpecified = value;
            }
        }

        public long BusinessRuleAuditId
        {
            get
            {
                return this.businessRuleAuditIdField;
            }
            set
            {
                this.businessRuleAuditIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BusinessRuleAuditIdSpecified
        {
            get
            {
                return this.businessRuleAuditIdFieldSpecified;
            }
            set
            {
                this.businessRuleAuditIdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string RateCalculationType
        {
            get
            {
                return this.rateCalculationTypeField;
            }
            set
            {
                this.rateCalculationTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<double> BoardRate
        {
            get
            {
                return this.boardRateField;
            }
            set
            {
                this.boardRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BoardRateSpecified
        {
            get
            {
                return this.boardRateFieldSpecified;
            }
            set
            {
                this.boardRateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Deal_Branch
        {
            get
            {
                return this.deal_BranchField;
            }
            set
            {
                this.deal_BranchField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string DigitalYN
        {
            get
            {
                return this.digitalYNField;
            }
            set
            {
                this.digitalYNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Released_YN
        {
            get
            {
                return this.released_YNField;
            }
            set
            {
                this.released_YNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string REMARKS1
        {
            get
            {
                return this.rEMARKS1Field;
            }
            set
            {
                this.rEMARKS1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Underlying_Type
        {
            get
            {
                return this.underlying_TypeField;
            }
            set
            {
                this.underlying_TypeField = value;
            }
        }

        public long StickyType
        {
            get
            {
                return this.stickyTypeField;
            }
            set
            {
                this.stickyTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StickyTypeSpecified
        {
            get
            {
                return this.stickyTypeFieldSpecified;
            }
            set
            {
                this.stickyTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Manual_RFQ
        {
            get
            {
                return this.manual_RFQField;
            }
            set
            {
                this.manual_RFQField = value;
            }
        }

        public double CustomerRate
        {
            get
            {
                return this.customerRateField;
            }
            set
            {
                this.customerRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomerRateSpecified
        {
            get
            {
                return this.customerRateFieldSpecified;
            }
            set
            {
                this.customerRateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PurposeCode
        {
            get
            {
                return this.purposeCodeField;
            }
            set
            {
                this.purposeCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PurposeCode_Description
        {
            get
            {
                return this.purposeCode_DescriptionField;
            }
            set
            {
                this.purposeCode_DescriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Customer_SettlementCcy
        {
            get
            {
                return this.customer_SettlementCcyField;
            }
            set
            {
                this.customer_SettlementCcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Cover_SettlementCcy
        {
            get
            {
                return this.cover_SettlementCcyField;
            }
            set
            {
                this.cover_SettlementCcyField = value;
            }
        }
    }
}
