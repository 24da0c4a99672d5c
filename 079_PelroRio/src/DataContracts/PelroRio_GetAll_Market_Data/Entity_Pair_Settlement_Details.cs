/*
 * Holds the settlement options for one pair, identified by Pair_Name and Pair_ID, as a
 * serializable data contract. Every member except the numeric Pair_ID is a string, so day values,
 * flags and the cut value arrive as text and nothing here parses or checks them.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class Entity_Pair_Settlement_Details
    {
        [DataMember()]
        public string Pair_Name { get; set; }

        [DataMember()]
        public Int32 Pair_ID { get; set; }

        /// <summary>
        /// When the default day members are absent they stay null, not 0.
        /// </summary>
        [DataMember()]
        public string etsd_default_dr_days { get; set; }
        [DataMember()]
        public string etsd_default_cr_days { get; set; }
        /// <summary>
        /// The TPlus flags run from 0 to 7 and the mminus flags below run from 0 to 2. Their
        /// prefixes differ in case, and because member names are the element names on the wire,
        /// each spelling has to stay as declared.
        /// </summary>
        [DataMember()]
        public string ETSD_TPlus0_Allowed_YN { get; set; }
        [DataMember()]
        public string ETSD_TPlus1_Allowed_YN { get; set; }
        [DataMember()]
        public string ETSD_TPlus2_Allowed_YN { get; set; }
        [DataMember()]
        public string ETSD_TPlus3_Allowed_YN { get; set; }
        [DataMember()]
        public string ETSD_TPlus4_Allowed_YN { get; set; }
        [DataMember()]
        public string ETSD_TPlus5_Allowed_YN { get; set; }
        [DataMember()]
        public string ETSD_TPlus6_Allowed_YN { get; set; }
        [DataMember()]
        public string ETSD_TPlus7_Allowed_YN { get; set; }
        [DataMember()]
        public string etsd_mminus0_allowed_YN { get; set; }
        [DataMember()]
        public string etsd_mminus1_allowed_YN { get; set; }
        [DataMember()]
        public string etsd_mminus2_allowed_YN { get; set; }
        [DataMember()]
        public string etsd_Option_Cut { get; set; }
    }
}
