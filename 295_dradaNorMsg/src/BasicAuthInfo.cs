namespace dradaNor.Msg
{
    /// <summary>
    /// Provides user name and password. 
    /// </summary>
    public class BasicAuthInfo
    {
        #region Constructors
        /// <summary>
        /// Create a instance.
        /// </summary>
        /// <param name="username">user name</param>
        /// <param name="password">user passord</param>
        public BasicAuthInfo(string username, string password)
        {
            // No validation happens here, so empty or null credentials are kept as given.
            this.username = username;
            this.password = password;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Get/Set a user name.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.username;
            }
            set
            {
                this.username = value;
            }
        }

        /// <summary>
        /// Get/Set a user password.
        /// </summary>
        public string UserPassword
        {
            get
            {
                return this.password;
            }
            set
            {
                // The setters replace the values with no locking, so a shared instance is not
                // synchronised.
                this.password = value;
            }
        }
        #endregion

        #region Members

        /// <summary>
        /// user name
        /// </summary>
        private string username = null;

        /// <summary>
        /// user password
        /// </summary>
        private string password = null;


        #endregion
    }
}
