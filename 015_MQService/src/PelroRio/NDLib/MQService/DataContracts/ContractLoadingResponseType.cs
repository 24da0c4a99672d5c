/*
 * XML shapes for a contract-loading reply, read and written by XmlSerializer. The outer class only
 * groups two nested types. response is the root element and holds segment counters, a request id,
 * a status and an array of responseTrade entries. Each entry holds one deal's currencies, nominal
 * amounts, rate and dates. Every property is a plain getter and setter over a private field, and
 * element names come straight from the property names.
 */
using System.Xml.Serialization;

namespace PelroRio.NDLib.MQService.DataContracts
{
    /// <summary>
    /// Outer holder with nothing of its own beyond a parameterless constructor; callers work with
    /// the nested response type.
    /// </summary>
    public class ContractLoadingResponseType
    {
        public ContractLoadingResponseType()
        {

        }

       
        /// <summary>
        /// AnonymousType marks response as an inline schema type. XmlRoot puts the root element in
        /// no namespace, so a root &lt;response&gt; that declares a namespace will not be accepted
        /// on reading.
        /// </summary>
        [XmlTypeAttribute(AnonymousType = true)]
        [XmlRootAttribute(Namespace = "", IsNullable = false)]
        public class response
        {

            /// <summary>
            /// Kept as text, so the serializer does no date parsing and any format the sender uses
            /// passes through unchanged.
            /// </summary>
            private string timestampField;

            /// <summary>
            /// The int fields are read with XML number rules: a missing element leaves 0, while an
            /// empty or non-numeric element makes deserialization throw.
            /// </summary>
            private int totalTradePositionsField;

            /// <summary>
            /// The segment values are stored as received; nothing here checks that segmentNo stays
            /// within totalSegments or that currentSegmentSize equals the number of trades in
            /// tradeInfo.
            /// </summary>
            private int segmentNoField;

            private int totalSegmentsField;

            private int currentSegmentSizeField;

            private string requestIdField;

            private string processingStatusField;

            /// <summary>
            /// Null when the reply has no tradeInfo element, while an empty &lt;tradeInfo/&gt;
            /// gives an empty array, so readers should handle both.
            /// </summary>
            private responseTrade[] tradeInfoField;

            public string timestamp
            {
                get
                {
                    return this.timestampField;
                }
                set
                {
                    this.timestampField = value;
                }
            }

            public int totalTradePositions
            {
                get
                {
                    return this.totalTradePositionsField;
                }
                set
                {
                    this.totalTradePositionsField = value;
                }
            }

            public int segmentNo
            {
                get
                {
                    return this.segmentNoField;
                }
                set
                {
                    this.segmentNoField = value;
                }
            }

            public int totalSegments
            {
                get
                {
                    return this.totalSegmentsField;
                }
                set
                {
                    this.totalSegmentsField = value;
                }
            }

            public int currentSegmentSize
            {
                get
                {
                    return this.currentSegmentSizeField;
                }
                set
                {
                    this.currentSegmentSizeField = value;
                }
            }

            public string requestId
            {
                get
                {
                    return this.requestIdField;
                }
                set
                {
                    this.requestIdField = value;
                }
            }

            public string processingStatus
            {
                get
                {
                    return this.processingStatusField;
                }
                set
                {
                    this.processingStatusField = value;
                }
            }

            /// <summary>
            /// Each trade is written as a &lt;trade&gt; child inside &lt;tradeInfo&gt;; with
            /// IsNullable false, null entries in the array are left out on output rather than
            /// written as nil elements.
            /// </summary>
            [XmlArrayItem("trade", IsNullable = false)]
            public responseTrade[] tradeInfo
            {
                get
                {
                    return this.tradeInfoField;
                }
                set
                {
                    this.tradeInfoField = value;
                }
            }
        }

        /// <summary>
        /// One deal in the reply; it has no XmlRoot of its own and appears in replies as a
        /// &lt;trade&gt; element inside response.
        /// </summary>
        [XmlTypeAttribute(AnonymousType = true)]
        public class responseTrade
        {

            /// <summary>
            /// Identifiers and currency codes are kept as text, so leading zeros such as 00042
            /// survive unchanged.
            /// </summary>
            private string dealNumberField;

            private string dealType1Field;

            private string buyCurrencyField;

