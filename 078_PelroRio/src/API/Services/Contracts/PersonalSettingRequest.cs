namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of PersonalSettingRequest
    /// </summary>
    public class PersonalSettingRequest
    {
        #region Public Methods & Properties
        /// <summary>
        /// Gets or sets the PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;

        /// <summary>
        /// Gets or sets the ObjectName
        /// </summary>
        public string ObjectName;

        #endregion

        /// <summary>
        /// Initializes a new instance of the PersonalSettingRequest class.
        /// </summary>
        public PersonalSettingRequest()
        {
            // Only the header is created; ObjectName stays null until the caller supplies the
            // settings object to look up.
            Header = new PelroRio_MessageHeader();
        }

    }

}
