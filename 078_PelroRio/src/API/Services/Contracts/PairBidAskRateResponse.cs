namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of PairBidAskRateResponse.
    /// </summary>
    
    public class PairBidAskRateResponse
    {
        #region Public Methods & Properties
        /// <summary>
        /// Gets or sets the PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;

        /// <summary>
        /// Gets or sets the Pair bid ask rate
        /// </summary>
        public double SpotRate;

        /// <summary>
        /// Gets or sets the pair point shift
        /// </summary>
        public int PointShift { get; set; }

        /// <summary>
        /// Gets or sets the Pair unit
        /// </summary>
        public string Pair_Unit { get; set; }

        /// <summary>
        /// Gets or sets the decimel point
        /// </summary>
        public double DecimatRate;

        /// <summary>
        /// Gets or sets the PelroRio_MessageFooter
        /// </summary>
        public PelroRio_MessageFooter Trailer;

        #endregion

        /// <summary>
        /// Initializes a new instance of the PairBidAskRateResponse class.
        /// </summary>
        public PairBidAskRateResponse()
        {
            // The header and trailer are created eagerly, while SpotRate, DecimatRate and
            // PointShift default to zero, so a zero rate can also mean the value was never set.
            Header = new PelroRio_MessageHeader();
            // The trailer's ResponseStatus defaults to false, so check it before trusting a zero
            // SpotRate.
            Trailer = new PelroRio_MessageFooter();
        }

    }

}
