/*
 * Describes one ULM_ layout row: template id, layout style, field and display names, a layout
 * sequence and an unverified sequence, active flag, creation and verification audit fields, UDF
 * serial number, application, a Misc5 slot and a tab index. The int and DateTime members default
 * to 0 and DateTime.MinValue when unset, so a row whose verification time was never set still
 * serializes DateTime.MinValue for ULM_Verified_At rather than leaving it out.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;
using PelroRio.DataContracts;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class UDT_UCP_Layout
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ULM_Template_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULM_LayoutStyle
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULM_Field_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULM_Display_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ULM_LayoutSequence
        {
            get;
            set;
        }
        /// <summary>
        /// This is kept separately from ULM_LayoutSequence; the type does not tie the two, so they
        /// can differ.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ULM_Unverfied_Layout_Sequence
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULM_Active_YN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime ULM_Created_At
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULM_Created_By
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime ULM_Verified_At
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULM_Verified_By
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ULM_UDFSr_no
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULM_Application
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULM_Misc5
        {
            get;
            set;
        }
        /// <summary>
        /// TabIndex has no ULM_ prefix and is a string, unlike the int sequence members, so any
        /// text is accepted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TabIndex
        {
            get;
            set;
        }
    }
}
