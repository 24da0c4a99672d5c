namespace PelroRio.Services.ContractTypes
{
	using System.Xml.Serialization;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetYearBasisShortTermValues
    {
        private string strTypeAssetField;

        private string strTypeMarketField;

        private string strCurrencyField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTypeAsset
        {
            get
            {
                return this.strTypeAssetField;
            }
            set
            {
                this.strTypeAssetField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTypeMarket
        {
            get
            {
                return this.strTypeMarketField;
            }
            set
            {
                this.strTypeMarketField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strCurrency
        {
            get
            {
                return this.strCurrencyField;
            }
            set
            {
                this.strCurrencyField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetYearBasisShortTermValuesResponse
    {
        private double getYearBasisShortTermValuesResultField;

        private bool getYearBasisShortTermValuesResultFieldSpecified;

        public double GetYearBasisShortTermValuesResult
        {
            get
            {
                return this.getYearBasisShortTermValuesResultField;
            }
            set
            {
                this.getYearBasisShortTermValuesResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GetYearBasisShortTermValuesResultSpecified
        {
            get
            {
                return this.getYearBasisShortTermValuesResultFieldSpecified;
            }
            set
            {
                this.getYearBasisShortTermValuesResultFieldSpecified = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetShareExchange
    {
        private string sUnderlyingRICTickerField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUnderlyingRICTicker
        {
            get
            {
                return this.sUnderlyingRICTickerField;
            }
            set
            {
                this.sUnderlyingRICTickerField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ShareExchangeDC
    {
        private string ccyField;

        private string disclaimerMsgField;

        private string exchangeNameField;

        private string exchange_NameField;

        private string settlementModeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Ccy
        {
            get
            {
                return this.ccyField;
            }
            set
            {
                this.ccyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DisclaimerMsg
        {
            get
            {
                return this.disclaimerMsgField;
            }
            set
            {
                this.disclaimerMsgField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExchangeName
        {
            get
            {
                return this.exchangeNameField;
            }
            set
            {
                this.exchangeNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Exchange_Name
        {
            get
            {
                return this.exchange_NameField;
            }
            set
            {
                this.exchange_NameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlementMode
        {
            get
            {
                return this.settlementModeField;
            }
            set
            {
                this.settlementModeField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetUserLimit
    {
        private string sLoginUserField;

        private string sCcyField;

        private string sPrdField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sLoginUser
        {
            get
            {
                return this.sLoginUserField;
            }
            set
            {
                this.sLoginUserField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sCcy
        {
            get
            {
                return this.sCcyField;
            }
            set
            {
                this.sCcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sPrd
        {
            get
            {
                return this.sPrdField;
            }
            set
            {
                this.sPrdField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetUserLimitResponse
    {
        private double getUserLimitResultField;

        private bool getUserLimitResultFieldSpecified;

        public double GetUserLimitResult
        {
            get
            {
                return this.getUserLimitResultField;
            }
            set
            {
                this.getUserLimitResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GetUserLimitResultSpecified
        {
            get
            {
                return this.getUserLimitResultFieldSpecified;
            }
            set
            {
                this.getUserLimitResultFieldSpecified = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetUserLimit1
    {
        private string sLoginUserField;

        private string sCcyField;

        private string sPrdField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sLoginUser
        {
            get
            {
                return this.sLoginUserField;
            }
            set
            {
                this.sLoginUserField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sCcy
        {
            get
            {
                return this.sCcyField;
            }
            set
            {
                this.sCcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sPrd
        {
            get
            {
                return this.sPrdField;
            }
            set
            {
                this.sPrdField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetUserLimit1Response
    {
        private UserLimit_DC getUserLimit1ResultField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UserLimit_DC GetUserLimit1Result
        {
            get
            {
                return this.getUserLimit1ResultField;
            }
            set
            {
                this.getUserLimit1ResultField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class UserLimit_DC
    {
        private double dblMaxLimitField;

        private bool isLimitSetField;

        public double dblMaxLimit
        {
            get
            {
                return this.dblMaxLimitField;
            }
            set
            {
                this.dblMaxLimitField = value;
            }
        }

        public bool isLimitSet
        {
            get
            {
                return this.isLimitSetField;
            }
            set
            {
                this.isLimitSetField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_EmailOf_Login_User
    {
        private string strLoginNameField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLoginName
        {
            get
            {
                return this.strLoginNameField;
            }
            set
            {
                this.strLoginNameField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_EmailOf_Login_UserResponse
    {
        private string get_EmailOf_Login_UserResultField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Get_EmailOf_Login_UserResult
        {
            get
            {
                return this.get_EmailOf_Login_UserResultField;
            }
            set
            {
                this.get_EmailOf_Login_UserResultField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetUSDBasedEQODates
    {
        private string entityIdField;

        private string deposit_CurrencyField;

        private string alternate_CurrencyField;

        private string bankLocalCurrencyField;

        private string softTenorField;

        private string trade_DateField;

        private string settlement_DaysField;

        private string maturity_DaysField;

        private string friday_Preferred_YNField;

        private string exchangeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Deposit_Currency
        {
            get
            {
                return this.deposit_CurrencyField;
            }
            set
            {
                this.deposit_CurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Alternate_Currency
        {
            get
            {
                return this.alternate_CurrencyField;
            }
            set
            {
                this.alternate_CurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BankLocalCurrency
        {
            get
            {
                return this.bankLocalCurrencyField;
            }
            set
            {
                this.bankLocalCurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SoftTenor
        {
            get
            {
                return this.softTenorField;
            }
            set
            {
                this.softTenorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Settlement_Days
        {
            get
            {
                return this.settlement_DaysField;
            }
            set
            {
                this.settlement_DaysField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Maturity_Days
        {
            get
            {
                return this.maturity_DaysField;
            }
            set
            {
                this.maturity_DaysField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Friday_Preferred_YN
        {
            get
            {
                return this.friday_Preferred_YNField;
            }
            set
            {
                this.friday_Preferred_YNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Exchange
        {
            get
            {
                return this.exchangeField;
            }
            set
            {
                this.exchangeField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class USDBasedDatesDC
    {
        private string fixing_DateField;

        private string maturity_DateField;

        private string value_DateField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Maturity_Date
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetUSDBasedDates
    {
        private string entityIdField;

        private string deposit_CurrencyField;

        private string alternate_CurrencyField;

        private string bankLocalCurrencyField;

        private string softTenorField;

        private string trade_DateField;

        private string settlement_DaysField;

        private string maturity_DaysField;

        private string friday_Preferred_YNField;

        private string strExchangeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Deposit_Currency
        {
            get
            {
                return this.deposit_CurrencyField;
            }
            set
            {
                this.deposit_CurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Alternate_Currency
        {
            get
            {
                return this.alternate_CurrencyField;
            }
            set
            {
                this.alternate_CurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BankLocalCurrency
        {
            get
            {
                return this.bankLocalCurrencyField;
            }
            set
            {
                this.bankLocalCurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SoftTenor
        {
            get
            {
                return this.softTenorField;
            }
            set
            {
                this.softTenorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Settlement_Days
        {
            get
            {
                return this.settlement_DaysField;
            }
            set
            {
                this.settlement_DaysField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Maturity_Days
        {
            get
            {
                return this.maturity_DaysField;
            }
            set
            {
                this.maturity_DaysField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Friday_Preferred_YN
        {
            get
            {
                return this.friday_Preferred_YNField;
            }
            set
            {
                this.friday_Preferred_YNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strExchange
        {
            get
            {
                return this.strExchangeField;
            }
            set
            {
                this.strExchangeField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class CheckHolidays
    {
        private string trade_DateField;

        private string input_DateField;

        private string base_CcyField;

        private string quanto_ccyField;

        private string bankLocalCcyField;

        private string dateModeField;

        private string entityIdField;

        private string exchangeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Input_Date
        {
            get
            {
                return this.input_DateField;
            }
            set
            {
                this.input_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Base_Ccy
        {
            get
            {
                return this.base_CcyField;
            }
            set
            {
                this.base_CcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quanto_ccy
        {
            get
            {
                return this.quanto_ccyField;
            }
            set
            {
                this.quanto_ccyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BankLocalCcy
        {
            get
            {
                return this.bankLocalCcyField;
            }
            set
            {
                this.bankLocalCcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DateMode
        {
            get
            {
                return this.dateModeField;
            }
            set
            {
                this.dateModeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Exchange
        {
            get
            {
                return this.exchangeField;
            }
            set
            {
                this.exchangeField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class CheckHolidaysResponse
    {
        private bool checkHolidaysResultField;

        private bool checkHolidaysResultFieldSpecified;

        public bool CheckHolidaysResult
        {
            get
            {
                return this.checkHolidaysResultField;
            }
            set
            {
                this.checkHolidaysResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckHolidaysResultSpecified
        {
            get
            {
                return this.checkHolidaysResultFieldSpecified;
            }
            set
            {
                this.checkHolidaysResultFieldSpecified = value;
            }
        }
    }
}
