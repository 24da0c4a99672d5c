/*
 * Describes one proposed edit to a user's details: whose details, in which group, who proposed it
 * and when, and an Old_ value beside a New_ value for each editable attribute. The external id, IP
 * address, host, two emails, two phones, logon-hours bitmap, login domain, department, region and
 * MFA flag are each paired this way. The object only holds values. It neither compares the pairs
 * nor checks that anything changed, so a pair with equal Old_ and New_ values travels as is.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{

    /// <summary>
    /// Renaming the class or any property, or changing this namespace URI, changes the element
    /// names the other side expects.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/14/FEB/2017/UserDetailsEditMakerRequest/")]
    public class UserDetailsEditMakerRequest
    {
        
        #region Class Variables as Backing variables
        /// <summary>
        /// This is a long, so proposal ids above int.MaxValue (2,147,483,647) fit; left unset it is
        /// 0.
        /// </summary>
        private long _ProposalID;
        /// <summary>
        /// UserID and UserGroupID together say whose details change. Both are strings and may be
        /// null.
        /// </summary>
        private string _UserID;
        private string _UserGroupID;
        private string _ProposedBy;
        /// <summary>
        /// This is held as a string, not a DateTime, so no format or time zone is enforced here;
        /// the sender's text is passed along unchanged.
        /// </summary>
        private string _ProposedOn;
        /// <summary>
        /// The data-contract serializer writes byte arrays as base64 text; an unset array is null.
        /// </summary>
        private Byte[] _ProposalTimeStamp;
        /// <summary>
        /// Each Old_/New_ pair is two independent members, and setting one never touches the other.
        /// There are twelve such pairs, ending with the MFA flags.
        /// </summary>
        private string _Old_ExternalID;
        private string _New_ExternalID;
        private string _Old_IPAddress;
        private string _New_IPAddress;
        private string _Old_Host;
        private string _New_Host;
        private string _Old_PrimaryEmailAddress;
        private string _New_PrimaryEmailAddress;
        private string _Old_SecondaryEmailAddress;
        private string _New_SecondaryEmailAddress;
        private string _Old_PrimaryPhoneNumber;
        private string _New_PrimaryPhoneNumber;
        private string _Old_SecondaryPhoneNumber;
        private string _New_SecondaryPhoneNumber;
        /// <summary>
        /// The bitmap is kept as a string, with no length or character rules applied here.
        /// </summary>
        private string _Old_LogonHoursBitmap;
        private string _New_LogonHoursBitmap;
        private string _Old_LoginADDomain;
        private string _New_LoginADDomain;
        private string _Old_DepartmentName;
        private string _New_DepartmentName;
        private string _Old_Region;
        private string _New_Region;
        /// <summary>
        /// The two MFA flags form the only pair that is not strings. Both default to false, so an
        /// unset pair reads as not required on both sides and cannot be told apart from an explicit
        /// false.
        /// </summary>
        private bool _Old_MFARequired;
        private bool _New_MFARequired;

        #endregion Class Variables as Backing variables

        #region Constructor
        /// <summary>
        /// The constructor sets nothing: strings and the byte array start null, ProposalID starts
        /// at 0 and both flags start false.
        /// </summary>
        public UserDetailsEditMakerRequest()
        {
            //* Default Constructor *//
        }
        #endregion Constructor

        #region Public Properties


        /// <summary>
        /// With no Order, members go on the wire alphabetically. Every New_ member precedes every
        /// Old_ member, so the pairs are not adjacent in the XML; ProposalID and the Proposed
        /// members follow, then the User members.
        /// </summary>
        [DataMember()]
        public long ProposalID
        {
            get { return _ProposalID; }
            set { _ProposalID = value; }
        }

        [DataMember()]
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        [DataMember()]
        public string UserGroupID
        {
            get { return _UserGroupID; }
            set { _UserGroupID = value; }
        }

        [DataMember()]
        public string ProposedBy
        {
            get { return _ProposedBy; }
            set { _ProposedBy = value; }
        }

        [DataMember()]
        public string ProposedOn
        {
            get { return _ProposedOn; }
            set { _ProposedOn = value; }
        }


        [DataMember()]
        public Byte[] ProposalTimeStamp
        {
            get { return _ProposalTimeStamp; }
            set { _ProposalTimeStamp = value; }
        }

        [DataMember()]
        public string Old_ExternalID
        {
            get { return _Old_ExternalID; }
            set { _Old_ExternalID = value; }
        }

        [DataMember()]
        public string New_ExternalID
        {
            get { return _New_ExternalID; }
            set { _New_ExternalID = value; }
        }

        [DataMember()]
        public string Old_IPAddress
        {
            get { return _Old_IPAddress; }
            set { _Old_IPAddress = value; }
        }

        [DataMember()]
        public string New_IPAddress
        {
            get { return _New_IPAddress; }
            set { _New_IPAddress = value; }
        }

        [DataMember()]
        public string Old_Host
        {
            get { return _Old_Host; }
            set { _Old_Host = value; }
        }

        [DataMember()]
        public string New_Host
        {
            get { return _New_Host; }
            set { _New_Host = value; }
        }

        [DataMember()]
        public string Old_PrimaryEmailAddress
        {
            get { return _Old_PrimaryEmailAddress; }
            set { _Old_PrimaryEmailAddress = value; }
        }

        [DataMember()]
        public string New_PrimaryEmailAddress
        {
            get { return _New_PrimaryEmailAddress; }
            set { _New_PrimaryEmailAddress = value; }
        }

        [DataMember()]
        public string Old_SecondaryEmailAddress
        {
            get { return _Old_SecondaryEmailAddress; }
            set { _Old_SecondaryEmailAddress = value; }
        }

        [DataMember()]
        public string New_SecondaryEmailAddress
        {
            get { return _New_SecondaryEmailAddress; }
            set { _New_SecondaryEmailAddress = value; }
        }

        [DataMember()]
        public string Old_PrimaryPhoneNumber
        {
            get { return _Old_PrimaryPhoneNumber; }
            set { _Old_PrimaryPhoneNumber = value; }
        }

        [DataMember()]
        public string New_PrimaryPhoneNumber
        {
            get { return _New_PrimaryPhoneNumber; }
            set { _New_PrimaryPhoneNumber = value; }
        }

        [DataMember()]
        public string Old_SecondaryPhoneNumber
        {
            get { return _Old_SecondaryPhoneNumber; }
            set { _Old_SecondaryPhoneNumber = value; }
        }

        [DataMember()]
        public string New_SecondaryPhoneNumber
        {
            get { return _New_SecondaryPhoneNumber; }
            set { _New_SecondaryPhoneNumber = value; }
        }

        [DataMember()]
        public string Old_LogonHoursBitmap
        {
            get { return _Old_LogonHoursBitmap; }
            set { _Old_LogonHoursBitmap = value; }
        }

        [DataMember()]
        public string New_LogonHoursBitmap
        {
            get { return _New_LogonHoursBitmap; }
            set { _New_LogonHoursBitmap = value; }
        }

        [DataMember()]
        public string Old_LoginADDomain
        {
            get { return _Old_LoginADDomain; }
            set { _Old_LoginADDomain = value; }
        }

        [DataMember()]
        public string New_LoginADDomain
        {
            get { return _New_LoginADDomain; }
            set { _New_LoginADDomain = value; }
        }
        [DataMember()]
        public string Old_DepartmentName
        {
            get { return _Old_DepartmentName; }
            set { _Old_DepartmentName = value; }
        }

        [DataMember()]
        public string New_DepartmentName
        {
            get { return _New_DepartmentName; }
            set { _New_DepartmentName = value; }
        }

        [DataMember()]
        public string Old_Region
        {
            get { return _Old_Region; }
            set { _Old_Region = value; }
        }

        [DataMember()]
        public string New_Region
        {
            get { return _New_Region; }
            set { _New_Region = value; }
        }
        [DataMember()]
        public bool Old_MFARequired
        {
            get { return _Old_MFARequired; }
            set { _Old_MFARequired = value; }
        }

        [DataMember()]
        public bool New_MFARequired
        {
            get { return _New_MFARequired; }
            set { _New_MFARequired = value; }
        }
        #endregion Public Properties
    }

}
