/*
 * Data contract for one application record returned by both accessible-application operations.
 * Only members marked DataMember are serialized to WCF clients. Every field is a string except the
 * two DateTime values, including numeric-looking ones such as App_Warning_Days and App_Max_Copies.
 */
using System;

using System.Runtime.Serialization;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.ApplicationAccess.DataContract
{
    [DataContract]
    public class ApplicationAccessUser
    {
        [DataMember]
        public string App_Id { get; set; }

        [DataMember]
        public string App_Name { get; set; }

        [DataMember]
        public string App_Path { get; set; }

        [DataMember]
        public string App_Help { get; set; }

        /// <summary>
        /// DateTime is non-nullable here, so a value that is never set is sent as
        /// DateTime.MinValue. App_Expiry_Date behaves the same way.
        /// </summary>
        [DataMember]
        public DateTime Registeration_Date { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string App_Version { get; set; }

        [DataMember]
        public DateTime App_Expiry_Date{ get; set; }

        [DataMember]
        public string App_Warning_Days { get; set; }

        [DataMember]
        public string App_Max_Copies { get; set; }

        [DataMember]
        public string App_Password { get; set; }

        [DataMember]
        public string App_Misc1 { get; set; }

        [DataMember]
        public string App_Misc2 { get; set; }

        [DataMember]
        public string App_No { get; set; }

        [DataMember]
        public string app_dnetversion { get; set; }

        [DataMember]
        public string Allow_App_Access { get; set; }

        [DataMember]
        public string App_Menu_Order { get; set; }

        [DataMember]
        public string App_MenuHeader_Caption { get; set; }

        [DataMember]
        public string Allow_App_Menu_Access { get; set; }

        [DataMember]
        public string Page_Group_Name { get; set; }

    }
}
