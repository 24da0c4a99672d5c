namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of PairOnlineOfflineRequest.
    /// </summary>
    public class PairOnlineOfflineRequest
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
        /// Initializes a new instance of the PairOnlineOfflineRequest class.
        /// </summary>
        public PairOnlineOfflineRequest()
        {
            // Only the header is created; DepoCurrency and AlternateCurrency stay null until they
            // are assigned.
            Header = new PelroRio_MessageHeader();
        }

    }
}
