/*
 * Data contract for one layout sequence row: serial and report sequence numbers, a display name,
 * visibility, a shadow field, index coordinates, a tab index, activity and verification markers,
 * and two misc strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class ucp_sequence_data
    {
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        /// <summary>
        /// Sr_No and REPORT_SEQUENCE are nullable longs, so either one may be null.
        /// </summary>
        [DataMember]
        public Nullable<long> Sr_No { get; set; }
       
        [DataMember]
        public Nullable<long> REPORT_SEQUENCE { get; set; }

        [DataMember]
        public String Field_Display_Name { get; set; }

        [DataMember]

        public String Field_Visible_YN { get; set; }
        [DataMember]

        public String LHS_Shadow_Field { get; set; }

        [DataMember]

        public String Index_Coordinates { get; set; }

        [DataMember]

        public String ULM_Active_YN { get; set; }

        [DataMember]

        public String ULM_Verified_By { get; set; }

        [DataMember]

        public String ULM_Created_By { get; set; }

        /// <summary>
        /// ULM_Unverfied_Layout_Sequence is serialized under exactly this spelling.
        /// </summary>
        [DataMember]

        public String ULM_Unverfied_Layout_Sequence { get; set; }

        [DataMember]

        public String TabIndex { get; set; }


    }
}
