namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of ProductTypeRequest
    /// </summary>
    public class ProductTypeRequest
    {
        #region Public Methods & Properties
        /// <summary>
        /// Gets or sets the PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;
        #endregion
        /// <summary>
        /// Initializes a new instance of the ProductTypeRequest class.
        /// </summary>
        public ProductTypeRequest()
        {
            // Only the header is created, and this request carries no body fields.
            Header = new PelroRio_MessageHeader();

        }

    }
}
