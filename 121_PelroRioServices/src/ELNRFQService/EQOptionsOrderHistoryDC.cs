using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "EQOptionsOrderHistoryDC", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.SerializableAttribute()]
    internal class EQOptionsOrderHistoryDC : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Bloomberg_CodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ELN_Order_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_AveragePriceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_BestPrice_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Client_PriceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Client_YieldField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_CouponPercentageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Deal_Booking_BranchField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Execution_Price1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Execution_Price2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Execution_Price3Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ExternalQuoteIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_HedgedForField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_HedgingOrderIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_InternalOrderIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Notional_Amount1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_OfferPriceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_OrderCommentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Remark1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Requested_AtField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_RM_MarginField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EP_RedirectAtField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Released_ByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_StrikePercentageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_UpfrontField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_BarrierMonitoringModeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_BarrierPercentageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_BuySellField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CashCurrencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Created_ByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_EQO_Quantity_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_ExerciseTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_GuaranteedDurationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Issuer_Date_OffsetField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_LeverageRatioField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Quanto_CurrencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_QuoteRequestIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_RMName1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SecurityDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SecuritySubTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SettlementTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SolveForField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_StrikePercentageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_StrikeTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TenorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TenormthsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ER_TradeDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ER_TransactionTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UnderlyingCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ExpiryDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FIXorPelroRioStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field_DisplayAliasNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field_DisplayNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Filled_QtyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LimitPrice1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LimitPrice2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LimitPrice3Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime MaturityDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderRequestedByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Order_Book_StatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Order_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Order_StatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Ordered_QtyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_CODEField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime SettlmentDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserRoleField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eqoInternalOrderIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string er_hostField;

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
        internal string Bloomberg_Code
        {
            get
            {
                return this.Bloomberg_CodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Bloomberg_CodeField, value) != true))
                {
                    this.Bloomberg_CodeField = value;
                    this.RaisePropertyChanged("Bloomberg_Code");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ELN_Order_Type
        {
            get
            {
                return this.ELN_Order_TypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ELN_Order_TypeField, value) != true))
                {
                    this.ELN_Order_TypeField = value;
                    this.RaisePropertyChanged("ELN_Order_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_AveragePrice
        {
            get
            {
                return this.EP_AveragePriceField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_AveragePriceField, value) != true))
                {
                    this.EP_AveragePriceField = value;
                    this.RaisePropertyChanged("EP_AveragePrice");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_BestPrice_YN
        {
            get
            {
                return this.EP_BestPrice_YNField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_BestPrice_YNField, value) != true))
                {
                    this.EP_BestPrice_YNField = value;
                    this.RaisePropertyChanged("EP_BestPrice_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Client_Price
        {
            get
            {
                return this.EP_Client_PriceField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_Client_PriceField, value) != true))
                {
                    this.EP_Client_PriceField = value;
                    this.RaisePropertyChanged("EP_Client_Price");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Client_Yield
        {
            get
            {
                return this.EP_Client_YieldField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_Client_YieldField, value) != true))
                {
                    this.EP_Client_YieldField = value;
                    this.RaisePropertyChanged("EP_Client_Yield");
                }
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
        internal string EP_Deal_Booking_Branch
        {
            get
            {
                return this.EP_Deal_Booking_BranchField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_Deal_Booking_BranchField, value) != true))
                {
                    this.EP_Deal_Booking_BranchField = value;
                    this.RaisePropertyChanged("EP_Deal_Booking_Branch");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Execution_Price1
        {
            get
            {
                return this.EP_Execution_Price1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_Execution_Price1Field, value) != true))
                {
                    this.EP_Execution_Price1Field = value;
                    this.RaisePropertyChanged("EP_Execution_Price1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Execution_Price2
        {
            get
            {
                return this.EP_Execution_Price2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_Execution_Price2Field, value) != true))
                {
                    this.EP_Execution_Price2Field = value;
                    this.RaisePropertyChanged("EP_Execution_Price2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Execution_Price3
        {
            get
            {
                return this.EP_Execution_Price3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_Execution_Price3Field, value) != true))
                {
                    this.EP_Execution_Price3Field = value;
                    this.RaisePropertyChanged("EP_Execution_Price3");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ExternalQuoteId
        {
            get
            {
                return this.EP_ExternalQuoteIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_ExternalQuoteIdField, value) != true))
                {
                    this.EP_ExternalQuoteIdField = value;
                    this.RaisePropertyChanged("EP_ExternalQuoteId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_HedgedFor
        {
            get
            {
                return this.EP_HedgedForField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_HedgedForField, value) != true))
                {
                    this.EP_HedgedForField = value;
                    this.RaisePropertyChanged("EP_HedgedFor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_HedgingOrderId
        {
            get
            {
                return this.EP_HedgingOrderIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_HedgingOrderIdField, value) != true))
                {
                    this.EP_HedgingOrderIdField = value;
                    this.RaisePropertyChanged("EP_HedgingOrderId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_InternalOrderID
        {
            get
            {
                return this.EP_InternalOrderIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_InternalOrderIDField, value) != true))
                {
                    this.EP_InternalOrderIDField = value;
                    this.RaisePropertyChanged("EP_InternalOrderID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Notional_Amount1
        {
            get
            {
                return this.EP_Notional_Amount1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_Notional_Amount1Field, value) != true))
                {
                    this.EP_Notional_Amount1Field = value;
                    this.RaisePropertyChanged("EP_Notional_Amount1");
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
        internal string EP_OrderComment
        {
            get
            {
                return this.EP_OrderCommentField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_OrderCommentField, value) != true))
                {
                    this.EP_OrderCommentField = value;
                    this.RaisePropertyChanged("EP_OrderComment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Remark1
        {
            get
            {
                return this.EP_Order_Remark1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_Order_Remark1Field, value) != true))
                {
                    this.EP_Order_Remark1Field = value;
                    this.RaisePropertyChanged("EP_Order_Remark1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Requested_At
        {
            get
            {
                return this.EP_Order_Requested_AtField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_Order_Requested_AtField, value) != true))
                {
                    this.EP_Order_Requested_AtField = value;
                    this.RaisePropertyChanged("EP_Order_Requested_At");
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
        internal System.DateTime EP_RedirectAt
        {
            get
            {
                return this.EP_RedirectAtField;
            }
            set
            {
                if ((this.EP_RedirectAtField.Equals(value) != true))
                {
                    this.EP_RedirectAtField = value;
                    this.RaisePropertyChanged("EP_RedirectAt");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Released_By
        {
            get
            {
                return this.EP_Released_ByField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_Released_ByField, value) != true))
                {
                    this.EP_Released_ByField = value;
                    this.RaisePropertyChanged("EP_Released_By");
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
        internal string ER_BarrierMonitoringMode
        {
            get
            {
                return this.ER_BarrierMonitoringModeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_BarrierMonitoringModeField, value) != true))
                {
                    this.ER_BarrierMonitoringModeField = value;
                    this.RaisePropertyChanged("ER_BarrierMonitoringMode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_BarrierPercentage
        {
            get
            {
                return this.ER_BarrierPercentageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_BarrierPercentageField, value) != true))
                {
                    this.ER_BarrierPercentageField = value;
                    this.RaisePropertyChanged("ER_BarrierPercentage");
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
        internal string ER_EQO_Quantity_Type
        {
            get
            {
                return this.ER_EQO_Quantity_TypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_EQO_Quantity_TypeField, value) != true))
                {
                    this.ER_EQO_Quantity_TypeField = value;
                    this.RaisePropertyChanged("ER_EQO_Quantity_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_ExerciseType
        {
            get
            {
                return this.ER_ExerciseTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_ExerciseTypeField, value) != true))
                {
                    this.ER_ExerciseTypeField = value;
                    this.RaisePropertyChanged("ER_ExerciseType");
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
        internal string ER_Quanto_Currency
        {
            get
            {
                return this.ER_Quanto_CurrencyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_Quanto_CurrencyField, value) != true))
                {
                    this.ER_Quanto_CurrencyField = value;
                    this.RaisePropertyChanged("ER_Quanto_Currency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_QuoteRequestId
        {
            get
            {
                return this.ER_QuoteRequestIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_QuoteRequestIdField, value) != true))
                {
                    this.ER_QuoteRequestIdField = value;
                    this.RaisePropertyChanged("ER_QuoteRequestId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_RMName1
        {
            get
            {
                return this.ER_RMName1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_RMName1Field, value) != true))
                {
                    this.ER_RMName1Field = value;
                    this.RaisePropertyChanged("ER_RMName1");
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
        internal string ER_SecuritySubType
        {
            get
            {
                return this.ER_SecuritySubTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_SecuritySubTypeField, value) != true))
                {
                    this.ER_SecuritySubTypeField = value;
                    this.RaisePropertyChanged("ER_SecuritySubType");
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
        internal string ER_StrikeType
        {
            get
            {
                return this.ER_StrikeTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_StrikeTypeField, value) != true))
                {
                    this.ER_StrikeTypeField = value;
                    this.RaisePropertyChanged("ER_StrikeType");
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
        internal string ER_Tenormths
        {
            get
            {
                return this.ER_TenormthsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_TenormthsField, value) != true))
                {
                    this.ER_TenormthsField = value;
                    this.RaisePropertyChanged("ER_Tenormths");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime ER_TradeDate
        {
            get
            {
                return this.ER_TradeDateField;
            }
            set
            {
                if ((this.ER_TradeDateField.Equals(value) != true))
                {
                    this.ER_TradeDateField = value;
                    this.RaisePropertyChanged("ER_TradeDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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
        internal System.DateTime ExpiryDate
        {
            get
            {
                return this.ExpiryDateField;
            }
            set
            {
                if ((this.ExpiryDateField.Equals(value) != true))
                {
                    this.ExpiryDateField = value;
                    this.RaisePropertyChanged("ExpiryDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FIXorPelroRioStatus
        {
            get
            {
                return this.FIXorPelroRioStatusField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FIXorPelroRioStatusField, value) != true))
                {
                    this.FIXorPelroRioStatusField = value;
                    this.RaisePropertyChanged("FIXorPelroRioStatus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Field_DisplayAliasName
        {
            get
            {
                return this.Field_DisplayAliasNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Field_DisplayAliasNameField, value) != true))
                {
                    this.Field_DisplayAliasNameField = value;
                    this.RaisePropertyChanged("Field_DisplayAliasName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Field_DisplayName
        {
            get
            {
                return this.Field_DisplayNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Field_DisplayNameField, value) != true))
                {
                    this.Field_DisplayNameField = value;
                    this.RaisePropertyChanged("Field_DisplayName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Filled_Qty
        {
            get
            {
                return this.Filled_QtyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Filled_QtyField, value) != true))
                {
                    this.Filled_QtyField = value;
                    this.RaisePropertyChanged("Filled_Qty");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LimitPrice1
        {
            get
            {
                return this.LimitPrice1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.LimitPrice1Field, value) != true))
                {
                    this.LimitPrice1Field = value;
                    this.RaisePropertyChanged("LimitPrice1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LimitPrice2
        {
            get
            {
                return this.LimitPrice2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.LimitPrice2Field, value) != true))
                {
                    this.LimitPrice2Field = value;
                    this.RaisePropertyChanged("LimitPrice2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LimitPrice3
        {
            get
            {
                return this.LimitPrice3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.LimitPrice3Field, value) != true))
                {
                    this.LimitPrice3Field = value;
                    this.RaisePropertyChanged("LimitPrice3");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime MaturityDate
        {
            get
            {
                return this.MaturityDateField;
            }
            set
            {
                if ((this.MaturityDateField.Equals(value) != true))
                {
                    this.MaturityDateField = value;
                    this.RaisePropertyChanged("MaturityDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string OrderRequestedBy
        {
            get
            {
                return this.OrderRequestedByField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OrderRequestedByField, value) != true))
                {
                    this.OrderRequestedByField = value;
                    this.RaisePropertyChanged("OrderRequestedBy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Order_Book_Status
        {
            get
            {
                return this.Order_Book_StatusField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Order_Book_StatusField, value) != true))
                {
                    this.Order_Book_StatusField = value;
                    this.RaisePropertyChanged("Order_Book_Status");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Order_ID
        {
            get
            {
                return this.Order_IDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Order_IDField, value) != true))
                {
                    this.Order_IDField = value;
                    this.RaisePropertyChanged("Order_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Order_Status
        {
            get
            {
                return this.Order_StatusField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Order_StatusField, value) != true))
                {
                    this.Order_StatusField = value;
                    this.RaisePropertyChanged("Order_Status");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Ordered_Qty
        {
            get
            {
                return this.Ordered_QtyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Ordered_QtyField, value) != true))
                {
                    this.Ordered_QtyField = value;
                    this.RaisePropertyChanged("Ordered_Qty");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_CODE
        {
            get
            {
                return this.PP_CODEField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PP_CODEField, value) != true))
                {
                    this.PP_CODEField = value;
                    this.RaisePropertyChanged("PP_CODE");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime SettlmentDate
        {
            get
            {
                return this.SettlmentDateField;
            }
            set
            {
                if ((this.SettlmentDateField.Equals(value) != true))
                {
                    this.SettlmentDateField = value;
                    this.RaisePropertyChanged("SettlmentDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string UserRole
        {
            get
            {
                return this.UserRoleField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UserRoleField, value) != true))
                {
                    this.UserRoleField = value;
                    this.RaisePropertyChanged("UserRole");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string eqoInternalOrderID
        {
            get
            {
                return this.eqoInternalOrderIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.eqoInternalOrderIDField, value) != true))
                {
                    this.eqoInternalOrderIDField = value;
                    this.RaisePropertyChanged("eqoInternalOrderID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string er_host
        {
            get
            {
                return this.er_hostField;
            }
            set
            {
                if ((object.ReferenceEquals(this.er_hostField, value) != true))
                {
                    this.er_hostField = value;
                    this.RaisePropertyChanged("er_host");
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
