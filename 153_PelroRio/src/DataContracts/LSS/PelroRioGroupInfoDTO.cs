/*
 * Describes a group for the service contract: its identity, status, contact fields, owning entity,
 * logon hours, admin flags, login count and maker/checker proposal state. Most members use a
 * DataMember Name, so the wire names differ from the p_ property names; for example, p_U_Id
 * travels as GroupID. The constructor fills the string members that callers most often read with
 * empty strings. Deserialization does not run that constructor, so any member missing from the
 * incoming message stays null or default.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// The namespace uses upper case PELRORIO, unlike the class name, and must stay exactly as
    /// written for the contract to match.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PELRORIOGroupInfoDTO/")]
    public class PelroRioGroupInfoDTO
    {
        /// <summary>
        /// Backing fields keep the p_ names; only the DataMember Name on each property is visible
        /// to clients.
        /// </summary>
        private string _p_U_Id;
        private string _p_U_Status;
        private string _p_Name;
        private string _p_Group;
        private string _p_Address;
        private string _p_Mobile;
        private string _p_Phone;
        private string _p_Fax;
        private string _p_Email;
        private string _p_Role;
        private string _p_EntityName;
        private long _p_EntityID;
        private string _p_LogonHoursBitmap;
        private string _p_Group_Admin;
        private string _p_Group_Aut;
        private string _TableFlag;
        private int _UserLoginCount;
        private string _AllowMobileDeviceAccessYN;

        /// <summary>
        /// Sets thirteen strings to "" and p_EntityID to 0 so that a newly built instance
        /// serializes empty strings instead of nil elements. DataContractSerializer creates
        /// instances without calling this constructor, so received objects are not guaranteed these
        /// values.
        /// </summary>
        public PelroRioGroupInfoDTO()
        {
            p_U_Id = "";
            p_U_Status = "";
            p_Name = "";
            p_Group = "";
            p_Address = "";
            p_Mobile = "";
            p_Phone = "";
            p_Fax = "";
            p_Email = "";
            p_Role = "";
            p_EntityName = "";
            p_EntityID = 0;
            p_LogonHoursBitmap = "";
            AllowMobileDeviceAccessYN = "";
        }

        /// <summary>
        /// Clients see GroupID, not p_U_Id; changing any Name value here breaks existing callers
        /// even if the property name stays the same.
        /// </summary>
        [DataMember(Name = "GroupID")]
        public string p_U_Id { get { return _p_U_Id; } set { _p_U_Id = value; } }

        [DataMember(Name = "Status")]
        public string p_U_Status { get { return _p_U_Status; } set { _p_U_Status = value; } }

        /// <summary>
        /// Exposed on the wire as Names, plural, while the property is p_Name.
        /// </summary>
        [DataMember(Name = "Names")]
        public string p_Name { get { return _p_Name; } set { _p_Name = value; } }

        [DataMember(Name = "GroupName")]
        public string p_Group { get { return _p_Group; } set { _p_Group = value; } }

        [DataMember(Name = "Address")]
        public string p_Address { get { return _p_Address; } set { _p_Address = value; } }

        [DataMember(Name = "Mobile")]
        public string p_Mobile { get { return _p_Mobile; } set { _p_Mobile = value; } }

        [DataMember(Name = "Phone")]
        public string p_Phone { get { return _p_Phone; } set { _p_Phone = value; } }

        [DataMember(Name = "Fax")]
        public string p_Fax { get { return _p_Fax; } set { _p_Fax = value; } }

        [DataMember(Name = "Email")]
        public string p_Email { get { return _p_Email; } set { _p_Email = value; } }

        [DataMember(Name = "Role")]
        public string p_Role { get { return _p_Role; } set { _p_Role = value; } }

        [DataMember(Name = "EntityName")]
        public string p_EntityName { get { return _p_EntityName; } set { _p_EntityName = value; } }

        /// <summary>
        /// A long here, while the login count below is an int.
        /// </summary>
        [DataMember(Name = "EntityID")]
        public long p_EntityID { get { return _p_EntityID; } set { _p_EntityID = value; } }

        [DataMember(Name = "LogonHours")]
        public string p_LogonHoursBitmap { get { return _p_LogonHoursBitmap; } set { _p_LogonHoursBitmap = value; } }

        /// <summary>
        /// p_Group_Admin, p_Group_Aut and TableFlag are not set in the constructor, so on a new
        /// instance they stay null and serialize as nil.
        /// </summary>
        [DataMember(Name = "GroupAdmin")]
        public string p_Group_Admin { get { return _p_Group_Admin; } set { _p_Group_Admin = value; } }

        [DataMember(Name = "GroupAut")]
        public string p_Group_Aut { get { return _p_Group_Aut; } set { _p_Group_Aut = value; } }

        [DataMember(Name = "TableFlag")]
        public string TableFlag { get { return _TableFlag; } set { _TableFlag = value; } }

        [DataMember(Name = "UserLoginCount")]
        public int UserLoginCount { get { return _UserLoginCount; } set { _UserLoginCount = value; } }

        /// <summary>
        /// A string, not a bool, so the service passes through whatever value the producer writes.
        /// </summary>
        [DataMember(Name = "AllowMobileDeviceAccessYN")]
        public string AllowMobileDeviceAccessYN { get { return _AllowMobileDeviceAccessYN; } set { _AllowMobileDeviceAccessYN = value; } }

        // Group state and maker/checker details filled by GetFilteredGroupsList.
        [DataMember] public bool IsEnabled { get; set; }
        /// <summary>
        /// These auto-properties have no Name, so their property names are the wire names, unlike
        /// the p_ members above.
        /// </summary>
        [DataMember] public bool IsDeleted { get; set; }
        /// <summary>
        /// The three proposal flags are independent bools, and nothing in this class stops more
        /// than one from being true.
        /// </summary>
        [DataMember] public bool IsAddProposal { get; set; }
        [DataMember] public bool IsEditProposal { get; set; }
        [DataMember] public bool IsDeleteProposal { get; set; }
        [DataMember] public string AddedBy { get; set; }
        /// <summary>
        /// AddedOn and VerifiedOn are non-nullable, so a value that was never set arrives as
        /// DateTime.MinValue, not null.
        /// </summary>
        [DataMember] public System.DateTime AddedOn { get; set; }
        [DataMember] public string VerifiedBy { get; set; }
        [DataMember] public System.DateTime VerifiedOn { get; set; }
    }
}
