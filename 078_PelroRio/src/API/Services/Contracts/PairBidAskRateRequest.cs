namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of PairBidAskRateRequest.
    /// </summary>
    public class PairBidAskRateRequest
    {
        #region Public Methods & Properties
        /// <summary>
        /// Gets or sets the PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;

        /// <summary>
        /// Gets or sets the DepoCcy
        /// </summary>
        public string DepoCurrency;
        /// <summary>
        /// Gets or sets the AltCcy
        /// </summary>
        public string AlternateCurrency;

        #endregion

        /// <summary>
        /// Initializes a new instance of the PairBidAskRateRequest class.
        /// </summary>
        public PairBidAskRateRequest()
        {
            // Only the header is created; both currency fields stay null until the caller sets
            // them, and the pair is formed from the deposit and alternate currencies.
            Header = new PelroRio_MessageHeader();
        }

    }
}
