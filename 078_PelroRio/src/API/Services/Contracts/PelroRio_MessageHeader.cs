namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of PelroRio_MessageHeader
    /// </summary>
    public class PelroRio_MessageHeader
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the PelroRio_MessageHeader class.
        /// </summary>
        public PelroRio_MessageHeader() { }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the EntityID
        /// </summary>
        public int EntityID { get; set; }

        /// <summary>
        /// Gets or sets the EntityCode
        /// </summary>
        public string EntityCode { get; set; }

        /// <summary>
        /// Gets or sets the LoginGroup
        /// </summary>
        public string LoginGroup { get; set; }

        /// <summary>
        /// Gets or sets the LoginID
        /// </summary>
        public string LoginID { get; set; }

        /// <summary>
        /// Gets or sets the MachineIP
        /// </summary>
        public string MachineIP { get; set; }

        /// <summary>
        /// Gets or sets the Mode
        /// </summary>
        public string Mode { get; set; }

        /// <summary>
        /// Gets or sets the ProductCode
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// Gets or sets the ProductID
        /// </summary>
        public int ProductID { get; set; }

        /// <summary>
        /// Gets or sets the RequestAt
        /// </summary>
        public string RequestAt { get; set; }

        /// <summary>
        /// Gets or sets the SourceSystem
        /// </summary>
        public string SourceSystem { get; set; }

        /// <summary>
        /// Gets or sets the RequestID
        /// </summary>
        public string RequestID { get; set; }

        #endregion
    }



}
