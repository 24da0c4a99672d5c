/*
 * Defines the serializable account-holder profile: the Account_Holder contract, which groups
 * mandatory fields, holder info and optional fields, and a one-value contract for the resident
 * flag.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract]
    public class Account_Holder
    {
        [DataMember]
        public Account_Holder_Mandatory_Fields Mandatory_Field { get; set; }

        [DataMember]
        public AHInfo oAHInfo;

        [DataMember]
        public string sApUser;

        [DataMember]
        public string AH_Risk_Profile_UpdateAt;

        [DataMember]
        public AHInfo AH_Data { get; set; }

        [DataMember]
        public Profile_Optional_Field oOptionalField;

        [DataMember]
        public Profile_Optional_Field AH_Optinal_Field { get; set; }

        /// <summary>
        /// Reads and writes sApUser, so this property and that field are two serialized members
        /// that carry one value.
        /// </summary>
        [DataMember]
        public string apUser
        {
            get { return sApUser; }
            set { sApUser = value; }
        }
        /// <summary>
        /// DataContractSerializer does not run constructors, so after deserialization these two
        /// fields are set only if the payload holds them.
        /// </summary>
        public Account_Holder()
        {
            oAHInfo = new AHInfo();
            oOptionalField = new Profile_Optional_Field();
        }
    }

    [DataContract]
    public class ResidentYNForAccountHolder
    {
        [DataMember]
        public string AH_Resident_YN { get; set; }
    }
}
