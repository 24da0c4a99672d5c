/*
 * Holds one order's details as a flat set of string values that XmlSerializer writes and reads
 * under the data-contract namespace ending in PelroRio.Services.ELNRFQ. Each private field backs
 * exactly one public property whose getter returns it and whose setter overwrites it. There is no
 * validation, conversion or default, so prices, percentages, quantities, dates and flags all
 * travel as text, and any parsing is left to callers. No member depends on another and no call
 * order is required: properties can be set in any sequence, and an instance can be serialized at
 * any time. Every property is marked IsNullable=true, so an unset value appears on the wire as an
 * explicit nil element rather than being left out.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace PelroRio.Services.ContractTypes
{
    /// <summary>
    /// The attribute stack silences the code-analysis class-coupling warning and marks the type
    /// [Serializable] so field-based serializers can persist it. It also makes the debugger step
    /// over the trivial accessors and fixes the root element name and namespace used when an
    /// instance is serialized as a document of its own. XmlSerializer needs a public parameterless
    /// constructor. None is declared, so the implicit one serves, and adding a constructor with
    /// parameters without also adding an empty one would make deserialization fail.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed. Suppression is OK here.")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlRoot("DRAFCNSubmitOrderDetailsDC", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable = true)]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    public class DRAFCNSubmitOrderDetailsDC
    {

        /// <summary>
        /// No backing field has an initializer, so every one starts as null. A freshly constructed
        /// instance therefore serializes every element as nil until its properties are assigned.
        /// </summary>
        private string avgPriceField;

        /// <summary>
        /// Accepted as any text: nothing here checks length, case or membership in a known list, so
        /// an empty string and an unexpected code are stored alike.
        /// </summary>
        private string cashCurrencyField;

        /// <summary>
        /// Quantities are held as text, so "1000", "1,000" and "1e3" are all stored unchanged. Code
        /// doing arithmetic must parse the value itself and should pass an explicit culture so that
        /// separators are read the same way on every machine.
        /// </summary>
        private string cashOrderQuantityField;

        private string conversionStrikePercentageField;

        private string couponPercentageField;

        /// <summary>
        /// Like every other member, the *_At values are plain strings with no imposed format.
        /// Whatever text arrives is passed back verbatim, and comparing two of them as strings
        /// orders them character by character, which matches time order only if both use the same
        /// fixed-width format.
        /// </summary>
        private string created_AtField;

        private string created_ByField;

        /// <summary>
        /// Free text with no enum behind it: a misspelt or differently cased value is kept as given
        /// and is not rejected here.
        /// </summary>
        private string directionField;

        /// <summary>
        /// Field names lowercase only the first letter of their property name, so
        /// eLN_Order_TypeField backs ELN_Order_Type. Serializers that honour [Serializable] record
        /// these private field names, so renaming a field changes that format while leaving the
        /// XML, which uses property names, untouched.
        /// </summary>
        private string eLN_Order_TypeField;

        private string eP_Client_PriceField;

        private string eP_Client_YieldField;

        private string eP_Deal_Booking_BranchField;

        private string eP_GuaranteedDurationTypeField;

        private string eP_LastPriceField;

        private string eP_OrderTypeField;

        private string eP_RM_MarginField;

        private string eR_BranchField;

        private string eR_CashOrderQuantityField;

        /// <summary>
        /// Stored without any address-format check; an empty or malformed value is serialized
        /// exactly as supplied.
        /// </summary>
        private string eR_EmailIdField;

        /// <summary>
        /// ER_LimitPrice1 to 3 and LimitPrice1 to 3 are six unrelated fields. Nothing in this class
        /// keeps the two sets consistent or requires slot 1 to be filled before slot 2 or 3, so any
        /// slot may be null while the others hold values.
        /// </summary>
        private string eR_LimitPrice1Field;

        private string eR_LimitPrice2Field;

        private string eR_LimitPrice3Field;

        private string eR_RMNameField;

        private string exchangeField;

        /// <summary>
        /// Execution_Price1 to 3 are independent of each other and of Filled_Qty. Filling one does
        /// not update or check the others, so consistency between them rests with whoever sets
        /// them.
        /// </summary>
        private string execution_Price1Field;

        private string execution_Price2Field;

        private string execution_Price3Field;

        /// <summary>
        /// ExpiryDate, Maturity_Date, SettlmentDate and TradeDate are separate strings. No ordering
        /// between them is enforced, so a value that reads as earlier than another is stored
        /// without complaint.
        /// </summary>
        private string expiryDateField;

        /// <summary>
        /// Identifiers are strings with no uniqueness or format rule, so two instances may carry
        /// the same value and either may be null.
        /// </summary>
        private string external_Order_IDField;

        private string external_Quote_IDField;

        private string filled_QtyField;

        private string frequencyField;

        private string guaranteedDurationField;

        private string internal_Order_IDField;

        private string internal_RFQ_IDField;

        private string kI_LevelField;

        private string kI_ObservationFrequencyField;

        private string kI_TypeField;

        private string kOPercentageField;

        private string kOSettlementField;

        private string kO_LevelField;

        private string kO_TypeField;

        private string leverageRatioField;

        private string limitPrice1Field;

        private string limitPrice2Field;

        private string limitPrice3Field;

        private string maturity_DateField;

        private string nonCallField;

        private string notional_Amount1Field;

        /// <summary>
        /// The *_YN members are strings, not booleans. A value such as "Y", "yes" or "" is stored
        /// unchanged, and any test on them must compare the text itself, taking care over case and
        /// null.
        /// </summary>
        private string oTC_YNField;

        private string order_Execution_StatusField;

        private string order_Requested_AtField;

        private string order_Response_AtField;

        private string pPIDField;

        private string pP_CODEField;

        private string priceField;

        private string quoteTypeField;

        private string quote_Ack_AtField;

        private string quote_RemarkField;

        private string quote_Request_AtField;

        private string quote_Request_ByField;

        private string quote_Request_IDField;

        private string quote_Request_YNField;

        private string quote_Response_AtField;

        private string quote_StatusField;

        private string settlWeeksField;

        /// <summary>
        /// The element name follows the property exactly as spelled, SettlmentDate. Changing the
        /// spelling of the property changes the element name that existing senders and readers
        /// expect.
        /// </summary>
        private string settlmentDateField;

        private string solveForField;

        private string strikePercentageField;

        private string tenorField;

        private string tenorTypeField;

        private string tradeDateField;

        private string typeField;

        private string underlyingField;

        private string underlyingTypeField;

        private string upfrontField;

        /// <summary>
        /// Last backing field. Like the others, it is only reached through its property, so adding
        /// logic to the accessor would cover every access path inside this class.
        /// </summary>
        private string user_RFQ_IDField;

        /// <summary>
        /// IsNullable=true makes a null value serialize as an element carrying xsi:nil="true"
        /// instead of being omitted. With AvgPrice null, the output holds &lt;AvgPrice
        /// xsi:nil="true" /&gt;. With AvgPrice "", it holds &lt;AvgPrice /&gt;, and reading these
        /// back yields null and "" respectively, so the two states survive a round trip.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string AvgPrice
        {
            // Returns the stored reference directly; nothing is computed, so repeated reads give
            // the same value until the setter runs again.
            get
            {
                return this.avgPriceField;
            }
            // Stores the value exactly as given, with no trimming or normalising. " 5 " keeps its
            // spaces and null clears the value.
            set
            {
                this.avgPriceField = value;
            }
        }

        /// <summary>
        /// No ElementName is given, so the XML element name is the property name itself. Renaming
        /// the property renames the element on the wire.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CashCurrency
        {
            get
            {
                return this.cashCurrencyField;
            }
            set
            {
                this.cashCurrencyField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CashOrderQuantity
        {
            get
            {
                return this.cashOrderQuantityField;
            }
            set
            {
                this.cashOrderQuantityField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ConversionStrikePercentage
        {
            get
            {
                return this.conversionStrikePercentageField;
            }
            set
            {
                this.conversionStrikePercentageField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CouponPercentage
        {
            get
            {
                return this.couponPercentageField;
            }
            set
            {
                this.couponPercentageField = value;
            }
        }

        /// <summary>
        /// Underscores in the property name are kept in the element name, so this element is
        /// written as Created_At.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Created_At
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

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Created_By
        {
            get
            {
                return this.created_ByField;
            }
            set
            {
                this.created_ByField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Direction
        {
            get
            {
                return this.directionField;
            }
            set
            {
                this.directionField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ELN_Order_Type
        {
            get
            {
                return this.eLN_Order_TypeField;
            }
            set
            {
                this.eLN_Order_TypeField = value;
            }
        }

        /// <summary>
        /// Elements take the namespace set by the class XmlType attribute. An incoming
        /// EP_Client_Price element in any other namespace is not matched, and the property stays
        /// null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string EP_Client_Price
        {
            get
            {
                return this.eP_Client_PriceField;
            }
            set
            {
                this.eP_Client_PriceField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string EP_Client_Yield
        {
            get
            {
                return this.eP_Client_YieldField;
            }
            set
            {
                this.eP_Client_YieldField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string EP_Deal_Booking_Branch
        {
            get
            {
                return this.eP_Deal_Booking_BranchField;
            }
            set
            {
                this.eP_Deal_Booking_BranchField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string EP_GuaranteedDurationType
        {
            get
            {
                return this.eP_GuaranteedDurationTypeField;
            }
            set
            {
                this.eP_GuaranteedDurationTypeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string EP_LastPrice
        {
            get
            {
                return this.eP_LastPriceField;
            }
            set
            {
                this.eP_LastPriceField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string EP_OrderType
        {
            get
            {
                return this.eP_OrderTypeField;
            }
            set
            {
                this.eP_OrderTypeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string EP_RM_Margin
        {
            get
            {
                return this.eP_RM_MarginField;
            }
            set
            {
                this.eP_RM_MarginField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_EmailId
        {
            get
            {
                return this.eR_EmailIdField;
            }
            set
            {
                this.eR_EmailIdField = value;
            }
        }

        /// <summary>
        /// Setting ER_LimitPrice1 leaves LimitPrice1 untouched; the two are separate elements on
        /// the wire.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_LimitPrice1
        {
            get
            {
                return this.eR_LimitPrice1Field;
            }
            set
            {
                this.eR_LimitPrice1Field = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_LimitPrice2
        {
            get
            {
                return this.eR_LimitPrice2Field;
            }
            set
            {
                this.eR_LimitPrice2Field = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_LimitPrice3
        {
            get
            {
                return this.eR_LimitPrice3Field;
            }
            set
            {
                this.eR_LimitPrice3Field = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ER_RMName
        {
            get
            {
                return this.eR_RMNameField;
            }
            set
            {
                this.eR_RMNameField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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

        /// <summary>
        /// Execution prices are text, so "101.5" and "101,5" are stored as different values;
        /// numeric comparison needs parsing first.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Execution_Price1
        {
            get
            {
                return this.execution_Price1Field;
            }
            set
            {
                this.execution_Price1Field = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Execution_Price2
        {
            get
            {
                return this.execution_Price2Field;
            }
            set
            {
                this.execution_Price2Field = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Execution_Price3
        {
            get
            {
                return this.execution_Price3Field;
            }
            set
            {
                this.execution_Price3Field = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string External_Order_ID
        {
            get
            {
                return this.external_Order_IDField;
            }
            set
            {
                this.external_Order_IDField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string External_Quote_ID
        {
            get
            {
                return this.external_Quote_IDField;
            }
            set
            {
                this.external_Quote_IDField = value;
            }
        }

        /// <summary>
        /// Filled_Qty is not derived from or checked against CashOrderQuantity or
        /// ER_CashOrderQuantity; each holds only what was last assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Filled_Qty
        {
            get
            {
                return this.filled_QtyField;
            }
            set
            {
                this.filled_QtyField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Frequency
        {
            get
            {
                return this.frequencyField;
            }
            set
            {
                this.frequencyField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string GuaranteedDuration
        {
            get
            {
                return this.guaranteedDurationField;
            }
            set
            {
                this.guaranteedDurationField = value;
            }
        }

        /// <summary>
        /// When reading XML, XmlSerializer ignores elements that match no property and leaves
        /// properties without a matching element at null. A message missing Internal_Order_ID
        /// therefore deserializes without error, with this property null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Internal_Order_ID
        {
            get
            {
                return this.internal_Order_IDField;
            }
            set
            {
                this.internal_Order_IDField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Internal_RFQ_ID
        {
            get
            {
                return this.internal_RFQ_IDField;
            }
            set
            {
                this.internal_RFQ_IDField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string KI_Level
        {
            get
            {
                return this.kI_LevelField;
            }
            set
            {
                this.kI_LevelField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string KI_ObservationFrequency
        {
            get
            {
                return this.kI_ObservationFrequencyField;
            }
            set
            {
                this.kI_ObservationFrequencyField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string KI_Type
        {
            get
            {
                return this.kI_TypeField;
            }
            set
            {
                this.kI_TypeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string KOPercentage
        {
            get
            {
                return this.kOPercentageField;
            }
            set
            {
                this.kOPercentageField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string KOSettlement
        {
            get
            {
                return this.kOSettlementField;
            }
            set
            {
                this.kOSettlementField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string KO_Level
        {
            get
            {
                return this.kO_LevelField;
            }
            set
            {
                this.kO_LevelField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string KO_Type
        {
            get
            {
                return this.kO_TypeField;
            }
            set
            {
                this.kO_TypeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LeverageRatio
        {
            get
            {
                return this.leverageRatioField;
            }
            set
            {
                this.leverageRatioField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LimitPrice1
        {
            get
            {
                return this.limitPrice1Field;
            }
            set
            {
                this.limitPrice1Field = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LimitPrice2
        {
            get
            {
                return this.limitPrice2Field;
            }
            set
            {
                this.limitPrice2Field = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LimitPrice3
        {
            get
            {
                return this.limitPrice3Field;
            }
            set
            {
                this.limitPrice3Field = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string NonCall
        {
            get
            {
                return this.nonCallField;
            }
            set
            {
                this.nonCallField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Notional_Amount1
        {
            get
            {
                return this.notional_Amount1Field;
            }
            set
            {
                this.notional_Amount1Field = value;
            }
        }

        /// <summary>
        /// Serialized as a string element, so a boolean-style value must be written by the caller
        /// as text before assignment.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string OTC_YN
        {
            get
            {
                return this.oTC_YNField;
            }
            set
            {
                this.oTC_YNField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Order_Execution_Status
        {
            get
            {
                return this.order_Execution_StatusField;
            }
            set
            {
                this.order_Execution_StatusField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Order_Requested_At
        {
            get
            {
                return this.order_Requested_AtField;
            }
            set
            {
                this.order_Requested_AtField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Order_Response_At
        {
            get
            {
                return this.order_Response_AtField;
            }
            set
            {
                this.order_Response_AtField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PPID
        {
            get
            {
                return this.pPIDField;
            }
            set
            {
                this.pPIDField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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

        /// <summary>
        /// Price is independent of AvgPrice, EP_LastPrice and the execution prices; none is
        /// recomputed when another changes.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Price
        {
            get
            {
                return this.priceField;
            }
            set
            {
                this.priceField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string QuoteType
        {
            get
            {
                return this.quoteTypeField;
            }
            set
            {
                this.quoteTypeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Quote_Ack_At
        {
            get
            {
                return this.quote_Ack_AtField;
            }
            set
            {
                this.quote_Ack_AtField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Quote_Remark
        {
            get
            {
                return this.quote_RemarkField;
            }
            set
            {
                this.quote_RemarkField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Quote_Request_At
        {
            get
            {
                return this.quote_Request_AtField;
            }
            set
            {
                this.quote_Request_AtField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Quote_Request_By
        {
            get
            {
                return this.quote_Request_ByField;
            }
            set
            {
                this.quote_Request_ByField = value;
            }
        }

        /// <summary>
        /// The class overrides neither Equals nor GetHashCode. Two instances with the same
        /// Quote_Request_ID and every other value equal still compare unequal, so lookups that need
        /// value matching must compare the properties.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Quote_Request_ID
        {
            get
            {
                return this.quote_Request_IDField;
            }
            set
            {
                this.quote_Request_IDField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Quote_Request_YN
        {
            get
            {
                return this.quote_Request_YNField;
            }
            set
            {
                this.quote_Request_YNField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Quote_Response_At
        {
            get
            {
                return this.quote_Response_AtField;
            }
            set
            {
                this.quote_Response_AtField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string SettlWeeks
        {
            get
            {
                return this.settlWeeksField;
            }
            set
            {
                this.settlWeeksField = value;
            }
        }

        /// <summary>
        /// The property name, including its spelling, is the element name, so readers must look for
        /// SettlmentDate.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string SolveFor
        {
            get
            {
                return this.solveForField;
            }
            set
            {
                this.solveForField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string StrikePercentage
        {
            get
            {
                return this.strikePercentageField;
            }
            set
            {
                this.strikePercentageField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Tenor
        {
            get
            {
                return this.tenorField;
            }
            set
            {
                this.tenorField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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

        /// <summary>
        /// A property named Type is an ordinary string member here, serialized as an element called
        /// Type like every other property.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Underlying
        {
            get
            {
                return this.underlyingField;
            }
            set
            {
                this.underlyingField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string UnderlyingType
        {
            get
            {
                return this.underlyingTypeField;
            }
            set
            {
                this.underlyingTypeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Upfront
        {
            get
            {
                return this.upfrontField;
            }
            set
            {
                this.upfrontField = value;
            }
        }

        /// <summary>
        /// No Order is set on any XmlElement attribute, so element order follows the order in which
        /// the serializer reflects the properties, in practice their declaration order. Moving a
        /// property changes where its element appears in the output.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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
}
