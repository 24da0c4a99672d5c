/*
 * Defines several small WCF data contracts around BCM records, buttons and user groups. PartnerMPG
 * lists a BCM record by id, code and name, and DC_MPG_ButtonMaster holds a full button row. BUGMap
 * pairs a button id with a U_ID, and ButtonMaster_ActiveYN carries just a button's id and active
 * flag. The types hold no references to one another, and none sets Order, so each serializes its
 * members alphabetically.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class PartnerMPG
    {
        /// <summary>
        /// BCM_ID is a string here, although other contracts in this namespace type BCM_ID as long.
        /// </summary>
        [DataMember]
        public string BCM_ID
        { get; set; }

        [DataMember]
        public string BCM_Code
        { get; set; }

        [DataMember]
        public string BCM_long_name
        { get; set; }
    }

    [DataContract]
    public class PartnerMPGID
    {
        [DataMember]
        public long MPM_Partner_code_id
        { get; set; }
    }

    [DataContract]
    public class DC_MPG_ButtonMaster
    {
        [DataMember]
        public long Button_Id
        { get; set; }

        [DataMember]
        public string Button_Code
        { get; set; }

        [DataMember]
        public string Button_Caption
        { get; set; }

        [DataMember]
        public long Display_Priority
        { get; set; }

        /// <summary>
        /// Created_At is text, not a DateTime, so its format is whatever the sender writes.
        /// </summary>
        [DataMember]
        public string Created_At
        { get; set; }

        [DataMember]
        public string Created_By
        { get; set; }

        [DataMember]
        public string Button_Active_YN
        { get; set; }
    }

    [DataContract]
    public class UserGroup
    {
        [DataMember]
        public string U_Id
        { get; set; }

        [DataMember]
        public string Name
        { get; set; }
    }

    [DataContract]
    public class BUGMap
    {
        [DataMember]
        public long Button_id
        { get; set; }

        [DataMember]
        public string U_ID
        { get; set; }

    }

    [DataContract]
    public class UserGrpID
    {
        [DataMember]
        public string U_ID
        { get; set; }
    }

    [DataContract]
    public class ButtonMaster_ActiveYN
    {
        [DataMember]
        public long Button_Id
        { get; set; }

        [DataMember]
        public string Button_Active_YN
        { get; set; }
    }
}
