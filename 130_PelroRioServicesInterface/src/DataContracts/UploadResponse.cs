/*
 * Maps an upload reply onto objects for XmlSerializer: a root element with message, error
 * description, reference id and a Data element, whose Result child lives in a vendor namespace
 * while Result's Option child returns to no namespace. Only the namespace attributes tie the
 * layers together, so a reader walks response.Data.Result.Option to reach the deal id, trade and
 * ticket numbers, book name and status. Any missing element leaves its property null or 0, so each
 * step of that walk can be null.
 */
using System.Xml.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{ 

    namespace SuperD
    {

        #region SuperD Response

        /// <summary>
        /// AnonymousType keeps the class from being a named schema type; the root element is
        /// UploadResponse in no namespace.
        /// </summary>
        [XmlTypeAttribute(AnonymousType = true)]
        [XmlRoot(Namespace = "", IsNullable = false)]
        public class UploadResponse
        {

            #region Properties

            /// <summary>
            /// Properties carry no element attributes, so each maps to a child element of the same
            /// name in the parent's namespace.
            /// </summary>
            private string messageField;
            public string Message
            {
                get
                {
                    return this.messageField;
                }
                set
                {
                    this.messageField = value;
                }
            }

            private string errorDescriptionField;
            public string ErrorDescription
            {
                get
                {
                    return this.errorDescriptionField;
                }
                set
                {
                    this.errorDescriptionField = value;
                }
            }

            private string referenceIdField;
            public string ReferenceId
            {
                get
                {
                    return this.referenceIdField;
                }
                set
                {
                    this.referenceIdField = value;
                }
            }

            /// <summary>
            /// Stays null when the reply has no Data element; check it before reading Data.Result.
            /// </summary>
            private UploadResponseData dataField;
            public UploadResponseData Data
            {
                get
                {
                    return this.dataField;
                }
                set
                {
                    this.dataField = value;
                }
            }

            #endregion
        }

        #region Sub Classes

        [XmlTypeAttribute(AnonymousType = true)]
        public class UploadResponseData
        {

            #region Result Node

            private Result resultField;
            /// <summary>
            /// The Result element must be qualified with this namespace; an unqualified Result
            /// element is not matched and the property stays null.
            /// </summary>
            [XmlElementAttribute(Namespace = "http://superderivatives.com/schemas/Result.out")]
            public Result Result
            {
                get
                {
                    return this.resultField;
                }
                set
                {
                    this.resultField = value;
                }
            }

            #endregion
        }


        [XmlTypeAttribute(AnonymousType = true, Namespace = "http://superderivatives.com/schemas/Result.out")]
        [XmlRootAttribute(Namespace = "http://superderivatives.com/schemas/Result.out", IsNullable = false)]
        public class Result
        {

            #region Option Node

            private Option optionField;
            /// <summary>
            /// An empty Namespace puts Option back in no namespace, so in XML such as &lt;r:Result
            /// xmlns:r="..."&gt;&lt;Option&gt;...&lt;/Option&gt;&lt;/r:Result&gt; the Option child
            /// is matched without a prefix.
            /// </summary>
            [XmlElementAttribute(Namespace = "")]
            public Option Option
            {
                get
                {
                    return this.optionField;
                }
                set
                {
                    this.optionField = value;
                }
            }

            #endregion
        }

        #endregion

        #region Option Section

        [XmlTypeAttribute(AnonymousType = true)]
        [XmlRootAttribute(Namespace = "", IsNullable = false)]
        public class Option
        {

            #region Deal Id (T24_REF)

            private string dealIDField;
            public string DealID
            {
                get
                {
                    return this.dealIDField;
                }
                set
                {
                    this.dealIDField = value;
                }
            }

            #endregion

            #region Customer Reference (Add Reference while sending to SuperDerivatives)

            /// <summary>
            /// Typed as object, so the deserialized value is not a plain string; callers must check
            /// its runtime type before reading it.
            /// </summary>
            private object customerReferenceField;
            public object CustomerReference
            {
                get
                {
                    return this.customerReferenceField;
                }
                set
                {
                    this.customerReferenceField = value;
                }
            }

            #endregion

            #region TradeId

            /// <summary>
            /// Unsigned 32-bit: text that is negative, non-numeric or above 4294967295 makes
            /// deserialization fail with InvalidOperationException.
            /// </summary>
            private uint tradeIDField;
            public uint TradeID
            {
                get
                {
                    return this.tradeIDField;
                }
                set
                {
                    this.tradeIDField = value;
                }
            }

            #endregion

            #region TicketId

            /// <summary>
            /// Unsigned 64-bit, holding ticket numbers up to 18446744073709551615; an absent
            /// element leaves 0.
            /// </summary>
            private ulong ticketIDField;
            public ulong TicketID
            {
                get
                {
                    return this.ticketIDField;
                }
                set
                {
                    this.ticketIDField = value;
                }
            }

            #endregion

            #region BookName

            private string bookNameField;
            public string BookName
            {
                get
                {
                    return this.bookNameField;
                }
                set
                {
                    this.bookNameField = value;
                }
            }

            #endregion


            #region Status

            private string statusField;
            public string Status
            {
                get
                {
                    return this.statusField;
                }
                set
                {
                    this.statusField = value;
                }
            }

            #endregion

        }

        #endregion

        #endregion

    }
}
