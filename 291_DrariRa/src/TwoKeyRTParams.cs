using System;
using System.ComponentModel;

namespace DrariRa
{

    /// <summary>
    /// Holder class for encryption keys
    /// </summary>   
    public class TwoKeyRTParams
    {
        /// <summary>
        /// For the FINIQAPP user, matched without regard to case or surrounding spaces, the
        /// registry fields are flagged as unused.
        /// </summary>
        internal TwoKeyRTParams(string DBUName)
        {
            // A null DBUName throws here.
            if(DBUName.Trim().ToUpper() == "FINIQAPP")
            {
                bNoRegFields = true;
            }
        }

        private string sOldRegKey;

        /// <summary>
        /// Part of the current key stored in registry
        /// </summary>
        [Description("Part of the current key stored in registry")]
        [DisplayName("Old Registry Key")]
        public string OldRegKey
        {
            get
            {
                return sOldRegKey;
            }
            set
            {
                sOldRegKey = value;
            }
        }

        private string sOldTextKey;
        /// <summary>
        /// Part of the current key stored in text file
        /// </summary>
        [Description("Part of the current key stored in text file")]
        [DisplayName("Old Text Key")]
        public string OldTextKey
        {
            get
            {
                return sOldTextKey;
            }
            set
            {
                sOldTextKey = value;
            }
        }

        private string sNewRegKey;
        /// <summary>
        /// Part of the new key to be stored in registry
        /// </summary>
        [Description("Part of the new key to be stored in registry")]
        [DisplayName("New Registry Key")]
        public string NewRegKey
        {
            get
            {
                return sNewRegKey;
            }
            set
            {
                sNewRegKey = value;
            }
        }

        private string sNewTextKey;

        /// <summary>
        /// Part of the new key to be stored in text file
        /// </summary>
        [Description("Part of the new key to be stored in text file")]
        [DisplayName("New Text Key")]
        public string NewTextKey
        {
            get
            {
                return sNewTextKey;
            }
            set
            {
                sNewTextKey = value;
            }
        }

        private string sOldPassword;

        /// <summary>
        /// Old password
        /// </summary>
        [Description("Old password")]
        [PasswordPropertyText(true)]
        [DisplayName("Old Password")]
        public string OldPassword
        {
            get
            {
                return sOldPassword;
            }
            set
            {
                sOldPassword = value;
            }
        }

        private string sNewPassword;

        /// <summary>
        /// New password
        /// </summary>
        [Description("New password")]
        [PasswordPropertyText(true)]
        [DisplayName("New Password")]
        public string NewPassword
        {
            get
            {
                return sNewPassword;
            }
            set
            {
                sNewPassword = value;
            }
        }

        /// <summary>
        /// Set only by the constructor and read nowhere in this class.
        /// </summary>
        private bool bNoRegFields;

        public bool ValidateOldKey;
    }

}
