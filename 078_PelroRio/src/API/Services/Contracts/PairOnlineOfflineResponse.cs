namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of PairOnlineOfflineResponse.
    /// </summary>
    public class PairOnlineOfflineResponse
    {
        #region Public Methods & Properties
        /// <summary>
        /// Gets or sets the PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;

        /// <summary>
        /// Gets or sets the Pair status
        /// </summary>
        public string PairStatus;
        /// <summary>
        /// Gets or sets the PelroRio_MessageFooter
        /// </summary>
        public PelroRio_MessageFooter Trailer;

        #endregion

        /// <summary>
        /// Initializes a new instance of the PairOnlineOfflineResponse class.
        /// </summary>
        public PairOnlineOfflineResponse()
        {
            // The header and trailer are created eagerly; PairStatus stays null until the service
            // sets it.
            Header = new PelroRio_MessageHeader();
            // The trailer starts with Count zero and ResponseStatus false, so a null PairStatus
            // together with a false status means nothing was filled in.
            Trailer = new PelroRio_MessageFooter();
        }

    }

}
