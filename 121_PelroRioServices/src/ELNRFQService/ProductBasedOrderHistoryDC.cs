/*
 * Holds one row of order-history data as a record exchanged through DataContractSerializer. Every
 * value lives in a private backing field, and each [DataMember] property reads that field
 * directly. On set, a property stores the value and calls RaisePropertyChanged only when the new
 * value differs from the stored one. Strings are compared by reference and DateTime values with
 * DateTime.Equals, so the two kinds of member decide "changed" by different rules. Unrecognised
 * XML elements are kept in ExtensionData so they survive a read-then-write round trip. The class
 * does no parsing, validation or cross-checking between members, and numeric-looking values travel
 * as raw text.
 */
namespace PelroRio.Services.ELNRFQService
{
    using System.Runtime.Serialization;

    /// <summary>
    /// DataContract fixes the wire name to the class name and gives its own XML namespace, which
    /// differs from the C# namespace, so the peer binds by that contract namespace and not by this
    /// assembly's namespace. Renaming or moving the class leaves the contract intact, but changing
    /// either attribute argument breaks compatibility with existing senders. Because DataContract
    /// is present, DataContractSerializer ignores Serializable and uses only the [DataMember]
    /// members; Serializable matters only to formatter-based serializers, which work on the fields
    /// instead. DebuggerStepThrough makes the debugger step over these accessors.
    /// </summary>
    [
        System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0"),
        System.SerializableAttribute(),
        System.Diagnostics.DebuggerStepThroughAttribute(),
        DataContract(Name="ProductBasedOrderHistoryDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    internal class ProductBasedOrderHistoryDC : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        /// <summary>
        /// NonSerialized makes formatter-based serialization skip the extension bag, which only
        /// DataContractSerializer fills and reads, through the ExtensionData property. After a
        /// formatter round trip this field comes back null, so any unknown elements captured
        /// earlier are dropped.
        /// </summary>
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets a formatter-based deserializer accept a stream that lacks this field,
        /// leaving it null instead of throwing. It has no effect on DataContractSerializer, where
        /// the matching [DataMember] already leaves IsRequired false. The same attribute is applied
        /// to every backing field below.
        /// </summary>
        [OptionalField()]
        private string BarrierMonitoringModeField;
        
        /// <summary>
        /// Like every string member here, this stays null when an incoming message omits the
        /// element, but becomes an empty string when the element is present and empty, so readers
        /// must handle both null and empty text.
        /// </summary>
        [OptionalField()]
        private string Bloomberg_CodeField;
        
        [OptionalField()]
        private string ELN_Order_TypeField;
        
        /// <summary>
        /// Price, quantity and percentage values such as this one are carried as strings and
        /// nothing here converts them. Culture-specific decimal separators, blanks or non-numeric
        /// text therefore reach the caller unchanged, and any arithmetic needs an explicit parse by
        /// the caller.
        /// </summary>
        [OptionalField()]
        private string EP_AveragePriceField;
        
        [OptionalField()]
        private string EP_BestPrice_YNField;
        
        [OptionalField()]
        private string EP_Client_PriceField;
        
        [OptionalField()]
        private string EP_Client_YieldField;
        
        [OptionalField()]
        private string EP_CouponPercentageField;
        
        [OptionalField()]
        private string EP_Deal_Booking_BranchField;
        
        /// <summary>
        /// The four numbered execution-price fields are independent slots. Nothing links them to
        /// each other or to the four LimitPrice fields, and none has to be set before another.
        /// </summary>
        [OptionalField()]
        private string EP_Execution_Price1Field;
        
        [OptionalField()]
        private string EP_Execution_Price2Field;
        
        [OptionalField()]
        private string EP_Execution_Price3Field;
        
        [OptionalField()]
        private string EP_Execution_Price4Field;
        
        [OptionalField()]
        private string EP_ExternalQuoteIdField;
        
        [OptionalField()]
        private string EP_HedgedForField;
        
        [OptionalField()]
        private string EP_HedgingOrderIdField;
        
        [OptionalField()]
        private string EP_InternalOrderIDField;
        
        [OptionalField()]
        private string EP_KOField;
        
        [OptionalField()]
        private string EP_Notional_Amount1Field;
        
        [OptionalField()]
        private string EP_NumberOfDaysAccrualField;
        
        [OptionalField()]
        private string EP_OfferPriceField;
        
        [OptionalField()]
        private string EP_OrderCommentField;
        
        [OptionalField()]
        private string EP_Order_Remark1Field;
        
        [OptionalField()]
        private string EP_RM_MarginField;
        
        /// <summary>
        /// DateTime is a value type, so when the element is missing this field holds
        /// default(DateTime), which is DateTime.MinValue, rather than null. A caller cannot tell an
        /// absent value from an explicit minimum value.
        /// </summary>
        [OptionalField()]
        private System.DateTime EP_RedirectAtField;
        
        [OptionalField()]
        private string EP_Released_ByField;
        
        [OptionalField()]
        private string EP_StrikePercentageField;
        
        [OptionalField()]
        private string EP_UpfrontField;
        
        [OptionalField()]
        private string ER_CashCurrencyField;
        
        [OptionalField()]
        private string ER_CouponBarrierField;
        
        [OptionalField()]
        private string ER_CouponTypeField;
        
        [OptionalField()]
        private string ER_Created_ByField;
        
        [OptionalField()]
        private string ER_Fixed_CouponField;
        
        [OptionalField()]
        private string ER_FrequencyField;
        
        [OptionalField()]
        private string ER_GuaranteedDurationField;
        
        [OptionalField()]
        private string ER_HostField;
        
        [OptionalField()]
        private string ER_KI_LevelField;
        
        [OptionalField()]
        private string ER_KI_ObservationFrequencyField;
        
        [OptionalField()]
        private string ER_KI_TypeField;
        
        [OptionalField()]
        private string ER_KO_TypeField;
        
        [OptionalField()]
        private string ER_LeverageRatioField;
        
        [OptionalField()]
        private string ER_NoncallDurationField;
        
        [OptionalField()]
        private string ER_PDDField;
        
        [OptionalField()]
        private string ER_QuoteRequestIdField;
        
        [OptionalField()]
        private string ER_RMNameField;
        
        [OptionalField()]
        private string ER_SecurityDescriptionField;
        
        [OptionalField()]
        private string ER_SolveForField;
        
        [OptionalField()]
        private string ER_StepDownField;
        
        [OptionalField()]
        private string ER_TenorField;
        
        /// <summary>
        /// DateTime fields keep whatever Kind (Utc, Local or Unspecified) the serializer produces
        /// from the incoming text. No conversion is made here, so compare values from different
        /// sources only after bringing them to the same Kind.
        /// </summary>
        [OptionalField()]
        private System.DateTime ER_TradeDateField;
        
        [OptionalField()]
        private System.DateTime ER_TransactionTimeField;
        
        [OptionalField()]
        private string ER_TypeField;
        
        [OptionalField()]
        private string ER_UnderlyingCodeField;
        
        [OptionalField()]
        private System.DateTime ExpiryDateField;
        
        [OptionalField()]
        private string FIXorPelroRioStatusField;
        
        [OptionalField()]
        private string Field_DisplayAliasNameField;
        
        [OptionalField()]
        private string Field_DisplayNameField;
        
        /// <summary>
        /// Filled_Qty and Ordered_Qty are stored independently, and no rule here ties the filled
        /// amount to the ordered amount.
        /// </summary>
        [OptionalField()]
        private string Filled_QtyField;
        
        /// <summary>
        /// InternalOrderID, Internal_Order_ID and EP_InternalOrderID are three separate data
        /// members with separate fields. Setting one never updates the others, and each maps to its
        /// own XML element.
        /// </summary>
        [OptionalField()]
        private string InternalOrderIDField;
        
        [OptionalField()]
        private string Internal_Order_IDField;
        
        [OptionalField()]
        private string LimitPrice1Field;
        
        [OptionalField()]
        private string LimitPrice2Field;
        
        [OptionalField()]
        private string LimitPrice3Field;
        
        [OptionalField()]
        private string LimitPrice4Field;
        
        [OptionalField()]
        private System.DateTime Maturity_DateField;
        
        [OptionalField()]
        private string OrderRequestedByField;
        
        /// <summary>
        /// Order_Book_Status, Order_Status and FIXorPelroRioStatus are separate strings. Each is
        /// set and notified on its own, and none is derived from another.
        /// </summary>
        [OptionalField()]
        private string Order_Book_StatusField;
        
        [OptionalField()]
        private string Order_IDField;
        
        [OptionalField()]
        private string Order_StatusField;
        
        [OptionalField()]
        private string Ordered_QtyField;
        
        [OptionalField()]
        private string PP_CODEField;
        
        [OptionalField()]
        private string ReleaseField;
        
        /// <summary>
        /// SettlWeeks and SettlementDays are independent strings, and the DateTime SettlmentDate is
        /// not computed from either, so changing one leaves the others untouched.
        /// </summary>
        [OptionalField()]
        private string SettlWeeksField;
        
        [OptionalField()]
        private string SettlementDaysField;
        
        /// <summary>
        /// The spelling SettlmentDate is part of the wire contract, because the DataMember takes
        /// its element name from the property. Renaming the C# property would need DataMember(Name
        /// = "SettlmentDate") to keep reading existing messages.
        /// </summary>
        [OptionalField()]
        private System.DateTime SettlmentDateField;
        
        [OptionalField()]
        private string TotalSharesField;
        
        [OptionalField()]
        private string UserRoleField;
        
        /// <summary>
        /// Required by IExtensibleDataObject. During deserialization the serializer stores here any
        /// elements that match no data member, and on serialization it writes them back, so values
        /// from a wider contract are not lost when this object is passed on. Browsable(false) hides
        /// the property from property grids.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                // Returns the stored bag as is; it stays null until the serializer or a caller
                // assigns one.
                return this.extensionDataField;
            }
            set
            {
                // No RaisePropertyChanged call is made here, so subscribers are not told when the
                // bag is replaced.
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// DataMember works on this internal property because DataContractSerializer reads and
        /// writes non-public members, so the value is serialized even though code outside the
        /// assembly cannot reach it. With no Name or Order given, the element is named after the
        /// property and placed in ordinal alphabetical order among the members. The fields and
        /// properties are listed in that same order.
        /// </summary>
        [DataMember()]
        internal string BarrierMonitoringMode
        {
            get
            {
                return this.BarrierMonitoringModeField;
            }
            set
            {
                // ReferenceEquals, not string equality, decides whether to act. Assigning the same
                // instance, or null over null, is ignored. A string that is equal but held in a
                // different instance, such as "ABC" built at run time over a stored literal "ABC",
                // still counts as a change: it is stored and the event is raised.
                if ((object.ReferenceEquals(this.BarrierMonitoringModeField, value) != true))
                {
                    this.BarrierMonitoringModeField = value;
                    // The field is written before the event fires, so a handler that reads
                    // BarrierMonitoringMode inside PropertyChanged sees the new value. The name
                    // string must match the property name exactly and is not checked at compile
                    // time. Renaming the property without updating the string leaves listeners
                    // waiting on a name that never fires.
                    this.RaisePropertyChanged("BarrierMonitoringMode");
                }
            }
        }
        
        /// <summary>
        /// Members are read in a fixed order, so an incoming element placed out of sequence is not
        /// matched to its property. It ends up in ExtensionData instead, and the property keeps its
        /// default.
        /// </summary>
        [DataMember()]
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
        
        [DataMember()]
        internal string ELN_Order_Type
        {
            get
            {
                return this.ELN_Order_TypeField;
            }
            set
            {
                // When reading, DataContractSerializer fills data members through these setters,
                // on an instance created without running a constructor. At that point
                // PropertyChanged has no handlers, so reading a message raises no notifications,
                // even though each non-null element passes the change check.
                if ((object.ReferenceEquals(this.ELN_Order_TypeField, value) != true))
                {
                    this.ELN_Order_TypeField = value;
                    this.RaisePropertyChanged("ELN_Order_Type");
                }
            }
        }
        
        [DataMember()]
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
                    // Clearing a value goes through the same path. Setting null over a stored
                    // "12.5" makes ReferenceEquals false, so null is stored and "EP_AveragePrice"
                    // is raised; setting null again afterwards is ignored.
                    this.EP_AveragePriceField = value;
                    this.RaisePropertyChanged("EP_AveragePrice");
                }
            }
        }
        
        [DataMember()]
        internal string EP_BestPrice_YN
        {
            get
            {
                // Returns the stored reference. Strings are immutable, so a caller cannot change
                // this object's state through the returned value.
                return this.EP_BestPrice_YNField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_BestPrice_YNField, value) != true))
                {
                    this.EP_BestPrice_YNField = value;
                    // No lock guards the check-then-store, so concurrent setters on one instance
                    // can interleave. The last write wins, and each writer may still raise its own
                    // notification.
                    this.RaisePropertyChanged("EP_BestPrice_YN");
                }
            }
        }
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
        internal string EP_Execution_Price4
        {
            get
            {
                return this.EP_Execution_Price4Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_Execution_Price4Field, value) != true))
                {
                    this.EP_Execution_Price4Field = value;
                    this.RaisePropertyChanged("EP_Execution_Price4");
                }
            }
        }
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
        internal string EP_KO
        {
            get
            {
                return this.EP_KOField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_KOField, value) != true))
                {
                    this.EP_KOField = value;
                    this.RaisePropertyChanged("EP_KO");
                }
            }
        }
        
        [DataMember()]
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
        
        [DataMember()]
        internal string EP_NumberOfDaysAccrual
        {
            get
            {
                return this.EP_NumberOfDaysAccrualField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_NumberOfDaysAccrualField, value) != true))
                {
                    this.EP_NumberOfDaysAccrualField = value;
                    this.RaisePropertyChanged("EP_NumberOfDaysAccrual");
                }
            }
        }
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
        internal System.DateTime EP_RedirectAt
        {
            get
            {
                // Returns a copy of the value, because DateTime is a struct; callers cannot alter
                // the stored field through it.
                return this.EP_RedirectAtField;
            }
            set
            {
                // DateTime.Equals compares ticks only and ignores Kind. A value with the same
                // ticks but a different Kind, say Utc assigned over Local, is treated as no
                // change: the field keeps its old Kind and no event fires. Values with different
                // ticks are always stored and notified.
                if ((this.EP_RedirectAtField.Equals(value) != true))
                {
                    this.EP_RedirectAtField = value;
                    this.RaisePropertyChanged("EP_RedirectAt");
                }
            }
        }
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
        internal string ER_RMName
        {
            get
            {
                return this.ER_RMNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ER_RMNameField, value) != true))
                {
                    this.ER_RMNameField = value;
                    this.RaisePropertyChanged("ER_RMName");
                }
            }
        }
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
        internal System.DateTime ER_TradeDate
        {
            get
            {
                return this.ER_TradeDateField;
            }
            set
            {
                // Setting DateTime.MinValue on a fresh instance does nothing here, because the
                // field already holds that default, so no PropertyChanged is raised for it.
                if ((this.ER_TradeDateField.Equals(value) != true))
                {
                    this.ER_TradeDateField = value;
                    this.RaisePropertyChanged("ER_TradeDate");
                }
            }
        }
        
        [DataMember()]
        internal System.DateTime ER_TransactionTime
        {
            get
            {
                return this.ER_TransactionTimeField;
            }
            set
            {
                // Precision is one tick (100 ns). A stored time with fractional seconds,
                // reassigned after being truncated to whole seconds elsewhere, counts as
                // different, so it is stored and notified.
                if ((this.ER_TransactionTimeField.Equals(value) != true))
                {
                    this.ER_TransactionTimeField = value;
                    this.RaisePropertyChanged("ER_TransactionTime");
                }
            }
        }
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
                    // The notification carries only the property name, not the old or new value. A
                    // listener that needs the previous ExpiryDate must have saved it before the
                    // change.
                    this.RaisePropertyChanged("ExpiryDate");
                }
            }
        }
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
        internal string InternalOrderID
        {
            get
            {
                return this.InternalOrderIDField;
            }
            set
            {
                // Only this member's field changes and only "InternalOrderID" is raised. Listeners
                // watching Internal_Order_ID or EP_InternalOrderID are not notified.
                if ((object.ReferenceEquals(this.InternalOrderIDField, value) != true))
                {
                    this.InternalOrderIDField = value;
                    this.RaisePropertyChanged("InternalOrderID");
                }
            }
        }
        
        [DataMember()]
        internal string Internal_Order_ID
        {
            get
            {
                return this.Internal_Order_IDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Internal_Order_IDField, value) != true))
                {
                    this.Internal_Order_IDField = value;
                    this.RaisePropertyChanged("Internal_Order_ID");
                }
            }
        }
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
        internal string LimitPrice4
        {
            get
            {
                return this.LimitPrice4Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.LimitPrice4Field, value) != true))
                {
                    this.LimitPrice4Field = value;
                    this.RaisePropertyChanged("LimitPrice4");
                }
            }
        }
        
        [DataMember()]
        internal System.DateTime Maturity_Date
        {
            get
            {
                return this.Maturity_DateField;
            }
            set
            {
                if ((this.Maturity_DateField.Equals(value) != true))
                {
                    this.Maturity_DateField = value;
                    this.RaisePropertyChanged("Maturity_Date");
                }
            }
        }
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
        
        [DataMember()]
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
                    // Two separate parses of the same text, such as "100", give two string
                    // instances, so the second assignment still raises PropertyChanged. Listeners
                    // must tolerate a notification whose value text has not changed.
                    this.Ordered_QtyField = value;
                    this.RaisePropertyChanged("Ordered_Qty");
                }
            }
        }
        
        [DataMember()]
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
        
        [DataMember()]
        internal string Release
        {
            get
            {
                return this.ReleaseField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ReleaseField, value) != true))
                {
                    this.ReleaseField = value;
                    this.RaisePropertyChanged("Release");
                }
            }
        }
        
        [DataMember()]
        internal string SettlWeeks
        {
            get
            {
                return this.SettlWeeksField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SettlWeeksField, value) != true))
                {
                    this.SettlWeeksField = value;
                    this.RaisePropertyChanged("SettlWeeks");
                }
            }
        }
        
        [DataMember()]
        internal string SettlementDays
        {
            get
            {
                return this.SettlementDaysField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SettlementDaysField, value) != true))
                {
                    this.SettlementDaysField = value;
                    this.RaisePropertyChanged("SettlementDays");
                }
            }
        }
        
        [DataMember()]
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
        
        [DataMember()]
        internal string TotalShares
        {
            get
            {
                return this.TotalSharesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TotalSharesField, value) != true))
                {
                    this.TotalSharesField = value;
                    this.RaisePropertyChanged("TotalShares");
                }
            }
        }
        
        /// <summary>
        /// With no Order values set, a new member added after UserRole in the file would still be
        /// placed by alphabetical order on the wire, not by its position. Leaving IsRequired false
        /// keeps older messages readable, because the new field simply stays at its default when
        /// its element is absent.
        /// </summary>
        [DataMember()]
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
        
        /// <summary>
        /// Subscribers exist only in memory for this instance. DataContractSerializer does not
        /// carry them, so a deserialized copy starts with no listeners.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected, so a derived class can raise notifications for its own properties. Every
        /// data-member setter here calls it only after storing a changed value, once per
        /// assignment.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
            // Delegates are immutable, so the copy is a fixed snapshot of the subscriber list at
            // that moment.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers, the method returns without allocating event arguments.
            if ((propertyChanged != null))
            {
                // Handlers run synchronously in subscription order on the calling thread, with
                // this instance as sender. An exception from a handler propagates out through the
                // property setter after the field has already been updated.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
