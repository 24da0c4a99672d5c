namespace PelroRio.Services.ELNRFQService
{
    using System.Runtime.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "UDTSchemaDC_Phx", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    internal class UDTSchemaDC_Phx : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_CouponPercentageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_CustomerIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_OfferPriceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_RM_MarginField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Remark2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_StrikePercentageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_UpfrontField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_BranchField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_BuySellField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CashCurrencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CashOrderQuantityField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CouponBarrierField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CouponPercentageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CouponTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Created_ByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_EmailIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_EntityNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Entity_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_ExchangeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Fixed_CouponField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_FrequencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_GuaranteedDurationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_GuaranteedDurationTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_HostField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_InterBankPriceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_InterBankPriceSolve_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Issuer_Date_OffsetField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_LevelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_ObservationFrequencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KOPercentageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KOSettlementField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KO_LevelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KO_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_LeverageRatioField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_NoncallDurationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_OTC_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_PDDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_PP_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_ProductDefinitionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_QuantoYNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_QuoteTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Quote_Request_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_RFQ_RMNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_RFQ_SourceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SecurityDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SettlementTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SolveForField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_StepDownField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_StrikePercentageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SymbolField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Template_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TenorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TenorTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TextField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TransactionTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UnderlyingCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UnderlyingCode_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UpfrontField;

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
        internal string EP_CouponPercentage
        {
            get
            {
                return this.EP_CouponPercentageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_CouponPercentageField, value) != true))
                {
                    this.EP_CouponPercentageField = value;
                    this.RaisePropertyChanged("EP_CouponPercentage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_CustomerID
        {
            get
            {
                return this.EP_CustomerIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_CustomerIDField, value) != true))
                {
                    this.EP_CustomerIDField = value;
                    this.RaisePropertyChanged("EP_CustomerID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_OfferPrice
        {
            get
            {
                return this.EP_OfferPriceField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_OfferPriceField, value) != true))
                {
                    this.EP_OfferPriceField = value;
                    this.RaisePropertyChanged("EP_OfferPrice");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_RM_Margin
        {
            get
            {
                return this.EP_RM_MarginField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_RM_MarginField, value) != true))
                {
                    this.EP_RM_MarginField = value;
                    this.RaisePropertyChanged("EP_RM_Margin");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Remark2
        {
            get
            {
                return this.EP_Remark2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_Remark2Field, value) != true))
                {
                    this.EP_Remark2Field = value;
                    this.RaisePropertyChanged("EP_Remark2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_StrikePercentage
        {
            get
            {
                return this.EP_StrikePercentageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_StrikePercentageField, value) != true))
                {
                    this.EP_StrikePercentageField = value;
                    this.RaisePropertyChanged("EP_StrikePercentage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Upfront
        {
            get
            {
                return this.EP_UpfrontField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_UpfrontField, value) != true))
                {
                    this.EP_UpfrontField = value;
                    this.RaisePropertyChanged("EP_Upfront");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Branch
        {
            get
            {
                return this.ER_BranchField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_BranchField, value) != true))
                {
                    this.ER_BranchField = value;
                    this.RaisePropertyChanged("ER_Branch");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_BuySell
        {
            get
            {
                return this.ER_BuySellField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_BuySellField, value) != true))
                {
                    this.ER_BuySellField = value;
                    this.RaisePropertyChanged("ER_BuySell");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CashCurrency
        {
            get
            {
                return this.ER_CashCurrencyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_CashCurrencyField, value) != true))
                {
                    this.ER_CashCurrencyField = value;
                    this.RaisePropertyChanged("ER_CashCurrency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CashOrderQuantity
        {
            get
            {
                return this.ER_CashOrderQuantityField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_CashOrderQuantityField, value) != true))
                {
                    this.ER_CashOrderQuantityField = value;
                    this.RaisePropertyChanged("ER_CashOrderQuantity");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CouponBarrier
        {
            get
            {
                return this.ER_CouponBarrierField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_CouponBarrierField, value) != true))
                {
                    this.ER_CouponBarrierField = value;
                    this.RaisePropertyChanged("ER_CouponBarrier");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CouponPercentage
        {
            get
            {
                return this.ER_CouponPercentageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_CouponPercentageField, value) != true))
                {
                    this.ER_CouponPercentageField = value;
                    this.RaisePropertyChanged("ER_CouponPercentage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CouponType
        {
            get
            {
                return this.ER_CouponTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_CouponTypeField, value) != true))
                {
                    this.ER_CouponTypeField = value;
                    this.RaisePropertyChanged("ER_CouponType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Created_By
        {
            get
            {
                return this.ER_Created_ByField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_Created_ByField, value) != true))
                {
                    this.ER_Created_ByField = value;
                    this.RaisePropertyChanged("ER_Created_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_EmailId
        {
            get
            {
                return this.ER_EmailIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_EmailIdField, value) != true))
                {
                    this.ER_EmailIdField = value;
                    this.RaisePropertyChanged("ER_EmailId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_EntityName
        {
            get
            {
                return this.ER_EntityNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_EntityNameField, value) != true))
                {
                    this.ER_EntityNameField = value;
                    this.RaisePropertyChanged("ER_EntityName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Entity_ID
        {
            get
            {
                return this.ER_Entity_IDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_Entity_IDField, value) != true))
                {
                    this.ER_Entity_IDField = value;
                    this.RaisePropertyChanged("ER_Entity_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Exchange
        {
            get
            {
                return this.ER_ExchangeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_ExchangeField, value) != true))
                {
                    this.ER_ExchangeField = value;
                    this.RaisePropertyChanged("ER_Exchange");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Fixed_Coupon
        {
            get
            {
                return this.ER_Fixed_CouponField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_Fixed_CouponField, value) != true))
                {
                    this.ER_Fixed_CouponField = value;
                    this.RaisePropertyChanged("ER_Fixed_Coupon");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Frequency
        {
            get
            {
                return this.ER_FrequencyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_FrequencyField, value) != true))
                {
                    this.ER_FrequencyField = value;
                    this.RaisePropertyChanged("ER_Frequency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_GuaranteedDuration
        {
            get
            {
                return this.ER_GuaranteedDurationField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_GuaranteedDurationField, value) != true))
                {
                    this.ER_GuaranteedDurationField = value;
                    this.RaisePropertyChanged("ER_GuaranteedDuration");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_GuaranteedDurationType
        {
            get
            {
                return this.ER_GuaranteedDurationTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_GuaranteedDurationTypeField, value) != true))
                {
                    this.ER_GuaranteedDurationTypeField = value;
                    this.RaisePropertyChanged("ER_GuaranteedDurationType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Host
        {
            get
            {
                return this.ER_HostField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_HostField, value) != true))
                {
                    this.ER_HostField = value;
                    this.RaisePropertyChanged("ER_Host");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_InterBankPrice
        {
            get
            {
                return this.ER_InterBankPriceField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_InterBankPriceField, value) != true))
                {
                    this.ER_InterBankPriceField = value;
                    this.RaisePropertyChanged("ER_InterBankPrice");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_InterBankPriceSolve_YN
        {
            get
            {
                return this.ER_InterBankPriceSolve_YNField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_InterBankPriceSolve_YNField, value) != true))
                {
                    this.ER_InterBankPriceSolve_YNField = value;
                    this.RaisePropertyChanged("ER_InterBankPriceSolve_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Issuer_Date_Offset
        {
            get
            {
                return this.ER_Issuer_Date_OffsetField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_Issuer_Date_OffsetField, value) != true))
                {
                    this.ER_Issuer_Date_OffsetField = value;
                    this.RaisePropertyChanged("ER_Issuer_Date_Offset");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_Level
        {
            get
            {
                return this.ER_KI_LevelField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_KI_LevelField, value) != true))
                {
                    this.ER_KI_LevelField = value;
                    this.RaisePropertyChanged("ER_KI_Level");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_ObservationFrequency
        {
            get
            {
                return this.ER_KI_ObservationFrequencyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_KI_ObservationFrequencyField, value) != true))
                {
                    this.ER_KI_ObservationFrequencyField = value;
                    this.RaisePropertyChanged("ER_KI_ObservationFrequency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_Type
        {
            get
            {
                return this.ER_KI_TypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_KI_TypeField, value) != true))
                {
                    this.ER_KI_TypeField = value;
                    this.RaisePropertyChanged("ER_KI_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KOPercentage
        {
            get
            {
                return this.ER_KOPercentageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_KOPercentageField, value) != true))
                {
                    this.ER_KOPercentageField = value;
                    this.RaisePropertyChanged("ER_KOPercentage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KOSettlement
        {
            get
            {
                return this.ER_KOSettlementField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_KOSettlementField, value) != true))
                {
                    this.ER_KOSettlementField = value;
                    this.RaisePropertyChanged("ER_KOSettlement");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KO_Level
        {
            get
            {
                return this.ER_KO_LevelField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_KO_LevelField, value) != true))
                {
                    this.ER_KO_LevelField = value;
                    this.RaisePropertyChanged("ER_KO_Level");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KO_Type
        {
            get
            {
                return this.ER_KO_TypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_KO_TypeField, value) != true))
                {
                    this.ER_KO_TypeField = value;
                    this.RaisePropertyChanged("ER_KO_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_LeverageRatio
        {
            get
            {
                return this.ER_LeverageRatioField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_LeverageRatioField, value) != true))
                {
                    this.ER_LeverageRatioField = value;
                    this.RaisePropertyChanged("ER_LeverageRatio");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_NoncallDuration
        {
            get
            {
                return this.ER_NoncallDurationField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_NoncallDurationField, value) != true))
                {
                    this.ER_NoncallDurationField = value;
                    this.RaisePropertyChanged("ER_NoncallDuration");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_OTC_YN
        {
            get
            {
                return this.ER_OTC_YNField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_OTC_YNField, value) != true))
                {
                    this.ER_OTC_YNField = value;
                    this.RaisePropertyChanged("ER_OTC_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_PDD
        {
            get
            {
                return this.ER_PDDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_PDDField, value) != true))
                {
                    this.ER_PDDField = value;
                    this.RaisePropertyChanged("ER_PDD");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_PP_ID
        {
            get
            {
                return this.ER_PP_IDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_PP_IDField, value) != true))
                {
                    this.ER_PP_IDField = value;
                    this.RaisePropertyChanged("ER_PP_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_ProductDefinition
        {
            get
            {
                return this.ER_ProductDefinitionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_ProductDefinitionField, value) != true))
                {
                    this.ER_ProductDefinitionField = value;
                    this.RaisePropertyChanged("ER_ProductDefinition");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_QuantoYN
        {
            get
            {
                return this.ER_QuantoYNField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_QuantoYNField, value) != true))
                {
                    this.ER_QuantoYNField = value;
                    this.RaisePropertyChanged("ER_QuantoYN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_QuoteType
        {
            get
            {
                return this.ER_QuoteTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_QuoteTypeField, value) != true))
                {
                    this.ER_QuoteTypeField = value;
                    this.RaisePropertyChanged("ER_QuoteType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Quote_Request_YN
        {
            get
            {
                return this.ER_Quote_Request_YNField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_Quote_Request_YNField, value) != true))
                {
                    this.ER_Quote_Request_YNField = value;
                    this.RaisePropertyChanged("ER_Quote_Request_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_RFQ_RMName
        {
            get
            {
                return this.ER_RFQ_RMNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_RFQ_RMNameField, value) != true))
                {
                    this.ER_RFQ_RMNameField = value;
                    this.RaisePropertyChanged("ER_RFQ_RMName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_RFQ_Source
        {
            get
            {
                return this.ER_RFQ_SourceField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_RFQ_SourceField, value) != true))
                {
                    this.ER_RFQ_SourceField = value;
                    this.RaisePropertyChanged("ER_RFQ_Source");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SecurityDescription
        {
            get
            {
                return this.ER_SecurityDescriptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_SecurityDescriptionField, value) != true))
                {
                    this.ER_SecurityDescriptionField = value;
                    this.RaisePropertyChanged("ER_SecurityDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SettlementType
        {
            get
            {
                return this.ER_SettlementTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_SettlementTypeField, value) != true))
                {
                    this.ER_SettlementTypeField = value;
                    this.RaisePropertyChanged("ER_SettlementType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SolveFor
        {
            get
            {
                return this.ER_SolveForField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_SolveForField, value) != true))
                {
                    this.ER_SolveForField = value;
                    this.RaisePropertyChanged("ER_SolveFor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_StepDown
        {
            get
            {
                return this.ER_StepDownField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_StepDownField, value) != true))
                {
                    this.ER_StepDownField = value;
                    this.RaisePropertyChanged("ER_StepDown");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_StrikePercentage
        {
            get
            {
                return this.ER_StrikePercentageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_StrikePercentageField, value) != true))
                {
                    this.ER_StrikePercentageField = value;
                    this.RaisePropertyChanged("ER_StrikePercentage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Symbol
        {
            get
            {
                return this.ER_SymbolField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_SymbolField, value) != true))
                {
                    this.ER_SymbolField = value;
                    this.RaisePropertyChanged("ER_Symbol");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Template_ID
        {
            get
            {
                return this.ER_Template_IDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_Template_IDField, value) != true))
                {
                    this.ER_Template_IDField = value;
                    this.RaisePropertyChanged("ER_Template_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Tenor
        {
            get
            {
                return this.ER_TenorField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_TenorField, value) != true))
                {
                    this.ER_TenorField = value;
                    this.RaisePropertyChanged("ER_Tenor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_TenorType
        {
            get
            {
                return this.ER_TenorTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_TenorTypeField, value) != true))
                {
                    this.ER_TenorTypeField = value;
                    this.RaisePropertyChanged("ER_TenorType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Text
        {
            get
            {
                return this.ER_TextField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_TextField, value) != true))
                {
                    this.ER_TextField = value;
                    this.RaisePropertyChanged("ER_Text");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_TransactionTime
        {
            get
            {
                return this.ER_TransactionTimeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_TransactionTimeField, value) != true))
                {
                    this.ER_TransactionTimeField = value;
                    this.RaisePropertyChanged("ER_TransactionTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Type
        {
            get
            {
                return this.ER_TypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_TypeField, value) != true))
                {
                    this.ER_TypeField = value;
                    this.RaisePropertyChanged("ER_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_UnderlyingCode
        {
            get
            {
                return this.ER_UnderlyingCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_UnderlyingCodeField, value) != true))
                {
                    this.ER_UnderlyingCodeField = value;
                    this.RaisePropertyChanged("ER_UnderlyingCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_UnderlyingCode_Type
        {
            get
            {
                return this.ER_UnderlyingCode_TypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_UnderlyingCode_TypeField, value) != true))
                {
                    this.ER_UnderlyingCode_TypeField = value;
                    this.RaisePropertyChanged("ER_UnderlyingCode_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Upfront
        {
            get
            {
                return this.ER_UpfrontField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_UpfrontField, value) != true))
                {
                    this.ER_UpfrontField = value;
                    this.RaisePropertyChanged("ER_Upfront");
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
}
