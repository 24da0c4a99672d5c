/*
 * Lists an access type: an integer ID, a short code, a long name, four string spare slots and
 * creation audit fields. The members carry DataMember attributes with explicit names and order.
 */
#region using

using System;
using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    public class Setup_rpt_Access_type
    {
        [DataMember(Order = 1, Name = "AT_id")]
        public int AT_id { get; set; }
        /// <summary>
        /// The code and the long name are separate strings, and nothing here ties one to the other.
        /// </summary>
        [DataMember(Order = 2, Name = "AT_Code")]
        public string AT_Code { get; set; }
        [DataMember(Order = 3, Name = "AT_LongName")]
        public string AT_LongName { get; set; }
        /// <summary>
        /// Four string spare slots with no meaning assigned in this contract.
        /// </summary>
        [DataMember(Order = 4, Name = "AT_misc1")]
        public string AT_misc1 { get; set; }
        [DataMember(Order = 5, Name = "AT_misc2")]
        public string AT_misc2 { get; set; }
        [DataMember(Order = 6, Name = "AT_misc3")]
        public string AT_misc3 { get; set; }
        [DataMember(Order = 7, Name = "AT_misc4")]
        public string AT_misc4 { get; set; }
        [DataMember(Order = 8, Name = "AT_CreatedBy")]
        public string AT_CreatedBy { get; set; }
        /// <summary>
        /// The member is named AT_CretedAt exactly, so callers must use that spelling.
        /// </summary>
        [DataMember(Order = 9, Name = "AT_CretedAt")]
        public DateTime AT_CretedAt { get; set; }
    }
}
