/*
 * Carries one audited change to a deal: serial number, field name, old and new values,
 * modification time and user, and display names. The old and new values are strings whatever the
 * field's real type.
 */
using PelroRio.NDLib.Core;
using System;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_Amend
{
    [DataContract]
    public class SetAuditForChangedFields_DealAmend
    {
        /// <summary>
        /// Shares Order 1 with UAAT_Amend_Serial_No; members with equal Order are sorted by name,
        /// so declaration order does not decide their place.
        /// </summary>
        [DataMember(Order = 1)]
        public string field_display_name { set; get; }

        [DataMember(Order = 1)]
        public int UAAT_Amend_Serial_No { set; get; }
        [DataMember(Order = 2)]
        public string UAAT_Field_Name { set; get; }
        [DataMember(Order = 3)]
        public string UAAT_Old_Value { set; get; }
        [DataMember(Order = 4)]
        public string UAAT_New_Value { set; get; }
        [DataMember(Order = 5)]
        public DateTime UAAT_Modified_At { set; get; }
        [DataMember(Order = 6)]
        public string UAAT_Modified_By { set; get; }

        [DataMember(Order = 7)]
        public string UAAT_Field_Display_Name { set; get; }
    }
}