            /// <summary>
            /// The decimal amounts use the XML number format, with a dot separator and no grouping:
            /// 1250000.50 parses, while 1,250,000.50 throws.
            /// </summary>
            private decimal buyNominalField;

            private string sellCurrencyField;

            private decimal sellNominalField;

            private string counterpartyNameField;

            /// <summary>
            /// Decimal keeps the quoted digits exactly, so a rate of 1.08345 is not rounded the way
            /// a binary double might be.
            /// </summary>
            private decimal contractRateField;

            /// <summary>
            /// Dates are strings; comparing or sorting them as dates needs the caller to parse them
            /// in whatever format the sender used.
            /// </summary>
            private string tradeDateField;

            private string valueDateFromField;

            private string valueDateToField;

            private string tradedCurrencyField;

            private string baseCurrencyField;

            private string quotationModeField;

            /// <summary>
            /// Text, not a number, so any arithmetic with it needs the caller to parse it first.
            /// </summary>
            private string spotFactorField;

            private decimal baseEquivalentAmtField;

            /// <summary>
            /// Declared int while its sell counterpart is decimal, so this element must hold a
            /// whole number; 150.5 makes deserialization throw.
            /// </summary>
            private int totalUtilizedBuyNominalField;

            private decimal totalUtilizedSellNominalField;

            public string dealNumber
            {
                get
                {
                    return this.dealNumberField;
                }
                set
                {
                    this.dealNumberField = value;
                }
            }

            public string dealType1
            {
                get
                {
                    return this.dealType1Field;
                }
                set
                {
                    this.dealType1Field = value;
                }
            }

            public string buyCurrency
            {
                get
                {
                    return this.buyCurrencyField;
                }
                set
                {
                    this.buyCurrencyField = value;
                }
            }

            public decimal buyNominal
            {
                get
                {
                    return this.buyNominalField;
                }
                set
                {
                    this.buyNominalField = value;
                }
            }

            public string sellCurrency
            {
                get
                {
                    return this.sellCurrencyField;
                }
                set
                {
                    this.sellCurrencyField = value;
                }
            }

            public decimal sellNominal
            {
                get
                {
                    return this.sellNominalField;
                }
                set
                {
                    this.sellNominalField = value;
                }
            }

            public string counterpartyName
            {
                get
                {
                    return this.counterpartyNameField;
                }
                set
                {
                    this.counterpartyNameField = value;
                }
            }

            public decimal contractRate
            {
                get
                {
                    return this.contractRateField;
                }
                set
                {
                    this.contractRateField = value;
                }
            }

            public string tradeDate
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

            public string valueDateFrom
            {
                get
                {
                    return this.valueDateFromField;
                }
                set
                {
                    this.valueDateFromField = value;
                }
            }

            public string valueDateTo
            {
                get
                {
                    return this.valueDateToField;
                }
                set
                {
                    this.valueDateToField = value;
                }
            }

            public string tradedCurrency
            {
                get
                {
                    return this.tradedCurrencyField;
                }
                set
                {
                    this.tradedCurrencyField = value;
                }
            }

            public string baseCurrency
            {
                get
                {
                    return this.baseCurrencyField;
                }
                set
                {
                    this.baseCurrencyField = value;
                }
            }

            public string quotationMode
            {
                get
                {
                    return this.quotationModeField;
                }
                set
                {
                    this.quotationModeField = value;
                }
            }

            public string spotFactor
            {
                get
                {
                    return this.spotFactorField;
                }
                set
                {
                    this.spotFactorField = value;
                }
            }

            public decimal baseEquivalentAmt
            {
                get
                {
                    return this.baseEquivalentAmtField;
                }
                set
                {
                    this.baseEquivalentAmtField = value;
                }
            }

            public int totalUtilizedBuyNominal
            {
                get
                {
                    return this.totalUtilizedBuyNominalField;
                }
                set
                {
                    this.totalUtilizedBuyNominalField = value;
                }
            }

            /// <summary>
            /// Decimal, unlike the buy total above, so a fractional sell total such as 150.5 is
            /// accepted.
            /// </summary>
            public decimal totalUtilizedSellNominal
            {
                get
                {
                    return this.totalUtilizedSellNominalField;
                }
                set
                {
                    this.totalUtilizedSellNominalField = value;
                }
            }

        }
    }
}
