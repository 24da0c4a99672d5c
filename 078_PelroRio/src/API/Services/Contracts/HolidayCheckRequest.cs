namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of HolidayCheckRequest
    /// </summary>
    public class HolidayCheckRequest
    {
        #region Public Methods & Properties
        /// <summary>
        /// Gets or sets the PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;

        /// <summary>
        /// Gets or sets the DateMode
        /// </summary>
        public string DateMode;

        #endregion

        /// <summary>
        /// Initializes a new instance of the HolidayCheckRequest class.
        /// </summary>
        public HolidayCheckRequest()
        {
            // Only the header is created; DateMode stays null until the caller sets it.
            Header = new PelroRio_MessageHeader();
        }

    }
}
