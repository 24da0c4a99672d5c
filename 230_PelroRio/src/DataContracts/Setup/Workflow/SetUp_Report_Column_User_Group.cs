/*
 * Holds one row that links a user group to a blotter header. It also records when the link was
 * created and by whom, and it is shaped for data contract serialization.
 */
#region using

using System;
using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    [DataContract()]
    public class SetUp_Report_Column_User_Group
    {
        [DataMember(Order = 1, Name = "CUG_ID")]
        public int CUG_ID { get; set; }
        [DataMember(Order = 2, Name = "Usergrp")]
        public string Usergrp { get; set; }
        [DataMember(Order = 3, Name = "WBM_Blotter_Header")]
        public string WBM_Blotter_Header { get; set; }
        /// <summary>
        /// DateTime is non-nullable, so if this element is absent when the record is deserialized,
        /// the property keeps DateTime.MinValue rather than null.
        /// </summary>
        [DataMember(Order = 4, Name = "CUG_Created_At")]
        public DateTime CUG_Created_At { get; set; }
        [DataMember(Order = 5, Name = "CUG_Created_By")]
        public string CUG_Created_By { get; set; }
    }
}
