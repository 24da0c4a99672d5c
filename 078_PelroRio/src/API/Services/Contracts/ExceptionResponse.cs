namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of ExceptionResponse
    /// </summary>
    public class ExceptionResponse
    {
        #region Public Methods & Properties
        /// <summary>
        /// Gets or sets the PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;

        /// <summary>
        /// Gets or sets the Return_MessageReason
        /// </summary>
        public string Return_MessageReason;

        /// <summary>
        /// This is a plain public field with no documentation; it is left null by the constructor.
        /// </summary>
        public string Return_Password;

        /// <summary>
        /// This is left null unless the service sets it; unlike the other responses, this one has
        /// no Body list.
        /// </summary>
        public string Return_msg;

        /// <summary>
        /// Gets or sets the PelroRio_MessageFooter
        /// </summary>
        public PelroRio_MessageFooter Trailer;

        #endregion

        /// <summary>
        /// Initializes a new instance of the ExceptionResponse class.
        /// </summary>
        public ExceptionResponse()
        {
            // Only the header and trailer are created here, and the three Return_ strings stay
            // null until they are assigned.
            Header = new PelroRio_MessageHeader();
            // The trailer fields Count and ResponseStatus default to zero and false, and its
            // strings default to null.
            Trailer = new PelroRio_MessageFooter();
        }

    }

    /// <summary>
    /// Contains properties of PelroRio_MessageFooter
    /// </summary>
    public class PelroRio_MessageFooter
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the Checksum
        /// </summary>
        public string Checksum { get; set; }

        /// <summary>
        /// Gets or sets the Count
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// Gets or sets the ResponseCode
        /// </summary>
        public string ResponseCode { get; set; }

        /// <summary>
        /// Gets or sets the FailedReasonType
        /// </summary>
        public string FailedReasonType { get; set; }

        /// <summary>
        /// Gets or sets the FailedReason
        /// </summary>
        public string FailedReason { get; set; }

        /// <summary>
        /// Gets or sets the ResponseStatus
        /// </summary>
        public bool ResponseStatus { get; set; }

        /// <summary>
        /// Gets or sets the ResponseGeneratedAt
        /// </summary>
        public string ResponseGeneratedAt { get; set; }
        #endregion
    }
}
