using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.ELNRFQService
{
    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "BENRFQDC", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    class BENRFQDC : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String EP_CouponPercentageField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String EP_OfferPriceField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private float EP_RM_MarginField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String EP_Remark2Field;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String EP_StrikePercentageField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_BranchField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_BuySellField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_CashCurrencyField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private float ER_CashOrderQuantityField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.String ER_ClientClickTimingField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_CouponPercentageField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_Created_ByField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_EmailIdField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_EntityNameField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ER_Entity_IDField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_ExchangeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_GuaranteedDurationField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_GuaranteedDurationTypeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_HostField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_InterBankPriceField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_InterBankPriceSolve_YNField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_Issuer_Date_OffsetField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_KI_LevelField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_KI_ObservationFrequencyField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_KI_TypeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_KO_LevelField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_KO_TypeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private String ER_OTC_YNField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.String ER_PDDField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ER_PP_IDField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_ProductDefinitionField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_QuantoYNField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_QuoteTypeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private char ER_Quote_Request_YNField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_RFQ_RMNameField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_RFQ_SourceField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SecurityDescriptionField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SolveForField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_StrikePercentageField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SymbolField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Template_IDField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ER_TenorField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TenorTypeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TextField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ER_TransactionTimeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TypeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UnderlyingCodeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UnderlyingCode_TypeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal float EP_RM_Margin
        {
            get
            {
                return this.EP_RM_MarginField;
            }
            set
            {
                if ((this.EP_RM_MarginField.Equals(value) != true))
                {
                    this.EP_RM_MarginField = value;
                    this.RaisePropertyChanged("EP_RM_Margin");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal float ER_CashOrderQuantity
        {
            get
            {
                return this.ER_CashOrderQuantityField;
            }
            set
            {
                if ((this.ER_CashOrderQuantityField.Equals(value) != true))
                {
                    this.ER_CashOrderQuantityField = value;
                    this.RaisePropertyChanged("ER_CashOrderQuantity");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_ClientClickTiming
        {
            get
            {
                return this.ER_ClientClickTimingField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_ClientClickTimingField, value) != true))
                {
                    this.ER_ClientClickTimingField = value;
                    this.RaisePropertyChanged("ER_ClientClickTiming");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal double ER_Entity_ID
        {
            get
            {
                return this.ER_Entity_IDField;
            }
            set
            {
                if ((this.ER_Entity_IDField.Equals(value) != true))
                {
                    this.ER_Entity_IDField = value;
                    this.RaisePropertyChanged("ER_Entity_ID");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int ER_PP_ID
        {
            get
            {
                return this.ER_PP_IDField;
            }
            set
            {
                if ((this.ER_PP_IDField.Equals(value) != true))
                {
                    this.ER_PP_IDField = value;
                    this.RaisePropertyChanged("ER_PP_ID");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal char ER_Quote_Request_YN
        {
            get
            {
                return this.ER_Quote_Request_YNField;
            }
            set
            {
                if ((this.ER_Quote_Request_YNField.Equals(value) != true))
                {
                    this.ER_Quote_Request_YNField = value;
                    this.RaisePropertyChanged("ER_Quote_Request_YN");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int ER_Tenor
        {
            get
            {
                return this.ER_TenorField;
            }
            set
            {
                if ((this.ER_TenorField.Equals(value) != true))
                {
                    this.ER_TenorField = value;
                    this.RaisePropertyChanged("ER_Tenor");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime ER_TransactionTime
        {
            get
            {
                return this.ER_TransactionTimeField;
            }
            set
            {
                if ((this.ER_TransactionTimeField.Equals(value) != true))
                {
                    this.ER_TransactionTimeField = value;
                    this.RaisePropertyChanged("ER_TransactionTime");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
