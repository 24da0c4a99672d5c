using System;

namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of ExceptionRequest
    /// </summary>
    public class ExceptionRequest
    {
        #region Public Methods & Properties
        /// <summary>
        /// Gets or sets the PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;

        /// <summary>
        /// Gets or sets the ExceptionData
        /// </summary>
        public ExceptionData Body;

        #endregion

        /// <summary>
        /// Initializes a new instance of the ExceptionRequest class.
        /// </summary>
        public ExceptionRequest()
        {
            // Both parts are built eagerly so that callers can assign ExceptionData fields
            // directly.
            Header = new PelroRio_MessageHeader();
            // In ExceptionData every string field starts as null and
            // DCDDEN_CaptureExceptionsByProduct starts as false, so the product-level flag is off
            // unless a caller sets it.
            Body = new ExceptionData();
        }

    }

    /// <summary>
    /// Contains properties of ExceptionData
    /// </summary>
    public class ExceptionData
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ExceptionData class.
        /// </summary>
        public ExceptionData() { }
        #endregion

        #region Public Variables

        /// <summary>
        /// Deposit Currency
        /// </summary>
        public string DepoCcy;

        /// <summary>
        /// Alternate Currency
        /// </summary>
        public string AltCcy;


        /// <summary>
        /// Notional
        /// </summary>
        public string Notional;

        /// <summary>
        /// Tenor
        /// </summary>
        public string Tenor;

        /// <summary>
        /// Calculated Yield Value
        /// </summary>
        public string CalculatedYield;

        /// <summary>
        /// Entered Delta Value
        /// </summary>
        public string EnteredDelta;

        /// <summary>
        /// Counterparty Code
        /// </summary>
        public string CounterpartyCode;
        /// <summary>
        /// Book Name
        /// </summary>
        public string BookName;
        /// <summary>
        /// Dealer Name
        /// </summary>
        public string DealerName;
        /// <summary>
        /// Customer Name
        /// </summary>
        public string CustomerName;

        /// <summary>
        /// CustomerGroup of RM of Counterparty
        /// </summary>
        public string CustomerGroup;

        /// <summary>
        /// Customer Type of the Counterparty
        /// </summary>
        public string CustomerType;
        /// <summary>
        /// Checks the Exception Service flag by product type
        /// </summary>
        public bool DCDDEN_CaptureExceptionsByProduct;

        /// <summary>
        /// Accredited Investor YN for the Counterparty
        /// </summary>
        public string Accredited_Investor_YN;

        #endregion

    }
}
