namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of DefaultWebServiceRequest
    /// </summary>
    public class DefaultRequest
    {
        #region Public Methods & Properties
        /// <summary>
        /// Gets or sets the PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;
        #endregion

        /// <summary>
        /// Initializes a new instance of the DefaultRequest class.
        /// </summary>
        public DefaultRequest()
        {
            // The header is created up front so callers can set its fields straight away without a
            // null check; a request with no body carries only this header.
            Header = new PelroRio_MessageHeader();
            
        }

    }
}
