/*
 * Describes one workflow type for DataContractSerializer as fourteen auto-properties, each with an
 * explicit Name and an Order from 1 to 14 that matches declaration order. Apart from the int
 * WTM_ID and the two DateTime timestamps, every member is a string, so flags and the display
 * sequence get no value checks here.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    [DataContract]
    public class Setup_rpt_WorkflowTypeMaster
    {

        #region Data Contracts

        [DataMember(Order = 1, Name = "WTM_ID")]
        public int WTM_ID { get; set; }

        /// <summary>
        /// The element name is WTM_Code. The property's lower-case spelling is not what goes on the
        /// wire.
        /// </summary>
        [DataMember(Order = 2, Name = "WTM_Code")]
        public string WTM_code { get; set; }

        [DataMember(Order = 3, Name = "WTM_Title")]
        public string WTM_Title { get; set; }

        [DataMember(Order = 4, Name = "WTM_ActiveYN")]
        public string WTM_ActiveYN { get; set; }

        [DataMember(Order = 5, Name = "WTM_ShowOnDashBoardYN")]
        public string WTM_ShowOnDashBoardYN { get; set; }

        [DataMember(Order = 6, Name = "WTM_Page_Link")]
        public string WTM_Page_Link { get; set; }

        [DataMember(Order = 7, Name = "WF_Column_Specifier")]
        public string WF_Column_Specifier { get; set; }

        [DataMember(Order = 8, Name = "WTM_Apply_Date_Filter")]
        public string WTM_Apply_Date_Filter { get; set; }

        /// <summary>
        /// This member is exchanged under the Name string shown, which is spelled differently from
        /// the property, so consumers must use the Name.
        /// </summary>
        [DataMember(Order = 9, Name = "WTM_Display_seqence")]
        public string WTM_Display_sequence { get; set; }

        [DataMember(Order = 10, Name = "WTM_Super_type")]
        public string WTM_Super_type { get; set; }

        [DataMember(Order = 11, Name = "WTM_Created_By")]
        public string WTM_Created_By { get; set; }

        [DataMember(Order = 12, Name = "WTM_Created_At")]
        public DateTime WTM_Created_At { get; set; }

        [DataMember(Order = 13, Name = "WTM_LastModified_By")]
        public string WTM_LastModified_By { get; set; }

        [DataMember(Order = 14, Name = "WTM_LastModified_At")]
        public DateTime WTM_lastModified_At { get; set; }

        #endregion
    }
}
