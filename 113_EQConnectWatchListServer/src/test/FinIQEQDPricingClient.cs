using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;

namespace EQConnectWatchListServer.test
{
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "DCFinIQEQDPricing", Namespace = "http://schemas.datacontract.org/2004/07/FinIQEQDPricing")]
    [System.SerializableAttribute()]
    public class DCFinIQEQDPricing : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AssetListField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Code_Coupon_FrequencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Code_Guaranteed_PeriodsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Code_KI_FrequencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Code_KO_FrequencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Code_PayoffField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Code_RFQ_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Code_Solve_ForField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CorelationListField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CoupBizFrequencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Coup_Frequency_Num_BizField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CurrencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double Days_BasisField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Days_DeliveryField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Days_ExpiryField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KIPresentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KI_Frequency_Num_BizField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KOPresentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KO_Frequency_Num_BizField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LeverageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModelTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoOfSimulationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoOfUnderlyingField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Non_Call_PeriodField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Option_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double Pct_CBField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double Pct_Coupon_PAField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Pct_DividendField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Pct_IRField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double Pct_KIField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double Pct_KOField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double Pct_PriceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double Pct_RandomField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Pct_SpotField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double Pct_StrikeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double Pct_UpfrontField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Pct_VolatilityField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VolField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dayBasisDepositField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AssetList
        {
            get
            {
                return this.AssetListField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AssetListField, value) != true))
                {
                    this.AssetListField = value;
                    this.RaisePropertyChanged("AssetList");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code_Coupon_Frequency
        {
            get
            {
                return this.Code_Coupon_FrequencyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Code_Coupon_FrequencyField, value) != true))
                {
                    this.Code_Coupon_FrequencyField = value;
                    this.RaisePropertyChanged("Code_Coupon_Frequency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code_Guaranteed_Periods
        {
            get
            {
                return this.Code_Guaranteed_PeriodsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Code_Guaranteed_PeriodsField, value) != true))
                {
                    this.Code_Guaranteed_PeriodsField = value;
                    this.RaisePropertyChanged("Code_Guaranteed_Periods");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code_KI_Frequency
        {
            get
            {
                return this.Code_KI_FrequencyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Code_KI_FrequencyField, value) != true))
                {
                    this.Code_KI_FrequencyField = value;
                    this.RaisePropertyChanged("Code_KI_Frequency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code_KO_Frequency
        {
            get
            {
                return this.Code_KO_FrequencyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Code_KO_FrequencyField, value) != true))
                {
                    this.Code_KO_FrequencyField = value;
                    this.RaisePropertyChanged("Code_KO_Frequency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code_Payoff
        {
            get
            {
                return this.Code_PayoffField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Code_PayoffField, value) != true))
                {
                    this.Code_PayoffField = value;
                    this.RaisePropertyChanged("Code_Payoff");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code_RFQ_ID
        {
            get
            {
                return this.Code_RFQ_IDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Code_RFQ_IDField, value) != true))
                {
                    this.Code_RFQ_IDField = value;
                    this.RaisePropertyChanged("Code_RFQ_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code_Solve_For
        {
            get
            {
                return this.Code_Solve_ForField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Code_Solve_ForField, value) != true))
                {
                    this.Code_Solve_ForField = value;
                    this.RaisePropertyChanged("Code_Solve_For");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CorelationList
        {
            get
            {
                return this.CorelationListField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CorelationListField, value) != true))
                {
                    this.CorelationListField = value;
                    this.RaisePropertyChanged("CorelationList");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CoupBizFrequency
        {
            get
            {
                return this.CoupBizFrequencyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CoupBizFrequencyField, value) != true))
                {
                    this.CoupBizFrequencyField = value;
                    this.RaisePropertyChanged("CoupBizFrequency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Coup_Frequency_Num_Biz
        {
            get
            {
                return this.Coup_Frequency_Num_BizField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Coup_Frequency_Num_BizField, value) != true))
                {
                    this.Coup_Frequency_Num_BizField = value;
                    this.RaisePropertyChanged("Coup_Frequency_Num_Biz");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency
        {
            get
            {
                return this.CurrencyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CurrencyField, value) != true))
                {
                    this.CurrencyField = value;
                    this.RaisePropertyChanged("Currency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Days_Basis
        {
            get
            {
                return this.Days_BasisField;
            }
            set
            {
                if ((this.Days_BasisField.Equals(value) != true))
                {
                    this.Days_BasisField = value;
                    this.RaisePropertyChanged("Days_Basis");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Days_Delivery
        {
            get
            {
                return this.Days_DeliveryField;
            }
            set
            {
                if ((this.Days_DeliveryField.Equals(value) != true))
                {
                    this.Days_DeliveryField = value;
                    this.RaisePropertyChanged("Days_Delivery");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Days_Expiry
        {
            get
            {
                return this.Days_ExpiryField;
            }
            set
            {
                if ((this.Days_ExpiryField.Equals(value) != true))
                {
                    this.Days_ExpiryField = value;
                    this.RaisePropertyChanged("Days_Expiry");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KIPresent
        {
            get
            {
                return this.KIPresentField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KIPresentField, value) != true))
                {
                    this.KIPresentField = value;
                    this.RaisePropertyChanged("KIPresent");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KI_Frequency_Num_Biz
        {
            get
            {
                return this.KI_Frequency_Num_BizField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KI_Frequency_Num_BizField, value) != true))
                {
                    this.KI_Frequency_Num_BizField = value;
                    this.RaisePropertyChanged("KI_Frequency_Num_Biz");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KOPresent
        {
            get
            {
                return this.KOPresentField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KOPresentField, value) != true))
                {
                    this.KOPresentField = value;
                    this.RaisePropertyChanged("KOPresent");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KO_Frequency_Num_Biz
        {
            get
            {
                return this.KO_Frequency_Num_BizField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KO_Frequency_Num_BizField, value) != true))
                {
                    this.KO_Frequency_Num_BizField = value;
                    this.RaisePropertyChanged("KO_Frequency_Num_Biz");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Leverage
        {
            get
            {
                return this.LeverageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LeverageField, value) != true))
                {
                    this.LeverageField = value;
                    this.RaisePropertyChanged("Leverage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModelType
        {
            get
            {
                return this.ModelTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ModelTypeField, value) != true))
                {
                    this.ModelTypeField = value;
                    this.RaisePropertyChanged("ModelType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NoOfSimulation
        {
            get
            {
                return this.NoOfSimulationField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NoOfSimulationField, value) != true))
                {
                    this.NoOfSimulationField = value;
                    this.RaisePropertyChanged("NoOfSimulation");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NoOfUnderlying
        {
            get
            {
                return this.NoOfUnderlyingField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NoOfUnderlyingField, value) != true))
                {
                    this.NoOfUnderlyingField = value;
                    this.RaisePropertyChanged("NoOfUnderlying");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Non_Call_Period
        {
            get
            {
                return this.Non_Call_PeriodField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Non_Call_PeriodField, value) != true))
                {
                    this.Non_Call_PeriodField = value;
                    this.RaisePropertyChanged("Non_Call_Period");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Option_Type
        {
            get
            {
                return this.Option_TypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Option_TypeField, value) != true))
                {
                    this.Option_TypeField = value;
                    this.RaisePropertyChanged("Option_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Pct_CB
        {
            get
            {
                return this.Pct_CBField;
            }
            set
            {
                if ((this.Pct_CBField.Equals(value) != true))
                {
                    this.Pct_CBField = value;
                    this.RaisePropertyChanged("Pct_CB");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Pct_Coupon_PA
        {
            get
            {
                return this.Pct_Coupon_PAField;
            }
            set
            {
                if ((this.Pct_Coupon_PAField.Equals(value) != true))
                {
                    this.Pct_Coupon_PAField = value;
                    this.RaisePropertyChanged("Pct_Coupon_PA");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pct_Dividend
        {
            get
            {
                return this.Pct_DividendField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Pct_DividendField, value) != true))
                {
                    this.Pct_DividendField = value;
                    this.RaisePropertyChanged("Pct_Dividend");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pct_IR
        {
            get
            {
                return this.Pct_IRField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Pct_IRField, value) != true))
                {
                    this.Pct_IRField = value;
                    this.RaisePropertyChanged("Pct_IR");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Pct_KI
        {
            get
            {
                return this.Pct_KIField;
            }
            set
            {
                if ((this.Pct_KIField.Equals(value) != true))
                {
                    this.Pct_KIField = value;
                    this.RaisePropertyChanged("Pct_KI");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Pct_KO
        {
            get
            {
                return this.Pct_KOField;
            }
            set
            {
                if ((this.Pct_KOField.Equals(value) != true))
                {
                    this.Pct_KOField = value;
                    this.RaisePropertyChanged("Pct_KO");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Pct_Price
        {
            get
            {
                return this.Pct_PriceField;
            }
            set
            {
                if ((this.Pct_PriceField.Equals(value) != true))
                {
                    this.Pct_PriceField = value;
                    this.RaisePropertyChanged("Pct_Price");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Pct_Random
        {
            get
            {
                return this.Pct_RandomField;
            }
            set
            {
                if ((this.Pct_RandomField.Equals(value) != true))
                {
                    this.Pct_RandomField = value;
                    this.RaisePropertyChanged("Pct_Random");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pct_Spot
        {
            get
            {
                return this.Pct_SpotField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Pct_SpotField, value) != true))
                {
                    this.Pct_SpotField = value;
                    this.RaisePropertyChanged("Pct_Spot");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Pct_Strike
        {
            get
            {
                return this.Pct_StrikeField;
            }
            set
            {
                if ((this.Pct_StrikeField.Equals(value) != true))
                {
                    this.Pct_StrikeField = value;
                    this.RaisePropertyChanged("Pct_Strike");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Pct_Upfront
        {
            get
            {
                return this.Pct_UpfrontField;
            }
            set
            {
                if ((this.Pct_UpfrontField.Equals(value) != true))
                {
                    this.Pct_UpfrontField = value;
                    this.RaisePropertyChanged("Pct_Upfront");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pct_Volatility
        {
            get
            {
                return this.Pct_VolatilityField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Pct_VolatilityField, value) != true))
                {
                    this.Pct_VolatilityField = value;
                    this.RaisePropertyChanged("Pct_Volatility");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Vol
        {
            get
            {
                return this.VolField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VolField, value) != true))
                {
                    this.VolField = value;
                    this.RaisePropertyChanged("Vol");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dayBasisDeposit
        {
            get
            {
                return this.dayBasisDepositField;
            }
            set
            {
                if ((object.ReferenceEquals(this.dayBasisDepositField, value) != true))
                {
                    this.dayBasisDepositField = value;
                    this.RaisePropertyChanged("dayBasisDeposit");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }


    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FinIQEQDPricingClient : System.ServiceModel.ClientBase<EQConnectWatchListServer.test.IFinIQEQDPricing>, EQConnectWatchListServer.test.IFinIQEQDPricing
    {
        
        public FinIQEQDPricingClient()
        {
        }
        
        public FinIQEQDPricingClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public FinIQEQDPricingClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public FinIQEQDPricingClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public FinIQEQDPricingClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public string Simulator_Solve_For_Anything(DCFinIQEQDPricing iRequest)
        {
            return base.Channel.Simulator_Solve_For_Anything(iRequest);
        }
        
        public System.Threading.Tasks.Task<string> Simulator_Solve_For_AnythingAsync(DCFinIQEQDPricing iRequest)
        {
            return base.Channel.Simulator_Solve_For_AnythingAsync(iRequest);
        }
    }

}
